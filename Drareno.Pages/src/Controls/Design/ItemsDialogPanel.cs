/*
 * Lists the entries of a table-item collection as numbered rows in a multi-select list box, and
 * shows whatever is selected in a property grid so it can be edited. Assigning Items or Subject
 * rebuilds the list and selects the first row. That selection fires the selection handler, which
 * passes the chosen items to the grid. Clicking OK or Cancel raises Closed with the matching
 * DialogResult, and the subscribers decide what happens next.
 */
using System;
using System.Windows.Forms;

using Drareno.Collections;
using Drareno.Services.Design;

namespace Drareno.Controls.Design
{
	/// <summary>
	/// Summary description for ItemsDialogPanel.
	/// </summary>
	internal class ItemsDialogPanel : Panel, IDialog
	{
		/// <summary>
		/// Pairs an item with its position in the collection so that the list box can show a
		/// numbered label and still give back the item itself.
		/// </summary>
		private struct Wrapper
		{
			public TableItem Item;
			public int Index;

			public Wrapper(int index, TableItem item)
			{
				this.Index = index;
				this.Item = item;
			}

			public override string ToString()
			{
				// The "00" format pads to at least two digits, so index 3 gives "03: " followed by
				// the item text, and index 123 gives "123: ".
				return this.Index.ToString("00") + ": " + this.Item.ToString();
			}
		}

		#region Fields private
		private Button ok;
		private Button cancel;
		private ListBox list;
		private PropertyGrid grid;
		/// <summary>
		/// Holds the collection last assigned, which may be null, and Subject returns it.
		/// </summary>
		private ITableItemCollection _items;
		/// <summary>
		/// Backing delegate for the Closed event.
		/// </summary>
		private DialogEventHandler ar;
		#endregion

		public ItemsDialogPanel()
		{
			Panel bot = new Panel();
			ok = new FlatButton();
			cancel = new FlatButton();
			list = new ListBox();
			Splitter spl = new Splitter();
			grid = new PropertyGrid();

			// Layout is held off until every child is set up; ResumeLayout(false) below resumes it
			// without forcing an immediate layout pass.
			bot.SuspendLayout();
			this.SuspendLayout();

			bot.Controls.Add(cancel);
			bot.Controls.Add(ok);
			bot.Dock = DockStyle.Bottom;
			bot.Location = new System.Drawing.Point(4, 280);
			bot.Size = new System.Drawing.Size(488, 36);
			bot.Name = "botPanel";
			bot.TabIndex = 2;

			ok.Anchor = AnchorStyles.Right;
			// Besides raising Closed through OnButtonClick, these DialogResult values also set the
			// result of a hosting form when clicked.
			ok.DialogResult = DialogResult.OK;
			ok.Location = new System.Drawing.Point(248, 8);
			ok.Size = new System.Drawing.Size(88, 28);
			ok.Name = "ok";
			ok.Text = "OK";
			ok.Click += new EventHandler(OnButtonClick);

			cancel.Anchor = AnchorStyles.Right;
			cancel.DialogResult = DialogResult.Cancel;
			cancel.Location = new System.Drawing.Point(376, 8);
			cancel.Size = new System.Drawing.Size(88, 28);
			cancel.Name = "cancel";
			cancel.Text = "cancel";
			cancel.Click += new EventHandler(OnButtonClick);

			list.BorderStyle = BorderStyle.FixedSingle;
			list.Dock = DockStyle.Left;
			list.ItemHeight = 16;
			list.Location = new System.Drawing.Point(4, 4);
			list.Size = new System.Drawing.Size(120, 274);
			list.TabIndex = 0;
			// Allows several rows to be selected with Shift or Ctrl, and the grid then edits them
			// all together.
			list.SelectionMode = SelectionMode.MultiExtended;
			list.SelectedIndexChanged += new EventHandler(OnSelectedListIndexChanged);

			spl.Location = new System.Drawing.Point(208, 4);
			spl.Size = new System.Drawing.Size(8, 276);
			spl.Name = "split";
			spl.TabStop = false;

			grid.CommandsVisibleIfAvailable = true;
			grid.Dock = DockStyle.Fill;
			grid.HelpVisible = false;
			grid.LargeButtons = false;
			grid.ToolbarVisible = false;
			grid.Location = new System.Drawing.Point(144, 4);
			grid.Size = new System.Drawing.Size(348, 276);
			grid.TabIndex = 1;
			grid.LineColor = System.Drawing.SystemColors.ScrollBar;
			grid.ViewBackColor = System.Drawing.SystemColors.Window;
			grid.ViewForeColor = System.Drawing.SystemColors.WindowText;

			// Docking is applied in reverse order of addition, so bot takes the bottom strip
			// first, then list docks left, then the splitter docks left beside it by default, and
			// grid, added first, fills whatever space is left.
			this.Controls.Add(grid);
			this.Controls.Add(spl);
			this.Controls.Add(list);
			this.Controls.Add(bot);
			this.Dock = DockStyle.Fill;
			this.Name = "ItemsPanel";
			this.Location = new System.Drawing.Point(0, 0);
			this.Size = new System.Drawing.Size(240, 240);

			bot.ResumeLayout(false);
			this.ResumeLayout(false);
		}

#region IDialog impl
		/// <summary>
		/// Indicate a close event
		/// </summary>
		public event DialogEventHandler Closed
		{
			// Synchronized serializes changes to the subscriber list on this instance.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add { ar += value; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove { ar -= value; }
		}

