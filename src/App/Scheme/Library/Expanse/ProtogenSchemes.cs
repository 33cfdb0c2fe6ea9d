/*
 * Builds four Expanse-collection definitions under the Protogen style and adds them to a
 * caller-supplied collection. Every recipe is Monochrome around a base hue of 195 to 200 degrees,
 * with low chroma and key, and overrides Emissive at 182 degrees. Three of the four also override
 * Accent at that hue. Layer arrays come from Common, and Stealth alone leaves out the nav-green
 * override and both nav layers.
 */
using PaintJob.App.Scheme;

namespace PaintJob.App.Scheme.Library.Expanse
{
    /// <summary>
    /// Protogen collection schemes: near-black carbon and charcoal hulls with cyan-teal emissive accents.
    /// </summary>
    internal static class ProtogenSchemes
    {
        public const string Collection = "Expanse";
        public const string Style = "Protogen";

        /// <summary>
        /// Adds Anubis, Research, Stealth and Extraction in that order, building new instances on
        /// each call.
        /// </summary>
        public static void Register(System.Collections.Generic.ICollection<SchemeDefinition> into)
        {
            into.Add(Anubis());
            into.Add(Research());
            into.Add(Stealth());
            into.Add(Extraction());
        }

        /// <summary>Monochrome near-black carbon with a single dimmed cyan-teal emissive edge; the deep-space interdiction hull.</summary>
        private static SchemeDefinition Anubis()
        {
            // Chroma 0.06 and key 0.07 sit close to the Hull override (200, 0.05, 0.06), while
            // Accent and Emissive at 182 carry trailing values of 0.85 to 0.95.
            PaletteRecipe recipe = new(baseHueDegrees: 200f, hueJitterDegrees: 4f, harmony: Harmony.Monochrome,
                chroma: 0.06f, key: 0.07f, contrast: 0.50f, warningHueDegrees: Common.NavRedHueDegrees,
                Common.NavGreenOverride(),
                new RoleOverride(ColorRole.Hull, 200f, 0.05f, 0.06f),
                new RoleOverride(ColorRole.Accent, 182f, 0.85f, 0.90f),
                new RoleOverride(ColorRole.Emissive, 182f, 0.90f, 0.95f));

            // EmissiveTrim takes the place of a band or stripe; Research is the only scheme here
            // that uses a Band instead.
            Layer[] layers =
            [
                Common.InteriorDemotion(),
                Common.PanelVariation(0.12f, SkinRole.Carbon),        // gloss black carbon panelling
                Common.ShadeBelly(),
                Common.SilhouetteTrim(),
                Common.EmissiveTrim(),
                Common.Thrusters(SkinRole.Carbon),
                Common.Weapons(),
                Common.Windows(),
                Common.Cockpit(SkinRole.Keep),
                Common.Lights(SkinRole.Keep),
                Common.NavPortRed(),
                Common.NavStarboardGreen()
            ];

            // Carbon is both the panel skin and the base skin, and 0.06 is the lowest accent cap
            // here apart from Stealth's.
            return new SchemeDefinition(
                collection: Collection,
                style: Style,
                variant: "Anubis",
                description: "Gloss near-black carbon hull traced with thin cyan-teal emissive edges; sterile and almost featureless.",
                recipe: recipe,
                baseRole: ColorRole.Hull,
                baseSkin: SkinRole.Carbon,
                maxAccentCoverage: 0.06f,
                layers: layers);
        }

        /// <summary>Clean charcoal research hull with a single cyan containment band ringing the middle.</summary>
        private static SchemeDefinition Research()
        {
            // Research has the largest hue jitter (6) of the four and the lowest contrast apart
            // from Stealth, with a base hue five degrees below Anubis.
            PaletteRecipe recipe = new(baseHueDegrees: 195f, hueJitterDegrees: 6f, harmony: Harmony.Monochrome,
                chroma: 0.08f, key: 0.14f, contrast: 0.45f, warningHueDegrees: Common.NavRedHueDegrees,
                Common.NavGreenOverride(),
                new RoleOverride(ColorRole.Hull, 195f, 0.06f, 0.15f),
                new RoleOverride(ColorRole.Accent, 182f, 0.80f, 0.88f),
                new RoleOverride(ColorRole.Emissive, 182f, 0.90f, 0.95f));

            // Only Research has LightDeck, a 0.06-wide Accent containment Band instead of
            // EmissiveTrim, and Clean skins on both panels and thrusters.
            Layer[] layers =
            [
                Common.InteriorDemotion(),
                Common.PanelVariation(0.15f, SkinRole.Clean),         // clean research-vessel panelling
                Common.ShadeBelly(),
                Common.LightDeck(),
                Common.SilhouetteTrim(),
                Common.Band("containment-band", ColorRole.Accent, Axis.Fore, -0.03f, 0.03f, expendability: 1),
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
                variant: "Research",
                description: "Clean charcoal research-vessel hull with a single cyan containment band ringing the midsection.",
                recipe: recipe,
                baseRole: ColorRole.Hull,
                baseSkin: SkinRole.Clean,
                maxAccentCoverage: 0.08f,
                layers: layers);
        }

