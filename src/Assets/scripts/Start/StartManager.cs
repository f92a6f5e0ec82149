/*
 * Runs the start scene. On Start it picks the localized text set from the saved language, loads
 * game state and save-slot data, fits the layout to the screen, starts music, and may open the
 * review prompt, the coin prompt or the side-story panel. Every button handler gates on UiStatus:
 * it sets Running, flips an Animator bool on MainUI, waits a fixed time in a coroutine, then sets
 * the state the next handler checks, so taps during a transition are dropped. RevStatus picks what
 * the shared ReviewMenu panel says and what its left, right and background buttons do. Scene
 * changes fade out, wait 2.5 seconds, then load "Main" or reload "Start", with data carried over
 * in the static CurrentState and DataManager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Security;
using GoogleMobileAds.Api;

// スタート画面マネージャー
public class StartManager : SingletonMonoBehaviour<StartManager> {

	/// <summary>
	/// Root of the UI. Its Animator drives every panel transition, and many children are looked up
	/// by path with Transform.Find, which returns null for a wrong path, so renaming a child in the
	/// prefab breaks the lookup that uses it.
	/// </summary>
	[SerializeField]
	public GameObject	MainUI;						// ひまつぶしUIプレハブ
	/// <summary>
	/// Its sortingOrder is raised to 2 while a share screenshot is taken and set back to 0
	/// afterwards, through HideAndViewUibutton.
	/// </summary>
	[SerializeField]
	public Canvas		BackImageCanvas;
	/// <summary>
	/// Close is the top screen with no panel open, and Running locks input during a transition.
	/// Each Open value names the panel on top. Closing a sub-panel goes back to its parent:
	/// Encyclopedia, SoundMode and ChargePanel return to OpenSideStoryPanel, and ChargeDetail
	/// returns to ChargePanel.
	/// </summary>
	public enum eUiStatus{
		Close = 0,
		OpenLoadPanel	= 1,
		OpenMenuPanel	= 2,
		OpenSideStoryPanel	= 3,
		OpenEncyclopedia = 4,
		OpenSoundMode	= 5,
		OpenChargePanel	= 6,
		OpenChargeDetail	= 7,
		OpenLanguagePanel	= 8,
		Running			= 9

	}

	/// <summary>
	/// Start never sets this directly, so the value set in the inspector is the starting state,
	/// unless the side-story panel or a review prompt changes it during Start.
	/// </summary>
	[SerializeField]
	public eUiStatus 	UiStatus;

	/// <summary>
	/// UpdateSaveSlotText indexes this array and SavePanelSlotDate from 0 to 7, so each needs at
	/// least eight entries.
	/// </summary>
	[SerializeField]
	public Text			[] SavePanelSlotTitle;
	[SerializeField]
	public Text			[] SavePanelSlotDate;

	[SerializeField]
	public GameObject	CreditPanelPref;			// クレジットパネル

	[SerializeField]
	public Text			CoinText;					// コイン

	[SerializeField]
	public GameObject	SideStoryButton;			// SSボタン

	[SerializeField]
	public GameObject	SideStoryLine;				// SSライン

	[SerializeField]
	public Animator		stagingObj;					// 演出用フェードパネル

	[SerializeField]
	public GameObject	SideStoryPanel;				// SSパネル

	/// <summary>
	/// One panel serves every question. UpdateReviewPanelText rewrites its ReviewPanel/TitleText
	/// and the ButtonText under the left and right buttons for the current RevStatus.
	/// </summary>
	[SerializeField]
	public Transform	ReviewMenu;					// レビュー依頼メニュー
	/// <summary>
	/// Qinteresting is the only two-step question: the left button moves it to QReview and the
	/// right button moves it to QMail. Every other value is handled in a single step by the button
	/// coroutines.
	/// </summary>
	public enum eRevStatus{
		Close = 0,
		Qinteresting = 1,
		QReview	= 2,
		QMail = 3,
		GameClear = 4,
		Language = 5,
		UseCoin	= 6,
		ChackEncyclopedia = 7,

	};

	/// <summary>
	/// Set just before the review panel is shown or its text is updated. The left, right and
	/// background coroutines branch on it.
	/// </summary>
	[SerializeField]
	public eRevStatus	RevStatus;

	/// <summary>
	/// ChangeChargeText uses indices 0 to 5 as Plan1, Plan2, Plan3, PackA, PackB and PackC, in that
	/// order. The parent of each Text must carry the Button it disables.
	/// </summary>
	[SerializeField]
	public Text			[] ChargePanelText;

	[SerializeField]
	public Text			ChargeDetailPanelText1;
	[SerializeField]
	public Text			ChargeDetailPanelText2;
	[SerializeField]
	public Text			ChargeDetailPanelButtonText1;
	[SerializeField]
	public Text			ChargeDetailPanelButtonText2;
	/// <summary>
	/// Listeners are cleared each time a detail panel is built, so the button runs only the action
	/// of the item last opened.
	/// </summary>
	[SerializeField]
	public Button		ChargeButton;

	[SerializeField]
	public GameObject	RewardPanel;

	//＜初期化＞
	void Start () {

		// The saved code is matched exactly. Any other value, including null or an empty string,
		// falls through to the EN text set.
		if( DataManager.LoadDataOnDLC.Language == "JP" ){
			ConstUtil.LocalizeText.JP();
		}else if( DataManager.LoadDataOnDLC.Language == "CH" ){
			ConstUtil.LocalizeText.CH();
		}else if( DataManager.LoadDataOnDLC.Language == "ES" ){
			ConstUtil.LocalizeText.ES();
		}else if( DataManager.LoadDataOnDLC.Language == "FR" ){
			ConstUtil.LocalizeText.FR();
		}else if( DataManager.LoadDataOnDLC.Language == "RU" ){
			ConstUtil.LocalizeText.RU();
		}else if( DataManager.LoadDataOnDLC.Language == "DE" ){
			ConstUtil.LocalizeText.DE();
		}else if( DataManager.LoadDataOnDLC.Language == "PT" ){
			ConstUtil.LocalizeText.PT();
		}else if( DataManager.LoadDataOnDLC.Language == "KO" ){
			ConstUtil.LocalizeText.KO();
		}else if( DataManager.LoadDataOnDLC.Language == "IT" ){
			ConstUtil.LocalizeText.IT();
		}else if( DataManager.LoadDataOnDLC.Language == "TH" ){
			ConstUtil.LocalizeText.TH();
		}else if( DataManager.LoadDataOnDLC.Language == "AR" ){
			ConstUtil.LocalizeText.AR();
		}else if( DataManager.LoadDataOnDLC.Language == "TR" ){
			ConstUtil.LocalizeText.TR();
		}else if( DataManager.LoadDataOnDLC.Language == "ID" ){
			ConstUtil.LocalizeText.ID();
		}else{
			ConstUtil.LocalizeText.EN();
		}

		// ゲーム状態データ読み込み
		SingletonMonoBehaviour<DBManager>.Instance.ReadGameState();
		// ニューゲーム
		CurrentState.IsNewGame = false;

		// 無料体験判定
		if( ( DataManager.LoadDataOnDLC.Language == "CH" &&
			  Application.platform == RuntimePlatform.Android &&
			  SingletonMonoBehaviour<ChargeManger>.Instance.hasCharge )
			||
			( DataManager.LoadDataOnDLC.Language == "CH" &&
			  SingletonMonoBehaviour<GoogleAdsScript>.Instance.tested ) ){
			// The free-trial gate used all through this class is true when the language is CH and
			// either the platform is Android with hasCharge set, or the GoogleAdsScript tested
			// flag is set on any platform. When it is true, the image under TopButtonObj2/Button4
			// is shown.
			MainUI.transform.Find("TopButtonObj2/Button4/Image").gameObject.SetActive(true);
		}else{
			MainUI.transform.Find("TopButtonObj2/Button4/Image").gameObject.SetActive(false);			
		}
		// 中国語で未チャージの場合はボタンを削除する
		if( ( DataManager.LoadDataOnDLC.Language == "CH" &&
			  Application.platform == RuntimePlatform.Android &&
			  !SingletonMonoBehaviour<ChargeManger>.Instance.hasCharge )
			||
			( DataManager.LoadDataOnDLC.Language == "CH" &&
			  !SingletonMonoBehaviour<ChargeManger>.Instance.hasCharge &&
			  SingletonMonoBehaviour<GoogleAdsScript>.Instance.tested ) ){
			// Removed for CH without a charge, either on Android or when tested is set. Destroy
			// takes effect at the end of the frame, and the object stays gone until the scene is
			// loaded again.
			Destroy( MainUI.transform.Find("OtherMenu/OtherMenuPanel/LeftBottomButton").gameObject );			
		}

		// 演出用パネルON
		stagingObj.SetTrigger("FadeOut_Black2");

		// BGM・SEを再生していなければ
		if( !CurrentState.ContinueMusic ){
			// サウンドリスナーを有効にする
			SingletonMonoBehaviour<SoundManager>.Instance.InitializeSoundManager(0);
		}

		// セーブ枠情報読み込み
		SingletonMonoBehaviour<DBManager>.Instance.LoadSaveSlotTextData();
		// Must run after LoadSaveSlotTextData, because it reads the slot arrays in CurrentState
		// that the load fills in.
		UpdateSaveSlotText();

		// The two layout calls below run before FitButtonLineWidhtSize, which reads
		// CurrentState.screenRatio.
		NonDestoryManager NDMInstance = SingletonMonoBehaviour<NonDestoryManager>.Instance;

		// 画面比調整
		NDMInstance.AdjustmentSize();
		// フォントサイズを変更する
		NDMInstance.FitFontSizeToScreenSize();

		// ボタンライン横幅調整
		FitButtonLineWidhtSize();

		// SSボタン解放
		if( CurrentState.GameClear ){
			// The side-story entry button and its line are revealed only after the game has been
			// cleared, so the side-story handlers can't be reached before that.
			SideStoryButton.SetActive(true);
			SideStoryLine.SetActive(true);
		}
		// バトル中はBGM再生せず
		if( !CurrentState.ContinueMusic ){
			// メインBGM再生
			SingletonMonoBehaviour<SoundManager>.Instance.StartBGM( 3, 0f, true );
		}
		// Cleared after both checks above have read it, so a carried-over flag affects only one
		// load of this scene. The next load starts the sound system and BGM again unless something
		// sets the flag before it.
		CurrentState.ContinueMusic = false;

		// クリア後は終了ボタン消す
		if( CurrentState.GameClear ){
			// After a clear, the RightUpButton entry is taken out of the other-menu panel for this
			// load of the scene.
			Destroy( MainUI.transform.Find("OtherMenu/OtherMenuPanel/RightUpButton").gameObject );			
		}

		// ★1回だけレビュー質問を出す
		// クリア後かつ未レビューかつ、チャージ済措置の場合（しなければ評価す
		// る者が多すぎてしまうので）
		if( CurrentState.GameClear && !CurrentState.Review &&
			SingletonMonoBehaviour<ChargeManger>.Instance.hasCharge ){
			// Asked only after a clear, while Review is false and hasCharge is set. Passing true
			// makes the coroutine wait one second before the panel appears. The WriteGameState
			// call that follows runs at once, not after the panel is answered.
			RevStatus = eRevStatus.Qinteresting;
			StartCoroutine( ViewReviewPanelCoroutine(true) );
			// チャージ済書き込み
			SingletonMonoBehaviour<DBManager>.Instance.WriteGameState(2,1);
		}

		// コインがある場合、ゲームとしての利用措置
		if( CurrentState.Coin > 0 ){
			// A positive coin count takes priority, so the side-story panel is not reopened on a
			// start that also shows the coin prompt.
			UseCoin();
		// SSで起動時
		}else if( CurrentState.SS ){
			// Restores the side-story panel and its scroll positions that PushEPSSGame saved
			// before it left for the main scene.
			SideStoryPanelOnStart();
		}
		// Cleared whichever branch ran, so the panel is reopened only on the first Start after a
		// side-story run.
		CurrentState.SS = false;
	}

	// ボタンライン横幅調整
	private void FitButtonLineWidhtSize(){
		// Only ratios strictly above 9.1 change the anchors. The shift is ratio minus 9, capped at
		// 3. For example, 10.5 gives a shift of 1.5, so the top anchor becomes 0.5 - 0.5*0.15 =
		// 0.425 and the bottom becomes 0.4 - 0.5*0.12 = 0.34. Any ratio of 12 or more stops at
		// 0.35 and 0.28.
		if( CurrentState.screenRatio > 9.1f ){
			Debug.Log("FitButtonLineWidhtSize");
			float	shiftRatio = CurrentState.screenRatio - 9.0f;
			shiftRatio = shiftRatio > 3.0f ? 3.0f : shiftRatio;
			float	topShift1 = 0.5f - shiftRatio/3.0f * 0.15f;
			float	underShift1 = 0.4f - shiftRatio/3.0f * 0.12f;

			// 上部
			RectTransform TopRectTransform = MainUI.transform.Find("TopButtonObj").GetComponent<RectTransform>();
			// Only anchorMin.x is moved; the existing y value is kept.
			TopRectTransform.anchorMin = new Vector2( topShift1,  TopRectTransform.anchorMin.y );

			// 下部
			RectTransform UnderRectTransform = MainUI.transform.Find("MapUnderLine").GetComponent<RectTransform>();
			UnderRectTransform.anchorMin = new Vector2( underShift1,  UnderRectTransform.anchorMin.y );
		}
	}

	// スタートボタン押した場合
	public void PushStartGame() {
		// IsNewGame is set false at Start and set true here, so a second tap after a start has
		// begun returns at once, even after UiStatus changes.
		if( CurrentState.IsNewGame ||
			UiStatus == eUiStatus.Running ){
			return;
		}

		UiStatus = eUiStatus.Running;
		CurrentState.IsNewGame = true;
		// Chapter 0 marks a new main game rather than a side story. PushEPSSGame sets a chapter
		// from its button value instead.
		CurrentState.SSChapter = 0;
		SingletonMonoBehaviour<SoundManager>.Instance.ButtonSE(3);
		// Passing 0 makes the coroutine store 0 in LastGameSection before it loads "Main".
		StartCoroutine( MoveSceneCoroutine(0) );
	}

	// シーン遷移コルーチン
	private IEnumerator MoveSceneCoroutine( int i = -1 )
	{
		// t秒間待つ
		SingletonMonoBehaviour<SoundManager>.Instance.StopBGM(1f,true);
		// The BGM stop is asked to take 1 second. The 2.5-second wait below holds the scene until
		// the fade and the stop are done.
		stagingObj.SetTrigger("FadeOut_Black");

		// Anything that changes UiStatus during this wait can't undo the load, because the
		// coroutine goes on regardless.
		yield return new WaitForSeconds( 2.5f );

		// フォント調整リセット
		CurrentState.didAdjustFontSize = false;

		// シーン番号を渡す
		if( i != -1 ){
			// The default of -1 leaves LastGameSection as it is, which is the path PushLoadGame
			// uses after reading a save into memory.
			DataManager.LoadData.LastGameSection = i;
		}

		// シーンを切り替える
		AsyncOperation loadScene = SceneManager.LoadSceneAsync("Main");
        // With activation allowed, the new scene replaces this one as soon as it finishes loading.
        // Yielding the operation waits for that.
        loadScene.allowSceneActivation = true;
        yield return loadScene;
	}

	// セーブメニュー開く
	public void PushOpenLoadPanel() {
		// The load panel opens only from the top screen. From any other state the tap is ignored,
		// with no sound.
		if( UiStatus == eUiStatus.Running ){
			return;
		}
		if( UiStatus == eUiStatus.Close ){
			SingletonMonoBehaviour<SoundManager>.Instance.ButtonSE(2);
			StartCoroutine( PushOpenLoadPanelCoroutine() );
		}
	}

	// セーブメニュー開くコルーチン
	public IEnumerator PushOpenLoadPanelCoroutine()
	{
		// The state is checked again here because this public coroutine can be started directly.
		// The 0.41 s wait keeps input locked while the open animation plays.
		if( UiStatus == eUiStatus.Close ){
			UiStatus = eUiStatus.Running;
			MainUI.GetComponent<Animator>().SetBool("openLoadPanel",true);
			yield return new WaitForSeconds(0.41f);
			UiStatus = eUiStatus.OpenLoadPanel;
		}
	}

	// メニューパネル開く
	public void PushOpenMenuPanel() {
		if( UiStatus == eUiStatus.Running ){
			return;
		}
		if( UiStatus == eUiStatus.Close ){
			SingletonMonoBehaviour<SoundManager>.Instance.ButtonSE(2);
			StartCoroutine( PushOpenMenuPanelCoroutine() );
		}
	}

	// メニューパネル開くコルーチン
	public IEnumerator PushOpenMenuPanelCoroutine()
	{
		// Same lock pattern as the load panel: Running for 0.41 s, then OpenMenuPanel.
		if( UiStatus == eUiStatus.Close ){
			UiStatus = eUiStatus.Running;
			MainUI.GetComponent<Animator>().SetBool("openMenuPanel",true);
			yield return new WaitForSeconds(0.41f);
			UiStatus = eUiStatus.OpenMenuPanel;
		}
	}

	// SSパネル開く
	public void PushOpenSideStoryPanel() {
		if( UiStatus == eUiStatus.Running ){
			return;
		}
		if( UiStatus == eUiStatus.Close ){
			SingletonMonoBehaviour<SoundManager>.Instance.ButtonSE(2);
			// When the free-trial gate is true, the cross lines and AText are shown and
			// ChageButton is hidden before the panel animates in. This branch only turns them on.
			if( ( DataManager.LoadDataOnDLC.Language == "CH" &&
				  Application.platform == RuntimePlatform.Android &&
				  SingletonMonoBehaviour<ChargeManger>.Instance.hasCharge )
				||
				( DataManager.LoadDataOnDLC.Language == "CH" &&
				  SingletonMonoBehaviour<GoogleAdsScript>.Instance.tested ) ){
				// ChageButton無し
				SideStoryPanel.transform.Find("CrossLine1").gameObject.SetActive(true);
				SideStoryPanel.transform.Find("CrossLine2").gameObject.SetActive(true);
				SideStoryPanel.transform.Find("AText").gameObject.SetActive(true);
				SideStoryPanel.transform.Find("ChageButton").gameObject.SetActive(false);
			}
			StartCoroutine( PushOpenSideStoryPanelCoroutine() );
		}
	}

	// SSパネル開くコルーチン
	public IEnumerator PushOpenSideStoryPanelCoroutine()
	{
		// Native-ad hit areas are hidden for the 2-second open animation. ChangeColliderSize is
		// then called once the panel is settled.
		if( UiStatus == eUiStatus.Close ){
			// 一時的にあたり判定を切る
			SingletonMonoBehaviour<AdmobNativeAds>.Instance.InvisibleNativeAds();
			UiStatus = eUiStatus.Running;
			MainUI.GetComponent<Animator>().SetBool("OpenSideStoryPanel",true);
			yield return new WaitForSeconds(2f);
			UiStatus = eUiStatus.OpenSideStoryPanel;
			SingletonMonoBehaviour<AdmobNativeAds>.Instance.ChangeColliderSize();
		}
	}

	// SS開始ボタン押した場合
	public void PushEPSSGame( int i = 0 ) {
		// Runs only while the side-story panel is fully open. When the free-trial gate is true, it
		// returns before any sound or change.
		if( UiStatus != eUiStatus.OpenSideStoryPanel ){
			return;
		}

		if( ( DataManager.LoadDataOnDLC.Language == "CH" &&
			  Application.platform == RuntimePlatform.Android &&
			  SingletonMonoBehaviour<ChargeManger>.Instance.hasCharge )
			||
			( DataManager.LoadDataOnDLC.Language == "CH" &&
			  SingletonMonoBehaviour<GoogleAdsScript>.Instance.tested ) ){
			return;
		}

		// Set so that PushStartGame returns if tapped during the move. No load runs on this path,
		// so save data is not read.
		CurrentState.IsNewGame = true;

		// スクロールパネル位置記録
		CurrentState.SS = true;
		// Both the localPosition and the anchoredPosition x of each scroll content are stored in
		// CurrentState. SideStoryPanelOnStart writes them back when this scene is next started
		// with SS set.
		CurrentState.SSPanelX1 =
			SideStoryPanel.transform.Find("Scroll View1/Viewport/Content").GetComponent<RectTransform>().localPosition.x;
		CurrentState.SSPanelX2 =
			SideStoryPanel.transform.Find("Scroll View2/Viewport/Content").GetComponent<RectTransform>().localPosition.x;
		CurrentState.SSPanelXX1 =
			SideStoryPanel.transform.Find("Scroll View1/Viewport/Content").GetComponent<RectTransform>().anchoredPosition.x;
		CurrentState.SSPanelXX2 =
			SideStoryPanel.transform.Find("Scroll View2/Viewport/Content").GetComponent<RectTransform>().anchoredPosition.x;

		UiStatus = eUiStatus.Running;
		SingletonMonoBehaviour<SoundManager>.Instance.ButtonSE(1);
		// The button value picks a DLC1 index and the chapter by integer division. For example,
		// 10200 gives (10200-9900)/100 = 3, 10250 also gives 3, and 10700 gives (10700-10000)/100
		// = 7. The same i is later passed to MoveSceneCoroutine as LastGameSection.
		if( i < 10600 ){
			DataManager.LoadDataOnDLC.DLC1[(i-9900)/100] = 2;
			CurrentState.SSChapter = (i-9900)/100;
		}else{
			DataManager.LoadDataOnDLC.DLC1[(i-10000)/100] = 2;
			CurrentState.SSChapter = (i-10000)/100;
		}
		// Saved before the scene change, so the entry set to 2 in DLC1 is persisted even if the
		// load is cut short.
		DataManager.SaveCurrentData();

		// シーン遷移確定なのでネイティブ広告を表示する
		SingletonMonoBehaviour<GoogleAdsScript>.Instance.MainSceneForNaitveAds = false;
		// Asked for now because a scene move is certain from this point. The flag set just above
		// is part of that request.
		SingletonMonoBehaviour<GoogleAdsScript>.Instance.RequestAdmobNativeAds(null, true);
		StartCoroutine( MoveSceneCoroutine(i) );
	}

	// SSPanelシーン開始時表示
	private void SideStoryPanelOnStart(){

		// SSパネルオープン
		SideStoryPanel.SetActive(true);
		// Both the trigger and the bool are set, and UiStatus is set directly with no Running
		// phase, so the panel counts as open at once.
		MainUI.GetComponent<Animator>().SetTrigger("SideStoryPanelOnStart");
		MainUI.GetComponent<Animator>().SetBool("OpenSideStoryPanel",true);
		UiStatus = eUiStatus.OpenSideStoryPanel;

		// スクロールパネル位置修正
		SideStoryPanel.transform.Find("Scroll View1/Viewport/Content").GetComponent<RectTransform>().localPosition =
			new Vector3( CurrentState.SSPanelX1, 0, 0 );
		// z is forced to 0 and y to 0, so only the saved x offsets carry over between scenes.
		SideStoryPanel.transform.Find("Scroll View2/Viewport/Content").GetComponent<RectTransform>().localPosition =
			new Vector3( CurrentState.SSPanelX2, 0, 0 );
		// なぜか出現位置がずれることがある場合用
		SideStoryPanel.transform.Find("Scroll View1/Viewport/Content").GetComponent<RectTransform>().anchoredPosition =
			new Vector2( CurrentState.SSPanelXX1, 0f );
		// The anchoredPosition values are applied once, here. Only localPosition is applied again
		// by the coroutine below.
		SideStoryPanel.transform.Find("Scroll View2/Viewport/Content").GetComponent<RectTransform>().anchoredPosition =
			new Vector2( CurrentState.SSPanelXX2, 0f );
		// Writes the saved localPosition again on each of the next five frames.
		StartCoroutine( SideStoryPanelOnStartCoroutine() );
	}

	// SideStoryPanelOnStartコルーチン
	private IEnumerator SideStoryPanelOnStartCoroutine()
	{
		// 5フレーム待機
		for( int i = 0 ; i < 5 ; i++ ){
			// The first write happens one frame after SideStoryPanelOnStart, because the coroutine
			// yields before writing.
			yield return null;

			// スクロールパネル位置修正
			SideStoryPanel.transform.Find("Scroll View1/Viewport/Content").GetComponent<RectTransform>().localPosition =
				new Vector3( CurrentState.SSPanelX1, 0, 0 );
			SideStoryPanel.transform.Find("Scroll View2/Viewport/Content").GetComponent<RectTransform>().localPosition =
				new Vector3( CurrentState.SSPanelX2, 0, 0 );

		}
	}

 	// 図鑑パネル開く
	public void PushOpenEncyclopedia() {
		// Reachable only from the open side-story panel. The first time, it shows the confirmation
		// question with no delay and no button sound. After that question's left button sets the
		// ChackEncyclopedia flag, it opens directly.
		if( UiStatus == eUiStatus.Running ){
			return;
		}
		if( UiStatus == eUiStatus.OpenSideStoryPanel ){
			// 図鑑確認が未であれば図鑑確認メニューへ
			if( !DataManager.LoadDataOnDLC.ChackEncyclopedia){
				RevStatus = eRevStatus.ChackEncyclopedia;
				StartCoroutine( ViewReviewPanelCoroutine(false) );
			}else{
				SingletonMonoBehaviour<SoundManager>.Instance.ButtonSE(2);
				StartCoroutine( PushOpenEncyclopediaCoroutine() );
			}
		}
	}

	// 図鑑パネル開くコルーチン
	public IEnumerator PushOpenEncyclopediaCoroutine() {
		// The state is checked again because the confirmation's left-button coroutine also starts
		// this, after setting OpenSideStoryPanel itself.
		if( UiStatus == eUiStatus.OpenSideStoryPanel ){
			UiStatus = eUiStatus.Running;
			MainUI.GetComponent<Animator>().SetBool("OpenEncyclopedia",true);
			yield return new WaitForSeconds(0.35f);
			UiStatus = eUiStatus.OpenEncyclopedia;
		}
	}

	// サウンドモード開く
	public void PushOpenSoundMode() {
		if( UiStatus == eUiStatus.Running ){
			return;
		}
		if( UiStatus == eUiStatus.OpenSideStoryPanel ){
			SingletonMonoBehaviour<SoundManager>.Instance.ButtonSE(2);
			StartCoroutine( PushOpenSoundModeCoroutine() );
		}
	}

	// サウンドモード開くコルーチン
	public IEnumerator PushOpenSoundModeCoroutine()
	{
		if( UiStatus == eUiStatus.OpenSideStoryPanel ){
			// The native-ad collider is switched off while sound mode is open.
			// PushClosePanelCoroutine switches it back on when sound mode closes.
			SingletonMonoBehaviour<AdmobNativeAds>.Instance.OnOffCollider(false);
			UiStatus = eUiStatus.Running;
			MainUI.GetComponent<Animator>().SetBool("OpenSoundMode",true);
			yield return new WaitForSeconds(0.35f);
			UiStatus = eUiStatus.OpenSoundMode;
		}
	}

	// サウンドモードボタン押した場合
	public void SoundModeButton( int i ) {
		// i is 1-based: track 1 reads index 0 of the artist and title arrays. BGM_LICENSE_INT maps
		// each track to an index into BGM_LICENSE_STRING. UiStatus is not checked, so this runs in
		// any state.
		MainUI.transform.Find("MusicPanel/Body/Artist/Text2").GetComponent<Text>().text = ConstUtil.BGM.BGM_ARTIST[i-1];
		MainUI.transform.Find("MusicPanel/Body/Title/Text2").GetComponent<Text>().text = ConstUtil.BGM.BGM_TITLE[i-1];
		int index = ConstUtil.BGM.BGM_LICENSE_INT[i-1];
		MainUI.transform.Find("MusicPanel/Body/License/Text").GetComponent<Text>().text = ConstUtil.BGM.BGM_LICENSE_STRING[index];
		SingletonMonoBehaviour<SoundManager>.Instance.StopBGM(0,false);
		// The same i is passed to StartBGM as the track number, after the current BGM is stopped
		// with 0 fade.
		SingletonMonoBehaviour<SoundManager>.Instance.StartBGM( i, 0f, false );
	}

	// チャージパネル開く
	// 0 : メインチャージパネル
	// 1 : プラン１
	// 2 : プラン２
	// 3 : プラン３
	// 4 : パックA
	// 5 : パックB
	// 6 : パックC
	// 7 : 購入復元
	public void PushOpenChargePanel( int i = 0 ) {
		// From the side-story panel, the coroutine opens the charge list and ignores i. From the
		// open charge list, it builds and opens the detail for item i.
		if( UiStatus == eUiStatus.Running ){
			return;
		}
		if( UiStatus == eUiStatus.OpenSideStoryPanel ||
			UiStatus == eUiStatus.OpenChargePanel ){
			SingletonMonoBehaviour<SoundManager>.Instance.ButtonSE(1);
			StartCoroutine( PushOpenChargePanelCoroutine(i) );
		}
	}

	// チャージパネル開くコルーチン
	public IEnumerator PushOpenChargePanelCoroutine( int i ) {
		if( UiStatus == eUiStatus.OpenSideStoryPanel ){
			UiStatus = eUiStatus.Running;
			MainUI.GetComponent<Animator>().SetBool("OpenChargePanel",true);
			// The purchase labels are updated 0.1 s into the open animation, and input stays
			// locked for another 0.25 s.
			yield return new WaitForSeconds(0.1f);

			// 購入状況に応じて表示変更
			ChangeChargeText();

			yield return new WaitForSeconds(0.25f);
			UiStatus = eUiStatus.OpenChargePanel;
		}else if( UiStatus == eUiStatus.OpenChargePanel ){

			// ネットワーク接続不安定の場合にエラーを返す
			if( !HasNetworkConnection() ) {
				Soltenix.Utils.NativeMessenger.ShowToast( ConstUtil.Error.NetworkError );
				if( SingletonMonoBehaviour<ChargeManger>.Instance.hasCharge ){
					yield break;
				}
			}else{
				// 購入機能未初期化の場合にエラーを返す
				if( !SingletonMonoBehaviour<Purchaser>.Instance.IsInitialized() ){
					Soltenix.Utils.NativeMessenger.ShowToast( ConstUtil.Error.PurchaserConnectError );
					if( SingletonMonoBehaviour<ChargeManger>.Instance.hasCharge ){
						yield break;
					}
				}
			}

			// Each listener added below first removes every listener, so one tap on ChargeButton
			// starts one request. Reopening a detail adds a fresh listener.
			ChargeButton.onClick.RemoveAllListeners();

			// Only the values 1 to 7 fill the texts and add a listener. Any other value leaves the
			// previous texts and no listener, but the detail panel still opens.
			switch( i ){
				case 1:
					ChargeDetailPanelText1.text = ConstUtil.Charge.Plan1Title;
					ChargeDetailPanelText2.text = ConstUtil.Charge.Plan1;
					ChargeDetailPanelButtonText1.text = ConstUtil.Charge.ButtonText1;
					ChargeDetailPanelButtonText2.text = ConstUtil.Charge.ButtonText2 + " " +
						SingletonMonoBehaviour<Purchaser>.Instance.GetPrice(Purchaser.ePurchaserStatus.Plan1);
					ChargeButton.onClick.AddListener(delegate () { 
						ChargeButton.onClick.RemoveAllListeners();
						SingletonMonoBehaviour<ChargeManger>.Instance.PushChargePlan1();
					});
					break;
				case 2:
					ChargeDetailPanelText1.text = ConstUtil.Charge.Plan2Title;
					ChargeDetailPanelText2.text = ConstUtil.Charge.Plan2;
					ChargeDetailPanelButtonText1.text = ConstUtil.Charge.ButtonText1;
					ChargeDetailPanelButtonText2.text = ConstUtil.Charge.ButtonText2 + " " +
						SingletonMonoBehaviour<Purchaser>.Instance.GetPrice(Purchaser.ePurchaserStatus.Plan2);
					ChargeButton.onClick.AddListener(delegate () { 
						ChargeButton.onClick.RemoveAllListeners();
						SingletonMonoBehaviour<ChargeManger>.Instance.PushChargePlan2();
					});
					break;
				case 3:
					ChargeDetailPanelText1.text = ConstUtil.Charge.Plan3Title;
					// Plan3 is the only item whose description has its _price_ marker replaced
					// with the store price, as well as showing the price on the button.
					ChargeDetailPanelText2.text = ConstUtil.Charge.Plan3.Replace("_price_",
						SingletonMonoBehaviour<Purchaser>.Instance.GetPrice(
							Purchaser.ePurchaserStatus.Plan3));
					ChargeDetailPanelButtonText1.text = ConstUtil.Charge.ButtonText1;
					ChargeDetailPanelButtonText2.text = ConstUtil.Charge.ButtonText2 + " " +
						SingletonMonoBehaviour<Purchaser>.Instance.GetPrice(
							Purchaser.ePurchaserStatus.Plan3);
					ChargeButton.onClick.AddListener(delegate () { 
						ChargeButton.onClick.RemoveAllListeners();
						SingletonMonoBehaviour<ChargeManger>.Instance.PushChargePlan3();
					});
					break;
				case 4:
					ChargeDetailPanelText1.text = ConstUtil.Charge.PackATitle;
					ChargeDetailPanelText2.text = ConstUtil.Charge.PackA;
					ChargeDetailPanelButtonText1.text = ConstUtil.Charge.ButtonText1;
					ChargeDetailPanelButtonText2.text = ConstUtil.Charge.ButtonText2 + " " +
						SingletonMonoBehaviour<Purchaser>.Instance.GetPrice(Purchaser.ePurchaserStatus.PackA);
					ChargeButton.onClick.AddListener(delegate () { 
						ChargeButton.onClick.RemoveAllListeners();
						SingletonMonoBehaviour<ChargeManger>.Instance.PushChargePackA();
					});
					break;
				case 5:
					ChargeDetailPanelText1.text = ConstUtil.Charge.PackBTitle;
					ChargeDetailPanelText2.text = ConstUtil.Charge.PackB;
					ChargeDetailPanelButtonText1.text = ConstUtil.Charge.ButtonText1;
					ChargeDetailPanelButtonText2.text = ConstUtil.Charge.ButtonText2 + " " +
						SingletonMonoBehaviour<Purchaser>.Instance.GetPrice(Purchaser.ePurchaserStatus.PackB);
					ChargeButton.onClick.AddListener(delegate () { 
						ChargeButton.onClick.RemoveAllListeners();
						SingletonMonoBehaviour<ChargeManger>.Instance.PushChargePackB();
					});
					break;
				case 6:
					ChargeDetailPanelText1.text = ConstUtil.Charge.PackCTitle;
					ChargeDetailPanelText2.text = ConstUtil.Charge.PackC;
					ChargeDetailPanelButtonText1.text = ConstUtil.Charge.ButtonText1;
					ChargeDetailPanelButtonText2.text = ConstUtil.Charge.ButtonText2 + " " +
						SingletonMonoBehaviour<Purchaser>.Instance.GetPrice(Purchaser.ePurchaserStatus.PackC);
					ChargeButton.onClick.AddListener(delegate () { 
						ChargeButton.onClick.RemoveAllListeners();
						SingletonMonoBehaviour<ChargeManger>.Instance.PushChargePackC();
					});
					break;
				case 7:
					// Restore uses fixed texts and no price, and its button calls RestorePurchases
					// instead of a ChargeManger purchase method.
					ChargeDetailPanelText1.text = ConstUtil.Charge.RestoreTitle;
					ChargeDetailPanelText2.text = ConstUtil.Charge.Restore;
					ChargeDetailPanelButtonText1.text = ConstUtil.Charge.RestoreButtonText1;
					ChargeDetailPanelButtonText2.text = ConstUtil.Charge.RestoreButtonText2;
					ChargeButton.onClick.AddListener(delegate () { 
						ChargeButton.onClick.RemoveAllListeners();
						SingletonMonoBehaviour<Purchaser>.Instance.RestorePurchases();
					});
					break;
				default:break;
			}
 
			// The ad collider is switched off here as well. Closing the detail does not switch it
			// back on; closing the charge list does.
			SingletonMonoBehaviour<AdmobNativeAds>.Instance.OnOffCollider(false);
			UiStatus = eUiStatus.Running;
			MainUI.GetComponent<Animator>().SetBool("OpenChargeDetail",true);
			yield return new WaitForSeconds(0.45f);
			// Closing the detail returns to OpenChargePanel, so PushOpenChargePanel can open
			// another item without going back to the side-story panel.
			UiStatus = eUiStatus.OpenChargeDetail;
		}
	}

	// 購入済措置かを判別し変更
	public void ChangeChargeText(){

		// Works in two passes over the six slots. The first pass marks the items that can no
		// longer be bought given what is owned. The second pass labels owned items as already
		// bought, and since it runs last, that label wins. For example, owning Plan2 leaves slots
		// 3, 4 and 5 as can't-buy and slot 1 as already bought. Buttons are only disabled here;
		// none is enabled again.
		string CanntBuyEXTEXT   = ConstUtil.Charge.CantBuy;
		string AlreadyBuyEXTEXT = ConstUtil.Charge.AlreadyBuy;

		if( DataManager.LoadDataOnDLC.Plan1 ){
			ChargePanelText[3].transform.parent.GetComponent<Button>().enabled=false;
			ChargePanelText[4].transform.parent.GetComponent<Button>().enabled=false;
			ChargePanelText[3].text = CanntBuyEXTEXT;
			ChargePanelText[4].text = CanntBuyEXTEXT;
		}
		if( DataManager.LoadDataOnDLC.Plan2 ){
			ChargePanelText[3].transform.parent.GetComponent<Button>().enabled=false;
			ChargePanelText[4].transform.parent.GetComponent<Button>().enabled=false;
			ChargePanelText[5].transform.parent.GetComponent<Button>().enabled=false;
			ChargePanelText[3].text = CanntBuyEXTEXT;
			ChargePanelText[4].text = CanntBuyEXTEXT;
			ChargePanelText[5].text = CanntBuyEXTEXT;
		}
		if( DataManager.LoadDataOnDLC.Plan3 ){
			ChargePanelText[4].transform.parent.GetComponent<Button>().enabled=false;
			ChargePanelText[5].transform.parent.GetComponent<Button>().enabled=false;
			ChargePanelText[4].text = CanntBuyEXTEXT;
			ChargePanelText[5].text = CanntBuyEXTEXT;
		}
		if( DataManager.LoadDataOnDLC.PackA ){
			ChargePanelText[0].transform.parent.GetComponent<Button>().enabled=false;
			ChargePanelText[1].transform.parent.GetComponent<Button>().enabled=false;
			ChargePanelText[4].transform.parent.GetComponent<Button>().enabled=false;
			ChargePanelText[5].transform.parent.GetComponent<Button>().enabled=false;
			ChargePanelText[0].text = CanntBuyEXTEXT;
			ChargePanelText[1].text = CanntBuyEXTEXT;
			ChargePanelText[4].text = CanntBuyEXTEXT;
			ChargePanelText[5].text = CanntBuyEXTEXT;
		}
		if( DataManager.LoadDataOnDLC.PackB ){
			ChargePanelText[0].transform.parent.GetComponent<Button>().enabled=false;
			ChargePanelText[1].transform.parent.GetComponent<Button>().enabled=false;
			ChargePanelText[2].transform.parent.GetComponent<Button>().enabled=false;
			ChargePanelText[3].transform.parent.GetComponent<Button>().enabled=false;
			ChargePanelText[5].transform.parent.GetComponent<Button>().enabled=false;
			ChargePanelText[0].text = CanntBuyEXTEXT;
			ChargePanelText[1].text = CanntBuyEXTEXT;
			ChargePanelText[2].text = CanntBuyEXTEXT;
			ChargePanelText[3].text = CanntBuyEXTEXT;
			ChargePanelText[5].text = CanntBuyEXTEXT;
		}
		if( DataManager.LoadDataOnDLC.PackC ){
			ChargePanelText[1].transform.parent.GetComponent<Button>().enabled=false;
			ChargePanelText[2].transform.parent.GetComponent<Button>().enabled=false;
			ChargePanelText[3].transform.parent.GetComponent<Button>().enabled=false;
			ChargePanelText[4].transform.parent.GetComponent<Button>().enabled=false;
			ChargePanelText[1].text = CanntBuyEXTEXT;
			ChargePanelText[2].text = CanntBuyEXTEXT;
			ChargePanelText[3].text = CanntBuyEXTEXT;
			ChargePanelText[4].text = CanntBuyEXTEXT;
		}

		// Second pass: each owned item's own slot gets the already-bought text, overwriting any
		// can't-buy text the first pass put there.
		if( DataManager.LoadDataOnDLC.Plan1 ){
			ChargePanelText[0].transform.parent.GetComponent<Button>().enabled=false;
			ChargePanelText[0].text = AlreadyBuyEXTEXT;
		}
		if( DataManager.LoadDataOnDLC.Plan2 ){
			ChargePanelText[1].transform.parent.GetComponent<Button>().enabled=false;
			ChargePanelText[1].text = AlreadyBuyEXTEXT;
		}
		if( DataManager.LoadDataOnDLC.Plan3 ){
			ChargePanelText[2].transform.parent.GetComponent<Button>().enabled=false;
			ChargePanelText[2].text = AlreadyBuyEXTEXT;
		}
		if( DataManager.LoadDataOnDLC.PackA ){
			ChargePanelText[3].transform.parent.GetComponent<Button>().enabled=false;
			ChargePanelText[3].text = AlreadyBuyEXTEXT;
		}
		if( DataManager.LoadDataOnDLC.PackB ){
			ChargePanelText[4].transform.parent.GetComponent<Button>().enabled=false;
			ChargePanelText[4].text = AlreadyBuyEXTEXT;
		}
		if( DataManager.LoadDataOnDLC.PackC ){
			ChargePanelText[5].transform.parent.GetComponent<Button>().enabled=false;
			ChargePanelText[5].text = AlreadyBuyEXTEXT;
		}
	}

	/// <summary>
	/// ネットワーク接続確認
	/// </summary>
	/// <returns>接続：true, 非接続：false</returns>
	public static bool HasNetworkConnection() {
		/// 3Gネット接続 or Wifi接続
		return Application.internetReachability != NetworkReachability.NotReachable;
	}

	// パネルを閉じる
	public void PushClosePanel()
	{
		// Returns while a transition runs. The coroutine then picks the action from the current
		// state, and from Close or OpenLanguagePanel it does nothing.
		if( UiStatus == eUiStatus.Running ){
			return;
		}
		StartCoroutine( PushClosePanelCoroutine() );
	}

	// 各パネルを閉じる
	public IEnumerator PushClosePanelCoroutine()
	{
		// セーブパネルを閉じる
		if( UiStatus == eUiStatus.OpenLoadPanel ){
			// The load and menu panels return to the top screen after the same 0.41 s their open
			// coroutines use.
			SingletonMonoBehaviour<SoundManager>.Instance.ButtonSE(2);
			UiStatus = eUiStatus.Running;
			MainUI.GetComponent<Animator>().SetBool("openLoadPanel", false );
			yield return new WaitForSeconds(0.41f);
			UiStatus = eUiStatus.Close;
		// メニューパネルを閉じる
		}else if( UiStatus == eUiStatus.OpenMenuPanel ){
			SingletonMonoBehaviour<SoundManager>.Instance.ButtonSE(2);
			UiStatus = eUiStatus.Running;
			MainUI.GetComponent<Animator>().SetBool("openMenuPanel", false );
			yield return new WaitForSeconds(0.41f);
			UiStatus = eUiStatus.Close;
		// SSパネルを閉じる
		}else if( UiStatus == eUiStatus.OpenSideStoryPanel ){
			SingletonMonoBehaviour<SoundManager>.Instance.ButtonSE(1);
			UiStatus = eUiStatus.Running;
			MainUI.GetComponent<Animator>().SetBool("OpenSideStoryPanel", false );
			// The side-story panel waits 1.7 s on close, against 2 s on open, before returning to
			// Close.
			yield return new WaitForSeconds(1.7f);
			UiStatus = eUiStatus.Close;
		// 図鑑を閉じる
		}else if( UiStatus == eUiStatus.OpenEncyclopedia ){
			// Sub-panels of the side-story panel return to OpenSideStoryPanel, not to Close.
			SingletonMonoBehaviour<SoundManager>.Instance.ButtonSE(1);
			UiStatus = eUiStatus.Running;
			MainUI.GetComponent<Animator>().SetBool("OpenEncyclopedia", false );
			yield return new WaitForSeconds(0.35f);
			UiStatus = eUiStatus.OpenSideStoryPanel;
		// サウンドモードを閉じる
		}else if( UiStatus == eUiStatus.OpenSoundMode ){
			SingletonMonoBehaviour<SoundManager>.Instance.ButtonSE(1);
			UiStatus = eUiStatus.Running;
			MainUI.GetComponent<Animator>().SetBool("OpenSoundMode", false );
			yield return new WaitForSeconds(0.35f);
			UiStatus = eUiStatus.OpenSideStoryPanel;
			// The ad collider is switched back on only after the close animation's wait has
			// passed.
			SingletonMonoBehaviour<AdmobNativeAds>.Instance.OnOffCollider(true);
		// 追加DLCパネルを閉じる
		}else if( UiStatus == eUiStatus.OpenChargePanel ){
			SingletonMonoBehaviour<SoundManager>.Instance.ButtonSE(1);
			UiStatus = eUiStatus.Running;
			MainUI.GetComponent<Animator>().SetBool("OpenChargePanel", false );
			yield return new WaitForSeconds(0.35f);
			UiStatus = eUiStatus.OpenSideStoryPanel;
			SingletonMonoBehaviour<AdmobNativeAds>.Instance.OnOffCollider(true);
		// 各DLCパネルを閉じる
		}else if( UiStatus == eUiStatus.OpenChargeDetail ){
			// The detail panel returns to the charge list. Its ChargeButton listener stays until
			// the next detail is built.
			SingletonMonoBehaviour<SoundManager>.Instance.ButtonSE(1);
			UiStatus = eUiStatus.Running;
			MainUI.GetComponent<Animator>().SetBool("OpenChargeDetail", false );
			yield return new WaitForSeconds(0.45f);
			UiStatus = eUiStatus.OpenChargePanel;
		}
	}

	// ロード処理
	public void PushLoadGame( int i ){
		// 未セーブ時は何もしない
		if( !CurrentState.SaveSlotUse[i] ){
			return;
		}

		if( UiStatus == eUiStatus.Running ){
			return;
		}

		// Cleared so PushStartGame's guard stays open while this load runs; UiStatus Running
		// blocks it instead.
		CurrentState.IsNewGame = false;
		UiStatus = eUiStatus.Running;
		SingletonMonoBehaviour<SoundManager>.Instance.ButtonSE(1);


		// データベースから一時枠Zのデータを移す
		SingletonMonoBehaviour<DBManager>.Instance.ReadAndCopySaveData(i);
		// Both reads finish before the scene coroutine starts, so the copied save is in place when
		// "Main" loads.
		SingletonMonoBehaviour<DBManager>.Instance.ReadSaveSlotData(i);

		// No section number is passed, so LastGameSection keeps the value the save data set.
		StartCoroutine( MoveSceneCoroutine() );
	}

	// UIのセーブ枠更新
	private void UpdateSaveSlotText(){

		// Exactly eight slots are shown. A used slot shows its stored title and date.
		for( int i = 0 ; i < 8 ; i++ ){
			if( CurrentState.SaveSlotUse[i] ){
				SavePanelSlotTitle[i].text = CurrentState.SaveSlotTitle[i];
				SavePanelSlotDate[i].text = CurrentState.SaveSlotDate[i];
			}else{
				// An empty slot gets a placeholder title and a moved anchor. Its date text is left
				// as it was.
				SavePanelSlotTitle[i].text = "no data";
				SavePanelSlotTitle[i].GetComponent<RectTransform>().anchorMin = new Vector2(0.1f,0.1f);
			}
		}
	}

	// ★レビューメニュー表示コルーチン
	public IEnumerator ViewReviewPanelCoroutine( bool wait = true )
	{
		// Locks input for the optional 1 s delay and for 1 s after showing, then always sets
		// Close, whatever state came before. The button coroutines then set the state each
		// question needs.
		UiStatus = eUiStatus.Running;
		if( wait ){
			yield return new WaitForSeconds(1.0f);
		}

		ReviewMenu.gameObject.SetActive(true);
		MainUI.GetComponent<Animator>().SetBool("reviewMenu", true );

		// パネル文章更新
		UpdateReviewPanelText();

		yield return new WaitForSeconds(1.0f);
		UiStatus = eUiStatus.Close;
	}

	// レビューパネルの左ボタン
	public void PushReviewPanelLeftButton() {
		if( UiStatus == eUiStatus.Running ){
			return;
		}

		// Locked before the coroutine starts. Each branch below sets the state that follows.
		UiStatus = eUiStatus.Running;
		StartCoroutine( PushReviewPanelLeftButtonCoroutine() );
	}

	// レビューパネルの左ボタンコルーチン
	public IEnumerator PushReviewPanelLeftButtonCoroutine()
	{
		// Interest confirmed: the panel stays open and its text switches to the review question.
		if( RevStatus == eRevStatus.Qinteresting ){
			SingletonMonoBehaviour<SoundManager>.Instance.ButtonSE(1);
			// レビュー依頼中
			RevStatus = eRevStatus.QReview;
			UpdateReviewPanelText();
			UiStatus = eUiStatus.Close;

			// 解析
			Analytics.CustomEvent("Question", new Dictionary<string, object>
			{
				{"Enjoy", true},
			});

		}else if( RevStatus == eRevStatus.QReview ){
			SingletonMonoBehaviour<SoundManager>.Instance.ButtonSE(1);
			// 解析
			Analytics.CustomEvent("Question", new Dictionary<string, object>
			{
				{"Review", true},
			});

			// レビュー回数記録
			// 中国の場合
			if( ( DataManager.LoadDataOnDLC.Language == "CH" &&
				  Application.platform == RuntimePlatform.Android &&
				  SingletonMonoBehaviour<ChargeManger>.Instance.hasCharge )
				||
				( DataManager.LoadDataOnDLC.Language == "CH" &&
				  SingletonMonoBehaviour<GoogleAdsScript>.Instance.tested ) ){
				// With the free-trial gate true, WriteGameState(1,50) is written, the same slot
				// UseCoin sets to 0 along with CurrentState.Coin. Otherwise DLC1[20] is set to 1,
				// as UseCoin also does.
				SingletonMonoBehaviour<DBManager>.Instance.WriteGameState(1,50);
			}else{
				DataManager.LoadDataOnDLC.DLC1[20] = 1;	
			}

			DataManager.SaveCurrentData();

			// パネル閉じ
			MainUI.GetComponent<Animator>().SetBool("reviewMenu", false );
			// The panel closes, and after a 1 s wait the store page opens: the iOS address on
			// iPhone, the Android address on Android, and nothing on any other platform.
			yield return new WaitForSeconds(1.0f);
			ReviewMenu.gameObject.SetActive(false);
			UiStatus = eUiStatus.Close;
			switch( Application.platform ){
				case RuntimePlatform.IPhonePlayer:{
					Application.OpenURL( ConstUtil.Game.APP_IOS_MARKET_URL );
				}
				break;
				case RuntimePlatform.Android:{
					Application.OpenURL( ConstUtil.Game.APP_ARD_MARKET_URL );
				}
				break;
			}

		}else if( RevStatus == eRevStatus.QMail ){
			SingletonMonoBehaviour<SoundManager>.Instance.ButtonSE(1);
			// 解析
			Analytics.CustomEvent("Question", new Dictionary<string, object>
			{
				{"Mail", true},
			});

			// パネル閉じてメール画面
			MainUI.GetComponent<Animator>().SetBool("reviewMenu", false );
			yield return new WaitForSeconds(1.0f);
			ReviewMenu.gameObject.SetActive(false);
			UiStatus = eUiStatus.Close;
			// Opened only after the panel has closed and input is unlocked.
			OpenMailer();

		}else if( RevStatus == eRevStatus.GameClear ){

			SingletonMonoBehaviour<SoundManager>.Instance.ButtonSE(1);

			// These two writes happen before the reload. UiStatus stays Running until "Start" is
			// loaded again, which blocks all input in the meantime.
			SingletonMonoBehaviour<DBManager>.Instance.WriteGameState(0,1);
			SingletonMonoBehaviour<DBManager>.Instance.WriteGameState(2,1);
			CurrentState.ContinueMusic = false;
			StartCoroutine( ClearGameCoroutine() );

		}else if( RevStatus == eRevStatus.UseCoin ){

			// The coin notice needs only an acknowledgement: the panel closes and returns to the
			// top screen.
			SingletonMonoBehaviour<SoundManager>.Instance.ButtonSE(1);

			// パネル閉じて元いたところへ
			MainUI.GetComponent<Animator>().SetBool("reviewMenu", false );
			yield return new WaitForSeconds(1.0f);
			ReviewMenu.gameObject.SetActive(false);
			UiStatus = eUiStatus.Close;

		}else if( RevStatus == eRevStatus.ChackEncyclopedia ){

			SingletonMonoBehaviour<SoundManager>.Instance.ButtonSE(1);

			// パネル閉じて図鑑へ行く
			MainUI.GetComponent<Animator>().SetBool("reviewMenu", false );
			// The flag is saved before the wait, so the confirmation shows only once.
			// OpenSideStoryPanel is set before starting the open coroutine, which acts only from
			// that state.
			DataManager.LoadDataOnDLC.ChackEncyclopedia = true;
			DataManager.SaveCurrentData();
			yield return new WaitForSeconds(1.0f);
			ReviewMenu.gameObject.SetActive(false);
			UiStatus = eUiStatus.OpenSideStoryPanel;
			StartCoroutine( PushOpenEncyclopediaCoroutine() );
		}
	}


	// レビューパネルの右ボタン
	public void PushReviewPanelRightButton() {
		if( UiStatus == eUiStatus.Running ){
			return;
		}
		// Locked before the coroutine starts, matching the left button.
		UiStatus = eUiStatus.Running;

		StartCoroutine( PushReviewPanelRightButtonCoroutine() );
	}

	// レビューパネルの右ボタンコルーチン
	public IEnumerator PushReviewPanelRightButtonCoroutine()
	{
		// Not interested: the panel stays open and switches to the mail question.
		if( RevStatus == eRevStatus.Qinteresting ){
			SingletonMonoBehaviour<SoundManager>.Instance.ButtonSE(1);
			// メール依頼
			RevStatus = eRevStatus.QMail;
			UpdateReviewPanelText();
			UiStatus = eUiStatus.Close;

			// 解析
			Analytics.CustomEvent("Question", new Dictionary<string, object>
			{
				{"Enjoy", false},
			});

		}else if( RevStatus == eRevStatus.QReview ||
				  RevStatus == eRevStatus.QMail ||
				  RevStatus == eRevStatus.UseCoin ){
			// Closes the review, mail and coin questions to the top screen. Only the review and
			// mail cases send an analytics event.
			SingletonMonoBehaviour<SoundManager>.Instance.ButtonSE(1);

			// 解析
			if( RevStatus == eRevStatus.QReview ){
				Analytics.CustomEvent("Question", new Dictionary<string, object>
				{
					{"Review", false},
				});
			}else if ( RevStatus == eRevStatus.QMail ){
				Analytics.CustomEvent("Question", new Dictionary<string, object>
				{
					{"Mail", false},
				});
			}

			MainUI.GetComponent<Animator>().SetBool("reviewMenu", false );
			yield return new WaitForSeconds(1.0f);
			ReviewMenu.gameObject.SetActive(false);
			UiStatus = eUiStatus.Close;
		}else if( RevStatus == eRevStatus.GameClear ){
			SingletonMonoBehaviour<SoundManager>.Instance.ButtonSE(1);
			MainUI.GetComponent<Animator>().SetBool("reviewMenu", false );
			yield return new WaitForSeconds(1.0f);
			ReviewMenu.gameObject.SetActive(false);
			// RevStatus is reset to Close, and the declined clear prompt returns to the menu panel
			// it was opened from.
			RevStatus = eRevStatus.Close;
			UiStatus = eUiStatus.OpenMenuPanel;

		}else if( RevStatus == eRevStatus.ChackEncyclopedia ){
			SingletonMonoBehaviour<SoundManager>.Instance.ButtonSE(1);
			MainUI.GetComponent<Animator>().SetBool("reviewMenu", false );
			yield return new WaitForSeconds(1.0f);
			ReviewMenu.gameObject.SetActive(false);
			// Declining the encyclopedia confirmation returns to the side-story panel. The flag
			// stays unset, so the question shows again next time.
			UiStatus = eUiStatus.OpenSideStoryPanel;
		}
	}

	//背景押した場合（★★★追加・消さないで！！）
	public void PushReviewPanelBackground() {
		// Locked before the coroutine starts, like the two button handlers.
		if( UiStatus == eUiStatus.Running ){
			return;
		}
		UiStatus = eUiStatus.Running;
		StartCoroutine( PushReviewPanelBackgroundCoroutine() );
	}

	// 背景コルーチン
	public IEnumerator PushReviewPanelBackgroundCoroutine()
	{
		if( RevStatus == eRevStatus.Qinteresting ||
			RevStatus == eRevStatus.QReview ||
			RevStatus == eRevStatus.QMail ){
			// For the review questions, a background tap only unlocks input and leaves the panel
			// open, so a background tap can't skip the question.
			UiStatus = eUiStatus.Close;
		}else if( RevStatus == eRevStatus.GameClear ||
				  RevStatus == eRevStatus.Language ){
			SingletonMonoBehaviour<SoundManager>.Instance.ButtonSE(1);
			// The clear and language prompts close to the menu panel and reset RevStatus, the same
			// as the clear prompt's right button.
			MainUI.GetComponent<Animator>().SetBool("reviewMenu", false );
			yield return new WaitForSeconds(1.0f);
			ReviewMenu.gameObject.SetActive(false);
			RevStatus = eRevStatus.Close;
			UiStatus = eUiStatus.OpenMenuPanel;

	 	}else if( RevStatus == eRevStatus.UseCoin ){
			// A background tap on the coin notice does the same as its left button.
			SingletonMonoBehaviour<SoundManager>.Instance.ButtonSE(1);
			// パネル閉じて元いたところへ
			MainUI.GetComponent<Animator>().SetBool("reviewMenu", false );
			yield return new WaitForSeconds(1.0f);
			ReviewMenu.gameObject.SetActive(false);
			UiStatus = eUiStatus.Close;

		}else if( RevStatus == eRevStatus.ChackEncyclopedia ){
			SingletonMonoBehaviour<SoundManager>.Instance.ButtonSE(1);
			// パネル閉じて元いたところへ
			MainUI.GetComponent<Animator>().SetBool("reviewMenu", false );
			yield return new WaitForSeconds(1.0f);
			ReviewMenu.gameObject.SetActive(false);
			// A background tap on the encyclopedia confirmation acts like declining it: the flag
			// is not set.
			UiStatus = eUiStatus.OpenSideStoryPanel;
		}
	}

	// ★レビューパネル文章更新
	private void UpdateReviewPanelText(){
		// Each case sets the title and both button labels from ConstUtil.UITEXT. With RevStatus
		// Close, nothing is changed.
		if( RevStatus == eRevStatus.Qinteresting ){
			ReviewMenu.Find("ReviewPanel/TitleText").GetComponent<Text>().text = ConstUtil.UITEXT.Qinteresting1;
			ReviewMenu.Find("ReviewPanel/LeftButton/ButtonText").GetComponent<Text>().text = ConstUtil.UITEXT.Qinteresting2;
			ReviewMenu.Find("ReviewPanel/RightButton/ButtonText").GetComponent<Text>().text = ConstUtil.UITEXT.Qinteresting3;
		}else if( RevStatus == eRevStatus.QReview ){
			ReviewMenu.Find("ReviewPanel/TitleText").GetComponent<Text>().text = ConstUtil.UITEXT.QReview1;
			ReviewMenu.Find("ReviewPanel/LeftButton/ButtonText").GetComponent<Text>().text = ConstUtil.UITEXT.QReview2;
			ReviewMenu.Find("ReviewPanel/RightButton/ButtonText").GetComponent<Text>().text = ConstUtil.UITEXT.QReview3;

			// 中国の場合
			if( ( DataManager.LoadDataOnDLC.Language == "CH" &&
				  Application.platform == RuntimePlatform.Android &&
				  SingletonMonoBehaviour<ChargeManger>.Instance.hasCharge )
				||
				( DataManager.LoadDataOnDLC.Language == "CH" &&
				  SingletonMonoBehaviour<GoogleAdsScript>.Instance.tested ) ){
				// When the free-trial gate is true, the review title is replaced with a fixed
				// Chinese-language string, while the two button labels keep their localized texts.
				ReviewMenu.Find("ReviewPanel/TitleText").GetComponent<Text>().text =
					"谢谢您。"+"\n"+
					"可以的话，请去应用商店为本游戏打分。"+"\n"+
					"（打分可得到暂时还没有地方使用的硬币）";
			}

		}else if( RevStatus == eRevStatus.QMail ){
			ReviewMenu.Find("ReviewPanel/TitleText").GetComponent<Text>().text = ConstUtil.UITEXT.QMail1;
			ReviewMenu.Find("ReviewPanel/LeftButton/ButtonText").GetComponent<Text>().text = ConstUtil.UITEXT.QMail2;
			ReviewMenu.Find("ReviewPanel/RightButton/ButtonText").GetComponent<Text>().text = ConstUtil.UITEXT.QMail3;
		}else if( RevStatus == eRevStatus.GameClear ){
			ReviewMenu.Find("ReviewPanel/TitleText").GetComponent<Text>().text = ConstUtil.UITEXT.GameClear1;
			ReviewMenu.Find("ReviewPanel/LeftButton/ButtonText").GetComponent<Text>().text = ConstUtil.UITEXT.GameClear2;
			ReviewMenu.Find("ReviewPanel/RightButton/ButtonText").GetComponent<Text>().text = ConstUtil.UITEXT.GameClear3;
		}else if( RevStatus == eRevStatus.Language ){
			ReviewMenu.Find("ReviewPanel/TitleText").GetComponent<Text>().text = ConstUtil.UITEXT.Language1;
			ReviewMenu.Find("ReviewPanel/LeftButton/ButtonText").GetComponent<Text>().text = ConstUtil.UITEXT.Language2;
			ReviewMenu.Find("ReviewPanel/RightButton/ButtonText").GetComponent<Text>().text = ConstUtil.UITEXT.Language3;
		}else if( RevStatus == eRevStatus.UseCoin ){
			ReviewMenu.Find("ReviewPanel/TitleText").GetComponent<Text>().text = ConstUtil.UITEXT.UseCoin1;
			ReviewMenu.Find("ReviewPanel/LeftButton/ButtonText").GetComponent<Text>().text = ConstUtil.UITEXT.UseCoin2;
			ReviewMenu.Find("ReviewPanel/RightButton/ButtonText").GetComponent<Text>().text = ConstUtil.UITEXT.UseCoin3;
		}else if( RevStatus == eRevStatus.ChackEncyclopedia ){
			ReviewMenu.Find("ReviewPanel/TitleText").GetComponent<Text>().text = ConstUtil.UITEXT.ChackEncyclopedia1;
			ReviewMenu.Find("ReviewPanel/LeftButton/ButtonText").GetComponent<Text>().text = ConstUtil.UITEXT.ChackEncyclopedia2;
			ReviewMenu.Find("ReviewPanel/RightButton/ButtonText").GetComponent<Text>().text = ConstUtil.UITEXT.ChackEncyclopedia3;
		}
	}

	// コインを１つ使う（現在、中国の無料体験以外に利用方法はない）
	public void UseCoin() {
		// 但し、中国でチャージ済みの場合は除く
		if( ( DataManager.LoadDataOnDLC.Language == "CH" &&
			  Application.platform == RuntimePlatform.Android &&
			  SingletonMonoBehaviour<ChargeManger>.Instance.hasCharge )
			||
			( DataManager.LoadDataOnDLC.Language == "CH" &&
			  SingletonMonoBehaviour<GoogleAdsScript>.Instance.tested ) ){
			// Returns with no change while the free-trial gate is true, so the coin stays in
			// CurrentState.Coin and in the stored state.
			return;
		}

		RevStatus = eRevStatus.UseCoin;
		// The coin is used up in the stored state, in CurrentState and by setting DLC1[20] to 1,
		// then saved before the notice is shown.
		SingletonMonoBehaviour<DBManager>.Instance.WriteGameState(1,0);
		CurrentState.Coin = 0;
		DataManager.LoadDataOnDLC.DLC1[20] = 1;
		DataManager.SaveCurrentData();
		// The default wait of one second applies before the coin notice appears.
		StartCoroutine( ViewReviewPanelCoroutine() );
	}

	// ★ゲームクリア
	// レビュー用に使う。書き換えないほうがいい
	public void ClearGame() {
		// Shows the clear question at once, with no wait. Its left button reloads the scene; its
		// right button or a background tap returns to the menu panel.
		if( UiStatus == eUiStatus.Running ){
			return;
		}
		SingletonMonoBehaviour<SoundManager>.Instance.ButtonSE(1);

		RevStatus = eRevStatus.GameClear;
		StartCoroutine( ViewReviewPanelCoroutine(false) );
	}

	// ★言語パネルを開く処理（1回目：panelを表示設定後メニューを開始、2回目：メニューを閉じた）
	public void OpenLanguagePanel( bool open = false ) {
		if( UiStatus == eUiStatus.Running ){
			return;
		}
		SingletonMonoBehaviour<SoundManager>.Instance.ButtonSE(1);

		StartCoroutine( OpenLanguagePanelCoroutine(open) );
	}

	// OpenLanguagePanel コルーチン
	public IEnumerator OpenLanguagePanelCoroutine( bool open ) {
		// When opening, the panel is activated before the Animator bool is set. When closing, it
		// is deactivated only after the 0.2 s wait, and the state goes back to OpenMenuPanel.
		UiStatus = eUiStatus.Running;
		if( open ){
			MainUI.transform.Find("LanguagePanel").gameObject.SetActive(true);
		}

		MainUI.GetComponent<Animator>().SetBool("OpenLanguagePanel",open);

		// パネル文章更新
		UpdateReviewPanelText();

		yield return new WaitForSeconds(0.2f);
		if( open ){
			UiStatus = eUiStatus.OpenLanguagePanel;

		}else{
			MainUI.transform.Find("LanguagePanel").gameObject.SetActive(false);
			UiStatus = eUiStatus.OpenMenuPanel;
		}
	}

	/// <summary>
	/// Saves the chosen code and reloads the "Start" scene, so Start runs the language match again
	/// with the new value. UiStatus is not checked here.
	/// </summary>
	public void ChangeLanguage( string val = "EN" ) {
		SingletonMonoBehaviour<SoundManager>.Instance.ButtonSE(1);
		DataManager.LoadDataOnDLC.Language = val;
		DataManager.SaveCurrentData();
		CurrentState.ContinueMusic = false;
		StartCoroutine( ClearGameCoroutine() );
	}

	// ★ClearGameコルーチン
	public IEnumerator ClearGameCoroutine()
	{
		// t秒間待つ
		SingletonMonoBehaviour<SoundManager>.Instance.StopBGM(1f,true);
		// Same fade and 2.5 s wait as MoveSceneCoroutine, but it reloads "Start" and never touches
		// LastGameSection.
		stagingObj.SetTrigger("FadeOut_Black");

		yield return new WaitForSeconds( 2.5f );

		// フォント調整リセット
		CurrentState.didAdjustFontSize = false;

		// シーンを切り替える
		AsyncOperation loadScene = SceneManager.LoadSceneAsync("Start");
        // Reloading this scene runs Start again from the beginning, including the review, coin and
        // side-story checks.
        loadScene.allowSceneActivation = true;
        yield return loadScene;
	}


/***************** Twitter送信処理 ******************/

	// twitter送信押した場合
	public void PushTwitterShareButton()
	{
		SingletonMonoBehaviour<SoundManager>.Instance.ButtonSE(1);

		// twitter送信
		StartCoroutine(ShareGame(0));
	}

	// その他へ送信押した場合
	public void PushOtherShareButton()
	{
		SingletonMonoBehaviour<SoundManager>.Instance.ButtonSE(1);

		// その他送信
		StartCoroutine(ShareGame(1));
	}

	// 送信処理
	private IEnumerator ShareGame( int buttonNo = 0 ) {
		// キャプチャを撮った時のファイルパスを取得
		var captureDirectory = Application.persistentDataPath;
		// Any old file is deleted first, so the WaitUntil below waits for the new capture and not
		// a leftover one.
		var captureFileName = "ScreenShot.png";
		var capturePath = System.IO.Path.Combine(captureDirectory, captureFileName);

		// キャプチャファイルがあったら削除
		if (System.IO.File.Exists(capturePath)) 
		{
			System.IO.File.Delete(capturePath);
		}

		// UIを無くして
		HideAndViewUibutton(0);
		// One frame is rendered with the raised canvas order before the capture is requested.
		yield return null;
		// キャプチャ取得
		ScreenCapture.CaptureScreenshot(captureFileName);
 
		// 指定したファイルが生成されるまでローディング表示
		Handheld.StartActivityIndicator();
		// With a bare file name, Unity writes the capture under persistentDataPath on a device but
		// relative to the project folder in the editor, hence the two paths. The wait has no time
		// limit.
		yield return new WaitUntil(() => System.IO.File.Exists(Application.isEditor ? captureFileName : capturePath));
		Handheld.StopActivityIndicator();

		// UIを戻す
		HideAndViewUibutton(1);
 
		// The share text is the localized body plus a hashtag of the app title.
		string body = ConstUtil.Share.SNSBody + "\n#" + ConstUtil.Game.APP_TITLE + string.Empty;

		// テキスト送信（twitter）
		if( buttonNo == 0 ){
			// Each mobile platform lists its own store address first. Other platforms post nothing
			// and only show the success toast.
			switch( Application.platform ){
				case RuntimePlatform.IPhonePlayer:{
					SWorker.SocialWorker.PostTwitter(
						body + "\n"+
						"iOS:" + ConstUtil.Game.APP_IOS_URL + "\n" + 
						"Android:" + ConstUtil.Game.APP_ARD_URL,
						capturePath, OnResultSWorker );
				}
				// The result comes back later through OnResultSWorker, which shows the matching
				// toast.
				break;
				case RuntimePlatform.Android:{
					SWorker.SocialWorker.PostTwitter(
						body + "\n"+
						"Android:" + ConstUtil.Game.APP_ARD_URL + "\n" +
						"iOS:" + ConstUtil.Game.APP_IOS_URL,
						capturePath, OnResultSWorker );
				}
				break;
				default:{
					Soltenix.Utils.NativeMessenger.ShowToast( ConstUtil.Share.Success );
				}
				break;
			}
		// テキスト送信（その他）
		}else if( buttonNo == 1 ){
			switch( Application.platform ){
				case RuntimePlatform.IPhonePlayer:{
					SocialConnector.SocialConnector.Share(
						body + "\n"+
						"iOS:" + ConstUtil.Game.APP_IOS_URL + "\n" + 
						"Android:",
						ConstUtil.Game.APP_IOS_URL,
						capturePath
					);
					// Returns here so the success toast below is skipped on mobile.
					yield break;
				}
				case RuntimePlatform.Android:{
					SocialConnector.SocialConnector.Share(
						body + "\n"+
						"Android:" + ConstUtil.Game.APP_ARD_URL + "\n" +
						"iOS:",
						ConstUtil.Game.APP_ARD_URL,
						capturePath
					);
					yield break;
				}
			}
			// Reached only on platforms other than iPhone and Android, where nothing is shared.
			Soltenix.Utils.NativeMessenger.ShowToast( ConstUtil.Share.Success );

		}
	}

	// 撮影中UI非表示
	public void HideAndViewUibutton( int i){
		if( i == 0 ){
			// 0 raises the back canvas to order 2 for the capture, and 1 restores order 0. Any
			// other value changes nothing.
			BackImageCanvas.sortingOrder = 2;
		}else if( i == 1 ){
			BackImageCanvas.sortingOrder = 0;
		}
	}

	// twitter実行結果
	public void OnResultSWorker( SWorker.SocialWorkerResult res ){
		// Each result shows its own toast. Other result values show nothing.
		switch( res ){
			case SWorker.SocialWorkerResult.Success:
				Soltenix.Utils.NativeMessenger.ShowToast( ConstUtil.Share.Success );
				break;
			case SWorker.SocialWorkerResult.NotAvailable:
				Soltenix.Utils.NativeMessenger.ShowToast( ConstUtil.Share.ErrorAuth );
				break;
			case SWorker.SocialWorkerResult.Error:
				Soltenix.Utils.NativeMessenger.ShowToast( ConstUtil.Share.Error );
				break;
			default:
				break;
		}
	}

