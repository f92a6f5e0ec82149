/*
 * Drives the title scene through GameHost the way a player would: it calls StartManager and
 * UtilManager handlers by name, clicks or touches UI paths, and waits between steps. It then
 * checks scene names, texts, animator flags, toasts, opened URLs and saved DLC1 values. Each test
 * begins on a fresh title in its own data folder, and Restart and RestartWith start the host again
 * on that same folder, so whatever was saved carries into the next start. Purchases go through
 * only while UnityPurchasing.TestPaysPurchases is true. DLC1 values 0, 1 and 2 read as locked,
 * unlocked and played.
 */
using System.IO;
using System.Linq;
using Soltenix.Utils;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>What the title scene does, played through the host as a user would.</summary>
public class TitleTests : TestGame
{
    public TitleTests()
    {
        // Toasts and OpenedUrls are static and the tests read their last entry, so they are
        // emptied per test to keep one test's entries from answering another's assertion.
        NativeMessenger.Toasts.Clear();
        Application.OpenedUrls.Clear();
        // Reachability is static too and the purchase test switches it to NotReachable, so each
        // test starts with the network reachable again.
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
    }

    static StartManager Title { get { return StartManager.Instance; } }
    static GameObject At(string path) { return GameHost.FindPath(path); }
    /// <summary>
    /// Returns null rather than a clip name while nothing is playing, so an assertion on a name
    /// fails when there is no music at all.
    /// </summary>
    static string Bgm { get { var a = SoundManager.Instance.GetComponent<AudioSource>(); return a.isPlaying ? a.clip.name : null; } }

    /// <summary>Quits and starts the game again on the same data.</summary>
    void Restart() { GameHost.Start(Data); Wait(0.1f); }

    /// <summary>
    /// The 2.5 second wait lets the panel finish opening before the next handler is called.
    /// </summary>
    void OpenSideStories() { Call("StartManager.PushOpenSideStoryPanel"); Wait(2.5f); }

    /// <summary>From the side-story panel: charge item 1-6 (Plan 1-3, Pack A-C) bought, back on the side-story panel.</summary>
    void Buy(int item)
    {
        // Item 0 opens the charge list; the second call with the chosen item then opens that
        // item's detail page, whose button is clicked.
        Call("StartManager.PushOpenChargePanel", 0);
        Wait(1f);
        Call("StartManager.PushOpenChargePanel", item);
        Wait(1f);
        GameHost.Click("ChargeDetail/ChargeButton");
        // Closes twice (detail, then list) to land back on the side-story panel. The purchase only
        // succeeds if TestPaysPurchases was set beforehand.
        for (int close = 0; close < 2; close++) { Call("StartManager.PushClosePanel"); Wait(1f); }
    }

    [Fact]
    public void TitleOpensWithSavedStateSlotsFontsAndMusic()
    {
        Assert.Equal("7年後で待ってる", TextAt("MainUI/TitleText"));
        Assert.Equal("no data", TextAt("LoadPanel/Slot0/Title"));
        // The slot font is scaled from 30 at 500 units to 1080: 30 * 1080 / 500f = 64.8, truncated
        // to 64.
        Assert.Equal((int)(30 * 1080 / 500f), GameHost.FindPath("LoadPanel/Slot0/Title").GetComponent<Text>().fontSize);
        Assert.Equal("BGM3", Bgm);
        Assert.False(Title.SideStoryButton.activeSelf);
        Assert.NotNull(At("OtherMenuPanel/RightUpButton"));

        // Game-state entries 0 and 2 are written straight to the database; the title only reads
        // them at start, hence the Restart before checking the side-story button again.
        DBManager.Instance.WriteGameState(0, 1);
        DBManager.Instance.WriteGameState(2, 1);
        Restart();
        Assert.True(Title.SideStoryButton.activeSelf);
        Assert.True(Title.SideStoryLine.activeSelf);
        Assert.Null(At("OtherMenuPanel/RightUpButton"));
    }

