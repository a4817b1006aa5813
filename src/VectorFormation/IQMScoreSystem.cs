/*
 * A contract that turns one QFrame into an integer score award.
 */
namespace VectorFormation
{
    public interface IQMScoreSystem
    {
        int AwardScore(QFrame frame);
    }
}
