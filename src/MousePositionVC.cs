/*
 * Victory needs every drag target reached and also fidelity strictly above the level's limit.
 */
using VectorFormation;

public class MousePositionVC : IQMVictoryConditions
{

    public MousePositionVC()
    {
    }

    public bool CheckVictoryConditions(QFrame frame, IQMLevel level)
    {
        if (QuantumMoves.DragTargetCreator.CheckDragSuccess() && frame.fidelity() > level.GetFidelityLimit())
        {
            return true;
        }
        return false;
    }
}
