/*
 * Builds a fixed-size dialog with an unsigned-real scan-speed field and a two-entry mode list. OK
 * and Cancel set DialogResult, so the caller reads the public txtScanSpeed and cboExecMode after
 * ShowDialog.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

namespace RalraNor.Gear
{
	/// <summary>
	/// Scan settings of the bevel measurement (FormBVGMeasure's Scan setting button): scan speed
	/// and execution mode. Index 1 of cboExecMode matches the scanned points to the nominal row.
	/// </summary>
	public class FormBVGScanParams : System.Windows.Forms.Form
	{
		private Label lblScanSpeed;
		public RalraNor.TalroTor.InputTextBox txtScanSpeed;
		private Label lblExecMode;
		/// <summary>
		/// DropDownList style means SelectedIndex stays -1 until the caller sets it; entry order is
		/// the ExecModeDefined key, then the ExecModeRelearn key.
		/// </summary>
		public ComboBox cboExecMode;
		private Button btnOK;
		private Button btnCancel;

		public FormBVGScanParams()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			ResourceManager rm = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());
			this.lblScanSpeed = new Label();
			this.txtScanSpeed = new RalraNor.TalroTor.InputTextBox(RalraNor.TalroTor.InputTypeEnum.UnsignedReal);
			this.lblExecMode = new Label();
			this.cboExecMode = new ComboBox();
			this.btnOK = new Button();
			this.btnCancel = new Button();
			this.SuspendLayout();
			this.lblScanSpeed.Location = new Point(12, 15);
			this.lblScanSpeed.Size = new Size(120, 20);
			this.lblScanSpeed.Text = rm.GetString("ScanSpeed");
			this.txtScanSpeed.Location = new Point(140, 12);
			this.txtScanSpeed.Size = new Size(120, 20);
			this.txtScanSpeed.Name = "txtScanSpeed";
			this.lblExecMode.Location = new Point(12, 45);
			this.lblExecMode.Size = new Size(120, 20);
			this.lblExecMode.Text = rm.GetString("ExecutionMode");
			this.cboExecMode.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cboExecMode.Location = new Point(140, 42);
			this.cboExecMode.Size = new Size(120, 21);
			this.cboExecMode.Name = "cboExecMode";
			this.cboExecMode.Items.AddRange(new object[] { rm.GetString("ExecModeDefined"), rm.GetString("ExecModeRelearn") });
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Location = new Point(104, 80);
			this.btnOK.Size = new Size(75, 24);
			this.btnOK.Text = "OK";
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(185, 80);
			this.btnCancel.Size = new Size(75, 24);
			this.btnCancel.Text = rm.GetString("Cancel");
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(274, 116);
			this.Controls.Add(this.lblScanSpeed);
			this.Controls.Add(this.txtScanSpeed);
			this.Controls.Add(this.lblExecMode);
			this.Controls.Add(this.cboExecMode);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Name = "FormBVGScanParams";
			this.Text = "Scan settings";
			this.ResumeLayout(false);
		}
	}
}
