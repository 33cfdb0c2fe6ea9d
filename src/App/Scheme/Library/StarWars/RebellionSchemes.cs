/*
 * Defines the RedSquadron, Blockade and Salvage Rebellion schemes and registers them in that
 * order. Each recipe is Complementary around a pale tan hue (38 to 42) with a light Hull override
 * and a saturated red-to-orange Accent. Here Common.NavGreenOverride is listed first, ahead of
 * Hull and Accent. The layer arrays share a spine of interior demotion, Weathered panel variation,
 * belly shade, light deck and silhouette trim. After that come the accent markings, thrusters,
 * weapons, windows, a Keep-skin cockpit and lights, and both nav lights.
 */
using System.Collections.Generic;
using VRageMath;

namespace PaintJob.App.Scheme.Library.StarWars;

internal static class RebellionSchemes
{
    public const string Style = "Rebellion";
    public const string Collection = "StarWars";

    public static void Register(ICollection<SchemeDefinition> into)
    {
        into.Add(RedSquadron());
        into.Add(Blockade());
        into.Add(Salvage());
    }

    private static SchemeDefinition RedSquadron()
    {
        // Accent at hue 5 with chroma 0.85 provides the red, while Hull at (40, 0.18, 0.68) keeps
        // the hull off-white.
        var recipe = new PaletteRecipe(
            baseHueDegrees: 40f, hueJitterDegrees: 12f, harmony: Harmony.Complementary,
            chroma: 0.28f, key: 0.62f, contrast: 0.45f, warningHueDegrees: Common.NavRedHueDegrees,
            overrides: new[]
            {
                Common.NavGreenOverride(),
                new RoleOverride(ColorRole.Hull, hueDegrees: 40f, 0.18f, 0.68f),
                new RoleOverride(ColorRole.Accent, hueDegrees: 5f, 0.85f, 0.62f),
            });

        // There are two accent markings: a squadron stripe along Axis.Fore, and a mirrored nose
        // chevron with a high 0.92 threshold. The thrusters use SkinRole.Heavy rather than the
        // default Weathered.
        var layers = new[]
        {
            Common.InteriorDemotion(),
            Common.PanelVariation(0.35f, SkinRole.Weathered),
            Common.ShadeBelly(),
            Common.LightDeck(),
            Common.SilhouetteTrim(),
            Common.Stripe("squadron-stripe", ColorRole.Accent, Axis.Fore, 2f, 0.07f, 0.35f, 1),
            Layers.Of("nose-chevron",
                Masks.And(Masks.Exterior(), Masks.Armor()),
                ColorRole.Accent, Fields.Chevron(Axis.Fore, count: 4f, sweep: 0.4f),
                threshold: 0.92f, skin: SkinRole.Keep, Granularity.Block, mirror: true, expendability: 1),
            Common.Thrusters(SkinRole.Heavy),
            Common.Weapons(),
            Common.Windows(),
            Common.Cockpit(SkinRole.Keep),
            Common.Lights(SkinRole.Keep),
            Common.NavPortRed(),
            Common.NavStarboardGreen(),
        };

        // An accent coverage cap of 0.12 is slightly above the 0.1 of the other two Rebellion schemes.
        return new SchemeDefinition(
            collection: Collection, style: Style, variant: "RedSquadron",
            description: "Off-white starfighter hull, weathered tan panels, hand-painted red squadron stripes on nose and wings.",
            recipe: recipe, baseRole: ColorRole.Hull, SkinRole.Weathered,
            maxAccentCoverage: 0.12f, layers: layers);
    }

