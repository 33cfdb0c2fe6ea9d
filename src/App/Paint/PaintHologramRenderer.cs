using System;
using System.Collections.Generic;
using PaintJob.App.Scheme;
using PaintJob.Shared.Config;
using PaintJob.Shared.Logging;
using Sandbox.Definitions;
using Sandbox.Game.Entities;
using Sandbox.Game.Lights;
using Sandbox.ModAPI;
using VRage.Game;
using VRage.Game.Components;
using VRage.Game.Entity;
using VRage.ModAPI;
using VRage.Utils;
using VRageMath;
using VRageRender;
using IMyEntity = VRage.ModAPI.IMyEntity;

namespace PaintJob.App.Paint
{
    /// <summary>
    /// Slowly spinning 3D hologram of the target grid, rendered inside the paint pane.
    ///   - Positioned relative to the player camera (faces the screen, gentle Y spin).
    ///   - Dark translucent backdrop billboard behind it.
    ///   - The hologram is a static client-side <c>MyCubeGrid</c> built from a snapshot of the
    ///     source grid's object builder (<c>RemapObjectBuilder</c> + <c>CreateFromObjectBuilder</c>
    ///     + <c>AddEntity</c>). Each block's <c>ColorMaskHSV</c> and <c>SkinSubtypeId</c> are baked
    ///     from the paint plan before the entity is created, so the source grid is never modified.
    ///   - Spins the copy via <c>WorldMatrix</c> and fits it into the pane via <c>PositionComp.Scale</c>.
    ///
    /// The hologram is anchored <c>HologramDistance</c> metres in front of the camera, with the
    /// pane's pixel position converted to metres through the projection (<c>near * tan(fov/2)</c>
    /// over the viewport height). It is lit by a key light and a fill light.
    ///
    /// Defensive: every Draw path is wrapped in a try/catch; on any throw the renderer disables
    /// itself for the remainder of the session and disposes the copy.
    /// </summary>
    public sealed class PaintHologramRenderer
    {
        /// <summary>
        /// Metres from the camera position to the hologram, so the model reads as floating in
        /// front of the player rather than filling the whole screen.
        /// </summary>
        private const double HologramDistance = 0.30;

        /// <summary>
        /// Clearance, in metres, between the hologram's extent and the backdrop panel behind it.
        /// </summary>
        private const double BackdropClearance = 0.02;

        /// <summary>
        /// Fraction of the hologram's pane the model's extent is fitted into on its tightest axis;
        /// the rest is breathing room between the model and the panel edges.
        /// </summary>
        private const double FitFraction = 0.85;

        /// <summary>Radians added to the spin angle per frame; slow ambient turn.</summary>
        private const float SpinRadiansPerTick = 0.004f;

        /// <summary>The key light's intensity.</summary>
        private const float KeyLightIntensity = 5.0f;

        /// <summary>The fill light's intensity.</summary>
        private const float FillLightIntensity = 2.5f;

        /// <summary>Falloff set on both preview lights.</summary>
        private const float PreviewLightFalloff = 1.0f;

        /// <summary>
        /// Factor from the model's radius to the lights' range, large enough to keep the whole
        /// model lit.
        /// </summary>
        private const double LightRangeFactor = 5.0;

        /// <summary>Floor on the light range so the hologram stays lit at the minimum size.</summary>
        private const double MinLightRange = 0.75;

        /// <summary>Backdrop distance factor used for the empty pane and for the fill light offset.</summary>
        private const double EmptyPaneBackdropFactor = 1.2;

        /// <summary>
        /// Hard ceiling on the hologram's block count. Past this the renderer skips the preview
        /// rather than trying to build a pathological grid; it is not a normal-gameplay limit.
        /// </summary>
        private const int MaxHologramBlocks = 20000;

        private readonly SkinCatalog _skins;
        private readonly IPluginConfig _config;
        private readonly IPluginLogger _logger;

        /// <summary>
        /// Set together with _entity by SetTarget and nulled by Clear; Draw compares it each frame
        /// so a closed source grid tears the copy down.
        /// </summary>
        private MyCubeGrid _sourceGrid;
        private MyCubeGrid _entity; // baked static client-side preview copy
        private BoundingBoxD _modelBounds; // local-space AABB of the baked copy
        private MyLight _keyLight;
        private MyLight _fillLight;
        private float _spinAngle; // radians, accumulated across frames
        private bool _active;
        private bool _paneVisible;
        private bool _disabledAfterError;
        private long _targetGridId = -1;
        /// <summary>
        /// Holds the last oversized grid warned about, so the over-ceiling warning is logged once
        /// per grid rather than on every SetTarget call.
        /// </summary>
        private long _lastOversizedGridId = long.MinValue;
        /// <summary>
        /// Signature of the plan last baked; a match with the same grid id and an active copy makes
        /// SetTarget a no-op.
        /// </summary>
        private int _bakedSignature;

