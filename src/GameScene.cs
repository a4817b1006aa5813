// The game's scene built in code (a Unity scene file is not rebuilt): every object, its components, their inspector fields and the wiring of its buttons.
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using SVGImporter;
using Google2u;
using CodeStage.AntiCheat.Examples;

/// <summary>
/// Resources/LevelConfigs.json as JsonUtility reads it into LevelManager.
/// </summary>
[Serializable]
public class LevelConfigList
{
    /// <summary>
    /// JsonUtility fills these by field name from the LevelConfigs text. A field renamed here is no
    /// longer filled from its JSON key.
    /// </summary>
    public LevelConfig[] tutorialLevels;
    public LevelConfig[] levels;
}

/// <summary>
/// Build makes the camera, then the managers and each canvas in a fixed order. Later builders read
/// handles that earlier ones stored in the static fields: mainLoop, releaseCheck, inGameAds,
/// facebookLogin and parseManager. Moving a builder ahead of the one that sets its handle leaves
/// that handle null where it is used.
/// </summary>
public static class GameScene
{
    // A canvas is scaled like Unity's screen canvas: one canvas unit is one pixel of the 720 pixel high screen
    // (the camera shows 10 world units), so (0, 0) is the screen's centre and (640, 360) its top right corner.
    const float CanvasScale = 10f / 720f;

    /// <summary>
    /// Alpha 0.95 is below the 0.99 that Program's Covers needs. A full-screen panel in this
    /// colour, such as EndScreen, therefore does not hide what lies behind it in show.
    /// </summary>
    static readonly Color panelColor = new Color(0.08f, 0.1f, 0.18f, 0.95f);
    /// <summary>
    /// Opaque, so every button's Image is fully drawn.
    /// </summary>
    static readonly Color buttonColor = new Color(0.2f, 0.45f, 0.8f, 1f);
    /// <summary>
    /// At 0.6 alpha, the ad background and the loading, success and alert screens dim the screen
    /// without counting as covering in show.
    /// </summary>
    static readonly Color dimColor = new Color(0f, 0f, 0f, 0.6f);

    /// <summary>
    /// Handles set by one builder and read by another. loginManager is assigned only at the end of
    /// BuildLogin, but the login buttons read it inside their listeners at click time, so it is set
    /// by then.
    /// </summary>
    static MainLoop mainLoop;
    static ParseManager parseManager;
    static ParseHighscore parseHighscore;
    static Temporary_ReleaseCheck releaseCheck;
    static InGameAds inGameAds;
    static LoginManager loginManager;
    static FacebookLogin facebookLogin;

    /// <summary>
    /// An orthographic size of 5 shows 10 world units of height, the height CanvasScale maps the
    /// 720 canvas units onto.
    /// </summary>
    public static void Build()
    {
        var camera = New("Camera", null, 0, 0).AddComponent<Camera>();
        camera.transform.position = new Vector3(0, 0, -10);
        camera.orthographicSize = 5;

        BuildManagers();
        BuildFrame();
        BuildInGameCanvas();
        BuildMainMenu();
        BuildAds();
        BuildLogin();
        BuildLoading();
    }

    static void BuildManagers()
    {
        New("QuantumMoves", null, 0, 0).AddComponent<QuantumMoves>();
        mainLoop = New("MainLoop", null, 0, 0).AddComponent<MainLoop>();

        var levelManager = New("LevelManager", null, 0, 0).AddComponent<LevelManager>();
        // Reads the LevelConfigs text asset from Resources and hands both level arrays to the
        // LevelManager.
        var configs = JsonUtility.FromJson<LevelConfigList>(Resources.Load<TextAsset>("LevelConfigs").text);
        levelManager.levels = configs.levels;
        levelManager.tutorialLevels = configs.tutorialLevels;

        parseManager = New("ParseManager", null, 0, 0).AddComponent<ParseManager>();
        parseManager.gameId = "qmGame01";

        parseHighscore = New("ParseHighscore", null, 0, 0).AddComponent<ParseHighscore>();
        // ParseHighscore keeps the icon's world scale when it parents it, so its size is in world units.
        parseHighscore.loadingIcon = EngineDriver.Prefab(Img("LoadingIcon", null, 0, 0, 0.5f, 0.5f, Color.white).gameObject);
        // A 660 by 30 row, white at 0.1 alpha, with rank, user and score columns centred at -280,
        // -20 and 260. currentUserColor is the highlight HighscoreEntry can put on that
        // background.
        var row = Img("HighscoreRow", null, 0, 0, 660, 30, new Color(1f, 1f, 1f, 0.1f));
        var entry = row.gameObject.AddComponent<HighscoreEntry>();
        entry.background = row;
        entry.currentUserColor = new Color(1f, 0.85f, 0.3f, 0.6f);
        entry.rankText = Txt("Rank", row.transform, -280, 0, 80, 30, "");
        entry.userText = Txt("User", row.transform, -20, 0, 400, 30, "");
        entry.scoreText = Txt("Score", row.transform, 260, 0, 140, 30, "");
        // Built unparented; the result of EngineDriver.Prefab, not the row itself, becomes
        // ParseHighscore's template.
        parseHighscore.highscoreEntry = EngineDriver.Prefab(row.gameObject);

        releaseCheck = New("ReleaseCheck", null, 0, 0).AddComponent<Temporary_ReleaseCheck>();
        inGameAds = New("InGameAds", null, 0, 0).AddComponent<InGameAds>();
        facebookLogin = New("FacebookLogin", null, 0, 0).AddComponent<FacebookLogin>();
        facebookLogin.active = true;
    }

