/*
 * Controls the in-game drop menu and navigation menu, which slide between three placements, plus
 * the star display, tutorial info box and level navigation buttons. MoveMenu is the one path that
 * changes placement: it tweens both menus to the positions captured in Start, updates button
 * interactivity and, at the top placement, prepares the score screen or tutorial conclusion. Level
 * navigation goes through the shared level manager and then rechecks which previous and next
 * buttons may be used.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;
using Google2u;
using Parse;
using System.Collections.Generic;
using UnityEngine.Analytics;

public class IngameMenuController : MonoBehaviour, IPointerExitHandler, IPointerEnterHandler{
    Vector2[] dropMenuPos;
    Vector2[] navMenuPos;

    public Button topButton;
    public Button bottomButton;
    public Button retryButton;
    public Button previousButton;
    public Button nextButton;
    public RectTransform dropMenu;
    public RectTransform navMenu;
    public GameObject tutorialInfo;
    public GameObject showHintButton;
    public Text tutorialInfoTitle;
    public Text tutorialInfoText;
    public GameObject toggleDismissHelp;
    public GameObject endScreen;
    public Text endScreenInfo;
    public Text endScreenButton;
    public Text funFactText;
    Coroutine starsCoroutine;
    bool moveMenu;
    bool hasFocus;
    public QMScoreScreen qmScoreScreen;
    public GameObject tutorialConclusion;

    /// <summary>
    /// Values index the position arrays built in Start, so their order must match those arrays.
    /// </summary>
    public enum Placement {
        up = 0, middle = 1, down = 2
    }
    public Placement placement;
    public Image star1;
    public Image star2;
    public Image star3;

    public void ButtonCall(bool up) {
        if(QuantumMoves.Frame.dragger.isEnabled) return;
        
        // Moving up lowers the value toward Placement.up; reaching it blanks the score screen and
        // refreshes the highscore for the current level before the menu moves.
        var target = placement;
        if(up) { target-- ; } else { target++; }

        if (target == Placement.up) {
            qmScoreScreen.ShowBlankScorescreen();
            qmScoreScreen.UpdateHighscore(-1, LevelManager.currentLevel.GetName());
        }
        MoveMenu(target);
    }

    void Start() {
        // Index 0 is the up position, index 1 is the drop menu's offset from the nav menu, used
        // while the nav menu sits at zero, and index 2 keeps the scene layout positions as down.
        dropMenuPos = new Vector2[]{ new Vector2(-20, 0), dropMenu.anchoredPosition - navMenu.anchoredPosition, dropMenu.anchoredPosition };
        navMenuPos = new Vector2[]{ Vector2.zero, Vector2.zero, navMenu.anchoredPosition };
        QuantumMoves.Frame.qFrame.onStartPropagating+= HideMenu;
    }

    public void OnPointerEnter(PointerEventData eventData) {
        hasFocus = true;
    }
    public void OnPointerExit(PointerEventData eventData) {
        hasFocus = false;
    }

    void Update() {
        // A click while the menu is in the middle and the pointer is outside it, as tracked by the
        // enter and exit handlers, hides it.
        if (Input.GetMouseButtonDown(0) && placement == Placement.middle && !hasFocus) HideMenu();
    }

    public void HideTutorialBoxes() {
        tutorialInfo.SetActive(false);
        showHintButton.SetActive(false);
    }

    public void HideMenu() {
        MoveMenu(Placement.down);
        QuantumMoves.InGameGUI.ShowLevelInfo(false);
    }

    public void SuccessfullCompletion() {
        previousButton.interactable = true;
        retryButton.gameObject.SetActive(true);
        previousButton.gameObject.SetActive(false);
        nextButton.interactable = true;
        nextButton.animator.SetTrigger("BounceScale");
    }

    public void MoveMenu(Placement target) {
        QuantumMoves.InGameGUI.ShowHelpBox(false);
        placement = target;
        if (target == Placement.up) {
            UpdateFunFact();

            // A negative current level shows the tutorial conclusion in place of the score screen.
            if (QuantumMoves.LevelManager.GetCurrentLevel() < 0) {
                qmScoreScreen.gameObject.SetActive(false);
                tutorialConclusion.SetActive(true);
            } else {
                tutorialConclusion.SetActive(false);
            }
        }

        dropMenu.DOAnchorPos(dropMenuPos[(int)placement], 0.3f, true);
        navMenu.DOAnchorPos(navMenuPos[(int)placement], 0.3f, true);
        // Top and bottom buttons are disabled at their own end placement.
        topButton.interactable = placement != Placement.up;
        bottomButton.interactable = placement != Placement.down;
        CheckNavigationButtons(QuantumMoves.LevelManager.GetCurrentLevel());
    }

    public void ShowStars(IQMLevel level) {
        SetStarsEarned(QuantumMoves.LevelManager.GetStarEarned(level.GetName()));
    }

    public void ScoreStars(IQMLevel level) {
        // Setting zero first stops any earlier reveal and blackens all three stars before the new
        // reveal starts.
        SetStarsEarned(0);
        starsCoroutine = StartCoroutine(ScoreStars(QuantumMoves.LevelManager.GetStarEarned(level.GetName())));
    }

    /// <summary>
    /// Reveals stars one at a time, 0.3 seconds apart: with 2 earned, stars one and two turn white
    /// and punch in scale, and star three turns black. The punch is skipped while the menu is down.
    /// </summary>
    IEnumerator ScoreStars(int starsEarned) {
        Image[] stars = { star1, star2, star3 };
        for (int i = 0; i < stars.Length; i++) {
            yield return new WaitForSeconds(0.3f);
            if (starsEarned - 1 >= i) {
                stars[i].color = Color.white;
                if (placement != Placement.down) stars[i].transform.DOPunchScale(Vector3.one, 0.2f, 0, 0.5f);
            } else {
                stars[i].color = Color.black;
            }
        }
    }

    public void SetStarsEarned(int count) {
        if (starsCoroutine != null) StopCoroutine(starsCoroutine);

        Image[] stars = { star1, star2, star3 };
        for (int i = 0; i < stars.Length; i++) {
            // A count of 2 whitens stars at indexes 0 and 1 and blackens index 2; 0 or less
            // blackens all.
            if (count - 1 >= i) {
                stars[i].color = Color.white;
            } else {
                stars[i].color = Color.black;
            }
        }
    }

    public void SetMenuPos(Vector2 targetPos) {
        dropMenu.anchoredPosition = targetPos;
    }
    void SetNavMenuPos(Vector2 targetPos) {
        navMenu.anchoredPosition = targetPos;
    }

    public void NextLevel() {
        retryButton.gameObject.SetActive(false);
        previousButton.gameObject.SetActive(true);
        // Without a star on the current level nothing else happens, though the retry and previous
        // buttons have already been switched.
        if (QuantumMoves.LevelManager.GetStarEarned(LevelManager.currentLevel.GetName()) < 1) return;
        MoveMenu(Placement.middle);
        QuantumMoves.InGameGUI.ShowLevelInfo(true);
        QuantumMoves.InGameGUI.ShowHelpButton();
        QuantumMoves.LevelManager.StartLevel(LevelManager.currentLevel.GetNextLevel(), 1);
        CheckNavigationButtons(QuantumMoves.LevelManager.GetCurrentLevel());
    }

    public void PreviousLevel() {
        MoveMenu(Placement.middle);
        int currentLevel = QuantumMoves.LevelManager.GetCurrentLevel();
        // Level 0 has no previous level, so the menu still moves to the middle but no level
        // starts.
        if (currentLevel > 0) QuantumMoves.LevelManager.StartLevel(currentLevel - 1, -1);
        currentLevel = QuantumMoves.LevelManager.GetCurrentLevel();

        CheckNavigationButtons(currentLevel);
    }

    public void PlayAgain() {
        retryButton.gameObject.SetActive(false);
        previousButton.gameObject.SetActive(true);
        QuantumMoves.InGameGUI.ShowLevelInfo(true);
        MoveMenu(Placement.middle);
    }

    public bool CheckNavigationButtons(int currentLevel) {
        // Negative levels return true without touching either button.
        if (currentLevel < 0) return true;
        previousButton.interactable = currentLevel > 0;
        // Next is allowed when the current level is not the last and has at least one star.
        var nextAccess = currentLevel < QuantumMoves.LevelManager.levels.Length - 1 && QuantumMoves.LevelManager.GetStarEarned(LevelManager.currentLevel.GetName()) > 0;
        nextAccess = (currentLevel == -1) ? (QuantumMoves.LevelManager.GetStarEarned(LevelManager.currentLevel.GetName()) == 3) : nextAccess;
        nextButton.interactable = nextAccess;
        return nextAccess;

    }

    public void ActivateTutInfo(int level, bool help = false) {
        // Only a positive level replaces the stored tutorial level; otherwise the last one is
        // reused in the keys, e.g. level 2 reads "ID_LEVEL2" and "ID_TITLE2".
        if (level > 0) Tutorial.level = level;
        // The non-help view always shows, resets the dismiss toggle to off and hides it; help text
        // appears only while that toggle is off.
        if (!help) {
            tutorialInfo.SetActive(true);
            toggleDismissHelp.GetComponent<Toggle>().isOn = false;
            toggleDismissHelp.SetActive(false);
            tutorialInfoText.text = Localization.GetTutorialString("ID_LEVEL" + Tutorial.level);
            tutorialInfoTitle.text = Localization.GetTutorialString("ID_TITLE" + Tutorial.level);
        } else if (help && !toggleDismissHelp.GetComponent<Toggle>().isOn) {
            tutorialInfo.SetActive(true);
            toggleDismissHelp.SetActive(true);
            tutorialInfoText.text = Localization.GetTutorialString("ID_HELP" + Tutorial.level);
            tutorialInfoTitle.text = Localization.GetTutorialString("ID_TITLE" + Tutorial.level);
        }
    }

    public void LearnMore() {
        MainMenuBehaviour.SetPrevious(null);
        QuantumMoves.MainMenu.ActivateMenu(QuantumMoves.MainMenu.science);
    }

    public void Home() {
        retryButton.gameObject.SetActive(false);
        previousButton.gameObject.SetActive(true);
        MainMenuBehaviour.SetPrevious(null);
        QuantumMoves.MainLoop.ActivateQFrame(false);
        QuantumMoves.MainMenu.ActivateMenu(QuantumMoves.MainMenu.tracks);
        MoveMenu(Placement.down);
    }

    /// <summary>
    /// Showing the end screen records endScreenShown as 1 in PlayerPrefs; hiding leaves it.
    /// </summary>
    public bool ActivateEndScreen{
        set{
            endScreen.SetActive(value);
            if (value){
                PlayerPrefs.SetInt("endScreenShown", 1);
            }
        }
    }

    void UpdateFunFact(){
        funFactText.text = Localization.GetFunFact();
    }
}
