// Stand-in for the game's Sandbox.Game.Entities.MyCubeGrid: a grid of blocks that SkinGrid and SkinBlocks recolour and reskin.
using System;
using System.Collections.Generic;
using Sandbox.Definitions;
using Sandbox.Game.Entities.Cube;
using VRage.Game;
using VRage.Game.Components;
using VRage.Game.Entity;
using VRage.ObjectBuilders;
using VRage.Utils;
using VRageMath;

namespace Sandbox.Game.Entities
{
    /// <summary>
    /// A grid here exists only as the object builder describes it: FromObjectBuilder fills the
    /// block set, points each cell a block fills at that block, and then works out the bounds, the
    /// local box and the owners of the most blocks once, as nothing but painting changes the blocks
    /// afterwards. SkinGrid and SkinBlocks only overwrite the stored colour mask and skin, with no
    /// network sync. Intersects tests a segment against each block's box and Touches tests a sphere
    /// against the whole grid's box; both go through the world matrix, taken as rigid, and the
    /// position component's scale, not through physics.
    /// </summary>
    public class MyCubeGrid : MyEntity
    {
        private static readonly MyObjectBuilderType ArmorType = MyObjectBuilderType.Parse("CubeBlock");

        private readonly HashSet<MySlimBlock> _blocks = new HashSet<MySlimBlock>();
        // Every cell a block fills points at that block.
        private readonly Dictionary<Vector3I, MySlimBlock> _cells = new Dictionary<Vector3I, MySlimBlock>();
        private readonly List<long> _bigOwners = new List<long>();

        internal MyCubeGrid()
        {
        }

        public MyCubeSize GridSizeEnum { get; private set; }

        /// <summary>Edge of one cell in metres: 2.5 for large grids, 0.5 for small.</summary>
        public float GridSize => GridSizeEnum == MyCubeSize.Large ? 2.5f : 0.5f;

        public bool IsStatic { get; private set; }

        /// <summary>Lowest cell of any block, inclusive.</summary>
        public Vector3I Min { get; private set; }

        /// <summary>Highest cell of any block, inclusive.</summary>
        public Vector3I Max { get; private set; }

        /// <summary>The owners of the most blocks; empty when no block has an owner.</summary>
        public List<long> BigOwners => _bigOwners;

        public HashSet<MySlimBlock> GetBlocks() => _blocks;

        /// <summary>The block filling the cell, or null.</summary>
        public MySlimBlock GetCubeBlock(Vector3I pos)
        {
            _cells.TryGetValue(pos, out MySlimBlock block);
            return block;
        }

        /// <summary>Paints every block of the grid: the colour mask when applyColor, the skin when applySkin.</summary>
        public void SkinGrid(Vector3 colorMaskHSV, MyStringHash skinSubtypeId, bool playSound, bool applyColor, bool applySkin)
        {
            // playSound is ignored: every block's values change at once and no sound is made,
            // whereas the game's SkinGrid uses the flag to play the painting sound.
            foreach (MySlimBlock block in _blocks)
            {
                if (applyColor)
                {
                    block.ColorMaskHSV = colorMaskHSV;
                }
                if (applySkin)
                {
                    block.SkinSubtypeId = skinSubtypeId;
                }
            }
        }

        /// <summary>
        /// Paints every block with a cell in the inclusive box min..max. A null colour or skin leaves
        /// that part of the blocks as it is.
        /// </summary>
        public void SkinBlocks(Vector3I min, Vector3I max, Vector3? colorMaskHSV, MyStringHash? skinSubtypeId)
        {
            var hit = new HashSet<MySlimBlock>();
            for (int x = min.X; x <= max.X; x++)
            {
                for (int y = min.Y; y <= max.Y; y++)
                {
                    for (int z = min.Z; z <= max.Z; z++)
                    {
                        if (_cells.TryGetValue(new Vector3I(x, y, z), out MySlimBlock block))
                        {
                            hit.Add(block);
                        }
                    }
                }
            }

            foreach (MySlimBlock block in hit)
            {
                if (colorMaskHSV.HasValue)
                {
                    block.ColorMaskHSV = colorMaskHSV.Value;
                }
                if (skinSubtypeId.HasValue)
                {
                    block.SkinSubtypeId = skinSubtypeId.Value;
                }
            }
        }