    private static SchemeDefinition Blockade()
    {
        // This is the lowest-chroma (0.22) and highest-key (0.66) Rebellion recipe, with the
        // palest Hull at lightness 0.74 and an orange Accent at hue 25.
        var recipe = new PaletteRecipe(
            baseHueDegrees: 42f, hueJitterDegrees: 10f, harmony: Harmony.Complementary,
            chroma: 0.22f, key: 0.66f, contrast: 0.4f, warningHueDegrees: Common.NavRedHueDegrees,
            overrides: new[]
            {
                Common.NavGreenOverride(),
                new RoleOverride(ColorRole.Hull, hueDegrees: 42f, 0.14f, 0.74f),
                new RoleOverride(ColorRole.Accent, hueDegrees: 25f, 0.85f, 0.72f),
            });

        // registry-band spans -0.08 to 0.02 along Axis.Fore, a band 0.1 wide and slightly
        // off-centre. Unlike the other Band calls in these files, it passes no expendability, so
        // whatever default Band declares applies.
        var layers = new[]
        {
            Common.InteriorDemotion(),
            Common.PanelVariation(0.28f, SkinRole.Weathered),
            Common.ShadeBelly(),
            Common.LightDeck(),
            Common.SilhouetteTrim(),
            Common.Band("registry-band", ColorRole.Accent, Axis.Fore, lo: -0.08f, hi: 0.02f),
            Common.Thrusters(SkinRole.Weathered),
            Common.Weapons(),
            Common.Windows(),
            Common.Cockpit(SkinRole.Keep),
            Common.Lights(SkinRole.Keep),
            Common.NavPortRed(),
            Common.NavStarboardGreen(),
        };

        return new SchemeDefinition(
            collection: Collection, style: Style, variant: "Blockade",
            description: "Off-white blockade-runner livery over a weathered corvette hull, one thin Alliance-orange registry band amidships.",
            recipe: recipe, baseRole: ColorRole.Hull, SkinRole.Weathered,
            maxAccentCoverage: 0.1f, layers: layers);
    }

    private static SchemeDefinition Salvage()
    {
        // Has the widest jitter (16) and the lowest key (0.55) of the Rebellion recipes.
        var recipe = new PaletteRecipe(
            baseHueDegrees: 38f, hueJitterDegrees: 16f, harmony: Harmony.Complementary,
            chroma: 0.3f, key: 0.55f, contrast: 0.5f, warningHueDegrees: Common.NavRedHueDegrees,
            overrides: new[]
            {
                Common.NavGreenOverride(),
                new RoleOverride(ColorRole.Hull, hueDegrees: 38f, 0.20f, 0.60f),
                new RoleOverride(ColorRole.Accent, hueDegrees: 25f, 0.85f, 0.68f),
            });

        // Adds Rusted camo blotches (scale 4.5, threshold 0.62) and rust patches at cell fraction
        // 0.25, and puts the thrusters on Rusted. The scheme's default skin stays Weathered.
        var layers = new[]
        {
            Common.InteriorDemotion(),
            Common.PanelVariation(0.30f, SkinRole.Weathered),
            Common.CamoBlotches(scale: 4.5f, threshold: 0.62f, skin: SkinRole.Rusted),
            Common.ShadeBelly(),
            Common.LightDeck(),
            Common.SilhouetteTrim(),
            Common.RustPatches(cellFraction: 0.25f, cellScale: 4f),
            Common.Stripe("field-stripe", ColorRole.Accent, Axis.Fore, 1f, 0.1f, 0.5f, 1),
            Common.Thrusters(SkinRole.Rusted),
            Common.Weapons(),
            Common.Windows(),
            Common.Cockpit(SkinRole.Keep),
            Common.Lights(SkinRole.Keep),
            Common.NavPortRed(),
            Common.NavStarboardGreen(),
        };

        return new SchemeDefinition(
            collection: Collection, style: Style, variant: "Salvage",
            description: "Junkyard fighter of mismatched scavenged plating, patchy rust blotches, one crooked hand-painted orange stripe.",
            recipe: recipe, baseRole: ColorRole.Hull, SkinRole.Weathered,
            maxAccentCoverage: 0.1f, layers: layers);
    }
}
