/*
 * Builds the five Retro-style presets of the Classic collection and appends them in a fixed order
 * to whatever collection the caller passes to Register. Each private factory pairs a PaletteRecipe
 * with an ordered array of layers and wraps both in a SchemeDefinition tagged with the Collection
 * and Style constants below. SchemeLibrary accepts those definitions only when it registers this
 * method under the same labels. Every scheme here opens its layer list with InteriorDemotion and
 * closes it with the same seven entries, Thrusters through NavStarboardGreen; the layers in
 * between give each scheme its look.
 */
namespace PaintJob.App.Scheme.Library;

/// <summary>80s Neon, 50s Chrome, 70s Disco, 90s Cyber and Art Deco.</summary>
internal static class RetroSchemes
{
    /// <summary>
    /// Stamped into every definition built here. SchemeLibrary compares it, ignoring case, with the
    /// style label this class is registered under, and a mismatch makes the library constructor
    /// throw.
    /// </summary>
    public const string Style = "Retro";
    /// <summary>
    /// Likewise checked against the collection name passed to SchemeLibrary.RegisterCollection, so
    /// it must stay equal to that name, ignoring case.
    /// </summary>
    public const string Collection = "Classic";

    /// <summary>
    /// Appends rather than replaces, so the caller's collection may already hold entries. The call
    /// order here becomes the variant order reported by SchemeLibrary.Variants: 80s_Neon,
    /// 50s_Chrome, 70s_Disco, 90s_Cyber, Art_Deco.
    /// </summary>
    public static void Register(System.Collections.Generic.ICollection<SchemeDefinition> into)
    {
        into.Add(Neon80s());
        into.Add(Chrome50s());
        into.Add(Disco70s());
        into.Add(Cyber90s());
        into.Add(ArtDeco());
    }

    // ------------------------------------------------------------------
    // 80s Neon: a near-black body with a magenta accent stripe, cyan
    // neon edge tracing along the silhouette, and cyan-locked emissives.
    // ------------------------------------------------------------------
    private static SchemeDefinition Neon80s()
    {
        // Every recipe in this class passes Common.NavRedHueDegrees and lists
        // Common.NavGreenOverride first among its overrides. These go alongside the NavPortRed and
        // NavStarboardGreen layers that end each layer list.
        var recipe = new PaletteRecipe(
            310f, 10f, Harmony.SplitComplementary,
            0.90f, 0.20f, 0.70f, Common.NavRedHueDegrees,
            new[]
            {
                Common.NavGreenOverride(),
                new RoleOverride(ColorRole.Emissive, 185f, 0.90f, 0.90f)
            });

        // Neon is the skin for panel variation, thrusters and lights, matching this scheme's
        // baseSkin. The neon-accent stripe is the only entry in this list given an expendability.
        var layers = new[]
        {
            Common.InteriorDemotion(),
            Common.PanelVariation(fraction: 0.2f, skin: SkinRole.Neon),
            Common.ShadeBelly(),
            Common.SilhouetteTrim(),
            Common.EmissiveTrim(),
            Common.Stripe("neon-accent", ColorRole.Accent, Axis.Fore,
                count: 1f, duty: 0.10f, skew: 0.15f, expendability: 1),
            Common.Thrusters(skin: SkinRole.Neon),
            Common.Weapons(),
            Common.Windows(),
            Common.Cockpit(),
            Common.Lights(skin: SkinRole.Neon),
            Common.NavPortRed(),
            Common.NavStarboardGreen(),
        };

        // The maxAccentCoverage of 0.22 is the highest in this class; the other four schemes use
        // values from 0.14 to 0.20.
        return new SchemeDefinition(
            Collection, Style, "80s_Neon",
            "Near-black body, magenta accent stripe, cyan neon edge tracing and cyan-locked emissives.",
            recipe, baseRole: ColorRole.HullAlt, baseSkin: SkinRole.Neon,
            maxAccentCoverage: 0.22f, layers: layers);
    }

