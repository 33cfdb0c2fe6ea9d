/*
 * Defines the Galor, Keldon and Occupation Cardassian schemes and registers them in that order.
 * Each recipe centres on an ochre hue between 32 and 38 degrees, pins Hull, HullAlt, Trim and
 * Emissive explicitly, and appends Common.NavGreenOverride to go with the NavPortRed and
 * NavStarboardGreen layers. The layer arrays share one order: interior demotion, Industrial panel
 * variation, belly shade, silhouette trim, an optional accent marking, then thrusters, weapons,
 * windows, cockpit, lights and the two nav lights.
 */
using System.Collections.Generic;

namespace PaintJob.App.Scheme.Library.StarTrek;

internal static class CardassianSchemes
{
    public const string Collection = "StarTrek";
    public const string Style = "Cardassian";

    public static void Register(ICollection<SchemeDefinition> into)
    {
        into.Add(Galor());
        into.Add(Keldon());
        into.Add(Occupation());
    }

    private static SchemeDefinition Galor()
    {
        // Analogous harmony with an 8-degree jitter keeps hues near 35. The Accent override (30,
        // 0.6, 0.30) is what the hull-collar band below is painted with.
        var recipe = new PaletteRecipe(
            baseHueDegrees: 35f, hueJitterDegrees: 8f, harmony: Harmony.Analogous,
            chroma: 0.30f, key: 0.36f, contrast: 0.60f, warningHueDegrees: Common.NavRedHueDegrees,
            overrides: new[]
            {
                new RoleOverride(ColorRole.Hull, hueDegrees: 35f, 0.35f, 0.35f),
                new RoleOverride(ColorRole.HullAlt, hueDegrees: 45f, 0.22f, 0.55f),
                new RoleOverride(ColorRole.Trim, hueDegrees: 30f, 0.40f, 0.25f),
                new RoleOverride(ColorRole.Accent, hueDegrees: 30f, 0.6f, 0.30f),
                new RoleOverride(ColorRole.Emissive, hueDegrees: 40f, 0.9f, 0.75f),
                Common.NavGreenOverride(),
            });
        // hull-collar runs from -0.55 to -0.35 along Axis.Fore, a band 0.2 wide that lies entirely
        // on the negative side of zero.
        var layers = new[]
        {
            Common.InteriorDemotion(),
            Common.PanelVariation(0.38f, SkinRole.Industrial),
            Common.ShadeBelly(),
            Common.SilhouetteTrim(),
            Common.Band("hull-collar", ColorRole.Accent, Axis.Fore, lo: -0.55f, hi: -0.35f, expendability: 1),
            Common.Thrusters(SkinRole.Industrial),
            Common.Weapons(),
            Common.Windows(),
            Common.Cockpit(SkinRole.Industrial),
            Common.Lights(SkinRole.Industrial),
            Common.NavPortRed(),
            Common.NavStarboardGreen(),
        };
        // The 0.14 accent cap sits between Occupation's 0.08 and Keldon's 0.15.
        return new SchemeDefinition(
            collection: Collection, style: Style, variant: "Galor",
            description: "Spoon-headed warship silhouette: hard segmented ochre-brown and sand plating, a dark bronze silhouette trim, and amber running-light glow.",
            recipe: recipe, baseRole: ColorRole.Hull, SkinRole.Industrial,
            maxAccentCoverage: 0.14f, layers: layers);
    }

