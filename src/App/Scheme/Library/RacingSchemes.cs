/*
 * Builds the five Racing liveries and appends them in the order Formula1, Rally, Street, Drag,
 * Endurance. Each factory creates a PaletteRecipe and a Layer array and wraps them in a new
 * SchemeDefinition with the shared Collection and Style tags; the class keeps no shared mutable
 * state. Markings come from Common.Stripe and Common.Band. Rally adds two ramped chevron fields
 * built with Layers.Of, and Formula1 adds a trim layer masked to cockpit blocks. Rally is the only
 * scheme with no overrides and no nav layers.
 */
using System;
using System.Collections.Generic;

namespace PaintJob.App.Scheme.Library;

/// <summary>
/// "Classic"/"Racing": high-chroma motorsport liveries (F1/rally/street/drag/endurance)
/// built from stripes, bands and sponsor panels.
/// </summary>
internal static class RacingSchemes
{
	public const string Style = "Racing";
	public const string Collection = "Classic";


	/// <summary>
	/// Appends five fresh definitions on each call, with no deduplication.
	/// </summary>
	public static void Register(ICollection<SchemeDefinition> into)
	{
		into.Add(Formula1());
		into.Add(Rally());
		into.Add(Street());
		into.Add(Drag());
		into.Add(Endurance());
	}

	private static SchemeDefinition Formula1()
	{
		// Chroma 0.85 with Complementary harmony around 210; only Drag, at 0.90, is higher in this
		// file.
		var recipe = new PaletteRecipe(
			baseHueDegrees: 210, hueJitterDegrees: 8, harmony: Harmony.Complementary,
			chroma: 0.85f, key: 0.55f, contrast: 0.65f, warningHueDegrees: Common.NavRedHueDegrees,
			overrides: [Common.NavGreenOverride()]);

		// The two fore-axis stripes share count 1 and duty 0. They differ in skew (0.22 against
		// 0.04), role (Accent against Warning) and expendability (1 against 2). Common.Cockpit()
		// is absent. The livery-cockpit layer paints the Trim role on cockpit blocks with the
		// Luxury skin, and unlike Blackbeard's recipe this one has no Trim override.
		Layer[] layers = [
			Common.InteriorDemotion(),
			Common.PanelVariation(fraction: 0.15f, skin: SkinRole.Carbon),
			Common.ShadeBelly(),
			Common.LightDeck(),
			Common.SilhouetteTrim(),
			Common.Stripe(
				name: "racing-stripe", role: ColorRole.Accent, axis: Axis.Fore, count: 1f,
				duty: 0f, skew: 0.22f, expendability: 1), // THE defining F1 livery band
			Common.Stripe(
				name: "pinstripe", role: ColorRole.Warning, axis: Axis.Fore, count: 1f,
				duty: 0f, skew: 0.04f, expendability: 2), // narrow secondary trim pinstripe
			Layers.Of("livery-cockpit", Masks.Kind(BlockKind.Cockpit), ColorRole.Trim,
				threshold: 0.50f, skin: SkinRole.Luxury, expendability: 0), // gold bridge trim for contrast
			Common.Thrusters(SkinRole.Carbon),
			Common.Weapons(),
			Common.Windows(),
			Common.Lights(),
			Common.NavPortRed(),
			Common.NavStarboardGreen(),
		];

		// The base skin stays Keep although panels and thrusters use Carbon. The 0.22 coverage cap
		// ties with Rally and Endurance for the highest in this file.
		return new SchemeDefinition(
			Collection, Style, "Formula1",
			"High-chroma complementary blue-orange with one bold central stripe and a fine trim pinstripe.",
			recipe, baseRole: ColorRole.Hull, SkinRole.Keep, maxAccentCoverage: 0.22f,
			layers: layers);
	}