    static void BuildFrame()
    {
        // QMFrame has no canvas, so the frame's numbers are world units. QFrame and QFramePassive
        // are both scaled to 12 by 6 and centred half a unit below the screen's centre, at the
        // same spot.
        var frame = New("Frame", null, 0, 0).AddComponent<QMFrame>();
        var f = frame.transform;
        frame.qFrame = New("QFrame", f, 0, -0.5f).AddComponent<QFrame>();
        frame.qFrame.transform.localScale = new Vector3(12, 6, 1);
        frame.qFramePassive = New("QFramePassive", f, 0, -0.5f).AddComponent<QFrame>();
        frame.qFramePassive.transform.localScale = new Vector3(12, 6, 1);
        frame.drawer = New("Drawer", f, 0, 0).AddComponent<Drawer>();
        // A one-unit target area at the frames' centre, translucent green.
        frame.targetArea = Img("TargetArea", f, 0, -0.5f, 1, 1, new Color(0.3f, 1f, 0.5f, 0.35f)).gameObject;

        // A 0.6-unit DragTarget template with an SVGImage as its graphic, made a prefab while
        // unparented. The DragTargetCreator under the QFrame receives this DragTarget component as
        // its template.
        var target = New("DragTarget", null, 0, 0, 0.6f, 0.6f);
        var svg = target.AddComponent<SVGImage>();
        svg.color = new Color(1f, 0.8f, 0.2f, 1f);
        var dragTarget = target.AddComponent<DragTarget>();
        dragTarget.graphic = svg;
        EngineDriver.Prefab(target);
        // Under the QFrame, so the targets slide in with a new level's frame (they are placed while it is off to the side).
        New("DragTargets", frame.qFrame.transform, 0, 0).AddComponent<DragTargetCreator>().dragTargetPrefab = dragTarget;

        // A press anywhere on the frame reaches QMDragger (the nearest handler above what is hit); only one on
        // DraggerCenter, which its own raycaster lists, starts a run.
        var area = Img("DraggerArea", f, 0, -0.5f, 12, 6, new Color(1f, 1f, 1f, 0f));
        // DraggerArea is fully transparent, so Describe prints no image for it and Covers never
        // treats it as covering.
        area.gameObject.AddComponent<InitializeGUIText>();
        var dragger = area.gameObject.AddComponent<QMDragger>();
        // The raycaster sits on the area itself, and QMDragger keeps a reference to it.
        dragger.graphicRaycaster = area.gameObject.AddComponent<GraphicRaycaster>();
        dragger.dragger = New("Dragger", area.transform, 0, 0).transform;
        // Both hints sit 1.3 units above the Dragger and move with it.
        dragger.dragHint = Txt("DragHint", dragger.dragger, 0, 1.3f, 3, 0.5f, "ID_DRAGHINT").gameObject;
        dragger.releaseHint = Txt("ReleaseHint", dragger.dragger, 0, 1.3f, 4, 0.5f, "ID_RELEASEHINT").gameObject;
        var arrow = Img("DragHintArrow", dragger.dragger, 0, 0, 0.8f, 0.4f, Color.white);
        arrow.gameObject.AddComponent<CanvasGroup>();
        dragger.dragHintAnim = (RectTransform)arrow.transform;
        // A 1.6-unit circle with an Animator, holding the one-unit DraggerCenter.
        var circle = Img("Circle", dragger.dragger, 0, 0, 1.6f, 1.6f, new Color(1f, 1f, 1f, 0.5f));
        dragger.circleDragger = circle.gameObject.AddComponent<Animator>();
        dragger.draggerCenter = Img("DraggerCenter", circle.transform, 0, 0, 1, 1, Color.white).gameObject;
        frame.dragger = dragger;
    }

