// Stand-in for the game's physics API behind MyAPIGateway.Physics: rays cast against the blocks of grids that have physics.
using Sandbox.Game.Entities;
using VRage.Game.Entity;
using VRage.Game.ModAPI;
using VRage.ModAPI;
using VRageMath;

namespace Sandbox.ModAPI
{
    internal class MyPhysicsApi : IMyPhysics
    {
        public bool CastRay(Vector3D from, Vector3D to, out IHitInfo hitInfo)
        {
            hitInfo = null;
            MyCubeGrid first = null;
            double best = double.MaxValue;
            foreach (MyEntity e in MyEntities.All)
            {
                // Only grids have bodies to hit here, and a grid without physics has none.
                if (e is MyCubeGrid grid && grid.Physics != null && grid.Intersects(from, to, out double fraction)
                    && fraction < best)
                {
                    best = fraction;
                    first = grid;
                }
            }

            if (first == null)
            {
                return false;
            }

            hitInfo = new HitInfo(first);
            return true;
        }

        private sealed class HitInfo : IHitInfo
        {
            public HitInfo(IMyEntity hitEntity)
            {
                HitEntity = hitEntity;
            }

            public IMyEntity HitEntity { get; }
        }
    }
}
