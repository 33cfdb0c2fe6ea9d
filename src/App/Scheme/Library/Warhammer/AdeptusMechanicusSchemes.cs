/*
 * Defines the three Adeptus Mechanicus presets of the Warhammer collection, which Register appends
 * in the order Explorator, Forge, Skitarii. All three recipes share the leading 8f and Analogous
 * harmony. Each includes WarhammerCommon.MechanicusMarsRed and Brass after the nav-green override.
 * They differ in the remaining recipe numbers, in which layers they use and in skins. Every layer
 * list includes WarhammerCommon.ExposedMachinery, and VRageMath supplies the Vector3 used by
 * Forge's radial field.
 */
using VRageMath;

namespace PaintJob.App.Scheme.Library.Warhammer;

internal static class AdeptusMechanicusSchemes
{
    /// <summary>
    /// Must match, ignoring case, the collection name SchemeLibrary registers these styles under,
    /// or the library constructor throws.
    /// </summary>
    public const string Collection = "Warhammer";
    public const string Style = "AdeptusMechanicus";

    /// <summary>
    /// Each call builds new SchemeDefinitions and appends them, so calling Register twice on one
    /// collection adds every variant twice.
    /// </summary>
    public static void Register(System.Collections.Generic.ICollection<SchemeDefinition> into)
    {
        into.Add(Explorator());
        into.Add(Forge());
        into.Add(Skitarii());
    }

    // ------------------------------------------------------------------
    // Explorator: mars-red machinery with brass edging and deliberately
    // exposed conduit/gimbal work - sacred labour on display, not hidden
    // behind livery.
    // ------------------------------------------------------------------
    private static SchemeDefinition Explorator()
    {
        var recipe = new PaletteRecipe(
            8f, 6f, Harmony.Analogous,
            0.40f, 0.30f, 0.50f, Common.NavRedHueDegrees,
            new[]
            {
                Common.NavGreenOverride(),
                WarhammerCommon.MechanicusMarsRed(),
                WarhammerCommon.Brass(),
            });

        // Explorator is the only scheme in this class that combines CamoBlotches, RustPatches and
        // SilhouetteTrim. Its camo uses SkinRole.Rusted on an Industrial base, and RustPatches
        // uses a cell fraction of 0.16 at scale 4.
        var layers = new[]
        {
            Common.InteriorDemotion(),
            Common.PanelVariation(fraction: 0.25f, skin: SkinRole.Industrial),
            Common.CamoBlotches(scale: 2.2f, threshold: 0.60f, skin: SkinRole.Rusted),
            Common.ShadeBelly(),
            Common.LightDeck(),
            Common.SilhouetteTrim(),
            Common.RustPatches(cellFraction: 0.16f, cellScale: 4f),
            WarhammerCommon.ExposedMachinery(SkinRole.Industrial),
            Common.Thrusters(skin: SkinRole.Heavy),
            Common.Weapons(),
            Common.Windows(),
            Common.Cockpit(skin: SkinRole.Industrial),
            Common.Lights(skin: SkinRole.Keep),
            Common.NavPortRed(),
            Common.NavStarboardGreen(),
        };

        // Its accent cap of 0.10 sits between Skitarii's 0.08 and Forge's 0.14.
        return new SchemeDefinition(
            Collection, Style, "Explorator",
            "Mars-red hull streaked with rust and grime, brass edge trim, exposed conduit and machinery left bare as sacred workings.",
            recipe, baseRole: ColorRole.HullAlt, baseSkin: SkinRole.Industrial,
            maxAccentCoverage: 0.10f, layers: layers);
    }

