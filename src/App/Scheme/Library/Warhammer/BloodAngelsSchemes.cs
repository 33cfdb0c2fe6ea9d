/*
 * Defines the three Blood Angels presets of the Warhammer collection, appended as SanguinaryGuard,
 * DeathCompany, Battleline. Each recipe starts from 355f with a nav-green override and
 * WarhammerCommon.Gold. Each layer list carries a right-axis chevron layer on the mask built from
 * Exterior and Armor, and Sanguinary Guard adds a ramped radial icon. Death Company departs
 * furthest from the other two: it uses monochrome harmony, its own Accent override and a Dark base
 * role.
 */
using VRageMath;

namespace PaintJob.App.Scheme.Library.Warhammer;

internal static class BloodAngelsSchemes
{
    public const string Collection = "Warhammer";
    /// <summary>
    /// Compared, ignoring case, with the style label used at registration; a mismatch makes
    /// SchemeLibrary's constructor throw.
    /// </summary>
    public const string Style = "BloodAngels";

    public static void Register(System.Collections.Generic.ICollection<SchemeDefinition> into)
    {
        into.Add(SanguinaryGuard());
        into.Add(DeathCompany());
        into.Add(Battleline());
    }

    // ------------------------------------------------------------------
    // Sanguinary Guard: bright arterial red dominating the hull with wide
    // gold wing-chevrons and a chest halo icon.
    // ------------------------------------------------------------------
    private static SchemeDefinition SanguinaryGuard()
    {
        // Shares 355f, the second number 5, Analogous harmony, BloodAngelsRed and Gold with
        // Battleline. Only the three values after the harmony differ: 0.50, 0.40 and 0.60 here,
        // against 0.45, 0.36 and 0.55.
        var recipe = new PaletteRecipe(
            355f, 5f, Harmony.Analogous,
            0.50f, 0.40f, 0.60f, Common.NavRedHueDegrees,
            new[]
            {
                Common.NavGreenOverride(),
                WarhammerCommon.BloodAngelsRed(),
                WarhammerCommon.Gold()
            });

        // golden-wings passes threshold by name, which shows that the 0.5 in halo-icon and the
        // other Layers.Of calls sits in the threshold position. golden-wings uses 0.72 with
        // expendability 2, and halo-icon ramps a radial field between 0.6 and 0.85 with
        // expendability 1.
        var layers = new[]
        {
            Common.InteriorDemotion(),
            Common.PanelVariation(fraction: 0.10f, skin: SkinRole.Armored),
            Common.ShadeBelly(),
            Common.LightDeck(),
            Common.SilhouetteTrim(),
            Layers.Of("golden-wings", Masks.And(Masks.Exterior(), Masks.Armor()),
                ColorRole.Trim,
                Fields.Chevron(Axis.Right, 2f, 0.40f),
                threshold: 0.72f, skin: SkinRole.Keep, expendability: 2),
            Layers.Of("halo-icon", Masks.And(Masks.Exterior(), Masks.Armor()),
                ColorRole.Trim,
                Fields.Ramp(Fields.Radial(new Vector3(0f, 0.6f, 0.9f), 0.40f), 0.6f, 0.85f),
                0.5f, SkinRole.Keep, expendability: 1),
            Common.Thrusters(skin: SkinRole.Heavy),
            Common.Weapons(),
            Common.Windows(),
            Common.Cockpit(skin: SkinRole.Armored),
            Common.Lights(skin: SkinRole.Keep),
            Common.NavPortRed(),
            Common.NavStarboardGreen(),
        };

        // Armored is both the base skin and the cockpit skin. The cap of 0.18 is the highest in
        // this class.
        return new SchemeDefinition(
            Collection, Style, "SanguinaryGuard",
            "Elite honour-guard plate: arterial red base nearly overwhelmed by wide gold wing chevrons and a chest halo icon.",
            recipe, baseRole: ColorRole.HullAlt, baseSkin: SkinRole.Armored,
            maxAccentCoverage: 0.18f, layers: layers);
    }

