// The host's part: a small world, the plug-in loaded as the game loads it, frames, and the lines
// that stand in for looking, the mouse and the screen. Program reads the lines; the tests drive it too.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using RichHudFramework.Client;
using Sandbox;
using Sandbox.Game.Entities;
using Sandbox.Game.Entities.Cube;
using Sandbox.Game.Lights;
using Sandbox.Game.World;
using Sandbox.Graphics.GUI;
using VRage.Game;
using VRageMath;

namespace PaintJob.Example
{
    /// <summary>
    /// Each instance holds the player of one world. Start builds the world and runs its first
    /// frame, Line turns one input line into an action followed by FramesPerLine frames, and Unload
    /// disposes the shared plug-in. Grids without physics are left out of every name lookup and are
    /// listed by Screen as holograms instead.
    /// </summary>
    public sealed class Host
    {
        /// <summary>
        /// PlayerId owns the Pathfinder's and the skiff's functional blocks, and OtherId owns the
        /// Corsair's, so PrintBanner reports the Corsair as owned by someone else.
        /// </summary>
        public const long PlayerId = 144;
        public const long OtherId = 300;
        /// <summary>
        /// These are the grids' display names; Grid matches them ignoring case, so "aim pathfinder"
        /// finds the Pathfinder.
        /// </summary>
        public const string ShipName = "Pathfinder";
        public const string OtherName = "Corsair";
        public const string SkiffName = "Skiff";

        /// <summary>Frames run after each input line: queued work and the RichHud handshake land on later frames.</summary>
        public const int FramesPerLine = 3;

        // The game loads the plug-in once per process, and IoC.Init may run only once, so a later
        // Start keeps the loaded plug-in and gives it a new world.
        private static Plugin _plugin;

        /// <summary>
        /// Only Start creates a host, and it does so after the world has been built.
        /// </summary>
        private Host(MyPlayer player)
        {
            Player = player;
        }

        public MyPlayer Player { get; }

        /// <summary>
        /// A new world: the player at the origin looking down -Z at his ship 40 m ahead, his small
        /// skiff to the left and another owner's ship to the right; then the plug-in and a frame.
        /// </summary>
        public static Host Start(bool richHud = true)
        {
            // This is set before anything else so that the first Frame already runs with or
            // without RichHud.
            RichHudHost.Absent = !richHud;

            MyPlayer player = WorldHost.NewWorld(PlayerId, "Engineer", "PJB");
            WorldHost.SetFaction(OtherId, "RAID");
            // The colours are given as plain HSV and stored in the offset form that blocks keep;
            // Describe converts them back, so the grey hull lists as "hsv 0 0 50" and the red one
            // as "hsv 0 80 40".
            var grey = MyColorPickerConstants.HSVToHSVOffset(new Vector3(0f, 0f, 0.5f));
            var red = MyColorPickerConstants.HSVToHSVOffset(new Vector3(0f, 0.8f, 0.4f));
            // ShipBlocks is lazy, and ToArray runs it once so that AddGrid receives all 73 blocks.
            WorldHost.AddGrid(ShipName, MyCubeSize.Large, MatrixD.CreateTranslation(new Vector3D(0, 0, -40)),
                ShipBlocks(PlayerId, grey).ToArray());
            // Each Block call takes the kind, subtype, min cell, max cell, owner and colour in the
            // same order Cell uses, and armour gets owner 0 as it does in ShipBlocks.
            WorldHost.AddGrid(SkiffName, MyCubeSize.Small, MatrixD.CreateTranslation(new Vector3D(-30, 0, -50)),
                WorldHost.Block("Cockpit", "SmallBlockCockpit", new Vector3I(0, 0, -2), new Vector3I(0, 0, -2), PlayerId, grey),
                WorldHost.Block("CubeBlock", "SmallBlockArmorBlock", new Vector3I(0, 0, -1), new Vector3I(0, 0, 1), 0, grey),
                WorldHost.Block("CubeBlock", "SmallBlockArmorBlock", new Vector3I(-1, 0, -1), new Vector3I(-1, 0, 1), 0, grey),
                WorldHost.Block("CubeBlock", "SmallBlockArmorBlock", new Vector3I(1, 0, -1), new Vector3I(1, 0, 1), 0, grey),
                WorldHost.Block("Thrust", "SmallBlockSmallThrust", new Vector3I(0, 0, 2), new Vector3I(0, 0, 2), PlayerId, grey),
                WorldHost.Block("InteriorLight", "SmallLight", new Vector3I(0, 1, 0), new Vector3I(0, 1, 0), PlayerId, grey));
            // The Corsair uses the same hull as the Pathfinder, but red and owned by OtherId.
            WorldHost.AddGrid(OtherName, MyCubeSize.Large, MatrixD.CreateTranslation(new Vector3D(60, 0, -60)),
                ShipBlocks(OtherId, red).ToArray());

            if (_plugin == null)
            {
                var plugin = new Plugin();
                plugin.Init(null);
                _plugin = plugin;
            }

            var host = new Host(player);
            // One frame runs right away, so Start returns with the invoke queue drained and one
            // plug-in update already done.
            host.Frame();
            return host;
        }

