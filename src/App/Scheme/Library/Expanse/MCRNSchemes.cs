/*
 * Builds four Expanse-collection definitions under the MCRN style and adds them to a
 * caller-supplied collection. Each builder pairs a PaletteRecipe with an ordered Layer array drawn
 * from Common, then wraps both in a SchemeDefinition with a base role, base skin and accent
 * coverage cap. Every recipe is Analogous with a base hue of 12 to 16 degrees and a Trim override
 * at 42. The variants differ in recipe numbers, panel skins and which band, stripe or chevron
 * layers they add.
 */
using PaintJob.App.Scheme;

namespace PaintJob.App.Scheme.Library.Expanse
{
    /// <summary>
    /// MCRN "Expanse" collection schemes: rust-red and gold-tan battle paint, in four classes.
    /// </summary>
    internal static class MCRNSchemes
    {
        /// <summary>
        /// Equal to the collection name used by the Protogen and UNN builders.
        /// </summary>
        public const string Collection = "Expanse";
        public const string Style = "MCRN";

        /// <summary>
        /// Adds Donnager, Corvette, Marine and Parade in that order, building new instances on each
        /// call.
        /// </summary>
        public static void Register(System.Collections.Generic.ICollection<SchemeDefinition> into)
        {
            into.Add(Donnager());
            into.Add(Corvette());
            into.Add(Marine());
            into.Add(Parade());
        }

        /// <summary>Line-of-battle hull: dark rust-terracotta with gold-tan unit chevrons and armoured, hard-edged panelling.</summary>
        private static SchemeDefinition Donnager()
        {
            // Dark rust-terracotta; secondary hull is the same family a step lighter so large hulls
            // aren't a flat block of one hue.
            PaletteRecipe recipe = new(baseHueDegrees: 14f, hueJitterDegrees: 6f, harmony: Harmony.Analogous,
                chroma: 0.40f, key: 0.32f, contrast: 0.58f, warningHueDegrees: Common.NavRedHueDegrees,
                Common.NavGreenOverride(),
                new RoleOverride(ColorRole.Hull, 14f, 0.55f, 0.36f),
                new RoleOverride(ColorRole.HullAlt, 14f, 0.42f, 0.46f),
                new RoleOverride(ColorRole.Trim, 42f, 0.60f, 0.78f));

            // Donnager is the only MCRN scheme with both ShadeBelly and LightDeck; its chevron
            // band spans -0.04 to 0.04 along Fore, 0.08 wide.
            Layer[] layers =
            [
                Common.InteriorDemotion(),
                Common.PanelVariation(0.28f, SkinRole.Armored),       // hard-edged panel variation
                Common.ShadeBelly(),
                Common.LightDeck(),
                Common.SilhouetteTrim(),
                Common.Band("unit-chevron-band", ColorRole.Trim, Axis.Fore, -0.04f, 0.04f, expendability: 1),
                Common.Thrusters(SkinRole.Heavy),
                Common.Weapons(),
                Common.Windows(),
                Common.Cockpit(SkinRole.Keep),
                Common.Lights(SkinRole.Keep),
                Common.NavPortRed(),
                Common.NavStarboardGreen()
            ];

            // The Armored base skin matches the PanelVariation skin above, and the 0.12 accent cap
            // equals Corvette's.
            return new SchemeDefinition(
                collection: Collection,
                style: Style,
                variant: "Donnager",
                description: "Dark rust-terracotta line-of-battle hull with gold-tan unit chevrons and hard-edged armoured panelling.",
                recipe: recipe,
                baseRole: ColorRole.Hull,
                baseSkin: SkinRole.Armored,
                maxAccentCoverage: 0.12f,
                layers: layers);
        }

        /// <summary>Compact escort corvette: rust-red with a single gold-tan hull-number stripe; cleaner than a capital.</summary>
        private static SchemeDefinition Corvette()
        {
            // Corvette has no HullAlt override, unlike Donnager; its Hull override hue of 15
            // repeats the recipe base hue.
            PaletteRecipe recipe = new(baseHueDegrees: 15f, hueJitterDegrees: 8f, harmony: Harmony.Analogous,
                chroma: 0.42f, key: 0.36f, contrast: 0.55f, warningHueDegrees: Common.NavRedHueDegrees,
                Common.NavGreenOverride(),
                new RoleOverride(ColorRole.Hull, 15f, 0.50f, 0.40f),
                new RoleOverride(ColorRole.Trim, 42f, 0.58f, 0.80f));

            // A single Fore stripe (count 1.0, duty 0.10) takes the place of Donnager's band, and
            // LightDeck is left out.
            Layer[] layers =
            [
                Common.InteriorDemotion(),
                Common.PanelVariation(0.25f, SkinRole.Clean),         // corvettes are more finished than capitals
                Common.ShadeBelly(),
                Common.SilhouetteTrim(),
                Common.Stripe("hull-number-stripe", ColorRole.Trim, Axis.Fore, count: 1.0f, duty: 0.10f, skew: 0f, expendability: 1),
                Common.Thrusters(SkinRole.Heavy),
                Common.Weapons(),
                Common.Windows(),
                Common.Cockpit(SkinRole.Keep),
                Common.Lights(SkinRole.Keep),
                Common.NavPortRed(),
                Common.NavStarboardGreen()
            ];

            // Clean as base skin matches the PanelVariation skin, as the base skin does in every
            // MCRN scheme.
            return new SchemeDefinition(
                collection: Collection,
                style: Style,
                variant: "Corvette",
                description: "Compact rust-red corvette plating with a single gold-tan hull-number stripe, cleaner than a capital ship's.",
                recipe: recipe,
                baseRole: ColorRole.Hull,
                baseSkin: SkinRole.Clean,
                maxAccentCoverage: 0.12f,
                layers: layers);
        }