    private static SchemeDefinition Keldon()
    {
        // Darker and stronger than Galor: key 0.30 against 0.36 and contrast 0.65 against 0.60.
        // Every override hue is shifted a few degrees lower, for example Hull at 32 against 35.
        var recipe = new PaletteRecipe(
            baseHueDegrees: 32f, hueJitterDegrees: 6f, harmony: Harmony.Analogous,
            chroma: 0.32f, key: 0.30f, contrast: 0.65f, warningHueDegrees: Common.NavRedHueDegrees,
            overrides: new[]
            {
                new RoleOverride(ColorRole.Hull, hueDegrees: 32f, 0.38f, 0.30f),
                new RoleOverride(ColorRole.HullAlt, hueDegrees: 42f, 0.24f, 0.48f),
                new RoleOverride(ColorRole.Trim, hueDegrees: 28f, 0.45f, 0.22f),
                new RoleOverride(ColorRole.Accent, hueDegrees: 28f, 0.65f, 0.26f),
                new RoleOverride(ColorRole.Emissive, hueDegrees: 38f, 0.9f, 0.72f),
                Common.NavGreenOverride(),
            });
        // Replaces Galor's collar band with a four-count wing-ridge chevron along Axis.Right. The
        // thrusters use SkinRole.Heavy, while the cockpit and lights stay Industrial.
        var layers = new[]
        {
            Common.InteriorDemotion(),
            Common.PanelVariation(0.42f, SkinRole.Industrial),
            Common.ShadeBelly(),
            Common.SilhouetteTrim(),
            Common.Chevron("wing-ridge", ColorRole.Accent, Axis.Right, count: 4f, sweep: 0.35f, expendability: 1),
            Common.Thrusters(SkinRole.Heavy),
            Common.Weapons(),
            Common.Windows(),
            Common.Cockpit(SkinRole.Industrial),
            Common.Lights(SkinRole.Industrial),
            Common.NavPortRed(),
            Common.NavStarboardGreen(),
        };
        return new SchemeDefinition(
            collection: Collection, style: Style, variant: "Keldon",
            description: "Larger frontline cruiser: darker ochre plating, heavier segmented ridges along the wings, and a bolder amber glow than the Galor line.",
            recipe: recipe, baseRole: ColorRole.Hull, SkinRole.Industrial,
            maxAccentCoverage: 0.15f, layers: layers);
    }

    private static SchemeDefinition Occupation()
    {
        // Uses Monochrome harmony, lower chroma (0.18) and lower contrast (0.45), and has no
        // Accent override. The layer list below likewise has no band or chevron, so nothing in
        // this method paints with Accent.
        var recipe = new PaletteRecipe(
            baseHueDegrees: 38f, hueJitterDegrees: 5f, harmony: Harmony.Monochrome,
            chroma: 0.18f, key: 0.34f, contrast: 0.45f, warningHueDegrees: Common.NavRedHueDegrees,
            overrides: new[]
            {
                new RoleOverride(ColorRole.Hull, hueDegrees: 38f, 0.22f, 0.34f),
                new RoleOverride(ColorRole.HullAlt, hueDegrees: 42f, 0.16f, 0.42f),
                new RoleOverride(ColorRole.Trim, hueDegrees: 34f, 0.24f, 0.20f),
                new RoleOverride(ColorRole.Emissive, hueDegrees: 40f, 0.85f, 0.68f),
                Common.NavGreenOverride(),
            });
        var layers = new[]
        {
            Common.InteriorDemotion(),
            Common.PanelVariation(0.25f, SkinRole.Industrial),
            Common.ShadeBelly(),
            Common.SilhouetteTrim(),
            Common.Thrusters(SkinRole.Industrial),
            Common.Weapons(),
            Common.Windows(),
            Common.Cockpit(SkinRole.Industrial),
            Common.Lights(SkinRole.Industrial),
            Common.NavPortRed(),
            Common.NavStarboardGreen(),
        };
        // The lowest accent cap of the three (0.08) suits a scheme that has no marking layer of
        // its own.
        return new SchemeDefinition(
            collection: Collection, style: Style, variant: "Occupation",
            description: "Drab garrison livery: flat sand-ochre plating with no unit markings, oppressive and utilitarian, only a dull amber glow at the running lights.",
            recipe: recipe, baseRole: ColorRole.Hull, SkinRole.Industrial,
            maxAccentCoverage: 0.08f, layers: layers);
    }
}
