/*
 * Keeps the game's SQLite data in step with play, using two databases. The working database
 * (DB_NAME) holds the live tables CurrentMapObj, CurrentEvent, SaveSlot and GameState, plus one
 * snapshot table pair per save slot; the second database (ORIGIN_DB_NAME) is only read here, for
 * the MapObjFlow, EventFlow and MapMoveEvent tables. When the game section changes,
 * ChangeCurrentMapObjTable and ChangeCurrentEventTable copy that section's rows into the Current
 * tables; UpdateDBEvent then reads CurrentEvent and builds event lists in EventManager for each
 * object in MapManager.objDic and for the current map. Saving copies both Current tables into
 * Slot{id}Event and Slot{id}MapObj, and loading copies them back. All SQL is built by string
 * formatting, with text wrapped in double quotes and any embedded quotes doubled.
 */
#region

using System;
using UnityEngine;

#endregion

public class DBManager : SingletonMonoBehaviour<DBManager>
{
    // 現在の機械の状態にあわせてCurrentMapObjテーブルを書き換える
    public void ChangeCurrentMapObjTable()
    {
        // A new connection object is made for each database on every call. Rows from the origin
        // database are written into the working database.
        var sqlDB = new SqliteDatabase(ConstUtil.Game.DB_NAME);
        var originSqlDB = new SqliteDatabase(ConstUtil.Game.ORIGIN_DB_NAME);

        // Drops objects whose delSection is below the current section. For example, at section 5
        // this removes rows with delSection 0 to 4.
        var query = "DELETE FROM CurrentMapObj WHERE delSection <" + DataManager.LoadData.LastGameSection +  ";";
        sqlDB.ExecuteNonQuery(query);

        query = string.Format("SELECT * FROM MapObjFlow WHERE gameSection == {0};", DataManager.LoadData.LastGameSection);
        var dataTable = originSqlDB.ExecuteQuery(query);

        // With no rows for this section, only the pruning above happens. Returning here also
        // avoids building a "DELETE ... WHERE " with no condition, which would not be valid SQL.
        if(dataTable.Rows.Count <= 0)
        {
            return;
        }
        
        // Builds one OR chain over the section's objIds, so their old rows are replaced rather
        // than duplicated. For objIds 3 and 7 this gives "DELETE FROM CurrentMapObj WHERE objId ==
        // 3 OR objId == 7".
        query = "DELETE FROM CurrentMapObj WHERE ";
        var first = true;
        foreach (DataRow rowTmp in dataTable.Rows)
        {
            if(first)
            {
                first = false;
            }
            else
            {
                query += " OR ";
            }
            query += "objId == " + (int)rowTmp["objId"];
        }
        sqlDB.ExecuteNonQuery(query);

        // All inserts run between transactionStart and transactionCommit, so they are committed
        // together.
        sqlDB.transactionStart();

        foreach (DataRow rowTmp in dataTable.Rows)
        {
            // A row with objType 4 is deleted above but skipped here, so listing it in a section
            // removes that object from CurrentMapObj.
            if ((int)rowTmp["objType"] == 4)
            {
                continue;
            }
           

            // The VALUES list has no column names, so its order must match the CurrentMapObj
            // schema. The last value, taken from MapObjFlow's delPoint, fills the column that
            // ReadAndCopySaveData reads back as delSection.
            query = string.Format
                (
                "INSERT INTO CurrentMapObj VALUES (null, {0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10});",
                    (int)rowTmp["objId"],
                    (int)rowTmp["mapId"],
                    (int)rowTmp["posX"],
                    (int)rowTmp["posY"],
                    (int)rowTmp["objType"],
                    (int)rowTmp["objNameId"],
                    (int)rowTmp["rotate"],
                    (int)rowTmp["aiType"],
                    (int)rowTmp["moveX"], 
                    (int)rowTmp["moveY"],
                    (int)rowTmp["delPoint"]
                );
            sqlDB.ExecuteNonQueryEx(query);
        }
        sqlDB.transactionCommit();
    }

