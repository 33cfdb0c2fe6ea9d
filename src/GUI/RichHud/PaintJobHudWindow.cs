/*
 * Builds and runs a Rich HUD window for choosing a paint scheme and applying it to a nearby grid.
 * The constructor builds a tab strip of collections over a scrolling list of style and variant
 * rows. It also builds a detail column, with an info band, a hologram preview pane and a controls
 * band, and a bottom row of action buttons. Picking a tab rebuilds the rows. Picking a row, or
 * changing the grid, hue or auto toggle, refreshes the hologram through the paint service and
 * recomputes which buttons are enabled. Apply and Reroll both go through ExecutePaint, which
 * stores each successful paint in _lastPaint by grid entity id, and that record gates Reroll and
 * Undo.
 */
using System;
using System.Collections.Generic;
using RichHudFramework;
using RichHudFramework.UI;
using RichHudFramework.UI.Client;
using RichHudFramework.UI.Rendering;
using Sandbox.Game;
using Sandbox.Game.Entities;
using Sandbox.Game.World;
using VRage.Game.Entity;
using VRageMath;
using PaintJob.App;
using PaintJob.App.Paint;
using PaintJob.App.Scheme;
using PaintJob.Shared.Config;
using PaintJob.Shared.Logging;

namespace PaintJob.GUI.RichHud
{
    /// <summary>
    /// A window parented to HudMain.HighDpiRoot. It holds every built element plus the current
    /// collection, row and grid selection. Each event handler catches and logs its own exceptions,
    /// so one failure does not break the HUD update.
    /// </summary>
    internal sealed class PaintJobHudWindow : WindowBase
    {
        private readonly IPaintService _paintService;
        /// <summary>
        /// The same renderer is handed to PaneLayout, which pushes the pane's screen rectangle into
        /// it on every layout pass, while RefreshPreview sets what it draws.
        /// </summary>
        private readonly PaintHologramRenderer _hologram;
        private readonly IPluginConfig _pluginConfig;
        private readonly IPluginLogger _logger;

        /// <summary>
        /// One tab per library collection. Collection holds the key that the click handler passes
        /// to SelectCollection, and the label holds only the display title.
        /// </summary>
        private sealed class TabButton : Button
        {
            public readonly string Collection;
            private readonly Label _label;
            private readonly TexturedBox _accentBar;

            public TabButton(string collection, string label, float width, float height)
            {
                Collection = collection;

                // Tabs start in the inactive look. SelectCollection later calls SetActive on every
                // tab.
                Color = PaintJobTheme.TabInactiveColor;
                HighlightColor = TerminalFormatting.Atomic;
                Size = new Vector2(width, height);

                _label = new Label(this)
                {
                    Text = label,
                    Format = PaintJobTheme.TabInactiveFormat,
                    AutoResize = false,
                    DimAlignment = DimAlignments.Both
                };

                // A 3-pixel bar along the bottom edge. It stays transparent until the tab becomes
                // active, so only the active tab shows an accent underline.
                _accentBar = new TexturedBox(this)
                {
                    Height = 3f,
                    DimAlignment = DimAlignments.Width,
                    ParentAlignment = ParentAlignments.Bottom | ParentAlignments.InnerH | ParentAlignments.InnerV,
                    Color = Color.Transparent
                };
            }

            public void SetActive(bool active)
            {
                // Both the fill and the stored background colour are set, so that the button
                // returns to the new fill after the cursor leaves.
                var fill = active ? PaintJobTheme.TabActiveColor : PaintJobTheme.TabInactiveColor;
                Color = fill;
                lastBackgroundColor = fill;  // mouse-out highlight would overwrite Color otherwise
                _label.Format = active ? PaintJobTheme.TabActiveFormat : PaintJobTheme.TabInactiveFormat;
                _accentBar.Color = active ? PaintJobTheme.Accent : Color.Transparent;
            }
        }

        // Element that sizes itself to its single full-width child, so each band's height
        // follows its content height (never below the given minimum).
        private sealed class AutoHeightPanel : EmptyHudElement
        {
            /// <summary>
            /// The lower bound for Height, used both at construction and in every Layout.
            /// </summary>
            private readonly float _minHeight;

            /// <summary>
            /// Content must be assigned after construction. Until it is, Layout keeps the panel at
            /// its minimum height.
            /// </summary>
            public HudElementBase Content;

            public AutoHeightPanel(HudParentBase parent, float minHeight) : base(parent)
            {
                _minHeight = minHeight;
                Height = minHeight;
            }

            protected override void Layout()
            {
                base.Layout();
                if (Content == null)
                    return;

                // Padding.Y is added so that the padded content fits. For example, with a minimum
                // of 100, content 90 high and padding 22, the height is max(100, 112) = 112. With
                // content 60 high, the height stays at 100.
                Height = Math.Max(_minHeight, Content.Height + Padding.Y);
            }
        }

        // Checkbox whose box colors follow the checked state.
        private sealed class LegibleCheckBox : NamedCheckBox
        {
            /// <summary>
            /// Must be called after every change to Value. The constructor calls it once, and the
            /// ValueChanged handler calls it again, because nothing else recolours the box.
            /// </summary>
            public void RefreshAppearance()
            {
                bool on = Value;
                checkbox.Color = on ? TerminalFormatting.Atomic : TerminalFormatting.Dark;          // cyan fill when on
                checkbox.TickBoxColor = on ? TerminalFormatting.DullMint : TerminalFormatting.Dark; // inner tint
                checkbox.BorderColor = on ? TerminalFormatting.DullMint : TerminalFormatting.LimedSpruce;
            }
        }

        // Content area: places the list column below the tab strip and shortens it by the
        // strip's height.
        private sealed class ContentPane : EmptyHudElement
        {
            /// <summary>
            /// Both references are set by BuildListColumn. Layout does nothing until ListColumn is
            /// set.
            /// </summary>
            public EmptyHudElement ListColumn;
            public HudElementBase TabStrip;

            public ContentPane(HudParentBase parent) : base(parent)
            {
            }

