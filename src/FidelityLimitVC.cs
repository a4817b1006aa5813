/*
 * Victory rule that passes only when the frame's fidelity is strictly above the level's fidelity
 * limit; a fidelity equal to the limit fails.
 */
using VectorFormation;

public class FidelityLimitVC : IQMVictoryConditions
{

    private IQMLevel level;

    public FidelityLimitVC(IQMLevel level)
    {
        this.level = level;
    }

    public bool CheckVictoryConditions(QFrame frame, IQMLevel level)
    {
        if (frame.fidelity() > level.GetFidelityLimit())
        {
            return true;
        }
        return false;
    }
}
