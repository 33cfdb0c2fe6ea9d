// Stand-in for the game's IMyControllableEntity: something a player can control, such as its character.
using VRage.ModAPI;

namespace VRage.Game.ModAPI
{
    public interface IMyControllableEntity
    {
        IMyEntity Entity { get; }
    }
}
