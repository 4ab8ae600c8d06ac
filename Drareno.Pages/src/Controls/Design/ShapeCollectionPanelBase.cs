/*
 * Lets the user edit a list of shapes inside a dialog. Setting Items (or Subject) copies the given
 * IList into the ListBox as Wrapper entries. Adding, removing and reordering then change only the
 * ListBox, while the PropertyGrid edits whichever entries are selected. The original IList changes
 * only in Apply, which clears it and refills it in ListBox order. Apply runs from the Apply
 * button, and from the OK button through OnClosed; Cancel only raises Closed. A subclass chooses
 * the type combo through CreateCombo, and UpdateButtons keeps Remove, Up and Down enabled in step
 * with the list and its selection.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Runtime.CompilerServices;

using Drareno.Drawing;
using Drareno.Drawing.Design;
using Drareno.Services.Design;

namespace Drareno.Controls.Design
{
	internal abstract class ShapeCollectionPanelBase : Panel, IDialog
	{
		/// <summary>
		/// The collection under edit. When it is null, Apply does nothing.
		/// </summary>
		IList _items = null;

		ShapeComboBase typeCombo;

        Button ok;
        Button cancel;

		Button add;
		Button remove;
		Button up;
		Button down;

		ListBox list;
		PropertyGrid grid;

		#region Initialization
		
		public ShapeCollectionPanelBase()
		{
			Panel topPanel = new Panel();
			Panel botPanel = new Panel();
			Panel leftPanel = new Panel();

			Splitter splitter = new Splitter();

			list = new ListBox();
			up = new FlatButton();
			down = new FlatButton();

			GroupBox typeGroup = new GroupBox();

			// This virtual call runs from the base constructor, so the override runs before the
			// subclass constructor body.
			typeCombo = CreateCombo();
			add = new FlatButton();
			remove = new FlatButton();

			grid = new PropertyGrid();
			ok = new FlatButton();
			cancel = new FlatButton();
			Button apply = new FlatButton();

			// Layout stays suspended until the ResumeLayout calls at the end, so the size and
			// location settings below do not each trigger a relayout.
			topPanel.SuspendLayout();
			botPanel.SuspendLayout();
			leftPanel.SuspendLayout();
			this.SuspendLayout();

			// topPanel
			topPanel.Controls.Add(grid);
			topPanel.Controls.Add(splitter);
			topPanel.Controls.Add(leftPanel);
			topPanel.Dock = DockStyle.Fill;
			topPanel.Location = new Point(4, 4);
                        topPanel.Size = new Size(504, 324);
			topPanel.Name    = "topPanel";
			topPanel.TabIndex = 0;

			// botPanel
			botPanel.Controls.Add(apply);
			botPanel.Controls.Add(ok);
			botPanel.Controls.Add(cancel);
			botPanel.Dock = DockStyle.Bottom;
			botPanel.Location = new Point(4, 328);
            botPanel.Size = new Size(504, 40);
			botPanel.Name    = "botPanel";
			botPanel.TabIndex = 3;

			// leftPanel
			leftPanel.Controls.Add(list);
			leftPanel.Controls.Add(up);
			leftPanel.Controls.Add(down);
			leftPanel.Controls.Add(typeGroup);
			leftPanel.Controls.Add(add);
			leftPanel.Controls.Add(remove);
			leftPanel.Dock = DockStyle.Left;
			leftPanel.Location = new Point(0, 0);
                        leftPanel.Size = new Size(184, 316);
			leftPanel.TabIndex = 1;
			leftPanel.Name     = "leftPanel";

			list.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right;
			list.BackColor = Color.WhiteSmoke;
			list.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			// Several entries can be selected at once, and OnSelectedListIndexChanged passes all
			// of them to the grid together.
			list.SelectionMode = SelectionMode.MultiExtended;
			list.ItemHeight = 16;
			list.Location = new Point(0, 0);
			list.Size = new Size(144, 256);
			list.SelectedIndexChanged += new System.EventHandler(this.OnSelectedListIndexChanged);
			
			up.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			up.FlatStyle = FlatStyle.Flat;
			up.Image = Icons.IconLoader.LoadImage("ArrowUp.ico");
			up.ImageAlign = ContentAlignment.MiddleCenter;
			up.Location = new Point(152, 16);
			up.Size = new Size(24, 24);
			up.FlatStyle = FlatStyle.Flat; 
			up.Click += new System.EventHandler(this.OnClickUp);

			down.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			down.FlatStyle = FlatStyle.Flat;
			down.Image = Icons.IconLoader.LoadImage("ArrowDown.ico");
			down.ImageAlign = ContentAlignment.MiddleCenter;
			down.Location = new Point(152, 64);
			down.Size = new Size(24, 24);
			down.Click += new System.EventHandler(this.OnClickDown);

			// typeGroup
			typeGroup.Controls.Add(typeCombo);
			typeGroup.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right);
			typeGroup.Location = new Point(0, 260);
			typeGroup.Size = new Size(144, 56);
			typeGroup.Name     = "typeGroup";
			typeGroup.Text     = "Add an Item...";

			typeCombo.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			typeCombo.Location = new Point(8, 24);
			typeCombo.Size = new Size(128, 24);

			add.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			add.FlatStyle = FlatStyle.Flat;
			add.Image = Icons.IconLoader.LoadImage("New.ico");
			add.ImageAlign = ContentAlignment.MiddleCenter;
			add.Location = new Point(152, 284);
			add.Size = new Size(24, 24);
			add.Click += new System.EventHandler(this.OnClickAdd);

			remove.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			remove.FlatStyle = FlatStyle.Flat;
			remove.Image = Icons.IconLoader.LoadImage("Exit.ico");
			remove.ImageAlign = ContentAlignment.MiddleCenter;
			remove.Location = new Point(152, 236);
			remove.Size = new Size(24, 24);
			remove.Click += new System.EventHandler(this.OnClickRemove);

			// splitter
			splitter.Location = new Point(248, 0);
                        splitter.Size = new Size(6, 324);
			splitter.TabStop = false;

			// grid
			grid.Dock = DockStyle.Fill;
			grid.HelpVisible = false;
			grid.LargeButtons = false;
			grid.ToolbarVisible = false;
			grid.Location = new Point(206, 0);
                        grid.Size = new Size(298, 324);
			grid.ViewBackColor = SystemColors.Window;
			grid.ViewForeColor = SystemColors.WindowText;
			grid.LineColor = SystemColors.ScrollBar;
			grid.TabIndex = 2;

			// ok

                        ok.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			ok.DialogResult = DialogResult.OK;
			ok.Location = new Point(272, 8);
			ok.Size = new Size(88, 28);
			ok.Name = "ok";
                        ok.Text = "OK";
                        ok.Click += new EventHandler(OnClickClose);

			// cancel
                        cancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			cancel.DialogResult = DialogResult.Cancel;
			cancel.Location = new Point(384, 8);
			cancel.Size = new Size(88, 28);
			cancel.Name = "cancel";
                        cancel.Text = "cancel";
			cancel.Click += new System.EventHandler(this.OnClickClose);

			//apply
			apply.Location = new Point(16, 8);
			apply.Size = new Size(88, 28);
			apply.Name = "apply";
                        apply.Text = "Apply";
			apply.Click += new System.EventHandler(this.OnClickApply);

			// this
			this.Controls.Add(topPanel);
			this.Controls.Add(botPanel);
			this.Dock = DockStyle.Fill;
			this.Name = "ShapeCollectionPanel";

			topPanel.ResumeLayout(false);
			botPanel.ResumeLayout(false);
			leftPanel.ResumeLayout(false);
			this.ResumeLayout(false);

			// The list is empty at this point, so Remove, Up and Down all start disabled.
			UpdateButtons();
		}
		
		#endregion

		protected abstract ShapeComboBase CreateCombo();

		DialogEventHandler bg;

		/// <summary>
		/// Handlers are stored in bg, and the synchronized accessors serialize concurrent subscribe
		/// and unsubscribe calls.
		/// </summary>
		public event DialogEventHandler Closed {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { bg = (DialogEventHandler)Delegate.Combine(bg, value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { bg = (DialogEventHandler)Delegate.Remove(bg, value); }
		}

        internal Button OkButton {
                get {
                        return ok;
                }
        }
        
        internal Button CancelButton {
                get {
                        return cancel;
                }
        }

		/// <summary>
		/// Each element is cast to IShape by the foreach, so a list holding any other type throws
		/// InvalidCastException. Selecting index 0 raises SelectedIndexChanged, which fills the
		/// grid with the first entry.
		/// </summary>
		public IList Items {
                set {
			_items = value;
			list.Items.Clear();
			// Clears the grid, so an empty or null new list leaves no object from the previous
			// collection showing.
			grid.SelectedObject = null;
			if (_items != null) {
				foreach (IShape item in _items) { 
					list.Items.Add(new Wrapper(item)); 
				}
				if (list.Items.Count > 0) { 
					list.SelectedIndex = 0; 
				}
			}
		}
		}

		/// <summary>
		/// Clears the whole multi-selection first. A value outside 0..Count-1 leaves nothing
		/// selected; for example, removing the only item gives 0 with Count 0.
		/// </summary>
		int SelectedListIndex {
			set {
			list.ClearSelected();
			if (value >= 0 && value < list.Items.Count) {
				list.SelectedIndex = value;
			}
			UpdateButtons();
		}
		}

		#region IDialog members

		public Control EmbeddedControl {
                        get {
                        return this;
                        }
		}

		public object Subject {
                        get {
				return _items;
			}
                        set {
				// A value that is not an IList becomes null, which empties the list and makes
				// Apply a no-op.
				Items = value as IList;
			}
		}

		/// <summary>
		/// OK applies the edits before the handlers run, so handlers see the updated collection;
		/// any other result skips Apply.
		/// </summary>
		protected virtual void OnClosed(DialogResult result) {
			if (result == DialogResult.OK) {
				Apply();
			}
			if (bg != null) bg(this, result);
		}

		/// <summary>
		/// Clears _items, then re-adds the entries in their current ListBox order. Property edits
		/// made in the grid act on the entry objects directly, so Apply only sets which entries are
		/// in the list and in what order.
		/// </summary>
		public void Apply() {
			if (_items != null) {
				_items.Clear();
				foreach (Wrapper item in list.Items) {
					_items.Add(item.Entry);
				}
			}
		}

		#endregion

		#region Event Handler

		void OnClickAdd (object sender, EventArgs e) {
			// The new shape is built from the type chosen in the combo, appended at the end and
			// selected.
			IShape shape = ShapeBuilder.BuildInstance(typeCombo.SelectedType);
			list.Items.Add(new Wrapper(shape));
			SelectedListIndex = list.Items.Count - 1;
		}

		void OnSelectedListIndexChanged (object sender, EventArgs e) {
			// The grid is emptied before the new selection array is built, then receives one entry
			// per selected item.
			grid.SelectedObjects = null;
			object[] sel = new object[list.SelectedItems.Count];	
			for (int i = 0; i < sel.Length; i++) {
				sel[i] = ((Wrapper)list.SelectedItems[i]).Entry;
			}
			grid.SelectedObjects = sel;
			UpdateButtons();
		}

		/// <summary>
		/// Only the first selected item (SelectedIndex) moves. For example, with i = 2 the item is
		/// reinserted at 1 and 1 is selected.
		/// </summary>
		void OnClickUp (object sender, EventArgs e) {
			int i = list.SelectedIndex;
			if (i >= 1) {
				object o = list.SelectedItem;
				list.Items.Remove(o);
				list.Items.Insert(i - 1, o);
				SelectedListIndex = i - 1;
			}
		}

		void OnClickDown (object sender, EventArgs e) {
			int i = list.SelectedIndex;
			// The upper bound keeps the last item from moving past the end of the list.
			if (i >= 0 && i < list.Items.Count - 1) {
				object o = list.SelectedItem;
				list.Items.Remove(o);
				list.Items.Insert(i + 1, o);
				SelectedListIndex = i + 1;
			}
		}

		void OnClickRemove (object sender, EventArgs e) {
			int i = list.SelectedIndex;
			if (i >= 0 && i < list.Items.Count) {
				list.Items.RemoveAt(i);
				// Selects the previous item, or index 0 when the first item was removed.
				SelectedListIndex = Math.Max(i - 1, 0);
			}
		}

		/// <summary>
		/// With no selection SelectedIndex is -1, which keeps Up disabled. OnClickDown checks the
		/// index again itself.
		/// </summary>
		void UpdateButtons() {
			bool enabled = list.Items.Count > 0;
			remove.Enabled = enabled;
			up.Enabled = enabled && list.SelectedIndex > 0;
			down.Enabled = enabled && list.SelectedIndex < list.Items.Count - 1;
		}

		private void OnClickApply (object sender, EventArgs e) {
			Apply();
		}

		private void OnClickClose (object sender, EventArgs e) {
			// Only the OK button yields DialogResult.OK; every other sender, which here means
			// Cancel, counts as Cancel.
			OnClosed(sender == ok ? DialogResult.OK : DialogResult.Cancel);
		}
		#endregion

		/// <summary>
		/// Holds one shape for the ListBox, which displays the text from ToString: the runtime type
		/// name of the shape.
		/// </summary>
		struct Wrapper
		{
			public IShape Entry;
			public Wrapper(IShape e) { Entry = e; }
			public override string ToString() { return Entry.GetType().Name; }
		}
	}
}
