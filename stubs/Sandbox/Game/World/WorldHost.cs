// Host-facing part of the game stand-in (no game type): how the example host and tests make and drive a small world.
//
//   MyPlayer me = WorldHost.NewWorld(144, "Engineer", "PJB");
//       A new session (MySession.Static) whose local player, identity 144 in faction "PJB" (null: none),
//       controls a character at the origin looking down -Z. Empties the world, MySandboxGame's queue
//       and the GUI screen stack, and shows the HUD again. Chat handlers stay hooked.
//   WorldHost.SetFaction(200, "PJB");
//       Puts another identity in a faction (null: none); relations come from ownership and faction.
//   MyCubeGrid g = WorldHost.AddGrid("Miner", MyCubeSize.Large, MatrixD.CreateTranslation(new Vector3D(0, 0, -30)),
//       WorldHost.Block("CubeBlock", "LargeBlockArmorBlock", new Vector3I(0, 0, 0), new Vector3I(2, 0, 0), owner: 144),
//       WorldHost.Block("Thrust", "LargeBlockLargeThrust", new Vector3I(0, 1, 0), new Vector3I(0, 1, 1), owner: 144));
//       A grid with physics built from blocks (type id with or without "MyObjectBuilder_", subtype,
//       inclusive min and max cells, owner, colour mask, skin), placed and added to the world.
//   WorldHost.Look(MatrixD.CreateWorld(position, forward, up));
//       What the player looks at: the controlled entity's world matrix and the camera's.
//   WorldHost.EnterChat("/paint help");
//       Types a line into chat: MessageEntered is raised, and the line is printed if still sent to others.
//   WorldHost.Entities
//       What is in the world.
// Elsewhere: MySandboxGame.Static.ProcessInvokeQueue() once per frame runs what Invoke queued;
// MyGuiSandbox.Screens is the GUI stack; MyVisualScriptLogicProvider.HudShown is the HUD flag;
// MySession.Static.GetComponent<MySessionComponentGameInventory>().Grant(skin, identityId) gives a
// skin, for tests only.
using System.Collections.Generic;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Character;
using Sandbox.Graphics.GUI;
using Sandbox.ModAPI;
using VRage.Game;
using VRage.Game.Entity;
using VRage.ObjectBuilders;
using VRageMath;

namespace Sandbox.Game.World
{
    public static class WorldHost
    {
        public static IReadOnlyList<MyEntity> Entities => MyEntities.All;

        public static MyPlayer NewWorld(long identityId, string playerName, string factionTag)
        {
            MyEntities.Reset();
            MySandboxGame.Static.Reset();
            MyGuiSandbox.Reset();
            MyVisualScriptLogicProvider.HudShown = true;

            var session = new MySession();
            var player = new MyPlayer(session, identityId, playerName);
            player.Controller.ControlledEntity = new MyCharacter { DisplayName = playerName };
            session.LocalHumanPlayer = player;
            session.SetFaction(identityId, factionTag);
            MySession.Static = session;
            return player;
        }

        public static void SetFaction(long identityId, string factionTag)
        {
            MySession.Static.SetFaction(identityId, factionTag);
        }

        public static MyObjectBuilder_CubeBlock Block(string typeId, string subtypeName, Vector3I min, Vector3I max,
                                                      long owner = 0, Vector3 colorMaskHsv = default, string skin = null)
        {
            return new MyObjectBuilder_CubeBlock
            {
                TypeId = MyObjectBuilderType.Parse(typeId),
                SubtypeName = subtypeName,
                Min = min,
                Max = max,
                Owner = owner,
                ColorMaskHSV = colorMaskHsv,
                SkinSubtypeId = skin
            };
        }

        public static MyCubeGrid AddGrid(string name, MyCubeSize size, MatrixD worldMatrix,
                                         params MyObjectBuilder_CubeBlock[] blocks)
        {
            var builder = new MyObjectBuilder_CubeGrid
            {
                DisplayName = name,
                GridSizeEnum = size,
                WorldMatrix = worldMatrix,
                CubeBlocks = new List<MyObjectBuilder_CubeBlock>(blocks)
            };
            var grid = (MyCubeGrid)MyAPIGateway.Entities.CreateFromObjectBuilder(builder);
            MyAPIGateway.Entities.AddEntity(grid);
            return grid;
        }

        public static void Look(MatrixD view)
        {
            MySession session = MySession.Static;
            if (session.LocalHumanPlayer.Controller.ControlledEntity != null)
            {
                session.LocalHumanPlayer.Controller.ControlledEntity.Entity.WorldMatrix = view;
            }
            session.Camera.WorldMatrix = view;
        }

        public static void EnterChat(string text)
        {
            ((MyUtilitiesApi)MyAPIGateway.Utilities).EnterChat(text);
        }
    }
}
