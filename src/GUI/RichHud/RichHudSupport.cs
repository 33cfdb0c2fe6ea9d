using System;
using PaintJob.Shared.Logging;
using Sandbox.Game.World;
using RichHudFramework.Client;

namespace PaintJob.GUI.RichHud {

    /// <summary>
    /// Client-side helpers for the optional RichHud integration.
    ///
    /// The GUI only needs RichHudFramework at runtime, so every touch point of
    /// RichHudFramework.Client (<see cref="PaintJobWindow"/>) stays out of the
    /// plugin's load path. This class tracks that the client has registered a
    /// handshake with the Framework mod, which may appear (e.g. a Workshop
    /// mod) after plugin init.
    /// </summary>
    public static class RichHudSupport {

        private static bool _initAttempted;
        private static bool _ready;
        /// <summary>
        /// The MySession.Static instance seen on the last call, compared by reference to detect a
        /// new world.
        /// </summary>
        private static object _sessionToken;

        /// <summary>
        /// True once RichHudClient.Init's onReady ran and the Framework mod is
        /// registered. False while the FrameworkMod handler is still loading
        /// its assets or when the mod is absent entirely.
        /// </summary>
        public static bool Available => _ready && RichHudClient.Registered;

        /// <summary>
        /// Kicks off the RichHudClient handshake once per world session.
        /// Later world loads are detected through <see cref="MySession.Static"/>
        /// identity change so the window is re-registered whenever the
        /// Framework handler is actually loaded. Safe to call from
        /// BeforeStart; onReady can come back on a later frame.
        /// </summary>
        public static void TryInitialize(IPluginLogger logger) {
            object session = MySession.Static;
            if (session == null) return;

            // A different session resets both flags, so the handshake runs once per world, not
            // once per process.
            if (!ReferenceEquals(session, _sessionToken)) {
                _sessionToken = session;
                _initAttempted = false;
                _ready = false;
            }

            if (_initAttempted) return;

            // The flag is set before Init so that a throwing Init is not retried on every call
            // within the same session.
            _initAttempted = true;
            try {
                RichHudClient.Init("PaintJob", OnReady, OnReset);
                logger?.Info("RichHudClient handshake started");
            }
            catch (Exception e) {
                // Expected when RichHudFramework is absent - GUI falls back.
                logger?.Warning(e, "RichHudClient initialization failed; falling back to native GUI");
            }
        }

        private static void OnReady() {
            // These callbacks may arrive frames later; Available also checks
            // RichHudClient.Registered, so a stale true here alone is not enough.
            _ready = true;
        }

        private static void OnReset() {
            _ready = false;
        }
    }
}