/***************** クレジットパネル ******************/

	// クレジットを開く
	public void PushOpneCreditButton() {
		// Each tap creates a new panel under MainUI's parent, with worldPositionStays false, so it
		// keeps its prefab layout.
		SingletonMonoBehaviour<SoundManager>.Instance.ButtonSE(1);

		// クレジットパネル生成
		GameObject CreditPanelIns = Instantiate( CreditPanelPref, MainUI.transform.parent.transform, false );

		// 通常表示で初期化
		CreditPanelIns.GetComponentInChildren<Button>().onClick.AddListener(delegate () { 
			// The close listener is attached to the first Button found in the panel's children. It
			// destroys this instance only.
			SingletonMonoBehaviour<SoundManager>.Instance.ButtonSE(1);
			Destroy( CreditPanelIns );
			CreditPanelIns = null;
		});

		// Sets the panel up for normal viewing after its close button is wired.
		CreditPanelIns.GetComponent<CreditPanel>().NormalViewing();
	}

/***************** 不具合報告メール ******************/

	// メール送信メーラ開く処理
	private void OpenMailer(){

		// 文言
		string subject = ConstUtil.UITEXT.Mail1;
		// The body lists device model, OS, app version and system language under the two localized
		// lines.
		string body1 = ConstUtil.UITEXT.Mail2;
		string body2 = ConstUtil.UITEXT.Mail3;

		// 端末情報
		var deviceModel = SystemInfo.deviceModel;

		// 本文
		string body = body1 + "\n\n" + body2 + "\n";
			body += "Device   : " + deviceModel + "\n";
			body += "OS       : " + SystemInfo.operatingSystem + "\n";
			body += "Ver      : " + ConstUtil.Game.APP_VER + "\n";
			body += "Language : " + Application.systemLanguage.ToString() + "\n";
			// Escaping turns the newlines and spaces into percent codes, so the text survives as a
			// URL query value.
			body = System.Uri.EscapeDataString(body);

		// 件名
		subject = System.Uri.EscapeDataString(subject);

		// URL
		Application.OpenURL( ConstUtil.Game.PRODUCT_MAIL + "?subject=" + subject + "&body=" + body );
	}
}
