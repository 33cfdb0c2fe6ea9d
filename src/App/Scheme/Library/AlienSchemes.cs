/*
 * Builds the five Alien variants of the Classic collection and adds them to a caller-supplied
 * collection. Each variant pairs a palette recipe with an ordered layer array drawn mostly from
 * the shared Common builders. Interior demotion comes first, then hull patterning, belly shade and
 * trim, then the block-kind layers, with the port and starboard nav layers last. The variants
 * differ in hue, harmony, patterning layer, base skin and the values handed to SchemeDefinition.
 */
using System.Collections.Generic;

namespace PaintJob.App.Scheme.Library
{
    // The Alien style of the Classic collection: five variants.
    internal static class AlienSchemes
    {
        public const string Style = "Alien";

        public const string Collection = "Classic";

        /// <summary>
        /// Adds the variants in a fixed order, Organic through Ancient. Each call constructs five
        /// new definitions, so a second call adds five more.
        /// </summary>
        public static void Register(ICollection<SchemeDefinition> into)
        {
            into.Add(Organic());
            into.Add(Crystalline());
            into.Add(TechnoOrganic());
            into.Add(Hive());
            into.Add(Ancient());
        }

        static SchemeDefinition Organic()
        {
            // Every scheme in this file passes Common.NavRedHueDegrees together with the green nav
            // override, so the nav lights read red and green whatever the hull palette.
            PaletteRecipe recipe = new PaletteRecipe(
                140f,
                20f,
                Harmony.Analogous,
                0.5f,
                0.35f,
                0.5f,
                Common.NavRedHueDegrees,
                new[]
                {
                    Common.NavGreenOverride(),
                    new RoleOverride(ColorRole.Emissive, 165f, 0.85f, 0.7f),
                });

            // Organic's only hull patterning is the shared camo blotches, with scale and threshold
            // both 0.5, plus a radial accent at the origin with radius 0.5. It passes
            // expendability 1 rather than Radial's default of 2.
            Layer[] layers = new[]
            {
                Common.InteriorDemotion(),
                Common.CamoBlotches(0.5f, 0.5f, SkinRole.Organic),
                Common.ShadeBelly(),
                Common.SilhouetteTrim(),
                Common.Radial("bio-node", ColorRole.Accent, VRageMath.Vector3.Zero, 0.5f, 1),
                Common.Thrusters(SkinRole.Organic),
                Common.Weapons(),
                Common.Windows(),
                Common.Cockpit(SkinRole.Keep),
                Common.Lights(SkinRole.Organic),
                Common.NavPortRed(),
                Common.NavStarboardGreen(),
            };

            // Rusted is one of the base skins that WearStack.DefaultFor maps to Battered.
            return new SchemeDefinition(
                Collection,
                Style,
                "Organic",
                "Flowing bio-green noise blotches, a radial growth node amidships, teal bio-luminescent glow.",
                recipe,
                ColorRole.Base,
                SkinRole.Rusted,
                0.16f,
                layers,
                null);
        }

        static SchemeDefinition Crystalline()
        {
            PaletteRecipe recipe = new PaletteRecipe(
                270f,
                15f,
                Harmony.Triad,
                0.6f,
                0.45f,
                0.75f,
                Common.NavRedHueDegrees,
                new[]
                {
                    Common.NavGreenOverride(),
                    new RoleOverride(ColorRole.Emissive, 190f, 0.7f, 0.9f),
                });

            // Crystalline is the only Alien variant that adds LightDeck and EmissiveTrim. Its
            // facets come from a stepped cell-noise field rather than plain noise, and its
            // thrusters and lights keep their skin instead of taking Organic.
            Layer[] layers = new[]
            {
                Common.InteriorDemotion(),
                Layers.Of(
                    "facets",
                    Masks.And(Masks.Exterior(), Masks.Armor()),
                    ColorRole.HullAlt,
                    Fields.Step(Fields.CellNoise(0.6f), 0.4f),
                    0.5f,
                    SkinRole.Keep,
                    Granularity.Block,
                    true,
                    0),
                Common.ShadeBelly(),
                Common.LightDeck(),
                Common.SilhouetteTrim(),
                Common.EmissiveTrim(),
                Common.Thrusters(SkinRole.Keep),
                Common.Weapons(),
                Common.Windows(),
                Common.Cockpit(SkinRole.Keep),
                Common.Lights(SkinRole.Keep),
                Common.NavPortRed(),
                Common.NavStarboardGreen(),
            };

            // HighContrast is not listed in WearStack.DefaultFor, so it falls to that method's
            // Serviced default.
            return new SchemeDefinition(
                Collection,
                Style,
                "Crystalline",
                "Hard-edged facet panels from a stepped cell field, high value contrast, glowing cyan crystal edges.",
                recipe,
                ColorRole.Base,
                SkinRole.HighContrast,
                0.18f,
                layers,
                null);
        }

