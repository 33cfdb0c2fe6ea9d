// Stand-in for the game's VRage.Game.ModAPI.IMyEntityController: a player's hold on the entity it controls.
namespace VRage.Game.ModAPI
{
    public interface IMyEntityController
    {
        /// <summary>Null when the player controls nothing.</summary>
        IMyControllableEntity ControlledEntity { get; }
    }
}
