// Stand-in for the game's VRageMath.MathHelper: the constants and clamps the plug-in uses.
namespace VRageMath
{
    public static class MathHelper
    {
        public const float TwoPi = 6.28318531f;

        public static int Clamp(int value, int min, int max) => value < min ? min : value > max ? max : value;

        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
    }
}
