/*
 * Builds a fixed tool window for the bar's button style, orientation, topmost flag and docking
 * edge, and exposes each setting as a property that the owning bar writes before showing the
 * dialog and reads afterwards. Every way out of the dialog calls the bar's CloseConfig, with true
 * only for OK: the OK and Cancel buttons, Enter and Escape, and the close box. The form never
 * closes itself, so the same instance is reused each time.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Drareno.Controls;

namespace Drareno.Applic
{
	/// <summary>
	/// Settings of the service bar: button style, orientation, on top and screen edge. OK and
	/// Cancel hand back to the bar, which hides the dialog and takes the values on OK.
	/// </summary>
	internal class ConfigDialog : Form
	{
		private ApplicBar _bar;
		private RadioButton _imageLeft;
		private RadioButton _imageTop;
		private RadioButton _imageOnly;
		private CheckBox _horizontal;
		private CheckBox _onTop;
		private ComboBox _edge;

		internal ConfigDialog(ApplicBar bar)
		{
			_bar = bar;

			GroupBox styleBox = new GroupBox();
			_imageLeft = new RadioButton();
			_imageTop = new RadioButton();
			_imageOnly = new RadioButton();
			_horizontal = new CheckBox();
			_onTop = new CheckBox();
			Label edgeLabel = new Label();
			_edge = new ComboBox();
			Button ok = new FlatButton();
			Button cancel = new FlatButton();

			// Layout is suspended while the controls are placed and resumed once all of them are
			// added.
			SuspendLayout();

			styleBox.Text = "Buttons";
			styleBox.Name = "styleBox";
			styleBox.Location = new Point(8, 8);
			styleBox.Size = new Size(200, 96);
			_imageLeft.Text = "Image left of text";
			_imageLeft.Name = "imageLeft";
			_imageLeft.Location = new Point(12, 20);
			_imageLeft.Size = new Size(180, 20);
			_imageTop.Text = "Image above text";
			_imageTop.Name = "imageTop";
			_imageTop.Location = new Point(12, 44);
			_imageTop.Size = new Size(180, 20);
			_imageOnly.Text = "Image only";
			_imageOnly.Name = "imageOnly";
			_imageOnly.Location = new Point(12, 68);
			_imageOnly.Size = new Size(180, 20);
			// The three radio buttons share the group box, so Windows Forms keeps at most one of
			// them checked.
			styleBox.Controls.AddRange(new Control[] { _imageLeft, _imageTop, _imageOnly });

			_horizontal.Text = "Horizontal";
			_horizontal.Name = "horizontal";
			_horizontal.Location = new Point(20, 112);
			_horizontal.Size = new Size(180, 20);

			_onTop.Text = "Always on Top";
			_onTop.Name = "onTop";
			_onTop.Location = new Point(20, 136);
			_onTop.Size = new Size(180, 20);

			edgeLabel.Text = "Screen edge:";
			edgeLabel.Name = "edgeLabel";
			edgeLabel.Location = new Point(20, 166);
			edgeLabel.Size = new Size(80, 20);

			_edge.DropDownStyle = ComboBoxStyle.DropDownList;
			_edge.Name = "edge";
			_edge.Location = new Point(104, 164);
			_edge.Size = new Size(104, 21);
			// The items are the enum values themselves, so Edge can cast SelectedItem straight
			// back to AppBarEdges.
			_edge.Items.AddRange(new object[] { AppBarEdges.Left, AppBarEdges.Top, AppBarEdges.Right, AppBarEdges.Bottom, AppBarEdges.Float });

			ok.Text = "OK";
			ok.Name = "ok";
			ok.Location = new Point(24, 200);
			ok.Size = new Size(80, 28);
			ok.Click += new EventHandler(OnClickOk);

			cancel.Text = "Cancel";
			cancel.Name = "cancel";
			cancel.Location = new Point(116, 200);
			cancel.Size = new Size(80, 28);
			cancel.Click += new EventHandler(OnClickCancel);

			Controls.AddRange(new Control[] { styleBox, _horizontal, _onTop, edgeLabel, _edge, ok, cancel });
			// Enter and Escape click OK and Cancel, so they reach the bar through the same
			// handlers.
			AcceptButton = ok;
			CancelButton = cancel;
			ClientSize = new Size(216, 240);
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			TopMost = true;
			StartPosition = FormStartPosition.CenterScreen;
			Name = "ConfigDialog";
			Text = "Configure Service Bar";

			// False skips an immediate layout pass; every control already has a fixed position and
			// size.
			ResumeLayout(false);
		}

		internal LayoutStyle ButtonStyle
		{
			get
			{
				// The buttons are tested in order; if none is checked, ImageLeft is returned.
				if (_imageTop.Checked) return LayoutStyle.ImageTop;
				if (_imageOnly.Checked) return LayoutStyle.ImageOnly;
				return LayoutStyle.ImageLeft;
			}
			set
			{
				// Each button is set to whether it matches, so a value other than these three
				// unchecks all of them, and the getter then reports ImageLeft.
				_imageLeft.Checked = value == LayoutStyle.ImageLeft;
				_imageTop.Checked = value == LayoutStyle.ImageTop;
				_imageOnly.Checked = value == LayoutStyle.ImageOnly;
			}
		}

		internal bool Horizontal
		{
			get { return _horizontal.Checked; }
			set { _horizontal.Checked = value; }
		}

		internal bool OnTop
		{
			get { return _onTop.Checked; }
			set { _onTop.Checked = value; }
		}

		internal AppBarEdges Edge
		{
			// Before any item is selected, for example before Edge is first set, Float is
			// returned.
			get { return _edge.SelectedItem != null ? (AppBarEdges)_edge.SelectedItem : AppBarEdges.Float; }
			set { _edge.SelectedItem = value; }
		}

		private void OnClickOk(object sender, EventArgs e)
		{
			_bar.CloseConfig(true);
		}

		private void OnClickCancel(object sender, EventArgs e)
		{
			_bar.CloseConfig(false);
		}

		/// <summary>
		/// Closing the window cancels the changes; the dialog is only hidden, to be shown again.
		/// </summary>
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			// Only a close started by the user is turned into a cancel; closes for any other
			// reason pass through unchanged.
			if (e.CloseReason == CloseReason.UserClosing)
			{
				// Cancelling keeps the form alive, so the bar can hide it now and show it again
				// later.
				e.Cancel = true;
				_bar.CloseConfig(false);
			}
			base.OnFormClosing(e);
		}
	}
}
