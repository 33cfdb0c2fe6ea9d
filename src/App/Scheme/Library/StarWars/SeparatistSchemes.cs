using System.Collections.Generic;
using VRageMath;

namespace PaintJob.App.Scheme.Library.StarWars;

/// <summary>
/// Separatist schemes share rust-brown analogous palettes with a bronze Accent at hue 40,
/// saturation 0.55 and lightness 0.55.
/// </summary>
internal static class SeparatistSchemes
{
    public const string Style = "Separatist";
    public const string Collection = "StarWars";

    public static void Register(ICollection<SchemeDefinition> into)
    {
        into.Add(Munificent());
        into.Add(DroidControl());
        into.Add(Trade());
    }

    /// <summary>
    /// Low luxury (0.36) with a Rusted default skin matches the drab frigate look.
    /// </summary>
    private static SchemeDefinition Munificent()
    {
        var palette = new PaletteRecipe(
            primaryHue: 20f, secondaryHueOffset: 10f, harmony: Harmony.Analogous,
            tintStrength: 0.32f, luxury: 0.36f, rarity: 0.45f, specularPower: 355f,
            roleOverrides: new[]
            {
                Common.NavGreenOverride(),
                new RoleOverride(ColorRole.Hull, hueDeg: 20f, 0.50f, 0.38f),
                new RoleOverride(ColorRole.Accent, hueDeg: 40f, 0.55f, 0.55f),
            });
        // Panel variation is kept at 0.15 in all three Separatist schemes, lower than the
        // Rebellion schemes.
        var layers = new[]
        {
            Common.InteriorDemotion(),
            Common.PanelVariation(0.15f, SkinRole.Rusted),
            Common.ShadeBelly(),
            Common.LightDeck(),
            Common.SilhouetteTrim(),
            Layers.Of("hull-chevron",
                Masks.And(Masks.Exterior(), Masks.Armor()),
                ColorRole.Accent, field: Fields.Chevron(Axis.Fore, tipAt: 5f, samplePower: 0.35f),
                amount: 0.88f, skin: SkinRole.Keep, Granularity.Block, protectExterior: true, priority: 1),
            Common.Thrusters(SkinRole.Industrial),
            Common.Weapons(),
            Common.Windows(),
            Common.Cockpit(SkinRole.Keep),
            Common.Lights(SkinRole.Keep),
            Common.NavPortRed(),
            Common.NavStarboardGreen(),
        };
        return new SchemeDefinition(
            Collection: Collection, Style: Style, Name: "Munificent",
            Description: "Elongated rust-brown star frigate, bronze insectile chevrons down the spine, identical to every other hull in the line.",
            DefaultPalette: palette, PrimaryRole: ColorRole.Hull, SkinRole.Rusted,
            RarityWeight: 0.10f, Layers: layers);
    }

    /// <summary>
    /// Identical layer stack to Munificent plus the control-dome radial before the chevron.
    /// </summary>
    private static SchemeDefinition DroidControl()
    {
        var palette = new PaletteRecipe(
            primaryHue: 22f, secondaryHueOffset: 8f, harmony: Harmony.Analogous,
            tintStrength: 0.30f, luxury: 0.34f, rarity: 0.40f, specularPower: 355f,
            roleOverrides: new[]
            {
                Common.NavGreenOverride(),
                new RoleOverride(ColorRole.Hull, hueDeg: 22f, 0.48f, 0.36f),
                new RoleOverride(ColorRole.Accent, hueDeg: 40f, 0.55f, 0.55f),
            });
        var layers = new[]
        {
            Common.InteriorDemotion(),
            Common.PanelVariation(0.15f, SkinRole.Rusted),
            Common.ShadeBelly(),
            Common.LightDeck(),
            Common.SilhouetteTrim(),
            Common.Radial("control-dome", ColorRole.Accent, center: Vector3.Zero, radius: 0.4f),
            Layers.Of("hull-chevron",
                Masks.And(Masks.Exterior(), Masks.Armor()),
                ColorRole.Accent, field: Fields.Chevron(Axis.Fore, tipAt: 5f, samplePower: 0.35f),
                amount: 0.88f, skin: SkinRole.Keep, Granularity.Block, protectExterior: true, priority: 1),
            Common.Thrusters(SkinRole.Industrial),
            Common.Weapons(),
            Common.Windows(),
            Common.Cockpit(SkinRole.Keep),
            Common.Lights(SkinRole.Keep),
            Common.NavPortRed(),
            Common.NavStarboardGreen(),
        };
        return new SchemeDefinition(
            Collection: Collection, Style: Style, Name: "DroidControl",
            Description: "Spherical droid control ship, bronze sensor-dome patch amidships, insectile chevrons, no crew markings anywhere else.",
            DefaultPalette: palette, PrimaryRole: ColorRole.Hull, SkinRole.Rusted,
            RarityWeight: 0.10f, Layers: layers);
    }

    /// <summary>
    /// Trade is the only Separatist scheme with a HullAlt band.
    /// </summary>
    private static SchemeDefinition Trade()
    {
        var palette = new PaletteRecipe(
            primaryHue: 18f, secondaryHueOffset: 12f, harmony: Harmony.Analogous,
            tintStrength: 0.30f, luxury: 0.38f, rarity: 0.50f, specularPower: 355f,
            roleOverrides: new[]
            {
                Common.NavGreenOverride(),
                new RoleOverride(ColorRole.Hull, hueDeg: 18f, 0.50f, 0.40f),
                new RoleOverride(ColorRole.Accent, hueDeg: 40f, 0.55f, 0.55f),
            });
        var layers = new[]
        {
            Common.InteriorDemotion(),
            Common.PanelVariation(0.15f, SkinRole.Rusted),
            Common.ShadeBelly(),
            Common.Band("cargo-belt", ColorRole.HullAlt, Axis.Up, -0.37f, -0.33f, priority: 2),
            Common.LightDeck(),
            Common.SilhouetteTrim(),
            Layers.Of("hull-chevron",
                Masks.And(Masks.Exterior(), Masks.Armor()),
                ColorRole.Accent, field: Fields.Chevron(Axis.Fore, tipAt: 4f, samplePower: 0.35f),
                amount: 0.9f, skin: SkinRole.Keep, Granularity.Block, protectExterior: true, priority: 1),
            Common.Thrusters(SkinRole.Industrial),
            Common.Weapons(),
            Common.Windows(),
            Common.Cockpit(SkinRole.Keep),
            Common.Lights(SkinRole.Keep),
            Common.NavPortRed(),
            Common.NavStarboardGreen(),
        };
        return new SchemeDefinition(
            Collection: Collection, Style: Style, Name: "Trade",
            Description: "Bulbous Trade Federation freighter hull, rust-brown with a broad bronze cargo belt, insectile chevrons, no crew identity.",
            DefaultPalette: palette, PrimaryRole: ColorRole.Hull, SkinRole.Rusted,
            RarityWeight: 0.10f, Layers: layers);
    }
}
