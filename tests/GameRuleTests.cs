/*
 * Mostly calls EventManager, MapManager, UtilManager, TMXLoader, AStar and DBManager directly,
 * builds throwaway event chains under event id -1, and asserts on player state, panels, the layer
 * grid and SQLite rows. Most tests start from Opening, so they run on map 109 in section 1 with
 * the player at (5,5) on tile id 1000. The DB tests count rows through the Rows helper. They
 * depend on the order in which DBManager's table swaps, refreshes and reads are called.
 */
using System.Collections.Generic;
using System.Linq;
using TMXReader;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The rules the game scene rests on: talk commands, the event chain, layer events, saves, maps, paths, the DB.</summary>
public class GameRuleTests : StoryTest
{
    /// <summary>
    /// Builds a one-node chain under id -1 with a single talk node, starts it and waits 0.2 s so
    /// the line is on screen; the caller still has to tap it away, which is why the loop below ends
    /// each case with Tap(1).
    /// </summary>
    static void RunTalk(string command, string text)
    {
        Ev.CreateEventNodeClass(-1, 1);
        Ev.AddTalkEvent(-1, 0, command, text);
        Ev.ExecuteNewEventNode(-1);
        Wait(0.2f);
    }

    [Fact]
    public void TalkCommandsPickBracketsPerLanguageAndPanelPerType()
    {
        Opening();
        // Each case is language, command and expected line for the text "x": with a second field
        // of 0, JP and RU wrap it in 「」 and EN in straight quotes; 3 gives only the opening mark
        // (CH 「, FR "); 1 gives no brackets in any language.
        var cases = new[] {
            new[] { "JP", "A:0:1:0:0:0", "「x」" }, new[] { "EN", "A:0:1:0:0:0", "\"x\"" }, new[] { "RU", "A:0:1:0:0:0", "「x」" },
            new[] { "CH", "A:3:1:0:0:0", "「x" }, new[] { "FR", "A:3:1:0:0:0", "\"x" }, new[] { "JP", "A:1:1:0:0:0", "x" } };
        foreach (var c in cases)
        {
            DataManager.LoadDataOnDLC.Language = c[0];
            RunTalk(c[1], "x");
            Assert.Equal(c[2], Said(Talk.normalPanel));
            Tap(1);
        }
        // a first line of 150 characters or more (not JP/CH) shrinks the font once; a short one restores it
        var text = Talk.normalPanel.transform.Find("Text").GetComponent<Text>();
        // Read before any long line, so size is the unshrunk font; with a 30-point font the
        // expected size would be (int)(30 * 0.8f) = 24.
        int size = text.fontSize;
        DataManager.LoadDataOnDLC.Language = "EN";
        RunTalk("A:1:1:0:0:1", new string('x', 150)); Wait(3f);
        // A second long line must not shrink it again: the assert still expects a single factor of
        // 0.8, not 0.64.
        RunTalk("A:1:1:0:0:1", new string('x', 150)); Wait(3f);
        Assert.Equal((int)(size * 0.8f), text.fontSize);
        RunTalk("A:1:1:0:0:1", "x"); Wait(1f);
        Assert.Equal(size, text.fontSize);
        // Indexed by the command's third field: 0 big, 1 normal, 2 small, 3 monologue, 4 sub.
        var panels = new[] { Talk.bigPanel, Talk.normalPanel, Talk.smallPanel, Talk.monologuePanel, Talk.subPanel };
        for (int type = 0; type < 5; type++)
        {
            RunTalk("B:1:" + type + ":0:0:0", "p" + type);
            Assert.Equal("p" + type, Said(panels[type]));
            // Only the monologue (type 3) runs without a name panel, and the sub panel uses
            // subNamePanel instead of namePanel.
            Assert.Equal(type != 3, (type == 4 ? Talk.subNamePanel : Talk.namePanel).activeSelf);
            Tap(1);
            Assert.False(panels[type].activeSelf);
        }
        // notRemove: the line stays and the next node runs without a tap
        Ev.CreateEventNodeClass(-1, 2);
        Ev.AddTalkEvent(-1, 0, "A:1:1:0:0:1", "stay");
        // The rotate node targets 1000, the player's tile id, so Me.rotate shows whether the
        // second node ran.
        Ev.AddRotateEvent(-1, 1, "1000:2");
        Ev.ExecuteNewEventNode(-1);
        Wait(0.2f);
        // After only 0.2 s and no tap, the rotation has run while the line is still shown, and the
        // chain has already ended in Idle.
        Assert.Equal(2, Me.rotate);
        Assert.Equal("stay", Said(Talk.normalPanel));
        Assert.Equal(EventManager.eStatus.Idle, Ev.state);
    }

