/*
 * An embeddable panel that edits an ITableElementList as a working copy. Elements loads each
 * element into the list box inside a Wrapper. The property grid shows the selected entries, and
 * the add, remove, up and down buttons change only the list box. Apply writes the list box back by
 * clearing the target list and re-adding the entries in display order. The OK button triggers
 * Apply through OnClosed, Cancel does not, and the apply button can run it earlier. UpdateButtons
 * runs after selection changes so that the remove, up and down states follow the list.
 */
using Drareno.Collections;
using Drareno.Controls.Design;
using Drareno.Drawing;
using Drareno.Icons;
using Drareno.Services.Design;
using System;
using System.Windows.Forms;

namespace Drareno.Controls.Design
{
	internal class TableItemPanel : Panel, IDialog
	{
		/// <summary>
		/// Pairs an element with its list box display text. ToString gives the runtime class name,
		/// so two elements of one class show identical labels.
		/// </summary>
		private struct Wrapper
		{
			public IScaledDrawable Entry;
			public Wrapper(IScaledDrawable e)
			{
				Entry = e;
			}
			public override string ToString()
			{
				return Entry.GetType().Name;
			}
		}
		/// <summary>
		/// Builds the layout in code. Remove, up and down start disabled because UpdateButtons runs
		/// at the end on the still-empty list.
		/// </summary>
		public TableItemPanel()
		{
			Panel topPanel = new Panel();
			Panel botPanel = new Panel();
			Panel leftPanel = new Panel();
			Splitter splitter = new Splitter();
			typeCombo = new ScaledDrawableCombo();
			add = new FlatButton();
			remove = new FlatButton();
			up = new FlatButton();
			down = new FlatButton();
			grid = new PropertyGrid();
			list = new ListBox();
			ok = new FlatButton();
			cancel = new FlatButton();

			GroupBox typeGroup = new GroupBox();

			Button apply = new FlatButton();

			// Layout is suspended while children are docked and positioned, then resumed once at
			// the end, so intermediate sizes are never laid out.
			topPanel.SuspendLayout();
			botPanel.SuspendLayout();
			leftPanel.SuspendLayout();
			this.SuspendLayout();

			// topPanel
			topPanel.Controls.Add(grid);
			// The grid is added before the splitter and leftPanel, so it is docked last and fills
			// whatever space the left-docked leftPanel and splitter leave.
			topPanel.Controls.Add(splitter);
			topPanel.Controls.Add(leftPanel);
			topPanel.Dock = DockStyle.Fill;
			topPanel.Location = new System.Drawing.Point(4, 4);
			topPanel.Size = new System.Drawing.Size(504, 324);
			topPanel.Name = "topPanel";
			topPanel.TabIndex = 0;

			// botPanel
			botPanel.Controls.Add(apply);
			botPanel.Controls.Add(ok);
			botPanel.Controls.Add(cancel);
			botPanel.Dock = DockStyle.Bottom;
			botPanel.Location = new System.Drawing.Point(4, 328);
			botPanel.Size = new System.Drawing.Size(504, 40);
			botPanel.Name = "botPanel";
			botPanel.TabIndex = 3;

			// leftPanel
			leftPanel.Controls.Add(list);
			leftPanel.Controls.Add(up);
			leftPanel.Controls.Add(down);
			leftPanel.Controls.Add(typeGroup);
			leftPanel.Controls.Add(add);
			leftPanel.Controls.Add(remove);
			leftPanel.Dock = DockStyle.Left;
			leftPanel.Location = new System.Drawing.Point(0, 0);
			leftPanel.Size = new System.Drawing.Size(184, 316);
			leftPanel.TabIndex = 1;
			leftPanel.Name = "leftPanel";

			// list
			list.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			list.BackColor = System.Drawing.Color.WhiteSmoke;
			list.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			// Several rows may be selected. All of them go to the property grid, but up, down and
			// remove act only on SelectedIndex, which is the lowest selected row.
			list.SelectionMode = SelectionMode.MultiExtended;
			list.ItemHeight = 16;
			list.Location = new System.Drawing.Point(0, 0);
			list.Size = new System.Drawing.Size(144, 256);
			list.SelectedIndexChanged += new EventHandler(OnSelectedListIndexChanged);

			// up 
			up.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			up.FlatStyle = FlatStyle.Flat;
			up.Image = IconLoader.LoadImage("ArrowUp.ico");
			up.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			up.Location = new System.Drawing.Point(152, 16);
			up.Size = new System.Drawing.Size(24, 24);
			up.FlatStyle = FlatStyle.Flat;
			up.Click += new EventHandler(OnClickUp);

			// down
			down.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			down.FlatStyle = FlatStyle.Flat;
			down.Image = IconLoader.LoadImage("ArrowDown.ico");
			down.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			down.Location = new System.Drawing.Point(152, 64);
			down.Size = new System.Drawing.Size(24, 24);
			down.Click += new EventHandler(OnClickDown);

			// typeGroup
			typeGroup.Controls.Add(typeCombo);
			typeGroup.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			typeGroup.Location = new System.Drawing.Point(0, 260);
			typeGroup.Size = new System.Drawing.Size(144, 56);
			typeGroup.Name = "typeGroup";
			typeGroup.Text = "Add an Item...";

			// typeCombo
			typeCombo.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			typeCombo.Location = new System.Drawing.Point(8, 24);
			typeCombo.Size = new System.Drawing.Size(128, 24);

			// add 
			add.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			add.FlatStyle = FlatStyle.Flat;
			add.Image = IconLoader.LoadImage("New.ico");
			add.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			add.Location = new System.Drawing.Point(152, 284);
			add.Size = new System.Drawing.Size(24, 24);
			add.Click += new EventHandler(OnClickAdd);

			// remove 
			remove.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			remove.FlatStyle = FlatStyle.Flat;
			remove.Image = IconLoader.LoadImage("Exit.ico");
			remove.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			remove.Location = new System.Drawing.Point(152, 236);
			remove.Size = new System.Drawing.Size(24, 24);
			remove.Click += new EventHandler(OnClickRemove);

			// splitter
			splitter.Location = new System.Drawing.Point(248, 0);
			splitter.Size = new System.Drawing.Size(6, 324);
			splitter.TabStop = false;

			// grid
			// dock: fill
			grid.Dock = DockStyle.Fill;
			grid.HelpVisible = false;
			grid.LargeButtons = false;
			grid.ToolbarVisible = false;
			grid.Location = new System.Drawing.Point(206, 0);
			grid.Size = new System.Drawing.Size(298, 324);
			grid.ViewBackColor = System.Drawing.SystemColors.Window;
			grid.ViewForeColor = System.Drawing.SystemColors.WindowText;
			grid.LineColor = System.Drawing.SystemColors.ScrollBar;
			grid.TabIndex = 2;

			// ok
			ok.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			// DialogResult lets a hosting form close with this result. The Click handler also
			// reports the result separately through OnClosed.
			ok.DialogResult = DialogResult.OK;
			ok.Location = new System.Drawing.Point(272, 8);
			ok.Size = new System.Drawing.Size(88, 28);
			ok.Name = "ok";
			ok.Text = "OK";
			ok.Click += new EventHandler(OnClickClose);

			// cancel
			cancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			cancel.DialogResult = DialogResult.Cancel;
			cancel.Location = new System.Drawing.Point(384, 8);
			cancel.Size = new System.Drawing.Size(88, 28);
			cancel.Name = "cancel";
			cancel.Text = "cancel";
			cancel.Click += new EventHandler(OnClickClose);

			// apply
			apply.Location = new System.Drawing.Point(16, 8);
			apply.Size = new System.Drawing.Size(88, 28);
			apply.Name = "apply";
			apply.Text = "Apply";
			apply.Click += new EventHandler(OnClickApply);

			Controls.Add(topPanel);
			Controls.Add(botPanel);
			Dock = DockStyle.Fill;
			Name = "TableItemPanel";
			topPanel.ResumeLayout(false);
			botPanel.ResumeLayout(false);
			leftPanel.ResumeLayout(false);
			this.ResumeLayout(false);

			UpdateButtons();
		}

