/*
 * Builds the four Belter-style paint schemes and adds them to a collection the caller supplies.
 * Each private factory makes a PaletteRecipe of base hue, jitter, harmony, chroma, key and
 * contrast with per-role overrides. It then builds an ordered array of layers from Common,
 * ExpanseCommon and inline Layers.Of calls, and wraps both in a SchemeDefinition tagged with the
 * Expanse collection and the Belter style. Nothing is cached, so every Register call constructs
 * new definitions. All four share the accent hue of 28 and the two nav layers, and differ in
 * plating layers, markings and base skin.
 */
namespace PaintJob.App.Scheme.Library.Expanse;

using System.Collections.Generic;

internal static class BelterSchemes
{
    /// <summary>
    /// Tied to ExpanseCollection.Name rather than a literal, so renaming the collection carries
    /// through to every scheme built here.
    /// </summary>
    public const string Collection = ExpanseCollection.Name;
    /// <summary>
    /// The same text appears as a separate literal in ExpanseCollection.Styles. Nothing links the
    /// two, so renaming one leaves the other unchanged.
    /// </summary>
    public const string Style = "Belter";

    /// <summary>
    /// Adds Salvage, Prospector, Pirate and Tycho in that order. Nothing checks for existing
    /// entries, so calling it twice on the same collection adds a second set unless the collection
    /// itself rejects them.
    /// </summary>
    public static void Register(ICollection<SchemeDefinition> into)
    {
        into.Add(Salvage());
        into.Add(Prospector());
        into.Add(Pirate());
        into.Add(Tycho());
    }

    // Three-tone scavenged plating with a split-circle orange/steel speckle
    // suggesting a hand-daubed symbol.
    private static SchemeDefinition Salvage()
    {
        // The Hull override repeats the base hue of 32. The accent is pinned at hue 28, the orange
        // shared by all four Belter schemes, so changing that orange means editing each one.
        var recipe = new PaletteRecipe(
            baseHueDegrees: 32f, hueJitterDegrees: 20f, harmony: Harmony.Complementary,
            chroma: 0.22f, key: 0.32f, contrast: 0.50f,
            warningHueDegrees: Common.NavRedHueDegrees,
            overrides:
            [
                Common.NavGreenOverride(),
                new RoleOverride(ColorRole.Hull, 32f, 0.22f, 0.34f),
                new RoleOverride(ColorRole.Accent, 28f, 0.90f, 0.92f),  // orange
            ]);

        // Two PanelPick layers share the exterior-armour mask and panel granularity: density 0.45
        // for weathered HullAlt and 0.2 for rusted Metal, which with the base Hull give the three
        // tones. The two badge layers share the name "hull-badge", centre (0.55, 0, 0.30) and
        // radius 0.30. ExpanseCommon suffixes the names with -upper and -lower and splits their
        // masks at zero on the Up axis, so one disc has Accent above and Metal below.
        var layers = new[]
        {
            Common.InteriorDemotion(),
            Layers.Of(
                name: "mismatched-plates",
                mask: Masks.And(Masks.Exterior(), Masks.Armor()),
                role: ColorRole.HullAlt,
                field: Fields.PanelPick(density: 0.45f, seed: 0),
                threshold: 0.5f,
                skin: SkinRole.Weathered,
                granularity: Granularity.Panel,
                mirror: true,
                expendability: 0),
            Layers.Of(
                name: "scavenged-plates",
                mask: Masks.And(Masks.Exterior(), Masks.Armor()),
                role: ColorRole.Metal,
                field: Fields.PanelPick(density: 0.2f, seed: 0),
                threshold: 0.5f,
                skin: SkinRole.Rusted,
                granularity: Granularity.Panel,
                mirror: true,
                expendability: 0),
            Common.ShadeBelly(),
            Common.SilhouetteTrim(),
            ExpanseCommon.SplitBadgeUpper("hull-badge", ColorRole.Accent, new VRageMath.Vector3(0.55f, 0f, 0.30f), 0.30f, 1),
            ExpanseCommon.SplitBadgeLower("hull-badge", ColorRole.Metal, new VRageMath.Vector3(0.55f, 0f, 0.30f), 0.30f, 1),
            Common.Thrusters(SkinRole.Rusted),
            Common.Weapons(),
            Common.Windows(),
            Common.Cockpit(SkinRole.Keep),
            Common.Lights(SkinRole.Keep),
            Common.NavPortRed(),
            Common.NavStarboardGreen(),
        };

        // The Salvage cap of 0.16 on maxAccentCoverage is the highest in this file, shared with
        // Pirate, and wear is null in every Belter scheme.
        return new SchemeDefinition(
            collection: Collection,
            style: Style,
            variant: "Salvage",
            description: "Mismatched scavenged plating in three tones with a hand-painted orange-and-bare-metal split-circle badge; no two panels alike.",
            recipe: recipe,
            baseRole: ColorRole.Hull,
            baseSkin: SkinRole.Weathered,
            maxAccentCoverage: 0.16f,
            layers: layers,
            wear: null);
    }

