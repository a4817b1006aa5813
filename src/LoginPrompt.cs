/*
 * Slides a login prompt into view after a number of completed frames, unless a user is already
 * logged in. A countdown decides when: each frame completion lowers it, DismissLogin raises it
 * again, and at zero or below the prompt slides in on every completion.
 */
using UnityEngine;
using Parse;
using DG.Tweening;
using UnityEngine.UI;
using Google2u;

public class LoginPrompt : MonoBehaviour {
    Vector2[] anchorPos;
    bool dismissLogin;
    int dismisses;
    int completionTick = 5;
    public Image dimmedBackground;
    Color initDim;

    void Start() {
        initDim = dimmedBackground.GetComponent<Image>().color;
        // Index 0 is the shown position; index 1 is the starting position raised by 5 units, used
        // to hide the prompt.
        anchorPos = new Vector2[] { Vector2.zero, new Vector2(gameObject.GetComponent<RectTransform>().anchoredPosition.x, gameObject.GetComponent<RectTransform>().anchoredPosition.y + 5) };
        PlayerPrefs.SetInt("gameStart", PlayerPrefs.GetInt("gameStart") + 1);
        // The launch counter resets dismissLogin every second start.
        if (PlayerPrefs.GetInt("gameStart") >= 2) {
            PlayerPrefs.SetInt("dismissLogin", 0);
            PlayerPrefs.SetInt("gameStart", 0);
        }
        QuantumMoves.MainLoop.onframeCompleted += CountFrameCompletion;
    }

    public void SlidePrompt(int posValue = 0) {
        if(ParseUser.CurrentUser != null) return;
        transform.GetComponent<RectTransform>().DOAnchorPos(anchorPos[posValue], 0.8f, true).SetEase(Ease.OutBounce);
        if (posValue == 0) {
            dimmedBackground.DOColor(new Color(initDim.r, initDim.g, initDim.b, 0.79f), 0.3f);
            dimmedBackground.gameObject.SetActive(true);
        } else if (posValue == 1) {
            dimmedBackground.GetComponent<Image>().color = initDim;
            dimmedBackground.gameObject.SetActive(false);
        }
    }

    public void DismissLogin() {
        dismisses++;
        // Each dismissal waits longer: first 5 completions, then 10, then 15.
        completionTick = 5 * dismisses;
    }

    public void OpenLogin(){
        QuantumMoves.InGameMenu.qmScoreScreen.LoginHighscore();
    }

    void CountFrameCompletion() {
        completionTick--;
        if (completionTick <= 0) SlidePrompt();
    }

}