    // 現在の機械の状態にあわせてCurrentEventテーブルを書き換える
    public void ChangeCurrentEventTable(int mustDeleteTileId = 0)
    {
        var sqlDB = new SqliteDatabase(ConstUtil.Game.DB_NAME);
        var originSqlDB = new SqliteDatabase(ConstUtil.Game.ORIGIN_DB_NAME);

        // languageStr is a column-name suffix. JP uses the unsuffixed base columns, the listed
        // codes use their own suffix, and any other language falls back to EN.
        string languageStr;
        if(DataManager.LoadDataOnDLC.Language == "JP")
        {
            languageStr = string.Empty;
        }
        else if(DataManager.LoadDataOnDLC.Language == "EN")
        {
            languageStr = "EN";
        }
        else if(DataManager.LoadDataOnDLC.Language == "CH")
        {
            languageStr = "CH";
        }
        else if(DataManager.LoadDataOnDLC.Language == "ES")
        {
            languageStr = "ES";
        }
        else if(DataManager.LoadDataOnDLC.Language == "FR")
        {
            languageStr = "FR";
        }
        else if(DataManager.LoadDataOnDLC.Language == "RU")
        {
            languageStr = "RU";
        }
        else if(DataManager.LoadDataOnDLC.Language == "PT")
        {
            languageStr = "PT";
        }
        else if(DataManager.LoadDataOnDLC.Language == "IT")
        {
            languageStr = "IT";
        }
        else if(DataManager.LoadDataOnDLC.Language == "TH")
        {
            languageStr = "TH";
        }
        else
        {
            languageStr = "EN";
        }

        // For Language "FR" at section 3, this selects eventCommandFR and mainTextFR from
        // EventFlow where gameSection == 3. The result columns keep their suffixed names, which is
        // why the insert loop reads rowTmp["eventCommandFR"].
        var dataQuery = string.Format("SELECT id, gameSection, eventId, mapId, orderId, eventType, eventCommand{0}, mainText{1} FROM EventFlow WHERE gameSection == {2};", languageStr, languageStr, DataManager.LoadData.LastGameSection);
        var dataTable = originSqlDB.ExecuteQuery(dataQuery);


        // A nonzero mustDeleteTileId forces a delete even when the section has no rows; 0 means
        // there is nothing extra to delete.
        if(dataTable.Rows.Count <= 0 && mustDeleteTileId == 0)
        {
            return;
        }

        var deleteQuery = "DELETE FROM CurrentEvent WHERE ";
        var first = true;
        // The forced id also leaves EventManager's dictionary. SetEventToEventManager skips any id
        // already present there, so this lets the id be rebuilt from the new rows.
        if(mustDeleteTileId != 0)
        {
            deleteQuery += "eventId == " + mustDeleteTileId;
            first = false;

            // EventManager.eventDicから消す
            SingletonMonoBehaviour<EventManager>.Instance.DeleteEventNodeClass(mustDeleteTileId);
        }
        // An event spans several rows (one per orderId), so preId skips an eventId equal to the
        // one just before it. Only adjacent repeats are collapsed; a repeat further on just adds a
        // redundant OR term.
        var preId = 0;
        foreach (DataRow rowTmp in dataTable.Rows)
        {
            if(first)
            {
                first = false;
            }
            else
            {
                if(preId == (int)rowTmp["eventId"])
                {
                    continue;
                }

                deleteQuery += " OR ";
            }
            preId = (int)rowTmp["eventId"];
            deleteQuery += "eventId == " + preId;

            // EventManager.eventDicから消す
            SingletonMonoBehaviour<EventManager>.Instance.DeleteEventNodeClass((int)rowTmp["eventId"]);
        }
        // When the section had no rows but mustDeleteTileId was set, the query holds only that
        // single id.
        sqlDB.ExecuteNonQuery(deleteQuery);
        
        sqlDB.transactionStart();


        foreach (DataRow rowTmp in dataTable.Rows)
        {
            string eventCommand, mainText;
            // This branch must pick the same language as languageStr above, because only the
            // columns selected there exist in the row.
            if(DataManager.LoadDataOnDLC.Language == "JP")
            {
                eventCommand = (string)rowTmp["eventCommand"];
                mainText = (string)rowTmp["mainText"];
            }
            else if(DataManager.LoadDataOnDLC.Language == "EN")
            {
                eventCommand = (string)rowTmp["eventCommandEN"];
                mainText = (string)rowTmp["mainTextEN"];
            }
            else if(DataManager.LoadDataOnDLC.Language == "CH")
            {
                eventCommand = (string)rowTmp["eventCommandCH"];
                mainText = (string)rowTmp["mainTextCH"];
            }
            else if(DataManager.LoadDataOnDLC.Language == "ES")
            {
                eventCommand = (string)rowTmp["eventCommandES"];
                mainText = (string)rowTmp["mainTextES"];
            }
            else if(DataManager.LoadDataOnDLC.Language == "FR")
            {
                eventCommand = (string)rowTmp["eventCommandFR"];
                mainText = (string)rowTmp["mainTextFR"];
            }
            else if(DataManager.LoadDataOnDLC.Language == "RU")
            {
                eventCommand = (string)rowTmp["eventCommandRU"];
                mainText = (string)rowTmp["mainTextRU"];
            }
            else if(DataManager.LoadDataOnDLC.Language == "PT")
            {
                eventCommand = (string)rowTmp["eventCommandPT"];
                mainText = (string)rowTmp["mainTextPT"];
            }
            else if(DataManager.LoadDataOnDLC.Language == "IT")
            {
                eventCommand = (string)rowTmp["eventCommandIT"];
                mainText = (string)rowTmp["mainTextIT"];
            }
            else if(DataManager.LoadDataOnDLC.Language == "TH")
            {
                eventCommand = (string)rowTmp["eventCommandTH"];
                mainText = (string)rowTmp["mainTextTH"];
            }
            else
            {
                eventCommand = (string)rowTmp["eventCommandEN"];
                mainText = (string)rowTmp["mainTextEN"];
            }

            // コマンドののほうの出力時にエスケープ処理(" -> "")いれなくちゃ(13/09/26)
            if(eventCommand != null)
            {
                eventCommand = eventCommand.Replace("\"", "\"\"");
            }
            if(mainText != null)
            {
                mainText = mainText.Replace("\"", "\"\"");
            }

            // Only the chosen language's text is copied in, and SetEventToEventManager reads these
            // columns without a suffix. The language is therefore fixed at the moment of copying.
            var insertQuery = string.Format
            (
                "INSERT INTO CurrentEvent VALUES (null, {0}, {1}, {2}, {3}, \"{4}\", \"{5}\");",
                (int)rowTmp["eventId"],
                (int)rowTmp["mapId"],
                (int)rowTmp["orderId"],
                (int)rowTmp["eventType"],
                eventCommand,
                mainText
            );
            sqlDB.ExecuteNonQueryEx(insertQuery);
        }

        sqlDB.transactionCommit();
    }