    /// <summary>
    /// Canvas positions are canvas units on a 1280 by 720 canvas, with (0, 0) at its centre.
    /// </summary>
    static void BuildInGameCanvas()
    {
        var canvas = NewCanvas("InGameCanvas");
        var c = canvas.transform;
        mainLoop.inGameCanvas = canvas;

        // HUD along the top of the screen, above the frame.
        var gui = New("HUD", c, 0, 0).AddComponent<InGameGUI>();
        var hud = gui.transform;
        // The HUD texts sit at y 340, 20 units below the top edge.
        Txt("TimeLabel", hud, -570, 340, 100, 30, "ID_TIME");
        gui.timerText = Txt("TimerText", hud, -470, 340, 100, 30, "00:00");
        Txt("FidelityLabel", hud, -260, 340, 140, 30, "ID_FIDELITY");
        gui.fidelityBar = Img("FidelityBar", hud, 0, 340, 360, 16, new Color(0.3f, 0.8f, 1f, 1f));
        // StarContainer is as wide as the bar, 360. FidelityBarStarBehaviour places a star by its
        // parent's width, so a star parented here with target 0.75 lands (0.75 - 0.5) × 360 = 90
        // units right of the bar's centre.
        gui.starContainer = New("StarContainer", gui.fidelityBar.transform, 0, 0, 360, 16).transform;
        // The star template is built unparented and made a prefab.
        var star = Img("FidelityStar", null, 0, 0, 8, 24, new Color(1f, 0.85f, 0.2f, 1f));
        gui.starPrefab = star.gameObject.AddComponent<FidelityBarStarBehaviour>();
        EngineDriver.Prefab(star.gameObject);
        gui.percentageFidelity = Txt("FidelityPercent", hud, 260, 340, 120, 30, "0.00%");

        var helpAnchor = New("HelpAnchor", hud, 600, 100).transform;
        // HelpAnchor (600, 100) plus (-16, 130) puts the help button at (584, 230), near the top
        // right corner.
        gui.helpButton = (RectTransform)Btn("HelpButton", helpAnchor, -16, 130, 60, 60, "?", () => gui.ShowHelpBox(true)).transform;
        // The help box opens (at (0, 0)) in the free column left of the frame, so it never covers the dragger; hidden it
        // is scaled to nothing off the screen.
        var helpBoxAnchor = New("HelpBoxAnchor", hud, -530, -10).transform;
        // Anchor (-530, -10) plus (-500, 130) puts the hidden box at x -1030, past the left edge
        // at -640. Its zero scale also makes Program's Visible skip it and everything in it.
        var helpBox = Img("HelpBox", helpBoxAnchor, -500, 130, 200, 440, panelColor);
        helpBox.transform.localScale = Vector3.zero;
        gui.helpBox = (RectTransform)helpBox.transform;
        gui.helpBoxText = Txt("HelpText", helpBox.transform, 0, 20, 180, 320, "");
        var hand = Img("AnimationHand", helpBox.transform, 0, -180, 50, 50, Color.white);
        gui.animationHand = hand.gameObject;
        // The hand's Animator serves as the tutorial animation.
        gui.tutorialAnimation = hand.gameObject.AddComponent<Animator>();
        Btn("CloseHelpButton", helpBox.transform, 70, 195, 50, 40, "X", () => gui.ShowHelpBox(false));

        // The level info slides down from the top edge: shown at (0, -65), hidden at (0, 20).
        var infoAnchor = New("LevelInfoAnchor", hud, 0, 360).transform;
        // Anchor y 360 plus 20 puts the hidden strip's centre at canvas y 380. Shown, it sits at
        // 295.
        var info = Img("LevelInfo", infoAnchor, 0, 20, 420, 50, panelColor);
        gui.levelInfo = (RectTransform)info.transform;
        gui.levelNumber = Txt("LevelNumber", info.transform, -170, 0, 60, 40, "");
        gui.levelName = Txt("LevelName", info.transform, 40, 0, 320, 40, "");

        // Data console in the free column right of the frame.
        var console = New("DataConsole", c, 545, 0).AddComponent<DataConsole>();
        var k = console.transform;
        console.dataConsoleText = Txt("DataConsoleText", k, 0, 110, 180, 30, "ID_DATA_TRANSMITTED").gameObject;
        console.textfieldsParentContainer = new Text[] {
            Txt("DataLine1", k, 0, 60, 180, 40, ""), Txt("DataLine2", k, 0, 10, 180, 40, ""), Txt("DataLine3", k, 0, -40, 180, 40, "") };
        console.dataStatus = Txt("DataStatus", k, 0, -100, 180, 30, "Awaiting your data");

        // In-game menu: the bar (navMenu) sits at the bottom edge; down leaves only its top strip with the up/down
        // buttons on screen, middle shows the bar, up also drops the score screen (dropMenu, a child of the bar).
        var menuAnchor = New("InGameMenuAnchor", c, 0, -290).transform;
        // The bar's centre is at -290 - 110 = -400 and it is 140 high, so it spans -470 to -330.
        // Only its top 30 units are above the bottom edge at -360, and the up and down buttons at
        // +50 are centred at -350, inside that strip.
        var bar = Img("InGameMenu", menuAnchor, 0, -110, 900, 140, panelColor);
        var menu = bar.gameObject.AddComponent<IngameMenuController>();
        var m = bar.transform;
        menu.navMenu = (RectTransform)m;
        // placement starts at down to match the bar's start position, which is why the down button
        // starts not interactable.
        menu.placement = IngameMenuController.Placement.down;
        menu.topButton = Btn("UpButton", m, -50, 50, 80, 36, "^", () => menu.ButtonCall(true));
        menu.bottomButton = Btn("DownButton", m, 50, 50, 80, 36, "v", () => menu.ButtonCall(false));
        menu.bottomButton.interactable = false;
        menu.previousButton = Btn("PreviousButton", m, -360, -10, 140, 50, "<", menu.PreviousLevel);
        // PlayAgain takes PreviousButton's exact place and starts inactive.
        menu.retryButton = Btn("PlayAgainButton", m, -360, -10, 140, 50, "ID_TRYAGA", menu.PlayAgain);
        menu.retryButton.gameObject.SetActive(false);
        Btn("HomeButton", m, -200, -10, 140, 50, "Home", menu.Home);
        // The three stars start black.
        menu.star1 = Img("Star1", m, -60, -10, 40, 40, Color.black);
        menu.star2 = Img("Star2", m, 0, -10, 40, 40, Color.black);
        menu.star3 = Img("Star3", m, 60, -10, 40, 40, Color.black);
        Btn("LearnMoreButton", m, 200, -10, 160, 50, "ID_LEARN_MORE", menu.LearnMore);
        menu.nextButton = Btn("NextButton", m, 360, -10, 140, 50, ">", menu.NextLevel);
        menu.nextButton.gameObject.AddComponent<Animator>();

        // DropMenu at +800 from the bar puts it at canvas y 400, above the top edge. The score
        // screen, 330 further up, sits at 730.
        var drop = New("DropMenu", m, 0, 800);
        menu.dropMenu = (RectTransform)drop.transform;
        var scorePanel = Img("ScoreScreen", drop.transform, 20, 330, 800, 420, panelColor);
        var score = scorePanel.gameObject.AddComponent<QMScoreScreen>();
        var s = scorePanel.transform;
        Txt("ScoreTitle", s, 0, 180, 400, 40, "ID_SCORESCR");
        Txt("ScoreLabel", s, -200, 130, 160, 36, "ID_SCORE");
        score.scoreText = Txt("ScoreText", s, 0, 130, 240, 36, "0");
        Txt("HighscoreTitle", s, 0, 85, 300, 36, "ID_HIGHSCORE");
        score.highscoreList = New("HighscoreList", s, 0, -40, 700, 220).transform;
        Btn("ScoreLoginButton", s, 0, -180, 420, 40, "ID_LOGINGUEST", score.LoginHighscore);
        menu.qmScoreScreen = score;
        menu.funFactText = Txt("FunFactText", drop.transform, 20, 100, 800, 30, "");
        // The tutorial conclusion takes the score screen's exact place and starts inactive.
        var conclusion = Img("TutorialConclusion", drop.transform, 20, 330, 800, 420, panelColor);
        Txt("TutorialConclusionText", conclusion.transform, 0, 40, 700, 80, "ID_YOUDIDIT");
        conclusion.gameObject.SetActive(false);
        menu.tutorialConclusion = conclusion.gameObject;

        // Tutorial boxes, above the frame (the HUD is hidden during the tutorial).
        var tutorial = Img("TutorialInfo", c, 0, 250, 760, 170, panelColor);
        var t = tutorial.transform;
        menu.tutorialInfo = tutorial.gameObject;
        menu.tutorialInfoTitle = Txt("TutorialTitle", t, 0, 60, 700, 36, "");
        menu.tutorialInfoText = Txt("TutorialText", t, 0, 10, 700, 60, "");
        menu.toggleDismissHelp = Tgl("DismissHelpToggle", t, -200, -55, 300, 40, "Don't show again", null, null).gameObject;
        // Hint is made with no action, then given a listener that needs the button itself. The
        // listener reopens the tutorial info with ActivateTutInfo(0, false) and hides the button.
        var hint = Btn("HintButton", c, 560, 230, 120, 50, "Hint", null);
        hint.onClick.AddListener(() => { menu.ActivateTutInfo(0, false); hint.gameObject.SetActive(false); });
        hint.gameObject.SetActive(false);
        menu.showHintButton = hint.gameObject;
        // Got it swaps the info box for the hint button, so at most one of the two is shown after
        // either click.
        Btn("GotItButton", t, 250, -55, 180, 40, "ID_GOTIT", () => { menu.tutorialInfo.SetActive(false); menu.showHintButton.SetActive(true); });
        tutorial.gameObject.SetActive(false);

        // Login prompt: waits above the screen, slides to the centre over a dimmed background.
        var dim = Img("DimmedBackground", c, 0, 0, 1280, 720, new Color(0f, 0f, 0f, 0f));
        // Starts inactive and fully transparent; LoginPrompt receives it as its dimmed background.
        dim.gameObject.SetActive(false);
        // y 800 from the canvas centre lies beyond the top edge at 360.
        var promptPanel = Img("LoginPrompt", c, 0, 800, 700, 300, panelColor);
        var prompt = promptPanel.gameObject.AddComponent<LoginPrompt>();
        prompt.dimmedBackground = dim;
        Txt("LoginPromptTitle", promptPanel.transform, 0, 100, 640, 40, "ID_LOGIN_PROMPT");
        Txt("LoginPromptText", promptPanel.transform, 0, 30, 640, 80, "ID_LOGIN_PROMPT_TEXT");
        // The two prompt buttons call SlidePrompt(1) in opposite order around OpenLogin and
        // DismissLogin.
        Btn("PromptLoginButton", promptPanel.transform, -150, -100, 240, 50, "ID_LOGIN", () => { prompt.SlidePrompt(1); prompt.OpenLogin(); });
        Btn("NotNowButton", promptPanel.transform, 150, -100, 240, 50, "ID_DISMISS_LOGIN", () => { prompt.DismissLogin(); prompt.SlidePrompt(1); });

        var end = Img("EndScreen", c, 0, 0, 1280, 720, panelColor);
        menu.endScreen = end.gameObject;
        menu.endScreenInfo = Txt("EndScreenText", end.transform, 0, 60, 1000, 200, "ID_ENDTEXT");
        var endButton = Btn("EndScreenButton", end.transform, 0, -150, 320, 60, "ID_BACKGAME", () => menu.ActivateEndScreen = false);
        // The button itself carries an Image, not a Text, so GetComponentInChildren finds the
        // Label child Btn made.
        menu.endScreenButton = endButton.GetComponentInChildren<Text>();
        end.gameObject.SetActive(false);
    }

