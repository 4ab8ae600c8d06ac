using System;
using System.Drawing;
using System.Windows.Forms;

namespace Drareno.Controls
{
	/// <summary>
	/// Edits the layout of the XML source view (colours, font, tags, line numbers, wrap, tab
	/// size) on a copy; Properties returns the edited copy, which the caller takes on OK.
	/// </summary>
	public class SourceLayoutDialog : Form
	{
		private SourceLayoutProperties _props = new SourceLayoutProperties();
		private PropertyGrid grid;

		public SourceLayoutDialog(Form owner)
		{
			Button ok = new FlatButton();
			Button cancel = new FlatButton();
			grid = new PropertyGrid();
			SuspendLayout();

			grid.Location = new Point(8, 8);
			grid.Size = new Size(296, 248);
			grid.Name = "grid";
			grid.ToolbarVisible = false;
			grid.SelectedObject = _props;

			ok.Location = new Point(136, 264);
			ok.Size = new Size(80, 24);
			ok.Name = "ok";
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;

			cancel.Location = new Point(224, 264);
			cancel.Size = new Size(80, 24);
			cancel.Name = "cancel";
			cancel.Text = "Cancel";
			cancel.DialogResult = DialogResult.Cancel;

			AcceptButton = ok;
			CancelButton = cancel;
			ClientSize = new Size(312, 296);
			Controls.Add(grid);
			Controls.Add(ok);
			Controls.Add(cancel);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Name = "SourceLayoutDialog";
			Text = "Xml Layout Style";
			Owner = owner;
			ResumeLayout(false);
		}

		public SourceLayoutProperties Properties
		{
			get { return _props; }
			set
			{
				_props = new SourceLayoutProperties(value);
				grid.SelectedObject = _props;
			}
		}
	}
}
