/*
 * Maps config enum values to rule and setup objects. Unmatched values fall back to the
 * fidelity-limit victory rule, the linear score and the no-op setup.
 */
using VectorFormation;

public class QMLevelUtils
{
    public static IQMVictoryConditions getVictoryConditions(QMVictoryConditions VC, IQMLevel level)
    {
        switch (VC)
        {
            case QMVictoryConditions.fidelityLimit:
                return new FidelityLimitVC(level);

            case QMVictoryConditions.mousePosition:
                // This rule gets its level from the CheckVictoryConditions argument instead.
                return new MousePositionVC();

            default:
                return new FidelityLimitVC(level);
        }
    }

    public static IQMScoreSystem getScoreSystem(QMScoreSystem SS, IQMLevel level)
    {
        switch (SS)
        {
            case QMScoreSystem.linearScaled:
                return new LinearScaledScoreSystem(level);

            case QMScoreSystem.quadraticScaled:
                return new QuadraticScaledScoreSystem(level);

            default:
                return new LinearScaledScoreSystem(level);
        }
    }

    /// <summary>
    /// Returns a new instance on every call.
    /// </summary>
    public static IQMLevelSetup getLevelSetup(QMLevelSetup LS, IQMLevel level)
    {
        switch (LS)
        {
            case QMLevelSetup.none:
                return new QMLevelSetupNull();

            case QMLevelSetup.tutorialStart:
                return new QMLevelSetupTutorialStart(level);
                
            case QMLevelSetup.activateGUI:
                return new QMLevelSetupShowGUI(level);

            default:
                return new QMLevelSetupNull();
        }
    }
}