    static void BuildMainMenu()
    {
        // MainMenuBehaviour sits on the canvas itself. PanelBackground is opaque and full-screen,
        // so Program's show treats it as covering.
        var canvas = NewCanvas("MainMenu");
        var c = canvas.transform;
        var menu = canvas.AddComponent<MainMenuBehaviour>();
        menu.panelBackground = Img("PanelBackground", c, 0, 0, 1280, 720, new Color(0.05f, 0.07f, 0.14f, 1f));

        var main = New("Main", c, 0, 0);
        var m = main.transform;
        menu.main = main;
        Txt("Title", m, 0, 270, 600, 60, "Wave Lab");
        MenuBtn("PlayButton", m, 0, 130, 320, 60, "ID_PLAY", menu.Continue);
        MenuBtn("TutorialButton", m, 0, 60, 320, 60, "ID_TUTORIAL", menu.StartTutorial);
        MenuBtn("LevelsButton", m, 0, -10, 320, 60, "ID_TRACKS", () => { menu.SetPreviousB(main); menu.ActivateMenu(menu.tracks); });
        MenuBtn("ScienceButton", m, 0, -80, 320, 60, "ID_THE_SCIENCE", () => { menu.SetPreviousB(main); menu.ActivateMenu(menu.science); });
        // The Credits button's listener captures credits while it is still null. The variable is
        // assigned further down this method, and the listener reads it at click time, so a click
        // gets the panel.
        GameObject credits = null;
        MenuBtn("CreditsButton", m, 0, -150, 320, 60, "ID_CREDITS", () => { menu.SetPreviousB(main); menu.ActivateMenu(credits); });
        // Login and logout share one place, and logout starts hidden.
        var login = MenuBtn("MenuLoginButton", m, -450, -300, 260, 50, "ID_LOGIN", menu.OpenLogin);
        var logout = MenuBtn("LogoutButton", m, -450, -300, 260, 50, "ID_LOGOUT", () => LoginManager.instance.LogoutFromParse());
        logout.gameObject.SetActive(false);
        MenuBtn("ClearButton", m, -150, -300, 260, 50, "ID_CLEAR", menu.ClearProgress);
        MenuBtn("VisitOnlineButton", m, 150, -300, 260, 50, "Visit us online", menu.VisitOnline);
        var quit = MenuBtn("QuitButton", m, 450, -300, 260, 50, "Quit", menu.Quit);
        menu.menuButtons = new MainMenuBehaviour.MenuButtons { loginButton = login, logoutButton = logout, Quit = quit };
        MenuBtn("AdButton", m, 450, 130, 260, 60, "More games", () => InGameAds.Instance.ShowAd());
        Img("Atom", m, -450, 100, 140, 140, new Color(0.5f, 0.8f, 1f, 1f)).gameObject.AddComponent<ActRotatorExample>();
        // The panel starts inactive and goes to the release check, together with the button that
        // skips ahead.
        var water = Img("BringHomeWaterPanel", m, 450, -90, 320, 180, panelColor);
        Txt("BringHomeWaterText", water.transform, 0, 40, 300, 60, "ID_BHW");
        MenuBtn("BringHomeWaterButton", water.transform, 0, -50, 240, 50, "ID_CLICK_HERE", menu.SkipToBringHomeWater);
        water.gameObject.SetActive(false);
        releaseCheck.bringHomeWaterPanel = water.gameObject;

        var more = New("MoreMenu", c, 0, 0).AddComponent<MoreMenuController>();
        var panels = New("Panels", more.transform, 0, -40, 1000, 560).transform;
        menu.moreMenu = more;
        menu.panels = (RectTransform)panels;

        var tracks = Img("TracksPanel", panels, 0, 0, 1000, 560, panelColor).gameObject;
        var writer = tracks.AddComponent<TrackListWriter>();
        writer.container = New("TrackList", tracks.transform, 0, 0, 900, 520).transform;
        // The level entry template has no label and no action, so its first child Text is Name.
        // Program's Named therefore finds a level entry by the text of its Name.
        var entry = Btn("LevelEntry", null, 0, 0, 600, 44, null, null);
        Txt("Name", entry.transform, -100, 0, 380, 40, "");
        Txt("Stars", entry.transform, 220, 0, 140, 40, "");
        writer.entryPrefab = EngineDriver.Prefab(entry.gameObject);
        menu.trackList = writer;
        menu.tracks = tracks;

        var science = Img("SciencePanel", panels, 0, 0, 1000, 560, panelColor).gameObject;
        int line = 0;
        // Each text row whose name starts with ID_SCIENCE_ (11 characters) becomes "Science" plus
        // the rest of the name. Each sits 26 units below the previous one, starting from y 250, so
        // the third match is at 198.
        foreach (var id in G2UTextFields.Instance.rowNames) {
            if (id.StartsWith("ID_SCIENCE_")) Txt("Science" + id.Substring(11), science.transform, 0, 250 - 26 * line++, 940, 26, id);
        }
        menu.science = science;

        credits = Img("CreditsPanel", panels, 0, 0, 1000, 560, panelColor).gameObject;
        var names = G2UCredits.Instance.rowNames;
        for (int i = 0; i < names.Length; i++) {
            // Credits fill two columns of 13. Entries 0 to 12 go left at x -240, later ones right
            // at 240, and i % 13 restarts the rows, so entry 14 sits at (240, 202). Substring(3)
            // drops the row name's first three characters.
            var text = Txt("Credit" + names[i].Substring(3), credits.transform, i < 13 ? -240 : 240, 240 - 38 * (i % 13), 460, 36, names[i]);
            Localization.UpdateCreditsText(text, names[i]);
        }
        Txt("TeamThanks", credits.transform, 0, -260, 900, 30, "ID_TEAMTHANKS");

        var tracksTab = MenuBtn("LevelsTab", more.transform, -250, 310, 220, 50, "ID_TRACKS", () => more.ActivatePanel(tracks));
        var scienceTab = MenuBtn("ScienceTab", more.transform, 0, 310, 220, 50, "ID_THE_SCIENCE", () => more.ActivatePanel(science));
        var creditsTab = MenuBtn("CreditsTab", more.transform, 250, 310, 220, 50, "ID_CREDITS", () => more.ActivatePanel(credits));
        MenuBtn("BackButton", more.transform, -540, 310, 160, 50, "Back", menu.Back);
        // Pairs each tab button with its panel for MoreMenuController.
        more.panels = new MoreMenuController.MorePanel[] {
            new MoreMenuController.MorePanel { button = tracksTab, panel = tracks },
            new MoreMenuController.MorePanel { button = scienceTab, panel = science },
            new MoreMenuController.MorePanel { button = creditsTab, panel = credits } };
        // All three panels and the more menu start inactive.
        tracks.SetActive(false);
        science.SetActive(false);
        credits.SetActive(false);
        more.gameObject.SetActive(false);

        var exit = Btn("ExitButton", c, 600, 330, 60, 40, "X", null);
        // QuitButton is added after Btn has made the button, so its Quit is wired up separately.
        var quitButton = exit.gameObject.AddComponent<QuitButton>();
        exit.onClick.AddListener(quitButton.Quit);
    }

