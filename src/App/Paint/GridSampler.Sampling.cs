using System.Collections.Generic;
using PaintJob.App.Scheme;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Cube;
using VRage.Game;
using VRageMath;

namespace PaintJob.App.Paint
{
    /// <summary>
    /// The dominant colour of a grid's existing paint: the hue bin most blocks fall in, with the
    /// mean hue and saturation of those blocks.
    /// </summary>
    public struct HullColorProfile
    {
        public float DominantHueDegrees;
        public float DominantSaturation;
    }

    public static partial class GridSampler
    {
        /// <summary>Panels tile each face of the hull in squares of this many cells.</summary>
        private const int PanelCells = 3;

        /// <summary>Width of one hue bin of the colour profile, in degrees.</summary>
        private const int HueBinDegrees = 10;

        /// <summary>
        /// One sample per block, ordered by the block's Min cell (X, then Y, then Z), so every client
        /// builds the same context for the same grid.
        /// </summary>
        public static SchemeContext Sample(MyCubeGrid grid, uint seed, out HullColorProfile profile)
        {
            var blocks = new List<MySlimBlock>(grid.GetBlocks());
            blocks.Sort((a, b) => Compare(a.Min, b.Min));
            int count = blocks.Count;

            var index = new Dictionary<MySlimBlock, int>(count);
            for (int i = 0; i < count; i++)
                index[blocks[i]] = i;

            Vector3I gridMin = grid.Min;
            var samples = new BlockSample[count];
            for (int i = 0; i < count; i++)
            {
                MySlimBlock block = blocks[i];
                samples[i].Min = block.Min;
                samples[i].Max = block.Max;
                samples[i].Pos = (Vector3)(block.Min + block.Max) * 0.5f - (Vector3)gridMin;
                samples[i].Kind = Classify(block);
                samples[i].PanelId = -1;
            }

            // Faces are named in the ship's frame, so it comes before them.
            ShipFrame frame = BuildFrame(samples, gridMin);
            Vector3I[] directions = { frame.Right, -frame.Right, frame.Up, -frame.Up, frame.Fore, -frame.Fore };
            byte[] faceBits = { FaceBits.Right, FaceBits.Left, FaceBits.Up, FaceBits.Down, FaceBits.Fore, FaceBits.Aft };
            for (int i = 0; i < count; i++)
            {
                for (int d = 0; d < directions.Length; d++)
                {
                    if (!HasNeighbour(grid, blocks[i], directions[d]))
                        samples[i].ExposedFaces |= faceBits[d];
                }
            }

            ComputeDepth(grid, blocks, index, samples, directions);

            List<Vector3> panelCenter;
            List<byte> panelFacing;
            AssignPanels(samples, frame, out panelCenter, out panelFacing);

            profile = Profile(blocks);
            return new SchemeContext(samples, count, frame, seed, panelCenter.ToArray(), panelFacing.ToArray());
        }

        private static int Compare(Vector3I a, Vector3I b)
        {
            if (a.X != b.X) return a.X.CompareTo(b.X);
            if (a.Y != b.Y) return a.Y.CompareTo(b.Y);
            return a.Z.CompareTo(b.Z);
        }

        private static BlockKind Classify(MySlimBlock block)
        {
            string typeId = block.BlockDefinition.Id.TypeId.ToString();
            if (typeId.StartsWith(ObjectBuilderPrefix))
                typeId = typeId.Substring(ObjectBuilderPrefix.Length);
            return BlockTaxonomy.Classify(typeId, block.BlockDefinition.Id.SubtypeName);
        }

        /// <summary>
        /// True when any cell just beyond the block's face in this direction holds another block.
        /// </summary>
        private static bool HasNeighbour(MyCubeGrid grid, MySlimBlock block, Vector3I direction)
        {
            foreach (Vector3I cell in FaceCells(block, direction))
            {
                MySlimBlock other = grid.GetCubeBlock(cell);
                if (other != null && other != block)
                    return true;
            }
            return false;
        }

