// Stand-in for Unity's platform services: Application, Screen, SystemInfo, Handheld,
// ScreenCapture, Debug, JsonUtility, Camera.main. Values the real device would give are
// plain settable statics here (the host sets platform, data folder, screen size).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer, LinuxEditor }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
    public enum SystemLanguage { Chinese, English, French, German, Italian, Japanese, Korean, Portuguese, Russian, Spanish, Thai, Unknown }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.Android;
        public static string persistentDataPath = Path.Combine(Path.GetTempPath(), "game-data");
        public static string streamingAssetsPath { get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); } }
        public static bool isEditor { get { return platform == RuntimePlatform.WindowsEditor || platform == RuntimePlatform.OSXEditor || platform == RuntimePlatform.LinuxEditor; } }
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static SystemLanguage systemLanguage = SystemLanguage.Japanese;
        public static readonly List<string> OpenedUrls = new List<string>();

        public static void OpenURL(string url)
        {
            // The URL is only recorded in OpenedUrls and printed, not opened as Unity would.
            OpenedUrls.Add(url);
            Console.WriteLine("[url] " + url);
        }
    }

    public static class Screen
    {
        public static int width = 1920;
        public static int height = 1080;
    }

    public static class SystemInfo
    {
        /// <summary>
        /// This is a fixed value, unlike Unity, which reports the real device model.
        /// </summary>
        public static string deviceModel { get { return "Host"; } }
        public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
    }

    public static class Handheld
    {
        /// <summary>
        /// Both calls do nothing here, whereas Unity shows and hides the native spinner on mobile.
        /// </summary>
        public static void StartActivityIndicator() { }
        public static void StopActivityIndicator() { }
    }

    public static class ScreenCapture
    {
        // A 1x1 PNG: nothing is drawn, so the capture is blank.
        static readonly byte[] BlankPng = Convert.FromBase64String(
            "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8DwHwAFBQIAX8jx0gAAAABJRU5ErkJggg==");

        public static void CaptureScreenshot(string filename)
        {
            var path = Path.IsPathRooted(filename) ? filename : Path.Combine(Application.persistentDataPath, filename);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, BlankPng);
            Console.WriteLine("[screenshot] " + path);
        }
    }

    public static class Debug
    {
        public static bool Quiet;
        public static void Log(object message) { if (!Quiet) Console.WriteLine("[log] " + message); }
        public static void LogWarning(object message) { if (!Quiet) Console.WriteLine("[warning] " + message); }
        public static void LogError(object message) { Console.WriteLine("[error] " + message); }
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions Options = new JsonSerializerOptions { IncludeFields = true };
        /// <summary>
        /// System.Text.Json writes public fields and public properties, and skips private
        /// [SerializeField] fields. Unity's JsonUtility does the reverse for properties and private
        /// serialized fields.
        /// </summary>
        public static string ToJson(object obj) { return JsonSerializer.Serialize(obj, obj.GetType(), Options); }
        public static T FromJson<T>(string json) { return JsonSerializer.Deserialize<T>(json, Options); }
    }

    public static class LayerMask
    {
        static readonly string[] Names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Player" };
        public static int NameToLayer(string layerName) { return Array.IndexOf(Names, layerName); }
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                var go = GameObject.FindGameObjectWithTag("MainCamera");
                return go == null ? null : go.GetComponent<Camera>();
            }
        }
    }
}
