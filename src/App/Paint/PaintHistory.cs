/*
 * Keeps undo snapshots of each block's colour mask, skin subtype and definition for up to four
 * grids. Capture records a grid and moves it to the newest slot, evicting the oldest beyond the
 * limit. TryUndo groups the blocks that still match by identical colour and skin, then sends each
 * group through BoxDecomposer and SkinBlocks. It then discards the snapshot, so each capture can
 * be undone once.
 */
using System.Collections.Generic;
using PaintJob.App.Scheme;
using VRage.Game.Entity;
using VRage.Utils;
using VRageMath;
using Sandbox.Definitions;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Cube;

namespace PaintJob.App.Paint
{
    /// <summary>
    /// Undo support: a bounded snapshot of the pre-paint colour and skin of every block, keyed by grid entity id.
    /// </summary>
    public sealed class PaintHistory
    {
        /// <summary>
        /// Capturing grids A, B, C, D then E evicts A; capturing B again instead moves B to the
        /// newest position.
        /// </summary>
        private const int MaxGrids = 4;

        private readonly Dictionary<long, GridSnapshot> _byGrid = new Dictionary<long, GridSnapshot>();
        /// <summary>
        /// Captured grid ids, oldest first; index 0 is the next to be evicted.
        /// </summary>
        private readonly List<long> _order = new List<long>();

        public void Capture(MyCubeGrid grid)
        {
            Dictionary<Vector3I, BlockState> byPos = new Dictionary<Vector3I, BlockState>();
            foreach (MySlimBlock block in grid.GetBlocks())
            {
                byPos[block.Position] = new BlockState
                {
                    ColorMaskHsv = block.ColorMaskHSV,
                    SkinSubtypeId = block.SkinSubtypeId,
                    Definition = block.BlockDefinition
                };
            }

            GridSnapshot snap = new GridSnapshot { GridEntityId = grid.EntityId, ByPosition = byPos };
            // Removing before adding keeps each id in the list once, and a repeat capture replaces
            // the earlier snapshot.
            _order.Remove(grid.EntityId);
            _order.Add(grid.EntityId);
            _byGrid[grid.EntityId] = snap;

            while (_order.Count > MaxGrids)
            {
                long dropped = _order[0];
                _order.RemoveAt(0);
                _byGrid.Remove(dropped);
            }
        }

        public bool TryUndo(MyCubeGrid grid, out int blocksRestored, out int batches)
        {
            blocksRestored = 0;
            batches = 0;

            // A grid that was never captured, was evicted or was already undone returns false with
            // both counts at zero.
            if (!_byGrid.TryGetValue(grid.EntityId, out GridSnapshot snap))
            {
                return false;
            }

            Dictionary<ColorSkinKey, HashSet<Vector3I>> groups = new Dictionary<ColorSkinKey, HashSet<Vector3I>>();

            foreach (KeyValuePair<Vector3I, BlockState> kv in snap.ByPosition)
            {
                Vector3I pos = kv.Key;
                BlockState state = kv.Value;

                MySlimBlock live = grid.GetCubeBlock(pos);
                // The comparison is by reference, so only the exact definition instance seen at
                // capture counts as unchanged.
                if (live == null || !ReferenceEquals(live.BlockDefinition, state.Definition))
                {
                    continue; // built over or replaced since the capture; leave it be
                }

                // Blocks sharing an exact colour and skin pair land in one set, so a grid in a few
                // colours restores in a few box batches.
                var key = new ColorSkinKey(state.ColorMaskHsv, state.SkinSubtypeId);
                if (!groups.TryGetValue(key, out HashSet<Vector3I> set))
                {
                    set = new HashSet<Vector3I>();
                    groups[key] = set;
                }

                set.Add(pos);
                // Counts blocks queued for restoration, before any SkinBlocks call is made.
                blocksRestored++;
            }

            foreach (KeyValuePair<ColorSkinKey, HashSet<Vector3I>> kv in groups)
            {
                var mins = new List<Vector3I>();
                var maxs = new List<Vector3I>();
                int n = BoxDecomposer.Decompose(kv.Value, mins, maxs);
                for (int i = 0; i < n; i++)
                {
                    grid.SkinBlocks(mins[i], maxs[i], kv.Key.Color, kv.Key.Skin);
                    batches++;
                }
            }

            // The snapshot is dropped even when blocks were skipped, so a second undo on this grid
            // returns false.
            _byGrid.Remove(grid.EntityId);
            _order.Remove(grid.EntityId);
            return true;
        }

        private sealed class GridSnapshot
        {
            public long GridEntityId;
            public Dictionary<Vector3I, BlockState> ByPosition;
        }

        private struct BlockState
        {
            public Vector3 ColorMaskHsv;
            public MyStringHash SkinSubtypeId;
            public MyCubeBlockDefinition Definition;
        }

        /// <summary>
        /// Colours compare with exact float equality, so masks differing in any component form
        /// separate groups.
        /// </summary>
        private struct ColorSkinKey : System.IEquatable<ColorSkinKey>
        {
            public readonly Vector3 Color;
            public readonly MyStringHash Skin;

            public ColorSkinKey(Vector3 color, MyStringHash skin)
            {
                Color = color;
                Skin = skin;
            }

            public bool Equals(ColorSkinKey other)
            {
                return Color.Equals(other.Color) && Skin.Equals(other.Skin);
            }

            public override bool Equals(object obj)
            {
                return obj is ColorSkinKey other && Equals(other);
            }

            public override int GetHashCode()
            {
                unchecked
                {
                    // Multiply-and-xor combine; unchecked lets the multiplication wrap on overflow
                    // instead of throwing.
                    return (Color.GetHashCode() * 397) ^ Skin.GetHashCode();
                }
            }
        }
    }
}