        /// <summary>The cells just beyond the block's face in a unit direction.</summary>
        private static IEnumerable<Vector3I> FaceCells(MySlimBlock block, Vector3I direction)
        {
            Vector3I min = block.Min;
            Vector3I max = block.Max;
            if (direction.X > 0) { min.X = max.X + 1; max.X = min.X; }
            else if (direction.X < 0) { max.X = min.X - 1; min.X = max.X; }
            else if (direction.Y > 0) { min.Y = max.Y + 1; max.Y = min.Y; }
            else if (direction.Y < 0) { max.Y = min.Y - 1; min.Y = max.Y; }
            else if (direction.Z > 0) { min.Z = max.Z + 1; max.Z = min.Z; }
            else { max.Z = min.Z - 1; min.Z = max.Z; }

            for (int x = min.X; x <= max.X; x++)
                for (int y = min.Y; y <= max.Y; y++)
                    for (int z = min.Z; z <= max.Z; z++)
                        yield return new Vector3I(x, y, z);
        }

        /// <summary>
        /// Breadth-first from every block with an exposed face: depth is the number of block steps
        /// to the nearest surface block.
        /// </summary>
        private static void ComputeDepth(MyCubeGrid grid, List<MySlimBlock> blocks, Dictionary<MySlimBlock, int> index,
                                         BlockSample[] samples, Vector3I[] directions)
        {
            var queue = new Queue<int>();
            for (int i = 0; i < samples.Length; i++)
            {
                if (samples[i].ExposedFaces != 0)
                {
                    samples[i].Depth = 0;
                    queue.Enqueue(i);
                }
                else
                {
                    samples[i].Depth = int.MaxValue;
                }
            }

            while (queue.Count > 0)
            {
                int i = queue.Dequeue();
                foreach (Vector3I direction in directions)
                {
                    foreach (Vector3I cell in FaceCells(blocks[i], direction))
                    {
                        MySlimBlock other = grid.GetCubeBlock(cell);
                        if (other == null || !index.TryGetValue(other, out int j) || samples[j].Depth <= samples[i].Depth + 1)
                            continue;
                        samples[j].Depth = samples[i].Depth + 1;
                        queue.Enqueue(j);
                    }
                }
            }
        }

        /// <summary>
        /// The ship's length runs along the grid's longest extent, its deck along grid Y unless Y is
        /// the length (then along the thinner of the other two). The nose is the end the cockpits lean
        /// to and the thrusters lean away from; without either it is the positive end.
        /// </summary>
        private static ShipFrame BuildFrame(BlockSample[] samples, Vector3I gridMin)
        {
            if (samples.Length == 0)
                return new ShipFrame(Vector3I.Right, Vector3I.Up, Vector3I.Backward, Vector3.Zero, Vector3.Zero);

            Vector3I lo = samples[0].Min, hi = samples[0].Max;
            foreach (BlockSample sample in samples)
            {
                lo = Vector3I.Min(lo, sample.Min);
                hi = Vector3I.Max(hi, sample.Max);
            }
            Vector3I size = hi - lo + Vector3I.One;
            Vector3 center = (Vector3)(lo + hi) * 0.5f - (Vector3)gridMin;

            // Ties keep the old convention: Z is the length, Y the deck.
            int foreAxis = size.Z >= size.X && size.Z >= size.Y ? 2 : (size.X >= size.Y ? 0 : 1);
            int upAxis = foreAxis != 1 ? 1 : (size.Z <= size.X ? 2 : 0);
            Vector3I fore = Unit(foreAxis);
            Vector3I up = Unit(upAxis);

            float lean = 0f;
            foreach (BlockSample sample in samples)
            {
                float along = Component(sample.Pos - center, foreAxis);
                if (sample.Kind == BlockKind.Cockpit || sample.Kind == BlockKind.Control)
                    lean += along;
                else if (sample.Kind == BlockKind.Thruster)
                    lean -= along;
            }
            if (lean < 0f)
                fore = -fore;

            Vector3I right = new Vector3I(fore.Y * up.Z - fore.Z * up.Y, fore.Z * up.X - fore.X * up.Z, fore.X * up.Y - fore.Y * up.X);
            var half = new Vector3(Component((Vector3)size, Axis(right)), Component((Vector3)size, upAxis), Component((Vector3)size, foreAxis)) * 0.5f;
            return new ShipFrame(right, up, fore, center, half);
        }

