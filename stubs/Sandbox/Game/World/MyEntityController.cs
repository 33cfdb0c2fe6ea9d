// Stand-in for the game's Sandbox.Game.World.MyEntityController: which entity a player controls.
using VRage.Game.ModAPI;

namespace Sandbox.Game.World
{
    public class MyEntityController : IMyEntityController
    {
        /// <summary>Null when the player controls nothing.</summary>
        public IMyControllableEntity ControlledEntity { get; set; }
    }
}
