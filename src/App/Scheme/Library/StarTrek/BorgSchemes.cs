using System.Collections.Generic;

namespace PaintJob.App.Scheme.Library.StarTrek;

// Collective / drone hulls carry no navigation courtesy lights (NavRed/NavGreen), no SilhouetteTrim, no
// nose codes — the whole hull is treated as one uniform plate surface, broken up only by the field-driven
// plate clusters and exposed conduit run below.
internal static class BorgSchemes
{
    /// <summary>
    /// Layer order is interior demotion, plate fields, conduits, then equipment; cockpit layers are
    /// also absent.
    /// </summary>
    public const string Collection = "StarTrek";
    public const string Style = "Borg";

    public static void Register(ICollection<SchemeDefinition> into)
    {
        into.Add(Cube());
        into.Add(Sphere());
        into.Add(Probe());
    }

    /// <summary>
    /// All roles stay at saturation 0.10 or below except Emissive (0.85), so only the glow carries
    /// colour.
    /// </summary>
    private static SchemeDefinition Cube()
    {
        var palette = new PaletteRecipe(
            primaryHue: 100f, secondaryHueOffset: 25f, harmony: Harmony.Monochrome,
            tintStrength: 0.10f, luxury: 0.10f, rarity: 0.60f, specularPower: 355f,
            roleOverrides: new[]
            {
                new RoleOverride(ColorRole.Hull, hueDeg: 100f, 0.05f, 0.08f),
                new RoleOverride(ColorRole.HullAlt, hueDeg: 95f, 0.10f, 0.14f),
                new RoleOverride(ColorRole.Shade, hueDeg: 100f, 0.05f, 0.04f),
                new RoleOverride(ColorRole.Metal, hueDeg: 100f, 0.08f, 0.20f),
                new RoleOverride(ColorRole.Emissive, hueDeg: 100f, 0.85f, 0.55f),
            });
        // The plate and conduit layers use priority 0 and protectExterior false, unlike the
        // marking layers of other factions.
        var layers = new[]
        {
            Common.InteriorDemotion(),
            Layers.Of("assimilated-plate-a", Masks.And(Masks.Exterior(), Masks.Armor()),
                ColorRole.HullAlt, field: Fields.CellPick(scale: 0.9f, threshold: 0.45f),
                amount: 0.5f, skin: SkinRole.Keep, Granularity.Panel, protectExterior: false, priority: 0),
            Layers.Of("assimilated-plate-b", Masks.And(Masks.Exterior(), Masks.Armor()),
                ColorRole.Shade, field: Fields.CellPick(scale: 0.5f, threshold: 0.30f),
                amount: 0.5f, skin: SkinRole.Keep, Granularity.Panel, protectExterior: false, priority: 0),
            Layers.Of("exposed-conduit", Masks.And(Masks.Exterior(), Masks.Edges(3)),
                ColorRole.Metal, field: Fields.CellPick(scale: 1.4f, threshold: 0.25f),
                amount: 0.5f, skin: SkinRole.Keep, Granularity.Block, protectExterior: false, priority: 0),
            Common.Thrusters(SkinRole.None),
            Common.Weapons(),
            Common.Windows(),
            Common.Lights(SkinRole.None),
        };
        // The default skin is Keep, so blocks keep their existing finish unless a layer changes
        // it.
        return new SchemeDefinition(
            Collection: Collection, Style: Style, Name: "Cube",
            Description: "Massive unpainted machinery block: near-black hull broken into irregular asymmetric plate clusters, exposed dull-metal conduits, and sickly green node glow. Carries no navigation courtesy lights.",
            DefaultPalette: palette, PrimaryRole: ColorRole.Hull, SkinRole.Keep,
            RarityWeight: 0.05f, Layers: layers);
    }

