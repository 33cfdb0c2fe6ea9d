// Stand-in for the game's VRage.Game.ModAPI.IMySession: the running world as mods see it.
using VRage.ModAPI;

namespace VRage.Game.ModAPI
{
    public interface IMySession
    {
        /// <summary>The local player, or null.</summary>
        IMyPlayer Player { get; }

        IMyCamera Camera { get; }
    }
}
