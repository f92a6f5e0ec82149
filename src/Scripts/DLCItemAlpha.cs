/*
 * Shows one entry for the first episode from 1 to 13 whose DLC1 state is not 2. The player can
 * unlock that episode through a rewarded ad or start it. Start picks CurrentEP, destroys the item
 * or its lock panel depending on DLC1 and the purchase flags, and binds the item's own button to
 * TapThisPanel. TapThisPanel requires charge. It then runs the same shared reward-panel ad flow as
 * DLCItem when the state is 0, or pushes a game id derived from CurrentEP otherwise. AfterReward
 * sets the state to 1 and saves, so the next tap starts the episode.
 */
using System.Collections;

using Soltenix.Utils;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.Events;

public class DLCItemAlpha : MonoBehaviour
{
    public enum eAnimStatus
    {
        Running,
        Open,
    }

    public eAnimStatus AnimStatus = eAnimStatus.Open;

    public GameObject LockPanel;
    public Text EPText;
    /// <summary>
    /// Set in Start. It stays 0 only when all of 1 to 13 are at 2, and Start then destroys the
    /// item.
    /// </summary>
    int CurrentEP;

    void Start()
    {
        if ((DataManager.LoadDataOnDLC.Language == "CH" && Application.platform == RuntimePlatform.IPhonePlayer && SingletonMonoBehaviour<ChargeManger>.Instance.hasCharge) ||
            (DataManager.LoadDataOnDLC.Language == "CH" && SingletonMonoBehaviour<GoogleAdsScript>.Instance.tested))
        {
            Destroy(gameObject);
            return;
        }

        // Picks the first episode whose state is not 2; states 2, 2, 0 for episodes 1, 2, 3 give
        // CurrentEP 3.
        for (int i = 1; i <= 13; i++)
        {
            if (DataManager.LoadDataOnDLC.DLC1[i] != 2)
            {
                CurrentEP = i;
                break;
            }
        }

        // The item survives only while episode 1 is at 2 and episode 13 is not, so CurrentEP lands
        // between 2 and 13.
        if (DataManager.LoadDataOnDLC.DLC1[1] != 2 || DataManager.LoadDataOnDLC.DLC1[13] == 2)
        {
            Destroy(gameObject);
            return;
        }

        // The purchase flags remove the lock panel without changing DLC1.
        if (DataManager.LoadDataOnDLC.Plan1 || DataManager.LoadDataOnDLC.PackA
             || DataManager.LoadDataOnDLC.PackA)
        {
            Destroy(LockPanel);
        }
        // State 1 for the current episode also removes the lock panel; state 0 keeps it.
        if (DataManager.LoadDataOnDLC.DLC1[CurrentEP] == 1)
        {
            Destroy(LockPanel);
        }

        EPText.text = "EP" + CurrentEP.ToString();
        // This wires the item's own button, not the lock panel's.
        GetComponent<Button>().onClick.AddListener(delegate ()
        {
            TapThisPanel();
        });
    }

    public void TapThisPanel()
    {
        // Charge is required on every tap, even when the episode is already unlocked.
        if (!SingletonMonoBehaviour<ChargeManger>.Instance.hasCharge)
        {
            SingletonMonoBehaviour<StartManager>.Instance.PushOpenChargePanel(0);
            return;
        }
        else if (DataManager.LoadDataOnDLC.DLC1[CurrentEP] == 0)
        {
            // Reached only for state 0; any other state goes to the game push below.
            if (AnimStatus == eAnimStatus.Running)
            {
                return;
            }

            StartCoroutine(TapThisPanelCoroutine());
            SingletonMonoBehaviour<SoundManager>.Instance.ButtonSE(1);
            SingletonMonoBehaviour<StartManager>.Instance.MainUI.GetComponent<Animator>().SetBool("OpenRewardPanel", true);

            Button LeftButton = SingletonMonoBehaviour<StartManager>.Instance.RewardPanel.transform.Find("RewardAdPanel/LeftButton").GetComponent<Button>();
            // As in DLCItem, the shared panel's listeners are replaced with ones tied to this
            // item, and each clears itself on click.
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
                    // A ready Unity ad is played first. AdMob is shown only in Init when no Unity
                    // ad is ready; otherwise a new AdMob reward is requested unless one is
                    // Loading.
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
            RightButton.onClick.AddListener(delegate ()
            {
                SingletonMonoBehaviour<SoundManager>.Instance.ButtonSE(1);
                RightButton.onClick.RemoveAllListeners();

                SingletonMonoBehaviour<StartManager>.Instance.MainUI.GetComponent<Animator>().SetBool("OpenRewardPanel", false);
            });
        }
        else
        {
            // Ids step by 100 per episode, with a different base below 6: EP3 gives 10200, EP5
            // 10400, EP6 10600 and EP13 11300.
            if (CurrentEP < 6)
            {
                SingletonMonoBehaviour<StartManager>.Instance.PushEPSSGame(CurrentEP * 100 + 9900);
            }
            else
            {
                SingletonMonoBehaviour<StartManager>.Instance.PushEPSSGame(CurrentEP * 100 + 10000);
            }
        }
    }

    public IEnumerator TapThisPanelCoroutine()
    {
        AnimStatus = eAnimStatus.Running;
        yield return new WaitForSeconds(0.3f);
        AnimStatus = eAnimStatus.Open;
    }

    public IEnumerator MonitorAdRewardFlag()
    {
        // Checked before the first yield, so AfterReward runs in the same frame if the status is
        // not Playing.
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

        if (SingletonMonoBehaviour<GoogleAdsScript>.Instance.HasAdmobReward)
        {
            SingletonMonoBehaviour<GoogleAdsScript>.Instance.HasAdmobReward = false;

            NativeMessenger.ShowToast(ConstUtil.Ads.SuccessReward);

            // The whole lock panel is removed here, as Start does for state 1.
            Destroy(LockPanel);

            // After this the state is 1, so the next tap skips the state 0 branch and pushes the
            // game.
            DataManager.LoadDataOnDLC.DLC1[CurrentEP] = 1;
            DataManager.SaveCurrentData();
        }
    }
}
