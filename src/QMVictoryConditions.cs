/// <summary>
/// Two victory condition kinds: fidelityLimit and mousePosition.
/// </summary>
public enum QMVictoryConditions { fidelityLimit, mousePosition }
