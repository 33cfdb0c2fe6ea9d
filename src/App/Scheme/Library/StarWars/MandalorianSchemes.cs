/*
 * Builds the three Mandalorian-style StarWars schemes and appends them through Register in this
 * order: Clan, Bounty, Deathwatch. Each factory supplies only its PaletteRecipe and base skin and
 * takes its layers from BuildLayers. Every factory passes Accent as the primary heraldry role and
 * Trim as the secondary. BuildLayers assembles six fixed base layers, splices in the layers
 * returned by StarWarsCommon.ClanHeraldry, then appends the thruster, weapon, window, cockpit,
 * light and nav layers. All three recipes use Harmony.Monochrome with the green nav override
 * first, and all three schemes share a 0.22 accent cap.
 */
using System.Collections.Generic;

namespace PaintJob.App.Scheme.Library.StarWars;

internal static class MandalorianSchemes
{
    public const string Style = "Mandalorian";
    public const string Collection = "StarWars";

    public static void Register(ICollection<SchemeDefinition> into)
    {
        into.Add(Clan());
        into.Add(Bounty());
        into.Add(Deathwatch());
    }

    private static SchemeDefinition Clan()
    {
        // Hue 30 = burnished steel; accent 355 = crimson shoulder band;
        // trim 45 = gold bisecting stripe.
        var recipe = new PaletteRecipe(
            30f, 8f, Harmony.Monochrome,
            0.10f, 0.50f, 0.50f, Common.NavRedHueDegrees,
            new RoleOverride[]
            {
                Common.NavGreenOverride(),
                // Burnished steel, slightly warmer than a neutral grey hull.
                new RoleOverride(ColorRole.Hull, hueDegrees: 30f, saturation: 0.06f, value: 0.50f),
                new RoleOverride(ColorRole.Accent, hueDegrees: 355f, saturation: 0.8f, value: 0.55f),
                new RoleOverride(ColorRole.Trim, hueDegrees: 45f, saturation: 0.75f, value: 0.65f),
            });

        // Inside BuildLayers, the skin argument reaches both PanelVariation and Thrusters. The
        // camo layer keeps Weathered whatever skin is passed.
        var layers = BuildLayers(
            skin: SkinRole.Armored,
            primary: ColorRole.Accent,
            secondary: ColorRole.Trim);

        // The 0.22 cap is shared by all three clans and is well above the 0.05 to 0.14 caps of the
        // Empire and First Order schemes.
        return new SchemeDefinition(
            Collection,
            Style,
            "Clan",
            "Burnished steel armour plating with a crimson shoulder band and a bisecting gold stripe, dented and battle-scored.",
            recipe, baseRole: ColorRole.Hull, baseSkin: SkinRole.Armored, maxAccentCoverage: 0.22f, layers);
    }

    private static SchemeDefinition Bounty()
    {
        // Hue 28 = gunmetal plating; teal accent 175 on the shoulder band.
        var recipe = new PaletteRecipe(
            28f, 10f, Harmony.Monochrome,
            0.10f, 0.42f, 0.55f, Common.NavRedHueDegrees,
            new RoleOverride[]
            {
                Common.NavGreenOverride(),
                new RoleOverride(ColorRole.Hull, hueDegrees: 28f, saturation: 0.06f, value: 0.42f),
                new RoleOverride(ColorRole.Accent, hueDegrees: 175f, saturation: 0.5f, value: 0.45f),
                new RoleOverride(ColorRole.Trim, hueDegrees: 210f, saturation: 0.05f, value: 0.35f),
            });

        // Bounty is the only clan variant on the Weathered base skin, so its panel variation and
        // thrusters also take Weathered. Its second recipe argument, 10, is the highest of the
        // three.
        var layers = BuildLayers(
            skin: SkinRole.Weathered,
            primary: ColorRole.Accent,
            secondary: ColorRole.Trim);

        return new SchemeDefinition(
            Collection,
            Style,
            "Bounty",
            "Individualized bounty-hunter beskar, muted teal shoulder band over gunmetal, more scarred and worn than any clan uniform.",
            recipe, baseRole: ColorRole.Hull, baseSkin: SkinRole.Weathered, maxAccentCoverage: 0.22f, layers);
    }

    private static SchemeDefinition Deathwatch()
    {
        // Hue 25 = clan steel; blue 215 = the traditionalist blue-and-silver
        // shoulder band; silver trim.
        var recipe = new PaletteRecipe(
            25f, 8f, Harmony.Monochrome,
            0.10f, 0.48f, 0.50f, Common.NavRedHueDegrees,
            new RoleOverride[]
            {
                Common.NavGreenOverride(),
                new RoleOverride(ColorRole.Hull, hueDegrees: 25f, saturation: 0.06f, value: 0.48f),
                new RoleOverride(ColorRole.Accent, hueDegrees: 215f, saturation: 0.7f, value: 0.5f),
                new RoleOverride(ColorRole.Trim, hueDegrees: 210f, saturation: 0.05f, value: 0.60f),
            });

        // Deathwatch uses Clan's Armored skin and therefore an identical layer stack. Only the
        // recipe differs: base hue 25 instead of 30, Accent at hue 215 and a Trim at saturation
        // 0.05.
        var layers = BuildLayers(
            skin: SkinRole.Armored,
            primary: ColorRole.Accent,
            secondary: ColorRole.Trim);

        return new SchemeDefinition(
            Collection,
            Style,
            "Deathwatch",
            "Traditionalist blue-and-silver clan armour, heavier scoring than a peacetime hull, unmistakable at any range.",
            recipe, baseRole: ColorRole.Hull, baseSkin: SkinRole.Armored, maxAccentCoverage: 0.22f, layers);
    }

    // Shared across all three clan variants: only the palette and skin differ
    // per clan, so the layer stack stays one shared builder rather than three copies.
    private static Layer[] BuildLayers(SkinRole skin, ColorRole primary, ColorRole secondary)
    {
        // The camo layer uses scale 3 and threshold 0.62 and is hard-wired to the Weathered skin.
        var layers = new System.Collections.Generic.List<Layer>
        {
            Common.InteriorDemotion(),
            Common.PanelVariation(fraction: 0.2f, skin: skin),
            Common.CamoBlotches(
                scale: 3f, threshold: 0.62f, skin: SkinRole.Weathered),
            Common.ShadeBelly(),
            Common.LightDeck(),
            Common.SilhouetteTrim(),
        };
        // Heraldry goes in after SilhouetteTrim and before Thrusters, the same position where the
        // other StarWars stacks place their Band or Stripe layers. The layers ClanHeraldry returns
        // are added in their returned order.
        layers.AddRange(StarWarsCommon.ClanHeraldry(primary, secondary));
        layers.Add(Common.Thrusters(skin));
        layers.Add(Common.Weapons());
        layers.Add(Common.Windows());
        layers.Add(Common.Cockpit(SkinRole.Keep));
        layers.Add(Common.Lights(SkinRole.Keep));
        layers.Add(Common.NavPortRed());
        layers.Add(Common.NavStarboardGreen());
        // Each call builds a new list, so the three schemes never share a layer array.
        return layers.ToArray();
    }
}
