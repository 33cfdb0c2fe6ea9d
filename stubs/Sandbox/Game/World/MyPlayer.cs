// Stand-in for the game's Sandbox.Game.World.MyPlayer: a player, its character and its relation to owners by ownership and faction.
using VRage.Game;
using VRage.Game.ModAPI;
using VRageMath;

namespace Sandbox.Game.World
{
    public class MyPlayer : IMyPlayer
    {
        private readonly MySession _session;

        internal MyPlayer(MySession session, long identityId, string displayName)
        {
            _session = session;
            IdentityId = identityId;
            DisplayName = displayName;
        }

        public long IdentityId { get; private set; }

        public string DisplayName { get; private set; }

        public MyEntityController Controller { get; } = new MyEntityController();

        IMyEntityController IMyPlayer.Controller => Controller;

        /// <summary>Where the controlled entity is; the origin when nothing is controlled.</summary>
        public Vector3D GetPosition()
        {
            return Controller.ControlledEntity != null ? Controller.ControlledEntity.Entity.WorldMatrix.Translation : Vector3D.Zero;
        }

        /// <summary>
        /// Owner for the player's own identity, FactionShare for a member of the player's faction,
        /// NoOwnership for identity 0 and Enemies for anyone else.
        /// </summary>
        public MyRelationsBetweenPlayerAndBlock GetRelationTo(long playerId)
        {
            if (playerId == 0)
            {
                return MyRelationsBetweenPlayerAndBlock.NoOwnership;
            }
            if (playerId == IdentityId)
            {
                return MyRelationsBetweenPlayerAndBlock.Owner;
            }

            string mine = _session.FactionOf(IdentityId);
            if (mine != null && mine == _session.FactionOf(playerId))
            {
                return MyRelationsBetweenPlayerAndBlock.FactionShare;
            }
            return MyRelationsBetweenPlayerAndBlock.Enemies;
        }
    }
}
