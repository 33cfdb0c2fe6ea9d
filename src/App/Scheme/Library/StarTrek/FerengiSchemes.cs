/*
 * Defines the Ferengi Marauder, Trader and Salvage schemes and registers them in that order. All
 * three pair an orange-brown Hull override (hues 22 to 28) with gold-leaning Trim, Accent and
 * Emissive overrides (hues 40 to 46) and append Common.NavGreenOverride. The variants differ
 * mainly in their marking layers: a chevron sweep, two cargo stripes, or camo, rust and a patch
 * stripe. They also differ in the skin carried through thrusters, cockpit and lights, which is
 * Luxury for the first two and Weathered for Salvage.
 */
using System.Collections.Generic;

namespace PaintJob.App.Scheme.Library.StarTrek;

internal static class FerengiSchemes
{
    public const string Collection = "StarTrek";
    public const string Style = "Ferengi";

    public static void Register(ICollection<SchemeDefinition> into)
    {
        into.Add(Marauder());
        into.Add(Trader());
        into.Add(Salvage());
    }

    private static SchemeDefinition Marauder()
    {
        // This is the only Ferengi recipe with Complementary harmony; the other two use Analogous.
        // Trim at (0.85, 0.78) is the brightest non-emissive override here.
        var recipe = new PaletteRecipe(
            baseHueDegrees: 25f, hueJitterDegrees: 10f, harmony: Harmony.Complementary,
            chroma: 0.45f, key: 0.40f, contrast: 0.55f, warningHueDegrees: Common.NavRedHueDegrees,
            overrides: new[]
            {
                new RoleOverride(ColorRole.Hull, hueDegrees: 25f, 0.45f, 0.42f),
                new RoleOverride(ColorRole.Trim, hueDegrees: 45f, 0.85f, 0.78f),
                new RoleOverride(ColorRole.Accent, hueDegrees: 42f, 0.8f, 0.65f),
                new RoleOverride(ColorRole.Emissive, hueDegrees: 42f, 0.85f, 0.85f),
                Common.NavGreenOverride(),
            });
        // The chevron here passes mirror false, unlike most other chevron layers in the
        // library.
        var layers = new[]
        {
            Common.InteriorDemotion(),
            Common.PanelVariation(0.30f, SkinRole.Luxury),
            Common.ShadeBelly(),
            Common.LightDeck(),
            Common.SilhouetteTrim(),
            Layers.Of("hull-sweep",
                Masks.And(Masks.Exterior(), Masks.Armor()),
                ColorRole.Accent, field: Fields.Chevron(Axis.Right, count: 3f, sweep: 0.6f),
                threshold: 0.5f, skin: SkinRole.Keep, Granularity.Block, mirror: false, expendability: 1),
            Common.Thrusters(SkinRole.Luxury),
            Common.Weapons(),
            Common.Windows(),
            Common.Cockpit(SkinRole.Luxury),
            Common.Lights(SkinRole.Luxury),
            Common.NavPortRed(),
            Common.NavStarboardGreen(),
        };
        // The 0.2 accent cap is shared with Trader and is the highest in this file.
        return new SchemeDefinition(
            collection: Collection, style: Style, variant: "Marauder",
            description: "Asymmetric marauder hull: gaudy orange-brown plating swept by ostentatious gold trim and an off-centre brass chevron, glowing warm gold accents throughout.",
            recipe: recipe, baseRole: ColorRole.Hull, SkinRole.Luxury,
            maxAccentCoverage: 0.2f, layers: layers);
    }

