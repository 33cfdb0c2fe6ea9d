/*
 * Drives the native paint dialog through the command interpreter, which is built with a null
 * window so that a bare "/paint" opens a PaintJobGui screen. Each test builds its own world with
 * the player's grid ahead, opens the dialog, clicks buttons by label through GuiHost and reads the
 * shown lines back. The preview renderer passed to the interpreter is kept in a field so
 * BoxesDrawn can count what the dialog previews. Block colour masks captured before and after a
 * click show whether the grid was painted.
 */
using System.Linq;
using PaintJob.App.Paint;
using PaintJob.App.Scheme.Library;
using PaintJob.App.Systems;
using PaintJob.GUI;
using PaintJob.Shared.Config;
using PaintJob.Shared.Logging;
using Sandbox;
using Sandbox.Game.Entities;
using Sandbox.Game.World;
using Sandbox.Graphics.GUI;
using VRage.Game;
using VRageMath;
using Xunit;

namespace PaintJob.Tests
{
    // The native paint dialog, opened by a bare /paint when there is no RichHud window.
    public class PaintJobGuiTests
    {
        /// <summary>
        /// The same renderer instance the interpreter draws through, so counting its output
        /// measures the dialog's preview.
        /// </summary>
        private readonly PaintPreviewRenderer _preview;
        private readonly CommandInterpreter _interpreter;

        public PaintJobGuiTests()
        {
            var config = new PluginConfig();
            var logger = new PluginLogger("PaintJobGuiTests");
            var library = new SchemeLibrary();
            _preview = new PaintPreviewRenderer(config, logger);
            // A null window, as when RichHud is absent.
            _interpreter = new CommandInterpreter(new PaintJobHelpSystem(library),
                new PaintService(library, config, logger), _preview, null);
        }

        // A world with a grid of the player's (identity 144) 30 m in front of them.
        private static MyCubeGrid World()
        {
            WorldHost.NewWorld(144, "Engineer", null);
            return WorldHost.AddGrid("Miner", MyCubeSize.Large, MatrixD.CreateTranslation(new Vector3D(0, 0, -30)),
                WorldHost.Block("CubeBlock", "LargeBlockArmorBlock", new Vector3I(0, 0, 0), new Vector3I(3, 1, 0), owner: 144),
                WorldHost.Block("CubeBlock", "LargeBlockArmorBlock", new Vector3I(0, 0, 1), new Vector3I(3, 0, 4), owner: 144),
                WorldHost.Block("Thrust", "LargeBlockLargeThrust", new Vector3I(1, 1, 1), new Vector3I(2, 2, 3), owner: 144));
        }

        private PaintJobGui Open()
        {
            // Opening the screen goes through the game's invoke queue, so the queue is processed
            // before the dialog is looked for as the topmost screen.
            _interpreter.Interpret(new[] { "/paint" });
            MySandboxGame.Static.ProcessInvokeQueue();
            return Assert.IsType<PaintJobGui>(MyGuiSandbox.Screens.Last());
        }

        private int BoxesDrawn()
        {
            // Clearing the frame first means the count holds only this draw's billboards.
            MyTransparentGeometry.ClearFrame();
            _preview.Draw();
            return MyTransparentGeometry.Frame.Count;
        }

        private static Vector3[] Colours(MyCubeGrid grid)
        {
            return grid.GetBlocks().Select(b => b.ColorMaskHSV).ToArray();
        }

        [Fact]
        public void BarePaintWithoutRichHudOpensTheDialogThatPreviewsAppliesAndClears()
        {
            MyCubeGrid grid = World();
            // Captured before any click, to tell a painted grid from an untouched one.
            Vector3[] before = Colours(grid);
            Open();

            Assert.True(GuiHost.Click("Star Wars"));
            Assert.Contains(GuiHost.Screen(), line => line.StartsWith("Preview: ") && line.Contains("'StarWars/"));
            Assert.True(BoxesDrawn() > 0);

            Assert.True(GuiHost.Click("Apply"));
            Assert.Contains(GuiHost.Screen(), line => line.StartsWith("Painted ") && line.Contains("'StarWars/"));
            Assert.NotEqual(before, Colours(grid));

            Assert.True(GuiHost.Click("Close"));
            Assert.Empty(MyGuiSandbox.Screens);
            // After Close, no screens remain and the renderer draws no preview.
            Assert.Equal(0, BoxesDrawn());
        }

        [Fact]
        public void ApplyPaintsTheGridInFrontAtTheClickSoNothingWhenThePlayerLooksAway()
        {
            MyCubeGrid grid = World();
            Vector3[] before = Colours(grid);
            Open();
            Assert.True(BoxesDrawn() > 0);

            // Turning the view to face +Z puts the grid, 30 m along -Z, behind the player. Apply
            // finds the grid at the moment of the click, so it paints nothing and the colours stay
            // as they were.
            WorldHost.Look(MatrixD.CreateWorld(Vector3D.Zero, Vector3D.Backward, Vector3D.Up));
            Assert.True(GuiHost.Click("Apply"));

            Assert.Contains("No grid selected.", GuiHost.Screen());
            Assert.Equal(before, Colours(grid));
        }
    }
}
