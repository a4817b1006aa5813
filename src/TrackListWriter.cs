using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Writes the level list on the tracks panel each time the panel opens.
/// </summary>
public class TrackListWriter : MonoBehaviour
{
    /// <summary>
    /// Prefab of one entry: a Button with two Text children, the level's name then its stars.
    /// </summary>
    public GameObject entryPrefab;
    public Transform container;

    void OnEnable()
    {
        // The panel can open before QuantumMoves.Awake has found the LevelManager.
        if (QuantumMoves.LevelManager == null) return;

        for (int i = container.childCount - 1; i >= 0; i--)
        {
            Destroy(container.GetChild(i).gameObject);
        }

        LevelManager levelManager = QuantumMoves.LevelManager;
        LevelConfig[] levels = levelManager.levels;
        float top = ((RectTransform)container).sizeDelta.y / 2;
        for (int i = 0; i < levels.Length; i++)
        {
            LevelConfig config = levels[i];
            GameObject entry = Instantiate(entryPrefab);
            entry.transform.SetParent(container, false);
            // Stacked from the container's top, as a vertical layout group would place them.
            RectTransform rect = (RectTransform)entry.transform;
            rect.anchoredPosition = new Vector2(0, top - (i + 0.5f) * rect.sizeDelta.y);
            entry.SetActive(true);

            Text[] texts = entry.GetComponentsInChildren<Text>(true);
            texts[0].text = config.levelName;
            texts[1].text = levelManager.GetStarEarned(config.levelName) + "/" + config.starLimits.Length;

            // Open as Next is: the first level, or one whose previous level has a star.
            Button button = entry.GetComponent<Button>();
            button.interactable = i == 0 || levelManager.GetStarEarned(levels[i - 1].levelName) > 0;
            button.onClick.AddListener(() =>
            {
                QuantumMoves.MainMenu.ActivateMenu(null);
                QuantumMoves.LevelManager.StartLevel(config, 0);
            });
        }
    }
}
