/*
 * Drives the plug-in through the example host one chat line at a time and checks two things: the
 * text the host prints, captured by swapping Console.Out in Type, and each block's colour mask and
 * skin, snapshotted by Paint before and after a line. xUnit builds a new instance of the class for
 * each test, so each test gets its own Host.Start through the field initialiser. Within one test
 * the lines build on each other: reroll and undo act on the job painted just before them, and an
 * aim line changes which grid the following paint lines act on.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PaintJob.App;
using PaintJob.App.Scheme;
using PaintJob.Example;
using Sandbox.Game.Entities;
using Sandbox.Game.SessionComponents;
using Sandbox.Game.World;
using VRage.Utils;
using VRageMath;
using Xunit;

namespace PaintJob.Tests
{
    // The chat jobs through the program as the host joins it: the example host's world, the plug-in
    // loaded through IPlugin (IoC, PaintApp, CommandInterpreter) and lines typed into chat.
    public class ChatJobTests
    {
        /// <summary>
        /// Runs once per test, because xUnit makes a fresh class instance for each test method.
        /// </summary>
        private readonly Host _host = Host.Start();

        // What the host printed while handling the line and its frames.
        private string Type(string line)
        {
            // The old writer is kept so the finally block puts it back even when Line throws;
            // otherwise later output, including the test runner's, would land in a StringWriter
            // nobody reads.
            TextWriter console = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            try
            {
                _host.Line(line);
            }
            finally
            {
                Console.SetOut(console);
            }
            return output.ToString();
        }

        private MyCubeGrid Ship => _host.Grid(Host.ShipName);

        // Each block's colour mask and skin by its first cell.
        private static Dictionary<Vector3I, (Vector3, string)> Paint(MyCubeGrid grid)
        {
            // Keyed by the block's Min, so two blocks sharing a first cell would make ToDictionary
            // throw. The value is a tuple, which compares by value, so Assert.Equal on two
            // snapshots checks every block's mask and skin name.
            return grid.GetBlocks().ToDictionary(b => b.Min, b => (b.ColorMaskHSV, b.SkinSubtypeId.String));
        }

        /// <summary>
        /// Resolved on each use rather than cached, so it reads whatever library the current host
        /// registered.
        /// </summary>
        private static ISchemeLibrary Library => IoC.Resolve<ISchemeLibrary>();

        [Fact]
        public void Start_HooksChat_PaintLinesStayOutOfChat()
        {
            // A non-null app shows the plug-in registered itself with IoC when the host started
            // it.
            Assert.NotNull(IoC.Resolve<IPaintApp>());

            // A line that is not a paint command reaches chat under the player's name, while
            // "/PAINT" in capitals is still taken as a paint command and kept out of chat.
            Assert.Contains("Engineer: /hello all", Type("/hello all"));

            string output = Type("/PAINT list");
            Assert.Contains("PaintJob: Collections: ", output);
            Assert.DoesNotContain("Engineer:", output);
        }

        [Fact]
        public void Help_ShowsTheCommandsAndEveryCollection()
        {
            string output = Type("/paint help");

            Assert.Contains("=== Mission screen: Paint Job Help ===", output);
            Assert.Contains("/paint list <collection> <style>", output);
            // The expected lines are built from the library itself, so a collection added to it is
            // covered without editing this test.
            foreach (string collection in Library.Collections())
            {
                Assert.Contains($"{Library.CollectionLabel(collection)} ({Library.Styles(collection).Count} styles)", output);
            }
        }

        [Fact]
        public void List_BrowsesCollectionsStylesAndVariants()
        {
            // The counts in brackets on the second line are variants per style: Military has five,
            // and the third line lists those five. Contains matches a prefix, so Classic's other
            // styles may follow Racing.
            Assert.Contains("Collections: Classic (8 styles), The Expanse (5 styles)", Type("/paint list"));
            Assert.Contains("Classic styles: Rudimentary (1), Military (5), Racing (5)", Type("/paint list classic"));
            Assert.Contains("Classic/Military variants: Standard, Stealth, Asteroid, Industrial, Deep_Space",
                Type("/paint list Classic Military"));
        }

        /// <summary>
        /// The errors name collections by id (Expanse), while the list output uses labels (The
        /// Expanse); Contains checks only the start of each list of valid names.
        /// </summary>
        [Theory]
        [InlineData("/paint list Nope", "Unknown collection 'Nope'. Valid collections: Classic, Expanse")]
        [InlineData("/paint list Classic Nope", "Unknown style 'Nope' in 'Classic'. Valid styles: Rudimentary, Military")]
        public void List_UnknownName_IsAnError(string line, string error)
        {
            Assert.Contains("Notification [Red]: " + error, Type(line));
        }

        [Fact]
        public void Paint_CollectionAndStyle_PaintsTheShipInFront()
        {
            // Taken before painting so every block can be compared with its own earlier mask and
            // skin by first cell.
            var before = Paint(Ship);

            string output = Type("/paint Classic Military");

            // With no variant given, Standard is chosen, and the count must equal the number of
            // blocks, so each block was painted.
            Assert.Contains($"PaintJob: Painted {before.Count} block(s) of 'Classic/Military/Standard' in ", output);
            var after = Paint(Ship);
            Assert.All(after, kv => Assert.NotEqual(before[kv.Key], kv.Value));
            // A job that gave every block the same paint would fail here, since at least four
            // distinct mask and skin pairs are required.
            Assert.True(after.Values.Distinct().Count() >= 4, "the scheme's layers show");
        }

        [Fact]
        public void Paint_StyleAloneOrWithVariant_ResolvesTheRest()
        {
            string output = Type("/paint Republic");
            Assert.Contains("of 'StarWars/Republic/Legion501'", output);
            // The budget notes follow the message.
            Assert.Matches("PaintJob: (Dropped|Narrowed) marking '", output);

            // Style and variant in lower case, with no collection, still resolve to
            // Classic/Military/Stealth.
            Assert.Contains("of 'Classic/Military/Stealth'", Type("/paint military stealth"));
        }

        [Fact]
        public void Reroll_RepaintsTheLastJobWithTheNextNonce()
        {
            Assert.Contains("(hue overridden to 30deg)", Type("/paint Classic Military --hue 30"));
            var first = Paint(Ship);

            // The reroll reports the same collection, style and variant as the job before it.
            Assert.Contains("of 'Classic/Military/Standard'", Type("/paint reroll"));
            var rerolled = Paint(Ship);
            Assert.NotEqual(first, rerolled);

            // The reroll kept the hue and took nonce 1.
            Type("/paint Classic Military --nonce 1 --hue 30");
            // Worked case: the first job ran with hue 30 and no nonce flag; the reroll kept hue 30
            // and used nonce 1, so a fresh job with exactly those settings must reproduce its
            // paint block for block.
            Assert.Equal(rerolled, Paint(Ship));
        }

        [Fact]
        public void Reroll_WithoutAPaintJob_AsksForOne()
        {
            // No test paints the skiff from chat, so no job is remembered for it.
            Type("aim " + Host.SkiffName);
            var before = Paint(_host.Grid(Host.SkiffName));

            // With no remembered job for the aimed grid, reroll only reports the error; the next
            // assertion checks that nothing was repainted.
            Assert.Contains("Notification [Red]: Apply a paint job to this grid first", Type("/paint reroll"));
            Assert.Equal(before, Paint(_host.Grid(Host.SkiffName)));
        }

        /// <summary>
        /// Each case fails a different check: an unknown flag, a hue outside 0..360, a negative
        /// nonce, a stray word after a flag's value, flags with no names, and a variant that
        /// Military lacks.
        /// </summary>
        [Theory]
        [InlineData("/paint Classic Military --bogus", "Unknown option '--bogus'.")]
        [InlineData("/paint Classic Military --hue 400", "--hue needs a number between 0 and 360.")]
        [InlineData("/paint Classic Military --nonce -1", "--nonce needs a whole number.")]
        [InlineData("/paint Classic Military --hue 30 dark", "Unknown option 'dark'.")]
        [InlineData("/paint --hue 30", "Specify a collection, style, or variant.")]
        [InlineData("/paint Classic Military Nope", "Unknown variant 'Nope'")]
        public void Paint_BadWordsOrFlags_AreErrorsAndPaintNothing(string line, string error)
        {
            var before = Paint(Ship);

            string output = Type(line);

            Assert.Contains("Notification [Red]: " + error, output);
            // No "Painted" line and an unchanged snapshot together show that the bad line had no
            // effect on the ship.
            Assert.DoesNotContain("Painted", output);
            Assert.Equal(before, Paint(Ship));
        }

        [Fact]
        public void Paint_AnotherOwnersShip_IsRefused()
        {
            // Aiming switches the player's target to the grid under another owner, so the paint
            // line below acts on it.
            Type("aim " + Host.OtherName);
            MyCubeGrid other = _host.Grid(Host.OtherName);
            var before = Paint(other);

            Assert.Contains("Notification [Red]: You must own this grid, or share a faction with its owner, to paint it.",
                Type("/paint Classic Military"));
            Assert.Equal(before, Paint(other));
        }

        [Fact]
        public void Paint_NothingInFront_NamesAreCheckedFirst()
        {
            // Turned round, the player looks at empty space.
            WorldHost.Look(MatrixD.CreateWorld(Vector3D.Zero, Vector3D.Backward, Vector3D.Up));

            // With the player facing +Z, a valid name and undo both report no selection, but an
            // unknown name is rejected first, so names are checked before the target.
            Assert.Contains("Notification [Red]: No grid selected.", Type("/paint Classic Military"));
            Assert.Contains("Notification [Red]: Unknown collection or style 'Nope'", Type("/paint Nope"));
            Assert.Contains("Notification [Red]: No grid selected.", Type("/paint undo"));
        }

        [Fact]
        public void Undo_RestoresColoursAndSkins()
        {
            // The player owns the skins Classic Military lays on (camo hull, worn thrusters).
            var inventory = MySession.Static.GetComponent<MySessionComponentGameInventory>();
            // Both skins are granted before painting; the check after the paint job then confirms
            // that at least one block wears the camo skin, so undo must restore skins as well as
            // colours.
            inventory.Grant(MyStringHash.GetOrCompute("WoodlandCamo_Armor"), Host.PlayerId);
            inventory.Grant(MyStringHash.GetOrCompute("Battered_Armor"), Host.PlayerId);
            var before = Paint(Ship);

            Type("/paint Classic Military");
            Assert.Contains(Paint(Ship).Values, v => v.Item2 == "WoodlandCamo_Armor");

            // The restored count equals the block count, and the snapshot after undo must match
            // the one taken before any grant or paint.
            Assert.Contains($"PaintJob: Restored {before.Count} block(s)", Type("/paint undo"));
            Assert.Equal(before, Paint(Ship));
        }
    }
}