    // 現在マップにあわせてEventManagerにイベント情報追加する
    public void UpdateDBEvent()
    {
        // Each objDic key is used directly as the eventId to look up in CurrentEvent.
        var sqlDB = new SqliteDatabase(ConstUtil.Game.DB_NAME);

        // イベントのあるオブジェクト見つけて、eventDic形成する
        foreach(var key in SingletonMonoBehaviour<MapManager>.Instance.objDic.Keys)
        {
            SetEventToEventManager(sqlDB, key);
        }

        // マップチップがトリガーの場合のイベント読み込み
        SetEventToEventManager(sqlDB, -DataManager.LoadData.LastMapId);
    }

    // リソースからのEvent読み込みとEventを設定
    private bool SetEventToEventManager(SqliteDatabase sqlDB, int tileId)
    {
        // An id already in eventDic is left as it is and returns false. That is why the Change
        // methods remove ids before their rows are replaced.
        if(SingletonMonoBehaviour<EventManager>.Instance.eventDic.ContainsKey(tileId))
        {
            return false;
        }

        // Rows with mapId 0 apply on every map; rows with a nonzero mapId apply only on that map.
        // Ordering by orderId makes the index count below follow the authored sequence.
        var query = string.Format("SELECT eventType, eventCommand, mainText FROM CurrentEvent WHERE eventId == {0} AND (mapId == 0 OR mapId == {1}) ORDER BY orderId ASC;", tileId, DataManager.LoadData.LastMapId);
        var dataTable = sqlDB.ExecuteQuery(query);

        if(dataTable.Rows.Count <= 0)
        {
            return false;
        }

        // The node is given the full row count, but count below advances only for eventType 0 to
        // 33. A row of any other type adds nothing, leaving count lower than the number passed
        // here.
        SingletonMonoBehaviour<EventManager>.Instance.CreateEventNodeClass(tileId, dataTable.Rows.Count);

        var count = 0;
        foreach (DataRow rowTmp in dataTable.Rows)
        {
            if((int)rowTmp["eventType"] == 0)
            {
                SingletonMonoBehaviour<EventManager>.Instance.AddTalkEvent(tileId, count, (string)rowTmp["eventCommand"], (string)rowTmp["mainText"]);
                ++count;
            } 
            else if((int)rowTmp["eventType"] == 1)
            {
                // Types 1 and 17 both call AddProceedEvent with the command parsed as an int; only
                // the last argument differs (false here, true for 17). int.Parse throws if the
                // command text is not an integer.
                SingletonMonoBehaviour<EventManager>.Instance.AddProceedEvent(tileId, count, int.Parse((string)rowTmp["eventCommand"]), false);
                ++count;
            }
            else if((int)rowTmp["eventType"] == 2)
            {
                // Types 2, 14, 18 and 19 call AddMoveEvent with the values 0, 1, 2 and 3 and
                // false. Types 24 and 25 reuse the values 1 and 3 with true.
                SingletonMonoBehaviour<EventManager>.Instance.AddMoveEvent(tileId, count, (string)rowTmp["eventCommand"], 0, false);
                ++count;
            }
            else if((int)rowTmp["eventType"] == 3)
            {
                SingletonMonoBehaviour<EventManager>.Instance.AddSceneEffectEvent(tileId, count, (string)rowTmp["eventCommand"]);
                ++count;
            }
            else if((int)rowTmp["eventType"] == 4)
            {
                SingletonMonoBehaviour<EventManager>.Instance.AddMapMoveAndSceneEffectEvent(tileId, count, (string)rowTmp["eventCommand"]);
                ++count;
            }
            else if((int)rowTmp["eventType"] == 5)
            {
                SingletonMonoBehaviour<EventManager>.Instance.AddChangePlayerImageEvent(tileId, count, (string)rowTmp["eventCommand"]);
                ++count;
            }
            else if((int)rowTmp["eventType"] == 6)
            {
                SingletonMonoBehaviour<EventManager>.Instance.AddMoveCameraEvent(tileId, count, (string)rowTmp["eventCommand"]);
                ++count;
            }
            else if((int)rowTmp["eventType"] == 7)
            {
                SingletonMonoBehaviour<EventManager>.Instance.AddReturnCameraEvent(tileId, count, (string)rowTmp["eventCommand"]);
                ++count;
            }
            else if((int)rowTmp["eventType"] == 8)
            {
                SingletonMonoBehaviour<EventManager>.Instance.AddLeaveCameraEvent(tileId, count);
                ++count;
            }
            else if((int)rowTmp["eventType"] == 9)
            {
                // Type 9 and type 26 both call AddRotateEvent, with false and true respectively.
                SingletonMonoBehaviour<EventManager>.Instance.AddRotateEvent(tileId, count, (string)rowTmp["eventCommand"], false);
                ++count;
            }
            else if((int)rowTmp["eventType"] == 10)
            {
                SingletonMonoBehaviour<EventManager>.Instance.AddBalloonAnimEvent(tileId, count, (string)rowTmp["eventCommand"]);
                ++count;
            }
            else if((int)rowTmp["eventType"] == 11)
            {
                SingletonMonoBehaviour<EventManager>.Instance.AddDeleteChrEvent(tileId, count, (string)rowTmp["eventCommand"]);
                ++count;
            }
            else if((int)rowTmp["eventType"] == 12)
            {
                SingletonMonoBehaviour<EventManager>.Instance.AddWaitTimeEvent(tileId, count, (string)rowTmp["eventCommand"]);
                ++count;
            }
            else if((int)rowTmp["eventType"] == 13)
            {
                SingletonMonoBehaviour<EventManager>.Instance.AddCreateNewChrEvent(tileId, count, (string)rowTmp["eventCommand"]);
                ++count;
            }
            else if((int)rowTmp["eventType"] == 14)
            {
                SingletonMonoBehaviour<EventManager>.Instance.AddMoveEvent(tileId, count, (string)rowTmp["eventCommand"], 1, false);
                ++count;
                
            }
            else if((int)rowTmp["eventType"] == 15)
            {
                SingletonMonoBehaviour<EventManager>.Instance.AddSoundClipEvent(tileId, count, (string)rowTmp["eventCommand"]);
                ++count;
            }
            else if((int)rowTmp["eventType"] == 16)
            {
                SingletonMonoBehaviour<EventManager>.Instance.AddTitleCallEvent(tileId, count, (string)rowTmp["eventCommand"]);
                ++count;
            }
            else if((int)rowTmp["eventType"] == 17)
            {
                SingletonMonoBehaviour<EventManager>.Instance.AddProceedEvent(tileId, count, int.Parse((string)rowTmp["eventCommand"]), true);
                ++count;
            }
            else if((int)rowTmp["eventType"] == 18)
            {
                SingletonMonoBehaviour<EventManager>.Instance.AddMoveEvent(tileId, count, (string)rowTmp["eventCommand"], 2, false);
                ++count;
                
            }
            else if((int)rowTmp["eventType"] == 19)
            {
                SingletonMonoBehaviour<EventManager>.Instance.AddMoveEvent(tileId, count, (string)rowTmp["eventCommand"], 3, false);
                ++count;
                
            }
            else if((int)rowTmp["eventType"] == 20)
            {
                SingletonMonoBehaviour<EventManager>.Instance.AddImmediatelyMove(tileId, count, (string)rowTmp["eventCommand"]);
                ++count;
                
            }
            else if((int)rowTmp["eventType"] == 21)
            {
                // Types 21, 30 and 31 also parse their command as an int, so non-numeric text
                // throws here as well.
                SingletonMonoBehaviour<EventManager>.Instance.AddSceneEffect2Event(tileId, count, int.Parse((string)rowTmp["eventCommand"]));
                ++count;
            }
            else if((int)rowTmp["eventType"] == 22)
            {
                SingletonMonoBehaviour<EventManager>.Instance.AddIdleForNextTouchEvent(tileId, count, (string)rowTmp["eventCommand"]);
                ++count;
            }
            else if((int)rowTmp["eventType"] == 23)
            {
                SingletonMonoBehaviour<EventManager>.Instance.AddSeriesMoveEvent(tileId, count, (string)rowTmp["eventCommand"]);
                ++count;
                
            }
            else if((int)rowTmp["eventType"] == 24)
            {
                SingletonMonoBehaviour<EventManager>.Instance.AddMoveEvent(tileId, count, (string)rowTmp["eventCommand"], 1, true);
                ++count;
                
            }
            else if((int)rowTmp["eventType"] == 25)
            {
                SingletonMonoBehaviour<EventManager>.Instance.AddMoveEvent(tileId, count, (string)rowTmp["eventCommand"], 3, true);
                ++count;
                
            }
            else if((int)rowTmp["eventType"] == 26)
            {
                SingletonMonoBehaviour<EventManager>.Instance.AddRotateEvent(tileId, count, (string)rowTmp["eventCommand"], true);
                ++count;
                
            }
            else if((int)rowTmp["eventType"] == 27)
            {
                SingletonMonoBehaviour<EventManager>.Instance.AddMotionAnimEvent(tileId, count, (string)rowTmp["eventCommand"]);
                ++count;
            }
            else if((int)rowTmp["eventType"] == 28)
            {
                SingletonMonoBehaviour<EventManager>.Instance.AddExtraMoveEvent(tileId, count, (string)rowTmp["eventCommand"]);
                ++count;
            }
            else if((int)rowTmp["eventType"] == 29)
            {
                SingletonMonoBehaviour<EventManager>.Instance.AddLayerSetEvent(tileId, count, (string)rowTmp["eventCommand"]);
                ++count;
            }
            else if((int)rowTmp["eventType"] == 30)
            {
                SingletonMonoBehaviour<EventManager>.Instance.AddChangeMapImageSetEvent(tileId, count, int.Parse((string)rowTmp["eventCommand"]));
                ++count;
            }
            else if((int)rowTmp["eventType"] == 31)
            {
                SingletonMonoBehaviour<EventManager>.Instance.AddControlElevatorEvent(tileId, count, int.Parse((string)rowTmp["eventCommand"]));
                ++count;
            }
            else if((int)rowTmp["eventType"] == 32)
            {
                SingletonMonoBehaviour<EventManager>.Instance.AddViewDateTextEvent(tileId, count, (string)rowTmp["eventCommand"]);
                ++count;
            }
            else if((int)rowTmp["eventType"] == 33)
            {
                SingletonMonoBehaviour<EventManager>.Instance.AddChangeMapTitleTextEvent(tileId, count, (string)rowTmp["eventCommand"]);
                ++count;
            }

        }

        // Reached only when at least one row was found for the id.
        return true;
    }

