/*
 * Builds the four Empire-style StarWars schemes and appends them through Register in this order:
 * StarDestroyer, Interdictor, Tie, Sienar. Each private factory combines a PaletteRecipe, an
 * ordered Layer array and the Collection and Style constants into a new SchemeDefinition. Nothing
 * is cached, so each call to Register adds four fresh objects. All four recipes use hue 208 with
 * Harmony.Monochrome and place the green nav override first. Every layer stack opens with
 * InteriorDemotion and ends with the port red and starboard green nav layers. The schemes differ
 * in override values, base skin, optional layers and the accent cap.
 */
using System.Collections.Generic;

namespace PaintJob.App.Scheme.Library.StarWars;

internal static class EmpireSchemes
{
    public const string Style = "Empire";
    public const string Collection = "StarWars";

    public static void Register(ICollection<SchemeDefinition> into)
    {
        into.Add(StarDestroyer());
        into.Add(Interdictor());
        into.Add(Tie());
        into.Add(Sienar());
    }

    private static SchemeDefinition StarDestroyer()
    {
        // This has the highest fifth recipe argument of the four Empire recipes: 0.64, against
        // 0.56, 0.28 and 0.58. It also has the brightest Hull override, at value 0.78.
        var recipe = new PaletteRecipe(
            208f, 5f, Harmony.Monochrome,
            0.08f, 0.64f, 0.55f, Common.NavRedHueDegrees,
            new RoleOverride[]
            {
                Common.NavGreenOverride(),
                // Flat durasteel planes: near-neutral grey-white.
                new RoleOverride(ColorRole.Hull, hueDegrees: 208f, saturation: 0.04f, value: 0.78f),
                // Dark dorsal command spine - flat, not a chrome metal trim.
                new RoleOverride(ColorRole.Trim, hueDegrees: 208f, saturation: 0.06f, value: 0.14f),
                // Red interior glow - near-neutral grey-white has no built-in warm cast.
                new RoleOverride(ColorRole.Emissive, hueDegrees: 355f, saturation: 0.85f, value: 0.85f),
            });

        var layers = new Layer[]
        {
            Common.InteriorDemotion(),
            Common.PanelVariation(fraction: 0.22f, skin: SkinRole.Armored),
            Common.ShadeBelly(),
            Common.LightDeck(),
            Common.SilhouetteTrim(),
            // One command spine only.
            Common.Band(
                "dorsal-spine", ColorRole.Trim,
                axis: Axis.Up, lo: 0.58f, hi: 0.72f, expendability: 1),
            Common.Thrusters(SkinRole.Heavy),
            Common.Weapons(),
            Common.Windows(),
            Common.Cockpit(SkinRole.Keep),
            Common.Lights(SkinRole.Keep),
            Common.NavPortRed(),
            Common.NavStarboardGreen(),
        };

        // The 0.05 accent cap matches Interdictor and Tie. Only Sienar, the one Empire scheme with
        // an Accent override, raises it to 0.06.
        return new SchemeDefinition(
            Collection,
            Style,
            "StarDestroyer",
            "Wedge-hulled capital ship in flat durasteel grey-white, a single dark dorsal command spine, no unit markings, interior glow reads Imperial red.",
            recipe, baseRole: ColorRole.Hull, baseSkin: SkinRole.Armored, maxAccentCoverage: 0.05f, layers);
    }

    private static SchemeDefinition Interdictor()
    {
        // The recipe has the same shape as StarDestroyer's. Only the fifth argument drops, from
        // 0.64 to 0.56, and the Hull and Trim values drop to 0.7 and 0.12. The Emissive override
        // is identical.
        var recipe = new PaletteRecipe(
            208f, 5f, Harmony.Monochrome,
            0.08f, 0.56f, 0.55f, Common.NavRedHueDegrees,
            new RoleOverride[]
            {
                Common.NavGreenOverride(),
                new RoleOverride(ColorRole.Hull, hueDegrees: 208f, saturation: 0.04f, value: 0.7f),
                new RoleOverride(ColorRole.Trim, hueDegrees: 208f, saturation: 0.06f, value: 0.12f),
                new RoleOverride(ColorRole.Emissive, hueDegrees: 355f, saturation: 0.85f, value: 0.85f),
            });

        // The ring band spans -0.72 to -0.58 on Axis.Up, which is the exact negation of
        // StarDestroyer's 0.58 to 0.72 spine range. It paints the Metal role rather than Trim, so
        // this stack has no Trim band.
        var layers = new Layer[]
        {
            Common.InteriorDemotion(),
            Common.PanelVariation(fraction: 0.22f, skin: SkinRole.Armored),
            Common.ShadeBelly(),
            Common.LightDeck(),
            Common.SilhouetteTrim(),
            // Bare gravity-well generator ring underslung - the interdictor's one
            // functional marking, not decoration.
            Common.Band(
                "gravity-ring", ColorRole.Metal,
                axis: Axis.Up, lo: -0.72f, hi: -0.58f, expendability: 1),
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
            "Interdictor",
            "Squat gravity-well cruiser in the same durasteel grey, a bare-metal generator ring underslung, otherwise unmarked.",
            recipe, baseRole: ColorRole.Hull, baseSkin: SkinRole.Armored, maxAccentCoverage: 0.05f, layers);
    }