        /// <summary>The game closes the plug-in on exit.</summary>
        public static void Unload()
        {
            // This does nothing when no plug-in is loaded, and clearing the field makes a later
            // Start create a new plug-in.
            _plugin?.Dispose();
            _plugin = null;
        }

        // A hull of light armour, heavy armour sides, a cockpit behind windows at the nose, machinery
        // down the middle, lights and an antenna on top and thrusters at the stern (+Z).
        private static IEnumerable<MyObjectBuilder_CubeBlock> ShipBlocks(long owner, Vector3 color)
        {
            // The floor is 3 cells wide (x -1..1) and 11 long (z -5..5) at y 0, which gives 33
            // armour blocks.
            for (int z = -5; z <= 5; z++)
            {
                for (int x = -1; x <= 1; x++)
                {
                    yield return Cell("CubeBlock", "LargeBlockArmorBlock", x, 0, z, 0, color);
                }
            }

            // The side walls at y 1 cover z -4..3, 16 blocks in all, which leaves z -5 for the
            // windows and z 4..5 for the thrusters.
            for (int z = -4; z <= 3; z++)
            {
                yield return Cell("CubeBlock", "LargeHeavyBlockArmorBlock", -1, 1, z, 0, color);
                yield return Cell("CubeBlock", "LargeHeavyBlockArmorBlock", 1, 1, z, 0, color);
            }

            for (int x = -1; x <= 1; x++)
            {
                yield return Cell("Window", "LargeWindowSquare", x, 1, -5, 0, color);
            }

            // The centre column at y 1 runs from the cockpit at z -4 to the door at z 3;
            // functional blocks get the owner, while armour and walls get 0.
            yield return Cell("Cockpit", "LargeBlockCockpitSeat", 0, 1, -4, owner, color);
            yield return Cell("Gyro", "LargeBlockGyro", 0, 1, -3, owner, color);
            yield return Cell("CargoContainer", "LargeBlockSmallContainer", 0, 1, -2, owner, color);
            // The reactor spans two cells, (0,1,-1) to (0,1,0), so it needs Block with separate
            // min and max cells instead of Cell.
            yield return WorldHost.Block("Reactor", "LargeBlockSmallGenerator", new Vector3I(0, 1, -1), new Vector3I(0, 1, 0), owner, color);
            yield return Cell("BatteryBlock", "LargeBlockBatteryBlock", 0, 1, 1, owner, color);
            yield return Cell("CubeBlock", "LargeBlockInteriorWall", 0, 1, 2, 0, color);
            yield return Cell("Door", "LargeBlockSlideDoor", 0, 1, 3, owner, color);

            // Six roof slopes run along y 2 from z -3 to 2.
            for (int z = -3; z <= 2; z++)
            {
                yield return Cell("CubeBlock", "LargeBlockArmorSlope", 0, 2, z, 0, color);
            }
            yield return Cell("ReflectorLight", "LargeBlockFrontLight", 0, 2, -4, owner, color);
            yield return Cell("InteriorLight", "SmallLight", -1, 2, 0, owner, color);
            yield return Cell("InteriorLight", "SmallLight", 1, 2, 0, owner, color);
            yield return Cell("RadioAntenna", "LargeBlockRadioAntenna", 0, 2, 3, owner, color);

            // The large thrusters each fill two cells (z 4..5) of the side columns, and two small
            // thrusters fill the same cells of the centre column.
            yield return WorldHost.Block("Thrust", "LargeBlockLargeThrust", new Vector3I(-1, 1, 4), new Vector3I(-1, 1, 5), owner, color);
            yield return WorldHost.Block("Thrust", "LargeBlockLargeThrust", new Vector3I(1, 1, 4), new Vector3I(1, 1, 5), owner, color);
            yield return Cell("Thrust", "LargeBlockSmallThrust", 0, 1, 4, owner, color);
            yield return Cell("Thrust", "LargeBlockSmallThrust", 0, 1, 5, owner, color);
        }