    // ------------------------------------------------------------------
    // Forge: the denser employment of gold on a mars-red hull - a large
    // cog rosette plus chevroned sigils, still accompanied by exposed
    // machinery rather than hidden behind it.
    // ------------------------------------------------------------------
    private static SchemeDefinition Forge()
    {
        // The leading numbers and harmony match Explorator's. Only the three values after the
        // harmony change, to 0.42, 0.28 and 0.55 from 0.40, 0.30 and 0.50.
        var recipe = new PaletteRecipe(
            8f, 6f, Harmony.Analogous,
            0.42f, 0.28f, 0.55f, Common.NavRedHueDegrees,
            new[]
            {
                Common.NavGreenOverride(),
                WarhammerCommon.MechanicusMarsRed(),
                WarhammerCommon.Brass()
            });

        // Both Trim layers use the mask built from Exterior and Armor. cog-rosette ramps a radial
        // field between 0.35 and 0.65 at threshold 0.5 with expendability 1. forge-sigil uses
        // Fields.Chevron(Axis.Right, 2, 0.30) at threshold 0.71 with expendability 2.
        var layers = new[]
        {
            Common.InteriorDemotion(),
            Common.PanelVariation(fraction: 0.20f, skin: SkinRole.Industrial),
            Common.ShadeBelly(),
            Common.LightDeck(),
            Common.SilhouetteTrim(),
            Layers.Of("cog-rosette", Masks.And(Masks.Exterior(), Masks.Armor()),
                ColorRole.Trim,
                Fields.Ramp(Fields.Radial(new Vector3(0f, 0.5f, 0.9f), 0.38f), 0.35f, 0.65f),
                0.5f, SkinRole.Keep, expendability: 1),
            Layers.Of("forge-sigil", Masks.And(Masks.Exterior(), Masks.Armor()),
                ColorRole.Trim,
                Fields.Chevron(Axis.Right, 2f, 0.30f),
                0.71f, SkinRole.Keep, expendability: 2),
            WarhammerCommon.ExposedMachinery(SkinRole.Industrial),
            Common.Thrusters(skin: SkinRole.Heavy),
            Common.Weapons(),
            Common.Windows(),
            Common.Cockpit(skin: SkinRole.Industrial),
            Common.Lights(skin: SkinRole.Keep),
            Common.NavPortRed(),
            Common.NavStarboardGreen(),
        };

        // Keeps Industrial as its base skin, like Explorator, and has the highest accent cap of
        // the three.
        return new SchemeDefinition(
            Collection, Style, "Forge",
            "Forge-world pattern livery: a dense brass cog rosette and chevroned sigils over Mars-red plating, machinery deliberately left exposed.",
            recipe, baseRole: ColorRole.HullAlt, baseSkin: SkinRole.Industrial,
            maxAccentCoverage: 0.14f, layers: layers);
    }

    // ------------------------------------------------------------------
    // Skitarii: purely functional transport plating, heavily rusted,
    // stripped back to near-utilitarian with almost no brass ornament.
    // ------------------------------------------------------------------
    private static SchemeDefinition Skitarii()
    {
        // Its second number is 8, where the other two recipes use 6. Its 0.35 and 0.24 are the
        // lowest of the three recipes in those positions.
        var recipe = new PaletteRecipe(
            8f, 8f, Harmony.Analogous,
            0.35f, 0.24f, 0.50f, Common.NavRedHueDegrees,
            new[]
            {
                Common.NavGreenOverride(),
                WarhammerCommon.MechanicusMarsRed(),
                WarhammerCommon.Brass()
            });

        // This is the only layer list in the class without SilhouetteTrim. Rusted is used for
        // panel variation, camo, machinery, thrusters and cockpit, and RustPatches raises
        // Explorator's cell fraction of 0.16 to 0.35 at the same scale.
        var layers = new[]
        {
            Common.InteriorDemotion(),
            Common.PanelVariation(fraction: 0.30f, skin: SkinRole.Rusted),
            Common.CamoBlotches(scale: 2f, threshold: 0.55f, skin: SkinRole.Rusted),
            Common.ShadeBelly(),
            Common.LightDeck(),
            Common.RustPatches(cellFraction: 0.35f, cellScale: 4f),
            WarhammerCommon.ExposedMachinery(SkinRole.Rusted),
            Common.Thrusters(skin: SkinRole.Rusted),
            Common.Weapons(),
            Common.Windows(),
            Common.Cockpit(skin: SkinRole.Rusted),
            Common.Lights(skin: SkinRole.Keep),
            Common.NavPortRed(),
            Common.NavStarboardGreen(),
        };

        // Rusted is also the base skin, so it must pass SkinFidelity.CanBeBaseCoat at
        // registration. The cap of 0.08 is the lowest in this class.
        return new SchemeDefinition(
            Collection, Style, "Skitarii",
            "Utilitarian Skitarii transport plating: heavily rusted Mars red with almost no brass ornament, machinery caked in grime.",
            recipe, baseRole: ColorRole.HullAlt, baseSkin: SkinRole.Rusted,
            maxAccentCoverage: 0.08f, layers: layers);
    }
}
