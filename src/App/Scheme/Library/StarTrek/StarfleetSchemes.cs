/*
 * Builds four Starfleet schemes for the Star Trek collection and adds them in Register. Each
 * recipe has a key of 0.62 or above and pins the Hull at the base hue. Each also pins the Emissive
 * at hue 200 with the same values in all four, plus an Accent of its own. The layer stacks swap
 * Common.Thrusters for an inline nacelle-glow layer that masks thruster blocks to the Emissive
 * role. Three schemes use Clean skins throughout and add Common.LightDeck, while Defiant uses
 * Armored for most skins and has no light deck.
 */
namespace PaintJob.App.Scheme.Library.StarTrek;

using System.Collections.Generic;

internal static class StarfleetSchemes
{
    /// <summary>
    /// Resolves to StarTrekCollection.Name, so it follows that constant.
    /// </summary>
    public const string Collection = StarTrekCollection.Name;
    public const string Style = "Starfleet";

    /// <summary>
    /// Adds Constitution, Galaxy, Defiant and Intrepid in order, each newly built on every call.
    /// </summary>
    public static void Register(ICollection<SchemeDefinition> into)
    {
        into.Add(Constitution());
        into.Add(Galaxy());
        into.Add(Defiant());
        into.Add(Intrepid());
    }

    // Classic Constitution-class: warm ivory light-grey, faint aztec shading,
    // a crimson hull pennant, and glowing blue warp nacelles.
    private static SchemeDefinition Constitution()
    {
        // The recipe's own key of 0.82 is already light, and the Hull override pins the hull at
        // saturation 0.04 and value 0.90, giving a near-white hull.
        var recipe = new PaletteRecipe(
            baseHueDegrees: 40f, hueJitterDegrees: 8f, harmony: Harmony.Complementary,
            chroma: 0.12f, key: 0.82f, contrast: 0.45f,
            warningHueDegrees: Common.NavRedHueDegrees,
            overrides:
            [
                new RoleOverride(ColorRole.Hull, 40f, 0.04f, 0.90f),  // ivory, near-white
                new RoleOverride(ColorRole.Emissive, 200f, 0.75f, 0.95f),  // nacelle blue
                new RoleOverride(ColorRole.Accent, 355f, 0.85f, 0.55f),  // crimson pennant
                Common.NavGreenOverride(),
            ]);

        // The pennant is a Common.Stripe along Fore with count 1, duty 0 and skew 0.07. The
        // nacelle-glow layer passes a null field and masks by BlockKind.Thruster alone, with no
        // exterior or armour filter, at expendability 0.
        var layers = new[]
        {
            Common.InteriorDemotion(),
            Common.PanelVariation(fraction: 0.16f, skin: SkinRole.Clean),
            Common.ShadeBelly(),
            Common.LightDeck(),
            Common.SilhouetteTrim(),
            Common.Stripe("hull-pennant", ColorRole.Accent, Axis.Fore, count: 1f, duty: 0f, skew: 0.07f, expendability: 1),
            Layers.Of(
                name: "nacelle-glow",
                mask: Masks.Kind(BlockKind.Thruster),
                role: ColorRole.Emissive,
                field: null,
                threshold: 0.5f,
                skin: SkinRole.Clean,
                granularity: Granularity.Block,
                mirror: true,
                expendability: 0),
            Common.Weapons(),
            Common.Windows(),
            Common.Cockpit(SkinRole.Clean),
            Common.Lights(SkinRole.Clean),
            Common.NavPortRed(),
            Common.NavStarboardGreen(),
        };

        // The Clean base skin matches the explicit Clean skins on the panel, nacelle, cockpit and
        // light layers, and accent is capped at 0.10.
        return new SchemeDefinition(
            collection: Collection,
            style: Style,
            variant: "Constitution",
            description: "Classic cruiser lines: warm ivory hull, faint aztec panel shading, a single crimson hull pennant, and glowing blue warp nacelles.",
            recipe: recipe,
            baseRole: ColorRole.Hull,
            baseSkin: SkinRole.Clean,
            maxAccentCoverage: 0.10f,
            layers: layers,
            wear: null);
    }

