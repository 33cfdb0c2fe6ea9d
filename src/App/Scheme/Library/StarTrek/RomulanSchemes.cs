/*
 * Builds three Romulan schemes for the Star Trek collection and adds them in Register. Recipes sit
 * at hue 150 to 155, with Accent and Emissive overrides at hue 165 wherever they appear. Warbird
 * and TalShiar each add one inline chevron layer on the exterior armour with mirror set to false,
 * while Scout has no Accent override and no marking. The remaining layers repeat the Common
 * sequence with default skins.
 */
namespace PaintJob.App.Scheme.Library.StarTrek;

using System.Collections.Generic;

internal static class RomulanSchemes
{
    /// <summary>
    /// Same StarTrekCollection.Name source as the other Star Trek style classes.
    /// </summary>
    public const string Collection = StarTrekCollection.Name;
    public const string Style = "Romulan";

    /// <summary>
    /// Adds Warbird, Scout and TalShiar in that order, newly built on each call.
    /// </summary>
    public static void Register(ICollection<SchemeDefinition> into)
    {
        into.Add(Warbird());
        into.Add(Scout());
        into.Add(TalShiar());
    }

    // Imperial warbird: grey-green hull with a dark sweeping wing marking and
    // a deep teal-green cloak glow.
    private static SchemeDefinition Warbird()
    {
        // Hull and HullAlt share hue 150. Accent and Emissive share hue 165, fifteen degrees from
        // the base, and differ only in their trailing values.
        var recipe = new PaletteRecipe(
            baseHueDegrees: 150f, hueJitterDegrees: 10f, harmony: Harmony.Analogous,
            chroma: 0.18f, key: 0.28f, contrast: 0.50f,
            warningHueDegrees: Common.NavRedHueDegrees,
            overrides:
            [
                new RoleOverride(ColorRole.Hull, 150f, 0.10f, 0.30f),
                new RoleOverride(ColorRole.HullAlt, 150f, 0.06f, 0.24f),
                new RoleOverride(ColorRole.Accent, 165f, 0.55f, 0.40f),
                new RoleOverride(ColorRole.Emissive, 165f, 0.80f, 0.70f),
                Common.NavGreenOverride(),
            ]);

        // Unlike every inline layer in the Expanse and Starfleet files, the wing sweep passes
        // mirror: false. It uses Fields.Chevron along Right with count 2 and sweep 0.65 at
        // threshold 0.5.
        var layers = new[]
        {
            Common.InteriorDemotion(),
            Common.PanelVariation(fraction: 0.20f),
            Common.ShadeBelly(),
            Common.SilhouetteTrim(),
            Layers.Of(
                name: "wing-sweep",
                mask: Masks.And(Masks.Exterior(), Masks.Armor()),
                role: ColorRole.Accent,
                field: Fields.Chevron(Axis.Right, count: 2f, sweep: 0.65f),
                threshold: 0.5f,
                skin: SkinRole.Keep,
                granularity: Granularity.Block,
                mirror: false,
                expendability: 1),
            Common.Thrusters(),
            Common.Weapons(),
            Common.Windows(),
            Common.Cockpit(),
            Common.Lights(),
            Common.NavPortRed(),
            Common.NavStarboardGreen(),
        };

        // Accent is capped at 0.12, the highest of the three Romulan schemes.
        return new SchemeDefinition(
            collection: Collection,
            style: Style,
            variant: "Warbird",
            description: "Predatory bird-of-prey hull: grey-green plating with a sweeping asymmetric wing marking and a deep teal-green cloak-drive glow.",
            recipe: recipe,
            baseRole: ColorRole.Hull,
            baseSkin: SkinRole.Weathered,
            maxAccentCoverage: 0.12f,
            layers: layers,
            wear: null);
    }

