// Stand-in for Unity Ads (UnityEngine.Advertisements): supported everywhere, every placement is
// ready once Initialize was called, and Show plays the video at once and answers Finished
// (Failed when not initialised). Each video prints "[ad] unity video <placement>".
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        private static bool initialized;

        public static bool isSupported
        {
            get { return true; }
        }

        public static void Initialize(string gameId)
        {
            initialized = true;
        }

        public static bool IsReady(string placementId)
        {
            return initialized;
        }

        public static void Show(string placementId, ShowOptions options)
        {
            var result = initialized ? ShowResult.Finished : ShowResult.Failed;
            if (initialized)
            {
                Console.WriteLine("[ad] unity video " + placementId);
            }
            if (options != null && options.resultCallback != null)
            {
                options.resultCallback(result);
            }
        }
    }
}
