/*
 * A dialog for editing an ordered list of log filters shown in a list view, with side buttons and
 * a context menu for new, edit, delete, move and clipboard operations. Item i of the list view
 * stands for element i of _filters, and every change to _filters is followed by UpdateFilters,
 * which rebuilds the list and recomputes which menu items are enabled. New and Edit reuse the
 * FilterDialog passed in. Cut, Copy and Paste go through a private list, not the system clipboard.
 * Apply pushes the current list to the view's tab without closing the dialog.
 */
namespace Drareno.Logging
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Collections;
	using Drareno.Icons;
	using Drareno.Controls;

    internal class EditFilterDialog : Form
	{
        private LogView _view;
		/// <summary>
		/// Replaced wholesale by the Filters setter; the handlers below change this list in place.
		/// </summary>
		private ArrayList _filters;
		private ArrayList _clipBoard;
        private FilterDialog _filterDialog;

		//--- Controls
		private System.Windows.Forms.ListView _listView;
		private System.Windows.Forms.ColumnHeader _header;
		private System.Windows.Forms.Button cancelButton;
		private IconMenuItem itemEdit;
		private IconMenuItem itemCut;
		private IconMenuItem itemCopy;
		private IconMenuItem itemPaste;
		private IconMenuItem itemDelete;
		private IconMenuItem itemMoveUp;
		private IconMenuItem itemMoveDown;

        internal EditFilterDialog(LogView view, FilterDialog fd)
        {
            _view = view;
            this.Owner = view;
            _filters = new ArrayList();
            _clipBoard = new ArrayList();
            _filterDialog = fd;

            Color buttonColor = Color.FromArgb(192, 192, 192);
            Button okButton = new FlatButton();
            cancelButton = new FlatButton();
            Button buttonUp = new FlatButton();
            Button buttonNew = new FlatButton();
            Button buttonDel = new FlatButton();
            Button buttonDown = new FlatButton();

            _listView = new ListView();
            _listView.Location = new Point(8, 8);
            _listView.MultiSelect = true;
            _listView.Name = "listView";
            _listView.HeaderStyle = ColumnHeaderStyle.None;
            _listView.Size = new Size(312, 200);
            _listView.View = View.Details;
            _listView.Activation = ItemActivation.OneClick;
            _listView.Scrollable = true;
            _listView.DoubleClick += new EventHandler(this.OnClickEdit);
            _listView.SelectedIndexChanged += new EventHandler(this.OnSelectedIndexChanged);

            _header = new ColumnHeader();
            _header.Text = "Filter";
            // -2 is the ListView value that sizes the column to its header, and for the last
            // column to the remaining width. UpdateFilters reapplies it after each rebuild.
            _header.Width = -2;
            _listView.Columns.Add(_header);

            okButton.Location = new Point(16, 224);
            // This button, named applyButton and labelled Apply, has no DialogResult, so applying
            // leaves the dialog open. The button named okButton below closes it with OK.
            okButton.Name = "applyButton";
            okButton.Size = new Size(72, 24);
            okButton.Text = "Apply...";
            okButton.Click += new EventHandler(this.OnClickApply);

            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new Point(238, 224);
            cancelButton.Name = "cancelButton";
            cancelButton.Size = new Size(84, 30);
            cancelButton.Text = "cancel";

            Button applyButton = new FlatButton();
            // Also the AcceptButton, so Enter closes with OK, while Escape triggers the cancel
            // button.
            applyButton.DialogResult = DialogResult.OK;
            applyButton.Location = new Point(130, 224);
            applyButton.Name = "okButton";
            applyButton.Size = new Size(84, 30);
            applyButton.Text = "OK";

            buttonUp.BackColor = buttonColor;
            buttonUp.Location = new Point(328, 8);
            buttonUp.Name = "upButton";
            buttonUp.Size = new Size(32, 32);
            buttonUp.Image = IconLoader.LoadImage("ArrowUp.ico"); 
            buttonUp.Click += new EventHandler(this.OnClickUp);

            buttonNew.BackColor = buttonColor;
            buttonNew.Location = new Point(328, 64);
            buttonNew.Name = "newButton";
            buttonNew.Size = new Size(32, 32);
            buttonNew.Image = IconLoader.LoadImage("New.ico"); 
            buttonNew.Click += new EventHandler(this.OnClickNew);

            buttonDel.BackColor = buttonColor;
            buttonDel.Location = new Point(328, 120);
            buttonDel.Name = "delButton";
            buttonDel.Size = new Size(32, 32);
            buttonDel.Image = IconLoader.LoadImage("Exit.ico"); 
            buttonDel.Click += new EventHandler(this.OnClickDelete);

            buttonDown.BackColor = buttonColor;
            buttonDown.Location = new Point(328, 176);
            buttonDown.Name = "downButton";
            buttonDown.Size = new Size(32, 32);
            buttonDown.Image = IconLoader.LoadImage("ArrowDown.ico"); 
            buttonDown.Click += new EventHandler(this.OnClickDown);

            ContextMenu menu = new ContextMenu();
            itemEdit = new IconMenuItem("Edit...", "Edit2.ico");
            IconMenuItem itemNew = new IconMenuItem("Create...", "New.ico");
            itemCut = new IconMenuItem("Cut", "Cut.ico");
            itemCopy = new IconMenuItem("Copy", "Copy.ico");
            itemPaste = new IconMenuItem("Paste", "Paste.ico");
            itemDelete = new IconMenuItem("Delete", "Exit.ico");
            IconMenuItem itemSelect = new IconMenuItem("Select All");
            itemMoveUp = new IconMenuItem("Move up", "ArrUp.ico");
            itemMoveDown = new IconMenuItem("Move down", "ArrDown.ico");
            
            itemNew.Click += new EventHandler(this.OnClickNew);
            itemEdit.Click += new EventHandler(this.OnClickEdit);
            itemCut.Click += new EventHandler(this.OnClickCut);
            itemCopy.Click += new EventHandler(this.OnClickCopy);
            itemPaste.Click += new EventHandler(this.OnClickPaste);
            itemDelete.Click += new EventHandler(this.OnClickDelete);
            itemSelect.Click += new EventHandler(this.OnSelectAll);
            itemMoveUp.Click += new EventHandler(this.OnClickUp);
            itemMoveDown.Click += new EventHandler(this.OnClickDown);

            itemNew.Shortcut = Shortcut.CtrlN;
            itemEdit.Shortcut = Shortcut.CtrlE;
            itemCut.Shortcut = Shortcut.CtrlX;
            itemCut.Shortcut = Shortcut.CtrlX;
            itemCopy.Shortcut = Shortcut.CtrlC;
            itemPaste.Shortcut = Shortcut.CtrlV;
            itemDelete.Shortcut = Shortcut.CtrlD;
            itemSelect.Shortcut = Shortcut.CtrlA;
            itemMoveUp.Shortcut = Shortcut.CtrlU;
            itemMoveDown.Shortcut = Shortcut.CtrlO;
    
            // Select All stays hidden. Paste stays disabled until UpdatePaste finds something in
            // the private clipboard.
            itemSelect.Visible = false;
            itemPaste.Enabled = false;

            menu.MenuItems.AddRange(new MenuItem[] {
                        itemEdit,  
                        itemNew, 
                        new IconMenuItem("-"), 
                        itemCut, 
                        itemCopy, 
                        itemPaste, 
                        itemDelete, 
                        itemSelect, 
                        new IconMenuItem("-"),
                        itemMoveUp, 
                        itemMoveDown});

            // Only these menu items follow the selection. The side buttons stay enabled, and their
            // handlers check the selection themselves.
            _listView.ContextMenu = menu;
            this.AcceptButton = applyButton;
            this.CancelButton = cancelButton;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ClientSize = new Size(368, 264);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "EditFilterDialog";
            this.Text = "Edit Filters...";
            this.Controls.AddRange(new Control[] {
                        _listView,  
                        buttonUp, 
                        buttonNew, 
                        buttonDel,
                        buttonDown,
                        okButton, 
                        applyButton, 
                        cancelButton});
            this.ResumeLayout(false);
        }

		internal ArrayList Filters
		{
            get
            {
                return _filters;
            }
            set
            {
                // The list is kept by reference, not copied, so the edits below change the
                // caller's ArrayList itself, whether the dialog ends with OK or Cancel.
                _filters = value;
                UpdateFilters();
            }
		}

		internal Color FilterBackColor
		{
            set
            {
                _listView.BackColor = value;
            }
		}

        /// <summary>
        /// Rebuilding clears the selection. The enabled states are therefore recomputed at once,
        /// and the move handlers select their item again afterwards.
        /// </summary>
        private void UpdateFilters()
        {
            _listView.Items.Clear();
            ListViewItem item;
            foreach (Filter filter in _filters)
            {
                item = new ListViewItem(filter.ToString());
                item.ForeColor = filter.Color;
                _listView.Items.Add(item);
            }
            _header.Width = -2;
            OnSelectedIndexChanged(null, null);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            if (this.Visible)
            {
                // Each time the dialog is shown, focus moves to the next tab stop after the cancel
                // button, wrapping round.
                this.SelectNextControl(cancelButton, true, true, false, true);
            }
            base.OnVisibleChanged(e);
        }

		private void OnClickNew(object sender, EventArgs e)
		{
            _filterDialog.ResetFilter();
            _filterDialog.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            // An accepted filter is appended at the end of the list; a cancelled dialog changes
            // nothing.
            if (_filterDialog.ShowDialog() == DialogResult.OK)
            {
                _filters.Add(_filterDialog.Filter);
                UpdateFilters();
            }
		}

		private void OnClickEdit(object sender, EventArgs e)
		{
            // Editing needs exactly one selected filter and is also reached by double-clicking the
            // list. The edited filter replaces the old one at the same index.
            if (_listView.SelectedIndices.Count == 1)
            {
                _filterDialog.Filter = _filters[_listView.SelectedIndices[0]] as Filter;
                _filterDialog.FormBorderStyle = FormBorderStyle.FixedToolWindow;
                if (_filterDialog.ShowDialog() == DialogResult.OK)
                {
                    _filters[_listView.SelectedIndices[0]] = _filterDialog.Filter;
                    UpdateFilters();
                }
            }
		}

		private void OnClickDelete(object sender, EventArgs e)
		{
            int index;
            // Selected indices are removed from last to first so earlier removals don't shift
            // those still to come. With 1 and 3 selected, 3 goes first; removing 1 first would
            // make index 3 hit what was index 4. With nothing selected, the list is only rebuilt.
            for (int i = _listView.SelectedIndices.Count - 1; i >= 0; --i)
            {
                index = _listView.SelectedIndices[i];
                _filters.RemoveAt(index);
            }
            UpdateFilters();
		}

		private void OnClickUp(object sender, EventArgs e)
		{
            if (_listView.SelectedIndices.Count == 1)
            {
                int index = _listView.SelectedIndices[0];
                // At the top the target stays 0, and the filter goes back to the same place.
                int target = Math.Max(0, index - 1);
                Filter filter = _filters[index] as Filter;
                _filters.RemoveAt(index);
                _filters.Insert(target, filter);
                UpdateFilters();
                // The moved filter is selected again because UpdateFilters cleared the selection,
                // and the list gets focus so the selection shows.
                _listView.Items[target].Selected = true;
                _listView.Select();
            }
		}

		private void OnClickDown(object sender, EventArgs e)
		{
            if (_listView.SelectedIndices.Count == 1)
            {
                int index = _listView.SelectedIndices[0];
                // Removing and then inserting at index + 1 swaps the filter with the next one.
                // With five filters, index 2 is removed, leaving four, and reinserted at 3. At the
                // bottom the target is the last index, so nothing moves.
                int target = Math.Min(_filters.Count - 1, index + 1);
                Filter filter = _filters[index] as Filter;
                _filters.RemoveAt(index);
                _filters.Insert(target, filter);
                UpdateFilters();
                _listView.Items[target].Selected = true;
                _listView.Select();
            }
		}

        private void OnClickApply(object sender, EventArgs e)
        {
            // Pushes the current list to the view's tab; the dialog stays open.
            _view.Tab.Update(_filters);
        }

		private void OnSelectedIndexChanged(object sender, EventArgs e)
		{
            int count = _listView.SelectedIndices.Count;
            // Edit and the moves need exactly one selection, Move up not on the first item and
            // Move down not on the last. Cut, Copy and Delete need any selection. With 3 items and
            // index 2 selected, Move down is off.
            itemEdit.Enabled = count == 1;
            itemMoveUp.Enabled = count == 1 && _listView.SelectedIndices[0] > 0;
            itemMoveDown.Enabled = count == 1 && _listView.SelectedIndices[0] < _listView.Items.Count - 1;
            itemCut.Enabled = itemCopy.Enabled = itemDelete.Enabled = count > 0;
		}

        private void UpdatePaste()
        {
            itemPaste.Enabled = _clipBoard.Count > 0;
        }

		private void OnClickCut(object sender, EventArgs e)
		{
            // Cut keeps the filter objects themselves, not copies, and collects them all before
            // removing anything, so the selected indices stay valid while they are read. Each one
            // is then taken out with Remove, which drops its first match in the list.
            _clipBoard.Clear();
            int index;
            Filter filter;
            foreach (int i in _listView.SelectedIndices)
            {
                index = i;
                filter = _filters[index] as Filter;
                _clipBoard.Add(filter);
            }
            foreach (Filter f in _clipBoard)
            {
                filter = f;
                _filters.Remove(filter);
            }
            UpdateFilters();
            UpdatePaste();
		}

		private void OnClickCopy(object sender, EventArgs e)
		{
            _clipBoard.Clear();
            int index;
            Filter filter;
            foreach (int i in _listView.SelectedIndices)
            {
                index = i;
                filter = _filters[index] as Filter;
                // Copy stores copies, so later edits to the listed filters don't change what gets
                // pasted.
                _clipBoard.Add(filter.Copy());
            }
            UpdatePaste();
		}

		private void OnClickPaste(object sender, EventArgs e)
		{
            foreach (Filter filter in _clipBoard)
            {
                // Each paste appends fresh copies at the end, whatever is selected, so pasting
                // twice gives independent filters and the clipboard is kept.
                _filters.Add(filter.Copy());
            }
            UpdateFilters();
		}

		private void OnSelectAll(object sender, EventArgs e)
		{
            // Handler of the hidden Select All item: selects each item and focuses the list.
            foreach (ListViewItem item in _listView.Items)
            {
                item.Selected = true;
            }
            _listView.Select();
		}
	}
}
