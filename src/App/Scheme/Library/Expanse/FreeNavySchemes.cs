/*
 * Builds the four Free Navy schemes for the Expanse collection and adds them through Register.
 * Every recipe uses Monochrome harmony with a base hue between 358 and 5. Each recipe pins Hull
 * and Accent through overrides, with the accent at hue 350 or 352. Pella and Convert add an inline
 * Layers.Of where a Common helper is not used. Zmeya drops the nav green override and the light
 * and nav layers, and Convert is the only scheme here whose base role is HullAlt.
 */
namespace PaintJob.App.Scheme.Library.Expanse;

using System;
using System.Collections.Generic;

internal static class FreeNavySchemes
{
    /// <summary>
    /// Same source as in BelterSchemes, so both styles report the Expanse collection name.
    /// </summary>
    public const string Collection = ExpanseCollection.Name;
    /// <summary>
    /// Matches the "FreeNavy" entry in ExpanseCollection.Styles only by text.
    /// </summary>
    public const string Style = "FreeNavy";

    /// <summary>
    /// Adds Pella, Raider, Zmeya and Convert in that order, each built new on every call. The
    /// unqualified Convert() binds to this class's method, not System.Convert, because members of
    /// the enclosing class are found before types imported by a using directive.
    /// </summary>
    public static void Register(ICollection<SchemeDefinition> into)
    {
        into.Add(Pella());
        into.Add(Raider());
        into.Add(Zmeya());
        into.Add(Convert());
    }

    // Flagship of the Free Navy: matte black with a wide bow-mounted
    // diagonal slash of blood red.
    private static SchemeDefinition Pella()
    {
        // At 0.65, Pella has the highest contrast of the Free Navy recipes, and its key of 0.10 is
        // second only to Zmeya's 0.06.
        var recipe = new PaletteRecipe(
            baseHueDegrees: 0f, hueJitterDegrees: 4f, harmony: Harmony.Monochrome,
            chroma: 0.12f, key: 0.10f, contrast: 0.65f,
            warningHueDegrees: Common.NavRedHueDegrees,
            overrides:
            [
                Common.NavGreenOverride(),
                new RoleOverride(ColorRole.Hull, 0, 0.06f, 0.08f),
                new RoleOverride(ColorRole.Accent, 350f, 0.85f, 0.50f),  // blood red
            ]);

        // The slash is built inline and adds Masks.Band(Axis.Fore, 0.30, 1) to the exterior-armour
        // mask, which limits the chevron field to that stretch of the Fore axis. It uses count 3,
        // sweep 0.6 and expendability 2; Convert passes the same 3 and 0.6 to Common.Chevron at
        // expendability 1.
        var layers = new[]
        {
            Common.InteriorDemotion(),
            Common.PanelVariation(fraction: 0.20f, skin: SkinRole.Heavy),
            Common.ShadeBelly(),
            Common.SilhouetteTrim(),
            Common.RustPatches(cellFraction: 0.08f, cellScale: 4f),
            Layers.Of(
                name: "blood-slash",
                mask: Masks.And(Masks.Exterior(), Masks.Armor(), Masks.Band(Axis.Fore, 0.30f, 1f)),
                role: ColorRole.Accent,
                field: Fields.Chevron(Axis.Right, count: 3f, sweep: 0.6f),
                threshold: 0.5f,
                skin: SkinRole.Keep,
                granularity: Granularity.Block,
                mirror: true,
                expendability: 2),
            Common.Thrusters(SkinRole.Heavy),
            Common.Weapons(),
            Common.Windows(),
            Common.Cockpit(SkinRole.Keep),
            Common.Lights(SkinRole.Keep),
            Common.NavPortRed(),
            Common.NavStarboardGreen(),
        };

        // The Heavy base skin matches the Heavy skins given to the panel variation and thrusters
        // above.
        return new SchemeDefinition(
            collection: Collection,
            style: Style,
            variant: "Pella",
            description: "Matte black flagship hull with a wide blood-red diagonal slash across the bow; faint rust patches betray its Martian origin.",
            recipe: recipe,
            baseRole: ColorRole.Hull,
            baseSkin: SkinRole.Heavy,
            maxAccentCoverage: 0.16f,
            layers: layers,
            wear: null);
    }

    // Free Navy raider/cutter: black with a raked blood-red hull stripe.
    private static SchemeDefinition Raider()
    {
        // The Hull override repeats the base hue of 358, and the accent sits at 352, six degrees
        // lower.
        var recipe = new PaletteRecipe(
            baseHueDegrees: 358f, hueJitterDegrees: 8f, harmony: Harmony.Monochrome,
            chroma: 0.16f, key: 0.12f, contrast: 0.60f,
            warningHueDegrees: Common.NavRedHueDegrees,
            overrides:
            [
                Common.NavGreenOverride(),
                new RoleOverride(ColorRole.Hull, 358, 0.08f, 0.10f),
                new RoleOverride(ColorRole.Accent, 352f, 0.90f, 0.55f),  // blood red
            ]);

        // Raider is the only Free Navy scheme with no inline layer; its single marking is a
        // Common.Stripe along Fore with count 1, duty 0.2 and skew 0.16. Thrusters take a Rusted
        // skin, while the base skin is Weathered.
        var layers = new[]
        {
            Common.InteriorDemotion(),
            Common.PanelVariation(fraction: 0.25f),
            Common.ShadeBelly(),
            Common.SilhouetteTrim(),
            Common.Stripe("blood-stripe", ColorRole.Accent, Axis.Fore, count: 1f, duty: 0.2f, skew: 0.16f, expendability: 1),
            Common.Thrusters(SkinRole.Rusted),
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
            variant: "Raider",
            description: "Black raider hull with a raked blood-red hull stripe, weathered plating from a fast, hard-flown career.",
            recipe: recipe,
            baseRole: ColorRole.Hull,
            baseSkin: SkinRole.Weathered,
            maxAccentCoverage: 0.16f,
            layers: layers,
            wear: null);
    }

