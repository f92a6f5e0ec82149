/*
 * Native ad panels ask GoogleAdsScript for an ad when they start, and can later switch the panel's
 * tap area off and on. The title screen subclass keeps the default Image layout, and the panel's
 * Button and Image raycast serve together as the tap area.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ネイティブ広告パネルの共通部分。
/// 広告の中身はGoogleAdsScript.UpdateがtargetObjの子(MainText, AdChoicesLogo, SubText, ActionText, Image/Icon)に入れる。
/// </summary>
public class AdmobNativeAdsPanel<T> : SingletonMonoBehaviour<T> where T : MonoBehaviour
{
	/// <summary>
	/// Must be assigned before Start runs; the scene builder sets it when it creates the panel.
	/// </summary>
	public GameObject targetObj;

	// タイトル画面(Image)か、ゲーム画面(Icon)か
	protected virtual bool StartSceneAds { get { return true; } }

	void Start () {
		// Without a target, Start only warns and requests no ad.
		if (targetObj == null) {
			Debug.LogWarning(GetType().Name + ": targetObj is not set");
			return;
		}
		// The flag is set before the request.
		GoogleAdsScript.Instance.MainSceneForNaitveAds = true;
		GoogleAdsScript.Instance.RequestAdmobNativeAds(targetObj, StartSceneAds);
	}

	// パネルの移動中など、一時的に広告のタップ領域を切る
	public void InvisibleNativeAds () {
		OnOffCollider(false);
	}

	// 移動後のパネルに合わせてタップ領域を戻す(タップ領域はパネルのImageそのもの)
	public void ChangeColliderSize () {
		OnOffCollider(true);
	}

	// メニューが重なっている間はタップ領域を切る
	public void OnOffCollider (bool on) {
		// With no targetObj, the toggling falls back to this component's own object.
		GameObject panel = targetObj != null ? targetObj : gameObject;
		Button button = panel.GetComponent<Button>();
		if (button != null) {
			// A disabled Button also makes the host's click command ignore the panel, since it
			// checks button.enabled.
			button.enabled = on;
		}
		Image image = panel.GetComponent<Image>();
		if (image != null) {
			// With raycastTarget off, the Image no longer receives taps.
			image.raycastTarget = on;
		}
	}
}

/// <summary>
/// タイトル画面のネイティブ広告パネル。
/// </summary>
public class AdmobNativeAds : AdmobNativeAdsPanel<AdmobNativeAds>
{
}
