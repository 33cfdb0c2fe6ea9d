// Stand-in for the game's VRage.Game.MyObjectBuilder_CubeBlock: the saved form of one block.
using VRage.ObjectBuilders;
using VRageMath;

namespace VRage.Game
{
    public class MyObjectBuilder_CubeBlock
    {
        public MyObjectBuilderType TypeId;

        public string SubtypeName;

        public Vector3I Min;

        // The game derives the far corner from the definition and orientation; the stand-in keeps
        // it, so blocks of one definition may have any size. Inclusive, like Min.
        public Vector3I Max;

        /// <summary>Colour mask in the HSV offset form.</summary>
        public Vector3 ColorMaskHSV;

        public string SkinSubtypeId;

        public long Owner;
    }
}
