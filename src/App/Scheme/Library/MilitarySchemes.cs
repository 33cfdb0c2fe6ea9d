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
	/// Adds the five military schemes in a fixed order.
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
		// Every recipe sets Warn to 355 and adds the nav green override, so red and green nav
		// colours stay fixed whatever the hue.
		var recipe = new PaletteRecipe(
			Hue: 205, HueVariation: 15, Harmony: Harmony.Analogous,
			Chroma: 0.35f, Value: 0.42f, Contrast: 0.55f, Warn: 355f,
			overrides: [Common.NavGreenOverride()]);

		// one high-contrast accent stripe on a near-neutral base.
		Layer[] layers = [
			Common.InteriorDemotion(),
			Common.PanelVariation(strength: 0.3f, skinRole: SkinRole.Camo),
			Common.ShadeBelly(),
			Common.LightDeck(),
			Common.SilhouetteTrim(),
			Common.Stripe(
				id: "unit-band", role: ColorRole.Accent, axis: Axis.Fore, sign: 1f,
				center: 0f, thickness: 0.12f, order: 1), // middle unit stripe
			Common.Thrusters(SkinRole.Heavy),
			Common.Weapons(),
			Common.Windows(),
			Common.Cockpit(),
			Common.Lights(),
			Common.NavPortRed(),
			Common.NavStarboardGreen(),
		];

		return new SchemeDefinition(
			Collection, Style, "Standard",
			"Balanced combat livery: steel-blue armour, dark belly, a single unit-identity band.",
			recipe, PanelVariation: ColorRole.Hull, SkinRole.Camo, PanelVariationStrength: 0.12f,
			Layers: layers);
	}

	private static SchemeDefinition Stealth()
	{
		var recipe = new PaletteRecipe(
			Hue: 220, HueVariation: 5, Harmony: Harmony.Monochrome,
			Chroma: 0.08f, Value: 0.16f, Contrast: 0.30f, Warn: 355f,
			overrides: [Common.NavGreenOverride()]);

		// Lights and LightDeck are left out and nothing marks the hull, matching "no deck
		// highlight, no markings".
		Layer[] layers = [
			Common.InteriorDemotion(),
			Common.PanelVariation(strength: 0.12f, skinRole: SkinRole.Heavy),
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
			recipe, PanelVariation: ColorRole.Hull, SkinRole.Heavy, PanelVariationStrength: 0.05f,
			Layers: layers);
	}

	private static SchemeDefinition Asteroid()
	{
		// HueVariation 20 is the widest among the military schemes, letting the brown-grey camo
		// drift further.
		var recipe = new PaletteRecipe(
			Hue: 30, HueVariation: 20, Harmony: Harmony.Analogous,
			Chroma: 0.25f, Value: 0.35f, Contrast: 0.45f, Warn: 355f,
			overrides: [Common.NavGreenOverride()]);

		// CamoBlotches takes the place of PanelVariation; threshold 0.52 decides how much of the
		// hull the blotches cover.
		Layer[] layers = [
			Common.InteriorDemotion(),
			Common.CamoBlotches(strength: 0.6f, threshold: 0.52f, skinRole: SkinRole.Rusted),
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
			recipe, PanelVariation: ColorRole.Hull, SkinRole.Rusted, PanelVariationStrength: 0.15f,
			Layers: layers);
	}

	// hazard chevrons use a locked accent (48°, 0.90, 0.85),
	// NOT overridable by the accent hue.
	private static SchemeDefinition Industrial()
	{
		// The locked accent at 48, 0.9, 0.85 overrides the analogous hue 40, so the chevrons stay
		// yellow.
		var recipe = new PaletteRecipe(
			Hue: 40, HueVariation: 10, Harmony: Harmony.Analogous,
			Chroma: 0.20f, Value: 0.38f, Contrast: 0.50f, Warn: 355f,
			overrides: [
				Common.NavGreenOverride(),
				new RoleOverride(ColorRole.Accent, 48f, 0.9f, 0.85f), // locked hazard-yellow chevron colour
			]);

		Layer[] layers = [
			Common.InteriorDemotion(),
			Common.PanelVariation(strength: 0.3f, skinRole: SkinRole.Industrial),
			Common.ShadeBelly(),
			Common.LightDeck(),
			Common.SilhouetteTrim(),
			Common.Chevron(
				id: "hazard-chevron", role: ColorRole.Accent, axis: Axis.Right,
				frequency: 6f, density: 0.4f, order: 1), // locked hazard-yellow corner chevrons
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
			recipe, PanelVariation: ColorRole.Hull, SkinRole.Industrial, PanelVariationStrength: 0.18f,
			Layers: layers);
	}

	private static SchemeDefinition DeepSpace()
	{
		// Value 0.20 with contrast 0.70 gives a near-black hull with strongly separated roles.
		var recipe = new PaletteRecipe(
			Hue: 225, HueVariation: 10, Harmony: Harmony.Complementary,
			Chroma: 0.40f, Value: 0.20f, Contrast: 0.70f, Warn: 355f,
			overrides: [Common.NavGreenOverride()]);

		Layer[] layers = [
			Common.InteriorDemotion(),
			Common.PanelVariation(strength: 0.25f, skinRole: SkinRole.Frozen),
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
			recipe, PanelVariation: ColorRole.Hull, SkinRole.Frozen, PanelVariationStrength: 0.14f,
			Layers: layers);
	}
}