            protected override void Layout()
            {
                base.Layout();
                if (ListColumn == null)
                    return;

                // Falls back to one row's height when no strip is assigned.
                float tabHeight = TabStrip != null ? TabStrip.Height : TabHeight;
                // Example: content height 600 with a two-row strip 80 high gives a list 520 high,
                // offset 80 down, so it starts right under the strip. A strip taller than the
                // content clamps the list height to 0.
                float listHeight = Height - tabHeight;
                if (listHeight < 0f)
                    listHeight = 0f;

                ListColumn.Height = listHeight;
                ListColumn.Offset = new Vector2(0f, -tabHeight);
            }
        }

        // Lays out the preview frame, the backdrop hole and the hologram pane between the
        // info band and the controls band.
        private sealed class PaneLayout : EmptyHudElement
        {
            /// <summary>
            /// Converts the hole's Y centre into offsets relative to the detail column, which is
            /// the frame's parent.
            /// </summary>
            private const float PreviewFrameOffsetY = PaintJobTheme.DetailColumnCenterY;

            public HudElementBase Window;
            public HudElementBase InfoBand;
            public HudElementBase ControlsBand;
            public HudElementBase Frame;
            public WindowBackdrop Backdrop;
            public PaintHologramRenderer Hologram;

            /// <summary>
            /// The element has zero size and draws nothing. It exists so that its Layout override
            /// runs each frame and keeps the frame, backdrop and hologram in step with the band
            /// heights.
            /// </summary>
            public PaneLayout(HudParentBase parent) : base(parent)
            {
                Size = Vector2.Zero;
            }

            protected override void Layout()
            {
                base.Layout();
                if (InfoBand == null || ControlsBand == null)
                    return;

                Vector2 holeCenter, holeSize;
                // The pane rectangle comes from the two band heights, so taller wrapped text in
                // either band shrinks the preview hole and the frame around it.
                PaintJobTheme.PreviewPaneRect(InfoBand.Height, ControlsBand.Height,
                    out holeCenter, out holeSize);

                if (Frame != null)
                {
                    Frame.Size = holeSize;
                    Frame.Offset = new Vector2(0f, holeCenter.Y - PreviewFrameOffsetY);
                }

                // Re-rings the hole with opaque strips, so everything outside the preview pane is
                // covered.
                if (Backdrop != null)
                    Backdrop.SetHole(holeCenter, holeSize);

                if (Hologram != null)
                {
                    // The hologram is given screen-scale coordinates. The window offset is added
                    // and the sum is multiplied by ResScale, because the window lives under the
                    // high-DPI root. For example, a hole centre of (100, -50), a window offset of
                    // (0, 0) and a ResScale of 1.5 give a centre of (150, -75).
                    float resScale = HudMain.ResScale;
                    Vector2 windowOffset = Window != null ? Window.Offset : Vector2.Zero;
                    Vector2 paneScreenCenter = (holeCenter + windowOffset) * resScale;
                    Vector2 paneScreenSize = holeSize * resScale;
                    Hologram.Configure(paneScreenCenter, paneScreenSize);
                }
            }
        }

        // Four opaque strips ringing the preview hole out to the window edges.
        private sealed class WindowBackdrop
        {
            /// <summary>
            /// Not a HUD element itself. It owns four strips parented directly to the window, drawn
            /// at ZOffset -2 in place of the transparent window background, which leaves the
            /// preview hole uncovered.
            /// </summary>
            private readonly TexturedBox _top, _bottom, _left, _right;

            public WindowBackdrop(HudParentBase parent)
            {
                _top = NewStrip(parent);
                _bottom = NewStrip(parent);
                _left = NewStrip(parent);
                _right = NewStrip(parent);
            }

            private static TexturedBox NewStrip(HudParentBase parent)
            {
                return new TexturedBox(parent)
                {
                    Color = PaintJobTheme.ChromeColor,
                    ZOffset = -2
                };
            }

            public void SetHole(Vector2 holeCenter, Vector2 holeSize)
            {
                // Example: a 1000x800 window has half-size (500, 400). A hole centred at (100,
                // -50) with size (600, 400) has top 150, bottom -250, left -200 and right 400. The
                // top strip is centred at y 275 and is 250 high. The bottom strip is centred at y
                // -325 and is 150 high. Both span the full width. The left strip is centred at x
                // -350 and is 300 wide, and the right strip is centred at x 450 and is 100 wide.
                // Both side strips are only as tall as the hole, so no strips overlap at the
                // corners.
                Vector2 halfWindow = PaintJobTheme.WindowSize * 0.5f;
                Vector2 halfHole = holeSize * 0.5f;
                float holeTop = holeCenter.Y + halfHole.Y;
                float holeBottom = holeCenter.Y - halfHole.Y;
                float holeLeft = holeCenter.X - halfHole.X;
                float holeRight = holeCenter.X + halfHole.X;

                // Strips are centered on the ring they fill. Zero-sized strips (window edge
                // touching the hole) are fine.
                Place(_top, new Vector2(0f, 0.5f * (holeTop + halfWindow.Y)), new Vector2(
                    PaintJobTheme.WindowSize.X, halfWindow.Y - holeTop));
                Place(_bottom, new Vector2(0f, 0.5f * (holeBottom - halfWindow.Y)), new Vector2(
                    PaintJobTheme.WindowSize.X, holeBottom + halfWindow.Y));
                Place(_left, new Vector2(0.5f * (holeLeft - halfWindow.X), holeCenter.Y), new Vector2(
                    holeLeft + halfWindow.X, holeSize.Y));
                Place(_right, new Vector2(0.5f * (holeRight + halfWindow.X), holeCenter.Y), new Vector2(
                    halfWindow.X - holeRight, holeSize.Y));
            }

            private static void Place(TexturedBox box, Vector2 center, Vector2 size)
            {
                // Negative sizes, from a hole reaching past the window edge, are clamped to zero.
                box.Size = Vector2.Max(size, Vector2.Zero);
                box.Offset = center;
            }
        }

