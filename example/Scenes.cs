using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Builds the game's four scenes in code, as Unity's scene files would: every object, component,
/// field and button that the scripts name.
/// </summary>
public static class Scenes
{
    static readonly List<Text> texts = new List<Text>();
    static readonly List<int> indexes = new List<int>();

    public static void Register()
    {
        Engine.sceneBuilders["Splash"] = Splash;
        Engine.sceneBuilders["IntroMenu"] = IntroMenuScene;
        Engine.sceneBuilders["MainMenu"] = MainMenuScene;
        Engine.sceneBuilders["GamePlay"] = GamePlay;
    }

    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        GameObject g = new GameObject(name);
        if (parent != null) g.transform.SetParent(parent.transform);
        g.SetActive(active);
        return g;
    }

    /// <summary>
    /// An object with a Text; with an index, the scene's language trigger sets it.
    /// </summary>
    static Text Label(string name, GameObject parent, int index = -1, bool active = true)
    {
        Text text = Make(name, parent, active).AddComponent<Text>();
        text.text = name;
        if (index >= 0)
        {
            texts.Add(text);
            indexes.Add(index);
        }
        return text;
    }

    static GameObject Button(string name, GameObject parent, UnityAction onClick, int index = -1, bool active = true)
    {
        GameObject g = Label(name, parent, index, active).gameObject;
        Button button = g.AddComponent<Button>();
        if (onClick != null) button.onClick.AddListener(onClick);
        return g;
    }

    static Toggle Toggle(string name, GameObject parent, UnityAction<bool> onChange, int index)
    {
        Toggle toggle = Label(name, parent, index).gameObject.AddComponent<Toggle>();
        toggle.onValueChanged.AddListener(onChange);
        return toggle;
    }

    static T Asset<T>(string name) where T : UnityEngine.Object, new() => new T { name = name };

    static SceneLanguajeTrigger LanguageTrigger()
    {
        SceneLanguajeTrigger trigger = Make("Languages").AddComponent<SceneLanguajeTrigger>();
        trigger.texts = texts.ToArray();
        trigger.index = indexes.ToArray();
        texts.Clear();
        indexes.Clear();
        return trigger;
    }

    static TiempoM[] Times(params int[] minutesAndSeconds)
    {
        TiempoM[] times = new TiempoM[minutesAndSeconds.Length / 2];
        for (int i = 0; i < times.Length; i++)
        {
            times[i] = new TiempoM { Minutos = minutesAndSeconds[2 * i], segundos = minutesAndSeconds[2 * i + 1] };
        }
        return times;
    }

    static void Splash()
    {
        GameObject manager = Make("GameManager");
        manager.AddComponent<GameManager>();
        manager.AddComponent<DontDestroyOnLoad>();

        GameObject init = Make("Init");
        init.AddComponent<Init>();
        PuzzleImagesData data = init.AddComponent<PuzzleImagesData>();
        data.foldersInfo = new[] { new PuzzleFolder { folderName = "Animals", isFree = true }, new PuzzleFolder { folderName = "Landscapes" } };
        data.TimeAttackNormal = Times(0, 30, 2, 0, 3, 0, 5, 0, 6, 0);
        data.TimeAttackRotate = Times(0, 45, 3, 0, 4, 0, 6, 0, 8, 0);
        init.AddComponent<DontDestroyOnLoad>();

        GameObject ads = Make("AdManager");
        AdManager adManager = ads.AddComponent<AdManager>();
        adManager.FreeApp = "https://store.example/developer/more-apps";
        adManager.Rate = "https://store.example/app/puzzle/rate";
        ads.AddComponent<PushNotificationManager>().appId = "puzzle-app";
        ads.AddComponent<DontDestroyOnLoad>();

        GameObject audio = Make("AudioManager");
        AudioManager audioManager = audio.AddComponent<AudioManager>();
        audioManager.audioSource = audio.AddComponent<AudioSource>();
        audioManager.audioSource.clip = Asset<AudioClip>("Music");
        audioManager.audioSource.volume = 0.8f;
        audioManager.effectsSource = audio.AddComponent<AudioSource>();
        audioManager.buttonClip = Asset<AudioClip>("Button");
        audio.AddComponent<DontDestroyOnLoad>();

        WaitAndSwitch wait = Make("Splash").AddComponent<WaitAndSwitch>();
        wait.waitTime = 2;
        wait.nextScene = "IntroMenu";
    }

    static void IntroMenuScene()
    {
        GameObject background = Make("Background");
        background.AddComponent<TouchForPlay>().Sec = background.AddComponent<Animator>();

        GameObject menu = Make("Menu", null, false);
        IntroMenu intro = menu.AddComponent<IntroMenu>();
        Button("Normal Mode", menu, () => intro.ModeButtonClicked(0), 1);
        Button("Time Attack", menu, () => intro.ModeButtonClicked(2), 2);
        Button("Load Data", menu, () => intro.ModeButtonClicked(1), 3);
        GameObject language = Button("Language", menu, null, 0);
        LanguajegeSelector selector = language.AddComponent<LanguajegeSelector>();
        selector.tagName = language.GetComponent<Text>();
        language.GetComponent<Button>().onClick.AddListener(selector.LanguajeBool);
        GameObject moreApps = Button("More Apps", menu, null, 6);
        moreApps.GetComponent<Button>().onClick.AddListener(moreApps.AddComponent<ShareLinks>().GoLink);
        Make("Menu On").AddComponent<GameObjectOn>().a = menu;

        Valorar valorar = Make("Valorar").AddComponent<Valorar>();
        valorar.fondo = Make("Rate Popup", null, false);
        valorar.idiomas = new[] { LanguageManager.languageInstance._text(false, 33) };
        Label("Title", valorar.fondo, 32);
        Label("Texto", valorar.fondo, 33);
        Button("Rate", valorar.fondo, valorar.SiValorar, 7);
        Button("Remember", valorar.fondo, valorar.Recordar, 8);
        Button("Not Rate", valorar.fondo, valorar.NoValorar, 9);

        Make("Ads").AddComponent<LoadAdOnStart>();
        selector.SceneTexts = LanguageTrigger();
    }

    static void MainMenuScene()
    {
        GameObject screen = Make("Main Menu Screen");
        MainMenu menu = screen.AddComponent<MainMenu>();
        ScrollViewManager scroll = screen.AddComponent<ScrollViewManager>();
        HomeTabs tabs = screen.AddComponent<HomeTabs>();
        screen.AddComponent<TitleChange>().Title = menu.titleText = Label("Title", screen);
        menu.starText = Label("Star Count", screen);
        menu.Icono = Make("Icon", screen).AddComponent<Image>();
        menu.Cup = Asset<Sprite>("Cup");
        menu.GoldStar = Asset<Sprite>("GoldStar");
        Button("Home", screen, menu.HomeButtonClicked, 4);
        menu.ThisButton = Button("Back", screen, menu.CategoriaButton);
        menu.ThisButton.AddComponent<ShowButton>().ThisButton = menu.ThisButton;
        menu.optionsButton = Button("Options", screen, menu.OptionsButtonClicked, 5).GetComponent<Button>();
        Button("Show Ads", screen, menu.ShowAdsClicked);
        tabs.normalImageColor = new Color(1, 1, 1);
        tabs.highlightImageColor = new Color(1, 0.8f, 0);
        tabs.normalTextColor = new Color(0, 0, 0);
        tabs.highlightTextColor = new Color(1, 1, 1);
        tabs.categoryBtnText = Button("Category", screen, tabs.CategoryTabClicked).GetComponent<Text>();
        tabs.categoryBtnImage = tabs.categoryBtnText.gameObject.AddComponent<Image>();
        tabs.progressBtnText = Button("In Progress", screen, tabs.InProgressTabClicked).GetComponent<Text>();
        tabs.progressBtnImage = tabs.progressBtnText.gameObject.AddComponent<Image>();
        tabs.ownPuzzleBtnText = Button("Own Puzzle", screen, tabs.OwnPuzzleTabClicked).GetComponent<Text>();
        tabs.ownPuzzleBtnImage = tabs.ownPuzzleBtnText.gameObject.AddComponent<Image>();
        scroll.scrollViewContentTransform = (RectTransform)new GameObject("Content", typeof(RectTransform)).transform;

        menu.optionsPanel = Make("Options Panel");
        menu.soundToggleButton = Toggle("Sound", menu.optionsPanel, on => menu.SoundOnOffButtonClicked(), 17);
        menu.bgmToggleButton = Toggle("Music", menu.optionsPanel, on => menu.BGMOffClicked(), 18);
        Button("Close Options", menu.optionsPanel, menu.OptionsPanelClosedButtonClicked);

        menu.sizeSelectionPanel = Make("Size Panel");
        Label("Select Size", menu.sizeSelectionPanel, 13);
        menu.dropDownSize = Label("Size", menu.sizeSelectionPanel, 14).gameObject.AddComponent<Dropdown>();
        menu.dropDownSize.onValueChanged.AddListener(value => menu.OnSizeSelectionChanged());
        menu.rotationToggle = Toggle("Rotation", menu.sizeSelectionPanel, on => { }, 15);
        Button("Start", menu.sizeSelectionPanel, menu.StartGamePlayClicked, 16);
        Button("Close Size", menu.sizeSelectionPanel, menu.CloseSizeSelectionPanel);
        GameObject star = Make("Star", menu.sizeSelectionPanel);
        StarIma starIma = star.AddComponent<StarIma>();
        starIma.Star = star.AddComponent<Image>();
        starIma.Dark = Asset<Sprite>("DarkStar");
        starIma.Gold = menu.GoldStar;
        starIma.NotCup = Asset<Sprite>("NotCup");
        starIma.WinCup = menu.Cup;
        starIma.Selection = menu.dropDownSize;

        menu.loadDataPanel = Make("Load Panel", null, false);
        Label("Load Question", menu.loadDataPanel, 10);
        Button("Yes", menu.loadDataPanel, menu.LoadDataYesClicked, 11);
        Button("No", menu.loadDataPanel, menu.LoadDataNoClicked, 12);
        Make("Ads").AddComponent<LoadAdOnStart>();

        GameObject prefabs = Make("Prefabs", null, false);
        GameObject imageItem = Make("ImageItem", prefabs);
        ScrollViewImageItem image = imageItem.AddComponent<ScrollViewImageItem>();
        imageItem.AddComponent<Button>().onClick.AddListener(image.OnItemClicked);
        image.itemImage = imageItem.AddComponent<RawImage>();
        image.Stars = Make("Stars", imageItem);
        image.Progreso = Label("Progress", imageItem, -1, false);
        image.Tex = image.Progreso.gameObject;
        image.TextTokens = Label("Pieces", imageItem, -1, false);
        image.TextFichas = image.TextTokens.gameObject;
        image.lockImage = Make("Lock", imageItem, false);
        image.CloseW = Make("CloseW", imageItem, false);
        image.CloseW.AddComponent<Button>().onClick.AddListener(image.CloseImage);
        imageItem.AddComponent<PrefabComponent>().PrefabMain = imageItem;
        scroll.scrollViewImageItemPrefab = imageItem;

        GameObject folderItem = Make("FolderItem", prefabs);
        ScrollViewFolderItem folder = folderItem.AddComponent<ScrollViewFolderItem>();
        folderItem.AddComponent<Button>().onClick.AddListener(folder.OnItemClicked);
        folder.itemImage = folderItem.AddComponent<RawImage>();
        folder.folderNameText = Label("Name", folderItem);
        folder.lockImage = Make("Lock", folderItem);
        scroll.scrollViewFolderItemPrefab = folderItem;
        LanguageTrigger();
    }

    static void GamePlay()
    {
        GameObject timer = Make("Timer");
        Tiempo tiempo = timer.AddComponent<Tiempo>();
        tiempo.LabelL = Label("Clock", timer, -1, false);
        tiempo.Obj = tiempo.LabelL.gameObject;

        GameObject board = Make("Board");
        CreatePuzzle puzzle = board.AddComponent<CreatePuzzle>();
        puzzle.leftTop = Make("LeftTop", board).transform;
        puzzle.leftTop.position = new Vector3(-1, 0.6f, 0);
        puzzle.rightBottom = Make("RightBottom", board).transform;
        puzzle.rightBottom.position = new Vector3(1, -0.6f, 0);
        puzzle.frame = Make("Frame", board).transform;
        puzzle.actualPieceHeight = puzzle.actualPieceWidth = 1;
        puzzle.TL = Asset<Mesh>("TL");
        puzzle.T1 = Asset<Mesh>("T1");
        puzzle.T2 = Asset<Mesh>("T2");
        puzzle.TR = Asset<Mesh>("TR");
        puzzle.L1 = Asset<Mesh>("L1");
        puzzle.L2 = Asset<Mesh>("L2");
        puzzle.C1 = Asset<Mesh>("C1");
        puzzle.C2 = Asset<Mesh>("C2");
        puzzle.BL = Asset<Mesh>("BL");
        puzzle.B1 = Asset<Mesh>("B1");
        puzzle.B2 = Asset<Mesh>("B2");
        puzzle.BR = Asset<Mesh>("BR");
        puzzle.R1 = Asset<Mesh>("R1");
        puzzle.R2 = Asset<Mesh>("R2");

        GameObject boardImage = Make("Board Image");
        GameObject gui = Make("GUI");
        GamePlayGUI gameGui = gui.AddComponent<GamePlayGUI>();
        gameGui.boardImageRenderer = boardImage.AddComponent<MeshRenderer>();
        Button("Pause", gui, gameGui.OnPauseClicked);
        gameGui.edgeButtonText = Button("Edges", gui, gameGui.ShowEdgesButtonClicked).GetComponent<Text>();
        Button("Scatter", gui, gameGui.ScatterButtonClicked, 21);
        gameGui.showImageButtonText = Button("Image", gui, gameGui.ShowImageButtonClicked).GetComponent<Text>();
        Button("Rotate", gui, gameGui.RotateButtonClicked);
        gameGui.pauseScreen = Make("Pause Screen", gui);
        Button("Resume", gameGui.pauseScreen, gameGui.ResumeButtonClicked, 19);
        Button("Menu", gameGui.pauseScreen, gameGui.HomeButtonClicked, 20);
        gameGui.doneScreen = Make("Done Screen", gui);
        Label("Victory", gameGui.doneScreen, 27);
        gameGui.starText = Label("Star Count", gameGui.doneScreen);
        Button("Replay", gameGui.doneScreen, gameGui.ReplayButtonClicked, 25);
        Button("Next", gameGui.doneScreen, gameGui.NextPuzzleButtonClicked, 28);
        Button("Menu", gameGui.doneScreen, gameGui.HomeButtonClicked, 20);

        tiempo.TimeOut = Make("Time Out", timer, false);
        Label("Out of time", tiempo.TimeOut, 24);
        Button("Replay", tiempo.TimeOut, gameGui.ReplayButtonClicked, 25);
        Button("Menu", tiempo.TimeOut, gameGui.HomeButtonClicked, 20);

        GameObject prefabs = Make("Prefabs", null, false);
        GameObject piece = Make("Piece", prefabs);
        piece.AddComponent<MeshFilter>();
        piece.AddComponent<MeshRenderer>();
        piece.AddComponent<BoxCollider>();
        AudioSource sound = piece.AddComponent<AudioSource>();
        sound.clip = Asset<AudioClip>("Piece");
        MakeObjectDraggable draggable = piece.AddComponent<MakeObjectDraggable>();
        draggable.minX = -2;
        draggable.maxX = 2;
        PuzzlePiece puzzlePiece = piece.AddComponent<PuzzlePiece>();
        puzzlePiece.placedSound = sound;
        puzzlePiece.StarsAnimation = Make("Stars", prefabs);
        GameObject shadow = Make("Shadow", piece);
        shadow.AddComponent<MeshFilter>();
        shadow.AddComponent<MeshRenderer>();
        puzzle.puzzlePiecePrefab = piece;
        LanguageTrigger();
    }
}
