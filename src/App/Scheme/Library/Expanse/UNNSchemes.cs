/*
 * Builds four Expanse-collection definitions under the UNN style and adds them to a
 * caller-supplied collection. Recipes use base hues from 205 to 212 degrees and an Accent override
 * at 202. They are Analogous except for Diplomatic's Monochrome. Each builder pairs its recipe
 * with a Layer array from Common, starting with InteriorDemotion and PanelVariation, and wraps
 * both in a SchemeDefinition. Variants differ in key, panel and thruster skins, and which band,
 * stripe or chevron marks the hull.
 */
using PaintJob.App.Scheme;

namespace PaintJob.App.Scheme.Library.Expanse
{
    /// <summary>
    /// UNN collection schemes: blue-grey institutional paint in four classes.
    /// The Truman class is a heavy dreadnought; the others are plainer work paint with small accent stripes.
    /// </summary>
    internal static class UNNSchemes
    {
        public const string Collection = "Expanse";
        public const string Style = "UNN";

        /// <summary>
        /// Adds Truman, Patrol, Diplomatic and Marine in that order; this Marine is a separate
        /// method from the MCRN one of the same name.
        /// </summary>
        public static void Register(System.Collections.Generic.ICollection<SchemeDefinition> into)
        {
            into.Add(Truman());
            into.Add(Patrol());
            into.Add(Diplomatic());
            into.Add(Marine());
        }

        /// <summary>Dreadnought class: dark blue-grey plating with pale UN-blue numeral band, heavy skin throughout.</summary>
        private static SchemeDefinition Truman()
        {
            // The Hull override (208, 0.22, 0.34) repeats the base hue, and the Accent at 202
            // colours the numeral band below.
            PaletteRecipe recipe = new(baseHueDegrees: 208f, hueJitterDegrees: 6f, harmony: Harmony.Analogous,
                chroma: 0.16f, key: 0.38f, contrast: 0.55f, warningHueDegrees: Common.NavRedHueDegrees,
                Common.NavGreenOverride(),
                new RoleOverride(ColorRole.Hull, 208f, 0.22f, 0.34f),
                new RoleOverride(ColorRole.Accent, 202f, 0.50f, 0.88f));

            // Truman is the only UNN scheme with both ShadeBelly and LightDeck, and its band from
            // -0.05 to 0.05 is 0.10 wide.
            Layer[] layers =
            [
                Common.InteriorDemotion(),
                Common.PanelVariation(0.22f, SkinRole.Heavy),
                Common.ShadeBelly(),
                Common.LightDeck(),
                Common.SilhouetteTrim(),
                Common.Band("hull-numeral-band", ColorRole.Accent, Axis.Fore, -0.05f, 0.05f, expendability: 1),
                Common.Thrusters(SkinRole.Heavy),
                Common.Weapons(),
                Common.Windows(),
                Common.Cockpit(SkinRole.Keep),
                Common.Lights(SkinRole.Keep),
                Common.NavPortRed(),
                Common.NavStarboardGreen()
            ];

            // The Heavy base skin matches the panel and thruster skins, and the 0.10 cap equals
            // Patrol's.
            return new SchemeDefinition(
                collection: Collection,
                style: Style,
                variant: "Truman",
                description: "Institutional blue-grey dreadnought plating, heavy panelling and a pale UN-blue numeral band amidships.",
                recipe: recipe,
                baseRole: ColorRole.Hull,
                baseSkin: SkinRole.Heavy,
                maxAccentCoverage: 0.10f,
                layers: layers);
        }

        /// <summary>Standard patrol class: plainer blue-grey work paint with a thin pale-blue unit stripe.</summary>
        private static SchemeDefinition Patrol()
        {
            // Among the Analogous UNN recipes, Patrol has the highest key (0.46) and the lowest
            // contrast (0.48).
            PaletteRecipe recipe = new(baseHueDegrees: 210f, hueJitterDegrees: 8f, harmony: Harmony.Analogous,
                chroma: 0.14f, key: 0.46f, contrast: 0.48f, warningHueDegrees: Common.NavRedHueDegrees,
                Common.NavGreenOverride(),
                new RoleOverride(ColorRole.Hull, 210f, 0.18f, 0.42f),
                new RoleOverride(ColorRole.Accent, 202f, 0.48f, 0.86f));

            // A single Fore stripe with duty 0.08 is the only marking layer, and LightDeck is
            // absent.
            Layer[] layers =
            [
                Common.InteriorDemotion(),
                Common.PanelVariation(0.30f, SkinRole.Clean),
                Common.ShadeBelly(),
                Common.SilhouetteTrim(),
                Common.Stripe("unit-stripe", ColorRole.Accent, Axis.Fore, count: 1.0f, duty: 0.08f, skew: 0f, expendability: 1),
                Common.Thrusters(SkinRole.Clean),
                Common.Weapons(),
                Common.Windows(),
                Common.Cockpit(SkinRole.Keep),
                Common.Lights(SkinRole.Keep),
                Common.NavPortRed(),
                Common.NavStarboardGreen()
            ];

            return new SchemeDefinition(
                collection: Collection,
                style: Style,
                variant: "Patrol",
                description: "Plain workaday blue-grey patrol livery with clean panels and a thin pale-blue unit stripe.",
                recipe: recipe,
                baseRole: ColorRole.Hull,
                baseSkin: SkinRole.Clean,
                maxAccentCoverage: 0.10f,
                layers: layers);
        }

