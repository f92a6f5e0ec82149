/*
 * Loads and shows ads from two networks on one component: Google Mobile Ads interstitials,
 * rewarded videos, native install ads and a top banner, plus Unity Ads videos. Start begins Unity
 * Ads initialisation and the interstitial and reward loads, and other scripts then call the public
 * request and show methods. Rewarded-video progress is tracked in AdmobRewardStatus. The ad's
 * event handlers move it forward, and each close or leave queues the next load. Native ads arrive
 * through a callback that only stores the ad and raises a flag, and Update fills the target
 * object's child UI on a later frame. Unity Ads results go to one stored pair of callbacks, which
 * is cleared after each use.
 */
using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using Soltenix.Utils;
using System;
using UnityEngine.UI;
using System.Collections.Generic;

public class GoogleAdsScript : SingletonMonoBehaviour<GoogleAdsScript>
{
    /// <summary>
    /// Reward lifecycle: NoInit before a load or after one ends, Loading once LoadAd is issued,
    /// Init when the ad has loaded, and Playing from open or ShowReward until the ad closes,
    /// rewards or leaves the app.
    /// </summary>
    public enum eAdmobRewardStatus
    {
        NoInit, Loading, Init, Playing
    }

    //テスト広告表示のするかどうか
    public bool tested = false;
    /// <summary>
    /// Picks the alternate Android interstitial unit ID in RequestInterstitial. Together with
    /// Android and language "CH", it also makes Start skip the reward request.
    /// </summary>
    public bool Adview = false;

    //AdMobReaward
    InterstitialAd interstitialAds;
    RewardBasedVideoAd rewardBasedVideo;
    /// <summary>
    /// Keeps the handlers from being subscribed twice. RequestReward runs again after every close,
    /// and RewardBasedVideoAd.Instance hands back the same object each time, so without this flag
    /// every handler would fire once per past request.
    /// </summary>
    bool rewardHandlersAdded = false;
    public eAdmobRewardStatus AdmobRewardStatus = eAdmobRewardStatus.NoInit;
    //広告を見たかどうか
    public bool HasAdmobReward = false;

    //AdmobNativeAds
    //taegetobj && success
    public GameObject admobNativeTargetObj;
    NativeAppInstallAd appAdmobInstallAd;
    /// <summary>
    /// Hand-off from the load callback to Update. Update clears it before building the UI, so each
    /// loaded ad is applied once.
    /// </summary>
    bool appAdmobInstallAdLoaded = false;
    /// <summary>
    /// True from a successful native load until a Register call in Update returns false, or a new
    /// request or a load failure resets it.
    /// </summary>
    public bool appAdmobInstallAdSuccessed = false;

    //実機用
    string adUnitID_Interstitial_IOS = "YOUR_INTERSTITIAL_IOS_AD_UNIT_ID";
    string adUnitID_Interstitial_Android = "YOUR_INTERSTITIAL_ANDROID_AD_UNIT_ID";
    string adUnitID_Interstitial_Android_CH = "YOUR_INTERSTITIAL_ANDROID_CH_AD_UNIT_ID";

    string adUnitID_Reward_IOS = "YOUR_REWARD_IOS_AD_UNIT_ID";
    string adUnitID_Reward_Android = "YOUR_REWARD_ANDROID_AD_UNIT_ID";
    /// <summary>
    /// Update applies a loaded native ad only while this is true. While it is false, the loaded
    /// flag stays raised until it becomes true.
    /// </summary>
    public bool MainSceneForNaitveAds = true;
    /// <summary>
    /// Picks the first or second native unit ID and, in Update, whether the large image or the icon
    /// is filled in. RequestAdmobNativeAds overwrites it on every call.
    /// </summary>
    public bool StartSceneAds = true;
    string adUnitID_NativeAds_IOS = "YOUR_NATIVE_IOS_AD_UNIT_ID";
    //Logoあり
    string adUnitID_NativeAds_Android = "YOUR_NATIVE_ANDROID_AD_UNIT_ID";

    string adUnitID_NativeAds2_IOS = "YOUR_NATIVE2_IOS_AD_UNIT_ID";
    string adUnitID_NativeAds2_Android = "YOUR_NATIVE2_ANDROID_AD_UNIT_ID";

    //Banner
    string adUnitID_BannerAds_IOS = "YOUR_BANNER_IOS_AD_UNIT_ID";
    //Logoあり
    string adUnitID_BannerAds_Android = "YOUR_BANNER_ANDROID_AD_UNIT_ID";
    BannerView bannerView;

