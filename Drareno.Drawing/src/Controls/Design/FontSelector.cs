/*
 * Edits a font as a name chosen in a combo plus a size in millimetres typed in a number box, with
 * a button that opens the standard font dialog. SelectedFont builds a Font from both child
 * controls through the shared font service, and its setter pushes a font's name and millimetre
 * size back into them. The layout fields feed UpdateLayout, which places the three children in one
 * row; each width property clamps its value and lays the row out again. Validity changes in either
 * child are routed to OnContentValidChanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Drareno.Drawing;
using Drareno.Services.Drawing;

namespace Drareno.Controls.Design {
    /// <summary>
    /// Font selection control
    /// </summary>
    public class FontSelector : PanelBase {

        private const float DEFAULT_FONTSIZE = 3.5277777f;

        /// <summary>
        /// One font service shared by every instance; it resolves combo names into font info and
        /// turns fonts back into names.
        /// </summary>
        private static IFontService _fonts
                = FontContainer.Instance;

        private int _comboWidth;
        private int _boxWidth;
        private int _buttonWidth;
        private int _insets;

        private FontCombo combo;
        private MagicTextBox box;
        private Button button;

        /// <summary>
        /// Returns the size in millimetres: a Millimeter font is returned as is, and any other unit
        /// is treated as points and scaled by 25.4/72, so 12 becomes about 4.233; null gives 0.
        /// </summary>
        private static float GetFontSize(Font f)
        {
            return f != null
                ? f.Unit == GraphicsUnit.Millimeter
                            ? f.Size : f.Size * 25.4f / 72f
                : 0;
        }

        /// <summary>
        /// Rebuilds the font with the same family and style but sized in millimetres, so the dialog
        /// and the size box agree on units; null stays null.
        /// </summary>
        private static Font CopyFont(Font f)
        {
            return f != null ? new Font(f.FontFamily,
                GetFontSize(f), f.Style, GraphicsUnit.Millimeter) : null;
        }

        /// <summary>
        /// constructor.
        /// </summary>
        public FontSelector() {
            combo = new FontCombo();
            box = new MagicTextBox();
            button = new FlatButton();

            combo.Text = "";
            combo.ContentValidChanged += new EventHandler(OnContentValidChanged);
            // The size box accepts only non-negative numbers and shows one decimal place.
            box.Domain = TextBoxDomain.NonNegativeNumbers;
            box.Precision = 1;
            box.Number = 3.5277777247958713;
            box.TextAlign = HorizontalAlignment.Right;
            box.ContentValidChanged += new EventHandler(OnContentValidChanged);
            button.Text = "...";
            button.FlatStyle = FlatStyle.Flat;
            button.Click += new EventHandler(OnSelectFont);

            Controls.Add(combo);
            Controls.Add(box);
            Controls.Add(button);

            Font = Control.DefaultFont;
            TabStop = false;

            // These fields are set directly, which bypasses the property setters, so the explicit
            // UpdateLayout call below is needed to place the children.
            _comboWidth = 144;
            _boxWidth = 48; 
            _buttonWidth = 32;
            _insets = 10;
       
            UpdateLayout();
        }

        /// <summary>
        /// Item property
        /// </summary>
        public int NameComboWidth {
            get { return _comboWidth; }
            // Negative widths are clamped to 0, so -5 becomes 0, and the row is laid out again at
            // once.
            set {
                _comboWidth = Math.Max(value, 0);
                UpdateLayout();
            }
        }

        /// <summary>
        /// Item property
        /// </summary>
        public int SizeBoxWidth {
            get { return _boxWidth; }
            set {
                _boxWidth = Math.Max(value, 0);
                UpdateLayout();
            }
        }

        /// <summary>
        /// Item property
        /// </summary>
        public int ButtonWidth {
            get { return _buttonWidth; }
            set {
                _buttonWidth = Math.Max(value, 0);
                UpdateLayout();
            }
        }

        /// <summary>
        /// Item property
        /// </summary>
        public int Insets {
            get { return _insets; }
            set {
                _insets = Math.Max(value, 0);
                UpdateLayout();
            }
        }

        /// <summary>
        /// Item property
        /// </summary>
        public Font SelectedFont {
            // Returns null when the service has no font info for the combo's name or the box holds
            // NaN; otherwise the font is built at the box's size.
            get {
                Font f = null;
                Drareno.Drawing.FontInfo info = _fonts.FromName(combo.FontName);
                double val = box.Number;
                if (info != null && !double.IsNaN(val)) {
                    f = info.ToFont((float)val);
                }
                return f;
            }
            set {
                if (value != null) {
                    combo.FontName = _fonts.ToName(value);
                    box.Number = GetFontSize(value);
                } else {
                    combo.FontName = "";
                    box.Number = 0;
                }
            }
        }

        public override bool ContentValid {
            get { return combo.ContentValid && box.ContentValid; }
        }

        protected override void Dispose(bool disposing) {
            combo.ContentValidChanged -= new EventHandler(OnContentValidChanged);
            box.ContentValidChanged -= new EventHandler(OnContentValidChanged);
            base.Dispose(disposing);
        }

        /// <summary>
        /// With the default widths 144, 48 and 32 and insets of 10, the combo sits at x 0, the box
        /// at 154 and the button at 212, and the control is 244 wide.
        /// </summary>
        private void UpdateLayout() {
            combo.Location = new Point(0, 0);
            combo.Size = new Size(_comboWidth, 22);
            int x = _comboWidth + _insets;
            box.Location = new Point(x, 0);
            box.Size = new Size(_boxWidth, 22);
            x += _boxWidth + _insets;
            button.Location = new Point(x, 0);
            button.Size = new Size(_buttonWidth, 24);
            x += _buttonWidth;
            Size = new Size(x, 25);
        }

        /// <summary>
        /// Seeds the dialog with the current font in millimetres. On OK it stores a millimetre copy
        /// of the chosen font and passes that font's name, with the info looked up for it, to the
        /// service's Set. The dialog is disposed whether the user confirms or cancels.
        /// </summary>
        private void OnSelectFont(Object sender, EventArgs e) {
            FontDialog dlg = new FontDialog();

            Font cur = SelectedFont;
            if (cur != null) {
                dlg.Font = CopyFont(cur);
            }

            if (DialogResult.OK == dlg.ShowDialog()) {
                SelectedFont = CopyFont(dlg.Font);
                string name = _fonts.ToName(dlg.Font);
                _fonts.Set(name, _fonts.FromName(name));
            }

            dlg.Dispose();
        }
    }
}