    private static SchemeDefinition Tie()
    {
        // This is the darkest Empire recipe: fifth argument 0.28, Hull value 0.34 and Trim value
        // 0.08. Its second argument is also lowered to 4.
        var recipe = new PaletteRecipe(
            208f, 4f, Harmony.Monochrome,
            0.06f, 0.28f, 0.4f, Common.NavRedHueDegrees,
            new RoleOverride[]
            {
                Common.NavGreenOverride(),
                new RoleOverride(ColorRole.Hull, hueDegrees: 208f, saturation: 0.03f, value: 0.34f),
                new RoleOverride(ColorRole.Trim, hueDegrees: 208f, saturation: 0.04f, value: 0.08f),
                new RoleOverride(ColorRole.Emissive, hueDegrees: 355f, saturation: 0.85f, value: 0.85f),
            });

        // Tie leaves out LightDeck and raises panel variation to 0.30 on the Clean skin. It adds
        // no band or stripe layer of its own.
        var layers = new Layer[]
        {
            Common.InteriorDemotion(),
            Common.PanelVariation(fraction: 0.30f, skin: SkinRole.Clean),
            Common.ShadeBelly(),
            Common.SilhouetteTrim(),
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
            "Tie",
            "Fighter-scale hull in near-black gunmetal, matte panelling, no colour at all beyond the mandatory nav lights.",
            recipe, baseRole: ColorRole.Hull, baseSkin: SkinRole.Clean, maxAccentCoverage: 0.05f, layers);
    }

    private static SchemeDefinition Sienar()
    {
        // Sienar is the only Empire recipe with an Accent override, at hue 355 and value 0.75,
        // which the hazard layer below paints. The Emissive override shares that hue at value
        // 0.85.
        var recipe = new PaletteRecipe(
            208f, 6f, Harmony.Monochrome,
            0.08f, 0.58f, 0.5f, Common.NavRedHueDegrees,
            new RoleOverride[]
            {
                Common.NavGreenOverride(),
                new RoleOverride(ColorRole.Hull, hueDegrees: 208f, saturation: 0.04f, value: 0.72f),
                new RoleOverride(ColorRole.Trim, hueDegrees: 208f, saturation: 0.06f, value: 0.13f),
                new RoleOverride(ColorRole.Accent, hueDegrees: 355f, saturation: 0.85f, value: 0.75f),
                new RoleOverride(ColorRole.Emissive, hueDegrees: 355f, saturation: 0.85f, value: 0.85f),
            });

        // The hazard layer is built with Layers.Of instead of a Common helper, so all of its
        // settings are fixed here: the intersection of the exterior and armor masks, two stripes
        // across Axis.Right at duty 0.10, and a 0.75 threshold. Thrusters take Industrial rather
        // than Heavy.
        var layers = new Layer[]
        {
            Common.InteriorDemotion(),
            Common.PanelVariation(fraction: 0.22f, skin: SkinRole.Industrial),
            Common.ShadeBelly(),
            Common.LightDeck(),
            Common.SilhouetteTrim(),
            // Restrained red hazard stripe - deliberately understated for a test livery.
            Layers.Of(
                "test-hazard", Masks.And(Masks.Exterior(), Masks.Armor()),
                ColorRole.Accent,
                Fields.Stripe(axis: Axis.Right, count: 2f, duty: 0.10f),
                threshold: 0.75f, skin: SkinRole.Keep, granularity: Granularity.Block, expendability: 1),
            Common.Thrusters(SkinRole.Industrial),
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
            "Sienar",
            "Sienar Fleet Systems flight-test livery: standard Imperial grey with thin functional hazard striping, no squadron identity.",
            recipe, baseRole: ColorRole.Hull, baseSkin: SkinRole.Industrial, maxAccentCoverage: 0.06f, layers);
    }
}
