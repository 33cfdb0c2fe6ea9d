/*
 * Builds the Stargate collection's single Ori variant, Mothership, which Register adds to the
 * caller's collection. Its recipe uses Monochrome harmony with one fire-coloured override on
 * Emissive. A Radial layer named "core-glow" also names Emissive as its role, centred on
 * Vector3.Zero.
 */
using System.Collections.Generic;

namespace PaintJob.App.Scheme.Library.Stargate;

internal static class OriSchemes
{
    public const string Collection = StargateCollection.Name;
    public const string Style = "Ori";

    // The fiery core of an Ori warship.
    private static readonly RoleOverride FireGlow = new(ColorRole.Emissive, hueDegrees: 28f, saturation: 0.85f, value: 1f);

    public static void Register(ICollection<SchemeDefinition> into)
    {
        into.Add(Mothership());
    }

    private static SchemeDefinition Mothership()
    {
        var recipe = new PaletteRecipe(
            35f, 5f, Harmony.Monochrome,
            0.1f, 0.6f, 0.5f, Common.NavRedHueDegrees,
            Common.NavGreenOverride(),
            FireGlow);

        // The glowing core sits amidships, where the warship's ring of petals meets.
        var layers = new Layer[]
        {
            Common.InteriorDemotion(),
            Common.PanelVariation(fraction: 0.15f, skin: SkinRole.Armored),
            Common.ShadeBelly(),
            Common.SilhouetteTrim(),
            Common.Radial("core-glow", ColorRole.Emissive, VRageMath.Vector3.Zero, 0.3f, 1),
            Common.Thrusters(SkinRole.Heavy),
            Common.Weapons(),
            Common.Windows(),
            Common.Cockpit(SkinRole.Keep),
            Common.Lights(SkinRole.Keep),
            Common.NavPortRed(),
            Common.NavStarboardGreen(),
        };

        // Armored is the library's name for the Ceramic skin. It serves here as both the base skin
        // and the panel-variation skin, and only the thrusters take Heavy (HullWartorn).
        return new SchemeDefinition(
            Collection,
            Style,
            "Mothership",
            "Ori warship: pale weathered stone-grey hull around a fiery amber core.",
            recipe, baseRole: ColorRole.Hull, baseSkin: SkinRole.Armored, maxAccentCoverage: 0.12f, layers);
    }
}
