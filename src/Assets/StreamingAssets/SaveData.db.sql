-- SaveData.db: the player's data (current tables, save slots, game state).
-- Run once by the SqliteDatabase stand-in to create SaveData.db.
CREATE TABLE CurrentMapObj (id INTEGER PRIMARY KEY, objId INTEGER NOT NULL, mapId INTEGER NOT NULL, posX INTEGER NOT NULL, posY INTEGER NOT NULL, objType INTEGER NOT NULL, objNameId INTEGER NOT NULL, rotate INTEGER NOT NULL, aiType INTEGER NOT NULL, moveX INTEGER NOT NULL, moveY INTEGER NOT NULL, delSection INTEGER NOT NULL);
CREATE TABLE CurrentEvent (id INTEGER PRIMARY KEY, eventId INTEGER NOT NULL, mapId INTEGER NOT NULL, orderId INTEGER NOT NULL, eventType INTEGER NOT NULL, eventCommand TEXT NOT NULL, mainText TEXT NOT NULL);
CREATE TABLE ObjName (objNameId INTEGER PRIMARY KEY, chrName TEXT NOT NULL, fileName TEXT NOT NULL);
CREATE TABLE SaveSlot (id INTEGER PRIMARY KEY, useData INTEGER NOT NULL, titleText TEXT NOT NULL, dateText TEXT NOT NULL, lastGameSection INTEGER NOT NULL, lastGameChapter INTEGER NOT NULL, lastPlayerX INTEGER NOT NULL, lastPlayerY INTEGER NOT NULL, lastMapId INTEGER NOT NULL, lastRotate INTEGER NOT NULL, lastShape INTEGER NOT NULL, lastMusic INTEGER NOT NULL, isInterlude INTEGER NOT NULL, lastElevatorState INTEGER NOT NULL);
CREATE TABLE GameState (id INTEGER PRIMARY KEY, value1 INTEGER NOT NULL);

-- ObjName: (objNameId, chrName, fileName = prefab under Resources/Prefabs, or Pregabs_bed for objType 3)
INSERT INTO ObjName VALUES (0, 'カケル', 'chr01');
INSERT INTO ObjName VALUES (1, 'ホノカ', 'chr02');
INSERT INTO ObjName VALUES (2, 'カンナ', 'chr03');
INSERT INTO ObjName VALUES (3, '古井戸', 'nonChr');
INSERT INTO ObjName VALUES (4, 'ベッド', 'bed01');
INSERT INTO ObjName VALUES (5, 'アヤト', 'chr01');
INSERT INTO ObjName VALUES (6, '壁', 'nonChr');

-- SaveSlot 0-7 (7 = auto-save), all empty
INSERT INTO SaveSlot VALUES (0, 0, '', '', 0, 1, 5, 5, 109, 0, 0, -1, 0, 0);
INSERT INTO SaveSlot VALUES (1, 0, '', '', 0, 1, 5, 5, 109, 0, 0, -1, 0, 0);
INSERT INTO SaveSlot VALUES (2, 0, '', '', 0, 1, 5, 5, 109, 0, 0, -1, 0, 0);
INSERT INTO SaveSlot VALUES (3, 0, '', '', 0, 1, 5, 5, 109, 0, 0, -1, 0, 0);
INSERT INTO SaveSlot VALUES (4, 0, '', '', 0, 1, 5, 5, 109, 0, 0, -1, 0, 0);
INSERT INTO SaveSlot VALUES (5, 0, '', '', 0, 1, 5, 5, 109, 0, 0, -1, 0, 0);
INSERT INTO SaveSlot VALUES (6, 0, '', '', 0, 1, 5, 5, 109, 0, 0, -1, 0, 0);
INSERT INTO SaveSlot VALUES (7, 0, '', '', 0, 1, 5, 5, 109, 0, 0, -1, 0, 0);

-- GameState: 0 clear, 1 coin, 2 review
INSERT INTO GameState VALUES (0, 0);
INSERT INTO GameState VALUES (1, 0);
INSERT INTO GameState VALUES (2, 0);
