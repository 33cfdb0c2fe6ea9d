/*
 * Lists the six Stargate styles, pairing each style name with its Register method. Styles builds a
 * new array on every call, and three entries pass literal names instead of a Style constant.
 */
namespace PaintJob.App.Scheme.Library.Stargate;

internal static class StargateCollection
{
    public const string Name = "Stargate";
    public const string Label = "Stargate";

    public static StyleRegistration[] Styles() => new[]
    {
        new StyleRegistration(TauriSchemes.Style, TauriSchemes.Register),
        new StyleRegistration("Goauld", GoauldSchemes.Register),
        new StyleRegistration("Asgard", AsgardSchemes.Register),
        new StyleRegistration(WraithSchemes.Style, WraithSchemes.Register),
        new StyleRegistration("Ori", OriSchemes.Register),
        new StyleRegistration(ReplicatorsSchemes.Style, ReplicatorsSchemes.Register),
    };
}
