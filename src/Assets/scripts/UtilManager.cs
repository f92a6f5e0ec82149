using UnityEngine;
using System.Collections;
using System.IO;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using Soltenix.Utils;
using UnityEngine.SceneManagement;

#if UNITY_ANDROID
	using GoogleMobileAds.Api;
#endif

public class UtilManager : SingletonMonoBehaviour<UtilManager> {

	public bool debug_mode = false;
	public bool refresh_DB = false;

	public bool show_grid = false;	//グリッドを表示する
	public bool hide_map_image = false;	//マップイメージを隠す

	[SerializeField] public int debug_map_id		  = 101;
	[SerializeField] public int debug_map_x 		  = 2;
	[SerializeField] public int debug_map_y 		  = 2;
	[SerializeField] public int debug_game_section	  = 0;
	[SerializeField] public int debug_player_image	  = 0;
	[SerializeField] public int debug_music = -1;
	[SerializeField] public string debug_mode_lng = "JP";


	public enum eUiStatus {Close, OpenSlidePanel, OpenSavePanel, OpenLoadPanel, Running};
	public GameObject UIOpenPanel;
	public GameObject BackColorImage_UIOpenPanel;
	public GameObject CheckPanel;
	public Text CheckPanelText;
	public GameObject CheckPanel2;
	public GameObject CheckPanel2_BackColorImage;
	public GameObject BackColorImage_CheckPanel;
	public GameObject SavePanelText;
	public GameObject LoadPanelText;
	public GameObject BackColorImage_TitleCall;
	public Text[]	   SavePanelSlotTitle;
	public Text[]	   SavePanelSlotDate;
	public Animator    NativeAdsCanvas;

	public eUiStatus				UiStatus;
	public Animator					SelectFloorPanel;
	public enum eSelectFloorPanelStatus {Close, LeftOpen, RightOpen};
	public eSelectFloorPanelStatus	SelectFloorPanelStatus;
	public enum eCheckStatus {Close, Open, Running};
	public eCheckStatus				CheckStatus;
	public enum eTitleCallStatus {Normal, Select, TitleCall};
	public eTitleCallStatus			TitleCallStatus;
	public event Action				PushOKButtonCallback;
	public event Action				PushCancelButtonCallback;
	public Animator					OverallFadeOutImage;
	public Animator					ShareButtonMini;
	public enum eShareButtonStatus {Close, Open};
	public eShareButtonStatus		ShareButtonStatus;


	/// <summary>
	/// 初期化
	/// </summary>
	void Start () {
		if(UtilManager.Instance.debug_mode) {
			DataManager.LoadData.LastGameSection    = debug_game_section;
			DataManager.LoadData.LastMapId			= UtilManager.Instance.debug_map_id;
			DataManager.LoadData.LastGridPositionX  = UtilManager.Instance.debug_map_x;
			DataManager.LoadData.LastGridPositionY	= UtilManager.Instance.debug_map_y;
			DataManager.LoadData.LastShape			= UtilManager.Instance.debug_player_image;
			DataManager.LoadData.LastMusic			= UtilManager.Instance.debug_music;
			DataManager.LoadDataOnDLC.Language		= debug_mode_lng;
		}else if(CurrentState.IsNewGame){
			DataManager.LoadData.LastGameChapter	= 1;
			DataManager.LoadData.LastMapTitle		= string.Empty;
			DataManager.LoadData.LastMapId			= 109;
			DataManager.LoadData.LastGridPositionX	= 5;
			DataManager.LoadData.LastGridPositionY	= 5;
			DataManager.LoadData.LastRotate			= 0;
			DataManager.LoadData.LastShape			= 0;
			DataManager.LoadData.LastMusic			= -1;
			DataManager.LoadData.IsInterlude		= false;
			DataManager.LoadData.LastElevatorState  = 0;
			DataManager.LoadData.PlayerWalkSpeed	= 0.1f;
		}

		if(UtilManager.Instance.refresh_DB || CurrentState.IsNewGame) {
			//イベントマネージャーを初期化
			var db = new SqliteDatabase(ConstUtil.Game.DB_NAME, false);
			var query = "DELETE FROM CurrentMapObj WHERE 1;";
			db.ExecuteNonQuery(query);
			query = "DELETE FROM CurrentEvent WHERE 1;";
			db.ExecuteNonQuery(query);
		}

		//サウンドマネージャーを初期化
		if(UtilManager.Instance.debug_mode) {
			SoundManager.Instance.InitializeSoundManager();
			NonDestoryManager.Instance.AdjustmentSize();
		}

		EventManager.Instance.SetElevatorState(DataManager.LoadData.LastElevatorState);

		DBManager.Instance.LoadSaveSlotTextData();
		UpdateSaveSlotText();

		StartMainGame();
	}
		