    [Fact]
    public void NewGameFadesIntoTheOpeningEventOnMap109()
    {
        Call("StartManager.PushStartGame");
        // Checked before any wait, so the fade trigger must be raised by the press itself, not
        // after the scene loads.
        Assert.Equal("FadeOut_Black", Title.stagingObj.triggers.Last());
        Wait(7f);
        Assert.Equal("Main", SceneManager.GetActiveScene().name);
        Assert.Equal(109, DataManager.LoadData.LastMapId);
        Assert.Equal(5, Player.Instance.mapObject.currentGridPosition.x);
        Assert.Equal(5, Player.Instance.mapObject.currentGridPosition.y);
        Assert.Equal(EventManager.eStatus.Event, EventManager.Instance.state);
    }

    [Fact]
    public void ContinueLoadsTheSavedSlotAndIgnoresAnEmptyOne()
    {
        NewGame();
        TapThrough();
        // Touches a fixed screen point after the opening event, before saving. The player's later
        // x of 6 differs from the 5 a new game starts at.
        GameHost.Touch(1053, 486);
        Wait(2f);
        foreach (var step in new[] { "PushOpenUI", "PushOpenSavePanelUI" }) { Call("UtilManager." + step); Wait(1f); }
        // Selects slot 0 for the save, then OK confirms it. After the restart, slot 1 stays empty
        // and slot 0 shows the saved chapter.
        Call("UtilManager.PushCheckUI", 0);
        Wait(1f);
        Call("UtilManager.PushOKButton");
        Wait(5f);
        Restart();
        Assert.Equal("no data", TextAt("LoadPanel/Slot1/Title"));
        Assert.StartsWith("第1章", TextAt("LoadPanel/Slot0/Title"));

        Call("StartManager.PushOpenLoadPanel");
        Wait(1f);
        // Loading the empty slot 1 must keep the Start scene. Only slot 0 then loads Main, at x 6
        // and section 1.
        Call("StartManager.PushLoadGame", 1);
        Wait(4f);
        Assert.Equal("Start", SceneManager.GetActiveScene().name);
        Call("StartManager.PushLoadGame", 0);
        Wait(5f);
        Assert.Equal("Main", SceneManager.GetActiveScene().name);
        Assert.Equal(6, Player.Instance.mapObject.currentGridPosition.x);
        Assert.Equal(1, DataManager.LoadData.LastGameSection);
    }

    [Fact]
    public void PanelsOpenAndCloseAndAPressWhileOneMovesIsIgnored()
    {
        var ui = Title.MainUI.GetComponent<Animator>();
        // The close and load presses go out with no wait while the menu panel is still opening;
        // the asserts show both were dropped, leaving only the menu open.
        Call("StartManager.PushOpenMenuPanel");
        Call("StartManager.PushClosePanel");
        Call("StartManager.PushOpenLoadPanel");
        Wait(1f);
        Assert.True(ui.GetBool("openMenuPanel"));
        Assert.False(ui.GetBool("openLoadPanel"));
        Call("StartManager.PushClosePanel");
        Wait(1f);
        Assert.False(ui.GetBool("openMenuPanel"));

        OpenSideStories();
        // Without Plan 3, clicking EP30 opens the charge panel instead of the glossary.
        GameHost.Click("EP30");                  // the glossary is a Plan 3 item
        Wait(1f);
        Assert.Equal(StartManager.eUiStatus.OpenChargePanel, Title.UiStatus);
        Call("StartManager.PushClosePanel");
        Wait(1f);
        UnityPurchasing.TestPaysPurchases = true;
        Buy(3);
        Restart();
        // Fetched again after the restart, so the later flag checks read the current title's
        // animator.
        ui = Title.MainUI.GetComponent<Animator>();
        OpenSideStories();
        GameHost.Click("EP30");
        Wait(2f);
        // With Plan 3 bought, EP30 first asks for confirmation; its left button opens the
        // encyclopedia and sets ChackEncyclopedia in the DLC data.
        Assert.Equal(ConstUtil.UITEXT.ChackEncyclopedia1, TextAt("ReviewPanel/TitleText"));
        Call("StartManager.PushReviewPanelLeftButton");
        Wait(2f);
        Assert.True(ui.GetBool("OpenEncyclopedia"));
        Assert.True(DataManager.LoadDataOnDLC.ChackEncyclopedia);
        Call("StartManager.PushClosePanel");
        Wait(1f);
        Call("StartManager.PushOpenSoundMode");
        Wait(1f);
        Assert.Equal(StartManager.eUiStatus.OpenSoundMode, Title.UiStatus);
        Call("StartManager.PushClosePanel");
        Wait(1f);
        // Two closes are needed: one for sound mode, one for the side-story panel, before the
        // status returns to Close.
        Call("StartManager.PushClosePanel");
        Wait(2f);
        Assert.Equal(StartManager.eUiStatus.Close, Title.UiStatus);
    }

