/*
 * Regular level built from a LevelConfig. The constructor picks its victory and score rules
 * through QMLevelUtils, and Setup places drag targets and runs the configured steps. Stars come
 * from the threshold list. The next level is the config after this one in LevelManager.levels.
 */
using UnityEngine;
using VectorFormation;


public class QMLevel : IQMLevel
{
    public LevelConfig config;
    private IQMVictoryConditions VC;
    private IQMScoreSystem SS;

    public QMLevel(LevelConfig levelConfig)
    {
        this.config = levelConfig;
        // Passing this lets the rules read the level's limits.
        VC = QMLevelUtils.getVictoryConditions(config.VictoryConditions, this);
        SS = QMLevelUtils.getScoreSystem(config.ScoreSystem, this);
        
    }

    public void Setup()
    {
        QuantumMoves.DragTargetCreator.SetupDragTargets(config.dragTargets);
        for (int i = 0; i < config.Setups.Length; i++)
        {
            // Each step is a new object on every Setup call.
            QMLevelUtils.getLevelSetup(config.Setups[i], this).Setup();
        }
    }

    public int AwardScore(QFrame frame)
    {
        return SS.AwardScore(frame);
    }

    public bool CheckVictoryConditions(QFrame frame)
    {
        return VC.CheckVictoryConditions(frame, this);
    }

    public bool ResolveDelivery(QFrame frame)
    {
        if (CheckVictoryConditions(frame))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Counts leading thresholds at or below the fidelity. With 0.3, 0.7, 0.9: fidelity 0.75 gives
    /// 2, and exactly 0.3 gives 1.
    /// </summary>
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
        return eligibleStars;
    }

    public float GetTimeLimit()
    {
        return config.timeLimit;
    }

    public double GetFidelityLimit()
    {
        return config.fidelityLimit;
    }

    public double GetStarLimit(int star)
    {
        return config.starLimits[star];
    }

    public LevelConfig GetLevelConfig()
    {
        return config;
    }

    /// <summary>
    /// Returns this level when the config is last or not listed, because the loop never tests the
    /// final entry.
    /// </summary>
    public IQMLevel GetNextLevel()
    {
        QMLevel nextLevel = this;
        LevelConfig[] l = QuantumMoves.LevelManager.levels;
        for (int i = 0; i < l.Length - 1; i++)
        {
            if (l[i] == config)
            {
                nextLevel = new QMLevel(l[i + 1]);
                break;
            }
        }

        return nextLevel;
    }

    public string GetName()
    {
        return config.levelName;
    }
}