		/// <summary>
		/// Retrieve the OK Button
		/// </summary>
		public Button OkButton
		{
			get { return ok; }
		}
		/// <summary>
		/// Retrieve the Cancel Button
		/// </summary>
		public Button CancelButton
		{
			get { return cancel; }
		}

		/// <summary>
		/// Assign Items to be edited
		/// </summary>
		public ITableItemCollection Items
		{
			set 
			{ 
				// The list is cleared even for null, so assigning null empties the panel.
				this._items = value;
				this.list.Items.Clear();
				if (value != null)
				{
					int i = 0;
					// Row numbers start at 0 and follow the collection's enumeration order.
					foreach (TableItem item in value)
					{
						list.Items.Add(new Wrapper(i, item));
						++i;
					}
					if (list.Items.Count > 0)
					{
						// Selecting the first row fires OnSelectedListIndexChanged, so the grid
						// shows that item at once.
						list.SelectedIndex = 0;
					}
				}
			}
		}

		/// <summary>
		/// Retrieve the subject being edited
		/// </summary>
		public object Subject
		{
			get { return _items; }
			// A subject that is not an ITableItemCollection becomes null, which clears the list.
			set { this.Items = value as ITableItemCollection; }
		}

		/// <summary>
		/// Retrieve the control
		/// </summary>
		public Control EmbeddedControl
		{
			get { return this; }
		}

		/// <summary>
		/// Raise the Closed event
		/// </summary>
		/// <param name="result"></param>
		protected virtual void OnClosed(DialogResult result)
		{
			// With no subscribers, closing does nothing.
			if (ar != null)
				ar(this, result);
		}
#endregion

		private void OnSelectedListIndexChanged(object sender, System.EventArgs e)
		{
			this.grid.SelectedObjects = null;
			// Each selected row is unwrapped to its TableItem; when nothing is selected the array
			// is empty.
			object[] res = new object[list.SelectedItems.Count];
			for (int i = 0; i < res.Length; ++i)
			{
				res[i] = ((Wrapper)list.SelectedItems[i]).Item;
			}

			this.grid.SelectedObjects = res;
			// With several entries selected, SelectedItem is only the first of them, so the
			// single-item assignment applies only when exactly one entry is selected.
			object obj = list.SelectedItem;
			if (obj == null)
				this.grid.SelectedObject = null;
			else if (res.Length == 1)
				this.grid.SelectedObject = ((Wrapper)obj).Item;
		}

		private void OnButtonClick(object sender, System.EventArgs e)
		{
			// Only ok and cancel are wired to this handler, so any sender other than ok is
			// reported as Cancel.
			OnClosed(sender == this.ok ? DialogResult.OK : DialogResult.Cancel);
		}
	}
}
