// Stand-in for the game's Sandbox.Graphics.GUI.MyGuiControlButton: a button with a text; a click raises ButtonClicked.
using System;
using System.Text;
using VRageMath;

namespace Sandbox.Graphics.GUI
{
    public class MyGuiControlButton : MyGuiControlBase
    {
        public MyGuiControlButton(Vector2? position = null, StringBuilder text = null,
                                  Action<MyGuiControlButton> onButtonClick = null)
            : base(position)
        {
            Text = text?.ToString();
            if (onButtonClick != null)
            {
                ButtonClicked += onButtonClick;
            }
        }

        public string Text { get; set; }

        public event Action<MyGuiControlButton> ButtonClicked;

        /// <summary>What a mouse click on the button does (GuiHost.Click).</summary>
        internal void RaiseClick()
        {
            ButtonClicked?.Invoke(this);
        }
    }
}