    // ------------------------------------------------------------------
    // Death Company: acid black with only a thin gold trim left and
    // blood-red wing crests picked out; deliberately weathered/scarred.
    // ------------------------------------------------------------------
    private static SchemeDefinition DeathCompany()
    {
        // Uses monochrome harmony with an explicit Accent override at 355 instead of
        // BloodAngelsRed. The blood-wings layer below paints the Accent role, which this recipe
        // overrides.
        var recipe = new PaletteRecipe(
            355f, 8f, Harmony.Monochrome,
            0.20f, 0.16f, 0.60f, Common.NavRedHueDegrees,
            new[]
            {
                Common.NavGreenOverride(),
                new RoleOverride(ColorRole.Accent, 355f, 0.85f, 0.42f),
                WarhammerCommon.Gold()
            });

        // Weathered replaces Armored or Clean for panels, thrusters and cockpit, and the
        // panel-variation fraction of 0.35 is the largest in this class. blood-wings thresholds at
        // 0.82, above the 0.72 and 0.73 of the other wing layers.
        var layers = new[]
        {
            Common.InteriorDemotion(),
            Common.PanelVariation(fraction: 0.35f, skin: SkinRole.Weathered),
            Common.ShadeBelly(),
            Common.LightDeck(),
            Common.SilhouetteTrim(),
            Layers.Of("blood-wings", Masks.And(Masks.Exterior(), Masks.Armor()),
                ColorRole.Accent,
                Fields.Chevron(Axis.Right, 2f, 0.35f),
                threshold: 0.82f, skin: SkinRole.Keep, expendability: 2),
            Common.Thrusters(skin: SkinRole.Weathered),
            Common.Weapons(),
            Common.Windows(),
            Common.Cockpit(skin: SkinRole.Weathered),
            Common.Lights(skin: SkinRole.Keep),
            Common.NavPortRed(),
            Common.NavStarboardGreen(),
        };

        // This is the only scheme in the document with ColorRole.Dark as its baseRole; all others
        // use HullAlt.
        return new SchemeDefinition(
            Collection, Style, "DeathCompany",
            "Black mourning plate with only a thin gold trim left; arterial red wing chevrons are the sole surviving mark of colour on otherwise blackened armour.",
            recipe, baseRole: ColorRole.Dark, baseSkin: SkinRole.Weathered,
            maxAccentCoverage: 0.10f, layers: layers);
    }

    // ------------------------------------------------------------------
    // Battleline: clean, bright arterial red with gold edging and a crisp
    // black wing motif - the standard, best-readable tactical scheme.
    // ------------------------------------------------------------------
    private static SchemeDefinition Battleline()
    {
        var recipe = new PaletteRecipe(
            355f, 5f, Harmony.Analogous,
            0.45f, 0.36f, 0.55f, Common.NavRedHueDegrees,
            new[]
            {
                Common.NavGreenOverride(),
                WarhammerCommon.BloodAngelsRed(),
                WarhammerCommon.Gold()
            });

        // wing-motif paints ColorRole.Dark with the same Chevron(Axis.Right, 2, 0.35) field as
        // blood-wings, but at threshold 0.73. Clean is used for panels, thrusters and cockpit.
        var layers = new[]
        {
            Common.InteriorDemotion(),
            Common.PanelVariation(fraction: 0.15f, skin: SkinRole.Clean),
            Common.ShadeBelly(),
            Common.LightDeck(),
            Common.SilhouetteTrim(),
            Layers.Of("wing-motif", Masks.And(Masks.Exterior(), Masks.Armor()),
                ColorRole.Dark,
                Fields.Chevron(Axis.Right, 2f, 0.35f),
                threshold: 0.73f, skin: SkinRole.Keep, expendability: 2),
            Common.Thrusters(skin: SkinRole.Clean),
            Common.Weapons(),
            Common.Windows(),
            Common.Cockpit(skin: SkinRole.Clean),
            Common.Lights(skin: SkinRole.Keep),
            Common.NavPortRed(),
            Common.NavStarboardGreen(),
        };

        // Uses a Clean base skin, unlike the Armored and Weathered bases of the other two schemes;
        // its 0.12 cap lies between theirs.
        return new SchemeDefinition(
            Collection, Style, "Battleline",
            "Bright arterial red tactical armour, gold edge trim and a black wing motif chevroned across the flanks.",
            recipe, baseRole: ColorRole.HullAlt, baseSkin: SkinRole.Clean,
            maxAccentCoverage: 0.12f, layers: layers);
    }
}
