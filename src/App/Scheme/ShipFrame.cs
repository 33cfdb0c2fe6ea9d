using VRageMath;

namespace PaintJob.App.Scheme {
    // The ship's own axes, in integer cell units. Replaces hardcoded world axes
    // (X = beam, Y = deck, Z = length) so a turned hull gets stripes running along it.
    //
    // Normalized ship coordinates: a point p (grid cell units relative to grid.Min) maps to
    //   nx = dot(p - centerCell, right.K)   / half.K     for K = X, Y and Z
    // with half.K clamped to at least 0.5 - thin hulls must not divide by zero, and masks
    // comparing fixed thresholds read the same on every ship.
    public sealed class ShipFrame {
        /// <summary>
        /// Integer axis vectors, so Dot takes each coordinate as a signed multiple of cells along
        /// that axis.
        /// </summary>
        public readonly Vector3I Right; // +X of the ship (lateral / beam)
        public readonly Vector3I Up;    // +Y of the ship (dorsal-ventral)
        public readonly Vector3I Fore;  // +Z of the ship (longitudinal)

        // The ship's centre and half-extents in cell units (relative to grid.Min).
        public readonly Vector3 CenterCell;
        public readonly Vector3 HalfExtentCells;

        public ShipFrame(Vector3I right, Vector3I up, Vector3I fore,
                         Vector3 centerCell, Vector3 halfExtentCells) {
            Right = right;
            Up = up;
            Fore = fore;
            CenterCell = centerCell;
            // Example: a hull one cell thick along Y has half-extent 0.5, so a block one cell
            // off-centre maps to 2 and no division is by zero.
            HalfExtentCells = new Vector3(
                System.Math.Max(0.5f, halfExtentCells.X),
                System.Math.Max(0.5f, halfExtentCells.Y),
                System.Math.Max(0.5f, halfExtentCells.Z));
        }

        // Ship-centered, ship-oriented, unit-half-extent coordinates for a grid cell
        // position (cell units relative to grid.Min, as the sampler's Pos).
        public Vector3 ToNormalized(Vector3 gridCell) {
            // Example: centre (5,2,20), half-extents (5,2,20), cell (10,2,40) with identity axes
            // gives (1,0,1), the outer edge in X and Z.
            return new Vector3(
                Dot(gridCell - CenterCell, Right) / HalfExtentCells.X,
                Dot(gridCell - CenterCell, Up) / HalfExtentCells.Y,
                Dot(gridCell - CenterCell, Fore) / HalfExtentCells.Z);
        }

        // How many grid cells one normalized unit spans along an axis: noise and field
        // wavelengths multiply by this so a field keeps a constant wavelength in cells on
        // hulls of any size.
        public float CellsPerUnit(Axis axis) {
            switch (axis) {
                case Axis.Right:
                    return HalfExtentCells.X;
                case Axis.Up:
                    return HalfExtentCells.Y;
                default:
                    return HalfExtentCells.Z;
            }
        }

        // The reciprocal: normalized units one cell spans along an axis.
        public float UnitsPerCell(Axis axis) {
            // Never divides by zero, because the constructor clamps every half-extent to at least
            // 0.5.
            return 1f / CellsPerUnit(axis);
        }

        private static float Dot(Vector3 a, Vector3I b) {
            return a.X * b.X + a.Y * b.Y + a.Z * b.Z;
        }
    }
}
