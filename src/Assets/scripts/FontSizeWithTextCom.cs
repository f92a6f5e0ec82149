/*
 * Adjusts a Text component once at Start from CurrentState.screenRatio and the user font scale.
 * Text windows widen, monologue windows get a ratio-based size, and other texts are scaled by
 * fontScale.
 */
using UnityEngine;
using UnityEngine.UI;

public class FontSizeWithTextCom : MonoBehaviour
{
    public bool IsTextWindow = false;
    public bool IsMonologueTextWindow = false;

    void Start()
    {
        if (IsTextWindow)
        {
            if (CurrentState.screenRatio > 9.1f)
            {
                // The excess over 9 is capped at 3. A ratio of 10.5 gives 1.5 and anchors 0.115 to
                // 0.885; from 12 up the anchors stay at 0.08 to 0.92.
                float ScreenRatioOver = CurrentState.screenRatio - 9f;
                ScreenRatioOver = ScreenRatioOver > 3 ? 3 : ScreenRatioOver;

                float anchorMinX = 0.15f - (ScreenRatioOver / 3f) * 0.07f;
                float anchorMaxX = 0.85f + (ScreenRatioOver / 3f) * 0.07f;

                RectTransform rt = GetComponent<RectTransform>();
                rt.anchorMin = new Vector2(anchorMinX, rt.anchorMin.y);
                rt.anchorMax = new Vector2(anchorMaxX, rt.anchorMax.y);
            }

            if (IsTextWindow && CurrentState.screenRatio > 11f)
            {
                GetComponent<Text>().fontSize -= 1;
            }
        }
        if (IsMonologueTextWindow)
        {
            if (CurrentState.screenRatio > 9.1f)
            {
                float ScreenRatioOver = CurrentState.screenRatio - 9f;
                ScreenRatioOver = ScreenRatioOver > 3 ? 3 : ScreenRatioOver;

                // A ratio of 10.5 gives 26 - 3 = 23; at the cap the size is 20, before any
                // fontScale.
                int defaultFontSize = (int)(26 - (ScreenRatioOver / 3f) * 6);

                if (!CurrentState.didAdjustFontSize)
                {
                    GetComponent<Text>().fontSize = defaultFontSize;
                }
                else
                {
                    GetComponent<Text>().fontSize = (int)(defaultFontSize * CurrentState.fontScale);
                }
            }
        }

        // Text windows and monologue windows are left out of this fontScale pass.
        if (CurrentState.didAdjustFontSize && !IsTextWindow && !IsMonologueTextWindow)
        {
            Text text = GetComponent<Text>();
            text.fontSize = (int)(text.fontSize * CurrentState.fontScale);
        }
    }
}
