/*
 * Edits a PlotCollection in a dialog: a list box on the left shows the plots, and a panel on the
 * right hosts a type-specific editor from PlotEditorBase.CreateEditor, with a generic property
 * editor behind it. Assigning PlotCollection builds the specific editor, then refills the list and
 * selects the first plot, which raises OnSelectedPlotChanged. Each selection change first commits
 * pending edits to the previously loaded plot held in _plot, and then loads the new plot into both
 * editors. The "Show all Properties" check box swaps which editor is visible and decides how Apply
 * commits. OK and Apply both run Apply, and only OK closes the dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Drareno.Controls;
using Drareno.Applic;
using Drareno.Collections;
using Drareno.Plotting;
using Drareno.Drawing;

namespace Drareno.Controls.Design
{ 
	public class PlotCollectionDialog : ServiceDialog
	{
		private PlotCollection _collect;
		/// <summary>
		/// Plot currently loaded into the editors and the target of Apply; during a selection
		/// change it still holds the previous plot until the Plot setter runs.
		/// </summary>
		private Plot _plot;
		private ListBox list;
		private Panel panel;
		/// <summary>
		/// Null when CreateEditor returns no editor for the collection; genEditor is then the only
		/// editor and genCheck stays disabled.
		/// </summary>
		private PlotEditorBase _editor;
		private GenericPlotEditor genEditor;
		private CheckBox genCheck;
		private Button remove;
		private Button ok;

		public PlotCollectionDialog() : base()
		{
			list = new ListBox();
			panel = new Panel();
			System.Windows.Forms.Button add = new FlatButton();
			remove = new FlatButton();
			genCheck = new BorderCheckBox();
			ok = new FlatButton();
			System.Windows.Forms.Button cancel = new FlatButton();
			System.Windows.Forms.Button apply = new FlatButton();
			genEditor = new GenericPlotEditor();
			
			SuspendLayout();
			// 
			// list
			// 
			list.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			list.ItemHeight = 16;
			list.Location = new System.Drawing.Point(8, 8);
			list.Size = new System.Drawing.Size(200, 384);
			list.SelectedIndexChanged += new System.EventHandler(this.OnSelectedPlotChanged);
			// 
			// genEditor
			// 
			genEditor.Dock = DockStyle.Fill;
			// 
			// panel
			// 
			panel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			panel.Location = new System.Drawing.Point(224, 8);
			panel.Size = new System.Drawing.Size(378, 504);
			panel.Name = "panel";
			panel.Controls.Add(genEditor);
			// 
			// add
			// 
			add.Location = new System.Drawing.Point(16, 392);
			add.Size = new System.Drawing.Size(80, 24);
			add.Name = "add";
			add.Text = "Add";
			add.Click += new System.EventHandler(this.OnClickAdd);
			// 
			// remove
			// 
			this.remove.Location = new System.Drawing.Point(120, 392);
			this.remove.Size = new System.Drawing.Size(80, 24);
			this.remove.Name = "remove";
			this.remove.Text = "Remove";
			this.remove.Click += new System.EventHandler(this.OnClickRemove);
			// 
			// genCheck
			// 
			genCheck.Location = new System.Drawing.Point(16, 432);
			genCheck.Size = new System.Drawing.Size(184, 24);
			genCheck.Name = "genCheck";
			genCheck.Text = "Show all Properties";
			genCheck.Enabled = false;
			genCheck.AutoCheck = true;
			genCheck.CheckedChanged += new System.EventHandler(OnGenCheckedChanged);
			// 
			// ok
			// 
			ok.DialogResult = DialogResult.OK;
			ok.Location = new System.Drawing.Point(120, 480);
			ok.Size = new System.Drawing.Size(88, 28);
			ok.Name = "ok";
			ok.Text = "OK";
			ok.Click += new System.EventHandler(this.OnClickOk);
			// 
			// cancel
			// 
			cancel.Location = new System.Drawing.Point(-50, -50);
			cancel.Size = new System.Drawing.Size(10, 10);
			cancel.DialogResult = DialogResult.Cancel;
			cancel.TabStop = false;
			// 
			// apply
			// 
			apply.Location = new System.Drawing.Point(16, 480);
			apply.Size = new System.Drawing.Size(80, 24);
			apply.Name = "apply";
			apply.Text = "Apply";
			// Shares the OK handler but has no DialogResult, so it commits edits and leaves the
			// dialog open.
			apply.Click += new System.EventHandler(this.OnClickOk);
			// 
			// PlotCollectionDialog
			//
			Controls.Add(list);
			Controls.Add(add);
			Controls.Add(remove);
			Controls.Add(genCheck);
			Controls.Add(apply);
			Controls.Add(ok);
			Controls.Add(cancel);
			Controls.Add(panel);
			AcceptButton = ok;	// enter key to accept dialog
			CancelButton = cancel;		// esc key to close dialog
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			
			ClientSize = new System.Drawing.Size(618, 524);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			Name = "PlotCollectionDialog";
			Text = "Plot Collection Editor...";

			CreateDummyContextMenu();
			ResumeLayout(false);
		}

		protected override Drareno.Applic.ApplicationBase CreateApplication()
		{
			return new Applic(this);
		}

        #region Applic
        /// <summary>
        /// Minimal ApplicationBase for the dialog: it creates no view of its own and does nothing
        /// on Stop; CreateApplication binds it to this dialog.
        /// </summary>
        private class Applic : ApplicationBase {
			internal Applic(ServiceView view) : base(view) {}
			protected override ServiceView CreateView() { return null; }
			protected override void Stop() {}

		}
		#endregion
		
		public PlotCollection PlotCollection
		{
			// Write-only. The old editor's event is detached and the editor is removed from the
			// panel before the replacement is created. UpdateList runs last, so the first-item
			// selection it makes reaches OnSelectedPlotChanged after the editors are ready.
			set {
				_collect = value;

				if (_editor != null) {
                    _editor.ContentValidChanged -= new System.EventHandler(OnContentValidChanged);
					panel.Controls.Remove(_editor);
				}
				_editor = PlotEditorBase.CreateEditor(_collect);
				if (_editor != null) {
					_editor.ContentValidChanged += new System.EventHandler(OnContentValidChanged);
					panel.Controls.Add(_editor);
				}

				RestoreProperties();
				UpdateEditor();
				UpdateList();
			}
		}
	
		private Plot SelectedPlot
		{
			get {
				// Null when the list has no selection.
				return (Plot)(list.SelectedItem);
			}
			set {
				list.SelectedItem = (object)value;
			}
		}
		private PlotEditorBase Editor
		{
			get {
				// Falls back to the generic editor when no type-specific editor exists.
				return _editor != null ? _editor : genEditor;
			}
		}

		private Plot Plot
		{
			// Both editors get the same plot, so toggling genCheck shows the same plot without a
			// reload.
			set {
				if (_editor != null) {
					_editor.Plot = value;
				}
				genEditor.Plot = value;
				_plot = value; // save for apply
			}
		}
		public void Apply()
		{
			// The specific editor commits only while it is the visible one (box unchecked).
			Apply( !genCheck.Checked );

		}
		
		public void Apply(bool applyEditor)
		{
			// When the generic view is active, the specific editor's pending values are not
			// committed; it is reloaded from _plot, so that it shows the plot's current state the
			// next time it becomes visible.
			if (applyEditor) {
				Editor.Apply();
			}
			else {
				if (_editor != null) {
					_editor.Plot = _plot;
				}
			}

			// _plot is null before any plot has been selected.
			if ( _plot != null ) _plot.Sync();
		}
		
		protected override ViewProperties CreateViewProperties()
		{
			return new DialogProperties();
		}

		private void UpdateList()
		{
			list.Items.Clear();
			foreach (Plot plot in _collect) {
				list.Items.Add(plot);
			}
			// Remove is disabled for an empty collection; setting SelectedIndex to 0 raises
			// SelectedIndexChanged, which applies and loads through OnSelectedPlotChanged.
			remove.Enabled = _collect.Count > 0;
			if (_collect.Count > 0) {
				list.SelectedIndex = 0;
			}
		}

		private void OnContentValidChanged(object sender, EventArgs e)
		{
			// True when all element plotter objects are valid.
			ok.Enabled = list.Enabled = Editor.ContentValid;
		}

		private void OnSelectedPlotChanged(object sender, EventArgs e)
		{
			// Must run before the Plot setter, because Apply writes to _plot, which is still the
			// plot being left.
			Apply();
			Plot = SelectedPlot;
		}

		private void OnClickOk(object sender, EventArgs e)
		{
			Apply();			
		}

		private void OnClickAdd(object sender, EventArgs e)
		{
			Plot plot = PlotEditorBase.CreatePlot(_collect);
			_collect.Add(plot);
			UpdateList();
			// UpdateList has already selected item 0, so this selection change commits edits to
			// item 0 and then loads the new plot.
			SelectedPlot = plot; // invoke list.OnSelectedPlotChanged    
		}

		private void OnClickRemove(object sender, EventArgs e)
		{
			_collect.Remove(SelectedPlot);
			// Afterwards the first remaining plot is reselected, if there is one.
			UpdateList();
		}

		private void OnGenCheckedChanged(object sender, EventArgs e)
		{
			UpdateEditor();
		}
		
		private void UpdateEditor()
		{
			if (genCheck.Checked) {
				// On switching to the generic view, Editor resolves to the specific editor when
				// one exists, so its pending edits are committed before it is hidden.
				Apply(true);
			}
			bool enabled = ! (_editor == null);
			genCheck.Enabled = enabled;
			// Visibility is toggled only when a specific editor exists; otherwise genEditor,
			// docked to fill the panel, stays visible.
			if (enabled) {
				_editor.Visible = !genCheck.Checked;
				genEditor.Visible = genCheck.Checked;
			}
			// Reloads both editors from the plot so that the newly shown editor reflects any
			// values just committed.
			Plot = SelectedPlot;
		}

	}
}
