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
	/// Adds the five racing schemes in a fixed order.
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
		var recipe = new PaletteRecipe(
			Hue: 210, HueVariation: 8, Harmony: Harmony.Complementary,
			Chroma: 0.85f, Value: 0.55f, Contrast: 0.65f, Warn: 355f,
			overrides: [Common.NavGreenOverride()]);

		// Cockpit is left out because the livery-cockpit layer paints cockpit blocks with gold
		// trim.
		Layer[] layers = [
			Common.InteriorDemotion(),
			Common.PanelVariation(strength: 0.15f, skinRole: SkinRole.Carbon),
			Common.ShadeBelly(),
			Common.LightDeck(),
			Common.SilhouetteTrim(),
			Common.Stripe(
				id: "racing-stripe", role: ColorRole.Accent, axis: Axis.Fore, sign: 1f,
				center: 0f, thickness: 0.22f, order: 1), // THE defining F1 livery band
			Common.Stripe(
				id: "pinstripe", role: ColorRole.Warning, axis: Axis.Fore, sign: 1f,
				center: 0f, thickness: 0.04f, order: 2), // narrow secondary trim pinstripe
			Layers.Of("livery-cockpit", Masks.Kind(BlockKind.Cockpit), ColorRole.Trim,
				strength: 0.50f, skinRole: SkinRole.Luxury, order: 0), // gold bridge trim for contrast
			Common.Thrusters(SkinRole.Carbon),
			Common.Weapons(),
			Common.Windows(),
			Common.Lights(),
			Common.NavPortRed(),
			Common.NavStarboardGreen(),
		];

		return new SchemeDefinition(
			Collection, Style, "Formula1",
			"High-chroma complementary blue-orange with one bold central stripe and a fine trim pinstripe.",
			recipe, PanelVariation: ColorRole.Hull, SkinRole.Keep, PanelVariationStrength: 0.22f,
			Layers: layers);
	}

	// two ramped chevron layers at different ranges so the sponsor panels
	// stack without stealing each other's range.
	private static SchemeDefinition Rally()
	{
		// The overrides list is empty, so Rally sets no locked colours, in line with leaving out
		// nav lights.
		var recipe = new PaletteRecipe(
			Hue: 25, HueVariation: 12, Harmony: Harmony.SplitComplementary,
			Chroma: 0.60f, Value: 0.45f, Contrast: 0.55f, Warn: 355f,
			overrides: []);

		Layer[] layers = [
			Common.InteriorDemotion(),
			Common.PanelVariation(strength: 0.45f, skinRole: SkinRole.Weathered),
			Common.ShadeBelly(),
			Common.SilhouetteTrim(),
			Layers.Of(
				"sponsor-panel",
				Masks.And(Masks.Exterior(), Masks.Armor()),
				ColorRole.Accent,
				Fields.Ramp(Fields.Chevron(Axis.Right, 3f, density: 0.6f),
					edge0: 0.72f, edge1: 1f), // sponsor panel in the accent hue, 0.72..1.0 ramp
				0.50f, order: 1),
			Layers.Of(
				"sponsor-panel-alt",
				Masks.And(Masks.Exterior(), Masks.Armor()),
				ColorRole.AccentAlt,
				Fields.Ramp(Fields.Chevron(Axis.Right, 5f, density: 0.3f),
					edge0: 0.81f, edge1: 1f), // second, thinner sponsor band above the first
				0.50f, order: 3),
			Common.Thrusters(SkinRole.Weathered),
			Common.Weapons(),
			Common.Windows(),
			Common.Cockpit(),
			Common.Lights(),
		];

		return new SchemeDefinition(
			Collection, Style, "Rally",
			"Mud-worn sponsor-panel patchwork in warm split-complementary tones; skips clean nav lights for grit.",
			recipe, PanelVariation: ColorRole.Hull, SkinRole.Weathered, PanelVariationStrength: 0.22f,
			Layers: layers);
	}

	private static SchemeDefinition Street()
	{
		var recipe = new PaletteRecipe(
			Hue: 280, HueVariation: 15, Harmony: Harmony.Triad,
			Chroma: 0.70f, Value: 0.28f, Contrast: 0.60f, Warn: 355f,
			overrides: [Common.NavGreenOverride()]);

		Layer[] layers = [
			Common.InteriorDemotion(),
			Common.PanelVariation(strength: 0.1f, skinRole: SkinRole.Carbon),
			Common.ShadeBelly(),
			Common.SilhouetteTrim(),
			Common.EmissiveTrim(),
			Common.Stripe(
				id: "underglow-line", role: ColorRole.Accent, axis: Axis.Right, sign: 1f,
				center: 0.3f, thickness: 0.06f, order: 1), // raked neon line, offset well off centre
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
			recipe, PanelVariation: ColorRole.Hull, SkinRole.Keep, PanelVariationStrength: 0.18f,
			Layers: layers);
	}

	private static SchemeDefinition Drag()
	{
		// Chroma 0.90 and contrast 0.75 are the highest in this library, for the brightest stripe
		// on the flattest body.
		var recipe = new PaletteRecipe(
			Hue: 0, HueVariation: 4, Harmony: Harmony.Complementary,
			Chroma: 0.90f, Value: 0.50f, Contrast: 0.75f, Warn: 355f,
			overrides: [Common.NavGreenOverride()]);

		Layer[] layers = [
			Common.InteriorDemotion(),
			// no PanelVariation at all: flat body, one single central stripe.
			Common.ShadeBelly(),
			Common.Stripe(
				id: "center-stripe", role: ColorRole.Accent, axis: Axis.Right, sign: 1f,
				center: 0f, thickness: 0.3f, order: 0), // wide, brightly colored structural centre stripe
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
			recipe, PanelVariation: ColorRole.Hull, SkinRole.Keep, PanelVariationStrength: 0.2f,
			Layers: layers);
	}

	private static SchemeDefinition Endurance()
	{
		// Tetrad harmony supplies four hues, so the two bands can take distinct roles.
		var recipe = new PaletteRecipe(
			Hue: 140, HueVariation: 20, Harmony: Harmony.Tetrad,
			Chroma: 0.55f, Value: 0.42f, Contrast: 0.50f, Warn: 355f,
			overrides: [Common.NavGreenOverride()]);

		Layer[] layers = [
			Common.InteriorDemotion(),
			Common.PanelVariation(strength: 0.2f, skinRole: SkinRole.Armored),
			Common.ShadeBelly(),
			Common.LightDeck(),
			Common.SilhouetteTrim(),
			Common.Band(
				id: "team-band-1", role: ColorRole.Accent, axis: Axis.Up,
				from: -0.1f, to: 0.1f, order: 0), // primary sponsor livery band
			Common.Band(
				id: "team-band-2", role: ColorRole.Emissive, axis: Axis.Up,
				from: 0.15f, to: 0.25f, order: 1), // second distinct team colour, above the first
			Common.Thrusters(SkinRole.Armored),
			Common.Weapons(),
			Common.Windows(),
			Common.Cockpit(),
			Common.Lights(),
			Common.NavPortRed(),
			Common.NavStarboardGreen(),
		];

		return new SchemeDefinition(
			Collection, Style, "Endurance",
			"Durable team livery: two structural sponsor bands drawn from a four-colour harmony.",
			recipe, PanelVariation: ColorRole.Hull, SkinRole.Armored, PanelVariationStrength: 0.22f,
			Layers: layers);
	}
}
