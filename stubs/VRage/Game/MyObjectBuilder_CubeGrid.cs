// Stand-in for the game's VRage.Game.MyObjectBuilder_CubeGrid: the saved form of a grid and its blocks.
using System.Collections.Generic;
using VRage.ObjectBuilders;

namespace VRage.Game
{
    public class MyObjectBuilder_CubeGrid : MyObjectBuilder_EntityBase
    {
        public MyCubeSize GridSizeEnum;

        public bool IsStatic;

        /// <summary>False makes a grid without physics.</summary>
        public bool CreatePhysics = true;

        public List<MyObjectBuilder_CubeBlock> CubeBlocks = new List<MyObjectBuilder_CubeBlock>();
    }
}
