namespace PaintJob.App.Scheme.Library.Expanse;

using System;
using System.Collections.Generic;

/// <summary>
/// Builds the Free Navy schemes. Its Raider is a separate scheme from KlingonSchemes.Raider, kept
/// apart by Collection and Style.
/// </summary>
internal static class FreeNavySchemes
{
    public const string Collection = ExpanseCollection.Name;
    public const string Style = "FreeNavy";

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
        // Hull value 0.08 with saturation 0.06 gives a matte black.
        var palette = new PaletteRecipe(
            base_: 0f, inner: 4f, harmony: Harmony.Monochrome,
            notRandom_: 0.12f, saturation: 0.10f, value: 0.65f,
            metallic: 355f,
            roles:
            [
                Common.NavGreenOverride(),
                new RoleOverride(ColorRole.Hull, 0, 0.06f, 0.08f),
                new RoleOverride(ColorRole.Accent, 350f, 0.85f, 0.50f),  // blood red
            ]);

        var layers = new[]
        {
            Common.InteriorDemotion(),
            Common.PanelVariation(significance: 0.20f, skin: SkinRole.Heavy),
            Common.ShadeBelly(),
            Common.SilhouetteTrim(),
            Common.RustPatches(significance: 0.08f, scale: 4f),
            Layers.Of(
                name: "blood-slash",
                mask: Masks.And(Masks.Exterior(), Masks.Armor(), Masks.Band(Axis.Fore, 0.30f, 1f)),
                role: ColorRole.Accent,
                field: Fields.Chevron(Axis.Right, weight: 3f, band: 0.6f),
                strength: 0.5f,
                skin: SkinRole.Keep,
                gran: Granularity.Block,
                target: true,
                expendability: 2),
            Common.Thrusters(SkinRole.Heavy),
            Common.Weapons(),
            Common.Windows(),
            Common.Cockpit(SkinRole.Keep),
            Common.Lights(SkinRole.Keep),
            Common.NavPortRed(),
            Common.NavStarboardGreen(),
        };

