/*
 * Plays the game end to end from the fresh launch made by the GameTest constructor. Some tests
 * relaunch with edited seed data or another dpi. They drive it with clicks, drags and keys, then
 * check the scene, the records on the Parse server, the analytics log and PlayerPrefs. Animated UI
 * is judged by anchored positions and scales after a Wait, so the waits must outlast each slide.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CodeStage.AntiCheat.Examples;
using Google2u;
using Parse;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.UI;
using Xunit;

public class InGameAndServiceTests : GameTest
{
    /// <summary>
    /// The cast throws for an object with a plain Transform; the stub's anchoredPosition is the
    /// local x, y.
    /// </summary>
    static Vector2 Pos(string name) { return ((RectTransform)Obj(name).transform).anchoredPosition; }

    static float Scale(string name) { return Obj(name).transform.localScale.x; }

    /// <summary>The in-game menu's placement as seen: down leaves only the bar's top strip on screen, up also drops the score screen.</summary>
    static string Menu()
    {
        // The bar is tested first, so a bar below -50 is "down" whatever DropMenu shows.
        if (Pos("InGameMenu").y < -50) return "down";
        return Pos("DropMenu").y < 100 ? "up" : "middle";
    }

    /// <summary>A run released where it started (a miss), then the frame's reset.</summary>
    static void Tap()
    {
        // DragTo still runs at least one frame and ends where it began; the 1.4 s wait covers the
        // reset, and tests count each tap as a failed run.
        Run(EngineDriver.ScreenPointOf(Obj("DraggerCenter")), 0.05f);
        Wait(1.4f);
    }

    /// <summary>A run through the screen points in turn, each reached in the given seconds.</summary>
    static void Carry(float seconds, params Vector2[] points)
    {
        // The pointer stays down across every point, so the run lasts seconds × points.Length and
        // ends in one release.
        Press(EngineDriver.ScreenPointOf(Obj("DraggerCenter")));
        foreach (var to in points) DragTo(to, seconds);
        Release();
    }

    static HighscoreEntry[] Rows() { return Obj("HighscoreList").GetComponentsInChildren<HighscoreEntry>(); }

    /// <summary>
    /// Throws unless the key holds a ParseObject; the id checks links between stored records.
    /// </summary>
    static string Pointer(ParseObject o, string key) { return ((ParseObject)o[key]).ObjectId; }

    /// <summary>
    /// Reads only the "en" column, so the language must be English.
    /// </summary>
    static bool InTable(IEnumerable<IGoogle2uRow> rows, string text) { return rows.Any(r => r.GetStringData("en") == text); }

    /// <summary>
    /// Before a success, NextButton refuses the click. Up raises the menu one step, Down lowers it
    /// one, and TimerText drops it fully. After a success, Next moves QFrame from beyond x = 5 to 0
    /// within 0.5 s. Holding the dragger for 0.6 s lowers the menu and moves LevelInfo from -65 to
    /// 20.
    /// </summary>
    [Fact]
    public void InGameMenuMovesAndNavigates()
    {
        Play();
        Assert.False(EngineDriver.Click(Obj("NextButton")));
        Click("UpButton");
        Wait(0.5f);
        Assert.Equal("middle", Menu());
        Click("UpButton");
        Wait(0.5f);
        Assert.Equal("up", Menu());
        Assert.NotEqual("", Text("FunFactText"));
        Click("DownButton");
        Wait(0.5f);
        Assert.Equal("middle", Menu());
        Click("TimerText");
        Wait(0.5f);
        Assert.Equal("down", Menu());

        CarryToTarget();
        Assert.Equal("up", Menu());
        Click("PlayAgainButton");
        Wait(0.6f);
        Assert.Equal("middle", Menu());
        Assert.True(Shown("PreviousButton"));
        Assert.Equal(-65, Pos("LevelInfo").y, 1);
        Click("NextButton");
        Assert.True(Obj("QFrame").transform.position.x > 5);
        Wait(0.5f);
        Assert.Equal(0, Obj("QFrame").transform.position.x, 2);
        Assert.Equal("Bring Home Water", Text("LevelName"));

        EngineDriver.PointerDown(EngineDriver.ScreenPointOf(Obj("DraggerCenter")));
        Wait(0.6f);
        Assert.Equal("down", Menu());
        Assert.Equal(20, Pos("LevelInfo").y, 1);
        EngineDriver.PointerUp();
        Wait(1.5f);
        Click("PreviousButton");
        Wait(0.5f);
        Assert.Equal("Move This", Text("LevelName"));
        Click("LearnMoreButton");
        Assert.True(Shown("SciencePanel"));
        Click("BackButton");
        Click("HomeButton");
        Assert.True(Shown("TracksPanel"));
        Assert.False(Shown("Frame"));
    }

    /// <summary>
    /// A guest's score is the single highlighted row; logging in from the score screen stores it
    /// once on the server under that user and level name.
    /// </summary>
    [Fact]
    public void ScoreIsRankedAndSavedUnderThePlayerAfterLogin()
    {
        Play();
        CarryToTarget();
        int score = int.Parse(Text("ScoreText"));
        Assert.True(score > 0);
        var own = Assert.Single(Rows());
        Assert.Equal("Guest", own.userText.text);
        Assert.Equal(score.ToString(), own.scoreText.text);
        Assert.Equal(own.currentUserColor, own.background.color);

        Click("ScoreLoginButton");
        Login();
        var saved = Assert.Single(ParseServer.Objects("Highscore"));
        Assert.Equal("qmUser01", Pointer(saved, "user"));
        Assert.Equal("Move This", saved["context"]);
        Assert.Equal(score, Convert.ToInt32(saved["score"]));
        own = Assert.Single(Rows(), r => r.userText.text == "Ada Player");
        Assert.Equal(own.currentUserColor, own.background.color);
    }

    /// <summary>
    /// With the seed's qmGame01 id renamed, the score screen lists a single "Connection error" row.
    /// </summary>
    [Fact]
    public void NoGameRecordListsConnectionError()
    {
        Launch(SeedWith("\"objectId\": \"qmGame01\"", "\"objectId\": \"other\""));
        Play();
        Click("UpButton");
        Click("UpButton");
        Wait(0.5f);
        Assert.Equal("Connection error", Assert.Single(Rows()).userText.text);
    }

    /// <summary>
    /// A miss and then a success still leave one record each in Session, Devices, Runs and Hits,
    /// linked game → session → run → hit. The hit is awaited with RunUntil.
    /// </summary>
    [Fact]
    public void SessionRunAndHitsReachTheBackend()
    {
        Play();
        Tap();
        CarryToTarget();
        Assert.True(EngineDriver.RunUntil(() => ParseServer.Objects("Hits").Count > 0));
        var session = Assert.Single(ParseServer.Objects("Session"));
        var device = Assert.Single(ParseServer.Objects("Devices"));
        var run = Assert.Single(ParseServer.Objects("Runs"));
        var hit = Assert.Single(ParseServer.Objects("Hits"));
        Assert.Equal("qmGame01", Pointer(session, "game"));
        Assert.Equal("Guest", Pointer(session, "user"));
        Assert.Equal(device.ObjectId, Pointer(session, "device"));
        Assert.Equal(session.ObjectId, Pointer(run, "session"));
        Assert.Equal(run.ObjectId, Pointer(hit, "runId"));
        Assert.Equal("moveThis", Pointer(hit, "levelId"));
        var path = (List<Dictionary<string, double>>)hit["path"];
        Assert.True(path.Count >= 10);
        var level = new LevelCreator(Resources.Load<TextAsset>("Levels/moveThis").text).GetLevel();
        // Each path point holds stepsPerFrame × dt of physics time; for example, 40 points at 10
        // steps of 0.001 s sum to 0.4 s.
        Assert.Equal(path.Count * level.stepsPerFrame * level.dt, path.Sum(p => p["physicsDeltaTime"]), 9);

        // Re-entering as guest keeps the session, while logging in adds a second session on the
        // same device record.
        EngineDriver.PressKeys(KeyCode.Escape);
        Click("MenuLoginButton");
        Guest();
        Assert.Equal(session.ObjectId, ParseManager.currentSession.ObjectId);
        Click("MenuLoginButton");
        Login();
        var sessions = ParseServer.Objects("Session");
        Assert.Equal(2, sessions.Count);
        Assert.Equal("qmUser01", Pointer(sessions[1], "user"));
        Assert.Equal(device.ObjectId, Pointer(sessions[1], "device"));
        Assert.Single(ParseServer.Objects("Devices"));
    }

    /// <summary>
    /// The first miss opens the help box for a logged-in newcomer. A close click while the dragger
    /// is held leaves it open; after the release it closes.
    /// </summary>
    [Fact]
    public void HelpBoxOpensForNewcomersAndAfterNineFails()
    {
        Login();
        Click("PlayButton");
        Wait(1);
        Assert.Equal(0, Scale("HelpBox"));
        Tap();
        Assert.Equal(1, Scale("HelpBox"), 2);
        EngineDriver.PointerDown(EngineDriver.ScreenPointOf(Obj("DraggerCenter")));
        EngineDriver.Frame();
        Click("CloseHelpButton");
        Wait(0.5f);
        Assert.Equal(1, Scale("HelpBox"), 2);
        EngineDriver.PointerUp();
        Wait(1.5f);
        Click("CloseHelpButton");
        Wait(0.5f);
        Assert.Equal(0, Scale("HelpBox"), 2);
        // Starts at 3 because the held press and release was the second fail. Six misses keep the
        // box shut, and the ninth opens it and resets FAILS to 0.
        for (int fails = 3; fails < 9; fails++)
        {
            Tap();
            Assert.Equal(0, Scale("HelpBox"), 2);
        }
        Tap();
        Assert.Equal(1, Scale("HelpBox"), 2);
        Assert.Equal(0, PlayerPrefs.GetInt("FAILS"));
    }

    /// <summary>
    /// A guest's fifth miss brings the prompt to y = 0. After Not Now, four misses leave it above
    /// its hidden y and the fifth shows it again. After logging in from it, the dragger still
    /// starts the frame.
    /// </summary>
    [Fact]
    public void LoginPromptAfterFiveRunsAsGuest()
    {
        Play();
        float hidden = Pos("LoginPrompt").y;
        for (int i = 0; i < 4; i++) Tap();
        Assert.Equal(hidden, Pos("LoginPrompt").y);
        Tap();
        Assert.Equal(0, Pos("LoginPrompt").y, 1);
        Click("NotNowButton");
        Wait(1);
        for (int i = 0; i < 4; i++) Tap();
        Assert.True(Pos("LoginPrompt").y > hidden);
        Tap();
        Assert.Equal(0, Pos("LoginPrompt").y, 1);
        Click("PromptLoginButton");
        Assert.True(Shown("LoginScreen"));
        Login();
        Wait(1);
        Assert.True(Pos("LoginPrompt").y > hidden);
        Assert.False(Shown("DimmedBackground"));
        Press(EngineDriver.ScreenPointOf(Obj("DraggerCenter")));
        Assert.True(QuantumMoves.Frame.qFrame.running());
    }

    /// <summary>
    /// Opening an ad stores AD_&lt;title&gt; = 1, opens its link and moves on to another ad.
    /// Dismissing records nothing, so the same ad is offered again. Once it is opened too, AdButton
    /// shows no panel.
    /// </summary>
    [Fact]
    public void AdsShowOpenDismissAndRunOut()
    {
        Guest();
        var ads = Obj("InGameAds").GetComponent<InGameAds>().ads;
        Click("AdButton");
        string first = Text("AdTitle");
        Click("AdOpenButton");
        Assert.False(Shown("AdPanel"));
        Assert.Equal(1, PlayerPrefs.GetInt("AD_" + first));
        Assert.Equal(ads.Single(a => a.title == first).standAloneLink, Assert.Single(EngineDriver.OpenedUrls));
        Click("AdButton");
        string second = Text("AdTitle");
        Assert.NotEqual(first, second);
        Click("AdDismissButton");
        Assert.False(Shown("AdPanel"));
        Assert.Single(EngineDriver.OpenedUrls);
        Click("AdButton");
        Assert.Equal(second, Text("AdTitle"));
        Click("AdOpenButton");
        Click("AdButton");
        Assert.False(Shown("AdPanel"));
    }

    /// <summary>
    /// The panel stays hidden before sign-in; afterwards its button leads a guest to Bring Home
    /// Water.
    /// </summary>
    [Fact]
    public void ReleaseCheckShowsBringHomeWater()
    {
        Assert.False(Shown("BringHomeWaterPanel"));
        Guest();
        Click("BringHomeWaterButton");
        Wait(0.5f);
        Assert.Equal("Bring Home Water", Text("LevelName"));
    }

    [Fact]
    public void ReleaseCheckFalseKeepsPanelHidden()
    {
        Launch(SeedWith("\"checkrelease\": true", "\"checkrelease\": false"));
        Guest();
        Wait(0.5f);
        Assert.False(Shown("BringHomeWaterPanel"));
    }

    /// <summary>
    /// The end screen appears only after Mind the Pit, and not again when the level is finished a
    /// second time.
    /// </summary>
    [Fact]
    public void EndScreenShownOnceAfterTheLastLevel()
    {
        Play();
        CarryToTarget();
        Click("NextButton");
        Wait(0.5f);
        // Bring Home Water: the atom waits in the static well 6 units (432 pixels) left of the target; fetch it from above.
        Vector2 target = EngineDriver.ScreenPointOf(Obj("TargetArea"));
        Vector2 well = target - new Vector2(432, 0);
        // The carry has three 2 s legs: across to above the well, down onto it, then to the
        // target. A target at x = 900 puts the well at x = 468.
        Carry(2, new Vector2(well.x, EngineDriver.ScreenPointOf(Obj("DraggerCenter")).y), well, target);
        Wait(1.5f);
        Assert.False(Shown("EndScreen"));
        Click("NextButton");
        Wait(0.5f);
        Assert.Equal("Mind the Pit", Text("LevelName"));
        CarryToTarget();
        Assert.True(Shown("EndScreen"));
        Click("EndScreenButton");
        Assert.False(Shown("EndScreen"));
        Click("PlayAgainButton");
        Wait(0.5f);
        CarryToTarget();
        Assert.Equal("up", Menu());
        Assert.False(Shown("EndScreen"));
    }

    /// <summary>
    /// No Text shows a raw row id, and each screen's text matches its table.
    /// </summary>
    [Fact]
    public void TextsComeFromTheirTables()
    {
        var ids = G2UTextFields.Instance.rowNames;
        foreach (var go in EngineDriver.SceneObjects())
        {
            var text = go.GetComponent<Text>();
            if (text != null) Assert.DoesNotContain(text.text, ids);
        }
        Assert.Equal(G2UTextFields.Instance.GetRow("ID_PLAY").GetStringData("en"), Text("PlayButton"));
        Guest();
        Click("CreditsButton");
        var credits = Obj("CreditsPanel").GetComponentsInChildren<Text>().Select(t => t.text).ToList();
        foreach (var row in G2UCredits.Instance.Rows) Assert.Contains(row.GetStringData("en"), credits);
        Click("BackButton");
        Click("PlayButton");
        Click("HelpButton");
        Assert.True(InTable(G2ULevelHelp.Instance.Rows, Text("HelpText")));
        Click("UpButton");
        Click("UpButton");
        Assert.True(InTable(G2UFunFacts.Instance.Rows, Text("FunFactText")));
        EngineDriver.PressKeys(KeyCode.Escape);
        Click("TutorialButton");
        Assert.True(InTable(G2UTutorial.Instance.Rows, Text("TutorialText")));
        // Localization.language is static and Launch leaves it alone, so finally restores "en" for
        // the later tests, which run one at a time.
        try
        {
            Localization.language = "fr";
            Assert.NotEqual("", Localization.GetText("ID_SCIENCE_4_4"));
            Localization.language = "ch";
            Assert.NotEqual(Localization.GetLevelHelpString("ID_BringHomeDouble"), Localization.GetLevelHelpString("ID_GeneralFeedback"));
        }
        finally
        {
            Localization.language = "en";
        }
    }

    /// <summary>
    /// A single miss logs exactly one FrameDelivery event.
    /// </summary>
    [Fact]
    public void AnalyticsOfUserDeliveryAndButtons()
    {
        Login();
        Assert.Contains("SetUserBirthYear 1990", Analytics.Events);
        Assert.Contains("SetUserGender Female", Analytics.Events);
        Click("PlayButton");
        Wait(1);
        Assert.Contains("CustomEvent ButtonClicked buttonName=PlayButton", Analytics.Events);
        Tap();
        var delivery = Assert.Single(Analytics.Events, e => e.StartsWith("CustomEvent FrameDelivery "));
        Assert.Contains("levelName=Move This", delivery);
    }

    /// <summary>
    /// Each change of the circle's IdleAnimation parameter is timed as Time.time minus one frame
    /// step. Every change must lie within 0.01 of 10 + 5k s, with k ≥ 0: a change at 15.0 gives k =
    /// 1, while one at 12.5 fails. At 440 dpi the dragger grows above scale 1.
    /// </summary>
    [Fact]
    public void DraggerIdlesAndGrowsOnSmallScreens()
    {
        Play();
        Assert.Equal(1, Obj("Dragger").transform.localScale.x);
        var circle = Obj("Circle").GetComponent<Animator>();
        var switches = new List<float>();
        float last = 0;
        while (Time.time < 26)
        {
            EngineDriver.Frame();
            if (circle.GetFloat("IdleAnimation") == last) continue;
            last = circle.GetFloat("IdleAnimation");
            switches.Add(Time.time - EngineDriver.FrameTime);
        }
        Assert.NotEmpty(switches);
        Assert.Contains("IdleSwitch", circle.triggers);
        foreach (float t in switches)
        {
            float k = (t - 10) / 5;
            Assert.True(k > -0.01f && Math.Abs(k - Math.Round(k)) < 0.01, "switch at " + t);
        }

        Launch(dpi: 440);
        Play();
        Assert.True(Obj("Dragger").transform.localScale.x > 1);
    }

    [Fact]
    public void HoldingLimShowsGameVersion()
    {
        Launch(SeedWith("\"version\": \"1.0.0\"", "\"version\": \"1.2.3\""));
        Assert.Null(EngineDriver.LastLabel);
        EngineDriver.HoldKeys(KeyCode.L, KeyCode.I, KeyCode.M);
        EngineDriver.Frame();
        Assert.Equal("Wave Lab v. 1.2.3", EngineDriver.LastLabel);
    }

    /// <summary>
    /// The stub keeps euler angles unwrapped, so y must grow by exactly 2 × speed, to one decimal
    /// place.
    /// </summary>
    [Fact]
    public void AtomTurnsSpeedDegreesASecondAroundY()
    {
        var atom = Obj("Atom");
        float speed = atom.GetComponent<ActRotatorExample>().speed;
        Vector3 before = atom.transform.rotation.eulerAngles;
        Wait(2);
        Vector3 after = atom.transform.rotation.eulerAngles;
        Assert.Equal(before.y + 2 * speed, after.y, 1);
        Assert.Equal(before.x, after.x);
        Assert.Equal(before.z, after.z);
    }
}
