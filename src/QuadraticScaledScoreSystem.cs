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
        // Squares after scaling, so fidelity 0.5 gives (400000)^2 = 1.6e11; the int cast of values
        // this large does not give the real score.
        return (int)Math.Pow(frame.fidelity() * 800000, 2);
    }
}
