/*
 * Adapts to the device screen. AdjustmentSize stores height/width × 16 in CurrentState; a
 * 1920×1080 screen gives about 28.44. FitFontSizeToScreenSize multiplies the font size of every
 * "TextCom"-tagged Text by Screen.height/500 and sets a flag.
 */
using UnityEngine;

using UnityEngine.SceneManagement;
using UnityEngine.UI;

using GoogleMobileAds;
using GoogleMobileAds.Api;


public class NonDestoryManager : SingletonMonoBehaviour<NonDestoryManager>
{

    public Font fontCH;
    public Font fontEN;
    public Font fontTH;
    public Font fontAR;

    public void AdjustmentSize()
    {       
        // アスペクト比補正
        CurrentState.screenRatio = (float)Screen.height / (float)Screen.width * 16f;
    }
    public void FitFontSizeToScreenSize()
    {
        CurrentState.didAdjustFontSize = true;

        // スケール係数を求める
        CurrentState.fontScale = Screen.height / 500f;

        // タグ付きのTextオブジェクトをすべて取得する
        GameObject[] refTextObjects = GameObject.FindGameObjectsWithTag("TextCom");
        // Sizes are multiplied in place and truncated, e.g. 15 × 1.5 becomes 22, so a second call
        // compounds the scaling.
        foreach (GameObject refTextObject in refTextObjects)
        {
            // スケール係数で掛けるだけ
            refTextObject.GetComponent<Text>().fontSize = (int)(refTextObject.GetComponent<Text>().fontSize * CurrentState.fontScale);
        }
    }

}
