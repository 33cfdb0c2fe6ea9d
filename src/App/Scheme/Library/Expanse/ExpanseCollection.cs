/*
 * Lists the five Expanse styles, pairing each name with the Register method that fills a
 * collection with that style's schemes; Styles builds a new array on every call.
 */
namespace PaintJob.App.Scheme.Library.Expanse;

internal static class ExpanseCollection
{
    public const string Name = "Expanse";
    public const string Label = "The Expanse";

    public static StyleRegistration[] Styles() =>
    [
        new StyleRegistration("UNN", UNNSchemes.Register),
        new StyleRegistration("MCRN", MCRNSchemes.Register),
        new StyleRegistration("Belter", BelterSchemes.Register),
        new StyleRegistration("FreeNavy", FreeNavySchemes.Register),
        new StyleRegistration("Protogen", ProtogenSchemes.Register),
    ];
}
