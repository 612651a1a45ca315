// The host's scene data: each scene's objects, components and inspector values made in code, as the
// editor would hold them. Art and sound are blank placeholders that carry a name.
using System.Linq;
using GPGSManager;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Shared by the Home popup's rocket buttons and the Main scene's rocket prefabs, so one index
    /// names one rocket in both and in RocketsPrice; RocketsListPages matches these names against
    /// the saved "|NAME|" list, so renaming one drops it from what the user owns.
    /// </summary>
    static readonly string[] RocketNames = { "Rocket1", "Rocket2", "Rocket3" };
    /// <summary>
    /// The tint handed to uiBtn and RocketSelect as ButtonClickColor, against white as ButtonColor.
    /// </summary>
    static readonly Color Pressed = new Color(0.6f, 0.6f, 0.6f);

    /// <summary>
    /// Each key is a name Engine.LoadScene takes; LoadScene clears the old scene, runs the builder,
    /// then calls Awake on what it made, so Awake sees every field a builder sets.
    /// </summary>
    public static void Register()
    {
        Engine.Scenes["Intro"] = IntroScene;
        Engine.Scenes["Loading"] = LoadingScene;
        Engine.Scenes["Home"] = HomeScene;
        Engine.Scenes["Main"] = MainScene;
        Engine.Scenes["Result"] = ResultScene;
        Engine.Scenes["Shop"] = ShopScene;
    }

    public static void IntroScene()
    {
        MainCamera();
        Obj("Intro").AddComponent<Intro>();
        UI();
    }

    /// <summary>
    /// The one scene built with no main camera and no UI object.
    /// </summary>
    public static void LoadingScene()
    {
        Obj("Loading").AddComponent<Loading>();
    }

    public static void HomeScene()
    {
        MainCamera();
        Obj("Home").AddComponent<Home>();
        var ui = UI();
        Button("Facebook", ui, -1.5f, -3.5f, "ImgBtn");
        Button("IconShop", ui, 0, -3.5f, "ImgBtn");
        Button("Btn_ScoreBoard", ui, 1.5f, -3.5f, "ImgBtn");
        Obj("IconShop_coin", null, 0, -2.8f);
        Obj("Shield_Select", null, 1.5f, -2.8f);

        var sound = Obj("SoundOption", null, -1.5f, 3.5f);
        sound.AddComponent<Sound_On_Off>().Sound_BG = Art<AudioClip>("BGM");
        sound.AddComponent<Text>().text = "Sound On";
        // The one source built with play-on-awake, so Engine's Awake starts the BGM as the scene
        // loads, before any script's Start runs.
        Audio(sound, "BGM", true);
        // Its OnClick calls Btn_Option_Vibration; the clicks are the UI object's, so this one is off.
        var vibration = Obj("VibrationOption", null, 1.5f, 3.5f);
        vibration.AddComponent<uiBtn>().enabled = false;
        vibration.AddComponent<Text>().text = "Vibration On";

        var rank = Obj("RankPopup");
        Audio(rank, "ButtonClick");
        var rankPopup = rank.AddComponent<Rank_popup>();
        rankPopup.RankObj = Obj("RankObj", rank, 249, 2500).AddComponent<Image>();
        rankPopup.NoTouchObj = Obj("NoTouchObj", rank, 249, 2500).AddComponent<Image>();

        var events = Obj("EventSystem");
        Obj("SelectRocket");
        // Starts at y -23, the height GameCenterLoginPopUp.PopUpClose uses to hide a popup, and at
        // z -1, one unit nearer the camera at z -10 than objects at z 0.
        var popup = Obj("RocketSelectPopUpObj", null, 0, -23, -1);
        // A source with no clip, so Engine's Awake never plays it.
        Audio(popup, null);
        var select = popup.AddComponent<RocketSelect>();
        select.CanvasEvent = events;
        select.ButtonColor = Color.white;
        select.ButtonClickColor = Pressed;
        select.ButtonClickAC = Art<AudioClip>("ButtonClick");
        select.RocketSelectAC = Art<AudioClip>("RocketSelect");
        select.RocketNewSelectAC = Art<AudioClip>("RocketNewSelect");
        select.BuyOkAC = Art<AudioClip>("BuyOk");
        select.StartAC = Art<AudioClip>("Start");
        Numbers("TextNum", popup, 0, 3);
        var list = Obj("RocketsListPages", popup, 0, 1);
        var pages = list.AddComponent<RocketsListPages>();
        // Buttons at x -1.5, 0 and 1.5 ((i - 1) * 1.5); only Rocket1 starts tagged OwnRocket, and
        // RocketsListPages.Start retags any other whose name is in UserRocketsList.
        pages.Rockets = RocketNames.Select((n, i) => Button(n, list, (i - 1) * 1.5f, 0, i == 0 ? "OwnRocket" : "NewRocket")).ToArray();
        // Prices by the same index: RocketPriceCheck("Rocket2") saves 1000 in BuyRocketPrice, and
        // Rocket1 costs 0.
        pages.RocketsPrice = new[] { 0, 1000, 3000 };
        select.BtnStart = Button("RocketSelectBtnPlay", popup, 1, -2.5f);
        select.BtnBuy = Button("BtnBuy", popup, 1, -2.5f, "BtnBuyOk");
        select.BtnNoGold = Button("BtnNoGold", popup, 1, -2.5f);
        Button("BtnClose", popup, 2, 3.5f, "PopUpClose");
        select.SelectLavel = Sprite("SelectLavel", popup, -1.5f, 1);
        select.SelectShield = Sprite("SelectShield", popup, -1, -1.2f);
        // Offsets add to the popup's position: -23 + 15 puts it at y -8.
        select.BuyPopUpObj = Obj("BuyPopUpObj", popup, 0, 15);
        // RemainTime sits at Shield_RemainTime's own point, (0.5, -24.2, -1), since its offset is
        // zero.
        var remain = Obj("RemainTime", Obj("Shield_RemainTime", popup, 0.5f, -1.2f));
        var remainTime = remain.AddComponent<RemainTimeShow>();
        remainTime.HourObj = Obj("Hours", remain, 0, 0);
        remainTime.MinutesObj = Obj("Minutes", remain, 0.5f, 0);
        remainTime.SecondsObj = Obj("Seconds", remain, 1, 0);
        // Each holder gets two digit sprites; index 0 is the right-hand one, Digit0, as Digits
        // builds them.
        remainTime._NumbersHours = Digits(remainTime.HourObj);
        remainTime._NumbersMinutes = Digits(remainTime.MinutesObj);
        remainTime._NumbersSecounds = Digits(remainTime.SecondsObj);
        // Sprites named "0" to "9", so index i is digit i.
        remainTime._NumSprite = Enumerable.Range(0, 10).Select(i => Art<Sprite>(i.ToString())).ToArray();

        GameCenter();
    }

    public static void MainScene()
    {
        var cam = MainCamera(2);
        var tracking = cam.AddComponent<Camera_tracking>();
        tracking.color1 = new Color(0.4f, 0.7f, 1);
        tracking.color2 = new Color(0.1f, 0.1f, 0.3f);

        var eraser = Obj("Eraser", null, 0, -13, 0, "Eraser");
        eraser.AddComponent<Eraser>();
        eraser.AddComponent<Eraser_move>().target = cam;
        var eraserBox = eraser.AddComponent<BoxCollider>();
        // A trigger 30 wide, so Engine.Triggers sends OnTriggerEnter to the eraser's scripts and
        // to those of any collider it starts to overlap.
        eraserBox.isTrigger = true;
        eraserBox.size = new Vector3(30, 1, 10);

        var control = Obj("GameControl");
        Audio(control, "MainBGM");
        var game = control.AddComponent<GameControl>();
        game.RocketsName = RocketNames;
        // One prefab per name, in RocketNames order, so Rockets[i] matches RocketsName[i].
        game.Rockets = RocketNames.Select(Rocket).ToArray();
        game.CameraObj = cam;
        game.Eraser = eraser;
        // Engine.Prefab takes each template out of the scene, so only copies made from it by
        // Instantiate are found, updated or shown.
        game.HighScoreLine = Engine.Prefab(Sprite("HighScoreLine", null, 0, 0));
        game.HowtoPlay = Engine.Prefab(Sprite("HowtoPlay", null, 0, 4));
        game.Shield = Engine.Prefab(Sprite("Shield", null, 0, 0));
        // Clouds at z 1 sit behind the z 0 objects and the gold effect at z -0.5 in front, as seen
        // from the camera at z -10.
        game.Clouds = new[] { Engine.Prefab(Sprite("Cloud1", null, 0, 0, 1)), Engine.Prefab(Sprite("Cloud2", null, 0, 0, 1)) };
        game.TouchGoldEffect = Engine.Prefab(Sprite("TouchGoldEffect", null, 0, 0, -0.5f));
        var wall = Sprite("Wall", null, 5.5f, 0);
        wall.tag = "BgWall";
        // Not a trigger, so Engine.Triggers reports the wall only when it overlaps a trigger, such
        // as a trap or the eraser.
        wall.AddComponent<BoxCollider>().size = new Vector3(1, 12, 1);
        game.Wall = Engine.Prefab(wall);
        // Reflection fills the public fields Trap_Step1 to Trap_Step21 with one trap each, even
        // steps (Trap2, Trap4, ...) moving; a missing field name makes GetField return null, so
        // the call throws.
        for (int i = 1; i <= 21; i++)
            typeof(GameControl).GetField("Trap_Step" + i).SetValue(game, new[] { Trap("Trap" + i, i % 2 == 0, 1) });
        game.Trap_Barricade = Enumerable.Range(1, 19).Select(i => Trap("Barricade" + i, false, 3)).ToArray();

        Obj("CountDown");
        Numbers("UI_Score", null, 0, 0);
        var effect = Obj("SoundEffect");
        Audio(effect, null);
        var sounds = effect.AddComponent<SoundEffect>();
        sounds.Sound_Shield_Open = Art<AudioClip>("ShieldOpen");
        sounds.Sound_Shield_Close = Art<AudioClip>("ShieldClose");
        // Its Start requests an ad; once one has loaded, FullAds_Redy is set to 1.
        Obj("GoogleAdsController").AddComponent<GoogleAdsController>().AdUnitId = "AD_UNIT_ID_PLACEHOLDER";
    }

    public static void ResultScene()
    {
        MainCamera();
        Obj("Result").AddComponent<Result>();
        var canvas = Obj("Canvas");
        // HighScore at y 3 and Score at y 2, each a Point and Text object inside a holder named
        // with _text at the same point.
        foreach (var (name, y) in new[] { ("HighScore", 3f), ("Score", 2f) })
        {
            var text = Obj(name, Obj(name + "_text", canvas, 0, y));
            text.AddComponent<Point>();
            text.AddComponent<Text>();
        }
        var popup = Obj("ResultPopUp");
        var view = popup.AddComponent<ResultScoreView>();
        view.ScoreText = Art<Sprite>("ScoreText");
        view.NewBestScoreText = Art<Sprite>("NewBestScoreText");
        view.ScoreTitleObj = Sprite("ScoreTitle", popup, 0, 1);
        // The title starts with the ScoreText sprite; NewBestScoreText is only handed to
        // ResultScoreView.
        view.ScoreTitleObj.GetComponent<SpriteRenderer>().sprite = view.ScoreText;
        view.PenObj = Sprite("Pen", popup, -1.9f, 0.5f);
        view.LineObj = Sprite("Line", popup, 0, 0.5f);
        view._NewRecodeAnim = popup.AddComponent<Animator>();
        Numbers("imgGold_Result", Obj("ResultPopUpGold", Obj("ResultPopUpBottom", popup, 0, -1)), 0, 0);
        var ui = UI();
        Button("Btn_Restart", ui, -1.5f, -3.5f);
        Button("UI_close_on", ui, 2, 3.5f);
        Button("Btn_ScoreBoard", ui, 0, -3.5f, "ImgBtn");
        Button("Facebook", ui, 1.5f, -3.5f, "ImgBtn");
        GameCenter();
    }

    public static void ShopScene()
    {
        MainCamera();
        UI();
        // ResultPopup is placed at y 1.67, the height ShowLeaderboard lifts the login popup to;
        // the payment button sits one unit below, at 0.67.
        Button("UI_PaymentOk", Obj("ResultPopup", null, 0, 1.67f), 0, -1);
    }

    // Placed relative to its parent.
    static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        // Only the parent's position is added, not its rotation or scale, so (x, y, z) is an
        // offset along world axes.
        var at = parent == null ? Vector3.zero : parent.transform.position;
        go.transform.position = at + new Vector3(x, y, z);
        if (parent != null) go.transform.parent = parent.transform;
        return go;
    }

    /// <summary>
    /// A blank asset with only its name set; that name is what Program's show prints for textures,
    /// sprites and clips.
    /// </summary>
    static T Art<T>(string name) where T : Object, new() => new T { name = name };

    static GameObject Sprite(string name, GameObject parent, float x, float y, float z = 0)
    {
        var go = Obj(name, parent, x, y, z);
        go.AddComponent<SpriteRenderer>().sprite = Art<Sprite>(name);
        return go;
    }

    // A box collider to click, and a sprite to tint.
    static GameObject Button(string name, GameObject parent, float x, float y, string tag = "Untagged")
    {
        var go = Sprite(name, parent, x, y);
        go.tag = tag;
        go.AddComponent<BoxCollider>();
        return go;
    }

    // The online game service, and its login popup off-screen.
    static void GameCenter()
    {
        Obj("GooglePlayGameCenter").AddComponent<GooglePlayGameCenter>();
        // This name and height matter: ShowLeaderboard finds the popup by the name
        // GameCenterLoginPopUp and lifts it to y 1.67, and PopUpClose puts it back at -23.
        var login = Obj("GameCenterLoginPopUp", null, 0, -23, -2);
        login.AddComponent<GameCenterLoginPopUp>();
        Button("BtnLoginClose", login, 1.5f, 1, "GameCenterPopUp");
    }

    static GameObject MainCamera(float y = 0)
    {
        // Tagged MainCamera and placed ten units before the z 0 plane where most objects sit.
        var cam = Obj("Main Camera", null, 0, y, -10, "MainCamera");
        cam.AddComponent<Camera>();
        return cam;
    }

    // Only music plays on awake; the scripts play the other sources themselves.
    static void Audio(GameObject go, string clip, bool playOnAwake = false)
    {
        var source = go.AddComponent<AudioSource>();
        // With no clip, Engine's Awake never plays the source, even with play-on-awake.
        source.clip = clip == null ? null : Art<AudioClip>(clip);
        source.playOnAwake = playOnAwake;
    }

    static GameObject UI()
    {
        var ui = Obj("UI");
        Audio(ui, "ButtonClick");
        var buttons = ui.AddComponent<uiBtn>();
        buttons.ButtonColor = Color.white;
        buttons.ButtonClickColor = Pressed;
        return ui;
    }

    // A number display: digit slots (slot 0 takes the last digit), listed from the first digit.
    static void Numbers(string name, GameObject parent, float x, float y)
    {
        var go = Obj(name, parent, x, y);
        var numbers = go.AddComponent<imgNumbers>();
        // Range(0, 6) reversed creates Digit5 at x -0.1875 first and Digit0 at x 0 last, so the
        // children run left to right; the final Reverse makes index i hold Digit i, placed i *
        // 0.0375 left of the rightmost.
        numbers._Numbers = Enumerable.Range(0, 6).Reverse().Select(i => Obj("Digit" + i, go, -i * 0.0375f, 0))
            .Select(d => { d.AddComponent<GUITexture>(); return d.transform; }).Reverse().ToArray();
        numbers._NumTex = Enumerable.Range(0, 10).Select(i => Art<Texture>(i.ToString())).ToArray();
    }

    // Two digit sprites, slot 0 on the right.
    static Transform[] Digits(GameObject holder) =>
        new[] { Sprite("Digit1", holder, 0, 0), Sprite("Digit0", holder, 0.2f, 0) }.Reverse().Select(d => d.transform).ToArray();

    static GameObject Rocket(string name)
    {
        var rocket = Obj(name);
        rocket.AddComponent<CharacterController>().size = new Vector3(0.8f, 0.8f, 1);
        var move = rocket.AddComponent<player_move>();
        move.side_dis = 2;
        move.Sound_Touch = Art<AudioClip>("Touch");
        move.Sound_Crash = Art<AudioClip>("Crash");
        rocket.AddComponent<SpriteRenderer>().sprite = Art<Sprite>(name);
        Audio(rocket, null);
        rocket.AddComponent<SoundMute>().FireSound = Art<AudioClip>("Fire");
        Sprite("Shield", rocket, 0, 0);
        // Taking the root out of the scene also hides its children, such as the Shield sprite,
        // since Engine.Objects walks down from the roots.
        return Engine.Prefab(rocket);
    }

    // A trap: a trigger box tagged Trap; a moving one has a Rigidbody and Star_move.
    static GameObject Trap(string name, bool moving, float width)
    {
        var trap = Sprite(name, null, 0, 0);
        trap.tag = "Trap";
        var box = trap.AddComponent<BoxCollider>();
        // Every trap is a trigger, so Engine.Triggers reports it when it starts to overlap any
        // other collider, such as the wall.
        box.isTrigger = true;
        box.size = new Vector3(width, 1, 1);
        if (moving)
        {
            trap.AddComponent<Rigidbody>();
            trap.AddComponent<Star_move>();
        }
        return Engine.Prefab(trap);
    }
}
