/*
 * Handles tokenised chat input that begins with "/paint" and turns it into library lookups, paint
 * service calls and on-screen messages. Interpret looks at the first word after the command and
 * sends it to help, undo, reroll or list; any other word starts a paint request. A paint request
 * resolves the scheme name, then the flags, then the target grid, in that order. This means a bad
 * name is reported before a bad flag, and the grid is only looked up once both are valid.
 * Successful paints are recorded per grid entity id, and reroll reads that record back to repaint
 * with the next nonce.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using VRage.Game.ModAPI;
using PaintJob.App.Paint;
using PaintJob.App.Scheme;
using PaintJob.GUI;
using PaintJob.GUI.RichHud;
using PaintJob.Shared.Plugin;
using Sandbox;
using Sandbox.Game.Entities;
using Sandbox.Graphics.GUI;
using Sandbox.Game;
using Sandbox.ModAPI;

namespace PaintJob.App.Systems {

    /// <summary>
    /// Parses the <c>/paint</c> chat command family and dispatches to
    /// <see cref="IPaintService"/>. Grammar is
    /// <c>/paint [collection [style [variant]]] [--hue N] [--nonce N]</c>; any
    /// unambiguous name resolves with missing parts filled by each group's
    /// default, <c>list</c> browses the catalogue, <c>undo</c> reverts the
    /// targeted grid, and <c>reroll</c> re-applies the previous job with a new
    /// seed.
    /// </summary>
    public class CommandInterpreter : ICommandInterpreter {

        private readonly IPaintJobHelpSystem _helpSystem;
        private readonly IPaintService _paintService;
        private readonly PaintPreviewRenderer _previewRenderer;
        private readonly PaintJobWindow _paintJobWindow;

        /// <summary>
        /// The window may be null. OpenPaintGui checks for null before using it and falls back to
        /// the native screen.
        /// </summary>
        public CommandInterpreter(IPaintJobHelpSystem helpSystem, IPaintService paintService,
                                  PaintPreviewRenderer previewRenderer, PaintJobWindow paintJobWindow) {
            _helpSystem = helpSystem;
            _paintService = paintService;
            _previewRenderer = previewRenderer;
            _paintJobWindow = paintJobWindow;
        }

        /// <summary>Remembers the last job applied per grid so reroll ignores focus changes.</summary>
        private readonly Dictionary<long, PaintMemory> _lastPaint = new Dictionary<long, PaintMemory>();

        /// <summary>
        /// The command word is compared case-insensitively, so "/PAINT" is accepted. Input whose
        /// first token is anything else is ignored silently, with no message.
        /// </summary>
        public void Interpret(string[] args) {
            if (args.Length == 0 || args[0].ToLowerInvariant() != "/paint") {
                return;
            }

            string[] tail = args.Skip(1).ToArray();
            if (tail.Length == 0) {
                OpenPaintGui();
                return;
            }

            // A scheme name equal to "help", "undo", "reroll" or "list" is read as the subcommand
            // here and never reaches Paint as its first word.
            string sub = tail[0].ToLowerInvariant();
            string[] subTail = tail.Skip(1).ToArray();
            switch (sub) {
                case "help":
                    _helpSystem.DisplayHelp();
                    return;
                case "undo":
                    Undo();
                    return;
                case "reroll":
                    Reroll();
                    return;
                case "list":
                    List(subTail);
                    return;
                default:
                    // The whole tail is passed on, including its first token, because that token
                    // is part of the scheme name.
                    Paint(tail);
                    return;
            }
        }

        /// <summary>
        /// Every token before the first one that starts with "--" is a name word, and everything
        /// from that token on is handed to TryParseFlags. For "neon dusk --hue 120 extra", words is
        /// ["neon", "dusk"], "120" is consumed as the hue value, and "extra" is rejected as an
        /// unknown option.
        /// </summary>
        private void Paint(string[] args) {
            int flagStart = 0;
            while (flagStart < args.Length && !args[flagStart].StartsWith("--")) {
                flagStart++;
            }

            string[] words = args.Take(flagStart).ToArray();
            if (words.Length == 0) {
                Notify("Specify a collection, style, or variant. Use '/paint list' to browse the catalogue.");
                return;
            }

            if (!SchemeResolver.TryResolve(_paintService.Library, words, out SchemeDefinition scheme, out string resolveError)) {
                Notify(resolveError);
                return;
            }

            if (!TryParseFlags(args, flagStart, out float hue, out uint nonce, out string flagError)) {
                Notify(flagError);
                return;
            }

            if (!TryResolveTarget(out MyCubeGrid grid, out string reason)) {
                Notify(reason);
                return;
            }

            Execute(grid, scheme.Collection, scheme.Style, scheme.Variant, nonce, hue);
        }

        private void Undo() {
            if (!TryResolveTarget(out MyCubeGrid grid, out string reason)) {
                Notify(reason);
                return;
            }

            // Undo does not clear the remembered job, so a later reroll on the same grid still
            // builds on the last successful paint.
            Report(_paintService.Undo(grid));
        }

        /// <summary>
        /// Because Execute stores the new nonce on success, repeated rerolls advance it one step at
        /// a time (0, 1, 2, …). The remembered hue is reused as it is, so a job painted without
        /// --hue is rerolled with NaN again.
        /// </summary>
        private void Reroll() {
            if (!TryResolveTarget(out MyCubeGrid grid, out string reason)) {
                Notify(reason);
                return;
            }

            if (!_lastPaint.TryGetValue(grid.EntityId, out PaintMemory memory)) {
                Notify("Apply a paint job to this grid first");
                return;
            }

            Execute(grid, memory.Collection, memory.Style, memory.Variant, memory.Nonce + 1, memory.Hue);
        }

        /// <summary>
        /// With no argument this lists collections, with one it lists that collection's styles, and
        /// with two it lists a style's variants. Any tokens after the second are ignored. Here
        /// names must match exactly apart from letter case; no partial matching is done.
        /// </summary>
        private void List(string[] tail) {
            ISchemeLibrary library = _paintService.Library;

            if (tail.Length == 0) {
                string collections = string.Join(", ", library.Collections()
                    .Select(c => $"{library.CollectionLabel(c)} ({library.Styles(c).Count} styles)"));
                MyAPIGateway.Utilities.ShowMessage("PaintJob", "Collections: " + collections);
                return;
            }

            string collection = ResolveToken(library.Collections(), tail[0]);
            if (collection == null) {
                Notify($"Unknown collection '{tail[0]}'. Valid collections: {string.Join(", ", library.Collections())}");
                return;
            }

            if (tail.Length == 1) {
                IList<string> styles = library.Styles(collection);
                string names = string.Join(", ", styles.Select(s => $"{Naming.Humanize(s)} ({library.Variants(collection, s).Count})"));
                MyAPIGateway.Utilities.ShowMessage("PaintJob", $"{library.CollectionLabel(collection)} styles: {names}");
                return;
            }

            string style = ResolveToken(library.Styles(collection), tail[1]);
            if (style == null) {
                Notify($"Unknown style '{tail[1]}' in '{library.CollectionLabel(collection)}'. Valid styles: {string.Join(", ", library.Styles(collection))}");
                return;
            }

            IList<string> variants = library.Variants(collection, style);
            string variantNames = string.Join(", ", variants.Select(Naming.Humanize));
            MyAPIGateway.Utilities.ShowMessage("PaintJob", $"{library.CollectionLabel(collection)}/{Naming.Humanize(style)} variants: {variantNames}");
        }

        /// <summary>
        /// The lookup result is passed straight to CanPaint, so the service both judges a miss or
        /// an unpaintable grid and supplies the text shown to the player.
        /// </summary>
        private bool TryResolveTarget(out MyCubeGrid grid, out string reason) {
            grid = GridTargeting.GetGridInFrontOfPlayer(500.0);
            return _paintService.CanPaint(grid, out reason);
        }

        /// <summary>
        /// The job is remembered only when the paint succeeds. A failed reroll therefore leaves the
        /// stored nonce unchanged, and the next reroll tries the same nonce again.
        /// </summary>
        private void Execute(MyCubeGrid grid, string collection, string style, string variant, uint nonce, float hue) {
            PaintOutcome outcome = _paintService.Paint(grid, collection, style, variant, nonce, hue);
            Report(outcome);
            if (outcome.Success) {
                _lastPaint[grid.EntityId] = new PaintMemory { Collection = collection, Style = style, Variant = variant, Hue = hue, Nonce = nonce };
            }
        }

        /// <summary>
        /// A failure becomes a red notification. A success goes to chat, followed by one chat line
        /// for each note in the plan, if a plan is attached.
        /// </summary>
        private void Report(PaintOutcome outcome) {
            if (!outcome.Success) {
                Notify("Paint failed: " + outcome.Message);
                return;
            }

            MyAPIGateway.Utilities.ShowMessage("PaintJob", outcome.Message);
            if (outcome.Plan == null) {
                return;
            }

            foreach (string note in outcome.Plan.Notes) {
                MyAPIGateway.Utilities.ShowMessage("PaintJob", note);
            }
        }

        /// <summary>
        /// The native screen is added when the window is null, when TryOpen returns false, or when
        /// TryOpen throws. The exception is logged as a warning and is not passed on.
        /// </summary>
        private void OpenPaintGui() {
            try {
                if (_paintJobWindow != null && _paintJobWindow.TryOpen()) {
                    return;
                }
            }
            catch (Exception e) {
                Common.Logger?.Warning(e, "Failed to open RichHud paint window; falling back to native GUI");
            }

            // Native GUI fallback when RichHudFramework is missing or its
            // handshake has not completed yet (first command after world load).
            MySandboxGame.Static.Invoke(
                () => MyGuiSandbox.AddScreen(new PaintJobGui(_paintService, _previewRenderer)),
                nameof(PaintJobGui));
        }

        /// <summary>Case-insensitive exact match against candidates, or null.</summary>
        private static string ResolveToken(IList<string> candidates, string token) {
            // The candidate's own spelling is returned, not the typed token, so later library
            // calls get the canonical name.
            return candidates.FirstOrDefault(c => string.Equals(c, token, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Parses the optional trailing <c>--hue</c> and <c>--nonce</c> flags.
        /// hue defaults to NaN (seeded per variant); nonce defaults to 0.
        /// </summary>
        private static bool TryParseFlags(string[] tokens, int start, out float hue, out uint nonce, out string error) {
            // These defaults stand when no flags are given, so an empty flag tail always succeeds.
            hue = float.NaN;
            nonce = 0;
            error = null;

            for (int i = start; i < tokens.Length; i++) {
                string token = tokens[i];
                if (string.Equals(token, "--hue", StringComparison.OrdinalIgnoreCase)) {
                    // The value token must exist, must parse with invariant culture (so "12.5"
                    // works whatever the client's locale), and must lie in the inclusive range
                    // 0–360. A repeated --hue overwrites the earlier value.
                    if (i + 1 >= tokens.Length || !float.TryParse(tokens[i + 1], NumberStyles.Float, CultureInfo.InvariantCulture, out hue) || hue < 0f || hue > 360f) {
                        error = "--hue needs a number between 0 and 360.";
                        return false;
                    }
                    // Skips the value token so that it is not read as the next option.
                    i++;
                } else if (string.Equals(token, "--nonce", StringComparison.OrdinalIgnoreCase)) {
                    // Negative or fractional values fail uint parsing and give the error message.
                    if (i + 1 >= tokens.Length || !uint.TryParse(tokens[i + 1], NumberStyles.Integer, CultureInfo.InvariantCulture, out nonce)) {
                        error = "--nonce needs a whole number.";
                        return false;
                    }
                    i++;
                } else {
                    error = $"Unknown option '{token}'.";
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// The notification is shown for 5000 milliseconds in the red font.
        /// </summary>
        private static void Notify(string message) {
            MyAPIGateway.Utilities.ShowNotification(message, 5000, "Red");
        }

        /// <summary>
        /// As a struct, each dictionary entry holds its own copy, so a stored memory cannot be
        /// changed through another reference.
        /// </summary>
        private struct PaintMemory {
            public string Collection;
            public string Style;
            public string Variant;
            public float Hue;
            public uint Nonce;
        }
    }
}
