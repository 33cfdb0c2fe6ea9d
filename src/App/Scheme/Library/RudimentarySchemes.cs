/*
 * Provides the single baseline scheme, Classic/Rudimentary/Default, which SchemeLibrary.Default()
 * looks up as its fall-back.
 */
namespace PaintJob.App.Scheme.Library;

/// <summary>The baseline "Rudimentary/Default" scheme.</summary>
internal static class RudimentarySchemes
{
    public const string Style = "Rudimentary";
    public const string Collection = "Classic";

    public static void Register(System.Collections.Generic.ICollection<SchemeDefinition> into)
    {
        // That lookup uses "Classic", this class's Style constant and "Default", so changing
        // Collection or the variant string here breaks it unless the lookup changes too.
        into.Add(Default());
    }

    // ------------------------------------------------------------------
    // Tidying only: interior demotion, directional shading, a silhouette
    // trim and nothing else.
    // ------------------------------------------------------------------
    private static SchemeDefinition Default()
    {
        // Unlike every other recipe, the first argument is float.NaN and no overrides are given,
        // not even Common.NavGreenOverride. In keeping with that, the layer list has no nav,
        // thruster or light layers.
        var recipe = new PaletteRecipe(
            float.NaN, 10f, Harmony.Monochrome,
            0.25f, 0.45f, 0.40f, Common.NavRedHueDegrees,
            System.Array.Empty<RoleOverride>());

        var layers = new[]
        {
            Common.InteriorDemotion(),
            Common.ShadeBelly(),
            Common.LightDeck(),
            Common.SilhouetteTrim(),
        };

        return new SchemeDefinition(
            Collection, Style, "Default",
            "Interior demotion, directional shading and a silhouette trim: nothing more. Tidies a ship without imposing a livery.",
            recipe, baseRole: ColorRole.HullAlt, baseSkin: SkinRole.Plain,
            maxAccentCoverage: 0.06f, layers: layers);
    }
}
