/*
 * Builds the Goa'uld variants of the Stargate collection, the Ha'tak and the death glider, and
 * registers them in that order. Both recipes use Analogous harmony. After the navigation-green
 * override, both take the same two static overrides: gold on Trim and amber on Emissive. The
 * variants then differ in the one trim layer each adds, in their skins and in their accent cap.
 * The Ha'tak adds a Band along Axis.Up, and the glider adds a Chevron along Axis.Right.
 */
using System.Collections.Generic;

namespace PaintJob.App.Scheme.Library.Stargate;

internal static class GoauldSchemes
{
    public const string Collection = StargateCollection.Name;
    public const string Style = "Goauld";

    // Polished pyramid gold on the trim role, shared by both hulls.
    private static readonly RoleOverride PyramidGold = new(ColorRole.Trim, hueDegrees: 44f, saturation: 0.75f, value: 0.8f);

    // Goa'uld running lights burn amber.
    private static readonly RoleOverride AmberGlow = new(ColorRole.Emissive, hueDegrees: 38f, saturation: 0.8f, value: 0.95f);

    public static void Register(ICollection<SchemeDefinition> into)
    {
        into.Add(Hatak());
        into.Add(DeathGlider());
    }

    private static SchemeDefinition Hatak()
    {
        var recipe = new PaletteRecipe(
            40f, 6f, Harmony.Analogous,
            0.45f, 0.42f, 0.55f, Common.NavRedHueDegrees,
            Common.NavGreenOverride(),
            PyramidGold,
            AmberGlow);

        // The gold pyramid crown sits on the dorsal band; the ring below it stays dark.
        var layers = new Layer[]
        {
            Common.InteriorDemotion(),
            Common.PanelVariation(fraction: 0.2f, skin: SkinRole.Luxury),
            Common.ShadeBelly(),
            Common.SilhouetteTrim(),
            Common.Band("pyramid-crown", ColorRole.Trim, Axis.Up, 0.35f, 1f, expendability: 1),
            Common.Thrusters(SkinRole.Heavy),
            Common.Weapons(),
            Common.Windows(),
            Common.Cockpit(SkinRole.Luxury),
            Common.Lights(SkinRole.Keep),
            Common.NavPortRed(),
            Common.NavStarboardGreen(),
        };

        // Heavy on the thrusters is the HullWartorn skin and Luxury is Kit. The accent cap of 0.2
        // is above the glider's 0.16.
        return new SchemeDefinition(
            Collection,
            Style,
            "Hatak",
            "Ha'tak mothership: dark bronze ring hull under a polished gold pyramid crown, amber running lights.",
            recipe, baseRole: ColorRole.Hull, baseSkin: SkinRole.Clean, maxAccentCoverage: 0.2f, layers);
    }

    private static SchemeDefinition DeathGlider()
    {
        // This recipe uses the same harmony as the Ha'tak, with different numbers. Its gold and
        // amber overrides are read from the same static fields as the Ha'tak's.
        var recipe = new PaletteRecipe(
            42f, 8f, Harmony.Analogous,
            0.35f, 0.5f, 0.5f, Common.NavRedHueDegrees,
            Common.NavGreenOverride(),
            PyramidGold,
            AmberGlow);

        // The "wing-blades" Chevron along Axis.Right stands where the Ha'tak has its
        // "pyramid-crown" Band. The glider's cockpit uses Keep and holds its own skin, while the
        // Ha'tak's takes Luxury (Kit).
        var layers = new Layer[]
        {
            Common.InteriorDemotion(),
            Common.PanelVariation(fraction: 0.15f, skin: SkinRole.Clean),
            Common.ShadeBelly(),
            Common.SilhouetteTrim(),
            Common.Chevron("wing-blades", ColorRole.Trim, Axis.Right, 2f, 0.4f, 1),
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
            "DeathGlider",
            "Death glider: bronze fuselage with swept gold wing blades and an amber-lit cockpit.",
            recipe, baseRole: ColorRole.Hull, baseSkin: SkinRole.Clean, maxAccentCoverage: 0.16f, layers);
    }
}
