// Stand-in for the game's VRage.ModAPI.IMyCamera: the view the hologram preview is placed in.
using VRageMath;

namespace VRage.ModAPI
{
    public interface IMyCamera
    {
        MatrixD WorldMatrix { get; }

        float NearPlaneDistance { get; }

        /// <summary>Viewport size in pixels.</summary>
        Vector2 ViewportSize { get; }

        /// <summary>Vertical field of view in radians, zoom included.</summary>
        float FovWithZoom { get; }
    }
}