    [Fact]
    public void SoundModeShowsTheTrackAndPlaysIt()
    {
        OpenSideStories();
        Call("StartManager.PushOpenSoundMode");
        Wait(1f);
        // The button number is 1-based while the BGM arrays are 0-based, so button 7 is checked
        // against index 6 and the clip BGM7.
        Call("StartManager.SoundModeButton", 7);
        Wait(1f);
        Assert.Equal(ConstUtil.BGM.BGM_ARTIST[6], TextAt("Artist/Text2"));
        Assert.Equal(ConstUtil.BGM.BGM_TITLE[6], TextAt("Title/Text2"));
        // The license text is found in two steps: BGM_LICENSE_INT maps the track to a license
        // number, which then indexes BGM_LICENSE_STRING.
        Assert.Equal(ConstUtil.BGM.BGM_LICENSE_STRING[ConstUtil.BGM.BGM_LICENSE_INT[6]], TextAt("License/Text"));
        Assert.Equal("BGM7", Bgm);
    }

    [Fact]
    public void ALockedEpisodeIsUnlockedByTheRewardAdAndPlayed()
    {
        OpenSideStories();
        // EP20 belongs to Plan 2 and is not unlocked by an ad; without the plan it only opens the
        // charge panel.
        GameHost.Click("EP20");
        Wait(1f);
        Assert.Equal(StartManager.eUiStatus.OpenChargePanel, Title.UiStatus);
        Call("StartManager.PushClosePanel");
        Wait(1f);

        GameHost.Click("EP1");
        Wait(0.5f);
        Assert.True(Title.MainUI.GetComponent<Animator>().GetBool("OpenRewardPanel"));
        // The reward panel's left button watches the ad; on success the lock image goes and
        // DLC1[1] is saved as 1.
        GameHost.Click("RewardPanel/RewardAdPanel/LeftButton");
        Wait(1f);
        Assert.Equal(ConstUtil.Ads.SuccessReward, NativeMessenger.Toasts.Last());
        Assert.Null(At("EP1/LockPanel/Image"));
        // Reloading reads the saved file, so the assertion proves the unlock was written to disk,
        // not just held in memory.
        DataManager.Reload();
        Assert.Equal(1, DataManager.LoadDataOnDLC.DLC1[1]);

        GameHost.Click("EP1");
        Wait(5f);
        Assert.Equal("Main", SceneManager.GetActiveScene().name);
        // Starting the episode marks it played (2) at once and sets section 10000 for EP1.
        Assert.Equal(10000, DataManager.LoadData.LastGameSection);
        Assert.Equal(2, DataManager.LoadDataOnDLC.DLC1[1]);
        TapThrough();
        Wait(4f);

        // back on the title, the next episode is unlocked the same way and plays through to the title
        Assert.Equal("Start", SceneManager.GetActiveScene().name);
        OpenSideStories();
        GameHost.Click("EPNext");
        Wait(0.5f);
        GameHost.Click("RewardPanel/RewardAdPanel/LeftButton");
        Wait(1f);
        GameHost.Click("EPNext");
        // The longer wait gives EP2 time to reach its first talk panel, whose text is then
        // checked.
        Wait(7f);
        Assert.Equal(10100, DataManager.LoadData.LastGameSection);
        Assert.Equal("「番外編　EP2」", Said(TalkManager.Instance.normalPanel));
        TapThrough();
        Wait(4f);
        Assert.Equal("Start", SceneManager.GetActiveScene().name);
        // After playing through, the game returns to Start and EP2 is saved as played.
        Assert.Equal(2, DataManager.LoadDataOnDLC.DLC1[2]);
    }