		#region interface IDialog
		/// <summary>
		/// Raised from OnClosed after any Apply, and carries OK or Cancel.
		/// </summary>
		public event DialogEventHandler Closed;
		public Button OkButton
		{
			get { return ok; }
		}

		public Button CancelButton
		{
			get { return cancel; }
		}

		/// <summary>
		/// Setting this resets the list box and the grid, wraps each element in enumeration order
		/// and selects the first row. That selection raises SelectedIndexChanged, which puts the
		/// row in the grid. Null leaves both empty and makes Apply do nothing.
		/// </summary>
		public ITableElementList Elements
		{
			set
			{
				_elements = value;

				list.Items.Clear();
				grid.SelectedObject = null;

				if(_elements != null)
				{
					foreach(IScaledDrawable d in _elements)
						list.Items.Add(new Wrapper(d));

					if(list.Items.Count > 0)
						list.SelectedIndex = 0;
				}
			}
		}
		#endregion

		#region
		/// <summary>
		/// Write-only helper. ClearSelected collapses any multi-selection, then an in-range index
		/// is selected. An out-of-range value (-1, or 0 on an empty list) leaves nothing selected.
		/// UpdateButtons runs in every case.
		/// </summary>
		private int SelectedListIndex
		{
			set
			{
				list.ClearSelected();
				if(value >= 0 && value < list.Items.Count)
					list.SelectedIndex = value;
				UpdateButtons();
			}
		}
		#endregion

