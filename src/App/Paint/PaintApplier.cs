/*
 * Applies a plan to a grid in two passes. Blocks are grouped by a packed (role, skin) key, and
 * each sample's inclusive Min..Max box is expanded into cells. The group with the most blocks goes
 * out as one grid-wide SkinGrid call. Every other group's cells are split by BoxDecomposer into
 * boxes, with one SkinBlocks call per box. Plan entry i and ctx.Samples[i] must describe the same
 * block.
 */
using System.Collections.Generic;
using PaintJob.App.Scheme;
using Sandbox.Game.Entities;
using VRage.Utils;
using VRageMath;

namespace PaintJob.App.Paint
{
    /// <summary>
    /// Applies a plan to a grid: the dominant (role, skin) group through MyCubeGrid.SkinGrid, every other
    /// group decomposed into boxes and sent through MyCubeGrid.SkinBlocks.
    /// </summary>
    public sealed class PaintApplier
    {
        private readonly SkinCatalog _skins;

        public PaintApplier(SkinCatalog skins)
        {
            _skins = skins;
        }

        /// <summary>Apply the plan; returns the number of blocks changed.</summary>
        public int Apply(MyCubeGrid grid, SchemeContext ctx, PaintPlan plan, out int batches)
        {
            batches = 0;
            // An empty plan makes no calls and leaves batches at zero.
            if (plan.Count == 0)
            {
                return 0;
            }

            // (role,skin) -> every cell covered by its sampled blocks
            var groupCells = new Dictionary<int, HashSet<Vector3I>>();
            var groupBlockCounts = new Dictionary<int, int>();

            for (int i = 0; i < plan.Count; i++)
            {
                int key = Key(plan.Role[i], plan.Skin[i]);
                if (!groupCells.TryGetValue(key, out HashSet<Vector3I> set))
                {
                    set = new HashSet<Vector3I>();
                    groupCells[key] = set;
                    groupBlockCounts[key] = 0;
                }

                groupBlockCounts[key]++;
                // Min and Max are inclusive, so a 3x1x2 block adds six cells; cells shared by
                // blocks of one group are stored once.
                Vector3I mn = ctx.Samples[i].Min, mx = ctx.Samples[i].Max;
                for (int x = mn.X; x <= mx.X; x++)
                {
                    for (int y = mn.Y; y <= mx.Y; y++)
                    {
                        for (int z = mn.Z; z <= mx.Z; z++)
                        {
                            set.Add(new Vector3I(x, y, z));
                        }
                    }
                }
            }

            // Paint the dominant group across the whole grid.
            int dominant = FindDominantGroup(groupBlockCounts);
            // With a None skin no catalogue lookup is made, and NullOrEmpty is passed along with a
            // false final flag.
            SkinRole dom = SkinFromKey(dominant);
            bool hasSkin = dom != SkinRole.None;
            MyStringHash domSub = hasSkin ? _skins.Resolve(dom) : MyStringHash.NullOrEmpty;
            grid.SkinGrid(ColourMask(plan.Palette.Get(RoleFromKey(dominant))), domSub,
                          false, true, hasSkin);
            batches++;

            // Everything the scheme decided differs from that gets its own region batches.
            var minsBuf = new List<Vector3I>();
            // Both buffers are reused for every group and cleared before each decomposition.
            var maxsBuf = new List<Vector3I>();
            foreach (KeyValuePair<int, HashSet<Vector3I>> kv in groupCells)
            {
                if (kv.Key == dominant)
                {
                    continue;
                }

                ColorRole role = RoleFromKey(kv.Key);
                SkinRole skin = SkinFromKey(kv.Key);
                Vector3 mask = ColourMask(plan.Palette.Get(role));

                minsBuf.Clear();
                maxsBuf.Clear();
                // Each returned box costs one SkinBlocks call, so batches ends as 1 plus the total
                // box count.
                int n = BoxDecomposer.Decompose(kv.Value, minsBuf, maxsBuf);
                // Unlike the grid-wide pass, a None skin here is sent as a null hash rather than
                // NullOrEmpty.
                MyStringHash? sub = skin != SkinRole.None ? _skins.Resolve(skin) : (MyStringHash?)null;
                for (int i = 0; i < n; i++)
                {
                    grid.SkinBlocks(minsBuf[i], maxsBuf[i], mask, sub);
                    batches++;
                }
            }

            // Reports the planned block count, not cells or batches.
            return plan.Count;
        }

        private static Vector3 ColourMask(Hsv hsv)
        {
            return VRage.Game.MyColorPickerConstants.HSVToHSVOffset(new Vector3(hsv.H, hsv.S, hsv.V));
        }

        private static int FindDominantGroup(Dictionary<int, int> groupBlockCounts)
        {
            // Starting below zero lets the first group win, and the strict comparison keeps the
            // earlier-enumerated group on ties; counts {A:10, B:4, C:10} pick whichever of A and C
            // comes first.
            int best = 0, bestCount = -1;
            foreach (KeyValuePair<int, int> kv in groupBlockCounts)
            {
                if (kv.Value > bestCount)
                {
                    bestCount = kv.Value;
                    best = kv.Key;
                }
            }
            return best;
        }

        private static int Key(ColorRole role, SkinRole skin)
        {
            // Role fills bits 8-15 and skin bits 0-7: role value 2 with skin value 3 gives 0x0203
            // (515), which RoleFromKey and SkinFromKey split back into 2 and 3.
            return ((byte)role << 8) | (byte)skin;
        }

        private static ColorRole RoleFromKey(int key)
        {
            return (ColorRole)(byte)(key >> 8);
        }

        private static SkinRole SkinFromKey(int key)
        {
            return (SkinRole)(byte)(key & 0xFF);
        }
    }
}