        private const float ListColumnWidth = PaintJobTheme.ListColumnWidth;
        private const float DetailWidth = PaintJobTheme.DetailColumnWidth;
        private const float ContentWidth = PaintJobTheme.ContentWidth;
        private const float ContentHeight = PaintJobTheme.ContentHeight;
        private const float TabHeight = PaintJobTheme.TabRowHeight;
        /// <summary>
        /// Kept as a float for the width division in BuildTabs, and cast to int for the row-break
        /// test.
        /// </summary>
        private const float TabColumns = PaintJobTheme.TabsPerRow;
        private const float TextWrapWidth = PaintJobTheme.DetailBandContentWidth;
        /// <summary>
        /// The search radius passed to GridTargeting.GridsWithinRange. The empty-result status text
        /// in RefreshGrids spells out the same figure as literal text.
        /// </summary>
        private const double GridSearchRange = 500d;

        /// <summary>
        /// The arguments of the last successful Paint for one grid. Hue may be NaN, which stands
        /// for automatic hue, and Nonce is bumped by one on each reroll.
        /// </summary>
        private struct PaintRecord
        {
            public string Collection;
            public string Style;
            public string Variant;
            public float Hue;
            public uint Nonce;
        }
        private const string LogTag = "PaintJobWindow";

        private readonly Material _closeButtonMat = new Material("RichHudCloseButton", new Vector2(32f));

        /// <summary>
        /// Assigned in the constructor right after the window background is made transparent, then
        /// handed to PaneLayout.
        /// </summary>
        private WindowBackdrop _backdrop;
        private readonly ContentPane _content;
        private readonly List<string> _collections = new List<string>();
        private readonly List<TabButton> _tabButtons = new List<TabButton>();
        private readonly List<PaintSchemeRow> _rows = new List<PaintSchemeRow>();
        private readonly List<MyCubeGrid> _availableGrids = new List<MyCubeGrid>();
        /// <summary>
        /// Written only by ExecutePaint after a successful paint, and keyed by the grid's EntityId.
        /// An entry here is what enables Reroll and Undo for that grid.
        /// </summary>
        private readonly Dictionary<long, PaintRecord> _lastPaint = new Dictionary<long, PaintRecord>();
        private EmptyHudElement _listCol;
        private HudChain _tabGrid;
        private ScrollBox _scrollBox;
        private EmptyHudElement _detailCol;
        private AutoHeightPanel _infoBand;
        private AutoHeightPanel _controlsBand;
        private BorderBox _previewFrame;
        private Label _titleLabel;
        private Label _descriptionLabel;
        private Dropdown<MyCubeGrid> _gridDropdown;
        private NamedSliderBox _hueSlider;
        private LegibleCheckBox _autoHueCheckbox;
        private Label _statusLabel;
        private HudChain _buttonRow;
        private BorderedButton _applyButton;
        private BorderedButton _rerollButton;
        private BorderedButton _undoButton;
        private BorderedButton _closeButton;
        /// <summary>
        /// Lets SelectCollection ignore a click on the tab that is already active.
        /// </summary>
        private string _activeCollection;
        private PaintSchemeRow _selectedRow;
        /// <summary>
        /// These are cached results of UpdateButtonStates. The click handlers check them because
        /// SetButtonEnabled only changes a button's look, and its LeftReleased handler stays
        /// attached.
        /// </summary>
        private bool _applyEnabled;
        private bool _rerollEnabled;
        private bool _undoEnabled;

        public PaintJobHudWindow(
            IPaintService paintService,
            PaintHologramRenderer hologram,
            IPluginConfig config,
            IPluginLogger logger)
            : base(HudMain.HighDpiRoot)
        {
            _paintService = paintService;
            _hologram = hologram;
            _pluginConfig = config;
            _logger = logger;

            // The whole build is wrapped in one try block. A failure is logged and leaves a partly
            // built window rather than throwing out of the constructor.
            try
            {
                HeaderBuilder.Format = TerminalFormatting.HeaderFormat;
                header.Height = PaintJobTheme.HeaderHeight;
                header.Color = Color.Transparent;
                HeaderText = "Paint Job";
                CanDrag = false;
                AllowResizing = false;
                Size = PaintJobTheme.WindowSize;
                // The window is hidden until Open is called.
                Visible = false;

                // The stock background is made transparent, and WindowBackdrop draws the chrome
                // instead, so the preview pane area stays see-through.
                windowBg.Color = Color.Transparent;
                _backdrop = new WindowBackdrop(this);
                border.Color = PaintJobTheme.BorderColor;
                body.Padding = PaintJobTheme.BodyPadding;

                // Separator line under the header.
                new TexturedBox(header)
                {
                    Height = 1f,
                    DimAlignment = DimAlignments.Width,
                    ParentAlignment = ParentAlignments.Bottom | ParentAlignments.InnerH | ParentAlignments.InnerV,
                    Color = PaintJobTheme.BorderColor
                };

                var headerCloseButton = new Button(header)
                {
                    Material = _closeButtonMat,
                    HighlightColor = Color.White,
                    ParentAlignment = ParentAlignments.Right | ParentAlignments.InnerH | ParentAlignments.InnerV,
                    Size = new Vector2(25f, 25f),
                    Offset = new Vector2(-19f, 0f),
                    Color = new Color(173, 182, 189)
                };
                // The header's close glyph uses the same handler as the Close button in the button
                // row.
                headerCloseButton.MouseInput.LeftReleased += (sender, args) => OnCloseClicked();

                _content = new ContentPane(body)
                {
                    ParentAlignment = ParentAlignments.Top | ParentAlignments.InnerH | ParentAlignments.InnerV,
                    Width = ContentWidth,
                    Height = ContentHeight
                };

                // The build order matters. BuildTabs reads _listCol and _tabGrid from
                // BuildListColumn. BuildDetailColumn needs _backdrop and creates _gridDropdown,
                // which RefreshPreview reads. The action buttons must exist before
                // SelectCollection, because it ends in UpdateButtonStates.
                BuildListColumn();
                BuildDetailColumn();
                BuildButtonRow();

                BuildTabs();
                // Opens the first collection. With an empty library, no tabs or rows are built and
                // the detail text keeps its prompt.
                if (_collections.Count > 0)
                    SelectCollection(_collections[0]);

                UpdateButtonStates();
            }
            catch (Exception ex)
            {
                _logger.Error(ex, $"{LogTag}: failed to build window chrome");
            }
        }

