/*
 * A contract that decides, from a QFrame and a level, whether victory holds.
 */
namespace VectorFormation
{
    public interface IQMVictoryConditions
    {
        bool CheckVictoryConditions(QFrame frame, IQMLevel level);
    }
}