        /// <summary>Martian Marine assault livery: near-black rust for boarding actions, a gold-tan chevron for IFF.</summary>
        private static SchemeDefinition Marine()
        {
            // Marine has the lowest key (0.26) and the highest contrast (0.62) of the MCRN
            // recipes, with 0.28 as the last Hull override value.
            PaletteRecipe recipe = new(baseHueDegrees: 12f, hueJitterDegrees: 8f, harmony: Harmony.Analogous,
                chroma: 0.38f, key: 0.26f, contrast: 0.62f, warningHueDegrees: Common.NavRedHueDegrees,
                Common.NavGreenOverride(),
                new RoleOverride(ColorRole.Hull, 12f, 0.50f, 0.28f),
                new RoleOverride(ColorRole.Trim, 42f, 0.60f, 0.78f));

            // The chevron runs along Right with count 4.0 and sweep 0.5; the UNN Marine reuses the
            // boarding-chevron id but on Accent instead of Trim.
            Layer[] layers =
            [
                Common.InteriorDemotion(),
                Common.PanelVariation(0.30f, SkinRole.Heavy),
                Common.ShadeBelly(),
                Common.SilhouetteTrim(),
                Common.Chevron("boarding-chevron", ColorRole.Trim, Axis.Right, count: 4.0f, sweep: 0.5f, expendability: 1),
                Common.Thrusters(SkinRole.Heavy),
                Common.Weapons(),
                Common.Windows(),
                Common.Cockpit(SkinRole.Keep),
                Common.Lights(SkinRole.Keep),
                Common.NavPortRed(),
                Common.NavStarboardGreen()
            ];

            // The 0.14 cap is the second highest here, after Parade's 0.18.
            return new SchemeDefinition(
                collection: Collection,
                style: Style,
                variant: "Marine",
                description: "Near-black rust hull for Martian Marine boarding actions, a gold-tan chevron the only concession to visibility.",
                recipe: recipe,
                baseRole: ColorRole.Hull,
                baseSkin: SkinRole.Heavy,
                maxAccentCoverage: 0.14f,
                layers: layers);
        }

        /// <summary>Polished fleet livery: high-contrast rust-red with a gold-tan sash and bow chevron for parades.</summary>
        private static SchemeDefinition Parade()
        {
            // Parade has the smallest hue jitter (4) and the largest chroma (0.48) of the MCRN
            // recipes.
            PaletteRecipe recipe = new(baseHueDegrees: 16f, hueJitterDegrees: 4f, harmony: Harmony.Analogous,
                chroma: 0.48f, key: 0.40f, contrast: 0.55f, warningHueDegrees: Common.NavRedHueDegrees,
                Common.NavGreenOverride(),
                new RoleOverride(ColorRole.Hull, 16f, 0.58f, 0.42f),
                new RoleOverride(ColorRole.Trim, 42f, 0.70f, 0.85f));

            // Parade has LightDeck but no ShadeBelly. The sash spans -0.08 to 0.08, so it is 0.16
            // wide, double Donnager's band. The chevron has expendability 2 against the sash's 1. The
            // cockpit is Luxury, while the other MCRN schemes keep theirs.
            Layer[] layers =
            [
                Common.InteriorDemotion(),
                Common.PanelVariation(0.20f, SkinRole.Clean),
                Common.LightDeck(),
                Common.SilhouetteTrim(),
                Common.Band("parade-sash", ColorRole.Trim, Axis.Fore, -0.08f, 0.08f, expendability: 1),
                Common.Chevron("parade-chevron", ColorRole.Trim, Axis.Right, count: 3.0f, sweep: 0.4f, expendability: 2),
                Common.Thrusters(SkinRole.Clean),
                Common.Weapons(),
                Common.Windows(),
                Common.Cockpit(SkinRole.Luxury),
                Common.Lights(SkinRole.Keep),
                Common.NavPortRed(),
                Common.NavStarboardGreen()
            ];

            // At 0.18, this is the largest accent cap in this file.
            return new SchemeDefinition(
                collection: Collection,
                style: Style,
                variant: "Parade",
                description: "Polished rust-red review livery with a wide gold-tan sash and bow chevron for fleet parades.",
                recipe: recipe,
                baseRole: ColorRole.Hull,
                baseSkin: SkinRole.Clean,
                maxAccentCoverage: 0.18f,
                layers: layers);
        }
    }
}