    /// <summary>
    /// Returns {mapId, posX, posY, rotate} from the first MapMoveEvent row for the entrance. It
    /// assumes at least one row matches, because it reads Rows[0] directly.
    /// </summary>
    public int[] SelectMapMoveEvent(int entranceId)
    {
        var originSqlDB = new SqliteDatabase(ConstUtil.Game.ORIGIN_DB_NAME);

        var query =  string.Format("SELECT * FROM MapMoveEvent WHERE entranceId == {0};",  entranceId);
        var dataTable = originSqlDB.ExecuteQuery(query);
        
        var toMapId = (int)dataTable.Rows[0]["mapId"];
        var posX = (int)dataTable.Rows[0]["posX"];
        var posY = (int)dataTable.Rows[0]["posY"];
        var rotate = (int)dataTable.Rows[0]["rotate"];

        return new int[]{toMapId, posX, posY, rotate};
    }

	/// <summary>
	/// Fills the in-memory slot arrays only for rows with useData 1, using each row's id as the
	/// array index. Entries for other slots keep whatever value they already had.
	/// </summary>
	public void LoadSaveSlotTextData()
	{
		var sqlDB = new SqliteDatabase(ConstUtil.Game.DB_NAME);
        var query = "SELECT * FROM SaveSlot WHERE id >= 0 ORDER BY id ASC;";
        
        var dataTable = sqlDB.ExecuteQuery(query);

        foreach (DataRow rowTmp in dataTable.Rows)
        {
            if ((int)rowTmp["useData"] == 1)
            {
                CurrentState.SaveSlotUse[(int)rowTmp["id"]] = true;
				CurrentState.SaveSlotTitle[(int)rowTmp["id"]] = (string)rowTmp["titleText"];
				CurrentState.SaveSlotDate[(int)rowTmp["id"]] = (string)rowTmp["dateText"];
            }   
        }
	}

