/*
 * Plays scripted scenes as chains of EventNode closures. CreateEventNodeClass allocates an array
 * per tile id. The Add*Event methods parse colon- or slash-separated command strings and store one
 * step at eventDic[tileId][eventOrder]. ExecuteNewEventNode starts a chain at slot 0. Every step
 * raises runEventCount, and most then call AdditionalRunEventNode, either when their work ends or
 * before it starts; that call runs the slot at runEventCount or, past the end,
 * DoExitEventCallback. Waiting steps resume through coroutines, Invoke or iTween completion
 * messages, so a chain spans many frames while driving the MapManager, Player, DBManager,
 * SoundManager and DataManager singletons.
 */
using GoogleMobileAds.Api;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Text.RegularExpressions;
using UnityStandardAssets.ImageEffects;
using UnityEngine.Analytics;

public class EventManager : SingletonMonoBehaviour<EventManager>
{
    /// <summary>
    /// Receives the full-screen cover triggers (fades, slides, MapMove and MapMove2) used by
    /// SceneEffectEvent, MapMoveAndSceneEffectEvent and MapMoveCoroutine. Its parent also hosts the
    /// credit panel, whose draw order is set from this object's sibling index.
    /// </summary>
    [SerializeField]
    public Animator stagingObj;
    /// <summary>
    /// Needs a child named fragranceImage, which SceneEffect2Event switches on and off around its
    /// fragrance, half_black, burning and flashing animator states; cloned WallImage pictures are
    /// parented under it.
    /// </summary>
    [SerializeField]
    public Animator effectObj;
    [SerializeField]
    public Animator flashTextObj;
    [SerializeField]
    public Animator timeleapEffectObj;
    /// <summary>
    /// Overlay that effects 11 and 27 show as a black image at 0.392 alpha, and effect 12 hides
    /// again.
    /// </summary>
    [SerializeField]
    public Image effectObjImage;
    [SerializeField]
    public GameObject kyomeiEffectObj;
    /// <summary>
    /// Both timings are serialized, but SceneEffectEvent and MapMoveAndSceneEffectEvent overwrite
    /// them with 1.5 and 2.5 seconds every time they start, so inspector values never reach those
    /// waits.
    /// </summary>
    [SerializeField]
    public float animatePanelMoveTime;
    [SerializeField]
    public float animatePanelWaitTime;
    /// <summary>
    /// Activated together with SolidPlayerScreen for the solid-colour effects of SceneEffect2Event
    /// and deactivated when they end; the camera steps can also snap it to the main camera's
    /// destination.
    /// </summary>
    [SerializeField]
    public Camera subCamera;
    /// <summary>
    /// Its Animator bools Black and White drive effects 3 to 6, while effects 15 to 18 switch the
    /// Animator off and colour its SpriteRenderer directly.
    /// </summary>
    [SerializeField]
    public Animator SolidPlayerScreen;//黒い塗り絵
    /// <summary>
    /// Cloned by SceneEffect2Event: index 0 for effect 19, 1 for 28, 2 for 29 and 3 for 30, so the
    /// array needs at least four entries.
    /// </summary>
    [SerializeField]
    public Image[] WallImage;
    [SerializeField]
    public Animator titleCallAnim;
    [SerializeField]
    public Text titlecallChapter;
    [SerializeField]
    public Text titlecallSubTitle;
    [SerializeField]
    public Text titlecallEnd;
    [SerializeField]
    public Image titleCallOverlay;
    /// <summary>
    /// Banner for title call 4; it needs a Text in its children and a child named LineImage whose
    /// width is fitted to the text.
    /// </summary>
    [SerializeField]
    public GameObject startChapter;
    [SerializeField]
    public GameObject CreditPanelPref;
    [SerializeField]
    public GameObject LogoImage;
    /// <summary>
    /// Mini logo shown by title call 0, whose top anchor is set from the screen ratio before it
    /// appears.
    /// </summary>
    [SerializeField]
    public Animator LogoImage_mini;
    /// <summary>
    /// Animator whose GameObject also carries the Text that AddViewDateTextEvent fills before
    /// setting the DateText bool.
    /// </summary>
    [SerializeField]
    public Animator dateText;
    /// <summary>
    /// Key of the chain AdditionalRunEventNode reads, so it has to stay registered in eventDic
    /// until that chain has exited.
    /// </summary>
    public int runTileId;//再生中のイベントId
    /// <summary>
    /// Works as the index of the next slot to run: slot 2 raises it to 3 as soon as it starts.
    /// </summary>
    public int runEventCount;//何番目のイベントを再生しているか
    public Dictionary<int /*tileId*/, EventNode[] /*CommandOrder*/> eventDic = new Dictionary<int, EventNode[]>();//TileIdに対応したイベント格納
    public enum eStatus { Idle, Event }
    /// <summary>
    /// Set to Event by ExecuteNewEventNode and MapMove, and back to Idle by DoExitEventCallback and
    /// at the end of MapMoveCoroutine.
    /// </summary>
    public eStatus state = eStatus.Idle;
    public enum eTouchStatus { None, Idle }
    /// <summary>
    /// Inside this class only IdleForNextTouchEvent writes it, setting Idle after its delay;
    /// nothing here sets None again.
    /// </summary>
    public eTouchStatus touchState = eTouchStatus.None;
    /// <summary>
    /// True only during the 1.5-second opening fade of OnGameStartFadein; MapMoveCoroutine waits on
    /// it so its cover animation does not start over that fade.
    /// </summary>
    private bool LoadGameFadeTime;
    public enum eElevatorStatus { _1_4, _1_4_5, _1_4_B1, _1_4_6_BI, _1_4_5_6_BI }
    /// <summary>
    /// Mirror of DataManager.LoadData.LastElevatorState, kept in step by SetElevatorState for the
    /// values 0 to 4.
    /// </summary>
    public eElevatorStatus elevatorState;

    /// <summary>
    /// イベント終了時にDoExitEventCallbackを使って呼び出すアクションメソッドのデータ
    /// </summary>
    public event Action exitEventCallback;

    /// <summary>
    /// Drops every registered chain and any pending exit callback, and rewinds the play position;
    /// state, touchState and elevatorState keep their current values.
    /// </summary>
    public void InitializeEventManager()
    {
        eventDic = new Dictionary<int, EventNode[]>();
        runTileId = 0;
        runEventCount = 0;
        exitEventCallback = null;
    }

    /// <summary>
    /// 配列でマップ基準のイベントを保管するクラス
    /// </summary>
    /// <param name="TileId">イベントId</param>
    /// <param name="eventCount">データの数</param>
    public void CreateEventNodeClass(int tileId, int eventCount)
    {
        // Any array already stored under tileId is replaced, and the new one starts with
        // eventCount null slots. Every slot from 0 to eventCount-1 must be filled before the chain
        // runs, because AdditionalRunEventNode calls ExecuteEvent on each slot in turn.
        DeleteEventNodeClass(tileId);
        eventDic.Add(tileId, new EventNode[eventCount]);
    }

    /// <summary>
    /// An id that is not registered is ignored.
    /// </summary>
    public void DeleteEventNodeClass(int tileId)
    {
        if (eventDic.ContainsKey(tileId))
        { eventDic.Remove(tileId); }
    }

    /// <summary>
    /// テキストを表示するイベントを登録
    /// </summary>
    /// <param name="tileId">登録済のEventNodeを含むクラスのID</param>
    /// <param name="eventOrder">添え字</param>
    /// <param name="mainText">表示するテキスト</param>
    public void AddTalkEvent(int tileId, int eventOrder, string command, string mainText)
    {
        //command = タテ:立ち位置:台詞の種類:スキルタイプ(文字表示方法で追加):nullで終了
        //スキルタイプ:1=タバコを吸う:2=特殊な停止時間:3=X軸移動
        //台詞の種類:0=「」あり:1=「」なし
        //以下台詞毎追加
        //0=不必要なエフェクトを起動させない。1=起動させる

        string trimStr = mainText.Trim();
        // The dialogue is split on the two-character separator // into the pieces handed to
        // StartTalk, and the command is split on colons. Fields 1 and 5 are parsed now at
        // registration; fields 2 to 4 are parsed only when the step runs, so a malformed value
        // there fails at play time.
        string[] valBox = trimStr.Split(new string[] { "//" }, StringSplitOptions.None);
        trimStr = command.Trim();
        string[] commandBox = trimStr.Split(new string[] { ":" }, StringSplitOptions.None);
        string[] brackets = new string[2];
        // Field 1 chooses the quote marks: 0 wraps the line in a matching pair, 1 and 2 use none,
        // and any other number adds only an opening mark. For example, a field 1 of 3 in English
        // yields an opening straight double quote and an empty closing string.
        int bracketType = int.Parse(commandBox[1]);
        if (bracketType == 0)
        {        //「」あり。
            brackets[0] = "「";
            brackets[1] = "」";
            // Only JP, CH and RU keep the corner brackets; every other language setting falls back
            // to straight double quotes.
            if (DataManager.LoadDataOnDLC.Language != "JP" && DataManager.LoadDataOnDLC.Language != "CH" && DataManager.LoadDataOnDLC.Language != "RU")
            {
                brackets[0] = "\"";
                brackets[1] = "\"";
            }
        }
        else if (bracketType == 1)
        {   //「」なし。
            brackets[0] = string.Empty;
            brackets[1] = string.Empty;
        }
        else if (bracketType == 2)
        {
            brackets[0] = string.Empty;
            brackets[1] = string.Empty;
        }
        else
        {
            brackets[0] = "「";
            if (DataManager.LoadDataOnDLC.Language != "JP" && DataManager.LoadDataOnDLC.Language != "CH" && DataManager.LoadDataOnDLC.Language != "RU")
            {
                brackets[0] = "\"";
            }
            brackets[1] = string.Empty;
        }

        bool notRemove = int.Parse(commandBox[5]) == 0 ? false : true;//デフォルトでセリフを消し、このフラグが1なら消さない
        // A command with exactly six fields gives true; a seventh field of any value turns it
        // false.
        bool callSEonNextTocuh = commandBox.Length >= 7 ? false : true;//クリック時に鳴らすSEを鳴らすかどうか。

        // Unlike most steps, this closure does not call AdditionalRunEventNode, so the chain moves
        // on only when that method is called from elsewhere.
        EventNode talkEvent = new EventNode(() =>
        {
            runEventCount++;
            SingletonMonoBehaviour<TalkManager>.Instance.StartTalk(valBox, commandBox[0], brackets[0], brackets[1], int.Parse(commandBox[2]), int.Parse(commandBox[3]), float.Parse(commandBox[4]), notRemove, callSEonNextTocuh);//文章表示
        });
        // eventOrder must lie inside the array that CreateEventNodeClass made for tileId;
        // registering the same index again replaces the earlier step.
        eventDic[tileId][eventOrder] = talkEvent;
    }
    


    /// <summary>
    /// セクション進行イベントを追加
    /// </summary>
    /// <param name="TileId">イベント番号</param>
    /// <param name="eventOrder">配列の添え字</param>
    /// <param name="mainText">進行するセクションのエピソード番号</param>
    /// <param name="SPmode">falseなら広告表示確認 / trueなら現在マップのイベントを実行</param>
    public void AddProceedEvent(int tileId, int eventOrder, int mainText, bool SPmode)
    {
        // Closes the chain by itself: it saves the new section, switches and refreshes the DB
        // event tables and calls DoExitEventCallback directly, so this step never advances to
        // later slots.
        EventNode proceedEvent = new EventNode(() =>
        {
            runEventCount++;
            ProceedSection(mainText, tileId);
            SingletonMonoBehaviour<DBManager>.Instance.UpdateDBEvent();
            DoExitEventCallback();

            // With SPmode false the skip-ads dialog is shown once, consuming the ViewSkipAds flag.
            // With SPmode true the current map's chain, keyed by the negated LastMapId, starts
            // right after the exit callback has set state back to Idle.
            if (!SPmode && CurrentState.ViewSkipAds)
            {
                CurrentState.ViewSkipAds = false;
                StartCoroutine(ViewSkipAdsCoroutine());
            }
            else if (SPmode)
            {
                ExecuteNewEventNode(-DataManager.LoadData.LastMapId);
            }
        });
        eventDic[tileId][eventOrder] = proceedEvent;
    }