    //UnityAds
    string AndroidUnityAdsGameId = "YOUR_ANDROID_UNITY_ADS_GAME_ID";
    string IOSUnityAdsGameId = "YOUR_IOS_UNITY_ADS_GAME_ID";
    public string UnityPlacementId_video = "video";
    public string UnityPlacementId_reward = "rewardedVideo";
    /// <summary>
    /// Pending Unity Ads callbacks, set by ShowRewardedUnityVideo and run and cleared by
    /// HandleShowResultUnity, or at once when no ad is ready. Only one pair is held, so a second
    /// show before a result replaces the first pair.
    /// </summary>
    event Action _nextEvent;
    event Action _failedEvent;

    /// <summary>
    /// The last two branches run the same three steps. Only Android with language "CH" and Adview
    /// set skips RequestReward, which leaves the reward status at NoInit.
    /// </summary>
    void Start()
    {
        if (Application.platform == RuntimePlatform.Android && DataManager.LoadDataOnDLC.Language == "CH" && Adview)
        {
            //今回はここでインタースティシャルだけ
            InitUnityAds();
            RequestInterstitial();
        }
        else if (Application.platform == RuntimePlatform.Android && DataManager.LoadDataOnDLC.Language == "CH" && !Adview)
        {
            InitUnityAds();
            RequestInterstitial();
            RequestReward();
        }
        else
        {
            InitUnityAds();
            RequestInterstitial();
            RequestReward();
        }

    }

