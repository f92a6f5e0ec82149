/*
 * Turns a touch offset into walking for the player. A floor cell is walked to directly. An object,
 * an id from 101 to 999, or an id above 1000 makes the player walk to the cell just before it,
 * face it and run that tile's layer event through MapManager. Shape and position are also copied
 * into DataManager.LoadData.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// プレイヤー(objId 1000)。同じGameObjectのMapObjectで歩く。
/// </summary>
public class Player : SingletonMonoBehaviour<Player>
{
	public MapObject mapObject;

	public enum eJoyStickMove { Normal, Down }
	public eJoyStickMove eJoyStickMoveState = eJoyStickMove.Normal;

	void Awake () {
		if (mapObject == null) {
			mapObject = GetComponent<MapObject>();
		}
	}

	/// <summary>
	/// タッチした方向(今の位置からの差分)へ歩く。
	/// 床ならそこまで、オブジェクト・入口・エレベーターなら隣まで歩いてそちらを向き、イベントを実行する。
	/// </summary>
	public void PlayerMove(Point2 delta)
	{
		// Input is ignored during an event, while movement is denied, while already walking, or
		// for a zero offset.
		if (EventManager.Instance.state == EventManager.eStatus.Event) {
			return;
		}
		if (mapObject.canMove == MapObject.eMove.denyMove || mapObject.IsMoving) {
			return;
		}
		if (delta.x == 0 && delta.y == 0) {
			return;
		}

		MapManager mm = MapManager.Instance;
		Point2 current = mapObject.currentGridPosition;
		Point2 target = new Point2(current.x + delta.x, current.y + delta.y);
		int tileId = mm.LayerGetOnMapManager(target);

		// 床
		if (tileId == 0) {
			mapObject.MoveOnEvent(target, null, false);
			return;
		}

		// オブジェクト・入口・エレベーター以外(壁・川)は何もしない
		bool hasEvent = mm.objDic.ContainsKey(tileId)
					 || (tileId > 100 && tileId < 1000)
					 || tileId > 1000;
		if (!hasEvent) {
			return;
		}

		// The path may end on the target's own id. One entry means the target is adjacent, so no
		// walk is needed.
		List<Point2> path = mm.ObjMove(current, target, mapObject.objId, tileId, false);
		if (path.Count == 0) {
			return;
		}
		if (path.Count == 1) {
			// 隣
			ExecuteTarget(target, tileId);
			return;
		}

		// 手前まで歩いてから実行
		mapObject.MoveOnEvent(path[path.Count - 2], (bool arrived) => {
			if (arrived) {
				ExecuteTarget(target, tileId);
			}
		}, false);
	}

	private void ExecuteTarget(Point2 target, int tileId)
	{
		// Checked again because an event may have started during the walk.
		if (EventManager.Instance.state == EventManager.eStatus.Event) {
			return;
		}
		// 歩いている間に相手が動いた
		if (MapManager.Instance.LayerGetOnMapManager(target) != tileId) {
			return;
		}
		mapObject.FaceTo(target);
		MapManager.Instance.ExecuteLayerEvent(tileId);
	}

	// 見た目の切り替え
	public void ChangeImage(int shape)
	{
		// These setters only change LoadData in memory; DataManager.SaveCurrentData must be called
		// to persist them.
		DataManager.LoadData.LastShape = shape;
		if (mapObject.PlayerAnim != null) {
			mapObject.PlayerAnim.SetInteger("shape", shape);
		}
	}

	public void UpdatePlayerPosition()
	{
		DataManager.LoadData.LastGridPositionX = mapObject.currentGridPosition.x;
		DataManager.LoadData.LastGridPositionY = mapObject.currentGridPosition.y;
		DataManager.LoadData.LastRotate = mapObject.rotate;
	}
}
