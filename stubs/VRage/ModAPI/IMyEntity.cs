// Stand-in for the game's VRage.ModAPI.IMyEntity: an entity in the world and its placement.
using VRageMath;

namespace VRage.ModAPI
{
    public interface IMyEntity
    {
        MatrixD WorldMatrix { get; set; }
    }
}
