/*
 * Asset with one level's data: names, setup steps, which victory and score rules apply, drag
 * target positions, star fidelity thresholds, a time limit, a hint direction and a feature type.
 */
using DG.Tweening;
using System;
using UnityEngine;

public class LevelConfig : ScriptableObject
{
    public string levelName;
    public string levelID;
    public QMLevelSetup Setup;
    public QMLevelSetup[] Setups;
    public QMVictoryConditions VictoryConditions;
    public QMScoreSystem ScoreSystem;

    public Vector2[] dragTargets;

    /// <summary>
    /// Derived from the first star threshold, or 0 when there are none. With the default thresholds
    /// this is 0.3.
    /// </summary>
    public double fidelityLimit
    {
        get
        {
            if (starLimits.Length < 1)
            {
                return 0;
            }
            else
            {
                return starLimits[0];
            }
        }
    }

    public enum HintType { none, up, down, left, right };
    public HintType hint;
    

    [Range(0, 1)]
    public double[] starLimits = new double[] { 0.3, 0.7, 0.9 };

    public float timeLimit = 20;

    public enum FeatureType { transport, tunnel, split, excited };

    public FeatureType featureType;


    /// <summary>
    /// Returns the enum name, such as "left". QMDragger shows arrows only for "left", "right" and
    /// "down", so "up" and "none" hide them.
    /// </summary>
    public string GetHint()
    {
        return hint.ToString();
    }

    public FeatureType levelFeature
    {
        get { return featureType; }
    }


}

/// <summary>
/// One step run in order by a level's Setup.
/// </summary>
public interface IQMLevelSetup
{
    void Setup();

}

/// <summary>
/// Setup step that does nothing; used for none and unknown values.
/// </summary>
public class QMLevelSetupNull : IQMLevelSetup
{

    public QMLevelSetupNull()
    {

    }

    public void Setup()
    {
    }
}

/// <summary>
/// Shows the in-game GUI; the level argument is ignored.
/// </summary>
public class QMLevelSetupShowGUI : IQMLevelSetup
{

    public QMLevelSetupShowGUI(IQMLevel level)
    {
        
    }

    public void Setup()
    {
        QuantumMoves.InGameGUI.gameObject.SetActive(true);
    }
}

/// <summary>
/// Hides the in-game GUI when a tutorial level starts.
/// </summary>
public class QMLevelSetupTutorialStart : IQMLevelSetup
{
    private IQMLevel level;

    public QMLevelSetupTutorialStart(IQMLevel level)
    {
        this.level = level;
    }

    public void Setup()
    {
        QuantumMoves.InGameGUI.gameObject.SetActive(false);
    }
}
