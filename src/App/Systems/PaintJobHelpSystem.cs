/*
 * Builds the help text for the /paint command family and shows it as a mission screen. The command
 * reference is fixed text. The catalogue section is worked out from the scheme library each time
 * the help is shown, so it lists the collections and style and variant totals that are loaded at
 * that moment.
 */
using System;
using System.Linq;
using System.Text;
using PaintJob.App.Scheme;
using VRage.Game.ModAPI;
using Sandbox.ModAPI;

namespace PaintJob.App.Systems {

    public class PaintJobHelpSystem : IPaintJobHelpSystem {

        private readonly ISchemeLibrary _library;

        public PaintJobHelpSystem(ISchemeLibrary library) {
            _library = library;
        }

        public void DisplayHelp() {
            var collections = _library.Collections();
            // The style total is the sum of each collection's style count. For example,
            // collections holding 3 and 5 styles give 8.
            int totalStyles = collections.Sum(c => _library.Styles(c).Count);
            // The variant total is taken from the size of the library's flat All() list, not by
            // adding up variants per style.
            int totalVariants = _library.All().Count;

            StringBuilder helpText = new StringBuilder();
            helpText.AppendLine("=== PAINT JOB DESIGNER ===");
            helpText.AppendLine();
            helpText.AppendLine("Apply generated paint schemes to your grids!");
            helpText.AppendLine();
            helpText.AppendLine("COMMANDS:");
            helpText.AppendLine("  /paint                                Open the Paint Designer GUI");
            helpText.AppendLine("  /paint help                           Show this help");
            helpText.AppendLine("  /paint [collection] [style] [variant] [--hue N] [--nonce N]");
            helpText.AppendLine("                                        Paint the grid under your crosshair");
            helpText.AppendLine("  /paint undo                           Revert the last paint job on the targeted grid");
            helpText.AppendLine("  /paint reroll                         Repaint the targeted grid with a new seed");
            helpText.AppendLine("  /paint list                           List collections");
            helpText.AppendLine("  /paint list <collection>              List a collection's styles");
            helpText.AppendLine("  /paint list <collection> <style>      List a style's variants");
            helpText.AppendLine();

            helpText.AppendLine($"AVAILABLE COLLECTIONS ({collections.Count} collections, {totalStyles} styles, {totalVariants} variants):");
            foreach (var col in collections) {
                helpText.AppendLine($"  • {_library.CollectionLabel(col)} ({_library.Styles(col).Count} styles)");
            }

            helpText.AppendLine();
            helpText.AppendLine("Each grid gets unique variation based on its seed and the nonce you paint it with.");

            // The title is set, the two heading strings are left empty, and no close callback is
            // given. The body text is the only content, and the button simply dismisses the
            // screen.
            MyAPIGateway.Utilities.ShowMissionScreen(
                "Paint Job Help",
                "",
                "",
                helpText.ToString(),
                null,
                "Close"
            );
        }
    }
}
