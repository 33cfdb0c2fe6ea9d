// Stand-in for the game's Sandbox.Game.MyVisualScriptLogicProvider: only the HUD switch, which is recorded.
namespace Sandbox.Game
{
    public static class MyVisualScriptLogicProvider
    {
        /// <summary>The last flag ShowHud was given; the host reads it.</summary>
        public static bool HudShown { get; internal set; } = true;

        public static void ShowHud(bool flag = true, long playerId = 0)
        {
            HudShown = flag;
        }
    }
}
