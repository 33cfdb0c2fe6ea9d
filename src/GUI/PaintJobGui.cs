using System.Collections.Generic;
using System.Text;
using PaintJob.App;
using PaintJob.App.Paint;
using Sandbox.Game.Entities;
using Sandbox.Graphics.GUI;
using VRageMath;

namespace PaintJob.GUI
{
    /// <summary>
    /// The game's own paint dialog, opened when the RichHud window cannot be: collection, style and
    /// variant drop-downs, a box overlay preview on the grid in front of the player, Apply and Close
    /// buttons and a status line. Picking a collection or style picks the first entry below it, so
    /// every pick ends in a previewed variant.
    /// </summary>
    public sealed class PaintJobGui : MyGuiScreenBase
    {
        private const double GridSearchRange = 500d;

        private readonly IPaintService _paintService;
        private readonly PaintPreviewRenderer _previewRenderer;
        // Library keys by drop-down item key; the drop-downs show the humanized names.
        private readonly List<string> _collections = new List<string>();
        private readonly List<string> _styles = new List<string>();
        private readonly List<string> _variants = new List<string>();

        private MyGuiControlCombobox _collectionCombo;
        private MyGuiControlCombobox _styleCombo;
        private MyGuiControlCombobox _variantCombo;
        private MyGuiControlLabel _statusLabel;

        public PaintJobGui(IPaintService paintService, PaintPreviewRenderer previewRenderer)
        {
            _paintService = paintService;
            _previewRenderer = previewRenderer;
            RecreateControls(true);
        }

        public override string GetFriendlyName()
        {
            return nameof(PaintJobGui);
        }

        public override void RecreateControls(bool constructor)
        {
            base.RecreateControls(constructor);

            Controls.Add(new MyGuiControlLabel(new Vector2(0f, -0.3f), "Paint Job"));

            Controls.Add(new MyGuiControlLabel(new Vector2(-0.2f, -0.2f), "Collection"));
            _collectionCombo = new MyGuiControlCombobox(new Vector2(0.05f, -0.2f));
            Controls.Add(_collectionCombo);

            Controls.Add(new MyGuiControlLabel(new Vector2(-0.2f, -0.12f), "Style"));
            _styleCombo = new MyGuiControlCombobox(new Vector2(0.05f, -0.12f));
            Controls.Add(_styleCombo);

            Controls.Add(new MyGuiControlLabel(new Vector2(-0.2f, -0.04f), "Variant"));
            _variantCombo = new MyGuiControlCombobox(new Vector2(0.05f, -0.04f));
            Controls.Add(_variantCombo);

            Controls.Add(new MyGuiControlButton(new Vector2(-0.1f, 0.08f), new StringBuilder("Apply"), OnApplyClicked));
            Controls.Add(new MyGuiControlButton(new Vector2(0.1f, 0.08f), new StringBuilder("Close"), OnCloseClicked));

            _statusLabel = new MyGuiControlLabel(new Vector2(0f, 0.18f), "");
            Controls.Add(_statusLabel);

            _collectionCombo.ItemSelected += OnCollectionSelected;
            _styleCombo.ItemSelected += OnStyleSelected;
            _variantCombo.ItemSelected += RefreshPreview;

            _collections.Clear();
            _collections.AddRange(_paintService.Library.Collections());
            for (int i = 0; i < _collections.Count; i++)
            {
                _collectionCombo.AddItem(i, _paintService.Library.CollectionLabel(_collections[i]));
            }

            // The first collection is picked on open, as the paint window opens on its first tab.
            _collectionCombo.SelectItemByKey(0);
        }

        /// <summary>The boxes belong to this dialog's pick, so they go when it closes.</summary>
        public override bool CloseScreen()
        {
            _previewRenderer.ClearPreview();
            return base.CloseScreen();
        }

        private void OnCollectionSelected()
        {
            Fill(_styleCombo, _styles, _paintService.Library.Styles(SelectedCollection()));
        }

        private void OnStyleSelected()
        {
            Fill(_variantCombo, _variants, _paintService.Library.Variants(SelectedCollection(), SelectedStyle()));
        }

        /// <summary>Lists the names and picks the first, which raises the drop-down's selection.</summary>
        private static void Fill(MyGuiControlCombobox combo, List<string> keys, IList<string> names)
        {
            combo.ClearItems();
            keys.Clear();
            keys.AddRange(names);
            for (int i = 0; i < keys.Count; i++)
            {
                combo.AddItem(i, Naming.Humanize(keys[i]));
            }

            combo.SelectItemByKey(0);
        }

        private void RefreshPreview()
        {
            // The grid is looked up on every pick; with none in front the service's reason is shown
            // and no boxes are drawn.
            MyCubeGrid grid = GridTargeting.GetGridInFrontOfPlayer(GridSearchRange);
            PaintPreview preview = _paintService.Preview(grid, SelectedCollection(), SelectedStyle(), SelectedVariant(), 0, float.NaN);
            if (preview.Success)
                _previewRenderer.SetPreview(preview.Grid, preview.Context, preview.Plan);
            else
                _previewRenderer.ClearPreview();

            _statusLabel.Text = preview.Message;
        }

        private void OnApplyClicked(MyGuiControlButton sender)
        {
            // Nonce 0 and the automatic hue, as the preview used, so Apply paints what the boxes
            // showed. Paint runs the ownership checks itself and reports why it refused.
            MyCubeGrid grid = GridTargeting.GetGridInFrontOfPlayer(GridSearchRange);
            PaintOutcome outcome = _paintService.Paint(grid, SelectedCollection(), SelectedStyle(), SelectedVariant(), 0, float.NaN);
            _statusLabel.Text = outcome.Message;
        }

        private void OnCloseClicked(MyGuiControlButton sender)
        {
            CloseScreen();
        }

        private string SelectedCollection()
        {
            return _collections[(int)_collectionCombo.GetSelectedKey()];
        }

        private string SelectedStyle()
        {
            return _styles[(int)_styleCombo.GetSelectedKey()];
        }

        private string SelectedVariant()
        {
            return _variants[(int)_variantCombo.GetSelectedKey()];
        }
    }
}
