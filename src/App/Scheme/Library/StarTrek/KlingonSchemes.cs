/*
 * Builds three Klingon schemes for the Star Trek collection and adds them in Register. Each recipe
 * centres on a hue between 108 and 115, pins Hull, HullAlt and Emissive through overrides, and
 * puts the nav green override last. BirdOfPrey and NeghVar also pin an Accent and add one accent
 * marking, while Raider has neither. Otherwise the layer stacks follow the same Common sequence,
 * varying only in panel fraction and thruster skin.
 */
namespace PaintJob.App.Scheme.Library.StarTrek;

using System.Collections.Generic;

internal static class KlingonSchemes
{
    /// <summary>
    /// Follows StarTrekCollection.Name, as RomulanSchemes and StarfleetSchemes do.
    /// </summary>
    public const string Collection = StarTrekCollection.Name;
    public const string Style = "Klingon";

    /// <summary>
    /// Adds BirdOfPrey, NeghVar and Raider, building new definitions on each call.
    /// </summary>
    public static void Register(ICollection<SchemeDefinition> into)
    {
        into.Add(BirdOfPrey());
        into.Add(NeghVar());
        into.Add(Raider());
    }

    // Compact raptor silhouette: wings over gunmetal shading, angular spined
    // plating, bronze wing-blades, and a blood-red emissive "eyes" glow.
    private static SchemeDefinition BirdOfPrey()
    {
        // Hull and HullAlt share hue 112 and differ only in their two trailing values. The Accent
        // at hue 15 sits far from the base, and Emissive takes hue 0.
        var recipe = new PaletteRecipe(
            baseHueDegrees: 112f, hueJitterDegrees: 8f, harmony: Harmony.Analogous,
            chroma: 0.20f, key: 0.22f, contrast: 0.50f,
            warningHueDegrees: Common.NavRedHueDegrees,
            overrides:
            [
                new RoleOverride(ColorRole.Hull, 112f, 0.14f, 0.20f),
                new RoleOverride(ColorRole.HullAlt, 112f, 0.04f, 0.30f),
                new RoleOverride(ColorRole.Accent, 15f, 0.55f, 0.35f),
                new RoleOverride(ColorRole.Emissive, 0f, 0.90f, 0.45f),
                Common.NavGreenOverride(),
            ]);

        // The wing-blade chevron is the only accent layer. Thrusters, Cockpit and Lights are
        // called with no skin, so they use Common's default argument rather than an explicit
        // SkinRole.
        var layers = new[]
        {
            Common.InteriorDemotion(),
            Common.PanelVariation(fraction: 0.22f),
            Common.ShadeBelly(),
            Common.SilhouetteTrim(),
            Common.Chevron("wing-blade", ColorRole.Accent, Axis.Right, 2f, 0.5f, 1),
            Common.Thrusters(),
            Common.Weapons(),
            Common.Windows(),
            Common.Cockpit(),
            Common.Lights(),
            Common.NavPortRed(),
            Common.NavStarboardGreen(),
        };

        // Accent coverage is capped at 0.10, between NeghVar's 0.12 and Raider's 0.08.
        return new SchemeDefinition(
            collection: Collection,
            style: Style,
            variant: "BirdOfPrey",
            description: "Compact raptor silhouette: dark green-grey wings over gunmetal shading, angular spined plating, a bronze wing-blade marking, and blood-red targeting glow.",
            recipe: recipe,
            baseRole: ColorRole.Hull,
            baseSkin: SkinRole.Weathered,
            maxAccentCoverage: 0.10f,
            layers: layers,
            wear: null);
    }

    // Bloated battlecruiser: heavy gunmetal spinal plating down a dark
    // green-grey hull, a prominent center ridge, and a deep red targeting eye.
    private static SchemeDefinition NeghVar()
    {
        // Contrast 0.58 is the highest of the three Klingon recipes, and key 0.20 sits between the
        // other two.
        var recipe = new PaletteRecipe(
            baseHueDegrees: 108f, hueJitterDegrees: 8f, harmony: Harmony.Analogous,
            chroma: 0.22f, key: 0.20f, contrast: 0.58f,
            warningHueDegrees: Common.NavRedHueDegrees,
            overrides:
            [
                new RoleOverride(ColorRole.Hull, 108f, 0.16f, 0.18f),
                new RoleOverride(ColorRole.HullAlt, 108f, 0.05f, 0.28f),
                new RoleOverride(ColorRole.Accent, 12f, 0.60f, 0.38f),
                new RoleOverride(ColorRole.Emissive, 0f, 0.92f, 0.42f),
                Common.NavGreenOverride(),
            ]);

        // The spine ridge is a Common.Band on Axis.Fore from -0.1 to 0.1, a band 0.2 wide centred
        // on zero, in place of BirdOfPrey's chevron. Only the thrusters get the Heavy skin.
        var layers = new[]
        {
            Common.InteriorDemotion(),
            Common.PanelVariation(fraction: 0.30f),
            Common.ShadeBelly(),
            Common.SilhouetteTrim(),
            Common.Band("spine-ridge", ColorRole.Accent, Axis.Fore, -0.1f, 0.1f, 1),
            Common.Thrusters(SkinRole.Heavy),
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
            variant: "NeghVar",
            description: "Massive battlecruiser hull: heavy dark green-grey and gunmetal spinal plating, a bold central spine ridge, and a deep blood-red emissive glow.",
            recipe: recipe,
            baseRole: ColorRole.Hull,
            baseSkin: SkinRole.Weathered,
            maxAccentCoverage: 0.12f,
            layers: layers,
            wear: null);
    }

    // Weathered fast raider: no markings, just sparse gunmetal accents over a
    // dark green-grey hull and a dim red glow at the weapon ports.
    private static SchemeDefinition Raider()
    {
        // Monochrome harmony with no Accent override, the only Klingon recipe without one.
        var recipe = new PaletteRecipe(
            baseHueDegrees: 115f, hueJitterDegrees: 10f, harmony: Harmony.Monochrome,
            chroma: 0.15f, key: 0.18f, contrast: 0.42f,
            warningHueDegrees: Common.NavRedHueDegrees,
            overrides:
            [
                new RoleOverride(ColorRole.Hull, 115f, 0.12f, 0.16f),
                new RoleOverride(ColorRole.HullAlt, 115f, 0.04f, 0.24f),
                new RoleOverride(ColorRole.Emissive, 0f, 0.88f, 0.40f),
                Common.NavGreenOverride(),
            ]);

        // No layer here is given ColorRole.Accent directly, and the 0.08 cap below is the lowest
        // in this file.
        var layers = new[]
        {
            Common.InteriorDemotion(),
            Common.PanelVariation(fraction: 0.12f),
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

        // The variant text "Raider" is also used by FreeNavySchemes; the two definitions differ in
        // their collection and style values.
        return new SchemeDefinition(
            collection: Collection,
            style: Style,
            variant: "Raider",
            description: "Weathered fast raider: sparse gunmetal plating over a dark green-grey hull, no house markings, only a dim blood-red glow at the weapon ports.",
            recipe: recipe,
            baseRole: ColorRole.Hull,
            baseSkin: SkinRole.Weathered,
            maxAccentCoverage: 0.08f,
            layers: layers,
            wear: null);
    }
}
