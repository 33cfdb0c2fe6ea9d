/*
 * Defines the four Imperial Navy presets of the Warhammer collection, appended as Retribution,
 * Gothic, Cobra, Crusade. Every recipe starts with 152f and Analogous harmony and carries only
 * NavGreenOverride and WarhammerCommon.Brass as overrides, so the schemes differ mostly in their
 * ornament layers. Retribution adds a band, Gothic a chevron plus a ramped radial rosette, Crusade
 * a stripe plus a ramped radial icon, and Cobra nothing beyond the shared layers. VRageMath
 * supplies the Vector3 arguments of the radial fields.
 */
using VRageMath;

namespace PaintJob.App.Scheme.Library.Warhammer;

internal static class ImperialNavySchemes
{
    public const string Collection = "Warhammer";
    /// <summary>
    /// Checked against the registration label, ignoring case, like every Style constant in this
    /// library.
    /// </summary>
    public const string Style = "ImperialNavy";

    /// <summary>
    /// Appends four fresh definitions on each call; this order is the order in which Variants lists
    /// them for this style.
    /// </summary>
    public static void Register(System.Collections.Generic.ICollection<SchemeDefinition> into)
    {
        into.Add(Retribution());
        into.Add(Gothic());
        into.Add(Cobra());
        into.Add(Crusade());
    }

    // ------------------------------------------------------------------
    // Retribution: the bare-bones battleship default - grim slate
    // grey-green, a little rust, a single brass trim line.
    // ------------------------------------------------------------------
    private static SchemeDefinition Retribution()
    {
        var recipe = new PaletteRecipe(
            152f, 10f, Harmony.Analogous,
            0.18f, 0.28f, 0.50f, Common.NavRedHueDegrees,
            new[]
            {
                Common.NavGreenOverride(),
                WarhammerCommon.Brass()
            });

        // This is the only Imperial Navy scheme with CamoBlotches and RustPatches. The hull band's
        // -0.1 and 0.05 sit in the lo and hi positions named in RetroSchemes' whitewall band,
        // giving a range 0.15 wide on the fore axis that straddles zero.
        var layers = new[]
        {
            Common.InteriorDemotion(),
            Common.PanelVariation(fraction: 0.35f, skin: SkinRole.Weathered),
            Common.CamoBlotches(scale: 2.5f, threshold: 0.62f, skin: SkinRole.Rusted),
            Common.ShadeBelly(),
            Common.LightDeck(),
            Common.SilhouetteTrim(),
            Common.RustPatches(cellFraction: 0.24f, cellScale: 4f),
            Common.Band("hull-band", ColorRole.Trim, Axis.Fore, -0.1f, 0.05f, expendability: 1),
            Common.Thrusters(skin: SkinRole.Heavy),
            Common.Weapons(),
            Common.Windows(),
            Common.Cockpit(skin: SkinRole.Weathered),
            Common.Lights(skin: SkinRole.Keep),
            Common.NavPortRed(),
            Common.NavStarboardGreen(),
        };

        // Shares the Weathered base skin with Gothic and Crusade.
        return new SchemeDefinition(
            Collection, Style, "Retribution",
            "Grim slate grey-green battleship plating scarred with rust blotches; a single weathered brass hull band is the only ornament left.",
            recipe, baseRole: ColorRole.HullAlt, baseSkin: SkinRole.Weathered,
            maxAccentCoverage: 0.10f, layers: layers);
    }

    // ------------------------------------------------------------------
    // Gothic: cathedral-scale gothic tracery - dense chevron ornament
    // bands and a bow rosette, all gold trim, over weathered plate.
    // ------------------------------------------------------------------
    private static SchemeDefinition Gothic()
    {
        // Every argument matches Crusade's recipe, so those two variants differ only in their
        // layers and accent cap.
        var recipe = new PaletteRecipe(
            152f, 10f, Harmony.Analogous,
            0.20f, 0.30f, 0.50f, Common.NavRedHueDegrees,
            new[]
            {
                Common.NavGreenOverride(),
                WarhammerCommon.Brass()
            });

        // gothic-ornament's threshold of 0.90 is the highest set anywhere in this document. The
        // rosette also paints Trim and is ramped between 0.35 and 0.65, like Forge's cog-rosette.
        var layers = new[]
        {
            Common.InteriorDemotion(),
            Common.PanelVariation(fraction: 0.25f, skin: SkinRole.Weathered),
            Common.ShadeBelly(),
            Common.LightDeck(),
            Common.SilhouetteTrim(),
            Layers.Of("gothic-ornament", Masks.And(Masks.Exterior(), Masks.Armor()),
                ColorRole.Trim,
                Fields.Chevron(Axis.Fore, 3f, 0.3f),
                threshold: 0.90f, skin: SkinRole.Keep, expendability: 2),
            Layers.Of("rosette", Masks.And(Masks.Exterior(), Masks.Armor()),
                ColorRole.Trim,
                Fields.Ramp(Fields.Radial(new Vector3(0f, 0.3f, 0.95f), 0.40f), 0.35f, 0.65f),
                0.5f, SkinRole.Keep, expendability: 1),
            Common.Thrusters(skin: SkinRole.Weathered),
            Common.Weapons(),
            Common.Windows(),
            Common.Cockpit(skin: SkinRole.Weathered),
            Common.Lights(skin: SkinRole.Keep),
            Common.NavPortRed(),
            Common.NavStarboardGreen(),
        };

        // Its 0.12 cap sits between Retribution's 0.10 and Crusade's 0.14.
        return new SchemeDefinition(
            Collection, Style, "Gothic",
            "Cathedral-scale gothic hull tracery in brass: chevroned ornament bands and a bow rosette against dark slate grey-green plating.",
            recipe, baseRole: ColorRole.HullAlt, baseSkin: SkinRole.Weathered,
            maxAccentCoverage: 0.12f, layers: layers);
    }

