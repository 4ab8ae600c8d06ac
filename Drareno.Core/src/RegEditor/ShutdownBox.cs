/*
 * Builds a fixed, always-on-top dialog asking whether to shut down all services; the caller shows
 * it and reads DialogResult. A label, an icon button and two text buttons are laid out between
 * SuspendLayout and ResumeLayout. The icon and Shutdown buttons both answer OK, while cancel
 * answers Cancel.
 */
using System.Windows.Forms;
using System.Drawing;
using Drareno.Icons;
using Drareno.Controls;

namespace Drareno.RegEditor
{
	/// <summary>
	/// Display a &quot;Shutdown Now!&quot; dialog box. Use DialogResult
	/// to find out if the user agreed or not.
	/// </summary>
	internal class ShutdownBox : System.Windows.Forms.Form
	{
    /// <summary>
    /// Initializes the dialog form.
    /// </summary>
    public ShutdownBox()
    {	
      FlatButton ok = new FlatButton();
      FlatButton cancel = new FlatButton();
      FlatButton pic = new FlatButton();
      Label label = new Label();

      // Layout is suspended while the four controls are placed and added, then resumed at the end
      // without forcing an immediate layout pass.
      SuspendLayout();
      // 
      // pic
      // 
      pic.Location = new System.Drawing.Point (16, 16);
      pic.FlatStyle = FlatStyle.Popup;
      pic.Size = new System.Drawing.Size(49, 49);
      pic.BackgroundImage = IconLoader.LoadImage ("ExitLarge.ico");
      pic.BackColor = System.Drawing.SystemColors.Control;
      // Giving the icon button a DialogResult makes clicking the icon confirm the shutdown, just
      // like the Shutdown button.
      pic.DialogResult = DialogResult.OK;
      // 
      // label
      // 
      label.Location = new System.Drawing.Point (80, 16);
      label.Size = new System.Drawing.Size(200, 48);
      label.Name = "label";
      label.Text = "Really Shutdown all Services?";
      label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // ok
      // 
      ok.BackColor = System.Drawing.Color.WhiteSmoke;
      ok.DialogResult = DialogResult.OK;
      ok.ForeColor = System.Drawing.Color.DarkRed;
      ok.Location = new System.Drawing.Point(16, 80);
      ok.Size = new System.Drawing.Size(120, 32);
      ok.Name = "shutdown";
      ok.Text = "Shutdown";
      // 
      // cancel
      // 
      cancel.BackColor = System.Drawing.Color.WhiteSmoke;
      cancel.DialogResult = DialogResult.Cancel;
      cancel.ForeColor = System.Drawing.SystemColors.ControlText;
      cancel.Location = new System.Drawing.Point(152, 80);
      cancel.Size = new System.Drawing.Size(120, 32);
      cancel.Name = "cancel";
      cancel.Text = "cancel";

      // 
      // ShutdownBox
      // 
      Controls.Add (pic);
      Controls.Add (label);
      Controls.Add (ok);
      Controls.Add (cancel);
      // Enter clicks Shutdown and Escape clicks cancel, so keyboard answers give OK and Cancel.
      AcceptButton = ok;
      CancelButton = cancel;
      ClientSize = new System.Drawing.Size(290, 126);
      // Hides the title-bar buttons, leaving the dialog's own buttons as the visible way to
      // answer.
      ControlBox = false;
      TopMost = true;
      MaximizeBox = false;
      MinimizeBox = false;
      Icon= IconLoader.LoadIcon ("ExitLarge.ico");
      FormBorderStyle = FormBorderStyle.FixedToolWindow;
      StartPosition = FormStartPosition.CenterScreen;
      this.Font = new Font("Microsoft Sans Serif", 9.0f, FontStyle.Bold,GraphicsUnit.Point);
      Name = "ShutdownBox";
      Text = "Confirm Shutdown...";
      ResumeLayout(false);
    }


	}
}