    static void BuildAds()
    {
        var panel = NewCanvas("AdPanel");
        // The ad canvas starts inactive, and InGameAds keeps its Canvas.
        inGameAds.adsCanvas = panel.GetComponent<Canvas>();
        Img("AdBackground", panel.transform, 0, 0, 1280, 720, dimColor);
        var box = Img("AdBox", panel.transform, 0, 0, 700, 420, panelColor).transform;
        inGameAds.title = Txt("AdTitle", box, 0, 160, 600, 40, "");
        inGameAds.promoImage = Img("AdImage", box, 0, 50, 300, 140, Color.white);
        inGameAds.descriptiveText = Txt("AdDescription", box, 0, -60, 620, 60, "");
        Btn("AdOpenButton", box, -150, -160, 220, 50, "Open", inGameAds.OpenLink);
        Btn("AdDismissButton", box, 150, -160, 220, 50, "Dismiss", inGameAds.Dismiss);
        panel.SetActive(false);

        // Both ads share one blank Sprite.
        var blank = new Sprite();
        inGameAds.ads = new InGameAds.GameAd[] {
            new InGameAds.GameAd { title = "Atom Painter", description = "Paint with light and trapped atoms.", image = blank,
                androidLink = "https://play.example.com/atom-painter", iOSLink = "https://apps.example.com/atom-painter",
                standAloneLink = "https://games.example.com/atom-painter" },
            new InGameAds.GameAd { title = "Spin Lab", description = "Flip spins to build a quantum memory.", image = blank,
                androidLink = "https://play.example.com/spin-lab", iOSLink = "https://apps.example.com/spin-lab",
                standAloneLink = "https://games.example.com/spin-lab" } };
    }

