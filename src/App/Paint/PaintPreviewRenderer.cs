using System;
using System.Collections.Generic;
using PaintJob.App.Scheme;
using PaintJob.Shared.Config;
using PaintJob.Shared.Logging;
using Sandbox.Game.Entities;
using VRage.Game;
using VRage.Game.Entity;
using VRage.Utils;
using VRageMath;
using VRageRender;

namespace PaintJob.App.Paint
{
    /// <summary>
    /// Translucent box overlay marking the grid's distinct colour groups, so a player can
    /// sanity-check the painting scheme before applying it for real.
    ///
    /// Group shapes are taken from <see cref="BoxDecomposer"/> output, and each group's colour
    /// is its plan role's Hsv (via <see cref="Hsv.ToRgb"/>), so the preview matches what Apply paints.
    ///
    /// The overlay needs no entity: it is drawn client-side by <see cref="MyTransparentGeometry"/>
    /// in the grid's world space.
    ///
    /// Defensive: every Draw path is wrapped in a try/catch; on any throw the renderer disables
    /// itself for the remainder of the session and clears the cached boxes so the overlay does
    /// not keep failing every frame.
    /// </summary>
    public sealed class PaintPreviewRenderer
    {
        /// <summary>
        /// Alpha out of 255; 60 / 255 is about 0.235.
        /// </summary>
        private const byte PreviewAlpha = 60; // ~24% of 255

        private readonly IPluginConfig _config;
        private readonly IPluginLogger _logger;

        private MyCubeGrid _grid;
        private List<PreviewBox> _boxes;
        private bool _disabledAfterError;

        public PaintPreviewRenderer(IPluginConfig config, IPluginLogger logger)
        {
            _config = config;
            _logger = logger;
        }

        public void SetPreview(MyCubeGrid grid, SchemeContext ctx, PaintPlan plan)
        {
            // Cleared first so a rejected or failing plan never leaves the previous grid's boxes
            // drawing.
            ClearPreview();
            try
            {
                if (grid == null || ctx == null || plan == null || plan.Count == 0)
                    return;

                // Collect, per (role, skin) group, the set of occupied cells.
                var groupCells = new Dictionary<int, HashSet<Vector3I>>();
                var groupBlockCounts = new Dictionary<int, int>(); // block total, for largest-group order
                for (int i = 0; i < plan.Count; i++)
                {
                    // Groups are keyed by role and skin together, so the same colour with
                    // different skins gives separate boxes.
                    int key = Key(plan.Role[i], plan.Skin[i]);

                    HashSet<Vector3I> cells;
                    if (!groupCells.TryGetValue(key, out cells))
                    {
                        cells = new HashSet<Vector3I>();
                        groupCells[key] = cells;
                        groupBlockCounts[key] = 0;
                    }
                    groupBlockCounts[key] = groupBlockCounts[key] + 1;

                    var b = ctx.Samples[i];
                    // Every cell a block spans is added, so a multi-cell block fills its whole
                    // footprint; the hash set drops overlapping cells.
                    for (int x = b.Min.X; x <= b.Max.X; x++)
                        for (int y = b.Min.Y; y <= b.Max.Y; y++)
                            for (int z = b.Min.Z; z <= b.Max.Z; z++)
                                cells.Add(new Vector3I(x, y, z));
                }

                // Largest groups first, so the cap (if it bites) keeps the most useful part of the
                // preview rather than an arbitrary enumeration order.
                var groupOrder = new List<int>(groupCells.Keys);
                // Sorted by block count, descending. Ties keep no guaranteed order, since
                // List.Sort is unstable.
                groupOrder.Sort((a, b) => groupBlockCounts[b].CompareTo(groupBlockCounts[a]));

                float gridSize = grid.GridSize;
                float half = gridSize * 0.5f;
                var boxes = new List<PreviewBox>();
                var mins = new List<Vector3I>();
                var maxs = new List<Vector3I>();

                foreach (int key in groupOrder)
                {
                    ColorRole role = RoleFromKey(key);
                    // Colour comes from the role alone; skin only splits groups and is not shown.
                    Vector4 color = new Color(plan.Palette.Get(role).ToRgb()) { A = PreviewAlpha };

                    mins.Clear();
                    maxs.Clear();
                    BoxDecomposer.Decompose(groupCells[key], mins, maxs);

                    for (int m = 0; m < mins.Count; m++)
                    {
                        // Cell indices are cell centres, so half a cell is added on each side.
                        // Cell 0 to 2 at grid size 2.5 spans -1.25 to 6.25.
                        Vector3 worldMin = (Vector3)mins[m] * gridSize - half;
                        Vector3 worldMax = (Vector3)maxs[m] * gridSize + half;
                        boxes.Add(new PreviewBox
                        {
                            Local = new BoundingBoxD(worldMin, worldMax),
                            Color = color
                        });
                    }
                }

                int cap = _config.MaxPreviewBoxes;
                // A cap of zero or below turns trimming off. The cut removes whole boxes from the
                // tail, which hits the smallest groups first.
                if (cap > 0 && boxes.Count > cap)
                {
                    boxes.RemoveRange(cap, boxes.Count - cap);
                    _logger.Warning(
                        "PaintPreviewRenderer: preview for grid {0} produced more boxes than MaxPreviewBoxes ({1}); showing the largest groups only", grid.EntityId, cap);
                }

                _grid = grid;
                _boxes = boxes;
                // A successful rebuild re-arms drawing after an earlier failure.
                _disabledAfterError = false;
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "PaintPreviewRenderer.SetPreview failed for grid {0}", grid == null ? 0L : grid.EntityId);
                ClearPreview();
            }
        }

