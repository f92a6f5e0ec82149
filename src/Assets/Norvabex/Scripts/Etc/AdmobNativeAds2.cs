/// <summary>
/// ゲーム画面のネイティブ広告パネル(メニューの背景に出る)。
/// </summary>
public class AdmobNativeAds2 : AdmobNativeAdsPanel<AdmobNativeAds2>
{
	/// <summary>
	/// Overrides the base panel's StartSceneAds flag to false for this in-game panel.
	/// </summary>
	protected override bool StartSceneAds { get { return false; } }
}
