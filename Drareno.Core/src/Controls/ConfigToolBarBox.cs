/*
 * Lets the user tick which toolbar buttons stay visible and pick the side the toolbar docks to.
 * Setting Buttons copies the non-separator buttons into an owner-drawn list and fills a parallel
 * bool array from each button's Visible flag. Clicks toggle entries in that array, and the "Select
 * all" box mirrors it as checked, unchecked or indeterminate. The buttons are left untouched until
 * ApplySettings writes the array back and recomputes separator visibility. Buttons must be set
 * before the list is drawn or clicked, since both index the array.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Drareno.Controls
{
	/// <summary>
	/// Dialog for choosing the visible toolbar buttons and the toolbar layout.
	/// </summary>
	public class ConfigToolBarBox : Form
	{
		
		public ConfigToolBarBox()
		{
			Button ok = new FlatButton();
			Button cancel = new FlatButton();
			listBox = new ListBox();
			checkAll = new FlatCheckBox();		 
			Label layoutLabel = new Label();
			layoutCombo = new FlatComboBox();

			SuspendLayout();
			// 
			// ok
			// 
			ok.Anchor = AnchorStyles.Bottom;
			ok.DialogResult = DialogResult.OK;
			ok.Location = new Point(28, 248);
			ok.Size = new Size(80, 28);
			ok.Name = "ok";
			ok.Text = "OK";
			// 
			// cancel
			// 
			cancel.Anchor = AnchorStyles.Bottom;
			cancel.DialogResult = DialogResult.Cancel;
			cancel.Location = new Point(156, 248);
			cancel.Size = new Size(80, 28);
			cancel.Name = "cancel";
			cancel.Text = "cancel";
			// 
			// layoutLabel
			// 
			layoutLabel.Location = new Point(8, 8);
			layoutLabel.Size = new Size(72, 24);
			layoutLabel.Name = "layoutLabel";
			layoutLabel.Text = "Layout:";
			layoutLabel.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// layoutCombo
			// 
			layoutCombo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			layoutCombo.Location = new Point(88, 8);
			layoutCombo.Size = new Size(160, 24);
			layoutCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			// The combo holds the DockStyle values themselves, so LayoutStyle can cast
			// SelectedItem straight back.
			layoutCombo.Items.Add(DockStyle.Top);
			layoutCombo.Items.Add(DockStyle.Left);
			layoutCombo.Items.Add(DockStyle.Right);
			layoutCombo.Items.Add(DockStyle.Bottom);
			layoutCombo.SelectedItem = DockStyle.Top;
			// 
			// listbox
			// 
			listBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			listBox.Location = new Point(8, 40);
			listBox.Size = new Size(240, 176);
			// A height of 19 fits the 12-pixel check box and the 16-pixel icon drawn in
			// OnDrawListBoxItem.
			listBox.ItemHeight = 19;
			listBox.DrawMode = DrawMode.OwnerDrawFixed;
			listBox.DrawItem += new DrawItemEventHandler(OnDrawListBoxItem);
			// Click is used so that clicking the row that is already selected toggles it again.
			listBox.Click += new EventHandler(OnSelectListBox);
			// 
			// checkAll
			// 
			checkAll.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			checkAll.Location = new Point(12, 216);
			checkAll.Size = new Size(240, 24);
			checkAll.Name = "checkAll";
			checkAll.Text = "Select all";
			checkAll.AutoCheck = true;
			// UpdateCheckAll raises changeItem while it sets this box from code, so this handler
			// leaves the array alone then.
			checkAll.CheckedChanged += new EventHandler(OnCheckAllChanged);
			// 
			// box
			// 
			Controls.Add(layoutLabel);
			Controls.Add(layoutCombo);
			Controls.Add(listBox);
			Controls.Add(checkAll);
			Controls.Add(ok);
			Controls.Add(cancel);
			AcceptButton = ok;
			CancelButton = cancel;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			this.Size = new Size(264, 312);			
			this.MinimumSize = new Size(264, 312);
			FormBorderStyle = FormBorderStyle.SizableToolWindow;
			StartPosition = FormStartPosition.CenterParent;
			this.Name = "ConfigToolBarBox";
			this.Text = "Configure Toolbar...";
			ResumeLayout(false);
		}

		public ICollection Buttons {
			set {
				listBox.Items.Clear();
				ToolBarButton button;
				// Add all non-separator items to box.
				
				foreach(object item in value) {					
					// Every item must be a ToolBarButton; any other object makes the cast throw.
					button = (ToolBarButton)item;
					
					// Exclude separators
					if (button.Style == ToolBarButtonStyle.Separator) {
						continue;
					}
				    
					listBox.Items.Add(button);					
				}
                
				// The array is built after the list is filled so its indexes match listBox.Items;
				// buttons A, separator, B give two entries.
				checkedItems = new bool[listBox.Items.Count];
				int i = 0;
				foreach(object item in listBox.Items) {
					button = (ToolBarButton)item;
					checkedItems[i++] = button.Visible;
				}

				// Now we can gather check status				
				UpdateCheckAll();
			}
		}

		public DockStyle LayoutStyle{
			get {
				return (DockStyle)layoutCombo.SelectedItem;
			}
			set {
				layoutCombo.SelectedItem = value;
			}
		}

		/// <summary>
		/// The first pass copies the checks to the listed buttons and counts the visible ones. The
		/// second pass walks the whole collection in order and shows a separator only when the
		/// nearest visible item before it is a non-separator. It returns true only if at least one
		/// listed button ended up visible.
		/// </summary>
		public bool ApplySettings(ICollection buttons) {
			// Apply check states to the listed buttons.

			int i = 0;
			int selected = 0;
			foreach(ToolBarButton button in listBox.Items) {
				button.Visible = checkedItems[i++];
				if (button.Visible) {
					selected++;
				}
			}

			// Toggle visibility of buttons.
			ToolBarButton lastVisible = null;
			foreach(ToolBarButton button in buttons) {
				if (button.Style == ToolBarButtonStyle.Separator) {
					// For hidden A, sep, B, sep, sep: the first separator hides because nothing is
					// visible yet, the second shows after B, and the third hides because the last
					// visible item is a separator.
					button.Visible = lastVisible!=null &&
						lastVisible.Style!=ToolBarButtonStyle.Separator;
				}
				

				if (button.Visible) {
					lastVisible = button;
				}
			}

			// Hide last separator.
			if (lastVisible!=null && lastVisible.Style==ToolBarButtonStyle.Separator) {
				lastVisible.Visible = false;
			}

			return selected>0;
		}

		/// <summary>
		/// A tick shape in coordinates relative to the top-left corner of the 12x12 box.
		/// </summary>
		private static readonly Point[] CHECK_POLY = {
														  new Point( 3,  5 ),
														  new Point( 3,  8 ),
														  new Point( 5, 10 ),
														  new Point(10,  5 ),
														  new Point(10,  2 ),
														  new Point( 5,  7 )
													  };

		#region ==========================Data Members==========================
		ListBox listBox;
		CheckBox checkAll;
		ComboBox layoutCombo;
		bool[]	checkedItems;
		/// <summary>
		/// True only while UpdateCheckAll runs, which stops OnCheckAllChanged from overwriting the
		/// checks.
		/// </summary>
		bool changeItem;
		#endregion
		#region ==========================OnMethods==========================
		void OnDrawListBoxItem(object sender, DrawItemEventArgs e) {
			if (e.Index < 0) {
				return;
			}
			ToolBarButton button = listBox.Items[e.Index] as ToolBarButton;
			IconMenuItem item = button.Tag as IconMenuItem;
			Graphics g = e.Graphics;
			// When the row has no focus, the border is drawn in the background colour, which
			// erases any earlier focus border.
			Pen pen = ((e.State & DrawItemState.Focus)!=0)
				? SystemPens.GrayText : new Pen(listBox.BackColor);
			g.DrawRectangle(pen, e.Bounds);
			
			// Centres the 12-pixel box vertically; with a row height of 19, the offset is
			// (19-12)/2 = 3.
			int boxLocY = e.Bounds.Y + (e.Bounds.Height - 12) / 2;
			int boxLocX = e.Bounds.X + 2;
			g.DrawRectangle(Pens.Black, boxLocX, boxLocY, 12, 12);
			
			if (checkedItems[e.Index]) {
				// The translation moves CHECK_POLY into the box and is undone so later drawing
				// keeps row coordinates.
				g.TranslateTransform(boxLocX, boxLocY);
				g.FillPolygon(Brushes.Black, CHECK_POLY);
				g.TranslateTransform(-boxLocX, -boxLocY);
			}			
            
			if (item!=null && item.Image!=null) {
				// The icon starts at X+20, and the text at X+42 clears the icon's right edge at
				// X+36.
				g.DrawImage(item.Image, boxLocX+6+12, boxLocY, 16, 16);
			}
			
			Rectangle textrec = new Rectangle(e.Bounds.X + 42, e.Bounds.Y, e.Bounds.Width - 42, e.Bounds.Height);
			using (SolidBrush textBrush = new SolidBrush(listBox.ForeColor)) {
				using (StringFormat sf = new StringFormat()) {
					sf.LineAlignment = StringAlignment.Center;
                    
					g.DrawString(button.ToolTipText, e.Font, textBrush, textrec, sf);
                    
				}
			}
		}

		void OnSelectListBox(object sender, EventArgs e) {
			int index = listBox.SelectedIndex;
			if (index < 0) {
				return;
			}
			// Toggles the check, repaints only this row, then resyncs the select-all box.
			checkedItems[index] = !checkedItems[index];
			Rectangle rec = listBox.GetItemRectangle(index);			
			listBox.Invalidate(rec);			
			UpdateCheckAll();
		}

		void OnCheckAllChanged(object sender, EventArgs e) {
			if(!changeItem) {
				for(int i = 0; i < listBox.Items.Count; i++) {					
					checkedItems[i] = checkAll.Checked;
				}
				listBox.Invalidate();
			}
		}
		#endregion
		#region ==========================Private Method==========================
		void UpdateCheckAll() {
			changeItem = true;
			int count = listBox.Items.Count;
			int countSelected = 0;
			for(int i = 0; i < count;  i++) {
				if(checkedItems[i]) {
					countSelected++;
				}
			}
			// With 3 items and 2 checked, the box becomes Indeterminate; with no items,
			// countSelected equals 0 and the box is Unchecked.
			checkAll.CheckState = countSelected==0 ? CheckState.Unchecked
				: countSelected==count ? CheckState.Checked : CheckState.Indeterminate;
			changeItem = false;
		}
		#endregion
	}
}
