using System.Collections.Generic;

namespace PaintJob.App.Scheme.Library.StarTrek;

/// <summary>
/// Cardassian schemes put the NavGreen override last in the list rather than first.
/// </summary>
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
        // Emissive at saturation 0.9 and lightness 0.75 gives the amber running-light glow.
        var palette = new PaletteRecipe(
            primaryHue: 35f, secondaryHueOffset: 8f, harmony: Harmony.Analogous,
            tintStrength: 0.30f, luxury: 0.36f, rarity: 0.60f, specularPower: 355f,
            roleOverrides: new[]
            {
                new RoleOverride(ColorRole.Hull, hueDeg: 35f, 0.35f, 0.35f),
                new RoleOverride(ColorRole.HullAlt, hueDeg: 45f, 0.22f, 0.55f),
                new RoleOverride(ColorRole.Trim, hueDeg: 30f, 0.40f, 0.25f),
                new RoleOverride(ColorRole.Accent, hueDeg: 30f, 0.6f, 0.30f),
                new RoleOverride(ColorRole.Emissive, hueDeg: 40f, 0.9f, 0.75f),
                Common.NavGreenOverride(),
            });
        // No LightDeck layer is used in any Cardassian scheme.
        var layers = new[]
        {
            Common.InteriorDemotion(),
            Common.PanelVariation(0.38f, SkinRole.Industrial),
            Common.ShadeBelly(),
            Common.SilhouetteTrim(),
            Common.Band("hull-collar", ColorRole.Accent, Axis.Fore, start: -0.55f, end: -0.35f, priority: 1),
            Common.Thrusters(SkinRole.Industrial),
            Common.Weapons(),
            Common.Windows(),
            Common.Cockpit(SkinRole.Industrial),
            Common.Lights(SkinRole.Industrial),
            Common.NavPortRed(),
            Common.NavStarboardGreen(),
        };
        return new SchemeDefinition(
            Collection: Collection, Style: Style, Name: "Galor",
            Description: "Spoon-headed warship silhouette: hard segmented ochre-brown and sand plating, a dark bronze silhouette trim, and amber running-light glow.",
            DefaultPalette: palette, PrimaryRole: ColorRole.Hull, SkinRole.Industrial,
            RarityWeight: 0.14f, Layers: layers);
    }

    private static SchemeDefinition Keldon()
    {
        var palette = new PaletteRecipe(
            primaryHue: 32f, secondaryHueOffset: 6f, harmony: Harmony.Analogous,
            tintStrength: 0.32f, luxury: 0.30f, rarity: 0.65f, specularPower: 355f,
            roleOverrides: new[]
            {
                new RoleOverride(ColorRole.Hull, hueDeg: 32f, 0.38f, 0.30f),
                new RoleOverride(ColorRole.HullAlt, hueDeg: 42f, 0.24f, 0.48f),
                new RoleOverride(ColorRole.Trim, hueDeg: 28f, 0.45f, 0.22f),
                new RoleOverride(ColorRole.Accent, hueDeg: 28f, 0.65f, 0.26f),
                new RoleOverride(ColorRole.Emissive, hueDeg: 38f, 0.9f, 0.72f),
                Common.NavGreenOverride(),
            });
        // Keldon swaps the collar band for a wing chevron and uses Heavy thrusters.
        var layers = new[]
        {
            Common.InteriorDemotion(),
            Common.PanelVariation(0.42f, SkinRole.Industrial),
            Common.ShadeBelly(),
            Common.SilhouetteTrim(),
            Common.Chevron("wing-ridge", ColorRole.Accent, Axis.Right, tipAt: 4f, samplePower: 0.35f, priority: 1),
            Common.Thrusters(SkinRole.Heavy),
            Common.Weapons(),
            Common.Windows(),
            Common.Cockpit(SkinRole.Industrial),
            Common.Lights(SkinRole.Industrial),
            Common.NavPortRed(),
            Common.NavStarboardGreen(),
        };
        return new SchemeDefinition(
            Collection: Collection, Style: Style, Name: "Keldon",
            Description: "Larger frontline cruiser: darker ochre plating, heavier segmented ridges along the wings, and a bolder amber glow than the Galor line.",
            DefaultPalette: palette, PrimaryRole: ColorRole.Hull, SkinRole.Industrial,
            RarityWeight: 0.15f, Layers: layers);
    }

    /// <summary>
    /// Occupation has no Accent override and no marking layer, leaving plain plating.
    /// </summary>
    private static SchemeDefinition Occupation()
    {
        var palette = new PaletteRecipe(
            primaryHue: 38f, secondaryHueOffset: 5f, harmony: Harmony.Monochrome,
            tintStrength: 0.18f, luxury: 0.34f, rarity: 0.45f, specularPower: 355f,
            roleOverrides: new[]
            {
                new RoleOverride(ColorRole.Hull, hueDeg: 38f, 0.22f, 0.34f),
                new RoleOverride(ColorRole.HullAlt, hueDeg: 42f, 0.16f, 0.42f),
                new RoleOverride(ColorRole.Trim, hueDeg: 34f, 0.24f, 0.20f),
                new RoleOverride(ColorRole.Emissive, hueDeg: 40f, 0.85f, 0.68f),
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
        return new SchemeDefinition(
            Collection: Collection, Style: Style, Name: "Occupation",
            Description: "Drab garrison livery: flat sand-ochre plating with no unit markings, oppressive and utilitarian, only a dull amber glow at the running lights.",
            DefaultPalette: palette, PrimaryRole: ColorRole.Hull, SkinRole.Industrial,
            RarityWeight: 0.08f, Layers: layers);
    }
}
