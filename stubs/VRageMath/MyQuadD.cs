// Stand-in for the game's VRageMath.MyQuadD: four world-space corners of a quad, in winding order.
namespace VRageMath
{
    public struct MyQuadD
    {
        public Vector3D Point0;
        public Vector3D Point1;
        public Vector3D Point2;
        public Vector3D Point3;
    }
}
