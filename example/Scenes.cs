using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The game's scenes, built in code: just the objects, children and components that the scripts
/// look up or are wired to, named as the scripts spell them, with the inspector fields a scene
/// would set. Build indices: 0 PreSplash, 1 Scenes/Splash, 2 MainMenu, 3 SelectionScene,
/// 4 GamePlay, then Swipe, Swipe1, Swipe2, Tap and UIViewport.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Engine.RegisterScene("PreSplash", PreSplash);
        Engine.RegisterScene("Scenes/Splash", Splash);
        Engine.RegisterScene("MainMenu", MainMenu);
        Engine.RegisterScene("SelectionScene", SelectionScene);
        Engine.RegisterScene("GamePlay", GamePlay);
        Engine.RegisterScene("Swipe", Swipe);
        Engine.RegisterScene("Swipe1", Swipe1);
        Engine.RegisterScene("Swipe2", Swipe2);
        Engine.RegisterScene("Tap", Tap);
        Engine.RegisterScene("UIViewport", Viewport);
        Engine.RegisterPrefab("Prefabs/IceMade", Picture("IceMade").gameObject);
        Engine.RegisterPrefab("Prefabs/CoinsPref", Picture("CoinsPref").gameObject);
    }

    static GameObject Make(string name, GameObject parent = null, float x = 0f, float y = 0f)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent ? parent.transform : null, false);
        go.transform.localPosition = new Vector3(x, y, 0f);
        return go;
    }

    static Image Picture(string name, GameObject parent = null, bool enabled = true, float x = 0f, float y = 0f)
    {
        var image = Make(name, parent, x, y).AddComponent<Image>();
        image.enabled = enabled;
        return image;
    }

    static Text Label(string name, GameObject parent = null, bool enabled = true)
    {
        var text = Make(name, parent).AddComponent<Text>();
        text.enabled = enabled;
        return text;
    }

    static void OnClick(Component target, UnityAction action) => target.gameObject.AddComponent<Button>().onClick.AddListener(action);

    static void OnClick(Component target, System.Action<RectTransform> action) =>
        OnClick(target, () => action((RectTransform)target.transform));

    static void MainCamera(float orthographicSize)
    {
        var camera = Make("Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>().orthographicSize = orthographicSize;
    }

    static void PreSplash()
    {
        Make("AdsController").AddComponent<AdsController>();
        var sound = Make("SoundEffects");
        var effects = sound.AddComponent<SoundEffectPlay>();
        effects.clips = new[] { "Click", "Button", "Coin", "Sound3", "Serve", "Fail", "Recycle" }
            .Select(n => Resources.Load<AudioClip>("Sounds/" + n)).ToArray();
        effects.sources = new[] { sound.AddComponent<AudioSource>() };
        sound.AddComponent<DontDestroy>();
        Make("PreSplashManager").AddComponent<PreSplashManager>();
    }

    static void Splash()
    {
        var loading = Make("Loading").AddComponent<LoadingScript>();
        loading.delay = 0.5f;
        loading.dots = Enumerable.Range(1, 3).Select(i => Picture("LoadingDot" + i, loading.gameObject, false)).ToArray();
    }

    static Exit ExitPopup(bool isMainMenu)
    {
        var exit = Make("Exit").AddComponent<Exit>();
        exit.isMainMenu = isMainMenu;
        exit.exitPopupParent = PopupParent(exit, "Exit", out exit.transBG, out exit.popup);
        OnClick(Picture("YesButton", exit.popup), exit.YesClick);
        OnClick(Picture("NoButton", exit.popup), exit.NoClick);
        exit.exitButtonGO = Picture("ExitButton").gameObject;
        OnClick(exit.exitButtonGO.transform, exit.ExitClicked);
        return exit;
    }

    /// <summary>NAMEPopupParent under the owner, hidden, with its backdrop and its popup at scale 0.</summary>
    static GameObject PopupParent(Component owner, string name, out GameObject transBG, out GameObject popup)
    {
        var parent = Make(name + "PopupParent", owner.gameObject);
        transBG = Picture(name + "TransBG", parent).gameObject;
        popup = Picture(name + "Popup", parent).gameObject;
        popup.transform.localScale = Vector3.zero;
        parent.SetActive(false);
        return parent;
    }

    static void MainMenu()
    {
        var music = Make("BackgroundMusic").AddComponent<AudioSource>();
        music.clip = Resources.Load<AudioClip>("Sounds/MainMenuMusic");
        var menu = Make("MainMenu").AddComponent<MainMenuScript>();
        menu.exit = ExitPopup(true);
        menu.loading = Picture("Loading", null, false).gameObject;
        menu.character = Picture("Character").gameObject;
        Picture("CharacterEyes", menu.character, false);
        Position(Picture("Bg").gameObject, Vector3.zero, new Vector3(0, -720, 0), 0.5f);
        Position(Picture("logo", null, true, 0, 550).gameObject, new Vector3(0, 550, 0), new Vector3(0, 166, 0), 0.5f);
        var moreApps = Picture("MoreAppsButton", null, true, -750, -260);
        Position(moreApps.gameObject, new Vector3(-750, -260, 0), new Vector3(-392, -260, 0), 0.5f);
        OnClick(moreApps, menu.MoreApps);
        var rateApp = Picture("RateAppButton", null, true, 750, -260);
        Position(rateApp.gameObject, new Vector3(750, -260, 0), new Vector3(392, -260, 0), 0.5f);
        OnClick(rateApp, menu.RateApp);
        OnClick(Picture("PrivacyButton"), menu.PrivacyClicked);
        var play = Picture("PlayButton");
        play.transform.localScale = Vector3.zero;
        var grow = play.gameObject.AddComponent<TweenScale>();
        grow.from = Vector3.zero;
        grow.duration = 0.5f;
        grow.enabled = false;
        OnClick(play, menu.playButtonClick);
        OnClick(Picture("MusicButton"), menu.musicButton);
        OnClick(Picture("SoundButton"), menu.SoundButton);
        Picture("Bird").sprite = Resources.Load<Sprite>("1- Splash/bird_sprite/bird_sprite_1");
    }

    /// <summary>A TweenPosition set up in the scene, waiting to be enabled.</summary>
    static TweenPosition Position(GameObject go, Vector3 from, Vector3 to, float duration)
    {
        var tween = go.AddComponent<TweenPosition>();
        tween.from = from;
        tween.to = to;
        tween.duration = duration;
        tween.enabled = false;
        return tween;
    }

    static void SelectionScene()
    {
        MainCamera(5f);
        var pages = Make("LevelSelection").AddComponent<Swipe3>();
        pages.buttonPanel = Make("LevelsPanel");
        for (int i = 1; i <= 6; i++) Picture("Dot" + i, null, i == 1);
    }

    static GameObject List(string name, string item, int first, bool active, System.Action<RectTransform> pick)
    {
        var list = Make(name);
        for (int i = 0; i < 6; i++)
        {
            var button = Picture(item + (first + i), list, false);
            Label(button.name + "Count", button.gameObject, false);
            OnClick(button, pick);
        }
        list.SetActive(active);
        return list;
    }

    static GameObject Popup(string name, params string[] texts)
    {
        var popup = Make(name, null, 1095, 0);
        foreach (var text in texts) Label(text, popup);
        return popup;
    }

    static void GamePlay()
    {
        MainCamera(360f);
        Make("GamePlayBackground").AddComponent<AudioSource>().clip = Resources.Load<AudioClip>("Sounds/GamePlayMusic");
        var game = Make("GameManager").AddComponent<GameMangerScript>();
        game.exit = ExitPopup(false);
        var pause = Make("Pause").AddComponent<Pause>();
        pause.selectionSceneIndex = 3;
        pause.pausePopupParent = PopupParent(pause, "Pause", out pause.transBG, out pause.popup);
        OnClick(Picture("ResumeButton", pause.popup), pause.ResumeClick);
        OnClick(Picture("PauseHomeButton", pause.popup), pause.Home);

        foreach (var name in new[] { "AccCoins", "levelCoins", "TotallevelTarget", "RedText", "GreenText" }) Label(name);
        Picture("loadingbar");
        Picture("TransBg", null, false);
        var tutorial = Picture("TransBgTuts");
        for (int i = 1; i <= 5; i++) Picture("hint" + i, tutorial.gameObject, i == 1);
        OnClick(tutorial, game.PointerDown);
        OnClick(Picture("SkipButton", tutorial.gameObject), game.skipButtonClicked);
        game.TaskPopup = Make("TaskPopup");
        Label("TaskTarget", game.TaskPopup);
        Picture("TaskBoard", game.TaskPopup);
        OnClick(Picture("OKButton", game.TaskPopup), game.TaskOKButton);
        Label("TaskLevel", game.TaskPopup);
        game.TaskPopup.SetActive(false);

        for (int i = 1; i <= 3; i++)
        {
            var cone = Picture("ConeIcon" + i, null, i == 1);
            Label(cone.name + "Count", cone.gameObject, i == 1);
            OnClick(cone, game.ConeUse);
        }
        foreach (var name in new[] { "Flavour1Button", "Flavour2Button" }) OnClick(Picture(name), game.FlavourList);
        foreach (var name in new[] { "Topping1Button", "Topping2Button", "Topping3Button" }) OnClick(Picture(name), game.ToppingList);
        game.FlavourList1 = List("FlavourList1", "Flavour", 1, true, game.FlavourNeed);
        game.FlavourList2 = List("FlavourList2", "Flavour", 7, false, game.FlavourNeed);
        game.ToppingList1 = List("ToppingList1", "LiquidTopping", 1, false, game.LiquidTopping2Need);
        game.ToppingList2 = List("ToppingList2", "SprinkesTopping", 1, false, game.SprinklesTopping3Need);
        game.ToppingList3 = List("ToppingList3", "FruitTopping", 1, false, game.FruitTopping1Need);
        var tray = Make("TrayItem");
        for (int i = 1; i <= 8; i++) Picture("TraySlot" + i, tray, false);

        var arrow = Picture("ArrowHint", null, false, -400, -150);
        var bob = Position(arrow.gameObject, new Vector3(-400, -150, 0), new Vector3(-400, -160, 0), 0.3f);
        bob.style = UITweener.Style.PingPong;
        OnClick(Picture("IceMakingButton"), game.iceMakingButton);
        var recycle = Picture("RecycleButton");
        var spin = recycle.gameObject.AddComponent<TweenRotation>();
        spin.to = new Vector3(0, 0, -360);
        spin.duration = 0.5f;
        spin.enabled = false;
        OnClick(recycle, game.RecycleButton);

        var fail = Popup("LevelFailPopup", "FailTarget", "FailCoins", "FailTotalCoins");
        OnClick(Picture("FailReplayButton", fail), game.ReplayButtonClick);
        var complete = Popup("LevelCompletePopup", "CompleteTarget", "CompleteCoins", "CompleteTotalCoins");
        OnClick(Picture("NextButton", complete), game.NextLevel);
        var rate = Popup("RateUsPopup");
        OnClick(Picture("RateYesButton", rate), game.rateOptYes);
        OnClick(Picture("RateNoButton", rate), game.rateOptNo);

        OnClick(Picture("SettingButton"), game.settingBtnClick);
        OnClick(Picture("HomeButtonN", null, true, 495, 6), game.HomeButtonClick);
        OnClick(Picture("MusicButton", null, true, 495, 6), game.musicButton);
        OnClick(Picture("SoundButton", null, true, 495, 6), game.SoundButton);
        var pauseButton = Picture("PauseButton");
        OnClick(pauseButton, game.pauseButtonClick);
        pauseButton.GetComponent<Button>().onClick.AddListener(pause.PauseClicked);
        OnClick(Picture("PlayButton", null, false), game.PlayButtonClick);

        var points = new[] { StaticVariables.point1, StaticVariables.point2, StaticVariables.point3 };
        var faces = new[] { "3- Gameplay screen/character3/Geek_Tex2", "3- Gameplay screen/character2/Geek_Tex", "man/uv" };
        var renderers = new Renderer[3];
        for (int n = 1; n <= 3; n++)
        {
            var customer = Make("Maincharacter" + n);
            customer.transform.localPosition = StaticVariables.point4;
            var body = Make("Body", customer);
            body.AddComponent<Animation>();
            renderers[n - 1] = Make("Face", body).AddComponent<Renderer>();
            renderers[n - 1].material.mainTexture = Resources.Load(faces[n - 1]) as Texture;
            Picture("Shadow", customer);
            Picture("Recipe", customer);
            Picture("Patience", customer).color = Color.green;
            Picture("Bubble", customer);
            Picture("Plate", customer);
            Picture("OrderBubble", customer);
            customer.AddComponent<Collider2D>();
            var walk = customer.AddComponent<CharacterMovement>();
            walk.CustomerNo = n;
            walk.points = points[n - 1];
        }
        game.AngryTextureChar1 = renderers[0].gameObject;
        game.AngryTextureChar2 = renderers[1].gameObject;
        game.AngryTextureChar3 = renderers[2].gameObject;
        Make("IceCream");
        game.coinsParticle = Make("CoinsParticle");
        game.coinsParticle.AddComponent<ParticleSystem>();
        game.SmokeParticle = Make("SmokeParticle");
        game.SmokeParticle.AddComponent<ParticleSystem>();

        var candies = Make("Candies", null, -500, 250);
        for (int i = 1; i <= 3; i++)
        {
            var candy = Picture("Candy" + i, candies, true, 60 * (i - 1), i == 1 ? 0 : i);
            candy.gameObject.AddComponent<Collider2D>();
            candy.gameObject.AddComponent<CollisionScript>();
        }
        var character = Picture("Character1", null, true, 450, 200).gameObject;
        character.AddComponent<Collider2D>();
        character.AddComponent<CollisionDetection>();
        for (int i = 1; i <= 4; i++) Picture("heart" + i, character, i <= 2);
        Picture("ConeIcon", null, true, -200, -250);
        Picture("Cone", null, false).gameObject.AddComponent<Collider2D>();
        Picture("bucketVanilla", null, true, 200, -250);
        Picture("Cream", null, false).gameObject.AddComponent<Collider2D>();
        foreach (var name in new[] { "ConeColl", "CreamColl" })
        {
            var slot = Make(name);
            slot.AddComponent<Collider2D>();
            slot.AddComponent<CollisionDetection>();
        }
        Make("Hands");
    }

    static void Swipe()
    {
        MainCamera(5f);
        var menu = Make("JetSkiMenu").AddComponent<Swipe>();
        menu.buttonPanel = Make("ButtonPanel");
        menu.jetSkiStats = Enumerable.Range(1, 4).Select(i => Make("JetSkiStats" + i)).ToArray();
        for (int i = 1; i < 4; i++) menu.jetSkiStats[i].SetActive(false);
        menu.PlayButton = Picture("PlayButton").gameObject;
    }

    static void Swipe1()
    {
        MainCamera(5f);
        Make("Menu").AddComponent<Swipe1>().buttonPanel = Make("ButtonPanel");
        for (int i = 1; i <= 4; i++) Picture("Dot" + i).sprite = Resources.Load<Sprite>(i == 1 ? "New-Popup/Dot-1" : "New-Popup/Dot");
        for (int i = 1; i <= 2; i++) Picture("DotStore" + i).sprite = Resources.Load<Sprite>(i == 1 ? "New-Popup/Dot-1" : "New-Popup/Dot");
    }

    static void Swipe2()
    {
        MainCamera(5f);
        Make("Menu").AddComponent<Swipe2>().buttonPanel = Make("ButtonPanel");
    }

    static void Tap()
    {
        MainCamera(5f);
        for (int i = 1; i <= 2; i++)
        {
            var cube = Make("Cube" + i, null, 3 * i - 4.5f, 0);
            cube.AddComponent<Renderer>();
            cube.AddComponent<Tap>();
        }
    }

    static void Viewport()
    {
        MainCamera(5f);
        var camera = Make("ViewportCamera");
        camera.AddComponent<Camera>();
        var viewport = camera.AddComponent<UIViewport>();
        viewport.topLeft = Make("TopLeft", null, -4, 2).transform;
        viewport.bottomRight = Make("BottomRight", null, 2, -3).transform;
    }
}