    [Fact]
    public void EventChainHandsOnNodeByNodeAndEndsWithTheExitCallback()
    {
        Opening();
        int exits = 0;
        // An instant rotation, a 0.5 s wait, then a rotation node flagged true; the asserts made
        // before any Wait show that the first node runs inside ExecuteNewEventNode.
        Ev.CreateEventNodeClass(-1, 3);
        Ev.AddRotateEvent(-1, 0, "1000:1");
        Ev.AddWaitTimeEvent(-1, 1, "0.5");
        Ev.AddRotateEvent(-1, 2, "1000:90", true);
        Ev.ExecuteNewEventNode(-1);
        // Registered after the chain has started, yet it fires exactly once when the chain ends,
        // so it only has to be set before the chain finishes.
        Ev.SetExitEventCallback(() => exits++);
        Assert.Equal(1, Me.rotate);
        Assert.Equal(EventManager.eStatus.Event, Ev.state);
        Wait(1f);
        // After the wait and the final node the player faces 2, and the chain has closed with one
        // exit call.
        Assert.Equal(2, Me.rotate);
        Assert.Equal(1, exits);
        Assert.Equal(EventManager.eStatus.Idle, Ev.state);
        Ev.ExecuteNewEventNode(-9999);   // no such event
        Assert.Equal(EventManager.eStatus.Idle, Ev.state);
        // nodes for an object that is not on this map are passed over
        Ev.CreateEventNodeClass(-1, 7);
        Ev.AddRotateEvent(-1, 0, "4242:1");
        Ev.AddMoveEvent(-1, 1, "4242:1:0:1", 0, true);
        Ev.AddMoveEvent(-1, 2, "4242:5:5:1", 2);
        Ev.AddBalloonAnimEvent(-1, 3, "4242:0:0.1");
        Ev.AddMotionAnimEvent(-1, 4, "4242:1");
        Ev.AddExtraMoveEvent(-1, 5, "4242:1:0:0.1");
        // Only this last node names an object that exists, so rotate 3 after 0.5 s shows that the
        // six 4242 nodes of every kind were skipped without stalling the chain.
        Ev.AddRotateEvent(-1, 6, "1000:3");
        Ev.ExecuteNewEventNode(-1);
        Wait(0.5f);
        Assert.Equal(3, Me.rotate);
        Assert.Equal(EventManager.eStatus.Idle, Ev.state);
    }