    // Orange grime-brown hull with a raked orange hazard stripe at the bow.
    private static SchemeDefinition Prospector()
    {
        // A jitter of 22 is the widest of the four Belter recipes, and the accent stays at hue 28
        // like the others.
        var recipe = new PaletteRecipe(
            baseHueDegrees: 35f, hueJitterDegrees: 22f, harmony: Harmony.Complementary,
            chroma: 0.20f, key: 0.28f, contrast: 0.48f,
            warningHueDegrees: Common.NavRedHueDegrees,
            overrides:
            [
                Common.NavGreenOverride(),
                new RoleOverride(ColorRole.Hull, 35f, 0.20f, 0.30f),
                new RoleOverride(ColorRole.Accent, 28f, 0.88f, 0.90f),  // orange hazard
            ]);

        // Unlike Salvage, plate variation here comes from Common.CamoBlotches at scale 0.5, plus a
        // single PanelPick layer of density 0.18 for rusted Metal plates. The hazard stripe runs
        // along the Right axis with count 5, duty 0.4 and skew 0.3, at expendability 1.
        var layers = new[]
        {
            Common.InteriorDemotion(),
            Common.CamoBlotches(scale: 0.5f, threshold: 0.5f, skin: SkinRole.Weathered),
            Layers.Of(
                name: "patch-plates",
                mask: Masks.And(Masks.Exterior(), Masks.Armor()),
                role: ColorRole.Metal,
                field: Fields.PanelPick(density: 0.18f, seed: 0),
                threshold: 0.5f,
                skin: SkinRole.Rusted,
                granularity: Granularity.Panel,
                mirror: true,
                expendability: 0),
            Common.ShadeBelly(),
            Common.SilhouetteTrim(),
            Common.Stripe("hazard-stripe", ColorRole.Accent, Axis.Right, count: 5f, duty: 0.4f, skew: 0.3f, expendability: 1),
            Common.Thrusters(SkinRole.Weathered),
            Common.Weapons(),
            Common.Windows(),
            Common.Cockpit(SkinRole.Keep),
            Common.Lights(SkinRole.Keep),
            Common.NavPortRed(),
            Common.NavStarboardGreen(),
        };

        // Differs from Salvage's definition only in variant, description and a lower
        // maxAccentCoverage of 0.14; the base role and skin match.
        return new SchemeDefinition(
            collection: Collection,
            style: Style,
            variant: "Prospector",
            description: "Grime-brown mining-ship hull with scavenged patch plates and a raked orange hazard stripe at the bow.",
            recipe: recipe,
            baseRole: ColorRole.Hull,
            baseSkin: SkinRole.Weathered,
            maxAccentCoverage: 0.14f,
            layers: layers,
            wear: null);
    }

