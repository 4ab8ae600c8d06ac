/*
 * Edits a LinearGradientBrush with two colour combos, a wrap mode combo and a text box for the
 * bounds and angle. UpdateBrush copies the current Brush into the editors, and StoreBrush builds a
 * new brush from them and assigns it to Brush. The colour and wrap combos report selection changes
 * through OnBrushChanged. The colour combos and the rectangle box request a store through
 * OnBrushValidating, and also report validity through OnContentValidChanged. The nested RectBox
 * keeps its numbers and its text in step: setting Rect or Phi rewrites the text, and reading Valid
 * parses the text back into the numbers.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Drareno.Drawing;
using Drareno.Util;
using Drareno.Xml;

namespace Drareno.Controls.Design {
    /// <summary>
    /// Design-time GUI for editing LinearGradientBrushes
    /// </summary>
    internal class GradientBrushPanel : BrushPanel {

        private ColorCombo startCombo;
        private ColorCombo endCombo;
        private WrapModeCombo wrapCombo;
        private RectBox rectBox;
        
        /// <summary>
        /// Constructor
        /// </summary>
        public GradientBrushPanel() {

            Label startLabel = new Label();
            startCombo = new ColorCombo();
            Label endLabel = new Label();
            endCombo = new ColorCombo();
            Label wrapLabel = new Label();
            // The field is typed as the general combo, but it is built as the nested subclass so
            // that only the four tiling modes are offered.
            wrapCombo = new MyWrapCombo();
            Label rectLabel = new Label();
            rectBox = new RectBox();

            // Labels sit at x 8 and editors at x 96, in rows 32 pixels apart starting at y 40.
            startLabel.Location = new Point(8, 40);
            startLabel.Size = new Size(88, 24);
            startLabel.Name = "startColor";
            startLabel.Text = "Start Color:";
            startLabel.TextAlign = ContentAlignment.MiddleLeft;
            startCombo.Location = new Point(96, 40);
            startCombo.Size = new Size(152, 24);
            startCombo.ContentValidChanged += new EventHandler(OnContentValidChanged);
            startCombo.SelectedIndexChanged += new EventHandler(OnBrushChanged);
            startCombo.Validating += new System.ComponentModel.CancelEventHandler(OnBrushValidating);

            endLabel.Location = new Point(8, 72);
            endLabel.Size = new Size(88, 24);
            endLabel.Name = "endLabel";
            endLabel.Text = "End Color:";
            endLabel.TextAlign = ContentAlignment.MiddleLeft;
            endCombo.Location = new Point(96, 72);
            endCombo.Size = new Size(152, 24);
            endCombo.ContentValidChanged += new EventHandler(OnContentValidChanged);
            endCombo.SelectedIndexChanged += new EventHandler(OnBrushChanged);
            endCombo.Validating += new System.ComponentModel.CancelEventHandler(OnBrushValidating);

            wrapLabel.Location = new Point(8, 104);
            wrapLabel.Size = new Size(88, 24);
            wrapLabel.Name = "wrapLabel";
            wrapLabel.Text = "Wrap Mode:";
            wrapLabel.TextAlign = ContentAlignment.MiddleLeft;
            wrapCombo.Location = new Point(96, 104);
            wrapCombo.Size = new Size(152, 24);
            // The wrap combo is a drop-down list, so it needs no validity or Validating handler.
            // The rectangle box below has no selection event, so its edits reach the brush only
            // through Validating.
            wrapCombo.SelectedIndexChanged += new EventHandler(OnBrushChanged);

            rectLabel.Location = new Point(8, 136 );
            rectLabel.Size = new Size(88, 24);
            rectLabel.Name = "rectLabel";
            rectLabel.Text = "Bounds:";
            rectLabel.TextAlign = ContentAlignment.MiddleLeft;
            rectBox.Location = new Point(96, 136 );
            rectBox.Size = new Size(152, 24 );
            rectBox.ContentValidChanged += new EventHandler(OnContentValidChanged);
            rectBox.Validating += new System.ComponentModel.CancelEventHandler(OnBrushValidating);

            Controls.Add(startLabel);
            Controls.Add(startCombo);
            Controls.Add(endLabel);
            Controls.Add(endCombo);
            Controls.Add(wrapLabel);
            Controls.Add(wrapCombo);
            Controls.Add(rectLabel);
            Controls.Add(rectBox);

            Name = "GradientBrushPanel";
        }

        /// <summary>
        /// The panel counts as valid while it holds no gradient brush, so it never blocks editing
        /// of other brush kinds; with a gradient brush, all three checked editors must be valid.
        /// </summary>
        public override bool ContentValid { get {
            return !Valid || (startCombo.ContentValid && endCombo.ContentValid && rectBox.ContentValid);
        } }

        /// <summary>
        /// The 'as' cast gives null for any other brush type, so Valid is false for those.
        /// </summary>
        public override bool Valid { get {
            return (GradientBrush != null);
        } }

        /// <summary>
        /// The edited brush as a LinearGradientBrush
        /// </summary>
        private LinearGradientBrush GradientBrush { get { return Brush as LinearGradientBrush; } }

        /// <summary>
        /// The angle is recovered from the first two transform elements with atan2 and scaled by
        /// Math.RAD2DEG. For example, elements 0 and 1 give atan2(1, 0), which is π/2 radians
        /// before scaling.
        /// </summary>
        protected override void UpdateBrush() {
            LinearGradientBrush grad = GradientBrush;
            if ( grad != null )
            {
                float [] f = grad.Transform.Elements;
                startCombo.Color = grad.LinearColors[0];
                endCombo.Color = grad.LinearColors[1];
                wrapCombo.WrapMode = grad.WrapMode;
                rectBox.Rect = grad.Rectangle;
                rectBox.Phi = (float)(System.Math.Atan2( (double)f[1], (double)f[0]) * Drareno.Util.Math.RAD2DEG );
            }
        }

        /// <summary>
        /// Nothing is stored while Updating is set or while the rectangle text is invalid. RectBox
        /// validity requires a positive width and height. Otherwise a new brush replaces Brush,
        /// built from the bounds, both colours and the angle, with the chosen wrap mode.
        /// </summary>
        protected override void StoreBrush() {
            if(!Updating && rectBox.ContentValid ) {
                LinearGradientBrush gbr = new LinearGradientBrush(rectBox.Rect, startCombo.Color, endCombo.Color, rectBox.Phi );
                gbr.WrapMode = wrapCombo.WrapMode;
                Brush = gbr;
            }
        }

        /// <summary>
        /// Only the validity handlers are detached here; the other handlers stay attached.
        /// </summary>
        protected override void Dispose(bool disposing) {
            startCombo.ContentValidChanged -= new EventHandler(OnContentValidChanged);
            endCombo.ContentValidChanged -= new EventHandler(OnContentValidChanged);
            rectBox.ContentValidChanged -= new EventHandler(OnContentValidChanged);
            base.Dispose(disposing);
        }

        /// <summary>
        /// WrapMode combo without Clamp
        /// </summary>
        private class MyWrapCombo : WrapModeCombo {
            /// <summary>
            /// The base EnumCombo constructor has already filled the list with every WrapMode
            /// value, so the list is cleared and refilled without Clamp.
            /// </summary>
            internal MyWrapCombo() {
                Items.Clear();
                Items.Add(WrapMode.Tile);
                Items.Add(WrapMode.TileFlipX);
                Items.Add(WrapMode.TileFlipXY);
                Items.Add(WrapMode.TileFlipY);
            }
        }

        /// <summary>
        /// Text box for the bounds and angle
        /// </summary>
        private class RectBox : MagicTextBox {

            /// <summary>
            /// A NaN here marks a part that is missing from the text or came from a text with the
            /// wrong number of parts.
            /// </summary>
            float _x, _y, _w, _h, _phi;

            /// <summary>
            /// Constructor
            /// </summary>
            public RectBox()
            {
                // Each setter rewrites the text, so after construction the text shows an empty
                // rectangle with the zero angle left out.
                Phi = 0;
                Rect = RectangleF.Empty;
            }
            
            public RectangleF Rect {
                get { return new RectangleF(_x, _y, _w, _h); }
                set {
                    _x = value.X; _y = value.Y; _w = value.Width; _h = value.Height;
                    FormatText();
                }
            }

            public float Phi {
                get { return _phi; }
                set {
                    // The angle is normalised by RectF.NormAngle before it is stored and shown.
                    _phi = RectF.NormAngle(value);
                    FormatText();
                }
            }

            protected override bool Valid { get {
                // Reading Valid parses the text again each time, which overwrites the fields with
                // what the text currently holds.
                ParseText();
                return !float.IsNaN(_x) && !float.IsNaN(_y) && !float.IsNaN(_w) && _w > 0 && !float.IsNaN(_h) && _h > 0 && !float.IsNaN(_phi);
            } }

            /// <summary>
            /// Empty text leaves the fields unchanged. Otherwise X and Y default to 0 and the angle
            /// to 0 when it is missing. For example, "30;40;45" means a 30 by 40 rectangle at the
            /// origin turned by 45, and "10;20;30;40" has no turn. Any count of parts other than 2
            /// to 5 leaves the width, height and angle NaN, so Valid is false.
            /// </summary>
            private void ParseText() {
                string s = Text;
                if (s.Length > 0) {
                    _x = 0; _y = 0; _w = float.NaN; _h = float.NaN; _phi = float.NaN;
                    string[] vals = s.Split(';');
                    if (vals.Length == 2) {
                        //W; H
                        _w = Strings.ParseFloat(vals[0]);
                        _h = Strings.ParseFloat(vals[1]);
                        _phi = 0;
                    } else if (vals.Length == 3) {
                        //W; H; Φ
                        _w = Strings.ParseFloat(vals[0]);
                        _h = Strings.ParseFloat(vals[1]);
                        _phi = Strings.ParseFloat(vals[2]);
                    } else if (vals.Length == 4) {
                        //X; Y; W; H
                        _x = Strings.ParseFloat(vals[0]);
                        _y = Strings.ParseFloat(vals[1]);
                        _w = Strings.ParseFloat(vals[2]);
                        _h = Strings.ParseFloat(vals[3]);
                        _phi = 0;
                    } else if (vals.Length == 5) {
                        //X; Y; W; H; Φ
                        _x = Strings.ParseFloat(vals[0]);
                        _y = Strings.ParseFloat(vals[1]);
                        _w = Strings.ParseFloat(vals[2]);
                        _h = Strings.ParseFloat(vals[3]);
                        _phi = Strings.ParseFloat(vals[4]);
                    }
                }
            }

            /// <summary>
            /// The text always has the four rectangle parts and adds the angle only when it is
            /// non-zero. This gives the 4-part or 5-part form that ParseText reads back.
            /// </summary>
            private void FormatText() {
                System.Text.StringBuilder b = new System.Text.StringBuilder();
                b.Append(XmlUtil.FromFloat(_x));
                b.Append(';');
                b.Append(XmlUtil.FromFloat(_y));
                b.Append(';');
                b.Append(XmlUtil.FromFloat(_w));
                b.Append(';');
                b.Append(XmlUtil.FromFloat(_h));
                if (_phi != 0) {
                    b.Append(';');
                    b.Append(XmlUtil.FromFloat(_phi));
                }
                Text = b.ToString();
            }
        }
    }
}
