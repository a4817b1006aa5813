/// <summary>
/// A playable level: QMLevel for regular levels, QMTutorialLevel for tutorial steps.
/// </summary>
public interface IQMLevel
{
    void Setup();
    int AwardScore(QFrame frame);
    bool CheckVictoryConditions(QFrame frame);
    bool ResolveDelivery(QFrame frame);
    int GetStarsEarned(QFrame frame);
    float GetTimeLimit();
    double GetFidelityLimit();
    double GetStarLimit(int star);
    LevelConfig GetLevelConfig();
    IQMLevel GetNextLevel();
    string GetName();
}
