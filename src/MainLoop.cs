using System;
using System.Collections;
using UnityEngine;

public class MainLoop : MonoBehaviour
{
    /// <summary>
    /// The in-game canvas (HUD, in-game menu, data console, login prompt) shown while playing.
    /// </summary>
    public GameObject inGameCanvas;

    public event Action onframeCompleted;

    private float timer;

    public void ActivateQFrame(bool activate)
    {
        QuantumMoves.Frame.gameObject.SetActive(activate);
        inGameCanvas.SetActive(activate);
    }

    public void ResetLevel()
    {
        timer = LevelManager.currentLevel.GetTimeLimit();
    }

    void Update()
    {
        QFrame frame = QuantumMoves.Frame.qFrame;
        if (!frame.running()) return;

        timer -= Time.deltaTime;
        if (timer < 0) timer = 0;
        QuantumMoves.InGameGUI.SetTime = timer;

        double fidelity = frame.fidelity();
        QuantumMoves.InGameGUI.SetFidelity = (float)fidelity;
        QuantumMoves.InGameGUI.fidelityBar.fillAmount = (float)fidelity;

        QFrame.PhysicsPoint point = frame.getCurrentPointPhysics();
        ParseManager.instance.BuffHitPoint(point.x, point.amp, fidelity, point.dTime);

        if (timer <= 0)
        {
            // Locked so the later release cannot deliver the run a second time.
            QuantumMoves.Frame.dragger.LockInteraction(true);
            CompleteLevel(LevelManager.currentLevel);
        }
    }

    public void CompleteLevel(IQMLevel level)
    {
        QFrame frame = QuantumMoves.Frame.qFrame;
        frame.stop();
        QuantumMoves.DataConsole.RunConsole(false);
        QuantumMoves.DataConsole.ReadingData();

        // Stars before ResolveDelivery: a tutorial level rebuilds its drag targets there.
        string levelName = level.GetName();
        int stars = level.GetStarsEarned(frame);
        int score = level.AwardScore(frame);
        QuantumMoves.LevelManager.SetStarEarned(levelName, stars);
        bool success = level.ResolveDelivery(frame);

        string counter = success ? "SUCCESSES" : "FAILS";
        PlayerPrefs.SetInt(counter, PlayerPrefs.GetInt(counter) + 1);
        ParseManager.instance.FinishHit(level.GetLevelConfig().levelID);
        int index = QuantumMoves.LevelManager.GetCurrentLevel();
        QMAnalytics.CompleteDelivery(frame.fidelity(), level.GetTimeLimit() - timer, levelName, index + 1);
        if (onframeCompleted != null) onframeCompleted();

        IngameMenuController menu = QuantumMoves.InGameMenu;
        bool regular = index >= 0;
        if (regular && success)
        {
            menu.SuccessfullCompletion();
            menu.ScoreStars(level);
            menu.MoveMenu(IngameMenuController.Placement.up);
            QuantumMoves.ScoreScreen.UpdateHighscore(score, levelName);
            if (index == QuantumMoves.LevelManager.levels.Length - 1 && !PlayerPrefs.HasKey("endScreenShown"))
            {
                menu.ActivateEndScreen = true;
            }
        }
        else if (regular)
        {
            menu.ScoreStars(level);
            menu.MoveMenu(IngameMenuController.Placement.middle);
        }
        else if (success)
        {
            QuantumMoves.LevelManager.StartLevel(level.GetNextLevel(), 1);
        }
        else
        {
            menu.ActivateTutInfo(0, true);
            // Reset now: the step's rebuilt drag targets must not count the well where it was released.
            QuantumMoves.Frame.Reset();
        }

        StartCoroutine(AfterDelivery(regular && !success));
    }

    /// <summary>
    /// Leaves the result on screen for a second, then readies the frame for a new run.
    /// </summary>
    IEnumerator AfterDelivery(bool showHelp)
    {
        yield return new WaitForSeconds(1f);
        // A run started meanwhile (possible once a tutorial step has slid in) is left alone.
        if (QuantumMoves.Frame.qFrame.running()) yield break;

        QuantumMoves.DataConsole.StoppedDragging();
        QuantumMoves.Frame.Reset();
        // After the reset: the help box does not open while the dragger is enabled.
        if (showHelp) QuantumMoves.InGameGUI.ShowHelpButton();
    }
}