        return new SchemeDefinition(
            Collection: Collection,
            Style: Style,
            Name: "Pella",
            Description: "Matte black flagship hull with a wide blood-red diagonal slash across the bow; faint rust patches betray its Martian origin.",
            Palette: palette,
            BaseRole: ColorRole.Hull,
            Skin: SkinRole.Heavy,
            Weathering: 0.16f,
            Layers: layers,
            Wear: null);
    }

    // Free Navy raider/cutter: black with a raked blood-red hull stripe.
    private static SchemeDefinition Raider()
    {
        // Base hue 358 sits next to 0, so it still reads as a black-red hull.
        var palette = new PaletteRecipe(
            base_: 358f, inner: 8f, harmony: Harmony.Monochrome,
            notRandom_: 0.16f, saturation: 0.12f, value: 0.60f,
            metallic: 355f,
            roles:
            [
                Common.NavGreenOverride(),
                new RoleOverride(ColorRole.Hull, 358, 0.08f, 0.10f),
                new RoleOverride(ColorRole.Accent, 352f, 0.90f, 0.55f),  // blood red
            ]);

        var layers = new[]
        {
            Common.InteriorDemotion(),
            Common.PanelVariation(significance: 0.25f),
            Common.ShadeBelly(),
            Common.SilhouetteTrim(),
            Common.Stripe("blood-stripe", ColorRole.Accent, Axis.Fore, weight: 1f, offset: 0.2f, width: 0.16f, band: 1),
            Common.Thrusters(SkinRole.Rusted),
            Common.Weapons(),
            Common.Windows(),
            Common.Cockpit(SkinRole.Keep),
            Common.Lights(SkinRole.Keep),
            Common.NavPortRed(),
            Common.NavStarboardGreen(),
        };

        return new SchemeDefinition(
            Collection: Collection,
            Style: Style,
            Name: "Raider",
            Description: "Black raider hull with a raked blood-red hull stripe, weathered plating from a fast, hard-flown career.",
            Palette: palette,
            BaseRole: ColorRole.Hull,
            Skin: SkinRole.Weathered,
            Weathering: 0.16f,
            Layers: layers,
            Wear: null);
    }

    // Stealth courier: near-invisible matte black.
    // Kept dark, so no nav beacons or running lights.
    private static SchemeDefinition Zmeya()
    {
        // There is no NavGreen override, because the navigation lights are left out.
        var palette = new PaletteRecipe(
            base_: 0f, inner: 3f, harmony: Harmony.Monochrome,
            notRandom_: 0.06f, saturation: 0.06f, value: 0.40f,
            metallic: 355f,
            roles:
            [
                new RoleOverride(ColorRole.Hull, 0, 0.03f, 0.05f),
                new RoleOverride(ColorRole.Accent, 350f, 0.60f, 0.30f),
            ]);

        // Lights and the nav layers are left out on purpose to keep the ship dark. Adding them
        // back would break the dark look.
        var layers = new[]
        {
            Common.InteriorDemotion(),
            Common.PanelVariation(significance: 0.10f, skin: SkinRole.Heavy),
            Common.ShadeBelly(),
            Common.SilhouetteTrim(),
            Common.Thrusters(SkinRole.Heavy),
            Common.Weapons(),
            Common.Windows(),
            Common.Cockpit(SkinRole.Keep),
        };

        return new SchemeDefinition(
            Collection: Collection,
            Style: Style,
            Name: "Zmeya",
            Description: "Near-invisible stealth-courier hull, almost flat black with only a whisper of blood-red trim; runs dark, so nav beacons and running lights are omitted entirely.",
            Palette: palette,
            BaseRole: ColorRole.Hull,
            Skin: SkinRole.Heavy,
            Weathering: 0.05f,
            Layers: layers,
            Wear: null);
    }

    // Converted Martian gunship: the old rust-red plating is the base, a rushed
    // black overcoat covers about 70% of the panels, and a fresh blood-red
    // slash goes over it.
    private static SchemeDefinition Convert()
    {
        // The Hull role is the black overcoat. HullAlt holds the rust red that shows underneath.
        var palette = new PaletteRecipe(
            base_: 5f, inner: 10f, harmony: Harmony.Monochrome,
            notRandom_: 0.20f, saturation: 0.14f, value: 0.55f,
            metallic: 355f,
            roles:
            [
                Common.NavGreenOverride(),
                new RoleOverride(ColorRole.Hull, 5, 0.10f, 0.12f),   // black overcoat
                new RoleOverride(ColorRole.HullAlt, 14, 0.50f, 0.40f),   // Mars plating, fixed rust red
                new RoleOverride(ColorRole.Accent, 352f, 0.85f, 0.50f),  // blood red
            ]);

        var layers = new[]
        {
            Common.InteriorDemotion(),
            // Whole-panel overcoat on 70% of the armour panels; the rest keeps
            // the Mars plating underneath.
            Layers.Of("fresh-overcoat", Masks.And(Masks.Exterior(), Masks.Armor()), ColorRole.Hull, Fields.PanelPick(density: 0.70f, seed: 0), 0.5f, SkinRole.Heavy, Granularity.Panel, true, 0),
            Common.ShadeBelly(),
            Common.SilhouetteTrim(),
            Common.RustPatches(significance: 0.08f, scale: 4f),
            Common.Chevron("blood-slash", ColorRole.Accent, Axis.Right, 3f, 0.6f, 1),
            Common.Thrusters(SkinRole.Heavy),
            Common.Weapons(),
            Common.Windows(),
            Common.Cockpit(SkinRole.Keep),
            Common.Lights(SkinRole.Keep),
            Common.NavPortRed(),
            Common.NavStarboardGreen(),
        };

        return new SchemeDefinition(
            Collection: Collection,
            Style: Style,
            Name: "Convert",
            Description: "Rushed black overcoat on a converted Martian hull; the old rust-terracotta plating still shows through the unfinished 30 percent, under a fresh blood-red slash.",
            Palette: palette,
            BaseRole: ColorRole.HullAlt,
            Skin: SkinRole.Heavy,
            Weathering: 0.16f,
            Layers: layers,
            Wear: null);
    }
}
