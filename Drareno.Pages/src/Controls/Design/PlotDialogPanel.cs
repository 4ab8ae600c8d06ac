/*
 * Dialog panel that edits a Plot with a plot-specific editor or with a generic all-properties
 * editor, switched by the "All Properties" check box. Setting Plot disposes any previous specific
 * editor, asks PlotEditorBase.CreateEditor for a new one, and gives the plot to both editors.
 * UpdateEditor then decides which editor is visible. Apply pushes edits into the plot and calls
 * Sync. OK applies once more and raises Closed with DialogResult.OK.
 */
using System;
using System.Windows.Forms;
using Drareno.Controls;
using Drareno.Plotting;
using Drareno.Services.Design;

namespace Drareno.Controls.Design
{
	public class PlotDialogPanel : Panel, IDialog
	{
		Plot        _plot;

		Panel       panel;
		/// <summary>
		/// Null when CreateEditor has no specific editor for the plot; the Editor property then
		/// falls back to genEditor.
		/// </summary>
		PlotEditorBase _editor;
		GenericPlotEditor genEditor;
		CheckBox    genCheck;
		Button      ok;

		Drareno.Services.Design.DialogEventHandler _closed;

		//-----------------------------------------------------------
		public PlotDialogPanel()
		{
			panel = new Panel();
            genCheck = new BorderCheckBox();
            ok = new FlatButton();
            // Kept only as a local, since nothing beyond its Click handler refers to it later.
            Button apply = new FlatButton();
			genEditor = new GenericPlotEditor();

			this.SuspendLayout();

			genEditor.Dock        = DockStyle.Fill;
			
			panel.BorderStyle = BorderStyle.FixedSingle;
			panel.Location = new System.Drawing.Point(0, 0);
			panel.Size = new System.Drawing.Size(378, 504);
			panel.Name = "panel";
			panel.Controls.Add(genEditor);

			genCheck.Location = new System.Drawing.Point(8, 516);
			genCheck.Size = new System.Drawing.Size(180, 24);
			genCheck.Name = "genCheck";
			genCheck.Text = "All Properties";
			// Stays disabled until a Plot with a specific editor is set; UpdateEditor enables it.
			genCheck.Enabled = false;
			genCheck.AutoCheck = true;
			genCheck.CheckedChanged += new EventHandler(OnGenCheckedChanged);

			ok.DialogResult = DialogResult.OK;
			ok.Location = new System.Drawing.Point(290, 516);
			ok.Size = new System.Drawing.Size(72, 24);
			ok.Name= "ok";
			ok.Text = "OK";
			ok.Click += new EventHandler(OnClickOk);

			apply.Location = new System.Drawing.Point(202, 516);
			apply.Size = new System.Drawing.Size(72, 24);
			apply.Name= "apply";
			apply.Text = "Apply";
			apply.Click += new EventHandler(OnClickApply);

			this.Controls.Add(genCheck);
			this.Controls.Add(apply);
			this.Controls.Add(ok);
			this.Controls.Add(panel);
			this.Name = "PlotDialogPanel";
			this.Dock = System.Windows.Forms.DockStyle.Fill;
			this.AutoScroll = true;

			this.DockPadding.Bottom = 8;
			this.ResumeLayout(false);
		}
		//-----------------------------------------------------------
		public event Drareno.Services.Design.DialogEventHandler Closed
		{
			// Synchronized locks on the instance, so adding and removing handlers cannot
			// interleave.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				_closed += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				_closed -= value;
			}
		}
		//-----------------------------------------------------------
		public Plot Plot
		{
			set
			{
				_plot = value;
				// The handler is detached before disposal so the old editor can no longer drive
				// the OK button.
				if (_editor != null)
				{
					_editor.ContentValidChanged -= new EventHandler(OnContentValidChanged);
					panel.Controls.Remove(_editor);
					_editor.Dispose();
				}
				_editor = PlotEditorBase.CreateEditor(_plot);
				if (_editor != null)
				{
					_editor.ContentValidChanged += new EventHandler(OnContentValidChanged);
					panel.Controls.Add(_editor);
					// The editor is placed in the panel before it receives the plot; genEditor
					// gets the same plot just after.
					_editor.Plot = _plot;
				}
				genEditor.Plot = _plot;

				this.UpdateEditor();
			}
		}
		//-----------------------------------------------------------
		public Control EmbeddedControl
		{
			get { return this; }
		}
		//-----------------------------------------------------------
		public Object Subject
		{
			get { return _plot; }
			set { this.Plot = value as Plot;}
		}
		//-----------------------------------------------------------
        PlotEditorBase Editor
		{
			// Falls back to the generic editor when no specific one exists.
			get { return (_editor != null ? _editor : (PlotEditorBase)genEditor); }
		}
		//-----------------------------------------------------------
		protected virtual void OnClosed(DialogResult result)
		{
			// OK applies here, once.
			if (result == DialogResult.OK)
			{
				Apply();
			}
			if (_closed != null)
			{
				_closed(this, result);
			}
		}
		//-----------------------------------------------------------
		public void Apply()
		{
			// Unchecked box: the specific editor (or genEditor if none) applies its edits. Checked
			// box: the specific editor is instead reloaded from the plot.
			Apply(!genCheck.Checked);
		}
		//-----------------------------------------------------------
		public void Apply(bool applyEditor)
		{
			if (applyEditor)
			{
				Editor.Apply();
			}
			else
			{
				if (_editor != null)
				{
					_editor.Plot = _plot;
				}
			}
			if (_plot != null)
			{
				// Sync runs after either branch whenever a plot is set.
				_plot.Sync();
			}
		}

		//-----------------------------------------------------------
		// D E F   S L O T S
		//-----------------------------------------------------------
		void OnContentValidChanged(Object sender, EventArgs e)
		{
			// OK follows the validity of whichever editor Editor returns.
			ok.Enabled = Editor.ContentValid;
		}
		//-----------------------------------------------------------
		void OnClickOk(Object sender, EventArgs e)
		{
            OnClosed(DialogResult.OK);
		}
		//-----------------------------------------------------------
		void OnClickApply(Object sender, EventArgs e)
		{
			Apply();
		}
		//-----------------------------------------------------------
		void OnGenCheckedChanged(Object sender, EventArgs e)
		{
			UpdateEditor();
		}
		//-----------------------------------------------------------
		void UpdateEditor()
		{
			// Switching to the generic view first commits the specific editor's edits. Switching
			// back reloads the specific editor from the plot so it shows the current values.
			if (genCheck.Checked)
			{
				Apply(true);
			}
			else if (_editor != null)
			{
				_editor.Plot = _plot;
			}
			// With no specific editor the check box stays disabled and visibility is left as it
			// is.
			bool enabled = (_editor != null);
			genCheck.Enabled = enabled;
			if (enabled)
			{
				_editor.Visible  = !genCheck.Checked;
				genEditor.Visible = genCheck.Checked;
			}
		}
	}
}