        public override MyObjectBuilder_EntityBase GetObjectBuilder(bool copy = false)
        {
            var builder = new MyObjectBuilder_CubeGrid
            {
                EntityId = EntityId,
                DisplayName = DisplayName,
                WorldMatrix = WorldMatrix,
                GridSizeEnum = GridSizeEnum,
                IsStatic = IsStatic,
                CreatePhysics = Physics != null
            };
            foreach (MySlimBlock block in _blocks)
            {
                builder.CubeBlocks.Add(new MyObjectBuilder_CubeBlock
                {
                    TypeId = block.BlockDefinition.Id.TypeId,
                    SubtypeName = block.BlockDefinition.Id.SubtypeName,
                    Min = block.Min,
                    Max = block.Max,
                    ColorMaskHSV = block.ColorMaskHSV,
                    SkinSubtypeId = block.SkinSubtypeId.String,
                    Owner = block.OwnerId
                });
            }
            return builder;
        }

        /// <summary>A new grid holding what the builder describes; its entity id is the builder's.</summary>
        internal static MyCubeGrid FromObjectBuilder(MyObjectBuilder_CubeGrid builder)
        {
            var grid = new MyCubeGrid
            {
                EntityId = builder.EntityId,
                DisplayName = builder.DisplayName,
                WorldMatrix = builder.WorldMatrix,
                GridSizeEnum = builder.GridSizeEnum,
                IsStatic = builder.IsStatic
            };
            if (builder.CreatePhysics)
            {
                grid.Physics = new MyPhysicsComponentBase();
            }

            foreach (MyObjectBuilder_CubeBlock cb in builder.CubeBlocks)
            {
                // The stub definition only carries an id: the first grid to name a type and
                // subtype makes it, and every later block with the same pair shares that one
                // instance.
                MyCubeBlockDefinition definition = MyCubeBlockDefinition.Get(cb.TypeId, cb.SubtypeName);
                var block = new MySlimBlock
                {
                    Position = cb.Min,
                    Min = cb.Min,
                    Max = Vector3I.Max(cb.Min, cb.Max),
                    BlockDefinition = definition,
                    ColorMaskHSV = cb.ColorMaskHSV,
                    SkinSubtypeId = MyStringHash.GetOrCompute(cb.SkinSubtypeId ?? string.Empty),
                    OwnerId = cb.Owner
                };
                if (definition.Id.TypeId != ArmorType)
                {
                    block.FatBlock = new MyCubeBlock { DisplayName = definition.Id.SubtypeName };
                }
                grid.Add(block);
            }

            grid.UpdateBounds();
            grid.UpdateOwners();
            return grid;
        }

        private void Add(MySlimBlock block)
        {
            _blocks.Add(block);
            for (int x = block.Min.X; x <= block.Max.X; x++)
            {
                for (int y = block.Min.Y; y <= block.Max.Y; y++)
                {
                    for (int z = block.Min.Z; z <= block.Max.Z; z++)
                    {
                        _cells[new Vector3I(x, y, z)] = block;
                    }
                }
            }
        }

        private void UpdateBounds()
        {
            bool first = true;
            Vector3I min = Vector3I.Zero, max = Vector3I.Zero;
            foreach (MySlimBlock block in _blocks)
            {
                min = first ? block.Min : Vector3I.Min(min, block.Min);
                max = first ? block.Max : Vector3I.Max(max, block.Max);
                first = false;
            }
            Min = min;
            Max = max;
            PositionComp.LocalAABB = CellBox(min, max);
        }