    /// <summary>
    /// キャラクター移動情報を追加
    /// </summary>
    /// <param name="TileId">イベント番号</param>
    /// <param name="eventOrder">配列の添え字</param>
    /// <param name="mainText">駒の種類:移動先X座標:移動先Y座標:移動にかかる時間:川を通過判定</param>
    /// <param name="SPmode">0なら動作終了を待つ/1なら動作終了を待たない/2なら常時回転フラグを投げる(終了でフラグを消す)/3は1と2の合体</param>
    public void AddMoveEvent(int tileId, int eventOrder, string mainText, int SPmode, bool relative = false)
    {
        //プレイヤーなら 1000
        string trimStr = mainText.Trim();
        // Fields are the mover id (1000 means the player), x, y and move speed; any fifth field
        // turns on river crossing. x and y are parsed now, while the id and speed are parsed when
        // the step runs.
        string[] valBox = trimStr.Split(new string[] { ":" }, StringSplitOptions.None);
        bool rivers = false;
        if (valBox.Length > 4)//5項目以上なら引かれます
        {
            rivers = true;
        }
        int posX = int.Parse(valBox[1]);
        int posY = int.Parse(valBox[2]);

        EventNode moveEvent = new EventNode(() =>
        {
            Point2 target = new Point2();
            // Relative mode treats x and y as an offset from the mover, resolved through
            // RelativePoint. For an id that is neither 1000 nor in objDic, target stays a default
            // Point2, but the missing-object check further down returns before any move.
            if (!relative)//絶対移動
                target = new Point2(posX, posY);
            else
            {
                if (int.Parse(valBox[0]) == 1000)
                {
                    target = SingletonMonoBehaviour<Player>.Instance.mapObject.RelativePoint(posX, posY);
                }
                else if (SingletonMonoBehaviour<MapManager>.Instance.objDic.ContainsKey(int.Parse(valBox[0])))
                {
                    target = SingletonMonoBehaviour<MapManager>.Instance.objDic[int.Parse(valBox[0])].RelativePoint(posX, posY);
                }
            }
            runEventCount++;
            // Default callback for SPmode 0 and 2. When the mover reports back, it drops its move
            // callback and lifts the rotation lock set for mode 2. It then advances at once if the
            // move succeeded, or after 1.5 seconds through Invoke if it did not.
            Action<bool> callback = (bool canMove) =>
            {
                if (int.Parse(valBox[0]) == 1000)
                {
                    if (SPmode == 2)
                    {
                        SingletonMonoBehaviour<Player>.Instance.mapObject.denyRotate = false;
                    }
                    SingletonMonoBehaviour<Player>.Instance.mapObject.InsertmoveCallBackToNull();
                }
                else
                {
                    if (SPmode == 2)
                    {
                        SingletonMonoBehaviour<MapManager>.Instance.objDic[int.Parse(valBox[0])].denyRotate = false;
                    }
                    SingletonMonoBehaviour<MapManager>.Instance.objDic[int.Parse(valBox[0])].InsertmoveCallBackToNull();
                }

                if (canMove)
                {
                    AdditionalRunEventNode();
                }
                else
                {
                    // Invoke looks the method up by its string name, so AdditionalRunEventNode has
                    // to keep that name on this component.
                    Invoke("AdditionalRunEventNode", 1.5f);
                }
            };
            // Modes 1 and 3 advance before the move even starts: AdditionalRunEventNode runs the
            // next slot synchronously here, and only afterwards does the code below call
            // MoveOnEvent. Mode 1 keeps a cleanup callback only for the player, and other movers
            // get null. Mode 3 always clears the rotation lock and the move callback when the move
            // ends.
            if (SPmode == 1 || SPmode == 3)
            {//移動する処理を待たずイベント終了
                callback = null;
                if (SPmode == 1 && int.Parse(valBox[0]) == 1000)
                    callback = (bool canMove) =>
                    {
                        SingletonMonoBehaviour<Player>.Instance.mapObject.InsertmoveCallBackToNull();
                    };
                else if (SPmode == 3)
                    callback = (bool canMove) =>
                    {
                        if (int.Parse(valBox[0]) == 1000)
                        {
                            SingletonMonoBehaviour<Player>.Instance.mapObject.denyRotate = false;
                            SingletonMonoBehaviour<Player>.Instance.mapObject.InsertmoveCallBackToNull();
                        }
                        else
                        {
                            SingletonMonoBehaviour<MapManager>.Instance.objDic[int.Parse(valBox[0])].denyRotate = false;
                            SingletonMonoBehaviour<MapManager>.Instance.objDic[int.Parse(valBox[0])].InsertmoveCallBackToNull();
                        }
                    };
                AdditionalRunEventNode();
            }
            if (int.Parse(valBox[0]) == 1000)
            {
                // The speed set here outlasts the event for map objects; only the player's speed
                // is restored to PlayerWalkSpeed by DoExitEventCallback.
                SingletonMonoBehaviour<Player>.Instance.mapObject.moveSpeed = float.Parse(valBox[3]);
                SingletonMonoBehaviour<Player>.Instance.mapObject.canMove = MapObject.eMove.allowMove;
                if (SPmode == 2 || SPmode == 3)
                { SingletonMonoBehaviour<Player>.Instance.mapObject.denyRotate = true; }
                SingletonMonoBehaviour<Player>.Instance.mapObject.MoveOnEvent(target, callback, rivers);
            }
            else
            {
                // For a missing object, only the waiting modes 0 and 2 advance here, because modes
                // 1 and 3 already advanced above and a second advance would skip a slot.
                if (!SingletonMonoBehaviour<MapManager>.Instance.objDic.ContainsKey(int.Parse(valBox[0]))) { if (SPmode == 0 || SPmode == 2) { AdditionalRunEventNode(); } return; }
                SingletonMonoBehaviour<MapManager>.Instance.objDic[int.Parse(valBox[0])].moveSpeed = float.Parse(valBox[3]);
                SingletonMonoBehaviour<MapManager>.Instance.objDic[int.Parse(valBox[0])].canMove = MapObject.eMove.allowMove;
                if (SPmode == 2 || SPmode == 3)
                { SingletonMonoBehaviour<MapManager>.Instance.objDic[int.Parse(valBox[0])].denyRotate = true; }
                SingletonMonoBehaviour<MapManager>.Instance.objDic[int.Parse(valBox[0])].MoveOnEvent(target, callback, rivers);
            }
        });
        eventDic[tileId][eventOrder] = moveEvent;
    }

    public void AddSceneEffectEvent(int tileId, int eventOrder, string mainText)
    {
        //エフェクトの種類
        string trimStr = mainText.Trim();
        // One field plays effect n and advances when it ends. A second field is passed as SPmode,
        // where 1 advances before the effect starts.
        string[] valBox = trimStr.Split(new string[] { ":" }, StringSplitOptions.None);
        EventNode sceneEffect = new EventNode(() =>
        {
            runEventCount++;
            if (valBox.Length == 1)
            {
                StartCoroutine(SceneEffectEvent(int.Parse(valBox[0])));
            }
            else
            {
                StartCoroutine(SceneEffectEvent(int.Parse(valBox[0]), int.Parse(valBox[1])));
            }
        });
        eventDic[tileId][eventOrder] = sceneEffect;
    }

    public void AddMapMoveAndSceneEffectEvent(int tileId, int eventOrder, string mainText)
    {
        string trimStr = mainText.Trim();
        string[] valBox = trimStr.Split(new string[] { ":" }, StringSplitOptions.None);
        EventNode mmase = new EventNode(() =>
        {
            runEventCount++;
            // Needs six fields: transition kind, map id, x, y, rotation and section, where -1
            // means no rotation or no section change. The coroutine closes this chain itself and
            // starts the new map's chain.
            StartCoroutine(MapMoveAndSceneEffectEvent(tileId, int.Parse(valBox[0]), int.Parse(valBox[1]), int.Parse(valBox[2]), int.Parse(valBox[3]), int.Parse(valBox[4]), int.Parse(valBox[5])));
        });
        eventDic[tileId][eventOrder] = mmase;
    }

    /// <summary>
    /// プレイヤー画像変更情報
    /// </summary>
    /// <param name="tileId">イベント番号</param>
    /// <param name="eventOrder">配列の添え字</param>
    /// <param name="mainText">プレイヤーの画像に返るIDを切り替える</param>
    public void AddChangePlayerImageEvent(int tileId, int eventOrder, string mainText)
    {

        EventNode cpiEvent = new EventNode(() =>
        {
            runEventCount++;
            // mainText must be a plain integer image id; the chain advances as soon as the image
            // is switched.
            SingletonMonoBehaviour<Player>.Instance.ChangeImage(int.Parse(mainText));
            AdditionalRunEventNode();
        });
        eventDic[tileId][eventOrder] = cpiEvent;
    }
    /// <summary>
    /// カメラの行動(移動)
    /// </summary>
    /// <param name="tileId">イベント番号</param>
    /// <param name="eventOrder">配列の添え字</param>
    /// <param name="mainText">移動地点のx座標;移動地点のy座標:移動時間</param>
    public void AddMoveCameraEvent(int tileId, int eventOrder, string mainText)
    {
        //カメラの移動実行。
        string trimStr = mainText.Trim();
        string[] valBox = trimStr.Split(new string[] { ":" }, StringSplitOptions.None);
        // The screen position is computed now, at registration, from MapManager's current
        // coordinate mapping, not when the step runs.
        float convX = SingletonMonoBehaviour<MapManager>.Instance.ClcCoordinateX(int.Parse(valBox[0]), int.Parse(valBox[1]));
        float convY = SingletonMonoBehaviour<MapManager>.Instance.ClcCoordinateY(int.Parse(valBox[0]), int.Parse(valBox[1]));
        EventNode meC = new EventNode(() =>
        {
            runEventCount++;
            // iTween sends AdditionalRunEventNode to this GameObject by name when the tween ends,
            // so the chain waits for the whole move time; the camera's z is always -50.
            iTween.MoveTo(Camera.main.gameObject, iTween.Hash("position", new Vector3(convX, convY, -50f), "time", float.Parse(valBox[2]), "easeType", "linear", "oncomplete", "AdditionalRunEventNode", "oncompletetarget", this.gameObject));
            if (valBox.Length >= 4)
            {
                // Any fourth field also snaps the sub camera to the same point at once instead of
                // tweening it.
                subCamera.transform.position = new Vector3(convX, convY, -50f);
            }
        });
        eventDic[tileId][eventOrder] = meC;
    }
    /// <summary>
    /// カメラの行動(追従復帰)
    /// </summary>
    /// <param name="tileId">イベント番号</param>
    /// <param name="eventOrder">配列の添え字</param>
    /// <param name="mainText">移動時間</param>
    public void AddReturnCameraEvent(int tileId, int eventOrder, string mainText)
    {
        //カメラの移動実行。
        string trimStr = mainText.Trim();
        string[] valBox = trimStr.Split(new string[] { ":" }, StringSplitOptions.None);
        EventNode rtcameraEvent = new EventNode(() =>
        {
            runEventCount++;
            // The camera is parented to the player before the tween because the tween runs in
            // local space, so (0, -1.4, -50) is an offset from the player that the camera keeps
            // following afterwards.
            Camera.main.transform.parent = Player.Instance.transform;
            iTween.MoveTo(Camera.main.gameObject, iTween.Hash("position", new Vector3(0f, -1.4f, -50f), "time", float.Parse(valBox[0]), "easeType", "linear", "isLocal", true, "oncomplete", "AdditionalRunEventNode", "oncompletetarget", this.gameObject));
            if (valBox.Length >= 2)
            {
                // Any second field also puts the sub camera at that local offset immediately.
                subCamera.transform.localPosition = new Vector3(0f, -1.4f, -50f);
            }
        });
        eventDic[tileId][eventOrder] = rtcameraEvent;
    }

    public void AddLeaveCameraEvent(int tileId, int eventOrder)
    {
        EventNode e = new EventNode(() =>
        {
            runEventCount++;
            // Clearing the parent keeps the camera's world position, so it stops following the
            // player until an AddReturnCameraEvent step parents it again.
            Camera.main.transform.parent = null;
            AdditionalRunEventNode();
        });
        eventDic[tileId][eventOrder] = e;
    }

