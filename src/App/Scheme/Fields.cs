using VRageMath;

namespace PaintJob.App.Scheme {
    // Sampled fields: how strongly a layer applies at a block. Each reads the evaluated point p
    // in ShipFrame normalized units (the compiler has already mirrored X when the layer
    // mirrors) and returns a value, mostly 0..1, that is highest where the feature is
    // strongest - so the compiler's raised threshold narrows a layer toward its core.
    // Sizes given in cells go through Frame.CellsPerUnit, so they read the same on any hull;
    // every random draw hashes the ship seed, so all clients agree.
    public static class Fields {
        // Noise wavelength, in cells, at a frequency of 1.
        private const float NoiseCells = 8f;

        // About 'density' of the panels, picked per ship seed, 'seed' and panel id.
        public static IField PanelPick(float density, uint seed) {
            return new PanelPickField(density, seed);
        }

        // About 'fraction' of the cubes of 'scale' cells, picked per ship seed.
        public static IField CellPick(float scale, float fraction) {
            return new CellPickField(scale, fraction);
        }

        // Smooth value noise of 'octaves' octaves; 'freq' 1 waves about every 8 cells.
        public static IField Noise(float freq, int octaves) {
            return new NoiseField(freq, octaves);
        }

        // One random value per cube of 'scale' cells, so the hull breaks into flat facets.
        public static IField CellNoise(float scale) {
            return new CellNoiseField(scale);
        }

        // 1 and 0 alternating over cubes of 'scale' cells.
        public static IField Checker(float scale) {
            return new CheckerField(scale);
        }

        // 'count' stripes across the hull along 'axis', each 'duty' of its period wide (at
        // least about a cell), slanted by 'skew' units per unit across.
        public static IField Stripe(Axis axis, float count, float duty, float skew = 0f) {
            return new StripeField(axis, count, duty, skew);
        }

        // 'count' chevrons along 'axis', swept back by 'sweep' units per unit across; the
        // value falls from 1 on each chevron's line to 0 between two of them.
        public static IField Chevron(Axis axis, float count, float sweep) {
            return new ChevronField(axis, count, sweep);
        }

        // 1 at 'center' (normalized units), 0.5 at 'radius' from it, 0 at twice that.
        public static IField Radial(Vector3 center, float radius) {
            return new RadialField(center, radius);
        }

        // Remaps 'field' linearly so edge0 reads 0 and edge1 reads 1, clamped.
        public static IField Ramp(IField field, float edge0, float edge1) {
            return new RampField(field, edge0, edge1);
        }

        // 1 where 'field' reaches 'edge', else 0.
        public static IField Step(IField field, float edge) {
            return new StepField(field, edge);
        }

        public static IField Mul(IField a, IField b) {
            return new MulField(a, b);
        }

        // The axis a stripe slants or a chevron sweeps over: fore for the beam and deck axes,
        // the beam for the fore axis.
        private static float Across(Vector3 p, Axis axis) {
            return axis == Axis.Fore ? p.X : p.Z;
        }

        // The point in cells from the ship's centre, along the ship's axes.
        private static Vector3 Cells(SchemeContext ctx, Vector3 p) {
            return new Vector3(p.X * ctx.Frame.CellsPerUnit(Axis.Right),
                               p.Y * ctx.Frame.CellsPerUnit(Axis.Up),
                               p.Z * ctx.Frame.CellsPerUnit(Axis.Fore));
        }

        // A seed-dependent draw in [0, 1) for one lattice cell.
        private static float CellHash(uint seed, int x, int y, int z) {
            return Hash.Unit(Hash.Combine(Hash.Combine(Hash.Combine(seed, (uint)x), (uint)y), (uint)z));
        }

        private static int Floor(float v) {
            return (int)System.Math.Floor(v);
        }

