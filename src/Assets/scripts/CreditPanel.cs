/*
 * Lays out a credits scroll view and either shows it for manual scrolling or scrolls it upward on
 * its own. NormalViewing hides the later elements and sets padding. FlowCreditPanelCoroutine locks
 * user scrolling, pads the content so it starts and ends off screen, waits a frame, then runs a
 * 60-second linear iTween. The tween calls FlowCreditPanelTween on each update and
 * FinishFlowCreditPanel at the end, which waits three seconds and then calls the stored callback.
 * Both setup methods branch on the language code the same way: CH widens ElementCH2's side
 * padding, EN and TH hide ElementCH2, and any other code hides all three CH elements.
 */
using System.Collections;

using UnityEngine;
using UnityEngine.UI;

public class CreditPanel : MonoBehaviour
{
    /// <summary>
    /// Assigned only in FlowCreditPanelCoroutine, so FlowCreditPanelTween works only after that
    /// coroutine has run.
    /// </summary>
    RectTransform ContentRect;
    /// <summary>
    /// Stores the callback given to FlowCreditPanelCoroutine so FinishFlowCreditPanel can call it
    /// after the scroll ends.
    /// </summary>
    event System.Action _nextEvent;

    public void NormalViewing()
    {
        if (DataManager.LoadDataOnDLC.Language == "JP")
        {
            transform.Find("Viewport/Content/Element1/Text").GetComponent<Text>().text = "制作";
        }

        transform.Find("Viewport/Content/Element7").gameObject.SetActive(false);
        transform.Find("Viewport/Content/Element8").gameObject.SetActive(false);
        transform.Find("Viewport/Content/Element9").gameObject.SetActive(false);
        transform.Find("Viewport/Content/Element10").gameObject.SetActive(false);
        transform.Find("Viewport/Content/Element11").gameObject.SetActive(false);
        // Bottom padding is 10% of the screen height, truncated by the cast; a screen 1080 px tall
        // gives 108 px.
        transform.Find("Viewport/Content/Element6").GetComponent<HorizontalLayoutGroup>().padding.bottom = (int)(Screen.height * 0.1f);

        if (DataManager.LoadDataOnDLC.Language == "CH")
        {
            HorizontalLayoutGroup ElementCH2 = transform.Find("Viewport/Content/ElementCH2").GetComponent<HorizontalLayoutGroup>();
            // Each side takes 39%, which leaves 22% of the width for this element; a screen 1920
            // px wide gives 748 px on each side.
            ElementCH2.padding.left = (int)(Screen.width * 0.39f);
            ElementCH2.padding.right = (int)(Screen.width * 0.39f);
        }
        else if (DataManager.LoadDataOnDLC.Language == "EN")
        {
            transform.Find("Viewport/Content/ElementCH2").gameObject.SetActive(false);
        }
        else if (DataManager.LoadDataOnDLC.Language == "TH")
        {
            transform.Find("Viewport/Content/ElementCH2").gameObject.SetActive(false);
        }
        else
        {
            transform.Find("Viewport/Content/ElementCH1").gameObject.SetActive(false);
            transform.Find("Viewport/Content/ElementCH2").gameObject.SetActive(false);
            transform.Find("Viewport/Content/ElementCH3").gameObject.SetActive(false);
        }
    }

    public IEnumerator FlowCreditPanelCoroutine(System.Action nextEvent)
    {
        _nextEvent = nextEvent;

        GetComponent<ScrollRect>().vertical = false;
        transform.Find("Button").gameObject.SetActive(false);

        // A top padding of 110% of the screen height places the first element below the visible
        // area when the scroll begins.
        transform.Find("Viewport/Content/Element1").GetComponent<HorizontalLayoutGroup>().padding.top = (int)(Screen.height * 1.1f);
        HorizontalLayoutGroup Element11 = transform.Find("Viewport/Content/Element11").GetComponent<HorizontalLayoutGroup>();
        // This large padding around the last element lets it rise into view alone after the rest
        // has scrolled past.
        Element11.padding.top = (int)(Screen.height * 0.95f);
        Element11.padding.left = (int)(Screen.width * 0.33f);
        Element11.padding.right = (int)(Screen.width * 0.33f);
        Element11.padding.bottom = (int)(Screen.height * 0.33f);
        ContentRect = transform.Find("Viewport/Content").GetComponent<RectTransform>();
        if (DataManager.LoadDataOnDLC.Language == "CH")
        {
            HorizontalLayoutGroup ElementCH2 = transform.Find("Viewport/Content/ElementCH2").GetComponent<HorizontalLayoutGroup>();
            ElementCH2.padding.left = (int)(Screen.width * 0.39f);
            ElementCH2.padding.right = (int)(Screen.width * 0.39f);
        }
        else if (DataManager.LoadDataOnDLC.Language == "EN")
        {
            transform.Find("Viewport/Content/ElementCH2").gameObject.SetActive(false);
        }
        else if (DataManager.LoadDataOnDLC.Language == "TH")
        {
            transform.Find("Viewport/Content/ElementCH2").gameObject.SetActive(false);
        }
        else
        {
            transform.Find("Viewport/Content/ElementCH1").gameObject.SetActive(false);
            transform.Find("Viewport/Content/ElementCH2").gameObject.SetActive(false);
            transform.Find("Viewport/Content/ElementCH3").gameObject.SetActive(false);
        }
        // Waits one frame so the layout can rebuild with the new padding before the content height
        // is read.
        yield return null;
        // The scroll distance is the content height minus the screen height; content 5000 px tall
        // on a 1080 px screen moves from 0 to 3920 over 60 s. The update and completion handlers
        // are named as strings, so renaming those methods stops the tween from reaching them.
        iTween.ValueTo(gameObject, iTween.Hash("from", 0f, "to", ContentRect.sizeDelta.y - Screen.height, "time", 60f, "easeType", "linear", "onupdate", "FlowCreditPanelTween", "oncomplete", "FinishFlowCreditPanel"));
    }

    public void FlowCreditPanelTween(float value)
    {
        // Both positions are set, and x stays at 0 so the content moves only vertically.
        ContentRect.localPosition = new Vector3(0, value, 0);
        ContentRect.anchoredPosition = new Vector2(0, value);
    }

    public void FinishFlowCreditPanel()
    {
        // With no callback, the panel simply stays at the end of the scroll.
        if (_nextEvent != null)
        {
            StartCoroutine(FinishFlowCreditPanelCoroutine());
        }
    }

    IEnumerator FinishFlowCreditPanelCoroutine()
    {
        // Holds the final frame for three seconds before the callback runs.
        yield return new WaitForSeconds(3f);
        _nextEvent();
    }
}