        private void UpdateOwners()
        {
            var counts = new Dictionary<long, int>();
            int most = 0;
            foreach (MySlimBlock block in _blocks)
            {
                if (block.OwnerId == 0)
                {
                    continue;
                }
                counts.TryGetValue(block.OwnerId, out int n);
                counts[block.OwnerId] = ++n;
                most = Math.Max(most, n);
            }

            _bigOwners.Clear();
            foreach (KeyValuePair<long, int> kv in counts)
            {
                if (kv.Value == most)
                {
                    _bigOwners.Add(kv.Key);
                }
            }
        }

        /// <summary>The local-space box of the cells min..max: cell indices are cell centres.</summary>
        private BoundingBoxD CellBox(Vector3I min, Vector3I max)
        {
            double size = GridSize, half = size * 0.5;
            return new BoundingBoxD(
                new Vector3D(min.X * size - half, min.Y * size - half, min.Z * size - half),
                new Vector3D(max.X * size + half, max.Y * size + half, max.Z * size + half));
        }

        // World to grid space. The world matrix is rigid and the scale is kept apart from it.
        private Vector3D ToLocal(Vector3D world)
        {
            return ToLocalDirection(world - WorldMatrix.Translation);
        }

        private Vector3D ToLocalDirection(Vector3D world)
        {
            MatrixD m = WorldMatrix;
            double s = PositionComp.Scale;
            return new Vector3D(Dot(world, m.Right) / s, Dot(world, m.Up) / s, -Dot(world, m.Forward) / s);
        }

        private static double Dot(Vector3D a, Vector3D b) => a.X * b.X + a.Y * b.Y + a.Z * b.Z;

        /// <summary>
        /// Where the segment from..to first enters one of the blocks, as a fraction of its length;
        /// false when it misses them all.
        /// </summary>
        internal bool Intersects(Vector3D from, Vector3D to, out double fraction)
        {
            Vector3D o = ToLocal(from);
            Vector3D d = ToLocalDirection(to - from);
            fraction = double.MaxValue;
            foreach (MySlimBlock block in _blocks)
            {
                BoundingBoxD box = CellBox(block.Min, block.Max);
                if (EnterSegment(o, d, box, out double t) && t < fraction)
                {
                    fraction = t;
                }
            }
            return fraction != double.MaxValue;
        }

        // Slab test of the segment o + t*d, t in 0..1, against an axis-aligned box.
        private static bool EnterSegment(Vector3D o, Vector3D d, BoundingBoxD box, out double t)
        {
            double enter = 0, exit = 1;
            t = 0;
            for (int axis = 0; axis < 3; axis++)
            {
                double oa = axis == 0 ? o.X : axis == 1 ? o.Y : o.Z;
                double da = axis == 0 ? d.X : axis == 1 ? d.Y : d.Z;
                double lo = axis == 0 ? box.Min.X : axis == 1 ? box.Min.Y : box.Min.Z;
                double hi = axis == 0 ? box.Max.X : axis == 1 ? box.Max.Y : box.Max.Z;
                if (Math.Abs(da) < 1e-12)
                {
                    if (oa < lo || oa > hi)
                    {
                        return false;
                    }
                    continue;
                }
                double t1 = (lo - oa) / da, t2 = (hi - oa) / da;
                enter = Math.Max(enter, Math.Min(t1, t2));
                exit = Math.Min(exit, Math.Max(t1, t2));
                if (enter > exit)
                {
                    return false;
                }
            }
            t = enter;
            return true;
        }

        /// <summary>True when the sphere touches the grid's bounds.</summary>
        internal bool Touches(BoundingSphereD sphere)
        {
            Vector3D c = ToLocal(sphere.Center);
            BoundingBoxD box = PositionComp.LocalAABB;
            double dx = Math.Max(Math.Max(box.Min.X - c.X, 0), c.X - box.Max.X);
            double dy = Math.Max(Math.Max(box.Min.Y - c.Y, 0), c.Y - box.Max.Y);
            double dz = Math.Max(Math.Max(box.Min.Z - c.Z, 0), c.Z - box.Max.Z);
            double r = sphere.Radius / PositionComp.Scale;
            return dx * dx + dy * dy + dz * dz <= r * r;
        }
    }
}
