using System;
using System.Collections.Generic;

namespace PaintJob.App.Scheme.Library;

/// <summary>
/// "Classic"/"Pirate": dark raider liveries in blacks, reds and rust, with
/// scattered markings, organic noise and weathered plating.
/// </summary>
internal static class PirateSchemes
{
	public const string Style = "Pirate";
	public const string Collection = "Classic";


	/// <summary>
	/// Adds the five pirate schemes in a fixed order.
	/// </summary>
	public static void Register(ICollection<SchemeDefinition> into)
	{
		into.Add(Skull());
		into.Add(Kraken());
		into.Add(Blackbeard());
		into.Add(Corsair());
		into.Add(Marauder());
	}

	// near-monochrome black with sparse cell-picked marking patches in the accent colour.
	private static SchemeDefinition Skull()
	{
		var recipe = new PaletteRecipe(
			Hue: 0, HueVariation: 4, Harmony: Harmony.Monochrome,
			Chroma: 0.15f, Value: 0.18f, Contrast: 0.60f, Warn: 355f,
			overrides: [Common.NavGreenOverride()]);

		Layer[] layers = [
			Common.InteriorDemotion(),
			Common.PanelVariation(strength: 0.35f, skinRole: SkinRole.Rusted),
			Common.ShadeBelly(),
			Common.SilhouetteTrim(),
			Layers.Of(
				"hull-marking",
				Masks.And(Masks.Exterior(), Masks.Armor()),
				ColorRole.Accent,
				Fields.CellPick(0.5f, 0.15f), // sparse scattered bones/skull patches
				0.50f, order: 1),
			Common.Thrusters(SkinRole.Rusted),
			Common.Weapons(),
			Common.Windows(),
			Common.Cockpit(),
			Common.Lights(),
			Common.NavPortRed(),
			Common.NavStarboardGreen(),
		];

		return new SchemeDefinition(
			Collection, Style, "Skull",
			"Black-and-white monochrome hull with scattered cell-picked marking patches, high value contrast.",
			recipe, PanelVariation: ColorRole.Hull, SkinRole.Rusted, PanelVariationStrength: 0.14f,
			Layers: layers);
	}

	private static SchemeDefinition Kraken()
	{
		// The overrides list is empty, so no nav green colour is locked here.
		var recipe = new PaletteRecipe(
			Hue: 170, HueVariation: 18, Harmony: Harmony.Analogous,
			Chroma: 0.40f, Value: 0.20f, Contrast: 0.50f, Warn: 355f,
			overrides: []);

		// No nav light layers; the scheme is meant to run dark.
		Layer[] layers = [
			Common.InteriorDemotion(),
			Common.CamoBlotches(strength: 0.35f, threshold: 0.48f, skinRole: SkinRole.Rusted),
			Common.ShadeBelly(),
			Common.SilhouetteTrim(),
			Layers.Of(
				"tentacle-noise",
				Masks.And(Masks.Exterior(), Masks.Armor()),
				ColorRole.AccentAlt,
				Fields.Noise(freq: 0.9f, octaves: 4), // finer organic teal/green layer over the blotches
				0.58f, order: 2),
			Common.Thrusters(SkinRole.Rusted),
			Common.Weapons(),
			Common.Windows(),
			Common.Cockpit(),
			Common.Lights(),
		];

		return new SchemeDefinition(
			Collection, Style, "Kraken",
			"Deep teal-green organic blotches layered over a finer tentacle-noise texture; no nav lights, it hunts dark.",
			recipe, PanelVariation: ColorRole.Hull, SkinRole.Rusted, PanelVariationStrength: 0.16f,
			Layers: layers);
	}

