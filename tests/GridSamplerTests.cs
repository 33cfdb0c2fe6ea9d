/*
 * Builds small large-grid hulls block by block in a fresh test world, runs the grid sampler over
 * them and checks what it reports for each block: exposed faces, depth, kind, covered cells,
 * centre position, panel grouping, the ship frame and the dominant paint colour. Grid() starts a
 * new world before it adds each grid, and At() finds a sample by its minimum cell, so a test names
 * blocks by where it placed them. The last four tests go through PaintService instead, which
 * samples, compiles a scheme and, for Paint, writes colour masks back to the grid. They compare
 * those masks or the previewed skins against the plan's palette and skin arrays.
 */
using System.Collections.Generic;
using System.Linq;
using PaintJob.App.Paint;
using PaintJob.App.Scheme;
using PaintJob.Shared.Config;
using PaintJob.Shared.Logging;
using PaintJob.App.Scheme.Library;
using Sandbox.Game.Entities;
using Sandbox.Game.World;
using VRage.Game;
using VRage.ObjectBuilders;
using VRageMath;
using Xunit;

namespace PaintJob.Tests
{
    public class GridSamplerTests
    {
        /// <summary>
        /// Starts a new world with identity 1, then adds one large grid 30 m along -Z from the
        /// origin, holding exactly the given blocks.
        /// </summary>
        private static MyCubeGrid Grid(params MyObjectBuilder_CubeBlock[] blocks)
        {
            WorldHost.NewWorld(1, "Engineer", null);
            return WorldHost.AddGrid("Test", MyCubeSize.Large, MatrixD.CreateTranslation(new Vector3D(0, 0, -30)), blocks);
        }

        /// <summary>
        /// A one-cell light armor block whose min and max are the same cell. The mask is stored in
        /// the HSV-offset form a block's colour mask uses, and defaults to the zero vector.
        /// </summary>
        private static MyObjectBuilder_CubeBlock Armor(int x, int y, int z, Vector3 mask = default)
        {
            return WorldHost.Block("CubeBlock", "LargeBlockArmorBlock", new Vector3I(x, y, z), new Vector3I(x, y, z), 1, mask);
        }

        /// <summary>
        /// Fills every cell from 0 to size - 1 on each axis with armor, so Cube(3) gives 27 blocks
        /// and Cube(4) gives 64.
        /// </summary>
        private static List<MyObjectBuilder_CubeBlock> Cube(int size)
        {
            var blocks = new List<MyObjectBuilder_CubeBlock>();
            for (int x = 0; x < size; x++)
                for (int y = 0; y < size; y++)
                    for (int z = 0; z < size; z++)
                        blocks.Add(Armor(x, y, z));
            return blocks;
        }

        private static BlockSample At(SchemeContext ctx, int x, int y, int z)
        {
            // Samples may hold more entries than Count, so only the first Count are searched.
            // Single fails the test when no block or more than one has that minimum cell. A
            // multi-cell block is found only by its Min, not by its other cells.
            return ctx.Samples.Take(ctx.Count).Single(s => s.Min == new Vector3I(x, y, z));
        }

        [Fact]
        public void ExposedFacesAndDepthFollowTheNeighbours()
        {
            SchemeContext ctx = GridSampler.Sample(Grid(Cube(3).ToArray()), 7u);

            // In a 3 x 3 x 3 cube only (1,1,1) touches no outside face. It is one cell from the
            // surface, so its depth is 1.
            Assert.Equal(27, ctx.Count);
            Assert.Equal(0, At(ctx, 1, 1, 1).ExposedFaces);
            Assert.Equal(1, At(ctx, 1, 1, 1).Depth);
            // A corner shows three faces, the middle of a face one, and both lie on the surface.
            Assert.Equal(3, FaceBits.Count(At(ctx, 0, 0, 0).ExposedFaces));
            Assert.Equal(FaceBits.Up, At(ctx, 1, 2, 1).ExposedFaces);
            Assert.Equal(0, At(ctx, 1, 2, 1).Depth);
            // The buried block belongs to no panel, which the sampler reports as -1.
            Assert.Equal(-1, At(ctx, 1, 1, 1).PanelId);
        }

        [Fact]
        public void MultiCellBlockKeepsItsCellsAndKind()
        {
            // The thruster covers cells z = 1 to 3 and is looked up by its Min (0,0,1). The window
            // and the armor cube sit beside it.
            MyCubeGrid grid = Grid(Armor(0, 0, 0),
                WorldHost.Block("Thrust", "LargeBlockLargeThrust", new Vector3I(0, 0, 1), new Vector3I(0, 0, 3), 1),
                WorldHost.Block("CubeBlock", "LargeWindowSquare", new Vector3I(1, 0, 0), new Vector3I(1, 0, 0), 1));
            SchemeContext ctx = GridSampler.Sample(grid, 7u);

            BlockSample thruster = At(ctx, 0, 0, 1);
            Assert.Equal(BlockKind.Thruster, thruster.Kind);
            Assert.Equal(new Vector3I(0, 0, 3), thruster.Max);
            // Pos is the midpoint of the block's cells: z from 1 to 3 gives (1 + 3) / 2 = 2.
            Assert.Equal(new Vector3(0, 0, 2), thruster.Pos);
            Assert.Equal(BlockKind.Window, At(ctx, 1, 0, 0).Kind);
            Assert.Equal(BlockKind.LightArmor, At(ctx, 0, 0, 0).Kind);
        }

