/*
 * Builds a toolbar that mirrors an IconMainMenu tree: Init walks the menu recursively and makes
 * one button per icon item, each button keeping its menu item in Tag. Clicks are forwarded to that
 * item through PerformClick, and the menu's StatusChanged event brings each button's enabled and
 * pushed states back in line with the menu. Button visibility is stored compactly in Status, which
 * Configure rebuilds after the user edits the layout in ConfigToolBarBox.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Drareno.Controls;

namespace Drareno.Controls {
	/// <summary>
	/// Tool bar that can be displayed above a menu
	/// or to pop up for any selected item 
	/// </summary>
	public class IconMenuToolBar : ToolBar {
		private IconMainMenu _menu;
		private ConfigToolBarBox _box;
		private int[] _status;

		public IconMenuToolBar(IconMainMenu menu) {
			_menu = menu;
			_menu.StatusChanged += new EventHandler(OnStatusChanged);

			_box = new ConfigToolBarBox();
			_status = new int[0];

			SetStyle(ControlStyles.ResizeRedraw, true);

			ImageList = menu.ImageList;
			ShowToolTips = true;
			Appearance = ToolBarAppearance.Flat;
			Dock = DockStyle.Top;
			DropDownArrows = false;
			Divider = false;
			Wrappable = true;
			AutoSize = true;
			Height = 40;

			ButtonClick += new ToolBarButtonClickEventHandler(OnButtonClick);

			Init(_menu.MenuItems);
		}

		public ConfigToolBarBox ConfigDialog {
			get {
				return _box;
			}
		}

		/// <summary>
		/// Status lists the button indices where visibility flips, starting from visible, and value
		/// must not be null. For example, {2, 5} with 7 buttons shows buttons 0 and 1, hides 2 to
		/// 4, and shows 5 and 6. The whole toolbar hides when no button ends up visible.
		/// </summary>
		public int[] Status {
			get {
				return _status;
			}
			set {
				_status = value;

				int ix = 0;
				bool visible = true;
				bool shown = false;
				int last = 0;
				while(ix < value.Length) {
					int items = value[ix++];
					for(int i = last; i < items; i++) {
						Buttons[i].Visible = visible;
						shown |= visible;
					}
					last = items;
					visible = !visible;
				}
				while(last < Buttons.Count) {
					Buttons[last++].Visible = visible;
					shown |= visible;
				}

				Visible = shown;
			}
		}

		/// <summary>
		/// After OK, Status is rebuilt in the same flip-index form: hiding buttons 2 to 4 of 7
		/// gives {2, 5}. The toolbar's visibility comes from ApplySettings' result, and a changed
		/// dock edge makes the parent lay out again.
		/// </summary>
		public bool Configure() {
			_box.Buttons = Buttons;
			_box.LayoutStyle = Dock;

			DialogResult r = _box.ShowDialog(this);
			if(r == DialogResult.OK) {
				bool hs = _box.ApplySettings(Buttons);

				ArrayList al = new ArrayList();
				int n = 0;
				bool s = true;
				foreach(ToolBarButton b in Buttons) {
					if(b.Visible != s) {
						s = b.Visible;
						al.Add(n);
					}
					n++;
				}
				_status = (int[])al.ToArray(typeof(int));

				// swap layout if needed
				Visible = hs;
				if( Dock != _box.LayoutStyle ) {
					Dock = _box.LayoutStyle;
					if(Parent != null) {
						Parent.PerformLayout();
					}
				}
			}

			return (r == DialogResult.OK);
		}

		/// <summary>
		/// Update the text in the tool tip buttons
		/// </summary>
		public void UpdateText() {
			IconMenuItem item;
			foreach(ToolBarButton b in Buttons) {
				item = b.Tag as IconMenuItem;
				if(item != null) {
					b.ToolTipText = item.Text;
				}
			}
		}

		/// <summary>
		/// Detaching the handler stops the menu from calling back into a disposed toolbar.
		/// </summary>
		protected override void Dispose(bool disposing) {
			base.Dispose(disposing);

			_menu.StatusChanged -= new EventHandler(OnStatusChanged);
			_menu = null;

			_box.Dispose();
			_box = null;
		}

		/// <summary>
		/// A separator is added only before the first icon button that follows a "-" item, or that
		/// starts a nested call while buttons already exist. Non-icon items are skipped, but their
		/// submenus are still walked.
		/// </summary>
		private void Init(ICollection items) {
			bool addsep = (Buttons.Count > 0);

			IconMenuItem mi;
			ToolBarButton b, sep;
			foreach(MenuItem m in items) {
				mi = m as IconMenuItem;
				// menu items that are separator will product null value return
				// thus, only process icon items
				if(mi != null) {
					if(mi.ImageIndex >= 0 && mi.ShowInToolBar) {
						if(addsep) {
							sep = new ToolBarButton();
							sep.Style = ToolBarButtonStyle.Separator;
							Buttons.Add(sep);
							addsep = false;
						}
						b = new ToolBarButton();
						b.ImageIndex = mi.ImageIndex;
						b.Tag = mi;
						b.ToolTipText = mi.Text;
						b.Enabled = CheckEnabled(mi);
						b.Style = (mi.CheckBox) ? ToolBarButtonStyle.ToggleButton : ToolBarButtonStyle.PushButton;
						b.Pushed = mi.Checked;

						Buttons.Add(b);
					}

					else if(mi.Text == "-") {
						addsep = true;
					}
				}

				Init(m.MenuItems);
			}
		}

		/// <summary>
		/// An item counts as enabled only if it and every MenuItem ancestor are enabled.
		/// </summary>
		private bool CheckEnabled(MenuItem item) {
			if(item.Enabled == false)
				return false;

			MenuItem parent = item.Parent as MenuItem;
			return (parent != null) ? CheckEnabled(parent) : item.Enabled;
		}

		private void OnButtonClick(object sender, ToolBarButtonClickEventArgs e) {
			MenuItem menu = e.Button.Tag as MenuItem;
			if(menu != null) {
				menu.PerformClick();
			}
		}

		/// <summary>
		/// StatusChanged may be raised off the UI thread, so the update is marshalled with Invoke,
		/// which blocks the caller until it finishes.
		/// </summary>
		private void OnStatusChanged(object sender, EventArgs e) {
			if(this.InvokeRequired) {
				this.Invoke(new MethodInvoker(ExecStatusChanged));	// blocking
			} else {
				ExecStatusChanged();
			}
		}

		private void ExecStatusChanged() {
			MenuItem item;
			foreach(ToolBarButton b in Buttons) {
				item = b.Tag as MenuItem;
				if(item != null) {
					b.Enabled = CheckEnabled(item);
					b.Pushed = item.Checked;
				}
			}
		}
	}
}