    // Numerous aztec panels, gold command band, bloated saucer-style hull.
    private static SchemeDefinition Galaxy()
    {
        // Chroma 0.08 is the lowest of the four Starfleet recipes. The Accent hue is 45, against
        // 355 for Constitution and Defiant and 175 for Intrepid.
        var recipe = new PaletteRecipe(
            baseHueDegrees: 210f, hueJitterDegrees: 6f, harmony: Harmony.Analogous,
            chroma: 0.08f, key: 0.80f, contrast: 0.40f,
            warningHueDegrees: Common.NavRedHueDegrees,
            overrides:
            [
                new RoleOverride(ColorRole.Hull, 210f, 0.05f, 0.85f),  // dove grey
                new RoleOverride(ColorRole.Emissive, 200f, 0.75f, 0.95f),  // nacelle blue
                new RoleOverride(ColorRole.Accent, 45f, 0.85f, 0.70f),  // gold band
                Common.NavGreenOverride(),
            ]);

        // A panel fraction of 0.32 is the highest in this file. The saucer band is built inline
        // from Fields.Stripe along Right, with count 1, duty 0.045 and skew 0, on the
        // exterior-armour mask. The other three schemes use Common.Stripe along Fore for their
        // single line.
        var layers = new[]
        {
            Common.InteriorDemotion(),
            Common.PanelVariation(fraction: 0.32f, skin: SkinRole.Clean),
            Common.ShadeBelly(),
            Common.LightDeck(),
            Common.SilhouetteTrim(),
            Layers.Of(
                name: "saucer-band",
                mask: Masks.And(Masks.Exterior(), Masks.Armor()),
                role: ColorRole.Accent,
                field: Fields.Stripe(Axis.Right, count: 1f, duty: 0.045f, skew: 0f),
                threshold: 0.5f,
                skin: SkinRole.Keep,
                granularity: Granularity.Block,
                mirror: true,
                expendability: 1),
            Layers.Of(
                name: "nacelle-glow",
                mask: Masks.Kind(BlockKind.Thruster),
                role: ColorRole.Emissive,
                field: null,
                threshold: 0.5f,
                skin: SkinRole.Clean,
                granularity: Granularity.Block,
                mirror: true,
                expendability: 0),
            Common.Weapons(),
            Common.Windows(),
            Common.Cockpit(SkinRole.Clean),
            Common.Lights(SkinRole.Clean),
            Common.NavPortRed(),
            Common.NavStarboardGreen(),
        };

        // Accent coverage of 0.12 is the largest of the four Starfleet schemes.
        return new SchemeDefinition(
            collection: Collection,
            style: Style,
            variant: "Galaxy",
            description: "Dove-grey explorer hull with dense aztec panelling, a gold command waistband, and softly glowing warp nacelles.",
            recipe: recipe,
            baseRole: ColorRole.Hull,
            baseSkin: SkinRole.Clean,
            maxAccentCoverage: 0.12f,
            layers: layers,
            wear: null);
    }

