/*
 * Builds the five Military liveries and appends them to the caller's collection in the order
 * Standard, Stealth, Asteroid, Industrial, DeepSpace. Each private factory returns a new
 * SchemeDefinition made from a PaletteRecipe, a Layer array of Common helpers and the shared
 * Collection and Style tags. Nothing is cached or shared between calls. Every layer array starts
 * with InteriorDemotion and ends with the two nav layers, and each livery chooses the skins,
 * markings and highlights in between.
 */
using System.Collections.Generic;

namespace PaintJob.App.Scheme.Library;

/// <summary>
/// "Classic"/"Military": low-chroma combat liveries. Hazard yellow is reserved
/// for locked functional markings only; nav lights always keep their own hues.
/// </summary>
internal static class MilitarySchemes
{
	public const string Style = "Military";
	public const string Collection = "Classic";


	/// <summary>
	/// Appends five fresh definitions per call and does not deduplicate them.
	/// </summary>
	public static void Register(ICollection<SchemeDefinition> into)
	{
		into.Add(Standard());
		into.Add(Stealth());
		into.Add(Asteroid());
		into.Add(Industrial());
		into.Add(DeepSpace());
	}

	private static SchemeDefinition Standard()
	{
		// Every recipe sets the warning hue to the nav red and adds the nav green override, so red and green nav
		// colours stay fixed whatever the hue.
		var recipe = new PaletteRecipe(
			baseHueDegrees: 205, hueJitterDegrees: 15, harmony: Harmony.Analogous,
			chroma: 0.35f, key: 0.42f, contrast: 0.55f, warningHueDegrees: Common.NavRedHueDegrees,
			overrides: [Common.NavGreenOverride()]);

		// one high-contrast accent stripe on a near-neutral base.
		Layer[] layers = [
			Common.InteriorDemotion(),
			Common.PanelVariation(fraction: 0.3f, skin: SkinRole.Camo),
			Common.ShadeBelly(),
			Common.LightDeck(),
			Common.SilhouetteTrim(),
			Common.Stripe(
				name: "unit-band", role: ColorRole.Accent, axis: Axis.Fore, count: 1f,
				duty: 0f, skew: 0.12f, expendability: 1), // middle unit stripe
			Common.Thrusters(SkinRole.Heavy),
			Common.Weapons(),
			Common.Windows(),
			Common.Cockpit(),
			Common.Lights(),
			Common.NavPortRed(),
			Common.NavStarboardGreen(),
		];

		// The base skin Camo matches the PanelVariation skin, while thrusters get Heavy.
		// maxAccentCoverage 0.12 falls between Stealth's 0.05 and Industrial's 0.18.
		return new SchemeDefinition(
			Collection, Style, "Standard",
			"Balanced combat livery: steel-blue armour, dark belly, a single unit-identity band.",
			recipe, baseRole: ColorRole.Hull, SkinRole.Camo, maxAccentCoverage: 0.12f,
			layers: layers);
	}

	/// <summary>
	/// Chroma 0.08 and key 0.16 are the lowest in this file, and jitter 5 is the narrowest.
	/// </summary>
	private static SchemeDefinition Stealth()
	{
		var recipe = new PaletteRecipe(
			baseHueDegrees: 220, hueJitterDegrees: 5, harmony: Harmony.Monochrome,
			chroma: 0.08f, key: 0.16f, contrast: 0.30f, warningHueDegrees: Common.NavRedHueDegrees,
			overrides: [Common.NavGreenOverride()]);

		// At ten layers this is the fewest in the file. It has no LightDeck and no marking, and
		// unlike every other military list it has no Common.Lights(). PanelVariation fraction 0.12
		// is under half the 0.25 to 0.3 used by the other lists that include one.
		Layer[] layers = [
			Common.InteriorDemotion(),
			Common.PanelVariation(fraction: 0.12f, skin: SkinRole.Heavy),
			Common.ShadeBelly(),
			Common.SilhouetteTrim(),
			Common.Thrusters(SkinRole.Heavy),
			Common.Weapons(),
			Common.Windows(),
			Common.Cockpit(),
			Common.NavPortRed(),
			Common.NavStarboardGreen(),
		];

		return new SchemeDefinition(
			Collection, Style, "Stealth",
			"Radar-black, near-flat value, deliberately sparse panelling. No deck highlight, no markings.",
			recipe, baseRole: ColorRole.Hull, SkinRole.Heavy, maxAccentCoverage: 0.05f,
			layers: layers);
	}