	public void StartMainGame(){

		TalkManager.Instance.bigPanel       .SetActive(true);
		TalkManager.Instance.normalPanel    .SetActive(true);
		TalkManager.Instance.smallPanel     .SetActive(true);
		TalkManager.Instance.monologuePanel .SetActive(true);
		TalkManager.Instance.subPanel 		.SetActive(true);
		TalkManager.Instance.namePanel   	.SetActive(true);
		TalkManager.Instance.subNamePanel	.SetActive(true);
		TalkManager.Instance.ViewBackLogButton.SetActive(true);
		NonDestoryManager.Instance.FitFontSizeToScreenSize();
		TalkManager.Instance.bigPanel       .SetActive(false);
		TalkManager.Instance.normalPanel    .SetActive(false);
		TalkManager.Instance.smallPanel     .SetActive(false);
		TalkManager.Instance.monologuePanel .SetActive(false);
		TalkManager.Instance.subPanel 		.SetActive(false);
		TalkManager.Instance.namePanel   	.SetActive(false);
		TalkManager.Instance.subNamePanel	.SetActive(false);
		TalkManager.Instance.ViewBackLogButton.SetActive(false);


		//イベントマネージャーの初期化
		EventManager.Instance.InitializeEventManager();

		if(UtilManager.Instance.debug_mode || CurrentState.IsNewGame) {
			DBManager.Instance.ChangeCurrentEventTable();
			DBManager.Instance.ChangeCurrentMapObjTable();
		}

		//マップマネージャーの初期化
		MapManager.Instance.InitializeMapManager();


		MapBox.Instance.LoadMapImage(DataManager.LoadData.LastMapId);
		Player.Instance.mapObject.PositionReset(DataManager.LoadData.LastGridPositionX, DataManager.LoadData.LastGridPositionY);
		Player.Instance.mapObject.InitializeObj(1000, 
												new Point2(DataManager.LoadData.LastGridPositionX, DataManager.LoadData.LastGridPositionY),
												true,"プレイヤー",
												0,
												1,
												0,
												DataManager.LoadData.LastRotate);

		if(DataManager.LoadData.LastShape != 0){
			Player.Instance.ChangeImage(DataManager.LoadData.LastShape);
		}

		if(DataManager.LoadData.LastMusic != -1){
			SoundManager.Instance.StartBGM(DataManager.LoadData.LastMusic, 0.0f, false);
		}

		//ゲームスタート時フェードインコルーチン
		if(!DataManager.LoadData.IsInterlude && !CurrentState.IsNewGame){
			StartCoroutine(EventManager.Instance.OnGameStartFadein());
		}

		if(!CurrentState.IsNewGame){
			StartCoroutine(TapEffect());
		}


		if(debug_mode || DataManager.LoadData.IsInterlude || CurrentState.IsNewGame){
			EventManager.Instance.ExecuteNewEventNode(-DataManager.LoadData.LastMapId);
		}

	}


	private void UpdateSaveSlotText () {
		
		for(int i=0; i<8 ; i++){
			if(CurrentState.SaveSlotUse[i]){
				SavePanelSlotTitle[i].text = CurrentState.SaveSlotTitle[i];
				SavePanelSlotDate[i].text = CurrentState.SaveSlotDate[i];
			}else{
				SavePanelSlotTitle[i].text = "no data";
				SavePanelSlotTitle[i].GetComponent<RectTransform>().anchorMin = new Vector2(0.1f,0.1f);
			}
		}

	}



	//各UIの開閉
	public void PushOpenUI(){
		if(UiStatus == eUiStatus.Running){
			return;
		}


		if(EventManager.Instance.state == EventManager.eStatus.Event && CurrentState.SS){
			SoundManager.Instance.ButtonSE(1);
			StartCoroutine(PushCheckUICoroutine(-1));
		}else if(EventManager.Instance.state == EventManager.eStatus.Event){
			return;
		}else{
			SoundManager.Instance.ButtonSE(2);
			StartCoroutine(PushOpenUICoroutine());
		}


	}