        /// <summary>Diplomatic class: high-value envoy ships, pale institutional grey-blue with a gold-accented pinstripe.</summary>
        private static SchemeDefinition Diplomatic()
        {
            // Diplomatic has the only Monochrome harmony, the highest key (0.62) and the only Trim
            // override in the UNN set; the Trim hue is 44 degrees, far from the blue base.
            PaletteRecipe recipe = new(baseHueDegrees: 205f, hueJitterDegrees: 5f, harmony: Harmony.Monochrome,
                chroma: 0.10f, key: 0.62f, contrast: 0.40f, warningHueDegrees: Common.NavRedHueDegrees,
                Common.NavGreenOverride(),
                new RoleOverride(ColorRole.Hull, 205f, 0.12f, 0.68f),
                new RoleOverride(ColorRole.Accent, 202f, 0.40f, 0.90f),
                new RoleOverride(ColorRole.Trim, 44f, 0.40f, 0.82f));

            // ShadeBelly is left out, the pinstripe spans -0.02 to 0.02 (0.04 wide) on Trim, and
            // the cockpit uses Luxury.
            Layer[] layers =
            [
                Common.InteriorDemotion(),
                Common.PanelVariation(0.18f, SkinRole.Clean),
                Common.LightDeck(),
                Common.SilhouetteTrim(),
                Common.Band("pinstripe", ColorRole.Trim, Axis.Fore, -0.02f, 0.02f, expendability: 1),
                Common.Thrusters(SkinRole.Clean),
                Common.Weapons(),
                Common.Windows(),
                Common.Cockpit(SkinRole.Luxury),
                Common.Lights(SkinRole.Keep),
                Common.NavPortRed(),
                Common.NavStarboardGreen()
            ];

            // At 0.08, this is the lowest accent cap of the four UNN schemes.
            return new SchemeDefinition(
                collection: Collection,
                style: Style,
                variant: "Diplomatic",
                description: "Pale institutional grey-blue with a thin gold pinstripe and glossy clean panelling for envoy escort duty.",
                recipe: recipe,
                baseRole: ColorRole.Hull,
                baseSkin: SkinRole.Clean,
                maxAccentCoverage: 0.08f,
                layers: layers);
        }

        /// <summary>Marine class: darker blue-grey assault livery with a pale boarding chevron.</summary>
        private static SchemeDefinition Marine()
        {
            // Marine has the largest jitter (10), chroma (0.20) and contrast (0.60) and the lowest
            // key (0.28) of the UNN recipes.
            PaletteRecipe recipe = new(baseHueDegrees: 212f, hueJitterDegrees: 10f, harmony: Harmony.Analogous,
                chroma: 0.20f, key: 0.28f, contrast: 0.60f, warningHueDegrees: Common.NavRedHueDegrees,
                Common.NavGreenOverride(),
                new RoleOverride(ColorRole.Hull, 212f, 0.24f, 0.30f),
                new RoleOverride(ColorRole.Accent, 202f, 0.55f, 0.85f));

            // Apart from the Accent role, where the MCRN Marine uses Trim, this chevron has the
            // same id, axis, count, sweep and expendability.
            Layer[] layers =
            [
                Common.InteriorDemotion(),
                Common.PanelVariation(0.30f, SkinRole.Heavy),
                Common.ShadeBelly(),
                Common.SilhouetteTrim(),
                Common.Chevron("boarding-chevron", ColorRole.Accent, Axis.Right, count: 4.0f, sweep: 0.5f, expendability: 1),
                Common.Thrusters(SkinRole.Heavy),
                Common.Weapons(),
                Common.Windows(),
                Common.Cockpit(SkinRole.Keep),
                Common.Lights(SkinRole.Keep),
                Common.NavPortRed(),
                Common.NavStarboardGreen()
            ];

            // The 0.14 cap is the highest UNN accent cap and matches the MCRN Marine's.
            return new SchemeDefinition(
                collection: Collection,
                style: Style,
                variant: "Marine",
                description: "Darker blue-grey assault livery with heavy plating and a pale-blue boarding chevron across the bow.",
                recipe: recipe,
                baseRole: ColorRole.Hull,
                baseSkin: SkinRole.Heavy,
                maxAccentCoverage: 0.14f,
                layers: layers);
        }
    }
}