        /// <summary>
        /// The grid list is rebuilt on each open, because the set of nearby grids changes between
        /// openings.
        /// </summary>
        public void Open()
        {
            try
            {
                SetVisibility(true);
                _hologram.PaneVisible = true;

                RefreshGrids();
                UpdateButtonStates();
            }
            catch (Exception ex)
            {
                _logger.Error(ex, $"{LogTag}: open failed");
            }
        }

        /// <summary>
        /// Clearing the hologram after hiding it drops the previewed target, and RefreshPreview
        /// sets it again on the next change.
        /// </summary>
        public void Close()
        {
            try
            {
                SetVisibility(false);
                _hologram.PaneVisible = false;
                _hologram.Clear();
            }
            catch (Exception ex)
            {
                _logger.Error(ex, $"{LogTag}: close failed");
            }
        }

        /// <summary>
        /// One switch for all modal effects: the window, the HUD cursor, the game's own HUD (hidden
        /// while the window shows) and game input blacklisting. Open and Close must stay paired so
        /// the game HUD and controls come back.
        /// </summary>
        private void SetVisibility(bool visible)
        {
            Visible = visible;
            HudMain.EnableCursor = visible;
            MyVisualScriptLogicProvider.ShowHud(!visible, 0);
            // Block game input while the window is open.
            BindManager.BlacklistMode = visible
                ? SeBlacklistModes.Full
                : SeBlacklistModes.None;
        }

        private void OnCloseClicked()
        {
            try { Close(); }
            catch (Exception ex) { _logger.Error(ex, $"{LogTag}: close click failed"); }
        }

        // --- list column ----------------------------------------------------

        private void BuildListColumn()
        {
            // The left column. Its height and offset are set each frame by ContentPane.Layout.
            _listCol = new EmptyHudElement(_content)
            {
                Width = ListColumnWidth,
                Padding = PaintJobTheme.ListColumnPadding,
                ParentAlignment = ParentAlignments.InnerTopLeft
            };

            // A background panel filling the column, drawn behind the scroll box at ZOffset -1.
            new TexturedBox(_listCol)
            {
                DimAlignment = DimAlignments.Both,
                Color = PaintJobTheme.ListPanelColor,
                ZOffset = -1
            };

            // A vertical chain of per-row horizontal chains. It is parented to _content rather
            // than _listCol, so it sits over the top of the content area while ContentPane pushes
            // the list column below it.
            _tabGrid = new HudChain(true, _content)
            {
                ParentAlignment = ParentAlignments.InnerTopLeft,
                Width = _listCol.Width,
                SizingMode = HudChainSizingModes.FitChainAlignAxis
                          | HudChainSizingModes.FitMembersOffAxis,
                Spacing = 0f
            };

            // The list column's height is set by ContentPane.Layout (content height minus
            // the tab strip).
            _listCol.DimAlignment = DimAlignments.None;

            _content.ListColumn = _listCol;
            _content.TabStrip = _tabGrid;

            // A vertical scroll box that fills the list column. BuildRows adds section headers and
            // rows to it.
            _scrollBox = new ScrollBox(true, _listCol)
            {
                DimAlignment = DimAlignments.Both,
                SizingMode = HudChainSizingModes.FitMembersOffAxis,
                Color = Color.Transparent,
                BarColor = TerminalFormatting.LimedSpruce,
                Padding = new Vector2(14f, 14f)
            };
            _scrollBox.SliderColor = TerminalFormatting.MistBlue;
            _scrollBox.SliderHighlight = TerminalFormatting.Mint;
        }

        /// <summary>
        /// All three lists are cleared first, so rebuilding does not duplicate tabs. A null
        /// collection list from the library yields no tabs.
        /// </summary>
        private void BuildTabs()
        {
            _tabGrid.Clear();
            _tabButtons.Clear();
            _collections.Clear();

            IList<string> collections = _paintService.Library.Collections();
            if (collections != null)
                _collections.AddRange(collections);

            HudChain chain = null;
            for (int i = 0; i < _collections.Count; i++)
            {
                // A new row chain starts every TabColumns tabs. For example, with three tabs per
                // row, seven collections start rows at i = 0, 3 and 6, giving rows of 3, 3 and 1
                // tabs, each tab ListColumnWidth/3 wide.
                if (i % (int)TabColumns == 0)
                {
                    chain = new HudChain(false)
                    {
                        Height = TabHeight,
                        Width = _listCol.Width,
                        SizingMode = HudChainSizingModes.None
                    };
                    _tabGrid.Add(chain);
                }

                string collection = _collections[i];
                // A library label is preferred, and the humanized key is the fallback when the
                // label is null.
                string title = _paintService.Library.CollectionLabel(collection) ?? Naming.Humanize(collection);

                var tab = new TabButton(collection, title, ListColumnWidth / TabColumns, TabHeight);
                // Reads the loop's own tab instance, so each handler selects its own collection.
                tab.MouseInput.LeftReleased += (sender, args) => SelectCollection(tab.Collection);
                chain.Add(tab);
                _tabButtons.Add(tab);
            }
        }

        private void SelectCollection(string collection)
        {
            try
            {
                // A null or empty key, or a click on the active tab, returns at once, so the list
                // is not rebuilt and the current row selection is kept.
                if (string.IsNullOrEmpty(collection) ||
                    string.Equals(collection, _activeCollection, StringComparison.Ordinal))
                    return;

                _activeCollection = collection;

                foreach (TabButton tab in _tabButtons)
                    tab.SetActive(string.Equals(tab.Collection, collection, StringComparison.Ordinal));

                BuildRows(collection);
            }
            catch (Exception ex)
            {
                // The doubled braces leave a literal {0} in the message for the logger to fill
                // with the collection.
                _logger.Error(ex, $"{LogTag}: failed to select collection {{0}}", collection);
            }
        }

