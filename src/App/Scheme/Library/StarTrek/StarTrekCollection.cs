/*
 * Lists the six Star Trek styles with their Register methods, and Styles returns a newly built
 * array on each call. Each style string is a separate literal from that class's Style constant.
 */
namespace PaintJob.App.Scheme.Library.StarTrek;

internal static class StarTrekCollection
{
    public const string Name = "StarTrek";
    public const string Label = "Star Trek";

    public static StyleRegistration[] Styles() =>
    [
        new StyleRegistration("Starfleet", StarfleetSchemes.Register),
        new StyleRegistration("Klingon", KlingonSchemes.Register),
        new StyleRegistration("Romulan", RomulanSchemes.Register),
        new StyleRegistration("Borg", BorgSchemes.Register),
        new StyleRegistration("Cardassian", CardassianSchemes.Register),
        new StyleRegistration("Ferengi", FerengiSchemes.Register),
    ];
}
