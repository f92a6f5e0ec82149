/*
 * Localises one UI Text at Start according to the saved language code, and may replace its text,
 * font and font size. For the matching code, a non-empty per-language string replaces the authored
 * text, ChangeFont or ChangeSPFont picks a font, and a non-zero size offset is added to the
 * current size. Shared fonts come from the NonDestoryManager instance, while SPFont and SPFontTH
 * are overrides set on this component. A code matching none of the branches leaves the component
 * as authored.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using System;

public class LocalizeTextCom : MonoBehaviour
{
    public int LocalizeTextId;
    /// <summary>
    /// An empty string keeps the authored text for that language; only non-empty values are
    /// written.
    /// </summary>
    public string JPText = string.Empty;
    public string CHText = string.Empty;
    public string ENText = string.Empty;
    public string ESText = string.Empty;
    public string FRText = string.Empty;
    public string RUText = string.Empty;
    public string DEText = string.Empty;
    public string PTText = string.Empty;
    public string KOText = string.Empty;
    public string ITText = string.Empty;
    public string THText = string.Empty;
    public string ARText = string.Empty;
    public string TRText = string.Empty;
    public string IDText = string.Empty;
    /// <summary>
    /// ChangeFont wins over ChangeSPFont when both are set. With neither set, the authored font is
    /// kept.
    /// </summary>
    public bool ChangeFont = false;
    public bool ChangeSPFont = false;
    /// <summary>
    /// These are offsets added to the authored size, not absolute sizes, and 0 means no change.
    /// ChangeFontSize serves CH, DE, KO, AR, TR and ID, while EN, ES, FR, RU, PT, IT and TH each
    /// use their own field.
    /// </summary>
    public int ChangeFontSize;
    public int ChangeFontSizeEN;
    public int ChangeFontSizeES;
    public int ChangeFontSizeFR;
    public int ChangeFontSizeRU;
    public int ChangeFontSizePT;
    public int ChangeFontSizeIT;
    public int ChangeFontSizeTH;
    /// <summary>
    /// SPFont is the override for every code except TH, which uses SPFontTH instead.
    /// </summary>
    public Font SPFont;
    public Font SPFontTH;

    // Start is called before the first frame update
    void Start()
    {
        if (DataManager.LoadDataOnDLC.Language == "CH")
        {
            if (CHText != string.Empty)
            {
                // Inspector strings hold a line break as the two characters \ and n, and Replace
                // turns each pair into a real newline. For example, Line1\nLine2 typed there
                // becomes two lines.
                GetComponent<Text>().text = CHText.Replace("\\n", "\n");
            }

            if (ChangeFont)
            {
                // Only CH takes fontCH. TH and AR below take fontTH and fontAR, and every other
                // code shares fontEN.
                GetComponent<Text>().font = NonDestoryManager.Instance.fontCH;
            }
            else if (ChangeSPFont)
            {
                GetComponent<Text>().font = SPFont;
            }

            if (ChangeFontSize != 0)
            {
                // Example: an authored size of 30 with ChangeFontSize set to -4 gives 26.
                GetComponent<Text>().fontSize = GetComponent<Text>().fontSize + ChangeFontSize;
            }
        }
        else if (DataManager.LoadDataOnDLC.Language == "EN")
        {
            if (ENText != string.Empty)
            {
                GetComponent<Text>().text = ENText.Replace("\\n", "\n");
            }

            if (ChangeFont)
            {
                GetComponent<Text>().font = NonDestoryManager.Instance.fontEN;
            }
            else if (ChangeSPFont)
            {
                GetComponent<Text>().font = SPFont;
            }

            // EN reads its own offset field, ChangeFontSizeEN, rather than ChangeFontSize.
            if (ChangeFontSizeEN != 0)
            {
                GetComponent<Text>().fontSize = GetComponent<Text>().fontSize + ChangeFontSizeEN;
            }
        }
        else if (DataManager.LoadDataOnDLC.Language == "ES")
        {
            if (ESText != string.Empty)
            {
                GetComponent<Text>().text = ESText.Replace("\\n", "\n");
            }

            if (ChangeFont)
            {
                GetComponent<Text>().font = NonDestoryManager.Instance.fontEN;
            }
            else if (ChangeSPFont)
            {
                GetComponent<Text>().font = SPFont;
            }

            if (ChangeFontSizeES != 0)
            {
                GetComponent<Text>().fontSize = GetComponent<Text>().fontSize + ChangeFontSizeES;
            }
        }
        else if (DataManager.LoadDataOnDLC.Language == "FR")
        {
            if (FRText != string.Empty)
            {
                GetComponent<Text>().text = FRText.Replace("\\n", "\n");
            }

            if (ChangeFont)
            {
                GetComponent<Text>().font = NonDestoryManager.Instance.fontEN;
            }
            else if (ChangeSPFont)
            {
                GetComponent<Text>().font = SPFont;
            }

            if (ChangeFontSizeFR != 0)
            {
                GetComponent<Text>().fontSize = GetComponent<Text>().fontSize + ChangeFontSizeFR;
            }
        }
        else if (DataManager.LoadDataOnDLC.Language == "RU")
        {
            if (RUText != string.Empty)
            {
                GetComponent<Text>().text = RUText.Replace("\\n", "\n");
            }

            if (ChangeFont)
            {
                GetComponent<Text>().font = NonDestoryManager.Instance.fontEN;
            }
            else if (ChangeSPFont)
            {
                GetComponent<Text>().font = SPFont;
            }

            if (ChangeFontSizeRU != 0)
            {
                GetComponent<Text>().fontSize = GetComponent<Text>().fontSize + ChangeFontSizeRU;
            }
        }
        else if (DataManager.LoadDataOnDLC.Language == "DE")
        {
            if (DEText != string.Empty)
            {
                GetComponent<Text>().text = DEText.Replace("\\n", "\n");
            }

            if (ChangeFont)
            {
                GetComponent<Text>().font = NonDestoryManager.Instance.fontEN;
            }
            else if (ChangeSPFont)
            {
                GetComponent<Text>().font = SPFont;
            }

            // DE uses ChangeFontSize, the same offset as CH, as there is no separate DE size
            // field.
            if (ChangeFontSize != 0)
            {
                GetComponent<Text>().fontSize = GetComponent<Text>().fontSize + ChangeFontSize;
            }
        }
        else if (DataManager.LoadDataOnDLC.Language == "PT")
        {
            if (PTText != string.Empty)
            {
                GetComponent<Text>().text = PTText.Replace("\\n", "\n");
            }

            if (ChangeFont)
            {
                GetComponent<Text>().font = NonDestoryManager.Instance.fontEN;
            }
            else if (ChangeSPFont)
            {
                GetComponent<Text>().font = SPFont;
            }

            if (ChangeFontSizePT != 0)
            {
                GetComponent<Text>().fontSize = GetComponent<Text>().fontSize + ChangeFontSizePT;
            }
        }
        else if (DataManager.LoadDataOnDLC.Language == "KO")
        {
            if (KOText != string.Empty)
            {
                GetComponent<Text>().text = KOText.Replace("\\n", "\n");
            }

            if (ChangeFont)
            {
                GetComponent<Text>().font = NonDestoryManager.Instance.fontEN;
            }
            else if (ChangeSPFont)
            {
                GetComponent<Text>().font = SPFont;
            }

            // KO also uses the shared ChangeFontSize, so changing it affects CH, DE, AR, TR and ID
            // as well.
            if (ChangeFontSize != 0)
            {
                GetComponent<Text>().fontSize = GetComponent<Text>().fontSize + ChangeFontSize;
            }
        }
        else if (DataManager.LoadDataOnDLC.Language == "IT")
        {
            if (ITText != string.Empty)
            {
                GetComponent<Text>().text = ITText.Replace("\\n", "\n");
            }

            if (ChangeFont)
            {
                GetComponent<Text>().font = NonDestoryManager.Instance.fontEN;
            }
            else if (ChangeSPFont)
            {
                GetComponent<Text>().font = SPFont;
            }

            if (ChangeFontSizeIT != 0)
            {
                GetComponent<Text>().fontSize = GetComponent<Text>().fontSize + ChangeFontSizeIT;
            }
        }
        else if (DataManager.LoadDataOnDLC.Language == "TH")
        {
            if (THText != string.Empty)
            {
                GetComponent<Text>().text = THText.Replace("\\n", "\n");
            }

            if (ChangeFont)
            {
                // TH is the one code whose fonts both differ: fontTH for ChangeFont and SPFontTH
                // for ChangeSPFont.
                GetComponent<Text>().font = NonDestoryManager.Instance.fontTH;
            }
            else if (ChangeSPFont)
            {
                GetComponent<Text>().font = SPFontTH;
            }

            if (ChangeFontSizeTH != 0)
            {
                GetComponent<Text>().fontSize = GetComponent<Text>().fontSize + ChangeFontSizeTH;
            }
        }
        else if (DataManager.LoadDataOnDLC.Language == "AR")
        {
            if (ARText != string.Empty)
            {
                GetComponent<Text>().text = ARText.Replace("\\n", "\n");
            }

            if (ChangeFont)
            {
                // AR takes its own shared font, fontAR, but the common SPFont and ChangeFontSize.
                GetComponent<Text>().font = NonDestoryManager.Instance.fontAR;
            }
            else if (ChangeSPFont)
            {
                GetComponent<Text>().font = SPFont;
            }

            if (ChangeFontSize != 0)
            {
                GetComponent<Text>().fontSize = GetComponent<Text>().fontSize + ChangeFontSize;
            }
        }
        else if (DataManager.LoadDataOnDLC.Language == "TR")
        {
            if (TRText != string.Empty)
            {
                GetComponent<Text>().text = TRText.Replace("\\n", "\n");
            }

            if (ChangeFont)
            {
                GetComponent<Text>().font = NonDestoryManager.Instance.fontEN;
            }
            else if (ChangeSPFont)
            {
                GetComponent<Text>().font = SPFont;
            }

            if (ChangeFontSize != 0)
            {
                GetComponent<Text>().fontSize = GetComponent<Text>().fontSize + ChangeFontSize;
            }
        }
        else if (DataManager.LoadDataOnDLC.Language == "ID")
        {
            if (IDText != string.Empty)
            {
                GetComponent<Text>().text = IDText.Replace("\\n", "\n");
            }

            if (ChangeFont)
            {
                GetComponent<Text>().font = NonDestoryManager.Instance.fontEN;
            }
            else if (ChangeSPFont)
            {
                GetComponent<Text>().font = SPFont;
            }

            // ID, the last branch, follows the same pattern as TR: fontEN, SPFont and
            // ChangeFontSize.
            if (ChangeFontSize != 0)
            {
                GetComponent<Text>().fontSize = GetComponent<Text>().fontSize + ChangeFontSize;
            }
        }
    }
}
