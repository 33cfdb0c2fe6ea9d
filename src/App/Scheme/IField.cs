using VRageMath;

namespace PaintJob.App.Scheme {
    // How much a layer applies: a value, mostly 0..1, that the compiler compares with the
    // layer's threshold. Higher values mark where the feature is strongest.
    public interface IField {
        float Sample(SchemeContext ctx, int index, Vector3 p);
    }
}