	// two ramped chevron layers at different ranges so the sponsor panels
	// stack without stealing each other's range.
	private static SchemeDefinition Rally()
	{
		// Split-complementary harmony around 25 with an empty overrides list, so no nav green
		// override is added.
		var recipe = new PaletteRecipe(
			baseHueDegrees: 25, hueJitterDegrees: 12, harmony: Harmony.SplitComplementary,
			chroma: 0.60f, key: 0.45f, contrast: 0.55f, warningHueDegrees: Common.NavRedHueDegrees,
			overrides: []);

		// Both sponsor layers ramp a right-axis chevron field. The first uses 3 chevrons at sweep
		// 0.6 with a ramp from 0.72 to 1, a span of 0.28. The second uses 5 chevrons at sweep 0.3
		// with a ramp from 0.81 to 1, a span of 0.19, in AccentAlt at expendability 3, the highest
		// in this file. PanelVariation fraction 0.45 is also the largest in the file.
		Layer[] layers = [
			Common.InteriorDemotion(),
			Common.PanelVariation(fraction: 0.45f, skin: SkinRole.Weathered),
			Common.ShadeBelly(),
			Common.SilhouetteTrim(),
			Layers.Of(
				"sponsor-panel",
				Masks.And(Masks.Exterior(), Masks.Armor()),
				ColorRole.Accent,
				Fields.Ramp(Fields.Chevron(Axis.Right, 3f, sweep: 0.6f),
					edge0: 0.72f, edge1: 1f), // sponsor panel in the accent hue, 0.72..1.0 ramp
				0.50f, expendability: 1),
			Layers.Of(
				"sponsor-panel-alt",
				Masks.And(Masks.Exterior(), Masks.Armor()),
				ColorRole.AccentAlt,
				Fields.Ramp(Fields.Chevron(Axis.Right, 5f, sweep: 0.3f),
					edge0: 0.81f, edge1: 1f), // second, thinner sponsor band above the first
				0.50f, expendability: 3),
			Common.Thrusters(SkinRole.Weathered),
			Common.Weapons(),
			Common.Windows(),
			Common.Cockpit(),
			Common.Lights(),
		];

		return new SchemeDefinition(
			Collection, Style, "Rally",
			"Mud-worn sponsor-panel patchwork in warm split-complementary tones; skips clean nav lights for grit.",
			recipe, baseRole: ColorRole.Hull, SkinRole.Weathered, maxAccentCoverage: 0.22f,
			layers: layers);
	}

	private static SchemeDefinition Street()
	{
		// Triad harmony around 280 with key 0.28, the darkest in this file.
		var recipe = new PaletteRecipe(
			baseHueDegrees: 280, hueJitterDegrees: 15, harmony: Harmony.Triad,
			chroma: 0.70f, key: 0.28f, contrast: 0.60f, warningHueDegrees: Common.NavRedHueDegrees,
			overrides: [Common.NavGreenOverride()]);

		// EmissiveTrim comes after SilhouetteTrim and before the marking. This stripe runs on the
		// right axis with duty 0.3, where every other stripe in the file uses 0. It is also the
		// only Cockpit call here with an explicit skin, Carbon, matching the panels and thrusters.
		Layer[] layers = [
			Common.InteriorDemotion(),
			Common.PanelVariation(fraction: 0.1f, skin: SkinRole.Carbon),
			Common.ShadeBelly(),
			Common.SilhouetteTrim(),
			Common.EmissiveTrim(),
			Common.Stripe(
				name: "underglow-line", role: ColorRole.Accent, axis: Axis.Right, count: 1f,
				duty: 0.3f, skew: 0.06f, expendability: 1), // raked neon line, offset well off centre
			Common.Thrusters(SkinRole.Carbon),
			Common.Weapons(),
			Common.Windows(),
			Common.Cockpit(SkinRole.Carbon),
			Common.Lights(),
			Common.NavPortRed(),
			Common.NavStarboardGreen(),
		];

		return new SchemeDefinition(
			Collection, Style, "Street",
			"Low, glossy, near-black body; a thin skewed accent line and neon edge tracing carry the look.",
			recipe, baseRole: ColorRole.Hull, SkinRole.Keep, maxAccentCoverage: 0.18f,
			layers: layers);
	}

