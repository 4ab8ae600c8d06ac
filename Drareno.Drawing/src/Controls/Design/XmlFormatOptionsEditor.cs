/*
 * Provides a drop-down property-grid editor for flag enums as a panel of flat checkboxes, one per
 * flag. FlagsEditor owns the panel and the edit flow: it pushes the incoming value into the
 * checkboxes, shows the drop-down, then reads the checked flags back. A subclass supplies the
 * checkboxes through Init and maps between checkbox states and the enum through Value;
 * XmlOptionsEditor does this for XmlFormatOptions.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using System.Resources;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Drareno.Drawing;

namespace Drareno.Controls.Design {

	public abstract class FlagsEditor : UITypeEditor {

		private Panel _panel;

		/// <summary>
		/// Init is called from the base constructor, so a subclass's Init runs before that
		/// subclass's own constructor body. The returned row becomes the panel height.
		/// </summary>
		public FlagsEditor ()	{
			_panel = new Panel();
			int row = Init();

			_panel.Size = new Size(200, row);
		}

		protected abstract object Value {
			get ;
			set ;
		}

		protected abstract int Init ();

		protected ICollection CheckBoxes {
			get {
				return _panel.Controls;
			}
		}

		/// <summary>
		/// Each checkbox keeps its flag in Tag, where Value reads it back. Row grows by the
		/// checkbox height less 4, so rows overlap by 4 pixels: 24-pixel boxes sit at 0, 20, 40.
		/// </summary>
		protected void InsertCheckBox (object val, ref int row) {
			CheckBox cb = new FlatCheckBox();
			cb.Location = new Point(4, row);
			cb.Width = _panel.Width - 8;
			cb.FlatStyle = FlatStyle.Flat;
			cb.Text = val.ToString();
			cb.Tag = val;
			_panel.Controls.Add(cb);
			row += cb.Height - 4;
		}

        /// <summary>
        /// Gets a value indicating whether or not this editor will support painting a representation of
        /// a value.
        /// </summary>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"></see> that
        /// can be used to gain additional context information.</param>
		/// <returns>false if the <see cref="M:System.Drawing.Design.UITypeEditor.PaintValue(System.Drawing.Design.PaintValueEventArgs)"></see> method is not implemented; 
        /// otherwise, true.</returns>
		public override bool GetPaintValueSupported(ITypeDescriptorContext context) {
			return false;
		}

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) {
			return UITypeEditorEditStyle.DropDown;
		}

		/// <summary>
		/// DropDownControl blocks until the drop-down closes, so Value reads the user's choice
		/// afterwards. Without a context, instance or provider, nothing is shown and the current
		/// checkbox combination is returned.
		/// </summary>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
			IWindowsFormsEditorService edSvc = null;

			if (context != null && context.Instance != null && provider != null) {
				Value = value;
				edSvc = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
				if (edSvc != null) {
					edSvc.DropDownControl(_panel);
				}
			}
			return Value;
		}
	}

	public class XmlOptionsEditor : FlagsEditor {
		public XmlOptionsEditor () {			
		}

		protected override object Value {
			get {
				XmlFormatOptions val = XmlFormatOptions.None;
				foreach (CheckBox cb in CheckBoxes) {
					XmlFormatOptions f = (XmlFormatOptions)cb.Tag;
					if (cb.Checked) {
						val |= f;
					}
				}
				return val;
			}
			set {
				XmlFormatOptions val = (XmlFormatOptions)value;
				foreach (CheckBox cb in CheckBoxes) {
					XmlFormatOptions f = (XmlFormatOptions)cb.Tag;
					// A box is checked only when every bit of its flag is set, so a multi-bit flag
					// with only some bits present shows unchecked.
					cb.Checked = (val & f) == f;
				}
			}
		}

		protected override int Init () {
			int	row = 0;
			foreach (XmlFormatOptions f in Enum.GetValues(typeof(XmlFormatOptions))) {
				// None, IncludeAll and Default get no checkbox; every other enum member gets one.
				if (!(f == XmlFormatOptions.None
					|| f == XmlFormatOptions.IncludeAll
					|| f == XmlFormatOptions.Default)) {

					InsertCheckBox(f, ref row);
				}
			}
			return row;
		}
	}
}
