// Stand-in for the game's VRage.Utils.MyUtils: only the quad builder the preview overlay uses.
using VRageMath;

namespace VRage.Utils
{
    public static class MyUtils
    {
        /// <summary>
        /// A quad centred on position, spanning halfWidth along the matrix's Right and halfHeight
        /// along its Up. Corners run top-left, top-right, bottom-right, bottom-left.
        /// </summary>
        public static void GenerateQuad(out MyQuadD quad, ref Vector3D position, float halfWidth, float halfHeight, ref MatrixD matrix)
        {
            Vector3D right = matrix.Right * halfWidth;
            Vector3D up = matrix.Up * halfHeight;
            quad.Point0 = position + up - right;
            quad.Point1 = position + up + right;
            quad.Point2 = position - up + right;
            quad.Point3 = position - up - right;
        }
    }
}