	public IEnumerator PushOpenUICoroutine(){
		if(UiStatus == eUiStatus.Close){

			
			AdmobNativeAds2.Instance.ChangeColliderSize();

			UiStatus = eUiStatus.Running;
			Player.Instance.mapObject.canMove = MapObject.eMove.denyMove;
			BackColorImage_UIOpenPanel.SetActive(true);
			UIOpenPanel.GetComponent<Animator>().SetBool("openMenu",true);
			NativeAdsCanvas.SetBool("ViewBackground",true);


			TalkManager.Instance.textWindowCanvas.gameObject.SetActive(true);
			TalkManager.Instance.ViewBackLogButton.SetActive(true);
			TalkManager.Instance.ViewBackLogButton.GetComponent<Animator>().SetBool("FadeIn",true);

			yield return new WaitForSeconds(0.41f);
			UiStatus = eUiStatus.OpenSlidePanel;

		}else if(UiStatus == eUiStatus.OpenSlidePanel){
			UiStatus = eUiStatus.Running;
			Player.Instance.mapObject.canMove = MapObject.eMove.allowMove;
			UIOpenPanel.GetComponent<Animator>().SetBool("openMenu",false);
			NativeAdsCanvas.SetBool("ViewBackground",false);
			TalkManager.Instance.ViewBackLogButton.GetComponent<Animator>().SetBool("FadeIn",false);
			TalkManager.Instance.BackLogStatus = TalkManager.eBackLogStatus.Close;


			yield return new WaitForSeconds(0.41f);
			TalkManager.Instance.textWindowCanvas.gameObject.SetActive(false);
			TalkManager.Instance.ViewBackLogButton.SetActive(false);
			TalkManager.Instance.BackLogStatus = TalkManager.eBackLogStatus.Idle;
			BackColorImage_UIOpenPanel.SetActive(false);
			UiStatus = eUiStatus.Close;

			GoogleAdsScript.Instance.RequestAdmobNativeAds(AdmobNativeAds2.Instance.targetObj, false);
			NativeAdsCanvas.transform.Find("ElementAds2").gameObject.SetActive(false);
		}else if(UiStatus == eUiStatus.OpenSavePanel
			  || UiStatus == eUiStatus.OpenLoadPanel){
			UiStatus = eUiStatus.Running;
			Player.Instance.mapObject.canMove = MapObject.eMove.allowMove;
			UIOpenPanel.GetComponent<Animator>().SetBool("openSavePanel",false);
			UIOpenPanel.GetComponent<Animator>().SetBool("openLoadPanel",false);
			UIOpenPanel.GetComponent<Animator>().SetBool("openMenu",false);
			NativeAdsCanvas.SetBool("ViewBackground",false);
			TalkManager.Instance.ViewBackLogButton.GetComponent<Animator>().SetBool("FadeIn",false);
			TalkManager.Instance.BackLogStatus = TalkManager.eBackLogStatus.Close;
			yield return new WaitForSeconds(0.41f);
			TalkManager.Instance.textWindowCanvas.gameObject.SetActive(false);
			TalkManager.Instance.ViewBackLogButton.SetActive(false);
			TalkManager.Instance.BackLogStatus = TalkManager.eBackLogStatus.Idle;
			BackColorImage_UIOpenPanel.SetActive(false);
			UiStatus = eUiStatus.Close;

			GoogleAdsScript.Instance.RequestAdmobNativeAds(AdmobNativeAds2.Instance.targetObj, false);
			NativeAdsCanvas.transform.Find("ElementAds2").gameObject.SetActive(false);

		}

		yield break;
	
	}


	//セーブパネルを開く
	public void PushOpenSavePanelUI(){
		if(EventManager.Instance.state == EventManager.eStatus.Event)	{
			return;
		}

		if(UiStatus == eUiStatus.Running){
			return;
		}


		SoundManager.Instance.ButtonSE(1);
		StartCoroutine(PushOpenSavePanelUICoroutine());
	
	}


	//セーブパネルを開く
	public IEnumerator PushOpenSavePanelUICoroutine(){
			if(UiStatus == eUiStatus.OpenSlidePanel){
				UiStatus = eUiStatus.Running;
				UIOpenPanel.GetComponent<Animator>().SetBool("openSavePanel",true);
				yield return new WaitForSeconds(0.41f);
				UiStatus = eUiStatus.OpenSavePanel;
			}else if(UiStatus == eUiStatus.OpenSavePanel){
				UiStatus = eUiStatus.Running;
				UIOpenPanel.GetComponent<Animator>().SetBool("openSavePanel",false);
				yield return new WaitForSeconds(0.41f);
				UiStatus = eUiStatus.OpenSlidePanel;
			}else if(UiStatus == eUiStatus.OpenLoadPanel){
				UiStatus = eUiStatus.Running;
				UIOpenPanel.GetComponent<Animator>().SetTrigger("loadTosave");
				UIOpenPanel.GetComponent<Animator>().SetBool("openLoadPanel",false);
				UIOpenPanel.GetComponent<Animator>().SetBool("openSavePanel",true); 
				yield return new WaitForSeconds(0.41f);
				UiStatus = eUiStatus.OpenSavePanel;
			}
	
	}


	//ロードパネルを開く
	public void PushOpenLoadPanelUI(){
		if(EventManager.Instance.state == EventManager.eStatus.Event)	{
			return;
		}

		if(UiStatus == eUiStatus.Running){
			return;
		}


		SoundManager.Instance.ButtonSE(1);
		StartCoroutine(PushOpenLoadPanelUICoroutine());
	
	}


