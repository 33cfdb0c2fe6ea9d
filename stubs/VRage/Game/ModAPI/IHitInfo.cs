// Stand-in for the game's VRage.Game.ModAPI.IHitInfo: what a ray cast hit first.
using VRage.ModAPI;

namespace VRage.Game.ModAPI
{
    public interface IHitInfo
    {
        IMyEntity HitEntity { get; }
    }
}
