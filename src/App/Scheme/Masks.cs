/*
 * Builds the position predicates that scheme layers use to decide which blocks they may paint.
 * Each factory returns an IMask whose Test reads either the sample at 'index' in the context or
 * the normalized position 'p' that the compiler passes in. The compiler evaluates a layer's mask
 * before its field, so a mask can exclude a block before the field is sampled. Masks with no
 * parameters are shared singletons. The others keep only their constructor arguments, so any
 * instance can be reused across grids. And and Not combine other masks into larger conditions.
 */
using System;

namespace PaintJob.App.Scheme {
    // Positional predicates over the grid. They read only sample fields the sampler already
    // computes (Depth, ExposedFaces, Kind) and the evaluated position - no extra per-cell passes.
    public static class Masks {
        public static IMask All() {
            return AllMask.Instance;
        }

        /// <summary>
        /// A block counts as exterior when its ExposedFaces bitmask is non-zero. Interior is the
        /// exact complement of this test.
        /// </summary>
        public static IMask Exterior() {
            return ExteriorMask.Instance;
        }

        public static IMask Interior() {
            return InteriorMask.Instance;
        }

        // Blocks at or shallower than 'maxDepth' layers below the surface.
        public static IMask Depth(int maxDepth) {
            // The comparison is inclusive: Depth(0) accepts blocks whose Depth is 0, and Depth(1)
            // also accepts those one layer further in.
            return new DepthMask(maxDepth);
        }

        // Blocks with at least one exposed face among 'faceBits'.
        public static IMask Facing(byte faceBits) {
            // If faceBits is 0, the bitwise AND is always 0, so the mask accepts nothing.
            return new FacingMask(faceBits);
        }

        public static IMask Kind(params BlockKind[] kinds) {
            // An empty or null list of kinds produces a mask that never matches.
            return new KindMask(kinds);
        }

        public static IMask Armor() {
            return ArmorMask.Instance;
        }

        // Blocks whose position along 'axis' (ShipFrame normalized units) lies in [lo, hi].
        public static IMask Band(Axis axis, float lo, float hi) {
            // The compiler folds X to its absolute value for mirrored layers. A Right band such as
            // [0.2, 0.4] on such a layer therefore paints both sides of the ship.
            return new BandMask(axis, lo, hi);
        }

        // Blocks on a corner or edge of the hull: exposed on at least 'minExposedFaces' sides.
        public static IMask Edges(int minExposedFaces) {
            // Edges(0) accepts every block, interior ones included.
            return new EdgesMask(minExposedFaces);
        }

        public static IMask And(params IMask[] masks) {
            // An And of zero masks accepts every block.
            return new AndMask(masks);
        }

        public static IMask Not(IMask mask) {
            return new NotMask(mask);
        }

        /// <summary>
        /// Any axis other than Right and Up reads Z.
        /// </summary>
        internal static float AxisValue(VRageMath.Vector3 p, Axis axis) {
            switch (axis) {
                case Axis.Right:
                    return p.X;
                case Axis.Up:
                    return p.Y;
                default:
                    return p.Z;
            }
        }

        private sealed class AllMask : IMask {
            public static readonly AllMask Instance = new AllMask();

            public bool Test(SchemeContext ctx, int index, VRageMath.Vector3 p) {
                return true;
            }
        }

        private sealed class ExteriorMask : IMask {
            public static readonly ExteriorMask Instance = new ExteriorMask();

            public bool Test(SchemeContext ctx, int index, VRageMath.Vector3 p) {
                return ctx.Samples[index].ExposedFaces != 0;
            }
        }

        private sealed class InteriorMask : IMask {
            public static readonly InteriorMask Instance = new InteriorMask();

            public bool Test(SchemeContext ctx, int index, VRageMath.Vector3 p) {
                return ctx.Samples[index].ExposedFaces == 0;
            }
        }

        private sealed class DepthMask : IMask {
            private readonly int _maxDepth;

            public DepthMask(int maxDepth) {
                _maxDepth = maxDepth;
            }

