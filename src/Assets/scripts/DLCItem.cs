/*
 * Gates one episode entry of a DLC list on the saved per-episode state array DLC1, and lets the
 * player unlock it by watching a rewarded ad. Start reads DLC1[EpisodeNo] once. It then destroys
 * the whole item, strips the lock visuals, or wires the lock panel's button to TapThisPanel.
 * TapThisPanel reuses StartManager's shared reward panel, replacing the listeners on its two
 * buttons with handlers bound to this item. The ad path ends in AfterReward, which sets
 * DLC1[EpisodeNo] to 1 and saves; AnimStatus, toggled by TapThisPanelCoroutine, blocks repeat taps
 * for 0.3 seconds.
 */
using System.Collections;

using Soltenix.Utils;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.Events;

public class DLCItem : MonoBehaviour
{
    public enum eDLCType
    {
        Plan1,
        Plan2,
        Plan3,
    }

    public enum eAnimStatus
    {
        Running,
        Open,
    }

    /// <summary>
    /// Index into DLC1, used by every state lookup in Start and by the write in AfterReward.
    /// </summary>
    [HideInInspector] public int EpisodeNo;
    /// <summary>
    /// Consulted only when the state is 0 and the episode is not 14 to 18; the item is then
    /// destroyed.
    /// </summary>
    public bool Invisible;
    public eDLCType DLCType;
    public GameObject LockPanel;
    /// <summary>
    /// Destroyed in states 0 and 1 unless the item is removed first, and in state 1 not for episode
    /// 30, which returns early; left alone in state 2.
    /// </summary>
    public GameObject[] ShouldDestroiedObj;
    /// <summary>
    /// When true, TapThisPanel always opens the charge panel and never reaches the ad flow.
    /// </summary>
    public bool MustCharge = true;

    public eAnimStatus AnimStatus = eAnimStatus.Open;

    void Start()
    {
        // Any episode other than 1 is removed when the language is "CH" and either an iPhone build
        // has charge or the ads script's tested flag is set.
        if ((EpisodeNo != 1 && DataManager.LoadDataOnDLC.Language == "CH" && Application.platform == RuntimePlatform.IPhonePlayer && SingletonMonoBehaviour<ChargeManger>.Instance.hasCharge) ||
            (EpisodeNo != 1 && DataManager.LoadDataOnDLC.Language == "CH" && SingletonMonoBehaviour<GoogleAdsScript>.Instance.tested))
        {
            Destroy(gameObject);
            return;
        }


        // State 0 keeps the lock visible and clickable. Episodes 14 to 17 depend on the episode
        // ten below them, so 15 needs DLC1[5] == 2; episode 18 needs DLC1[9] == 2.
        if (DataManager.LoadDataOnDLC.DLC1[EpisodeNo] == 0)
        {
            if (EpisodeNo == 14 || EpisodeNo == 15 || EpisodeNo == 16 || EpisodeNo == 17)
            {
                if (DataManager.LoadDataOnDLC.DLC1[EpisodeNo-10] != 2)
                {
                    Destroy(gameObject);
                    return;
                }
            }
            else if (EpisodeNo == 18)
            {
                if (DataManager.LoadDataOnDLC.DLC1[9] != 2)
                {
                    Destroy(gameObject);
                    return;
                }
            }
            else if (Invisible)
            {
                Destroy(gameObject);
                return;
            }

            if (ShouldDestroiedObj.Length > 0)
            {
                foreach (GameObject shouldDestroiedObj in ShouldDestroiedObj)
                {
                    Destroy(shouldDestroiedObj);
                }
            }

            // Only state 0 wires the button, so items in states 1 and 2 never reach TapThisPanel
            // through the lock panel.
            LockPanel.GetComponent<Button>().onClick.AddListener(delegate ()
            {
                TapThisPanel();
            });
        }
        else if (DataManager.LoadDataOnDLC.DLC1[EpisodeNo] == 1)
        {
            // State 1 applies the same rule for 14 to 18. Otherwise, Plan1 items other than
            // episode 1 are removed, episode 29 needs every episode 1 to 28 at 2, and episode 30
            // drops its lock panel and returns.
            if (EpisodeNo == 14 || EpisodeNo == 15 || EpisodeNo == 16 || EpisodeNo == 17)
            {
                if (DataManager.LoadDataOnDLC.DLC1[EpisodeNo-10] != 2)
                {
                    Destroy(gameObject);
                    return;
                }
            }
            else if (EpisodeNo == 18)
            {
                if (DataManager.LoadDataOnDLC.DLC1[9] != 2)
                {
                    Destroy(gameObject);
                    return;
                }
            }
            else
            {
                if (DLCType == eDLCType.Plan1 && EpisodeNo != 1)
                {
                    Destroy(gameObject);
                    return;
                }

                if (EpisodeNo == 29)
                {
                    for (int i = 1; i < 29; i++)
                    {
                        if (DataManager.LoadDataOnDLC.DLC1[i] != 2)
                        {
                            Destroy(gameObject);
                            return;
                        }
                    }
                }
                else if (EpisodeNo == 30)
                {
                    Destroy(LockPanel);
                    return;
                }
            }

            if (ShouldDestroiedObj.Length > 0)
            {
                foreach (GameObject shouldDestroiedObj in ShouldDestroiedObj)
                {
                    Destroy(shouldDestroiedObj);
                }
            }

            // These three steps give the unlocked look: the lock image goes, and the panel stops
            // catching and reacting to clicks. AfterReward repeats the same steps.
            Destroy(LockPanel.transform.Find("Image").gameObject);
            LockPanel.GetComponent<Image>().raycastTarget = false;
            LockPanel.GetComponent<Button>().enabled = false;
        }
        else if (DataManager.LoadDataOnDLC.DLC1[EpisodeNo] == 2)
        {
            // State 2 removes only the lock panel; any DLC1 value other than 0, 1 or 2 leaves the
            // item untouched.
            Destroy(LockPanel);
            return;
        }
    }