	//ロードパネルを開く
	public IEnumerator PushOpenLoadPanelUICoroutine(){
			if(UiStatus == eUiStatus.OpenSlidePanel){
				UiStatus = eUiStatus.Running;
				UIOpenPanel.GetComponent<Animator>().SetBool("openLoadPanel",true);
				yield return new WaitForSeconds(0.41f);
				UiStatus = eUiStatus.OpenLoadPanel;
			}else if(UiStatus == eUiStatus.OpenLoadPanel){
				UiStatus = eUiStatus.Running;
				UIOpenPanel.GetComponent<Animator>().SetBool("openLoadPanel",false);
				yield return new WaitForSeconds(0.41f);
				UiStatus = eUiStatus.OpenSlidePanel;
			}else if(UiStatus == eUiStatus.OpenSavePanel){
				UiStatus = eUiStatus.Running;
				UIOpenPanel.GetComponent<Animator>().SetTrigger("saveToload");
				UIOpenPanel.GetComponent<Animator>().SetBool("openSavePanel",false);
				UIOpenPanel.GetComponent<Animator>().SetBool("openLoadPanel",true); 
				yield return new WaitForSeconds(0.41f);
				UiStatus = eUiStatus.OpenLoadPanel;
			}
	
	}

	public void OpenSelectFloorPanel(int i){
		if(i == 0){
			SelectFloorPanelStatus = eSelectFloorPanelStatus.LeftOpen;
		}else{
			SelectFloorPanelStatus = eSelectFloorPanelStatus.RightOpen;
		}

		if(EventManager.Instance.elevatorState == EventManager.eElevatorStatus._1_4){
			SelectFloorPanel.SetBool("1_4Open",true);
		}else if(EventManager.Instance.elevatorState == EventManager.eElevatorStatus._1_4_5){
			SelectFloorPanel.SetBool("1_4_5Open",true);
		}else if(EventManager.Instance.elevatorState == EventManager.eElevatorStatus._1_4_B1){
			SelectFloorPanel.SetBool("1_4_B1Open",true);
		}else if(EventManager.Instance.elevatorState == EventManager.eElevatorStatus._1_4_6_BI){
			SelectFloorPanel.SetBool("1_4_6_B1Open",true);
		}else if(EventManager.Instance.elevatorState == EventManager.eElevatorStatus._1_4_5_6_BI){
			SelectFloorPanel.SetBool("FullOpen",true);
		}

	}

	public void PushSelectFloorPanel(int i){
		if(SelectFloorPanelStatus == eSelectFloorPanelStatus.Close){
			return;
		}

		if(EventManager.Instance.elevatorState == EventManager.eElevatorStatus._1_4){
			SelectFloorPanel.SetBool("1_4Open",false);
		}else if(EventManager.Instance.elevatorState == EventManager.eElevatorStatus._1_4_5){
			SelectFloorPanel.SetBool("1_4_5Open",false);
		}else if(EventManager.Instance.elevatorState == EventManager.eElevatorStatus._1_4_B1){
			SelectFloorPanel.SetBool("1_4_B1Open",false);
		}else if(EventManager.Instance.elevatorState == EventManager.eElevatorStatus._1_4_6_BI){
			SelectFloorPanel.SetBool("1_4_6_B1Open",false);
		}else if(EventManager.Instance.elevatorState == EventManager.eElevatorStatus._1_4_5_6_BI){
			SelectFloorPanel.SetBool("FullOpen",false);
		}

		if(SelectFloorPanelStatus == eSelectFloorPanelStatus.LeftOpen){
			if(i == 0){
				EventManager.Instance.MapMove(138);
			}else if(i == 1){
				EventManager.Instance.MapMove(124);
			}else if(i == 2){
				EventManager.Instance.MapMove(132);
			}else if(i == 3){
				EventManager.Instance.MapMove(128);
			}else if(i == 4){
				EventManager.Instance.MapMove(130);
			}
		}else if(SelectFloorPanelStatus == eSelectFloorPanelStatus.RightOpen){
			if(i == 0){
				EventManager.Instance.MapMove(139);
			}else if(i == 1){
				EventManager.Instance.MapMove(125);
			}else if(i == 2){
				EventManager.Instance.MapMove(133);
			}else if(i == 3){
				EventManager.Instance.MapMove(129);
			}else if(i == 4){
				EventManager.Instance.MapMove(131);
			}
		}

		SelectFloorPanelStatus = eSelectFloorPanelStatus.Close;

	}


	//状態確認画面を開く
	public void PushCheckUI(int i){
		if(CurrentState.AdsTime){
			PushCancelButtonCallback();
			return;
		}


		if(EventManager.Instance.state == EventManager.eStatus.Event && TitleCallStatus == eTitleCallStatus.Normal && CurrentState.SS){
			if(CheckStatus == eCheckStatus.Running || UiStatus == eUiStatus.Running){
				return;
			}
			SoundManager.Instance.ButtonSE(1);
			StartCoroutine(PushCheckUICoroutine(i));
		}else if(EventManager.Instance.state == EventManager.eStatus.Event && TitleCallStatus == eTitleCallStatus.Normal){
			return;
		}else{
			if(TitleCallStatus == eTitleCallStatus.Select){
				PushCancelButtonCallback();
				PushCancelButtonCallback =  null;
				return;
			}else{
				if(CheckStatus == eCheckStatus.Running || UiStatus == eUiStatus.Running){
					return;
				}

				if(UiStatus == eUiStatus.OpenSavePanel && i == 7){
					return;
				}

				SoundManager.Instance.ButtonSE(1);
				StartCoroutine(PushCheckUICoroutine(i));
			}


			
		}
	}