        private Vector2 _paneCenterPixels; // centre of the hologram pane, pixels (X right, Y up)
        private Vector2 _paneSizePixels; // width/height of the hologram pane, pixels
        // Material applied to the backdrop panel.
        private static readonly MyStringId BackdropMaterial = MyStringId.GetOrCompute("RichHudDefault");
        private static readonly Color BackdropColor = new Color(32, 39, 45, 250); // dark slate translucent slab

        public PaintHologramRenderer(SkinCatalog skins, IPluginConfig config, IPluginLogger logger)
        {
            _skins = skins;
            _config = config;
            _logger = logger;
        }

        public bool Active => _active;

        /// <summary>Gates Draw calls by the paint pane's visibility.</summary>
        public bool PaneVisible { get => _paneVisible; set => _paneVisible = value; }

        public void Configure(Vector2 paneCenterPixels, Vector2 paneSizePixels)
        {
            _paneCenterPixels = paneCenterPixels;
            _paneSizePixels = paneSizePixels;
        }

        public void SetTarget(MyCubeGrid grid, SchemeContext ctx, PaintPlan plan)
        {
            try
            {
                if (grid == null || ctx == null || plan == null || plan.Count == 0)
                {
                    Clear();
                    return;
                }
                if (plan.Count > MaxHologramBlocks)
                {
                    // Pathological grid: fail-and-skip rather than build a 20k-block hologram.
                    if (_lastOversizedGridId != grid.EntityId)
                    {
                        _lastOversizedGridId = grid.EntityId;
                        _logger.Warning(
                            "PaintHologramRenderer: grid {0} has {1} blocks, over the hologram ceiling of {2}; skipping the preview",
                            grid.EntityId, plan.Count, MaxHologramBlocks);
                    }
                    Clear();
                    return;
                }

                int signature = ComputeSignature(plan);
                // Early out when nothing changed, so calling SetTarget every frame with an
                // identical plan does not rebuild the entity and lights.
                if (_active && _targetGridId == grid.EntityId && _bakedSignature == signature)
                    return;

                // The snapshot is built before Clear, so a throw while baking reaches the catch,
                // which then clears; nothing half-built is left either way.
                MyObjectBuilder_CubeGrid hologramBuilder = BuildBakedObjectBuilder(grid, ctx, plan);
                Clear();

                SpawnEntity(hologramBuilder);

                _sourceGrid = grid;
                _targetGridId = grid.EntityId;
                _bakedSignature = signature;
                _active = true;
                // A successful bake re-arms the renderer after an earlier Draw failure disabled
                // it.
                _disabledAfterError = false;

                // Places the copy and lights immediately, so it does not flash at the origin until
                // the next Draw.
                UpdateTransformAndLighting();
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "PaintHologramRenderer.SetTarget failed for grid {0}", grid == null ? 0L : grid.EntityId);
                Clear();
            }
        }

        public void Clear()
        {
            if (_entity != null)
            {
                try
                {
                    // An entity the game has already queued for close is only dropped, not closed
                    // a second time.
                    if (!_entity.MarkedForClose)
                        _entity.Close();
                }
                catch (Exception ex)
                {
                    _logger.Error(ex, "PaintHologramRenderer.Clear failed to close the hologram entity");
                }
                _entity = null;
            }

            if (_keyLight != null)
            {
                // Each light is removed in its own try so a failure on one still lets the other
                // and the state reset run.
                try { MyLights.RemoveLight(_keyLight); }
                catch (Exception ex) { _logger.Error(ex, "PaintHologramRenderer.Clear failed to remove the key light"); }
                _keyLight = null;
            }
            if (_fillLight != null)
            {
                try { MyLights.RemoveLight(_fillLight); }
                catch (Exception ex) { _logger.Error(ex, "PaintHologramRenderer.Clear failed to remove the fill light"); }
                _fillLight = null;
            }

            _sourceGrid = null;
            _modelBounds = default;
            _targetGridId = -1;
            _bakedSignature = 0;
            _active = false;
        }

