/*
 * Creates DragTarget children, places them from physics-space coordinates and keeps the current
 * set. SetupDragTargets replaces any earlier set, and the check methods report on that set.
 */
using UnityEngine;
using VectorFormation;

public class DragTargetCreator : MonoBehaviour {

    public DragTarget dragTargetPrefab;

    private DragTarget[] dragTargets;

    public DragTarget CreateDragTarget()
    {
        DragTarget dT = Instantiate(dragTargetPrefab);

        dT.transform.SetParent(transform);
        return dT;
    }

    public DragTarget[] SetupDragTargets(Vector2[] targets)
    {
        // Clearing first means repeated setup calls never leave old targets behind.
        RemoveDragTargets();

        dragTargets = new DragTarget[targets.Length];
        for (int i = 0; i < dragTargets.Length; i++)
        {
            var dT = QuantumMoves.DragTargetCreator.CreateDragTarget();
            var world = new Vector3();
            // x and y are converted separately from physics units to Unity units, and z stays 0.
            world.x = QuantumMoves.Frame.qFrame.worldAxis.physicsXToUnity(targets[i].x);
            world.y = QuantumMoves.Frame.qFrame.worldAxis.physicsYToUnity(targets[i].y);

            dT.transform.position = world;
            dragTargets[i] = dT;
        }

        return dragTargets;
    }

    public void RemoveDragTargets()
    {
        // Null means no set exists, so a second call in a row returns here and does nothing.
        if (dragTargets == null)
            return;

        for (int i = 0; i < dragTargets.Length; i++)
        {
            dragTargets[i].Destroy();
        }
        dragTargets = null;
    }

    /// <summary>
    /// Needs a set from SetupDragTargets since the last removal, because dragTargets is read
    /// directly. An empty set returns true.
    /// </summary>
    public bool CheckDragSuccess()
    {
        for (int i = 0; i < dragTargets.Length; i++)
        {
            if (!dragTargets[i].isReached)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Example: three targets with two reached returns 2.
    /// </summary>
    public int CompletedDragTargets()
    {
        int val = 0;
        for (int i = 0; i < dragTargets.Length; i++)
        {
            if (dragTargets[i].isReached)
            {
                val++;
            }
        }
        return val;
    }
}