    [Fact]
    public void LayerEventsRunObjectsEnemiesEntrancesAndElevators()
    {
        Opening();
        // Tile id 0 has no event, so the manager stays Idle.
        Map.ExecuteLayerEvent(0);
        Assert.Equal(EventManager.eStatus.Idle, Ev.state);
        Map.objDic[10500] = Map.objDic[1001];   // an enemy id runs the event of id / 10
        // 10500 / 10 = 1050, the object at (2,3) on map 109, so the monologue is that object's
        // event; the alias entry is removed afterwards so later calls see the real objDic.
        Map.ExecuteLayerEvent(10500);
        Wait(1f);
        Assert.Equal("古い井戸だ。底は見えない。", Said(Talk.monologuePanel));
        TapThrough();
        Map.objDic.Remove(10500);
        Map.ExecuteLayerEvent(1001);
        Assert.Equal(0, Map.objDic[1001].rotate);   // faces the player at (5,5)
        // The event is still running here, so it is tapped through before the next layer event.
        Assert.Equal(EventManager.eStatus.Event, Ev.state);
        TapThrough();
        // 201 is the east entrance: 2 s later the map is 110, the same move that
        // SelectMapMoveEvent(201) returns in the DB test.
        Map.ExecuteLayerEvent(201);
        Wait(2f);
        Assert.Equal(110, DataManager.LoadData.LastMapId);
        // 900 and 901 both open the floor panel, 901 from the right and 900 from the left.
        Map.ExecuteLayerEvent(901);
        Assert.Equal(UtilManager.eSelectFloorPanelStatus.RightOpen, Util.SelectFloorPanelStatus);
        Map.ExecuteLayerEvent(900);
        Assert.Equal(UtilManager.eSelectFloorPanelStatus.LeftOpen, Util.SelectFloorPanelStatus);
    }

    [Fact]
    public void SaveTitleIsChapterAndMapPerLanguageCutAt37()
    {
        Opening();
        DataManager.LoadData.LastGameChapter = 3;
        DataManager.LoadData.LastMapTitle = "Ward";
        foreach (var lang in new[] { "JP", "CH", "EN", "RU" })
        {
            DataManager.LoadDataOnDLC.Language = lang;
            Util.SaveMethod(2);
            Assert.Equal(lang == "JP" || lang == "CH" ? "第3章　Ward" : "Ch.3　Ward", Util.SavePanelSlotTitle[2].text);
        }
        DataManager.LoadData.LastMapTitle = new string('w', 40);
        Util.SaveMethod(2);
        Assert.Equal("Ch.3　" + new string('w', 31) + "...", CurrentState.SaveSlotTitle[2]);
        // The SaveSlot row holds the same cut string as CurrentState, so the cut is made before
        // either is written.
        var row = new SqliteDatabase(ConstUtil.Game.DB_NAME).ExecuteQuery("SELECT titleText FROM SaveSlot WHERE id == 2;").Rows[0];
        Assert.Equal(CurrentState.SaveSlotTitle[2], (string)row["titleText"]);
    }

    [Fact]
    public void ElevatorStateOpensItsFloorPanelAndFloorsLeadToTheirMaps()
    {
        Opening();
        // Index i pairs elevator state i with the animator bool its panel sets and the map that
        // floor button i leads to: state 0 goes to 110 and every later state to 124.
        var panels = new[] { "1_4Open", "1_4_5Open", "1_4_B1Open", "1_4_6_B1Open", "FullOpen" };
        var maps = new[] { 110, 124, 124, 124, 124 };
        for (int i = 0; i < 5; i++)
        {
            Ev.SetElevatorState(i);
            Assert.Equal(i, DataManager.LoadData.LastElevatorState);
            // i % 2 alternates the side the panel opens from, and the player lands at (4,1) after
            // an even i and at (5,1) after an odd i.
            Util.OpenSelectFloorPanel(i % 2);
            Assert.True(Util.SelectFloorPanel.GetBool(panels[i]));
            // Pushing a floor clears the panel's bool at once; the map change needs the 2 s wait.
            Util.PushSelectFloorPanel(i);
            Assert.False(Util.SelectFloorPanel.GetBool(panels[i]));
            Wait(2f);
            Assert.Equal(maps[i], DataManager.LoadData.LastMapId);
            Assert.Equal((i % 2 == 0 ? 4 : 5) + ",1", At(Me));
        }
        Util.PushSelectFloorPanel(0);   // closed panel: nothing
        Wait(2f);
        Assert.Equal("4,1", At(Me));
    }

