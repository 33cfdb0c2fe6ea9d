// Stand-in for the game's VRage.Game.MyTransparentGeometry: nothing is drawn; each quad and
// billboard handed over is kept in Frame until the host clears it for the next frame.
using System.Collections.Generic;
using VRage.Utils;
using VRageMath;
using VRageRender;

namespace VRage.Game
{
    public static class MyTransparentGeometry
    {
        /// <summary>
        /// What was handed over since the last ClearFrame, in call order (host-facing).
        /// </summary>
        public static readonly List<MyBillboard> Frame = new List<MyBillboard>();

        /// <summary>
        /// Host-facing: called at the start of each frame.
        /// </summary>
        public static void ClearFrame()
        {
            Frame.Clear();
        }

        public static void AddQuad(MyStringId material, ref MyQuadD quad, Vector4 color, ref Vector3D vctPos)
        {
            Frame.Add(new MyBillboard
            {
                Material = material,
                Color = color,
                BlendType = MyBillboard.BlendTypeEnum.Standard,
                Position0 = quad.Point0,
                Position1 = quad.Point1,
                Position2 = quad.Point2,
                Position3 = quad.Point3
            });
        }

        /// <summary>
        /// A quad centred on origin, reaching width along left and height along up on each side.
        /// Corners run top-left, top-right, bottom-right, bottom-left.
        /// </summary>
        public static void AddBillboardOriented(MyStringId material, Vector4 color, Vector3D origin,
            Vector3D leftVector, Vector3D upVector, float width, float height, Vector2 uvOffset,
            MyBillboard.BlendTypeEnum blendType, int customViewProjection = -1, float reflection = 0f,
            List<MyBillboard> persistentBillboards = null)
        {
            Vector3D left = leftVector * width;
            Vector3D up = upVector * height;
            var billboard = new MyBillboard
            {
                Material = material,
                Color = color,
                BlendType = blendType,
                Position0 = origin + up + left,
                Position1 = origin + up - left,
                Position2 = origin - up - left,
                Position3 = origin - up + left
            };
            Frame.Add(billboard);
            persistentBillboards?.Add(billboard);
        }
    }
}
