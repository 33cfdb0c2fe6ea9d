// Stand-in for the game's Sandbox.Graphics.GUI.MyGuiControlLabel: a line of text.
using VRageMath;

namespace Sandbox.Graphics.GUI
{
    public class MyGuiControlLabel : MyGuiControlBase
    {
        public MyGuiControlLabel(Vector2? position = null, string text = null)
            : base(position)
        {
            Text = text;
        }

        public string Text { get; set; }
    }
}
