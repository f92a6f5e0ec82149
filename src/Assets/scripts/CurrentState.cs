/// <summary>
/// プロセスが生きている間だけ保持する状態（シーンをまたいで使う）
/// </summary>
public static class CurrentState
{
	// 画面・フォント
	public static float screenRatio = 9f;		// 高さ/幅*16 (16:9で9)
	/// <summary>
	/// Every field is static and returns to these defaults only when the process restarts, not when
	/// a scene loads.
	/// </summary>
	public static float fontScale = 1f;
	public static bool didAdjustFontSize = false;

	// ゲーム状態(GameStateテーブル)
	public static bool GameClear = false;
	public static bool Review = false;
	public static int Coin = 0;

	// シーン間の受け渡し
	public static bool IsNewGame = false;
	/// <summary>
	/// SSChapter keeps its value after SS becomes false, until something sets it again.
	/// </summary>
	public static bool SS = false;				// サイドストーリー中
	public static int SSChapter = 0;
	public static bool ContinueMusic = false;
	public static bool AdsTime = false;
	public static bool ViewSkipAds = false;

	// サイドストーリーパネルのスクロール位置
	public static float SSPanelX1 = 0f;
	public static float SSPanelX2 = 0f;
	public static float SSPanelXX1 = 0f;
	public static float SSPanelXX2 = 0f;

	// セーブスロット(7はオートセーブ)
	public static bool[] SaveSlotUse = new bool[8];
	/// <summary>
	/// All three arrays share slot indexes 0–7. The string arrays start filled with null, not empty
	/// strings.
	/// </summary>
	public static string[] SaveSlotTitle = new string[8];
	public static string[] SaveSlotDate = new string[8];
}
