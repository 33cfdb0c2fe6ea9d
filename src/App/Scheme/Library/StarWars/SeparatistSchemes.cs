/*
 * Defines the Munificent, DroidControl and Trade Separatist schemes and registers them in that
 * order. All three use an Analogous rust-brown recipe (hues 18 to 22) with the same Accent
 * override (40, 0.55, 0.55). They also share a Rusted default skin, Rusted panel variation,
 * Industrial thrusters and a 0.10 accent cap. Each carries a mirrored Accent hull-chevron on
 * exterior armour. The variants diverge in their extras: DroidControl adds a radial dome patch and
 * Trade adds a HullAlt cargo belt.
 */
using System.Collections.Generic;
using VRageMath;

namespace PaintJob.App.Scheme.Library.StarWars;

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
    /// A low key (0.36) with a Rusted default skin matches the drab frigate look.
    /// </summary>
    private static SchemeDefinition Munificent()
    {
        // The Hull override (20, 0.50, 0.38) sits just above the 0.36 key, and NavGreenOverride is
        // listed first, as in the Rebellion and Republic recipes.
        var recipe = new PaletteRecipe(
            baseHueDegrees: 20f, hueJitterDegrees: 10f, harmony: Harmony.Analogous,
            chroma: 0.32f, key: 0.36f, contrast: 0.45f, warningHueDegrees: Common.NavRedHueDegrees,
            overrides: new[]
            {
                Common.NavGreenOverride(),
                new RoleOverride(ColorRole.Hull, hueDegrees: 20f, 0.50f, 0.38f),
                new RoleOverride(ColorRole.Accent, hueDegrees: 40f, 0.55f, 0.55f),
            });
        // hull-chevron uses count 5 along Axis.Fore, sweep 0.35 and threshold 0.88, and
        // DroidControl repeats exactly these values.
        var layers = new[]
        {
            Common.InteriorDemotion(),
            Common.PanelVariation(0.15f, SkinRole.Rusted),
            Common.ShadeBelly(),
            Common.LightDeck(),
            Common.SilhouetteTrim(),
            Layers.Of("hull-chevron",
                Masks.And(Masks.Exterior(), Masks.Armor()),
                ColorRole.Accent, field: Fields.Chevron(Axis.Fore, count: 5f, sweep: 0.35f),
                threshold: 0.88f, skin: SkinRole.Keep, Granularity.Block, mirror: true, expendability: 1),
            Common.Thrusters(SkinRole.Industrial),
            Common.Weapons(),
            Common.Windows(),
            Common.Cockpit(SkinRole.Keep),
            Common.Lights(SkinRole.Keep),
            Common.NavPortRed(),
            Common.NavStarboardGreen(),
        };
        return new SchemeDefinition(
            collection: Collection, style: Style, variant: "Munificent",
            description: "Elongated rust-brown star frigate, bronze insectile chevrons down the spine, identical to every other hull in the line.",
            recipe: recipe, baseRole: ColorRole.Hull, SkinRole.Rusted,
            maxAccentCoverage: 0.10f, layers: layers);
    }

    private static SchemeDefinition DroidControl()
    {
        // Slightly darker and flatter than Munificent, with key 0.34 and contrast 0.40.
        var recipe = new PaletteRecipe(
            baseHueDegrees: 22f, hueJitterDegrees: 8f, harmony: Harmony.Analogous,
            chroma: 0.30f, key: 0.34f, contrast: 0.40f, warningHueDegrees: Common.NavRedHueDegrees,
            overrides: new[]
            {
                Common.NavGreenOverride(),
                new RoleOverride(ColorRole.Hull, hueDegrees: 22f, 0.48f, 0.36f),
                new RoleOverride(ColorRole.Accent, hueDegrees: 40f, 0.55f, 0.55f),
            });
        // control-dome is centred at Vector3.Zero with radius 0.4 and comes before the chevron in
        // the layer order.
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
                ColorRole.Accent, field: Fields.Chevron(Axis.Fore, count: 5f, sweep: 0.35f),
                threshold: 0.88f, skin: SkinRole.Keep, Granularity.Block, mirror: true, expendability: 1),
            Common.Thrusters(SkinRole.Industrial),
            Common.Weapons(),
            Common.Windows(),
            Common.Cockpit(SkinRole.Keep),
            Common.Lights(SkinRole.Keep),
            Common.NavPortRed(),
            Common.NavStarboardGreen(),
        };
        return new SchemeDefinition(
            collection: Collection, style: Style, variant: "DroidControl",
            description: "Spherical droid control ship, bronze sensor-dome patch amidships, insectile chevrons, no crew markings anywhere else.",
            recipe: recipe, baseRole: ColorRole.Hull, SkinRole.Rusted,
            maxAccentCoverage: 0.10f, layers: layers);
    }

    private static SchemeDefinition Trade()
    {
        // Has the lowest base hue (18) and widest jitter (12) of the three, with the lightest Hull
        // at 0.40.
        var recipe = new PaletteRecipe(
            baseHueDegrees: 18f, hueJitterDegrees: 12f, harmony: Harmony.Analogous,
            chroma: 0.30f, key: 0.38f, contrast: 0.50f, warningHueDegrees: Common.NavRedHueDegrees,
            overrides: new[]
            {
                Common.NavGreenOverride(),
                new RoleOverride(ColorRole.Hull, hueDegrees: 18f, 0.50f, 0.40f),
                new RoleOverride(ColorRole.Accent, hueDegrees: 40f, 0.55f, 0.55f),
            });
        // cargo-belt is a thin band from -0.37 to -0.33 on Axis.Up, 0.04 wide, painted in HullAlt,
        // which this recipe does not override. It sits between ShadeBelly and LightDeck. The
        // chevron here drops to count 4 with threshold 0.9.
        var layers = new[]
        {
            Common.InteriorDemotion(),
            Common.PanelVariation(0.15f, SkinRole.Rusted),
            Common.ShadeBelly(),
            Common.Band("cargo-belt", ColorRole.HullAlt, Axis.Up, -0.37f, -0.33f, expendability: 2),
            Common.LightDeck(),
            Common.SilhouetteTrim(),
            Layers.Of("hull-chevron",
                Masks.And(Masks.Exterior(), Masks.Armor()),
                ColorRole.Accent, field: Fields.Chevron(Axis.Fore, count: 4f, sweep: 0.35f),
                threshold: 0.9f, skin: SkinRole.Keep, Granularity.Block, mirror: true, expendability: 1),
            Common.Thrusters(SkinRole.Industrial),
            Common.Weapons(),
            Common.Windows(),
            Common.Cockpit(SkinRole.Keep),
            Common.Lights(SkinRole.Keep),
            Common.NavPortRed(),
            Common.NavStarboardGreen(),
        };
        return new SchemeDefinition(
            collection: Collection, style: Style, variant: "Trade",
            description: "Bulbous Trade Federation freighter hull, rust-brown with a broad bronze cargo belt, insectile chevrons, no crew identity.",
            recipe: recipe, baseRole: ColorRole.Hull, SkinRole.Rusted,
            maxAccentCoverage: 0.10f, layers: layers);
    }
}
