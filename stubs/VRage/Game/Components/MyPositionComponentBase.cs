// Stand-in for the game's VRage.Game.Components.MyPositionComponentBase: where an entity is, its local bounds and its scale.
using VRageMath;

namespace VRage.Game.Components
{
    public class MyPositionComponentBase
    {
        public MatrixD WorldMatrix = MatrixD.Identity;

        /// <summary>Bounds in the entity's own space; a grid's cover all its blocks' cells.</summary>
        public BoundingBoxD LocalAABB;

        /// <summary>Drawing scale; the world matrix itself stays unscaled.</summary>
        public float Scale = 1f;

        public Vector3D GetPosition() => WorldMatrix.Translation;
    }
}
