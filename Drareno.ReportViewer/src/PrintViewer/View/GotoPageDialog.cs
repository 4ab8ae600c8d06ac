using System;
using System.Drawing;
using System.Windows.Forms;
using Drareno.Controls;

namespace Drareno.PrintViewer.View {
	
	/// <summary>
	/// This dialog is shown if the user wants to jump to a particular page in the file. Offers a
	/// simple field to enter the target page number.
	/// </summary>
	public class GotoPageDialog : Form {
		
		private Button ok;
		private Button cancel;
		/// <summary>
		/// Restricted to positive integers with no decimals, so PageNumber's cast to int drops
		/// nothing.
		/// </summary>
		private MagicTextBox pnrBox;
		
		/// <summary>
		/// Creates a new instance of the dialog.
		/// </summary>
		/// <param name="owner">The owner of the dialog.</param>
		public GotoPageDialog(Form owner) {

			// Init the form.
			Owner = owner;

			// Init the resources.
			ok = new FlatButton();
			cancel = new FlatButton();
			Label pnrLabel = new Label();
			pnrBox = new MagicTextBox();

			// this
			this.SuspendLayout();

			// pnrLabel
			pnrLabel.Location = new System.Drawing.Point(8, 8);
			pnrLabel.Size = new System.Drawing.Size(96, 24);
			pnrLabel.Name = "pnrLabel";
			pnrLabel.Text = "Page Number:";
			pnrLabel.TextAlign = ContentAlignment.MiddleLeft;
			pnrLabel.TabIndex = 1;
			
			// pnrBox
			pnrBox.Location = new System.Drawing.Point(104, 8);
			pnrBox.Size = new System.Drawing.Size(64, 20);
			pnrBox.Domain = TextBoxDomain.PositiveIntegers;
			// The box starts at page 1. Callers can override this with PageNumber before showing
			// the dialog.
			pnrBox.Number = 1;
			pnrBox.TextAlign = HorizontalAlignment.Right;
			pnrBox.Precision = 0;
			pnrBox.TabIndex = 2;

			// ok
			ok.DialogResult = DialogResult.OK;
			ok.Location = new System.Drawing.Point(16, 48);
			ok.Size = new System.Drawing.Size(64, 24);
			ok.Name = "ok";
			ok.Text = "OK";
			ok.TabIndex = 3;

			// cancel
			cancel.DialogResult = DialogResult.Cancel;
			cancel.Location = new System.Drawing.Point(104, 48);
			cancel.Size = new System.Drawing.Size(64, 24);
			cancel.Name = "cancel";
			cancel.Text = "cancel";
			cancel.TabIndex = 4;

			// this
			AcceptButton = ok;
			CancelButton = cancel;
			AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			ClientSize = new System.Drawing.Size(186, 82);
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			StartPosition = FormStartPosition.CenterParent;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			this.Name = "GotoPageDialog";
			this.Text = "Goto Page...";
			
			// Drop controls
			this.Controls.Add(pnrBox);
			this.Controls.Add(pnrLabel);
			this.Controls.Add(cancel);
			this.Controls.Add(ok);

			this.ResumeLayout(false);
		}

		/// <summary>
		/// Specifies the desired page number to be set.
		/// </summary>
		public int PageNumber {
			get { return (int) pnrBox.Number; }
			set { pnrBox.Number = value; }
		}

		/// <summary>
		/// Focus moves to the number box every time visibility changes, so the user can type a page
		/// number right away when the dialog opens.
		/// </summary>
		protected override void OnVisibleChanged(EventArgs e) {
			pnrBox.Focus();
			base.OnVisibleChanged (e);
		}
	}
}
