/*
 * Drives the game end to end through its screens and checks login, sign-up, password reset, guest
 * play, logout, main-menu navigation, the level list, the tutorial, a played level and the data
 * console against a local Parse server. Each test finds screen objects by name, clicks, types or
 * drags, and advances simulated time with Wait, so the waits before assertions give animations and
 * server replies time to finish. Launch is called partway through some tests to begin another run,
 * sometimes on seed data from SeedWith and a pair of strings, such as a retired flag going from
 * false to true. This lets one test check several server states. Level progress and counters live
 * in PlayerPrefs, which the tests set and read directly.
 */
using System;
using System.Linq;
using System.Reflection;
using Parse;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class LoginMenuAndPlayTests : GameTest
{
    /// <summary>
    /// Screen point of the dragger's centre object, looked up on every read so it follows the
    /// dragger after it moves; presses that should grab the dragger start here.
    /// </summary>
    static Vector2 Center { get { return EngineDriver.ScreenPointOf(Obj("DraggerCenter")); } }

    /// <summary>
    /// Waits briefly, asserts the alert is up, reads its message and closes it with OK before
    /// returning the message. The next form step therefore never runs with the alert covering the
    /// screen.
    /// </summary>
    static string Alert()
    {
        Wait(0.2f);
        Assert.True(Shown("AlertScreen"), "no alert");
        string text = Text("AlertText");
        Click("AlertOkButton");
        return text;
    }

    /// <summary>
    /// The emptiness check comes first so a missing tutorial id cannot pass by matching a blank
    /// text element.
    /// </summary>
    static void ShowsTutorial(string name, string id)
    {
        string text = Localization.GetTutorialString(id);
        Assert.False(string.IsNullOrEmpty(text), id);
        Assert.Equal(text, Text(name));
    }

    /// <summary>
    /// A star counts as lit only when its image colour is exactly white; any tint counts as unlit,
    /// so the result is 0 to 3.
    /// </summary>
    static int StarsShown() { return new[] { "Star1", "Star2", "Star3" }.Count(n => Obj(n).GetComponent<Image>().color.Equals(Color.white)); }

    [Fact]
    public void StartFetchesGameAndShowsLoginGate()
    {
        // On a normal start the loading panel has faded out, the game record has been fetched and
        // the login screen shows rather than the sunset panel.
        Assert.True(Obj("LoadingPanel").GetComponent<CanvasGroup>().alpha <= 0);
        Assert.Equal("Wave Lab", ParseManager.currentGame.Get<string>("name"));
        Assert.True(Shown("LoginScreen"));
        Assert.False(Shown("SunsetPanel"));

        // With the game record marked retired, the update button opens exactly one page.
        Launch(SeedWith("\"retired\": false", "\"retired\": true"));
        Click("UpdateButton");
        Assert.Equal(new[] { "https://www.citizen-science.example/wave-lab" }, EngineDriver.OpenedUrls);
    }

    [Fact]
    public void EmailLoginChecksPasswordAndVerification()
    {
        // The seeded display name is made longer so the logged-in label has to be cut short with
        // an ellipsis.
        Launch(SeedWith("Ada Player", "Ada Lovelace Player"));
        Type("EmailField", "player@example.com");
        Type("PasswordField", "wrong");
        Click("LoginButton");
        // A wrong password raises an alert and leaves no current user.
        Assert.Equal("Please check your email and password.", Alert());
        Assert.Null(ParseUser.CurrentUser);

        Type("PasswordField", "secret1");
        Click("LoginButton");
        // The success screen and the gate show together once the reply arrives; two seconds later
        // both are gone.
        Wait(0.5f);
        Assert.True(Shown("SuccessScreen"));
        Assert.True(Shown("GatePanel"));
        Wait(2);
        Assert.False(Shown("SuccessScreen"));
        Assert.False(Shown("GatePanel"));
        Assert.Equal("Ada Lovelace...", Text("LoggedInName"));

        // When the email is unverified, the password is still checked but the login is refused, no
        // user is kept and the gate stays up.
        Launch(SeedWith("\"emailVerified\": true", "\"emailVerified\": false"));
        Type("EmailField", "player@example.com");
        Type("PasswordField", "secret1");
        Click("LoginButton");
        Assert.Equal("Please verify your email.", Alert());
        Assert.Null(ParseUser.CurrentUser);
        Assert.True(Shown("GatePanel"));
    }

    [Fact]
    public void SignUpValidatesThenCreatesUser()
    {
        Click("NewAccountButton");
        Type("NewEmailField", "new@example.com");
        Type("NewPasswordField", "pw1234");
        Type("DisplayNameField", "Newbie");
        Click("SignUpButton");
        // With no gender or birth year set, the age and gender check fires first even though the
        // other fields are filled.
        Assert.StartsWith("Please provide us with your age and gender.", Alert());
        Click("MaleToggle");
        Click("SignUpButton");
        // Gender alone does not pass that check; a birth year is also needed.
        Assert.StartsWith("Please provide us with your age and gender.", Alert());
        Type("BirthYearField", "2001");
        Type("DisplayNameField", "");
        Click("SignUpButton");
        // Once age and gender pass, an empty display name is caught next, and after that an empty
        // email. The checks run in this order.
        Assert.StartsWith("Please choose a display name.", Alert());
        Type("DisplayNameField", "Newbie");
        Type("NewEmailField", "");
        Click("SignUpButton");
        Assert.Equal("Please provide a plausible email address.", Alert());
        // None of the rejected attempts created an account, so only the seeded user exists.
        Assert.Single(ParseServer.Objects("_User"));

        Type("NewEmailField", "new@example.com");
        Type("NewPasswordField", "");
        Click("SignUpButton");
        // An empty password is rejected without adding a user.
        Assert.EndsWith("empty password.", Alert());
        Assert.Single(ParseServer.Objects("_User"));
        Type("NewPasswordField", "pw1234");
        Click("SignUpButton");
        Wait(0.2f);
        // A valid sign-up stores the display name, gender and birth year on the new server user.
        Assert.StartsWith("User created!", Text("SuccessText"));
        var user = ParseServer.Objects("_User").Single(u => u.Get<string>("email") == "new@example.com");
        Assert.Equal("Newbie", user.Get<string>("displayName"));
        Assert.Equal("male", user.Get<string>("gender"));
        Assert.Equal(2001, Convert.ToInt32(user["birthYear"]));
        Wait(2);

        // With only the password retyped, a second sign-up is refused and the user count stays at
        // two.
        Click("NewAccountButton");
        Type("NewPasswordField", "pw1234");
        Click("SignUpButton");
        Assert.StartsWith("Please try again.", Alert());
        Assert.Equal(2, ParseServer.Objects("_User").Count);
    }

    [Fact]
    public void ResetPasswordKnownAndUnknownEmail()
    {
        // A known address shows a success screen that returns to the login screen two seconds
        // later. An unknown address gives an alert instead.
        Click("ForgotPasswordButton");
        Type("ResetEmailField", "player@example.com");
        Click("ResetPasswordButton");
        Wait(0.2f);
        Assert.StartsWith("Password reset!", Text("SuccessText"));
        Wait(2);
        Assert.True(Shown("LoginScreen"));

        Click("ForgotPasswordButton");
        Type("ResetEmailField", "nobody@example.com");
        Click("ResetPasswordButton");
        Assert.Equal("Please check your email.", Alert());
    }

    [Fact]
    public void GuestClosesLoginAsGuest()
    {
        // Guest play closes the gate with no user, labels the player as a guest, and offers a menu
        // login button in place of logout.
        Guest();
        Assert.False(Shown("GatePanel"));
        Assert.Null(ParseUser.CurrentUser);
        Assert.Equal("Guest", Text("LoggedInName"));
        Assert.True(Shown("MenuLoginButton"));
        Assert.False(Shown("LogoutButton"));
    }

    [Fact]
    public void LogoutShowsGateAndClearsUser()
    {
        // Logging out brings back the login screen and clears the current user.
        Login();
        Assert.False(Shown("GatePanel"));
        Assert.False(Shown("MenuLoginButton"));
        Click("LogoutButton");
        Assert.True(Shown("LoginScreen"));
        Assert.Null(ParseUser.CurrentUser);
    }

    [Fact]
    public void FacebookLoginAndInactiveButton()
    {
        // The Facebook button logs in with no form input. The resulting user carries authData both
        // locally and in the server's user list.
        Click("FacebookButton");
        Wait(0.5f);
        Assert.True(Shown("SuccessScreen"));
        Wait(2);
        Assert.False(Shown("GatePanel"));
        Assert.True(ParseUser.CurrentUser.ContainsKey("authData"));
        Assert.Equal("Facebook User", Text("LoggedInName"));
        Assert.Contains(ParseServer.Objects("_User"), u => u.ObjectId == ParseUser.CurrentUser.ObjectId && u.ContainsKey("authData"));

        // With the login component set inactive right after the scene is built, its button and the
        // separating text are hidden while the guest button stays.
        Launch(afterBuild: () => EngineDriver.Find("FacebookLogin").GetComponent<FacebookLogin>().active = false);
        Assert.False(Shown("FacebookButton"));
        Assert.False(Shown("OrText"));
        Assert.True(Shown("GuestButton"));
    }

    [Fact]
    public void TabMovesFocusAndReturnSubmits()
    {
        Click("EmailField");
        // Tab moves selection forward and Shift+Tab moves it back; HoldKeys with no keys lets go
        // of Shift.
        EngineDriver.PressKeys(KeyCode.Tab);
        Assert.Equal("PasswordField", EventSystem.current.currentSelectedGameObject.name);
        EngineDriver.HoldKeys(KeyCode.LeftShift);
        EngineDriver.PressKeys(KeyCode.Tab);
        EngineDriver.HoldKeys();
        Assert.Equal("EmailField", EventSystem.current.currentSelectedGameObject.name);

        Type("EmailField", "player@example.com");
        Type("PasswordField", "wrong");
        // Return submits the login form just as the login button does.
        EngineDriver.PressKeys(KeyCode.Return);
        Wait(0.2f);
        Assert.Equal("Please check your email and password.", Text("AlertText"));
        // While the alert is open, this Return only closes it; nothing is submitted until the next
        // Return.
        Type("PasswordField", "secret1");
        EngineDriver.PressKeys(KeyCode.Return);
        Wait(0.2f);
        Assert.False(Shown("AlertScreen"));
        Assert.False(Shown("SuccessScreen"));
        EngineDriver.PressKeys(KeyCode.Return);
        Wait(0.2f);
        Assert.True(Shown("SuccessScreen"));
    }

    [Fact]
    public void MainMenuButtonsAndEscape()
    {
        Guest();
        // The exit button is hidden in this run; quitting is checked through the quit button at
        // the end.
        Assert.False(Shown("ExitButton"));
        Click("PlayButton");
        Assert.Equal("Move This", Text("LevelName"));
        Assert.False(Shown("Main"));
        // Escape is pressed in the middle of a running drag. It stops the simulation and returns
        // to the main menu, and the release afterwards has no level to act on.
        Press(Center);
        DragTo(Center + new Vector2(100, 0), 0.3f);
        Assert.True(QuantumMoves.Frame.qFrame.running());
        EngineDriver.PressKeys(KeyCode.Escape);
        Release();
        Assert.False(QuantumMoves.Frame.qFrame.running());
        Assert.True(Shown("Main"));
        Assert.False(Shown("Frame"));

        // Tabs switch panels within the more menu, and Back or Escape returns to the main menu
        // with the more menu closed.
        Click("LevelsButton");
        Assert.True(Shown("TracksPanel"));
        Assert.False(Shown("Main"));
        Click("ScienceTab");
        Assert.True(Shown("SciencePanel"));
        Assert.False(Shown("TracksPanel"));
        Click("CreditsTab");
        Assert.True(Shown("CreditsPanel"));
        Click("BackButton");
        Assert.True(Shown("Main"));
        Assert.False(Shown("MoreMenu"));
        Click("ScienceButton");
        Assert.True(Shown("SciencePanel"));
        Click("BackButton");
        Click("CreditsButton");
        Assert.True(Shown("CreditsPanel"));
        EngineDriver.PressKeys(KeyCode.Escape);
        Assert.True(Shown("Main"));
        Assert.False(Shown("MoreMenu"));

        // A saved current level of 2 makes Play open the third level. Clear removes the key, so
        // Play falls back to the first level.
        PlayerPrefs.SetInt("CURRENT_LEVEL", 2);
        Click("PlayButton");
        Assert.Equal("Mind the Pit", Text("LevelName"));
        EngineDriver.PressKeys(KeyCode.Escape);
        Click("ClearButton");
        Assert.False(PlayerPrefs.HasKey("CURRENT_LEVEL"));
        Click("PlayButton");
        Assert.Equal("Move This", Text("LevelName"));
        EngineDriver.PressKeys(KeyCode.Escape);

        // Visit online opens one page, and a quit is requested only after the quit button is
        // clicked.
        Click("VisitOnlineButton");
        Assert.Equal(new[] { "https://www.citizen-science.example/" }, EngineDriver.OpenedUrls);
        Assert.False(EngineDriver.QuitRequested);
        Click("QuitButton");
        Assert.True(EngineDriver.QuitRequested);
    }

    /// <summary>
    /// Opens the levels screen and returns its entry buttons in list order; callers index them as
    /// levels 0, 1 and 2.
    /// </summary>
    static Button[] LevelEntries()
    {
        Click("LevelsButton");
        return Obj("TrackList").GetComponentsInChildren<Button>();
    }

    /// <summary>
    /// Texts under one entry in hierarchy order: the level name, then its stars label.
    /// </summary>
    static string[] EntryTexts(Button entry) { return entry.GetComponentsInChildren<Text>().Select(t => t.text).ToArray(); }

    [Fact]
    public void LevelListShowsStarsAndOpensLevels()
    {
        Guest();
        var entries = LevelEntries();
        // A new guest has no stars on any level and only the first level unlocked.
        Assert.Equal(new[] { "Move This", "0/3" }, EntryTexts(entries[0]));
        Assert.Equal(new[] { "Bring Home Water", "0/3" }, EntryTexts(entries[1]));
        Assert.Equal(new[] { "Mind the Pit", "0/3" }, EntryTexts(entries[2]));
        Assert.Equal(new[] { true, false, false }, entries.Select(e => e.interactable));

        Assert.True(EngineDriver.Click(entries[0].gameObject));
        Assert.Equal("Move This", Text("LevelName"));
        // Finishing the first level earns at least one star. The count shows on its entry as
        // stars/3 and unlocks the second entry, while the third stays locked.
        CarryToTarget();
        int stars = StarsShown();
        Assert.True(stars > 0);
        EngineDriver.PressKeys(KeyCode.Escape);
        entries = LevelEntries();
        Assert.Equal(3, entries.Length);
        Assert.Equal(new[] { "Move This", stars + "/3" }, EntryTexts(entries[0]));
        Assert.Equal(new[] { true, true, false }, entries.Select(e => e.interactable));
        Assert.True(EngineDriver.Click(entries[1].gameObject));
        Assert.Equal("Bring Home Water", Text("LevelName"));
    }

    [Fact]
    public void TutorialStepsThenMoveThis()
    {
        Guest();
        Click("TutorialButton");
        // The tutorial starts with the wave hidden (scale 0) and without the HUD.
        Assert.Equal(0f, Obj("Drawer").GetComponent<Drawer>().scaleWave);
        Assert.False(Shown("HUD"));
        ShowsTutorial("TutorialTitle", "ID_TITLE0");
        ShowsTutorial("TutorialText", "ID_LEVEL0");
        Click("GotItButton");
        // A press and release with no drag brings up step 0's help text and its dismiss toggle.
        Press(Center);
        Release();
        ShowsTutorial("TutorialText", "ID_HELP0");
        Assert.True(Shown("DismissHelpToggle"));
        Wait(1.2f);

        // Four steps; step 0's title and text were already checked above. Each step's target
        // screen points are read before Got it, and the dragger is carried through them in order.
        for (int step = 0; step < 4; step++)
        {
            if (step > 0)
            {
                ShowsTutorial("TutorialTitle", "ID_TITLE" + step);
                ShowsTutorial("TutorialText", "ID_LEVEL" + step);
            }
            var targets = Obj("DragTargets").GetComponentsInChildren<DragTarget>().Select(t => EngineDriver.ScreenPointOf(t.gameObject)).ToArray();
            Assert.NotEmpty(targets);
            Click("GotItButton");
            Press(Center);
            foreach (var t in targets) DragTo(t, 0.5f);
            Release();
            Wait(0.6f);
        }
        // After the last step the tutorial flag is saved, the info panel closes, the HUD shows,
        // and play moves to the first level with the wave at full scale.
        Assert.Equal(1, PlayerPrefs.GetInt("tutorial"));
        Assert.False(Shown("TutorialInfo"));
        Assert.True(Shown("HUD"));
        Assert.Equal("Move This", Text("LevelName"));
        Assert.Equal(1f, Obj("Drawer").GetComponent<Drawer>().scaleWave);
    }

    [Fact]
    public void PlayLevelDragReleaseStarsAndScore()
    {
        Play();
        var arrow = Obj("DragHintArrow");
        // Before the first press the drag hint arrow is visible and shifted right.
        Assert.True(arrow.GetComponent<CanvasGroup>().alpha > 0);
        Assert.True(((RectTransform)arrow.transform).anchoredPosition.x >= 1);

        // This press is 150 px right of the centre and misses the dragger, so the timer never
        // starts and still reads 20:00.
        Press(Center + new Vector2(150, 0));
        DragTo(Center + new Vector2(300, 0), 0.3f);
        Release();
        Assert.Equal("20:00", Text("TimerText"));

        // Grabbing the dragger hides the hint. A 100 px drag moves it about as far (90 to 110 px).
        // The timer shows seconds and hundredths, so the 0.5 s drag takes it from 20:00 to 19:50.
        Press(Center);
        Assert.Equal(0f, arrow.GetComponent<CanvasGroup>().alpha);
        Vector2 from = EngineDriver.ScreenPointOf(Obj("Dragger"));
        DragTo(Center + new Vector2(100, 0), 0.5f);
        Assert.InRange(EngineDriver.ScreenPointOf(Obj("Dragger")).x - from.x, 90, 110);
        Assert.Equal("19:50", Text("TimerText"));
        Assert.False(Shown("ReleaseHint"));
        DragTo(EngineDriver.ScreenPointOf(Obj("TargetArea")), 2);
        // At the target the fidelity bar's fill matches the shown fidelity to within 1e-4, and the
        // release hint appears.
        double f = ShownFidelity;
        Assert.InRange(Obj("FidelityBar").GetComponent<Image>().fillAmount, f - 0.0001, f + 0.0001);
        Assert.True(Shown("ReleaseHint"));
        Release();
        Wait(1.5f);
        double shown = ShownFidelity;
        // Stars are the number of the limits 0.5, 0.75 and 0.9 that the fidelity reaches, so 0.8
        // gives 2. The score is fidelity times 800000, with ±0.002 of slack for the rounded
        // display, so 0.8 allows 638400 to 641600.
        Assert.Equal(new[] { 0.5, 0.75, 0.9 }.Count(l => l <= shown), StarsShown());
        Assert.InRange(int.Parse(Text("ScoreText")), (shown - 0.002) * 800000, (shown + 0.002) * 800000);

        // On a fresh run, holding the dragger for 21 s runs the timer to 00:00 and records one
        // fail at once. Releasing afterwards neither adds a second fail nor earns stars.
        Launch();
        Play();
        Press(Center);
        Wait(21);
        Assert.Equal("00:00", Text("TimerText"));
        Assert.Equal(1, PlayerPrefs.GetInt("FAILS"));
        Release();
        Wait(1.5f);
        Assert.Equal(1, PlayerPrefs.GetInt("FAILS"));
        Assert.Equal(0, StarsShown());
    }

    [Fact]
    public void DataConsoleWhileDragging()
    {
        Play();
        Press(Center);
        DragTo(Center + new Vector2(200, 0), 2);
        // During a 2 s drag the three lines show amplitude and x as integers, a time step starting
        // 0.0000, and a fidelity below 1.
        Assert.Matches(@"(?m)^amp:-?\d+, x:-?\d+$", Text("DataLine1"));
        Assert.Matches(@"(?m)^dTime:0\.0000\d+$", Text("DataLine2"));
        Assert.Matches(@"(?m)^fidelity:0\.\d+$", Text("DataLine3"));
        // Released in the frame where the next line is due.
        var nextLine = typeof(DataConsole).GetField("nextLine", BindingFlags.Instance | BindingFlags.NonPublic);
        Func<bool> due = () => (bool)nextLine.GetValue(QuantumMoves.DataConsole);
        Assert.True(EngineDriver.RunUntil(() => !due()) && EngineDriver.RunUntil(due));
        Release();
        // After release the status shows transmitting and the lines freeze, unchanged 0.5 s later.
        // By 1.7 s the status reads awaiting data and all three lines are empty.
        Assert.StartsWith("TRANSMITTING", Text("DataStatus"));
        var fields = new[] { "DataLine1", "DataLine2", "DataLine3" };
        var lines = fields.Select(Text).ToArray();
        Wait(0.5f);
        Assert.Equal(lines, fields.Select(Text));
        Wait(1.2f);
        Assert.StartsWith("Awaiting your data", Text("DataStatus"));
        Assert.Equal(new[] { "", "", "" }, fields.Select(Text));
    }
}
