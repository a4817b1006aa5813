/*
 * Score rule that truncates fidelity times 800000 to an int. For example, fidelity 0.75 gives
 * 600000.
 */
using VectorFormation;

public class LinearScaledScoreSystem : IQMScoreSystem
{
    private double fidelity;
    private QFrame frame;
    private IQMLevel level;
    public LinearScaledScoreSystem(IQMLevel level)
    {
        this.level = level;
        frame = QuantumMoves.Frame.qFrame;
    }

    public int AwardScore(QFrame frame)
    {
        // Scales the frame's fidelity linearly: fidelity 1 gives 800000.
        return (int)(frame.fidelity() * 800000);
    }

    public void Reset()
    {
        fidelity = 0;
    }
}
