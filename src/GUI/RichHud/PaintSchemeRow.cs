/*
 * A catalogue row that identifies one collection, style and variant and shows a title and
 * subtitle. The Selected setter swaps the background, accent stripe and title colour in a single
 * step. On each layout pass the row fits both labels to the width of the text column. Full strings
 * are kept so that truncation can always start again from the original text when the width
 * changes.
 */
using System;
using PaintJob.App.Scheme;
using RichHudFramework.UI;
using VRageMath;

namespace PaintJob.GUI.RichHud {

    /// <summary>
    /// One clickable row in the paint-job catalog. A single click selects a
    /// scheme + variant (fills the footer dropdowns) and shows its preview;
    /// the window's button highlighting marks the selection.
    /// </summary>
    internal sealed class PaintSchemeRow : Button {

        /// <summary>
        /// These three fields identify what clicking the row selects. They are fixed at
        /// construction.
        /// </summary>
        public readonly string Collection;
        public readonly string Style;
        public readonly string Variant;

        private readonly Label _titleLabel;
        private readonly Label _subtitleLabel;
        private readonly TexturedBox _accentStripe;
        private readonly EmptyHudElement _textColumn;
        /// <summary>
        /// Both full strings are kept because the labels only ever hold the truncated text.
        /// </summary>
        private readonly string _fullTitle;
        private readonly string _fullSubtitle;

        private bool _selected;

        public bool Selected {
            get => _selected;
            set {
                _selected = value;
                Color = value ? PaintJobTheme.RowSelectedColor : Color.Transparent;
                _accentStripe.Color = value ? PaintJobTheme.Accent : Color.Transparent;
                _titleLabel.Format = value
                    ? PaintJobTheme.RowTitleFormat.WithColor(Color.White)
                    : PaintJobTheme.RowTitleFormat;

                // Button.Color only polls HighlightColor when its background
                // color changes. Re-baseline at the selection point so that a
                // pointer resting over the row still shows hover feedback once
                // the transparent selected tint is cleared.
                lastBackgroundColor = Color;
            }
        }

        /// <summary>
        /// A negative starting value cannot fall within 0.5 of any real width, so the first layout
        /// with positive space always truncates.
        /// </summary>
        private float _lastAvailWidth = -1f;

        public PaintSchemeRow(string collection, string style, string variant,
                              string title, string subtitle) {
            Collection = collection;
            Style = style;
            Variant = variant;
            Height = PaintJobTheme.RowHeight;
            Color = Color.Transparent;
            HighlightColor = PaintJobTheme.RowHoverColor;

            ParentAlignment = ParentAlignments.Left
                              | ParentAlignments.InnerH
                              | ParentAlignments.InnerV
                              | ParentAlignments.UsePadding;

            // Left accent stripe, revealed when the row is selected.
            _accentStripe = new TexturedBox(this) {
                Width = PaintJobTheme.AccentStripeWidth,
                DimAlignment = DimAlignments.Height,
                ParentAlignment = ParentAlignments.Left | ParentAlignments.InnerH | ParentAlignments.InnerV,
                Color = Color.Transparent
            };

            _textColumn = new EmptyHudElement(this) {
                ParentAlignment = ParentAlignments.Left | ParentAlignments.InnerH | ParentAlignments.InnerV,
                DimAlignment = DimAlignments.UnpaddedSize,
                Padding = new Vector2(22f, 10f)
            };

            HudChain textChain = new HudChain(true, _textColumn) {
                ParentAlignment = ParentAlignments.Left | ParentAlignments.InnerH | ParentAlignments.InnerV | ParentAlignments.UsePadding,
                Spacing = 3f
            };

            // An empty or null title falls back to the variant name, and a null subtitle becomes
            // an empty string.
            _fullTitle = string.IsNullOrEmpty(title) ? variant : title;
            _fullSubtitle = subtitle ?? "";

            _titleLabel = new Label {
                ParentAlignment = ParentAlignments.Left | ParentAlignments.InnerH | ParentAlignments.InnerV,
                Format = PaintJobTheme.RowTitleFormat,
                Text = _fullTitle,
                AutoResize = true
            };
            textChain.Add(_titleLabel);

            _subtitleLabel = new Label {
                ParentAlignment = ParentAlignments.Left | ParentAlignments.InnerH | ParentAlignments.InnerV,
                Format = PaintJobTheme.RowSubtitleFormat,
                Text = _fullSubtitle,
                AutoResize = true
            };
            textChain.Add(_subtitleLabel);
        }

        protected override void Layout() {
            base.Layout();

            // Truncate against the text column's width so labels stay inside the row.
            float availWidth = _textColumn.Width - 22f - 12f; // (total padding X*2) - safety gap
            // Re-measuring is skipped unless the width has moved by at least half a unit. Small
            // jitters in layout then do not repeat the text measurement every frame.
            if (availWidth <= 0f || Math.Abs(availWidth - _lastAvailWidth) < 0.5f) {
                return;
            }

            _lastAvailWidth = availWidth;
            _titleLabel.Text = FitToWidth(_titleLabel, _fullTitle, availWidth);
            _subtitleLabel.Text = FitToWidth(_subtitleLabel, _fullSubtitle, availWidth);
        }

        /// <summary>
        /// Returns the text unchanged if it already fits. Otherwise it does a binary search for the
        /// longest prefix that still fits with "..." added. Rounding the midpoint up ensures the
        /// loop ends when lo and hi meet. For a 10-character text, the first probe is 5 characters
        /// plus "...". The label is left holding the last probe, which is why Layout assigns the
        /// returned string afterwards.
        /// </summary>
        private static string FitToWidth(Label label, string text, float maxWidth) {
            if (string.IsNullOrEmpty(text)) return text;

            label.Text = text;
            if (label.TextBoard.TextSize.X <= maxWidth) {
                return text;
            }

            int lo = 0, hi = text.Length;
            while (lo < hi) {
                int mid = (lo + hi + 1) / 2;
                label.Text = text.Substring(0, mid) + "...";
                if (label.TextBoard.TextSize.X <= maxWidth) {
                    lo = mid;
                } else {
                    hi = mid - 1;
                }
            }
            return text.Substring(0, lo) + "...";
        }
    }
}