    static void BuildLogin()
    {
        var canvas = NewCanvas("LoginCanvas");
        var c = canvas.transform;
        // Collects the login canvas's parts as they are made. It is handed to LoginManager at the
        // end of the method.
        var ui = new LoginManager.GUIElements();

        var inGamePanel = New("InGamePanel", c, 0, 0);
        ui.ingamePanel = inGamePanel;
        ui.loggedInName = Txt("LoggedInName", inGamePanel.transform, 560, 340, 160, 30, "");
        // NameTruncater is given the logged-in name text and a length of 12.
        var truncater = ui.loggedInName.gameObject.AddComponent<NameTruncater>();
        truncater.namefield = ui.loggedInName;
        truncater.textLength = 12;
        inGamePanel.SetActive(false);

        // GatePanel is opaque and full-screen, so show treats it as covering.
        var gate = Img("GatePanel", c, 0, 0, 1280, 720, new Color(0.1f, 0.12f, 0.2f, 1f));
        var g = gate.transform;
        ui.gatePanel = gate.gameObject;
        Txt("GateTitle", g, 0, 300, 600, 50, "Wave Lab");

        var loginScreen = Img("LoginScreen", g, 0, -20, 600, 520, panelColor).gameObject;
        var l = loginScreen.transform;
        ui.customLogin = (RectTransform)l;
        Txt("LoginTitle", l, 0, 220, 400, 40, "ID_LOGIN");
        ui.username = Field("EmailField", l, 0, 160);
        ui.password = Field("PasswordField", l, 0, 100);
        var loginButton = Btn("LoginButton", l, 0, 40, 260, 50, "ID_LOGIN", () => loginManager.LoginToParse());
        facebookLogin.orText = Txt("OrText", l, 0, -10, 100, 30, "or");
        facebookLogin.fbButton = Btn("FacebookButton", l, 0, -60, 320, 50, "Log in with Facebook", facebookLogin.Login);
        Btn("GuestButton", l, 0, -120, 320, 50, "Play as guest", () => loginManager.LoginAsGuest());
        // Return on the login form presses LoginButton.
        loginScreen.AddComponent<OnSubmitSAHBehaviour>().target = loginButton;

        var signUp = Img("SignUpScreen", g, 0, -20, 600, 560, panelColor).gameObject;
        var u = signUp.transform;
        Txt("SignUpTitle", u, 0, 240, 400, 40, "Sign up");
        ui.newUsername = Field("NewEmailField", u, 0, 185);
        ui.newPassword = Field("NewPasswordField", u, 0, 130);
        ui.newDisplayName = Field("DisplayNameField", u, 0, 75);
        ui.newYearOfBirth = Field("BirthYearField", u, 0, 20);
        var genders = New("GenderGroup", u, 0, -40, 500, 44);
        // The three gender toggles share one ToggleGroup, and each passes its state to its own
        // LoginManager setter.
        ui.newSex = genders.AddComponent<ToggleGroup>();
        Tgl("FemaleToggle", genders.transform, -160, 0, 150, 40, "Female", ui.newSex, on => loginManager.SetGenderFemale(on));
        Tgl("MaleToggle", genders.transform, 0, 0, 150, 40, "Male", ui.newSex, on => loginManager.SetGenderMale(on));
        Tgl("OtherToggle", genders.transform, 160, 0, 150, 40, "Other", ui.newSex, on => loginManager.SetGenderOther(on));
        var signUpButton = Btn("SignUpButton", u, 0, -110, 260, 50, "Sign up", () => loginManager.CreateParseUser());
        signUp.AddComponent<OnSubmitSAHBehaviour>().target = signUpButton;

        var forgot = Img("ForgotPasswordScreen", g, 0, -20, 600, 360, panelColor).gameObject;
        var r = forgot.transform;
        Txt("ForgotPasswordTitle", r, 0, 130, 400, 40, "Reset password");
        ui.forgotPasswordMail = Field("ResetEmailField", r, 0, 70);
        var resetButton = Btn("ResetPasswordButton", r, 0, 10, 300, 50, "Reset password", () => loginManager.ResetPassword());
        forgot.AddComponent<OnSubmitSAHBehaviour>().target = resetButton;

        // The three forms LoginManager switches between. Only the login screen starts active.
        var screens = new GameObject[] { loginScreen, signUp, forgot };
        Btn("NewAccountButton", l, -140, -190, 260, 44, "Create an account", () => loginManager.OpenScreen(signUp));
        Btn("ForgotPasswordButton", l, 140, -190, 260, 44, "Forgot password?", () => loginManager.OpenScreen(forgot));
        Btn("SignUpBackButton", u, 0, -170, 260, 44, "Back", () => loginManager.OpenScreen(loginScreen));
        Btn("ResetBackButton", r, 0, -60, 260, 44, "Back", () => loginManager.OpenScreen(loginScreen));
        signUp.SetActive(false);
        forgot.SetActive(false);

        var loading = Img("LoadingScreen", c, 0, 0, 1280, 720, dimColor);
        Txt("LoadingText", loading.transform, 0, 0, 400, 50, "Loading...");
        ui.loadingScreen = loading.gameObject;
        loading.gameObject.SetActive(false);

        var success = Img("SuccessScreen", c, 0, 0, 1280, 720, dimColor);
        ui.successText = Txt("SuccessText", success.transform, 0, 0, 800, 100, "");
        ui.successScreen = success.gameObject;
        success.gameObject.SetActive(false);

        // Made after the forms, so their Return checks run first and see the alert still open.
        var alert = Img("AlertScreen", c, 0, 0, 1280, 720, dimColor);
        var box = Img("AlertBox", alert.transform, 0, 0, 700, 260, panelColor).transform;
        ui.alertText = Txt("AlertText", box, 0, 40, 640, 120, "");
        var ok = Btn("AlertOkButton", box, 0, -80, 200, 50, "OK", () => loginManager.CloseAlert());
        alert.gameObject.AddComponent<OnSubmitSAHBehaviour>().target = ok;
        ui.alertScreen = alert.gameObject;
        alert.gameObject.SetActive(false);

        // Added last, so its Update (which shows the loading and then the success screen) runs after the forms'
        // Return presses: a server answer comes on the next frame.
        loginManager = canvas.AddComponent<LoginManager>();
        // The manager receives ui only after every part has been filled in.
        loginManager.guiElements = ui;
        loginManager.screens = screens;
        loginManager.loginCanvas = canvas;
        loginManager.useDefaultScreens = true;
    }

