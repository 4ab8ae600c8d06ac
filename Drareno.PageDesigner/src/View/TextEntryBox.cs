/*
 * Collects the settings for a new diagram in a fixed-size dialog: a name, a page type, a paper
 * format and an orientation. The page-type list holds only the ShapeBuilder types that implement
 * IPage, sorted by name. The combo box shows them in that same order, so a combo index reads
 * straight back into _types. The format and orientation combos are also read back by index. Each
 * time the name text changes, the OK button is enabled or disabled to match whether the name is
 * non-empty.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using Drareno.Controls;
using Drareno.Drawing.Design;
using Drareno.Drawing;
using Drareno.Pages;

namespace Drareno.PageDesign.View
{
	internal class TextEntryBox : Form
	{
		public TextEntryBox()
		{
			Label textLabel   = new Label();
			Label typeLabel   = new Label();
			Label formatLabel = new Label();

			textBox     = new FlatTextBox();
			tpCombo     = new FlatComboBox();
			fmCombo     = new FlatComboBox();
			orCombo     = new FlatComboBox();
			ok          = new FlatButton();
			Button cancel  = new FlatButton();

			//--------------------------------
			SuspendLayout();

			textLabel.Location = new Point(8, 8);
			textLabel.Size     = new Size(104, 24);
			textLabel.Text     = "Diagram Name:";
			textLabel.Name     = "diagramLabel";
			textLabel.TextAlign= ContentAlignment.MiddleLeft;

			textBox.Location  = new Point(120, 8);
			textBox.Size      = new Size(160, 20);
			textBox.TextChanged += new EventHandler(OnTextChanged);

			typeLabel.Location = new Point(8, 40);
			typeLabel.Size     = new Size(104, 24);
			typeLabel.Text     = "Page Type:";
			typeLabel.Name     = "typeLabel";
			typeLabel.TextAlign= ContentAlignment.MiddleLeft;

			tpCombo.Location  = new Point(120, 40);
			tpCombo.Size      = new Size(160, 24);
			tpCombo.DropDownStyle = ComboBoxStyle.DropDownList;

			//
			// There are more than 100 items in the combo-box, we just
			// add the pages
			//
			_types = new ArrayList();
			// Null entries are skipped, and only types assignable to IPage are kept, which leaves
			// out the other shape types.
			foreach ( Type tp in ShapeBuilder.ShapeTypes ) 
			{
				if ( tp != null && typeof(IPage).IsAssignableFrom(tp) ) 
				{
					_types.Add(tp);
				}
			}
			// reorder the type by name
			_types.Sort(new TypeComparer());

			// tpIdx advances in step with the items added, so it equals each type's combo index;
			// _index keeps the index of the type named "Page" and stays 0 when there is none.
			int tpIdx = 0;
			_index    = 0;
			foreach ( Type tp in _types ) 
			{
				tpCombo.Items.Add(tp.Name);
				if ( tp.Name == "Page" ) 
				{
					_index = tpIdx;
				}
				tpIdx++;
			}

			formatLabel.Location = new Point(8, 72);
			formatLabel.Size   = new Size(104, 24);
			formatLabel.Text   = "Paper Format:";
			formatLabel.Name   = "formatLabel";
			formatLabel.TextAlign= ContentAlignment.MiddleLeft;

			fmCombo.DropDownStyle= ComboBoxStyle.DropDownList;
			fmCombo.Location   = new Point(120, 72);
			fmCombo.Size       = new Size(52, 24);
			foreach ( string name in Enum.GetNames(typeof(PaperFormat)) ) 
			{
				fmCombo.Items.Add(name);
			}
			// A4 is selected by its name string, which matches the item added from Enum.GetNames.
			fmCombo.SelectedItem = PaperFormat.A4.ToString();

			orCombo.DropDownStyle= ComboBoxStyle.DropDownList;
			orCombo.Location   = new Point(176, 72);
			orCombo.Size       = new Size(104, 24);
			orCombo.Items.Add(PageOrientation.Portrait.ToString());
			orCombo.Items.Add(PageOrientation.Landscape.ToString());
			// Item 0 is Portrait and item 1 is Landscape; the Orientation property depends on this
			// order.
			orCombo.SelectedIndex = 0;

			ok.DialogResult     = DialogResult.OK;
			ok.Location       = new Point(52,112);
			ok.Size           = new Size(80, 28);
			ok.Name           = "ok";
			ok.Text           = "OK";

			cancel.DialogResult = DialogResult.Cancel;
			cancel.Location   = new Point(164,112);
			cancel.Size       = new Size(80, 28);
			cancel.Name       = "cancel";
			cancel.Text       = "cancel";

			//--------------------------------
			Controls.Add(textLabel);
			Controls.Add(textBox);
			Controls.Add(typeLabel);
			Controls.Add(tpCombo);
			Controls.Add(formatLabel);
			Controls.Add(fmCombo);
			Controls.Add(orCombo);
			Controls.Add(ok);
			Controls.Add(cancel);

			// Enter triggers OK and Escape triggers cancel, and the buttons' DialogResult values
			// close the form when it is shown modally.
			AcceptButton    = ok;
			CancelButton    = cancel;
			ClientSize      = new Size(296, 152);
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			Text            = "New Diagram...";
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox    = false;
			MinimizeBox    = false;
			ShowInTaskbar  = false;
			Name           = "TextEntryBox";

			ResumeLayout(false);
		}

		public string TextEntry
		{
			get { return textBox.Text; }

			set 
			{ 
				textBox.Text = value; 
				ok.Enabled  = textBox.Text.Length > 0;
			}
		}

		public Type SelectedType
		{
			// Indexes _types by combo position, which works because both were filled in the same
			// order; with nothing selected the index is -1 and the ArrayList indexer throws.
			get { return _types[tpCombo.SelectedIndex] as Type; }
		}

		public int SelectedFilter
		{
			get { return tpCombo.SelectedIndex; }

			// Clamped to the item range: with 5 types, 9 becomes 4 and -3 becomes 0.
			set { tpCombo.SelectedIndex = Math.Min(tpCombo.Items.Count-1, Math.Max(0, value)); }
		}

		public PaperFormat PaperFormat
		{
			// The combo index is cast straight to PaperFormat, so the enum values must run 0, 1, 2
			// and so on, in the order Enum.GetNames lists them.
			get { return (PaperFormat)fmCombo.SelectedIndex; }

			set { fmCombo.SelectedIndex = Math.Min(fmCombo.Items.Count-1, Math.Max(0, (int)value)); }
		}

		public PageOrientation Orientation
		{
			// Any index other than 0, including -1, reads as Landscape.
			get { return orCombo.SelectedIndex == 0 ? PageOrientation.Portrait : PageOrientation.Landscape; }

			set { orCombo.SelectedIndex = value == PageOrientation.Portrait ? 0 : 1; }
		}

		private void OnTextChanged(object sender, EventArgs e)
		{
			ok.Enabled = textBox.Text.Length > 0;
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			if ( this.Visible ) 
			{
				// Moves focus to the first tab-stop control, searching nested controls and
				// wrapping around, so the user can start typing as soon as the form appears.
				this.SelectNextControl(this, true, true, true, true);
			}

			base.OnVisibleChanged(e);
		}

		//
		// The helper class
		//
		// 
		// Sort the PageTypes by their name.
		// 
		private class TypeComparer : IComparer 
		{
			/// <summary>
			/// Orders types by their simple name with string.CompareTo, which is culture-sensitive.
			/// A non-Type argument throws, but _types only ever holds non-null Type objects.
			/// </summary>
			public int Compare(object x, object y)
			{
				Type xt = x as Type;
				Type yt = y as Type;
				
				if ( xt == null || yt == null ) 
				{
					throw new ArgumentException("Can't compare invalid argument types");
				}

				return xt.Name.CompareTo(yt.Name);
			}
		}
		//
		// Controls
		//
		private TextBox     textBox;
		private ComboBox    tpCombo;
		private ComboBox    fmCombo;
		private ComboBox    orCombo;
		private Button      ok;

		/// <summary>
		/// Parallels the items of tpCombo, index for index.
		/// </summary>
		private ArrayList   _types;

		private int         _index;
	}
}