    // ------------------------------------------------------------------
    // 50s Chrome: a pastel coral body, a low whitewall hull band, and
    // near-neutral chrome trim on every silhouette edge.
    // ------------------------------------------------------------------
    private static SchemeDefinition Chrome50s()
    {
        var recipe = new PaletteRecipe(
            15f, 10f, Harmony.Complementary,
            0.45f, 0.60f, 0.40f, Common.NavRedHueDegrees,
            new[]
            {
                Common.NavGreenOverride(),
                // Near-neutral chrome: low saturation, high value.
                new RoleOverride(ColorRole.Trim, 210f, 0.05f, 0.85f)
            });

        // The whitewall band is given as a lo/hi range of -0.9 to -0.7 on the up axis, a 0.2-wide
        // slice near the low end. The chrome-trim layer is built directly with Layers.Of, whose
        // fifth argument, 0.5, sits in the position BloodAngelsSchemes passes by the name
        // threshold. Its SkinRole.Luxury is a layer skin, so it is not subject to SchemeLibrary's
        // base-coat check.
        var layers = new[]
        {
            Common.InteriorDemotion(),
            Common.ShadeBelly(),
            Common.LightDeck(),
            Common.SilhouetteTrim(),
            // A low whitewall band along the ship's up axis.
            Common.Band("whitewall-band", ColorRole.Accent, Axis.Up,
                lo: -0.9f, hi: -0.7f, expendability: 1),
            Layers.Of("chrome-trim", Masks.And(Masks.Exterior(), Masks.Edges(3)),
                ColorRole.Trim, Fields.Noise(2.2f, 2),
                0.5f, SkinRole.Luxury, expendability: 2),
            Common.Thrusters(skin: SkinRole.Keep),
            Common.Weapons(),
            Common.Windows(),
            Common.Cockpit(),
            Common.Lights(skin: SkinRole.Keep),
            Common.NavPortRed(),
            Common.NavStarboardGreen(),
        };

        // The base skin here is Clean, not the Luxury of the trim layer, because only baseSkin
        // goes through SkinFidelity.CanBeBaseCoat when the library registers this scheme.
        return new SchemeDefinition(
            Collection, Style, "50s_Chrome",
            "Pastel coral body, a low whitewall band, near-neutral chrome trim on every silhouette edge.",
            recipe, baseRole: ColorRole.HullAlt, baseSkin: SkinRole.Clean,
            maxAccentCoverage: 0.14f, layers: layers);
    }

    // ------------------------------------------------------------------
    // 70s Disco: warm triad body with gold mirrorball sparkle.
    // ------------------------------------------------------------------
    private static SchemeDefinition Disco70s()
    {
        var recipe = new PaletteRecipe(
            35f, 25f, Harmony.Triad,
            0.60f, 0.45f, 0.50f, Common.NavRedHueDegrees,
            new[]
            {
                Common.NavGreenOverride(),
                new RoleOverride(ColorRole.Emissive, 48f, 0.70f, 0.95f)
            });

        // mirrorball-sparkle is the only layer in this class with expendability 3. It paints the
        // Emissive role, which the recipe above overrides, using a CellPick field over the mask
        // built from Exterior and Armor.
        var layers = new[]
        {
            Common.InteriorDemotion(),
            Common.PanelVariation(fraction: 0.3f, skin: SkinRole.Keep),
            Common.ShadeBelly(),
            Common.SilhouetteTrim(),
            Layers.Of("mirrorball-sparkle",
                Masks.And(Masks.Exterior(), Masks.Armor()),
                ColorRole.Emissive, Fields.CellPick(0.25f, 0.06f),
                0.5f, SkinRole.Keep, expendability: 3),
            Common.Thrusters(skin: SkinRole.Keep),
            Common.Weapons(),
            Common.Windows(),
            Common.Cockpit(),
            Common.Lights(skin: SkinRole.Keep),
            Common.NavPortRed(),
            Common.NavStarboardGreen(),
        };

        return new SchemeDefinition(
            Collection, Style, "70s_Disco",
            "Warm gold-orange triad body with a sparse gold mirrorball-sparkle cell pattern across the plating.",
            recipe, baseRole: ColorRole.HullAlt, baseSkin: SkinRole.Clean,
            maxAccentCoverage: 0.18f, layers: layers);
    }