    /// <summary>
    /// Same structure as Cube with slightly different scales and thresholds and a lighter palette.
    /// </summary>
    private static SchemeDefinition Sphere()
    {
        var palette = new PaletteRecipe(
            primaryHue: 100f, secondaryHueOffset: 22f, harmony: Harmony.Monochrome,
            tintStrength: 0.12f, luxury: 0.11f, rarity: 0.58f, specularPower: 355f,
            roleOverrides: new[]
            {
                new RoleOverride(ColorRole.Hull, hueDeg: 100f, 0.06f, 0.09f),
                new RoleOverride(ColorRole.HullAlt, hueDeg: 95f, 0.11f, 0.15f),
                new RoleOverride(ColorRole.Shade, hueDeg: 100f, 0.05f, 0.05f),
                new RoleOverride(ColorRole.Metal, hueDeg: 100f, 0.09f, 0.22f),
                new RoleOverride(ColorRole.Emissive, hueDeg: 105f, 0.85f, 0.58f),
            });
        var layers = new[]
        {
            Common.InteriorDemotion(),
            Layers.Of("assimilated-plate-a", Masks.And(Masks.Exterior(), Masks.Armor()),
                ColorRole.HullAlt, field: Fields.CellPick(scale: 1.4f, threshold: 0.50f),
                amount: 0.5f, skin: SkinRole.Keep, Granularity.Panel, protectExterior: false, priority: 0),
            Layers.Of("assimilated-plate-b", Masks.And(Masks.Exterior(), Masks.Armor()),
                ColorRole.Shade, field: Fields.CellPick(scale: 0.8f, threshold: 0.28f),
                amount: 0.5f, skin: SkinRole.Keep, Granularity.Panel, protectExterior: false, priority: 0),
            Layers.Of("exposed-conduit", Masks.And(Masks.Exterior(), Masks.Edges(3)),
                ColorRole.Metal, field: Fields.CellPick(scale: 2.0f, threshold: 0.30f),
                amount: 0.5f, skin: SkinRole.Keep, Granularity.Block, protectExterior: false, priority: 0),
            Common.Thrusters(SkinRole.None),
            Common.Weapons(),
            Common.Windows(),
            Common.Lights(SkinRole.None),
        };
        return new SchemeDefinition(
            Collection: Collection, Style: Style, Name: "Sphere",
            Description: "Tightly packed unpainted plate lattice: near-black shell in small irregular clusters, dull exposed metal seams, sickly green glow. Carries no navigation courtesy lights.",
            DefaultPalette: palette, PrimaryRole: ColorRole.Hull, SkinRole.Keep,
            RarityWeight: 0.05f, Layers: layers);
    }

    /// <summary>
    /// Probe drops plate B, leaving one plate layer and the conduits.
    /// </summary>
    private static SchemeDefinition Probe()
    {
        var palette = new PaletteRecipe(
            primaryHue: 100f, secondaryHueOffset: 28f, harmony: Harmony.Monochrome,
            tintStrength: 0.09f, luxury: 0.09f, rarity: 0.62f, specularPower: 355f,
            roleOverrides: new[]
            {
                new RoleOverride(ColorRole.Hull, hueDeg: 100f, 0.04f, 0.07f),
                new RoleOverride(ColorRole.HullAlt, hueDeg: 95f, 0.09f, 0.13f),
                new RoleOverride(ColorRole.Shade, hueDeg: 100f, 0.04f, 0.03f),
                new RoleOverride(ColorRole.Metal, hueDeg: 100f, 0.07f, 0.24f),
                new RoleOverride(ColorRole.Emissive, hueDeg: 98f, 0.85f, 0.55f),
            });
        var layers = new[]
        {
            Common.InteriorDemotion(),
            Layers.Of("assimilated-plate-a", Masks.And(Masks.Exterior(), Masks.Armor()),
                ColorRole.HullAlt, field: Fields.CellPick(scale: 0.6f, threshold: 0.35f),
                amount: 0.5f, skin: SkinRole.Keep, Granularity.Panel, protectExterior: false, priority: 0),
            Layers.Of("exposed-conduit", Masks.And(Masks.Exterior(), Masks.Edges(2)),
                ColorRole.Metal, field: Fields.CellPick(scale: 1.8f, threshold: 0.09f),
                amount: 0.5f, skin: SkinRole.Keep, Granularity.Block, protectExterior: false, priority: 0),
            Common.Thrusters(SkinRole.None),
            Common.Weapons(),
            Common.Windows(),
            Common.Lights(SkinRole.None),
        };
        return new SchemeDefinition(
            Collection: Collection, Style: Style, Name: "Probe",
            Description: "Small scout drone: sparse unpainted hull with fewer, coarser irregular plates and more exposed dull metal, faint sickly green glow. Carries no navigation courtesy lights.",
            DefaultPalette: palette, PrimaryRole: ColorRole.Hull, SkinRole.Keep,
            RarityWeight: 0.05f, Layers: layers);
    }
}