        /// <summary>
        /// Cell builds a one-cell block by passing the same cell as both min and max.
        /// </summary>
        private static MyObjectBuilder_CubeBlock Cell(string type, string subtype, int x, int y, int z, long owner, Vector3 color)
        {
            var cell = new Vector3I(x, y, z);
            return WorldHost.Block(type, subtype, cell, cell, owner, color);
        }

        /// <summary>The world's grid of that name (not a hologram copy), ignoring case, or null.</summary>
        public MyCubeGrid Grid(string name)
        {
            // The first match in entity order wins, and a hologram copy with the same name is
            // never returned because Grids skips it.
            return Grids().FirstOrDefault(g => string.Equals(g.DisplayName, name, StringComparison.OrdinalIgnoreCase));
        }

        private static IEnumerable<MyCubeGrid> Grids()
        {
            // Physics being null is what marks a grid as a hologram copy here; Screen uses the
            // same test the other way round.
            return WorldHost.Entities.OfType<MyCubeGrid>().Where(g => g.Physics != null);
        }

        /// <summary>One frame as the game runs it: queued work, the plug-in, then the HUD's pass.</summary>
        public void Frame()
        {
            // Last frame's transparent geometry is cleared first, so Screen reports only what this
            // frame drew. The invoke queue runs before the plug-in, so work queued on the previous
            // frame lands now, and the HUD pass comes last so it sees the plug-in's changes.
            MyTransparentGeometry.ClearFrame();
            MySandboxGame.Static.ProcessInvokeQueue();
            _plugin.Update();
            RichHudHost.Frame();
        }

        public void PrintBanner()
        {
            Console.WriteLine("PaintJob example host. You are " + Player.DisplayName + ", looking at " + ShipName + ".");
            Console.WriteLine("Grids:");
            // Distances are measured from the position of the player's controlled entity.
            Vector3D eye = Eye();
            foreach (MyCubeGrid grid in Grids())
            {
                // The grid counts as yours when PlayerId is among its BigOwners.
                string owner = grid.BigOwners.Contains(PlayerId) ? "yours" : "owned by someone else";
                Console.WriteLine($"  {grid.DisplayName}: {grid.GridSizeEnum.ToString().ToLowerInvariant()} grid, {grid.GetBlocks().Count} blocks, "
                                  + $"{owner}, {Vector3D.Distance(eye, Centre(grid)):0} m away");
            }
            Console.WriteLine("Lines:");
            Console.WriteLine("  /...                   type into chat, e.g. /paint help");
            Console.WriteLine("  aim <grid>             look at that grid");
            Console.WriteLine("  blocks <grid>          the grid's blocks, colours (HSV) and skins");
            Console.WriteLine("  click <text>           click what shows that text in the open window");
            Console.WriteLine("  set <slider> <value>   move a slider of the window");
            Console.WriteLine("  screen                 the open window's texts and what was drawn this frame");
            Console.WriteLine("  quit");
        }

