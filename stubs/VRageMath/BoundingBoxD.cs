// Stand-in for the game's VRageMath.BoundingBoxD: an axis-aligned box from Min to Max.
namespace VRageMath
{
    public struct BoundingBoxD
    {
        public Vector3D Min;
        public Vector3D Max;

        public BoundingBoxD(Vector3D min, Vector3D max)
        {
            Min = min;
            Max = max;
        }

        public Vector3D Center => (Min + Max) * 0.5;

        public Vector3D Size => Max - Min;

        public override string ToString() => "{Min:" + Min + " Max:" + Max + "}";
    }
}
