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
        // The hull override at saturation 0.04 makes the 208 base hue nearly grey. That is why the
        // emissive override must set the red explicitly.
        var recipe = new PaletteRecipe(
            208f, 5f, Harmony.Monochrome,
            0.08f, 0.64f, 0.55f, 355f,
            new RoleOverride[]
            {
                Common.NavGreenOverride(),
                // Flat durasteel planes: near-neutral grey-white.
                new RoleOverride(ColorRole.Hull, Hue: 208f, SatWeight: 0.04f, ValWeight: 0.78f),
                // Dark dorsal command spine - flat, not a chrome metal trim.
                new RoleOverride(ColorRole.Trim, Hue: 208f, SatWeight: 0.06f, ValWeight: 0.14f),
                // Red interior glow - near-neutral grey-white has no built-in warm cast.
                new RoleOverride(ColorRole.Emissive, Hue: 355f, SatWeight: 0.85f, ValWeight: 0.85f),
            });

        var layers = new Layer[]
        {
            Common.InteriorDemotion(),
            Common.PanelVariation(variantShare: 0.22f, skin: SkinRole.Armored),
            Common.ShadeBelly(),
            Common.LightDeck(),
            Common.SilhouetteTrim(),
            // One command spine only.
            Common.Band(
                "dorsal-spine", ColorRole.Trim,
                axis: Axis.Up, from: 0.58f, to: 0.72f, minFacing: 1),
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
            "StarDestroyer",
            "Wedge-hulled capital ship in flat durasteel grey-white, a single dark dorsal command spine, no unit markings, interior glow reads Imperial red.",
            recipe, baseRole: ColorRole.Hull, skin: SkinRole.Armored, assemblyCohesion: 0.05f, layers);
    }

    private static SchemeDefinition Interdictor()
    {
        var recipe = new PaletteRecipe(
            208f, 5f, Harmony.Monochrome,
            0.08f, 0.56f, 0.55f, 355f,
            new RoleOverride[]
            {
                Common.NavGreenOverride(),
                new RoleOverride(ColorRole.Hull, Hue: 208f, SatWeight: 0.04f, ValWeight: 0.7f),
                new RoleOverride(ColorRole.Trim, Hue: 208f, SatWeight: 0.06f, ValWeight: 0.12f),
                new RoleOverride(ColorRole.Emissive, Hue: 355f, SatWeight: 0.85f, ValWeight: 0.85f),
            });

        var layers = new Layer[]
        {
            Common.InteriorDemotion(),
            Common.PanelVariation(variantShare: 0.22f, skin: SkinRole.Armored),
            Common.ShadeBelly(),
            Common.LightDeck(),
            Common.SilhouetteTrim(),
            // Bare gravity-well generator ring underslung - the interdictor's one
            // functional marking, not decoration.
            Common.Band(
                "gravity-ring", ColorRole.Metal,
                axis: Axis.Up, from: -0.72f, to: -0.58f, minFacing: 1),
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
            recipe, baseRole: ColorRole.Hull, skin: SkinRole.Armored, assemblyCohesion: 0.05f, layers);
    }

    private static SchemeDefinition Tie()
    {
        // The darkest Imperial recipe: hull value 0.34 and trim value 0.08, for near-black
        // gunmetal.
        var recipe = new PaletteRecipe(
            208f, 4f, Harmony.Monochrome,
            0.06f, 0.28f, 0.4f, 355f,
            new RoleOverride[]
            {
                Common.NavGreenOverride(),
                new RoleOverride(ColorRole.Hull, Hue: 208f, SatWeight: 0.03f, ValWeight: 0.34f),
                new RoleOverride(ColorRole.Trim, Hue: 208f, SatWeight: 0.04f, ValWeight: 0.08f),
                new RoleOverride(ColorRole.Emissive, Hue: 355f, SatWeight: 0.85f, ValWeight: 0.85f),
            });

        // The Tie stack has no band, stripe or LightDeck layer, so the emissive and the nav-light
        // layers are the only colour on the hull.
        var layers = new Layer[]
        {
            Common.InteriorDemotion(),
            Common.PanelVariation(variantShare: 0.30f, skin: SkinRole.Clean),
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
            recipe, baseRole: ColorRole.Hull, skin: SkinRole.Clean, assemblyCohesion: 0.05f, layers);
    }

    private static SchemeDefinition Sienar()
    {
        // The only Imperial recipe with an Accent override. The hazard-stripe layer needs it for
        // its red.
        var recipe = new PaletteRecipe(
            208f, 6f, Harmony.Monochrome,
            0.08f, 0.58f, 0.5f, 355f,
            new RoleOverride[]
            {
                Common.NavGreenOverride(),
                new RoleOverride(ColorRole.Hull, Hue: 208f, SatWeight: 0.04f, ValWeight: 0.72f),
                new RoleOverride(ColorRole.Trim, Hue: 208f, SatWeight: 0.06f, ValWeight: 0.13f),
                new RoleOverride(ColorRole.Accent, Hue: 355f, SatWeight: 0.85f, ValWeight: 0.75f),
                new RoleOverride(ColorRole.Emissive, Hue: 355f, SatWeight: 0.85f, ValWeight: 0.85f),
            });

        var layers = new Layer[]
        {
            Common.InteriorDemotion(),
            Common.PanelVariation(variantShare: 0.22f, skin: SkinRole.Industrial),
            Common.ShadeBelly(),
            Common.LightDeck(),
            Common.SilhouetteTrim(),
            // Restrained red hazard stripe - deliberately understated for a test livery.
            Layers.Of(
                "test-hazard", Masks.And(Masks.Exterior(), Masks.Armor()),
                ColorRole.Accent,
                Fields.Stripe(axis: Axis.Right, scale: 2f, width: 0.10f),
                density: 0.75f, skin: SkinRole.Keep, granularity: Granularity.Block, minFacing: 1),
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
            recipe, baseRole: ColorRole.Hull, skin: SkinRole.Industrial, assemblyCohesion: 0.06f, layers);
    }
}
