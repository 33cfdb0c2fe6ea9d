/*
 * Builds the five Corporate liveries and adds them to a collection the caller supplies. Register
 * calls one private factory per livery in a fixed order. Each factory creates a new PaletteRecipe
 * and a Layer array, mostly from Common helpers, then wraps both in a SchemeDefinition with the
 * shared Collection and Style tags plus its own id and description. The class keeps no state
 * beyond its two constants, so the factories can run in any order.
 */
using System.Collections.Generic;

namespace PaintJob.App.Scheme.Library;

/// <summary>
/// "Classic"/"Corporate": brand-language liveries built from neutral greys and
/// single identity bands. Hazard markings use a locked yellow accent.
/// </summary>
internal static class CorporateSchemes
{
	public const string Style = "Corporate";
	public const string Collection = "Classic";


	/// <summary>
	/// Adds five new definitions on every call and checks for none already present, so calling it
	/// twice on a List leaves duplicates. The order of the calls sets their order in the
	/// collection.
	/// </summary>
	public static void Register(ICollection<SchemeDefinition> into)
	{
		into.Add(MiningCorp());
		into.Add(TransportCo());
		into.Add(SecurityFirm());
		into.Add(ResearchLab());
		into.Add(Construction());
	}

	// locked: hazard-yellow markings survive any randomized accent hue.
	private static SchemeDefinition MiningCorp()
	{
		// The accent override uses hue 48 and the same three numbers as Construction here and the
		// military Industrial scheme. Each scheme repeats the literals, so changing one leaves the
		// others unchanged.
		var recipe = new PaletteRecipe(
			baseHueDegrees: 45, hueJitterDegrees: 8, harmony: Harmony.Analogous,
			chroma: 0.20f, key: 0.55f, contrast: 0.40f, warningHueDegrees: Common.NavRedHueDegrees,
			overrides: [
				Common.NavGreenOverride(),
				new RoleOverride(ColorRole.Accent, 48f, 0.9f, 0.85f), // locked hazard-yellow accent/trim
			]);

		// Every layer array in this file starts with InteriorDemotion and ends with the port-red
		// and starboard-green nav layers. Here the hazard band runs from -0.05 to 0.05 on the fore
		// axis, a width of 0.1 centred on zero.
		Layer[] layers = [
			Common.InteriorDemotion(),
			Common.PanelVariation(fraction: 0.25f, skin: SkinRole.Industrial),
			Common.ShadeBelly(),
			Common.SilhouetteTrim(),
			Common.Band(
				name: "hazard-band", role: ColorRole.Accent, axis: Axis.Fore,
				lo: -0.05f, hi: 0.05f, expendability: 0), // a locked-yellow machinery belt midships
			Common.Thrusters(SkinRole.Industrial),
			Common.Weapons(),
			Common.Windows(),
			Common.Cockpit(),
			Common.Lights(),
			Common.NavPortRed(),
			Common.NavStarboardGreen(),
		];

		// maxAccentCoverage 0.1 matches SecurityFirm. Construction allows 0.2 and ResearchLab
		// allows 0.06.
		return new SchemeDefinition(
			Collection, Style, "Mining_Corp",
			"Neutral amber-grey body, one locked hazard-yellow midship band for machinery clearance.",
			recipe, baseRole: ColorRole.Hull, SkinRole.Industrial, maxAccentCoverage: 0.1f,
			layers: layers);
	}

	/// <summary>
	/// Like ResearchLab, this scheme adds no PanelVariation layer and keeps SkinRole.Keep as its
	/// base skin.
	/// </summary>
	private static SchemeDefinition TransportCo()
	{
		var recipe = new PaletteRecipe(
			baseHueDegrees: 205, hueJitterDegrees: 10, harmony: Harmony.Analogous,
			chroma: 0.25f, key: 0.68f, contrast: 0.35f, warningHueDegrees: Common.NavRedHueDegrees,
			overrides: [Common.NavGreenOverride()]);

		// The fleet band runs from -0.15 to -0.02 on the up axis. It is 0.13 wide and lies
		// entirely below zero, unlike the bands in the other corporate schemes, which are centred
		// on zero.
		Layer[] layers = [
			Common.InteriorDemotion(),
			Common.ShadeBelly(),
			Common.LightDeck(),
			Common.SilhouetteTrim(),
			Common.Band(
				name: "fleet-band", role: ColorRole.Accent, axis: Axis.Up,
				lo: -0.15f, hi: -0.02f, expendability: 0), // low fleet-owner band, waterline-level
			Common.Thrusters(),
			Common.Weapons(),
			Common.Windows(),
			Common.Cockpit(),
			Common.Lights(),
			Common.NavPortRed(),
			Common.NavStarboardGreen(),
		];

		return new SchemeDefinition(
			Collection, Style, "Transport_Co",
			"Clean white-blue fleet livery, no panel dither, one low fleet-identity band along the waterline.",
			recipe, baseRole: ColorRole.Hull, SkinRole.Keep, maxAccentCoverage: 0.08f,
			layers: layers);
	}

