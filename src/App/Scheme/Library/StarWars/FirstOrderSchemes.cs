/*
 * Builds the three FirstOrder-style StarWars schemes and appends them through Register in this
 * order: Resurgent, Praetorian, Silencer. Each factory wraps a hue-220 Monochrome PaletteRecipe
 * and an ordered Layer array into a new SchemeDefinition. Unlike the Empire recipes, the overrides
 * here set Hull, HullAlt and Accent rather than Trim and Emissive. Every band or stripe layer in
 * this file paints the Accent role. The stacks share their base and tail layers and differ in
 * their accent layers, panel skin and fraction, and whether LightDeck appears.
 */
using System.Collections.Generic;

namespace PaintJob.App.Scheme.Library.StarWars;

internal static class FirstOrderSchemes
{
    public const string Style = "FirstOrder";
    public const string Collection = "StarWars";

    public static void Register(ICollection<SchemeDefinition> into)
    {
        into.Add(Resurgent());
        into.Add(Praetorian());
        into.Add(Silencer());
    }

    private static SchemeDefinition Resurgent()
    {
        // Hull, at value 0.16, is set darker than HullAlt, at 0.32, which matches the
        // description's black over grey panelling.
        var recipe = new PaletteRecipe(
            220f, 4f, Harmony.Monochrome,
            0.1f, 0.2f, 0.6f, Common.NavRedHueDegrees,
            new RoleOverride[]
            {
                Common.NavGreenOverride(),
                new RoleOverride(ColorRole.Hull, hueDegrees: 220f, saturation: 0.06f, value: 0.16f),
                new RoleOverride(ColorRole.HullAlt, hueDegrees: 220f, saturation: 0.04f, value: 0.32f),
                new RoleOverride(ColorRole.Accent, hueDegrees: 355f, saturation: 0.85f, value: 0.55f),
            });

        // The red line is a Band on Axis.Up from 0.55 to 0.60, a width of 0.05. It is wider than
        // either Praetorian band.
        var layers = new Layer[]
        {
            Common.InteriorDemotion(),
            Common.PanelVariation(fraction: 0.2f, skin: SkinRole.Carbon),
            Common.ShadeBelly(),
            Common.LightDeck(),
            Common.SilhouetteTrim(),
            // One crisp red line.
            Common.Band(
                "red-line", ColorRole.Accent,
                axis: Axis.Up, lo: 0.55f, hi: 0.60f, expendability: 1),
            Common.Thrusters(SkinRole.Heavy),
            Common.Weapons(),
            Common.Windows(),
            Common.Cockpit(SkinRole.Keep),
            Common.Lights(SkinRole.Keep),
            Common.NavPortRed(),
            Common.NavStarboardGreen(),
        };

        return new SchemeDefinition(
            Collection,
            Style,
            "Resurgent",
            "Star Destroyer-class capital hull in gloss charcoal-black over grey panelling, one crisp encircling red line, no clutter.",
            recipe, baseRole: ColorRole.Hull, baseSkin: SkinRole.Carbon, maxAccentCoverage: 0.06f, layers);
    }

