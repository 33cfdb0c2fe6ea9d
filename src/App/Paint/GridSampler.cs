using PaintJob.App.Scheme;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Cube;
using VRage.Game;
using VRage.Game.Entity;
using VRageMath;

namespace PaintJob.App.Paint
{
    /// <summary>
    /// Turns a grid's blocks into the sample context the scheme engine works on.
    /// </summary>
    public static partial class GridSampler
    {
        private const string ObjectBuilderPrefix = "MyObjectBuilder_";

        /// <summary>Samples the grid and discards the hull colour profile.</summary>
        public static SchemeContext Sample(MyCubeGrid grid, uint seed)
        {
            // This calls the three-argument overload and drops the hull profile it fills. Callers
            // that need hull colours must call that overload directly.
            return Sample(grid, seed, out HullColorProfile unused);
        }
    }
}
