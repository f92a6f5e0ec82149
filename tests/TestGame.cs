using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game through the host for each test, in a data folder of its own.</summary>
public abstract class TestGame : IDisposable
{
    protected readonly string Data = Path.Combine(Path.GetTempPath(), "seven-years-test-" + Guid.NewGuid().ToString("N"));

    protected TestGame(RuntimePlatform platform = RuntimePlatform.Android)
    {
        Debug.Quiet = true;
        UnityEngine.Purchasing.UnityPurchasing.TestPaysPurchases = false;
        SWorker.SocialWorker.TestResult = SWorker.SocialWorkerResult.Success;
        GameHost.Start(Data, platform);
    }

    public void Dispose()
    {
        Assert.Empty(Engine.Errors);
        Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
        try { Directory.Delete(Data, true); } catch (IOException) { }
    }

    protected static void Call(string target, params object[] args)
    {
        var dot = target.LastIndexOf('.');
        GameHost.Call(target.Substring(0, dot), target.Substring(dot + 1), args.Select(a => Convert.ToString(a, System.Globalization.CultureInfo.InvariantCulture)).ToArray());
    }

    protected static void Wait(float seconds) { GameHost.Wait(seconds); }

    protected static string TextAt(string path) { return GameHost.FindPath(path).GetComponent<Text>().text; }

    /// <summary>The text a talk panel shows.</summary>
    protected static string Said(GameObject panel) { return panel.transform.Find("Text").GetComponent<Text>().text; }

    /// <summary>New game from the title: the Main scene with the opening event running.</summary>
    protected static void NewGame()
    {
        Call("StartManager.PushStartGame");
        Wait(7f);
    }

    /// <summary>Taps until the running event is over, or the game has left the Main scene (or the limit is reached).</summary>
    protected static void TapThrough(int limit = 40)
    {
        for (int i = 0; i < limit && EventManager.Instance != null && EventManager.Instance.state == EventManager.eStatus.Event; i++)
        {
            GameHost.Touch(960, 540);
            Wait(1f);
        }
    }
}