        private void BuildRows(string collection)
        {
            // The old rows are discarded rather than unselected. _selectedRow is dropped before
            // the rebuild, so SelectRow does not touch a removed row.
            _scrollBox.Clear();
            _rows.Clear();
            _selectedRow = null;

            IList<string> styles = _paintService.Library.Styles(collection);
            if (styles == null)
            {
                // A collection with no style list resets the detail text, preview and buttons
                // through SelectRow(null).
                SelectRow(null);
                return;
            }

            // The remembered style and variant, written by ExecutePaint on success, are compared
            // case-insensitively, so the last applied scheme is preselected when its collection is
            // shown.
            string defaultStyle = _pluginConfig.DefaultStyle;
            string defaultVariant = _pluginConfig.DefaultVariant;

            PaintSchemeRow preferred = null;

            foreach (string style in styles)
            {
                // A header is added for every style, even one whose variants all turn out missing.
                AddSectionHeader(Naming.Humanize(style));

                IList<string> variants = _paintService.Library.Variants(collection, style);
                if (variants == null || variants.Count == 0) continue;

                foreach (string variant in variants)
                {
                    // Variants the library cannot resolve are skipped, so only rows backed by a
                    // SchemeDefinition exist.
                    if (!_paintService.Library.TryGet(collection, style, variant, out SchemeDefinition scheme))
                        continue;

                    var row = new PaintSchemeRow(collection, style, variant,
                        Naming.Humanize(variant), Summarize(scheme));
                    row.MouseInput.LeftReleased += (sender, args) => SelectRow(row);
                    _scrollBox.Add(row);
                    _rows.Add(row);

                    // Only the first match is kept as the preferred row.
                    if (preferred == null &&
                        string.Equals(style, defaultStyle, StringComparison.OrdinalIgnoreCase) &&
                        string.Equals(variant, defaultVariant, StringComparison.OrdinalIgnoreCase))
                    {
                        preferred = row;
                    }
                }
            }

            // The preferred row wins, then the first row. With no rows at all, null clears the
            // details.
            SelectRow(preferred ?? (_rows.Count > 0 ? _rows[0] : null));
        }

        /// <summary>
        /// Headers go into the scroll box but not into _rows, so they are never selectable.
        /// </summary>
        private void AddSectionHeader(string text)
        {
            EmptyHudElement sectionHeader = new EmptyHudElement
            {
                Height = 30f,
                DimAlignment = DimAlignments.Width,
                ParentAlignment = ParentAlignments.Left | ParentAlignments.InnerH | ParentAlignments.InnerV
            };

            var accent = new TexturedBox(sectionHeader)
            {
                Width = 4f,
                Height = 14f,
                ParentAlignment = ParentAlignments.Left | ParentAlignments.InnerH | ParentAlignments.InnerV,
                Offset = new Vector2(6f, -3f),
                Color = TerminalFormatting.MistBlue
            };

            var label = new Label(sectionHeader)
            {
                ParentAlignment = ParentAlignments.Left | ParentAlignments.InnerH | ParentAlignments.InnerV,
                Offset = new Vector2(18f, -3f),
                Format = PaintJobTheme.SectionHeaderFormat
            };
            // A null text becomes an empty header label.
            label.Text = (text ?? "").ToUpperInvariant();
            label.AutoResize = true;

            _scrollBox.Add(sectionHeader);
        }

        /// <summary>
        /// Example: a scheme with 3 layers and the description "Bold stripes. Two tones" gives "3
        /// layers  ·  Bold stripes". With 1 layer and no description, it gives "1 layer".
        /// </summary>
        private static string Summarize(SchemeDefinition scheme)
        {
            string plural = scheme.Layers.Length == 1 ? "layer" : "layers";
            string meta = scheme.Layers.Length + " " + plural;
            string clause = FirstClause(scheme.Description);
            if (!string.IsNullOrEmpty(clause))
                meta += "  ·  " + clause;
            return meta;
        }

        private static string FirstClause(string description)
        {
            if (string.IsNullOrEmpty(description))
                return null;

            // Cuts at the first '.' or ';'. If there is none (-1), or the text starts with one
            // (0), the whole description is returned.
            int end = description.IndexOfAny(new[] { '.', ';' });
            return end > 0 ? description.Substring(0, end) : description;
        }

        // --- detail column --------------------------------------------------

        private void SelectRow(PaintSchemeRow row)
        {
            // A null row is allowed and clears the selection. The previous row is unselected
            // first, so at most one row shows as selected. Details, preview and buttons are then
            // refreshed in that order.
            try
            {
                if (_selectedRow != null)
                    _selectedRow.Selected = false;

                _selectedRow = row;

                if (_selectedRow != null)
                    _selectedRow.Selected = true;

                RefreshDetailText();
                RefreshPreview();
                UpdateButtonStates();
            }
            catch (Exception ex)
            {
                _logger.Error(ex, $"{LogTag}: failed to select scheme row");
            }
        }

        // Configure column: scheme info band at the top, controls band at the bottom and
        // the hologram preview frame between them.
        private void BuildDetailColumn()
        {
            // The right-hand column, full content height. Both bands and the preview frame are its
            // children.
            _detailCol = new EmptyHudElement(_content)
            {
                DimAlignment = DimAlignments.Height,
                Width = DetailWidth,
                ParentAlignment = ParentAlignments.Right | ParentAlignments.InnerH | ParentAlignments.InnerV
            };

            // Both bands must exist before PaneLayout is wired below, because its Layout reads
            // their heights.
            BuildInfoBand();
            BuildControlsPanel();

            // Its size and offset are overwritten each frame by PaneLayout to match the preview
            // hole.
            _previewFrame = new BorderBox(_detailCol)
            {
                Thickness = 1f,
                Color = PaintJobTheme.BorderColor
            };

            // Holds references to the window, bands, frame, backdrop and hologram, and repositions
            // them from its Layout override.
            var paneLayout = new PaneLayout(_detailCol);
            paneLayout.Window = this;
            paneLayout.InfoBand = _infoBand;
            paneLayout.ControlsBand = _controlsBand;
            paneLayout.Frame = _previewFrame;
            paneLayout.Backdrop = _backdrop;
            paneLayout.Hologram = _hologram;
        }