	private static SchemeDefinition Drag()
	{
		// Jitter 4 is the narrowest in this file, and chroma 0.90 and contrast 0.75 are both the
		// highest.
		var recipe = new PaletteRecipe(
			baseHueDegrees: 0, hueJitterDegrees: 4, harmony: Harmony.Complementary,
			chroma: 0.90f, key: 0.50f, contrast: 0.75f, warningHueDegrees: Common.NavRedHueDegrees,
			overrides: [Common.NavGreenOverride()]);

		// At nine layers this is the fewest in the file. It has no PanelVariation, LightDeck,
		// SilhouetteTrim or Lights. The centre stripe has skew 0.3, the largest here, and
		// expendability 0, and the thrusters get SkinRole.None rather than a named skin.
		Layer[] layers = [
			Common.InteriorDemotion(),
			// no PanelVariation at all: flat body, one single central stripe.
			Common.ShadeBelly(),
			Common.Stripe(
				name: "center-stripe", role: ColorRole.Accent, axis: Axis.Right, count: 1f,
				duty: 0f, skew: 0.3f, expendability: 0), // wide, brightly colored structural centre stripe
			Common.Thrusters(SkinRole.None), // bare thruster metal
			Common.Weapons(),
			Common.Windows(),
			Common.Cockpit(),
			Common.NavPortRed(),
			Common.NavStarboardGreen(),
		];

		return new SchemeDefinition(
			Collection, Style, "Drag",
			"Stripped-down flat body, no panel dither, one wide structural centre stripe, bare thruster metal.",
			recipe, baseRole: ColorRole.Hull, SkinRole.Keep, maxAccentCoverage: 0.2f,
			layers: layers);
	}

	private static SchemeDefinition Endurance()
	{
		// Tetrad harmony around 140, with jitter 20, the widest in this file.
		var recipe = new PaletteRecipe(
			baseHueDegrees: 140, hueJitterDegrees: 20, harmony: Harmony.Tetrad,
			chroma: 0.55f, key: 0.42f, contrast: 0.50f, warningHueDegrees: Common.NavRedHueDegrees,
			overrides: [Common.NavGreenOverride()]);

		// The two up-axis bands do not overlap. The first spans -0.1 to 0.1, 0.2 wide, in Accent
		// at expendability 0. The second spans 0.15 to 0.25, 0.1 wide, in AccentAlt at
		// expendability 1, leaving a gap of 0.05 between them.
		Layer[] layers = [
			Common.InteriorDemotion(),
			Common.PanelVariation(fraction: 0.2f, skin: SkinRole.Armored),
			Common.ShadeBelly(),
			Common.LightDeck(),
			Common.SilhouetteTrim(),
			Common.Band(
				name: "team-band-1", role: ColorRole.Accent, axis: Axis.Up,
				lo: -0.1f, hi: 0.1f, expendability: 0), // primary sponsor livery band
			Common.Band(
				name: "team-band-2", role: ColorRole.AccentAlt, axis: Axis.Up,
				lo: 0.15f, hi: 0.25f, expendability: 1), // second distinct team colour, above the first
			Common.Thrusters(SkinRole.Armored),
			Common.Weapons(),
			Common.Windows(),
			Common.Cockpit(),
			Common.Lights(),
			Common.NavPortRed(),
			Common.NavStarboardGreen(),
		];

		// Armored is passed for the panels, thrusters and base skin.
		return new SchemeDefinition(
			Collection, Style, "Endurance",
			"Durable team livery: two structural sponsor bands drawn from a four-colour harmony.",
			recipe, baseRole: ColorRole.Hull, SkinRole.Armored, maxAccentCoverage: 0.22f,
			layers: layers);
	}
}