    // Compact escort: dense grey-white plating with a thin crimson pennant.
    private static SchemeDefinition Defiant()
    {
        // Key 0.62 is well below the 0.80 to 0.84 of the other three, and contrast 0.55 is the
        // highest. The crimson Accent ends in 0.50 where Constitution's ends in 0.55.
        var recipe = new PaletteRecipe(
            baseHueDegrees: 212f, hueJitterDegrees: 6f, harmony: Harmony.Analogous,
            chroma: 0.10f, key: 0.62f, contrast: 0.55f,
            warningHueDegrees: Common.NavRedHueDegrees,
            overrides:
            [
                new RoleOverride(ColorRole.Hull, 212f, 0.07f, 0.66f),
                new RoleOverride(ColorRole.Emissive, 200f, 0.75f, 0.95f),
                new RoleOverride(ColorRole.Accent, 355f, 0.85f, 0.50f),  // crimson pennant
                Common.NavGreenOverride(),
            ]);

        // Armored replaces Clean on the panel variation, nacelle glow and cockpit, while the
        // lights keep Clean. Defiant has no LightDeck layer, unlike the other three, and its panel
        // fraction of 0.10 is the lowest here.
        var layers = new[]
        {
            Common.InteriorDemotion(),
            Common.PanelVariation(fraction: 0.10f, skin: SkinRole.Armored),
            Common.ShadeBelly(),
            Common.SilhouetteTrim(),
            Common.Stripe("hull-pennant", ColorRole.Accent, Axis.Fore, count: 1f, duty: 0f, skew: 0.06f, expendability: 1),
            Layers.Of(
                name: "nacelle-glow",
                mask: Masks.Kind(BlockKind.Thruster),
                role: ColorRole.Emissive,
                field: null,
                threshold: 0.5f,
                skin: SkinRole.Armored,
                granularity: Granularity.Block,
                mirror: true,
                expendability: 0),
            Common.Weapons(),
            Common.Windows(),
            Common.Cockpit(SkinRole.Armored),
            Common.Lights(SkinRole.Clean),
            Common.NavPortRed(),
            Common.NavStarboardGreen(),
        };

        // The Armored base skin matches the layers above, and the 0.10 accent cap equals
        // Constitution's.
        return new SchemeDefinition(
            collection: Collection,
            style: Style,
            variant: "Defiant",
            description: "Compact escort profile: dense armoured grey-white plating, sparse panelling, a thin crimson pennant, and blue nacelle glow.",
            recipe: recipe,
            baseRole: ColorRole.Hull,
            baseSkin: SkinRole.Armored,
            maxAccentCoverage: 0.10f,
            layers: layers,
            wear: null);
    }

    // Sleek pale blue-white science yacht with a slim teal bio trim line.
    private static SchemeDefinition Intrepid()
    {
        // Intrepid has the lightest key in this file at 0.84, with the Accent at hue 175 instead
        // of a red.
        var recipe = new PaletteRecipe(
            baseHueDegrees: 195f, hueJitterDegrees: 6f, harmony: Harmony.Analogous,
            chroma: 0.10f, key: 0.84f, contrast: 0.42f,
            warningHueDegrees: Common.NavRedHueDegrees,
            overrides:
            [
                new RoleOverride(ColorRole.Hull, 195f, 0.06f, 0.88f),  // pale blue-white
                new RoleOverride(ColorRole.Emissive, 200f, 0.75f, 0.95f),  // warp nacelle blue
                new RoleOverride(ColorRole.Accent, 175f, 0.70f, 0.60f),  // teal bio trim
                Common.NavGreenOverride(),
            ]);

        // Same shape as Constitution's stack: Clean panel variation, LightDeck, a Fore stripe with
        // count 1 and duty 0, and the Clean nacelle glow. Only the stripe name, the fraction
        // (0.20) and the skew (0.05) differ.
        var layers = new[]
        {
            Common.InteriorDemotion(),
            Common.PanelVariation(fraction: 0.20f, skin: SkinRole.Clean),
            Common.ShadeBelly(),
            Common.LightDeck(),
            Common.SilhouetteTrim(),
            Common.Stripe("bio-trim", ColorRole.Accent, Axis.Fore, count: 1f, duty: 0f, skew: 0.05f, expendability: 1),
            Layers.Of(
                name: "nacelle-glow",
                mask: Masks.Kind(BlockKind.Thruster),
                role: ColorRole.Emissive,
                field: null,
                threshold: 0.5f,
                skin: SkinRole.Clean,
                granularity: Granularity.Block,
                mirror: true,
                expendability: 0),
            Common.Weapons(),
            Common.Windows(),
            Common.Cockpit(SkinRole.Clean),
            Common.Lights(SkinRole.Clean),
            Common.NavPortRed(),
            Common.NavStarboardGreen(),
        };

        // An accent cap of 0.11 sits between the 0.10 of Constitution and Defiant and Galaxy's
        // 0.12.
        return new SchemeDefinition(
            collection: Collection,
            style: Style,
            variant: "Intrepid",
            description: "Sleek pale blue-white explorer hull, narrow aztec seams, a slim teal bio-neural trim line, and glowing warp nacelles.",
            recipe: recipe,
            baseRole: ColorRole.Hull,
            baseSkin: SkinRole.Clean,
            maxAccentCoverage: 0.11f,
            layers: layers,
            wear: null);
    }
}
