/// <summary>
/// Two score scaling choices: linearScaled and quadraticScaled.
/// </summary>
public enum QMScoreSystem { linearScaled, quadraticScaled }
