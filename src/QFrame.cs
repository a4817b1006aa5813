/*
 * Runs a level's wave simulation and maps it to world units on this component's transform.
 * setLevel loads a level file into a QPhysics.Solver and fixes WorldAxis's physics range, then
 * resets. After start, Update advances the solver each frame until stop or reset. updatePotential
 * turns pointer positions into well moves, and the getters turn solver state into world points for
 * drawing and logging. Without a level, the getters return zeros or empty arrays.
 */
using System;
using UnityEngine;
using QPhysics;

/// <summary>
/// One simulation frame: the level's potential, the player's well and the atom's wave function.
/// The wave runs in a QPhysics.Solver; this component maps it to world units on its own transform.
/// </summary>
public class QFrame : MonoBehaviour
{
    public event Action onFrameReset;
    public event Action onStartPropagating;

    public string levelString;
    public WorldAxis worldAxis = new WorldAxis();

    public struct PhysicsPoint { public double x; public double amp; public double dTime; }

    /// <summary>
    /// Maps physics coordinates to world units on this frame's transform.
    /// </summary>
    public class WorldAxis
    {
        // The grid's x range spans the transform's width, the potential range its height, around its position.
        internal Transform frame;
        /// <summary>
        /// The physics range drawn across the transform. setLevel fills it; until then frame is
        /// null.
        /// </summary>
        internal double xMin, xMax, yMin, yMax;

        public float physicsXToUnity(float x)
        {
            if (frame == null) return x;
            // Centre of the range maps to the transform's position and the full range to its
            // scale: xMin -5, xMax 5, scale 10, position 0 sends x 2.5 to 2.5.
            return frame.position.x + (float)((x - (xMin + xMax) / 2) / (xMax - xMin)) * frame.localScale.x;
        }

        public float physicsYToUnity(float y)
        {
            if (frame == null) return y;
            return frame.position.y + (float)((y - (yMin + yMax) / 2) / (yMax - yMin)) * frame.localScale.y;
        }

        internal double unityXToPhysics(float x)
        {
            // Inverse of physicsXToUnity, used to read the pointer back into physics units.
            return (xMin + xMax) / 2 + (x - frame.position.x) / frame.localScale.x * (xMax - xMin);
        }

        internal double unityYToPhysics(float y)
        {
            return (yMin + yMax) / 2 + (y - frame.position.y) / frame.localScale.y * (yMax - yMin);
        }
    }

    private Solver solver;
    private bool isRunning;

    private void Update()
    {
        if (isRunning && solver != null)
        {
            // stepsPerFrame solver steps per rendered frame, and only between start and stop or
            // reset.
            solver.Advance(solver.level.stepsPerFrame);
        }
    }

    /// <summary>
    /// A null or empty id leaves the frame without a level (the passive frame before any slide).
    /// </summary>
    public void setLevel(string id)
    {
        levelString = id;
        solver = null;
        if (!string.IsNullOrEmpty(id))
        {
            TextAsset file = Resources.Load<TextAsset>("Levels/" + id);
            if (file == null)
            {
                throw new UnityException("No level file Levels/" + id);
            }
            Level level = new LevelCreator(file.text).GetLevel();
            solver = new Solver(level);

            // deepest is the well's maxDepth plus the deepest static well: maxDepth 3 with static
            // depths 1 and 2 gives 5. With no static wells it stays at maxDepth.
            double deepest = level.well.maxDepth;
            double staticDepth = 0;
            for (int i = 0; i < level.staticWells.Length; i++)
            {
                staticDepth = Math.Max(staticDepth, level.staticWells[i].depth);
            }
            deepest += staticDepth;
            worldAxis.frame = transform;
            worldAxis.xMin = level.grid.xMin;
            worldAxis.xMax = level.grid.xMax;
            // The y range runs from 5 below zero to 0.5 above it for deepest 5, which leaves a
            // little headroom over the flat potential.
            worldAxis.yMin = -deepest;
            worldAxis.yMax = 0.1 * deepest;
        }
        // Runs even for an empty id, so the frame stops and reset listeners still fire.
        reset();
    }

