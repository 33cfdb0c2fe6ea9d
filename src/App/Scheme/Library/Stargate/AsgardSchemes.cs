/*
 * Builds the two Asgard variants of the Stargate collection, O'Neill and Beliskner. Each variant
 * is a palette recipe plus an ordered layer list, wrapped in a SchemeDefinition. Register is the
 * entry point and adds both variants to the collection the caller passes in. The two recipes share
 * one static emissive override, and their layer lists differ in only a few entries.
 */
using System.Collections.Generic;

namespace PaintJob.App.Scheme.Library.Stargate;

internal static class AsgardSchemes
{
    public const string Collection = StargateCollection.Name;
    public const string Style = "Asgard";

    // Asgard hulls glow a soft pale blue.
    private static readonly RoleOverride PaleBlueGlow = new(ColorRole.Emissive, hueDegrees: 195f, saturation: 0.35f, value: 0.95f);

    /// <summary>
    /// Adds O'Neill first, then Beliskner; nothing here checks the collection for an existing
    /// entry.
    /// </summary>
    public static void Register(ICollection<SchemeDefinition> into)
    {
        into.Add(ONeill());
        into.Add(Beliskner());
    }

    private static SchemeDefinition ONeill()
    {
        var recipe = new PaletteRecipe(
            200f, 4f, Harmony.Monochrome,
            0.06f, 0.72f, 0.4f, Common.NavRedHueDegrees,
            Common.NavGreenOverride(),
            PaleBlueGlow);

        // Unlike Beliskner, this list has LightDeck and EmissiveTrim and no ShadeBelly. Clean is
        // the library's name for the Hull skin, and Keep leaves a block's own skin as it is.
        var layers = new Layer[]
        {
            Common.InteriorDemotion(),
            Common.PanelVariation(fraction: 0.1f, skin: SkinRole.Clean),
            Common.LightDeck(),
            Common.SilhouetteTrim(),
            Common.EmissiveTrim(),
            Common.Thrusters(SkinRole.Clean),
            Common.Weapons(),
            Common.Windows(),
            Common.Cockpit(SkinRole.Keep),
            Common.Lights(SkinRole.Keep),
            Common.NavPortRed(),
            Common.NavStarboardGreen(),
        };

        // The variant name "ONeill" is spelled without the apostrophe that the description text
        // carries.
        return new SchemeDefinition(
            Collection,
            Style,
            "ONeill",
            "O'Neill-class warship: seamless pale grey-white hull, almost no panelling, pale blue emissive seams.",
            recipe, baseRole: ColorRole.Hull, baseSkin: SkinRole.Clean, maxAccentCoverage: 0.1f, layers);
    }

    private static SchemeDefinition Beliskner()
    {
        var recipe = new PaletteRecipe(
            205f, 6f, Harmony.Monochrome,
            0.08f, 0.58f, 0.5f, Common.NavRedHueDegrees,
            Common.NavGreenOverride(),
            PaleBlueGlow);

        // PanelVariation here uses Carbon, the library's name for the Composite skin, at a higher
        // fraction than the O'Neill's 0.1.
        var layers = new Layer[]
        {
            Common.InteriorDemotion(),
            Common.PanelVariation(fraction: 0.18f, skin: SkinRole.Carbon),
            Common.ShadeBelly(),
            Common.SilhouetteTrim(),
            Common.Thrusters(SkinRole.Clean),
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
            "Beliskner",
            "Beliskner-class cruiser: a darker silver-grey than the O'Neill, with composite plating and a shaded belly.",
            recipe, baseRole: ColorRole.Hull, baseSkin: SkinRole.Clean, maxAccentCoverage: 0.1f, layers);
    }
}
