// Stand-ins for the small outside services the game calls: Unity Analytics
// (UnityEngine.Analytics), the Soltenix native toast plugin (Soltenix.Utils.NativeMessenger),
// the SocialConnector share plugin, the SocialWorker Twitter plugin (SWorker), and the Standard
// Assets image effect VignetteAndChromaticAberration. Nothing leaves the machine: each prints
// what it was given ("[analytics] ...", "[toast] ...", "[share] ...", "[twitter] ...") and
// records it in a static list the tests can read.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        // Test hook: the events sent, as printed ("TitleCall {Chapter=1}"), oldest first.
        public static readonly List<string> Events = new List<string>();

        public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            var data = eventData == null ? "" : string.Join(", ", eventData.Select(p => p.Key + "=" + p.Value));
            var line = customEventName + " {" + data + "}";
            Events.Add(line);
            Console.WriteLine("[analytics] " + line);
        }
    }
}

namespace Soltenix.Utils
{
    public static class NativeMessenger
    {
        // Test hook: the last toasts shown (at most 100), oldest first.
        public static readonly List<string> Toasts = new List<string>();

        public static void ShowToast(string text)
        {
            Toasts.Add(text);
            if (Toasts.Count > 100)
            {
                Toasts.RemoveAt(0);
            }
            Console.WriteLine("[toast] " + text);
        }
    }
}

namespace SocialConnector
{
    public class SocialConnector
    {
        // Test hook: what was shared, as printed ("text | url | imagePath"), oldest first.
        public static readonly List<string> Shares = new List<string>();

        public static void Share(string text, string url, string imagePath)
        {
            var line = text + " | " + url + " | " + imagePath;
            Shares.Add(line);
            Console.WriteLine("[share] " + line);
        }
    }
}

namespace SWorker
{
    public enum SocialWorkerResult
    {
        Success,
        NotAvailable,
        Error
    }

    public static class SocialWorker
    {
        // Test hook: the posts made, as printed ("message | imagePath"), oldest first.
        public static readonly List<string> Posts = new List<string>();

        // Test hook: the answer PostTwitter gives (Success unless a test sets another).
        public static SocialWorkerResult TestResult = SocialWorkerResult.Success;

        public static void PostTwitter(string message, string imagePath, Action<SocialWorkerResult> onResult)
        {
            var line = message + " | " + imagePath;
            Posts.Add(line);
            Console.WriteLine("[twitter] " + line);
            if (onResult != null)
            {
                onResult(TestResult);
            }
        }
    }
}

namespace UnityStandardAssets.ImageEffects
{
    // Nothing is drawn: the effect only holds its settings (enabled comes from Behaviour).
    public class VignetteAndChromaticAberration : MonoBehaviour
    {
        public float intensity = 0.036f;
        public float blur = 0.0f;
    }
}