    /// <summary>
    /// 指定した角度回転させる※右手なので90が右　-90が左
    /// </summary>
    /// <param name="tileId">イベント番号</param>
    /// <param name="eventOrder">配列の添え字</param>
    /// <param name="mainText">対象ID:角度(90,-90,180,270)</param>
    public void AddRotateEvent(int tileId, int eventOrder, string mainText, bool relative = false)
    {
        string trimStr = mainText.Trim();
        string[] valBox = trimStr.Split(new string[] { ":" }, StringSplitOptions.None);
        EventNode rotateEvent = new EventNode(() =>
        {
            runEventCount++;
            // Absolute mode passes the angle to RotationObj2; relative mode passes it to
            // RelatedRotationObj. For a missing non-player id the step advances and returns at
            // once, so the chain advances only once.
            if (int.Parse(valBox[0]) == 1000)
            {
                if (!relative)
                {
                    SingletonMonoBehaviour<Player>.Instance.mapObject.RotationObj2(int.Parse(valBox[1]));
                }
                else
                {
                    SingletonMonoBehaviour<Player>.Instance.mapObject.RelatedRotationObj(int.Parse(valBox[1]));
                }
            }
            else
            {
                if (!SingletonMonoBehaviour<MapManager>.Instance.objDic.ContainsKey(int.Parse(valBox[0]))) { AdditionalRunEventNode(); return; }
                if (!relative)
                {
                    SingletonMonoBehaviour<MapManager>.Instance.objDic[int.Parse(valBox[0])].RotationObj2(int.Parse(valBox[1]));
                }
                else
                {
                    SingletonMonoBehaviour<MapManager>.Instance.objDic[int.Parse(valBox[0])].RelatedRotationObj(int.Parse(valBox[1]));
                }
            }
            AdditionalRunEventNode();
        });
        eventDic[tileId][eventOrder] = rotateEvent;
    }
    /// <summary>
    /// 弾けるアニメーションをする関数
    /// </summary>
    /// <param name="tileId">イベント番号</param>
    /// <param name="eventOrder">配列の添え字</param>
    /// <param name="mainText">ID:アニメーションナンバー0=思考3回点滅、1=疑問3回点滅、2=キレる、3=汗おねかき0-01、6=汗大きくなったりちっちゃくなったり0-02、7=キレる早送り、8=思考1回点滅・ドーン</param>
    public void AddBalloonAnimEvent(int tileId, int eventOrder, string mainText)
    {
        string trimStr = mainText.Trim();
        string[] valBox = trimStr.Split(new string[] { ":" }, StringSplitOptions.None);
        EventNode bAnimEvent = new EventNode(() =>
        {
            runEventCount++;
            if (int.Parse(valBox[0]) == 1000)
            {
                // The balloon coroutine runs on this component and the chain advances immediately
                // without waiting for it; field 2 is passed through as a float.
                StartCoroutine(SingletonMonoBehaviour<Player>.Instance.mapObject.BalloonAnimation(int.Parse(valBox[1]), float.Parse(valBox[2])));
            }
            else
            {
                if (!SingletonMonoBehaviour<MapManager>.Instance.objDic.ContainsKey(int.Parse(valBox[0]))) { AdditionalRunEventNode(); return; }
                StartCoroutine(SingletonMonoBehaviour<MapManager>.Instance.objDic[int.Parse(valBox[0])].BalloonAnimation(int.Parse(valBox[1]), float.Parse(valBox[2])));
            }
            AdditionalRunEventNode();
        });
        eventDic[tileId][eventOrder] = bAnimEvent;
    }
    /// <summary>
    /// キャラ消去イベント
    /// </summary>
    /// <param name="tileId">イベント番号</param>
    /// <param name="eventOrder">配列の添え字</param>
    /// <param name="mainText">キャラクタ番号</param>
    public void AddDeleteChrEvent(int tileId, int eventOrder, string mainText)
    {
        EventNode dcEvent = new EventNode(() =>
        {
            runEventCount++;
            //消す前にレイヤー処理をする。
            SingletonMonoBehaviour<MapManager>.Instance.LayerSetOnMapManager(SingletonMonoBehaviour<MapManager>.Instance.objDic[int.Parse(mainText)].currentGridPosition, 0);
            // The layer cell is set to 0 first, while the object's grid position can still be read
            // through objDic. The id must be present in objDic. Destroy takes effect at the end of
            // the frame, but the entry leaves the dictionary now.
            Destroy(SingletonMonoBehaviour<MapManager>.Instance.objDic[int.Parse(mainText)].gameObject);
            SingletonMonoBehaviour<MapManager>.Instance.objDic.Remove(int.Parse(mainText));
            AdditionalRunEventNode();
        });
        eventDic[tileId][eventOrder] = dcEvent;
    }
    /// <summary>
    /// 待ち時間のイベント。次のイベントの実行を指定した秒数待つ。
    /// </summary>
    /// <param name="tileId">イベント番号</param>
    /// <param name="eventOrder">配列の添え字</param>
    /// <param name="mainText">待つ時間</param>
    public void AddWaitTimeEvent(int tileId, int eventOrder, string mainText)
    {
        EventNode wait = new EventNode(() =>
        {
            runEventCount++;
            // During an interlude the wait is skipped entirely and the chain advances at once.
            if (DataManager.LoadData.IsInterlude)
            {
                AdditionalRunEventNode();
            }
            else if (CurrentState.AdsTime)
            {
                // With AdsTime set and BGM playing, the wait ends by opening the skip-ads dialog
                // instead of advancing. AdsTime is turned on by title calls 2 and 13 and turned
                // off by title call 8.
                if (SingletonMonoBehaviour<SoundManager>.Instance.playBGM)
                {
                    StartCoroutine(DelayMethod(float.Parse(mainText), () =>
                    {
                        SingletonMonoBehaviour<UtilManager>.Instance.StartSkipAdsDialogMethod();
                    }));
                }
                else
                {
                    Invoke("AdditionalRunEventNode", float.Parse(mainText));
                }
            }
            else
            {
                Invoke("AdditionalRunEventNode", float.Parse(mainText));
            }
        });
        eventDic[tileId][eventOrder] = wait;
    }
    /// <summary>
    /// Mapに演劇体を新登場させるイベント
    /// 0=オブジェクトID、1=変えたいX座標、2=変えたいY座標、3=変えたいChr名、4=初期の見る方角、5=表示されるキャラクターの名前、
    /// (数値:意味)6:活動可能フラグ、7:会話フラグ、8:アニメーションの番号、9:ドア使用時に切り替えるマップのイベント番号、以上10項目まで必須。
    /// 11項目以上ならオリジナルマップ等を使うときのプレハブを読み込む。
    /// </summary>
    /// <param name="tileId">イベント番号</param>
    /// <param name="eventOrder">配列の添え字</param>
    /// <param name="mainText">ID:変えたいX座標:変えたいY座標:変えたいChr名:初期の見る方角:名前:活動可能フラグ:会話フラグ:アニメーションの番号:ドア使用時に切り替えるマップのイベント番号:オリジナルマップ等使用時に指定</param>
    public void AddCreateNewChrEvent(int tileId, int eventOrder, string mainText)
    {
        string trimStr = mainText.Trim();
        string[] valBox = trimStr.Split(new string[] { ":" }, StringSplitOptions.None);
        EventNode nEvent = new EventNode(() =>
        {
            // Ten fields are required: id, x, y, prefab name, facing, display name, move flag,
            // talk flag, animation number and door event id. All of them are parsed only when the
            // step runs.
            int objId = int.Parse(valBox[0]);
            int PositionX = int.Parse(valBox[1]);
            int PositionY = int.Parse(valBox[2]);
            string chrName = valBox[3];
            int autoRotation = int.Parse(valBox[4]);
            string objName = valBox[5];
            int moveF = int.Parse(valBox[6]);
            int lessTalkF = int.Parse(valBox[7]);
            int animNum = int.Parse(valBox[8]);
            int id = int.Parse(valBox[9]);
            // The layer cell receives the new object's id before the object itself is created.
            SingletonMonoBehaviour<MapManager>.Instance.layer.Set(PositionX, PositionY, objId);
            float convX = SingletonMonoBehaviour<MapManager>.Instance.ClcCoordinateX(PositionX, PositionY);
            float convY = SingletonMonoBehaviour<MapManager>.Instance.ClcCoordinateY(PositionX, PositionY);
            // The object stands 1.3 units above the tile's screen point, the same lift
            // AddExtraMoveEvent adds to its destination.
            Vector3 targetVec3 = new Vector3(convX, convY + 1.3f, Point2.CalcZ(PositionX, PositionY));
            GameObject loadPref;
            GameObject instance;
            int PrefabType = 1;
            // An eleventh field of any value loads the prefab from the Pregabs_bed folder, places
            // it at the origin and uses PrefabType 3; otherwise it loads from Prefabs at the tile
            // position.
            if (valBox.Length >= 11)
            {
                PrefabType = 3;
                loadPref = Resources.Load("Pregabs_bed/" + chrName) as GameObject;
                instance = Instantiate(loadPref, Vector3.zero, Quaternion.identity);
            }
            else
            {
                loadPref = Resources.Load("Prefabs/" + chrName) as GameObject;
                instance = Instantiate(loadPref, targetVec3, Quaternion.identity);
            }
            // nonChr and eleven-field objects pass false as the third InitializeObj argument
            // together with their PrefabType (1 or 3); every other prefab passes true and type 0.
            // For example, a ten-field nonChr command is initialised with false and type 1.
            if (chrName == "nonChr" || valBox.Length >= 11)
                instance.GetComponent<MapObject>().InitializeObj(objId, new Point2(PositionX, PositionY), false, objName, PrefabType, autoRotation, 0, moveF, lessTalkF, animNum, id);
            else
                instance.GetComponent<MapObject>().InitializeObj(objId, new Point2(PositionX, PositionY), true, objName, 0, autoRotation, 0, moveF, lessTalkF, animNum, id);
            // An entry already registered under the same id is replaced by the new object; only
            // the dictionary entry changes here.
            if (SingletonMonoBehaviour<MapManager>.Instance.objDic.ContainsKey(objId))
            {
                SingletonMonoBehaviour<MapManager>.Instance.objDic.Remove(objId);
            }
            SingletonMonoBehaviour<MapManager>.Instance.objDic.Add(objId, instance.GetComponent<MapObject>());
            // Counting after the setup instead of first changes nothing, because the count still
            // rises before the advance.
            runEventCount++;

            AdditionalRunEventNode();
        });
        eventDic[tileId][eventOrder] = nEvent;
    }

