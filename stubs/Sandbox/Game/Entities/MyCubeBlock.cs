// Stand-in for the game's Sandbox.Game.Entities.MyCubeBlock: the entity part of a functional block (a "fat" block).
using VRage.Game.Entity;

namespace Sandbox.Game.Entities
{
    public class MyCubeBlock : MyEntity
    {
    }
}
