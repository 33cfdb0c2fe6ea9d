// Stand-in for RichHudFramework.UI's controls: labels, boxes, buttons, dropdown, slider and checkbox. Their mouse and value events are raised through RichHudHost.
using System;
using System.Collections.Generic;
using RichHudFramework.Client;
using RichHudFramework.UI.Rendering;
using VRageMath;

namespace RichHudFramework.UI
{
    /// <summary>
    /// Text measured by its <see cref="TextBoard"/>. With AutoResize the sides that DimAlignment
    /// does not set follow the text size, as soon as the text or its format changes.
    /// </summary>
    public class Label : HudElementBase
    {
        public TextBoard TextBoard { get; } = new TextBoard();

        public RichText Text
        {
            get { return new RichText(TextBoard.Text); }
            set
            {
                TextBoard.Text = value != null ? value.ToString() : "";
                FitText();
            }
        }

        public GlyphFormat Format
        {
            get { return TextBoard.Format; }
            set
            {
                TextBoard.Format = value;
                FitText();
            }
        }

        public TextBuilderModes BuilderMode
        {
            get { return TextBoard.BuilderMode; }
            set
            {
                TextBoard.BuilderMode = value;
                FitText();
            }
        }

        public float LineWrapWidth
        {
            get { return TextBoard.LineWrapWidth; }
            set
            {
                TextBoard.LineWrapWidth = value;
                FitText();
            }
        }

        public bool AutoResize
        {
            get { return autoResize; }
            set
            {
                autoResize = value;
                FitText();
            }
        }

        private bool autoResize = true;

        public Label(HudParentBase parent) : base(parent)
        {
        }

        public Label() : this(null)
        {
        }

        protected override void Layout()
        {
            base.Layout();
            FitText();
        }

        private void FitText()
        {
            if (!autoResize)
                return;

            Vector2 size = TextBoard.TextSize;
            if ((DimAlignment & DimAlignments.Width) == 0)
                Width = size.X;
            if ((DimAlignment & DimAlignments.Height) == 0)
                Height = size.Y;
        }

        internal override void AddShownTexts(List<string> texts)
        {
            if (TextBoard.Text.Trim().Length > 0)
                texts.Add(TextBoard.Text);
        }

        // A label is clicked through the nearest button it sits on.
        internal override bool HostClick(string text)
        {
            if (!RichHudHost.Matches(TextBoard.Text, text))
                return false;

            for (HudParentBase parent = Parent; parent != null; parent = (parent as HudElementBase)?.Parent)
            {
                if (parent is Button button)
                {
                    button.RaiseLeftReleased();
                    return true;
                }
            }
            return false;
        }
    }

    public class TexturedBox : HudElementBase
    {
        public Color Color { get; set; } = Color.White;
        public Material Material { get; set; }

        public TexturedBox(HudParentBase parent) : base(parent)
        {
        }

        public TexturedBox() : this(null)
        {
        }
    }

    public class BorderBox : HudElementBase
    {
        public Color Color { get; set; } = Color.White;
        public float Thickness { get; set; } = 1f;

        public BorderBox(HudParentBase parent) : base(parent)
        {
        }

        public BorderBox() : this(null)
        {
        }
    }

    /// <summary>
    /// Mouse events of a clickable element.
    /// </summary>
    public interface IMouseInput
    {
        event EventHandler LeftReleased;
    }

    // The clickable area: a child covering its owner.
    internal sealed class MouseInputElement : HudElementBase, IMouseInput
    {
        public event EventHandler LeftReleased;

        public MouseInputElement(HudParentBase parent) : base(parent)
        {
            DimAlignment = DimAlignments.Both;
            UseCursor = true;
        }

        public void RaiseLeftReleased(object sender) => LeftReleased?.Invoke(sender, EventArgs.Empty);
    }

    /// <summary>
    /// A box that takes clicks. The highlight colour is kept; nothing hovers here.
    /// </summary>
    public class Button : TexturedBox
    {
        public Color HighlightColor { get; set; }
        public bool HighlightEnabled { get; set; } = true;
        public IMouseInput MouseInput => mouseInput;

        /// <summary>
        /// The background colour the highlight returns to.
        /// </summary>
        protected Color lastBackgroundColor;

        private readonly MouseInputElement mouseInput;

        public Button(HudParentBase parent) : base(parent)
        {
            mouseInput = new MouseInputElement(this);
        }

        public Button() : this(null)
        {
        }

        internal void RaiseLeftReleased() => mouseInput.RaiseLeftReleased(this);
    }

    /// <summary>
    /// A button with a border and a text label filling it.
    /// </summary>
    public class BorderedButton : Button
    {
        public Color BorderColor { get; set; }
        public float BorderThickness { get; set; } = 1f;
        public bool UseFocusFormatting { get; set; } = true;

        public RichText Text
        {
            get { return label.Text; }
            set { label.Text = value; }
        }

        public GlyphFormat Format
        {
            get { return label.Format; }
            set { label.Format = value; }
        }

        private readonly Label label;

        public BorderedButton(HudParentBase parent) : base(parent)
        {
            label = new Label(this)
            {
                Format = new GlyphFormat(Color.White, TextAlignment.Center, 1f),
                AutoResize = false,
                DimAlignment = DimAlignments.Both
            };
        }