        private static Vector3I Unit(int axis)
        {
            return axis == 0 ? Vector3I.Right : (axis == 1 ? Vector3I.Up : Vector3I.Backward);
        }

        private static int Axis(Vector3I unit)
        {
            return unit.X != 0 ? 0 : (unit.Y != 0 ? 1 : 2);
        }

        private static float Component(Vector3 v, int axis)
        {
            return axis == 0 ? v.X : (axis == 1 ? v.Y : v.Z);
        }

        /// <summary>
        /// Surface blocks are grouped by their first exposed face (Up, Down, Right, Left, Fore, Aft),
        /// their layer along that face and a square tile of the face; buried blocks get no panel.
        /// </summary>
        private static void AssignPanels(BlockSample[] samples, ShipFrame frame,
                                         out List<Vector3> panelCenter, out List<byte> panelFacing)
        {
            byte[] order = { FaceBits.Up, FaceBits.Down, FaceBits.Right, FaceBits.Left, FaceBits.Fore, FaceBits.Aft };
            var panels = new Dictionary<(byte, int, int, int), int>();
            var sums = new List<Vector3>();
            var counts = new List<int>();
            panelFacing = new List<byte>();

            for (int i = 0; i < samples.Length; i++)
            {
                byte facing = 0;
                foreach (byte bit in order)
                {
                    if ((samples[i].ExposedFaces & bit) != 0)
                    {
                        facing = bit;
                        break;
                    }
                }
                if (facing == 0)
                    continue;

                // Tiles are counted in grid cells from grid.Min; along the facing the layer itself
                // takes the tile's place, so stacked plates get panels of their own.
                Vector3 p = samples[i].Pos;
                int[] tile = { Tile(Floor(p.X)), Tile(Floor(p.Y)), Tile(Floor(p.Z)) };
                int normal = Axis(facing == FaceBits.Up || facing == FaceBits.Down ? frame.Up
                    : (facing == FaceBits.Right || facing == FaceBits.Left ? frame.Right : frame.Fore));
                tile[normal] = Floor(Component(p, normal));
                var key = (facing, tile[0], tile[1], tile[2]);

                if (!panels.TryGetValue(key, out int panel))
                {
                    panel = sums.Count;
                    panels[key] = panel;
                    sums.Add(Vector3.Zero);
                    counts.Add(0);
                    panelFacing.Add(facing);
                }
                sums[panel] += p;
                counts[panel]++;
                samples[i].PanelId = panel;
            }

            panelCenter = new List<Vector3>(sums.Count);
            for (int p = 0; p < sums.Count; p++)
                panelCenter.Add(sums[p] / counts[p]);
        }

        private static int Floor(float v)
        {
            return (int)System.Math.Floor(v);
        }

        private static int Tile(int cell)
        {
            return Floor((float)cell / PanelCells);
        }

        /// <summary>
        /// Every block votes for the hue bin of its colour; grey blocks vote too, so a mostly grey hull
        /// reports a low saturation and keeps its seed hue.
        /// </summary>
        private static HullColorProfile Profile(List<MySlimBlock> blocks)
        {
            int bins = 360 / HueBinDegrees;
            var votes = new int[bins];
            var hueSum = new float[bins];
            var saturationSum = new float[bins];
            foreach (MySlimBlock block in blocks)
            {
                Vector3 hsv = MyColorPickerConstants.HSVOffsetToHSV(block.ColorMaskHSV);
                float hue = Hsv.Wrap01(hsv.X) * 360f;
                int bin = System.Math.Min(bins - 1, (int)(hue / HueBinDegrees));
                votes[bin]++;
                hueSum[bin] += hue;
                saturationSum[bin] += hsv.Y;
            }

            int best = 0;
            for (int b = 1; b < bins; b++)
            {
                if (votes[b] > votes[best])
                    best = b;
            }

            var profile = new HullColorProfile();
            if (votes[best] > 0)
            {
                profile.DominantHueDegrees = hueSum[best] / votes[best];
                profile.DominantSaturation = saturationSum[best] / votes[best];
            }
            return profile;
        }
    }
}