    // Dark rust-scarred hull with mismatched plates and a high-vis orange
    // warning chevron.
    private static SchemeDefinition Pirate()
    {
        // Uses SplitComplementary harmony, with the darkest key (0.22), the highest chroma (0.30)
        // and the highest contrast (0.58) of the Belter recipes.
        var recipe = new PaletteRecipe(
            baseHueDegrees: 20f, hueJitterDegrees: 18f, harmony: Harmony.SplitComplementary,
            chroma: 0.30f, key: 0.22f, contrast: 0.58f,
            warningHueDegrees: Common.NavRedHueDegrees,
            overrides:
            [
                Common.NavGreenOverride(),
                new RoleOverride(ColorRole.Hull, 20f, 0.24f, 0.24f),
                new RoleOverride(ColorRole.Accent, 28f, 0.92f, 0.88f),  // orange warning
            ]);

        // Reuses Salvage's "mismatched-plates" name, but at density 0.5 with a Rusted skin and no
        // separate Metal plate layer. Common.RustPatches adds cells at fraction 0.24 and scale 4.
        var layers = new[]
        {
            Common.InteriorDemotion(),
            Layers.Of(
                name: "mismatched-plates",
                mask: Masks.And(Masks.Exterior(), Masks.Armor()),
                role: ColorRole.HullAlt,
                field: Fields.PanelPick(density: 0.5f, seed: 0),
                threshold: 0.5f,
                skin: SkinRole.Rusted,
                granularity: Granularity.Panel,
                mirror: true,
                expendability: 0),
            Common.ShadeBelly(),
            Common.SilhouetteTrim(),
            Common.RustPatches(cellFraction: 0.24f, cellScale: 4f),
            Common.Chevron("warning-chevron", ColorRole.Accent, Axis.Right, 4f, 0.5f, 1),
            Common.Thrusters(SkinRole.Rusted),
            Common.Weapons(),
            Common.Windows(),
            Common.Cockpit(SkinRole.Keep),
            Common.Lights(SkinRole.Keep),
            Common.NavPortRed(),
            Common.NavStarboardGreen(),
        };

        // Pirate is the only Belter scheme whose base skin is Rusted; the others use Weathered.
        return new SchemeDefinition(
            collection: Collection,
            style: Style,
            variant: "Pirate",
            description: "Dark rust-scarred hull with jarringly mismatched plates and a high-visibility orange warning chevron.",
            recipe: recipe,
            baseRole: ColorRole.Hull,
            baseSkin: SkinRole.Rusted,
            maxAccentCoverage: 0.16f,
            layers: layers,
            wear: null);
    }

    // Belt-station livery: consistent weathered brown panelling and an
    // orange-and-steel split-circle station badge.
    private static SchemeDefinition Tycho()
    {
        // Analogous harmony with a narrow hue jitter of 10 keeps the panelling consistent, unlike the
        // scavenged schemes.
        var recipe = new PaletteRecipe(
            baseHueDegrees: 26f, hueJitterDegrees: 10f, harmony: Harmony.Analogous,
            chroma: 0.26f, key: 0.36f, contrast: 0.50f,
            warningHueDegrees: Common.NavRedHueDegrees,
            overrides:
            [
                Common.NavGreenOverride(),
                new RoleOverride(ColorRole.Hull, 26f, 0.24f, 0.38f),
                new RoleOverride(ColorRole.Accent, 28f, 0.85f, 0.90f),  // orange
            ]);

        // Swaps the PanelPick plate layers for Common.PanelVariation at fraction 0.30, and adds
        // Common.LightDeck, which no other Belter scheme uses. The badge uses the same split-disc
        // helpers as Salvage with named arguments, centred at (0.5, 0, 0.25) rather than (0.55, 0,
        // 0.30) with the same radius.
        var layers = new[]
        {
            Common.InteriorDemotion(),
            Common.PanelVariation(fraction: 0.30f),
            Common.ShadeBelly(),
            Common.LightDeck(),
            Common.SilhouetteTrim(),
            ExpanseCommon.SplitBadgeUpper(
                name: "station-badge",
                role: ColorRole.Accent,
                center: new VRageMath.Vector3(0.5f, 0f, 0.25f),
                radius: 0.30f,
                expendability: 1),
            ExpanseCommon.SplitBadgeLower(
                name: "station-badge",
                role: ColorRole.Metal,
                center: new VRageMath.Vector3(0.5f, 0f, 0.25f),
                radius: 0.30f,
                expendability: 1),
            Common.Thrusters(SkinRole.Weathered),
            Common.Weapons(),
            Common.Windows(),
            Common.Cockpit(SkinRole.Keep),
            Common.Lights(SkinRole.Keep),
            Common.NavPortRed(),
            Common.NavStarboardGreen(),
        };

        return new SchemeDefinition(
            collection: Collection,
            style: Style,
            variant: "Tycho",
            description: "Organized Tycho Station livery: consistent weathered brown panelling and a proper orange-and-steel split-circle station badge.",
            recipe: recipe,
            baseRole: ColorRole.Hull,
            baseSkin: SkinRole.Weathered,
            maxAccentCoverage: 0.14f,
            layers: layers,
            wear: null);
    }
}
