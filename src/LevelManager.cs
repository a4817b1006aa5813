using System;
using UnityEngine;

public class LevelManager : MonoBehaviour
{
    public LevelConfig[] levels;
    public LevelConfig[] tutorialLevels;
    public static IQMLevel currentLevel;

    public void StartLevel(IQMLevel level, int direction)
    {
        // Set before the load so the dragger's reset shows the new level's hint; a refused load
        // (the frame still sliding) puts the old level back and changes nothing.
        IQMLevel previous = currentLevel;
        currentLevel = level;
        if (!QuantumMoves.Frame.LoadLevel(level.GetLevelConfig().levelID, direction))
        {
            currentLevel = previous;
            return;
        }
        level.Setup();

        QuantumMoves.InGameGUI.SetLevelName = level.GetName();
        QuantumMoves.InGameGUI.SetFidelityStars(level.GetLevelConfig().starLimits);
        QuantumMoves.InGameGUI.SetTime = level.GetTimeLimit();
        QuantumMoves.InGameMenu.ShowStars(level);
        int index = GetCurrentLevel();
        QuantumMoves.InGameMenu.CheckNavigationButtons(index);
        if (index >= 0) PlayerPrefs.SetInt("CURRENT_LEVEL", index);
    }

    public void StartLevel(int index, int direction)
    {
        StartLevel(new QMLevel(levels[index]), direction);
    }

    public void StartLevel(LevelConfig config, int direction)
    {
        StartLevel(new QMLevel(config), direction);
    }

    /// <summary>
    /// The current level's index in levels; -1 in the tutorial.
    /// </summary>
    public int GetCurrentLevel()
    {
        return Array.IndexOf(levels, currentLevel.GetLevelConfig());
    }

    public int GetStarEarned(string levelName)
    {
        return PlayerPrefs.GetInt(StarKey(levelName));
    }

    /// <summary>
    /// Keeps stars only when they beat the best earned on that level.
    /// </summary>
    public void SetStarEarned(string levelName, int stars)
    {
        if (stars > GetStarEarned(levelName)) PlayerPrefs.SetInt(StarKey(levelName), stars);
    }

    private static string StarKey(string levelName)
    {
        return "STARS_" + levelName;
    }
}
