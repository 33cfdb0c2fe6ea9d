/*
 * Builds the four Tauri-style Stargate schemes and appends them through Register in this order:
 * Daedalus, Prometheus, F302, Atlantis. Every recipe uses Harmony.Analogous and the same three
 * overrides: the green nav override, UsafBlue for Accent and RunningLightGlow for Emissive.
 * UsafBlue and RunningLightGlow are shared static instances, so editing either field changes all
 * four palettes at once. Collection comes from StargateCollection.Name. The stacks share their
 * base and tail layers and differ in panel variation, whether LightDeck and ShadeBelly appear, and
 * one distinguishing layer: a fore band, a chevron pair or emissive trim.
 */
using System.Collections.Generic;

namespace PaintJob.App.Scheme.Library.Stargate;

internal static class TauriSchemes
{
    public const string Collection = StargateCollection.Name;
    public const string Style = "Tauri";

    // USAF insignia blue - cool primary-skewed, dark and saturated enough that it
    // stays distinct from the neutral battleship grey it overprints.
    private static readonly RoleOverride UsafBlue = new(ColorRole.Accent, hueDegrees: 215f, saturation: 0.75f, value: 0.45f);

    // Tauri running lights read as blue-white.
    private static readonly RoleOverride RunningLightGlow = new(ColorRole.Emissive, hueDegrees: 200f, saturation: 0.12f, value: 0.95f);

    // Tauri battlecruisers carry a single fore-section band - a USAF-blue strip
    // across the nose; the fighter's chevron pair is its own divergent livery.
    public static void Register(ICollection<SchemeDefinition> into)
    {
        into.Add(Daedalus());
        into.Add(Prometheus());
        into.Add(F302());
        into.Add(Atlantis());
    }

    private static SchemeDefinition Daedalus()
    {
        // Daedalus differs from the other Tauri recipes only in its numeric arguments: 212 and 8,
        // then 0.14, 0.38 and 0.5.
        var recipe = new PaletteRecipe(
            212f, 8f, Harmony.Analogous,
            0.14f, 0.38f, 0.5f, Common.NavRedHueDegrees,
            new RoleOverride[]
            {
                Common.NavGreenOverride(),
                UsafBlue,
                RunningLightGlow,
            });

        // The hull-number band covers 0.55 to 0.68 along Axis.Fore. Prometheus repeats the same
        // range separately, so changing it here does not change that hull.
        var layers = new Layer[]
        {
            Common.InteriorDemotion(),
            Common.PanelVariation(fraction: 0.18f, skin: SkinRole.Clean),
            Common.ShadeBelly(),
            Common.LightDeck(),
            Common.SilhouetteTrim(),
            // Hull numbers: a thin band across the fore section.
            Common.Band(
                "hull-numbers", ColorRole.Accent,
                axis: Axis.Fore, lo: 0.55f, hi: 0.68f,
                expendability: 1),
            Common.Thrusters(SkinRole.Heavy),
            Common.Weapons(),
            Common.Windows(),
            Common.Cockpit(SkinRole.Keep),
            Common.Lights(SkinRole.Keep),
            Common.NavPortRed(),
            Common.NavStarboardGreen(),
        };

        // The 0.12 cap matches F302. Prometheus allows 0.13 and Atlantis 0.10.
        return new SchemeDefinition(
            Collection,
            Style,
            "Daedalus",
            "204-series battlecruiser: Asgard-smoothed battleship grey, a single fore USAF-blue hull-number band, blue-white running lights.",
            recipe, baseRole: ColorRole.Hull, baseSkin: SkinRole.Clean, maxAccentCoverage: 0.12f, layers);
    }