    public void reset()
    {
        isRunning = false;
        if (solver != null)
        {
            solver.Reset();
            // Only the frame that QuantumMoves.Frame shows moves the shared target area.
            if (QuantumMoves.Frame != null && QuantumMoves.Frame.qFrame == this && QuantumMoves.Frame.targetArea != null)
            {
                Transform area = QuantumMoves.Frame.targetArea.transform;
                double x = solver.level.target.x;
                // The target sits at its depth below the static potential at its x, measured the
                // same way as WellBottom.
                area.position = new Vector3(worldAxis.physicsXToUnity((float)x),
                    worldAxis.physicsYToUnity((float)(solver.StaticPotential(x) - solver.level.target.depth)), area.position.z);
            }
        }
        if (onFrameReset != null)
        {
            onFrameReset();
        }
    }

    public void start()
    {
        isRunning = true;
        if (onStartPropagating != null)
        {
            onStartPropagating();
        }
    }

    public void stop()
    {
        isRunning = false;
    }

    public bool running()
    {
        return isRunning;
    }

    public double fidelity()
    {
        return solver == null ? 0 : solver.Fidelity();
    }

    public float[] getPotential(int i)
    {
        // An empty array stands for no curve when no level is loaded.
        if (solver == null) return new float[0];
        float[] potential = new float[solver.Points];
        for (int j = 0; j < potential.Length; j++)
        {
            potential[j] = worldAxis.physicsYToUnity((float)solver.Potential(j));
        }
        return potential;
    }

    public float[] getXAxis(int i)
    {
        if (solver == null) return new float[0];
        float[] xAxis = new float[solver.Points];
        for (int j = 0; j < xAxis.Length; j++)
        {
            xAxis[j] = worldAxis.physicsXToUnity((float)solver.x[j]);
        }
        return xAxis;
    }

    public Vector3 getCurrentPoint(int i)
    {
        if (solver == null) return Vector3.zero;
        return WellBottom(solver.wellX, solver.wellAmp);
    }

    public Vector3 getStartPoint(int i)
    {
        if (solver == null) return Vector3.zero;
        return WellBottom(solver.level.well.startX, solver.level.well.startDepth);
    }

    /// <summary>
    /// The pointer marks where the well's bottom should go (x, and depth below the static wells there).
    /// steps: the number of physics time steps the well takes to glide there (not frames).
    /// </summary>
    public void updatePotential(float screenX, float screenY, int steps)
    {
        if (solver == null) return;
        Vector3 world = Camera.main.ScreenToWorldPoint(new Vector3(screenX, screenY, 0));
        Level.PlayerWell well = solver.level.well;
        // The pointer's x is kept inside the well's drag range.
        double x = Math.Clamp(worldAxis.unityXToPhysics(world.x), well.xMin, well.xMax);
        // Depth is measured down from the static potential at x. A pointer above that potential
        // clamps to 0, and one deeper than maxDepth clamps to maxDepth.
        double amp = Math.Clamp(solver.StaticPotential(x) - worldAxis.unityYToPhysics(world.y), 0, well.maxDepth);
        solver.MoveWell(x, amp, steps);
    }

    public PhysicsPoint getCurrentPointPhysics()
    {
        PhysicsPoint point = new PhysicsPoint();
        // Without a level all three fields stay 0.
        if (solver != null)
        {
            point.x = solver.wellX;
            point.amp = solver.wellAmp;
            // The physical time covered by one rendered frame: for example, 4 steps per frame at
            // dt 0.01 gives 0.04.
            point.dTime = solver.level.stepsPerFrame * solver.level.dt;
        }
        return point;
    }

    private Vector3 WellBottom(double x, double amp)
    {
        return new Vector3(worldAxis.physicsXToUnity((float)x), worldAxis.physicsYToUnity((float)(solver.StaticPotential(x) - amp)), 0);
    }
}