    #region AdmobReward
    public void RequestReward()
    {
        // Reset first so the status reads NoInit on platforms other than Android and iPhone, where
        // no load is issued below.
        AdmobRewardStatus = eAdmobRewardStatus.NoInit;
        this.rewardBasedVideo = RewardBasedVideoAd.Instance;
        if (!rewardHandlersAdded)
        {
            rewardHandlersAdded = true;
            // Called when an ad request has successfully loaded.
            this.rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
            // Called when an ad request failed to load.
            this.rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
            // Called when an ad is shown.
            this.rewardBasedVideo.OnAdOpening += HandleRewardBasedVideoOpened;
            // Called when the ad starts to play.
            this.rewardBasedVideo.OnAdStarted += HandleRewardBasedVideoStarted;
            // Called when the user should be rewarded for watching a video.
            this.rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
            // Called when the ad is closed.
            this.rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
            // Called when the ad click caused the user to leave the application.
            this.rewardBasedVideo.OnAdLeavingApplication += HandleRewardBasedVideoLeftApplication;
        }

        // With tested set, the listed devices are flagged as test devices for this request;
        // otherwise a plain request is built.
        AdRequest request;
        if (tested)
        {
            request = new AdRequest.Builder()
                .AddTestDevice("123456789ABC")
                .AddTestDevice("123456789DEF")
                .Build();
        }
        else
        {
            request = new AdRequest.Builder().Build();
        }
        // Status becomes Loading only after LoadAd on Android or iPhone.
        // HandleRewardBasedVideoLoaded then moves it to Init, or the failure handler moves it back
        // to NoInit.
        if (Application.platform == RuntimePlatform.Android)
        {
            this.rewardBasedVideo.LoadAd(request, this.adUnitID_Reward_Android);
            AdmobRewardStatus = eAdmobRewardStatus.Loading;
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            this.rewardBasedVideo.LoadAd(request, this.adUnitID_Reward_IOS);
            AdmobRewardStatus = eAdmobRewardStatus.Loading;
        }
    }
    //成功した時
    public void HandleRewardBasedVideoLoaded(object sender, System.EventArgs args)
    {
        AdmobRewardStatus = eAdmobRewardStatus.Init;
    }
    //失敗した時
    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        AdmobRewardStatus = eAdmobRewardStatus.NoInit;
        // Besides resetting the status, a toast with the shared load-error text is shown. No retry
        // is queued here, so a new load needs another RequestReward call.
        NativeMessenger.ShowToast(ConstUtil.Ads.LoadError);
    }
    //広告が開かれた時
    public void HandleRewardBasedVideoOpened(object sender, System.EventArgs args)
    {
        AdmobRewardStatus = eAdmobRewardStatus.Playing;
    }
    //広告が始まった時
    public void HandleRewardBasedVideoStarted(object sender, System.EventArgs args)
    {
        AdmobRewardStatus = eAdmobRewardStatus.Playing;
    }
    //広告が閉じられた時
    public void HandleRewardBasedVideoClosed(object sender, System.EventArgs args)
    {
        // Closing queues the next reward load straight away, so status goes NoInit and then
        // Loading again.
        AdmobRewardStatus = eAdmobRewardStatus.NoInit;
        //次の広告を要求
        RequestReward();
    }
    //広告が終わり、リワードをあげる時
    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        // Nothing in this class sets HasAdmobReward back to false.
        AdmobRewardStatus = eAdmobRewardStatus.NoInit;
        HasAdmobReward = true;
    }
    public void HandleRewardBasedVideoLeftApplication(object sender, System.EventArgs args)
    {
        AdmobRewardStatus = eAdmobRewardStatus.NoInit;
        //次の広告を要求
        RequestReward();
    }

    public void ShowReward()
    {
        // A call with no loaded ad is silently ignored and the status stays unchanged.
        if (this.rewardBasedVideo.IsLoaded())
        {
            //コールのなかったりする
            AdmobRewardStatus = eAdmobRewardStatus.Playing;
            this.rewardBasedVideo.Show();
        }
    }

    #endregion
    #region AdmobInterstitialAd

    /// <summary>
    /// Each call replaces interstitialAds with a new ad object and starts its load.
    /// GetInterstitialAd returns whichever object the last call created.
    /// </summary>
    public void RequestInterstitial()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            if (Adview)
            {
                interstitialAds = new InterstitialAd(adUnitID_Interstitial_Android_CH);
            }
            else
            {
                interstitialAds = new InterstitialAd(adUnitID_Interstitial_Android);
            }
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            interstitialAds = new InterstitialAd(adUnitID_Interstitial_IOS);
        }
        else
        {
            // Platforms other than Android and iPhone get an ad object with an empty unit ID.
            interstitialAds = new InterstitialAd("");
        }

        if (interstitialAds != null)
        {
            AdRequest request;
            if (tested)
            {
                request = new AdRequest.Builder()
                    .AddTestDevice("123456789ABC")
                    .AddTestDevice("123456789DEF")
                    .Build();
            }
            else
            {
                request = new AdRequest.Builder().Build();
            }

            interstitialAds.LoadAd(request);
        }
    }

    public InterstitialAd GetInterstitialAd()
    {
        return interstitialAds;
    }

    public RewardBasedVideoAd GetRewardAd()
    {
        return rewardBasedVideo;
    }

    #endregion

    #region AdmobNativeAds
    /// <summary>
    /// Both arguments are stored first, because Update reads admobNativeTargetObj and StartSceneAds
    /// when the ad arrives. The success flag is reset so it reads false until the load callback
    /// fires.
    /// </summary>
    public void RequestAdmobNativeAds(GameObject originObj = null, bool originStartSceneAds = true)
    {
        admobNativeTargetObj = originObj;
        appAdmobInstallAdSuccessed = false;
        StartSceneAds = originStartSceneAds;

        AdLoader adLoader;
        if (tested)
        {
            // tested takes priority over platform and StartSceneAds. The fixed unit ID here is
            // used on any platform.
            adLoader = new AdLoader.Builder("ca-app-pub-3940256099942544/2247696110")
                .ForNativeAppInstallAd()
            .Build();

        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            if (StartSceneAds)
            {
                adLoader = new AdLoader.Builder(adUnitID_NativeAds_Android)
                .ForNativeAppInstallAd()
                    .Build();
            }
            else
            {
                adLoader = new AdLoader.Builder(adUnitID_NativeAds2_Android)
               .ForNativeAppInstallAd()
                   .Build();
            }
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            if (StartSceneAds)
            {
                adLoader = new AdLoader.Builder(adUnitID_NativeAds_IOS)
               .ForNativeAppInstallAd()
                .Build();
            }
            else
            {
                adLoader = new AdLoader.Builder(adUnitID_NativeAds2_IOS)
                .ForNativeAppInstallAd()
                    .Build();
            }
        }
        else
        {
            //テスト用
            adLoader = new AdLoader.Builder("")
                .ForNativeAppInstallAd()
            .Build();
        }

        // A new AdLoader is built per call, and both handlers are attached to it, so every request
        // reports through the same two handlers.
        adLoader.OnNativeAppInstallAdLoaded += HandleNativeAppInstallAdLoaded;
        adLoader.OnAdFailedToLoad += HandleNativeAdFailedToLoad;

        if (tested)
        {
            adLoader.LoadAd(new AdRequest.Builder()
                .AddTestDevice("123456789ABC")
                .AddTestDevice("123456789DEF")
                .Build());
        }
        else
        {
            adLoader.LoadAd(new AdRequest.Builder().Build());
        }

    }

    /// <summary>
    /// Fills the native-ad UI once per load. Each child is looked up by name under
    /// admobNativeTargetObj, given the ad's content and registered with the ad. Any registration
    /// that returns false marks the ad unsuccessful.
    /// </summary>
    private void Update()
    {

        if (appAdmobInstallAdLoaded && MainSceneForNaitveAds)
        {

            // Cleared before the work so a load is applied only once, even if a later step throws.
            appAdmobInstallAdLoaded = false;

            //get texture
            GameObject mainText = admobNativeTargetObj.transform.Find("MainText").gameObject;
            mainText.GetComponent<Text>().text = appAdmobInstallAd.GetHeadlineText();
            if (!appAdmobInstallAd.RegisterHeadlineTextGameObject(mainText))
            {
                appAdmobInstallAdSuccessed = false;
            }

            GameObject logo = admobNativeTargetObj.transform.Find("AdChoicesLogo").gameObject;
            Texture2D logoTexture = appAdmobInstallAd.GetAdChoicesLogoTexture();
            // The sprite covers the whole texture, with its pivot at the bottom-left corner
            // (Vector2.zero).
            logo.GetComponent<Image>().sprite = Sprite.Create(logoTexture, new Rect(0, 0, logoTexture.width, logoTexture.height), Vector2.zero);
            if (!appAdmobInstallAd.RegisterAdChoicesLogoGameObject(logo))
            {
                appAdmobInstallAdSuccessed = false;
            }

            GameObject subText = admobNativeTargetObj.transform.Find("SubText").gameObject;
            subText.GetComponent<Text>().text = appAdmobInstallAd.GetBodyText();
            if (!appAdmobInstallAd.RegisterBodyTextGameObject(subText))
            {
                appAdmobInstallAdSuccessed = false;
            }

            GameObject actionText = admobNativeTargetObj.transform.Find("ActionText").gameObject;
            actionText.GetComponent<Text>().text = appAdmobInstallAd.GetCallToActionText();
            if (!appAdmobInstallAd.RegisterCallToActionGameObject(actionText))
            {
                appAdmobInstallAdSuccessed = false;
            }

            // With StartSceneAds, the first of the ad's image textures fills the child named
            // Image; otherwise the icon texture fills the child named Icon.
            if (StartSceneAds)
            {
                GameObject subImage = admobNativeTargetObj.transform.Find("Image").gameObject;
                Texture2D image = appAdmobInstallAd.GetImageTextures()[0];
                subImage.GetComponent<Image>().sprite = Sprite.Create(image, new Rect(0, 0, image.width, image.height), Vector2.zero);
                // The fitter's ratio is set only for images whose width-to-height ratio is below
                // the threshold. Example: 600x600 gives 1.0, which is below, so aspectRatio
                // becomes 1.0; 1200x628 gives about 1.91, so the fitter keeps its existing ratio.
                if ((float)image.width / (float)image.height < 1.73046875f)
                {
                    subImage.GetComponent<AspectRatioFitter>().aspectRatio = (float)image.width / (float)image.height;
                }

                List<GameObject> imageList = new List<GameObject>();
                imageList.Add(subImage);
                appAdmobInstallAd.RegisterImageGameObjects(imageList);
            }
            else
            {
                GameObject mainImage = admobNativeTargetObj.transform.Find("Icon").gameObject;
                Texture2D image = appAdmobInstallAd.GetIconTexture();
                mainImage.GetComponent<Image>().sprite = Sprite.Create(image, new Rect(0, 0, image.width, image.height), Vector2.zero);

                if (!appAdmobInstallAd.RegisterIconImageGameObject(mainImage))
                {
                    appAdmobInstallAdSuccessed = false;
                }
            }
        }
    }

    private void HandleNativeAppInstallAdLoaded(object sender, NativeAppInstallAdEventArgs args)
    {
        // Stores the ad for Update; the UI itself is built there on a later frame.
        appAdmobInstallAd = args.nativeAd;
        appAdmobInstallAdLoaded = true;
        appAdmobInstallAdSuccessed = true;
    }

    private void HandleNativeAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        appAdmobInstallAdSuccessed = false;
    }

    /// <summary>
    /// Truncates text to what fits the Text's rect. A TextGenerator laid out with the component's
    /// own settings and rect size reports how many characters are visible, and the overflow is
    /// replaced with "...". With no value, the current text is used.
    /// </summary>
    public static void SetTextWithEllipsis(Text textComponent, string value = null)
    {

        if (value == null)
        {
            value = textComponent.text;
        }
        TextGenerator textGen = new TextGenerator();
        RectTransform rectTransform = textComponent.GetComponent<RectTransform>();
        TextGenerationSettings tgs = textComponent.GetGenerationSettings(rectTransform.rect.size);

        textGen.Populate(value, tgs);

        int targetLength = textGen.characterCountVisible;
        string processed = value;
        if (value.Length > targetLength)
        {
            // Example: 20 characters with 12 visible gives the first 9 plus "...", 12 in all. With
            // 3 or fewer visible, only "..." is kept, and text that fits is written back
            // unchanged.
            if (targetLength - 3 < 1)
            {
                processed = "...";
            }
            else
            {
                processed = value.Substring(0, targetLength - 3);
                processed += "...";
            }
        }

        textComponent.text = processed;
        return;
    }
    #endregion

    #region AdmobBanner
    public void AdomobRequestBanner()
    {
        // No banner is created when any of the saved flags PackB, PackC or Plan3 is true.
        if (DataManager.LoadDataOnDLC.PackB || DataManager.LoadDataOnDLC.PackC || DataManager.LoadDataOnDLC.Plan3)
        {
            return;
        }

        string adUnitId;
        Debug.Log("AAA tested" + tested);
        if (tested)
        {
            // tested takes priority over platform here too, but the request below adds no test
            // devices.
            adUnitId = "ca-app-pub-3940256099942544/6300978111";
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            adUnitId = adUnitID_BannerAds_Android;
            Debug.Log("AAA Android バナー");
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            adUnitId = adUnitID_BannerAds_IOS;
        }
        else
        {
            adUnitId = string.Empty;
        }
        Debug.Log("AAA" + adUnitId);
        // Each call builds a new SmartBanner anchored at the top and stores it in bannerView,
        // replacing the reference to any earlier one.
        bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Top);

        AdRequest request = new AdRequest.Builder().Build();
        // Load the banner with the request.
        bannerView.LoadAd(request);
    }

    public void AdmobDestroyBanner()
    {
        // Destroys whichever banner the last AdomobRequestBanner call created.
        bannerView.Destroy();
    }
    #endregion

    /// <summary>
    /// Unity Ads is initialised only on supported Android or iPhone builds, each with its own game
    /// ID; elsewhere nothing happens.
    /// </summary>
    void InitUnityAds()
    {
        if (Advertisement.isSupported)
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                Advertisement.Initialize(AndroidUnityAdsGameId);
            }
            else if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                Advertisement.Initialize(IOSUnityAdsGameId);
            }
        }
    }

    /// <summary>
    /// reward picks the rewarded placement; otherwise the plain video placement is used. If that
    /// placement is not ready, failedEvent runs at once and both stored callbacks are cleared.
    /// Otherwise the result arrives later in HandleShowResultUnity.
    /// </summary>
    public void ShowRewardedUnityVideo(Action nextEvent, Action failedEvent, bool reward = true)
    {

        _nextEvent = nextEvent;
        _failedEvent = failedEvent;
        if (reward)
        {
            if (Advertisement.IsReady(UnityPlacementId_reward))
            {
                ShowOptions options = new ShowOptions();
                options.resultCallback = HandleShowResultUnity;
                Advertisement.Show(UnityPlacementId_reward, options);
            }
            else
            {
                if (_failedEvent != null) _failedEvent();
                _nextEvent = null;
                _failedEvent = null;
            }
        }
        else
        {
            if (Advertisement.IsReady(UnityPlacementId_video))
            {
                ShowOptions options = new ShowOptions();
                options.resultCallback = HandleShowResultUnity;
                Advertisement.Show(UnityPlacementId_video, options);
            }
            else
            {
                if (_failedEvent != null) _failedEvent();
                _nextEvent = null;
                _failedEvent = null;
            }

        }

    }

    /// <summary>
    /// Finished and Skipped both count as success and run nextEvent, while Failed runs failedEvent.
    /// Each branch clears both fields, so a callback runs at most once per show.
    /// </summary>
    void HandleShowResultUnity(ShowResult result)
    {
        if (result == ShowResult.Finished)
        {
            if (_nextEvent != null) _nextEvent();
            _failedEvent = null;
            _nextEvent = null;
        }
        else if (result == ShowResult.Skipped)
        {
            if (_nextEvent != null) _nextEvent();
            _failedEvent = null;
            _nextEvent = null;
        }
        else if (result == ShowResult.Failed)
        {
            if (_failedEvent != null) _failedEvent();
            _failedEvent = null;
            _nextEvent = null;
        }
    }
}
