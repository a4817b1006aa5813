/*
 * Simulates one atom on a level's grid. The constructor lays out the grid, sums the static wells
 * and finds two real ground states. The start state has the player's well at its start point, and
 * the target state has a well of the player's width at the target point with no static wells.
 * Reset copies the start state into psi. MoveWell queues a linear glide of the player's well,
 * which Advance applies one increment before each Crank-Nicolson Step, and Fidelity compares psi
 * with the target. Both states and psi keep a sum of squares of 1 and zero end points.
 */
using System;
using System.Numerics;

namespace QPhysics
{
    /// <summary>
    /// The wave of one atom on a level's grid (hbar = m = 1, zero at both ends) in the player's well
    /// plus the static wells, advanced by Crank-Nicolson steps so its norm stays 1.
    /// </summary>
    public class Solver
    {
        public readonly Level level;
        public readonly double[] x;
        /// <summary>
        /// Current centre and depth of the player's well; SetPotential writes them with v, and
        /// Advance starts each glide increment from them.
        /// </summary>
        public double wellX;
        public double wellAmp;

        private readonly int n;
        private readonly double dx;
        private readonly double[] staticV;
        /// <summary>
        /// Total potential: staticV plus the player's Gaussian, rebuilt by SetPotential whenever
        /// the well moves.
        /// </summary>
        private readonly double[] v;
        private readonly double[] targetState;
        private readonly double[] startState;
        private readonly Complex[] psi;
        private readonly Complex[] rhs;
        private readonly Complex[] c;

        /// <summary>
        /// Pending glide: its destination and the steps left; moveSteps 0 means the well stays put.
        /// </summary>
        private double moveX;
        private double moveAmp;
        private int moveSteps;

        public Solver(Level level)
        {
            this.level = level;
            n = level.grid.points;
            // n points span n - 1 gaps, so 5 points from 0 to 4 give dx = 1.
            dx = (level.grid.xMax - level.grid.xMin) / (n - 1);
            x = new double[n];
            staticV = new double[n];
            v = new double[n];
            psi = new Complex[n];
            rhs = new Complex[n];
            c = new Complex[n];
            for (int j = 0; j < n; j++)
            {
                x[j] = level.grid.xMin + j * dx;
                staticV[j] = StaticPotential(x[j]);
            }

            SetPotential(level.well.startX, level.well.startDepth);
            // v already holds the start potential from the line above, since Reset has not run
            // yet.
            startState = GroundState(v);
            double[] targetV = new double[n];
            for (int j = 0; j < n; j++)
            {
                // The target potential leaves out the static wells and uses the player's width
                // with the target's point and depth.
                targetV[j] = Gaussian(x[j], level.target.x, level.target.depth, level.well.width);
            }
            targetState = GroundState(targetV);
            Reset();
        }

        public int Points { get { return n; } }

        /// <summary>
        /// The start state with the well at its start point and no move pending.
        /// </summary>
        public void Reset()
        {
            SetPotential(level.well.startX, level.well.startDepth);
            moveSteps = 0;
            for (int j = 0; j < n; j++)
            {
                // startState is zero at both ends and Step never writes psi[0] or psi[n - 1], so
                // the walls stay at zero.
                psi[j] = startState[j];
            }
        }

        /// <summary>
        /// The well goes linearly to (x, amp) over the next steps time steps.
        /// </summary>
        public void MoveWell(double toX, double toAmp, int steps)
        {
            moveX = toX;
            moveAmp = toAmp;
            // A count of zero or less still becomes one step, so the division in Advance never
            // meets zero.
            moveSteps = Math.Max(1, steps);
        }

        public void Advance(int steps)
        {
            for (int s = 0; s < steps; s++)
            {
                if (moveSteps > 0)
                {
                    // Each step covers the remaining distance over the remaining steps, so the
                    // well lands exactly on the goal: from 0 to 3 in 3 steps it goes 1, 2, 3.
                    SetPotential(wellX + (moveX - wellX) / moveSteps, wellAmp + (moveAmp - wellAmp) / moveSteps);
                    moveSteps--;
                }
                Step();
            }
        }

        /// <summary>
        /// |&lt;target|psi&gt;|^2.
        /// </summary>
        public double Fidelity()
        {
            Complex overlap = Complex.Zero;
            for (int j = 0; j < n; j++)
            {
                // Both vectors have sum of squares 1, so the plain dot product is the overlap;
                // targetState is real, so no conjugate is needed.
                overlap += targetState[j] * psi[j];
            }
            double f = overlap.Real * overlap.Real + overlap.Imaginary * overlap.Imaginary;
            // Rounding can push the square slightly above 1; the cap keeps it within [0, 1].
            return Math.Min(1, f);
        }