    static void BuildLoading()
    {
        var canvas = NewCanvas("LoadingCanvas");
        // The retired-version panel starts inactive, and ParseManager keeps it.
        var sunset = Img("SunsetPanel", canvas.transform, 0, 0, 1280, 720, new Color(0.08f, 0.1f, 0.18f, 1f));
        Txt("SunsetText", sunset.transform, 0, 60, 900, 120, "This version of the game has been retired. Please get the new one.");
        Btn("UpdateButton", sunset.transform, 0, -80, 300, 60, "Update", () => ParseManager.instance.UpdateGame());
        sunset.gameObject.SetActive(false);
        parseManager.sunsetPanel = sunset.gameObject;

        var panel = Img("LoadingPanel", canvas.transform, 0, 0, 1280, 720, Color.black);
        Txt("LoadingPanelText", panel.transform, 0, 0, 400, 60, "Wave Lab");
        // At alpha 1 with blocksRaycasts on, the black loading panel stops presses reaching
        // anything below. Program's Covers counts it as covering until its alpha drops below 0.99.
        var group = panel.gameObject.AddComponent<CanvasGroup>();
        group.alpha = 1;
        group.blocksRaycasts = true;
        parseManager.loadingPanel = group;
    }

    // ----- small makers -----

    static GameObject New(string name, Transform parent, float x, float y, float width = 0, float height = 0)
    {
        var go = new GameObject(name);
        // With worldPositionStays false, x, y, width and height are taken in the parent's local
        // units. For a parentless object they are world units.
        if (parent != null) go.transform.SetParent(parent, false);
        var rect = (RectTransform)go.transform;
        rect.anchoredPosition = new Vector2(x, y);
        rect.sizeDelta = new Vector2(width, height);
        return go;
    }

