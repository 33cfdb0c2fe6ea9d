/*
 * Wraps the RichHud paint window behind a small open and close surface. The window is built only
 * on the first successful open and is reused afterwards. Any exception while building or opening
 * switches this path off for the wrapper's lifetime, so TryOpen keeps returning false and the
 * caller uses its native dialog instead.
 */
using System;
using PaintJob.App.Paint;
using PaintJob.Shared.Config;
using PaintJob.Shared.Logging;

namespace PaintJob.GUI.RichHud
{
    public sealed class PaintJobWindow
    {
        private readonly IPaintService _paintService;
        private readonly PaintHologramRenderer _hologram;
        private readonly IPluginConfig _config;
        private readonly IPluginLogger _logger;

        private PaintJobHudWindow _window;
        /// <summary>
        /// Set once and never cleared, so a window that failed is not rebuilt on later opens.
        /// </summary>
        private bool _constructionFailed;

        public PaintJobWindow(IPaintService paintService, PaintHologramRenderer hologram, IPluginConfig config, IPluginLogger logger)
        {
            _paintService = paintService;
            _hologram = hologram;
            _config = config;
            _logger = logger;
        }

        // Lazily builds the HUD window on first open.
        // Any failure latches the RichHud path off and lets the caller fall back to the native dialog.
        public bool TryOpen()
        {
            if (_constructionFailed || !RichHudSupport.Available)
                return false;

            try
            {
                if (_window == null)
                    _window = new PaintJobHudWindow(_paintService, _hologram, _config, _logger);

                _window.Open();
                return true;
            }
            catch (Exception exc)
            {
                _constructionFailed = true;
                // Dropping the partly built window makes IsOpen report false and Close do nothing
                // afterwards.
                _window = null;
                _logger?.Error(exc, "RichHud paint window failed to open; falling back to the native dialog");
                return false;
            }
        }

        public void Close()
        {
            // Errors on close are logged but not rethrown, so callers need no handling of their
            // own.
            try
            {
                _window?.Close();
            }
            catch (Exception exc)
            {
                _logger?.Error(exc, "RichHud paint window failed to close");
            }
        }

        public bool IsOpen
        {
            // False before the first open and after a failed one, because _window is null in both
            // cases.
            get { return _window != null && _window.Visible; }
        }
    }
}
