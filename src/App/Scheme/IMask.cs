using VRageMath;

namespace PaintJob.App.Scheme {
    // Where a layer applies: a yes/no test per block at its (possibly mirrored) point.
    public interface IMask {
        bool Test(SchemeContext ctx, int index, Vector3 p);
    }
}