        public BorderedButton() : this(null)
        {
        }
    }

    /// <summary>
    /// One entry of a list or dropdown, with the object it stands for.
    /// </summary>
    public class ListBoxEntry<T>
    {
        public T AssocMember { get; }

        internal readonly string Text;
        internal readonly bool Enabled;

        internal ListBoxEntry(string text, T assocMember, bool enabled)
        {
            Text = text;
            AssocMember = assocMember;
            Enabled = enabled;
        }
    }

    /// <summary>
    /// Shows its selection; a click on any entry's text selects it and raises ValueChanged.
    /// </summary>
    public class Dropdown<T> : HudElementBase
    {
        public event EventHandler ValueChanged;

        /// <summary>
        /// The selected entry, null when none is.
        /// </summary>
        public ListBoxEntry<T> Value { get; private set; }
        public float DropdownHeight { get; set; }

        private readonly List<ListBoxEntry<T>> entries = new List<ListBoxEntry<T>>();

        public Dropdown(HudParentBase parent) : base(parent)
        {
        }

        public Dropdown() : this(null)
        {
        }

        public void Add(RichText text, T assocMember, bool enabled = true) =>
            entries.Add(new ListBoxEntry<T>(text != null ? text.ToString() : "", assocMember, enabled));

        public void ClearEntries()
        {
            entries.Clear();
            Value = null;
        }

        // Selects without raising ValueChanged.
        public void SetSelectionAt(int index) => Value = entries[index];

        // The selection first, then the other entries.
        internal override void AddShownTexts(List<string> texts)
        {
            if (Value != null)
                texts.Add(Value.Text);

            foreach (ListBoxEntry<T> entry in entries)
            {
                if (entry != Value)
                    texts.Add(entry.Text);
            }
        }

        internal override bool HostClick(string text)
        {
            foreach (ListBoxEntry<T> entry in entries)
            {
                if (RichHudHost.Matches(entry.Text, text))
                {
                    Value = entry;
                    ValueChanged?.Invoke(this, EventArgs.Empty);
                    return true;
                }
            }
            return false;
        }
    }

    /// <summary>
    /// The bar and handle of a slider.
    /// </summary>
    public class SliderBox : HudElementBase
    {
        public IMouseInput MouseInput => mouseInput;
        public bool HighlightEnabled { get; set; } = true;
        public Color BackgroundColor { get; set; }
        public Color SliderColor { get; set; }
        public Color BarColor { get; set; }

        private readonly MouseInputElement mouseInput;

        public SliderBox(HudParentBase parent) : base(parent)
        {
            mouseInput = new MouseInputElement(this);
        }

        public SliderBox() : this(null)
        {
        }
    }

    /// <summary>
    /// A slider with a name and a value text. Setting Value clamps it to Min..Max and raises
    /// nothing; RichHudHost.Set raises ValueChanged.
    /// </summary>
    public class NamedSliderBox : HudElementBase
    {
        public event EventHandler ValueChanged;

        public string Name { get; set; } = "";
        public string ValueText { get; set; } = "";
        public float Min { get; set; }
        public float Max { get; set; } = 1f;

        public float Value
        {
            get { return current; }
            set { current = MathHelper.Clamp(value, Min, Max); }
        }

        public SliderBox SliderBox { get; }

        private float current;

        public NamedSliderBox(HudParentBase parent) : base(parent)
        {
            SliderBox = new SliderBox(this) { DimAlignment = DimAlignments.Width };
        }

        public NamedSliderBox() : this(null)
        {
        }

        internal void HostSet(float newValue)
        {
            Value = newValue;
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }

        // Shown as "Name: value text".
        internal override void AddShownTexts(List<string> texts) => texts.Add(Name + ": " + ValueText);
    }

    /// <summary>
    /// The tick box of a checkbox.
    /// </summary>
    public class CheckBox : HudElementBase
    {
        public Color Color { get; set; }
        public Color TickBoxColor { get; set; }
        public Color BorderColor { get; set; }

        public CheckBox(HudParentBase parent) : base(parent)
        {
        }

        public CheckBox() : this(null)
        {
        }
    }

    /// <summary>
    /// A checkbox with a name. A click on the name flips Value and raises ValueChanged; setting
    /// Value raises nothing.
    /// </summary>
    public class NamedCheckBox : HudElementBase
    {
        public event EventHandler ValueChanged;

        public string Name { get; set; } = "";
        public bool Value { get; set; }

        protected readonly CheckBox checkbox;

        public NamedCheckBox(HudParentBase parent) : base(parent)
        {
            checkbox = new CheckBox(this);
        }

        public NamedCheckBox() : this(null)
        {
        }

        // Shown as "[x] Name" when checked, "[ ] Name" when not.
        internal override void AddShownTexts(List<string> texts) => texts.Add((Value ? "[x] " : "[ ] ") + Name);

        internal override bool HostClick(string text)
        {
            if (!RichHudHost.Matches(Name, text))
                return false;

            Value = !Value;
            ValueChanged?.Invoke(this, EventArgs.Empty);
            return true;
        }
    }
}
