// Host side of the RichHudFramework stand-in: the example host and the tests run frames, click and read the HUD through it.
using System;
using System.Collections.Generic;
using RichHudFramework.UI;
using RichHudFramework.UI.Client;

namespace RichHudFramework.Client
{
    /// <summary>
    /// Drives the RichHud stand-in in place of the Framework mod, the mouse and the screen.
    /// <list type="bullet">
    /// <item><see cref="Absent"/>: set before start to run without RichHud; RichHudClient.Init then
    /// never calls onReady and Registered stays false.</item>
    /// <item><see cref="Frame"/>: once per frame. Calls the onReady of a RichHudClient.Init made
    /// since the last frame, then runs the layout pass: Layout() of every visible element under
    /// HudMain.Root, parents before children.</item>
    /// <item><see cref="Click"/>: clicks the first visible shown text (tree order) equal to the
    /// given one, ignoring case and outer spaces: a label raises MouseInput.LeftReleased of the
    /// button it sits on (tabs, rows, buttons), a dropdown entry is selected, a checkbox name
    /// flips the checkbox; the last two raise ValueChanged.</item>
    /// <item><see cref="Set"/>: sets the visible slider of that name and raises its ValueChanged.</item>
    /// <item><see cref="Screen"/>: the visible texts in tree order: labels (empty ones left out),
    /// a dropdown's selection then its other entries, "Name: value text" for a slider and
    /// "[x] Name" or "[ ] Name" for a checkbox.</item>
    /// </list>
    /// An element is visible when it and every parent above it are.
    /// </summary>
    public static class RichHudHost
    {
        public static bool Absent { get; set; }

        public static void Frame()
        {
            Action ready = RichHudClient.PendingReady;
            if (ready != null)
            {
                RichHudClient.PendingReady = null;
                RichHudClient.Registered = true;
                ready();
            }

            LayoutTree(HudMain.Root);
        }

        public static bool Click(string text) =>
            FindVisible(HudMain.Root, element => element.HostClick(text));

        public static bool Set(string name, float value) =>
            FindVisible(HudMain.Root, element =>
            {
                var slider = element as NamedSliderBox;
                if (slider == null || !Matches(slider.Name, name))
                    return false;

                slider.HostSet(value);
                return true;
            });

        public static IList<string> Screen()
        {
            var texts = new List<string>();
            FindVisible(HudMain.Root, element =>
            {
                element.AddShownTexts(texts);
                return false;
            });
            return texts;
        }

        internal static bool Matches(string shown, string text) =>
            string.Equals((shown ?? "").Trim(), (text ?? "").Trim(), StringComparison.OrdinalIgnoreCase);

        private static void LayoutTree(HudParentBase node)
        {
            if (!node.Visible)
                return;

            (node as HudElementBase)?.RunLayout();

            for (int i = 0; i < node.children.Count; i++)
                LayoutTree(node.children[i]);
        }

        // Visits visible elements in tree order until one of them answers true.
        private static bool FindVisible(HudParentBase node, Func<HudElementBase, bool> visit)
        {
            if (!node.Visible)
                return false;

            if (node is HudElementBase element && visit(element))
                return true;

            for (int i = 0; i < node.children.Count; i++)
            {
                if (FindVisible(node.children[i], visit))
                    return true;
            }
            return false;
        }
    }
}
