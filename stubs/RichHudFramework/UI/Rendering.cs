// Stand-in for RichHudFramework.UI.Rendering: rich text, the text board that measures it, and materials. Nothing is drawn.
using System;
using System.Collections.Generic;
using VRageMath;

namespace RichHudFramework.UI.Rendering
{
    /// <summary>
    /// Text with one format; here it is plain text.
    /// </summary>
    public class RichText
    {
        private readonly string text;

        public RichText(string text)
        {
            this.text = text ?? "";
        }

        public static implicit operator RichText(string text) => new RichText(text);

        public override string ToString() => text;
    }

    public enum TextBuilderModes
    {
        // One line, however long.
        Unlined = 0,
        // Broken into lines between words at LineWrapWidth and at newlines.
        Wrapped = 1
    }

    /// <summary>
    /// Holds a label's text and measures it: every character is <see cref="GlyphWidth"/> wide and
    /// every line <see cref="LineHeight"/> tall, both times the format's text size.
    /// </summary>
    public class TextBoard
    {
        public const float GlyphWidth = 12f;
        public const float LineHeight = 24f;

        public GlyphFormat Format { get; set; } = new GlyphFormat(Color.White, TextAlignment.Left, 1f);
        public TextBuilderModes BuilderMode { get; set; }
        public float LineWrapWidth { get; set; }

        internal string Text { get; set; } = "";

        public Vector2 TextSize
        {
            get
            {
                if (Text.Length == 0)
                    return Vector2.Zero;

                float glyph = GlyphWidth * Format.TextSize;
                List<int> lines = BuilderMode == TextBuilderModes.Wrapped
                    ? WrapLines(Text, glyph > 0f ? (int)(LineWrapWidth / glyph) : int.MaxValue)
                    : new List<int> { Text.Length };

                int widest = 0;
                foreach (int length in lines)
                    widest = Math.Max(widest, length);

                return new Vector2(widest * glyph, lines.Count * LineHeight * Format.TextSize);
            }
        }

        // Line lengths in characters, breaking between words so that no line passes maxChars;
        // a word longer than a line gets a line of its own.
        private static List<int> WrapLines(string text, int maxChars)
        {
            var lines = new List<int>();
            foreach (string paragraph in text.Split('\n'))
            {
                int line = 0;
                foreach (string word in paragraph.Split(' '))
                {
                    if (line == 0)
                        line = word.Length;
                    else if (line + 1 + word.Length <= maxChars)
                        line += 1 + word.Length;
                    else
                    {
                        lines.Add(line);
                        line = word.Length;
                    }
                }
                lines.Add(line);
            }
            return lines;
        }
    }

    /// <summary>
    /// A texture by name and size.
    /// </summary>
    public class Material
    {
        public readonly string TextureName;
        public readonly Vector2 Size;

        public Material(string textureName, Vector2 size)
        {
            TextureName = textureName;
            Size = size;
        }
    }
}
