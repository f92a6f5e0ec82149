/*
 * Keeps a grid object and the map layer in step. While the object stands on a cell, the layer
 * holds its objId there, and groundTile remembers the value it covered so leaving can put it back.
 * A walk runs cell by cell: MoveOnEvent gets a path from MapManager, and NextStep rechecks each
 * cell with AStar.CanEnter, moves the layer entry and starts an iTween. The tween's completion
 * calls OnMoveStepComplete for the next step, until EndMove reports the result once. StopMove
 * cancels a walk without any callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// マップ上のキャラクター・物。プレイヤーも持つ。
/// グリッド上の位置(currentGridPosition)とマップのレイヤー(MapManager.layer)上の自分のIDを管理する。
/// </summary>
public class MapObject : MonoBehaviour
{
	public int objId;
	public int objType;
	public int objNameId;
	public int delSection;
	// 向き(グリッド上) 0:+y 1:+x 2:-y 3:-x。Animatorのint "rotate"にも入れる
	public int rotate;
	public bool hasEvent;			// DBにはrotate+4で保存される
	public Point2 currentGridPosition;
	public float moveSpeed = 0.1f;	// 1マスにかかる秒数
	public enum eMove { allowMove, denyMove }
	public eMove canMove = eMove.allowMove;
	public bool denyRotate;			// 歩行中に進む方向を向かない
	public Animator PlayerAnim;
	public bool isChr;

	// 移動中の情報
	private Action<bool> moveCallBack;
	private List<Point2> movePath;
	private int moveIndex;
	private Point2 moveGoal;
	private int moveGoalObjId;
	private bool moveRivers;
	private bool isMoving;
	private int groundTile;			// 今いるマスの元の値(川・入口などの上ならその値、それ以外0)

	/// <summary>
	/// A value of -1 means no facing is saved. PreEvent stores the facing and CallbackEvent
	/// restores it and clears it again.
	/// </summary>
	private int rotateBeforeEvent = -1;
	/// <summary>
	/// Counts overlapping BalloonAnimation calls, so an earlier call finishing does not hide a
	/// balloon that a later call still shows.
	/// </summary>
	private int balloonCount;

	public bool IsMoving { get { return isMoving; } }

	void Awake () {
		SetAnimator();
	}

	public void InitializeObj(int objId, Point2 pos, bool isChr, string chrName, int objType, int objNameId, int delSection, int rotate, int aiType = -1, int moveX = -1, int moveY = -1)
	{
		this.objId = objId;
		this.currentGridPosition = pos;
		this.isChr = isChr;
		this.objType = objType;
		this.objNameId = objNameId;
		this.delSection = delSection;

		// 4以上ならイベントあり
		this.hasEvent = false;
		// For example, rotate 6 gives hasEvent true and facing 2 (-y).
		if (rotate >= 4) {
			this.hasEvent = true;
			rotate -= 4;
		}

		SetAnimator();
		RotationObj2(rotate);

		// groundTile starts at 0, so the first time this object leaves its cell, 0 is written back
		// there.
		groundTile = 0;
		if (isChr) {
			MapManager.Instance.LayerSetOnMapManager(pos, objId);
		}
	}

	// グリッド座標へ瞬間移動
	public void PositionReset(int x, int y)
	{
		StopMove();

		// レイヤーに自分が載っていれば一緒に移す
		MapManager mm = MapManager.Instance;
		Point2 old = currentGridPosition;
		// The layer entry moves only if the old cell really holds this objId; objId 0 is skipped
		// because 0 means floor. The new cell is claimed only when it is floor, so teleporting
		// onto an occupant leaves the layer showing that occupant.
		if (objId != 0 && mm != null && mm.layer != null && mm.layer.Get(old.x, old.y) == objId) {
			mm.layer.Set(old.x, old.y, groundTile);
			groundTile = 0;
			if (mm.layer.Get(x, y) == 0) {
				mm.layer.Set(x, y, objId);
			}
		}

		currentGridPosition = new Point2(x, y);
		transform.position = GridToWorld(currentGridPosition);
	}

	public void RotationObj2(int dir)
	{
		// The double modulo wraps any integer into 0–3: -1 becomes 3 and 5 becomes 1.
		rotate = ((dir % 4) + 4) % 4;
		if (PlayerAnim != null) {
			PlayerAnim.SetInteger("rotate", rotate);
		}
	}

	// 相対回転 90:右(+1) -90:左(-1) 180:+2 270:+3
	public void RelatedRotationObj(int degrees)
	{
		// Integer division truncates, so 135 degrees turns by +1 and -45 turns by 0.
		RotationObj2(rotate + degrees / 90);
	}

	public Point2 RelativePoint(int dx, int dy)
	{
		return new Point2(currentGridPosition.x + dx, currentGridPosition.y + dy);
	}

	// 指定のマスの方を向く
	public void FaceTo(Point2 target)
	{
		int dx = target.x - currentGridPosition.x;
		int dy = target.y - currentGridPosition.y;
		if (dx == 0 && dy == 0) {
			return;
		}
		// The larger axis wins, and a tie faces along y. For example, dx = 2 and dy = -2 gives
		// facing 2.
		if (Math.Abs(dx) > Math.Abs(dy)) {
			RotationObj2(dx > 0 ? 1 : 3);
		} else {
			RotationObj2(dy > 0 ? 0 : 2);
		}
	}

	/// <summary>
	/// goalまで歩く。着いたらdone(true)、道が無い・途中で塞がれたらdone(false)
	/// </summary>
	public void MoveOnEvent(Point2 goal, Action<bool> done, bool rivers)
	{
		// 前の移動は打ち切り
		StopMove();

		MapManager mm = MapManager.Instance;
		// Records what occupies the goal now, so the path may end on it; NextStep rechecks against
		// the same id.
		int goalObjId = mm.LayerGetOnMapManager(goal);
		List<Point2> path = mm.ObjMove(currentGridPosition, goal, objId, goalObjId, rivers);
		// An empty path ends the request at once with done(false) and starts no animation.
		if (path.Count == 0) {
			if (done != null) {
				done(false);
			}
			return;
		}

		moveCallBack = done;
		movePath = path;
		moveIndex = 0;
		moveGoal = goal;
		moveGoalObjId = goalObjId;
		moveRivers = rivers;
		isMoving = true;
		SetMoveAnim(true);
		NextStep();
	}

	// "x:y:1マスの秒数[:川]" を順に実行する
	public IEnumerator MoveOnEvent2(List<string> steps)
	{
		foreach (string step in steps) {
			if (this == null) {
				yield break;
			}
			// For example, "3:5:0.2" walks to (3,5) at 0.2 s per cell. Any fourth field, as in
			// "3:5:0.2:r", allows rivers. Entries with fewer than three fields are skipped, and
			// int.Parse throws on non-numeric coordinates.
			string[] val = step.Trim().Split(':');
			if (val.Length < 3) {
				continue;
			}
			Point2 goal = new Point2(int.Parse(val[0]), int.Parse(val[1]));
			// Invariant culture makes '.' the decimal point on every device. The new moveSpeed
			// stays in effect after the coroutine ends.
			moveSpeed = float.Parse(val[2], CultureInfo.InvariantCulture);
			bool rivers = val.Length >= 4;

			bool finished = false;
			// Success or failure is ignored; either way the coroutine goes on to the next entry.
			MoveOnEvent(goal, (bool ok) => { finished = true; }, rivers);
			// Waiting also stops if the walk was cancelled without a callback (isMoving false) or
			// the object was destroyed.
			while (!finished && isMoving && this != null) {
				yield return null;
			}
		}
	}

	/// <summary>
	/// Detaches the pending callback, so EndMove reports to no one; the walk itself continues.
	/// </summary>
	public void InsertmoveCallBackToNull()
	{
		moveCallBack = null;
	}

	// 1マス進む
	private void NextStep()
	{
		if (movePath == null || moveIndex >= movePath.Count) {
			EndMove(true);
			return;
		}

		MapManager mm = MapManager.Instance;
		Point2 next = movePath[moveIndex];
		// The cell is rechecked because another object may have moved in since the path was made.
		// A blocked cell ends the walk with false, and the object stays on its current cell.
		if (!AStar.CanEnter(mm.layer, next, moveGoal, objId, moveGoalObjId, moveRivers)) {
			EndMove(false);
			return;
		}

		Point2 old = currentGridPosition;
		if (!denyRotate) {
			FaceTo(next);
		}

		int nextTile = mm.layer.Get(next.x, next.y);
		// The old cell is restored only if it still holds this id, so a value written there by
		// someone else is left alone.
		if (mm.layer.Get(old.x, old.y) == objId) {
			mm.layer.Set(old.x, old.y, groundTile);
		}
		// Example: stepping onto a river cell with value 5 keeps 5, and leaving writes 5 back.
		// Object ids of 1000 and up are not kept.
		groundTile = (nextTile > 0 && nextTile < 1000) ? nextTile : 0;	// 川や入口の上を通っても消さない
		// The layer and currentGridPosition change before the tween starts, so other movers see
		// the cell as taken for the whole step.
		mm.LayerSetOnMapManager(next, objId);
		currentGridPosition = next;
		moveIndex++;

		// iTween finds OnMoveStepComplete by its name on this gameObject, so renaming that method
		// breaks the chain of steps.
		iTween.MoveTo(gameObject, iTween.Hash(
			"position", GridToWorld(next),
			"time", moveSpeed,
			"easetype", "linear",
			"oncomplete", "OnMoveStepComplete",
			"oncompletetarget", gameObject));
	}

	// iTweenから呼ばれる
	private void OnMoveStepComplete()
	{
		// Ignores a completion that arrives after StopMove or EndMove has already ended the walk.
		if (!isMoving) {
			return;
		}
		NextStep();
	}

	private void EndMove(bool arrived)
	{
		isMoving = false;
		movePath = null;
		SetMoveAnim(false);

		// The callback is cleared before it runs. A callback that starts a new walk then keeps the
		// callback it installs, rather than having it wiped afterwards.
		Action<bool> callback = moveCallBack;
		moveCallBack = null;
		if (callback != null) {
			callback(arrived);
		}
	}

	// 移動中なら止めて今のマスに置く(コールバックは呼ばない)
	private void StopMove()
	{
		if (!isMoving) {
			return;
		}
		iTween.Stop(gameObject);
		isMoving = false;
		movePath = null;
		moveCallBack = null;
		SetMoveAnim(false);
		// Snaps to the cell the layer already records, since NextStep updated both before the
		// tween began.
		transform.position = GridToWorld(currentGridPosition);
	}

	private Vector3 GridToWorld(Point2 p)
	{
		MapManager mm = MapManager.Instance;
		// The world position is raised 1.3 units in y above MapManager's coordinate for the cell.
		return new Vector3(mm.ClcCoordinateX(p.x, p.y), mm.ClcCoordinateY(p.x, p.y) + 1.3f, Point2.CalcZ(p.x, p.y));
	}

	private void SetMoveAnim(bool move)
	{
		if (PlayerAnim != null) {
			PlayerAnim.SetBool("beMove", move);
		}
	}

	// 吹き出し(子の"Balloon")を出す
	public IEnumerator BalloonAnimation(int no, float seconds)
	{
		Transform balloon = transform.Find("Balloon");
		if (balloon != null) {
			balloonCount++;
			balloon.gameObject.SetActive(true);
			Animator anim = balloon.GetComponent<Animator>();
			if (anim != null) {
				anim.SetInteger("balloon", no);
			}
		}
		yield return new WaitForSeconds(seconds);
		// A destroyed MonoBehaviour compares equal to null, so a balloon whose object was
		// destroyed during the wait is left untouched.
		if (balloon != null && this != null) {
			balloonCount--;
			if (balloonCount <= 0) {
				balloonCount = 0;
				balloon.gameObject.SetActive(false);
			}
		}
	}

	public void motionAnimation(int no)
	{
		if (PlayerAnim != null) {
			PlayerAnim.SetInteger("motion", no);
			PlayerAnim.SetTrigger("motion");
		}
	}

	// 話しかけられた時：プレイヤーの方を向く
	public void PreEvent()
	{
		// Only characters with an event registered under their objId turn toward the player.
		if (!isChr || !EventManager.Instance.eventDic.ContainsKey(objId)) {
			return;
		}
		rotateBeforeEvent = rotate;
		Player player = Player.Instance;
		// The comparison with this stops the player's own object from trying to face itself.
		if (player != null && player.mapObject != null && player.mapObject != this) {
			FaceTo(player.mapObject.currentGridPosition);
		}
	}

	// イベント終了時：元の向きに戻る
	public void CallbackEvent()
	{
		if (rotateBeforeEvent >= 0) {
			RotationObj2(rotateBeforeEvent);
			rotateBeforeEvent = -1;
		}
	}

	// 自分のAnimator("Balloon"のものは除く)
	private void SetAnimator()
	{
		// An Animator set in the inspector is kept. Otherwise this object's own Animator is used,
		// then the first one under a child other than "Balloon".
		if (PlayerAnim != null) {
			return;
		}
		PlayerAnim = GetComponent<Animator>();
		if (PlayerAnim != null) {
			return;
		}
		foreach (Transform child in transform) {
			if (child.name == "Balloon") {
				continue;
			}
			Animator anim = child.GetComponentInChildren<Animator>();
			if (anim != null) {
				PlayerAnim = anim;
				return;
			}
		}
	}
}
