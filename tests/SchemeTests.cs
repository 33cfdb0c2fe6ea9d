/*
 * Tests the scheme engine without a game world: Box builds a SchemeContext of synthetic samples,
 * SchemeCompiler.Compile turns it and a scheme into a PaintPlan, and the tests read that plan's
 * per-sample Role and Skin, its Coverage per role, its LayerCoverage and its Notes. Scheme and
 * Recipe build minimal definitions so each test controls its layers, budget and base skin.
 * SchemeResolver is checked on word lists against the real library and against TwoCollections.
 * Fields are sampled directly at normalized frame positions, and PaletteBuilder is checked for
 * harmony hue slots, seeded hues, overrides and luma separation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PaintJob.App.Scheme;
using PaintJob.App.Scheme.Library;
using VRageMath;
using Xunit;

namespace PaintJob.Tests
{
    // The scheme engine: the library, name resolution, the compiler's budget and skin rules and
    // the palette, on hand-built grids.
    public class SchemeTests
    {
        /// <summary>
        /// One library shared by every test here. The tests only read from it.
        /// </summary>
        private static readonly SchemeLibrary Library = new SchemeLibrary();

        // A solid box hull of w x h x l armor blocks, sampled as the engine reads a grid: each
        // block's cell position, its open faces and depth, and 2 x 2
        // panels on the X-Z plane.
        private static SchemeContext Box(int w, int h, int l, uint seed = 7u, Func<int, int, int, BlockKind> kind = null)
        {
            // Fore is +Z, since Vector3I.Backward is (0,0,1) and the Fore face flag goes on z = l
            // - 1. The centre is the middle cell, (4.5, 1.5, 9.5) for a 10 x 4 x 20 box, and the
            // half extents are half the size in cells, which makes normalized positions run from
            // about -1 to 1.
            var frame = new ShipFrame(Vector3I.Right, Vector3I.Up, Vector3I.Backward,
                new Vector3((w - 1) * 0.5f, (h - 1) * 0.5f, (l - 1) * 0.5f),
                new Vector3(w * 0.5f, h * 0.5f, l * 0.5f));
            var samples = new List<BlockSample>();
            for (int x = 0; x < w; x++)
            for (int y = 0; y < h; y++)
            for (int z = 0; z < l; z++)
            {
                // Each face flag is set on the outermost layer of its axis. A box one cell thick
                // on an axis sets both flags of that axis.
                byte faces = 0;
                if (x == w - 1) faces |= FaceBits.Right;
                if (x == 0) faces |= FaceBits.Left;
                if (y == h - 1) faces |= FaceBits.Up;
                if (y == 0) faces |= FaceBits.Down;
                if (z == l - 1) faces |= FaceBits.Fore;
                if (z == 0) faces |= FaceBits.Aft;
                var cell = new Vector3I(x, y, z);
                // PanelId groups cells into 2 x 2 columns over X and Z through the full height:
                // (3, y, 5) gives 1 * 1000 + 2 = 1002. Depth is the number of cells to the nearest
                // outside face, so 0 on the surface.
                samples.Add(new BlockSample
                {
                    Min = cell,
                    Max = cell,
                    Pos = new Vector3(x, y, z),
                    PanelId = (x / 2) * 1000 + (z / 2),
                    ExposedFaces = faces,
                    Depth = new[] { x, y, z, w - 1 - x, h - 1 - y, l - 1 - z }.Min(),
                    Kind = kind != null ? kind(x, y, z) : BlockKind.LightArmor,
                });
            }
            return new SchemeContext(samples.ToArray(), samples.Count, frame, seed, null, null);
        }

        /// <summary>
        /// Hue defaults to 200 degrees, and overrides go last to the recipe.
        /// </summary>
        private static PaletteRecipe Recipe(Harmony harmony = Harmony.Analogous, float hue = 200f,
                                            params RoleOverride[] overrides)
        {
            return new PaletteRecipe(hue, 0f, harmony, 0.5f, 0.4f, 0.5f, 355f, overrides);
        }

        private static SchemeDefinition Scheme(float budget, SkinRole baseSkin, params Layer[] layers)
        {
            // Factory wear adds only the plating layer, which paints no colour.
            return new SchemeDefinition("Test", "Test", "Test", "", Recipe(), ColorRole.Hull, baseSkin,
                budget, layers, Wear.Factory);
        }

        /// <summary>
        /// Exterior armor only, used to keep a marking off buried blocks and non-armor kinds.
        /// </summary>
        private static IMask Hull()
        {
            return Masks.And(Masks.Exterior(), Masks.Armor());
        }

        // ---- the library --------------------------------------------------------------------

        [Fact]
        public void Library_BuildsAllSixCollections_AndEverySchemeCompilesOnAGrid()
        {
            Assert.Equal(new[] { "Classic", "Expanse", "StarWars", "StarTrek", "Warhammer", "Stargate" },
                Library.Collections());
            Assert.Equal("Warhammer 40,000", Library.CollectionLabel("Warhammer"));
            Assert.Equal(new[] { "ImperialNavy", "AdeptusMechanicus", "BloodAngels" }, Library.Styles("Warhammer"));

            // Thrusters fill the aft end at z = 0 and cockpits sit on the top front row, so
            // fore-dependent layers have ends to work with.
            SchemeContext ctx = Box(8, 4, 16, kind: (x, y, z) =>
                z == 0 ? BlockKind.Thruster : (y == 3 && z == 15 ? BlockKind.Cockpit : BlockKind.LightArmor));
            int listed = 0;
            foreach (string collection in Library.Collections())
            {
                Assert.NotEmpty(Library.Styles(collection));
                foreach (string style in Library.Styles(collection))
                {
                    Assert.NotEmpty(Library.Variants(collection, style));
                    foreach (string variant in Library.Variants(collection, style))
                    {
                        Assert.True(Library.TryGet(collection, style, variant, out SchemeDefinition scheme));
                        PaintPlan plan = SchemeCompiler.Compile(ctx, scheme);
                        // Every sample gets a role, and the role coverages add up to 1.
                        Assert.Equal(ctx.Count, plan.Count);
                        Assert.Equal(1f, plan.Coverage.Sum(), 3);
                        listed++;
                    }
                }
            }
            // The nested walk over collections, styles and variants lists exactly as many schemes
            // as All returns.
            Assert.Equal(Library.All().Count, listed);
        }

        [Fact]
        public void Library_RedSquadronsNoseChevronRepeatsAlongTheLength()
        {
            Assert.True(Library.TryGet("StarWars", "Rebellion", "RedSquadron", out SchemeDefinition scheme));
            IField chevron = scheme.Layers.Single(l => l.Name == "nose-chevron").Field;

            // Four chevron lines cross the centre line, evenly spaced from stern to nose.
            foreach (float fore in new[] { -0.75f, -0.25f, 0.25f, 0.75f })
                Assert.Equal(1f, chevron.Sample(Box(1, 1, 1), 0, new Vector3(0f, 0f, fore)), 3);
        }

        // ---- the resolver -------------------------------------------------------------------

        [Theory]
        [InlineData("warhammer", "Warhammer/ImperialNavy/Retribution")]
        [InlineData("bloodangels", "Warhammer/BloodAngels/SanguinaryGuard")]
        [InlineData("Warhammer BloodAngels", "Warhammer/BloodAngels/SanguinaryGuard")]
        [InlineData("BloodAngels deathcompany", "Warhammer/BloodAngels/DeathCompany")]
        [InlineData("Warhammer BloodAngels Battleline", "Warhammer/BloodAngels/Battleline")]
        [InlineData("Classic Military ", "Classic/Military/Standard")]
        public void Resolver_ResolvesEachKindOfName(string words, string key)
        {
            // Splitting on spaces turns the trailing space in "Classic Military " into an empty
            // last word, which the resolver must ignore.
            Assert.True(SchemeResolver.TryResolve(Library, words.Split(' '), out SchemeDefinition scheme, out string error));
            Assert.Null(error);
            Assert.Equal(key, scheme.Key());
        }

        [Theory]
        [InlineData("", "No scheme name given. Valid collections: Classic, Expanse")]
        [InlineData("Nope", "Unknown collection or style 'Nope'")]
        [InlineData("Warhammer Nope", "Unknown style 'Nope' in Warhammer. Valid styles: ImperialNavy, AdeptusMechanicus, BloodAngels.")]
        [InlineData("BloodAngels Nope", "Unknown variant 'Nope' for Warhammer/BloodAngels. Valid variants: SanguinaryGuard, DeathCompany, Battleline.")]
        [InlineData("Nope BloodAngels Battleline", "Unknown collection 'Nope'")]
        [InlineData("a b c d", "No scheme name given.")]
        public void Resolver_ReportsUnknownNames(string words, string start)
        {
            // "".Split gives a single empty word, which counts as no name. Four words are more
            // than a collection, style and variant, and are reported with the same opening.
            Assert.False(SchemeResolver.TryResolve(Library, words.Split(' '), out SchemeDefinition scheme, out string error));
            Assert.Null(scheme);
            Assert.StartsWith(start, error);
        }

        [Fact]
        public void Resolver_RefusesAStyleInTwoCollections_AndPrefersACollectionName()
        {
            var library = new TwoCollections();

            // "Shared" is a style in both A and B, so a style name alone is refused. The error
            // keeps the case the user typed.
            Assert.False(SchemeResolver.TryResolve(library, new[] { "Shared" }, out _, out string error));
            Assert.Equal("Style 'Shared' exists in A, B - name the collection.", error);
            Assert.False(SchemeResolver.TryResolve(library, new[] { "shared", "V" }, out _, out error));
            Assert.StartsWith("Style 'shared' exists in A, B", error);

            // "B" is a collection and a style of A: the collection wins.
            Assert.True(SchemeResolver.TryResolve(library, new[] { "b" }, out SchemeDefinition scheme, out _));
            Assert.Equal("B/Shared/V", scheme.Key());
        }

        // Two collections that share a style name; A also has a style named like collection B.
        internal sealed class TwoCollections : ISchemeLibrary
        {
            /// <summary>
            /// Every TryGet succeeds with a layerless scheme, base skin None and a 0.2 budget, so
            /// any name the resolver produces is accepted. All is empty.
            /// </summary>
            public IList<string> Collections() => new[] { "A", "B" };
            public string CollectionLabel(string collection) => collection;
            public IList<string> Styles(string collection) => collection == "A" ? new[] { "B", "Shared" } : new[] { "Shared" };
            public IList<string> Variants(string collection, string style) => new[] { "V" };
            public IList<SchemeDefinition> All() => new SchemeDefinition[0];

            public bool TryGet(string collection, string style, string variant, out SchemeDefinition scheme)
            {
                scheme = new SchemeDefinition(collection, style, variant, "", Recipe(), ColorRole.Hull,
                    SkinRole.None, 0.2f, null, Wear.Factory);
                return true;
            }
        }

        // ---- the compiler -------------------------------------------------------------------

        [Fact]
        public void Compiler_PaintsLayersInOrder_AndMeasuresCoverage()
        {
            // 4 x 4 x 4 = 64 blocks. Normalized Up is (y - 1.5) / 2, so only the y = 3 slab
            // reaches the 0.5 to 1 band, and that slab is also the deck.
            SchemeContext ctx = Box(4, 4, 4);
            SchemeDefinition scheme = Scheme(1f, SkinRole.None,
                Layers.Of("interior", Masks.Interior(), ColorRole.Shade),
                Layers.Of("deck", Masks.Facing(FaceBits.Up), ColorRole.Trim, skin: SkinRole.Carbon),
                Layers.Of("top", Masks.Band(Axis.Up, 0.5f, 1f), ColorRole.Accent, expendability: 1));

            PaintPlan plan = SchemeCompiler.Compile(ctx, scheme);

            // 8 interior blocks of 64; the top slab (16) is Accent over Trim but keeps Trim's skin.
            Assert.Equal(8f / 64, plan.Coverage[(int)ColorRole.Shade], 4);
            Assert.Equal(0f, plan.Coverage[(int)ColorRole.Trim], 4);
            Assert.Equal(16f / 64, plan.Coverage[(int)ColorRole.Accent], 4);
            // Hull keeps what no layer takes: 64 - 8 interior - 16 top = 40.
            Assert.Equal(40f / 64, plan.Coverage[(int)ColorRole.Hull], 4);
            int top = Array.FindIndex(ctx.Samples, s => s.Min == new Vector3I(1, 3, 1));
            Assert.Equal(ColorRole.Accent, plan.Role[top]);
            Assert.Equal(SkinRole.Carbon, plan.Skin[top]);
            Assert.Equal(16f / 64, plan.LayerCoverage[plan.LayerCoverage.Length - 1], 4);
            Assert.Empty(plan.Notes);
        }

        [Fact]
        public void Compiler_NarrowsAFieldLayerOverBudget_BeforeTouchingAStructuralOne()
        {
            // 10 x 4 x 20 = 800 blocks. The interior is (10 - 2) x (4 - 2) x (20 - 2) = 288
            // blocks, which stay Shade whatever the budget.
            SchemeContext ctx = Box(10, 4, 20);
            // A disc on the deck: over a 15% budget until narrowed. The interior is structural and
            // keeps whatever it covers.
            SchemeDefinition scheme = Scheme(0.15f, SkinRole.None,
                Layers.Of("interior", Masks.Interior(), ColorRole.Shade),
                Layers.Of("disc", Hull(), ColorRole.Accent, Fields.Radial(new Vector3(0f, 0.75f, 0f), 1f), expendability: 2));

            PaintPlan plan = SchemeCompiler.Compile(ctx, scheme);

            // The disc is narrowed to between 1% and 15% instead of being dropped.
            Assert.InRange(plan.Coverage[(int)ColorRole.Accent], 0.01f, 0.15f);
            Assert.Equal(288f / 800, plan.Coverage[(int)ColorRole.Shade], 4);
            Assert.Single(plan.Notes);
            Assert.StartsWith("Narrowed marking 'disc': ", plan.Notes[0]);
            // The budget is printed as a percentage with one decimal in the current culture's
            // format, so the expected text is formatted the same way.
            Assert.EndsWith("(budget " + (15f).ToString("F1") + "%)", plan.Notes[0]);
        }

        [Fact]
        public void Compiler_DropsAFieldlessLayer_MostExpendableAndLatestFirst()
        {
            // On Fore, (z - 9.5) / 10 puts z = 18 and 19 above 0.8 at each end, which is 2 rows x
            // 10 x 4 = 80 blocks, or 10%. On Right, only x = 9 passes 0.75 (0.9 against 0.7 for x
            // = 8), and mirroring adds x = 0, giving 160 blocks, or 20%.
            SchemeContext ctx = Box(10, 4, 20);
            SchemeDefinition scheme = Scheme(0.2f, SkinRole.None,
                Layers.Of("nose", Masks.Band(Axis.Fore, 0.8f, 1f), ColorRole.Trim, expendability: 1),
                Layers.Of("tail", Masks.Band(Axis.Fore, -1f, -0.8f), ColorRole.Warning, expendability: 2),
                Layers.Of("side", Masks.Band(Axis.Right, 0.75f, 1f), ColorRole.Accent, expendability: 2));

            PaintPlan plan = SchemeCompiler.Compile(ctx, scheme);

            // Two columns of the side and two rows at each end pass 20%; side and tail are the
            // most expendable, side is later, so it goes first and the ends then fit.
            Assert.Equal(0f, plan.Coverage[(int)ColorRole.Accent]);
            Assert.Equal(0.1f, plan.Coverage[(int)ColorRole.Warning], 4);
            Assert.Equal(0.1f, plan.Coverage[(int)ColorRole.Trim], 4);
            Assert.Single(plan.Notes);
            Assert.StartsWith("Dropped marking 'side': ", plan.Notes[0]);
        }

        [Fact]
        public void Compiler_ThinsColourOverridingSkinsToTheCap_TheSameOnEveryClient()
        {
            // Seed 99 drives which blocks keep the heavier skin. The second compile uses a fresh
            // box with the same seed.
            SchemeContext ctx = Box(10, 4, 20, seed: 99u);
            SchemeDefinition scheme = Scheme(1f, SkinRole.Weathered,
                Layers.Skin("rust", Masks.All(), SkinRole.RustHeavy));

            PaintPlan plan = SchemeCompiler.Compile(ctx, scheme);
            PaintPlan again = SchemeCompiler.Compile(Box(10, 4, 20, seed: 99u), scheme);

            int derelict = plan.Skin.Count(s => s == SkinRole.Derelict);
            // The rust layer covers every block, so the note starts from 100.0%, and thinning
            // leaves between 1 and 0.18 x 800 = 144 blocks Derelict.
            Assert.InRange(derelict, 1, (int)(0.18f * ctx.Count));
            // The rest fall back to the colour-keeping base coat, not to plain paint.
            Assert.Equal(ctx.Count - derelict, plan.Skin.Count(s => s == SkinRole.HullWorn));
            // Equal skin arrays from two separate compiles show that thinning depends only on the
            // seed and the grid.
            Assert.Equal(plan.Skin, again.Skin);
            Assert.Contains(plan.Notes, n => n.StartsWith("Thinned colour-blind skins: " + (100f).ToString("F1") + "% -> "));
        }

        [Fact]
        public void Compiler_PaintsAnOverridingBaseSkinAsRusted()
        {
            // A plan without layers, so only the base skin and the plating layer apply.
            SchemeDefinition scheme = Scheme(1f, SkinRole.Derelict);

            // Cargo blocks, so the plating layer (armor only) leaves every skin alone.
            PaintPlan plan = SchemeCompiler.Compile(Box(3, 3, 3, kind: (x, y, z) => BlockKind.Cargo), scheme);

            // Every block of the cargo box reports Rusted, and no note is written.
            Assert.All(plan.Skin, s => Assert.Equal(SkinRole.Rusted, s));
            Assert.Empty(plan.Notes);
        }

        [Fact]
        public void Compiler_MirrorsLayersAcrossTheCentreLine()
        {
            // On Right, (x - 4.5) / 5 puts x = 7, 8 and 9 in the 0.5 to 1 band. Mirroring adds x =
            // 0 to 2 for the first layer, while the later one-sided layer repaints only x = 7 to
            // 9.
            SchemeContext ctx = Box(10, 2, 2);
            SchemeDefinition scheme = Scheme(1f, SkinRole.None,
                Layers.Of("mirrored", Masks.Band(Axis.Right, 0.5f, 1f), ColorRole.Accent),
                Layers.Of("one-side", Masks.Band(Axis.Right, 0.5f, 1f), ColorRole.Trim, mirror: false));

            PaintPlan plan = SchemeCompiler.Compile(ctx, scheme);

            int left = Array.FindIndex(ctx.Samples, s => s.Min.X == 0);
            int right = Array.FindIndex(ctx.Samples, s => s.Min.X == 9);
            Assert.Equal(ColorRole.Accent, plan.Role[left]);
            Assert.Equal(ColorRole.Trim, plan.Role[right]);
        }

        // ---- fields -------------------------------------------------------------------------

        [Fact]
        public void PanelPick_PaintsWholePanels_AboutTheFractionAsked()
        {
            // 40 x 1 x 40 gives 1600 blocks in 400 panels of 2 x 2. About 30% of the panels are
            // expected to turn HullAlt, allowing 20% to 40%.
            SchemeContext ctx = Box(40, 1, 40);
            SchemeDefinition scheme = Scheme(1f, SkinRole.None,
                Layers.Of("panels", Masks.All(), ColorRole.HullAlt, Fields.PanelPick(0.3f, 5u),
                          granularity: Granularity.Panel));

            PaintPlan plan = SchemeCompiler.Compile(ctx, scheme);

            Assert.InRange(plan.Coverage[(int)ColorRole.HullAlt], 0.2f, 0.4f);
            // Every block in a panel must end with the same role, since the field is evaluated
            // once for each panel.
            foreach (var panel in Enumerable.Range(0, ctx.Count).GroupBy(i => ctx.Samples[i].PanelId))
            {
                Assert.Single(panel.Select(i => plan.Role[i]).Distinct());
            }
        }

        [Fact]
        public void CellPick_PicksCubesOfTheScale_AboutTheFractionAsked()
        {
            // 27000 one-cell samples. The field is sampled at each block's normalized position,
            // and a value of 0.5 or more counts as picked.
            SchemeContext ctx = Box(30, 30, 30);
            IField field = Fields.CellPick(3f, 0.25f);

            var picked = Enumerable.Range(0, ctx.Count)
                .Where(i => field.Sample(ctx, i, ctx.Frame.ToNormalized(ctx.Samples[i].Pos)) >= 0.5f).ToList();

            Assert.InRange(picked.Count / (float)ctx.Count, 0.15f, 0.35f);
            // A 3-cell cube around the ship's centre is picked as one.
            Vector3 centre = ctx.Frame.CenterCell;
            var cube = Enumerable.Range(0, ctx.Count).Where(i =>
            {
                // With the centre cell at (14.5, 14.5, 14.5), offsets from 0 to below 3 select x,
                // y and z of 15, 16 and 17: one 3-cell cube whose 27 members must all agree.
                Vector3 c = (Vector3)ctx.Samples[i].Min - centre;
                return c.X >= 0 && c.X < 3 && c.Y >= 0 && c.Y < 3 && c.Z >= 0 && c.Z < 3;
            }).Select(picked.Contains);
            Assert.Single(cube.Distinct());
        }

        // ---- the palette --------------------------------------------------------------------

        [Theory]
        [InlineData(Harmony.Monochrome, 0f, 0f)]
        [InlineData(Harmony.Analogous, 335f, 25f)]
        [InlineData(Harmony.Complementary, 180f, 180f)]
        [InlineData(Harmony.SplitComplementary, 210f, 150f)]
        [InlineData(Harmony.Triad, 240f, 120f)]
        [InlineData(Harmony.Tetrad, 270f, 180f)]
        public void Palette_PlacesAccentHuesOnTheHarmonySlots(Harmony harmony, float accent, float accentAlt)
        {
            // The base hue is 0 with seed 1. Hues are read back in degrees and compared to the
            // nearest whole degree, so a Triad puts its accents at 240 and 120.
            Palette palette = PaletteBuilder.Build(Recipe(harmony, 0f), 1u);

            Assert.Equal(0f, palette.Get(ColorRole.Hull).H * 360f, 0);
            Assert.Equal(accent, palette.Get(ColorRole.Accent).H * 360f, 0);
            Assert.Equal(accentAlt, palette.Get(ColorRole.AccentAlt).H * 360f, 0);
            // Emitters follow the middle slot at full saturation.
            Assert.Equal(palette.Get(ColorRole.AccentAlt).H, palette.Get(ColorRole.Emissive).H);
            Assert.Equal(1f, palette.Get(ColorRole.Emissive).S);
        }

        [Fact]
        public void Palette_DrawsAnUnpinnedHueFromTheSeed_TheSameOnEveryBuild()
        {
            // A NaN hue leaves the base hue unpinned.
            PaletteRecipe recipe = Recipe(Harmony.Analogous, float.NaN);

            Hsv[] a = PaletteBuilder.Build(recipe, 11u).Raw();
            Hsv[] b = PaletteBuilder.Build(recipe, 11u).Raw();
            Hsv[] c = PaletteBuilder.Build(recipe, 12u).Raw();

            // The raw palette holds 12 role colours. Building twice with seed 11 gives the same
            // array, while seed 12 moves the hull's hue.
            Assert.Equal(12, a.Length);
            Assert.Equal(a, b);
            Assert.NotEqual(a[(int)ColorRole.Hull].H, c[(int)ColorRole.Hull].H);
        }

        [Fact]
        public void Palette_AppliesOverridesLast_NaNKeepingTheDerivedComponent()
        {
            Palette plain = PaletteBuilder.Build(Recipe(Harmony.Analogous, 0f), 1u);
            // The first override sets only a value and the second only hue and saturation. NaN
            // components keep what the plain build derived.
            Palette over = PaletteBuilder.Build(Recipe(Harmony.Analogous, 0f,
                new RoleOverride(ColorRole.Base, float.NaN, float.NaN, 0.99f),
                new RoleOverride(ColorRole.Trim, 400f, 0.3f, float.NaN)), 1u);

            // Not clamped to the field limit of 0.97: overrides come after the clamps.
            Assert.Equal(new Hsv(plain.Get(ColorRole.Hull).H, plain.Get(ColorRole.Hull).S, 0.99f), over.Get(ColorRole.Hull));
            // 400 degrees wraps to 40.
            Assert.Equal(new Hsv(40f / 360f, 0.3f, plain.Get(ColorRole.Trim).V), over.Get(ColorRole.Trim));
            // A role without an override is left exactly as the plain build made it.
            Assert.Equal(plain.Get(ColorRole.Accent), over.Get(ColorRole.Accent));
        }

        [Fact]
        public void Palette_PushesTrimAndAccentAwayFromTheHullsLuma()
        {
            // An achromatic palette: trim and accent would sit on the hull's value without the push.
            Palette palette = PaletteBuilder.Build(
                new PaletteRecipe(0f, 0f, Harmony.Monochrome, 0f, 0.5f, 0f, 355f), 1u);

            float hull = palette.Get(ColorRole.Hull).Luma();
            // Trim must sit at least 0.11 in luma from the hull and accent at least 0.19.
            Assert.True(Math.Abs(palette.Get(ColorRole.Trim).Luma() - hull) >= 0.11f);
            Assert.True(Math.Abs(palette.Get(ColorRole.Accent).Luma() - hull) >= 0.19f);
        }
    }
}