    private static SchemeDefinition Praetorian()
    {
        // The recipe has the same shape as Resurgent's with small changes: fifth argument 0.18
        // instead of 0.2, sixth 0.62 instead of 0.6, Hull 0.14 and HullAlt 0.30.
        var recipe = new PaletteRecipe(
            220f, 4f, Harmony.Monochrome,
            0.1f, 0.18f, 0.62f, Common.NavRedHueDegrees,
            new RoleOverride[]
            {
                Common.NavGreenOverride(),
                new RoleOverride(ColorRole.Hull, hueDegrees: 220f, saturation: 0.06f, value: 0.14f),
                new RoleOverride(ColorRole.HullAlt, hueDegrees: 220f, saturation: 0.04f, value: 0.30f),
                new RoleOverride(ColorRole.Accent, hueDegrees: 355f, saturation: 0.85f, value: 0.55f),
            });

        // The fore band spans 0.565 to 0.595, a width of 0.03, and the aft band spans 0.408 to
        // 0.433, a width of 0.025, both on Axis.Up. The fore band lies inside the Resurgent line's
        // 0.55 to 0.60 range.
        var layers = new Layer[]
        {
            Common.InteriorDemotion(),
            Common.PanelVariation(fraction: 0.2f, skin: SkinRole.Carbon),
            Common.ShadeBelly(),
            Common.LightDeck(),
            Common.SilhouetteTrim(),
            // Double line instead of the Resurgent hull's single one.
            Common.Band(
                "command-line-fore", ColorRole.Accent,
                axis: Axis.Up, lo: 0.565f, hi: 0.595f, expendability: 1),
            Common.Band(
                "command-line-aft", ColorRole.Accent,
                axis: Axis.Up, lo: 0.408f, hi: 0.433f, expendability: 1),
            Common.Thrusters(SkinRole.Heavy),
            Common.Weapons(),
            Common.Windows(),
            Common.Cockpit(SkinRole.Keep),
            Common.Lights(SkinRole.Keep),
            Common.NavPortRed(),
            Common.NavStarboardGreen(),
        };

        // The 0.14 cap is more than double the 0.06 and 0.05 caps of the other two First Order
        // schemes.
        return new SchemeDefinition(
            Collection,
            Style,
            "Praetorian",
            "Flagship-grade gloss black hull, double red command lines instead of the standard single stripe, immaculate finish.",
            recipe, baseRole: ColorRole.Hull, baseSkin: SkinRole.Carbon, maxAccentCoverage: 0.14f, layers);
    }

    private static SchemeDefinition Silencer()
    {
        // This is the darkest of the three recipes: second argument 3, Hull value 0.10, HullAlt
        // 0.22 and Accent 0.50.
        var recipe = new PaletteRecipe(
            220f, 3f, Harmony.Monochrome,
            0.08f, 0.14f, 0.55f, Common.NavRedHueDegrees,
            new RoleOverride[]
            {
                Common.NavGreenOverride(),
                new RoleOverride(ColorRole.Hull, hueDegrees: 220f, saturation: 0.05f, value: 0.10f),
                new RoleOverride(ColorRole.HullAlt, hueDegrees: 220f, saturation: 0.03f, value: 0.22f),
                new RoleOverride(ColorRole.Accent, hueDegrees: 355f, saturation: 0.85f, value: 0.50f),
            });

        // Silencer drops LightDeck and uses Common.Stripe instead of a Band: one stripe along
        // Axis.Fore with duty 0.06 and zero skew. Its panel variation uses a lower fraction, 0.15,
        // on the Clean skin.
        var layers = new Layer[]
        {
            Common.InteriorDemotion(),
            Common.PanelVariation(fraction: 0.15f, skin: SkinRole.Clean),
            Common.ShadeBelly(),
            Common.SilhouetteTrim(),
            // Hairline ring - the one accent line on the all-but-featureless black hull.
            Common.Stripe(
                "cockpit-ring", ColorRole.Accent,
                axis: Axis.Fore, count: 1f, duty: 0.06f, skew: 0f, expendability: 1),
            Common.Thrusters(SkinRole.Heavy),
            Common.Weapons(),
            Common.Windows(),
            Common.Cockpit(SkinRole.Keep),
            Common.Lights(SkinRole.Keep),
            Common.NavPortRed(),
            Common.NavStarboardGreen(),
        };

        return new SchemeDefinition(
            Collection,
            Style,
            "Silencer",
            "Sleek all-black fighter hull, near-featureless, a single hairline red ring at the cockpit the only accent.",
            recipe, baseRole: ColorRole.Hull, baseSkin: SkinRole.Clean, maxAccentCoverage: 0.05f, layers);
    }
}