        /// <summary>Handles one input line, then runs a few frames. False after quit.</summary>
        public bool Line(string line)
        {
            // A null or blank line returns true without running any frames.
            line = (line ?? string.Empty).Trim();
            if (line.Length == 0)
            {
                return true;
            }

            // A chat line is passed whole, "/paint" included. Any other line is split at its first
            // space, so "Set Hue 120" gives the word "set" and the rest "Hue 120".
            if (line.StartsWith("/", StringComparison.Ordinal))
            {
                WorldHost.EnterChat(line);
            }
            else
            {
                int space = line.IndexOf(' ');
                string word = (space < 0 ? line : line.Substring(0, space)).ToLowerInvariant();
                string rest = space < 0 ? string.Empty : line.Substring(space + 1).Trim();
                switch (word)
                {
                    // Quit returns before any frames run.
                    case "quit":
                        return false;
                    case "aim":
                        Aim(rest);
                        break;
                    case "blocks":
                        Blocks(rest);
                        break;
                    case "click":
                        Click(rest);
                        break;
                    case "set":
                        Set(rest);
                        break;
                    case "screen":
                        Screen();
                        break;
                    default:
                        Console.WriteLine($"Unknown line '{line}'. Chat lines start with '/'; host lines: aim, blocks, click, set, screen, quit.");
                        break;
                }
            }

            // Every handled line runs the same number of frames, unknown lines included, so queued
            // work and RichHud replies can arrive before the next line.
            for (int i = 0; i < FramesPerLine; i++)
            {
                Frame();
            }
            return true;
        }

        /// <summary>
        /// On a miss this prints the names of all world grids and returns null; its callers then
        /// stop.
        /// </summary>
        private MyCubeGrid Named(string name)
        {
            MyCubeGrid grid = Grid(name);
            if (grid == null)
            {
                Console.WriteLine($"No grid named '{name}'. Grids: {string.Join(", ", Grids().Select(g => g.DisplayName))}.");
            }
            return grid;
        }

        private Vector3D Eye()
        {
            return Player.Controller.ControlledEntity.Entity.WorldMatrix.Translation;
        }

        private static Vector3D Centre(MyCubeGrid grid)
        {
            // The centre of the grid's local bounding box is carried into world space through the
            // grid's world matrix.
            return Vector3D.Transform(grid.PositionComp.LocalAABB.Center, grid.WorldMatrix);
        }

        private void Aim(string name)
        {
            MyCubeGrid grid = Named(name);
            if (grid == null)
            {
                return;
            }

            Vector3D eye = Eye();
            // When forward lies within about 8° of vertical (|dot| > 0.99), Backward replaces Up,
            // because CreateWorld needs an up vector that is not parallel to forward.
            Vector3D forward = Vector3D.Normalize(Centre(grid) - eye);
            Vector3D up = Math.Abs(Vector3D.Dot(forward, Vector3D.Up)) > 0.99 ? Vector3D.Backward : Vector3D.Up;
            WorldHost.Look(MatrixD.CreateWorld(eye, forward, up));
            Console.WriteLine($"Looking at {grid.DisplayName}, {Vector3D.Distance(eye, Centre(grid)):0} m away.");
        }

        private void Blocks(string name)
        {
            MyCubeGrid grid = Named(name);
            if (grid == null)
            {
                return;
            }

            // Blocks are sorted by Z, then Y, then X of their Min cell, so the Pathfinder lists
            // from its nose at z -5 to its stern.
            List<MySlimBlock> blocks = grid.GetBlocks()
                .OrderBy(b => b.Min.Z).ThenBy(b => b.Min.Y).ThenBy(b => b.Min.X).ToList();
            Console.WriteLine($"{grid.DisplayName}: {blocks.Count} blocks (kind, cells, colour as hue/saturation/value, skin)");
            foreach (MySlimBlock block in blocks)
            {
                Console.WriteLine("  " + Describe(block));
            }
        }

