/// <summary>
/// Three level setup choices: none, tutorialStart and activateGUI.
/// </summary>
public enum QMLevelSetup { none, tutorialStart, activateGUI }