        public void ClearPreview()
        {
            _grid = null;
            _boxes = null;
        }

        /// <summary>
        /// Called every frame the preview is visible.
        /// </summary>
        public void Draw()
        {
            if (_disabledAfterError || _grid == null || _boxes == null || _boxes.Count == 0)
                return;
            // Boxes are kept while the grid is closing so they can resume if reset, but nothing is
            // drawn.
            if (!_config.PreviewEnabled || _grid.MarkedForClose)
                return;

            try
            {
                // Read once per frame so all boxes move with the grid and stay aligned with it.
                MatrixD worldMatrix = _grid.WorldMatrix;
                for (int i = 0; i < _boxes.Count; i++)
                {
                    PreviewBox box = _boxes[i];
                    DrawBox(ref worldMatrix, ref box.Local, box.Color);
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "PaintPreviewRenderer.Draw failed; disabling preview overlay");
                _disabledAfterError = true;
                ClearPreview();
            }
        }

        /// <summary>
        /// The fill material, present in the game's standard material table.
        /// </summary>
        private static readonly MyStringId Material = MyStringId.GetOrCompute("Square");

        /// <summary>
        /// Draws the six faces of a local-space box transformed by the grid's world matrix.
        /// </summary>
        private static void DrawBox(ref MatrixD worldMatrix, ref BoundingBoxD box, Vector4 color)
        {
            Vector3D min = box.Min;
            Vector3D max = box.Max;
            double cx = (min.X + max.X) * 0.5;
            double cy = (min.Y + max.Y) * 0.5;
            double cz = (min.Z + max.Z) * 0.5;
            float w = (float)(max.X - min.X);
            float h = (float)(max.Y - min.Y);
            float d = (float)(max.Z - min.Z);

            // 6 faces, each centred in local space and transformed to world space.
            DrawFace(ref worldMatrix, new Vector3D(cx, max.Y, cz), w, d, Vector3.Up, Vector3.Backward, color);
            DrawFace(ref worldMatrix, new Vector3D(cx, min.Y, cz), w, d, Vector3.Down, Vector3.Forward, color);
            DrawFace(ref worldMatrix, new Vector3D(cx, cy, max.Z), w, h, Vector3.Forward, Vector3.Up, color);
            DrawFace(ref worldMatrix, new Vector3D(cx, cy, min.Z), w, h, Vector3.Backward, Vector3.Up, color);
            DrawFace(ref worldMatrix, new Vector3D(min.X, cy, cz), d, h, Vector3.Left, Vector3.Up, color);
            DrawFace(ref worldMatrix, new Vector3D(max.X, cy, cz), d, h, Vector3.Right, Vector3.Up, color);
        }

        private static void DrawFace(ref MatrixD worldMatrix, Vector3D localCenter, float width, float height,
            Vector3 normal, Vector3 up, Vector4 color)
        {
            Vector3D center = Vector3D.Transform(localCenter, worldMatrix);
            Vector3D worldNormal = Vector3D.TransformNormal(normal, worldMatrix);
            Vector3D worldUp = Vector3D.TransformNormal(up, worldMatrix);
            // Right is derived from up and normal, so each quad forms an orthogonal basis in world
            // space even on a rotated grid.
            Vector3D worldRight = Vector3D.Cross(worldUp, worldNormal);

            var orientation = MatrixD.Identity;
            orientation.Right = worldRight;
            orientation.Up = worldUp;
            orientation.Forward = worldNormal;
            orientation.Translation = center;
            MyQuadD quad;
            MyUtils.GenerateQuad(out quad, ref center, width * 0.5f, height * 0.5f, ref orientation);

            MyTransparentGeometry.AddQuad(Material, ref quad, color, ref center);
        }

        private static int Key(ColorRole role, SkinRole skin)
        {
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

        private struct PreviewBox
        {
            public BoundingBoxD Local;
            public Vector4 Color;
        }
    }
}