            public bool Test(SchemeContext ctx, int index, VRageMath.Vector3 p) {
                return ctx.Samples[index].Depth <= _maxDepth;
            }
        }

        private sealed class FacingMask : IMask {
            private readonly byte _faceBits;

            public FacingMask(byte faceBits) {
                _faceBits = faceBits;
            }

            public bool Test(SchemeContext ctx, int index, VRageMath.Vector3 p) {
                return (ctx.Samples[index].ExposedFaces & _faceBits) != 0;
            }
        }

        private sealed class KindMask : IMask {
            private readonly BlockKind[] _kinds;

            public KindMask(BlockKind[] kinds) {
                _kinds = kinds ?? new BlockKind[0];
            }

            public bool Test(SchemeContext ctx, int index, VRageMath.Vector3 p) {
                BlockKind kind = ctx.Samples[index].Kind;
                for (int i = 0; i < _kinds.Length; i++) {
                    if (_kinds[i] == kind) {
                        return true;
                    }
                }
                return false;
            }
        }

        private sealed class ArmorMask : IMask {
            public static readonly ArmorMask Instance = new ArmorMask();

            public bool Test(SchemeContext ctx, int index, VRageMath.Vector3 p) {
                return BlockKinds.IsArmor(ctx.Samples[index].Kind);
            }
        }

        private sealed class BandMask : IMask {
            private readonly Axis _axis;
            private readonly float _lo;
            private readonly float _hi;

            // A band thinner than about one cell can miss every cell along its axis, so it is
            // widened around its midpoint to span at least this many cells.
            private const float MinWidthCells = 1.1f;

            public BandMask(Axis axis, float lo, float hi) {
                _axis = axis;
                _lo = lo;
                _hi = hi;
            }

            public bool Test(SchemeContext ctx, int index, VRageMath.Vector3 p) {
                float lo = _lo;
                float hi = _hi;
                // The minimum width depends on the context's frame, so it is computed on every
                // Test call instead of once in the constructor. For example, a half-extent of 10
                // cells gives 0.1 units per cell and a minimum width of 0.11. The band [0.5, 0.52]
                // is then widened to [0.455, 0.565].
                float minWidth = ctx.Frame.UnitsPerCell(_axis) * MinWidthCells;
                // A reversed band (hi below lo) has a negative width, so it is also replaced here
                // by a minimum-width band centred on its midpoint.
                if (hi - lo < minWidth) {
                    float mid = (lo + hi) * 0.5f;
                    lo = mid - minWidth * 0.5f;
                    hi = mid + minWidth * 0.5f;
                }
                float v = AxisValue(p, _axis);
                return v >= lo && v <= hi;
            }
        }

        private sealed class EdgesMask : IMask {
            private readonly int _minExposedFaces;

            public EdgesMask(int minExposedFaces) {
                _minExposedFaces = minExposedFaces;
            }

            public bool Test(SchemeContext ctx, int index, VRageMath.Vector3 p) {
                return FaceBits.Count(ctx.Samples[index].ExposedFaces) >= _minExposedFaces;
            }
        }

        private sealed class AndMask : IMask {
            private readonly IMask[] _masks;

            public AndMask(IMask[] masks) {
                _masks = masks ?? new IMask[0];
            }

            public bool Test(SchemeContext ctx, int index, VRageMath.Vector3 p) {
                for (int i = 0; i < _masks.Length; i++) {
                    // Evaluation stops at the first mask that rejects the block, so the masks
                    // after it are not tested.
                    if (!_masks[i].Test(ctx, index, p)) {
                        return false;
                    }
                }
                return true;
            }
        }

        private sealed class NotMask : IMask {
            private readonly IMask _mask;

            public NotMask(IMask mask) {
                _mask = mask;
            }

            public bool Test(SchemeContext ctx, int index, VRageMath.Vector3 p) {
                // The negation inverts the whole inner result, so Not(Exterior()) accepts the same
                // blocks as Interior().
                return !_mask.Test(ctx, index, p);
            }
        }
    }
}