    // ------------------------------------------------------------------
    // Cobra: a lean escort-destroyer variant - slimmer, rust-light plating
    // with thin edge trim only.
    // ------------------------------------------------------------------
    private static SchemeDefinition Cobra()
    {
        // Cobra alone lowers the second number to 8 and uses 0.16, 0.30 and 0.45 after the
        // harmony.
        var recipe = new PaletteRecipe(
            152f, 8f, Harmony.Analogous,
            0.16f, 0.30f, 0.45f, Common.NavRedHueDegrees,
            new[]
            {
                Common.NavGreenOverride(),
                WarhammerCommon.Brass()
            });

        // This is the only Imperial Navy layer list with no Layers.Of, Band or Stripe entry, and
        // the only one using Clean for panels, thrusters and cockpit.
        var layers = new[]
        {
            Common.InteriorDemotion(),
            Common.PanelVariation(fraction: 0.20f, skin: SkinRole.Clean),
            Common.ShadeBelly(),
            Common.LightDeck(),
            Common.SilhouetteTrim(),
            Common.Thrusters(skin: SkinRole.Clean),
            Common.Weapons(),
            Common.Windows(),
            Common.Cockpit(skin: SkinRole.Clean),
            Common.Lights(skin: SkinRole.Keep),
            Common.NavPortRed(),
            Common.NavStarboardGreen(),
        };

        // The 0.08 cap is the lowest of the four schemes, paired with a Clean base like
        // Battleline.
        return new SchemeDefinition(
            Collection, Style, "Cobra",
            "Lean escort-destroyer plating: plain slate grey-green with only thin brass edge trim, built for speed over ornament.",
            recipe, baseRole: ColorRole.HullAlt, baseSkin: SkinRole.Clean,
            maxAccentCoverage: 0.08f, layers: layers);
    }

    // ------------------------------------------------------------------
    // Crusade: the flagship/battle-fleet variant - a wider campaign band
    // of brass across the hull amidships, heavier ornament on weathered
    // plate for a vessel that carries the colours into the line.
    // ------------------------------------------------------------------
    private static SchemeDefinition Crusade()
    {
        var recipe = new PaletteRecipe(
            152f, 10f, Harmony.Analogous,
            0.20f, 0.30f, 0.50f, Common.NavRedHueDegrees,
            new[]
            {
                Common.NavGreenOverride(),
                WarhammerCommon.Brass()
            });

        // campaign-band is a single Trim stripe on the fore axis with duty 0.14 and no skew, the
        // largest duty among the document's stripes; the others use 0.10 and 0.03. laurel-icon
        // ramps Fields.Radial(new Vector3(0, 0.4, 0.9), 0.36) between 0.35 and 0.65 at threshold
        // 0.5.
        var layers = new[]
        {
            Common.InteriorDemotion(),
            Common.PanelVariation(fraction: 0.30f, skin: SkinRole.Weathered),
            Common.ShadeBelly(),
            Common.LightDeck(),
            Common.SilhouetteTrim(),
            Common.Stripe("campaign-band", ColorRole.Trim, Axis.Fore,
                count: 1f, duty: 0.14f, skew: 0f, expendability: 1),
            Layers.Of("laurel-icon", Masks.And(Masks.Exterior(), Masks.Armor()),
                ColorRole.Trim,
                Fields.Ramp(Fields.Radial(new Vector3(0f, 0.4f, 0.9f), 0.36f), 0.35f, 0.65f),
                0.5f, SkinRole.Keep, expendability: 1),
            Common.Thrusters(skin: SkinRole.Weathered),
            Common.Weapons(),
            Common.Windows(),
            Common.Cockpit(skin: SkinRole.Weathered),
            Common.Lights(skin: SkinRole.Keep),
            Common.NavPortRed(),
            Common.NavStarboardGreen(),
        };

        // The 0.14 cap is the highest in this class and equals Forge's.
        return new SchemeDefinition(
            Collection, Style, "Crusade",
            "Battle-fleet crusade colours: a brass campaign band and bow laurel icon marking a hull otherwise weathered slate grey-green.",
            recipe, baseRole: ColorRole.HullAlt, baseSkin: SkinRole.Weathered,
            maxAccentCoverage: 0.14f, layers: layers);
    }
}
