// Host-facing part of the GUI stand-in (no game type): how the example host and tests use the top screen
// of MyGuiSandbox.Screens as a player would with the mouse and eyes.
//
//   bool ok = GuiHost.Click("Apply");
//       Raises the click of the first visible button whose text is "Apply", or selects the first
//       visible combobox item of that text (raising ItemSelected, even when it was selected), in
//       control order, ignoring case. False when nothing matches.
//   IList<string> lines = GuiHost.Screen();
//       The visible texts in control order: labels, button texts, and each combobox as
//       "selected  (item | item | ...)". Empty without a screen.
using System;
using System.Collections.Generic;

namespace Sandbox.Graphics.GUI
{
    public static class GuiHost
    {
        public static bool Click(string text)
        {
            foreach (MyGuiControlBase control in TopControls())
            {
                if (control is MyGuiControlButton button && Same(button.Text, text))
                {
                    button.RaiseClick();
                    return true;
                }

                if (control is MyGuiControlCombobox combobox)
                {
                    for (int i = 0; i < combobox.GetItemsCount(); i++)
                    {
                        if (Same(combobox.GetItemByIndex(i).Value, text))
                        {
                            combobox.SelectItemByKey(combobox.GetItemByIndex(i).Key);
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        public static IList<string> Screen()
        {
            var lines = new List<string>();
            foreach (MyGuiControlBase control in TopControls())
            {
                if (control is MyGuiControlLabel label && !string.IsNullOrEmpty(label.Text))
                {
                    lines.Add(label.Text);
                }
                else if (control is MyGuiControlButton button)
                {
                    lines.Add(button.Text);
                }
                else if (control is MyGuiControlCombobox combobox)
                {
                    var items = new List<string>();
                    for (int i = 0; i < combobox.GetItemsCount(); i++)
                    {
                        items.Add(combobox.GetItemByIndex(i).Value);
                    }

                    int selected = combobox.GetSelectedIndex();
                    string shown = selected < 0 ? "-" : combobox.GetItemByIndex(selected).Value;
                    lines.Add(shown + "  (" + string.Join(" | ", items) + ")");
                }
            }

            return lines;
        }

        private static IEnumerable<MyGuiControlBase> TopControls()
        {
            IReadOnlyList<MyGuiScreenBase> screens = MyGuiSandbox.Screens;
            if (screens.Count == 0)
            {
                yield break;
            }

            foreach (MyGuiControlBase control in screens[screens.Count - 1].Controls)
            {
                if (control.Visible)
                {
                    yield return control;
                }
            }
        }

        private static bool Same(string a, string b)
        {
            return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        }
    }
}