	/// <summary>
	/// Saves to slot id in three steps. It updates the SaveSlot row, rewrites CurrentMapObj from
	/// the live objects in MapManager.objDic, then snapshots CurrentEvent and CurrentMapObj into
	/// that slot's own tables.
	/// </summary>
	public void WriteSaveSlotData(int id, int useData, string titleText, string dateText, int lastGameSection, int lastGameChapter, int lastPlayerX, int lastPlayerY, int lastMapId, int lastRotate, int lastShape, int lastMusic, int isInterlude, int lastElevatorState)
	{
		var sqlDB = new SqliteDatabase(ConstUtil.Game.DB_NAME);

        // Doubled quotes keep the title and date valid inside the double-quoted literals below.
        var escapedTitleText = titleText != null ? titleText.Replace("\"", "\"\"") : null;
        var escapedDateText = dateText != null ? dateText.Replace("\"", "\"\"") : null;
        
        // Argument {0} is the id, used only in the WHERE clause; the other arguments follow in the
        // order the SET list names them.
        var query = string.Format("UPDATE SaveSlot SET useData = {1}, titleText = \"{2}\", dateText = \"{3}\", lastGameSection = {4}, lastGameChapter = {5}, lastPlayerX = {6}, lastPlayerY = {7}, lastMapId = {8}, lastRotate = {9}, lastShape = {10}, lastMusic = {11}, isInterlude = {12}, lastElevatorState = {13} WHERE id = {0};", id, useData, escapedTitleText, escapedDateText, lastGameSection, lastGameChapter, lastPlayerX, lastPlayerY, lastMapId, lastRotate, lastShape, lastMusic, isInterlude, lastElevatorState);
        sqlDB.ExecuteNonQuery(query);

		// CurrentMapObj
	    query = "DELETE FROM CurrentMapObj WHERE ";
        // When objDic is empty, first stays true and the check below skips a DELETE that would
        // have no condition.
        var first = true;
        foreach(var pair in SingletonMonoBehaviour<MapManager>.Instance.objDic)
        {
            if(first)
            {
                first = false;
            }
            else
            {
                query += " OR ";
            }
		    query += "objId == " + pair.Value.objId;
        }
        if(!first)
        {
            sqlDB.ExecuteNonQuery(query);
        }

        sqlDB.transactionStart();

		foreach (var pair in SingletonMonoBehaviour<MapManager>.Instance.objDic)
        {
            // hasEvent is stored by adding 4 to the rotation, so rotate 2 on an object with an
            // event is written as 6.
            var rotateValueTmp = pair.Value.rotate;
            if(pair.Value.hasEvent)
            {
                rotateValueTmp += 4;
            }

            // Every object is written with the current LastMapId and with aiType, moveX and moveY
            // set to 0; its delSection goes in the last column.
            query = string.Format("INSERT INTO CurrentMapObj VALUES (null, {0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10});", pair.Value.objId, DataManager.LoadData.LastMapId, pair.Value.currentGridPosition.x, pair.Value.currentGridPosition.y, pair.Value.objType, pair.Value.objNameId, rotateValueTmp, 0, 0, 0, pair.Value.delSection);
            sqlDB.ExecuteNonQueryEx(query);
        }

        sqlDB.transactionCommit();

		// Looks up sqlite_master to see whether the slot's table already exists, for example
		// Slot2Event for id 2. An existing table is dropped before being recreated.
		query = string.Format("SELECT COUNT(*) FROM sqlite_master WHERE type='table' and name='Slot{0}Event';", id);

		var dataTable = sqlDB.ExecuteQuery(query);

		if((int)dataTable.Rows[0]["COUNT(*)"] == 1)
		{
			query = string.Format("DROP TABLE Slot{0}Event;", id);
            sqlDB.ExecuteNonQuery(query);
		}

		query = string.Format("SELECT COUNT(*) FROM sqlite_master WHERE type='table' and name='Slot{0}MapObj';", id);

		dataTable = sqlDB.ExecuteQuery(query);

		if((int)dataTable.Rows[0]["COUNT(*)"] == 1)
		{
			query = string.Format("DROP TABLE Slot{0}MapObj;", id);
            sqlDB.ExecuteNonQuery(query);
		}

		// CREATE TABLE ... AS SELECT copies the current rows with the same column names, which
		// ReadAndCopySaveData later reads back by name.
		query = string.Format("CREATE TABLE Slot{0}Event AS SELECT * FROM CurrentEvent;", id);
        sqlDB.ExecuteNonQuery(query);

		query = string.Format("CREATE TABLE Slot{0}MapObj AS SELECT * FROM CurrentMapObj;", id);
        sqlDB.ExecuteNonQuery(query);

		// ScriptのCurrentState内容を変更
		CurrentState.SaveSlotUse[id] = true;
		// The arrays keep the unescaped text; only the SQL literal needed the doubled quotes.
		CurrentState.SaveSlotTitle[id] = titleText;
		CurrentState.SaveSlotDate[id] = dateText;
	}

