/*
 * Builds the three Borg paint schemes, Cube, Sphere and Probe, and adds them in that order to
 * whatever collection Register is given. Each builder pairs a near-black monochrome PaletteRecipe
 * at hue 100 with a layer array, then wraps both in a SchemeDefinition keyed by the shared
 * Collection and Style constants plus a variant name. All three follow one layer pattern: interior
 * demotion, then plate clusters and a conduit run on exterior armour or edges, then the common
 * thruster, weapon, window and light layers. Nothing is cached, so every call builds fresh
 * definitions.
 */
using System.Collections.Generic;

namespace PaintJob.App.Scheme.Library.StarTrek;

// Collective / drone hulls carry no navigation courtesy lights (NavRed/NavGreen), no SilhouetteTrim, no
// nose codes — the whole hull is treated as one uniform plate surface, broken up only by the field-driven
// plate clusters and exposed conduit run below.
internal static class BorgSchemes
{
    /// <summary>
    /// Every definition below passes Collection and Style through unchanged, so editing either one
    /// renames all three variants at once.
    /// </summary>
    public const string Collection = "StarTrek";
    public const string Style = "Borg";

    /// <summary>
    /// Adds Cube, then Sphere, then Probe. Nothing here checks for entries already present, so
    /// calling it twice adds a second, separately built set.
    /// </summary>
    public static void Register(ICollection<SchemeDefinition> into)
    {
        into.Add(Cube());
        into.Add(Sphere());
        into.Add(Probe());
    }

    private static SchemeDefinition Cube()
    {
        // The 25-degree hue jitter lets generated colours drift around the 100-degree base, but
        // the five overrides pin Hull, HullAlt, Shade, Metal and Emissive to an explicit hue and
        // two further values each. Only Emissive is pushed high (0.85, 0.55), against third values
        // of 0.04 to 0.20 for the other roles. Unlike the Cardassian and Ferengi recipes, no
        // NavGreenOverride is appended, matching the absence of nav-light layers.
        var recipe = new PaletteRecipe(
            baseHueDegrees: 100f, hueJitterDegrees: 25f, harmony: Harmony.Monochrome,
            chroma: 0.10f, key: 0.10f, contrast: 0.60f, warningHueDegrees: Common.NavRedHueDegrees,
            overrides: new[]
            {
                new RoleOverride(ColorRole.Hull, hueDegrees: 100f, 0.05f, 0.08f),
                new RoleOverride(ColorRole.HullAlt, hueDegrees: 95f, 0.10f, 0.14f),
                new RoleOverride(ColorRole.Shade, hueDegrees: 100f, 0.05f, 0.04f),
                new RoleOverride(ColorRole.Metal, hueDegrees: 100f, 0.08f, 0.20f),
                new RoleOverride(ColorRole.Emissive, hueDegrees: 100f, 0.85f, 0.55f),
            });
        // The plate and conduit layers use expendability 0 and mirror false, unlike the
        // marking layers of other factions.
        var layers = new[]
        {
            Common.InteriorDemotion(),
            Layers.Of("assimilated-plate-a", Masks.And(Masks.Exterior(), Masks.Armor()),
                ColorRole.HullAlt, field: Fields.CellPick(scale: 0.9f, fraction: 0.45f),
                threshold: 0.5f, skin: SkinRole.Keep, Granularity.Panel, mirror: false, expendability: 0),
            Layers.Of("assimilated-plate-b", Masks.And(Masks.Exterior(), Masks.Armor()),
                ColorRole.Shade, field: Fields.CellPick(scale: 0.5f, fraction: 0.30f),
                threshold: 0.5f, skin: SkinRole.Keep, Granularity.Panel, mirror: false, expendability: 0),
            Layers.Of("exposed-conduit", Masks.And(Masks.Exterior(), Masks.Edges(3)),
                ColorRole.Metal, field: Fields.CellPick(scale: 1.4f, fraction: 0.25f),
                threshold: 0.5f, skin: SkinRole.Keep, Granularity.Block, mirror: false, expendability: 0),
            Common.Thrusters(SkinRole.None),
            Common.Weapons(),
            Common.Windows(),
            Common.Lights(SkinRole.None),
        };
        // Base role Hull, SkinRole.Keep and a 0.05 accent cap are shared with Sphere and Probe.
        return new SchemeDefinition(
            collection: Collection, style: Style, variant: "Cube",
            description: "Massive unpainted machinery block: near-black hull broken into irregular asymmetric plate clusters, exposed dull-metal conduits, and sickly green node glow. Carries no navigation courtesy lights.",
            recipe: recipe, baseRole: ColorRole.Hull, SkinRole.Keep,
            maxAccentCoverage: 0.05f, layers: layers);
    }