		#region IDialog members
		public Control EmbeddedControl
		{
			get { return this; }
		}
		/// <summary>
		/// A value that is not an ITableElementList becomes null through as, which empties the
		/// panel.
		/// </summary>
		public object Subject
		{
			set { Elements = value as ITableElementList; }
			get
			{
				return _elements;
			}
		}
		#endregion

		#region
		/// <summary>
		/// Apply runs before Closed is raised, so OK handlers already see the rewritten list.
		/// </summary>
		protected virtual void OnClosed(DialogResult result)
		{
			if(result == DialogResult.OK)
				Apply();

			if(Closed != null)
				Closed(this, result);
		}
		#endregion

		#region
		/// <summary>
		/// Clear followed by re-Add leaves the target exactly as the list box shows it. For
		/// example, rows A, B, C with C removed and B moved up give the list B, A.
		/// </summary>
		public void Apply()
		{
			if(_elements != null)
			{
				_elements.Clear();
				foreach(Wrapper w in list.Items)
					_elements.Add(w.Entry);
			}
		}
		#endregion


		#region button event handler
		/// <summary>
		/// Creates an instance of the type chosen in typeCombo, appends it and selects it. It
		/// reaches _elements only at Apply.
		/// </summary>
		private void OnClickAdd(object sender, EventArgs e)
		{
			IScaledDrawable element = ScaledDrawableCombo.BuildInstance(typeCombo.SelectedType);
			
			list.Items.Add(new Wrapper(element));
			SelectedListIndex = list.Items.Count - 1;
		}

		/// <summary>
		/// The grid receives the element objects themselves, not copies. Property edits therefore
		/// change elements already in _elements at once, and Cancel does not undo them. An empty
		/// selection gives an empty array.
		/// </summary>
		private void OnSelectedListIndexChanged(object sender, EventArgs e)
		{
			grid.SelectedObjects = null;

			object[] items = new object[list.SelectedItems.Count];
			for(int i = 0; i < items.Length; i++)
				items[i] = ((Wrapper)list.SelectedItems[i]).Entry;

			grid.SelectedObjects = items;
			UpdateButtons();
		}

		/// <summary>
		/// Example: selected row 2 is removed, reinserted at 1, and row 1 becomes selected. Row 0
		/// or no selection (-1) does nothing.
		/// </summary>
		private void OnClickUp(object sender, EventArgs e)
		{
			int index = list.SelectedIndex;
			if(index >= 1)
			{
				object item = list.SelectedItem;
				list.Items.Remove(item);
				list.Items.Insert(index - 1, item);
				SelectedListIndex = index - 1;
			}
		}

		/// <summary>
		/// With 4 rows, row 2 moves to 3. The last row (3) and no selection (-1) are left as they
		/// are.
		/// </summary>
		private void OnClickDown(object sender, EventArgs e)
		{
			int index = list.SelectedIndex;
			if(index >= 0 && index < list.Items.Count - 1)
			{
				object item = list.SelectedItem;
				list.Items.Remove(item);
				list.Items.Insert(index + 1, item);
				SelectedListIndex = index + 1;
			}
		}

		/// <summary>
		/// The row above becomes selected: removing row 3 selects 2, and removing row 0 selects the
		/// new row 0. Removing the only row yields index 0 on an empty list, so nothing is
		/// selected.
		/// </summary>
		private void OnClickRemove(object sender, EventArgs e)
		{
			int index = list.SelectedIndex;
			if(index >= 0 && index < list.Items.Count)
			{
				list.Items.RemoveAt(index);
				SelectedListIndex = Math.Max(index - 1, 0);
			}
		}

		/// <summary>
		/// Remove is enabled whenever rows exist, even with no selection. With nothing selected
		/// (-1), down is also enabled while rows exist, and its handler then does nothing.
		/// </summary>
		private void UpdateButtons()
		{
			bool sel = list.Items.Count > 0;

			remove.Enabled = sel;
			up.Enabled = sel && list.SelectedIndex > 0;
			down.Enabled = sel && list.SelectedIndex < list.Items.Count - 1;
		}

		private void OnClickApply(object sender, EventArgs e)
		{
			Apply();
		}

		/// <summary>
		/// Any sender other than ok counts as Cancel.
		/// </summary>
		private void OnClickClose(object sender, EventArgs e)
		{
			OnClosed(sender == ok ? DialogResult.OK : DialogResult.Cancel);
		}
		#endregion

		#region
		/// <summary>
		/// The target list, touched only by Elements and Apply. The list box holds the working
		/// order.
		/// </summary>
		private ITableElementList _elements;
		private ScaledDrawableCombo typeCombo;
		private Button ok, cancel, add, remove, up, down;
		private ListBox list;
		private PropertyGrid grid;
		#endregion
	}
}
