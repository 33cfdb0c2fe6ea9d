// Stand-in for the game's VRage.ObjectBuilders.MyObjectBuilder_EntityBase: the saved form of an entity.
using VRageMath;

namespace VRage.ObjectBuilders
{
    public class MyObjectBuilder_EntityBase
    {
        public long EntityId;

        public string DisplayName;

        // The game keeps a position and orientation here; the stand-in keeps the whole matrix.
        public MatrixD WorldMatrix = MatrixD.Identity;
    }
}
