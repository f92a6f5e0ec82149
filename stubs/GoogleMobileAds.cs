// Stand-in for the Google Mobile Ads Unity plugin (AdMob): interstitials, rewarded video,
// native app-install ads and banners. No network and nothing drawn: every load succeeds at once
// (OnAdLoaded is raised inside LoadAd), and a shown ad opens, plays and closes at once through
// the events the real SDK raises (OnAdOpening, [rewarded: OnAdStarted, OnAdRewarded], OnAdClosed).
// As in the real SDK, an ad that has been shown is no longer loaded until LoadAd is called again.
// Native ads carry placeholder texts and blank textures. Each shown ad or banner prints one
// "[ad] ..." line and is recorded in GoogleMobileAds.AdLog.Lines.
using System;
using System.Collections.Generic;
using UnityEngine;

// The failure and leaving-application events are never raised: loads succeed and nobody taps.
#pragma warning disable CS0067

namespace GoogleMobileAds
{
    // Test hook: every "[ad] ..." line this stand-in printed, oldest first.
    public static class AdLog
    {
        public static readonly List<string> Lines = new List<string>();

        internal static void Write(string line)
        {
            Lines.Add(line);
            Console.WriteLine(line);
        }
    }
}

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        private AdRequest()
        {
        }

        public class Builder
        {
            public Builder AddTestDevice(string deviceId)
            {
                // The device id is dropped, unlike the plugin, whose builder adds it to the
                // request's test devices.
                return this;
            }

            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class Reward : EventArgs
    {
    }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public enum AdPosition
    {
        Top
    }

    public class InterstitialAd
    {
        private bool loaded;

        /// <summary>
        /// The ad unit id is ignored here, while in the plugin it names the ad that gets loaded.
        /// </summary>
        public InterstitialAd(string adUnitId)
        {
        }

        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdClosed;

        public void LoadAd(AdRequest request)
        {
            // Only the flag is set. This stub declares no OnAdLoaded or OnAdFailedToLoad event,
            // which the plugin's InterstitialAd raises after a load.
            loaded = true;
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            if (!loaded)
            {
                return;
            }
            loaded = false;
            AdLog.Write("[ad] interstitial shown");
            if (OnAdOpening != null) OnAdOpening(this, EventArgs.Empty);
            if (OnAdClosed != null) OnAdClosed(this, EventArgs.Empty);
        }
    }

    public class RewardBasedVideoAd
    {
        private static readonly RewardBasedVideoAd instance = new RewardBasedVideoAd();
        private bool loaded;

        private RewardBasedVideoAd()
        {
        }

        public static RewardBasedVideoAd Instance
        {
            get { return instance; }
        }

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdOpening;
        public event EventHandler<EventArgs> OnAdStarted;
        public event EventHandler<Reward> OnAdRewarded;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<EventArgs> OnAdLeavingApplication;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            // adUnitId is ignored here, while the plugin loads the ad that id names.
            loaded = true;
            if (OnAdLoaded != null) OnAdLoaded(this, EventArgs.Empty);
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            if (!loaded)
            {
                return;
            }
            loaded = false;
            AdLog.Write("[ad] reward video shown");
            if (OnAdOpening != null) OnAdOpening(this, EventArgs.Empty);
            if (OnAdStarted != null) OnAdStarted(this, EventArgs.Empty);
            if (OnAdRewarded != null) OnAdRewarded(this, new Reward());
            if (OnAdClosed != null) OnAdClosed(this, EventArgs.Empty);
        }
    }

    public class BannerView
    {
        private bool shown;

        /// <summary>
        /// The id, size and position are ignored and nothing is placed, while the plugin builds the
        /// banner from them.
        /// </summary>
        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
        }

        public void LoadAd(AdRequest request)
        {
            shown = true;
            AdLog.Write("[ad] banner shown");
        }

        public void Destroy()
        {
            if (shown)
            {
                shown = false;
                AdLog.Write("[ad] banner removed");
            }
        }
    }

    public class NativeAppInstallAdEventArgs : EventArgs
    {
        public NativeAppInstallAd nativeAd { get; set; }
    }

    public class NativeAppInstallAd
    {
        private readonly Texture2D adChoicesLogo = new Texture2D(40, 40);
        private readonly Texture2D icon = new Texture2D(128, 128);
        private readonly List<Texture2D> images = new List<Texture2D> { new Texture2D(1200, 628) };

        public string GetHeadlineText()
        {
            return "Ad headline";
        }

        public string GetBodyText()
        {
            return "Ad body";
        }

        public string GetCallToActionText()
        {
            return "Install";
        }

        public Texture2D GetAdChoicesLogoTexture()
        {
            return adChoicesLogo;
        }

        public Texture2D GetIconTexture()
        {
            return icon;
        }

        public List<Texture2D> GetImageTextures()
        {
            return images;
        }

        public bool RegisterHeadlineTextGameObject(GameObject gameObject)
        {
            return gameObject != null;
        }

        public bool RegisterBodyTextGameObject(GameObject gameObject)
        {
            return gameObject != null;
        }

        public bool RegisterCallToActionGameObject(GameObject gameObject)
        {
            return gameObject != null;
        }

        public bool RegisterAdChoicesLogoGameObject(GameObject gameObject)
        {
            return gameObject != null;
        }

        public bool RegisterIconImageGameObject(GameObject gameObject)
        {
            return gameObject != null;
        }

        // As in the real SDK: answers how many of the objects were registered.
        public int RegisterImageGameObjects(List<GameObject> gameObjects)
        {
            var count = 0;
            foreach (var gameObject in gameObjects)
            {
                if (gameObject != null) count++;
            }
            return count;
        }
    }

    public class AdLoader
    {
        private AdLoader()
        {
        }

        public event EventHandler<NativeAppInstallAdEventArgs> OnNativeAppInstallAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        public void LoadAd(AdRequest request)
        {
            AdLog.Write("[ad] native ad loaded");
            if (OnNativeAppInstallAdLoaded != null)
            {
                OnNativeAppInstallAdLoaded(this, new NativeAppInstallAdEventArgs { nativeAd = new NativeAppInstallAd() });
            }
        }

        public class Builder
        {
            public Builder(string adUnitId)
            {
            }

            public Builder ForNativeAppInstallAd()
            {
                return this;
            }

            public AdLoader Build()
            {
                return new AdLoader();
            }
        }
    }
}
