using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The highscore row prefab: CreateEntry puts a filled copy of it under the target.
/// </summary>
public class HighscoreEntry : MonoBehaviour, IParseHighscoreEntry
{
    public Text rankText;
    public Text userText;
    public Text scoreText;
    /// <summary>
    /// Coloured currentUserColor on the player's own row.
    /// </summary>
    public Image background;
    public Color currentUserColor = Color.white;

    public void CreateEntry(long rank, string user, long score, Transform target, bool currentUser)
    {
        HighscoreEntry entry = Instantiate(gameObject).GetComponent<HighscoreEntry>();
        entry.transform.SetParent(target, false);
        // Stacked from the list's top, as a vertical layout group would place them.
        RectTransform rect = (RectTransform)entry.transform;
        int row = target.GetComponentsInChildren<HighscoreEntry>(true).Length - 1;
        rect.anchoredPosition = new Vector2(0, ((RectTransform)target).sizeDelta.y / 2 - (row + 0.5f) * rect.sizeDelta.y);
        entry.rankText.text = rank.ToString();
        entry.userText.text = user;
        entry.scoreText.text = score.ToString();
        if (currentUser) entry.background.color = currentUserColor;
        entry.gameObject.SetActive(true);
    }
}
