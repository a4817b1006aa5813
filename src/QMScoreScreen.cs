using UnityEngine;
using UnityEngine.UI;

public class QMScoreScreen : MonoBehaviour
{
    public Text scoreText;
    /// <summary>
    /// Where ParseHighscore puts the highscore rows.
    /// </summary>
    public Transform highscoreList;

    private int lastScore;
    private string lastLevelName;

    public void ShowBlankScorescreen()
    {
        // Shown again here because MoveMenu hides it during the tutorial.
        gameObject.SetActive(true);
        scoreText.text = string.Empty;
        // Removing a pending loading icon also stops that older listing from adding its rows.
        for (int i = highscoreList.childCount - 1; i >= 0; i--)
        {
            Destroy(highscoreList.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// A score of -1 lists the level's board; a score is saved and the ranks around the player listed.
    /// </summary>
    public void UpdateHighscore(int score, string levelName)
    {
        ShowBlankScorescreen();
        if (score < 0)
        {
            ParseHighscore.instance.LeaderBoards(highscoreList, levelName);
        }
        else
        {
            lastScore = score;
            lastLevelName = levelName;
            scoreText.text = score.ToString();
            ParseHighscore.instance.LeaderBoards(highscoreList, levelName, 0, 10, score);
        }
    }

    public void LoginHighscore()
    {
        LoginManager.OnClose -= LoginClosed;
        LoginManager.OnClose += LoginClosed;
        LoginManager.instance.OpenLogin();
    }

    void LoginClosed(bool loggedIn)
    {
        LoginManager.OnClose -= LoginClosed;
        // Saves the last score again, now under the player's name, and lists the board.
        if (loggedIn && lastLevelName != null) UpdateHighscore(lastScore, lastLevelName);
    }
}
