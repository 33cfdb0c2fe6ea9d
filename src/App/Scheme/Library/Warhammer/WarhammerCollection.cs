namespace PaintJob.App.Scheme.Library.Warhammer;

/// <summary>
/// Registers the Warhammer 40,000 styles. Each name here matches the Style constant of its scheme
/// class.
/// </summary>
internal static class WarhammerCollection
{
    public const string Name = "Warhammer";
    public const string Label = "Warhammer 40,000";

    /// <summary>
    /// Imperial Navy comes first, so its bare-bones Retribution is what the single word
    /// "Warhammer" resolves to.
    /// </summary>
    public static StyleRegistration[] Styles() =>
    [
        new StyleRegistration(ImperialNavySchemes.Style, ImperialNavySchemes.Register),
        new StyleRegistration(AdeptusMechanicusSchemes.Style, AdeptusMechanicusSchemes.Register),
        new StyleRegistration(BloodAngelsSchemes.Style, BloodAngelsSchemes.Register),
    ];
}
