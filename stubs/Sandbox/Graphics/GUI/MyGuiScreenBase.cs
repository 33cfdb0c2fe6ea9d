// Stand-in for the game's Sandbox.Graphics.GUI.MyGuiScreenBase: a screen that can sit on the GUI stack.
namespace Sandbox.Graphics.GUI
{
    public abstract class MyGuiScreenBase
    {
        /// <summary>The screen's controls, in the order they were added.</summary>
        public MyGuiControls Controls { get; } = new MyGuiControls();

        /// <summary>Screens build their controls here; the base drops the old ones.</summary>
        public virtual void RecreateControls(bool constructor)
        {
            Controls.Clear();
        }

        public virtual string GetFriendlyName()
        {
            return GetType().Name;
        }

        /// <summary>Takes the screen off the stack.</summary>
        public virtual bool CloseScreen()
        {
            MyGuiSandbox.RemoveScreen(this);
            return true;
        }
    }
}