    [Fact]
    public void PurchasesShowPricesAnswerUnpaidAndNeedTheNetwork()
    {
        OpenSideStories();
        Call("StartManager.PushOpenChargePanel", 0);
        Wait(1f);
        // Item 3 is Plan 3; its price appears both in the description and on the button after
        // ButtonText2.
        Call("StartManager.PushOpenChargePanel", 3);
        Wait(1f);
        Assert.Equal(ConstUtil.Charge.Plan3Title, TextAt("ChargeDetail/Text1"));
        Assert.Contains("$2.99", TextAt("ChargeDetail/Text2"));
        Assert.Equal(ConstUtil.Charge.ButtonText2 + " $2.99", TextAt("ChargeDetail/ChargeButton/Text"));
        GameHost.Click("ChargeDetail/ChargeButton");
        // With purchases not paid, the click toasts PurchaserError and Plan3 stays false.
        Assert.Equal(ConstUtil.Error.PurchaserError, NativeMessenger.Toasts.Last());
        Assert.False(DataManager.LoadDataOnDLC.Plan3);

        Call("StartManager.PushClosePanel");
        Wait(1f);
        Application.internetReachability = NetworkReachability.NotReachable;
        // With no network, opening a detail toasts NetworkError and the status stays on the charge
        // list.
        Call("StartManager.PushOpenChargePanel", 1);
        Wait(1f);
        Assert.Equal(ConstUtil.Error.NetworkError, NativeMessenger.Toasts.Last());
        Assert.Equal(StartManager.eUiStatus.OpenChargePanel, Title.UiStatus);

        // paid: Plan 2 opens the upper row's EP20, Plan 1 the next lower episode with no ad
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        UnityPurchasing.TestPaysPurchases = true;
        Restart();
        OpenSideStories();
        Buy(2);
        Restart();
        OpenSideStories();
        GameHost.Click("EP20");
        Wait(5f);
        // Plan 2 lets EP20 start with no ad; its section is 12000.
        Assert.Equal(12000, DataManager.LoadData.LastGameSection);
        // Marks EP1 played so EPNext becomes EP2, which Plan 1 then opens without an ad.
        DataManager.LoadDataOnDLC.DLC1[1] = 2;
        DataManager.SaveCurrentData();
        Restart();
        OpenSideStories();
        Buy(1);
        Restart();
        OpenSideStories();
        GameHost.Click("EPNext");
        Wait(5f);
        Assert.Equal(10100, DataManager.LoadData.LastGameSection);
    }

    [Fact]
    public void AfterAClearTheEnjoyedAnswerLeadsToTheStoreReview()
    {
        DBManager.Instance.WriteGameState(0, 1);
        Restart();
        Wait(2.5f);
        // After game-state entry 0 is set, the start shows the enjoyed-question prompt and
        // CurrentState.Review is set.
        Assert.Equal(ConstUtil.UITEXT.Qinteresting1, TextAt("ReviewPanel/TitleText"));
        Assert.True(CurrentState.Review);
        Call("StartManager.PushReviewPanelLeftButton");
        Wait(0.5f);
        Assert.Equal(ConstUtil.UITEXT.QReview1, TextAt("ReviewPanel/TitleText"));
        Call("StartManager.PushReviewPanelLeftButton");
        Wait(2f);
        // Taking the store-review path unlocks episode 20 (DLC1[20] becomes 1) and opens the
        // market URL.
        Assert.Equal(1, DataManager.LoadDataOnDLC.DLC1[20]);
        Assert.Equal(ConstUtil.Game.APP_ARD_MARKET_URL, Application.OpenedUrls.Last());
        Assert.False(Title.ReviewMenu.gameObject.activeSelf);
    }

    [Fact]
    public void TheNotEnjoyedAnswerOpensAFeedbackMailWithTheDeviceData()
    {
        DBManager.Instance.WriteGameState(0, 1);
        Restart();
        Wait(2.5f);
        Call("StartManager.PushReviewPanelRightButton");
        Wait(0.5f);
        Assert.Equal(ConstUtil.UITEXT.QMail1, TextAt("ReviewPanel/TitleText"));
        Call("StartManager.PushReviewPanelLeftButton");
        Wait(2f);
        // The mail URL is unescaped first, so subject and body can be compared as plain text.
        var url = System.Uri.UnescapeDataString(Application.OpenedUrls.Last());
        Assert.StartsWith(ConstUtil.Game.PRODUCT_MAIL + "?subject=" + ConstUtil.UITEXT.Mail1 + "&body=", url);
        Assert.Contains("Device   : " + SystemInfo.deviceModel, url);
        Assert.Contains("Ver      : " + ConstUtil.Game.APP_VER, url);
        // The feedback-mail path leaves episode 20 locked; only the store-review answer unlocks
        // it.
        Assert.Equal(0, DataManager.LoadDataOnDLC.DLC1[20]);
    }

