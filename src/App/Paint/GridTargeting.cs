using System.Collections.Generic;
using Sandbox.Game.Entities;
using Sandbox.ModAPI;
using VRage.Game;
using VRage.Game.Entity;
using VRage.Game.ModAPI;
using VRageMath;

namespace PaintJob.App.Paint
{
    /// <summary>
    /// Finds grids in front of or near the local player's controlled entity, and decides whether the player may paint them.
    /// </summary>
    public static class GridTargeting
    {
        /// <summary>Grid hit by a ray cast forward from the controlled entity, or null.</summary>
        public static MyCubeGrid GetGridInFrontOfPlayer(double distance = 100d)
        {
            // A null anywhere in the chain (no session, no player or nothing controlled) means
            // there is no target.
            VRage.ModAPI.IMyEntity controlled = MyAPIGateway.Session?.Player?.Controller?.ControlledEntity?.Entity;
            if (controlled == null)
            {
                return null;
            }

            Vector3D start = controlled.WorldMatrix.Translation;
            Vector3D end = start + controlled.WorldMatrix.Forward * distance;

            VRage.Game.ModAPI.IHitInfo hit;
            if (!MyAPIGateway.Physics.CastRay(start, end, out hit))
            {
                return null;
            }

            // CastRay reports the first thing hit. If that is a voxel or a character, the result
            // is null even when a grid lies further along the ray.
            return hit.HitEntity as MyCubeGrid;
        }

        /// <summary>Top-most grids within <paramref name="metres"/> of the controlled entity.</summary>
        public static List<MyCubeGrid> GridsWithinRange(double metres)
        {
            // The result is never null. It is empty when nothing is controlled or no grid is in
            // range.
            List<MyCubeGrid> grids = new List<MyCubeGrid>();
            VRage.ModAPI.IMyEntity controlled = MyAPIGateway.Session?.Player?.Controller?.ControlledEntity?.Entity;
            if (controlled == null)
            {
                return grids;
            }

            var sphere = new BoundingSphereD(controlled.WorldMatrix.Translation, metres);
            // Only top-most entities are returned, so a grid that is not top-most never appears in
            // the list.
            foreach (VRage.ModAPI.IMyEntity e in MyAPIGateway.Entities.GetTopMostEntitiesInSphere(ref sphere))
            {
                if (e is MyCubeGrid g)
                {
                    grids.Add(g);
                }
            }

            return grids;
        }

        /// <summary>
        /// Ownership gate. The local player must own the grid or share a faction with one of its owners;
        /// an ownerless grid is allowed through.
        /// </summary>
        public static bool CanPaint(MyCubeGrid grid, out string reason)
        {
            if (grid == null)
            {
                reason = "No grid selected.";
                return false;
            }

            if (grid.Physics == null)
            {
                reason = "Grid has no physics and cannot be painted.";
                return false;
            }

            // Ownerless grids pass before the local player is checked, so they pass even when
            // there is no local player.
            if (grid.BigOwners.Count == 0)
            {
                reason = null;
                return true;
            }

            IMyPlayer local = MyAPIGateway.Session?.Player;
            if (local == null)
            {
                reason = "No local player.";
                return false;
            }

            // Owning the grid or sharing a faction with any one of BigOwners is enough.
            foreach (long owner in grid.BigOwners)
            {
                MyRelationsBetweenPlayerAndBlock rel = local.GetRelationTo(owner);
                if (rel == MyRelationsBetweenPlayerAndBlock.Owner || rel == MyRelationsBetweenPlayerAndBlock.FactionShare)
                {
                    reason = null;
                    return true;
                }
            }

            reason = "You must own this grid, or share a faction with its owner, to paint it.";
            return false;
        }
    }
}
