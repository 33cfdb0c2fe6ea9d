// Stand-in for RichHudFramework.UI's element tree: parents, children, visibility, sizes and the Layout() hook. Nothing is placed or drawn.
using System;
using System.Collections.Generic;
using VRageMath;

namespace RichHudFramework.UI
{
    /// <summary>
    /// Where an element sits on its parent. Kept as set; nothing is placed on a screen here.
    /// </summary>
    [Flags]
    public enum ParentAlignments
    {
        Center = 0,
        Left = 1,
        Top = 2,
        Right = 4,
        Bottom = 8,
        InnerH = 16,
        InnerV = 32,
        UsePadding = 64,

        InnerTopLeft = Top | Left | InnerH | InnerV,
        PaddedInnerTopLeft = InnerTopLeft | UsePadding,
        PaddedInnerBottomRight = Bottom | Right | InnerH | InnerV | UsePadding
    }

    /// <summary>
    /// Which sides of an element follow its parent's size on each layout pass. The unpadded ones
    /// follow the parent's size less the parent's padding.
    /// </summary>
    [Flags]
    public enum DimAlignments
    {
        None = 0,
        Width = 1,
        Height = 2,
        Both = Width | Height,
        IgnorePadding = 4,

        UnpaddedWidth = Width | IgnorePadding,
        UnpaddedSize = Both | IgnorePadding
    }

    /// <summary>
    /// Anything elements can be attached to. Children keep the order they were attached in.
    /// </summary>
    public abstract class HudParentBase
    {
        /// <summary>
        /// An element is only laid out and shown when it and every parent above it are visible.
        /// </summary>
        public bool Visible { get; set; } = true;

        internal readonly List<HudElementBase> children = new List<HudElementBase>();

        internal HudParentBase()
        {
        }
    }

    public abstract class HudElementBase : HudParentBase
    {
        internal HudParentBase Parent { get; private set; }

        public float Width { get; set; }
        public float Height { get; set; }

        public Vector2 Size
        {
            get { return new Vector2(Width, Height); }
            set
            {
                Width = value.X;
                Height = value.Y;
            }
        }

        /// <summary>
        /// Padding is the total for both sides of an axis.
        /// </summary>
        public Vector2 Padding { get; set; }
        public Vector2 Offset { get; set; }
        public ParentAlignments ParentAlignment { get; set; }
        public DimAlignments DimAlignment { get; set; }
        public int ZOffset { get; set; }
        public bool UseCursor { get; set; }

        protected HudElementBase(HudParentBase parent)
        {
            if (parent != null)
                Register(parent);
        }

        // Moves the element to the end of the new parent's children.
        internal void Register(HudParentBase parent)
        {
            Unregister();
            Parent = parent;
            parent.children.Add(this);
        }

        internal void Unregister()
        {
            if (Parent == null)
                return;

            Parent.children.Remove(this);
            Parent = null;
        }

        /// <summary>
        /// Called once per frame while the element is visible, before its children's. The base
        /// sizes the children that follow this element's size, so overrides call it first.
        /// </summary>
        protected virtual void Layout()
        {
            foreach (HudElementBase child in children)
            {
                if (child.DimAlignment == DimAlignments.None)
                    continue;

                Vector2 size = Size;
                if ((child.DimAlignment & DimAlignments.IgnorePadding) != 0)
                    size -= Padding;

                if ((child.DimAlignment & DimAlignments.Width) != 0)
                    child.Width = size.X;
                if ((child.DimAlignment & DimAlignments.Height) != 0)
                    child.Height = size.Y;
            }
        }

        internal void RunLayout() => Layout();

        // The texts the element shows, for RichHudHost.Screen.
        internal virtual void AddShownTexts(List<string> texts)
        {
        }

        // Raises what a click on the shown text would; false when the text is not this element's.
        internal virtual bool HostClick(string text) => false;
    }

    public class EmptyHudElement : HudElementBase
    {
        public EmptyHudElement(HudParentBase parent) : base(parent)
        {
        }

        public EmptyHudElement() : this(null)
        {
        }
    }

    [Flags]
    public enum HudChainSizingModes
    {
        None = 0,
        // Members take the chain's size, less its padding, across the chain.
        FitMembersOffAxis = 1,
        // The chain's length is its visible members' lengths plus spacing and padding.
        FitChainAlignAxis = 2
    }

    /// <summary>
    /// Lines its members up one after another, top to bottom or left to right. Its members are its
    /// children.
    /// </summary>
    public class HudChain : HudElementBase
    {
        public float Spacing { get; set; }
        public HudChainSizingModes SizingMode { get; set; }

        protected readonly bool alignVertical;

        public HudChain(bool alignVertical, HudParentBase parent) : base(parent)
        {
            this.alignVertical = alignVertical;
        }

        public HudChain(bool alignVertical) : this(alignVertical, null)
        {
        }

        public void Add(HudElementBase element) => element.Register(this);

        public void Clear()
        {
            while (children.Count > 0)
                children[children.Count - 1].Unregister();
        }

        protected override void Layout()
        {
            base.Layout();

            Vector2 inner = Size - Padding;
            float length = 0f;
            int count = 0;

            foreach (HudElementBase member in children)
            {
                if (!member.Visible)
                    continue;

                if ((SizingMode & HudChainSizingModes.FitMembersOffAxis) != 0)
                {
                    if (alignVertical)
                        member.Width = inner.X;
                    else
                        member.Height = inner.Y;
                }

                length += alignVertical ? member.Height : member.Width;
                count++;
            }

            if ((SizingMode & HudChainSizingModes.FitChainAlignAxis) != 0)
            {
                length += Spacing * Math.Max(count - 1, 0);

                if (alignVertical)
                    Height = length + Padding.Y;
                else
                    Width = length + Padding.X;
            }
        }
    }

    /// <summary>
    /// A chain with a scroll bar. Every member is shown; nothing is scrolled out of view here.
    /// </summary>
    public class ScrollBox : HudChain
    {
        public Color Color { get; set; }
        public Color BarColor { get; set; }
        public Color SliderColor { get; set; }
        public Color SliderHighlight { get; set; }

        public ScrollBox(bool alignVertical, HudParentBase parent) : base(alignVertical, parent)
        {
        }

        public ScrollBox(bool alignVertical) : this(alignVertical, null)
        {
        }
    }
}