    public void AddSoundClipEvent(int tileId, int eventOrder, string mainText)
    {
        string trimStr = mainText.Trim();
        string[] valBox = trimStr.Split(new string[] { ":" }, StringSplitOptions.None);
        // The sub-command is parsed at registration. 0 starts BGM n, 1 stops BGM at once, 2 stops
        // it over field 2 seconds, 3 plays a sound effect, 4 starts BGM n with field 2 as a float
        // and 5 sets or fades the volume. Any other number only advances.
        int cmd1 = int.Parse(valBox[0]);
        EventNode soundClipEvent = new EventNode(() =>
        {
            if (cmd1 == 0)
            {
                SingletonMonoBehaviour<SoundManager>.Instance.StartBGM(int.Parse(valBox[1]), 0f, false);
            }
            else if (cmd1 == 1)
            {
                SingletonMonoBehaviour<SoundManager>.Instance.StopBGM(0f, false);
            }
            else if (cmd1 == 2)
            {
                // Field 1 is not read; the fade time comes from field 2, as in 2:0:1.5.
                SingletonMonoBehaviour<SoundManager>.Instance.StopBGM(float.Parse(valBox[2]), false);
            }
            else if (cmd1 == 3)
            {
                // Two fields play the effect now; three fields start the coroutine with field 2 as
                // its float argument; any other count plays nothing.
                if (valBox.Length == 2)
                {
                    SingletonMonoBehaviour<SoundManager>.Instance.Soundeffect(int.Parse(valBox[1]));
                }
                else if (valBox.Length == 3)
                {
                    StartCoroutine(SingletonMonoBehaviour<SoundManager>.Instance.SoundeffectCoroutine(int.Parse(valBox[1]), float.Parse(valBox[2])));
                }
            }
            else if (cmd1 == 4)
            {
                SingletonMonoBehaviour<SoundManager>.Instance.StartBGM(int.Parse(valBox[1]), float.Parse(valBox[2]), false);

            }
            else if (cmd1 == 5)
            {
                // Two fields set the volume directly, while three or four fields pass their extra
                // values to the matching FadeVolume overload.
                if (valBox.Length == 2)
                {
                    SingletonMonoBehaviour<SoundManager>.Instance.SetVolume(float.Parse(valBox[1]));
                }
                else if (valBox.Length == 3)
                {
                    SingletonMonoBehaviour<SoundManager>.Instance.FadeVolume(float.Parse(valBox[1]), float.Parse(valBox[2]));
                }
                else if (valBox.Length == 4)
                {
                    SingletonMonoBehaviour<SoundManager>.Instance.FadeVolume(float.Parse(valBox[1]), float.Parse(valBox[2]), float.Parse(valBox[3]));
                }
            }
            runEventCount++;
            AdditionalRunEventNode();
        });
        eventDic[tileId][eventOrder] = soundClipEvent;
    }
    public void AddTitleCallEvent(int tileId, int eventOrder, string mainText)
    {
        //タテ等々
        string trimStr = mainText.Trim();
        string[] valBox = trimStr.Split(new string[] { ":" }, StringSplitOptions.None);
        EventNode tcEvent = new EventNode(() =>
        {
            runEventCount++;
            // Only the first two colon fields are used, so subtitle text that contains a colon is
            // cut there. With a single field the coroutine receives its default text "0".
            if (valBox.Length == 1)
            {
                StartCoroutine(TitleCallEvent(int.Parse(valBox[0])));
            }
            else
            {
                StartCoroutine(TitleCallEvent(int.Parse(valBox[0]), valBox[1]));
            }
        });
        eventDic[tileId][eventOrder] = tcEvent;
    }
    public void AddImmediatelyMove(int tileId, int eventOrder, string mainText)
    {
        //2項目なら自機を、3項目なら先頭の番号のマップオブジェクトが対象。
        string trimStr = mainText.Trim();
        string[] valBox = trimStr.Split(new string[] { ":" }, StringSplitOptions.None);
        EventNode im = new EventNode(() =>
        {
            // Two fields move the player to x:y, and three move object id to x:y. Any other count
            // moves nothing, but the chain still advances.
            if (valBox.Length == 2)
            {
                SingletonMonoBehaviour<Player>.Instance.mapObject.PositionReset(int.Parse(valBox[0]), int.Parse(valBox[1]));
            }
            else if (valBox.Length == 3)
            {
                SingletonMonoBehaviour<MapManager>.Instance.objDic[int.Parse(valBox[0])].PositionReset(int.Parse(valBox[1]), int.Parse(valBox[2]));
            }
            runEventCount++;
            AdditionalRunEventNode();
        });
        eventDic[tileId][eventOrder] = im;
    }
    public void AddSceneEffect2Event(int tileId, int eventOrder, int mainText)
    {
        EventNode se2 = new EventNode(() =>
        {
            runEventCount++;
            StartCoroutine(SceneEffect2Event(mainText));
        });
        eventDic[tileId][eventOrder] = se2;
    }

    public void AddIdleForNextTouchEvent(int tileId, int eventOrder, string mainText)
    {
        EventNode inft = new EventNode(() =>
        {
            runEventCount++;
            if (DataManager.LoadData.IsInterlude)
            {
                AdditionalRunEventNode();
            }
            else
            {
                // Outside interludes this step never advances; it only schedules touchState to
                // become Idle after the delay.
                StartCoroutine(IdleForNextTouchEvent(float.Parse(mainText)));
            }
        });
        eventDic[tileId][eventOrder] = inft;
    }

    public void AddSeriesMoveEvent(int tileId, int eventOrder, string mainText)
    {
        List<string> listCommand = new List<string>();
        string trimStr = mainText.Trim();
        // Split on slashes: the first piece is the mover id (1000 for the player) and the rest
        // become its move list, so "1000/a/b" passes [a, b].
        string[] valBox = trimStr.Split(new string[] { "/" }, StringSplitOptions.None);
        bool isFirst = true;
        foreach (var item in valBox)
        {
            if (isFirst)
            {
                isFirst = false;
                continue;
            }
            listCommand.Add(item);
        }
        EventNode smEvent = new EventNode(() =>
        {
            runEventCount++;
            // The chain advances before the walk starts, so following slots run while the series
            // is still moving. A missing id therefore only returns, because the advance has
            // already happened.
            AdditionalRunEventNode();

            if (int.Parse(valBox[0]) == 1000)
            {
                StartCoroutine(SingletonMonoBehaviour<Player>.Instance.mapObject.MoveOnEvent2(listCommand));
            }
            else
            {
                if (!SingletonMonoBehaviour<MapManager>.Instance.objDic.ContainsKey(int.Parse(valBox[0]))) { return; }
                StartCoroutine(SingletonMonoBehaviour<MapManager>.Instance.objDic[int.Parse(valBox[0])].MoveOnEvent2(listCommand));
            }
        });
        eventDic[tileId][eventOrder] = smEvent;
    }

    public void AddMotionAnimEvent(int tileId, int eventOrder, string mainText)
    {
        //対象:0～アニメーション番号
        string trimStr = mainText.Trim();
        string[] valBox = trimStr.Split(new string[] { ":" }, StringSplitOptions.None);
        EventNode me = new EventNode(() =>
        {
            runEventCount++;
            if (int.Parse(valBox[0]) == 1000)
            {
                SingletonMonoBehaviour<Player>.Instance.mapObject.motionAnimation(int.Parse(valBox[1]));
            }
            else
            {
                if (!SingletonMonoBehaviour<MapManager>.Instance.objDic.ContainsKey(int.Parse(valBox[0]))) { AdditionalRunEventNode(); return; }
                SingletonMonoBehaviour<MapManager>.Instance.objDic[int.Parse(valBox[0])].motionAnimation(int.Parse(valBox[1]));
            }
            AdditionalRunEventNode();
        });
        eventDic[tileId][eventOrder] = me;
    }

    public void AddExtraMoveEvent(int tileId, int eventOrder, string mainText)
    {
        //誰、移動量x、移動量y:移動秒
        string trimStr = mainText.Trim();
        string[] valBox = trimStr.Split(new string[] { ":" }, StringSplitOptions.None);
        EventNode emE = new EventNode(() =>
        {
            runEventCount++;
            float emX, emY, emZ;
            float time = float.Parse(valBox[3]);
            GameObject targetobj;
            if (int.Parse(valBox[0]) == 1000)
            {
                targetobj = Player.Instance.gameObject;
                // The destination is the mover's current tile in screen space, plus the x offset
                // horizontally and 1.3 plus the y offset vertically. For example, offsets 0.5 and
                // 0 end half a unit right of the tile at the usual standing height.
                emX = SingletonMonoBehaviour<MapManager>.Instance.ClcCoordinateX(SingletonMonoBehaviour<Player>.Instance.mapObject.currentGridPosition.x, SingletonMonoBehaviour<Player>.Instance.mapObject.currentGridPosition.y) + float.Parse(valBox[1]);
                emY = SingletonMonoBehaviour<MapManager>.Instance.ClcCoordinateY(SingletonMonoBehaviour<Player>.Instance.mapObject.currentGridPosition.x, SingletonMonoBehaviour<Player>.Instance.mapObject.currentGridPosition.y) + 1.3f + float.Parse(valBox[2]);
                emZ = SingletonMonoBehaviour<Player>.Instance.mapObject.currentGridPosition.GetZ();
            }
            else
            {
                if (!SingletonMonoBehaviour<MapManager>.Instance.objDic.ContainsKey(int.Parse(valBox[0]))) { AdditionalRunEventNode(); return; }
                targetobj = SingletonMonoBehaviour<MapManager>.Instance.objDic[int.Parse(valBox[0])].gameObject;
                emX = SingletonMonoBehaviour<MapManager>.Instance.ClcCoordinateX(SingletonMonoBehaviour<MapManager>.Instance.objDic[int.Parse(valBox[0])].currentGridPosition.x, SingletonMonoBehaviour<MapManager>.Instance.objDic[int.Parse(valBox[0])].currentGridPosition.y) + float.Parse(valBox[1]);
                emY = SingletonMonoBehaviour<MapManager>.Instance.ClcCoordinateY(SingletonMonoBehaviour<MapManager>.Instance.objDic[int.Parse(valBox[0])].currentGridPosition.x, SingletonMonoBehaviour<MapManager>.Instance.objDic[int.Parse(valBox[0])].currentGridPosition.y) + 1.3f + float.Parse(valBox[2]);
                emZ = SingletonMonoBehaviour<MapManager>.Instance.objDic[int.Parse(valBox[0])].currentGridPosition.GetZ();
            }
            // Advancing before the tween lets following steps overlap this move. The walk
            // animation flag is held for the same time the tween lasts.
            AdditionalRunEventNode();
            if (int.Parse(valBox[0]) == 1000)
            {
                StartCoroutine(MoveMotionForExMoveEvent(SingletonMonoBehaviour<Player>.Instance.mapObject.PlayerAnim, time));
            }
            else
            {
                StartCoroutine(MoveMotionForExMoveEvent(SingletonMonoBehaviour<MapManager>.Instance.objDic[int.Parse(valBox[0])].PlayerAnim, time));
            }
            iTween.MoveTo(targetobj, iTween.Hash("position", new Vector3(emX, emY, emZ), "time", (time), "easeType", "linear"));
        });
        eventDic[tileId][eventOrder] = emE;
    }

    /// <summary>
    /// 指定の場所のコマをeventDataのイベント番号の画像貼り付けを行います
    /// </summary>
    /// <param name="tileId">イベント番号</param>
    /// <param name="eventOrder">配列の添え字</param>
    /// <param name="mainText">x座標:y座標:イベント番号</param>
    public void AddLayerSetEvent(int tileId, int eventOrder, string mainText)
    {
        string trimStr = mainText.Trim();
        string[] valBox = trimStr.Split(new string[] { ":" }, StringSplitOptions.None);
        int posX = int.Parse(valBox[0]);
        int posY = int.Parse(valBox[1]);
        int setId = int.Parse(valBox[2]);
        // Any fourth field also creates an entrance tile tagged destroy, which DestroyMapObj
        // removes at the next map change.
        bool createEntranceTile = valBox.Length >= 4 ? true : false;
        EventNode lsE = new EventNode(() =>
        {
            runEventCount++;
            SingletonMonoBehaviour<MapManager>.Instance.layer.Set(posX, posY, setId);
            if (createEntranceTile)
            {
                GameObject et = SingletonMonoBehaviour<MapManager>.Instance.CreateEntranceTile(posX, posY);
                et.tag = "destroy";
            }
            AdditionalRunEventNode();
        });
        eventDic[tileId][eventOrder] = lsE;
    }

    public void AddChangeMapImageSetEvent(int tileId, int eventOrder, int mainText)
    {
        EventNode cmisE = new EventNode(() =>
        {
            //0、マップ画像36番生成、1～9、マップパーツ画像登録、10、登録マップパーツ画像破棄
            runEventCount++;
            if (mainText == 0)
            {
                // 0 spawns map image 36, and 1 to 9 spawn mapPartsImagePrefab[n-1], so 3 uses
                // index 2. 10 destroys every object tagged mapParts. Spawned images are tagged
                // destroy, so a map change clears them.
                GameObject m = Instantiate(SingletonMonoBehaviour<MapBox>.Instance.mapImagePrefab[36], Vector3.zero, Quaternion.identity);
                m.tag = "destroy";
            }
            else if (mainText >= 1 && mainText <= 9)
            {
                GameObject m = Instantiate(SingletonMonoBehaviour<MapBox>.Instance.mapPartsImagePrefab[mainText - 1], Vector3.zero, Quaternion.identity);
                m.tag = "destroy";
            }
            else if (mainText == 10)
            {
                GameObject[] mapParts = GameObject.FindGameObjectsWithTag("mapParts");
                foreach (GameObject mp in mapParts)
                {
                    Destroy(mp);
                }
            }
            AdditionalRunEventNode();
        });
        eventDic[tileId][eventOrder] = cmisE;
    }

    public void AddControlElevatorEvent(int tileId, int eventOrder, int mainText)
    {
        EventNode elevatorEvent = new EventNode(() =>
        {
            //  0~4のエレベーターステータス変更
            runEventCount++;
            // A value outside 0 to 4 is still saved by SetElevatorState but leaves elevatorState
            // unchanged.
            SetElevatorState(mainText);
            AdditionalRunEventNode();
        });
        eventDic[tileId][eventOrder] = elevatorEvent;
    }