	//状態確認画面を開く
	public IEnumerator PushCheckUICoroutine(int i){
		if(CheckStatus == eCheckStatus.Close){
			if(i == -1){
				CheckPanelText.text = ConstUtil.UITEXT.Finish;
				PushOKButtonCallback = delegate(){
					CheckStatus = eCheckStatus.Running;
					TalkManager.Instance.ViewBackLogButton.GetComponent<Animator>().SetBool("FadeIn",false);
					StartCoroutine(MoveSceneCoroutine("Start"));
				};
			}else if(UiStatus == eUiStatus.OpenLoadPanel){
				CheckPanelText.text = ConstUtil.UITEXT.Load;

				PushOKButtonCallback = delegate(){

						if(CurrentState.SaveSlotUse[i] == false){
							StartCoroutine(PushCheckUICoroutine(0));
							return;
						}

						CurrentState.IsNewGame = false;

						DBManager.Instance.ReadAndCopySaveData(i);
						DBManager.Instance.ReadSaveSlotData(i);
						CheckStatus = eCheckStatus.Running;
						StartCoroutine(MoveSceneCoroutine("Main"));
				};
			}else if(UiStatus == eUiStatus.OpenSavePanel){
				CheckPanelText.text = ConstUtil.UITEXT.Save;
				PushOKButtonCallback = delegate(){
						SaveMethod(i);
						CheckStatus = eCheckStatus.Running;

						if(!DataManager.LoadData.IsInterlude){

							try{
								if(DataManager.LoadDataOnDLC.Language == "CH"			
									&& (Application.platform == RuntimePlatform.Android)
									&& GoogleAdsScript.Instance.Adview	){


									ViewInterstitialUnit viewInterstitialUnit = new ViewInterstitialUnit(

										//Closedしたら実行
										delegate(){

											CheckStatus = eCheckStatus.Open;
											StartCoroutine(PushCheckUICoroutine(0));

										},

										3.0f,

										//Load不可なら実行
										delegate(){

											GoogleAdsScript.Instance.ShowRewardedUnityVideo(
												
												//Closedしたら実行
												delegate(){

													CheckStatus = eCheckStatus.Open;
													StartCoroutine(PushCheckUICoroutine(0));
												},
												//Load不可なら実行
												delegate(){

													CheckStatus = eCheckStatus.Open;
													StartCoroutine(PushCheckUICoroutine(0));
												},

												false
											);

										}
									);

									StartCoroutine(EventManager.Instance.MonitorAdInterstitialFlag(viewInterstitialUnit));

								}else if( Application.platform == RuntimePlatform.Android
										||Application.platform == RuntimePlatform.IPhonePlayer){

									ViewInterstitialUnit viewInterstitialUnit = new ViewInterstitialUnit(

										//Closedしたら実行
										delegate(){

											CheckStatus = eCheckStatus.Open;
											StartCoroutine(PushCheckUICoroutine(0));

										},

										3.0f,

										//Load不可なら実行
										delegate(){

											GoogleAdsScript.Instance.ShowRewardedUnityVideo(
												
												//Closedしたら実行
												delegate(){

													CheckStatus = eCheckStatus.Open;
													StartCoroutine(PushCheckUICoroutine(0));
												},
												//Load不可なら実行
												delegate(){

													CheckStatus = eCheckStatus.Open;
													StartCoroutine(PushCheckUICoroutine(0));
												},

												false
											);

										}
									);

									StartCoroutine(EventManager.Instance.MonitorAdInterstitialFlag(viewInterstitialUnit));

								}else{
									CheckStatus = eCheckStatus.Open;
									StartCoroutine(PushCheckUICoroutine(0));
								}

							}catch{
								Debug.LogWarning("catch NullReferenceException");
								CheckStatus = eCheckStatus.Open;
								StartCoroutine(PushCheckUICoroutine(0));
							}

						}else{
							CheckStatus = eCheckStatus.Open;
							StartCoroutine(PushCheckUICoroutine(0));
						}
				};
			}


			CheckStatus = eCheckStatus.Running;
			BackColorImage_CheckPanel.SetActive(true);
			CheckPanel.GetComponent<Animator>().SetBool("openCheckPanel",true);
			yield return new WaitForSeconds(0.21f);
			CheckStatus = eCheckStatus.Open;
		}else if(CheckStatus == eCheckStatus.Open){
			CheckStatus = eCheckStatus.Running;
			CheckPanel.GetComponent<Animator>().SetBool("openCheckPanel",false);
			yield return new WaitForSeconds(0.41f);
			BackColorImage_CheckPanel.SetActive(false);
			CheckStatus = eCheckStatus.Close;
			PushOKButtonCallback = null;
		}
	

	}

