/*
 * Builds the five Pirate liveries and appends them to the caller's collection in the order Skull,
 * Kraken, Blackbeard, Corsair, Marauder. Each factory pairs a PaletteRecipe with a Layer array and
 * returns a new SchemeDefinition under the shared Collection and Style tags. Several markings are
 * built directly with Layers.Of instead of a Common helper. Each of these combines a mask
 * (Masks.And of Exterior with Armor or Edges, or Masks.Kind), a colour role, a field or threshold,
 * and an expendability. Kraken is the only scheme whose recipe has no overrides and whose list has
 * no nav layers.
 */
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
	/// Appends five new definitions per call and does not check for existing ones.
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
		// Monochrome around hue 0 with jitter 4, the narrowest in this file, and key 0.18.
		// Contrast 0.60 is second only to Marauder's 0.65.
		var recipe = new PaletteRecipe(
			baseHueDegrees: 0, hueJitterDegrees: 4, harmony: Harmony.Monochrome,
			chroma: 0.15f, key: 0.18f, contrast: 0.60f, warningHueDegrees: Common.NavRedHueDegrees,
			overrides: [Common.NavGreenOverride()]);

		// The hull-marking layer is limited to exterior armour by Masks.And. It paints in the
		// accent role from a CellPick(0.5, 0.15) field with expendability 1, the same as Corsair's
		// chevron.
		Layer[] layers = [
			Common.InteriorDemotion(),
			Common.PanelVariation(fraction: 0.35f, skin: SkinRole.Rusted),
			Common.ShadeBelly(),
			Common.SilhouetteTrim(),
			Layers.Of(
				"hull-marking",
				Masks.And(Masks.Exterior(), Masks.Armor()),
				ColorRole.Accent,
				Fields.CellPick(0.5f, 0.15f), // sparse scattered bones/skull patches
				0.50f, expendability: 1),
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
			recipe, baseRole: ColorRole.Hull, SkinRole.Rusted, maxAccentCoverage: 0.14f,
			layers: layers);
	}

	private static SchemeDefinition Kraken()
	{
		// The overrides list is empty, so this is the only pirate recipe without the nav green
		// override. Jitter 18 is the widest in this file.
		var recipe = new PaletteRecipe(
			baseHueDegrees: 170, hueJitterDegrees: 18, harmony: Harmony.Analogous,
			chroma: 0.40f, key: 0.20f, contrast: 0.50f, warningHueDegrees: Common.NavRedHueDegrees,
			overrides: []);

		// Camo blotches at scale 0.35 and threshold 0.48 come first. Noise at frequency 0.9 with 4
		// octaves follows in AccentAlt at expendability 2, the highest expendability in this file.
		// The list ends at Lights with no NavPortRed or NavStarboardGreen.
		Layer[] layers = [
			Common.InteriorDemotion(),
			Common.CamoBlotches(scale: 0.35f, threshold: 0.48f, skin: SkinRole.Rusted),
			Common.ShadeBelly(),
			Common.SilhouetteTrim(),
			Layers.Of(
				"tentacle-noise",
				Masks.And(Masks.Exterior(), Masks.Armor()),
				ColorRole.AccentAlt,
				Fields.Noise(freq: 0.9f, octaves: 4), // finer organic teal/green layer over the blotches
				0.58f, expendability: 2),
			Common.Thrusters(SkinRole.Rusted),
			Common.Weapons(),
			Common.Windows(),
			Common.Cockpit(),
			Common.Lights(),
		];

		return new SchemeDefinition(
			Collection, Style, "Kraken",
			"Deep teal-green organic blotches layered over a finer tentacle-noise texture; no nav lights, it hunts dark.",
			recipe, baseRole: ColorRole.Hull, SkinRole.Rusted, maxAccentCoverage: 0.16f,
			layers: layers);
	}

	// gold trim confined to the cockpit via a Kind mask rather than whole-hull gold.
	private static SchemeDefinition Blackbeard()
	{
		// Key 0.10 is the darkest in this file. The Trim override fixes hue 45 with 0.55 and 0.8
		// in its other two slots, and the cockpit layer below paints in that Trim role.
		var recipe = new PaletteRecipe(
			baseHueDegrees: 350, hueJitterDegrees: 6, harmony: Harmony.Monochrome,
			chroma: 0.20f, key: 0.10f, contrast: 0.55f, warningHueDegrees: Common.NavRedHueDegrees,
			overrides: [
				Common.NavGreenOverride(),
				new RoleOverride(ColorRole.Trim, 45f, 0.55f, 0.8f), // locked gold trim, never auto-shifted
			]);

		// Common.Cockpit() is absent from this list. In its place, after SilhouetteTrim, the
		// gold-cockpit-trim layer is masked by BlockKind.Cockpit and uses the Luxury skin at
		// expendability 0.
		Layer[] layers = [
			Common.InteriorDemotion(),
			Common.PanelVariation(fraction: 0.2f, skin: SkinRole.Rusted),
			Common.ShadeBelly(),
			Common.SilhouetteTrim(),
			Layers.Of("gold-cockpit-trim", Masks.Kind(BlockKind.Cockpit), ColorRole.Trim,
				threshold: 0.50f, skin: SkinRole.Luxury, expendability: 0), // gold confined to the bridge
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
			recipe, baseRole: ColorRole.Hull, SkinRole.Rusted, maxAccentCoverage: 0.1f,
			layers: layers);
	}

	private static SchemeDefinition Corsair()
	{
		// Chroma 0.55 around base hue 20 is the highest in this file, with jitter 15.
		var recipe = new PaletteRecipe(
			baseHueDegrees: 20, hueJitterDegrees: 15, harmony: Harmony.Analogous,
			chroma: 0.55f, key: 0.32f, contrast: 0.50f, warningHueDegrees: Common.NavRedHueDegrees,
			overrides: [Common.NavGreenOverride()]);

		// Weathered is passed for the panels, thrusters and base skin. The boarding chevron uses
		// four repeats at sweep 0.5, compared with eight at 0.4 in the corporate Construction
		// scheme.
		Layer[] layers = [
			Common.InteriorDemotion(),
			Common.PanelVariation(fraction: 0.3f, skin: SkinRole.Weathered),
			Common.ShadeBelly(),
			Common.SilhouetteTrim(),
			Common.Chevron(
				name: "boarding-stripe", role: ColorRole.Accent, axis: Axis.Right,
				count: 4f, sweep: 0.5f, expendability: 1), // diagonal boarding slash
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
			recipe, baseRole: ColorRole.Hull, SkinRole.Weathered, maxAccentCoverage: 0.16f,
			layers: layers);
	}

	private static SchemeDefinition Marauder()
	{
		// Complementary harmony around 350 with contrast 0.65, the highest here. The spikes layer
		// below paints in the Warning role, which this recipe sets from Common.NavRedHueDegrees.
		var recipe = new PaletteRecipe(
			baseHueDegrees: 350, hueJitterDegrees: 12, harmony: Harmony.Complementary,
			chroma: 0.50f, key: 0.22f, contrast: 0.65f, warningHueDegrees: Common.NavRedHueDegrees,
			overrides: [Common.NavGreenOverride()]);

		// This list has no PanelVariation or SilhouetteTrim. The jagged-plating layer in HullAlt
		// with Rusted skin and expendability 0 sits before ShadeBelly. The spikes layer covers
		// only exterior blocks with at least three exposed faces, at expendability 1.
		Layer[] layers = [
			Common.InteriorDemotion(),
			Layers.Of(
				"jagged-plating",
				Masks.And(Masks.Exterior(), Masks.Armor()),
				ColorRole.HullAlt,
				Fields.CellNoise(0.7f), // worley cell noise: jagged plating
				0.40f, SkinRole.Rusted, expendability: 0),
			Common.ShadeBelly(),
			Layers.Of(
				"spikes",
				Masks.And(Masks.Exterior(), Masks.Edges(minExposedFaces: 3)),
				ColorRole.Warning,
				Fields.Noise(freq: 2.5f, octaves: 2), // warning colour on edges where noise is high
				0.50f, expendability: 1),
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
			recipe, baseRole: ColorRole.Hull, SkinRole.Rusted, maxAccentCoverage: 0.18f,
			layers: layers);
	}
}
