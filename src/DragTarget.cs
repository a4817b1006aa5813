/*
 * Marks a point the player must bring the frame's current point to. It starts at 30% alpha, and
 * each frame it checks the distance to point 0 of the active frame. Once that point is within one
 * unit, the target becomes fully opaque, punches its scale the first time, and stays flagged as
 * reached.
 */
using UnityEngine;
using DG.Tweening;
using VectorFormation;

using SVGImporter;


public class DragTarget : MonoBehaviour
{

    public bool isReached;

    public SVGImage graphic;
    private Color normalColor;

    private void Start()
    {
        // Cached so that SetAlpha changes only alpha and keeps the original RGB.
        normalColor = GetComponent<SVGImage>().color;
        SetAlpha(0.3f);
    }

    private void Update()
    {
        if (Vector3.Distance (transform.position, QuantumMoves.Frame.qFrame.getCurrentPoint (0)) < 1) //aprox precision in physics coord.
        {
            Success();
        }
    }

    private void Success()
    {
        SetAlpha(1);
        if (!isReached) {
            // Success runs on every frame while the point stays in range, so the punch is gated on
            // isReached, which is set only afterwards.
            transform.DOPunchScale (new Vector3 (1.1f, 1.1f, 1.1f), 0.2f, 0, 0.5f);
        }
        isReached = true;
    }

    public void Destroy()
    {
        Destroy(gameObject);
    }

    public void SetAlpha(float alpha)
    {
        Color c = normalColor;
        c.a = alpha;
        GetComponent<SVGImage>().color = c;
    }
}