    [Fact]
    public void TmxMapsReadSizeTilesAndTitlePerLanguage()
    {
        // One loader is reused and each Load replaces layer 0, so the checks after the loop read
        // the map as it was last loaded, in DE.
        var t = new TMXLoader();
        foreach (var lang in new[] { "JP", "EN", "DE" })
        {
            DataManager.LoadDataOnDLC.Language = lang;
            t.Load("Levels/110", 110);
            // Only JP expects the Japanese title; EN and DE both expect the English one.
            Assert.Equal(lang == "JP" ? "第ニ病棟 1階" : "Hospital Building No. 2 - 1st Floor", t.GetLayer(0).MapTitle);
        }
        var layer = t.GetLayer(0);
        Assert.Equal(10, layer.Width);
        Assert.Equal(10, layer.Height);
        // 900 at (4,0) is the elevator tile GameTests taps on map 110, and 202 at (0,5) is the
        // tile that leads back to map 109.
        Assert.Equal(900, layer.Get(4, 0));
        Assert.Equal(202, layer.Get(0, 5));
        Assert.Equal(0, layer.Get(1, 1));
        Assert.Equal(1, layer.Get(-1, 3));   // outside blocks
        // Width 10 is already outside, so valid x runs from 0 to 9.
        Assert.Equal(1, layer.Get(10, 3));
    }

    [Fact]
    public void AStarGoesAroundWallsStopsAtBlockedGoalsAndCrossesRiversOnRequest()
    {
        // Row-major 5 by 5, read as Get(x, y) = cells[y * 5 + x]: walls from (1,1) to (3,1) and at
        // (3,2) and (3,3), and tile 5 at (1,3).
        var layer = new Layer(5, 5, new[] {
            0, 0, 0, 0, 0,
            0, 1, 1, 1, 0,
            0, 0, 0, 1, 0,
            0, 5, 0, 1, 0,
            0, 0, 0, 0, 0 }, "");
        var a = new AStar();
        // From (2,2) to (2,0) the wall row forces the detour west,
        // (1,2),(0,2),(0,1),(0,0),(1,0),(2,0), which is six steps; the start is not in the path
        // and the goal comes last.
        var path = a.StartAStar(layer, new Point2(2, 2), new Point2(2, 0), 1000, 0, false);
        Assert.Equal(6, path.Count);
        Assert.Equal("2,0", path.Last().x + "," + path.Last().y);
        var prev = new Point2(2, 2);
        // Every step moves one tile orthogonally, and only onto tiles of value 0.
        foreach (var p in path)
        {
            Assert.Equal(1, System.Math.Abs(p.x - prev.x) + System.Math.Abs(p.y - prev.y));
            Assert.Equal(0, layer.Get(p.x, p.y));
            prev = p;
        }
        // A goal on a wall gives an empty list, not a path to the nearest free tile.
        Assert.Empty(a.StartAStar(layer, new Point2(2, 2), new Point2(2, 1), 1000, 0, false));
        // 1234 on (4,4) blocks the goal like a wall until the same id is passed as the fifth
        // argument; then (2,3),(2,4),(3,4),(4,4) is four steps.
        layer.Set(4, 4, 1234);
        Assert.Empty(a.StartAStar(layer, new Point2(2, 2), new Point2(4, 4), 1000, 0, false));
        Assert.Equal(4, a.StartAStar(layer, new Point2(2, 2), new Point2(4, 4), 1000, 1234, false).Count);
        // Tile 5 at (1,3) blocks the straight way unless the last argument is true: four steps
        // around it, or two across it.
        Assert.Equal(4, a.StartAStar(layer, new Point2(0, 3), new Point2(2, 3), 1000, 0, false).Count);
        Assert.Equal(2, a.StartAStar(layer, new Point2(0, 3), new Point2(2, 3), 1000, 0, true).Count);
    }

    /// <summary>
    /// Opens a new database object for every query and returns only the row count.
    /// </summary>
    static int Rows(string sql) { return new SqliteDatabase(ConstUtil.Game.DB_NAME).ExecuteQuery(sql).Rows.Count; }

