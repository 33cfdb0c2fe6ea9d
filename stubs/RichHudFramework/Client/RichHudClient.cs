// Stand-in for RichHudFramework.Client.RichHudClient: the handshake with the Framework mod, answered by RichHudHost.
using System;

namespace RichHudFramework.Client
{
    public static class RichHudClient
    {
        /// <summary>
        /// True once onReady of the last Init has been called.
        /// </summary>
        public static bool Registered { get; internal set; }

        internal static Action PendingReady;

        /// <summary>
        /// Starts a new registration: onReady is called at the next RichHudHost.Frame, never when
        /// the host runs without RichHud. The mod never reloads here, so onReset is not called.
        /// </summary>
        public static void Init(string modName, Action onReady, Action onReset)
        {
            Registered = false;
            PendingReady = RichHudHost.Absent ? null : onReady;
        }
    }
}