    /// <summary>
    /// 1280 by 720 scaled by 10/720 comes to about 17.8 by 10 world units, the camera's full
    /// height. Each canvas gets its own GraphicRaycaster and InitializeGUIText.
    /// </summary>
    static GameObject NewCanvas(string name)
    {
        var go = New(name, null, 0, 0, 1280, 720);
        go.transform.localScale = new Vector3(CanvasScale, CanvasScale, 1);
        go.AddComponent<Canvas>();
        go.AddComponent<GraphicRaycaster>();
        go.AddComponent<InitializeGUIText>();
        return go;
    }

    static Image Img(string name, Transform parent, float x, float y, float width, float height, Color color)
    {
        var image = New(name, parent, x, y, width, height).AddComponent<Image>();
        image.color = color;
        return image;
    }

    static Text Txt(string name, Transform parent, float x, float y, float width, float height, string text)
    {
        var t = New(name, parent, x, y, width, height).AddComponent<Text>();
        t.text = text;
        return t;
    }

    /// <summary>
    /// A button is an Image in buttonColor with a Button on it. A label adds a same-sized child
    /// Text named Label, which Program's LabelText reads. A null label or action skips the child or
    /// the listener.
    /// </summary>
    static Button Btn(string name, Transform parent, float x, float y, float width, float height, string label, UnityAction action)
    {
        var button = Img(name, parent, x, y, width, height, buttonColor).gameObject.AddComponent<Button>();
        if (label != null) Txt("Label", button.transform, 0, 0, width, height, label);
        if (action != null) button.onClick.AddListener(action);
        return button;
    }

    // A main-menu button: it also reports its name to the analytics.
    static Button MenuBtn(string name, Transform parent, float x, float y, float width, float height, string label, UnityAction action)
    {
        // The analytics listener is added before the action, so each click is reported before the
        // action runs.
        var button = Btn(name, parent, x, y, width, height, label, () => QMAnalytics.ButtonClicked(name));
        button.onClick.AddListener(action);
        return button;
    }

    /// <summary>
    /// A white 400 by 44 Image with an InputField and no child text. Program reads its content
    /// through the field.
    /// </summary>
    static InputField Field(string name, Transform parent, float x, float y)
    {
        return Img(name, parent, x, y, 400, 44, Color.white).gameObject.AddComponent<InputField>();
    }

    static Toggle Tgl(string name, Transform parent, float x, float y, float width, float height, string label, ToggleGroup group, UnityAction<bool> action)
    {
        var toggle = Img(name, parent, x, y, width, height, buttonColor).gameObject.AddComponent<Toggle>();
        Txt("Label", toggle.transform, 0, 0, width, height, label);
        // isOn is set before the group and the listener are attached, so setting it calls no
        // action.
        toggle.isOn = false;
        if (group != null) toggle.group = group;
        if (action != null) toggle.onValueChanged.AddListener(action);
        return toggle;
    }
}
