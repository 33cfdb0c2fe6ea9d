// Stand-in for the game's VRage.Game.MyColorPickerConstants: plain HSV to the colour-mask offset
// form that blocks store (ColorMaskHSV).
using VRageMath;

namespace VRage.Game
{
    public static class MyColorPickerConstants
    {
        // Offset form: hue stays 0..1, saturation offset = S - 0.8, value offset = V - 0.45.
        // A plain grey at S 0.8, V 0.45 is therefore the zero mask.
        private const float SATURATION_DELTA = 0.8f;
        private const float VALUE_DELTA = 0.45f;

        /// <summary>
        /// Takes X = hue, Y = saturation, Z = value, each 0..1.
        /// </summary>
        public static Vector3 HSVToHSVOffset(Vector3 hsv)
        {
            return new Vector3(hsv.X, hsv.Y - SATURATION_DELTA, hsv.Z - VALUE_DELTA);
        }

        /// <summary>
        /// The inverse: a colour mask back to plain HSV.
        /// </summary>
        public static Vector3 HSVOffsetToHSV(Vector3 hsvOffset)
        {
            return new Vector3(hsvOffset.X, hsvOffset.Y + SATURATION_DELTA, hsvOffset.Z + VALUE_DELTA);
        }
    }
}
