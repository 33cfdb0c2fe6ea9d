using System;
using PaintJob.App.Paint;
using PaintJob.App.Systems;
using PaintJob.GUI.RichHud;
using PaintJob.Shared.Logging;
using Sandbox.ModAPI;

namespace PaintJob.App {
    // Hands typed /paint lines to the command interpreter, starts the RichHud handshake and draws
    // the preview overlay and the hologram every frame.
    public class PaintApp : IPaintApp {
        private readonly ICommandInterpreter _commandInterpreter;
        private readonly PaintPreviewRenderer _previewRenderer;
        // Null when the optional paint UI failed to build.
        private readonly PaintHologramRenderer _hologramRenderer;
        private readonly IPluginLogger _logger;
        private bool _chatHooked;

        public PaintApp(ICommandInterpreter commandInterpreter, PaintPreviewRenderer previewRenderer,
                        PaintHologramRenderer hologramRenderer, IPluginLogger logger) {
            _commandInterpreter = commandInterpreter;
            _previewRenderer = previewRenderer;
            _hologramRenderer = hologramRenderer;
            _logger = logger;
        }

        public void Update() {
            // Chat exists only once a world is loaded, so the hook waits for it.
            if (!_chatHooked && MyAPIGateway.Utilities != null) {
                MyAPIGateway.Utilities.MessageEntered += OnMessageEntered;
                _chatHooked = true;
            }

            RichHudSupport.TryInitialize(_logger);
            _previewRenderer.Draw();
            _hologramRenderer?.Draw();
        }

        private void OnMessageEntered(string messageText, ref bool sendToOthers) {
            string[] words = messageText.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || !string.Equals(words[0], "/paint", StringComparison.OrdinalIgnoreCase)) {
                return;
            }

            // A /paint line is a command, not chat.
            sendToOthers = false;
            _commandInterpreter.Interpret(words);
        }

        public void Dispose() {
            if (_chatHooked && MyAPIGateway.Utilities != null) {
                MyAPIGateway.Utilities.MessageEntered -= OnMessageEntered;
            }
            _chatHooked = false;
            _previewRenderer.ClearPreview();
            _hologramRenderer?.Clear();
        }
    }
}
