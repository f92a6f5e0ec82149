/*
 * Plays the game scene end to end through GameHost with screen touches, named UI method calls made
 * through Call, and waits that let coroutines and tweens run. StoryTest holds the shared accessors
 * and tap helpers, and its story steps Opening, Honoka, EnterWard, ThroughPrompts and Ayato must
 * be chained in that order, because each step starts from the map, section and position that the
 * one before it leaves. GameTests asserts on manager state, panel text, layer tiles and the ad and
 * share logs after each step.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The story data's walkthrough, tapped as a player would (each step starts where the one before ends).</summary>
public abstract class StoryTest : TestGame
{
    protected StoryTest(RuntimePlatform platform = RuntimePlatform.Android) : base(platform) { }

    /// <summary>
    /// These properties read the singletons on every access, so they follow a scene reload; the
    /// load test relies on this when it compares Util before and after.
    /// </summary>
    protected static MapManager Map { get { return MapManager.Instance; } }
    protected static MapObject Me { get { return Player.Instance.mapObject; } }
    protected static UtilManager Util { get { return UtilManager.Instance; } }
    protected static EventManager Ev { get { return EventManager.Instance; } }
    protected static TalkManager Talk { get { return TalkManager.Instance; } }
    /// <summary>
    /// Gives the grid position as "x,y", the form that every position assert compares.
    /// </summary>
    protected static string At(MapObject o) { return o.currentGridPosition.x + "," + o.currentGridPosition.y; }
    /// <summary>
    /// Counts matching ad log lines; tests take a count before an action and compare it afterwards
    /// with count + 1, or with the same count.
    /// </summary>
    protected static int AdCount(string line) { return GoogleMobileAds.AdLog.Lines.Count(l => l.Contains(line)); }

    /// <summary>A tap dx, dy grid steps away from the player (who stands at the screen centre).</summary>
    protected static void TapGrid(int dx, int dy, float wait = 2f)
    {
        // Isometric mapping around the centre (960,540): each dx adds (93,-54) and each dy adds
        // (-93,-54), so (2,-2) taps (1332,540) and (1,1) taps (960,432).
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
        // Opens the menu, then the Save or Load panel named by panel, then the slot; the OK on the
        // check dialog that follows is left to the caller.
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

/// <summary>What the game scene does, played through the host.</summary>
public class GameTests : StoryTest
{
    [Fact]
    public void NewGameBuildsMap109AndStartsItsOpeningEvent()
    {
        // NewGame without TapThrough, so the opening talk is still running when the asserts are
        // made.
        NewGame();
        Assert.Equal("Main", SceneManager.GetActiveScene().name);
        Assert.Equal("古井戸", Map.CurrentMapText.text);
        Assert.Equal("5,5", At(Me));
        // The player's id 1000 is written into the layer at its tile, just as 1050 is for the
        // object at (2,3).
        Assert.Equal(1000, Map.layer.Get(5, 5));
        Assert.Equal(1050, Map.layer.Get(2, 3));
        Assert.Equal(1, Map.layer.Get(6, 7));   // the wall object
        Assert.Single(GameObject.FindGameObjectsWithTag("entrance_hex"));
        Assert.NotNull(GameHost.FindPath("MapImage109(Clone)"));
        Assert.True(SoundManager.Instance.playBGM);
        Assert.Equal(1, DataManager.LoadData.LastMusic);
        Assert.Equal(EventManager.eStatus.Event, Ev.state);
        Assert.Equal("カケル", Said(Talk.namePanel));
    }

    [Fact]
    public void EveryEventTypeRunsAndHandsOn()
    {
        var db = new SqliteDatabase(ConstUtil.Game.ORIGIN_DB_NAME);
        // The ORIGIN_DB_NAME database has 34 distinct event types in sections up to 5; the
        // trailing comments on Honoka and Ayato list the types each step passes through.
        Assert.Equal(34, db.ExecuteQuery("SELECT DISTINCT eventType FROM EventFlow WHERE gameSection <= 5;").Rows.Count);
        Opening();
        Honoka();   // 10, 0, 26, 27, 28, 12, 5, 2, 23, 22, 1
        Assert.Equal(2, DataManager.LoadData.LastGameSection);
        Assert.Equal("7,3", At(Map.objDic[1001]));
        Assert.Equal(0, DataManager.LoadData.LastShape);
        // The walkthrough helpers run in story order, and each one assumes the state the previous
        // one leaves.
        EnterWard();
        ThroughPrompts();
        Ayato();    // 0, 2, 9, 14, 18, 19, 24, 25, 8, 6, 15, 13, 20, 29, 11, 21, 7, 30, 31, 29, 33, 17, then 4
        Assert.Equal(6, DataManager.LoadData.LastGameSection);
        Assert.Equal(124, DataManager.LoadData.LastMapId);
        Assert.Equal("4,3", At(Me));
        Assert.Equal(EventManager.eElevatorStatus._1_4_5, Ev.elevatorState);
        Assert.Equal(EventManager.eStatus.Idle, Ev.state);
    }

    [Fact]
    public void DialogueStreamsCompletesOnTapAndHandsOn()
    {
        NewGame();
        Assert.Equal("「……ここは、古井戸？」", Said(Talk.normalPanel));
        // 0.1 s into the next line only part of it is shown; the rest is already in the text,
        // hidden behind a white colour tag with zero alpha.
        GameHost.Touch(960, 540); Wait(0.1f);
        Assert.Contains("<color=#FFFFFF00>", Said(Talk.normalPanel));
        GameHost.Touch(960, 540); Wait(0.1f);   // a tap completes the streaming line
        Assert.Equal("「頭がぼんやりする。」", Said(Talk.normalPanel));
        GameHost.Touch(960, 540); Wait(0.1f);   // the next talk: a monologue
        Assert.False(Talk.normalPanel.activeSelf);
        Assert.Contains("<color=#FFFFFF00>", Said(Talk.monologuePanel));
        GameHost.Touch(960, 540); Wait(0.1f);
        Assert.Equal("７年後で待ってる――", Said(Talk.monologuePanel));
        // The monologue uses font1 and shows no speaker name.
        Assert.Same(Talk.font1, Talk.monologuePanel.transform.Find("Text").GetComponent<Text>().font);
        Assert.False(Talk.namePanel.activeSelf);
        // Two more taps end the opening, and the section is still 1.
        GameHost.Touch(960, 540); Wait(1f);
        GameHost.Touch(960, 540); Wait(0.5f);
        Assert.Equal(1, DataManager.LoadData.LastGameSection);
    }

    [Fact]
    public void BacklogListsTheLast100LinesAndShowsABanner()
    {
        Opening();
        Assert.Equal(new[] { "カケル", "「頭がぼんやりする。」" }, Talk.BackLogDic[2]);   // a talk's second line
        Ev.CreateEventNodeClass(-1, 120);
        for (int i = 0; i < 120; i++) Ev.AddTalkEvent(-1, i, "N:1:1:0:0:1", "line" + i);   // not removed: runs on
        Ev.ExecuteNewEventNode(-1); Wait(10f);
        Call("UtilManager.PushOpenUI"); Wait(1f);
        int banners = AdCount("banner shown");
        Call("TalkManager.ViewBackLog");
        var content = Talk.BackLogCanvas.transform.Find("Viewport/Content");
        // Only the last 100 lines are listed: of line0 to line119, the first child is line20 (120
        // - 100).
        Assert.Equal(100, content.childCount);
        Assert.Equal("line20", content.GetChild(0).Find("MainText").GetComponent<Text>().text);
        // Opening the backlog shows one more banner and disables the native ad panel's button;
        // closing it empties the list, hides the canvas and enables the button again.
        Assert.Equal(banners + 1, AdCount("banner shown"));
        Assert.False(AdmobNativeAds2.Instance.targetObj.GetComponent<Button>().enabled);
        Call("TalkManager.CloseBackLog"); Wait(0.1f);
        Assert.Equal(0, content.childCount);
        Assert.False(Talk.BackLogCanvas.activeSelf);
        Assert.True(AdmobNativeAds2.Instance.targetObj.GetComponent<Button>().enabled);
    }

    [Fact]
    public void TouchWalksAroundWallsAndRefusesThem()
    {
        Opening();
        // (1,1) from (5,5) is (6,6); the old tile clears to 0, so the player's id 1000 moves with
        // the player.
        TapGrid(1, 1);
        Assert.Equal("6,6", At(Me));
        Assert.Equal(0, Map.layer.Get(5, 5));
        TapGrid(0, 1);   // the wall object at (6,7)
        Assert.Equal("6,6", At(Me));
        // (6,8) is reached by walking around the wall, and the wall tile keeps its 1.
        TapGrid(0, 2);   // (6,8), behind it
        Assert.Equal("6,8", At(Me));
        Assert.Equal(1000, Map.layer.Get(6, 8));
        Assert.Equal(1, Map.layer.Get(6, 7));
    }

    [Fact]
    public void TalkingToACharacterTurnsHerToThePlayerAndBackAndCanBeHadAgain()
    {
        Opening();
        Honoka();
        // After Honoka's event she stands at (7,3), the tile hit by (2,-2) from (5,5); the player
        // stops on the neighbouring (7,4) facing 2 while she turns to 0.
        TapGrid(2, -2);
        Assert.Equal("7,4", At(Me));
        Assert.Equal(2, Me.rotate);
        Assert.Equal(0, Map.objDic[1001].rotate);
        Assert.Equal("「アヤトは東の病棟にいるよ。」", Said(Talk.normalPanel));
        TapThrough();
        // When the talk ends she turns back to 2.
        Assert.Equal(2, Map.objDic[1001].rotate);
        Assert.Equal(EventManager.eStatus.Idle, Ev.state);
        // From (7,4), (0,-1) is her tile again, and the same line plays a second time.
        TapGrid(0, -1);   // again, in the same visit
        Assert.True(Talk.normalPanel.activeSelf);
        Assert.Equal("「アヤトは東の病棟にいるよ。」", Said(Talk.normalPanel));
        TapThrough();
        Assert.Equal(EventManager.eStatus.Idle, Ev.state);
    }

    [Fact]
    public void ACharacterWithNoEventKeepsItsFacing()
    {
        Opening();
        TapGrid(4, 0, 3f);   // map 110: Ayato talks from section 3 on
        TapGrid(5, -3);      // (6,2), beside him
        // From (6,2), (0,1) is Ayato's tile (6,3); in section 1 he has no event, so neither
        // character turns and the manager stays Idle.
        TapGrid(0, 1);
        Assert.Equal(0, Me.rotate);
        Assert.Equal(3, Map.objDic[1002].rotate);
        Assert.Equal(EventManager.eStatus.Idle, Ev.state);
    }

    [Fact]
    public void AnEntranceAutoSavesAndMovesToTheTargetMap()
    {
        Opening();
        TapGrid(4, 0, 3f);
        Assert.Equal(110, DataManager.LoadData.LastMapId);
        Assert.Equal("第ニ病棟 1階", Map.CurrentMapText.text);
        Assert.Equal("1,5", At(Me));
        Assert.Equal(1, Me.rotate);
        Assert.Equal(1002, Map.layer.Get(6, 3));
        // The entrance writes the auto-save to slot 7 before the move, and its title still names
        // map 109.
        Assert.Equal("第1章　古井戸", CurrentState.SaveSlotTitle[7]);
        TapGrid(-1, 0, 3f);   // 202 back
        Assert.Equal(109, DataManager.LoadData.LastMapId);
        Assert.Equal("8,5", At(Me));
        Assert.Equal(3, Me.rotate);
    }

    [Fact]
    public void ElevatorOpensTheFloorPanelAndMoves()
    {
        Opening();
        TapGrid(4, 0, 3f);
        TapGrid(3, -5, 3f);   // tile 900 at (4,0)
        // The player stops beside the elevator at (4,1), and the panel opens with 1_4Open, the
        // bool that the rules test ties to elevator state 0.
        Assert.Equal("4,1", At(Me));
        Assert.True(Util.SelectFloorPanel.GetBool("1_4Open"));
        // Floor button 1 leads to map 124, and the player keeps (4,1).
        Call("UtilManager.PushSelectFloorPanel", 1); Wait(2f);
        Assert.False(Util.SelectFloorPanel.GetBool("1_4Open"));
        Assert.Equal(124, DataManager.LoadData.LastMapId);
        Assert.Equal("4,1", At(Me));
    }

    [Fact]
    public void SaveWritesTheSlotAndShowsAnInterstitial()
    {
        Opening();
        // The count is taken first, so the assert shows exactly one interstitial for a manual
        // save.
        int ads = AdCount("interstitial shown");
        OpenSlot("Save", 0);
        Assert.Equal(ConstUtil.UITEXT.Save, Util.CheckPanelText.text);
        Call("UtilManager.PushOKButton"); Wait(2f);
        Assert.Equal("第1章　古井戸", Util.SavePanelSlotTitle[0].text);
        // The date reads as year/month/day hour:minute.
        Assert.Matches(@"^\d{4}/\d+/\d+ \d+:\d+$", Util.SavePanelSlotDate[0].text);
        Assert.Equal(ads + 1, AdCount("interstitial shown"));
        Assert.Equal(UtilManager.eCheckStatus.Close, Util.CheckStatus);
        Assert.Equal(UtilManager.eUiStatus.OpenSavePanel, Util.UiStatus);
        // The DB row is written too, with useData 1 and map 109.
        var row = new SqliteDatabase(ConstUtil.Game.DB_NAME).ExecuteQuery("SELECT * FROM SaveSlot WHERE id == 0;").Rows[0];
        Assert.Equal(1, (int)row["useData"]);
        Assert.Equal(109, (int)row["lastMapId"]);
    }

    [Fact]
    public void LoadRefusesAnEmptySlotAndReloadsASavedOne()
    {
        Opening();
        OpenSlot("Save", 0);
        Call("UtilManager.PushOKButton"); Wait(2f);
        Call("UtilManager.PushOpenUI"); Wait(1f);
        // After saving at (5,5) the player walks to (6,5), so a load of slot 0 shows up as a jump
        // back.
        TapGrid(1, 0);
        OpenSlot("Load", 3);
        // Slot 3 is empty, so OK only closes the check dialog and nothing moves.
        Call("UtilManager.PushOKButton"); Wait(3f);
        Assert.Equal("6,5", At(Me));
        Assert.Equal(UtilManager.eCheckStatus.Close, Util.CheckStatus);
        // Kept to show that the load rebuilds the scene: after it, Util is a different UtilManager
        // instance.
        var before = Util;
        Call("UtilManager.PushCheckUI", 0); Wait(1f);
        Call("UtilManager.PushOKButton"); Wait(4f);
        Assert.NotSame(before, Util);
        Assert.Equal("5,5", At(Me));
        Assert.Equal(1, DataManager.LoadData.LastGameSection);
        Assert.Equal(EventManager.eStatus.Idle, Ev.state);
    }

    [Fact]
    public void SideStoryEndsBackAtTheTitleFromTheMenu()
    {
        DataManager.LoadDataOnDLC.DLC1[1] = 1;   // EP1 unlocked
        DataManager.SaveCurrentData();
        // Starts at the title scene with the saved data, so the unlock written above is read.
        GameHost.Start(Data);
        Call("StartManager.PushOpenSideStoryPanel"); Wait(3f);
        GameHost.Click("EP1"); Wait(7f);
        // EP1 runs as section 10000.
        Assert.Equal(10000, DataManager.LoadData.LastGameSection);
        Assert.Equal("ホノカ", Said(Talk.namePanel));
        Tap(1);
        Call("UtilManager.PushOpenUI"); Wait(1f);
        // In a side story the menu's check text is Finish, and OK returns to the Start scene.
        Assert.Equal(ConstUtil.UITEXT.Finish, Util.CheckPanelText.text);
        Call("UtilManager.PushOKButton"); Wait(4f);
        Assert.Equal("Start", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void ChapterTitleCallSavesOnOKAndGoesOn()
    {
        Opening();
        Honoka();
        int ads = AdCount("interstitial shown");
        EnterWard();
        // Entering the ward after Honoka's event stops on the save prompt, with the title call in
        // Select state.
        Assert.Equal(ConstUtil.UITEXT.SaveUptoThisPoint, Util.CheckPanelText.text);
        Assert.Equal(UtilManager.eTitleCallStatus.Select, Util.TitleCallStatus);
        Call("UtilManager.PushOKButton"); Wait(1f);
        Assert.True(Util.UIOpenPanel.GetComponent<Animator>().GetBool("titleCall"));
        Call("UtilManager.PushCheckUI", 1); Wait(1f);
        Call("UtilManager.PushOKButton"); Wait(2f);
        Assert.Equal("第1章　第ニ病棟 1階", Util.SavePanelSlotTitle[1].text);
        // A save from the title call shows no interstitial, unlike the menu save in
        // SaveWritesTheSlotAndShowsAnInterstitial.
        Assert.Equal(ads, AdCount("interstitial shown"));
        Call("UtilManager.FinishTitleCallSaveMethod"); Wait(4f);
        Assert.False(DataManager.LoadData.IsInterlude);
        Assert.Equal(UtilManager.eTitleCallStatus.Normal, Util.TitleCallStatus);
        // After FinishTitleCallSaveMethod the interlude flag is off, the title call is back to
        // Normal, and the subtitle carries a size tag.
        Assert.Equal("<size=129>約束の場所</size>", Ev.titlecallSubTitle.text);
    }

    [Fact]
    public void CancelledTitleCallLeadsToTheAdSkipDialogs()
    {
        Opening();
        Honoka();
        EnterWard();
        Call("UtilManager.PushCheckUI", 0); Wait(6f);   // cancel the save prompt: the story goes on
        Assert.True(CurrentState.AdsTime);
        Assert.Equal(ConstUtil.UITEXT.SkipAds, Util.CheckPanelText.text);
        Assert.Equal(UtilManager.eCheckStatus.Open, Util.CheckStatus);
        // OK on the skip-ads notice sets ViewSkipAds; three taps through the talk reach section 3
        // and open CheckPanel2, whose OK shows one interstitial and leaves the chain Idle.
        Call("UtilManager.PushOKButton"); Wait(3f);
        Assert.True(CurrentState.ViewSkipAds);
        Tap(3);
        Assert.Equal(3, DataManager.LoadData.LastGameSection);
        Assert.True(Util.CheckPanel2.GetComponent<Animator>().GetBool("OpenCheckPanel2"));
        int ads = AdCount("interstitial shown");
        Call("UtilManager.PushOkButtonForStartViewSkipAds"); Wait(1f);
        Assert.Equal(ads + 1, AdCount("interstitial shown"));
        Assert.Equal(EventManager.eStatus.Idle, Ev.state);
        Assert.False(Util.CheckPanel2_BackColorImage.activeSelf);
    }

    [Fact]
    public void EndingMarksTheClearRollsTheCreditsAndReturnsToTheTitle()
    {
        // The whole walkthrough chain, ending in section 6 on map 124 at (4,3).
        Opening(); Honoka(); EnterWard(); ThroughPrompts(); Ayato();
        TapGrid(2, 2);   // Kanna
        Tap(6);
        Assert.True(CurrentState.GameClear);
        var content = (RectTransform)GameHost.FindPath("CreditPanel(Clone)/Viewport/Content").transform;
        // The credits content moves up over time; after 65 s in all the scene is still Main, and
        // only a touch returns to Start.
        float y = content.anchoredPosition.y;
        Wait(10f);
        Assert.True(content.anchoredPosition.y > y);
        Wait(55f);
        Assert.Equal("Main", SceneManager.GetActiveScene().name);
        GameHost.Touch(960, 540); Wait(4f);
        Assert.Equal("Start", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void ShareTakesAScreenshotAndSharesIt()
    {
        Opening();
        Call("UtilManager.PushShareGameButton"); Wait(1f);
        // The screenshot is written into the Data folder, and the last share line ends with
        // APP_ARD_URL and that path joined by " | ".
        var shot = Path.Combine(Data, "ScreenShot.png");
        Assert.True(File.Exists(shot));
        Assert.EndsWith(ConstUtil.Game.APP_ARD_URL + " | " + shot, SocialConnector.SocialConnector.Shares.Last());
    }

    [Fact]
    public void SoundEventsCrossFadeStopAndPlayEffects()
    {
        NewGame();
        var sound = SoundManager.Instance;
        var main = sound.GetComponent<AudioSource>();
        var sub = sound.transform.Find("subAudio").GetComponent<AudioSource>();
        // Which AudioSource is main depends on which one is playing, so the two are swapped to
        // keep main as the channel playing now.
        if (!main.isPlaying) { var t = main; main = sub; sub = t; }   // the channel playing now
        var se = sound.transform.Find("SEAudio").GetComponent<AudioSource>();
        Assert.Equal("BGM1", main.clip.name);
        TapThrough();
        Ev.CreateEventNodeClass(-1, 5);
        Ev.AddSoundClipEvent(-1, 0, "0:2");
        Ev.AddWaitTimeEvent(-1, 1, "1.5");
        Ev.AddSoundClipEvent(-1, 2, "3:5");
        Ev.AddSoundClipEvent(-1, 3, "5:0.5");
        Ev.AddSoundClipEvent(-1, 4, "2:0:1.0");
        Ev.ExecuteNewEventNode(-1);
        // The first sound node sets LastMusic to 2 inside ExecuteNewEventNode, before any wait.
        Assert.Equal(2, DataManager.LoadData.LastMusic);
        Wait(1.2f);   // cross-faded
        Assert.False(main.isPlaying);
        Assert.True(sub.isPlaying);
        Assert.Equal("BGM2", sub.clip.name);
        Wait(0.5f);
        Assert.Equal("SE5", se.lastOneShot.name);
        Assert.Equal(0.5f, main.volume);
        Wait(1.5f);   // faded out and stopped
        Assert.False(sub.isPlaying);
        Assert.Equal(0.5f, sub.volume);   // the stopped channel keeps the game volume
        Assert.Equal(-1, DataManager.LoadData.LastMusic);
        // Opening the menu plays its own effect on the SE channel.
        Call("UtilManager.PushOpenUI");
        Assert.Equal("MenuSE2", se.lastOneShot.name);
    }

    [Fact]
    public void ScreenFittingAndLocalisedPartsFollowScreenPlatformAndLanguage()
    {
        // The finally block puts the screen back to 1920x1080, the size the touch helpers assume,
        // even when an assert fails.
        try
        {
            Screen.width = 2048; Screen.height = 1536;
            DataManager.LoadDataOnDLC.Language = "EN";
            DataManager.SaveCurrentData();
            GameHost.Start(Data, RuntimePlatform.IPhonePlayer);
            // EN on iPhone gives the English title and logo and a restore button in the other-menu
            // panel.
            Assert.Equal("7 Years From Now", TextAt("MainUI/TitleText"));
            Assert.Equal("LogoEN", GameHost.FindPath("MainUI/Logo").GetComponent<Image>().sprite.name);
            Assert.NotNull(GameHost.FindPath("OtherMenuPanel/RestoreButton"));
            NewGame();
            Assert.Equal(12f, CurrentState.screenRatio);
            // The map text scales with screen height: (int)(30 * 1536 / 500f) = (int)92.16 = 92.
            Assert.Equal((int)(30 * 1536 / 500f), Map.CurrentMapText.fontSize);
            var window = (RectTransform)Talk.normalPanel.transform.Find("Text");
            Assert.Equal(0.08f, window.anchorMin.x, 3);
        }
        finally { Screen.width = 1920; Screen.height = 1080; }
    }

    [Fact]
    public void AdsFillTheNativePanelAndInterstitialUnitsCallBack()
    {
        NewGame();
        // NewGame fills the native ad panel with headline text and an icon sprite.
        Assert.Equal("Ad headline", AdmobNativeAds2.Instance.targetObj.transform.Find("MainText").GetComponent<Text>().text);
        Assert.NotNull(AdmobNativeAds2.Instance.targetObj.transform.Find("Icon").GetComponent<Image>().sprite);
        string done = "";
        var shown = new ViewInterstitialUnit(() => done += "closed ", 3f, () => done += "cannot ");
        var second = new ViewInterstitialUnit(() => done += "closed2 ", 3f,
            () => GoogleAdsScript.Instance.ShowRewardedUnityVideo(() => done += "video ", () => done += "failed ", false));   // the shown ad is not reloaded yet
        Ev.StartCoroutine(Ev.MonitorAdInterstitialFlag(shown));
        Wait(0.2f);
        // done records the callbacks in the order they fire: the rewarded-video success, then the
        // first unit's close, and no cannot or failed entry.
        Assert.Equal("video closed ", done);
        // Both units end with loopFlag false, and an interstitial is loaded again afterwards.
        Assert.False(shown.loopFlag || second.loopFlag);
        Assert.True(GoogleAdsScript.Instance.GetInterstitialAd().IsLoaded());
    }
}