        public double Potential(int j)
        {
            return v[j];
        }

        /// <summary>
        /// The static wells alone at any x.
        /// </summary>
        public double StaticPotential(double at)
        {
            double sum = 0;
            for (int i = 0; i < level.staticWells.Length; i++)
            {
                Level.Well w = level.staticWells[i];
                sum += Gaussian(at, w.x, w.depth, w.width);
            }
            return sum;
        }

        private static double Gaussian(double at, double centre, double depth, double width)
        {
            double d = (at - centre) / width;
            // A positive depth gives a dip below zero; depth 0 gives no well.
            return -depth * Math.Exp(-0.5 * d * d);
        }

        private void SetPotential(double toX, double toAmp)
        {
            wellX = toX;
            wellAmp = toAmp;
            for (int j = 0; j < n; j++)
            {
                v[j] = staticV[j] + Gaussian(x[j], wellX, wellAmp, level.well.width);
            }
        }

        // (1 + i dt H / 2) psi' = (1 - i dt H / 2) psi, H = -d2/dx2 / 2 + V on the inner points.
        private void Step()
        {
            // Central second difference: the kinetic term puts 1/dx^2 on the diagonal and -1/(2
            // dx^2) on each neighbour.
            double off = -0.5 / (dx * dx);
            Complex half = new Complex(0, 0.5 * level.dt);
            Complex a = half * off;
            for (int j = 1; j < n - 1; j++)
            {
                Complex h = (1 / (dx * dx) + v[j]) * psi[j] + off * (psi[j - 1] + psi[j + 1]);
                rhs[j] = psi[j] - half * h;
            }
            // Thomas algorithm: sub- and super-diagonal a, diagonal 1 + i dt (1/dx^2 + V) / 2.
            Complex prevC = Complex.Zero;
            // Zero start values drop the terms that would couple to the fixed end points.
            Complex prevD = Complex.Zero;
            for (int j = 1; j < n - 1; j++)
            {
                Complex b = 1 + half * (1 / (dx * dx) + v[j]);
                Complex m = b - a * prevC;
                prevC = a / m;
                prevD = (rhs[j] - a * prevD) / m;
                c[j] = prevC;
                rhs[j] = prevD;
            }
            // The last inner point's reduced value is already its answer; back substitution then
            // runs down to point 1.
            psi[n - 2] = rhs[n - 2];
            for (int j = n - 3; j >= 1; j--)
            {
                psi[j] = rhs[j] - c[j] * psi[j + 1];
            }
        }

        /// <summary>
        /// Lowest eigenvector of H with potential pot by inverse iteration, sum of squares 1.
        /// </summary>
        private double[] GroundState(double[] pot)
        {
            // The shift sits at least 1 below zero and below the lowest potential. The diagonal is
            // then at least 1/dx^2 + 1 against off-diagonal sums of 1/dx^2, so the sweep never
            // divides by zero. All eigenvalues are positive, and solving repeatedly magnifies the
            // lowest state most.
            double shift = 0;
            for (int j = 0; j < n; j++)
            {
                shift = Math.Min(shift, pot[j]);
            }
            shift -= 1;
            double off = -0.5 / (dx * dx);
            double[] phi = new double[n];
            double[] cc = new double[n];
            for (int j = 1; j < n - 1; j++)
            {
                // A flat positive start overlaps the positive ground state, so the iteration has
                // something to magnify.
                phi[j] = 1;
            }
            // Each pass scales every other component by (E0 - shift)/(Ek - shift) relative to the
            // ground state, over 400 fixed passes with no convergence test.
            for (int it = 0; it < 400; it++)
            {
                double prevC = 0;
                double prevD = 0;
                for (int j = 1; j < n - 1; j++)
                {
                    double m = 1 / (dx * dx) + pot[j] - shift - off * prevC;
                    prevC = off / m;
                    prevD = (phi[j] - off * prevD) / m;
                    cc[j] = prevC;
                    // phi[j] is read before it is overwritten, so the forward sweep works in
                    // place.
                    phi[j] = prevD;
                }
                for (int j = n - 3; j >= 1; j--)
                {
                    phi[j] -= cc[j] * phi[j + 1];
                }
                double norm = 0;
                for (int j = 0; j < n; j++)
                {
                    norm += phi[j] * phi[j];
                }
                norm = Math.Sqrt(norm);
                for (int j = 0; j < n; j++)
                {
                    // Normalising every pass keeps the values from drifting out of floating-point
                    // range.
                    phi[j] /= norm;
                }
            }
            return phi;
        }
    }
}
