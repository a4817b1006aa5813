using System;
using System.IO;
using System.Reflection;
using Facebook.Unity;
using Parse;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the host does, on a fresh engine, server and in-memory PlayerPrefs, and drives it through the
/// engine stand-in's input.
/// </summary>
public abstract class GameTest
{
    protected GameTest()
    {
        Launch();
    }

    /// <summary>A new game process: the game's statics, the engine, the server and the sign-in start afresh.</summary>
    protected static void Launch(string seed = null, float dpi = 96, Action afterBuild = null)
    {
        foreach (var e in new[] { "OnOpen", "OnClose" })
        {
            typeof(LoginManager).GetField(e, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
        }
        QuantumMoves.Tutorial = null;
        LevelManager.currentLevel = null;
        ParseManager.currentGame = null;
        ParseManager.currentSession = null;
        MainMenuBehaviour.previousScreen = null;
        EngineDriver.Reset(dpi: dpi);
        if (seed == null) ParseServer.Reset(); else ParseServer.Seed(seed);
        Analytics.Events.Clear();
        FB.LogOut();
        EngineDriver.LoadScene(() => { GameScene.Build(); afterBuild?.Invoke(); });
        EngineDriver.Run(1);
    }

    /// <summary>The seed file with one text replaced.</summary>
    protected static string SeedWith(string from, string to)
    {
        var seed = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Parse", "seed.json"));
        Assert.Contains(from, seed);
        return seed.Replace(from, to);
    }

    protected static GameObject Obj(string name)
    {
        var go = EngineDriver.Find(name);
        Assert.True(go != null, name + " is not shown");
        return go;
    }

    protected static bool Shown(string name) { return EngineDriver.Find(name) != null; }

    protected static void Click(string name) { Assert.True(EngineDriver.Click(Obj(name)), name + " refused the click"); }

    protected static void Type(string name, string text) { Obj(name).GetComponent<InputField>().text = text; }

    protected static string Text(string name) { return Obj(name).GetComponentInChildren<Text>().text; }

    protected static void Wait(float seconds) { EngineDriver.Run(seconds); }

    protected static void Login(string email = "player@example.com", string password = "secret1")
    {
        Type("EmailField", email);
        Type("PasswordField", password);
        Click("LoginButton");
        Wait(3);
    }

    protected static void Guest()
    {
        Click("GuestButton");
        Wait(0.5f);
    }

    protected static void Play()
    {
        Guest();
        Click("PlayButton");
        Wait(1);
    }

    protected static void Press(Vector2 at)
    {
        EngineDriver.PointerDown(at);
        EngineDriver.Frame();
    }

    /// <summary>The held pointer moves from where it is to a screen point in a straight line over the seconds.</summary>
    protected static void DragTo(Vector2 to, float seconds)
    {
        Vector2 from = Input.mousePosition;
        int frames = Mathf.Max(1, (int)(seconds / EngineDriver.FrameTime));
        for (int i = 1; i <= frames; i++)
        {
            EngineDriver.PointerMove(from + (to - from) * ((float)i / frames));
            EngineDriver.Frame();
        }
    }

    protected static void Release()
    {
        EngineDriver.PointerUp();
        EngineDriver.Frame();
    }

    /// <summary>Presses the dragger's centre, drags to a screen point in a straight line over the seconds, releases.</summary>
    protected static void Run(Vector2 to, float seconds)
    {
        Press(EngineDriver.ScreenPointOf(Obj("DraggerCenter")));
        DragTo(to, seconds);
        Release();
    }

    /// <summary>A slow, careful carry of the well to the target area.</summary>
    protected static void CarryToTarget(float seconds = 6)
    {
        Run(EngineDriver.ScreenPointOf(Obj("TargetArea")), seconds);
        Wait(1.5f);
    }

    /// <summary>The fidelity the HUD shows, as a fraction.</summary>
    protected static double ShownFidelity
    {
        get { return double.Parse(Text("FidelityPercent").TrimEnd('%'), System.Globalization.CultureInfo.InvariantCulture) / 100; }
    }
}