	// gold trim confined to the cockpit via a Kind mask rather than whole-hull gold.
	private static SchemeDefinition Blackbeard()
	{
		var recipe = new PaletteRecipe(
			Hue: 350, HueVariation: 6, Harmony: Harmony.Monochrome,
			Chroma: 0.20f, Value: 0.10f, Contrast: 0.55f, Warn: 355f,
			overrides: [
				Common.NavGreenOverride(),
				new RoleOverride(ColorRole.Trim, 45f, 0.55f, 0.8f), // locked gold trim, never auto-shifted
			]);

		Layer[] layers = [
			Common.InteriorDemotion(),
			Common.PanelVariation(strength: 0.2f, skinRole: SkinRole.Rusted),
			Common.ShadeBelly(),
			Common.SilhouetteTrim(),
			Layers.Of("gold-cockpit-trim", Masks.Kind(BlockKind.Cockpit), ColorRole.Trim,
				strength: 0.50f, skinRole: SkinRole.Luxury, order: 0), // gold confined to the bridge
			Common.Thrusters(SkinRole.Rusted),
			Common.Weapons(),
			Common.Windows(),
			Common.Lights(),
			Common.NavPortRed(),
			Common.NavStarboardGreen(),
		];

		return new SchemeDefinition(
			Collection, Style, "Blackbeard",
			"Near-black hull, blood-red warning colour, sparse gold trim on the cockpit only.",
			recipe, PanelVariation: ColorRole.Hull, SkinRole.Rusted, PanelVariationStrength: 0.1f,
			Layers: layers);
	}

	private static SchemeDefinition Corsair()
	{
		var recipe = new PaletteRecipe(
			Hue: 20, HueVariation: 15, Harmony: Harmony.Analogous,
			Chroma: 0.55f, Value: 0.32f, Contrast: 0.50f, Warn: 355f,
			overrides: [Common.NavGreenOverride()]);

		Layer[] layers = [
			Common.InteriorDemotion(),
			Common.PanelVariation(strength: 0.3f, skinRole: SkinRole.Weathered),
			Common.ShadeBelly(),
			Common.SilhouetteTrim(),
			Common.Chevron(
				id: "boarding-stripe", role: ColorRole.Accent, axis: Axis.Right,
				frequency: 4f, density: 0.5f, order: 1), // diagonal boarding slash
			Common.Thrusters(SkinRole.Weathered),
			Common.Weapons(),
			Common.Windows(),
			Common.Cockpit(),
			Common.Lights(),
			Common.NavPortRed(),
			Common.NavStarboardGreen(),
		];

		return new SchemeDefinition(
			Collection, Style, "Corsair",
			"Rust-orange raider hull with a diagonal boarding-chevron and weathered plating.",
			recipe, PanelVariation: ColorRole.Hull, SkinRole.Weathered, PanelVariationStrength: 0.16f,
			Layers: layers);
	}

	private static SchemeDefinition Marauder()
	{
		// Complementary harmony on hue 350 with contrast 0.65 pairs the dark red with a strong
		// opposing tone.
		var recipe = new PaletteRecipe(
			Hue: 350, HueVariation: 12, Harmony: Harmony.Complementary,
			Chroma: 0.50f, Value: 0.22f, Contrast: 0.65f, Warn: 355f,
			overrides: [Common.NavGreenOverride()]);

		Layer[] layers = [
			Common.InteriorDemotion(),
			Layers.Of(
				"jagged-plating",
				Masks.And(Masks.Exterior(), Masks.Armor()),
				ColorRole.HullAlt,
				Fields.CellNoise(0.7f), // worley cell noise: jagged plating
				0.40f, SkinRole.Rusted, order: 0),
			Common.ShadeBelly(),
			Layers.Of(
				"spikes",
				Masks.And(Masks.Exterior(), Masks.Edges(width: 3)),
				ColorRole.Warning,
				Fields.Noise(freq: 2.5f, octaves: 2), // warning colour on edges where noise is high
				0.50f, order: 1),
			Common.Thrusters(SkinRole.Rusted),
			Common.Weapons(),
			Common.Windows(),
			Common.Cockpit(),
			Common.Lights(),
			Common.NavPortRed(),
			Common.NavStarboardGreen(),
		];

		return new SchemeDefinition(
			Collection, Style, "Marauder",
			"Aggressive fractured plating from worley cell noise, blood-red spiked silhouette edges.",
			recipe, PanelVariation: ColorRole.Hull, SkinRole.Rusted, PanelVariationStrength: 0.18f,
			Layers: layers);
	}
}