	public void SaveMethod(int i, bool autoSaveIsInterlude = false){

		string mapTitleName;
		if(DataManager.LoadDataOnDLC.Language == "JP" 
		|| DataManager.LoadDataOnDLC.Language == "CH"){
			mapTitleName = "第" + DataManager.LoadData.LastGameChapter + "章　" + DataManager.LoadData.LastMapTitle;
		}else{
			mapTitleName = "Ch." + DataManager.LoadData.LastGameChapter + "　" + DataManager.LoadData.LastMapTitle;
			if(mapTitleName.Length > 37){
				mapTitleName = mapTitleName.Substring(0,36) + "...";
			}
		}

		var		nowDate      = System.DateTime.Now;
		string	saveDate	 = nowDate.Year.ToString() + "/"
							 + nowDate.Month.ToString() + "/"
							 + nowDate.Day.ToString() + " "
							 + nowDate.Hour.ToString() + ":"
							 + nowDate.Minute.ToString();

		SavePanelSlotTitle[i].text = mapTitleName;
		SavePanelSlotDate [i].text = saveDate;
		if(CurrentState.SaveSlotUse[i] == false){
			SavePanelSlotTitle[i].GetComponent<RectTransform>().anchorMin = new Vector2(0.1f,0.5f);
		}

		int isInterlude = 0;
		if(DataManager.LoadData.IsInterlude || autoSaveIsInterlude){
			isInterlude = 1;
		}

		DBManager.Instance.WriteSaveSlotData(i,
											1,
											mapTitleName,
											saveDate,
											DataManager.LoadData.LastGameSection,
											DataManager.LoadData.LastGameChapter,
											Player.Instance.mapObject.currentGridPosition.x,
											Player.Instance.mapObject.currentGridPosition.y,
											DataManager.LoadData.LastMapId,
											Player.Instance.mapObject.rotate,
											DataManager.LoadData.LastShape,
											DataManager.LoadData.LastMusic,
											isInterlude,
											DataManager.LoadData.LastElevatorState);
	}


	public void PushOKButton(){
		if(CheckStatus == eCheckStatus.Running){
			return;
		}

		if(EventManager.Instance.state == EventManager.eStatus.Event && TitleCallStatus == eTitleCallStatus.Normal && !CurrentState.SS && !CurrentState.AdsTime){
			return;
		}


		SoundManager.Instance.ButtonSE(1);
		if(PushOKButtonCallback == null){
			StartCoroutine(PushCheckUICoroutine(0));
		}else{
			PushOKButtonCallback();
			PushOKButtonCallback = null;
		}

	}


	public void StartTitleCallSaveMethod(){
		DataManager.LoadData.IsInterlude = true;
		TalkManager.Instance.ResetTalkPanel();
		StartCoroutine(StartTitleCallSaveMethodCoroutine());
	}

	public IEnumerator StartTitleCallSaveMethodCoroutine(){
		CheckPanelText.text = ConstUtil.UITEXT.SaveUptoThisPoint;
		PushOKButtonCallback = delegate(){
			TitleCallStatus = eTitleCallStatus.TitleCall;
			PushCancelButtonCallback = null;
			StartCoroutine(OpenLoadPanelOnTitleCallMethodCoroutine());
		};
		PushCancelButtonCallback = delegate(){
			StartCoroutine(PushCheckUICoroutine(0));
			PushCancelButtonCallback = null;
			TitleCallStatus = eTitleCallStatus.Normal;
			EventManager.Instance.LogoImage_mini.SetBool("view",false);

			DataManager.LoadData.IsInterlude = false;
			EventManager.Instance.AdditionalRunEventNode();
		};


		CheckStatus = eCheckStatus.Running;
		BackColorImage_CheckPanel.SetActive(true);
		CheckPanel.GetComponent<Animator>().SetBool("openCheckPanel",true);
		yield return new WaitForSeconds(0.5f);
		TitleCallStatus = eTitleCallStatus.Select;
		CheckStatus = eCheckStatus.Open;
	}

	public IEnumerator OpenLoadPanelOnTitleCallMethodCoroutine(){
		StartCoroutine(PushCheckUICoroutine(0));
		UiStatus = eUiStatus.Running;
		UIOpenPanel.GetComponent<Animator>().SetBool("titleCall",true);
		yield return new WaitForSeconds(0.41f);
		BackColorImage_TitleCall.SetActive(true);
		UiStatus = eUiStatus.OpenSavePanel;
	}

	public void FinishTitleCallSaveMethod(){
		StartCoroutine(FinishTitleCallSaveMethodCoroutine());
	}

