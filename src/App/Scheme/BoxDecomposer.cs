using System.Collections.Generic;
using VRageMath;

namespace PaintJob.App.Scheme {

    /// <summary>
    /// Greedy cell-exact decomposition of a grid-cell set into maximal
    /// axis-aligned boxes, so callers can work per box instead of per cell.
    /// </summary>
    public static class BoxDecomposer {

        /// <summary>
        /// Appends box corners to resultMin/resultMax and returns the box count.
        /// The boxes are disjoint and their union is exactly cells; each box's
        /// minimum corner is the lowest cell not yet covered.
        /// </summary>
        public static int Decompose(HashSet<Vector3I> cells, List<Vector3I> resultMin, List<Vector3I> resultMax) {
            // Sorting by X, then Y, then Z makes seed order, and so the resulting boxes,
            // deterministic regardless of HashSet enumeration order.
            List<Vector3I> sorted = new List<Vector3I>(cells);
            sorted.Sort((a, b) => {
                if (a.X != b.X) return a.X.CompareTo(b.X);
                if (a.Y != b.Y) return a.Y.CompareTo(b.Y);
                return a.Z.CompareTo(b.Z);
            });

            // A separate working copy; the caller's cell set is never modified.
            HashSet<Vector3I> remaining = new HashSet<Vector3I>(cells);
            int count = 0;

            foreach (Vector3I seed in sorted) {
                // Cells already absorbed by an earlier box are skipped. An empty set yields 0
                // boxes.
                if (!remaining.Contains(seed)) {
                    continue;
                }

                Vector3I maximum = seed;

                // X extension.
                int x = seed.X + 1;
                // Growth runs X, then Y, then Z, which decides the box shapes. For cells (0,0,0),
                // (1,0,0) and (0,1,0), the first box is (0,0,0)-(1,0,0), because its Y row lacks
                // (1,1,0). (0,1,0) then becomes a second box.
                while (remaining.Contains(new Vector3I(x, seed.Y, seed.Z))) {
                    maximum.X = x++;
                }

                // Y extension; every added layer must fill its full width.
                int y = seed.Y + 1;
                while (RowPresent(remaining, seed.X, maximum.X, y, seed.Z)) {
                    maximum.Y = y++;
                }

                // Z extension; every added slab must fill the full X-Y extent.
                int z = seed.Z + 1;
                while (SlabPresent(remaining, seed.X, maximum.X, seed.Y, maximum.Y, z)) {
                    maximum.Z = z++;
                }

                // Cells are removed only after all three extensions, so every check above saw the
                // box's own cells as present.
                for (int bx = seed.X; bx <= maximum.X; bx++) {
                    for (int by = seed.Y; by <= maximum.Y; by++) {
                        for (int bz = seed.Z; bz <= maximum.Z; bz++) {
                            remaining.Remove(new Vector3I(bx, by, bz));
                        }
                    }
                }

                // resultMin and resultMax are appended to, not cleared, and stay index-aligned.
                // The returned count covers only this call.
                resultMin.Add(seed);
                resultMax.Add(maximum);
                count++;
            }

            return count;
        }

        private static bool RowPresent(HashSet<Vector3I> remaining, int xMin, int xMax, int y, int z) {
            for (int x = xMin; x <= xMax; x++) {
                if (!remaining.Contains(new Vector3I(x, y, z))) {
                    return false;
                }
            }
            return true;
        }

        private static bool SlabPresent(HashSet<Vector3I> remaining, int xMin, int xMax, int yMin, int yMax, int z) {
            for (int x = xMin; x <= xMax; x++) {
                for (int y = yMin; y <= yMax; y++) {
                    if (!remaining.Contains(new Vector3I(x, y, z))) {
                        return false;
                    }
                }
            }
            return true;
        }
    }
}