    // Stealth courier: near-invisible matte black.
    // Kept dark, so no nav beacons or running lights.
    private static SchemeDefinition Zmeya()
    {
        // The only recipe in this file without Common.NavGreenOverride; no nav or light layer
        // below refers to it. Its key and chroma of 0.06 are the lowest here.
        var recipe = new PaletteRecipe(
            baseHueDegrees: 0f, hueJitterDegrees: 3f, harmony: Harmony.Monochrome,
            chroma: 0.06f, key: 0.06f, contrast: 0.40f,
            warningHueDegrees: Common.NavRedHueDegrees,
            overrides:
            [
                new RoleOverride(ColorRole.Hull, 0, 0.03f, 0.05f),
                new RoleOverride(ColorRole.Accent, 350f, 0.60f, 0.30f),
            ]);

        // A fraction of 0.10 is the smallest panel variation in this file, and the stack ends at
        // the cockpit.
        var layers = new[]
        {
            Common.InteriorDemotion(),
            Common.PanelVariation(fraction: 0.10f, skin: SkinRole.Heavy),
            Common.ShadeBelly(),
            Common.SilhouetteTrim(),
            Common.Thrusters(SkinRole.Heavy),
            Common.Weapons(),
            Common.Windows(),
            Common.Cockpit(SkinRole.Keep),
        };

        // A maxAccentCoverage of 0.05 is under a third of the 0.16 the other three allow, and no
        // layer listed here is given ColorRole.Accent directly.
        return new SchemeDefinition(
            collection: Collection,
            style: Style,
            variant: "Zmeya",
            description: "Near-invisible stealth-courier hull, almost flat black with only a whisper of blood-red trim; runs dark, so nav beacons and running lights are omitted entirely.",
            recipe: recipe,
            baseRole: ColorRole.Hull,
            baseSkin: SkinRole.Heavy,
            maxAccentCoverage: 0.05f,
            layers: layers,
            wear: null);
    }

    // Converted Martian gunship: the old rust-red plating is the base, a rushed
    // black overcoat covers about 70% of the panels, and a fresh blood-red
    // slash goes over it.
    private static SchemeDefinition Convert()
    {
        var recipe = new PaletteRecipe(
            baseHueDegrees: 5f, hueJitterDegrees: 10f, harmony: Harmony.Monochrome,
            chroma: 0.20f, key: 0.14f, contrast: 0.55f,
            warningHueDegrees: Common.NavRedHueDegrees,
            overrides:
            [
                Common.NavGreenOverride(),
                new RoleOverride(ColorRole.Hull, 5, 0.10f, 0.12f),   // black overcoat
                new RoleOverride(ColorRole.HullAlt, 14, 0.50f, 0.40f),   // Mars plating, fixed rust red
                new RoleOverride(ColorRole.Accent, 352f, 0.85f, 0.50f),  // blood red
            ]);

        // The positional overcoat call passes its nine values in the sequence the named calls
        // elsewhere spell out: name, mask, role, field, threshold, skin, granularity, mirror,
        // expendability.
        var layers = new[]
        {
            Common.InteriorDemotion(),
            // Whole-panel overcoat on 70% of the armour panels; the rest keeps
            // the Mars plating underneath.
            Layers.Of("fresh-overcoat", Masks.And(Masks.Exterior(), Masks.Armor()), ColorRole.Hull, Fields.PanelPick(density: 0.70f, seed: 0), 0.5f, SkinRole.Heavy, Granularity.Panel, true, 0),
            Common.ShadeBelly(),
            Common.SilhouetteTrim(),
            Common.RustPatches(cellFraction: 0.08f, cellScale: 4f),
            Common.Chevron("blood-slash", ColorRole.Accent, Axis.Right, 3f, 0.6f, 1),
            Common.Thrusters(SkinRole.Heavy),
            Common.Weapons(),
            Common.Windows(),
            Common.Cockpit(SkinRole.Keep),
            Common.Lights(SkinRole.Keep),
            Common.NavPortRed(),
            Common.NavStarboardGreen(),
        };

        // The only definition in this file with baseRole HullAlt. The description's 30 percent is
        // 1 minus the overcoat density of 0.70.
        return new SchemeDefinition(
            collection: Collection,
            style: Style,
            variant: "Convert",
            description: "Rushed black overcoat on a converted Martian hull; the old rust-terracotta plating still shows through the unfinished 30 percent, under a fresh blood-red slash.",
            recipe: recipe,
            baseRole: ColorRole.HullAlt,
            baseSkin: SkinRole.Heavy,
            maxAccentCoverage: 0.16f,
            layers: layers,
            wear: null);
    }
}