	private static SchemeDefinition Asteroid()
	{
		// A hue jitter of 20 is the widest among the military schemes, letting the brown-grey camo
		// drift further.
		var recipe = new PaletteRecipe(
			baseHueDegrees: 30, hueJitterDegrees: 20, harmony: Harmony.Analogous,
			chroma: 0.25f, key: 0.35f, contrast: 0.45f, warningHueDegrees: Common.NavRedHueDegrees,
			overrides: [Common.NavGreenOverride()]);

		// CamoBlotches at scale 0.6 and threshold 0.52 takes the place of PanelVariation. The
		// blotches and base skin use Rusted while thrusters use Weathered, and there is no
		// LightDeck or marking layer.
		Layer[] layers = [
			Common.InteriorDemotion(),
			Common.CamoBlotches(scale: 0.6f, threshold: 0.52f, skin: SkinRole.Rusted),
			Common.ShadeBelly(),
			Common.SilhouetteTrim(),
			Common.Thrusters(SkinRole.Weathered),
			Common.Weapons(),
			Common.Windows(),
			Common.Cockpit(),
			Common.Lights(),
			Common.NavPortRed(),
			Common.NavStarboardGreen(),
		];

		return new SchemeDefinition(
			Collection, Style, "Asteroid",
			"Rock-camo blotches in desaturated browns and greys for rubble-field patrols.",
			recipe, baseRole: ColorRole.Hull, SkinRole.Rusted, maxAccentCoverage: 0.15f,
			layers: layers);
	}

	// hazard chevrons use a locked accent (48°, 0.90, 0.85),
	// NOT overridable by the accent hue.
	private static SchemeDefinition Industrial()
	{
		// These accent numbers match the MiningCorp and Construction overrides, but they are
		// separate literals. Keeping the three yellows identical means editing every copy.
		var recipe = new PaletteRecipe(
			baseHueDegrees: 40, hueJitterDegrees: 10, harmony: Harmony.Analogous,
			chroma: 0.20f, key: 0.38f, contrast: 0.50f, warningHueDegrees: Common.NavRedHueDegrees,
			overrides: [
				Common.NavGreenOverride(),
				new RoleOverride(ColorRole.Accent, 48f, 0.9f, 0.85f), // locked hazard-yellow chevron colour
			]);

		// Six chevrons at sweep 0.4 with expendability 1, two fewer than Construction uses at the
		// same sweep. The 0.18 coverage cap below is the highest among the military schemes.
		Layer[] layers = [
			Common.InteriorDemotion(),
			Common.PanelVariation(fraction: 0.3f, skin: SkinRole.Industrial),
			Common.ShadeBelly(),
			Common.LightDeck(),
			Common.SilhouetteTrim(),
			Common.Chevron(
				name: "hazard-chevron", role: ColorRole.Accent, axis: Axis.Right,
				count: 6f, sweep: 0.4f, expendability: 1), // locked hazard-yellow corner chevrons
			Common.Thrusters(SkinRole.Industrial),
			Common.Weapons(),
			Common.Windows(),
			Common.Cockpit(),
			Common.Lights(),
			Common.NavPortRed(),
			Common.NavStarboardGreen(),
		];

		return new SchemeDefinition(
			Collection, Style, "Industrial",
			"Utilitarian grey-tan hull with locked-hazard-yellow chevron bands on exposed corners.",
			recipe, baseRole: ColorRole.Hull, SkinRole.Industrial, maxAccentCoverage: 0.18f,
			layers: layers);
	}

	private static SchemeDefinition DeepSpace()
	{
		// This is the only military recipe with Complementary harmony. Its contrast of 0.70 is the
		// highest here and pairs with a dark key of 0.20.
		var recipe = new PaletteRecipe(
			baseHueDegrees: 225, hueJitterDegrees: 10, harmony: Harmony.Complementary,
			chroma: 0.40f, key: 0.20f, contrast: 0.70f, warningHueDegrees: Common.NavRedHueDegrees,
			overrides: [Common.NavGreenOverride()]);

		// Frozen is passed for the panels and base skin, and Heavy for the thrusters. EmissiveTrim
		// takes the slot after SilhouetteTrim, where Standard and Industrial put their marking.
		Layer[] layers = [
			Common.InteriorDemotion(),
			Common.PanelVariation(fraction: 0.25f, skin: SkinRole.Frozen),
			Common.ShadeBelly(),
			Common.SilhouetteTrim(), // deliberately NO LightDeck: high contrast already from range
			Common.EmissiveTrim(),   // long-patrol visibility via edge tracing
			Common.Thrusters(SkinRole.Heavy),
			Common.Weapons(),
			Common.Windows(),
			Common.Cockpit(),
			Common.Lights(),
			Common.NavPortRed(),
			Common.NavStarboardGreen(),
		];

		return new SchemeDefinition(
			Collection, Style, "Deep_Space",
			"Near-black navy hull, high value contrast, emissive edge tracing for long-patrol visibility.",
			recipe, baseRole: ColorRole.Hull, SkinRole.Frozen, maxAccentCoverage: 0.14f,
			layers: layers);
	}
}
