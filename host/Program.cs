// The start of the game on this machine: builds the scenes (Scenes.cs), loads "Start" and runs
// the frame loop, reading typed commands from standard input:
//   call <Component>.<Method> [args]   a public method of a scene component, as a button's OnClick calls it
//                                       (not those wired only to an episode item's button: click the item)
//   click <object path>                 presses the Button on that object (its listeners run), or the
//                                       LockPanel's over it while that catches taps
//   touch <x> <y>                       a tap on the game's touch panel (GetTouchPoint) at screen pixels
//   wait <seconds>                      lets game time pass
//   show                                what the screen holds
//   quit
// Options: --platform Android|IPhonePlayer|... (default Android), --data <folder> (default a folder of its own),
// --network off (the device has no connection).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Static helpers behind the typed commands; Start must run first, because every lookup here
/// searches Engine.Roots, the objects of what is loaded, and finds nothing before a scene exists.
/// </summary>
public static class GameHost
{
    /// <summary>
    /// Setup registers both scenes before "Start" is loaded, and the 0.1 seconds of engine time
    /// afterwards, the same call Wait makes, let the new scene run its first frames before the
    /// first command arrives.
    /// </summary>
    public static void Start(string dataPath, RuntimePlatform platform = RuntimePlatform.Android)
    {
        Scenes.Setup(dataPath, platform);
        SceneManager.LoadScene("Start");
        Engine.Run(0.1f);
    }

    public static void Wait(float seconds) { Engine.Run(seconds); }

    /// <summary>The live component whose type has this name (the first active one).</summary>
    public static Component Find(string typeName)
    {
        // Matches the exact runtime type name, without namespace, so a base class name never finds
        // an instance of a subclass; roots are searched in Engine.Roots order and null comes back
        // when nothing matches.
        return Engine.Roots.SelectMany(r => r.GetComponentsInChildren<Component>())
            .FirstOrDefault(c => c.GetType().Name == typeName);
    }