    [Fact]
    public void DBSectionChangeSwapsEventsAndObjects()
    {
        Opening();
        // Event 1001 has 18 nodes in section 1, and object 1060 is present.
        Assert.Equal(18, Ev.eventDic[1001].Length);
        Assert.Equal(1, Rows("SELECT * FROM CurrentMapObj WHERE objId == 1060;"));
        DataManager.LoadData.LastGameSection = 2;
        // After the section is raised, the table swaps drop 1001 from eventDic until UpdateDBEvent
        // reloads it as the 2-node section-2 chain.
        DBManager.Instance.ChangeCurrentEventTable(1001);
        DBManager.Instance.ChangeCurrentMapObjTable();
        Assert.False(Ev.eventDic.ContainsKey(1001));
        DBManager.Instance.UpdateDBEvent();
        Assert.Equal(2, Ev.eventDic[1001].Length);
        Assert.Equal(8, Rows("SELECT * FROM CurrentEvent WHERE eventId == -110;"));
        Assert.Equal(0, Rows("SELECT * FROM CurrentMapObj WHERE objId == 1060;"));   // its delete section has passed
    }

    [Fact]
    public void DBSaveSlotRoundTripBringsBackEventsObjectsAndProgress()
    {
        Opening();
        // Slot 4 is written in section 1 with object 1001 at (8,2); slot 5 is written after moving
        // it, raising the section and swapping event 1001's table, which leaves 2 CurrentEvent
        // rows.
        var honoka = Map.objDic[1001];
        honoka.PositionReset(8, 2);
        Util.SaveMethod(4);
        honoka.PositionReset(1, 1);
        DataManager.LoadData.LastGameSection = 2;
        DBManager.Instance.ChangeCurrentEventTable(1001);
        Util.SaveMethod(5);
        Assert.Equal(2, Rows("SELECT * FROM CurrentEvent WHERE eventId == 1001;"));
        // Copying slot 4 into the current tables and reading its slot row brings back the 18 event
        // rows, section 1 and map 109; the objects only take their saved position after
        // InitializeMapManager rebuilds them.
        DBManager.Instance.ReadAndCopySaveData(4);
        DBManager.Instance.ReadSaveSlotData(4);
        Assert.Equal(18, Rows("SELECT * FROM CurrentEvent WHERE eventId == 1001;"));
        Assert.Equal(1, DataManager.LoadData.LastGameSection);
        Assert.Equal(109, DataManager.LoadData.LastMapId);
        Map.InitializeMapManager();
        Assert.Equal("8,2", At(Map.objDic[1001]));
        Assert.True(Map.objDic[1001].hasEvent);
        Assert.Equal(2, Map.objDic[1001].rotate);
        Assert.Equal(1001, Map.layer.Get(8, 2));
    }

    [Fact]
    public void DBGameStateAndMapMovesReadBack()
    {
        // Index 0 sets GameClear, 1 the coin count and 2 Review, as the reads below show; the
        // fields are reset first so that only ReadGameState can set them.
        DBManager.Instance.WriteGameState(0, 1);
        DBManager.Instance.WriteGameState(1, 3);
        DBManager.Instance.WriteGameState(2, 1);
        CurrentState.GameClear = false; CurrentState.Coin = 0; CurrentState.Review = false;
        DBManager.Instance.ReadGameState();
        Assert.True(CurrentState.GameClear);
        Assert.Equal(3, CurrentState.Coin);
        Assert.True(CurrentState.Review);
        // Each move is map id, x, y and facing: 201 leads to (1,5) on map 110 facing 1, and 202
        // back to (8,5) on 109 facing 3, which is where GameTests finds the player after each
        // entrance.
        Assert.Equal(new[] { 110, 1, 5, 1 }, DBManager.Instance.SelectMapMoveEvent(201));
        Assert.Equal(new[] { 109, 8, 5, 3 }, DBManager.Instance.SelectMapMoveEvent(202));
    }
}
