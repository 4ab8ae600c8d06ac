/*
 * Panels that show and edit one drawing brush. The base class keeps the brush, shows its runtime
 * type name and makes the panel visible only when the subclass's Valid accepts that brush. Setting
 * Brush raises an updating flag while UpdateBrush copies brush values into the controls, so change
 * events fired during that copy don't rebuild the brush. A user edit reaches StoreBrush through
 * the shared handlers; StoreBrush builds a new brush from the control values and assigns it back
 * through Brush, which reloads the controls and raises BrushChanged. Each panel routes child
 * ContentValidChanged events to the base handler, which compares them with its ContentValid.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Drareno.Services.Drawing;
using Drareno.Drawing;

namespace Drareno.Controls.Design {

	/// <summary>
	/// Panel for editing theme drawing brushes. Not available as design time control.
	/// </summary>
	internal abstract class BrushPanel : PanelBase {

		#region Construction and Disposal

		/// <summary>
		/// Default constructor.
		/// </summary>
		public BrushPanel() {
			Label typeLabel = new Label();
			typeBox = new MagicTextBox();

			//
			// typeLabel
			//
			typeLabel.Location = new Point( 8, 8 );
			typeLabel.Size = new Size( 88, 24 );
			typeLabel.Name = "typeLabel";
			typeLabel.Text = "Type:";
			typeLabel.TextAlign = ContentAlignment.MiddleLeft;
			//
			// typeBox
			//
			typeBox.BackColor = SystemColors.Window;
			typeBox.Location = new Point( 96, 8 );
			typeBox.Size = new Size( 152, 22 );
			// Display only: the Brush setter is the only code here that writes this text, either
			// the brush's runtime class name or "<null>".
			typeBox.ReadOnly = true;
			typeBox.TabStop = false;
			typeBox.Text = "";
			typeBox.TextAlign = HorizontalAlignment.Left;
			Controls.Add( typeLabel );
			Controls.Add( typeBox );
			//
			// BrushPanel
			//
			this.Dock = DockStyle.Fill;
			// Starts hidden; the Brush setter shows the panel once a brush passes the subclass's
			// Valid check.
			this.Visible = false;
		}

		#endregion

		#region Private methods

		/// <summary>
		/// Shared change handler for subclass controls; events raised while UpdateBrush loads
		/// values are dropped by the Updating check inside StoreBrush.
		/// </summary>
		protected void OnBrushChanged(Object sender, EventArgs e) {
			StoreBrush();
		}
		/// <summary>
		/// Stores the current values when a control is validated; e.Cancel is never set, so focus
		/// can always leave the control.
		/// </summary>
		protected void OnBrushValidating(Object sender, CancelEventArgs e) {
			StoreBrush();
		}

		#endregion

		#region Events

		/// <summary>
		/// The selected brush has changed.
		/// </summary>
		public event EventHandler BrushChanged;

		#endregion

		#region Properties

		/// <summary>
		/// Setter order matters: Updating is true only around UpdateBrush, Visible is computed
		/// after the new brush is in place, and BrushChanged is raised last on every assignment,
		/// including null and assignments made by StoreBrush. Example: giving a HatchBrush to a
		/// SolidBrushPanel leaves Valid false, so that panel stays hidden while its type box reads
		/// "HatchBrush".
		/// </summary>
		public Brush Brush {
			get { return _brush; }
			set {
				_brush = value;
				typeBox.Text = _brush != null ? _brush.GetType().Name : "<null>";
				_updating = true;
				UpdateBrush();
				_updating = false;
				this.Visible = Valid;
				if( BrushChanged != null ) BrushChanged( this, EventArgs.Empty );
			}
		}
		/// <summary>
		/// True when the current brush is of the type the subclass edits; the Brush setter uses it
		/// for Visible.
		/// </summary>
		public abstract bool Valid { get; }
		/// <summary>
		/// Read by StoreBrush implementations so that values loaded by UpdateBrush are not written
		/// back as a new brush.
		/// </summary>
		protected bool Updating { get { return _updating; } }

		#endregion

		#region Protected methods

		/// <summary>
		/// Copies values from Brush into the controls; called by the Brush setter with Updating
		/// set.
		/// </summary>
		protected abstract void UpdateBrush();
		/// <summary>
		/// Builds a brush from the controls and assigns it to Brush; must return early while
		/// Updating to avoid feeding loaded values back.
		/// </summary>
		protected abstract void StoreBrush();

		#endregion

		#region Private fields

		private Brush _brush;
		private bool _updating;
		private MagicTextBox typeBox;

		#endregion

	}

    /// <summary>
    /// Edits the color of a SolidBrush; its single row sits at y=40, below the base type row at
    /// y=8.
    /// </summary>
    internal class SolidBrushPanel : BrushPanel {

        #region Construction and Disposal

        /// <summary>
        /// Default constructor.
        /// </summary>
        public SolidBrushPanel() {
            Label solidLabel = new Label();
            colorCombo = new ColorCombo();

            //
            // solidLabel
            //
            solidLabel.Location = new Point( 8, 40 );
            solidLabel.Size = new Size( 88, 24 );
            solidLabel.Name = "colorLabel";
            solidLabel.Text = "Color:";
            solidLabel.TextAlign = ContentAlignment.MiddleLeft;
            //
            // colorCombo
            //
            colorCombo.Location = new Point( 96, 40 );
            colorCombo.Size = new Size( 152, 24 );
            // The base handler recomputes ContentValid and raises the panel's event only when the
            // result differs from the last one.
            colorCombo.ContentValidChanged += new EventHandler( OnContentValidChanged );
            colorCombo.SelectedIndexChanged += new EventHandler( OnBrushChanged );
            colorCombo.Validating += new CancelEventHandler( OnBrushValidating );
            Controls.Add( solidLabel );
            Controls.Add( colorCombo );
            //
            // SolidBrushPanel
            //
            this.Name = "SolidBrushPanel";
        }

        protected override void Dispose(bool disposing) {
            colorCombo.ContentValidChanged -= new EventHandler( OnContentValidChanged );
            base.Dispose( disposing );
        }

        #endregion

        #region Public properties

        /// <summary>
        /// A panel not editing a solid brush reports valid, so a hidden panel never blocks;
        /// otherwise the combo's validity decides.
        /// </summary>
        public override bool ContentValid { get { return !Valid || colorCombo.ContentValid; } }
        public override bool Valid { get { return SolidBrush != null; } }
        /// <summary>
        /// "as" gives null for a null brush or any other brush class, which makes Valid false.
        /// </summary>
        private SolidBrush SolidBrush { get { return Brush as SolidBrush; } }

        #endregion

        #region Protected methods

        protected override void UpdateBrush() {
            SolidBrush b = SolidBrush;
            if( b != null ) {
                colorCombo.Color = b.Color;
            }
        }
        protected override void StoreBrush() {
            if( Updating ) return;
            // Each edit creates a fresh brush; assigning it reruns UpdateBrush under Updating, so
            // this call does not recurse.
            Brush = new SolidBrush( colorCombo.Color );
        }

        #endregion

        #region Private fields

        private ColorCombo colorCombo;

        #endregion

    }
     
    /// <summary>
    /// Edits the foreground color, background color and hatch style of a HatchBrush, laid out in
    /// rows at y=40, 72 and 104.
    /// </summary>
    internal class HatchBrushPanel : BrushPanel {

        #region Construction and Disposal

        /// <summary>
        /// Default constructor.
        /// </summary>
        public HatchBrushPanel() {
            Label foreLabel = new Label();
            foreCombo = new ColorCombo();
            Label backLabel = new Label();
            backCombo = new ColorCombo();
            Label hatchLabel = new Label();
            hatchCombo = new HatchStyleCombo();

            //
            // foreLabel
            //
            foreLabel.Location = new Point( 8, 40 );
            foreLabel.Size = new Size( 88, 24 );
            foreLabel.Name = "foreLabel";
            foreLabel.Text = "Foreground:";
            foreLabel.TextAlign = ContentAlignment.MiddleLeft;
            //
            // foreCombo
            //
            foreCombo.Location = new Point( 96, 40 );
            foreCombo.Size = new Size( 152, 24 );
            foreCombo.ContentValidChanged += new EventHandler( OnContentValidChanged );
            foreCombo.SelectedIndexChanged += new EventHandler( OnBrushChanged );
            foreCombo.Validating += new CancelEventHandler( OnBrushValidating );
            //
            // backLabel
            //
            backLabel.Location = new Point( 8, 72 );
            backLabel.Size = new Size( 88, 24 );
            backLabel.Name = "backLabel";
            backLabel.Text = "Background:";
            backLabel.TextAlign = ContentAlignment.MiddleLeft;
            //
            // backCombo
            //
            backCombo.Location = new Point( 96, 72 );
            backCombo.Size = new Size( 152, 24 );
            backCombo.ContentValidChanged += new EventHandler( OnContentValidChanged );
            backCombo.SelectedIndexChanged += new EventHandler( OnBrushChanged );
            backCombo.Validating += new CancelEventHandler( OnBrushValidating );
            //
            // hatchLabel
            //
            hatchLabel.Location = new Point( 8, 104 );
            hatchLabel.Size = new Size( 88, 24 );
            hatchLabel.Name = "hatchCombo";
            hatchLabel.Text = "Hatch Style:";
            hatchLabel.TextAlign = ContentAlignment.MiddleLeft;
            //
            // hatchCombo
            //
            hatchCombo.Location = new Point( 96, 104 );
            hatchCombo.Size = new Size( 152, 24 );
            // Style changes are stored immediately; this combo plays no part in ContentValid and
            // has no Validating handler.
            hatchCombo.SelectedIndexChanged += new EventHandler( OnBrushChanged );
            Controls.Add( foreLabel );
            Controls.Add( foreCombo );
            Controls.Add( backLabel );
            Controls.Add( backCombo );
            Controls.Add( hatchLabel );
            Controls.Add( hatchCombo );
            //
            // HatchBrushPanel
            //
            this.Name = "HatchBrushPanel";
        }

        protected override void Dispose(bool disposing) {
            foreCombo.ContentValidChanged -= new EventHandler( OnContentValidChanged );
            backCombo.ContentValidChanged -= new EventHandler( OnContentValidChanged );
            base.Dispose( disposing );
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Both color combos must hold valid content while a hatch brush is being edited.
        /// </summary>
        public override bool ContentValid { get { return !Valid || ( foreCombo.ContentValid && backCombo.ContentValid ); } }
        public override bool Valid { get { return HatchBrush != null; } }
        private System.Drawing.Drawing2D.HatchBrush HatchBrush { get { return Brush as System.Drawing.Drawing2D.HatchBrush; } }

        #endregion

        #region Protected methods

        protected override void UpdateBrush() {
            System.Drawing.Drawing2D.HatchBrush b = HatchBrush;
            if( b != null ) {
                foreCombo.Color = b.ForegroundColor;
                backCombo.Color = b.BackgroundColor;
                hatchCombo.HatchStyle = b.HatchStyle;
            }
        }
        protected override void StoreBrush() {
            if( Updating ) return;
            // The constructor takes the style first, then the foreground and background colors.
            Brush = new System.Drawing.Drawing2D.HatchBrush( hatchCombo.HatchStyle, foreCombo.Color, backCombo.Color );
        }

        #endregion

        #region Private fields

        private ColorCombo foreCombo;
        private ColorCombo backCombo;
        private HatchStyleCombo hatchCombo;

        #endregion

    }
     
    /// <summary>
    /// Edits a TextureBrush from a named image, a wrap mode and a uniform scale factor.
    /// </summary>
    internal class TextureBrushPanel : BrushPanel {

        #region Construction and Disposal

        /// <summary>
        /// Default constructor.
        /// </summary>
        public TextureBrushPanel() {
            Label imLabel = new Label();
            imSelector = new ImageSelector();
            Label wrapLabel = new Label();
            wrapCombo = new WrapModeCombo();
            Label scaleLabel = new Label();
            scaleBox = new MagicTextBox();

            //
            // imLabel
            //
            imLabel.Location = new Point( 8, 40 );
            imLabel.Size = new Size( 88, 24 );
            imLabel.Name = "imNameLabel";
            imLabel.Text = "Image:";
            imLabel.TextAlign = ContentAlignment.MiddleLeft;
            //
            // imSelector
            //
            imSelector.Location = new Point( 96, 40 );
            imSelector.NameComboWidth = 112;
            imSelector.ContentValidChanged += new EventHandler( OnContentValidChanged );
            // A new image is stored as soon as the selector reports the change.
            imSelector.ImageChanged += new EventHandler( OnBrushChanged );
            //
            // wrapLabel
            //
            wrapLabel.Location = new Point( 8, 72 );
            wrapLabel.Size = new Size( 88, 24 );
            wrapLabel.Name = "wrapLabel";
            wrapLabel.Text = "Wrap Mode:";
            wrapLabel.TextAlign = ContentAlignment.MiddleLeft;
            //
            // wrapCombo
            //
            wrapCombo.Location = new Point( 96, 72 );
            wrapCombo.Size = new Size( 152, 24 );
            wrapCombo.SelectedIndexChanged += new EventHandler( OnBrushChanged );
            //
            // scaleLabel
            //
            scaleLabel.Location = new Point( 8, 104 );
            scaleLabel.Size = new Size( 88, 24 );
            scaleLabel.Name = "scaleLabel";
            scaleLabel.Text = "Scale:";
            scaleLabel.TextAlign = ContentAlignment.MiddleLeft;
            //
            // scaleBox
            //
            scaleBox.Location = new Point( 96, 104 );
            scaleBox.Size = new Size( 56, 22 );
            scaleBox.Domain = TextBoxDomain.Numbers;
            // The default of 1.0 means the tile is drawn at the image's own size.
            scaleBox.Number = 1.0;
            scaleBox.Precision = 3;
            scaleBox.TextAlign = HorizontalAlignment.Right;
            scaleBox.ContentValidChanged += new EventHandler( OnContentValidChanged );
            // Scale is stored only on Validating, when focus leaves the box, not on each
            // keystroke.
            scaleBox.Validating += new CancelEventHandler( OnBrushValidating );
            Controls.Add( imLabel );
            Controls.Add( imSelector );
            Controls.Add( wrapLabel );
            Controls.Add( wrapCombo );
            Controls.Add( scaleLabel );
            Controls.Add( scaleBox );
            //
            // TextureBrushPanel
            //
            this.Name = "TextureBrushPanel";
        }

        protected override void Dispose(bool disposing) {
            imSelector.ContentValidChanged -= new EventHandler( OnContentValidChanged );
            scaleBox.ContentValidChanged -= new EventHandler( OnContentValidChanged );
            base.Dispose( disposing );
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Both the scale text and the image selection must be valid while a texture brush is being
        /// edited.
        /// </summary>
        public override bool ContentValid { get { return !Valid || ( scaleBox.ContentValid && imSelector.ContentValid ); } }
        public override bool Valid { get { return TextureBrush != null; } }
        private System.Drawing.TextureBrush TextureBrush { get { return Brush as System.Drawing.TextureBrush; } }

        #endregion

        #region Protected methods

        protected override void UpdateBrush() {
            System.Drawing.TextureBrush b = TextureBrush;
            if( b != null ) {
                // The shared image service maps the brush's image back to the name the selector
                // shows.
                imSelector.ImageName = _images.ToName( b.Image );
                wrapCombo.WrapMode = b.WrapMode;
                // Elements[0] is the matrix's X scale entry; for the uniform scale applied in
                // StoreBrush it equals the factor, e.g. s=2 gives elements [2,0,0,2,0,0], which
                // reads back 2.
                scaleBox.Number = b.Transform.Elements[0];
            }
        }
        protected override void StoreBrush() {
            Image image = imSelector.Image;
            // With no image or unparsable scale text the current brush is left unchanged.
            if( Updating || image == null || !scaleBox.ContentValid ) return;
            System.Drawing.Drawing2D.WrapMode m = wrapCombo.WrapMode;
            // The tile rectangle covers the whole image, so the entire image repeats.
            RectangleF r = new RectangleF( 0f, 0f, image.Width, image.Height );
            float s = (float)scaleBox.Number;
            System.Drawing.TextureBrush b = new System.Drawing.TextureBrush( image, m, r );
            // Scales the new brush's identity transform, so a 16×16 image with s=0.5 repeats every
            // 8×8 units.
            b.ScaleTransform( s, s );
            Brush = b;
        }

        #endregion

        #region Private fields

        private ImageSelector imSelector;
        private WrapModeCombo wrapCombo;
        private MagicTextBox scaleBox;

        /// <summary>
        /// Static, so every texture panel shares one image service for name lookups.
        /// </summary>
        private static IImageService _images = ImageContainer.Instance;
        #endregion

    }

}