    private static SchemeDefinition Sphere()
    {
        // Keeps the same structure as Cube's recipe but is slightly brighter and more chromatic
        // (chroma 0.12, key 0.11). Jitter narrows to 22 degrees and Emissive moves to hue 105.
        var recipe = new PaletteRecipe(
            baseHueDegrees: 100f, hueJitterDegrees: 22f, harmony: Harmony.Monochrome,
            chroma: 0.12f, key: 0.11f, contrast: 0.58f, warningHueDegrees: Common.NavRedHueDegrees,
            overrides: new[]
            {
                new RoleOverride(ColorRole.Hull, hueDegrees: 100f, 0.06f, 0.09f),
                new RoleOverride(ColorRole.HullAlt, hueDegrees: 95f, 0.11f, 0.15f),
                new RoleOverride(ColorRole.Shade, hueDegrees: 100f, 0.05f, 0.05f),
                new RoleOverride(ColorRole.Metal, hueDegrees: 100f, 0.09f, 0.22f),
                new RoleOverride(ColorRole.Emissive, hueDegrees: 105f, 0.85f, 0.58f),
            });
        // Compared with Cube, plate-a's field scale rises from 0.9 to 1.4, plate-b's from 0.5 to
        // 0.8, and the conduit's from 1.4 to 2.0. The fractions stay close to Cube's, at 0.50,
        // 0.28 and 0.30.
        var layers = new[]
        {
            Common.InteriorDemotion(),
            Layers.Of("assimilated-plate-a", Masks.And(Masks.Exterior(), Masks.Armor()),
                ColorRole.HullAlt, field: Fields.CellPick(scale: 1.4f, fraction: 0.50f),
                threshold: 0.5f, skin: SkinRole.Keep, Granularity.Panel, mirror: false, expendability: 0),
            Layers.Of("assimilated-plate-b", Masks.And(Masks.Exterior(), Masks.Armor()),
                ColorRole.Shade, field: Fields.CellPick(scale: 0.8f, fraction: 0.28f),
                threshold: 0.5f, skin: SkinRole.Keep, Granularity.Panel, mirror: false, expendability: 0),
            Layers.Of("exposed-conduit", Masks.And(Masks.Exterior(), Masks.Edges(3)),
                ColorRole.Metal, field: Fields.CellPick(scale: 2.0f, fraction: 0.30f),
                threshold: 0.5f, skin: SkinRole.Keep, Granularity.Block, mirror: false, expendability: 0),
            Common.Thrusters(SkinRole.None),
            Common.Weapons(),
            Common.Windows(),
            Common.Lights(SkinRole.None),
        };
        return new SchemeDefinition(
            collection: Collection, style: Style, variant: "Sphere",
            description: "Tightly packed unpainted plate lattice: near-black shell in small irregular clusters, dull exposed metal seams, sickly green glow. Carries no navigation courtesy lights.",
            recipe: recipe, baseRole: ColorRole.Hull, SkinRole.Keep,
            maxAccentCoverage: 0.05f, layers: layers);
    }

    private static SchemeDefinition Probe()
    {
        // This is the darkest and highest-contrast Borg recipe (key 0.09, contrast 0.62) and has
        // the widest jitter, at 28 degrees. Metal, at 0.24, is the brightest of its non-emissive
        // third values.
        var recipe = new PaletteRecipe(
            baseHueDegrees: 100f, hueJitterDegrees: 28f, harmony: Harmony.Monochrome,
            chroma: 0.09f, key: 0.09f, contrast: 0.62f, warningHueDegrees: Common.NavRedHueDegrees,
            overrides: new[]
            {
                new RoleOverride(ColorRole.Hull, hueDegrees: 100f, 0.04f, 0.07f),
                new RoleOverride(ColorRole.HullAlt, hueDegrees: 95f, 0.09f, 0.13f),
                new RoleOverride(ColorRole.Shade, hueDegrees: 100f, 0.04f, 0.03f),
                new RoleOverride(ColorRole.Metal, hueDegrees: 100f, 0.07f, 0.24f),
                new RoleOverride(ColorRole.Emissive, hueDegrees: 98f, 0.85f, 0.55f),
            });
        // Probe drops assimilated-plate-b, leaving seven layers against Cube's and Sphere's eight.
        // Its conduit uses Masks.Edges(2) with fraction 0.09, where the other two use Edges(3)
        // with 0.25 or 0.30.
        var layers = new[]
        {
            Common.InteriorDemotion(),
            Layers.Of("assimilated-plate-a", Masks.And(Masks.Exterior(), Masks.Armor()),
                ColorRole.HullAlt, field: Fields.CellPick(scale: 0.6f, fraction: 0.35f),
                threshold: 0.5f, skin: SkinRole.Keep, Granularity.Panel, mirror: false, expendability: 0),
            Layers.Of("exposed-conduit", Masks.And(Masks.Exterior(), Masks.Edges(2)),
                ColorRole.Metal, field: Fields.CellPick(scale: 1.8f, fraction: 0.09f),
                threshold: 0.5f, skin: SkinRole.Keep, Granularity.Block, mirror: false, expendability: 0),
            Common.Thrusters(SkinRole.None),
            Common.Weapons(),
            Common.Windows(),
            Common.Lights(SkinRole.None),
        };
        return new SchemeDefinition(
            collection: Collection, style: Style, variant: "Probe",
            description: "Small scout drone: sparse unpainted hull with fewer, coarser irregular plates and more exposed dull metal, faint sickly green glow. Carries no navigation courtesy lights.",
            recipe: recipe, baseRole: ColorRole.Hull, SkinRole.Keep,
            maxAccentCoverage: 0.05f, layers: layers);
    }
}