    public void AddViewDateTextEvent(int tileId, int eventOrder, string mainText)
    {
        string trimStr = mainText.Trim();
        string[] valBox = trimStr.Split(new string[] { ":" }, StringSplitOptions.None);
        EventNode vdt = new EventNode(() =>
        {
            runEventCount++;
            // 0 shows the date label with field 1 as its text and 1 hides it; any other value
            // changes nothing but still advances.
            if (int.Parse(valBox[0]) == 0)
            {
                dateText.SetBool("DateText", true);
                dateText.GetComponent<Text>().text = valBox[1];
            }
            else if (int.Parse(valBox[0]) == 1)
            {
                dateText.SetBool("DateText", false);
            }
            AdditionalRunEventNode();
        });
        eventDic[tileId][eventOrder] = vdt;
    }

    public void AddChangeMapTitleTextEvent(int tileId, int eventOrder, string mainText)
    {
        EventNode cmtt = new EventNode(() =>
        {
            runEventCount++;
            // The whole mainText is shown unparsed, colons included.
            SingletonMonoBehaviour<MapManager>.Instance.CurrentMapText.text = mainText;
            AdditionalRunEventNode();
        });
        eventDic[tileId][eventOrder] = cmtt;
    }

    private void ProceedSection(int section, int tileId)
    {
        // The section is saved first, and then the DB switches to the given tile's event table and
        // the current map-object table; the debug copy is kept only in debug mode.
        DataManager.LoadData.LastGameSection = section;
        if (SingletonMonoBehaviour<UtilManager>.Instance.debug_mode)
        {
            SingletonMonoBehaviour<UtilManager>.Instance.debug_game_section = section;
        }
        SingletonMonoBehaviour<DBManager>.Instance.ChangeCurrentEventTable(tileId);
        SingletonMonoBehaviour<DBManager>.Instance.ChangeCurrentMapObjTable();
    }

    /// <summary>
    /// シーン演出　ガチャン系だよ
    /// </summary>
    /// <param name="i">入力したい効果。0 = 黒フェード始まり、1 = 黒フェード終わり、2 = 黒スライド始まり、3 = 黒スライド終わり、4 = 白フェード始まり、5 = 白フェード終わり、6 = 白スライド始まり、7 = 白スライド終わり、8～10 = 黒い薄いフェードの段階、11 = 黒フェード始まり＆終わり、12 = Moment_Black、13 = 黒スライド始まり＆終わり、14 = ハーフフェード、15 = ハーフフェードアウト、16 = マップ移動準備、17 = マップ移動演出開始、18・19 = フェードアウトの段階、20・21 = mHalfフェード</param>
    /// <param name="SPmode">0なら演出後に次へ、1なら即時に次へ</param>
    private IEnumerator SceneEffectEvent(int i, int SPmode = 0)
    {
        // Both panel timings are reset on each call. SPmode 1 advances before the trigger, so the
        // next slot starts during the animation. SPmode 0 advances after the wait. Any other
        // SPmode never advances.
        animatePanelMoveTime = 1.5f;
        animatePanelWaitTime = 2.5f;
        if (SPmode == 1)
        { AdditionalRunEventNode(); }//即時飛び
        if (i == 0)
        {//BlackIN2:始まり
            stagingObj.SetTrigger("FadeOut_Black");
            yield return new WaitForSeconds(animatePanelWaitTime);
        }
        else if (i == 1)
        {//BlackIN1:終わり
            stagingObj.SetTrigger("FadeOut_Black2");
            yield return new WaitForSeconds(animatePanelWaitTime);
        }
        else if (i == 2)
        {//Slide4:始まり
            stagingObj.SetTrigger("SlideOut_Black");
            yield return new WaitForSeconds(animatePanelWaitTime);
        }
        else if (i == 3)
        {//Slide4:終わり
            stagingObj.SetTrigger("SlideOut_Black2");
            yield return new WaitForSeconds(animatePanelWaitTime);
        }
        else if (i == 4)
        {//WhiteIN1:始まり
            stagingObj.SetTrigger("FadeOut_White");
            yield return new WaitForSeconds(animatePanelWaitTime);
        }
        else if (i == 5)
        {//WhiteIN2:終わり
            stagingObj.SetTrigger("FadeOut_White2");
            yield return new WaitForSeconds(animatePanelWaitTime);
        }
        else if (i == 6)
        {//Slide5:始まり
            stagingObj.SetTrigger("SlideOut_White");
            yield return new WaitForSeconds(animatePanelWaitTime);
        }
        else if (i == 7)
        {//Slide5:終わり
            stagingObj.SetTrigger("SlideOut_White2");
            yield return new WaitForSeconds(animatePanelWaitTime);
        }
        else if (i == 8)
        {//黒い薄いフェード1:アウト
            stagingObj.SetInteger("FadeOut_Black_Tick", 1);
            yield return new WaitForSeconds(0.5f);
        }
        else if (i == 9)
        {//黒い薄いフェード2:中間状態の維持
            stagingObj.SetInteger("FadeOut_Black_Tick", 2);
            yield return new WaitForSeconds(0.5f);
        }
        else if (i == 10)
        {//黒い薄いフェード3:フェードアウト
            stagingObj.SetInteger("FadeOut_Black_Tick", 3);
            yield return new WaitForSeconds(1.0f);
        }
        else if (i == 11)
        {//BlackIN1&2:終わり
            // Effect 11 covers and uncovers in one step: 2.5 seconds closing, then 1.5 seconds
            // opening, 4 seconds in all.
            stagingObj.SetTrigger("FadeOut_Black");
            yield return new WaitForSeconds(animatePanelWaitTime);
            stagingObj.SetTrigger("FadeOut_Black2");
            yield return new WaitForSeconds(animatePanelMoveTime);
        }
        else if (i == 12)
        {//Moment:終わり
            // Effects 12 and 20 set their trigger without waiting, so with SPmode 0 the next slot
            // starts in the same frame.
            stagingObj.SetTrigger("Moment_Black");
            stagingObj.SetInteger("FadeOut_Black_Tick", 0);
        }
        else if (i == 13)
        {//Slide4&5:終わり
            stagingObj.SetTrigger("SlideOut_Black");
            yield return new WaitForSeconds(animatePanelWaitTime);
            stagingObj.SetTrigger("SlideOut_Black2");
            yield return new WaitForSeconds(animatePanelMoveTime);
        }
        else if (i == 14)
        {//黒い塗り絵が瞬時にハーフに。次にフェードアウトが必要。
            stagingObj.SetTrigger("FadeOut_Half");
            yield return new WaitForSeconds(1.0f);
        }
        else if (i == 15)
        {//黒い塗り絵がハーフなことにして黒塗りフェードアウト。→即次にMapMoveをしてから戻りのBlackOut2。
            stagingObj.SetTrigger("FadeOut_Half2");
            yield return new WaitForSeconds(1.0f);
        }
        else if (i == 16)
        {//マップ移動準備
            stagingObj.SetTrigger("MapMove");
            yield return new WaitForSeconds(1.0f);
        }
        else if (i == 17)
        {//マップ移動演出開始
            stagingObj.SetTrigger("MapMove2");
            yield return new WaitForSeconds(1.0f);
        }
        else if (i == 18)
        {//?フェードアウト開始
            stagingObj.SetTrigger("FadeOut_Black2_Tick1");
            yield return new WaitForSeconds(1.5f);
        }
        else if (i == 19)
        {//?フェードアウト中
            stagingObj.SetTrigger("FadeOut_Black2_Tick2");
            yield return new WaitForSeconds(1.5f);
        }
        else if (i == 20)
        {
            stagingObj.SetTrigger("FadeOut_Black_mHalf");
        }
        else if (i == 21)
        {
            stagingObj.SetTrigger("FadeOut_Black_mHalf2");
            yield return new WaitForSeconds(animatePanelWaitTime);
        }

        // An effect number outside 0 to 21 triggers nothing but still follows the SPmode rule for
        // advancing.
        if (SPmode == 0)
        { AdditionalRunEventNode(); }//演出後に次へ
    }

