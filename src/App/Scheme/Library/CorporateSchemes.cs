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
	/// Adds the five corporate schemes in a fixed order; callers that list or pick by position see
	/// this order.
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
		// The second override pins the accent to hue 48, 0.9, 0.85, so the hazard band stays
		// yellow whatever the randomized hue.
		var recipe = new PaletteRecipe(
			Hue: 45, HueVariation: 8, Harmony: Harmony.Analogous,
			Chroma: 0.20f, Value: 0.55f, Contrast: 0.40f, Warn: 355f,
			overrides: [
				Common.NavGreenOverride(),
				new RoleOverride(ColorRole.Accent, 48f, 0.9f, 0.85f), // locked hazard-yellow accent/trim
			]);

		// Layer order runs from broad base passes to small functional parts, with nav lights last.
		Layer[] layers = [
			Common.InteriorDemotion(),
			Common.PanelVariation(strength: 0.25f, skinRole: SkinRole.Industrial),
			Common.ShadeBelly(),
			Common.SilhouetteTrim(),
			Common.Band(
				id: "hazard-band", role: ColorRole.Accent, axis: Axis.Fore,
				from: -0.05f, to: 0.05f, order: 0), // a locked-yellow machinery belt midships
			Common.Thrusters(SkinRole.Industrial),
			Common.Weapons(),
			Common.Windows(),
			Common.Cockpit(),
			Common.Lights(),
			Common.NavPortRed(),
			Common.NavStarboardGreen(),
		];

		// The panel variation strength passed here (0.1) differs from the 0.25 given to the
		// PanelVariation layer above; the two are set independently.
		return new SchemeDefinition(
			Collection, Style, "Mining_Corp",
			"Neutral amber-grey body, one locked hazard-yellow midship band for machinery clearance.",
			recipe, PanelVariation: ColorRole.Hull, SkinRole.Industrial, PanelVariationStrength: 0.1f,
			Layers: layers);
	}

	private static SchemeDefinition TransportCo()
	{
		var recipe = new PaletteRecipe(
			Hue: 205, HueVariation: 10, Harmony: Harmony.Analogous,
			Chroma: 0.25f, Value: 0.68f, Contrast: 0.35f, Warn: 355f,
			overrides: [Common.NavGreenOverride()]);

		// There is no PanelVariation layer, which matches the description's "no panel dither".
		Layer[] layers = [
			Common.InteriorDemotion(),
			Common.ShadeBelly(),
			Common.LightDeck(),
			Common.SilhouetteTrim(),
			Common.Band(
				id: "fleet-band", role: ColorRole.Accent, axis: Axis.Up,
				from: -0.15f, to: -0.02f, order: 0), // low fleet-owner band, waterline-level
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
			recipe, PanelVariation: ColorRole.Hull, SkinRole.Keep, PanelVariationStrength: 0.08f,
			Layers: layers);
	}

	private static SchemeDefinition SecurityFirm()
	{
		// Hue 0 with Monochrome harmony and value 0.28 gives the dark base; contrast 0.50
		// separates the band from it.
		var recipe = new PaletteRecipe(
			Hue: 0, HueVariation: 5, Harmony: Harmony.Monochrome,
			Chroma: 0.15f, Value: 0.28f, Contrast: 0.50f, Warn: 355f,
			overrides: [Common.NavGreenOverride()]);

		Layer[] layers = [
			Common.InteriorDemotion(),
			Common.PanelVariation(strength: 0.2f, skinRole: SkinRole.Armored),
			Common.ShadeBelly(),
			Common.SilhouetteTrim(),
			Common.Band(
				id: "id-band", role: ColorRole.Warning, axis: Axis.Fore,
				from: -0.04f, to: 0.04f, order: 1), // single authoritative warning band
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
			recipe, PanelVariation: ColorRole.Hull, SkinRole.Armored, PanelVariationStrength: 0.1f,
			Layers: layers);
	}

	private static SchemeDefinition ResearchLab()
	{
		var recipe = new PaletteRecipe(
			Hue: 190, HueVariation: 10, Harmony: Harmony.Analogous,
			Chroma: 0.20f, Value: 0.78f, Contrast: 0.30f, Warn: 355f,
			overrides: [Common.NavGreenOverride()]);

		// Windows is placed right after LightDeck and SilhouetteTrim here, earlier than in the
		// other corporate schemes.
		Layer[] layers = [
			Common.InteriorDemotion(),
			Common.LightDeck(), // sterile near-white
			Common.SilhouetteTrim(),
			Common.Windows(),
			Common.Stripe(
				id: "lab-line", role: ColorRole.Accent, axis: Axis.Right, sign: 1f,
				center: 0f, thickness: 0.03f, order: 0), // lone thin accent line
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
			recipe, PanelVariation: ColorRole.Hull, SkinRole.Keep, PanelVariationStrength: 0.06f,
			Layers: layers);
	}

	// hazard chevrons: yellow on dark, high contrast for a functional purpose.
	private static SchemeDefinition Construction()
	{
		// Same locked accent override as MiningCorp, so the chevrons keep hazard yellow.
		var recipe = new PaletteRecipe(
			Hue: 42, HueVariation: 8, Harmony: Harmony.Analogous,
			Chroma: 0.22f, Value: 0.50f, Contrast: 0.45f, Warn: 355f,
			overrides: [
				Common.NavGreenOverride(),
				new RoleOverride(ColorRole.Accent, 48f, 0.9f, 0.85f), // locked hazard-yellow chevron colour
			]);

		Layer[] layers = [
			Common.InteriorDemotion(),
			Common.PanelVariation(strength: 0.3f, skinRole: SkinRole.Heavy),
			Common.ShadeBelly(),
			Common.SilhouetteTrim(),
			Common.Chevron(
				id: "hazard-chevron", role: ColorRole.Accent, axis: Axis.Right,
				frequency: 8f, density: 0.4f, order: 1), // dense diagonal hazard pattern, near-field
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
			recipe, PanelVariation: ColorRole.Hull, SkinRole.Heavy, PanelVariationStrength: 0.2f,
			Layers: layers);
	}
}
