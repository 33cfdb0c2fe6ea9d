// Stand-in for the game's Sandbox.Game.Lights.MyLight: a point light's settings, kept as set.
using VRageMath;

namespace Sandbox.Game.Lights
{
    public class MyLight
    {
        public Vector3D Position { get; set; }
        public Vector4 Color { get; set; }
        public float Range { get; set; }
        public float Intensity { get; set; }
        public float Falloff { get; set; }
        public bool CastShadows { get; set; }
        public bool GlareOn { get; set; }
        public bool LightOn { get; set; }
        public string DebugName { get; private set; }

        public void Start(Vector3D position, Vector4 color, float range, string debugName)
        {
            Position = position;
            Color = color;
            Range = range;
            DebugName = debugName;
        }

        // The game hands the settings to the renderer here; nothing is lit, so the light just
        // keeps them.
        public void UpdateLight()
        {
        }
    }
}