	/// <summary>
	/// Restores a slot's snapshot into CurrentEvent and CurrentMapObj, and does nothing for a slot
	/// not marked in use. For each table, the slot's rows are fetched first, the Current table is
	/// then emptied, and the rows are reinserted in one transaction.
	/// </summary>
	public void ReadAndCopySaveData(int id)
    {
		if(!CurrentState.SaveSlotUse[id])
		{
			return;
		}

        var sqlDB = new SqliteDatabase(ConstUtil.Game.DB_NAME);

        // Eventは最初に入れてるデータ消さないと正しくロードできない（Tile Actionで）
        var query = string.Format("SELECT * FROM Slot{0}Event WHERE 1;", id);
        // The slot rows are read before CurrentEvent is cleared. The table built by CREATE TABLE
        // AS holds plain copies, so clearing CurrentEvent does not touch them.
        var dataTable = sqlDB.ExecuteQuery(query);
        query = "DELETE FROM CurrentEvent WHERE 1;";
        sqlDB.ExecuteNonQuery(query);
        
        sqlDB.transactionStart();

        foreach (DataRow rowTmp in dataTable.Rows)
        {
            // コマンドののほうの出力時にエスケープ処理(" -> "")いれなくちゃ(13/09/26)
            var eventCommand = ((string)rowTmp["eventCommand"]).Replace("\"", "\"\"");
            // Text read back from the slot was stored unescaped, so quotes are doubled again
            // before being put into the literal.
            var mainText = ((string)rowTmp["mainText"]).Replace("\"", "\"\"");

            query = string.Format("INSERT INTO CurrentEvent VALUES (null, {0}, {1}, {2}, {3}, \"{4}\", \"{5}\");", (int)rowTmp["eventId"], (int)rowTmp["mapId"], (int)rowTmp["orderId"], (int)rowTmp["eventType"], eventCommand, mainText);
            sqlDB.ExecuteNonQueryEx(query);
        }

        sqlDB.transactionCommit();

		query = string.Format("SELECT * FROM Slot{0}MapObj WHERE 1;", id);
        dataTable = sqlDB.ExecuteQuery(query);
        query = "DELETE FROM CurrentMapObj WHERE 1;";
        sqlDB.ExecuteNonQuery(query);

        sqlDB.transactionStart();

        foreach (DataRow rowTmp in dataTable.Rows)
        {
            // The snapshot's delSection column is written back into the same final position that
            // ChangeCurrentMapObjTable fills from delPoint.
            query = string.Format("INSERT INTO CurrentMapObj VALUES (null, {0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10});", (int)rowTmp["objId"], (int)rowTmp["mapId"], (int)rowTmp["posX"], (int)rowTmp["posY"], (int)rowTmp["objType"], (int)rowTmp["objNameId"], (int)rowTmp["rotate"], (int)rowTmp["aiType"], (int)rowTmp["moveX"], (int)rowTmp["moveY"], (int)rowTmp["delSection"]);
            sqlDB.ExecuteNonQueryEx(query);
        }

        sqlDB.transactionCommit();
	}

