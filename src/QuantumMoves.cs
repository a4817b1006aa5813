/*
 * Scene-wide registry. Awake finds one instance of each key component and stores it in static
 * fields that other code reads as QuantumMoves.X. Start begins a Parse run, hooks login close for
 * analytics, and at the end of the first frame hides the frame unless Tutorial is set.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class QuantumMoves : MonoBehaviour {

    public static MainLoop MainLoop;
    public static MainMenuBehaviour MainMenu;
    public static IngameMenuController InGameMenu;
	public static InGameGUI InGameGUI;
	public static LevelManager LevelManager;
    public static QMFrame Frame;
    public static DragTargetCreator DragTargetCreator;
    /// <summary>
    /// Tutorial is a plain class, so Awake does not look it up and it stays null unless assigned.
    /// </summary>
    public static Tutorial Tutorial;
    public static QMScoreScreen ScoreScreen;
    public static LoginPrompt LoginPrompt;
    public static DataConsole DataConsole;


    private void Awake()
    {
        // FindObjectOfType returns null when no active instance exists, which leaves that field
        // null.
        MainLoop = FindObjectOfType<MainLoop>();
        MainMenu = FindObjectOfType<MainMenuBehaviour>();
        InGameMenu = FindObjectOfType<IngameMenuController>();
        InGameGUI = FindObjectOfType<InGameGUI>();
        LevelManager = FindObjectOfType<LevelManager>();
        Frame = FindObjectOfType<QMFrame>();
        DragTargetCreator = FindObjectOfType<DragTargetCreator>();
        ScoreScreen = FindObjectOfType<QMScoreScreen>();
        LoginPrompt = FindObjectOfType<LoginPrompt>();
        DataConsole = FindObjectOfType<DataConsole>();

    }

    // Use this for initialization
    void Start () {

        ParseManager.instance.CreateNewRun();
        // The handler removes itself only after a successful update, so it keeps firing on each
        // close until a logged-in user has both keys.
        LoginManager.OnClose += UpdateUserAnalytics;
        StartCoroutine(DeactivateQFrame());

    }

    void UpdateUserAnalytics(bool loggedIn)
    {
        if (loggedIn && Parse.ParseUser.CurrentUser != null && Parse.ParseUser.CurrentUser.ContainsKey("birthYear") && Parse.ParseUser.CurrentUser.ContainsKey("gender"))
        {
            QMAnalytics.SetUserData(Parse.ParseUser.CurrentUser.Get<int>("birthYear"), Parse.ParseUser.CurrentUser.Get<string>("gender"));
            LoginManager.OnClose -= UpdateUserAnalytics;
        }

    }

    System.Collections.IEnumerator DeactivateQFrame()
    {
        // Waiting to the end of the frame lets other Start methods set Tutorial first.
        yield return new WaitForEndOfFrame();
        if (Tutorial == null)
        {
            Frame.gameObject.SetActive(false);
        }
    }
}
