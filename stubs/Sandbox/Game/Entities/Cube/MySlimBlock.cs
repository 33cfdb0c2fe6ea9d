// Stand-in for the game's Sandbox.Game.Entities.Cube.MySlimBlock: one block of a grid, its cells, kind, colour mask and skin.
using Sandbox.Definitions;
using VRage.Utils;
using VRageMath;

namespace Sandbox.Game.Entities.Cube
{
    public class MySlimBlock
    {
        /// <summary>The block's own cell; here always its Min cell.</summary>
        public Vector3I Position;

        /// <summary>First cell the block fills, inclusive.</summary>
        public Vector3I Min;

        /// <summary>Last cell the block fills, inclusive.</summary>
        public Vector3I Max;

        public MyCubeBlockDefinition BlockDefinition { get; internal set; }

        /// <summary>Colour mask in the HSV offset form; changed through the grid's SkinGrid and SkinBlocks.</summary>
        public Vector3 ColorMaskHSV { get; internal set; }

        public MyStringHash SkinSubtypeId { get; internal set; }

        public long OwnerId { get; internal set; }

        /// <summary>The block's entity; null for armour and other plain blocks.</summary>
        public MyCubeBlock FatBlock { get; internal set; }
    }
}