        // Kind, cells, plain HSV colour and skin.
        private static string Describe(MySlimBlock block)
        {
            // The type prefix is dropped, so "MyObjectBuilder_Thrust" prints as "Thrust".
            string type = block.BlockDefinition.Id.TypeId.ToString().Replace("MyObjectBuilder_", "");
            // A one-cell block prints a single cell, while the reactor prints "(0,1,-1)..(0,1,0)".
            string cells = Cells(block.Min) + (block.Min == block.Max ? "" : ".." + Cells(block.Max));
            Vector3 hsv = MyColorPickerConstants.HSVOffsetToHSV(block.ColorMaskHSV);
            string skin = string.IsNullOrEmpty(block.SkinSubtypeId.String) ? "-" : block.SkinSubtypeId.String;
            // Hue is printed in degrees and saturation and value in percent, rounded and in
            // invariant culture; an empty skin prints as "-".
            return string.Format(CultureInfo.InvariantCulture, "{0}/{1} {2} hsv {3:0} {4:0} {5:0} skin {6}",
                type, block.BlockDefinition.Id.SubtypeName, cells, hsv.X * 360f, hsv.Y * 100f, hsv.Z * 100f, skin);
        }

        private static string Cells(Vector3I c)
        {
            return $"({c.X},{c.Y},{c.Z})";
        }

        private static bool RichHudShown()
        {
            // RichHud counts as shown when it reports any text, and Click and Screen use this to
            // choose it over the game's GUI screens.
            return RichHudHost.Screen().Count > 0;
        }

        private static void Click(string text)
        {
            bool clicked = RichHudShown() ? RichHudHost.Click(text) : GuiHost.Click(text);
            if (!clicked)
            {
                Console.WriteLine($"Nothing on screen shows '{text}'.");
            }
        }

        private static void Set(string rest)
        {
            // The value is taken after the last space, so slider names may contain spaces:
            // "Primary Hue 120" gives the name "Primary Hue" and the value 120. Invariant culture
            // means "0.5" parses with a dot.
            int space = rest.LastIndexOf(' ');
            float value = 0f;
            if (space < 0 || !float.TryParse(rest.Substring(space + 1), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                Console.WriteLine("Usage: set <slider> <value>, e.g. set Hue 120");
                return;
            }

            string name = rest.Substring(0, space).Trim();
            // Sliders are moved only through RichHudHost; unlike Click, there is no fallback to
            // the game GUI.
            if (!RichHudHost.Set(name, value))
            {
                Console.WriteLine($"No slider '{name}' on screen.");
            }
        }

        private static void Screen()
        {
            // RichHud texts take precedence. Otherwise the topmost game screen, the last one in
            // MyGuiSandbox.Screens, gives the header and GuiHost supplies the texts.
            IList<string> texts = RichHudHost.Screen();
            IReadOnlyList<MyGuiScreenBase> screens = MyGuiSandbox.Screens;
            if (texts.Count > 0)
            {
                Console.WriteLine("RichHud window:");
            }
            else if (screens.Count > 0)
            {
                texts = GuiHost.Screen();
                Console.WriteLine(screens[screens.Count - 1].GetFriendlyName() + ":");
            }
            else
            {
                Console.WriteLine("No window open.");
            }
            foreach (string text in texts)
            {
                Console.WriteLine("  " + text);
            }

            // What the renderer stand-ins were handed on the last frame, by material.
            string drawn = string.Join(", ", MyTransparentGeometry.Frame
                .GroupBy(b => b.Material.String)
                .Select(g => $"{g.Count()} '{g.Key}'"));
            Console.WriteLine("Drawn last frame: " + (drawn.Length == 0 ? "nothing" : drawn)
                              + $"; lights: {MyLights.Active.Count}");
            // Holograms are the grids without physics, the same grids that Grids leaves out.
            List<MyCubeGrid> holograms = WorldHost.Entities.OfType<MyCubeGrid>().Where(g => g.Physics == null).ToList();
            Console.WriteLine(holograms.Count == 0
                ? "Hologram: none"
                : "Hologram: " + string.Join(", ", holograms.Select(g => $"{g.DisplayName} copy, {g.GetBlocks().Count} blocks")));
        }
    }
}
