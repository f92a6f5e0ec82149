/*
 * Loads and drives the current map. RestartMap records the map id and resets the event manager.
 * InitializeMapManager then loads tile layer 0 from "Levels/<id>", shows its title, and fills the
 * layer and objDic from database rows for that map. After that it draws either a full debug grid
 * or only the entrance tiles. The layer is state shared by every other method: tile reads and
 * writes, path searches and event dispatch all use its ids. The object ids that LoadMapData writes
 * into the layer are the keys ExecuteLayerEvent looks up in objDic. Point2 holds integer grid
 * coordinates and derives a depth value from them.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

using TMXReader;
using Layer2D = TMXReader.Layer;

/// <summary>
/// Integer grid cell; its z value is used for depth ordering of objects placed on the map.
/// </summary>
public struct Point2{

	public int x;
	public int y;

	public Point2(int x = 0,int y = 0){
		this.x = x;
		this.y = y;
	}

	public void Set(int x,int y){
		this.x = x;
		this.y = y;
	}

	/// <summary>
	/// Depth falls as x + y grows, e.g. (3,4) gives -(7)/100 = -0.07; CalcZ gives the same value
	/// without an instance.
	/// </summary>
	public float GetZ(){
		float z = -(x + y)/100f;
		return z;
	}

	public static float CalcZ(int originX,int originY){
		float z = -(originX + originY)/100f;
		return z;
	}
}
	
public class MapManager : SingletonMonoBehaviour<MapManager>
{
	public Text CurrentMapText;
	public Canvas canvas;

	public GameObject blackHex;
	public GameObject whiteHex;
	public GameObject blueHex;
	public GameObject yellowHex;
    public GameObject entranceHex;
	public GameObject selectHex;
    public GameObject selectHex2;
    public GameObject selectHex3;

	public Layer2D layer;

	/// <summary>
	/// Map objects keyed by their database objId; replaced by an empty dictionary on every
	/// InitializeMapManager, so entries from the previous map are dropped.
	/// </summary>
	public Dictionary<int, MapObject> objDic = new Dictionary<int, MapObject>();

	/**********************
	 * MapControllerで行う初期化処理
	 * ********************/
    public void RestartMap(int mapId = 101)
    {
        // Must be set before InitializeMapManager, which reads LastMapId for both the level path
        // and the SQL filter.
        DataManager.LoadData.LastMapId = mapId;

        SingletonMonoBehaviour<EventManager>.Instance.InitializeEventManager();

		InitializeMapManager();
        SingletonMonoBehaviour<MapBox>.Instance.LoadMapImage(mapId);
	}

	// DBからマップデータを読み込む初期化
	public void InitializeMapManager()
	{
		// A new dictionary each load keeps objDic.Add in LoadMapData from failing on ids left over
		// from the previous map.
		objDic = new Dictionary<int, MapObject>();

		TMXLoader t = new TMXLoader();
		t.Load("Levels/"+DataManager.LoadData.LastMapId.ToString(), DataManager.LoadData.LastMapId); // 「xx.tmx」を読み込みます

		this.layer = t.GetLayer (0);
		this.CurrentMapText.text = layer.MapTitle;

		DataManager.LoadData.LastMapTitle = layer.MapTitle;

		// Runs after the layer is loaded because it writes object ids into it, and before the tile
		// drawing below, which reads those ids.
		this.LoadMapData();
        
        SingletonMonoBehaviour<DBManager>.Instance.UpdateDBEvent();

		if(SingletonMonoBehaviour<UtilManager>.Instance.show_grid){
			this.SetDebugTile();
		}else{
            this.SetEntranceTile();
		}

	}

	/// <summary>
	/// Tile colours by id: 1 is black, 101–998 is white, and 0 is a blue/yellow checker; any other
	/// id gets an empty GameObject, so every cell still gets a child.
	/// </summary>
	private void SetDebugTile()
	{
		// Every tile is parented under one object tagged "destroy", so the whole grid hangs from a
		// single tagged root.
		GameObject tileList = new GameObject();
        tileList.tag = "destroy";

		for(var col=0;col < this.layer.Height;col++){
			for(var row=0;row < this.layer.Width;row++){

				int tileid = layer.Get(row,col);

                float x = ClcCoordinateX(row, col);
                float y = ClcCoordinateY(row, col);

				// Tiles sit at z 1.0, behind objects, whose CalcZ depth is never above 0 for
				// non-negative cells.
				Vector3 pos= new Vector3(x, y, 1.0f);
				GameObject tile;
                if (tileid == 1) {
                    tile = Instantiate(blackHex, pos, Quaternion.identity);
                } else if (tileid > 100 && tileid < 999)
                {
                    tile = Instantiate(whiteHex, pos, Quaternion.identity);
                }
                else if (tileid == 0) {
                    // Blue when row and column parity differ, e.g. (0,1) is blue and (1,1) is
                    // yellow.
                    if( ((row%2 == 0 && col%2 == 1) || (row%2 == 1 && col%2 == 0))){                    
					    tile = Instantiate(blueHex, pos, Quaternion.identity);
				    }else{
					    tile = Instantiate(yellowHex, pos, Quaternion.identity);
				    }    
                }
                else
                {
                    tile = new GameObject();
                }

		        tile.transform.SetParent(tileList.transform);
			}
		}
	}

    private void SetEntranceTile()
    {
        GameObject tileList = new GameObject();
        tileList.tag = "destroy";

        for (var col = 0; col < this.layer.Height; col++) {
            for (var row = 0; row < this.layer.Width; row++) {

                int tileid = layer.Get(row, col);
                // This range includes 999, which SetDebugTile leaves out of the white range.
                if (tileid > 100 && tileid <= 999) {
                    // 100 ~ 999はイベント入り口になる。 1000以上は画像なし。
                    var tile = CreateEntranceTile(row, col);
                    tile.transform.SetParent(tileList.transform);
                }
            }
        }
    }

    public GameObject CreateEntranceTile(int ix, int iy)
    {
        GameObject tile;

        float x = ClcCoordinateX(ix, iy);
        float y = ClcCoordinateY(ix, iy);

        Vector3 pos = new Vector3(x, y, 1.0f);
        tile = Instantiate(entranceHex, pos, Quaternion.identity);

        return tile;
    }
    

    /// <summary>
    /// Reads the shared layer at the cell; x is passed as the column index and y as the row index,
    /// the same order LoadMapData uses.
    /// </summary>
    public int LayerGetOnMapManager(Point2 kPoint){
        return this.layer.Get(kPoint.x, kPoint.y);
    }

    public void LayerSetOnMapManager(Point2 kPoint, int tileId,float waitTime = 0f)
    {
        // A zero delay writes at once; otherwise the coroutine writes after the delay, and reads
        // made in between still see the old id.
        if(waitTime == 0f){
            this.layer.Set(kPoint.x, kPoint.y, tileId);
        }else{
            StartCoroutine(LayerSetOnMapManagerCoroutine(kPoint,tileId,waitTime));
        }
    }
    private IEnumerator LayerSetOnMapManagerCoroutine(Point2 kPoint, int tileId, float waitTime = 0f){
        yield return new WaitForSeconds(waitTime);
        this.layer.Set(kPoint.x, kPoint.y, tileId);
    }    

    /*
     * イベントの実行
     * */
    public void ExecuteLayerEvent(int tileId)
    {

        // Ids registered in objDic take precedence over the move ranges below. The key check uses
        // the undivided id, and the calls after it use the divided one, e.g. 10025 becomes 1002.
        if (this.objDic.ContainsKey(tileId))
        {
			// 敵がいる場合
			if (tileId > 10000){
				tileId /= 10;
			}
			this.objDic[tileId].PreEvent();
            SingletonMonoBehaviour<EventManager>.Instance.ExecuteNewEventNode(tileId);

            //イベント終了後の動作を設定する
            SingletonMonoBehaviour<EventManager>.Instance.SetExitEventCallback(() =>
            {
                // The lambda captures the id after any division and checks it again when the event
                // exits, since objDic is not guaranteed to still hold it then.
                if (this.objDic.ContainsKey(tileId)) {
                    objDic[tileId].CallbackEvent();
                }
            });
        }
        else if (tileId > 100 && tileId < 900)
        {
            //マップ移動のイベント定義
            SingletonMonoBehaviour<EventManager>.Instance.MapMove(tileId);
        }
        else if (tileId >= 900 && tileId < 1000)
        {
            //特別なマップ移動のイベント定義
            SingletonMonoBehaviour<EventManager>.Instance.MapMoveSpecial(tileId);
        }
        else
        {
            //なにもない
        }
    }

	/// <summary>
	/// Runs a fresh AStar search over the current layer on each call.
	/// </summary>
	public List<Point2> ObjMove(Point2 sPoint, Point2 gPoint, int selfId,int goalObjId, bool rivers)
	{
		AStar a = new AStar();
		return a.StartAStar(this.layer, sPoint, gPoint, selfId, goalObjId, rivers);
	}

    // DBから現在のマップ情報を反映させる
    public void LoadMapData()
    {
        // Each row is one object on the current map, joined with its name record. The (int) casts
        // require the columns to hold boxed ints; any other type throws InvalidCastException.
        SqliteDatabase sqlDB = new SqliteDatabase(ConstUtil.Game.DB_NAME,false);
        string sql = string.Format(
			"SELECT * FROM CurrentMapObj a LEFT OUTER JOIN ObjName b ON a.objNameId = b.objNameId WHERE mapId == {0};",
			DataManager.LoadData.LastMapId
		);
        DataTable dataTable = sqlDB.ExecuteQuery(sql);

		foreach(DataRow dtr in dataTable.Rows){
            

			int objId = (int)dtr["objId"];
			int posX = (int)dtr["posX"];
			int posY = (int)dtr["posY"];

            // 人員
            if ((int)dtr["objType"] == 0){
                // Type 0 writes its objId into the layer, spawns a prefab 1.3 units above the tile
                // with CalcZ depth, and passes its AI and move columns. Type 1 does the same but
                // passes false and -1 for those columns.
                layer.Set(posX, posY, objId);

                float setPosX = this.ClcCoordinateX(posX, posY);
                float setPosY = this.ClcCoordinateY(posX, posY) + 1.3f;
                Vector3 pos = new Vector3(setPosX, setPosY, Point2.CalcZ(posX, posY));

                GameObject tar = Resources.Load ("Prefabs/" + dtr["fileName"]) as GameObject;
				GameObject ene = Instantiate(tar,pos,Quaternion.identity);
				ene.GetComponent<MapObject>().InitializeObj
					(objId, new Point2(posX,posY), true,(string)dtr["chrName"],(int)dtr["objType"], (int)dtr["objNameId"],(int)dtr["delSection"], (int)dtr["rotate"],
					 (int)dtr["aiType"],(int)dtr["moveX"],(int)dtr["moveY"]);
				// Dictionary.Add throws if two rows share an objId.
				objDic.Add(objId, ene.GetComponent<MapObject>());

                
			//民家・商店
			}else if((int)dtr["objType"] == 1){
				layer.Set(posX, posY, objId);

                float setPosX = this.ClcCoordinateX(posX, posY);
                float setPosY = this.ClcCoordinateY(posX, posY) + 1.3f;
				Vector3 pos= new Vector3(setPosX,setPosY,Point2.CalcZ(posX, posY));
					
                GameObject tar = Resources.Load ("Prefabs/" + dtr["fileName"]) as GameObject;
				GameObject ene = Instantiate(tar,pos,Quaternion.identity);
				ene.GetComponent<MapObject>().InitializeObj
					(objId, new Point2(posX,posY), false,(string)dtr["chrName"],(int)dtr["objType"], (int)dtr["objNameId"],(int)dtr["delSection"], (int)dtr["rotate"], -1, -1, -1);
				objDic.Add(objId, ene.GetComponent<MapObject>());

			// 壁
			} else if((int)dtr["objType"] == 2){
				// Walls only mark the cell with 1, the same id SetDebugTile draws black; no object
				// is spawned or registered.
				layer.Set(posX, posY, 1);
            // ベッド
            } else if ((int)dtr["objType"] == 3)
            {
                // Beds load from a separate resource folder, spawn at the origin, and are
                // registered without writing to the layer.
                GameObject tar = Resources.Load("Pregabs_bed/" + dtr["fileName"]) as GameObject;
                GameObject ene = Instantiate(tar, new Vector3(0,0,0), Quaternion.identity);
                ene.GetComponent<MapObject>().InitializeObj
                    (objId, new Point2(posX, posY), false, (string)dtr["chrName"], (int)dtr["objType"], (int)dtr["objNameId"], (int)dtr["delSection"], (int)dtr["rotate"], -1, -1, -1);
                objDic.Add(objId, ene.GetComponent<MapObject>());
            }
        }
    }

    // ヘックスタイルの座標の計算する
    public float ClcCoordinateX(int posX,int posY){
        // Isometric projection: x = (posX - posY) * 1.72 and y = -(posX + posY), so (2,1) maps to
        // (1.72, -3).
        return -posY * 1.72f + posX * 1.72f;
    }

	public float ClcCoordinateY(int posX, int posY)
	{
        return - posY  * 1.0f - posX * 1.0f;
    }
}