    public void TapThisPanel()
    {
        // The charge check runs before the debounce, so an item that must be charged opens the
        // charge panel with argument 0 on every tap.
        if (MustCharge || !SingletonMonoBehaviour<ChargeManger>.Instance.hasCharge)
        {
            SingletonMonoBehaviour<StartManager>.Instance.PushOpenChargePanel(0);
            return;
        }
        else if (AnimStatus == eAnimStatus.Running)
        {
            return;
        }

        // Once this coroutine sets Running, a second tap within 0.3 seconds returns at the check
        // above.
        StartCoroutine(TapThisPanelCoroutine());
        SingletonMonoBehaviour<SoundManager>.Instance.ButtonSE(1);
        SingletonMonoBehaviour<StartManager>.Instance.MainUI.GetComponent<Animator>().SetBool("OpenRewardPanel", true);

        Button LeftButton = SingletonMonoBehaviour<StartManager>.Instance.RewardPanel.transform.Find("RewardAdPanel/LeftButton").GetComponent<Button>();
        // The reward panel is shared, so listeners left by another item are cleared before this
        // item's handler is attached. Each handler also clears itself when clicked.
        LeftButton.onClick.RemoveAllListeners();
        LeftButton.onClick.AddListener(delegate ()
        {
            SingletonMonoBehaviour<SoundManager>.Instance.ButtonSE(1);
            LeftButton.onClick.RemoveAllListeners();

            if (!StartManager.HasNetworkConnection())
            {
                NativeMessenger.ShowToast(ConstUtil.Error.NetworkError);
                SingletonMonoBehaviour<StartManager>.Instance.MainUI.GetComponent<Animator>().SetBool("OpenRewardPanel", false);
            }
            else
            {
                // This is the first of three cases. With AdMob not in Init and no Unity ad ready,
                // it closes the panel, requests a new reward unless one is already Loading, and
                // shows a load error. A ready Unity ad plays with callbacks that set
                // HasAdmobReward before AfterReward. Otherwise AdMob is in Init, so it is shown
                // and then polled.
                if (SingletonMonoBehaviour<GoogleAdsScript>.Instance.AdmobRewardStatus != GoogleAdsScript.eAdmobRewardStatus.Init && !Advertisement.IsReady(SingletonMonoBehaviour<GoogleAdsScript>.Instance.UnityPlacementId_reward))
                {
                    SingletonMonoBehaviour<StartManager>.Instance.MainUI.GetComponent<Animator>().SetBool("OpenRewardPanel", false);

                    if (SingletonMonoBehaviour<GoogleAdsScript>.Instance.AdmobRewardStatus != GoogleAdsScript.eAdmobRewardStatus.Loading)
                    {
                        SingletonMonoBehaviour<GoogleAdsScript>.Instance.RequestReward();
                    }

                    NativeMessenger.ShowToast(ConstUtil.Ads.LoadError);
                }
                else if (Advertisement.IsReady(SingletonMonoBehaviour<GoogleAdsScript>.Instance.UnityPlacementId_reward))
                {
                    SingletonMonoBehaviour<GoogleAdsScript>.Instance.ShowRewardedUnityVideo(delegate ()
                    {
                        SingletonMonoBehaviour<GoogleAdsScript>.Instance.HasAdmobReward = true;
                        AfterReward();
                    },
                    delegate ()
                    {
                        SingletonMonoBehaviour<GoogleAdsScript>.Instance.HasAdmobReward = false;
                        AfterReward();
                    }, true);
                }
                else if (SingletonMonoBehaviour<GoogleAdsScript>.Instance.AdmobRewardStatus == GoogleAdsScript.eAdmobRewardStatus.Init)
                {
                    SingletonMonoBehaviour<GoogleAdsScript>.Instance.ShowReward();
                    StartCoroutine(MonitorAdRewardFlag());
                }
            }
        });

        Button RightButton = SingletonMonoBehaviour<StartManager>.Instance.RewardPanel.transform.Find("RewardAdPanel/RightButton").GetComponent<Button>();
        RightButton.onClick.RemoveAllListeners();
        // The right button only closes the panel; DLC1 is left unchanged.
        RightButton.onClick.AddListener(delegate ()
        {
            SingletonMonoBehaviour<SoundManager>.Instance.ButtonSE(1);
            RightButton.onClick.RemoveAllListeners();

            SingletonMonoBehaviour<StartManager>.Instance.MainUI.GetComponent<Animator>().SetBool("OpenRewardPanel", false);
        });
    }