        // Scheme info band: name, then description directly beneath it.
        private void BuildInfoBand()
        {
            // Top band. It grows with its wrapped title and description text but never shrinks
            // below InfoBandMinHeight.
            _infoBand = new AutoHeightPanel(_detailCol, PaintJobTheme.InfoBandMinHeight)
            {
                DimAlignment = DimAlignments.Width,
                Padding = new Vector2(PaintJobTheme.BandPadding, 22f),
                ParentAlignment = ParentAlignments.Top | ParentAlignments.InnerH | ParentAlignments.InnerV
            };

            new TexturedBox(_infoBand)
            {
                DimAlignment = DimAlignments.Both,
                Color = PaintJobTheme.BandColor,
                ZOffset = -1
            };

            var infoContent = new HudChain(true, _infoBand)
            {
                ParentAlignment = ParentAlignments.PaddedInnerTopLeft,
                DimAlignment = DimAlignments.UnpaddedWidth,
                SizingMode = HudChainSizingModes.FitChainAlignAxis
                          | HudChainSizingModes.FitMembersOffAxis,
                Spacing = 6f
            };
            // Without this assignment, the band would stay at its minimum height whatever the text
            // length.
            _infoBand.Content = infoContent;

            // Title and description wrap at the band's content width, and AutoResize lets the
            // chain, and through it the band, grow with the text.
            _titleLabel = new Label
            {
                BuilderMode = TextBuilderModes.Wrapped,
                Format = PaintJobTheme.SchemeTitleFormat,
                AutoResize = true,
                DimAlignment = DimAlignments.Width,
                LineWrapWidth = TextWrapWidth,
                Text = ""
            };
            infoContent.Add(_titleLabel);

            _descriptionLabel = new Label
            {
                BuilderMode = TextBuilderModes.Wrapped,
                Format = PaintJobTheme.DescriptionFormat,
                AutoResize = true,
                DimAlignment = DimAlignments.Width,
                LineWrapWidth = TextWrapWidth,
                Text = "Select a paint scheme from the list."
            };
            infoContent.Add(_descriptionLabel);
        }

        // Configure panel: grid picker, hue slider + auto toggle, status text.
        private void BuildControlsPanel()
        {
            // Bottom band, auto-sized like the info band. Its height feeds the preview pane
            // calculation.
            _controlsBand = new AutoHeightPanel(_detailCol, PaintJobTheme.ControlsBandMinHeight)
            {
                DimAlignment = DimAlignments.Width,
                Padding = new Vector2(PaintJobTheme.BandPadding, 26f),
                ParentAlignment = ParentAlignments.Bottom | ParentAlignments.InnerH | ParentAlignments.InnerV
            };

            new TexturedBox(_controlsBand)
            {
                DimAlignment = DimAlignments.Both,
                Color = PaintJobTheme.BandColor,
                ZOffset = -1
            };

            var controlsContent = new HudChain(true, _controlsBand)
            {
                ParentAlignment = ParentAlignments.PaddedInnerTopLeft,
                DimAlignment = DimAlignments.UnpaddedWidth,
                SizingMode = HudChainSizingModes.FitChainAlignAxis
                          | HudChainSizingModes.FitMembersOffAxis,
                Spacing = 12f
            };
            _controlsBand.Content = controlsContent;

            _gridDropdown = new Dropdown<MyCubeGrid> { DropdownHeight = 140f };
            // Changing the grid changes both what can be previewed and whether Apply, Reroll and
            // Undo are allowed.
            _gridDropdown.ValueChanged += (sender, args) =>
            {
                RefreshPreview();
                UpdateButtonStates();
            };
            controlsContent.Add(_gridDropdown);

            // Hue slider and auto toggle share one row.
            var hueRow = new HudChain(false)
            {
                Spacing = 16f
            };

            // The slider runs from 0 to 360, and the integer part of its value is shown as its
            // text.
            _hueSlider = new NamedSliderBox
            {
                Name = "Hue",
                Min = 0,
                Max = 360,
                Width = 280f
            };
            // Starts at the hue saved by the last manual paint.
            _hueSlider.Value = _pluginConfig.LastHue;
            _hueSlider.ValueText = ((int)_hueSlider.Value).ToString();
            _hueSlider.ValueChanged += (sender, args) =>
            {
                // While Auto is on, slider changes are ignored, so the dash placeholder stays and
                // the preview is not rebuilt.
                if (_autoHueCheckbox.Value) return;
                _hueSlider.ValueText = ((int)_hueSlider.Value).ToString();
                RefreshPreview();
            };
            hueRow.Add(_hueSlider);

            // Auto starts checked on each window build, so the hue starts automatic even when
            // LastHue was restored above.
            _autoHueCheckbox = new LegibleCheckBox { Name = "Auto", Value = true };
            _autoHueCheckbox.RefreshAppearance();
            _autoHueCheckbox.ValueChanged += (sender, args) =>
            {
                _autoHueCheckbox.RefreshAppearance();
                UpdateHueSliderInteractivity();
                RefreshPreview();
            };
            hueRow.Add(_autoHueCheckbox);

            controlsContent.Add(hueRow);

            // Brings the slider's look in line with the initial Auto state.
            UpdateHueSliderInteractivity();

            _statusLabel = new Label
            {
                BuilderMode = TextBuilderModes.Wrapped,
                Format = PaintJobTheme.StatusOkFormat,
                AutoResize = true,
                DimAlignment = DimAlignments.Width,
                LineWrapWidth = TextWrapWidth,
                Text = ""
            };
            controlsContent.Add(_statusLabel);
        }

        /// <summary>
        /// Restyles the slider to match the Auto checkbox: dimmed and without cursor input while
        /// Auto is on, normal colours when it is off.
        /// </summary>
        private void UpdateHueSliderInteractivity()
        {
            bool auto = _autoHueCheckbox.Value;

            // The slider is greyed out and ignores the cursor while the hue is picked automatically.
            var sliderMouseElement = _hueSlider.SliderBox.MouseInput as HudElementBase;
            // Cursor blocking applies only when the slider's mouse input is a HUD element.
            if (sliderMouseElement != null)
                sliderMouseElement.UseCursor = !auto;
            _hueSlider.SliderBox.HighlightEnabled = !auto;
            _hueSlider.SliderBox.BackgroundColor = auto ? TerminalFormatting.Dark : TerminalFormatting.OuterSpace;
            _hueSlider.SliderBox.SliderColor = auto ? TerminalFormatting.Dark : TerminalFormatting.MistBlue;
            _hueSlider.SliderBox.BarColor = auto ? TerminalFormatting.Dark : TerminalFormatting.MidGrey;

            // Shows a dash while hue is automatic, and restores the number when the user takes
            // control again.
            _hueSlider.ValueText = auto ? "—" : ((int)_hueSlider.Value).ToString();
        }

