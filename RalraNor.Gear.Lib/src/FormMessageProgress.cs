using System;
using System.Drawing;
using System.Windows.Forms;

namespace RalraNor.Gear
{
	/// <summary>
	/// Progress window shown while a part program is being created (PartProgramWrapper.frmMsg):
	/// the callers set lblMessage and progressBarMsg and poll StopNow, which the Stop button sets.
	/// </summary>
	public class FormMessageProgress : Form
	{
		public Label lblMessage;
		public ProgressBar progressBarMsg;
		private Button btnStop;

		/// <summary>
		/// Set by the Stop button; the callers reset it before each run.
		/// </summary>
		public bool StopNow;

		public FormMessageProgress()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.lblMessage = new Label();
			this.progressBarMsg = new ProgressBar();
			this.btnStop = new Button();
			this.SuspendLayout();
			this.lblMessage.Location = new Point(12, 12);
			this.lblMessage.Size = new Size(360, 36);
			this.lblMessage.Name = "lblMessage";
			this.progressBarMsg.Location = new Point(12, 54);
			this.progressBarMsg.Size = new Size(360, 20);
			this.progressBarMsg.Name = "progressBarMsg";
			this.btnStop.Location = new Point(297, 84);
			this.btnStop.Size = new Size(75, 24);
			this.btnStop.Name = "btnStop";
			this.btnStop.Text = "Stop";
			this.btnStop.Click += new EventHandler(this.btnStop_Click);
			this.ClientSize = new Size(384, 118);
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.progressBarMsg);
			this.Controls.Add(this.btnStop);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.ControlBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Name = "FormMessageProgress";
			this.ResumeLayout(false);
		}

		private void btnStop_Click(object sender, EventArgs e)
		{
			StopNow = true;
		}
	}
}
