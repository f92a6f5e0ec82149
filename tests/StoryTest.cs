using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>The story data's walkthrough, tapped as a player would (each step starts where the one before ends).</summary>
public abstract class StoryTest : TestGame
{
    protected StoryTest(RuntimePlatform platform = RuntimePlatform.Android) : base(platform) { }

    protected static MapManager Map { get { return MapManager.Instance; } }
    protected static MapObject Me { get { return Player.Instance.mapObject; } }
    protected static UtilManager Util { get { return UtilManager.Instance; } }
    protected static EventManager Ev { get { return EventManager.Instance; } }
    protected static TalkManager Talk { get { return TalkManager.Instance; } }
    protected static string At(MapObject o) { return o.currentGridPosition.x + "," + o.currentGridPosition.y; }
    protected static string Said(GameObject panel) { return panel.transform.Find("Text").GetComponent<Text>().text; }
    protected static int AdCount(string line) { return GoogleMobileAds.AdLog.Lines.Count(l => l.Contains(line)); }

    /// <summary>A tap dx, dy grid steps away from the player (who stands at the screen centre).</summary>
    protected static void TapGrid(int dx, int dy, float wait = 2f)
    {
        GameHost.Touch(960 + 93 * (dx - dy), 540 - 54 * (dx + dy));
        Wait(wait);
    }

    protected static void Tap(int times)
    {
        for (int i = 0; i < times; i++) { GameHost.Touch(960, 540); Wait(1f); }
    }

    /// <summary>New game, opening talk tapped through: section 1, map 109, (5,5).</summary>
    protected static void Opening() { NewGame(); TapThrough(); }

    /// <summary>Honoka's section-1 event: section 2, back at (5,5).</summary>
    protected static void Honoka() { TapGrid(2, -2); TapThrough(); }

    /// <summary>The east door to map 110, whose event stops at the chapter title call's save prompt.</summary>
    protected static void EnterWard() { TapGrid(4, 0, 4f); }

    protected static void OpenSlot(string panel, int slot)
    {
        Call("UtilManager.PushOpenUI"); Wait(1f);
        Call("UtilManager.PushOpen" + panel + "PanelUI"); Wait(1f);
        Call("UtilManager.PushCheckUI", slot); Wait(1f);
    }

    /// <summary>Prompt OK, save in slot 1, finish, skip the ad, tap the talk, OK the view-skip-ads notice: section 3.</summary>
    protected static void ThroughPrompts()
    {
        Call("UtilManager.PushOKButton"); Wait(1f);
        Call("UtilManager.PushCheckUI", 1); Wait(1f);
        Call("UtilManager.PushOKButton"); Wait(2f);
        Call("UtilManager.FinishTitleCallSaveMethod"); Wait(6f);
        Call("UtilManager.PushOKButton"); Wait(3f);
        Tap(3);
        Call("UtilManager.PushOkButtonForStartViewSkipAds"); Wait(1f);
    }

    /// <summary>Ayato's event and what it hands on to: section 6, map 124, (4,3).</summary>
    protected static void Ayato() { TapGrid(5, -2, 3f); TapThrough(); }
}
