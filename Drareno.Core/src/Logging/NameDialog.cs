using System;
using System.Windows.Forms;
using System.Drawing;
using Drareno.Controls;

namespace Drareno.Logging
{
	/// <summary>
	/// A dialog box to enter the name of a new log view
	/// </summary>
	internal class NameDialog : Form
	{
		private TextBox    textBox;
		private Button     okButton, cancelButton;
		private RadioButton radioList, radioFile;
		/// <summary>
		/// Constructs a dialog, with LogView as its parent
		/// </summary>
		/// <param name="view">parent log view</param>
		public NameDialog(LogView view)
		{
			// Owning the dialog keeps it above the log view, and CenterParent centres it over that
			// view.
			Owner = view;
#region Designer Code

			Label l = new Label();
			this.textBox = new FlatTextBox();
			this.cancelButton = new FlatButton();
			this.okButton = new FlatButton();
			this.radioList = new FlatRadioButton();
			this.radioFile = new FlatRadioButton();
			this.SuspendLayout();

			l.Location = new System.Drawing.Point(8, 8);
			l.Size = new System.Drawing.Size(104, 22);
			l.Name = "label";
			l.Text = "View Name:";
			l.TextAlign = ContentAlignment.MiddleLeft;

			this.textBox.Location = new System.Drawing.Point(112, 8);
			this.textBox.Size = new System.Drawing.Size(132, 22);
			this.textBox.Text = "";

			this.radioList.Location = new System.Drawing.Point(32, 48);
			this.radioList.Size = new System.Drawing.Size(80, 22);
			this.radioList.Name = "radioList";
			this.radioList.Text = "List View";
			this.radioList.Checked = true;
			// Only radioList is wired. Choosing radioFile unchecks radioList, so this handler runs
			// for either choice.
			this.radioList.CheckedChanged += new EventHandler( OnCheckedChanged );

			this.radioFile.Location = new System.Drawing.Point(140, 48);
			this.radioFile.Size = new System.Drawing.Size(80, 22);
			this.radioFile.Name = "radioFile";
			this.radioFile.Text = "File View";
			this.radioFile.Checked = false;

			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(32, 88);
			this.okButton.Size = new System.Drawing.Size(80, 30);
			this.okButton.Name = "okButton";
			this.okButton.Text = "OK";

			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(140, 88);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(80, 30);
			this.cancelButton.Text = "cancel";

			// Enter and Escape close the dialog through the buttons' DialogResult values.
			AcceptButton = okButton;
			CancelButton = cancelButton;

			ClientSize = new System.Drawing.Size(252, 128);
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			this.Name = "NameDialog";
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			StartPosition = FormStartPosition.CenterParent;
			this.Text = "Enter View Name...";

			this.Controls.Add(l);
			this.Controls.Add(this.textBox);
			this.Controls.Add(this.radioList);
			this.Controls.Add(this.radioFile);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);

			this.ResumeLayout(false);
#endregion
		}
		/// <summary>
		/// Gets or sets the entry for the name ox the new view
		/// </summary>
		public string Entry { get { return textBox.Text; } set { textBox.Text = value; } }
		/// <summary>
		/// Gets or sets a value indicating whether the list view is chosen (else the file view)
		/// </summary>
		public bool ListViewChecked { get { return radioList.Checked; } set { radioList.Checked = value; } }
		/// <summary>
		/// Gets or sets a value indicating whether the view is selectable
		/// </summary>
		public bool ViewSelectable { get { return radioList.Enabled; }
			// Disabling the choice forces the list view, which also re-enables the name box
			// through OnCheckedChanged. The getter reports only radioList's state.
			set { radioList.Enabled = radioFile.Enabled = value; if( !value ) { radioList.Checked = true; } } }

		private void OnCheckedChanged(object sender, EventArgs e)
		{
			// A name is entered only for a list view, and choosing the file view disables the box.
			textBox.Enabled = radioList.Checked;
		}
		/// <summary>
		/// Moves the focus to the control following the cancel button when we are shown
		/// </summary>
		/// <param name="e">never mind</param>
		protected override void OnVisibleChanged(EventArgs e)
		{
			if( this.Visible )
			{
				// The search wraps past the last control to the first tab stop in the order the
				// controls were added, so the name box gets focus when it is enabled.
				this.SelectNextControl( cancelButton, true, true, false, true );
			}
			base.OnVisibleChanged (e);
		}
	}
}
