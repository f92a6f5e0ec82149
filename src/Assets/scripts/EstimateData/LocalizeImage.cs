/*
 * Swaps the sprite on this object's Image once, at Start, for the one matching the saved language
 * code. Each supported code has its own sprite field, set in the Inspector. A code that matches
 * none of them leaves the authored sprite in place.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

public class LocalizeImage : MonoBehaviour
{
    /// <summary>
    /// One sprite per language code. The field name's prefix is the code compared against
    /// DataManager.LoadDataOnDLC.Language in Start.
    /// </summary>
    public Sprite JPSprite;
    public Sprite CHSprite;
    public Sprite ENSprite;
    public Sprite ESSprite;
    public Sprite FRSprite;
    public Sprite RUSprite;
    public Sprite DESprite;
    public Sprite PTSprite;
    public Sprite KOSprite;
    public Sprite ITSprite;
    public Sprite THSprite;
    public Sprite ARSprite;
    public Sprite TRSprite;
    public Sprite IDSprite;

    // Start is called before the first frame update
    void Start()
    {
        // Codes are compared as exact, case-sensitive strings, so "jp" or "en-US" would match no
        // branch. A matching branch whose sprite field is empty assigns null to the Image.
        if (DataManager.LoadDataOnDLC.Language == "JP")
        {
            GetComponent<Image>().sprite = JPSprite;
        }
        else if (DataManager.LoadDataOnDLC.Language == "CH")
        {
            GetComponent<Image>().sprite = CHSprite;
        }
        else if (DataManager.LoadDataOnDLC.Language == "EN")
        {
            GetComponent<Image>().sprite = ENSprite;
        }
        else if (DataManager.LoadDataOnDLC.Language == "ES")
        {
            GetComponent<Image>().sprite = ESSprite;
        }
        else if (DataManager.LoadDataOnDLC.Language == "FR")
        {
            GetComponent<Image>().sprite = FRSprite;
        }
        else if (DataManager.LoadDataOnDLC.Language == "RU")
        {
            GetComponent<Image>().sprite = RUSprite;
        }
        else if (DataManager.LoadDataOnDLC.Language == "DE")
        {
            GetComponent<Image>().sprite = DESprite;
        }
        else if (DataManager.LoadDataOnDLC.Language == "PT")
        {
            GetComponent<Image>().sprite = PTSprite;
        }
        else if (DataManager.LoadDataOnDLC.Language == "KO")
        {
            GetComponent<Image>().sprite = KOSprite;
        }
        else if (DataManager.LoadDataOnDLC.Language == "IT")
        {
            GetComponent<Image>().sprite = ITSprite;
        }
        else if (DataManager.LoadDataOnDLC.Language == "TH")
        {
            GetComponent<Image>().sprite = THSprite;
        }
        else if (DataManager.LoadDataOnDLC.Language == "AR")
        {
            GetComponent<Image>().sprite = ARSprite;
        }
        else if (DataManager.LoadDataOnDLC.Language == "TR")
        {
            GetComponent<Image>().sprite = TRSprite;
        }
        else if (DataManager.LoadDataOnDLC.Language == "ID")
        {
            GetComponent<Image>().sprite = IDSprite;
        }
    }
}
