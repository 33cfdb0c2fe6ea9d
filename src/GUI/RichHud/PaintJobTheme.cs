/*
 * Holds the fixed layout numbers, colors and text formats for the paint window, plus one helper
 * that fits the preview pane into the vertical space the detail column's controls and info bands
 * leave over. Column widths are derived from the content width, so the list column, gutter and
 * detail column stay in step when one of them changes. All members are static constants or
 * read-only fields, so every caller shares a single set of values.
 */
using RichHudFramework;
using RichHudFramework.UI;
using VRageMath;

namespace PaintJob.GUI.RichHud
{
    internal static class PaintJobTheme
    {
        // Window geometry (SE grid units, 1 = 1 px at base scale).
        public static readonly Vector2 WindowSize = new Vector2(WindowWidth, WindowHeight);

        /// <summary>
        /// WindowSize is built from these; PreviewPaneRect reads WindowSize.
        /// </summary>
        public const float WindowWidth = 1280f;
        public const float WindowHeight = 760f;
        public const float HeaderHeight = 60f;

        public static readonly Vector2 BodyPadding = new Vector2(BodyPaddingX, BodyPaddingY);

        public static readonly Vector2 ButtonSize = new Vector2(170f, 50f);
        public const float BodyPaddingX = 50f;
        public const float BodyPaddingY = 24f;
        public const float ButtonRowHeight = 70f;
        public const float ButtonRowBand = 78f;

        public const float ContentWidth = 1230f;
        public const float ContentHeight = 598f;
        public const float ListColumnWidth = 380f;
        public const float ColumnGutter = 20f;
        /// <summary>
        /// 830 pixels: the 1230 content width minus the 380 list column and the 20 gutter, so the
        /// two columns and the gutter fill the content width exactly.
        /// </summary>
        public const float DetailColumnWidth = ContentWidth - ListColumnWidth - ColumnGutter;

        public static readonly Vector2 ListColumnPadding = new Vector2(20f, 20f);
        public const int TabsPerRow = 3;
        public const float TabRowHeight = 40f;
        /// <summary>
        /// The operands are floats, so this is not integer division: 380 / 3 gives about 126.67 per
        /// tab.
        /// </summary>
        public const float TabWidth = ListColumnWidth / TabsPerRow;
        public const float RowHeight = 62f;
        public const float AccentStripeWidth = 4f;

        public const float BandPadding = 36f;
        /// <summary>
        /// 794 pixels of usable band width once 36 of padding is taken from the 830 detail column.
        /// </summary>
        public const float DetailBandContentWidth = DetailColumnWidth - BandPadding;

        // Minimum band heights in raw pixels.
        public const float InfoBandMinHeight = 104f;
        public const float ControlsBandMinHeight = 168f;
        public const float PaneGap = 8f; // air between the info band and the hologram; also between bands

        // Detail column center in raw panel pixels, relative to the window center.
        public const float DetailColumnCenterY = 21f;

        // Colors.
        public static readonly Color ChromeColor = TerminalFormatting.DarkSlateGrey.SetAlphaPct(0.97f);
        public static readonly Color ListPanelColor = TerminalFormatting.Dark.SetAlphaPct(0.92f);
        public static readonly Color BandColor = TerminalFormatting.Dark.SetAlphaPct(0.88f);
        public static readonly Color BorderColor = TerminalFormatting.LimedSpruce;
        public static readonly Color Accent = TerminalFormatting.Mint;
        public static readonly Color RowSelectedColor = TerminalFormatting.Atomic;
        public static readonly Color RowHoverColor = TerminalFormatting.Atomic.SetAlphaPct(0.55f);
        public static readonly Color TabActiveColor = TerminalFormatting.Atomic;
        public static readonly Color TabInactiveColor = TerminalFormatting.Gunmetal.SetAlphaPct(0.85f);

        // Text formats.
        public static readonly GlyphFormat SectionHeaderFormat = new GlyphFormat(TerminalFormatting.MistBlue, TextAlignment.Left, 0.85f);
        public static readonly GlyphFormat RowTitleFormat = new GlyphFormat(TerminalFormatting.Mercury, TextAlignment.Left, 0.98f);
        public static readonly GlyphFormat RowSubtitleFormat = new GlyphFormat(Color.White.SetAlphaPct(0.68f), TextAlignment.Left, 0.8f);
        public static readonly GlyphFormat SchemeTitleFormat = new GlyphFormat(Color.White, TextAlignment.Left, 1.1f);
        public static readonly GlyphFormat DescriptionFormat = new GlyphFormat(Color.White.SetAlphaPct(0.82f), TextAlignment.Left, 0.82f);
        public static readonly GlyphFormat StatusOkFormat = new GlyphFormat(TerminalFormatting.Mint, TextAlignment.Left, 0.85f);
        public static readonly GlyphFormat StatusErrorFormat = new GlyphFormat(new Color(224, 108, 108), TextAlignment.Left, 0.85f);
        public static readonly GlyphFormat TabActiveFormat = new GlyphFormat(Color.White, TextAlignment.Center, 0.88f);
        public static readonly GlyphFormat TabInactiveFormat = new GlyphFormat(Color.White.SetAlphaPct(0.72f), TextAlignment.Center, 0.88f);

        // Computes the preview pane slot between the controls band and the info band.
        public static void PreviewPaneRect(float infoBandHeight, float controlsBandHeight, out Vector2 center, out Vector2 size)
        {
            // Offsets are measured from the window center, so the 380 half height minus the 60
            // header gives 320 at the content area's edge.
            float halfH = WindowSize.Y / 2f - HeaderHeight;
            // With 598 of content this puts slotTop at -278, the opposite edge of the content
            // area.
            float slotTop = halfH - ContentHeight;
            float slotBottom = halfH - infoBandHeight - PaneGap;

            // Example with the minimum band heights: slotBottom is 320 - 104 - 8 = 208 and
            // panelTop is -278 + 168 + 8 = -102, giving a center Y of 53 and a height of 310.
            float panelTop = slotTop + controlsBandHeight + PaneGap;
            // This triggers when the two band heights plus both 8-pixel gaps exceed 598; clamping
            // then gives the pane zero height instead of a negative one.
            if (panelTop > slotBottom)
                panelTop = slotBottom;

            // X = 200 is the detail column center: -640 + 25 (half the body padding) + 380 + 20 + 415.
            center = new Vector2(200f, (slotBottom + panelTop) / 2f);
            // The width does not depend on the band heights and is always the full 830-pixel
            // detail column.
            size = new Vector2(DetailColumnWidth, slotBottom - panelTop);
        }
    }
}