        /// <summary>
        /// With no selection, the text falls back to the prompt. If the selected row no longer
        /// resolves in the library, the previous text is left as it was.
        /// </summary>
        private void RefreshDetailText()
        {
            if (_selectedRow == null)
            {
                _titleLabel.Text = "";
                _descriptionLabel.Text = "Select a paint scheme from the list.";
                return;
            }

            if (_paintService.Library.TryGet(_selectedRow.Collection, _selectedRow.Style, _selectedRow.Variant, out SchemeDefinition scheme))
            {
                _titleLabel.Text = Naming.Humanize(scheme.Variant);
                _descriptionLabel.Text = scheme.Description ?? "";
            }
        }

        private MyCubeGrid SelectedGrid()
        {
            // Returns null when the dropdown has no selected entry.
            ListBoxEntry<MyCubeGrid> entry = _gridDropdown.Value;
            return entry != null ? entry.AssocMember : null;
        }

        private void RefreshGrids()
        {
            try
            {
                // The dropdown and _availableGrids are cleared together, so the list always
                // mirrors the current scan.
                _gridDropdown.ClearEntries();
                _availableGrids.Clear();

                MyPlayer player = MySession.Static != null ? MySession.Static.LocalHumanPlayer : null;
                // There is no position without a session or local player, and then the distance
                // suffix is omitted.
                Vector3D? playerPosition = player != null ? player.GetPosition() : (Vector3D?)null;

                foreach (MyCubeGrid grid in GridTargeting.GridsWithinRange(GridSearchRange))
                {
                    string reasonIfUnpaintable;
                    // Grids the service refuses are left out of the list entirely. The reason is
                    // discarded here.
                    if (!_paintService.CanPaint(grid, out reasonIfUnpaintable))
                        continue;

                    _availableGrids.Add(grid);
                    // Example: a grid 142.4 m away is listed as "Rover (142m)", because "F0"
                    // rounds to whole metres.
                    string distance = playerPosition.HasValue
                        ? " (" + Vector3D.Distance(playerPosition.Value, grid.PositionComp.GetPosition()).ToString("F0") + "m)"
                        : "";
                    _gridDropdown.Add(grid.DisplayName + distance, grid, true);
                }

                // Selects the nearest-listed first entry, or reports that there is nothing to
                // paint.
                if (_availableGrids.Count > 0)
                    _gridDropdown.SetSelectionAt(0);
                else
                    SetStatus("No paintable grids found within 500m", false);

                // Called explicitly so the preview and buttons follow the new list whatever
                // selection the dropdown ends up with.
                RefreshPreview();
                UpdateButtonStates();
            }
            catch (Exception ex)
            {
                _logger.Error(ex, $"{LogTag}: failed to refresh grid list");
            }
        }

        private void RefreshPreview()
        {
            try
            {
                // A preview needs both a grid and a row. Otherwise the hologram is cleared.
                MyCubeGrid grid = SelectedGrid();
                if (grid == null || _selectedRow == null)
                {
                    _hologram.Clear();
                    return;
                }

                // NaN hands hue choice to the service. Nonce 0 matches what Apply sends, so the
                // preview shows what Apply would paint.
                float hue = _autoHueCheckbox.Value ? float.NaN : _hueSlider.Value;
                PaintPreview preview = _paintService.Preview(grid, _selectedRow.Collection, _selectedRow.Style, _selectedRow.Variant, 0, hue);
                // A failed preview clears the hologram rather than leaving a stale target.
                if (preview.Success)
                    _hologram.SetTarget(preview.Grid, preview.Context, preview.Plan);
                else
                    _hologram.Clear();
            }
            catch (Exception ex)
            {
                _logger.Error(ex, $"{LogTag}: failed to refresh hologram preview");
                _hologram.Clear();
            }
        }

        /// <summary>
        /// Apply needs a paintable grid and a selected row. Reroll needs a paintable grid and a
        /// stored paint record. Undo needs only a grid with a record. Close is always enabled. For
        /// example, a grid that has a record but has since become unpaintable leaves only Undo and
        /// Close enabled.
        /// </summary>
        private void UpdateButtonStates()
        {
            var grid = SelectedGrid();
            string reasonIfUnpaintable;
            bool paintable = grid != null && _paintService.CanPaint(grid, out reasonIfUnpaintable);
            bool hasUndo = grid != null && _lastPaint.ContainsKey(grid.EntityId);

            _applyEnabled = paintable && _selectedRow != null;
            _rerollEnabled = paintable && hasUndo;
            _undoEnabled = grid != null && hasUndo;

            SetButtonEnabled(_applyButton, _applyEnabled, primary: true);
            SetButtonEnabled(_rerollButton, _rerollEnabled);
            SetButtonEnabled(_undoButton, _undoEnabled);
            SetButtonEnabled(_closeButton, true);
        }

        /// <summary>
        /// Chooses one of three looks: primary enabled (accent fill, dark text), normal enabled
        /// (outer-space fill, white text) or disabled (semi-transparent fill, border and text).
        /// </summary>
        private static void SetButtonEnabled(BorderedButton button, bool enabled, bool primary = false)
        {
            button.HighlightEnabled = enabled;
            button.UseFocusFormatting = enabled;

            if (enabled && primary)
            {
                button.Color = PaintJobTheme.Accent;
                button.BorderColor = TerminalFormatting.Mercury;
                button.Format = button.Format.WithColor(TerminalFormatting.BlackPerl);
                return;
            }

            if (enabled)
            {
                button.Color = TerminalFormatting.OuterSpace;
                button.BorderColor = PaintJobTheme.BorderColor;
                button.Format = button.Format.WithColor(Color.White);
                return;
            }

            // Disabled: dimmed fill and border, faded label.
            button.Color = TerminalFormatting.Dark.SetAlphaPct(0.5f);
            button.BorderColor = TerminalFormatting.LimedSpruce.SetAlphaPct(0.4f);
            button.Format = button.Format.WithColor(Color.White.SetAlphaPct(0.35f));
        }