    /// <summary>
    /// Picks the first public instance method with this name that can take the given number of
    /// arguments, the rest being filled from defaults. For example, a method M(int a, bool b =
    /// false) called as "call X.M 3" gets a = 3 and b = false, while "call X.M" is refused because
    /// a has no default.
    /// </summary>
    public static object Call(string typeName, string method, params string[] args)
    {
        string item;
        // The key is "Type.Method", and the refusal comes before any scene search, so these
        // handlers can only be reached through click.
        if (Scenes.ClickOnly.TryGetValue(typeName + "." + method, out item))
            throw new ArgumentException(typeName + "." + method + " is pressed on its button: click its path (e.g. click " + item + ")");
        var target = Find(typeName);
        if (target == null) throw new ArgumentException("no active " + typeName + " in the scene");
        var m = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public)
            .FirstOrDefault(x => x.Name == method && x.GetParameters().Length >= args.Length
                && x.GetParameters().Skip(args.Length).All(p => p.HasDefaultValue));
        if (m == null) throw new ArgumentException("no method " + typeName + "." + method + " taking " + args.Length + " argument(s)");
        var ps = m.GetParameters();
        // Each typed word is converted to its parameter's type with the invariant culture, so
        // "1.5" becomes 1.5f on any machine; a word that cannot be converted throws here, before
        // anything is invoked.
        var values = ps.Select((p, i) => i < args.Length ? Convert.ChangeType(args[i], p.ParameterType, CultureInfo.InvariantCulture) : p.DefaultValue).ToArray();
        // An exception thrown inside the game method comes out wrapped in
        // TargetInvocationException, which Main unwraps for its message.
        return m.Invoke(target, values);
    }

    public static GameObject FindPath(string path)
    {
        // A path matches the whole root-first path or any tail of it after a slash, so "EP1" finds
        // the item under its scroll view; when several objects share the tail, the first in root
        // order wins.
        return Engine.Roots.SelectMany(r => r.GetComponentsInChildren<Transform>())
            .Select(t => t.gameObject).FirstOrDefault(g => PathOf(g) == path || PathOf(g).EndsWith("/" + path));
    }

    public static void Click(string path)
    {
        var go = FindPath(path);
        // a LockPanel on the object catches the tap while it is active and its button enabled
        var lockPanel = go == null ? null : go.transform.Find("LockPanel");
        var lockButton = lockPanel == null ? null : lockPanel.GetComponent<Button>();
        // EPNext's LockPanel has no Button, so lockButton stays null there and the tap goes to
        // EPNext's own Button.
        if (lockButton != null && lockPanel.gameObject.activeInHierarchy && lockButton.enabled) go = lockPanel.gameObject;
        var button = go == null ? null : go.GetComponent<Button>();
        if (button == null) throw new ArgumentException("no active button at " + path);
        // A button that exists but is disabled or not interactable is ignored silently, with no
        // error, which is how a tap on a covered or switched-off control behaves.
        if (button.enabled && button.interactable) button.onClick.Invoke();
    }

    public static void Touch(float x, float y)
    {
        // The cast cannot fail, because Find matched the type name exactly; the panel exists only
        // in the "Main" scene, so in "Start" the error below is raised.
        var touch = (GetTouchPoint)Find("GetTouchPoint");
        if (touch == null) throw new ArgumentException("no touch panel in this scene");
        // Only the pointer-up event is sent, carrying just the position; every other field of the
        // event keeps its default.
        touch.OnPointerUp(new PointerEventData { position = new Vector2(x, y) });
    }

    /// <summary>
    /// Builds the path root first, so Text under StartButton under MainUI under Canvas gives
    /// "Canvas/MainUI/StartButton/Text", the form that FindPath and click take.
    /// </summary>
    public static string PathOf(GameObject go)
    {
        var parts = new List<string>();
        for (var t = go.transform; t != null; t = t.parent) parts.Insert(0, t.gameObject.name);
        return string.Join("/", parts);
    }

    public static string Show()
    {
        var sb = new StringBuilder();
        sb.AppendLine("scene: " + SceneManager.GetActiveScene().name + "   time: " + Time.time.ToString("0.0"));
        var all = Engine.Roots.SelectMany(r => r.GetComponentsInChildren<Component>()).ToList();
        sb.AppendLine("texts:");
        // Empty texts are left out, and newlines are escaped so that each text stays on one output
        // line.
        foreach (var t in all.OfType<Text>().Where(t => !string.IsNullOrEmpty(t.text)))
            sb.AppendLine("  " + PathOf(t.gameObject) + ": " + t.text.Replace("\n", "\\n"));
        sb.AppendLine("animators:");
        foreach (var a in all.OfType<Animator>())
        {
            // Lists only the bools that are true, every int as name=value, and, of the triggers,
            // only the last one fired.
            var ps = a.bools.Where(p => p.Value).Select(p => p.Key)
                .Concat(a.ints.Select(p => p.Key + "=" + p.Value))
                .Concat(a.triggers.Count > 0 ? new[] { "last trigger " + a.triggers.Last() } : new string[0]).ToList();
            if (ps.Count > 0) sb.AppendLine("  " + PathOf(a.gameObject) + ": " + string.Join(", ", ps));
        }
        var playing = all.OfType<AudioSource>().Where(a => a.isPlaying && a.clip != null).Select(a => a.clip.name + " (" + a.volume.ToString("0.0") + ")").ToList();
        if (playing.Count > 0) sb.AppendLine("audio: " + string.Join(", ", playing));
        var map = Find("MapManager") as MapManager;
        // The map block appears only when a MapManager exists and has a layer, so on the title
        // screen the output stops after audio.
        if (map != null && map.layer != null)
        {
            // Player.Instance is used without a null check; inside this block it is expected to
            // exist together with the map.
            var p = Player.Instance.mapObject;
            sb.AppendLine("map: " + DataManager.LoadData.LastMapId + " \"" + map.CurrentMapText.text + "\"   section: " + DataManager.LoadData.LastGameSection
                + "   event: " + EventManager.Instance.state);
            sb.AppendLine("player: (" + p.currentGridPosition.x + "," + p.currentGridPosition.y + ") facing " + p.rotate);
            sb.AppendLine("characters: " + string.Join(", ", map.objDic.Select(o => o.Key + "@(" + o.Value.currentGridPosition.x + "," + o.Value.currentGridPosition.y + ")")));
            for (int y = 0; y < map.layer.Height; y++)
            {
                var row = new List<string>();
                // Each cell is right-aligned to four characters, so a cell value of 12 prints as "
                // 12" and the columns line up.
                for (int x = 0; x < map.layer.Width; x++) row.Add(map.layer.Get(x, y).ToString().PadLeft(4));
                sb.AppendLine("  " + string.Join("", row));
            }
        }
        return sb.ToString();
    }

    /// <summary>Runs one typed command; false on quit.</summary>
    public static bool Execute(string line)
    {
        // Words are split on spaces with empty entries dropped, so extra spacing does not matter;
        // blank lines and lines starting with # do nothing.
        var words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#")) return true;
        switch (words[0])
        {
            case "call":
                // A word without a dot gives -1 here and Substring throws, and a missing word
                // throws on indexing; Main catches both and prints the error.
                var dot = words[1].LastIndexOf('.');
                var result = Call(words[1].Substring(0, dot), words[1].Substring(dot + 1), words.Skip(2).ToArray());
                // Void methods return null and print nothing; coroutine results (IEnumerator) are
                // not printed either, and any other value prints through its ToString.
                if (result != null && !(result is System.Collections.IEnumerator)) Console.WriteLine("= " + result);
                break;
            // The remaining words are joined again with single spaces, so names such as "Main
            // Camera" can be clicked, although runs of spaces inside a name collapse to one.
            case "click": Click(string.Join(" ", words.Skip(1))); break;
            case "touch": Touch(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture)); break;
            case "wait": Wait(float.Parse(words[1], CultureInfo.InvariantCulture)); break;
            case "show": Console.Write(Show()); break;
            case "quit": return false;
            default: Console.WriteLine("commands: call <Component>.<Method> [args] | click <path> | touch <x> <y> | wait <seconds> | show | quit"); break;
        }
        return true;
    }
}

public static class Program
{
    public static int Main(string[] args)
    {
        var platform = RuntimePlatform.Android;
        // The default folder carries the process id, so two hosts running at once never share a
        // save folder.
        var data = Path.Combine(Path.GetTempPath(), "seven-years-host-" + Environment.ProcessId);
        // Options are read in pairs; an unknown option is skipped together with its value, and a
        // lone trailing word is ignored.
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            // Enum.Parse is case-sensitive, and a bad platform name throws here, before any scene
            // is built and outside the command loop's catch.
            if (args[i] == "--platform") platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), args[i + 1]);
            else if (args[i] == "--data") data = args[i + 1];
            else if (args[i] == "--network" && args[i + 1] == "off") Application.internetReachability = NetworkReachability.NotReachable;
        }
        Console.WriteLine("data folder: " + data);
        GameHost.Start(data, platform);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Echoing each input line keeps a transcript readable when commands are piped in from
            // a file.
            Console.WriteLine("> " + line);
            try
            {
                if (!GameHost.Execute(line)) break;
            }
            catch (Exception e)
            {
                // Unwrapping shows the game method's own message instead of the reflection
                // wrapper's.
                var inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
                Console.WriteLine("[error] " + inner.Message);
            }
        }
        // The exit code is 0 after quit or end of input, even when commands failed.
        return 0;
    }
}
