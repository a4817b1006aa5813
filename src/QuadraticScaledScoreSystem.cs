using System;
using VectorFormation;

public class QuadraticScaledScoreSystem : IQMScoreSystem
{
    private IQMLevel level;
    public QuadraticScaledScoreSystem(IQMLevel level)
    {
        this.level = level;
    }

    public int AwardScore(QFrame frame)
    {
        // Squares the fidelity, then scales, so fidelity 0.5 gives 0.25 * 800000 = 200000.
        return (int)(Math.Pow(frame.fidelity(), 2) * 800000);
    }
}
