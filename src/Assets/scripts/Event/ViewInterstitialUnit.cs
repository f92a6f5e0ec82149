/*
 * Shows a loaded interstitial once, from the constructor, and records opening and closing only as
 * public flags. The main-thread monitor polls those flags and calls the ForMainThread handlers.
 * Finish clears loopFlag, so each outcome action runs at most once and later calls do nothing.
 * With no loaded ad, onCannotShow runs inside the constructor and loopFlag is already false.
 */
using System;

using GoogleMobileAds.Api;

/// <summary>
/// インタースティシャル広告を一回表示する単位。
/// 広告のイベントは別スレッドから来るのでフラグだけ立て、
/// EventManager.MonitorAdInterstitialFlagがメインスレッドでHandle～を呼ぶ。
/// </summary>
public class ViewInterstitialUnit
{
    public bool loopFlag = true;    // 監視を続けるか
    public bool _openedFlag = false; // 広告が開いた
    public bool _closeFlag = false; // 広告が閉じた

    private Action _onClosed;
    private Action _onCannotShow;
    private InterstitialAd _ad;

    /// <param name="onClosed">広告が閉じたら実行</param>
    /// <param name="wait">開くのを待つ時間</param>
    /// <param name="onCannotShow">表示できない(開かない)なら実行</param>
    public ViewInterstitialUnit(Action onClosed, float wait, Action onCannotShow)
    {
        _onClosed = onClosed;
        _onCannotShow = onCannotShow;

        _ad = GoogleAdsScript.Instance.GetInterstitialAd();
        if (_ad != null && _ad.IsLoaded())
        {
            // Handlers are attached before Show so an opening event cannot be missed.
            _ad.OnAdOpening += HandleOnAdOpened;
            _ad.OnAdClosed += HandleOnAdClosed;
            _ad.Show();
        }
        else
        {
            _ad = null;
            loopFlag = false;
            if (_onCannotShow != null) _onCannotShow();
        }
    }

    private void HandleOnAdOpened(object sender, EventArgs args)
    {
        _openedFlag = true;
    }

    private void HandleOnAdClosed(object sender, EventArgs args)
    {
        _closeFlag = true;
    }

    // 広告が閉じた
    public void HandleOnAdClosedForMainThread()
    {
        // Returns early once the unit has finished, so a repeated poll cannot run onClosed twice.
        if (!loopFlag) return;
        Finish();
        // 表示済の広告は使えないので次を読み込む
        GoogleAdsScript.Instance.RequestInterstitial();
        if (_onClosed != null) _onClosed();
    }

    // 時間内に広告が開かなかった
    public void HandleOnAdNotOpenedForMainThread()
    {
        if (!loopFlag) return;
        Finish();
        if (_onCannotShow != null) _onCannotShow();
    }

    /// <summary>
    /// Detaching the handlers stops this unit's flags from changing again and drops its reference
    /// to the ad.
    /// </summary>
    private void Finish()
    {
        loopFlag = false;
        if (_ad != null)
        {
            _ad.OnAdOpening -= HandleOnAdOpened;
            _ad.OnAdClosed -= HandleOnAdClosed;
            _ad = null;
        }
    }
}