	public IEnumerator FinishTitleCallSaveMethodCoroutine(){
		UiStatus = eUiStatus.Running;
		PushCheckUI(0);
		UIOpenPanel.GetComponent<Animator>().SetBool("titleCall",false);
		BackColorImage_TitleCall.SetActive(false);
		yield return new WaitForSeconds(0.41f);
		UiStatus = eUiStatus.Close;
		TitleCallStatus = eTitleCallStatus.Normal;

		EventManager.Instance.LogoImage_mini.SetBool("view",false);
		DataManager.LoadData.IsInterlude = false;
		EventManager.Instance.AdditionalRunEventNode();
	}


	public void StartSkipAdsDialogMethod(){
		TalkManager.Instance.ResetTalkPanel();
		StartCoroutine(StartSkipAdsDialogMethodCoroutine());
	}

	public IEnumerator StartSkipAdsDialogMethodCoroutine(){
		CheckPanelText.text = ConstUtil.UITEXT.SkipAds;
		PushOKButtonCallback = delegate(){
			PushCancelButtonCallback = null;
			StartCoroutine(PushOKButtonFotSkipAdsCoroutine());
			CurrentState.ViewSkipAds = true;
		};
		PushCancelButtonCallback = delegate(){
			PushCancelButtonCallback = null;
			StartCoroutine(PushChancelButtonViewAdsCoroutine());
		};


		CheckStatus = eCheckStatus.Running;
		CheckPanel.GetComponent<Animator>().SetBool("openCheckPanel",true);
		yield return new WaitForSeconds(0.5f);
		CheckStatus = eCheckStatus.Open;
	}

	public IEnumerator PushOKButtonFotSkipAdsCoroutine(){
		StartCoroutine(PushCheckUICoroutine(0));
		yield return new WaitForSeconds(0.8f);

		EventManager.Instance.AdditionalRunEventNode();
	}

	public IEnumerator PushChancelButtonViewAdsCoroutine(){
		StartCoroutine(PushCheckUICoroutine(0));
		yield return new WaitForSeconds(0.5f);

		try{
			if(DataManager.LoadDataOnDLC.Language == "CH"			
				&& (Application.platform == RuntimePlatform.Android)
				&& GoogleAdsScript.Instance.Adview	){


				ViewInterstitialUnit viewInterstitialUnit = new ViewInterstitialUnit(

					//Closedしたら実行
					delegate(){

						EventManager.Instance.AdditionalRunEventNode();

					},

					3.0f,

					//Load不可なら実行
					delegate(){

						GoogleAdsScript.Instance.ShowRewardedUnityVideo(
							//Closedしたら実行
							delegate(){

								EventManager.Instance.AdditionalRunEventNode();

							},
							//Load不可なら実行
							delegate(){

								EventManager.Instance.AdditionalRunEventNode();

							},

							false
						);


					}
				);

				StartCoroutine(EventManager.Instance.MonitorAdInterstitialFlag(viewInterstitialUnit));

			}else if( Application.platform == RuntimePlatform.Android
					||Application.platform == RuntimePlatform.IPhonePlayer){

				ViewInterstitialUnit viewInterstitialUnit = new ViewInterstitialUnit(

					//Closedしたら実行
					delegate(){

						EventManager.Instance.AdditionalRunEventNode();

					},

					3.0f,

					//Load不可なら実行
					delegate(){

						GoogleAdsScript.Instance.ShowRewardedUnityVideo(
							//Closedしたら実行
							delegate(){

								EventManager.Instance.AdditionalRunEventNode();

							},
							//Load不可なら実行
							delegate(){

								EventManager.Instance.AdditionalRunEventNode();

							},

							false
						);


					}
				);

				StartCoroutine(EventManager.Instance.MonitorAdInterstitialFlag(viewInterstitialUnit));

			}else{
				EventManager.Instance.AdditionalRunEventNode();
			}

		}catch{
			Debug.LogWarning("catch NullReferenceException");
			EventManager.Instance.AdditionalRunEventNode();
		}
	}


	public void StartViewSkipAdsDialogMethod(){
		EventManager.Instance.state = EventManager.eStatus.Event;
		TalkManager.Instance.ResetTalkPanel();
		StartCoroutine(StartViewSkipAdsDialogMethodCoroutine());
	}

	public IEnumerator StartViewSkipAdsDialogMethodCoroutine(){
		CheckPanel2_BackColorImage.SetActive(true);
		CheckStatus = eCheckStatus.Running;
		CheckPanel2.GetComponent<Animator>().SetBool("OpenCheckPanel2",true);
		yield return new WaitForSeconds(0.41f);
		CheckStatus = eCheckStatus.Open;
	}

