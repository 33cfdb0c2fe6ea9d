// Stand-in for the game's Sandbox.Game.Entities.Character.MyCharacter: the player's body; its world matrix is where the player looks from.
using VRage.Game.Entity;
using VRage.Game.ModAPI;
using VRage.ModAPI;

namespace Sandbox.Game.Entities.Character
{
    public class MyCharacter : MyEntity, IMyControllableEntity
    {
        public IMyEntity Entity => this;
    }
}