    [Fact]
    public void ClearGameAfterTheConfirmReloadsTheTitleWithSideStories()
    {
        Call("StartManager.PushOpenMenuPanel");
        Wait(1f);
        // ClearGame first shows a confirm prompt; the clear state and side-story button only
        // follow its left button.
        Call("StartManager.ClearGame");
        Wait(1.5f);
        Assert.Equal(ConstUtil.UITEXT.GameClear1, TextAt("ReviewPanel/TitleText"));
        Call("StartManager.PushReviewPanelLeftButton");
        Wait(4f);
        Assert.True(CurrentState.GameClear);
        Assert.True(Title.SideStoryButton.activeSelf);
        Assert.False(Title.ReviewMenu.gameObject.activeSelf);
        Restart();
        // The side-story button is still there after a restart, so the clear was saved, not only
        // held in memory.
        Assert.True(Title.SideStoryButton.activeSelf);
    }

    [Fact]
    public void ChangedLanguageReloadsTheTitleAndIsKeptAfterARestart()
    {
        Call("StartManager.PushOpenMenuPanel");
        Wait(1f);
        Call("StartManager.OpenLanguagePanel", true);
        Wait(1f);
        Assert.True(At("MainUI/LanguagePanel").activeSelf);
        Call("StartManager.ChangeLanguage", "EN");
        // Changing the language reloads the title, so the wait covers the reload before the
        // English title is read.
        Wait(4f);
        Assert.Equal("7 Years From Now", TextAt("MainUI/TitleText"));
        SWorker.SocialWorker.TestResult = SWorker.SocialWorkerResult.Error;
        Call("StartManager.PushTwitterShareButton");
        Wait(1f);
        // Sharing fails on purpose, and the asserted "Failed" toast text is English.
        Assert.Equal("Failed", NativeMessenger.Toasts.Last());
        Restart();
        // The language is kept in the DLC data, so it survives the restart.
        Assert.Equal("EN", DataManager.LoadDataOnDLC.Language);
        Assert.Equal("7 Years From Now", TextAt("MainUI/TitleText"));
    }

    [Fact]
    public void SharingTakesAScreenshotAndToastsTheResult()
    {
        Call("StartManager.PushTwitterShareButton");
        Wait(1f);
        // The screenshot is saved in the test's data folder, and the post uses the Android URL
        // because the base class starts on Android by default.
        Assert.True(File.Exists(Path.Combine(Data, "ScreenShot.png")));
        Assert.Contains("Android:" + ConstUtil.Game.APP_ARD_URL, SWorker.SocialWorker.Posts.Last());
        Assert.Equal(ConstUtil.Share.Success, NativeMessenger.Toasts.Last());
        SWorker.SocialWorker.TestResult = SWorker.SocialWorkerResult.NotAvailable;
        Call("StartManager.PushTwitterShareButton");
        Wait(1f);
        // A NotAvailable share result is reported with the ErrorAuth toast.
        Assert.Equal(ConstUtil.Share.ErrorAuth, NativeMessenger.Toasts.Last());

        Call("StartManager.PushOtherShareButton");
        Wait(1f);
        // The other-share entry ends with the app URL and the screenshot path, each preceded by "
        // | ".
        Assert.EndsWith(" | " + ConstUtil.Game.APP_ARD_URL + " | " + Path.Combine(Data, "ScreenShot.png"), SocialConnector.SocialConnector.Shares.Last());
    }