        private void BuildButtonRow()
        {
            // Parented to body rather than _content, and pinned to the bottom right, so it sits
            // below the content area.
            _buttonRow = new HudChain(false, body)
            {
                ParentAlignment = ParentAlignments.PaddedInnerBottomRight,
                Height = PaintJobTheme.ButtonRowHeight,
                Padding = new Vector2(0f, 20f),
                Spacing = 10f
            };

            _applyButton = NewActionButton("Apply");
            _rerollButton = NewActionButton("Reroll");
            _undoButton = NewActionButton("Undo");
            _closeButton = NewActionButton("Close");

            _buttonRow.Add(_applyButton);
            _buttonRow.Add(_rerollButton);
            _buttonRow.Add(_undoButton);
            _buttonRow.Add(_closeButton);

            _applyButton.MouseInput.LeftReleased += (sender, args) => OnApplyClicked();
            _rerollButton.MouseInput.LeftReleased += (sender, args) => OnRerollClicked();
            _undoButton.MouseInput.LeftReleased += (sender, args) => OnUndoClicked();
            _closeButton.MouseInput.LeftReleased += (sender, args) => OnCloseClicked();
        }

        /// <summary>
        /// All four action buttons share one size, border thickness and highlight. Their enabled
        /// colours come later from SetButtonEnabled.
        /// </summary>
        private static BorderedButton NewActionButton(string text)
        {
            return new BorderedButton
            {
                Text = text,
                Padding = Vector2.Zero,
                Size = PaintJobTheme.ButtonSize,
                BorderThickness = 2f,
                HighlightColor = TerminalFormatting.Atomic
            };
        }

        private void OnApplyClicked()
        {
            try
            {
                // The cached flag stops clicks on a button that only looks disabled.
                if (!_applyEnabled) return;

                MyCubeGrid grid = SelectedGrid();
                if (grid == null || _selectedRow == null) return;
                // Paintability is checked again at click time, because the grid may have changed
                // since the buttons were last refreshed. The service's reason is shown to the
                // user.
                if (!_paintService.CanPaint(grid, out string reasonIfUnpaintable))
                {
                    SetStatus(reasonIfUnpaintable, false);
                    UpdateButtonStates();
                    return;
                }

                // Uses the same hue rule as the preview, NaN when Auto is on, with nonce 0.
                float hue = _autoHueCheckbox.Value ? float.NaN : _hueSlider.Value;
                ExecutePaint(grid, _selectedRow.Collection, _selectedRow.Style, _selectedRow.Variant, 0, hue);
            }
            catch (Exception ex)
            {
                _logger.Error(ex, $"{LogTag}: apply failed");
                SetStatus("Apply failed: " + ex.Message, false);
            }
        }

        private void OnRerollClicked()
        {
            try
            {
                if (!_rerollEnabled) return;

                MyCubeGrid grid = SelectedGrid();
                if (grid == null) return;
                // The record is needed for the stored collection, style, variant and hue. The
                // status message covers a grid with no record.
                if (!_lastPaint.TryGetValue(grid.EntityId, out PaintRecord last))
                {
                    SetStatus("Apply a paint job to this grid first", false);
                    return;
                }

                // Repeats the last paint with the next nonce and the stored hue. A NaN hue stays
                // automatic. Each success stores the new nonce, so successive rerolls send 1, 2, 3
                // and so on.
                ExecutePaint(grid, last.Collection, last.Style, last.Variant, last.Nonce + 1, last.Hue);
            }
            catch (Exception ex)
            {
                _logger.Error(ex, $"{LogTag}: reroll failed");
                SetStatus("Reroll failed: " + ex.Message, false);
            }
        }

        private void OnUndoClicked()
        {
            try
            {
                if (!_undoEnabled) return;

                MyCubeGrid grid = SelectedGrid();
                if (grid == null) return;

                // Undo is handed to the paint service. Its outcome is shown like a paint result,
                // and the buttons are then recomputed.
                ShowResult(_paintService.Undo(grid));
                UpdateButtonStates();
            }
            catch (Exception ex)
            {
                _logger.Error(ex, $"{LogTag}: undo failed");
                SetStatus("Undo failed: " + ex.Message, false);
            }
        }

        private void ExecutePaint(MyCubeGrid grid, string collection, string style, string variant, uint nonce, float hue)
        {
            // The outcome is always shown. State is updated only on success.
            PaintOutcome outcome = _paintService.Paint(grid, collection, style, variant, nonce, hue);

            ShowResult(outcome);

            if (outcome.Success)
            {
                // Overwrites any earlier record for this grid, so Reroll and Undo always refer to
                // the latest successful paint.
                _lastPaint[grid.EntityId] = new PaintRecord
                {
                    Collection = collection,
                    Style = style,
                    Variant = variant,
                    Hue = hue,
                    Nonce = nonce
                };

                // Saves the choice to config, and BuildRows uses it later to preselect a row.
                // LastHue is saved only for a manual hue, so an automatic paint leaves the
                // remembered slider value alone.
                _pluginConfig.DefaultCollection = collection;
                _pluginConfig.DefaultStyle = style;
                _pluginConfig.DefaultVariant = variant;
                if (!float.IsNaN(hue))
                    _pluginConfig.LastHue = hue;

                // The preview is rebuilt after painting so the hologram reflects the grid's new
                // state.
                RefreshPreview();
            }

            UpdateButtonStates();
        }

        private void ShowResult(PaintOutcome outcome)
        {
            // A null outcome is treated as a failure with a generic message.
            if (outcome == null || !outcome.Success)
            {
                SetStatus(outcome != null ? outcome.Message : "Paint request failed.", false);
                return;
            }

            // Example: 120 blocks sent in 3 batches reads "Painted 120 block(s) in 3 network
            // batch(es)."
            SetStatus("Painted " + outcome.BlocksPainted + " block(s) in " + outcome.NetworkBatches + " network batch(es).", true);
        }

        private void SetStatus(string message, bool success)
        {
            // A null message clears the label. The success flag picks the OK or error text format.
            _statusLabel.Text = message ?? "";
            _statusLabel.Format = success ? PaintJobTheme.StatusOkFormat : PaintJobTheme.StatusErrorFormat;
        }
    }
}
