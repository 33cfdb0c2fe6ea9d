// Stand-in for the game's VRageMath.BoundingSphereD: a centre and a radius in world space.
namespace VRageMath
{
    public struct BoundingSphereD
    {
        public Vector3D Center;
        public double Radius;

        public BoundingSphereD(Vector3D center, double radius)
        {
            Center = center;
            Radius = radius;
        }
    }
}
