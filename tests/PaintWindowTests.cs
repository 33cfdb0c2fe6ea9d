/*
 * Drives the RichHud paint window through text lines sent to a test host: "/paint" opens it,
 * "click X" presses the control labelled X and "set Hue N" moves the slider. Screen() lists the
 * visible text, and the hologram is found as the one grid without physics. Config defaults are
 * read and written through Common.Config, and scheme descriptions come from the library resolved
 * through IoC. Each test opens the window in a try and closes it in finally, because the window
 * outlives the test. The tests check tabs, the preview hologram and its lights, how rows and hue
 * feed the preview, applying a scheme, reroll and undo, and the ownership check at Apply time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PaintJob.App.Scheme;
using PaintJob.Example;
using PaintJob.Shared.Plugin;
using RichHudFramework.Client;
using Sandbox.Game.Entities;
using Sandbox.Game.Lights;
using Sandbox.Game.World;
using VRage.Game;
using VRageMath;
using VRageRender;
using Xunit;

namespace PaintJob.Tests
{
    // The RichHud paint window, opened by a bare /paint and driven through the host's lines. The HUD
    // tree and the window live for the whole process, so each test closes the window at its end.
    public class PaintWindowTests
    {
        private static IList<string> Screen() => RichHudHost.Screen();

        // The grid dropdown's entry for that grid, e.g. "Skiff (58m)".
        private static string Entry(string grid) => Screen().First(t => t.StartsWith(grid + " (", StringComparison.Ordinal));

        /// <summary>
        /// Fails the test if the scheme is unknown. Otherwise it returns the description text the
        /// details panel is expected to show for that row.
        /// </summary>
        private static string Description(string collection, string style, string variant)
        {
            Assert.True(IoC.Resolve<ISchemeLibrary>().TryGet(collection, style, variant, out SchemeDefinition scheme));
            return scheme.Description;
        }

        /// <summary>
        /// Orders blocks by their Min cell so two readings, before and after a paint, compare
        /// element by element whatever order GetBlocks returns.
        /// </summary>
        private static Vector3[] Colours(MyCubeGrid grid) =>
            grid.GetBlocks().OrderBy(b => b.Min.X).ThenBy(b => b.Min.Y).ThenBy(b => b.Min.Z).Select(b => b.ColorMaskHSV).ToArray();

        // The hologram's copy: the only grid without physics.
        private static MyCubeGrid Hologram() => WorldHost.Entities.OfType<MyCubeGrid>().SingleOrDefault(g => g.Physics == null);

        /// <summary>
        /// Clicks Close only while something is shown, so finally blocks stay harmless after a test
        /// has closed the window itself.
        /// </summary>
        private static void Close(Host host)
        {
            if (Screen().Count > 0)
                host.Line("click Close");
        }

        /// <summary>
        /// The "Paint Job" title line confirms the window opened before the test goes on.
        /// </summary>
        private static Host Open()
        {
            Host host = Host.Start();
            host.Line("/paint");
            Assert.Contains("Paint Job", Screen());
            return host;
        }

        [Fact]
        public void Paint_OpensTheWindowWithTabsRowsAndHologram_AndCloseHidesIt()
        {
            Host host = Open();
            try
            {
                IList<string> screen = Screen();
                // Tabs show collection labels such as "The Expanse" and "Warhammer 40,000", not
                // the collection keys.
                foreach (string tab in new[] { "Classic", "The Expanse", "Star Wars", "Star Trek", "Warhammer 40,000", "Stargate" })
                    Assert.Contains(tab, screen);
                host.Line("click Classic");
                Assert.Contains("Kraken", Screen());

                // The baked copy of the selected grid, lit by two lights in front of its backdrop,
                // which is depth-tested so it stays behind the copy.
                MyCubeGrid hologram = Hologram();
                Assert.NotNull(hologram);
                Assert.NotEmpty(hologram.GetBlocks());
                Assert.Equal(2, MyLights.Active.Count);
                Assert.Contains(MyTransparentGeometry.Frame, b => b.Material.String == "RichHudDefault"
                    && b.BlendType == MyBillboard.BlendTypeEnum.Standard);

                // Closing removes the hologram copy, both lights and the backdrop billboards
                // together.
                host.Line("click Close");
                Assert.Empty(Screen());
                Assert.Null(Hologram());
                Assert.Empty(MyLights.Active);
                Assert.DoesNotContain(MyTransparentGeometry.Frame, b => b.Material.String == "RichHudDefault");
            }
            finally
            {
                Close(host);
            }
        }

        [Fact]
        public void ConfigDefaultIsThePreferredRow_AndRowsAndHueUpdateDetailsAndPreview()
        {
            Host host = Open();
            try
            {
                // The defaults are changed after the window is open, so they only show once the
                // rows are built again.
                Common.Config.DefaultStyle = "Pirate";
                Common.Config.DefaultVariant = "Kraken";
                // Rows are built again when the tab changes.
                host.Line("click Star Wars");
                host.Line("click Classic");
                Assert.Contains(Description("Classic", "Pirate", "Kraken"), Screen());

                // Selecting the ship's entry makes the hologram a copy of it, painted with the
                // current row.
                host.Line("click " + Entry(Host.ShipName));
                Vector3[] kraken = Colours(Hologram());
                host.Line("click Skull");
                Assert.Contains(Description("Classic", "Pirate", "Skull"), Screen());
                Assert.DoesNotContain(Description("Classic", "Pirate", "Kraken"), Screen());
                Assert.NotEqual(kraken, Colours(Hologram()));

                // Auto is switched off first when it is ticked, so the hue slider's value is the
                // one the preview uses.
                if (Screen().Contains("[x] Auto"))
                    host.Line("click Auto");
                host.Line("set Hue 0");
                Vector3[] red = Colours(Hologram());
                // Hue 0 and hue 180 must give the hologram different colours, and the label
                // follows the slider.
                host.Line("set Hue 180");
                Assert.Contains("Hue: 180", Screen());
                Assert.NotEqual(red, Colours(Hologram()));
            }
            finally
            {
                Close(host);
            }
        }

        [Fact]
        public void Apply_PaintsAndReports_AndTheAppliedSchemeIsPreferredWhenRowsAreRebuilt()
        {
            Host host = Open();
            try
            {
                MyCubeGrid ship = host.Grid(Host.ShipName);
                Vector3[] before = Colours(ship);
                host.Line("click " + Entry(Host.ShipName));
                host.Line("click Star Wars");
                host.Line("click Red Squadron");
                // Apply paints the real ship, not the hologram, and reports how many network
                // batches it sent.
                host.Line("click Apply");

                Assert.NotEqual(before, Colours(ship));
                Assert.Contains(Screen(), t => t.StartsWith("Painted ") && t.EndsWith(" network batch(es)."));
                // Applying stores the scheme's variant key, which has no space, as the config
                // default.
                Assert.Equal("RedSquadron", Common.Config.DefaultVariant);

                // Leaving the tab and coming back rebuilds the rows, and the applied scheme's row
                // is picked again.
                host.Line("click Classic");
                host.Line("click Star Wars");
                Assert.Contains(Description("StarWars", "Rebellion", "RedSquadron"), Screen());
            }
            finally
            {
                Close(host);
            }
        }

        [Fact]
        public void RerollAndUndo_DoNothingBeforeAPaintOnThatGrid_AndWorkAfterIt()
        {
            Host host = Open();
            try
            {
                // The window keeps its records by entity id for the process, and ids restart with
                // each world: only this test paints the skiff through the window.
                MyCubeGrid skiff = host.Grid(Host.SkiffName);
                host.Line("click " + Entry(Host.SkiffName));
                host.Line("click Classic");
                host.Line("click Kraken");
                // Colours and screen text are captured before Reroll and Undo to show that both do
                // nothing before the first Apply.
                Vector3[] unpainted = Colours(skiff);
                IList<string> screen = Screen();
                host.Line("click Reroll");
                host.Line("click Undo");
                Assert.Equal(unpainted, Colours(skiff));
                Assert.Equal(screen, Screen());

                host.Line("click Apply");
                Vector3[] applied = Colours(skiff);
                Assert.NotEqual(unpainted, applied);
                // After an Apply, Reroll repaints with a different result.
                host.Line("click Reroll");
                Assert.NotEqual(applied, Colours(skiff));
                // One undo step: back to before the reroll.
                host.Line("click Undo");
                Assert.Equal(applied, Colours(skiff));
            }
            finally
            {
                Close(host);
            }
        }

        [Fact]
        public void Apply_OnAGridThatCanNoLongerBePainted_ShowsTheReason()
        {
            Host host = Host.Start();
            // Identity 200 is put in faction "PJB" so its small grid shows in the window's list.
            WorldHost.SetFaction(200, "PJB");
            MyCubeGrid ally = WorldHost.AddGrid("Ally", MyCubeSize.Small, MatrixD.CreateTranslation(new Vector3D(20, 0, -30)),
                WorldHost.Block("CubeBlock", "SmallBlockArmorBlock", new Vector3I(0, 0, 0), new Vector3I(3, 0, 0), owner: 200));
            host.Line("/paint");
            try
            {
                host.Line("click " + Entry("Ally"));
                // Its owner leaves the player's faction while the window is open.
                WorldHost.SetFaction(200, null);
                Vector3[] before = Colours(ally);
                host.Line("click Apply");

                Assert.Contains("You must own this grid, or share a faction with its owner, to paint it.", Screen());
                Assert.Equal(before, Colours(ally));
            }
            finally
            {
                Close(host);
            }
        }
    }
}
