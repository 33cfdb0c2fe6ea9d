/*
 * Lists the Classic collection's eight styles, each pairing a style name with the method that
 * registers that style's variants.
 */
namespace PaintJob.App.Scheme.Library
{
    // The Classic collection's registration record: its name and style roster.

    internal static class ClassicCollection
    {
        public const string Name = "Classic";

        public const string Label = "Classic";

        public static StyleRegistration[] Styles()
        {
            // Only Alien takes its name from its scheme class's constant; the other style names
            // are literals. AlienSchemes.Collection repeats the "Classic" string independently of
            // Name.
            return new StyleRegistration[]
            {
                new StyleRegistration("Rudimentary", RudimentarySchemes.Register),
                new StyleRegistration("Military", MilitarySchemes.Register),
                new StyleRegistration("Racing", RacingSchemes.Register),
                new StyleRegistration("Pirate", PirateSchemes.Register),
                new StyleRegistration("Corporate", CorporateSchemes.Register),
                new StyleRegistration(AlienSchemes.Style, AlienSchemes.Register),
                new StyleRegistration("Retro", RetroSchemes.Register),
                new StyleRegistration("Custom", CustomSchemes.Register),
            };
        }
    }
}
