// Stand-in for the game's VRageRender.MyBillboard: one quad handed to the renderer, as
// MyTransparentGeometry keeps it for the frame.
using VRage.Utils;
using VRageMath;

namespace VRageRender
{
    public class MyBillboard
    {
        public enum BlendTypeEnum
        {
            Standard,
            PostPP
        }

        public MyStringId Material;
        public Vector4 Color;
        public BlendTypeEnum BlendType;

        // Corners in world space, in winding order.
        public Vector3D Position0;
        public Vector3D Position1;
        public Vector3D Position2;
        public Vector3D Position3;
    }
}
