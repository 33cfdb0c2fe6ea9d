/*
 * Builds the three Wraith-style Stargate schemes and appends them through Register in this order:
 * Hive, Cruiser, Dart. Every recipe uses Harmony.Analogous and shares the two static overrides,
 * VeinGlow for Accent and VeinEmissive for Emissive. None of the recipes includes the green nav
 * override. Each layer stack has the same shape: organic camo blotches, and a CellPick vein layer
 * on the exterior-and-armor mask with mirror set false. These are followed by thruster, weapon,
 * window, cockpit and light layers, all on the Organic skin, with no LightDeck and no nav layers.
 */
using System.Collections.Generic;

namespace PaintJob.App.Scheme.Library.Stargate;

internal static class WraithSchemes
{
    public const string Collection = StargateCollection.Name;
    public const string Style = "Wraith";

    // Biological faction: amber/yellow-green vein glow against the chitin body.
    private static readonly RoleOverride VeinGlow = new(ColorRole.Accent, hueDegrees: 78f, saturation: 0.7f, value: 0.8f);
    /// <summary>
    /// VeinEmissive sits 3 degrees below VeinGlow's 78, with lower saturation at 0.6 and higher
    /// value at 0.85.
    /// </summary>
    private static readonly RoleOverride VeinEmissive = new(ColorRole.Emissive, hueDegrees: 75f, saturation: 0.6f, value: 0.85f);

    public static void Register(ICollection<SchemeDefinition> into)
    {
        into.Add(Hive());
        into.Add(Cruiser());
        into.Add(Dart());
    }

    // Hulls carry no navigation lights by design - omitted deliberately, an exception
    // to the fleet-wide red/green wingtip requirement, not an oversight.

    private static SchemeDefinition Hive()
    {
        // The key of 0.2 and contrast of 0.6 put the chitin body dark, against the bright
        // 0.8 and 0.85 vein overrides.
        var recipe = new PaletteRecipe(
            95f, 18f, Harmony.Analogous,
            0.4f, 0.2f, 0.6f, Common.NavRedHueDegrees,
            new RoleOverride[]
            {
                VeinGlow,
                VeinEmissive,
            });

        // Hive's blotches use the smallest scale of the three hulls, 0.45. Its vein layer uses
        // CellPick scale 3.5 with fraction 0.085. The 0.5 threshold is the same on all three vein
        // layers.
        var layers = new Layer[]
        {
            Common.InteriorDemotion(),
            Common.CamoBlotches(
                scale: 0.45f, threshold: 0.5f, skin: SkinRole.Organic),
            Common.ShadeBelly(),
            Common.SilhouetteTrim(),
            // Bio-veins are deliberately high-contrast - not a generic emissive glow band.
            Layers.Of(
                "bio-veins", Masks.And(Masks.Exterior(), Masks.Armor()),
                ColorRole.Accent,
                Fields.CellPick(scale: 3.5f, fraction: 0.085f),
                threshold: 0.5f, skin: SkinRole.Organic, granularity: Granularity.Block, expendability: 1,
                mirror: false),
            Common.Thrusters(SkinRole.Organic),
            Common.Weapons(),
            Common.Windows(),
            Common.Cockpit(SkinRole.Organic),
            Common.Lights(SkinRole.Organic),
        };

        // The 0.08 cap sits between Cruiser's 0.07 and Dart's 0.10.
        return new SchemeDefinition(
            Collection,
            Style,
            "Hive",
            "Hive mothership: dense dark green-brown chitin mottling with asymmetric bio-luminescent veining. No running lights - Wraith hulls carry none.",
            recipe, baseRole: ColorRole.Hull, baseSkin: SkinRole.Organic, maxAccentCoverage: 0.08f, layers);
    }

    private static SchemeDefinition Cruiser()
    {
        // Cruiser's first two arguments, 92 and 16, step down from Hive's 95 and 18. Its sixth
        // argument, 0.55, is the lowest of the three.
        var recipe = new PaletteRecipe(
            92f, 16f, Harmony.Analogous,
            0.36f, 0.22f, 0.55f, Common.NavRedHueDegrees,
            new RoleOverride[]
            {
                VeinGlow,
                VeinEmissive,
            });

        // Blotch scale rises to 0.55. The vein field uses scale 4 with fraction 0.07, the smallest
        // fraction among the Wraith hulls.
        var layers = new Layer[]
        {
            Common.InteriorDemotion(),
            Common.CamoBlotches(
                scale: 0.55f, threshold: 0.5f, skin: SkinRole.Organic),
            Common.ShadeBelly(),
            Common.SilhouetteTrim(),
            Layers.Of(
                "bio-veins", Masks.And(Masks.Exterior(), Masks.Armor()),
                ColorRole.Accent,
                Fields.CellPick(scale: 4f, fraction: 0.07f),
                threshold: 0.5f, skin: SkinRole.Organic, granularity: Granularity.Block, expendability: 1,
                mirror: false),
            Common.Thrusters(SkinRole.Organic),
            Common.Weapons(),
            Common.Windows(),
            Common.Cockpit(SkinRole.Organic),
            Common.Lights(SkinRole.Organic),
        };

        return new SchemeDefinition(
            Collection,
            Style,
            "Cruiser",
            "Mid-size warship: coarser chitin mottling, thinner vein tracery. No running lights - Wraith hulls carry none.",
            recipe, baseRole: ColorRole.Hull, baseSkin: SkinRole.Organic, maxAccentCoverage: 0.07f, layers);
    }

    private static SchemeDefinition Dart()
    {
        // Dart continues the hue steps 95, 92, 88 with a second argument of 14. It has the highest
        // fourth and fifth arguments of the three, 0.42 and 0.24.
        var recipe = new PaletteRecipe(
            88f, 14f, Harmony.Analogous,
            0.42f, 0.24f, 0.6f, Common.NavRedHueDegrees,
            new RoleOverride[]
            {
                VeinGlow,
                VeinEmissive,
            });

        // The vein layer is named culling-veins rather than bio-veins. Its fraction of 0.11 is the
        // largest and its CellPick scale of 3 the smallest, and the blotch threshold drops to 0.48
        // from 0.5.
        var layers = new Layer[]
        {
            Common.InteriorDemotion(),
            Common.CamoBlotches(
                scale: 0.65f, threshold: 0.48f, skin: SkinRole.Organic),
            Common.ShadeBelly(),
            Common.SilhouetteTrim(),
            Layers.Of(
                "culling-veins", Masks.And(Masks.Exterior(), Masks.Armor()),
                ColorRole.Accent,
                Fields.CellPick(scale: 3f, fraction: 0.11f),
                threshold: 0.5f, skin: SkinRole.Organic, granularity: Granularity.Block, expendability: 1,
                mirror: false),
            Common.Thrusters(SkinRole.Organic),
            Common.Weapons(),
            Common.Windows(),
            Common.Cockpit(SkinRole.Organic),
            Common.Lights(SkinRole.Organic),
        };

        return new SchemeDefinition(
            Collection,
            Style,
            "Dart",
            "Small culling/fighter craft: fine dark mottling, the densest amber-green vein glow of the faction. No running lights - Wraith hulls carry none.",
            recipe, baseRole: ColorRole.Hull, baseSkin: SkinRole.Organic, maxAccentCoverage: 0.10f, layers);
    }
}
