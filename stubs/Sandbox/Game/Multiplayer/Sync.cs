// Stand-in for the game's Sandbox.Game.Multiplayer.Sync: who the local player is.
using Sandbox.Game.World;

namespace Sandbox.Game.Multiplayer
{
    public static class Sync
    {
        /// <summary>The local player's identity id; 0 without a session or player.</summary>
        public static long MyId => MySession.Static?.LocalHumanPlayer?.IdentityId ?? 0;
    }
}
