/*
 * Checks game rules below the screens by calling level, frame and manager objects directly. It
 * covers star and victory limits, tutorial drag targets, score systems and their fallbacks, the
 * wave simulation, grid-to-world mapping, level file parsing, level navigation, help box and login
 * prompt triggers, ad choice, sign-up age rules, localization and hit uploads. Many tests enter
 * play and then start a throwaway level built by Config on the tutorial2 file, whose start state
 * already overlaps its target. Limits are then set relative to that fidelity and changed on the
 * same config object, and the level's answers follow those changes as the assertions expect.
 */
using System;
using Parse;
using QPhysics.Utilities;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RuleTests : GameTest
{
    /// <summary>
    /// The running simulation frame that the level rules below are evaluated against.
    /// </summary>
    static QFrame Frame { get { return QuantumMoves.Frame.qFrame; } }

    /// <summary>A level on the given level file with no drag targets and no setups.</summary>
    static LevelConfig Config(string levelID, params double[] starLimits)
    {
        var config = ScriptableObject.CreateInstance<LevelConfig>();
        config.levelID = levelID;
        config.levelName = "Rule " + levelID;
        config.Setups = new QMLevelSetup[0];
        config.dragTargets = new Vector2[0];
        // Star limits come straight from the caller; calling with none gives an empty array.
        config.starLimits = starLimits;
        return config;
    }

    /// <summary>Starts the level (on tutorial2, whose start state overlaps its target well); returns its fidelity.</summary>
    static double StartOverlappingLevel(IQMLevel level)
    {
        // Starts setup index 0. The 0.5 to 0.99 range keeps limits chosen around f, such as f −
        // 0.2 or f + 0.01, inside 0 to 1 (at least 0.3 and at most 1.0).
        QuantumMoves.LevelManager.StartLevel(level, 0);
        double f = Frame.fidelity();
        Assert.InRange(f, 0.5, 0.99);
        return f;
    }

    /// <summary>Presses the dragger, moves it to the target area in moveSeconds, holds still, releases.</summary>
    static void Carry(float moveSeconds, float holdSeconds)
    {
        // Moving time and holding time are separate, so tests can compare a fast move and a slow
        // move over the same path.
        Press(EngineDriver.ScreenPointOf(Obj("DraggerCenter")));
        DragTo(EngineDriver.ScreenPointOf(Obj("TargetArea")), moveSeconds);
        Wait(holdSeconds);
        Release();
    }

    [Fact]
    public void StarsAndFidelityVictoryAgainstTheLimits()
    {
        var config = Config("tutorial2");
        var level = new QMLevel(config);
        Play();
        double f = StartOverlappingLevel(level);

        // Stars count met limits from the first one until one fails, and meeting a limit exactly
        // counts. The first set gives 2. In the second set f − 0.3 is met but comes after the
        // unmet f + 0.01, so it gives 1. The third set gives 0.
        config.starLimits = new[] { f - 0.2, f, f + 0.01 };
        Assert.Equal(2, level.GetStarsEarned(Frame));
        config.starLimits = new[] { f - 0.2, f + 0.01, f - 0.3 };
        Assert.Equal(1, level.GetStarsEarned(Frame));
        config.starLimits = new[] { f + 0.01, f - 0.2, f - 0.3 };
        Assert.Equal(0, level.GetStarsEarned(Frame));

        // The first limit is the victory limit; reaching it exactly does not win.
        config.starLimits = new[] { f, f + 0.01 };
        Assert.False(level.CheckVictoryConditions(Frame));
        Assert.False(level.ResolveDelivery(Frame));
        config.starLimits = new[] { f - 1e-9, f + 0.01 };
        Assert.True(level.ResolveDelivery(Frame));
        // With no limits at all there are no stars, yet victory holds.
        config.starLimits = new double[0];
        Assert.Equal(0, level.GetStarsEarned(Frame));
        Assert.True(level.CheckVictoryConditions(Frame));
    }

    [Fact]
    public void TutorialStepAddsReachedDragTargetsAndNeedsThemAll()
    {
        var config = Config("tutorial2");
        config.VictoryConditions = QMVictoryConditions.mousePosition;
        // One target on the well's start point (reached at once), one far from it.
        config.dragTargets = new[] { new Vector2(0, -4), new Vector2(4, -20) };
        Play();
        var level = new QMTutorialLevel(config, 1);
        double f = StartOverlappingLevel(level);
        Wait(0.1f);

        // Stars add the drag targets reached to the limits met: one met limit plus the near target
        // gives 2, one unmet limit plus the target gives 1. Victory still fails because the far
        // target is not reached.
        config.starLimits = new[] { f - 0.2 };
        Assert.Equal(2, level.GetStarsEarned(Frame));
        Assert.False(level.CheckVictoryConditions(Frame));
        config.starLimits = new[] { f + 0.01 };
        Assert.Equal(1, level.GetStarsEarned(Frame));

        // After Setup rebuilds the targets with only the near one, victory still needs fidelity
        // strictly above the limit. The unmet f + 0.01 and an equal f both fail, and f − 0.2 wins.
        config.dragTargets = new[] { new Vector2(0, -4) };
        level.Setup();
        Wait(0.1f);
        Assert.False(level.CheckVictoryConditions(Frame));
        config.starLimits = new[] { f };
        Assert.False(level.CheckVictoryConditions(Frame));
        config.starLimits = new[] { f - 0.2 };
        Assert.True(level.CheckVictoryConditions(Frame));
        // A delivery rebuilds the targets: none reached until the well meets them again.
        Assert.True(level.ResolveDelivery(Frame));
        Assert.Equal(1, level.GetStarsEarned(Frame));
    }

    [Fact]
    public void ScoresScaleTheFidelityAndUnknownKindsFallBack()
    {
        var config = Config("tutorial2", 0.1);
        var level = new QMLevel(config);
        Play();
        double f = StartOverlappingLevel(level);
        // Linear scoring is fidelity times 800000, truncated by the int cast, so 0.8 gives 640000.
        // Quadratic scoring uses f², so 0.8 gives 512000.
        Assert.Equal((int)(f * 800000), level.AwardScore(Frame));

        config.ScoreSystem = QMScoreSystem.quadraticScaled;
        Assert.Equal((int)(f * f * 800000), new QMLevel(config).AwardScore(Frame));

        // An unknown enum value (99) falls back to linear scoring, the fidelity-limit victory rule
        // and the null setup.
        Assert.IsType<LinearScaledScoreSystem>(QMLevelUtils.getScoreSystem((QMScoreSystem)99, level));
        Assert.IsType<FidelityLimitVC>(QMLevelUtils.getVictoryConditions((QMVictoryConditions)99, level));
        Assert.IsType<QMLevelSetupNull>(QMLevelUtils.getLevelSetup((QMLevelSetup)99, level));
    }

    [Fact]
    public void StartStateIsKeptWhileTheWellStaysStill()
    {
        Play();
        // Move This starts with almost no overlap with its target, so the tutorial2 start checked
        // next is a clearly different state.
        Assert.True(Frame.fidelity() < 1e-6, "Move This starts far from its target: " + Frame.fidelity());
        double f = StartOverlappingLevel(new QMLevel(Config("tutorial2")));
        // The start state stays as it is: any norm lost or gained would move its overlap.
        QuantumMoves.MainLoop.ResetLevel();
        Frame.start();
        Wait(3);
        Assert.True(Frame.running());
        Assert.Equal(f, Frame.fidelity(), 6);
    }

    [Fact]
    public void SlowCarryBeatsAJerkOfTheSamePath()
    {
        Play();
        // Same path two ways: a 0.1 s jerk then a 5.9 s hold, and a 6 s move then a 2 s hold. The
        // jerk must end below 0.1 fidelity and the slow carry above 0.95.
        Carry(0.1f, 5.9f);
        double jerk = ShownFidelity;
        Wait(1.5f);
        Carry(6, 2);
        double slow = ShownFidelity;
        Assert.True(jerk < 0.1 && slow > 0.95, "jerk " + jerk + ", slow " + slow);
    }

    [Fact]
    public void WorldAxisMapsTheGridOntoTheFrameTransform()
    {
        Play();
        // Move This: grid x -6..6, potential -25..2.5, on a frame at (0, -0.5) scaled (12, 6).
        var axis = Frame.worldAxis;
        // x maps -6..6 onto -6..6 (centre 0, scale 12). y maps the potential range of 27.5 units
        // onto 6 units, so 2.5 stays 2.5 and -25 becomes -3.5 around the centre -0.5.
        Assert.Equal(-6, axis.physicsXToUnity(-6), 3);
        Assert.Equal(6, axis.physicsXToUnity(6), 3);
        Assert.Equal(2.5f, axis.physicsYToUnity(2.5f), 3);
        Assert.Equal(-3.5f, axis.physicsYToUnity(-25), 3);
        Vector3 start = Frame.getStartPoint(0);
        Assert.Equal(axis.physicsXToUnity(-3), start.x, 3);
        Assert.Equal(axis.physicsYToUnity(-10), start.y, 3);

        // Moving the frame to (2, 1) and scaling it to (6, 3) moves the mapping with it: x 6
        // becomes 2 + 3 = 5, and y -25 becomes 1 − 1.5 = -0.5.
        Frame.transform.position = new Vector3(2, 1, 0);
        Frame.transform.localScale = new Vector3(6, 3, 1);
        Assert.Equal(5, axis.physicsXToUnity(6), 3);
        Assert.Equal(-0.5f, axis.physicsYToUnity(-25), 3);

        // A screen point goes back to the physics point it shows; the well stays in its range.
        QuantumMoves.MainLoop.ResetLevel();
        Frame.start();
        // Points go in as screen coordinates and the amplitude reads back as the negated y. (1,
        // -12) gives x 1 and amp 12, and (5.5, -30) is held to x 4.5 and amp 25.
        var physics = new[] { new Vector2(1, -12), new Vector2(5.5f, -30) };
        var expected = new[] { new Vector2(1, 12), new Vector2(4.5f, 25) };
        for (int i = 0; i < physics.Length; i++)
        {
            Vector3 screen = Camera.main.WorldToScreenPoint(new Vector3(axis.physicsXToUnity(physics[i].x), axis.physicsYToUnity(physics[i].y), 0));
            Frame.updatePotential(screen.x, screen.y, 1);
            EngineDriver.Frame();
            QFrame.PhysicsPoint point = Frame.getCurrentPointPhysics();
            Assert.Equal(expected[i].x, point.x, 1);
            Assert.Equal(expected[i].y, point.amp, 1);
        }
    }

    [Fact]
    public void BadLevelFilesAreRefused()
    {
        // Truncated JSON, an object without a grid, an array and null all raise FormatException
        // with the same message start.
        foreach (var json in new[] { "{ \"id\": \"broken\", ", "{ \"id\": \"noGrid\" }", "[1, 2]", null })
        {
            var e = Assert.Throws<FormatException>(() => JSONLevel.loadLevel(json));
            Assert.StartsWith("Not a level file", e.Message);
        }
        // An unknown level name raises a UnityException that names it.
        var missing = Assert.Throws<UnityException>(() => Frame.setLevel("noSuchLevel"));
        Assert.Contains("noSuchLevel", missing.Message);
    }

    [Fact]
    public void NextNeedsAStarAndPreviousStopsAtTheFirstLevel()
    {
        Play();
        var menu = QuantumMoves.InGameMenu;
        var levels = QuantumMoves.LevelManager;
        // On the first level with no stars both buttons are disabled, and calling the handlers
        // directly still leaves level 0.
        Assert.False(menu.nextButton.interactable);
        Assert.False(menu.previousButton.interactable);
        menu.NextLevel();
        menu.PreviousLevel();
        Wait(0.5f);
        Assert.Equal(0, levels.GetCurrentLevel());

        // With a star on level 0, level 1 can go back but not forward, since level 1 has no star
        // yet.
        levels.SetStarEarned("Move This", 1);
        levels.StartLevel(1, 0);
        Assert.True(menu.previousButton.interactable);
        Assert.False(menu.nextButton.interactable);

        levels.SetStarEarned("Bring Home Water", 1);
        levels.SetStarEarned("Mind the Pit", 3);
        levels.StartLevel(2, 0);
        // Even with stars on every level, the last level's next button stays disabled.
        Assert.False(menu.nextButton.interactable);
        // The last level's next level is itself.
        menu.NextLevel();
        Wait(0.5f);
        Assert.Equal(2, levels.GetCurrentLevel());
    }

    [Fact]
    public void HelpBoxNewcomerLimitsAndNineFailsWithAStar()
    {
        Play();
        var gui = QuantumMoves.InGameGUI;
        // Closes the box, sets the counters, asks for help, and reports whether the box reached
        // full scale.
        Func<int, int, bool> opens = (successes, fails) =>
        {
            gui.ShowHelpBox(false);
            Wait(0.4f);
            PlayerPrefs.SetInt("SUCCESSES", successes);
            PlayerPrefs.SetInt("FAILS", fails);
            gui.ShowHelpButton();
            Wait(0.4f);
            return Obj("HelpBox").transform.localScale.x > 0.99f;
        };
        // Without a star, 4 successes and 2 fails open it, while 5 successes or 3 fails do not.
        // After a star on the first level it takes 9 fails to open, and that opening resets FAILS
        // to 0.
        Assert.True(opens(4, 2));
        Assert.False(opens(5, 0));
        Assert.False(opens(0, 3));
        QuantumMoves.LevelManager.SetStarEarned("Move This", 1);
        Assert.False(opens(0, 0));
        Assert.True(opens(0, 9));
        Assert.Equal(0, PlayerPrefs.GetInt("FAILS"));
    }

    [Fact]
    public void LoginPromptWaitsFivePerDismissAndNeverForAPlayer()
    {
        // Presses and releases the dragger within one frame, then waits 1.2 s, so each pass counts
        // as one delivery.
        Action<int> deliver = n =>
        {
            for (int i = 0; i < n; i++)
            {
                EngineDriver.PointerDown(EngineDriver.ScreenPointOf(Obj("DraggerCenter")));
                EngineDriver.Frame();
                EngineDriver.PointerUp();
                Wait(1.2f);
            }
        };
        Func<bool> promptIn = () => Obj("LoginPrompt").GetComponent<RectTransform>().anchoredPosition.y < 1;

        Play();
        // After two dismissals, nine deliveries leave the prompt out and the tenth brings it in,
        // five per dismissal.
        QuantumMoves.LoginPrompt.DismissLogin();
        QuantumMoves.LoginPrompt.DismissLogin();
        deliver(9);
        Assert.False(promptIn());
        deliver(1);
        Assert.True(promptIn());

        // A logged-in player never gets the prompt, even after six deliveries.
        Launch();
        Login();
        Click("PlayButton");
        Wait(1);
        deliver(6);
        Assert.False(promptIn());
    }

    [Fact]
    public void AdsExcludedOrFollowedAreNeverChosen()
    {
        Guest();
        var ads = InGameAds.Instance.ads;
        // Opens an ad, returns its title if the panel showed (otherwise null), and closes it.
        Func<string> show = () =>
        {
            Click("AdButton");
            if (!Shown("AdPanel")) return null;
            string title = Text("AdTitle");
            Click("AdDismissButton");
            return title;
        };
        // With the first ad excluded, six draws all give the second. Opening that ad adds its link
        // to the opened pages, and after that no ad is offered. Clearing the exclusion leaves only
        // the first ad.
        ads[0].exclude = true;
        for (int i = 0; i < 6; i++) Assert.Equal("Spin Lab", show());
        Click("AdButton");
        Click("AdOpenButton");
        Assert.Contains(ads[1].standAloneLink, EngineDriver.OpenedUrls);
        Assert.Null(show());

        ads[0].exclude = false;
        for (int i = 0; i < 6; i++) Assert.Equal("Atom Painter", show());
    }

    [Fact]
    public void SignUpNeedsGenderAndABirthYearFrom1899ToNow()
    {
        const string alert = "Please provide us with your age and gender. Your data will help our research.";
        Click("NewAccountButton");
        Type("NewEmailField", "new@example.com");
        Type("NewPasswordField", "secret2");
        Type("DisplayNameField", "Newcomer");
        Type("BirthYearField", "1990");
        // A valid birth year without a gender still gets the age and gender alert.
        Click("SignUpButton");
        Assert.Equal(alert, Text("AlertText"));
        Click("AlertOkButton");

        Click("FemaleToggle");
        // With a gender chosen, 1898 and next year are refused, and 1899 is accepted.
        foreach (var year in new[] { "1898", (DateTime.Now.Year + 1).ToString() })
        {
            Type("BirthYearField", year);
            Click("SignUpButton");
            Assert.Equal(alert, Text("AlertText"));
            Click("AlertOkButton");
        }
        Type("BirthYearField", "1899");
        Click("SignUpButton");
        Wait(0.2f);
        Assert.StartsWith("User created!", Text("SuccessText"));
    }

    [Fact]
    public void UpdateGUIReplacesOnlyRowIdsInTheChosenLanguage()
    {
        var root = new GameObject("Texts");
        Func<string, bool, Text> add = (content, active) =>
        {
            var go = new GameObject(content);
            go.transform.SetParent(root.transform);
            go.SetActive(active);
            var text = go.AddComponent<Text>();
            text.text = content;
            return text;
        };
        // Active and inactive texts holding a known row id are replaced. Plain text and an unknown
        // id stay as they are.
        var id = add("ID_PLAY", true);
        var hidden = add("ID_LOGIN", false);
        var plain = add("Play", true);
        var unknown = add("ID_NOT_A_ROW", true);
        Localization.UpdateGUI(root.transform);
        Assert.Equal(new[] { "Play!", Localization.GetText("ID_LOGIN"), "Play", "ID_NOT_A_ROW" },
            new[] { id.text, hidden.text, plain.text, unknown.text });

        // The language is French only around the second update and is set back in finally. The new
        // text gets the French row, while the already replaced text keeps its English.
        var french = add("ID_PLAY", true);
        try
        {
            Localization.language = "fr";
            Localization.UpdateGUI(root.transform);
        }
        finally
        {
            Localization.language = "en";
        }
        Assert.Equal("Jouer!", french.text);
        Assert.Equal("Play!", id.text);
    }

    [Fact]
    public void HitsNeedTenPointsAndSomePhysicsTime()
    {
        Play();
        // A 0.1 s touch uploads no hit.
        EngineDriver.PointerDown(EngineDriver.ScreenPointOf(Obj("DraggerCenter")));
        Wait(0.1f);
        EngineDriver.PointerUp();
        Wait(0.5f);
        Assert.Empty(ParseServer.Objects("Hits"));

        var parse = ParseManager.instance;
        // Ten points with time steps of 0.001 each (0.01 in total) are not enough; ten with 0.01
        // each (0.1 in total) upload exactly one hit.
        for (int i = 0; i < 10; i++) parse.BuffHitPoint(0, 10, 0.5, 0.001);
        parse.FinishHit("moveThis");
        Wait(0.5f);
        Assert.Empty(ParseServer.Objects("Hits"));

        for (int i = 0; i < 10; i++) parse.BuffHitPoint(0, 10, 0.5, 0.01);
        parse.FinishHit("moveThis");
        Assert.True(EngineDriver.RunUntil(() => ParseServer.Objects("Hits").Count > 0));
        Wait(0.2f);
        Assert.Single(ParseServer.Objects("Hits"));
    }
}
