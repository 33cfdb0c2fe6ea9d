// Stand-in for RichHudFramework.UI.Client's HudMain and BindManager: the HUD roots, the cursor switch and the input blacklist, as plain values.
using VRageMath;

namespace RichHudFramework.UI
{
    /// <summary>
    /// How much game input RichHud holds back.
    /// </summary>
    public enum SeBlacklistModes
    {
        None = 0,
        Full = 1
    }

    internal sealed class HudRoot : HudParentBase
    {
    }
}

namespace RichHudFramework.UI.Client
{
    public static class HudMain
    {
        /// <summary>
        /// The top of the element tree that RichHudHost lays out and reads.
        /// </summary>
        public static HudParentBase Root { get; } = new HudRoot();

        /// <summary>
        /// A screen-sized element on the root for windows; the screen is 1920x1080.
        /// </summary>
        public static HudParentBase HighDpiRoot { get; } = new EmptyHudElement(Root) { Size = new Vector2(1920f, 1080f) };

        public static float ResScale { get; } = 1f;

        public static bool EnableCursor { get; set; }
    }

    public static class BindManager
    {
        public static SeBlacklistModes BlacklistMode { get; set; }
    }
}
