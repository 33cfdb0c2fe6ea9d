/*
 * Defines four clone-legion schemes that differ little beyond their Accent override, accent cap
 * and names, and registers them in the order Legion501, Legion212, Legion41, CoruscantGuard. Every
 * recipe is the same near-white monochrome (key 0.80, Hull at lightness 0.90). The legion colour
 * therefore comes from the Accent override, because each scheme takes its layers from
 * BuildLayers(ColorRole.Accent). BuildLayers builds a fresh array on every call, so no two
 * definitions share a layer array.
 */
using System.Collections.Generic;

namespace PaintJob.App.Scheme.Library.StarWars;

internal static class RepublicSchemes
{
    public const string Style = "Republic";
    public const string Collection = "StarWars";

    public static void Register(ICollection<SchemeDefinition> into)
    {
        into.Add(Legion501());
        into.Add(Legion212());
        into.Add(Legion41());
        into.Add(CoruscantGuard());
    }

    private static SchemeDefinition Legion501()
    {
        // Accent hue 210 at (0.85, 0.78) gives the blue, and a jitter of only 4 degrees keeps the
        // white hull from drifting.
        var recipe = new PaletteRecipe(
            baseHueDegrees: 0f, hueJitterDegrees: 4f, harmony: Harmony.Monochrome,
            chroma: 0.10f, key: 0.80f, contrast: 0.50f, warningHueDegrees: Common.NavRedHueDegrees,
            overrides: new[]
            {
                Common.NavGreenOverride(),
                new RoleOverride(ColorRole.Hull, hueDegrees: 0f, 0.02f, 0.90f),
                new RoleOverride(ColorRole.Accent, hueDegrees: 210f, 0.85f, 0.78f),
            });
        var layers = BuildLayers(ColorRole.Accent);
        return new SchemeDefinition(
            collection: Collection, style: Style, variant: "Legion501",
            description: "Bright white clone-trooper hull with the 501st Legion's saturated blue nose flash and waist band.",
            recipe: recipe, baseRole: ColorRole.Hull, SkinRole.Clean,
            maxAccentCoverage: 0.18f, layers: layers);
    }

    private static SchemeDefinition Legion212()
    {
        // Identical to Legion501's recipe except for the Accent hue, which is 35.
        var recipe = new PaletteRecipe(
            baseHueDegrees: 0f, hueJitterDegrees: 4f, harmony: Harmony.Monochrome,
            chroma: 0.10f, key: 0.80f, contrast: 0.50f, warningHueDegrees: Common.NavRedHueDegrees,
            overrides: new[]
            {
                Common.NavGreenOverride(),
                new RoleOverride(ColorRole.Hull, hueDegrees: 0f, 0.02f, 0.90f),
                new RoleOverride(ColorRole.Accent, hueDegrees: 35f, 0.85f, 0.78f),
            });
        var layers = BuildLayers(ColorRole.Accent);
        return new SchemeDefinition(
            collection: Collection, style: Style, variant: "Legion212",
            description: "Bright white clone-trooper hull with the 212th Attack Battalion's orange-gold nose flash and waist band.",
            recipe: recipe, baseRole: ColorRole.Hull, SkinRole.Clean,
            maxAccentCoverage: 0.18f, layers: layers);
    }

    private static SchemeDefinition Legion41()
    {
        // Accent at (130, 0.60, 0.50) is darker and less saturated than the 0.85 and 0.78 used by
        // the other legions.
        var recipe = new PaletteRecipe(
            baseHueDegrees: 0f, hueJitterDegrees: 4f, harmony: Harmony.Monochrome,
            chroma: 0.10f, key: 0.80f, contrast: 0.50f, warningHueDegrees: Common.NavRedHueDegrees,
            overrides: new[]
            {
                Common.NavGreenOverride(),
                new RoleOverride(ColorRole.Hull, hueDegrees: 0f, 0.02f, 0.90f),
                new RoleOverride(ColorRole.Accent, hueDegrees: 130f, 0.60f, 0.50f),
            });
        var layers = BuildLayers(ColorRole.Accent);
        return new SchemeDefinition(
            collection: Collection, style: Style, variant: "Legion41",
            description: "Bright white clone-trooper hull with the 41st Elite Corps' olive-green nose flash and waist band.",
            recipe: recipe, baseRole: ColorRole.Hull, SkinRole.Clean,
            maxAccentCoverage: 0.18f, layers: layers);
    }

    /// <summary>
    /// CoruscantGuard's accent coverage cap is 0.20 against 0.18 for the three legions.
    /// </summary>
    private static SchemeDefinition CoruscantGuard()
    {
        // Accent hue 350 at lightness 0.55 gives the crimson; everything else matches the three
        // legions.
        var recipe = new PaletteRecipe(
            baseHueDegrees: 0f, hueJitterDegrees: 4f, harmony: Harmony.Monochrome,
            chroma: 0.10f, key: 0.80f, contrast: 0.50f, warningHueDegrees: Common.NavRedHueDegrees,
            overrides: new[]
            {
                Common.NavGreenOverride(),
                new RoleOverride(ColorRole.Hull, hueDegrees: 0f, 0.02f, 0.90f),
                new RoleOverride(ColorRole.Accent, hueDegrees: 350f, 0.85f, 0.55f),
            });
        var layers = BuildLayers(ColorRole.Accent);
        return new SchemeDefinition(
            collection: Collection, style: Style, variant: "CoruscantGuard",
            description: "Bright white clone-trooper hull with the Coruscant Guard's crimson nose flash and waist band.",
            recipe: recipe, baseRole: ColorRole.Hull, SkinRole.Clean,
            maxAccentCoverage: 0.20f, layers: layers);
    }

    /// <summary>
    /// Builds the shared clone layer stack. flashRole is passed straight to
    /// StarWarsCommon.LegionFlash, which returns a legion-nose chevron and a legion-band band in
    /// that role.
    /// </summary>
    private static Layer[] BuildLayers(ColorRole flashRole)
    {
        var list = new List<Layer>
        {
            Common.InteriorDemotion(),
            Common.PanelVariation(0.18f, SkinRole.Clean),
            Common.ShadeBelly(),
            Common.LightDeck(),
            Common.SilhouetteTrim(),
        };
        // The flash layers go after silhouette trim and before thrusters, and AddRange keeps
        // LegionFlash's own order of nose, then band.
        list.AddRange(StarWarsCommon.LegionFlash(flashRole));
        list.Add(Common.Thrusters(SkinRole.Clean));
        list.Add(Common.Weapons());
        list.Add(Common.Windows());
        list.Add(Common.Cockpit(SkinRole.Keep));
        list.Add(Common.Lights(SkinRole.Keep));
        list.Add(Common.NavPortRed());
        list.Add(Common.NavStarboardGreen());
        // ToArray copies the list, so the array returned is separate from list.
        return list.ToArray();
    }
}