    [Fact]
    public void CreditsShowTheLanguagesElementsAndTheirButtonClosesThem()
    {
        Call("StartManager.PushOpneCreditButton");
        Wait(0.5f);
        Assert.Equal("制作", TextAt("CreditPanel(Clone)/Viewport/Content/Element1/Text"));
        // ElementCH1 and Element7 are not in the credits; Element1 is, with its text.
        Assert.Null(At("CreditPanel(Clone)/Viewport/Content/ElementCH1"));
        Assert.Null(At("CreditPanel(Clone)/Viewport/Content/Element7"));
        GameHost.Click("CreditPanel(Clone)/Button");
        Wait(0.5f);
        // The panel is created as a clone, and its button removes it entirely, so the path no
        // longer resolves.
        Assert.Null(At("CreditPanel(Clone)"));
    }

    [Fact]
    public void ACoinAtStartIsSpentOnEpisode20WithANotice()
    {
        // Game-state entry 1 is the coin; the start spends it on episode 20 before the notice is
        // even dismissed.
        DBManager.Instance.WriteGameState(1, 1);
        Restart();
        Wait(2.5f);
        Assert.Equal(ConstUtil.UITEXT.UseCoin1, TextAt("ReviewPanel/TitleText"));
        Assert.Equal(1, DataManager.LoadDataOnDLC.DLC1[20]);
        Call("StartManager.PushReviewPanelBackground");
        Wait(1.5f);
        Assert.False(Title.ReviewMenu.gameObject.activeSelf);
        Restart();
        Wait(2.5f);
        // On the next start the coin is 0 and no notice appears, so the coin is spent only once.
        Assert.Equal(0, CurrentState.Coin);
        Assert.False(Title.ReviewMenu.gameObject.activeSelf);
    }

    // ---------- the rules these rest on ----------

    /// <summary>Sets these DLC1 entries, saves and restarts the title.</summary>
    void RestartWith(int value, params int[] episodes)
    {
        // Any DLC1 entries or flags changed in memory before the call are saved along with these,
        // which is how tests set several values at once.
        foreach (var e in episodes) DataManager.LoadDataOnDLC.DLC1[e] = value;
        DataManager.SaveCurrentData();
        Restart();
    }

    [Fact]
    public void EachPaidPlanOrPackMarksItselfBoughtAndGreysWhatItIncludes()
    {
        // per item 0-5 (Plan 1-3, Pack A-C): A already bought, X cannot be bought, - still on sale
        var expected = new[] { "A--XX-", "-A-XXX", "--A-XX", "XX-AXX", "XXXXAX", "-XXXXA" };
        // the episodes each unlocks: Plan 1 the lower row 1-13, Plan 2 the upper row 14-29, Plan 3 the glossary 30
        var unlocked = new[] { new[] { 1, 13 }, new[] { 14, 29 }, new[] { 30, 30 }, new[] { 1, 29 }, new[] { 1, 30 }, new[] { 14, 30 } };
        UnityPurchasing.TestPaysPurchases = true;
        for (int p = 0; p < 6; p++)
        {
            // Deleting the save file and reloading resets all purchases, so each item is checked
            // on its own, with nothing carried from the previous loop.
            File.Delete(Path.Combine(Data, DataManager.FILE_NAME));
            DataManager.Reload();
            // Episode 14 is set to played before the purchase; the check shows no purchase lowers
            // a 2 back to 1.
            DataManager.LoadDataOnDLC.DLC1[14] = 2;  // a played episode stays played
            DataManager.SaveCurrentData();
            Restart();
            OpenSideStories();
            Buy(p + 1);
            Assert.Equal(ConstUtil.Charge.SuccessCharge, NativeMessenger.Toasts.Last());
            DataManager.Reload();
            for (int e = 1; e <= 30; e++)
                Assert.Equal(e == 14 ? 2 : e >= unlocked[p][0] && e <= unlocked[p][1] ? 1 : 0, DataManager.LoadDataOnDLC.DLC1[e]);
            Call("StartManager.PushOpenChargePanel", 0);
            Wait(1f);
            for (int i = 0; i < 6; i++)
            {
                var text = Title.ChargePanelText[i];
                var want = expected[p][i];
                // Example for Pack A (p = 3, "XX-AXX"): Plan 1 and 2 read CantBuy, Plan 3 keeps
                // its name, Pack A reads AlreadyBuy, and Packs B and C read CantBuy.
                Assert.Equal(want == 'A' ? ConstUtil.Charge.AlreadyBuy : want == 'X' ? ConstUtil.Charge.CantBuy : new[] { "Plan 1", "Plan 2", "Plan 3", "Pack A", "Pack B", "Pack C" }[i], text.text);
                // Only items still on sale keep an enabled button.
                Assert.Equal(want == '-', text.transform.parent.GetComponent<Button>().enabled);
            }
        }
    }