    // ------------------------------------------------------------------
    // 90s Cyber: blue-purple body, fine checker grid plating, and a thin
    // skewed violet data-line. A four-colour tetrad harmony.
    // ------------------------------------------------------------------
    private static SchemeDefinition Cyber90s()
    {
        // Uses Harmony.Tetrad; the other Retro recipes use SplitComplementary, Complementary or
        // Triad.
        var recipe = new PaletteRecipe(
            195f, 20f, Harmony.Tetrad,
            0.70f, 0.25f, 0.65f, Common.NavRedHueDegrees,
            new[]
            {
                Common.NavGreenOverride(),
                new RoleOverride(ColorRole.Emissive, 285f, 0.85f, 0.85f)
            });

        // grid-plating omits expendability, so the default of Layers.Of applies, and it paints
        // HullAlt, the same role as baseRole. data-line uses count 2, duty 0.03 and skew 0.5,
        // against the 80s Neon stripe's 1, 0.10 and 0.15.
        var layers = new[]
        {
            Common.InteriorDemotion(),
            Layers.Of("grid-plating", Masks.And(Masks.Exterior(), Masks.Armor()),
                ColorRole.HullAlt, Fields.Checker(0.55f), 0.5f, SkinRole.Neon),
            Common.ShadeBelly(),
            Common.SilhouetteTrim(),
            Common.Stripe("data-line", ColorRole.Emissive, Axis.Right,
                count: 2f, duty: 0.03f, skew: 0.5f, expendability: 2),
            Common.Thrusters(skin: SkinRole.Neon),
            Common.Weapons(),
            Common.Windows(),
            Common.Cockpit(),
            Common.Lights(skin: SkinRole.Neon),
            Common.NavPortRed(),
            Common.NavStarboardGreen(),
        };

        return new SchemeDefinition(
            Collection, Style, "90s_Cyber",
            "Fine checker grid plating in cyber blue-purple, thin skewed violet data-line, four-colour harmony.",
            recipe, baseRole: ColorRole.HullAlt, baseSkin: SkinRole.Neon,
            maxAccentCoverage: 0.20f, layers: layers);
    }

    // ------------------------------------------------------------------
    // Art Deco: black body with gold complementary chevron banding and
    // gold edges at every hard corner.
    // ------------------------------------------------------------------
    private static SchemeDefinition ArtDeco()
    {
        // This scheme overrides Trim rather than Emissive because its gold-edges layer paints the
        // Trim role.
        var recipe = new PaletteRecipe(
            45f, 8f, Harmony.Complementary,
            0.35f, 0.35f, 0.55f, Common.NavRedHueDegrees,
            new[]
            {
                Common.NavGreenOverride(),
                new RoleOverride(ColorRole.Trim, 45f, 0.60f, 0.85f)
            });

        // Both decorative layers pass their fields through Fields.Ramp and then threshold at 0.5:
        // the chevron field with 0.62 and 1, and the noise field with 0.15 and 0.85. The mask and
        // noise arguments of gold-edges repeat those of the 50s Chrome chrome-trim layer.
        var layers = new[]
        {
            Common.InteriorDemotion(),
            Common.ShadeBelly(),
            Common.SilhouetteTrim(),
            Layers.Of("deco-chevron", Masks.And(Masks.Exterior(), Masks.Armor()),
                ColorRole.Accent,
                Fields.Ramp(Fields.Chevron(Axis.Fore, 5f, 0.50f), 0.62f, 1f),
                0.5f, SkinRole.Keep, expendability: 1),
            Layers.Of("gold-edges", Masks.And(Masks.Exterior(), Masks.Edges(3)),
                ColorRole.Trim,
                Fields.Ramp(Fields.Noise(2.2f, 2), 0.15f, 0.85f),
                0.5f, SkinRole.Luxury, expendability: 2),
            Common.Thrusters(skin: SkinRole.Keep),
            Common.Weapons(),
            Common.Windows(),
            Common.Cockpit(),
            Common.Lights(skin: SkinRole.Keep),
            Common.NavPortRed(),
            Common.NavStarboardGreen(),
        };

        // Uses a Clean base skin with HullAlt as its base role, like 50s Chrome and 70s Disco.
        return new SchemeDefinition(
            Collection, Style, "Art_Deco",
            "Black-gold complementary elegance: symmetric chevron banding and gilt trim on every hard corner.",
            recipe, baseRole: ColorRole.HullAlt, baseSkin: SkinRole.Clean,
            maxAccentCoverage: 0.18f, layers: layers);
    }
}
