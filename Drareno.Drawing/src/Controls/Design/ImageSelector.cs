/*
 * Composite control that pairs an ImageCombo, for picking an image by name, with a button that
 * opens a file dialog. Images resolve through the shared ImageContainer service. A file chosen in
 * the dialog is registered in the service's search path under its name without extension, and that
 * name is put into the combo. Both selection changes and validation of the combo raise
 * ImageChanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;

using System.Windows.Forms;
using Drareno.Util;
using Math = System.Math;
using Drareno.Drawing;
namespace Drareno.Controls.Design {
    public class ImageSelector : PanelBase {
        /// <summary>
        /// Pixel widths and gap used by UpdateLayout; the property setters clamp negatives to 0.
        /// </summary>
        private int _comboWidth;
        private int _buttonWidth;
        private int _insets;
		
        public ImageSelector() {
            combo = new ImageCombo();
            button = new FlatButton();
            
            combo.Text = "";
            combo.ContentValidChanged += new EventHandler(OnContentValidChanged);
            combo.SelectedIndexChanged += new EventHandler(OnSelectedImageChanged);
            combo.Validating += new System.ComponentModel.CancelEventHandler(OnValidatingImage);
            
            button.Text = "...";
            button.FlatStyle = FlatStyle.Flat;
            button.Click += new EventHandler(OnSelectImage);

            Controls.Add(combo);
            Controls.Add(button);
            
            Font = Control.DefaultFont;
            TabStop = false;
            _comboWidth = 144;
            _buttonWidth = 32;
            _insets = 8;
            // With the defaults, 144 + 8 puts the button at x=152, and a 32-wide button makes the
            // control 184 by 25.
            UpdateLayout();
        }
		public event EventHandler ImageChanged;
		
        public int NameComboWidth {
            get { return _comboWidth; }
            set { _comboWidth = Math.Max(value, 0); UpdateLayout(); }
        }
        public int ButtonWidth {
            get { return _buttonWidth; }
            set { _buttonWidth = Math.Max(value, 0); UpdateLayout(); }
        }
        public int Insets {
            get { return _insets; }
            set { _insets = Math.Max(value, 0); UpdateLayout(); }
        }
        
		
        public string ImageName {
            get { return combo.ImageName; }
            set { combo.ImageName = value; }
        }
        public System.Drawing.Image Image {
            // Resolved by the combo's current name through the shared image service on each
            // access.
            get { return _images.Get(combo.ImageName); }
        }
        
		private static Drareno.Services.Drawing.IImageService _images = ImageContainer.Instance;
		
        public override bool ContentValid {
            get { return combo.ContentValid; }
        }
        protected virtual void OnImageChanged() {
            if (ImageChanged != null) ImageChanged(this, EventArgs.Empty);
        }
        protected override void Dispose(bool disposing) {
            combo.ContentValidChanged -= new EventHandler(OnContentValidChanged);
            base.Dispose(disposing);
        }
        private void UpdateLayout() {
            combo.Location = new Point(0, 0);
            combo.Size = new Size(_comboWidth, 22);
            int w = _comboWidth + _insets;
            button.Location = new Point(w, 0);
            button.Size = new Size(_buttonWidth, 24);
            w += _buttonWidth;
            this.Size = new Size(w, 25);
        }
        private void OnSelectImage(Object sender, EventArgs e) {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Title = "Select an Image...";
            dlg.Filter = ImageTypes.FilterString;
            dlg.DefaultExt = ".gif";
            dlg.CheckFileExists = true;
            dlg.CheckPathExists = true;
            dlg.RestoreDirectory = false;
            dlg.Multiselect = false;
			
            // Pre-fills the dialog only when the current name resolves to an existing file.
            string s = _images.SearchPath.Lookup(combo.ImageName);
            if (System.IO.File.Exists(s)) {
                dlg.FileName = s;
            }
            DialogResult result = dlg.ShowDialog(TopLevelControl as Form);
            if (result == DialogResult.OK) {
                // The chosen file is registered under its bare name, e.g. C:\pics\logo.png becomes
                // logo, and that name becomes the combo's value.
                s = Path.GetFileNameWithoutExtension(dlg.FileName);
                _images.SearchPath.Files.Add(s, dlg.FileName);
                combo.ImageName = s;
            }
            dlg.Dispose();
        }
        private void OnSelectedImageChanged(System.Object sender, System.EventArgs e) {
            OnImageChanged();
        }
        /// <summary>
        /// Validation also raises ImageChanged, so a typed name reports a change even without a
        /// selection change.
        /// </summary>
        private void OnValidatingImage(System.Object sender,
            System.ComponentModel.CancelEventArgs e) {
                OnImageChanged();
        }
        private ImageCombo combo;
        private Button button;
    }
}
