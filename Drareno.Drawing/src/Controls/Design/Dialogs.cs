/*
 * Defines three UI types: an empty ViewProperties subclass, a panel that lists the elements of any
 * ICollection and edits the selected ones in a PropertyGrid, and a dialog for picking a brush.
 * Assigning Subject or Collection rebuilds the list with index-numbered wrappers and selects the
 * first entry. That selection change pushes the unwrapped objects into the grid. BrushDialog
 * creates its BrushDialogPanel in the CreateDialogPanel override and forwards its Brush property
 * to that panel. Its BrushApplic supplies no view and does nothing on Stop.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Drareno.Drawing;
using Drareno.Drawing.Design;
using Drareno.Applic;
using Drareno.Xml;

namespace Drareno.Controls.Design {
	public class DialogProperties : ViewProperties {
	}

	public class CollectionDialogPanel : OkCancelPanel, Drareno.Services.Design.IDialog {

		private System.Windows.Forms.ListBox list;
		private System.Windows.Forms.PropertyGrid grid;
		/// <summary>
		/// The collection last assigned, returned unchanged by both Collection and Subject; the
		/// list holds Wrapper entries for its elements, not the collection itself.
		/// </summary>
		private System.Collections.ICollection _items;

		public CollectionDialogPanel() {
			System.Windows.Forms.Panel botPanel = new System.Windows.Forms.Panel();
			// OkButton and CancelButton come from the base panel and are placed inside botPanel
			// below.
			System.Windows.Forms.Button _okButton = OkButton;
			System.Windows.Forms.Button _cancelButton = CancelButton;
			this.list = new System.Windows.Forms.ListBox();
			System.Windows.Forms.Splitter split = new System.Windows.Forms.Splitter();
			this.grid = new System.Windows.Forms.PropertyGrid();
			botPanel.SuspendLayout();
			this.SuspendLayout();

			botPanel.Controls.Add(_cancelButton);
			botPanel.Controls.Add(_okButton);
			botPanel.Dock = DockStyle.Bottom;
			botPanel.Location = new System.Drawing.Point(4, 280);
			botPanel.Size = new System.Drawing.Size(488, 36);
			botPanel.Name = "botPanel";
			botPanel.TabIndex = 2;

			_okButton.Anchor = AnchorStyles.Right;
			_okButton.Location = new System.Drawing.Point(248, 8);
			_okButton.Size = new System.Drawing.Size(88, 28);

			_cancelButton.Anchor = AnchorStyles.Right;
			_cancelButton.Location = new System.Drawing.Point(376, 8);
			_cancelButton.Size = new System.Drawing.Size(88, 28);

			list.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			list.Dock = DockStyle.Left;
			list.ItemHeight = 16;
			list.Location = new System.Drawing.Point(4, 4);
			list.Size = new System.Drawing.Size(120, 274);
			list.TabIndex = 0;
			// MultiExtended lets several elements be selected at once, so the grid can edit them
			// together.
			list.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			list.SelectedIndexChanged +=new EventHandler(OnSelectedListIndexChanged);

			split.Location = new System.Drawing.Point(208, 4);
			split.Size = new System.Drawing.Size(8, 276);
			split.Name = "split";
			split.TabStop = false;

			grid.CommandsVisibleIfAvailable = true;
			grid.Dock = DockStyle.Fill;
			grid.HelpVisible = false;
			grid.LargeButtons = false;
			grid.ToolbarVisible = false;
			grid.TabIndex = 1;
			grid.LineColor = System.Drawing.SystemColors.ScrollBar;
			grid.ViewBackColor = System.Drawing.SystemColors.Window;
			grid.ViewForeColor = System.Drawing.SystemColors.WindowText;
			grid.Location = new System.Drawing.Point(144, 4);
			grid.Size = new System.Drawing.Size(348, 276);


			// Order matters: WinForms docks from the end of the Controls collection back, so
			// botPanel takes the bottom, list the left edge, the splitter sits beside it, and grid
			// fills what remains.
			Controls.Add(grid);
			Controls.Add(split);
			Controls.Add(list);
			Controls.Add(botPanel);
			Dock = DockStyle.Fill;
			Name = "CollectionDialogPanel";
			Location = new System.Drawing.Point(0, 0);
			Size = new System.Drawing.Size(240, 240);
			botPanel.ResumeLayout(false);
			ResumeLayout(false);
		}
	    
		public System.Collections.ICollection Collection {
			get {
				return _items;
			}
			set {
				_items = value;
				// Cleared before refilling, so reassigning or assigning null never leaves stale
				// entries.
				list.Items.Clear();
				if (value != null) {
					int index = 0;
					foreach (object obj in value) {
						// Each element is wrapped with its position; the third element, for
						// example, shows as "02: " followed by its own text.
						list.Items.Add(new Wrapper(index, obj));
						++index;
					}
					if (list.Items.Count > 0) {
						// Selecting the first entry raises SelectedIndexChanged, which fills the
						// grid; an empty collection selects nothing here.
						list.SelectedIndex = 0;
					}
				}
			}
		}

		public override object Subject {
			get {
				return _items;
			}
			set {
				// A Subject that is not an ICollection becomes null through the as cast, which
				// empties the list.
				Collection = value as System.Collections.ICollection;
			}
		}

		void OnSelectedListIndexChanged(object sender, EventArgs e) {
			grid.SelectedObjects = null;
			// With no selection the array is empty and the grid shows nothing; with several
			// entries, the grid receives all of them and shows the properties they share.
			object[] items = new object[list.SelectedItems.Count];
			for (int i = 0; i < items.Length; ++i) {
				items[i] = ((Wrapper) list.SelectedItems[i]).Item;
			}
			grid.SelectedObjects = items;
		}

		/// <summary>
		/// Pairs an element with its position, so the list text carries the index while the grid
		/// receives the element itself.
		/// </summary>
		private struct Wrapper {
			public object Item;
			public int Index;
			public Wrapper(int index, object item) {
				Index = index;
				Item = item;
			}
			public override string ToString() {
				return Index.ToString("00") + ": " + Item.ToString();
			}
		}
	}

	public class BrushDialog : DialogBase {
		public BrushDialog() {
			Name = "BrushDialog";
			Text = "Select or create a Brush...";
			// Brush forwards to _panel, so this line depends on CreateDialogPanel having run
			// before the constructor body; null is passed straight to the panel.
			Brush = null;
		}

		public Brush Brush {
			get {
				return _panel.Brush;
			}
			set {
				_panel.Brush = value;
			}
		}

		protected override OkCancelPanel CreateDialogPanel() {
			// Kept in _panel so the Brush property can forward to it.
			_panel = new BrushDialogPanel();
			return _panel;
		}

		protected override Drareno.Applic.ApplicationBase CreateApplication() {
			return new BrushApplic(this);
		}

		internal class BrushApplic : Drareno.Applic.ApplicationBase {
			internal BrushApplic(DialogBase dialog) : base(dialog) {
			}
			protected override ServiceView CreateView() {
				return null;
			}
			protected override void Stop() {
			}
		}

		private BrushDialogPanel _panel;
	}
}
