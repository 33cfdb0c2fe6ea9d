// Stand-in for RichHudFramework.UI.WindowBase: a window with a header over a body. Nothing drags, resizes or draws here.
using RichHudFramework.UI.Rendering;
using VRageMath;

namespace RichHudFramework.UI
{
    /// <summary>
    /// The header spans the window's width; the body takes the rest of its height. The background
    /// and border cover the whole window.
    /// </summary>
    public abstract class WindowBase : HudElementBase
    {
        public RichText HeaderText
        {
            get { return headerLabel.Text; }
            set { headerLabel.Text = value; }
        }

        /// <summary>
        /// The header text's board.
        /// </summary>
        public TextBoard HeaderBuilder => headerLabel.TextBoard;

        public bool CanDrag { get; set; } = true;
        public bool AllowResizing { get; set; } = true;

        protected readonly TexturedBox windowBg;
        protected readonly BorderBox border;
        protected readonly TexturedBox header;
        protected readonly EmptyHudElement body;

        private readonly Label headerLabel;

        protected WindowBase(HudParentBase parent) : base(parent)
        {
            windowBg = new TexturedBox(this) { DimAlignment = DimAlignments.Both };
            border = new BorderBox(this) { DimAlignment = DimAlignments.Both };
            header = new TexturedBox(this);
            headerLabel = new Label(header) { AutoResize = false, DimAlignment = DimAlignments.Both };
            body = new EmptyHudElement(this);
        }

        protected override void Layout()
        {
            base.Layout();
            header.Width = Width;
            body.Size = new Vector2(Width, Height - header.Height);
        }
    }
}
