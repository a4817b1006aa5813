/*
 * Updates the in-game HUD: timer and fidelity text, stars on the fidelity bar, the level title,
 * and tweened help and level-info panels. Other code sets values through write-only properties and
 * calls the Show methods. Automatic help depends on saved success and failure counts and is
 * blocked while the dragger is enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Analytics;
using Google2u;
using DG.Tweening;
using Parse;

public class InGameGUI : MonoBehaviour {
    public Image fidelityBar;
    public Text timerText;
    float timeLeft;

    [Header("Stars")]
    public Transform starContainer;
    public FidelityBarStarBehaviour starPrefab;

    [Header("LevelInfo")]
    public RectTransform helpButton;
    public RectTransform helpBox;
    bool newFeature;
    public Text helpBoxText;
    public Text percentageFidelity;
    public RectTransform levelInfo;
    public Text levelNumber;
    public Text levelName;

    [Header("Tutorial")]
    public GameObject animationHand;
    public Animator tutorialAnimation;

    void Start() {
        DOTween.Init(false, true,LogBehaviour.ErrorsOnly);
    }

    public float SetTime{
        set{
            // Scales by 100 and formats the digits around a literal colon, so 12.34 becomes
            // "12:34".
            timerText.text = (value*100).ToString("00:00");
        }
    }
    public float SetFidelity{
        set{
            // A fraction is shown as a percentage with two decimals: 0.9876 gives "98.76%".
            percentageFidelity.text = (value * 100).ToString("0.00") + "%";
        }
    }

    public void SetFidelityStars(double[] targets){
        // Star objects already under the container, hidden ones too, are reused; new ones are
        // instantiated only when there are more targets than stars.
        var stars = starContainer.GetComponentsInChildren<FidelityBarStarBehaviour>(true);
        for (int i = 0; i < targets.Length; i++)
        {
            FidelityBarStarBehaviour star;
            if (i < stars.Length){
                star = stars[i];
                star.gameObject.SetActive(true);
            } else {
                star = Instantiate(starPrefab);
                star.transform.SetParent(starContainer);
                star.transform.localScale = Vector3.one;
            }
            star.Setup(targets[i]);

            // Offsets are copied from the prefab after reparenting so reused and new stars get the
            // same layout.
            star.GetComponent<RectTransform>().offsetMin = starPrefab.GetComponent<RectTransform>().offsetMin;
            star.GetComponent<RectTransform>().offsetMax = starPrefab.GetComponent<RectTransform>().offsetMax;
        }

        if (stars.Length > targets.Length){
            for (int i = targets.Length; i < stars.Length; i++)
            {
                stars[i].gameObject.SetActive(false);
            }
        }
    }
    public string SetLevelName {
        set {
            levelName.text = value;
            // Shows the one-based position of the current level's config in the level list; a
            // config not in the list gives -1 and so "0".
            levelNumber.text = (System.Array.IndexOf(QuantumMoves.LevelManager.levels, LevelManager.currentLevel.GetLevelConfig()) + 1).ToString();
        }
    }

    public void LearnMore() {
        // Ignored while the frame is running.
        if (QuantumMoves.Frame.qFrame.running()) return;
        MainMenuBehaviour.SetPrevious(null);
        QuantumMoves.MainMenu.ActivateMenu(QuantumMoves.MainMenu.science);
    }

    void Update(){
        if (Input.GetKeyDown(KeyCode.U)) {
            newFeature = true;
        }
    }

    public void ShowHelpButton() {
        // PlayerPrefs returns 0 for missing keys, so a new player with no star yet on the named
        // level gets the help box automatically. Past that, more than 8 fails resets the fail
        // count and opens the box once; otherwise only the help button jumps into view.
        if (PlayerPrefs.GetInt("SUCCESSES") < 5 && PlayerPrefs.GetInt("FAILS") < 3 && QuantumMoves.LevelManager.GetStarEarned("Move This") < 1) {
            ShowHelpBox(true);
        } else {
            if (PlayerPrefs.GetInt("FAILS") > 8) {
                PlayerPrefs.SetInt("FAILS", 0);
                ShowHelpBox(true);
            } else {
                helpButton.DOJumpAnchorPos(new Vector2(-16, 130), 5, 1, 0.3f, true);
            }
        }
    }

    public void ShowLevelInfo(bool show) {
        if (show) {
            levelInfo.DOAnchorPos(new Vector2(0, -65), 0.5f).SetEase(Ease.OutQuad);
        } else {
            levelInfo.DOAnchorPos(new Vector2(0, 20), 0.5f).SetEase(Ease.InBack);
        }

    }

    public void ShowHelpBox(bool show) {
        // Nothing changes while the dragger is enabled, hiding included.
        if (QuantumMoves.Frame.dragger.isEnabled) return;

        if (show) {
            tutorialAnimation.SetTrigger("Reset");
            helpBox.DOAnchorPos(new Vector2(0, 0), 0.3f, true);
            helpBox.DOScale(Vector3.one, 0.3f);
            helpButton.DOJumpAnchorPos(new Vector2(-16, 130), 5, 1, 0.3f);
            helpBoxText.text = Localization.GetLevelHelpString("ID_GeneralFeedback");
        } else {
			helpBox.DOAnchorPos(new Vector2(-500,130), 0.3f, true);
            helpBox.DOScale(Vector3.zero, 0.3f);
        }
    }
}
