using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ゲーム画面のネイティブ広告パネル(メニューの背景に出る)。
/// 広告の中身はGoogleAdsScript.UpdateがtargetObjの子(MainText, AdChoicesLogo, SubText, ActionText, Icon)に入れる。
/// </summary>
public class AdmobNativeAds2 : SingletonMonoBehaviour<AdmobNativeAds2>
{
	public GameObject targetObj;

	void Start () {
		if (targetObj == null) {
			Debug.LogWarning("AdmobNativeAds: targetObj is not set");
			return;
		}
		GoogleAdsScript.Instance.MainSceneForNaitveAds = true;
		GoogleAdsScript.Instance.RequestAdmobNativeAds(targetObj, false);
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
		GameObject panel = targetObj != null ? targetObj : gameObject;
		Button button = panel.GetComponent<Button>();
		if (button != null) {
			button.enabled = on;
		}
		Image image = panel.GetComponent<Image>();
		if (image != null) {
			image.raycastTarget = on;
		}
	}
}