	private static SchemeDefinition SecurityFirm()
	{
		// Key 0.28 is the lowest in this file and contrast 0.50 is the highest.
		var recipe = new PaletteRecipe(
			baseHueDegrees: 0, hueJitterDegrees: 5, harmony: Harmony.Monochrome,
			chroma: 0.15f, key: 0.28f, contrast: 0.50f, warningHueDegrees: Common.NavRedHueDegrees,
			overrides: [Common.NavGreenOverride()]);

		// The identity band uses ColorRole.Warning rather than Accent. This recipe sets its
		// warning hue from Common.NavRedHueDegrees, and the band spans -0.04 to 0.04, a width of
		// 0.08.
		Layer[] layers = [
			Common.InteriorDemotion(),
			Common.PanelVariation(fraction: 0.2f, skin: SkinRole.Armored),
			Common.ShadeBelly(),
			Common.SilhouetteTrim(),
			Common.Band(
				name: "id-band", role: ColorRole.Warning, axis: Axis.Fore,
				lo: -0.04f, hi: 0.04f, expendability: 1), // single authoritative warning band
			Common.Thrusters(SkinRole.Armored),
			Common.Weapons(),
			Common.Windows(),
			Common.Cockpit(),
			Common.Lights(),
			Common.NavPortRed(),
			Common.NavStarboardGreen(),
		];

		return new SchemeDefinition(
			Collection, Style, "Security_Firm",
			"Authoritative charcoal-black hull, a single locked-red identity band echoing the port running light.",
			recipe, baseRole: ColorRole.Hull, SkinRole.Armored, maxAccentCoverage: 0.1f,
			layers: layers);
	}

	private static SchemeDefinition ResearchLab()
	{
		// Key 0.78 is the highest in this file and contrast 0.30 is the lowest.
		var recipe = new PaletteRecipe(
			baseHueDegrees: 190, hueJitterDegrees: 10, harmony: Harmony.Analogous,
			chroma: 0.20f, key: 0.78f, contrast: 0.30f, warningHueDegrees: Common.NavRedHueDegrees,
			overrides: [Common.NavGreenOverride()]);

		// At eleven layers this is the shortest list here. It has no PanelVariation or ShadeBelly,
		// and Windows comes before the stripe rather than after Weapons as in the other lists.
		Layer[] layers = [
			Common.InteriorDemotion(),
			Common.LightDeck(), // sterile near-white
			Common.SilhouetteTrim(),
			Common.Windows(),
			Common.Stripe(
				name: "lab-line", role: ColorRole.Accent, axis: Axis.Right, count: 1f,
				duty: 0f, skew: 0.03f, expendability: 0), // lone thin accent line
			Common.Thrusters(),
			Common.Weapons(),
			Common.Cockpit(),
			Common.Lights(),
			Common.NavPortRed(),
			Common.NavStarboardGreen(),
		];

		return new SchemeDefinition(
			Collection, Style, "Research_Lab",
			"Sterile pale cyan-white, generous glazing, one thin accent line, minimal markings by design.",
			recipe, baseRole: ColorRole.Hull, SkinRole.Keep, maxAccentCoverage: 0.06f,
			layers: layers);
	}

	// hazard chevrons: yellow on dark, high contrast for a functional purpose.
	private static SchemeDefinition Construction()
	{
		// Base hue 42 and jitter 8 sit close to MiningCorp's 45 and 8, and the locked accent
		// repeats MiningCorp's numbers exactly.
		var recipe = new PaletteRecipe(
			baseHueDegrees: 42, hueJitterDegrees: 8, harmony: Harmony.Analogous,
			chroma: 0.22f, key: 0.50f, contrast: 0.45f, warningHueDegrees: Common.NavRedHueDegrees,
			overrides: [
				Common.NavGreenOverride(),
				new RoleOverride(ColorRole.Accent, 48f, 0.9f, 0.85f), // locked hazard-yellow chevron colour
			]);

		// Eight chevrons at sweep 0.4 on the right axis, two more than the military Industrial
		// scheme uses at the same sweep. The 0.2 coverage cap below is the highest in this file.
		Layer[] layers = [
			Common.InteriorDemotion(),
			Common.PanelVariation(fraction: 0.3f, skin: SkinRole.Heavy),
			Common.ShadeBelly(),
			Common.SilhouetteTrim(),
			Common.Chevron(
				name: "hazard-chevron", role: ColorRole.Accent, axis: Axis.Right,
				count: 8f, sweep: 0.4f, expendability: 1), // dense diagonal hazard pattern, near-field
			Common.Thrusters(SkinRole.Heavy),
			Common.Weapons(),
			Common.Windows(),
			Common.Cockpit(),
			Common.Lights(),
			Common.NavPortRed(),
			Common.NavStarboardGreen(),
		];

		return new SchemeDefinition(
			Collection, Style, "Construction",
			"Heavy-duty grey body with dense locked hazard-yellow chevrons on every exposed corner.",
			recipe, baseRole: ColorRole.Hull, SkinRole.Heavy, maxAccentCoverage: 0.2f,
			layers: layers);
	}
}