	/// <summary>
	/// Copies the slot's saved position and progress into DataManager.LoadData. The Change and
	/// UpdateDBEvent methods read LastGameSection and LastMapId from there. It reads Rows[0], so a
	/// SaveSlot row with this id must exist.
	/// </summary>
	public void ReadSaveSlotData(int id)
	{
		var sqlDB = new SqliteDatabase(ConstUtil.Game.DB_NAME);
        
        var query = string.Format("SELECT * FROM SaveSlot WHERE id == {0};", id);
        var dataTable = sqlDB.ExecuteQuery(query);

		DataManager.LoadData.LastGameSection = (int)dataTable.Rows[0]["lastGameSection"];
		DataManager.LoadData.LastGameChapter = (int)dataTable.Rows[0]["lastGameChapter"];
		DataManager.LoadData.LastMapId = (int)dataTable.Rows[0]["lastMapId"];
        DataManager.LoadData.LastGridPositionX = (int)dataTable.Rows[0]["lastPlayerX"];
        DataManager.LoadData.LastGridPositionY = (int)dataTable.Rows[0]["lastPlayerY"];
        DataManager.LoadData.LastRotate = (int)dataTable.Rows[0]["lastRotate"];
        DataManager.LoadData.LastShape = (int)dataTable.Rows[0]["lastShape"];
        DataManager.LoadData.LastMusic = (int)dataTable.Rows[0]["lastMusic"];
        // Any nonzero stored value counts as true.
        DataManager.LoadData.IsInterlude = (int)dataTable.Rows[0]["isInterlude"] == 0 ? false : true;
        DataManager.LoadData.LastElevatorState = (int)dataTable.Rows[0]["lastElevatorState"];
	}

