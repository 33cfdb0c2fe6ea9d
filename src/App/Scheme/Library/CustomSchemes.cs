using System.Collections.Generic;

namespace PaintJob.App.Scheme.Library;

/// <summary>
/// "Classic"/"Custom": 6 harmony variants whose base hue is left open
/// (<see cref="PaletteRecipe.BaseHueDegrees"/>=NaN) and picked at random, while the
/// harmony geometry around that hue stays fixed, stated in each variant's Description.
///
/// Composed, not built from scratch: the shared vocabulary (InteriorDemotion,
/// PanelVariation, ShadeBelly, SilhouetteTrim, Thrusters/Weapons/Windows,
/// Cockpit/Lights, nav colors) is one line each; what's actually distinctive per
/// variant is only the accent treatment.
/// </summary>
internal static class CustomSchemes
{
	/// <summary>
	/// Shares the "Classic" collection with the other libraries; Style keeps the variants apart.
	/// </summary>
	public const string Style = "Custom";
	public const string Collection = "Classic";


	/// <summary>
	/// Chroma and contrast rise with the number of hues in the harmony, from 0.28/0.35 for
	/// Monochrome up to 0.60/0.60 for Tetrad.
	/// </summary>
	public static void Register(ICollection<SchemeDefinition> into)
	{
		into.Add(Build("Monochrome", Harmony.Monochrome, chroma: 0.28f, contrast: 0.35f, extraAccent: false));
		into.Add(Build("Analogous", Harmony.Analogous, chroma: 0.40f, contrast: 0.45f, extraAccent: false));
		into.Add(Build("Complementary", Harmony.Complementary, chroma: 0.55f, contrast: 0.55f, extraAccent: true));
		into.Add(Build("Split", Harmony.SplitComplementary, chroma: 0.50f, contrast: 0.50f, extraAccent: true));
		into.Add(Build("Triad", Harmony.Triad, chroma: 0.55f, contrast: 0.55f, extraAccent: true));
		into.Add(Build("Tetrad", Harmony.Tetrad, chroma: 0.60f, contrast: 0.60f, extraAccent: true));
	}

	// extraAccent adds a second band in another harmony role so the
	// multi-hue variants (comp/split/triad/tetrad) actually read multi-hue
	// instead of collapsing to one accent colour.
	private static SchemeDefinition Build(string variant, Harmony harmony, float chroma, float contrast, bool extraAccent)
	{
		// NaN hue leaves the base hue open to be picked; every other recipe field is fixed per
		// variant.
		var recipe = new PaletteRecipe(
			baseHueDegrees: float.NaN,
			hueJitterDegrees: 12,
			harmony: harmony,
			chroma: chroma, key: 0.48f, contrast: contrast,
			warningHueDegrees: Common.NavRedHueDegrees,
			overrides: [Common.NavGreenOverride()]);

		// A list instead of an array, so the optional band can be appended after the nav lights.
		var layersList = new List<Layer>
		{
			Common.InteriorDemotion(),
			Common.PanelVariation(0.3f, SkinRole.Keep),
			Common.ShadeBelly(),
			Common.LightDeck(), // low deck highlight; composes with whatever base hue was picked
			Common.SilhouetteTrim(),
			Common.Stripe(name: "accent-stripe", role: ColorRole.Accent,
				axis: Axis.Fore, count: 1f, duty: 0f, skew: 0.14f, expendability: 1),
			Common.Thrusters(),
			Common.Weapons(),
			Common.Windows(),
			Common.Cockpit(),
			Common.Lights(),
			Common.NavPortRed(),
			Common.NavStarboardGreen(),
		};

		if (extraAccent)
		{
			// Appended last, after the nav lights; its expendability 2 puts it before the
			// expendability-1 accent stripe when the budget narrows or drops markings.
			layersList.Add(Common.Band(
				name: "secondary-band", role: ColorRole.Emissive,
				axis: Axis.Up, lo: -0.05f, hi: 0.05f, expendability: 2)); // harmony partner hue as accent band
		}

		// Multi-hue variants get an accent coverage cap of 0.16 against 0.1 for Monochrome and Analogous.
		return new SchemeDefinition(
			Collection, Style, variant,
			$"Generic composed hull scheme: base coat, panel variation, silhouette trim, functional accents and nav lights, built from the {harmony} harmony around whatever hue the player picks.",
			recipe, baseRole: ColorRole.Hull, SkinRole.Keep, maxAccentCoverage: extraAccent ? 0.16f : 0.1f,
			layers: [.. layersList]);
	}
}