        [Fact]
        public void PanelsShareACentreAndFacing()
        {
            // A flat slab 6 cells along X and 3 along Z, one cell thick, so every block shows its
            // Up face.
            var blocks = new List<MyObjectBuilder_CubeBlock>();
            for (int x = 0; x < 6; x++)
                for (int z = 0; z < 3; z++)
                    blocks.Add(Armor(x, 0, z));
            SchemeContext ctx = GridSampler.Sample(Grid(blocks.ToArray()), 7u);

            // (0,0,0) and (2,0,2) fall in one panel while (3,0,0) does not, so the slab splits
            // into two 3 x 3 panels along X.
            BlockSample a = At(ctx, 0, 0, 0), b = At(ctx, 2, 0, 2), c = At(ctx, 3, 0, 0);
            Assert.Equal(a.PanelId, b.PanelId);
            Assert.NotEqual(a.PanelId, c.PanelId);
            Assert.Equal(FaceBits.Up, ctx.PanelFacing[a.PanelId]);
            // At panel granularity, the evaluation position of sample 0 is the centre of the panel
            // that holds block (0,0,0), not its own cell.
            Assert.Equal(ctx.EvalPos(0, Granularity.Panel), ctx.PanelCenter[At(ctx, 0, 0, 0).PanelId]);
            // The first panel spans x and z from 0 to 2, so its centre is (1, 0, 1).
            Assert.Equal(new Vector3(1, 0, 1), ctx.PanelCenter[a.PanelId]);
        }

        [Fact]
        public void FrameRunsAlongATurnedHullTowardsTheCockpit()
        {
            // Ten cells long along X, cockpit at the low end, thrusters at the high end.
            var blocks = new List<MyObjectBuilder_CubeBlock>();
            // Armor fills x = 1..8, with the cockpit at x = 0 and a thruster at x = 9, making a
            // 10-cell hull along X.
            for (int x = 1; x < 9; x++)
                blocks.Add(Armor(x, 0, 0));
            blocks.Add(WorldHost.Block("Cockpit", "LargeBlockCockpit", new Vector3I(0, 0, 0), new Vector3I(0, 0, 0), 1));
            blocks.Add(WorldHost.Block("Thrust", "LargeBlockSmallThrust", new Vector3I(9, 0, 0), new Vector3I(9, 0, 0), 1));
            SchemeContext ctx = GridSampler.Sample(Grid(blocks.ToArray()), 7u);

            // Fore points from the thrusters to the cockpit, which is -X. Right is Fore x Up:
            // (-1,0,0) x (0,1,0) = (0,0,-1).
            Assert.Equal(Vector3I.Left, ctx.Frame.Fore);
            Assert.Equal(Vector3I.Up, ctx.Frame.Up);
            Assert.Equal(new Vector3I(0, 0, -1), ctx.Frame.Right);
            // The frame's Z is its fore axis, and 10 cells give a half extent of 5.
            Assert.Equal(5f, ctx.Frame.HalfExtentCells.Z);
            // The nose block sits at the fore end and the exhaust at the aft end.
            Assert.True(ctx.Frame.ToNormalized(At(ctx, 0, 0, 0).Pos).Z > 0.8f);
            Assert.True(ctx.Frame.ToNormalized(At(ctx, 9, 0, 0).Pos).Z < -0.8f);
            // Exposed faces are named in the ship frame, so the cockpit's grid -X face counts as
            // Fore.
            Assert.True((At(ctx, 0, 0, 0).ExposedFaces & FaceBits.Fore) != 0);
        }

        [Fact]
        public void ProfileReportsTheDominantPaint()
        {
            // Hue 0.02 of a turn is 7.2 degrees. The colours are passed in the offset form a
            // block's mask holds.
            Vector3 red = MyColorPickerConstants.HSVToHSVOffset(new Vector3(0.02f, 0.9f, 0.6f));
            Vector3 blue = MyColorPickerConstants.HSVToHSVOffset(new Vector3(0.6f, 0.5f, 0.6f));
            // Two red blocks against one blue make red the dominant paint, with its saturation of
            // 0.9.
            SampleProfile(out HullColorProfile profile, Armor(0, 0, 0, red), Armor(1, 0, 0, red), Armor(2, 0, 0, blue));

            Assert.Equal(7.2f, profile.DominantHueDegrees, 2);
            Assert.Equal(0.9f, profile.DominantSaturation, 3);
        }

        /// <summary>
        /// Calls the sampler overload that also returns the hull's colour profile. The sampled
        /// context itself is discarded.
        /// </summary>
        private static void SampleProfile(out HullColorProfile profile, params MyObjectBuilder_CubeBlock[] blocks)
        {
            GridSampler.Sample(Grid(blocks), 7u, out profile);
        }