        // Maps a draw u so that u below 'fraction' reads 0.5..1 (smaller draws higher) and the
        // rest below 0.5: at threshold 0.5 about 'fraction' is picked, and a raised threshold
        // keeps a subset of the same picks.
        private static float Pick(float u, float fraction) {
            return u < fraction
                ? 1f - 0.5f * u / fraction
                : 0.5f * (1f - u) / (1f - fraction);
        }

        private static float Clamp01(float v) {
            return v < 0f ? 0f : (v > 1f ? 1f : v);
        }

        private sealed class PanelPickField : IField {
            private readonly float _density;
            private readonly uint _seed;

            public PanelPickField(float density, uint seed) {
                _density = density;
                _seed = seed;
            }

            public float Sample(SchemeContext ctx, int index, Vector3 p) {
                uint panel = (uint)ctx.Samples[index].PanelId;
                return Pick(Hash.Unit(Hash.Combine(Hash.Combine(ctx.Seed, _seed), panel)), _density);
            }
        }

        private sealed class CellPickField : IField {
            private static readonly uint Salt = Hash.FromString("fields/cell-pick");
            private readonly float _scale;
            private readonly float _fraction;

            public CellPickField(float scale, float fraction) {
                _scale = scale;
                _fraction = fraction;
            }

            public float Sample(SchemeContext ctx, int index, Vector3 p) {
                Vector3 c = Cells(ctx, p) / _scale;
                float u = CellHash(Hash.Combine(ctx.Seed, Salt), Floor(c.X), Floor(c.Y), Floor(c.Z));
                return Pick(u, _fraction);
            }
        }

        private sealed class NoiseField : IField {
            private static readonly uint Salt = Hash.FromString("fields/noise");
            private readonly float _freq;
            private readonly int _octaves;

            public NoiseField(float freq, int octaves) {
                _freq = freq;
                _octaves = octaves < 1 ? 1 : octaves;
            }

            // Each octave doubles the frequency and halves the weight; the sum is divided by
            // the total weight, so the value stays in 0..1.
            public float Sample(SchemeContext ctx, int index, Vector3 p) {
                Vector3 c = Cells(ctx, p) * (_freq / NoiseCells);
                float sum = 0f;
                float weight = 1f;
                float total = 0f;
                for (int o = 0; o < _octaves; o++) {
                    sum += weight * ValueNoise(Hash.Combine(Hash.Combine(ctx.Seed, Salt), (uint)o), c);
                    total += weight;
                    c *= 2f;
                    weight *= 0.5f;
                }
                return sum / total;
            }

            // Lattice draws blended with smoothstep weights along each axis.
            private static float ValueNoise(uint seed, Vector3 c) {
                int x = Floor(c.X), y = Floor(c.Y), z = Floor(c.Z);
                float fx = Smooth(c.X - x), fy = Smooth(c.Y - y), fz = Smooth(c.Z - z);
                float x00 = Lerp(CellHash(seed, x, y, z), CellHash(seed, x + 1, y, z), fx);
                float x10 = Lerp(CellHash(seed, x, y + 1, z), CellHash(seed, x + 1, y + 1, z), fx);
                float x01 = Lerp(CellHash(seed, x, y, z + 1), CellHash(seed, x + 1, y, z + 1), fx);
                float x11 = Lerp(CellHash(seed, x, y + 1, z + 1), CellHash(seed, x + 1, y + 1, z + 1), fx);
                return Lerp(Lerp(x00, x10, fy), Lerp(x01, x11, fy), fz);
            }

            private static float Smooth(float t) {
                return t * t * (3f - 2f * t);
            }

            private static float Lerp(float a, float b, float t) {
                return a + (b - a) * t;
            }
        }

        private sealed class CellNoiseField : IField {
            private static readonly uint Salt = Hash.FromString("fields/cell-noise");
            private readonly float _scale;

            public CellNoiseField(float scale) {
                _scale = scale;
            }

            public float Sample(SchemeContext ctx, int index, Vector3 p) {
                Vector3 c = Cells(ctx, p) / _scale;
                return CellHash(Hash.Combine(ctx.Seed, Salt), Floor(c.X), Floor(c.Y), Floor(c.Z));
            }
        }

