namespace QPhysics
{
    /// <summary>
    /// One level's physics (hbar = m = 1): the grid, the time step, the player's well with its start
    /// point and range, the static wells and the target well. Read from a level file by JSONLevel.
    /// </summary>
    public class Level
    {
        public string id;
        public string name;
        public Grid grid;
        public double dt;
        public int stepsPerFrame;
        public PlayerWell well;
        public Well[] staticWells = new Well[0];
        public Target target;

        /// <summary>
        /// points grid points from xMin to xMax; the wave is zero at both ends.
        /// </summary>
        public class Grid
        {
            public double xMin;
            public double xMax;
            public int points;
        }

        /// <summary>
        /// The player's Gaussian well: its width, start point, and the range it can be dragged in.
        /// </summary>
        public class PlayerWell
        {
            public double width;
            public double startX;
            public double startDepth;
            public double xMin;
            public double xMax;
            public double maxDepth;
        }

        public class Well
        {
            public double x;
            public double depth;
            public double width;
        }

        /// <summary>
        /// The target state is the ground state of a well of the player's width here.
        /// </summary>
        public class Target
        {
            public double x;
            public double depth;
        }
    }
}