    /// <summary>
    /// Writes value1 for a GameState row. Only ids 0, 1 and 2 are also mirrored into CurrentState
    /// (as clear flag, coin count and review flag); other ids change the database only.
    /// </summary>
    public void WriteGameState(int id, int value1)
	{
		var sqlDB = new SqliteDatabase(ConstUtil.Game.DB_NAME);

        
        var query = string.Format("UPDATE GameState SET value1 = {1} WHERE id = {0};",  id, value1);
        sqlDB.ExecuteNonQuery(query);

        if(id == 0)
        {
            CurrentState.GameClear = (value1 == 0) ? false : true;
        }
        else if(id == 1)
        {
            CurrentState.Coin = value1;
        }
        else if(id == 2)
        {
            CurrentState.Review = (value1 == 0) ? false : true;
        }
	}

    /// <summary>
    /// The three values are taken by row position, so rows 0, 1 and 2 must be the GameState ids 0,
    /// 1 and 2 in ascending order. Any row with id 3 is fetched by the query but never read.
    /// </summary>
    public void ReadGameState()
    {
        var sqlDB = new SqliteDatabase(ConstUtil.Game.DB_NAME);
        
        var query = string.Format("SELECT * FROM GameState WHERE id <= 3 ORDER BY id ASC;");
        var dataTable = sqlDB.ExecuteQuery(query);

        CurrentState.GameClear = ((int)dataTable.Rows[0]["value1"] == 0) ? false : true;
        CurrentState.Coin = (int)dataTable.Rows[1]["value1"];
        CurrentState.Review = ((int)dataTable.Rows[2]["value1"] == 0) ? false : true;
    }
}