    private static SchemeDefinition Trader()
    {
        // Compared with Marauder, a higher key (0.44) and lower contrast (0.48) go with a lighter
        // Hull at 0.46. Trim and Accent move to hues 46 and 44.
        var recipe = new PaletteRecipe(
            baseHueDegrees: 28f, hueJitterDegrees: 8f, harmony: Harmony.Analogous,
            chroma: 0.40f, key: 0.44f, contrast: 0.48f, warningHueDegrees: Common.NavRedHueDegrees,
            overrides: new[]
            {
                new RoleOverride(ColorRole.Hull, hueDegrees: 28f, 0.42f, 0.46f),
                new RoleOverride(ColorRole.Trim, hueDegrees: 46f, 0.88f, 0.80f),
                new RoleOverride(ColorRole.Accent, hueDegrees: 44f, 0.85f, 0.70f),
                new RoleOverride(ColorRole.Emissive, hueDegrees: 44f, 0.85f, 0.85f),
                Common.NavGreenOverride(),
            });
        // cargo-band-1 and cargo-band-2 share the first numeric argument 2f along Axis.Fore. They
        // differ in the remaining numbers (0.1 against 0.06, 0 against 0.4, 1 against 2) and in
        // role, Accent against Trim.
        var layers = new[]
        {
            Common.InteriorDemotion(),
            Common.PanelVariation(0.28f, SkinRole.Luxury),
            Common.ShadeBelly(),
            Common.SilhouetteTrim(),
            Common.Stripe("cargo-band-1", ColorRole.Accent, Axis.Fore, 2f, 0.1f, 0f, 1),
            Common.Stripe("cargo-band-2", ColorRole.Trim, Axis.Fore, 2f, 0.06f, 0.4f, 2),
            Common.Thrusters(SkinRole.Luxury),
            Common.Weapons(),
            Common.Windows(),
            Common.Cockpit(SkinRole.Luxury),
            Common.Lights(SkinRole.Luxury),
            Common.NavPortRed(),
            Common.NavStarboardGreen(),
        };
        return new SchemeDefinition(
            collection: Collection, style: Style, variant: "Trader",
            description: "Commercial hauler livery: brassy orange-brown hull banded with double gold cargo stripes, more ostentatious trim than a combat hull would ever need.",
            recipe: recipe, baseRole: ColorRole.Hull, SkinRole.Luxury,
            maxAccentCoverage: 0.2f, layers: layers);
    }

    private static SchemeDefinition Salvage()
    {
        // This recipe has the widest jitter in the file (18 degrees), and its Trim and Accent
        // chroma of 0.55 is well below the 0.8 to 0.88 of the other two.
        var recipe = new PaletteRecipe(
            baseHueDegrees: 22f, hueJitterDegrees: 18f, harmony: Harmony.Analogous,
            chroma: 0.30f, key: 0.32f, contrast: 0.55f, warningHueDegrees: Common.NavRedHueDegrees,
            overrides: new[]
            {
                new RoleOverride(ColorRole.Hull, hueDegrees: 22f, 0.32f, 0.34f),
                new RoleOverride(ColorRole.Trim, hueDegrees: 44f, 0.55f, 0.55f),
                new RoleOverride(ColorRole.Accent, hueDegrees: 40f, 0.55f, 0.50f),
                new RoleOverride(ColorRole.Emissive, hueDegrees: 40f, 0.75f, 0.70f),
                Common.NavGreenOverride(),
            });
        // Camo blotches at scale 0.5 use the Weathered skin and come before the belly shade. Rust
        // patches use cell fraction 0.16 at scale 4, and a single patch-band stripe carries
        // Accent. As in Trader, there is no LightDeck layer.
        var layers = new[]
        {
            Common.InteriorDemotion(),
            Common.CamoBlotches(scale: 0.5f, threshold: 0.50f, skin: SkinRole.Weathered),
            Common.ShadeBelly(),
            Common.SilhouetteTrim(),
            Common.RustPatches(cellFraction: 0.16f, cellScale: 4f),
            Common.Stripe("patch-band", ColorRole.Accent, Axis.Fore, 1f, 0.08f, 0.2f, 1),
            Common.Thrusters(SkinRole.Weathered),
            Common.Weapons(),
            Common.Windows(),
            Common.Cockpit(SkinRole.Weathered),
            Common.Lights(SkinRole.Weathered),
            Common.NavPortRed(),
            Common.NavStarboardGreen(),
        };
        // The Weathered default skin matches the Weathered skins given to thrusters, cockpit and
        // lights above.
        return new SchemeDefinition(
            collection: Collection, style: Style, variant: "Salvage",
            description: "Patchwork scrap-trader hull: mismatched rust-brown plating with fading brass trim, still unmistakably gaudy under the weathering.",
            recipe: recipe, baseRole: ColorRole.Hull, SkinRole.Weathered,
            maxAccentCoverage: 0.16f, layers: layers);
    }
}
