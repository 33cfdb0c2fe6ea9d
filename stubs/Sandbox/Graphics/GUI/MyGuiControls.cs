// Stand-in for the game's Sandbox.Graphics.GUI.MyGuiControls: a screen's controls, in the order they were added.
using System.Collections.Generic;

namespace Sandbox.Graphics.GUI
{
    public class MyGuiControls : List<MyGuiControlBase>
    {
    }
}
