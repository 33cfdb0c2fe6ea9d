// Stand-in for the game's Sandbox.ModAPI.MyAPIGateway: the mod API's way into the session, entities, physics and utilities.
using Sandbox.Game.World;
using VRage.Game.ModAPI;
using VRage.ModAPI;

namespace Sandbox.ModAPI
{
    public static class MyAPIGateway
    {
        /// <summary>The running session (MySession.Static), or null.</summary>
        public static IMySession Session => MySession.Static;

        public static IMyEntities Entities { get; } = new MyEntitiesApi();

        public static IMyPhysics Physics { get; } = new MyPhysicsApi();

        public static IMyUtilities Utilities { get; } = new MyUtilitiesApi();
    }
}