        [Fact]
        public void PaintPutsEachLayerWhereTheSchemeSays()
        {
            // A 4 x 4 x 4 cube with its z = 3 layer removed, then refilled in that layer with a
            // window, a thruster and two lights. This leaves armor block (1,1,1) buried.
            var blocks = Cube(4);
            blocks.RemoveAll(b => b.Min.Z == 3);
            blocks.Add(WorldHost.Block("CubeBlock", "LargeWindowSquare", new Vector3I(1, 3, 3), new Vector3I(1, 3, 3), 1));
            blocks.Add(WorldHost.Block("Thrust", "LargeBlockSmallThrust", new Vector3I(2, 1, 3), new Vector3I(2, 1, 3), 1));
            blocks.Add(WorldHost.Block("InteriorLight", "SmallLight", new Vector3I(1, 1, 3), new Vector3I(1, 1, 3), 1));
            blocks.Add(WorldHost.Block("InteriorLight", "SmallLight", new Vector3I(3, 2, 3), new Vector3I(3, 2, 3), 1));
            MyCubeGrid grid = Grid(blocks.ToArray());
            // A fresh library, the default config and a logger are all the service needs.
            var service = new PaintService(new SchemeLibrary(), new PluginConfig(), new PluginLogger("Test"));

            // The last argument is NaN here, while the hued preview further down passes 30 in that
            // place.
            PaintOutcome outcome = service.Paint(grid, "Classic", "Military", "Standard", 0, float.NaN);

            Assert.True(outcome.Success, outcome.Message);
            Palette palette = outcome.Plan.Palette;
            // Each expected mask is the palette colour of a role, converted to the offset form the
            // grid stores.
            Assert.Equal(Mask(palette, ColorRole.Glass), grid.GetCubeBlock(new Vector3I(1, 3, 3)).ColorMaskHSV);
            Assert.Equal(Mask(palette, ColorRole.Metal), grid.GetCubeBlock(new Vector3I(2, 1, 3)).ColorMaskHSV);
            Assert.Equal(Mask(palette, ColorRole.Emissive), grid.GetCubeBlock(new Vector3I(1, 1, 3)).ColorMaskHSV);
            // The nose points away from the thrusters (-Z), so +X is starboard: its light shows nav green.
            Assert.Equal(Mask(palette, ColorRole.AccentAlt), grid.GetCubeBlock(new Vector3I(3, 2, 3)).ColorMaskHSV);
            // The buried armor block takes the interior role.
            Assert.Equal(Mask(palette, ColorRole.Dark), grid.GetCubeBlock(new Vector3I(1, 1, 1)).ColorMaskHSV);
        }

        [Fact]
        public void EverySchemeOfTheLibraryPaints()
        {
            // One grid is repainted by every scheme in turn. The failure message names the
            // scheme's key.
            MyCubeGrid grid = Grid(Cube(3).ToArray());
            var library = new SchemeLibrary();
            var service = new PaintService(library, new PluginConfig(), new PluginLogger("Test"));

            foreach (SchemeDefinition scheme in library.All())
            {
                PaintOutcome outcome = service.Paint(grid, scheme.Collection, scheme.Style, scheme.Variant, 0, float.NaN);
                Assert.True(outcome.Success, scheme.Key() + ": " + outcome.Message);
            }
        }

        [Fact]
        public void ACappedOrHueOverriddenSchemeKeepsItsOwnWear()
        {
            MyCubeGrid grid = Grid(Cube(3).ToArray());
            // Factory wear on a base skin whose default is serviced wear, which skins scuffed edges Weathered.
            var library = new SchemeTests.TwoCollections();
            // The default config's accent cap is not the 0.2 budget that TwoCollections gives
            // every scheme.
            var config = new PluginConfig();

            // The configured cap differs from the scheme's own.
            PaintPreview capped = new PaintService(library, config, new PluginLogger("Test")).Preview(grid, "A", "Shared", "V", 0, float.NaN);
            Assert.DoesNotContain(SkinRole.Weathered, capped.Plan.Skin);

            // Setting the cap to the scheme's own 0.2 leaves the 30-degree hue as the only
            // override on the second preview.
            config.MaxAccentCoverage = 0.2f;
            PaintPreview hued = new PaintService(library, config, new PluginLogger("Test")).Preview(grid, "A", "Shared", "V", 0, 30f);
            Assert.DoesNotContain(SkinRole.Weathered, hued.Plan.Skin);
        }

        /// <summary>
        /// Turns a palette role's HSV into the offset form ColorMaskHSV holds, so it can be
        /// compared exactly with painted blocks.
        /// </summary>
        private static Vector3 Mask(Palette palette, ColorRole role)
        {
            Hsv hsv = palette.Get(role);
            return MyColorPickerConstants.HSVToHSVOffset(new Vector3(hsv.H, hsv.S, hsv.V));
        }
    }
}