        /// <summary>Called every draw frame.</summary>
        public void Draw()
        {
            if (_disabledAfterError || !_paneVisible || !_config.PreviewEnabled)
                return;
            // A closed source grid or a copy closed elsewhere leaves the copy stale; Clear resets
            // state and the backdrop-only path below still draws.
            if (_active && (_sourceGrid == null || _sourceGrid.MarkedForClose
                            || _sourceGrid.Closed || _entity == null || _entity.MarkedForClose))
                Clear();

            try
            {
                UpdateTransformAndLighting();
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "PaintHologramRenderer.Draw failed; disabling the hologram preview");
                _disabledAfterError = true;
                Clear();
            }
        }

        /// <summary>
        /// Snapshots the grid via <c>GetObjectBuilder</c> and pre-applies the scheme colour mask
        /// and skin per block. The grid itself is never written; only the snapshot's blocks are touched.
        /// </summary>
        private MyObjectBuilder_CubeGrid BuildBakedObjectBuilder(MyCubeGrid grid, SchemeContext ctx, PaintPlan plan)
        {
            // Snapshot only; writes go to the builder's block list, never to the live grid.
            MyObjectBuilder_CubeGrid builder = (MyObjectBuilder_CubeGrid)grid.GetObjectBuilder(true);
            // Keyed by block Min cell: sample index i in ctx lines up with plan index i. A
            // duplicate Min keeps the last sample.
            var lookup = new Dictionary<Vector3I, int>(ctx.Count);
            for (int i = 0; i < ctx.Count; i++)
                lookup[ctx.Samples[i].Min] = i;

            var cubeBlocks = builder.CubeBlocks;
            for (int b = 0; b < cubeBlocks.Count; b++)
            {
                MyObjectBuilder_CubeBlock cb = cubeBlocks[b];
                // Blocks with no matching sample keep their existing colour and skin.
                if (!lookup.TryGetValue(cb.Min, out int sample))
                    continue;
                ColorRole role = plan.Role[sample];
                SkinRole skin = plan.Skin[sample];
                cb.ColorMaskHSV = ColourMask(plan.Palette.Get(role));
                // SkinRole.None leaves the block's current skin in place rather than clearing it.
                if (skin != SkinRole.None)
                    cb.SkinSubtypeId = _skins.Resolve(skin).String;
            }
            return builder;
        }

        /// <summary>
        /// Converts HSV to the HSV-offset packing stored in <c>MyObjectBuilder_CubeBlock.ColorMaskHSV</c>,
        /// via <c>MyColorPickerConstants.HSVToHSVOffset</c>.
        /// </summary>
        private static Vector3 ColourMask(Hsv hsv)
        {
            return MyColorPickerConstants.HSVToHSVOffset(new Vector3(hsv.H, hsv.S, hsv.V));
        }

        private void SpawnEntity(MyObjectBuilder_CubeGrid objectBuilder)
        {
            // Physics is off and the grid is static before creation so the copy never collides or
            // drifts.
            objectBuilder.CreatePhysics = false;
            objectBuilder.IsStatic = true;
            // Remaps entity ids in the builder so the copy does not share ids with the live source
            // grid.
            MyAPIGateway.Entities.RemapObjectBuilder(objectBuilder);

            var created = MyAPIGateway.Entities.CreateFromObjectBuilder(objectBuilder);
            if (!(created is MyCubeGrid grid))
                throw new InvalidOperationException("PaintHologramRenderer: CreateFromObjectBuilder did not return a MyCubeGrid");

            // Not saved, so the preview never ends up in the world save.
            grid.Save = false;
            try { grid.Render.CastShadows = false; }
            catch (Exception ex) { _logger.Warning(ex, "PaintHologramRenderer: failed to disable shadow casting on the hologram grid"); }

            MyAPIGateway.Entities.AddEntity(grid, true);
            DisablePhysicsAndUpdates(grid);

            _entity = grid;
            // Bounds are read once here; the fit and centring below rely on this local AABB, which
            // does not change with Scale.
            _modelBounds = grid.PositionComp.LocalAABB;

            _keyLight = CreatePreviewLight("PaintJobHologramKey", KeyLightIntensity);
            _fillLight = CreatePreviewLight("PaintJobHologramFill", FillLightIntensity);
        }

        /// <summary>
        /// Disables physics and updates on the hologram grid, and shadows and physics on its fat
        /// blocks, so the copy is render-only.
        /// </summary>
        private void DisablePhysicsAndUpdates(MyCubeGrid grid)
        {
            try
            {
                if (grid.Physics != null)
                    grid.Physics.Enabled = false;
            }
            catch (Exception ex)
            {
                _logger.Warning(ex, "PaintHologramRenderer: failed to disable physics on the hologram grid");
            }

            try
            {
                // The copy is moved only through WorldMatrix each frame, so it needs no entity
                // updates.
                grid.NeedsUpdate = MyEntityUpdateEnum.NONE;
            }
            catch (Exception ex)
            {
                _logger.Warning(ex, "PaintHologramRenderer: failed to disable updates on the hologram grid");
            }

            foreach (var slim in grid.GetBlocks())
            {
                var fat = slim.FatBlock;
                if (fat == null)
                    continue;
                try
                {
                    fat.Render.CastShadows = false;
                    if (fat.Physics != null)
                        fat.Physics.Enabled = false;
                }
                catch (Exception ex)
                {
                    _logger.Warning(ex, "PaintHologramRenderer: failed to disable a hologram block's shadow/physics");
                }
            }
        }

        private void UpdateTransformAndLighting()
        {
            IMyCamera camera = MyAPIGateway.Session?.Camera;
            if (camera == null)
                return;
            double near = camera.NearPlaneDistance;
            // A zero near plane or viewport height would divide by zero in the projection below.
            if (near <= 0)
                return;
            Vector2 viewport = camera.ViewportSize;
            if (viewport.Y <= 0)
                return;

            MatrixD cameraMatrix = camera.WorldMatrix;
            Vector3D cameraPosition = cameraMatrix.Translation;
            Vector3D forward = cameraMatrix.Forward;
            Vector3D right = cameraMatrix.Right;
            Vector3D up = cameraMatrix.Up;

            // Half the near-plane height: near * tan(fov/2). With near 0.05 and fov 1.0 rad that
            // is about 0.0273 m.
            double halfHeight = near * Math.Tan(camera.FovWithZoom * 0.5);
            // Metres per pixel on the near plane; 0.0273 * 2 over a 1080-pixel viewport is about
            // 5.06e-5.
            double metersPerPixel = 2.0 * halfHeight / viewport.Y;
            if (metersPerPixel <= 0)
                return;

            // Similar triangles: moving a near-plane point out by distance/near keeps its screen
            // position at the new depth. With near 0.05 this is 6.
            double depthScale = HologramDistance / near;
            // Pane centre in pixels measured from screen centre, X right and Y up, mapped onto the
            // near plane.
            Vector3D paneCenter = right * (_paneCenterPixels.X * metersPerPixel)
                + up * (_paneCenterPixels.Y * metersPerPixel);
            Vector3D hologramPosition = cameraPosition + (forward * near + paneCenter) * depthScale;

            // Pane size in metres at hologram depth; a 400 px pane with the figures above is 400 *
            // 5.06e-5 * 6, about 0.12 m.
            double paneWidthMeters = _paneSizePixels.X * metersPerPixel * depthScale;
            double paneHeightMeters = _paneSizePixels.Y * metersPerPixel * depthScale;

            if (_entity == null)
            {
                // Empty/loading state: just the backdrop slab, no model.
                DrawBackdrop(cameraPosition, right, up, forward, near, metersPerPixel, EmptyPaneBackdropFactor * depthScale);
                return;
            }

            Vector3D size = _modelBounds.Size;
            double maxExtent = Math.Max(size.X, Math.Max(size.Y, size.Z));
            // Scale fitted so the longest axis fills FitFraction of the pane's shorter side. The
            // 0.01 floor prevents divide-by-zero on an empty box. The cap at 1 never enlarges past
            // full size.
            float uniformScale = (float)Math.Min(
                Math.Min(paneWidthMeters, paneHeightMeters) * FitFraction / Math.Max(maxExtent, 0.01),
                1.0f);

            _spinAngle += SpinRadiansPerTick;
            // Wraps the angle so it stays small and keeps float precision over long sessions.
            if (_spinAngle > MathHelper.TwoPi)
                _spinAngle -= MathHelper.TwoPi;

            // Camera-facing orientation with a gentle spin around the screen's vertical axis.
            MatrixD cameraFacing = MatrixD.CreateWorld(Vector3D.Zero, forward, up);
            // Spin is applied in model space before the camera-facing basis, so the turn is about
            // the screen's vertical axis.
            MatrixD orientation = MatrixD.CreateRotationY(_spinAngle) * cameraFacing;
            // Offsets by the scaled, rotated bounds centre, so the model's visual centre, not its
            // grid origin, sits at the anchor point.
            orientation.Translation = hologramPosition
                - Vector3D.TransformNormal(_modelBounds.Center * uniformScale, orientation);

            _entity.PositionComp.Scale = uniformScale;
            _entity.WorldMatrix = orientation;

            double modelRadius = size.Length() * 0.5 * uniformScale;
            // Depth factor that places the backdrop just behind the model's extent.
            double backdropDepth = (HologramDistance + modelRadius + BackdropClearance) / near;
            DrawBackdrop(cameraPosition, right, up, forward, near, metersPerPixel, backdropDepth);

            // Light range grows with the drawn model's radius but never drops below MinLightRange.
            float lightRange = (float)Math.Max(modelRadius * LightRangeFactor, MinLightRange);
            if (_keyLight != null)
            {
                _keyLight.Position = hologramPosition
                    + (right + up) * modelRadius                               // offset diagonally; avoid specular perfectly edge-on
                    + -forward * (modelRadius * HologramDistance);             // pulled in slightly toward the camera
                _keyLight.Range = lightRange;
                _keyLight.UpdateLight();
            }
            if (_fillLight != null)
            {
                _fillLight.Position = hologramPosition + (-forward * (modelRadius * EmptyPaneBackdropFactor)); // toward the camera, along the view axis
                _fillLight.Range = lightRange;
                _fillLight.UpdateLight();
            }
        }

        private void DrawBackdrop(Vector3D cameraPosition, Vector3D right, Vector3D up, Vector3D forward,
            double near, double metersPerPixel, double backdropDepthFactor)
        {
            Vector3D paneCenter = right * (_paneCenterPixels.X * metersPerPixel)
                + up * (_paneCenterPixels.Y * metersPerPixel);
            Vector3D backdropPoint = cameraPosition + forward * near + paneCenter;
            Vector3D backdropPosition = cameraPosition
                + (backdropPoint - cameraPosition) * backdropDepthFactor;
            // Backdrop half-size scales with depth, so it covers the same screen pane at any
            // distance.
            float halfWidth = (float)(_paneSizePixels.X * metersPerPixel * backdropDepthFactor * 0.5);
            float halfHeight = (float)(_paneSizePixels.Y * metersPerPixel * backdropDepthFactor * 0.5);
            MyTransparentGeometry.AddBillboardOriented(BackdropMaterial, BackdropColor.ToVector4(),
                backdropPosition, -right, up, halfWidth, halfHeight,
                Vector2.Zero, MyBillboard.BlendTypeEnum.Standard, -1, 0f, null);
        }

        private static MyLight CreatePreviewLight(string debugName, float intensity)
        {
            MyLight light = MyLights.AddLight();
            // AddLight can return null; the light fields then stay null and the null checks in the
            // update skip them.
            if (light == null)
                return null;
            light.Start(Vector3D.Zero, new Vector4(1f, 0.98f, 0.92f, 1f), 1f, debugName);
            light.Intensity = intensity;
            light.Falloff = PreviewLightFalloff;
            light.CastShadows = false;
            light.GlareOn = false;
            light.LightOn = true;
            return light;
        }

        /// <summary>
        /// Content signature over the palette and the per-block (role, skin) pairs, so a
        /// repaint that lands on the same grid still re-bakes the hologram's colours.
        /// </summary>
        private static int ComputeSignature(PaintPlan plan)
        {
            unchecked
            {
                int h = 17;
                var raw = plan.Palette.Raw();
                for (int i = 0; i < raw.Length; i++)
                {
                    h = h * 31 + raw[i].H.GetHashCode();
                    h = h * 31 + raw[i].S.GetHashCode();
                    h = h * 31 + raw[i].V.GetHashCode();
                }
                for (int i = 0; i < plan.Count; i++)
                {
                    // Role and skin are packed into 16 bits; casting to byte means enum values
                    // above 255 would collide.
                    h = h * 31 + (((byte)plan.Role[i] << 8) | (byte)plan.Skin[i]);
                }
                return h;
            }
        }
    }
}
