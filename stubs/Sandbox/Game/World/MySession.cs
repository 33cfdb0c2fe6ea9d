// Stand-in for the game's Sandbox.Game.World.MySession: the running world, its local player, camera, factions and components.
using System.Collections.Generic;
using Sandbox.Game.SessionComponents;
using VRage.Game.Components;
using VRage.Game.ModAPI;
using VRage.Game.Utils;
using VRage.ModAPI;

namespace Sandbox.Game.World
{
    public class MySession : IMySession
    {
        private readonly List<MySessionComponentBase> _components = new List<MySessionComponentBase>();
        // Faction tag by identity id; identities with no entry are in no faction.
        private readonly Dictionary<long, string> _factions = new Dictionary<long, string>();

        internal MySession()
        {
            _components.Add(new MySessionComponentGameInventory());
        }

        /// <summary>The running session, or null when no world is loaded; the host sets it.</summary>
        public static MySession Static { get; set; }

        public MyPlayer LocalHumanPlayer { get; internal set; }

        public MyCamera Camera { get; } = new MyCamera();

        IMyPlayer IMySession.Player => LocalHumanPlayer;

        IMyCamera IMySession.Camera => Camera;

        /// <summary>The session's component of type T, or null.</summary>
        public T GetComponent<T>() where T : MySessionComponentBase
        {
            foreach (MySessionComponentBase component in _components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return null;
        }

        internal void SetFaction(long identityId, string tag)
        {
            if (tag == null)
            {
                _factions.Remove(identityId);
            }
            else
            {
                _factions[identityId] = tag;
            }
        }

        internal string FactionOf(long identityId)
        {
            _factions.TryGetValue(identityId, out string tag);
            return tag;
        }
    }
}
