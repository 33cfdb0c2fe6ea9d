// Stand-in for the game's Sandbox.Game.SessionComponents.MySessionComponentGameInventory: the skin store.
// Like a billing service nobody has paid, it owns nothing; only a test's own Grant call adds an item.
using System.Collections.Generic;
using VRage.Game.Components;
using VRage.Utils;

namespace Sandbox.Game.SessionComponents
{
    public class MySessionComponentGameInventory : MySessionComponentBase
    {
        private readonly HashSet<(long, MyStringHash)> _owned = new HashSet<(long, MyStringHash)>();

        /// <summary>True when the player owns the skin.</summary>
        public bool HasItem(MyStringHash item, long playerId)
        {
            return _owned.Contains((playerId, item));
        }

        /// <summary>For tests only: gives the player the skin. Nothing in the example grants skins.</summary>
        public void Grant(MyStringHash item, long playerId)
        {
            _owned.Add((playerId, item));
        }
    }
}
