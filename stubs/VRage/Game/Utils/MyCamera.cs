// Stand-in for the game's VRage.Game.Utils.MyCamera: the player's view; the host places it.
using VRage.ModAPI;
using VRageMath;

namespace VRage.Game.Utils
{
    public class MyCamera : IMyCamera
    {
        public MatrixD WorldMatrix { get; set; } = MatrixD.Identity;

        public float NearPlaneDistance { get; set; } = 0.05f;

        public Vector2 ViewportSize { get; set; } = new Vector2(1920f, 1080f);

        /// <summary>70 degrees.</summary>
        public float FovWithZoom { get; set; } = 1.2217305f;
    }
}
