// Stand-in for the game's VRage.Game.ModAPI.IMyPhysics: ray casts against the world.
using VRageMath;

namespace VRage.Game.ModAPI
{
    public interface IMyPhysics
    {
        /// <summary>True when something lies between from and to; hitInfo is the first thing hit.</summary>
        bool CastRay(Vector3D from, Vector3D to, out IHitInfo hitInfo);
    }
}
