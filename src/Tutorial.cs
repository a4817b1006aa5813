/*
 * Constructing this starts the tutorial: it records the wave scale, hides the GUI, starts the
 * first tutorial level and shows the first info. EndTutorial removes targets, saves the "tutorial"
 * preference as 1, shows the GUI and restores the scale.
 */
using UnityEngine;
using DG.Tweening;

public class Tutorial {

    public static int level = 0;

    public float initialWaveScale;

    // Use this for initialization
    public Tutorial () {

        level = 0;

        initialWaveScale = QuantumMoves.Frame.drawer.scaleWave;
        // Later tutorial levels and EndTutorial reuse this value, so 0 is rejected.
        if (initialWaveScale == 0)
        {
            throw new UnityEngine.UnityException("Wave scale is 0 when tutorial starts!");
        }

		QuantumMoves.InGameGUI.gameObject.SetActive(false);
        // Passing 0 rather than -1 sets the drawer's wave scale to 0 for the first level.
        QuantumMoves.LevelManager.StartLevel (new QMTutorialLevel (QuantumMoves.LevelManager.tutorialLevels [0], 0),0);
        QuantumMoves.InGameMenu.ActivateTutInfo(0, false);
    }

    public void EndTutorial()
    {
        QuantumMoves.DragTargetCreator.RemoveDragTargets();
        PlayerPrefs.SetInt("tutorial", 1);
        QuantumMoves.InGameGUI.gameObject.SetActive(true);

        QuantumMoves.Frame.drawer.scaleWave = initialWaveScale;
        QuantumMoves.InGameMenu.HideTutorialBoxes();
    }
}