    private IEnumerator SceneEffect2Event(int i)
    {
        float effectTime = 1.0f;
        // Unlike SceneEffectEvent, every branch advances by itself, so an unlisted effect number
        // leaves the chain stopped. Branches that only switch a state advance at once, and timed
        // branches advance after their wait.
        if (i == 0)
        {//淀みエフェクト開始
            effectObj.transform.Find("fragranceImage").gameObject.SetActive(true);
            effectObj.SetBool("fragrance", true);
            yield return new WaitForSeconds(effectTime);
            AdditionalRunEventNode();
        }
        else if (i == 1)
        {//淀みエフェクト終わり
            effectObj.SetBool("fragrance", false);
            effectObj.transform.Find("fragranceImage").gameObject.SetActive(false);
            AdditionalRunEventNode();
        }
        else if (i == 2)
        {//ホワイトアウト
            stagingObj.SetTrigger("Moment_White");
            // The same trigger is set a second time one frame later.
            yield return null;
            stagingObj.SetTrigger("Moment_White");
            AdditionalRunEventNode();
        }
        else if (i == 3)
        {//死フェードイン
            subCamera.gameObject.SetActive(true);
            SolidPlayerScreen.gameObject.SetActive(true);
            SolidPlayerScreen.SetBool("Black", true);
            yield return new WaitForSeconds(1.5f);
            AdditionalRunEventNode();
        }
        else if (i == 4)
        {//死フェードアウト
            SolidPlayerScreen.SetBool("Black", false);
            yield return new WaitForSeconds(1.5f);
            subCamera.gameObject.SetActive(false);
            SolidPlayerScreen.gameObject.SetActive(false);
            AdditionalRunEventNode();
        }
        else if (i == 5)
        {//死フェードイン2
            subCamera.gameObject.SetActive(true);
            SolidPlayerScreen.gameObject.SetActive(true);
            SolidPlayerScreen.SetBool("White", true);
            yield return new WaitForSeconds(1.5f);
            AdditionalRunEventNode();
        }
        else if (i == 6)
        {//死フェードアウト2
            SolidPlayerScreen.SetBool("White", false);
            yield return new WaitForSeconds(1.5f);
            subCamera.gameObject.SetActive(false);
            SolidPlayerScreen.gameObject.SetActive(false);
            AdditionalRunEventNode();
        }
        else if (i == 7)
        {//擬似フェードアウトイン
            effectObj.transform.Find("fragranceImage").gameObject.SetActive(true);
            effectObj.SetTrigger("half_black_and_return");
            yield return new WaitForSeconds(4.0f);
            effectObj.transform.Find("fragranceImage").gameObject.SetActive(false);
            AdditionalRunEventNode();
        }
        else if (i == 8)
        {//ハーフブラックフェードアウト
            effectObj.transform.Find("fragranceImage").gameObject.SetActive(true);
            effectObj.SetBool("half_black", true);
            AdditionalRunEventNode();
        }
        else if (i == 9)
        {//ハーフブラック追加・フラッシュテキスト
            effectObj.SetTrigger("half_black_add");
            yield return new WaitForSeconds(0.5f);
            flashTextObj.SetTrigger("FlashText");
            yield return new WaitForSeconds(15f);
            AdditionalRunEventNode();
        }
        else if (i == 10)
        {//ハーフブラック:終わり
            flashTextObj.SetTrigger("Return");
            effectObj.SetBool("half_black", false);
            yield return new WaitForSeconds(4f);
            effectObj.transform.Find("fragranceImage").gameObject.SetActive(false);
            AdditionalRunEventNode();
        }
        else if (i == 11)
        {//kokuyoファニーフェードイン
            // Effects 11 and 27 enable the main camera's vignette with different intensity and
            // blur and show the 0.392-alpha black overlay; effect 12 turns both off.
            Camera.main.GetComponent<VignetteAndChromaticAberration>().enabled = true;
            Camera.main.GetComponent<VignetteAndChromaticAberration>().intensity = 0.7f;
            Camera.main.GetComponent<VignetteAndChromaticAberration>().blur = 0.8f;
            effectObjImage.gameObject.SetActive(true);
            effectObjImage.color = new Color(0f, 0f, 0f, 0.392f);
            AdditionalRunEventNode();
        }
        else if (i == 12)
        {//kokuyoファニーフェードアウト
            Camera.main.GetComponent<VignetteAndChromaticAberration>().enabled = false;
            effectObjImage.gameObject.SetActive(false);
            AdditionalRunEventNode();
        }
        else if (i == 13)
        {//burningエフェクト
            effectObj.transform.Find("fragranceImage").gameObject.SetActive(true);
            effectObj.SetBool("burning", true);
            AdditionalRunEventNode();
        }
        else if (i == 14)
        {//burningエフェクト終わり
            effectObj.SetBool("burning", false);
            effectObj.transform.Find("fragranceImage").gameObject.SetActive(false);
            AdditionalRunEventNode();
        }
        else if (i == 15)
        {//kokuyoファニー2フェードイン
            subCamera.gameObject.SetActive(true);
            SolidPlayerScreen.gameObject.SetActive(true);
            // Effects 15 and 17 switch the Animator off before writing an opaque sprite colour, so
            // animation does not drive that colour. Effects 16 and 18 set its alpha to 0 and
            // switch the Animator back on.
            SolidPlayerScreen.enabled = false;
            SolidPlayerScreen.GetComponent<SpriteRenderer>().color = new Color(0f, 0f, 0f, 1f);
            AdditionalRunEventNode();
        }
        else if (i == 16)
        {//kokuyoファニー2フェードアウト
            SolidPlayerScreen.GetComponent<SpriteRenderer>().color = new Color(0f, 0f, 0f, 0f);
            SolidPlayerScreen.enabled = true;
            subCamera.gameObject.SetActive(false);
            SolidPlayerScreen.gameObject.SetActive(false);
            AdditionalRunEventNode();
        }
        else if (i == 17)
        {//kokuyoファニー3フェードイン
            subCamera.gameObject.SetActive(true);
            SolidPlayerScreen.gameObject.SetActive(true);
            SolidPlayerScreen.enabled = false;
            SolidPlayerScreen.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
            AdditionalRunEventNode();
        }
        else if (i == 18)
        {//kokuyoファニー3フェードアウト
            SolidPlayerScreen.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
            SolidPlayerScreen.enabled = true;
            subCamera.gameObject.SetActive(false);
            SolidPlayerScreen.gameObject.SetActive(false);
            AdditionalRunEventNode();
        }

        else if (i == 19)
        {//回想のやつ
            //白フェードインアウト
            stagingObj.SetTrigger("FadeOut_White");
            yield return new WaitForSeconds(1.5f);
            //静止画イメージ生成ノードの生成・フェードインが
            Image newimg = Instantiate(WallImage[0], Vector3.zero, Quaternion.identity);
            newimg.transform.SetParent(effectObj.transform, false);
            //白フェードアウト
            stagingObj.SetTrigger("FadeOut_White2");
            yield return new WaitForSeconds(1.5f);
            AdditionalRunEventNode();
        }
        else if (i == 20)
        {//黒フェードブラックアウト
            // Effect 20 advances first and fades afterwards, so later slots run during its
            // 1.5-second fade.
            AdditionalRunEventNode();
            //黒フェードインアウト
            SolidPlayerScreen.SetBool("Black", false);
            yield return new WaitForSeconds(1.5f);
            subCamera.gameObject.SetActive(false);
            SolidPlayerScreen.gameObject.SetActive(false);
        }
        else if (i == 21)
        {//ニセ男に触れるイベント実行
            // Uses the fixed objDic id 1005 and changes the layer of that object's parent
            // GameObject; that id must be registered.
            SingletonMonoBehaviour<MapManager>.Instance.objDic[1005].transform.parent.gameObject.layer = LayerMask.NameToLayer("Player");
            AdditionalRunEventNode();
        }
        else if (i == 22)
        {//中フレームの淀み状態
            effectObj.transform.Find("fragranceImage").gameObject.SetActive(true);
            effectObj.SetBool("fragrance", true);
            AdditionalRunEventNode();
        }

        else if (i == 23)
        {//龍華タイトル演出！
            yield return new WaitForSeconds(1.0f);
            LogoImage.SetActive(true);
            yield return new WaitForSeconds(4.0f);
            AdditionalRunEventNode();
        }
        else if (i == 24)
        {//龍華タイトル終わり
            LogoImage.GetComponent<Animator>().SetTrigger("rivers");
            yield return new WaitForSeconds(2.0f);
            LogoImage.SetActive(false);
            AdditionalRunEventNode();
        }
        else if (i == 25)
        {//時里(ターンエンド)
            timeleapEffectObj.SetTrigger("time_leap");
            yield return new WaitForSeconds(7.0f);
            AdditionalRunEventNode();
        }
        else if (i == 26)
        {//タップエフェクト
            StartCoroutine(SingletonMonoBehaviour<UtilManager>.Instance.TapEffect());
            AdditionalRunEventNode();
        }
        else if (i == 27)
        {//黒塗り絵karyokuタイムスリップ
            Camera.main.GetComponent<VignetteAndChromaticAberration>().enabled = true;
            Camera.main.GetComponent<VignetteAndChromaticAberration>().intensity = 0.42f;
            Camera.main.GetComponent<VignetteAndChromaticAberration>().blur = 0.48f;
            effectObjImage.gameObject.SetActive(true);
            effectObjImage.color = new Color(0f, 0f, 0f, 0.392f);
            AdditionalRunEventNode();
        }
        else if (i == 28)
        {//O壁死EP演出
            //白フェードイン
            stagingObj.SetTrigger("FadeOut_White");
            yield return new WaitForSeconds(1.5f);
            //静止画イメージ生成ノードの生成・フェードパネル
            SingletonMonoBehaviour<SoundManager>.Instance.Soundeffect(31);
            yield return new WaitForSeconds(1.0f);
            Image newimg = Instantiate(WallImage[1], Vector3.zero, Quaternion.identity);
            newimg.transform.SetParent(effectObj.transform, false);
            //白フェードアウト
            stagingObj.SetTrigger("FadeOut_White2");
            yield return new WaitForSeconds(1.5f);
            AdditionalRunEventNode();
        }
        else if (i == 29)
        {//O壁死追手背景
            Image newimg = Instantiate(WallImage[2], Vector3.zero, Quaternion.identity);
            newimg.tag = "WallImage";
            newimg.transform.SetParent(effectObj.transform, false);
            // Image 29 is tagged WallImage and moved to the first child slot, so it draws behind
            // the other pictures under effectObj. Effects 31 and 35 destroy every object with that
            // tag.
            newimg.transform.SetAsFirstSibling();
            AdditionalRunEventNode();
        }
        else if (i == 30)
        {//O壁死追手10人殺し
            Image newimg = Instantiate(WallImage[3], Vector3.zero, Quaternion.identity);
            newimg.transform.SetParent(effectObj.transform, false);
            AdditionalRunEventNode();
        }
        else if (i == 31)
        {//O壁死背景は消してよし
            GameObject[] imgs = GameObject.FindGameObjectsWithTag("WallImage");
            foreach (GameObject img in imgs)
                Destroy(img);
            AdditionalRunEventNode();

        }
        else if (i == 32)
        {//O壁死トラウマによる黒背景
            effectObj.transform.Find("fragranceImage").gameObject.SetActive(true);
            effectObj.SetBool("flashing", true);
            AdditionalRunEventNode();
        }
        else if (i == 33)
        {//O壁死トラウマによる黒背景終わり
            effectObj.SetBool("flashing", false);
            effectObj.transform.Find("fragranceImage").gameObject.SetActive(false);
            AdditionalRunEventNode();
        }
        else if (i == 34)
        {//恭明登場演出
            timeleapEffectObj.SetBool("time_leap2", true);
            yield return new WaitForSeconds(5.25f);
            stagingObj.SetTrigger("FadeOut_Black2");
            yield return new WaitForSeconds(0.5f);
            Instantiate(kyomeiEffectObj, Vector3.zero, Quaternion.identity);
            // The main camera is disabled here and re-enabled only by effect 35.
            GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>().enabled = false;
            yield return new WaitForSeconds(1.0f);
            timeleapEffectObj.SetBool("time_leap2", false);
            yield return new WaitForSeconds(1.5f);
            AdditionalRunEventNode();
        }
        else if (i == 35)
        {//恭明登場演出退場
            timeleapEffectObj.SetBool("time_leap2", true);
            yield return new WaitForSeconds(5.5f);
            GameObject[] imgs = GameObject.FindGameObjectsWithTag("WallImage");
            foreach (GameObject img in imgs)
                Destroy(img);
            GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>().enabled = true;
            stagingObj.SetTrigger("Moment_Black");
            timeleapEffectObj.SetBool("time_leap2", false);
            yield return new WaitForSeconds(1.5f);
            AdditionalRunEventNode();
        }
    }

