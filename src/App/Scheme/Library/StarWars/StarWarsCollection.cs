/*
 * Pairs six style names with their Register callbacks in a fixed order. Styles() returns a new
 * array on each call, and Name matches the Collection constant of the scheme classes shown.
 */
namespace PaintJob.App.Scheme.Library.StarWars;

internal static class StarWarsCollection
{
    public const string Name = "StarWars";
    public const string Label = "Star Wars";

    public static StyleRegistration[] Styles() => new[]
    {
        new StyleRegistration("Empire", EmpireSchemes.Register),
        new StyleRegistration("Rebellion", RebellionSchemes.Register),
        new StyleRegistration("Republic", RepublicSchemes.Register),
        new StyleRegistration("Separatist", SeparatistSchemes.Register),
        new StyleRegistration("Mandalorian", MandalorianSchemes.Register),
        new StyleRegistration("FirstOrder", FirstOrderSchemes.Register),
    };
}
