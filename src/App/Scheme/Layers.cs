namespace PaintJob.App.Scheme {
    // Convenience constructors so a scheme reads as a list of named stripes.
    public static class Layers {
        // A layer that changes the colour (and may also change the skin).
        public static Layer Of(string name, IMask mask, ColorRole role, IField field = null, float threshold = 0.5f,
                               SkinRole skin = SkinRole.Keep, Granularity granularity = Granularity.Block,
                               bool mirror = true, int expendability = 0) {
            // Colour layers carry an expendability, so they can count toward the marking budget
            // and be narrowed or dropped by the compiler.
            return new Layer(name, mask, field, threshold, role, true, skin, granularity, mirror, expendability);
        }

        // A layer that only changes the surface treatment - leaves colour alone.
        public static Layer Skin(string name, IMask mask, SkinRole skin, IField field = null, float threshold = 0.5f,
                                 Granularity granularity = Granularity.Block, bool mirror = true) {
            // Role is ignored because paintsColor is false; expendability 0 keeps skin-only layers
            // out of the marking budget, so they are never dropped by it.
            return new Layer(name, mask, field, threshold, ColorRole.Hull, false, skin, granularity, mirror, 0);
        }
    }
}
