// Stand-in for the game's VRage.Game.ModAPI.IMyPlayer: a player, what it controls and how it stands to owners.
namespace VRage.Game.ModAPI
{
    public interface IMyPlayer
    {
        IMyEntityController Controller { get; }

        MyRelationsBetweenPlayerAndBlock GetRelationTo(long playerId);
    }
}
