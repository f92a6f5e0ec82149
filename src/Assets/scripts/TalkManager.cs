/*
 * Runs a dialogue window that reveals each scenario line one character at a time and keeps a
 * capped backlog of spoken lines. StartTalk configures the panel, fonts and speed, shows the first
 * line, and starts the ProgressiveViewSentence coroutine. Each touch goes through
 * NextTextForTouchPanel, which first skips to the full line and then runs BalloonCallBackMethod.
 * That callback either starts the next line or closes the window and calls
 * EventManager.Instance.AdditionalRunEventNode. Every line shown is added to BackLogDic, which
 * ViewBackLog turns into UI rows and CloseBackLog destroys.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class TalkManager : SingletonMonoBehaviour<TalkManager>
{
    public Canvas textWindowCanvas;
    Text subtitleText;
    public Font font0;
    public Font font1;
    public Font font2;
    public Font font3;
    public Font fontCH;
    public GameObject monologuePanel;
    public GameObject bigPanel;
    public GameObject normalPanel;
    public GameObject smallPanel;
    public GameObject subPanel;
    public GameObject namePanel;
    public GameObject subNamePanel;
    public GameObject ViewBackLogButton;
    bool notRemovePanel;
    GameObject currentPanel;
    GameObject currentNamePanel;

    /// <summary>
    /// Holds the action for the next touch once a line is fully shown: advance to the next line, or
    /// close and resume the event flow. It is cleared after each call, so a touch runs it only
    /// once.
    /// </summary>
    event Action BalloonCallBackMethod;
    public string[] scenarios;
    private string bracket1;
    private string bracket2;
    bool fillText;
    /// <summary>
    /// Starts a talk from the first scenario line. Call it only when no talk is running, because it
    /// resets the panel, fonts, speed and brackets for every later line of that talk.
    /// </summary>
    public void StartTalk(string[] originScenarios = null, string _nameText = "*",string _bracket1 = "「", string _bracket2 = "」",
        int panelType = 1, int fontType = 0, float talkSpeed = 0.03f, 
        bool notRemove = false, bool _callSEonNextTocuh = true)
    {
        // A null array starts nothing, so no callback is set and the event flow does not advance
        // from here.
        if (originScenarios == null) { return; }
        bracket1 = _bracket1;
        bracket2 = _bracket2;
        state = eStatus.Stream;

        // A speed of zero or less starts in PreDone, so the coroutine yields once and then shows
        // the whole line at once.
        if (talkSpeed <= 0) {
            state = eStatus.PreDone;
        }
        else {
            intervalForCharacterDisplay = talkSpeed;

            // For languages other than JP and CH, the per-character delay gets shorter. For
            // example, 0.03 becomes 0.0125 s for an unlisted language (÷2.4), 0.015 s for TH or
            // ID, and about 0.0222 s for KO.
            if (DataManager.LoadDataOnDLC.Language==("KO"))
                intervalForCharacterDisplay /= 1.35f;
            else if (DataManager.LoadDataOnDLC.Language==("TH") || DataManager.LoadDataOnDLC.Language == ("ID"))
                intervalForCharacterDisplay /= 2.0f;
            else if(!(DataManager.LoadDataOnDLC.Language==("JP") || DataManager.LoadDataOnDLC.Language==("CH")))
                intervalForCharacterDisplay /= 2.4f;
        } 

        notRemovePanel = notRemove;
        fillText = false;
        // Types 0 to 2 and 4 pair a text panel with a name panel. Type 3 is the monologue panel
        // with no name panel, and it sets fillText.
        if (panelType == 0) {
            currentPanel = bigPanel;
            currentNamePanel = namePanel;
        }
        else if (panelType == 1) {
            currentPanel = normalPanel;
            currentNamePanel = namePanel;
        }
        else if (panelType == 2) {
            currentPanel = smallPanel;
            currentNamePanel = namePanel;
        }
        else if (panelType == 3) {
            currentPanel = monologuePanel;
            fillText = true;
        }
        else if (panelType == 4)
        {
            currentPanel = subPanel;
            currentNamePanel = subNamePanel;
        }

        textWindowCanvas.gameObject.SetActive(true);
        currentPanel.SetActive(true);
        if (panelType != 3) {
            currentNamePanel.SetActive(true);
            ViewBackLogButton.SetActive(true);
        }
        // Each panel must have a child named "Text" holding the Text component, or this lookup
        // fails.
        subtitleText = currentPanel.transform.Find("Text").GetComponent<Text>();
        if (fontType == 0)
            subtitleText.font = font0;
        else if (fontType == 1)
            subtitleText.font = font1;
        else if (fontType == 2)
            subtitleText.font = font2;
        else if (fontType == 3)
            subtitleText.font = font3;

        // The language-specific font overrides the font picked by fontType.
        if (DataManager.LoadDataOnDLC.Language==("CH"))
        {
            subtitleText.font = NonDestoryManager.Instance.fontCH;
        }
        else if (DataManager.LoadDataOnDLC.Language==("ES") || DataManager.LoadDataOnDLC.Language==("FR") || DataManager.LoadDataOnDLC.Language==("RU") || DataManager.LoadDataOnDLC.Language==("DE") || DataManager.LoadDataOnDLC.Language==("PT") || DataManager.LoadDataOnDLC.Language==("KO") || DataManager.LoadDataOnDLC.Language == ("IT") || DataManager.LoadDataOnDLC.Language == ("TR")
            || DataManager.LoadDataOnDLC.Language == ("ID"))
        {
            subtitleText.font = NonDestoryManager.Instance.fontEN;
        }
        else if (DataManager.LoadDataOnDLC.Language==("TH"))
        {
            subtitleText.font = NonDestoryManager.Instance.fontTH;
        }
        else if (DataManager.LoadDataOnDLC.Language==("AR"))
        {
            subtitleText.font = NonDestoryManager.Instance.fontAR;
        }

        // The button sound plays on the first callback touch only and is then switched off until
        // the next StartTalk.
        callSEonNextTocuh = _callSEonNextTocuh;
        if (panelType != 3) {
            currentNamePanel.transform.Find("Text").GetComponent<Text>().text = _nameText;
            if (DataManager.LoadDataOnDLC.Language==("CH"))
            {
                currentNamePanel.transform.Find("Text").GetComponent<Text>().font = fontCH;
            }
            else if (DataManager.LoadDataOnDLC.Language==("ES") || DataManager.LoadDataOnDLC.Language==("FR") || DataManager.LoadDataOnDLC.Language==("RU") || DataManager.LoadDataOnDLC.Language==("DE") || DataManager.LoadDataOnDLC.Language==("PT") || DataManager.LoadDataOnDLC.Language==("KO") || DataManager.LoadDataOnDLC.Language == ("IT") || DataManager.LoadDataOnDLC.Language == ("TR"))
            {
                currentNamePanel.transform.Find("Text").GetComponent<Text>().font = NonDestoryManager.Instance.fontEN;
            }
            else if (DataManager.LoadDataOnDLC.Language==("TH"))
            {
                currentNamePanel.transform.Find("Text").GetComponent<Text>().font = NonDestoryManager.Instance.fontTH;
            }
            else if (DataManager.LoadDataOnDLC.Language==("AR"))
            {
                currentNamePanel.transform.Find("Text").GetComponent<Text>().font = NonDestoryManager.Instance.fontAR;
            }
        }
        scenarios = originScenarios;
        // currentLine starts at -1, so this first call reads scenarios[0].
        SetNextLine();

        // Only the first line's length is checked. If it has 150 or more characters and the
        // language is not JP or CH, the normalPanel font drops to 80% of the cached size (40
        // becomes 32). Otherwise the cached size is restored, so later lines of the talk keep this
        // size.
        if (currentText.Length >= 150) {
            if (!(DataManager.LoadDataOnDLC.Language==("JP") || DataManager.LoadDataOnDLC.Language==("CH")))
            {
                if (currentFontSize == 0) currentFontSize = normalPanel.transform.Find("Text").GetComponent<Text>().fontSize;
                normalPanel.transform.Find("Text").GetComponent<Text>().fontSize = (int)(currentFontSize * 0.8f);
            }
        }
        else {
            if (currentFontSize == 0) {
                currentFontSize = normalPanel.transform.Find("Text").GetComponent<Text>().fontSize;
            }
            else {
                normalPanel.transform.Find("Text").GetComponent<Text>().fontSize = currentFontSize;
            }
        }

        StartCoroutine(ProgressiveViewSentence());

        // Monologue lines are logged with an empty speaker name.
        InsertTextToBackLog(panelType == 3 ? string.Empty : _nameText, bracket1 + currentText + bracket2);
    }

    public void NextTextForTouchPanel()
    {
        // The first touch during streaming only asks the coroutine to finish. A later touch in
        // Done runs the stored callback.
        if (state == eStatus.Stream) {
            state = eStatus.PreDone;
        }
        else if (state == eStatus.Done && BalloonCallBackMethod != null) {
            if (callSEonNextTocuh) {
                SingletonMonoBehaviour<SoundManager>.Instance.ButtonSE();
                callSEonNextTocuh = false;
            }
            BalloonCallBackMethod();
            BalloonCallBackMethod = null;
        }
    }

    /// <summary>
    /// The Range attribute limits only the Inspector slider. StartTalk overwrites this value, and
    /// it can go below 0.001 after the language division.
    /// </summary>
    [SerializeField, Range(0.001f, 0.3f)]
    float intervalForCharacterDisplay;
    float timeUntilDisplay = 0;
    float streamStartTime = 1f;
    int lastUpdateCharacter = -1;
    int currentFontSize;
    bool callSEonNextTocuh = true;
    /// <summary>
    /// Flow: Stream while typing, PreDone after a skip request, Done when fully shown, Idle when no
    /// talk is active.
    /// </summary>
    public enum eStatus {
        Idle,       //何もしていない状態
        Stream,     //TextのStreaming中
        PreDone,
        Done
    }
    public eStatus state;

    /// <summary>
    /// Throws if called after the last line. Callers check currentLine against scenarios.Length
    /// first.
    /// </summary>
    void SetNextLine()
    {
        currentLine++;
        currentText = scenarios[currentLine];
        lastUpdateCharacter = -1;
    }

#pragma warning disable IDE1006 // 命名スタイル

    int currentLine = -1;
    string currentText = string.Empty;

    /// <summary>
    /// The shown count is elapsed time divided by the total time, times the length. With 40
    /// characters at 0.0125 s, the total is 0.5 s, so 0.25 s in shows 20 characters.
    /// </summary>
    IEnumerator ProgressiveViewSentence()
    {
        //TextStreaming開始時の処理
        timeUntilDisplay = currentText.Length * intervalForCharacterDisplay;
        streamStartTime = Time.time;

        while (currentText.Length > lastUpdateCharacter) {
            //TextStreaming中にタッチされた時はTextを一気に表示して抜ける
            if (state == eStatus.PreDone) {
                // Waits one frame before leaving the loop, so the full line appears on the frame
                // after the skip.
                yield return null;
                break;
            }
            //表示済みの部分までTextを更新
            int displayCharacterCount = (int)(Mathf.Clamp01((Time.time - streamStartTime) / timeUntilDisplay) * currentText.Length);
            //もしCharacter数を超えたら打ち止め
            if (displayCharacterCount > currentText.Length) {
                displayCharacterCount = currentText.Length;
            }
            //表示した文字数が更新されたら、表示テキストを更新する
            if (displayCharacterCount > lastUpdateCharacter) {
                // The unrevealed remainder is still written out but made invisible, so the full
                // line's layout is reserved and the text does not reflow as characters appear.
                if (!fillText) {
                    subtitleText.text = bracket1 + currentText.Substring(0, displayCharacterCount) + FillCurrentTextForSpace(currentText.Substring(displayCharacterCount));
                }
                else {
                    subtitleText.text = bracket1 + currentText.Substring(0, displayCharacterCount) + FillCurrentTextForSpace(currentText.Substring(displayCharacterCount));
                }
                lastUpdateCharacter = displayCharacterCount;
            }
            yield return null;
        }
        //while文を抜けたらTextが全部表示されたということ
        subtitleText.text = bracket1 + currentText + bracket2;

        // Done lets NextTextForTouchPanel call the callback set below.
        state = eStatus.Done;

        //もし、Personaをまたいで使用するTalkならここで終了
        if (notRemovePanel) {
            // With notRemove, the panel stays visible and the event flow resumes without waiting
            // for a touch. Any remaining scenario lines are dropped.
            state = eStatus.Idle;
            notRemovePanel = false;
            currentLine = -1;
            EventManager.Instance.AdditionalRunEventNode();
        }
        //まだ表示するTextが残っていたら次のTextを表示する
        else if (currentLine < scenarios.Length - 1) {
            // The next line is logged when it starts. The speaker name is read back from the name
            // panel, or left empty for the monologue.
            BalloonCallBackMethod = () => {
                state = eStatus.Stream;
                SetNextLine();
                InsertTextToBackLog(fillText ? string.Empty : currentNamePanel.transform.Find("Text").GetComponent<Text>().text, bracket1 + currentText + bracket2);
                StartCoroutine(ProgressiveViewSentence());
            };
        }
        //全部表示しきったら終了
        else {

            // After the last line, the next touch hides every panel and then continues the event
            // flow.
            BalloonCallBackMethod = () => {
                ResetTalkPanel();
                EventManager.Instance.AdditionalRunEventNode();
            };
        }
    }

    /// <summary>
    /// Hides every panel and resets currentLine to -1, so the next SetNextLine reads index 0 again.
    /// </summary>
    public void ResetTalkPanel() {
        state = eStatus.Idle;
        textWindowCanvas.gameObject.SetActive(false);
        bigPanel.SetActive(false);
        normalPanel.SetActive(false);
        smallPanel.SetActive(false);
        monologuePanel.SetActive(false);
        subPanel.SetActive(false);
        namePanel.SetActive(false);
        subNamePanel.SetActive(false);
        ViewBackLogButton.SetActive(false);
        currentLine = -1;
    }

    /// <summary>
    /// Alpha 00 in the rich-text colour tag draws the text fully transparent while it still takes
    /// up space.
    /// </summary>
    string FillCurrentTextForSpace(string val)
    {
        return "<color=#FFFFFF00>"+ val + "</color>";
    }
#pragma warning restore IDE1006 // 命名スタイル

    #region BackLog
    public GameObject BackLogCanvas;
    public GameObject BackLogElementPref;
    public enum eBackLogStatus
    {
        Idle,
        Close
    }
    public eBackLogStatus BackLogStatus;

    /// <summary>
    /// Keys are increasing sequence numbers, so iterating the sorted dictionary gives entries
    /// oldest first. Each value holds the speaker name at index 0 and the bracketed text at index
    /// 1.
    /// </summary>
    public SortedDictionary<int,string[]> BackLogDic = new SortedDictionary<int, string[]>();
    void InsertTextToBackLog(string chara, string text)
    {
        // On an empty dictionary, LastOrDefault returns a default pair with Key 0, so the first
        // entry gets key 1.
        int sLastKey = BackLogDic.LastOrDefault().Key;
        BackLogDic.Add(sLastKey+1,new string[2]{chara,text});
        // Keeps at most 100 entries by removing the smallest, oldest key after each insert beyond
        // that.
        if(BackLogDic.Count > 100)
        {
            int sFirstKey = BackLogDic.First().Key;
            BackLogDic.Remove(sFirstKey);
        }
    }

    public void ViewBackLog()
    {
        // BackLogStatus.Close blocks opening the backlog entirely.
        if (BackLogStatus == eBackLogStatus.Close) { return; }
        BackLogCanvas.SetActive(true);
        Transform sContentT = BackLogCanvas.transform.Find("Viewport/Content");
        // Builds one row per logged line on every call. CloseBackLog destroys these rows, so the
        // two calls are expected to alternate.
        foreach (var item in BackLogDic.Values)
        {
            GameObject sElement = Instantiate(BackLogElementPref, sContentT, false);
            sElement.transform.Find("CharaText").GetComponent<Text>().text = item[0];
            sElement.transform.Find("MainText").GetComponent<Text>().text = item[1];
            if (DataManager.LoadDataOnDLC.Language==("CH"))
            {
                sElement.transform.Find("CharaText").GetComponent<Text>().font = TalkManager.Instance.fontCH;
                sElement.transform.Find("MainText").GetComponent<Text>().font = TalkManager.Instance.fontCH;
            }
            // Spacing scales with the screen. On a 1080-wide screen, the name column is at least
            // 151 px and the text column at least 842 px.
            sElement.GetComponent<HorizontalLayoutGroup>().padding.top = (int)(Screen.height * 0.02f);
            sElement.GetComponent<HorizontalLayoutGroup>().padding.right = (int)(Screen.width * 0.05f);
            sElement.GetComponent<HorizontalLayoutGroup>().spacing = (int)(Screen.width * 0.03f);
            sElement.transform.Find("CharaText").GetComponent<LayoutElement>().minWidth = (int)(Screen.width * 0.14f);
            sElement.transform.Find("MainText").GetComponent<LayoutElement>().minWidth = (int)(Screen.width * 0.78f);
        }
        AdmobNativeAds2.Instance.OnOffCollider(false);
        GoogleAdsScript.Instance.AdomobRequestBanner();
    }

    public void CloseBackLog()
    {
        BackLogCanvas.SetActive(false);
        // Destroying children while iterating the transform is safe here, because Destroy takes
        // effect at the end of the frame.
        foreach (Transform item in BackLogCanvas.transform.Find("Viewport/Content"))
        {
            Destroy(item.gameObject);
        }
        AdmobNativeAds2.Instance.OnOffCollider(true);
        GoogleAdsScript.Instance.AdmobDestroyBanner();
    }
    #endregion
}
