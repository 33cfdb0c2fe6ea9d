// Stand-in for RichHudFramework.UI's text formats, terminal colours and the colour alpha helper.
using System;
using VRageMath;

namespace RichHudFramework.UI
{
    public enum TextAlignment
    {
        Left = 0,
        Center = 1
    }

    /// <summary>
    /// Colour, alignment and size of text; a text size of 1 is the base glyph size.
    /// </summary>
    public struct GlyphFormat
    {
        public Color Color { get; }
        public TextAlignment Alignment { get; }
        public float TextSize { get; }

        public GlyphFormat(Color color, TextAlignment alignment, float textSize)
        {
            Color = color;
            Alignment = alignment;
            TextSize = textSize;
        }

        public GlyphFormat WithColor(Color color) => new GlyphFormat(color, Alignment, TextSize);
    }

    /// <summary>
    /// Colours and formats of the terminal look.
    /// </summary>
    public static class TerminalFormatting
    {
        public static readonly Color Dark = new Color(41, 54, 62);
        public static readonly Color DarkSlateGrey = new Color(47, 79, 79);
        public static readonly Color BlackPerl = new Color(30, 37, 43);
        public static readonly Color Gunmetal = new Color(40, 48, 56);
        public static readonly Color OuterSpace = new Color(45, 56, 62);
        public static readonly Color LimedSpruce = new Color(60, 76, 82);
        public static readonly Color Atomic = new Color(42, 104, 128);
        public static readonly Color MidGrey = new Color(100, 104, 108);
        public static readonly Color MistBlue = new Color(108, 122, 138);
        public static readonly Color Mercury = new Color(225, 230, 233);
        public static readonly Color Mint = new Color(140, 228, 180);
        public static readonly Color DullMint = new Color(118, 176, 150);

        public static readonly GlyphFormat HeaderFormat = new GlyphFormat(Color.White, TextAlignment.Center, 1.15f);
    }

    public static class ColorExtensions
    {
        /// <summary>
        /// The same colour with its alpha set to the given fraction of 255.
        /// </summary>
        public static Color SetAlphaPct(this Color color, float alphaPercent) =>
            new Color(color.R, color.G, color.B, (int)Math.Round(alphaPercent * 255f));
    }
}
