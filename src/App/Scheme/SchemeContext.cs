using VRageMath;

namespace PaintJob.App.Scheme {
    // Everything a mask or field may read, computed once per grid by the analyzer and handed
    // to the compiler alongside the grid's samples. 'samples' is the analyzer's reusable pool
    // and 'count' the number of valid entries, so nothing here allocates per grid or per cell.
    public sealed class SchemeContext {
        public readonly BlockSample[] Samples;
        public readonly int Count;
        public readonly ShipFrame Frame;
        public readonly uint Seed;
        public readonly Vector3[] PanelCenter; // per-panel continuous centre, cell units
        public readonly byte[] PanelFacing;    // per-panel outward facing, FaceBits

        // 'Pos' of the eval point of sample 'index' under 'granularity': the block's own
        // position at Block granularity, the panel's shared centre at Panel granularity
        // (so every cell of a panel reads the field identically).
        public Vector3 EvalPos(int index, Granularity granularity) {
            // A panel id outside PanelCenter, negative for example, falls back to the block's own
            // position, so a block that is not on a panel still evaluates.
            if (granularity == Granularity.Panel) {
                int p = Samples[index].PanelId;
                if (p >= 0 && p < PanelCenter.Length) {
                    return PanelCenter[p];
                }
            }
            return Samples[index].Pos;
        }

        public SchemeContext(BlockSample[] samples, int count, ShipFrame frame, uint seed,
                             Vector3[] panelCenter, byte[] panelFacing) {
            Samples = samples;
            Count = count;
            Frame = frame;
            Seed = seed;
            // Null panel arrays become empty, which sends every Panel-granularity lookup to the
            // block position.
            PanelCenter = panelCenter ?? new Vector3[0];
            PanelFacing = panelFacing ?? new byte[0];
        }
    }
}