        private sealed class CheckerField : IField {
            private readonly float _scale;

            public CheckerField(float scale) {
                _scale = scale;
            }

            public float Sample(SchemeContext ctx, int index, Vector3 p) {
                Vector3 c = Cells(ctx, p) / _scale;
                return ((Floor(c.X) + Floor(c.Y) + Floor(c.Z)) & 1) == 0 ? 1f : 0f;
            }
        }

        private sealed class StripeField : IField {
            // Like Masks.Band: a stripe thinner than about a cell could miss every cell.
            private const float MinWidthCells = 1.1f;
            private readonly Axis _axis;
            private readonly float _count;
            private readonly float _duty;
            private readonly float _skew;

            public StripeField(Axis axis, float count, float duty, float skew) {
                _axis = axis;
                _count = count;
                _duty = duty;
                _skew = skew;
            }

            // Stripe centres sit at the middle of each of 'count' equal periods over -1..1, so
            // one stripe runs through 0. The value is 1 on a centre and 0.5 on the edge.
            public float Sample(SchemeContext ctx, int index, Vector3 p) {
                float period = 2f / _count;
                float t = Masks.AxisValue(p, _axis) + _skew * Across(p, _axis);
                float u = (t + 1f) / period - 0.5f;
                float distance = System.Math.Abs(u - (float)System.Math.Round(u)) * period;
                float halfWidth = System.Math.Max(_duty * period * 0.5f,
                                                  ctx.Frame.UnitsPerCell(_axis) * MinWidthCells * 0.5f);
                return Clamp01(1f - 0.5f * distance / halfWidth);
            }
        }

        private sealed class ChevronField : IField {
            private readonly Axis _axis;
            private readonly float _count;
            private readonly float _sweep;

            public ChevronField(Axis axis, float count, float sweep) {
                _axis = axis;
                _count = count;
                _sweep = sweep;
            }

            // A triangle wave over -1..1 along the axis, bent into a V by the distance from the
            // centre line across it.
            public float Sample(SchemeContext ctx, int index, Vector3 p) {
                float t = Masks.AxisValue(p, _axis) + _sweep * System.Math.Abs(Across(p, _axis));
                float u = (t + 1f) * _count * 0.5f;
                float f = u - (float)System.Math.Floor(u);
                return 1f - 2f * System.Math.Abs(f - 0.5f);
            }
        }

        private sealed class RadialField : IField {
            private readonly Vector3 _center;
            private readonly float _radius;

            public RadialField(Vector3 center, float radius) {
                _center = center;
                _radius = radius;
            }

            public float Sample(SchemeContext ctx, int index, Vector3 p) {
                return Clamp01(1f - 0.5f * (p - _center).Length() / _radius);
            }
        }

        private sealed class RampField : IField {
            private readonly IField _field;
            private readonly float _edge0;
            private readonly float _edge1;

            public RampField(IField field, float edge0, float edge1) {
                _field = field;
                _edge0 = edge0;
                _edge1 = edge1;
            }

            public float Sample(SchemeContext ctx, int index, Vector3 p) {
                return Clamp01((_field.Sample(ctx, index, p) - _edge0) / (_edge1 - _edge0));
            }
        }

        private sealed class StepField : IField {
            private readonly IField _field;
            private readonly float _edge;

            public StepField(IField field, float edge) {
                _field = field;
                _edge = edge;
            }

            public float Sample(SchemeContext ctx, int index, Vector3 p) {
                return _field.Sample(ctx, index, p) >= _edge ? 1f : 0f;
            }
        }

        private sealed class MulField : IField {
            private readonly IField _a;
            private readonly IField _b;

            public MulField(IField a, IField b) {
                _a = a;
                _b = b;
            }

            public float Sample(SchemeContext ctx, int index, Vector3 p) {
                return _a.Sample(ctx, index, p) * _b.Sample(ctx, index, p);
            }
        }
    }
}
