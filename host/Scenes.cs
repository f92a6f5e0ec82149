// The start: Unity's part and no more. Builds the "Start" and "Main" scenes in code as the
// Unity editor's scene files would hold them: the GameObjects, their components, the named
// children the scripts find with transform.Find, the inspector fields, blank placeholder
// prefabs and art, the tags. The objects that live across scenes are made once and kept
// with DontDestroyOnLoad. Tests build their scenes with this same code.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// Setup fills the static prefab fields and registers BuildStart and BuildMain as builders that run
/// when their scene loads. Both builders read those fields, so Setup must come before any scene
/// load.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Tag given to the map character prefabs and to KyomeiEffect.
    /// </summary>
    const string Destroy = "destroy";
    static GameObject creditPanelPrefab, backLogElementPrefab, kyomeiPrefab;
    static GameObject blackHex, whiteHex, blueHex, yellowHex, entranceHex, selectHex, selectHex2, selectHex3;
    static GameObject[] mapImages, mapParts;
    static Image[] wallImages;
    static Font[] fonts;
    /// <summary>
    /// Filled only on the first Setup in the process, so it holds the values these statics had
    /// before any game code ran; later Setups restore from it.
    /// </summary>
    static System.Collections.Generic.Dictionary<FieldInfo, object> initialStatics;

    /// <summary>Handlers the scene wires only to the episode items' buttons, with an item to click for each.</summary>
    public static readonly System.Collections.Generic.Dictionary<string, string> ClickOnly = new System.Collections.Generic.Dictionary<string, string>
    {
        { "StartManager.PushEPSSGame", "EP1" }, { "StartManager.PushOpenEncyclopedia", "EP30" },
    };

    /// <summary>Sets the machine up (platform, data folder, a fresh engine) and registers both scenes.</summary>
    public static void Setup(string dataPath, RuntimePlatform platform = RuntimePlatform.Android)
    {
        // The invariant culture makes the game's own number formatting and parsing match what the
        // host prints and reads, whatever the machine's settings.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // The order matters: the engine and tweens are cleared, then the platform and data folder
        // are set and created, and the game's data reload comes only after the folder exists.
        Engine.Reset();
        iTween.Stop();
        Application.platform = platform;
        Application.persistentDataPath = dataPath;
        Directory.CreateDirectory(dataPath);
        // a new process: the game's static state starts over
        var statics = new[] { typeof(CurrentState), typeof(Purchaser) }
            .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)).Where(f => !f.IsLiteral).ToList();
        if (initialStatics == null) initialStatics = statics.ToDictionary(f => f, f => f.GetValue(null));
        foreach (var f in statics)
        {
            var v = initialStatics[f] as Array;
            // Arrays are cloned, so game code that writes into a restored array never alters the
            // snapshot used by the next Setup.
            f.SetValue(null, v != null ? v.Clone() : initialStatics[f]);
        }
        DataManager.Reload();
        MakePrefabs();
        // Registering the builders does not build anything; each scene is created when
        // SceneManager loads it.
        SceneManager.AddScene("Start", BuildStart);
        SceneManager.AddScene("Main", BuildMain);
    }

    // ---------- helpers ----------
    static GameObject Obj(string name, Transform parent, bool active = true, string tag = null)
    {
        var go = new GameObject(name);
        // SetParent with false keeps the local transform, so the child sits at its parent's
        // origin.
        if (parent != null) go.transform.SetParent(parent, false);
        go.SetActive(active);
        if (tag != null) go.tag = tag;
        return go;
    }

    /// <summary>
    /// Walks a slash-separated path, reusing direct children that exist and creating the rest as
    /// active objects, so repeated calls give the same object. For example, Path(ui, "LoadPanel")
    /// makes the panel, and ui.Find("LoadPanel") later returns that same panel.
    /// </summary>
    static GameObject Path(Transform root, string path)
    {
        var t = root;
        foreach (var part in path.Split('/'))
        {
            var next = t.Find(part);
            t = next != null ? next : Obj(part, t).transform;
        }
        return t.gameObject;
    }

    /// <summary>
    /// Text objects are tagged "TextCom" unless tagged is false; the prefab and ad texts pass
    /// false.
    /// </summary>
    static Text Txt(Transform parent, string path, string text = "", bool tagged = true)
    {
        var go = Path(parent, path);
        if (tagged) go.tag = "TextCom";
        var t = go.AddComponent<Text>();
        t.text = text;
        t.fontSize = 30;
        return t;
    }

    static Animator Anim(GameObject go) { return go.AddComponent<Animator>(); }

    static GameObject Prefab(string name, string tag = null)
    {
        var go = new GameObject(name);
        if (tag != null) go.tag = tag;
        return go;
    }

    static void MakePrefabs()
    {
        // The order fixes the indices the builders use: 0 to 3 are the talk fonts, and 4 to 7 are
        // CH, EN, TH and AR.
        fonts = new[] { "font0", "font1", "font2", "font3", "fontCH", "fontEN", "fontTH", "fontAR" }.Select(n => new Font { name = n }).ToArray();

        // map characters and things: MapObject + Animator, a hidden balloon child
        foreach (var n in new[] { "chr01", "chr02", "chr03", "nonChr" }) Resources.Register("Prefabs/" + n, MapCharacter(n));
        Resources.Register("Pregabs_bed/bed01", MapCharacter("bed01"));

        blackHex = Engine.MakePrefab(Hex("blackHex"));
        whiteHex = Engine.MakePrefab(Hex("whiteHex"));
        blueHex = Engine.MakePrefab(Hex("blueHex"));
        yellowHex = Engine.MakePrefab(Hex("yellowHex"));
        selectHex = Engine.MakePrefab(Hex("selectHex"));
        selectHex2 = Engine.MakePrefab(Hex("selectHex2"));
        selectHex3 = Engine.MakePrefab(Hex("selectHex3"));
        // The tag and Animator are added before the object is handed to MakePrefab.
        entranceHex = Hex("entranceHex");
        entranceHex.tag = "entrance_hex";
        Anim(entranceHex);
        Engine.MakePrefab(entranceHex);

        // i runs from 0 to 39, so the names go from MapImage101 to MapImage140.
        mapImages = Enumerable.Range(0, 40).Select(i => Engine.MakePrefab(Hex("MapImage" + (101 + i)))).ToArray();
        // MapParts1 to MapParts9 each carry an active child named "Parts" tagged "mapParts".
        mapParts = Enumerable.Range(1, 9).Select(i => { var p = Hex("MapParts" + i); Obj("Parts", p.transform, true, "mapParts"); return Engine.MakePrefab(p); }).ToArray();
        // Keeps the Image components rather than their objects, because EventManager.WallImage
        // takes an Image array.
        wallImages = Enumerable.Range(0, 4).Select(i => { var g = Prefab("WallImage" + i); var img = g.AddComponent<Image>(); Engine.MakePrefab(g); return img; }).ToArray();
        kyomeiPrefab = Engine.MakePrefab(Prefab("KyomeiEffect", Destroy));

        // credit roll: a scroll view with the elements CreditPanel shows and hides per language
        creditPanelPrefab = Prefab("CreditPanel");
        creditPanelPrefab.AddComponent<Image>();
        creditPanelPrefab.AddComponent<ScrollRect>();
        creditPanelPrefab.AddComponent<CreditPanel>();
        var content = Path(creditPanelPrefab.transform, "Viewport/Content");
        ((RectTransform)content.transform).sizeDelta = new Vector2(1920f, 6000f);
        // The elements are Element1 to Element11 and then ElementCH1 to ElementCH3; each one gets
        // a layout group and an untagged Text, and only Element1 reads "Production".
        foreach (var e in Enumerable.Range(1, 11).Select(i => "Element" + i).Concat(new[] { "ElementCH1", "ElementCH2", "ElementCH3" }))
        {
            Path(content.transform, e).AddComponent<HorizontalLayoutGroup>();
            Txt(content.transform.Find(e), "Text", e == "Element1" ? "Production" : "Credit " + e, false);
        }
        Path(creditPanelPrefab.transform, "Button").AddComponent<Button>();
        Engine.MakePrefab(creditPanelPrefab);

        backLogElementPrefab = Prefab("BackLogElement");
        backLogElementPrefab.AddComponent<HorizontalLayoutGroup>();
        // Both texts are untagged, and each gets a LayoutElement.
        foreach (var n in new[] { "CharaText", "MainText" })
        {
            Txt(backLogElementPrefab.transform, n, "", false);
            backLogElementPrefab.transform.Find(n).gameObject.AddComponent<LayoutElement>();
        }
        Engine.MakePrefab(backLogElementPrefab);
    }

    static GameObject Hex(string name)
    {
        var go = Prefab(name);
        go.AddComponent<SpriteRenderer>();
        return go;
    }

    /// <summary>
    /// A map character is tagged "destroy" and has a sprite, an Animator, a MapObject and an
    /// inactive Balloon child with its own Animator; the player in "Main" is built the same way but
    /// without the tag.
    /// </summary>
    static GameObject MapCharacter(string name)
    {
        var go = Prefab(name, Destroy);
        go.AddComponent<SpriteRenderer>();
        Anim(go);
        go.AddComponent<MapObject>();
        Anim(Obj("Balloon", go.transform, false));
        return go;
    }

    // ---------- objects that live across scenes ----------
    static void BuildPersistent()
    {
        // Whichever scene loads first builds the persistent set; once a NonDestoryManager exists,
        // later scene loads skip the whole method.
        if (UnityEngine.Object.FindObjectOfType<NonDestoryManager>() != null) return;

        var ndm = new GameObject("NonDestoryManager").AddComponent<NonDestoryManager>();
        ndm.fontCH = fonts[4]; ndm.fontEN = fonts[5]; ndm.fontTH = fonts[6]; ndm.fontAR = fonts[7];

        var soundGo = new GameObject("SoundManager");
        soundGo.AddComponent<AudioSource>();
        Obj("subAudio", soundGo.transform).AddComponent<AudioSource>();
        Obj("SEAudio", soundGo.transform).AddComponent<AudioSource>();
        var sound = soundGo.AddComponent<SoundManager>();
        // The clips are blank and named by prefix and index: MenuSE0 to MenuSE3, BGM0 to BGM20,
        // SE0 to SE39.
        sound.MenuSE = Clips("MenuSE", 4);
        sound.BGM = Clips("BGM", 21);
        sound.SE = Clips("SE", 40);

        new GameObject("GoogleAdsScript").AddComponent<GoogleAdsScript>();
        new GameObject("Purchaser").AddComponent<Purchaser>();
        // this build sells the in-app items (see ChargeManger.hasCharge)
        new GameObject("ChargeManger").AddComponent<ChargeManger>().hasCharge = true;
        new GameObject("DBManager").AddComponent<DBManager>();

        // These are root objects found by name right after they are created, and each is kept
        // across scene loads.
        foreach (var n in new[] { "NonDestoryManager", "SoundManager", "GoogleAdsScript", "Purchaser", "ChargeManger", "DBManager" })
            UnityEngine.Object.DontDestroyOnLoad(GameObject.Find(n));
    }

    static AudioClip[] Clips(string prefix, int count)
    {
        return Enumerable.Range(0, count).Select(i => new AudioClip { name = prefix + i }).ToArray();
    }

    static Text[] SlotTexts(Transform parent, string kind)
    {
        // Makes slots Slot0 to Slot7. Because Path reuses objects, the Title call and the Date
        // call share each slot, giving, for example, LoadPanel/Slot3/Title and
        // LoadPanel/Slot3/Date.
        return Enumerable.Range(0, 8).Select(i => Txt(parent, "Slot" + i + "/" + kind)).ToArray();
    }

    static GameObject NativeAdPanel(Transform parent, string name, bool title)
    {
        var ad = Obj(name, parent);
        ad.AddComponent<Image>();
        ad.AddComponent<Button>();
        Txt(ad.transform, "MainText", "", false);
        Txt(ad.transform, "SubText", "", false);
        Txt(ad.transform, "ActionText", "", false);
        Path(ad.transform, "AdChoicesLogo").AddComponent<Image>();
        // A title-screen panel gets "Image" with an AspectRatioFitter, and a game-screen panel
        // gets "Icon".
        var img = Path(ad.transform, title ? "Image" : "Icon");
        img.AddComponent<Image>();
        if (title) img.AddComponent<AspectRatioFitter>();
        return ad;
    }

    // ---------- title scene ----------
    static void BuildStart()
    {
        // The persistent managers must exist before the scene's own components.
        BuildPersistent();
        var back = new GameObject("BackImageCanvas").AddComponent<Canvas>();
        var canvas = new GameObject("Canvas").AddComponent<Canvas>().transform;

        var mainUI = Obj("MainUI", canvas);
        Anim(mainUI);
        var ui = mainUI.transform;
        Path(ui, "TopButtonObj2/Button4/Image");
        Path(ui, "OtherMenu/OtherMenuPanel/LeftBottomButton").AddComponent<Button>();
        Path(ui, "OtherMenu/OtherMenuPanel/RightUpButton").AddComponent<Button>();
        Path(ui, "TopButtonObj");
        Path(ui, "MapUnderLine");
        Txt(ui, "MusicPanel/Body/Artist/Text2");
        Txt(ui, "MusicPanel/Body/Title/Text2");
        Txt(ui, "MusicPanel/Body/License/Text");
        // LanguagePanel is made inactive only after MusicPanel and the other menus are created, so
        // it is the one panel that starts hidden.
        Path(ui, "LanguagePanel").SetActive(false);

        // localised title parts (LocalizeTextCom, LocalizeImage, FontSizeWithTextCom, IosOnly)
        var titleText = Txt(ui, "TitleText", "7年後で待ってる", false);
        var loc = titleText.gameObject.AddComponent<LocalizeTextCom>();
        loc.JPText = "7年後で待ってる"; loc.ENText = "7 Years From Now"; loc.CHText = "7年后等着你";
        loc.ESText = "7 Years From Now"; loc.FRText = "7 Years From Now"; loc.RUText = "7 Years From Now";
        loc.PTText = "7 Years From Now"; loc.ITText = "7 Years From Now"; loc.THText = "7 Years From Now";
        loc.ChangeFont = true;
        Txt(ui, "StartButton/Text", "START").gameObject.AddComponent<FontSizeWithTextCom>();
        var logo = Path(ui, "Logo");
        logo.AddComponent<Image>();
        var li = logo.AddComponent<LocalizeImage>();
        // Every public Sprite field gets a blank sprite whose name is "Logo" plus the field name
        // with "Sprite" removed.
        foreach (var f in typeof(LocalizeImage).GetFields().Where(f => f.FieldType == typeof(Sprite)))
            f.SetValue(li, new Sprite { name = "Logo" + f.Name.Replace("Sprite", "") });
        // IosOnly goes on RestoreButton, the parent of the Text, not on the Text.
        Txt(ui, "OtherMenu/OtherMenuPanel/RestoreButton/Text", "Restore").transform.parent.gameObject.AddComponent<IosOnly>();

        var sm = Obj("StartManager", null).AddComponent<StartManager>();
        sm.MainUI = mainUI;
        sm.BackImageCanvas = back;
        sm.SavePanelSlotTitle = SlotTexts(Path(ui, "LoadPanel").transform, "Title");
        // This LoadPanel is the one created on the line before, found as a direct child.
        sm.SavePanelSlotDate = SlotTexts(ui.Find("LoadPanel"), "Date");
        sm.CreditPanelPref = creditPanelPrefab;
        sm.CoinText = Txt(ui, "CoinText");
        sm.SideStoryButton = Path(ui, "SideStoryButton");
        sm.SideStoryButton.SetActive(false);
        sm.SideStoryLine = Path(ui, "SideStoryLine");
        sm.SideStoryLine.SetActive(false);
        sm.stagingObj = Anim(Obj("StagingPanel", canvas));

        var ss = Path(ui, "SideStoryPanel");
        // These three start inactive.
        foreach (var n in new[] { "CrossLine1", "CrossLine2", "AText" }) Path(ss.transform, n).SetActive(false);
        Path(ss.transform, "ChageButton").AddComponent<Button>();
        var lower = Path(ss.transform, "Scroll View1/Viewport/Content").transform;
        var upper = Path(ss.transform, "Scroll View2/Viewport/Content").transform;
        // lower row: plan 1 episodes (unlocked by an ad when not bought); upper row: plan 2
        DlcItem(lower, 1, DLCItem.eDLCType.Plan1, false);
        var alpha = Obj("EPNext", lower);
        alpha.AddComponent<Image>();
        alpha.AddComponent<Button>();
        var da = alpha.AddComponent<DLCItemAlpha>();
        da.LockPanel = Obj("LockPanel", alpha.transform);
        da.EPText = Txt(alpha.transform, "EPText");
        DlcItem(upper, 14, DLCItem.eDLCType.Plan2, true);
        DlcItem(upper, 20, DLCItem.eDLCType.Plan2, true);
        DlcItem(upper, 29, DLCItem.eDLCType.Plan2, true);
        DlcItem(upper, 30, DLCItem.eDLCType.Plan3, true);
        sm.SideStoryPanel = ss;

        var review = Path(ui, "ReviewMenu");
        Txt(review.transform, "ReviewPanel/TitleText");
        Txt(review.transform, "ReviewPanel/LeftButton/ButtonText");
        Txt(review.transform, "ReviewPanel/RightButton/ButtonText");
        // The review menu is deactivated only after its children are built.
        review.SetActive(false);
        sm.ReviewMenu = review.transform;

        // Six buttons, Item0 to Item5, whose texts fill ChargePanelText in the same order.
        sm.ChargePanelText = Enumerable.Range(0, 6).Select(i =>
        {
            Path(ui, "ChargePanel/Item" + i).AddComponent<Button>();
            return Txt(ui, "ChargePanel/Item" + i + "/Text", new[] { "Plan 1", "Plan 2", "Plan 3", "Pack A", "Pack B", "Pack C" }[i]);
        }).ToArray();
        sm.ChargeDetailPanelText1 = Txt(ui, "ChargeDetail/Text1");
        sm.ChargeDetailPanelText2 = Txt(ui, "ChargeDetail/Text2");
        sm.ChargeDetailPanelButtonText1 = Txt(ui, "ChargeDetail/CancelButton/Text");
        sm.ChargeButton = Path(ui, "ChargeDetail/ChargeButton").AddComponent<Button>();
        sm.ChargeDetailPanelButtonText2 = Txt(ui, "ChargeDetail/ChargeButton/Text");
        var reward = Path(ui, "RewardPanel");
        Path(reward.transform, "RewardAdPanel/LeftButton").AddComponent<Button>();
        Path(reward.transform, "RewardAdPanel/RightButton").AddComponent<Button>();
        sm.RewardPanel = reward;

        var native = Obj("NativeAds", canvas).AddComponent<AdmobNativeAds>();
        // The ad panel is a child of the AdmobNativeAds object, and targetObj must be set here,
        // before that component's Start, or no ad is requested.
        native.targetObj = NativeAdPanel(native.transform, "ElementAds", true);
    }

    static void DlcItem(Transform parent, int episode, DLCItem.eDLCType type, bool mustCharge)
    {
        var item = Obj("EP" + episode, parent);
        var lockPanel = Obj("LockPanel", item.transform);
        lockPanel.AddComponent<Image>();
        lockPanel.AddComponent<Button>();
        Obj("Image", lockPanel.transform).AddComponent<Image>();
        // The item title text is tagged, unlike the prefab texts.
        Txt(item.transform, "Title", "EP" + episode);
        var d = item.AddComponent<DLCItem>();
        d.EpisodeNo = episode;
        d.DLCType = type;
        d.MustCharge = mustCharge;
        d.LockPanel = lockPanel;
        d.ShouldDestroiedObj = new GameObject[0];
        // the item's own press, reached once the LockPanel no longer catches the tap; EP30 is the glossary
        var press = item.AddComponent<Button>().onClick;
        if (episode == 30) press.AddListener(() => StartManager.Instance.PushOpenEncyclopedia());
        else press.AddListener(() => StartManager.Instance.PushEPSSGame(episode * 100 + (episode < 6 ? 9900 : 10000)));
    }

    // ---------- game scene ----------
    static void BuildMain()
    {
        BuildPersistent();
        var canvas = new GameObject("Canvas").AddComponent<Canvas>().transform;

        var talk = Obj("TalkManager", null).AddComponent<TalkManager>();
        var window = Obj("TextWindowCanvas", canvas, false);
        talk.textWindowCanvas = window.AddComponent<Canvas>();
        talk.font0 = fonts[0]; talk.font1 = fonts[1]; talk.font2 = fonts[2]; talk.font3 = fonts[3]; talk.fontCH = fonts[4];
        // Each panel starts inactive with a Text child. IsTextWindow is true for every panel
        // except MonologuePanel, which instead gets IsMonologueTextWindow on the next lines.
        Func<string, GameObject> panel = n => { var p = Obj(n, window.transform, false); Txt(p.transform, "Text").gameObject.AddComponent<FontSizeWithTextCom>().IsTextWindow = n != "MonologuePanel"; return p; };
        talk.bigPanel = panel("BigPanel");
        talk.normalPanel = panel("NormalPanel");
        talk.smallPanel = panel("SmallPanel");
        talk.monologuePanel = panel("MonologuePanel");
        talk.monologuePanel.transform.Find("Text").GetComponent<FontSizeWithTextCom>().IsMonologueTextWindow = true;
        talk.subPanel = panel("SubPanel");
        talk.namePanel = panel("NamePanel");
        talk.subNamePanel = panel("SubNamePanel");
        talk.ViewBackLogButton = Obj("ViewBackLogButton", window.transform, false);
        Anim(talk.ViewBackLogButton);
        talk.ViewBackLogButton.AddComponent<Button>();
        talk.BackLogCanvas = Obj("BackLogCanvas", canvas, false);
        Path(talk.BackLogCanvas.transform, "Viewport/Content");
        talk.BackLogElementPref = backLogElementPrefab;

        var util = Obj("UtilManager", null).AddComponent<UtilManager>();
        util.UIOpenPanel = Obj("UIOpenPanel", canvas);
        Anim(util.UIOpenPanel);
        util.SavePanelSlotTitle = SlotTexts(Path(util.UIOpenPanel.transform, "SavePanel").transform, "Title");
        // This SavePanel is the one the line before created, so Title and Date share the same
        // eight slots.
        util.SavePanelSlotDate = SlotTexts(util.UIOpenPanel.transform.Find("SavePanel"), "Date");
        util.SavePanelText = Txt(util.UIOpenPanel.transform, "SavePanelText", "SAVE").gameObject;
        util.LoadPanelText = Txt(util.UIOpenPanel.transform, "LoadPanelText", "LOAD").gameObject;
        util.BackColorImage_UIOpenPanel = Obj("BackColorImage_UIOpenPanel", canvas, false);
        util.CheckPanel = Obj("CheckPanel", canvas);
        Anim(util.CheckPanel);
        util.CheckPanelText = Txt(util.CheckPanel.transform, "Text");
        util.BackColorImage_CheckPanel = Obj("BackColorImage_CheckPanel", canvas, false);
        util.CheckPanel2 = Obj("CheckPanel2", canvas);
        Anim(util.CheckPanel2);
        util.CheckPanel2_BackColorImage = Obj("CheckPanel2_BackColorImage", canvas, false);
        util.BackColorImage_TitleCall = Obj("BackColorImage_TitleCall", canvas, false);
        var nativeCanvas = Obj("NativeAdsCanvas", canvas);
        // The field holds the Animator of the canvas object, and the game-screen ad sits beside
        // AdmobNativeAds2 under that canvas.
        util.NativeAdsCanvas = Anim(nativeCanvas);
        var native2 = Obj("AdmobNativeAds2", nativeCanvas.transform).AddComponent<AdmobNativeAds2>();
        native2.targetObj = NativeAdPanel(nativeCanvas.transform, "ElementAds2", false);
        util.SelectFloorPanel = Anim(Obj("SelectFloorPanel", canvas));
        util.OverallFadeOutImage = Anim(Obj("OverallFadeOutImage", canvas));
        util.ShareButtonMini = Anim(Obj("ShareButtonMini", canvas));

        var ev = Obj("EventManager", null).AddComponent<EventManager>();
        ev.stagingObj = Anim(Obj("StagingPanel", canvas));
        var effect = Obj("EffectObj", canvas);
        ev.effectObj = Anim(effect);
        Obj("fragranceImage", effect.transform, false).AddComponent<Image>();
        ev.effectObjImage = Obj("EffectImage", canvas, false).AddComponent<Image>();
        ev.flashTextObj = Anim(Obj("FlashText", canvas));
        ev.timeleapEffectObj = Anim(Obj("TimeleapEffect", canvas));
        ev.kyomeiEffectObj = kyomeiPrefab;
        ev.WallImage = wallImages;
        var titleCall = Obj("TitleCall", canvas);
        ev.titleCallAnim = Anim(titleCall);
        ev.titlecallChapter = Txt(titleCall.transform, "Chapter");
        ev.titlecallSubTitle = Txt(titleCall.transform, "SubTitle");
        ev.titlecallEnd = Txt(titleCall.transform, "End", "- Tap -");
        // Deactivates only the children existing at this point, Chapter, SubTitle and End; Overlay
        // is created afterwards and starts inactive through its parameter.
        foreach (Transform t in titleCall.transform) t.gameObject.SetActive(false);
        ev.titleCallOverlay = Obj("Overlay", titleCall.transform, false).AddComponent<Image>();
        ev.startChapter = Obj("StartChapter", canvas);
        var chapterText = Txt(ev.startChapter.transform, "Text");
        chapterText.fontSize = 80;
        Path(ev.startChapter.transform, "LineImage").AddComponent<Image>();
        ev.CreditPanelPref = creditPanelPrefab;
        ev.LogoImage = Obj("LogoImage", canvas, false);
        Anim(ev.LogoImage);
        ev.LogoImage_mini = Anim(Obj("LogoImage_mini", canvas));
        var date = Obj("DateText", canvas);
        ev.dateText = Anim(date);
        date.AddComponent<Text>();
        ev.animatePanelMoveTime = 1.5f;
        ev.animatePanelWaitTime = 2.5f;

        var player = new GameObject("Player");
        player.AddComponent<SpriteRenderer>();
        Anim(player);
        var mapObject = player.AddComponent<MapObject>();
        Anim(Obj("Balloon", player.transform, false));
        player.AddComponent<Player>().mapObject = mapObject;
        // As a child of the player, the camera moves with it, sitting 50 units in front and 1.4
        // units below.
        var cam = Obj("Main Camera", player.transform, true, "MainCamera");
        cam.transform.localPosition = new Vector3(0f, -1.4f, -50f);
        cam.AddComponent<Camera>();
        cam.AddComponent<VignetteAndChromaticAberration>().enabled = false;
        ev.subCamera = Obj("SubCamera", null, false).AddComponent<Camera>();
        var solid = Obj("SolidPlayerScreen", null, false);
        solid.AddComponent<SpriteRenderer>();
        ev.SolidPlayerScreen = Anim(solid);

        var map = Obj("MapManager", null).AddComponent<MapManager>();
        map.CurrentMapText = Txt(canvas, "CurrentMapText");
        // The root Canvas component is on this transform, so MapManager and CurrentMapText share
        // one canvas.
        map.canvas = canvas.GetComponent<Canvas>();
        map.blackHex = blackHex; map.whiteHex = whiteHex; map.blueHex = blueHex; map.yellowHex = yellowHex;
        map.entranceHex = entranceHex; map.selectHex = selectHex; map.selectHex2 = selectHex2; map.selectHex3 = selectHex3;

        var box = Obj("MapBox", null).AddComponent<MapBox>();
        box.mapImagePrefab = mapImages;
        box.mapPartsImagePrefab = mapParts;

        var touch = Obj("TouchPanel", canvas);
        touch.AddComponent<Image>();
        // The touch command finds this GetTouchPoint, which exists only in "Main"; its focus
        // cursor starts hidden.
        touch.AddComponent<GetTouchPoint>().focusCousor = Obj("FocusCursor", canvas, false);
    }
}