    private IEnumerator MapMoveAndSceneEffectEvent(int tileId, int i, int mapId, int x, int y, int r = -1, int section = -1)
    {
        animatePanelMoveTime = 1.5f;
        animatePanelWaitTime = 2.5f;
        // Kinds 0 to 3 cover the screen, wait 2.5 seconds, rebuild the map while it is hidden and
        // uncover over 1.5 seconds; kind 4 rebuilds without animation. Any other kind skips the
        // rebuild but still exits and starts the map chain.
        if (i == 0)
        {//両開き!
            //BlackIN2:始まり
            stagingObj.SetTrigger("FadeOut_Black");
            yield return new WaitForSeconds(animatePanelWaitTime);
            // A section of -1 leaves the saved section and the DB tables as they are.
            if (section != -1)
            { ProceedSection(section, tileId); }//先にセクション更新を起こす
            //もろもろの処理をこの間で行う。。
            DestroyMapObj();
            ResetMap(mapId, x, y, r);
            //BlackIN1:終わり
            stagingObj.SetTrigger("FadeOut_Black2");
            yield return new WaitForSeconds(animatePanelMoveTime);//移動の動画が終わるまで処理を中断

        }
        else if (i == 1)
        {//スライド
            //Slide4:始まり
            stagingObj.SetTrigger("SlideOut_Black");
            yield return new WaitForSeconds(animatePanelWaitTime);
            if (section != -1)
            { ProceedSection(section, tileId); }//先にセクション更新を起こす
            //もろもろの処理をこの間で行う。
            DestroyMapObj();
            ResetMap(mapId, x, y, r);
            //Slide4:終わり
            stagingObj.SetTrigger("SlideOut_Black2");
            yield return new WaitForSeconds(animatePanelMoveTime);//移動の動画が終わるまで処理を中断
        }
        else if (i == 2)
        {//両開きwhite
            //WhiteIN1:始まり
            stagingObj.SetTrigger("FadeOut_White");
            yield return new WaitForSeconds(animatePanelWaitTime);
            if (section != -1)
            { ProceedSection(section, tileId); }//先にセクション更新を起こす
            //もろもろの処理をこの間で行う。
            DestroyMapObj();
            ResetMap(mapId, x, y, r);
            //WhiteIN2:終わり
            stagingObj.SetTrigger("FadeOut_White2");
            yield return new WaitForSeconds(animatePanelMoveTime);//移動の動画が終わるまで処理を中断
        }
        else if (i == 3)
        {//スライドwhite
            //Slide5:始まり
            stagingObj.SetTrigger("SlideOut_White");
            yield return new WaitForSeconds(animatePanelWaitTime);
            if (section != -1)
            { ProceedSection(section, tileId); }//先にセクション更新を起こす
            //もろもろの処理をこの間で行う。
            DestroyMapObj();
            ResetMap(mapId, x, y, r);
            //Slide5:終わり
            stagingObj.SetTrigger("SlideOut_White2");
            yield return new WaitForSeconds(animatePanelMoveTime);//移動の動画が終わるまで処理を中断
        }
        else if (i == 4)
        {
            if (section != -1)
            { ProceedSection(section, tileId); }//先にセクション更新を起こす
            //もろもろの処理をこの間で行う。
            DestroyMapObj();
            ResetMap(mapId, x, y, r);
        }
        // The old chain is closed before the new map's chain, keyed by the negated LastMapId,
        // starts; ExecuteNewEventNode does nothing if that key is not registered.
        DoExitEventCallback();
        ExecuteNewEventNode(-DataManager.LoadData.LastMapId);//マップチェンジによる新しいイベント実行
    }
    private IEnumerator TitleCallEvent(int i, string text = "0")
    {
        // Each call ends with the shared advance at the bottom unless its branch leaves through
        // yield break. Calls 0 and 5 do so only outside interludes, while 4, 6, 7 and 11 always
        // do. Any unhandled number, including 0 or 5 during an interlude, just advances.
        if (i == 0 && !DataManager.LoadData.IsInterlude)
        {
            // The mini logo's top anchor drops as the screen ratio grows: scLimit is screenRatio
            // minus 9, capped at 3, and limitY is 0.25 - scLimit/3 * 0.05. A ratio of 16 caps at 3
            // and gives 0.20, and 10 gives about 0.233. Below 9, scLimit goes negative and limitY
            // rises above 0.25.
            float scLimit = CurrentState.screenRatio - 9;
            scLimit = scLimit > 3 ? 3 : scLimit;
            float limitY = 0.25f - (scLimit / 3) * 0.05f;
            RectTransform rt = LogoImage_mini.GetComponent<RectTransform>();
            rt.anchorMax = new Vector2(rt.anchorMax.x, limitY);
            LogoImage_mini.SetBool("view", true);
            // The chain is not advanced in this branch.
            SingletonMonoBehaviour<UtilManager>.Instance.StartTitleCallSaveMethod();
            yield break;
        }
        else if (i == 1)
        {
            titlecallChapter.gameObject.SetActive(true);
            titlecallSubTitle.gameObject.SetActive(true);
            titlecallEnd.gameObject.SetActive(true);
            titlecallChapter.text = "Chapter" + DataManager.LoadData.LastGameChapter.ToString();
            // Every run of digits in the text is replaced by the first run scaled by fontScale;
            // for example size=40 with fontScale 1.5 becomes size=60.
            Regex regex = new Regex("[0-9]+");
            Match m = regex.Match(text);
            if (m.Success)
            {
                int fontSize = (int)((int.Parse(m.Value)) * CurrentState.fontScale);
                text = Regex.Replace(text, @"[0-9]+", fontSize.ToString());
            }
            titlecallSubTitle.text = text;
        }
        else if (i == 2)
        {
            Analytics.CustomEvent("TitleCall", new Dictionary<string, object>() { { "Chapter", DataManager.LoadData.LastGameChapter } });
            titlecallChapter.gameObject.SetActive(true);
            titlecallSubTitle.gameObject.SetActive(true);
            titlecallChapter.text = "Chapter" + DataManager.LoadData.LastGameChapter.ToString();
            Regex regex = new Regex(@"size=[0-9]+");
            Match m = regex.Match(text);
            if (m.Success)
            {
                // Substring(5) skips the five characters of size= to read the number. Only the
                // first size value is scaled, but every size= tag is rewritten to that result.
                int fontSize = (int)((int.Parse(m.Value.Substring(5))) * CurrentState.fontScale);
                text = Regex.Replace(text, @"size=[0-9]+", "size=" + fontSize.ToString());
            }
            titlecallSubTitle.text = text;
            titleCallOverlay.gameObject.SetActive(true);
            titleCallAnim.SetTrigger("FadeinLetter");
            yield return new WaitForSeconds(3f);
            titlecallEnd.gameObject.SetActive(true);
            // Turns on AdsTime unless PackB, PackC or Plan3 is set; later wait steps with BGM
            // playing then open the skip-ads dialog.
            if (!DataManager.LoadDataOnDLC.PackB && !DataManager.LoadDataOnDLC.PackC && !DataManager.LoadDataOnDLC.Plan3)
            {
                CurrentState.AdsTime = true;
            }
        }
        else if (i == 3 && !DataManager.LoadData.IsInterlude)
        {
            yield return new WaitForSeconds(1.0f);
            titleCallAnim.SetTrigger("FadeinLetter2");
            yield return new WaitForSeconds(1.0f);
            titlecallChapter.gameObject.SetActive(false);
            titlecallSubTitle.gameObject.SetActive(false);
            titlecallEnd.gameObject.SetActive(false);
            titleCallOverlay.gameObject.SetActive(false);
        }
        else if (i == 3 && DataManager.LoadData.IsInterlude)
        {
            // During an interlude, call 3 only clears IsInterlude, which ends the mode in which
            // waits, touch pauses and calls 0, 3, 5 and 8 behave differently.
            DataManager.LoadData.IsInterlude = false;
        }
        else if (i == 4)
        {//Vノベ風チャプタ表示
            Text startChapterText = startChapter.GetComponentInChildren<Text>();
            startChapter.gameObject.SetActive(true);
            startChapterText.text = "Chapter" + DataManager.LoadData.LastGameChapter.ToString();
            TextGenerationSettings settings = startChapterText.GetGenerationSettings(startChapterText.rectTransform.rect.size);
            TextGenerator textGenerator = new TextGenerator();
            // Only the default size of 80 is scaled by fontScale before the width is measured.
            if (startChapterText.fontSize == 80)
            {
                settings.fontSize = (int)(startChapterText.fontSize * CurrentState.fontScale);
            }
            float startChapterTextPreferredWidth = textGenerator.GetPreferredWidth(startChapterText.text, settings);
            // The underline spans the text's preferred width as a share of the screen width, plus
            // 0.07; a 500-pixel title on a 1000-pixel screen gives an anchor of 0.57.
            float LineWitdh = startChapterTextPreferredWidth / Screen.width + 0.07f;
            RectTransform LineRect = startChapter.transform.Find("LineImage").GetComponent<RectTransform>();
            LineRect.anchorMax = new Vector2(LineWitdh, LineRect.anchorMax.y);
            titleCallAnim.SetTrigger("ViewChapter");

            // The chain advances now while the banner stays up; the banner is hidden after 6
            // seconds, and yield break avoids a second advance.
            AdditionalRunEventNode();

            yield return new WaitForSeconds(6f);
            startChapter.gameObject.SetActive(false);
            yield break;
        }
        else if (i == 5 && !DataManager.LoadData.IsInterlude)
        {//5:広告用ICON表示
            // Each path either calls AdditionalRunEventNode directly or hands it to the ad unit's
            // callbacks. The try covers only the setup done in this frame, so a failure such as a
            // missing ad singleton is caught here.
            try
            {
                if (DataManager.LoadDataOnDLC.Language == "CH" && Application.platform == RuntimePlatform.Android && SingletonMonoBehaviour<GoogleAdsScript>.Instance.Adview)
                {
                    ViewInterstitialUnit VIU = new ViewInterstitialUnit(() =>
                    {
                        AdditionalRunEventNode();
                    }
                    , 3f, () =>
                    {
                        SingletonMonoBehaviour<GoogleAdsScript>.Instance.ShowRewardedUnityVideo(() =>
                        {
                            AdditionalRunEventNode();
                        }
                        , () =>
                        {
                            AdditionalRunEventNode();
                        }, false);
                    });
                    // The unit's first callback and both rewarded-video outcomes advance the
                    // chain; the monitor coroutine turns the unit's flags into handler calls.
                    StartCoroutine(SingletonMonoBehaviour<EventManager>.Instance.MonitorAdInterstitialFlag(VIU));
                }
                else if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    ViewInterstitialUnit VIU = new ViewInterstitialUnit(() =>
                    {
                        AdditionalRunEventNode();
                    }
                    , 3f, () =>
                    {
                        SingletonMonoBehaviour<GoogleAdsScript>.Instance.ShowRewardedUnityVideo(() =>
                        {
                            AdditionalRunEventNode();
                        }
                        , () =>
                        {
                            AdditionalRunEventNode();
                        }, false);
                    });
                    StartCoroutine(MonitorAdInterstitialFlag(VIU));
                }
                else { AdditionalRunEventNode(); }
            }
            catch
            {
                // Any exception from the setup is logged with a fixed message, and the chain still
                // advances so play continues.
                Debug.LogWarning("catch NullReferenceException");
                AdditionalRunEventNode();
            }
            yield break;
        }
        else if (i == 6)
        {
            SingletonMonoBehaviour<DBManager>.Instance.WriteGameState(0, 1);
            yield return new WaitForSeconds(0.5f);
            //スタッフロール別パネル出てきて、クリックでフェードアウト。その後タイトルに。
            GameObject CreditPanelIns = Instantiate(CreditPanelPref, stagingObj.transform.parent.transform, false);
            CreditPanelIns.GetComponentInChildren<Button>().onClick.AddListener(() =>
            {
                SingletonMonoBehaviour<SoundManager>.Instance.ButtonSE(1);
                Destroy(CreditPanelIns);
                CreditPanelIns = null;
            });
            StartCoroutine(CreditPanelIns.GetComponent<CreditPanel>().FlowCreditPanelCoroutine(() =>
            {
                StartCoroutine(IdleForNextTouchEvent(0.0f));//タップの瞬間によるポーズの解除を防ぐ。
                CreditPanelIns.GetComponent<Image>().raycastTarget = false;
            }));
            stagingObj.SetTrigger("FadeOut_Black2");
            yield return new WaitForSeconds(3f);
            // The panel is appended as the last child, so moving it to stagingObj's sibling index
            // pushes stagingObj one slot later and the staging cover draws over the credits. This
            // branch never advances the chain.
            int targetOrder = stagingObj.transform.GetSiblingIndex();
            CreditPanelIns.transform.SetSiblingIndex(targetOrder);
            yield break;
        }
        else if (i == 7)
        {
            // Returns to the Start scene with ContinueMusic cleared; call 11 does the same with it
            // set.
            Analytics.CustomEvent("ReturnTitle", new Dictionary<string, object>() { { "EPNo", CurrentState.SSChapter } });
            CurrentState.ContinueMusic = false;
            StartCoroutine(SingletonMonoBehaviour<UtilManager>.Instance.MoveSceneCoroutine("Start"));
            yield break;
        }
        else if (i == 8 && !DataManager.LoadData.IsInterlude)
        {
            // Here the text must be an integer chapter number; it is saved with SaveMethod(7,
            // true), and AdsTime is cleared.
            DataManager.LoadData.LastGameChapter = int.Parse(text);
            SingletonMonoBehaviour<UtilManager>.Instance.SaveMethod(7, true);
            CurrentState.AdsTime = false;
        }
        else if (i == 9)
        {
            titlecallChapter.gameObject.SetActive(true);
            titlecallSubTitle.gameObject.SetActive(true);
            titlecallChapter.text = "Epilogue";
            Regex regex = new Regex(@"size=[0-9]+");
            Match m = regex.Match(text);
            if (m.Success)
            {
                int fontSize = (int)((int.Parse(m.Value.Substring(5))) * CurrentState.fontScale);
                text = Regex.Replace(text, @"size=[0-9]+", "size=" + fontSize.ToString());
            }
            titlecallSubTitle.fontSize = titlecallSubTitle.fontSize;
            titlecallSubTitle.text = text;
            titleCallOverlay.gameObject.SetActive(true);
            titleCallAnim.SetTrigger("FadeinLetter");
            yield return new WaitForSeconds(3f);
            titlecallEnd.gameObject.SetActive(true);
        }
        else if (i == 10)
        {
            titlecallChapter.gameObject.SetActive(false);
            titlecallSubTitle.gameObject.SetActive(true);
            Regex regex2 = new Regex(@"size=[0-9]+");
            Match m2 = regex2.Match(text);
            if (m2.Success)
            {
                // Calls 10, 12 and 13 scale the size tag by 0.85, 1.1 and 1.0 on top of fontScale.
                // They also scale titlecallSubTitle.fontSize in place, so the change carries into
                // any later title call on the same Text.
                int fontSize = (int)((int.Parse(m2.Value.Substring(5))) * CurrentState.fontScale * 0.85f);
                text = Regex.Replace(text, @"size=[0-9]+", "size=" + fontSize.ToString());
            }
            titlecallSubTitle.fontSize = (int)(titlecallSubTitle.fontSize * 0.85f);
            titlecallSubTitle.text = text;
            titleCallOverlay.gameObject.SetActive(true);
            titleCallAnim.SetTrigger("FadeinLetter");
            yield return new WaitForSeconds(3f);
        }
        else if (i == 11)
        {
            CurrentState.ContinueMusic = true;
            StartCoroutine(SingletonMonoBehaviour<UtilManager>.Instance.MoveSceneCoroutine("Start"));
            yield break;
        }
        else if (i == 12)
        {
            titlecallChapter.gameObject.SetActive(false);
            titlecallSubTitle.gameObject.SetActive(true);
            Regex regex3 = new Regex(@"size=[0-9]+");
            Match m3 = regex3.Match(text);
            if (m3.Success)
            {
                int fontSize = (int)((int.Parse(m3.Value.Substring(5))) * CurrentState.fontScale * 1.1f);
                text = Regex.Replace(text, @"size=[0-9]+", "size=" + fontSize.ToString());
            }
            titlecallSubTitle.fontSize = (int)(titlecallSubTitle.fontSize * 1.1f);
            titlecallSubTitle.alignment = TextAnchor.MiddleCenter;
            titlecallSubTitle.text = text;
            titleCallOverlay.gameObject.SetActive(true);
            titleCallAnim.SetTrigger("FadeinLetter");
            yield return new WaitForSeconds(3f);
        }
        else if (i == 13)
        {
            Analytics.CustomEvent("TitleCall", new Dictionary<string, object>() { { "Chapter", DataManager.LoadData.LastGameChapter } });
            titlecallChapter.gameObject.SetActive(true);
            titlecallSubTitle.gameObject.SetActive(true);
            titlecallChapter.text = "Chapter" + DataManager.LoadData.LastGameChapter.ToString();
            // Calls 13 and 14 move the chapter and subtitle boxes to a fixed layout and set line
            // spacing to 0.7; no other call in this method restores these anchors.
            titlecallChapter.GetComponent<RectTransform>().anchorMax = new Vector2(0.85f, 0.89f);
            titlecallChapter.GetComponent<RectTransform>().anchorMin = new Vector2(0.15f, 0.67f);
            Regex regex3 = new Regex(@"size=[0-9]+");
            Match m3 = regex3.Match(text);
            if (m3.Success)
            {
                int fontSize = (int)((int.Parse(m3.Value.Substring(5))) * CurrentState.fontScale * 1.0f);
                text = Regex.Replace(text, @"size=[0-9]+", "size=" + fontSize.ToString());
            }
            titlecallSubTitle.lineSpacing = 0.7f;
            titlecallSubTitle.GetComponent<RectTransform>().anchorMax = new Vector2(0.85f, 0.7f);
            titlecallSubTitle.GetComponent<RectTransform>().anchorMin = new Vector2(0.15f, 0.3f);
            titlecallSubTitle.fontSize = (int)(titlecallSubTitle.fontSize * 1.0f);
            titlecallSubTitle.text = text;
            titleCallOverlay.gameObject.SetActive(true);
            titleCallAnim.SetTrigger("FadeinLetter");
            yield return new WaitForSeconds(3f);
            titlecallEnd.gameObject.SetActive(true);
            if (!DataManager.LoadDataOnDLC.PackB && !DataManager.LoadDataOnDLC.PackC && !DataManager.LoadDataOnDLC.Plan3)
            {
                CurrentState.AdsTime = true;
            }
        }
        else if (i == 14)
        {
            titlecallChapter.gameObject.SetActive(true);
            titlecallSubTitle.gameObject.SetActive(true);
            titlecallChapter.text = "Epilogue";
            titlecallChapter.GetComponent<RectTransform>().anchorMax = new Vector2(0.85f, 0.89f);
            titlecallChapter.GetComponent<RectTransform>().anchorMin = new Vector2(0.15f, 0.67f);
            Regex regex3 = new Regex("size=[0-9]+");
            Match m3 = regex3.Match(text);
            if (m3.Success)
            {
                int fontSize = (int)((int.Parse(m3.Value.Substring(5))) * CurrentState.fontScale);
                text = Regex.Replace(text, @"size=[0-9]+", "size=" + fontSize.ToString());
            }
            titlecallSubTitle.lineSpacing = 0.7f;
            titlecallSubTitle.GetComponent<RectTransform>().anchorMax = new Vector2(0.85f, 0.7f);
            titlecallSubTitle.GetComponent<RectTransform>().anchorMin = new Vector2(0.15f, 0.3f);
            titlecallSubTitle.fontSize = titlecallSubTitle.fontSize;
            titlecallSubTitle.text = text;
            titleCallOverlay.gameObject.SetActive(true);
            titleCallAnim.SetTrigger("FadeinLetter");
            yield return new WaitForSeconds(3f);
            titlecallEnd.gameObject.SetActive(true);
        }
        // Shared advance for every branch that did not leave early.
        AdditionalRunEventNode();
    }

    private IEnumerator IdleForNextTouchEvent(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        // Only the flag changes; the chain is not advanced.
        touchState = eTouchStatus.Idle;
    }

    private IEnumerator MoveMotionForExMoveEvent(Animator animCom, float waitTime)
    {
        // Keeps the walking animation on for the tween's duration, so the sprite animates while
        // iTween slides it.
        animCom.SetBool("beMove", true);
        yield return new WaitForSeconds(waitTime);
        animCom.SetBool("beMove", false);
    }

    public void SetElevatorState(int i)
    {
        // The raw value is saved even outside 0 to 4; for example, 7 is stored while elevatorState
        // keeps its old value.
        DataManager.LoadData.LastElevatorState = i;
        if (i == 0)
        {
            elevatorState = eElevatorStatus._1_4;
        }
        else if (i == 1)
        {
            elevatorState = eElevatorStatus._1_4_5;
        }
        else if (i == 2)
        {
            elevatorState = eElevatorStatus._1_4_B1;
        }
        else if (i == 3)
        {
            elevatorState = eElevatorStatus._1_4_6_BI;
        }
        else if (i == 4)
        {
            elevatorState = eElevatorStatus._1_4_5_6_BI;
        }
    }

    public void MapMove(int tileId)
    {
        // Position and data are saved before the transition begins. state becomes Event so the
        // move counts as an event until MapMoveCoroutine sets Idle.
        SingletonMonoBehaviour<Player>.Instance.UpdatePlayerPosition();
        DataManager.SaveCurrentData();
        SingletonMonoBehaviour<UtilManager>.Instance.SaveMethod(7, false);
        state = eStatus.Event;
        StartCoroutine(MapMoveCoroutine(tileId));
    }

    public IEnumerator MapMoveCoroutine(int tileId)
    {
        // Waits one frame at a time while the opening fade of OnGameStartFadein is still running.
        while (LoadGameFadeTime)
        {
            yield return null;
        }
        stagingObj.SetTrigger("MapMove");
        yield return new WaitForSeconds(0.5f);
        DestroyMapObj();
        // The DB lookup returns map id, x, y and rotation, in that order, for the given tile.
        int[] mapBox = SingletonMonoBehaviour<DBManager>.Instance.SelectMapMoveEvent(tileId);
        ResetMap(mapBox[0], mapBox[1], mapBox[2], mapBox[3]);
        if (SingletonMonoBehaviour<UtilManager>.Instance.debug_mode)
        {
            SingletonMonoBehaviour<UtilManager>.Instance.debug_map_id = mapBox[0];
        }
        stagingObj.SetTrigger("MapMove2");
        yield return new WaitForSeconds(0.75f);
        // state goes Idle before the new map's chain starts, and that chain sets Event again if it
        // exists.
        state = eStatus.Idle;
        ExecuteNewEventNode(-DataManager.LoadData.LastMapId);
    }

    private void DestroyMapObj()
    {
        // Destroy is deferred to the end of the frame, so these objects still exist while ResetMap
        // rebuilds the map in the same frame.
        GameObject[] destroyBg = GameObject.FindGameObjectsWithTag("destroy");
        foreach (GameObject obj in destroyBg)
        {
            Destroy(obj);
        }
    }

    private void ResetMap(int mapId, int x, int y, int rotate = -1)
    {
        // Stops the player's tweens and also clears iTween's static tween list, which is shared by
        // every tween, not only the player's.
        iTween.Stop(SingletonMonoBehaviour<Player>.Instance.mapObject.gameObject);
        iTween.tweens.Clear();
        SingletonMonoBehaviour<Player>.Instance.mapObject.PlayerAnim.SetBool("beMove", false);
        SingletonMonoBehaviour<Player>.Instance.mapObject.PositionReset(x, y);
        // A negative rotation keeps the player's current facing.
        if (rotate >= 0)
        {
            SingletonMonoBehaviour<Player>.Instance.mapObject.RotationObj2(rotate);
        }
        SingletonMonoBehaviour<MapManager>.Instance.RestartMap(mapId);
        // The player's new cell is marked 1000 after RestartMap has rebuilt the map.
        SingletonMonoBehaviour<MapManager>.Instance.LayerSetOnMapManager(new Point2(x, y), 1000);
    }

    public void MapMoveSpecial(int tileId)
    {
        // Tile 900 opens the floor panel in mode 0, and every other tile uses mode 1.
        if (tileId == 900)
        {
            SingletonMonoBehaviour<UtilManager>.Instance.OpenSelectFloorPanel(0);
        }
        else
        {
            SingletonMonoBehaviour<UtilManager>.Instance.OpenSelectFloorPanel(1);
        }
    }

    public IEnumerator OnGameStartFadein()
    {
        // The flag is held true only for the 1.5-second fade.
        LoadGameFadeTime = true;
        stagingObj.SetTrigger("FadeOut_Black2");
        yield return new WaitForSeconds(1.5f);
        LoadGameFadeTime = false;
    }

    public void ExecuteNewEventNode(int tileId)
    {
        // An unregistered tileId leaves everything unchanged, state included. A registered chain
        // must have at least one slot, because slot 0 runs at once.
        if (!eventDic.ContainsKey(tileId)) { return; }
        state = eStatus.Event;
        // entrance_hex animators are held in their idle state for the whole event and released by
        // DoExitEventCallback.
        GameObject[] entranceObjs = GameObject.FindGameObjectsWithTag("entrance_hex");
        foreach (GameObject obj in entranceObjs)
        {
            obj.GetComponent<Animator>().SetBool("idle", true);
        }
        runEventCount = 0;
        runTileId = tileId;
        eventDic[tileId][0].ExecuteEvent();
    }

    public void AdditionalRunEventNode()
    {
        // runEventCount is already the next slot's index because each step raises it before
        // advancing. With three slots, slot 0 counts to 1 and runs slot 1, and later slot 2 counts
        // to 3 so 3 >= 3 exits. Invoke and iTween call this method by name, so it must keep this
        // name.
        if (eventDic[runTileId].Length <= runEventCount)
        {
            DoExitEventCallback();
            return;
        }
        eventDic[runTileId][runEventCount].ExecuteEvent();
    }

    public void DoExitEventCallback()
    {
        // The callback runs at most once: it is cleared right after it returns, so a callback that
        // registers another one through SetExitEventCallback has it wiped here.
        if (exitEventCallback != null)
        {
            exitEventCallback();
            exitEventCallback = null;
        }
        GameObject[] entranceObjs = GameObject.FindGameObjectsWithTag("entrance_hex");
        foreach (GameObject obj in entranceObjs)
        {
            obj.GetComponent<Animator>().SetBool("idle", false);
        }
        state = eStatus.Idle;
        // Restores the walking speed that move steps changed, then records the player's position
        // and saves, so every finished event is persisted.
        SingletonMonoBehaviour<Player>.Instance.mapObject.moveSpeed = DataManager.LoadData.PlayerWalkSpeed;
        SingletonMonoBehaviour<Player>.Instance.UpdatePlayerPosition();
        DataManager.SaveCurrentData();
    }

    public void SetExitEventCallback(Action callback)
    {
        // Replaces any pending callback instead of adding to it.
        exitEventCallback = callback;
    }

    public void DebugRotateButton(int i)
    {
        // Applies the same absolute rotation to every registered map object.
        foreach (KeyValuePair<int, MapObject> pair in SingletonMonoBehaviour<MapManager>.Instance.objDic)
        {
            pair.Value.RotationObj2(i);
        }
    }

    public IEnumerator MonitorAdInterstitialFlag(ViewInterstitialUnit unit)
    {
        float startTime = Time.time;
        // Polls the unit's flags once per frame until its loopFlag goes false, so the handlers run
        // from this coroutine on Unity's main thread. If the ad has not opened 3 seconds after
        // monitoring began, the not-opened handler is called.
        while (unit.loopFlag)
        {
            yield return null;
            if (unit._closeFlag)
            {
                unit.HandleOnAdClosedForMainThread();
            }
            else if (!unit._openedFlag && (Time.time - startTime) > 3f)
            {
                unit.HandleOnAdNotOpenedForMainThread();
            }

        }
    }

    public IEnumerator ViewSkipAdsCoroutine()
    {
        // A short 0.3-second delay, then a save and the skip-ads dialog.
        yield return new WaitForSeconds(0.3f);
        SingletonMonoBehaviour<UtilManager>.Instance.SaveMethod(7, false);
        SingletonMonoBehaviour<UtilManager>.Instance.StartViewSkipAdsDialogMethod();
    }
    /// <summary>
    /// Runs action once after waitTime seconds; wait steps use it to open the skip-ads dialog after
    /// their delay.
    /// </summary>
    IEnumerator DelayMethod(float waitTime, Action action)
    {
        yield return new WaitForSeconds(waitTime);
        action();
    }

}
