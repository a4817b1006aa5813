/*
 * Tutorial level that never awards score and counts reached drag targets as extra stars. A
 * delivery advances only when all targets are reached and the stars reach the threshold count;
 * otherwise the targets are placed again. After the last tutorial level, the tutorial ends and the
 * first regular level follows.
 */
using UnityEngine;
using VectorFormation;


public class QMTutorialLevel : IQMLevel
{
    private LevelConfig config;

    private IQMVictoryConditions VC;


    /// <summary>
    /// -1 means use Tutorial.initialWaveScale; any other value, including 0, goes straight to the
    /// drawer.
    /// </summary>
    public QMTutorialLevel(LevelConfig config, float scaleWave = -1)
    {

        this.config = config;
        if (scaleWave == -1)
        {
            scaleWave = QuantumMoves.Tutorial.initialWaveScale;
        }
        QuantumMoves.Frame.drawer.scaleWave = scaleWave;

        // Targets are placed here and again in Setup. SetupDragTargets removes the earlier set
        // first, so none are doubled.
        QuantumMoves.DragTargetCreator.SetupDragTargets(config.dragTargets);
        VC = QMLevelUtils.getVictoryConditions(config.VictoryConditions, this);
       
    }

    public void Setup()
    {
        QuantumMoves.DragTargetCreator.SetupDragTargets(config.dragTargets);
        for (int i = 0; i < config.Setups.Length; i++)
        {
            QMLevelUtils.getLevelSetup(config.Setups[i], this).Setup();
        }
    }

    public int AwardScore(QFrame frame)
    {
        return 0;
    }

    public bool CheckVictoryConditions(QFrame frame)
    {
        
        return VC.CheckVictoryConditions(frame, this);
    }


    public double GetFidelityLimit()
    {
        return config.fidelityLimit;
    }

    public int GetStarsEarned(QFrame frame)
    {
        int eligibleStars = 0;
        for (int i = 0; i < config.starLimits.Length; i++)
        {
            if (GetStarLimit(i) > frame.fidelity())
            {
                break;
            }
            else
            {
                eligibleStars++;
            }
        }
        // Thresholds 0.3, 0.7, 0.9 with fidelity 0.8 give 2, plus one reached target gives 3.
        eligibleStars += QuantumMoves.DragTargetCreator.CompletedDragTargets();
        return eligibleStars;
    }

    public float GetTimeLimit()
    {
        return config.timeLimit;
    }

    public bool ResolveDelivery(QFrame frame)
    {
        bool tutorialNextLevel = false;
        if (QuantumMoves.DragTargetCreator.CheckDragSuccess())
        {
            // With three thresholds, 3 is needed, so reached targets can make up for missed
            // fidelity stars.
            if (GetStarsEarned(frame) >= config.starLimits.Length)
            {
                tutorialNextLevel = true;
            }
        }

        // Placing targets again after the check clears every isReached for the next attempt.
        QuantumMoves.DragTargetCreator.SetupDragTargets(config.dragTargets);

        return tutorialNextLevel;
    }

    public double GetStarLimit(int star)
    {
        return config.starLimits[star];
    }

    public LevelConfig GetLevelConfig()
    {
        return config;
    }

    public IQMLevel GetNextLevel()
    {
        // Targets are removed before the next level places its own.
        QuantumMoves.DragTargetCreator.RemoveDragTargets();
        IQMLevel nextLevel = null;
        LevelConfig[] l = QuantumMoves.LevelManager.tutorialLevels;
        for (int i = 0; i < l.Length - 1; i++)
        {
            if (l[i] == config)
            {
                QuantumMoves.InGameMenu.ActivateTutInfo(i + 1, false);
                nextLevel = new QMTutorialLevel(l[i + 1]);
                break;
            }
        }
        // Null when the config is the last tutorial level or not listed.
        if (nextLevel == null)
        {
            QuantumMoves.InGameMenu.ActivateTutInfo(4, false);
            // The regular level is built before EndTutorial restores the wave scale and GUI.
            nextLevel = new QMLevel(QuantumMoves.LevelManager.levels[0]);
            QuantumMoves.Tutorial.EndTutorial();
        }

        return nextLevel;
    }

    public string GetName()
    {
        return config.levelName;
    }
}