	public void PushOkButtonForStartViewSkipAds(){
		CheckStatus = eCheckStatus.Running;
		CheckPanel2.GetComponent<Animator>().SetBool("OpenCheckPanel2",false);


		try{
			if(DataManager.LoadDataOnDLC.Language == "CH"			
				&& (Application.platform == RuntimePlatform.Android)
				&& GoogleAdsScript.Instance.Adview	){


				ViewInterstitialUnit viewInterstitialUnit = new ViewInterstitialUnit(

					//Closedしたら実行
					delegate(){

						StartCoroutine(PushOkButtonForStartViewSkipAdsCoroutine());

					},

					3.0f,

					//Load不可なら実行
					delegate(){

						GoogleAdsScript.Instance.ShowRewardedUnityVideo(
							//Closedしたら実行
							delegate(){

								StartCoroutine(PushOkButtonForStartViewSkipAdsCoroutine());

							},
							//Load不可なら実行
							delegate(){

								StartCoroutine(PushOkButtonForStartViewSkipAdsCoroutine());

							},

							false
						);


					}
				);

				StartCoroutine(EventManager.Instance.MonitorAdInterstitialFlag(viewInterstitialUnit));

			}else if( Application.platform == RuntimePlatform.Android
					||Application.platform == RuntimePlatform.IPhonePlayer){

				ViewInterstitialUnit viewInterstitialUnit = new ViewInterstitialUnit(

					//Closedしたら実行
					delegate(){

						StartCoroutine(PushOkButtonForStartViewSkipAdsCoroutine());

					},

					3.0f,

					//Load不可なら実行
					delegate(){

						GoogleAdsScript.Instance.ShowRewardedUnityVideo(
							//Closedしたら実行
							delegate(){

								StartCoroutine(PushOkButtonForStartViewSkipAdsCoroutine());

							},
							//Load不可なら実行
							delegate(){

								StartCoroutine(PushOkButtonForStartViewSkipAdsCoroutine());

							},

							false
						);


					}
				);

				StartCoroutine(EventManager.Instance.MonitorAdInterstitialFlag(viewInterstitialUnit));

			}else{
				StartCoroutine(PushOkButtonForStartViewSkipAdsCoroutine());
			}

		}catch{
			Debug.LogWarning("catch NullReferenceException");
			StartCoroutine(PushOkButtonForStartViewSkipAdsCoroutine());
		}
	}

	public IEnumerator PushOkButtonForStartViewSkipAdsCoroutine(){
		yield return new WaitForSeconds(0.41f);

		CheckStatus = eCheckStatus.Close;
		EventManager.Instance.state = EventManager.eStatus.Idle;
		CheckPanel2_BackColorImage.SetActive(false);
	}


	public IEnumerator MoveSceneCoroutine(string name){
		if(!CurrentState.ContinueMusic){
			SoundManager.Instance.StopBGM(1f,true);
		}
		OverallFadeOutImage.SetBool("fadeout",true);

		yield return new WaitForSeconds(1.5f);
		CurrentState.didAdjustFontSize = false;
		AsyncOperation loadScene = SceneManager.LoadSceneAsync(name);
		loadScene.allowSceneActivation = true;
		yield return loadScene;

	}


	public IEnumerator TapEffect(){
		yield return new WaitForSeconds(1.5f);

		ShareButtonMini.SetTrigger("TapEffect");
		yield return new WaitForSeconds(1.15f);
		PushTransparentButton();

	}


	public void PushTransparentButton(){
		ShareButtonMini.SetTrigger("ViewShareButton");
	}



	public void PushShareGameButton(){
		SoundManager.Instance.ButtonSE(1);
		StartCoroutine(ShareGameCoroutine (1));
	}
	IEnumerator ShareGameCoroutine (int id){
		ShareButtonMini.gameObject.SetActive(false);

		yield return null;

		ShareButtonMini.gameObject.SetActive(true);

		var captureDirectory = Application.persistentDataPath;
		var captureFileName = "ScreenShot.png";
		var capturePath = Path.Combine(captureDirectory, captureFileName);
		if (File.Exists(capturePath))
		{
			File.Delete(capturePath);
		}

		ScreenCapture.CaptureScreenshot(captureFileName);

		Handheld.StartActivityIndicator();

		yield return new WaitUntil(() => File.Exists(Application.isEditor ? captureFileName : capturePath));

		Handheld.StopActivityIndicator();

		string body;
		body = ConstUtil.Share.SNSBody + " #" + ConstUtil.Game.APP_TITLE + " ";

		if(Application.platform == RuntimePlatform.IPhonePlayer){
			SocialConnector.SocialConnector.Share(
				body + "\niOS:" + ConstUtil.Game.APP_IOS_URL + "\nAndroid:"
				,ConstUtil.Game.APP_IOS_URL, capturePath);
		}else if(Application.platform == RuntimePlatform.Android){
			SocialConnector.SocialConnector.Share(
				body + "\nAndroid:" + ConstUtil.Game.APP_ARD_URL + "\niOS:"
				,ConstUtil.Game.APP_ARD_URL, capturePath);
		}else{
			NativeMessenger.ShowToast(ConstUtil.Share.Success);
		}
	}
}
