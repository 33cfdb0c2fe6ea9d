// Stand-in for the game's Sandbox.Graphics.GUI.MyGuiSandbox: the stack of open GUI screens, top last.
using System.Collections.Generic;

namespace Sandbox.Graphics.GUI
{
    public static class MyGuiSandbox
    {
        private static readonly List<MyGuiScreenBase> _screens = new List<MyGuiScreenBase>();

        /// <summary>The open screens, the topmost last; the host reads it.</summary>
        public static IReadOnlyList<MyGuiScreenBase> Screens => _screens;

        public static void AddScreen(MyGuiScreenBase screen)
        {
            _screens.Add(screen);
        }

        public static void RemoveScreen(MyGuiScreenBase screen)
        {
            _screens.Remove(screen);
        }

        internal static void Reset()
        {
            _screens.Clear();
        }
    }
}
