using UnityEngine;

/// <summary>
/// A star limit's marker on the fidelity bar.
/// </summary>
public class FidelityBarStarBehaviour : MonoBehaviour
{
    public void Setup(double target)
    {
        // At that fraction of the bar's width, measured from the bar's centre.
        float width = ((RectTransform)transform.parent).sizeDelta.x;
        GetComponent<RectTransform>().anchoredPosition = new Vector2(((float)target - 0.5f) * width, 0);
    }
}
