/*
 * Switches between the main menu, the panels of the more menu and gameplay, and starts levels or
 * the tutorial from menu buttons. ActivateMenu with null means gameplay: it activates the frame
 * and hides the menus and their background. The main object shows the main menu, and any other
 * object is opened as a more-menu panel. A static previousScreen lets Back return to whichever
 * screen was recorded, with null returning to gameplay.
 */
using UnityEngine;
using UnityEngine.UI;

using Google2u;
using Parse;

using UnityEngine.Analytics;

public class MainMenuBehaviour : MonoBehaviour {
    public GameObject main;
    public GameObject science;
    public RectTransform panels;
    public MoreMenuController moreMenu;
    public Image panelBackground;

    [System.Serializable]
    public class MenuButtons {
        public Button loginButton;
        public Button logoutButton;
        public Button Quit;
    }
    public MenuButtons menuButtons;
    public TrackListWriter trackList;

    public GameObject tracks;
    public bool fromGame = false;

    public static GameObject previousScreen = null;

    void Start() {
        LoginManager.OnClose += Login;
    }

    void Update() {
        // Escape resets the frame and returns to the main menu from anywhere.
        if (Input.GetKeyDown(KeyCode.Escape)) {
            QuantumMoves.Frame.Reset();
            QuantumMoves.MainMenu.ActivateMenu(main);
            QuantumMoves.Frame.gameObject.SetActive(false);
        }
    }

    public static void SetPrevious(GameObject origin) {
        previousScreen = origin;
    }

    /// <summary>
    /// Instance wrapper so UI events, which call instance methods, can set the static previous
    /// screen.
    /// </summary>
    public void SetPreviousB(GameObject origin) {
        SetPrevious(origin);
    }

    public void Back() {
        QuantumMoves.MainMenu.ActivateMenu(previousScreen);
    }

    public void ActivateMenu(GameObject target) {
        QuantumMoves.MainLoop.ActivateQFrame(target == null);

        bool menu = (target == null);
        bool home = (target == QuantumMoves.MainMenu.main);

        moreMenu.gameObject.SetActive(!menu && !home);
        QuantumMoves.MainMenu.main.SetActive(!menu && home);
        panelBackground.GetComponent<Image>().enabled = !menu;

        if (!menu) {
            if (home) target.SetActive(true);
            else moreMenu.ActivatePanel(target);
        }
    }

    public void OpenLogin() {
        LoginManager.instance.OpenLogin();
    }

    /// <summary>
    /// Handler for the login manager's close event: shows logout when logged in, login otherwise.
    /// </summary>
    void Login(bool login) {
        menuButtons.loginButton.gameObject.SetActive(!login);
        menuButtons.logoutButton.gameObject.SetActive(login);
    }

    public void Continue() {
        // A missing key yields 0, so the first level.
        var i = PlayerPrefs.GetInt("CURRENT_LEVEL");
        ActivateMenu(null);
        QuantumMoves.LevelManager.StartLevel(i, 0);
    }

    public void StartTutorial() {
        if (QuantumMoves.Tutorial != null) ClearTutorial();

        QuantumMoves.MainMenu.ActivateMenu(null);
        QuantumMoves.Tutorial = new Tutorial();
    }

    public void ClearTutorial() {
        if(QuantumMoves.Tutorial == null) return;
        QuantumMoves.Tutorial.EndTutorial();
        QuantumMoves.Tutorial = null;
    }

    public void ClearProgress(){
        // Removes every saved key, including the counters read by the help and login prompts.
        PlayerPrefs.DeleteAll();
    }

    public void SkipToBringHomeWater() {
        QuantumMoves.MainMenu.ActivateMenu(null);
        var lvls = QuantumMoves.LevelManager.levels;
        for (int i = 0; i < lvls.Length; i++)
        {
            // Starts the first level with this name; with no match, gameplay is shown without
            // starting a level.
            if (lvls[i].levelName == "Bring Home Water"){
                QuantumMoves.LevelManager.StartLevel(lvls[i], 0);
                break;
            }
        }
    }

    public void VisitOnline() {
        Application.OpenURL("https://www.citizen-science.example/");
    }

    public void Quit() {
        Application.Quit();
    }
}
