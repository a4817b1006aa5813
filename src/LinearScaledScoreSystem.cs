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
        // Reads the fidelity field, which is only ever set to 0 in the code here, not the frame's
        // fidelity.
        return (int)(fidelity * 800000);
    }

    public void Reset()
    {
        fidelity = 0;
    }
}
