// Stand-in for the game's VRage.Game.MyRelationsBetweenPlayerAndBlock: how a player stands to a block's owner.
namespace VRage.Game
{
    public enum MyRelationsBetweenPlayerAndBlock
    {
        NoOwnership,
        Owner,
        FactionShare,
        Enemies
    }
}
