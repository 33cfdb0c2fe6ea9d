// Stand-in for the game's Sandbox.Graphics.GUI.MyGuiControlBase: a control on a screen, placed at a position; nothing is drawn.
using VRageMath;

namespace Sandbox.Graphics.GUI
{
    public abstract class MyGuiControlBase
    {
        protected MyGuiControlBase(Vector2? position)
        {
            Position = position ?? Vector2.Zero;
        }

        public Vector2 Position { get; set; }

        public bool Visible { get; set; } = true;
    }
}