        /// <summary>Absolute black with emissive seams nearly invisible; runs dark, without nav beacons.</summary>
        private static SchemeDefinition Stealth()
        {
            // Only two overrides: no NavGreenOverride and no Accent. The Emissive override (182,
            // 0.70, 0.50) is lower in both trailing values than the 0.90, 0.95 used by the others.
            PaletteRecipe recipe = new(baseHueDegrees: 200f, hueJitterDegrees: 2f, harmony: Harmony.Monochrome,
                chroma: 0.03f, key: 0.04f, contrast: 0.35f, warningHueDegrees: Common.NavRedHueDegrees,
                new RoleOverride(ColorRole.Hull, 200f, 0.02f, 0.03f),
                new RoleOverride(ColorRole.Emissive, 182f, 0.70f, 0.50f));

            // The list stops at Lights and leaves out NavPortRed and NavStarboardGreen, as the
            // description text states.
            Layer[] layers =
            [
                Common.InteriorDemotion(),
                Common.PanelVariation(0.06f, SkinRole.Carbon),        // panelling near-indistinguishable from itself
                Common.ShadeBelly(),
                Common.SilhouetteTrim(),
                Common.EmissiveTrim(),
                Common.Thrusters(SkinRole.Carbon),
                Common.Weapons(),
                Common.Windows(),
                Common.Cockpit(SkinRole.Keep),
                Common.Lights(SkinRole.Keep)
            ];

            // An accent coverage cap of 0.05 is the lowest of any scheme in these libraries.
            return new SchemeDefinition(
                collection: Collection,
                style: Style,
                variant: "Stealth",
                description: "Absolute-black infiltration hull with panelling barely distinguishable from itself and only a dimmed emissive seam; running lights and nav beacons stay dark by design.",
                recipe: recipe,
                baseRole: ColorRole.Hull,
                baseSkin: SkinRole.Carbon,
                maxAccentCoverage: 0.05f,
                layers: layers);
        }

        /// <summary>Heavier, more armoured project hull for extraction runs.</summary>
        private static SchemeDefinition Extraction()
        {
            // Each of base hue 198, key 0.10 and chroma 0.07 falls between the matching Anubis and
            // Research values.
            PaletteRecipe recipe = new(baseHueDegrees: 198f, hueJitterDegrees: 5f, harmony: Harmony.Monochrome,
                chroma: 0.07f, key: 0.10f, contrast: 0.50f, warningHueDegrees: Common.NavRedHueDegrees,
                Common.NavGreenOverride(),
                new RoleOverride(ColorRole.Hull, 198f, 0.05f, 0.10f),
                new RoleOverride(ColorRole.Accent, 182f, 0.82f, 0.85f),
                new RoleOverride(ColorRole.Emissive, 182f, 0.90f, 0.95f));

            // Armored panels with Heavy thrusters make this the only Protogen scheme whose
            // thruster skin differs from its panel skin.
            Layer[] layers =
            [
                Common.InteriorDemotion(),
                Common.PanelVariation(0.12f, SkinRole.Armored),
                Common.ShadeBelly(),
                Common.SilhouetteTrim(),
                Common.EmissiveTrim(),
                Common.Thrusters(SkinRole.Heavy),
                Common.Weapons(),
                Common.Windows(),
                Common.Cockpit(SkinRole.Keep),
                Common.Lights(SkinRole.Keep),
                Common.NavPortRed(),
                Common.NavStarboardGreen()
            ];

            // The Armored base skin follows the panel skin, and the 0.07 cap lies between Anubis's
            // 0.06 and Research's 0.08.
            return new SchemeDefinition(
                collection: Collection,
                style: Style,
                variant: "Extraction",
                description: "Armoured black-project hull for extraction runs: gloss carbon plating, cyan emissive tracing and heavier thrusters than the rest of the line.",
                recipe: recipe,
                baseRole: ColorRole.Hull,
                baseSkin: SkinRole.Armored,
                maxAccentCoverage: 0.07f,
                layers: layers);
        }
    }
}