    [Fact]
    public void SideStoryItemsAreLockedUnlockedPlayedOrHiddenByDLC1()
    {
        Assert.NotNull(At("EP1/LockPanel/Image"));
        Assert.True(At("EP1/LockPanel").GetComponent<Button>().enabled);
        // EP14 is hidden until main episode 4 is played.
        Assert.Null(At("EP14"));                 // its main episode 4 is not played
        Assert.NotNull(At("EP29/LockPanel"));
        Assert.NotNull(At("EP30/LockPanel"));

        DataManager.LoadDataOnDLC.DLC1[4] = 2;
        DataManager.LoadDataOnDLC.DLC1[20] = 2;
        // Episodes 4 and 20 are saved as played (2) and 1, 29 and 30 as unlocked (1).
        RestartWith(1, 1, 29, 30);
        Assert.Null(At("EP1/LockPanel/Image"));  // unlocked
        // Once unlocked, EP1's lock panel loses its image and its button is disabled.
        Assert.False(At("EP1/LockPanel").GetComponent<Button>().enabled);
        Assert.NotNull(At("EP14/LockPanel"));
        Assert.NotNull(At("EP20"));
        Assert.Null(At("EP20/LockPanel"));       // played
        // EP29 stays hidden even though it is unlocked, because episodes 1-28 are not all played.
        Assert.Null(At("EP29"));                 // unlocked, but episodes 1-28 are not all played
        Assert.NotNull(At("EP30"));
        Assert.Null(At("EP30/LockPanel"));
    }

    [Fact]
    public void TheNextLowerEpisodeFollowsThePlayedOnesAndPlan1OpensIt()
    {
        Assert.Null(At("EPNext"));               // episode 1 is not played
        RestartWith(2, 1, 2);
        // With 1 and 2 played, EPNext offers EP3, locked.
        Assert.Equal("EP3", TextAt("EPNext/EPText"));
        Assert.NotNull(At("EPNext/LockPanel"));
        DataManager.LoadDataOnDLC.Plan1 = true;
        // With no episodes given, the call only saves the Plan1 flag and restarts, which removes
        // EPNext's lock.
        RestartWith(2);
        Assert.Null(At("EPNext/LockPanel"));
        RestartWith(2, Enumerable.Range(1, 13).ToArray());
        // With all thirteen lower episodes played, no EPNext is shown.
        Assert.Null(At("EPNext"));               // all thirteen played
    }

    [Fact]
    public void SideStorySectionsCountFrom9900BelowEpisode6AndFrom10000FromThereOn()
    {
        DataManager.LoadDataOnDLC.DLC1[1] = DataManager.LoadDataOnDLC.DLC1[2] = 2;
        RestartWith(1, 3);
        OpenSideStories();
        GameHost.Click("EPNext");
        Wait(4f);
        // The asserted sections fit 9900 + 100 × episode below episode 6 (EP3: 9900 + 300 =
        // 10200), and 10000 + 100 × episode from there on (EP7: 10000 + 700 = 10700).
        Assert.Equal(10200, DataManager.LoadData.LastGameSection);
        Assert.Equal(3, CurrentState.SSChapter);
        Assert.Equal(2, DataManager.LoadDataOnDLC.DLC1[3]);

        // Episodes 3-6 are marked played so EPNext becomes EP7, which is unlocked and started.
        foreach (var e in new[] { 3, 4, 5, 6 }) DataManager.LoadDataOnDLC.DLC1[e] = 2;
        RestartWith(1, 7);
        OpenSideStories();
        GameHost.Click("EPNext");
        Wait(4f);
        Assert.Equal("Main", SceneManager.GetActiveScene().name);
        Assert.Equal(10700, DataManager.LoadData.LastGameSection);
        Assert.Equal(7, CurrentState.SSChapter);
        Assert.Equal(2, DataManager.LoadDataOnDLC.DLC1[7]);
    }
}