    // Small fast scout: flat grey-green hull with almost no markings, only a
    // faint teal-green cloak glow.
    private static SchemeDefinition Scout()
    {
        // Monochrome at hue 155 with chroma 0.14 and contrast 0.42. With no Accent override, Scout
        // pins only Hull, HullAlt, Emissive and the nav green.
        var recipe = new PaletteRecipe(
            baseHueDegrees: 155f, hueJitterDegrees: 8f, harmony: Harmony.Monochrome,
            chroma: 0.14f, key: 0.24f, contrast: 0.42f,
            warningHueDegrees: Common.NavRedHueDegrees,
            overrides:
            [
                new RoleOverride(ColorRole.Hull, 155f, 0.08f, 0.26f),
                new RoleOverride(ColorRole.HullAlt, 155f, 0.05f, 0.20f),
                new RoleOverride(ColorRole.Emissive, 165f, 0.78f, 0.65f),
                Common.NavGreenOverride(),
            ]);

        // Scout has no accent layer. Apart from the sigil, its stack differs from TalShiar's only
        // in the panel fraction, 0.14 against 0.10.
        var layers = new[]
        {
            Common.InteriorDemotion(),
            Common.PanelVariation(fraction: 0.14f),
            Common.ShadeBelly(),
            Common.SilhouetteTrim(),
            Common.Thrusters(),
            Common.Weapons(),
            Common.Windows(),
            Common.Cockpit(),
            Common.Lights(),
            Common.NavPortRed(),
            Common.NavStarboardGreen(),
        };

        return new SchemeDefinition(
            collection: Collection,
            style: Style,
            variant: "Scout",
            description: "Small fast scout: flat grey-green hull with almost no markings, built to be missed, lit only by a faint teal-green drive glow.",
            recipe: recipe,
            baseRole: ColorRole.Hull,
            baseSkin: SkinRole.Weathered,
            maxAccentCoverage: 0.08f,
            layers: layers,
            wear: null);
    }

    // Tal Shiar covert ops: near-black grey-green hull with only a subtle
    // asymmetric sigil.
    private static SchemeDefinition TalShiar()
    {
        // Key 0.16 is the darkest of the three Romulan recipes, yet contrast 0.55 is the highest.
        var recipe = new PaletteRecipe(
            baseHueDegrees: 150f, hueJitterDegrees: 6f, harmony: Harmony.Monochrome,
            chroma: 0.12f, key: 0.16f, contrast: 0.55f,
            warningHueDegrees: Common.NavRedHueDegrees,
            overrides:
            [
                new RoleOverride(ColorRole.Hull, 150f, 0.08f, 0.16f),
                new RoleOverride(ColorRole.HullAlt, 150f, 0.05f, 0.12f),
                new RoleOverride(ColorRole.Accent, 165f, 0.45f, 0.30f),
                new RoleOverride(ColorRole.Emissive, 165f, 0.75f, 0.55f),
                Common.NavGreenOverride(),
            ]);

        // The sigil is a single chevron (count 1, sweep 0.5) with threshold 0.7 instead of 0.5 and
        // expendability 2. It is the only layer in this file with either value.
        var layers = new[]
        {
            Common.InteriorDemotion(),
            Common.PanelVariation(fraction: 0.10f),
            Common.ShadeBelly(),
            Common.SilhouetteTrim(),
            Layers.Of(
                name: "hidden-sigil",
                mask: Masks.And(Masks.Exterior(), Masks.Armor()),
                role: ColorRole.Accent,
                field: Fields.Chevron(Axis.Right, count: 1f, sweep: 0.5f),
                threshold: 0.7f,
                skin: SkinRole.Keep,
                granularity: Granularity.Block,
                mirror: false,
                expendability: 2),
            Common.Thrusters(),
            Common.Weapons(),
            Common.Windows(),
            Common.Cockpit(),
            Common.Lights(),
            Common.NavPortRed(),
            Common.NavStarboardGreen(),
        };

        // A maxAccentCoverage of 0.06 is the lowest Romulan cap.
        return new SchemeDefinition(
            collection: Collection,
            style: Style,
            variant: "TalShiar",
            description: "Near-black grey-green hull built for secrecy: almost no markings beyond a barely visible asymmetric sigil, lit by a dim teal-green glow.",
            recipe: recipe,
            baseRole: ColorRole.Hull,
            baseSkin: SkinRole.Weathered,
            maxAccentCoverage: 0.06f,
            layers: layers,
            wear: null);
    }
}