    public IEnumerator TapThisPanelCoroutine()
    {
        // Holds Running for 0.3 seconds of scaled time; TapThisPanel ignores taps while it lasts.
        AnimStatus = eAnimStatus.Running;
        yield return new WaitForSeconds(0.3f);
        AnimStatus = eAnimStatus.Open;
    }


    public IEnumerator MonitorAdRewardFlag()
    {
        // Polled once per frame. The test runs before the first yield, so if the status is not
        // Playing yet, AfterReward runs in the same frame.
        while (SingletonMonoBehaviour<GoogleAdsScript>.Instance.AdmobRewardStatus == GoogleAdsScript.eAdmobRewardStatus.Playing)
        {
            yield return null;
        }

        AfterReward();
    }

    public void AfterReward()
    {
        SingletonMonoBehaviour<StartManager>.Instance.MainUI.GetComponent<Animator>().SetBool("OpenRewardPanel", false);
        StartCoroutine(TapThisPanelCoroutine());

        // The flag is reset before the unlock, so a later AfterReward call does not unlock again
        // without a new reward.
        if (SingletonMonoBehaviour<GoogleAdsScript>.Instance.HasAdmobReward)
        {
            SingletonMonoBehaviour<GoogleAdsScript>.Instance.HasAdmobReward = false;

            NativeMessenger.ShowToast(ConstUtil.Ads.SuccessReward);

            Destroy(LockPanel.transform.Find("Image").gameObject);
            LockPanel.GetComponent<Image>().raycastTarget = false;
            LockPanel.GetComponent<Button>().enabled = false;

            // Raising the state to 1 and saving makes the next Start take the state 1 branch.
            DataManager.LoadDataOnDLC.DLC1[EpisodeNo] = 1;
            DataManager.SaveCurrentData();
        }
    }
}
