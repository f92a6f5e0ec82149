// Stand-in for UnityEngine.SceneManagement and Resources: scenes are built in code by the
// host (SceneManager.AddScene); LoadSceneAsync clears the scene but the DontDestroyOnLoad
// objects and builds the named one on the next frame. Resources.Load hands out the prefabs
// the host registered and TextAssets read from the Resources folder beside the program.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static string active = string.Empty;
        static string pending;
        static AsyncOperation pendingOp;

        public static void AddScene(string name, Action build) { builders[name] = build; }

        public static Scene GetActiveScene() { return new Scene { name = active }; }

        public static void LoadScene(string name)
        {
            if (!builders.ContainsKey(name)) throw new ArgumentException("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
            Engine.UnloadScene();
            active = name;
            Engine.Build(builders[name]);
            Console.WriteLine("[scene] " + name);
        }

        public static AsyncOperation LoadSceneAsync(string name)
        {
            pending = name;
            pendingOp = new AsyncOperation();
            return pendingOp;
        }

        internal static void FinishPendingLoad()
        {
            if (pending == null) return;
            var name = pending;
            var op = pendingOp;
            pending = null;
            pendingOp = null;
            LoadScene(name);
            op.isDone = true;
        }

        internal static void Reset() { pending = null; pendingOp = null; active = string.Empty; }
    }
}

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        /// <summary>Host side: makes a built object loadable under a Resources path (it becomes a prefab).</summary>
        public static void Register(string path, GameObject prefab) { assets[path] = Engine.MakePrefab(prefab); }

        public static Object Load(string path)
        {
            Object o;
            if (assets.TryGetValue(path, out o)) return o;
            var dir = Path.Combine(AppContext.BaseDirectory, "Resources");
            foreach (var ext in new[] { ".tmx", ".txt", ".xml", ".json", ".bytes", "" })
            {
                var file = Path.Combine(dir, path + ext);
                if (File.Exists(file)) return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
            }
            return null;
        }
    }

    public class TextAsset : Object
    {
        public string text { get; private set; }
        public TextAsset() { text = string.Empty; }
        public TextAsset(string text) { this.text = text; }
    }
}