    private static SchemeDefinition Prometheus()
    {
        var recipe = new PaletteRecipe(
            216f, 10f, Harmony.Analogous,
            0.16f, 0.34f, 0.55f, Common.NavRedHueDegrees,
            new RoleOverride[]
            {
                Common.NavGreenOverride(),
                UsafBlue,
                RunningLightGlow,
            });

        // Prometheus omits LightDeck and raises panel variation to 0.32 on the Industrial skin,
        // the highest fraction among the Tauri hulls.
        var layers = new Layer[]
        {
            Common.InteriorDemotion(),
            // Noisier, slammed-up boxy panels than Daedalus' smoothed finish.
            Common.PanelVariation(fraction: 0.32f, skin: SkinRole.Industrial),
            Common.ShadeBelly(),
            Common.SilhouetteTrim(),
            Common.Band(
                "hull-numbers", ColorRole.Accent,
                axis: Axis.Fore, lo: 0.55f, hi: 0.68f,
                expendability: 1),
            Common.Thrusters(SkinRole.Heavy),
            Common.Weapons(),
            Common.Windows(),
            Common.Cockpit(SkinRole.Keep),
            Common.Lights(SkinRole.Keep),
            Common.NavPortRed(),
            Common.NavStarboardGreen(),
        };

        // The Industrial base skin matches the panel layer's skin; on every Tauri hull the base
        // skin equals the PanelVariation skin.
        return new SchemeDefinition(
            Collection,
            Style,
            "Prometheus",
            "First Earth-built battlecruiser: boxier battleship grey with visible weld-seam panelling and a USAF-blue fore band.",
            recipe, baseRole: ColorRole.Hull, baseSkin: SkinRole.Industrial, maxAccentCoverage: 0.13f, layers);
    }

    private static SchemeDefinition F302()
    {
        var recipe = new PaletteRecipe(
            210f, 6f, Harmony.Analogous,
            0.12f, 0.42f, 0.6f, Common.NavRedHueDegrees,
            new RoleOverride[]
            {
                Common.NavGreenOverride(),
                UsafBlue,
                RunningLightGlow,
            });

        // The wing-warning layer uses Layers.Of with the exterior-and-armor mask, two chevrons
        // across Axis.Right with sweep 0.3, and a threshold of 0.82. Like Prometheus, F302 has no
        // LightDeck.
        var layers = new Layer[]
        {
            Common.InteriorDemotion(),
            // Faction-divergent exception: the fighter repeats the chevron-pair idiom
            // (its own swept wings) instead of the capital hulls' single band.
            Common.PanelVariation(fraction: 0.15f, skin: SkinRole.Clean),
            Common.ShadeBelly(),
            Common.SilhouetteTrim(),
            Layers.Of(
                "wing-warning", Masks.And(Masks.Exterior(), Masks.Armor()),
                ColorRole.Accent,
                Fields.Chevron(axis: Axis.Right, count: 2f, sweep: 0.3f),
                threshold: 0.82f, skin: SkinRole.Keep, granularity: Granularity.Block, expendability: 1),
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
            "F302",
            "Compact interceptor: tight battleship-grey panelling, USAF-blue wing chevrons flanking the canopy.",
            recipe, baseRole: ColorRole.Hull, baseSkin: SkinRole.Clean, maxAccentCoverage: 0.12f, layers);
    }

    private static SchemeDefinition Atlantis()
    {
        // Atlantis has the lowest chroma, 0.08, and the highest key, 0.55, of
        // the Tauri recipes. That matches its pale silver description. It has no band layer.
        var recipe = new PaletteRecipe(
            205f, 6f, Harmony.Analogous,
            0.08f, 0.55f, 0.45f, Common.NavRedHueDegrees,
            new RoleOverride[]
            {
                Common.NavGreenOverride(),
                UsafBlue,
                RunningLightGlow,
            });

        // Atlantis is the only Tauri stack without ShadeBelly and the only one with EmissiveTrim.
        // It is also the only one whose Thrusters take Clean rather than Heavy.
        var layers = new Layer[]
        {
            Common.InteriorDemotion(),
            // Minimal panelling under a paler hull.
            Common.PanelVariation(fraction: 0.12f, skin: SkinRole.Clean),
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

        // The 0.10 cap is the lowest among the Tauri schemes.
        return new SchemeDefinition(
            Collection,
            Style,
            "Atlantis",
            "Ancient city-ship hardware re-crewed by the SGC: pale silver hull, minimal panelling, blue emissive seam tracing, no fore band.",
            recipe, baseRole: ColorRole.Hull, baseSkin: SkinRole.Clean, maxAccentCoverage: 0.10f, layers);
    }
}