        static SchemeDefinition TechnoOrganic()
        {
            PaletteRecipe recipe = new PaletteRecipe(
                155f,
                20f,
                Harmony.Tetrad,
                0.55f,
                0.3f,
                0.6f,
                Common.NavRedHueDegrees,
                new[]
                {
                    Common.NavGreenOverride(),
                    new RoleOverride(ColorRole.Emissive, 145f, 0.8f, 0.75f),
                });

            // The hybrid plating multiplies a checker field by a noise field and thresholds the
            // product at 0.25, where the other Alien patterning layers use 0.5. The circuit-vein
            // stripe passes expendability 2, the same as Stripe's default.
            Layer[] layers = new[]
            {
                Common.InteriorDemotion(),
                Layers.Of(
                    "hybrid-plating",
                    Masks.And(Masks.Exterior(), Masks.Armor()),
                    ColorRole.HullAlt,
                    Fields.Mul(Fields.Checker(0.4f), Fields.Noise(0.5f, 3)),
                    0.25f,
                    SkinRole.Organic,
                    Granularity.Block,
                    true,
                    0),
                Common.ShadeBelly(),
                Common.SilhouetteTrim(),
                Common.Stripe("circuit-vein", ColorRole.Emissive, Axis.Fore, 3f, 0.05f, 0.4f, 2),
                Common.Thrusters(SkinRole.Organic),
                Common.Weapons(),
                Common.Windows(),
                Common.Cockpit(SkinRole.Keep),
                Common.Lights(SkinRole.Organic),
                Common.NavPortRed(),
                Common.NavStarboardGreen(),
            };

            // The variant name contains an underscore. SchemeResolver matches names
            // case-insensitively but otherwise exactly, so a token resolved against this name must
            // include the underscore.
            return new SchemeDefinition(
                Collection,
                Style,
                "Techno_Organic",
                "Checker-and-noise hybrid plating and thin skewed emissive veins, tetrad harmony for a four-way alien palette.",
                recipe,
                ColorRole.Base,
                SkinRole.Rusted,
                0.2f,
                layers,
                null);
        }

        static SchemeDefinition Hive()
        {
            // Hive's recipe carries only the nav green override. Unlike the other four variants,
            // it sets no Emissive override.
            PaletteRecipe recipe = new PaletteRecipe(
                35f,
                15f,
                Harmony.Analogous,
                0.45f,
                0.28f,
                0.5f,
                Common.NavRedHueDegrees,
                new[]
                {
                    Common.NavGreenOverride(),
                });

            // CellPick takes scale first and fraction second, as RustPatches shows, so here 0.45
            // is the cell scale and 0.4 the fraction. The queen-chamber radial uses radius 0.35,
            // smaller than Organic's 0.5.
            Layer[] layers = new[]
            {
                Common.InteriorDemotion(),
                Layers.Of(
                    "hive-cells",
                    Masks.And(Masks.Exterior(), Masks.Armor()),
                    ColorRole.HullAlt,
                    Fields.CellPick(0.45f, 0.4f),
                    0.5f,
                    SkinRole.Organic,
                    Granularity.Block,
                    true,
                    0),
                Common.ShadeBelly(),
                Common.SilhouetteTrim(),
                Common.Radial("queen-chamber", ColorRole.Accent, VRageMath.Vector3.Zero, 0.35f, 1),
                Common.Thrusters(SkinRole.Organic),
                Common.Weapons(),
                Common.Windows(),
                Common.Cockpit(SkinRole.Keep),
                Common.Lights(SkinRole.Organic),
                Common.NavPortRed(),
                Common.NavStarboardGreen(),
            };

            return new SchemeDefinition(
                Collection,
                Style,
                "Hive",
                "Dense amber hive-cell plating radiating from a queen-chamber core, warm and claustrophobic.",
                recipe,
                ColorRole.Base,
                SkinRole.Rusted,
                0.16f,
                layers,
                null);
        }

        static SchemeDefinition Ancient()
        {
            PaletteRecipe recipe = new PaletteRecipe(
                265f,
                10f,
                Harmony.Monochrome,
                0.18f,
                0.32f,
                0.4f,
                Common.NavRedHueDegrees,
                new[]
                {
                    Common.NavGreenOverride(),
                    new RoleOverride(ColorRole.Emissive, 275f, 0.6f, 0.65f),
                });

            // Ancient replaces noise patterning with per-panel variation: 25% of panels, in
            // Weathered skin, at Panel granularity. Its rune band spans -0.08 to 0.08 on the fore
            // axis, a width of 0.16 centred on zero.
            Layer[] layers = new[]
            {
                Common.InteriorDemotion(),
                Common.PanelVariation(0.25f, SkinRole.Weathered),
                Common.ShadeBelly(),
                Common.SilhouetteTrim(),
                Common.Band("rune-band", ColorRole.Trim, Axis.Fore, -0.08f, 0.08f, 1),
                Common.Thrusters(SkinRole.Weathered),
                Common.Weapons(),
                Common.Windows(),
                Common.Cockpit(SkinRole.Keep),
                Common.Lights(SkinRole.Keep),
                Common.NavPortRed(),
                Common.NavStarboardGreen(),
            };

            // With an Armored base skin, WearStack.DefaultFor gives Serviced and PlatingPartner
            // gives Clean.
            return new SchemeDefinition(
                Collection,
                Style,
                "Ancient",
                "Faded weathered stone-violet monochrome, a single runic trim band, eerie purple glow.",
                recipe,
                ColorRole.Base,
                SkinRole.Armored,
                0.12f,
                layers,
                null);
        }
    }
}
