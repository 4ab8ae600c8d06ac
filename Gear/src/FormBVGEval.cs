/*
 * Collects report header text, the choice of topography and pitch analyses and an output choice in
 * an MDI child dialog, and writes them into the main window's bevel analysis. Apply only copies
 * these values and refreshes the main window, while OK copies them, evaluates the gear, then
 * creates, shows and outputs the reports through the main window's report server. The dialog's
 * isDirty flag is set by check box and text edits and merged into the main window's own flag.
 * Output file naming, paths and printer use are read from the main window's regKeys settings.
 * Closing the dialog records its window state and resets the main window's status for the
 * evaluation window.
 */
using System;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

using RalraNor.Gear.SpiralBevelGear.Lib;
using Microsoft.Win32;



namespace RalraNor.Gear
{
	/// <summary>
	/// This dialog selects topography and pitch analyses, copies the report header fields into the
	/// main window's bevel analysis, then evaluates the gear and creates, shows and outputs the
	/// reports.
	/// </summary>
	public class FormBVGEval : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Set by every check box toggle and header text edit and never cleared in this class, so
		/// after one change every later Apply or OK marks the main window dirty through
		/// UpdateWindow.
		/// </summary>
		private bool isDirty;

		public System.Windows.Forms.CheckBox chkTopograph;
		private System.Windows.Forms.GroupBox grpAnalysisOptions;
		private System.Windows.Forms.GroupBox grpPlotInformation;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label lblPartNumber;
		public System.Windows.Forms.TextBox txtProgNumber;
		private System.Windows.Forms.Label lblNotation;
		public System.Windows.Forms.TextBox txtNotation;
		public System.Windows.Forms.TextBox txtSerialNumber;
		private System.Windows.Forms.Label lblSerialNumber;
		private System.Windows.Forms.Label lblInspector;
		public System.Windows.Forms.TextBox txtInspector;
		private System.Windows.Forms.Label lblMachineID;
		public System.Windows.Forms.TextBox txtMachineID;
		private System.Windows.Forms.Label lblDateTime;
		public System.Windows.Forms.TextBox txtDateTime;
		private System.Windows.Forms.Label lblDisplayPrint;
		public System.Windows.Forms.ComboBox cboDisplayPrint;
		public System.Windows.Forms.CheckBox chkPitch;
		public System.Windows.Forms.CheckBox chkProfile;
		public System.Windows.Forms.CheckBox chkFlankLine;
		public System.Windows.Forms.TextBox txtPartMachineNo;
		private System.Windows.Forms.Label lblPartMachineNo;
		public System.Windows.Forms.TextBox txtDrawingNo;
		private System.Windows.Forms.Label lblDrawingNo;
		private System.Windows.Forms.SplitContainer splitContainer1;
		public System.Windows.Forms.Label lblTitle;
		private PictureBox pictureBoxReport;
		private Label label2;
		private Button btnApply;
		private TableLayoutPanel tableLayoutPanel1;
		#region "Basic Function"			
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		/// <summary>
		/// Controls take their texts and layout from the form's resources. The seven editable
		/// header boxes share one TextChanged handler, and both check boxes share one Validating
		/// handler. The date/time box is read-only, has no handler and is not copied by ApplyData.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBVGEval));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.pictureBoxReport = new System.Windows.Forms.PictureBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.grpAnalysisOptions = new System.Windows.Forms.GroupBox();
            this.chkTopograph = new System.Windows.Forms.CheckBox();
            this.chkPitch = new System.Windows.Forms.CheckBox();
            this.grpPlotInformation = new System.Windows.Forms.GroupBox();
            this.txtPartMachineNo = new System.Windows.Forms.TextBox();
            this.lblPartMachineNo = new System.Windows.Forms.Label();
            this.txtDrawingNo = new System.Windows.Forms.TextBox();
            this.lblDrawingNo = new System.Windows.Forms.Label();
            this.txtDateTime = new System.Windows.Forms.TextBox();
            this.lblDateTime = new System.Windows.Forms.Label();
            this.txtMachineID = new System.Windows.Forms.TextBox();
            this.lblMachineID = new System.Windows.Forms.Label();
            this.txtInspector = new System.Windows.Forms.TextBox();
            this.lblInspector = new System.Windows.Forms.Label();
            this.txtSerialNumber = new System.Windows.Forms.TextBox();
            this.txtNotation = new System.Windows.Forms.TextBox();
            this.lblNotation = new System.Windows.Forms.Label();
            this.txtProgNumber = new System.Windows.Forms.TextBox();
            this.lblPartNumber = new System.Windows.Forms.Label();
            this.lblSerialNumber = new System.Windows.Forms.Label();
            this.lblDisplayPrint = new System.Windows.Forms.Label();
            this.cboDisplayPrint = new System.Windows.Forms.ComboBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxReport)).BeginInit();
            this.grpAnalysisOptions.SuspendLayout();
            this.grpPlotInformation.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
            this.splitContainer1.Panel1.Controls.Add(this.pictureBoxReport);
            this.splitContainer1.Panel1.Controls.Add(this.lblTitle);
            this.splitContainer1.Panel1.Controls.Add(this.grpAnalysisOptions);
            this.splitContainer1.Panel1.Controls.Add(this.grpPlotInformation);
            this.splitContainer1.Panel1.Controls.Add(this.lblDisplayPrint);
            this.splitContainer1.Panel1.Controls.Add(this.cboDisplayPrint);
            // 
            // splitContainer1.Panel2
            // 
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            this.splitContainer1.Panel2.Controls.Add(this.tableLayoutPanel1);
            this.splitContainer1.Panel2.Controls.Add(this.label2);
            // 
            // pictureBoxReport
            // 
            resources.ApplyResources(this.pictureBoxReport, "pictureBoxReport");
            this.pictureBoxReport.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureBoxReport.Name = "pictureBoxReport";
            this.pictureBoxReport.TabStop = false;
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.lblTitle.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblTitle.Name = "lblTitle";
            // 
            // grpAnalysisOptions
            // 
            resources.ApplyResources(this.grpAnalysisOptions, "grpAnalysisOptions");
            this.grpAnalysisOptions.Controls.Add(this.chkTopograph);
            this.grpAnalysisOptions.Controls.Add(this.chkPitch);
            this.grpAnalysisOptions.Name = "grpAnalysisOptions";
            this.grpAnalysisOptions.TabStop = false;
            // 
            // chkTopograph
            // 
            resources.ApplyResources(this.chkTopograph, "chkTopograph");
            this.chkTopograph.Name = "chkTopograph";
            this.chkTopograph.CheckedChanged += new System.EventHandler(this.chkTopograph_CheckedChanged);
            this.chkTopograph.Validating += new System.ComponentModel.CancelEventHandler(this.chkEvalItems_Validating);
            // 
            // chkPitch
            // 
            resources.ApplyResources(this.chkPitch, "chkPitch");
            this.chkPitch.Name = "chkPitch";
            this.chkPitch.CheckedChanged += new System.EventHandler(this.chkPitch_CheckedChanged);
            this.chkPitch.Validating += new System.ComponentModel.CancelEventHandler(this.chkEvalItems_Validating);
            // 
            // grpPlotInformation
            // 
            resources.ApplyResources(this.grpPlotInformation, "grpPlotInformation");
            this.grpPlotInformation.Controls.Add(this.txtPartMachineNo);
            this.grpPlotInformation.Controls.Add(this.lblPartMachineNo);
            this.grpPlotInformation.Controls.Add(this.txtDrawingNo);
            this.grpPlotInformation.Controls.Add(this.lblDrawingNo);
            this.grpPlotInformation.Controls.Add(this.txtDateTime);
            this.grpPlotInformation.Controls.Add(this.lblDateTime);
            this.grpPlotInformation.Controls.Add(this.txtMachineID);
            this.grpPlotInformation.Controls.Add(this.lblMachineID);
            this.grpPlotInformation.Controls.Add(this.txtInspector);
            this.grpPlotInformation.Controls.Add(this.lblInspector);
            this.grpPlotInformation.Controls.Add(this.txtSerialNumber);
            this.grpPlotInformation.Controls.Add(this.txtNotation);
            this.grpPlotInformation.Controls.Add(this.lblNotation);
            this.grpPlotInformation.Controls.Add(this.txtProgNumber);
            this.grpPlotInformation.Controls.Add(this.lblPartNumber);
            this.grpPlotInformation.Controls.Add(this.lblSerialNumber);
            this.grpPlotInformation.Name = "grpPlotInformation";
            this.grpPlotInformation.TabStop = false;
            // 
            // txtPartMachineNo
            // 
            resources.ApplyResources(this.txtPartMachineNo, "txtPartMachineNo");
            this.txtPartMachineNo.Name = "txtPartMachineNo";
            this.txtPartMachineNo.TextChanged += new System.EventHandler(this.txtPlotInformation_TextChanged);
            // 
            // lblPartMachineNo
            // 
            resources.ApplyResources(this.lblPartMachineNo, "lblPartMachineNo");
            this.lblPartMachineNo.Name = "lblPartMachineNo";
            // 
            // txtDrawingNo
            // 
            resources.ApplyResources(this.txtDrawingNo, "txtDrawingNo");
            this.txtDrawingNo.Name = "txtDrawingNo";
            this.txtDrawingNo.TextChanged += new System.EventHandler(this.txtPlotInformation_TextChanged);
            // 
            // lblDrawingNo
            // 
            resources.ApplyResources(this.lblDrawingNo, "lblDrawingNo");
            this.lblDrawingNo.Name = "lblDrawingNo";
            // 
            // txtDateTime
            // 
            resources.ApplyResources(this.txtDateTime, "txtDateTime");
            this.txtDateTime.Name = "txtDateTime";
            this.txtDateTime.ReadOnly = true;
            // 
            // lblDateTime
            // 
            resources.ApplyResources(this.lblDateTime, "lblDateTime");
            this.lblDateTime.Name = "lblDateTime";
            // 
            // txtMachineID
            // 
            resources.ApplyResources(this.txtMachineID, "txtMachineID");
            this.txtMachineID.Name = "txtMachineID";
            this.txtMachineID.TextChanged += new System.EventHandler(this.txtPlotInformation_TextChanged);
            // 
            // lblMachineID
            // 
            resources.ApplyResources(this.lblMachineID, "lblMachineID");
            this.lblMachineID.Name = "lblMachineID";
            // 
            // txtInspector
            // 
            resources.ApplyResources(this.txtInspector, "txtInspector");
            this.txtInspector.Name = "txtInspector";
            this.txtInspector.TextChanged += new System.EventHandler(this.txtPlotInformation_TextChanged);
            // 
            // lblInspector
            // 
            resources.ApplyResources(this.lblInspector, "lblInspector");
            this.lblInspector.Name = "lblInspector";
            // 
            // txtSerialNumber
            // 
            resources.ApplyResources(this.txtSerialNumber, "txtSerialNumber");
            this.txtSerialNumber.Name = "txtSerialNumber";
            this.txtSerialNumber.TextChanged += new System.EventHandler(this.txtPlotInformation_TextChanged);
            // 
            // txtNotation
            // 
            resources.ApplyResources(this.txtNotation, "txtNotation");
            this.txtNotation.Name = "txtNotation";
            this.txtNotation.TextChanged += new System.EventHandler(this.txtPlotInformation_TextChanged);
            // 
            // lblNotation
            // 
            resources.ApplyResources(this.lblNotation, "lblNotation");
            this.lblNotation.Name = "lblNotation";
            // 
            // txtProgNumber
            // 
            resources.ApplyResources(this.txtProgNumber, "txtProgNumber");
            this.txtProgNumber.Name = "txtProgNumber";
            this.txtProgNumber.TextChanged += new System.EventHandler(this.txtPlotInformation_TextChanged);
            // 
            // lblPartNumber
            // 
            resources.ApplyResources(this.lblPartNumber, "lblPartNumber");
            this.lblPartNumber.Name = "lblPartNumber";
            // 
            // lblSerialNumber
            // 
            resources.ApplyResources(this.lblSerialNumber, "lblSerialNumber");
            this.lblSerialNumber.Name = "lblSerialNumber";
            // 
            // lblDisplayPrint
            // 
            resources.ApplyResources(this.lblDisplayPrint, "lblDisplayPrint");
            this.lblDisplayPrint.Name = "lblDisplayPrint";
            // 
            // cboDisplayPrint
            // 
            resources.ApplyResources(this.cboDisplayPrint, "cboDisplayPrint");
            this.cboDisplayPrint.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDisplayPrint.Items.AddRange(new object[] {
            resources.GetString("cboDisplayPrint.Items"),
            resources.GetString("cboDisplayPrint.Items1")});
            this.cboDisplayPrint.Name = "cboDisplayPrint";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.btnOK, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnApply, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnCancel, 0, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnApply
            // 
            resources.ApplyResources(this.btnApply, "btnApply");
            this.btnApply.Name = "btnApply";
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label2.Name = "label2";
            // 
            // FormBVGEval
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.splitContainer1);
            this.MinimizeBox = false;
            this.Name = "FormBVGEval";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormBVGEval_FormClosed);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxReport)).EndInit();
            this.grpAnalysisOptions.ResumeLayout(false);
            this.grpAnalysisOptions.PerformLayout();
            this.grpPlotInformation.ResumeLayout(false);
            this.grpPlotInformation.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion


		private ResourceManager ResourceMgr
		{
			get
			{
				// A new ResourceManager is built on every access. Strings are looked up under
				// "Gear.strings" in this assembly.
				return new ResourceManager("Gear.strings", 
						System.Reflection.Assembly.GetExecutingAssembly());
			}
		}


		private FormMain GearMainWindow
		{
			get
			{
				// This relies on the constructor having set a FormMain as MdiParent. Any other
				// parent type makes the cast throw.
				return (FormMain)MdiParent;
			}
		}


		/// <summary>
		/// The main window must be passed in here, because every later use of GearMainWindow casts
		/// MdiParent back to FormMain.
		/// </summary>
		public FormBVGEval(FormMain main)
		{
			InitializeComponent();
			MdiParent = main;
		}


		#region "Private Function"
		/// <summary>
		/// On close, the dialog saves its maximized state and tells the main window that the
		/// evaluation window is closed. It also clears the status text and resets the toolbar.
		/// </summary>
		private void FormBVGEval_FormClosed(object sender, FormClosedEventArgs e)
		{
			// The stored maximized state is what the next OK reads to decide whether to hide the
			// dialog.
			UpdateWindowSize();
			GearMainWindow.isEvalWindowOpened = false;
			GearMainWindow.lblMessage.Text = "";
			GearMainWindow.ResetToolbarCheckedState();
		}


		/// <summary>
		/// Recomputes OK, enables Apply and marks the dialog dirty on every toggle, even one that
		/// restores the earlier state.
		/// </summary>
		private void chkTopograph_CheckedChanged(object sender, EventArgs e)
		{
			ValidateAll();
			btnApply.Enabled = true;
			isDirty = true;	
		}

		/// <summary>
		/// Same steps as the topography handler, so either box alone keeps OK enabled.
		/// </summary>
		private void chkPitch_CheckedChanged(object sender, EventArgs e)
		{
			ValidateAll();
			btnApply.Enabled = true;
			isDirty = true;	
		}


		private void txtQualityNumber_Validating(object sender, CancelEventArgs e)
		{
			TextBox textBox = (TextBox)sender;

			if(textBox.Text.Length == 0)
			{
				textBox.BackColor = Color.Yellow;
				textBox.Tag = false;
			}
			else
			{
				textBox.BackColor = SystemColors.Window;
				textBox.Tag = true;
			}
			
			ValidateAll();
		}


		private void txtQualityNumber_TextChanged(object sender, EventArgs e)
		{
			TextBox textBox = (TextBox)sender;
			
			textBox.Text = textBox.Text.Trim();
		
			if(textBox.Text.Length != 0 && textBox.Text != "")
			{
				textBox.BackColor = Color.White;
				textBox.Tag = true;
				ValidateAll();
			}
			else
			{
				textBox.BackColor = Color.Yellow;
				textBox.Tag = false;
				ValidateAll();
			}
		}
		

		/// <summary>
		/// Copies the checked state into the check box's Tag when it is validated, then recomputes
		/// OK from the check boxes themselves.
		/// </summary>
		private void chkEvalItems_Validating(object sender, CancelEventArgs e)
		{
			CheckBox checkBox = (CheckBox)sender;
			checkBox.Tag = checkBox.Checked;
			
			ValidateAll();
		}


		/// <summary>
		/// Apply is not tied to this check, so Apply can still store both analysis flags as false.
		/// </summary>
		private void ValidateAll()
		{
			// OK is enabled only while at least one analysis is selected.
			btnOK.Enabled = chkTopograph.Checked ||
							chkPitch.Checked;
		}


		/// <summary>
		/// Called from OK and from the close handler, so the flag always reflects the last of these
		/// two events.
		/// </summary>
		private void UpdateWindowSize()
		{
			// A minimized window leaves the stored maximized state unchanged.
			if (WindowState == FormWindowState.Maximized)
				GearMainWindow.isSubWindowMaximized = true;
			else if (WindowState == FormWindowState.Normal)
				GearMainWindow.isSubWindowMaximized = false;
		}


		private void UpdateWindow()
		{
			// The OR keeps the main window dirty once it is set. Applying unchanged data never
			// clears it.
			GearMainWindow.isDirty = GearMainWindow.isDirty || isDirty;
			// Caption and item tree are refreshed after the dirty flag is merged, so anything they
			// read from it sees the new value.
			GearMainWindow.UpdateCaption();
			GearMainWindow.UpdateItemsTree();
		}

		
		private bool IsWindowMaximized()
		{
			return GearMainWindow.isSubWindowMaximized;
		}

		#endregion
		

		#region "Error Message Function"
		/// <summary>
		/// Shows a modal box with a stop icon and the localized "Error" caption; no exception is
		/// raised.
		/// </summary>
		private void ThrowErrorMessage(string ErrorMessage)
		{
			MessageBox.Show(ErrorMessage, ResourceMgr.GetString("Error"), 
				MessageBoxButtons.OK,MessageBoxIcon.Stop);
		}


		#endregion

		#region "Evaluation Function"
		/// <summary>
		/// Header texts are copied as typed, without trimming. evaBevel must already exist, since
		/// the null test in EvaluateGear runs only after this method. It returns true in every
		/// case, so both callers always continue past their checks.
		/// </summary>
		private bool ApplyData()
		{
			GearMainWindow.evaBevel.plotInfo.Inspector = txtInspector.Text;
			GearMainWindow.evaBevel.plotInfo.MachineID = txtMachineID.Text;
			GearMainWindow.evaBevel.plotInfo.Notation = txtNotation.Text;
			GearMainWindow.evaBevel.plotInfo.ProgramNo = txtProgNumber.Text;
			GearMainWindow.evaBevel.plotInfo.SerialNumber = txtSerialNumber.Text;
			GearMainWindow.evaBevel.plotInfo.DrawingNo = txtDrawingNo.Text; 
			GearMainWindow.evaBevel.plotInfo.PartNumber = txtPartMachineNo.Text; 

			GearMainWindow.evaBevel.IsTopographyNeeded = chkTopograph.Checked;
			GearMainWindow.evaBevel.IsPitchNeeded = chkPitch.Checked;
			// This stores the combo box index, which is -1 when nothing is selected.
			GearMainWindow.evaBevel.OutputType = cboDisplayPrint.SelectedIndex;

			return true;
		}


		/// <summary>
		/// Apply stores the fields and refreshes the main window but runs no evaluation, and Apply
		/// stays enabled afterwards.
		/// </summary>
		private void btnApply_Click(object sender, EventArgs e)
		{
			if(!ApplyData())
				return;

			UpdateWindow();		   
		}


		private void btnOK_Click(object sender, EventArgs e)
		{
			// ApplyData must run first so that evaBevel holds the header fields and the chosen
			// analyses before evaluation and report creation read them.
			if(!ApplyData())        
				return;

            // The dialog is hidden only when sub-windows are not maximized. When they are
            // maximized, it stays visible during evaluation.
            if (!IsWindowMaximized())
                this.Hide();
            // This runs before evaluation, so the main window is marked dirty even when the
            // evaluation then fails.
            UpdateWindow();
		
			// The hide decision above used the state stored before this click; the state stored
			// here is what the next OK will use.
			UpdateWindowSize();

			// If evaluation fails, no report is created, shown or output, and a dialog hidden
			// above stays hidden.
			if(!EvaluateGear())
			{
				ThrowErrorMessage(ResourceMgr.GetString("BadMeasurementData"));
                return;
			}

			// Reports must exist before they are displayed and before PrintReport sends the
			// server's pages to a file or printer.
			CreateReport();
			DisplayReport();
			PrintReport();
		}


		/// <summary>
		/// Closing raises FormClosed, which resets the main window's flags; nothing typed since the
		/// last Apply or OK is copied.
		/// </summary>
		private void btnCancel_Click(object sender, EventArgs e)
		{
			Close();
		}


		private void DeleteAllPages()
		{
			int nRemainderPages = GearMainWindow.svrBevelReport.PageNumber;
			long dwDelayLoop = 0;

			for(int nIndex=1; nIndex<=nRemainderPages; nIndex++)
			{
				GearMainWindow.svrBevelReport.DeletePage(nIndex);

				// Delay
				for(long lDelayIndex=0; lDelayIndex<1000000; lDelayIndex++)
					dwDelayLoop++;
			}

			GearMainWindow.isExecuting = false;
		}

		/// <summary>
		/// Shared by the seven editable header boxes. It only marks the dialog changed and does not
		/// recompute OK.
		/// </summary>
		private void txtPlotInformation_TextChanged(object sender, EventArgs e)
		{
			btnApply.Enabled = true;
			isDirty = true;	
		}
		#endregion

		#region "Report Function"
		private void CreateTopographyReports()
		{
            // Reads the analysis that EvaluateGear has just evaluated; its measured gear and plot
            // information go to the report server.
            Analysis bvgAnal = GearMainWindow.evaBevel;
            FileInfo fileInfo = new FileInfo(System.Windows.Forms.Application.ExecutablePath);
                        
            // Program information
            string strProgInfo = "";
            // The header shows the executing assembly's version and the last write time of the
            // executable file.
            strProgInfo = "PC-DMIS GEAR v" + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString() +
                                " ( " + fileInfo.LastWriteTime.ToString() + " )     -  CONTOSO INSTRUMENTS";

            // Unit
            string strUnit = "";
            // The unit and the evaluation standard come from the first gear, so bevelGears must
            // hold at least one gear.
            strUnit = ((BevelGear)GearMainWindow.bevelGears[0]).BasicParams.Unit.ToString();

            // Measure data creation time
            string strCreationTime = "";
            // The measurement time string is passed to the report unchanged.
            strCreationTime = GearMainWindow.mesBevel.MeasDataTime;

            // Evaluated Standard
            string strEvalStandard = "";
            strEvalStandard = ((BevelGear)GearMainWindow.bevelGears[0]).BasicParams.EvalStandard.ToString();

            // Page settings are fetched from the main window on every report creation.
            PrintPageInformation printPageInfo = GearMainWindow.GetPrintPageInformation();

            // Topography reports receive only the measured topography features, together with the
            // shared header strings and page settings.
            GearMainWindow.svrBevelReport.CreateTopoReports(bvgAnal.bvMeasure.bvGear, bvgAnal.plotInfo, bvgAnal.bvMeasure.measFeatures.featTopograph,
                printPageInfo, strProgInfo, strUnit, strCreationTime, strEvalStandard);

		}


		/// <summary>
		/// Builds the same four header strings as CreateTopographyReports, so a change to the
		/// header text has to be made in both methods.
		/// </summary>
		private void CreatePitchReports()
		{
            Analysis bvgAnal = GearMainWindow.evaBevel;
            FileInfo fileInfo = new FileInfo(System.Windows.Forms.Application.ExecutablePath);
            
            // Program information
            string strProgInfo = "";
            strProgInfo = "PC-DMIS GEAR v" + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString() +
                                " ( " + fileInfo.LastWriteTime.ToString() + " )     -  CONTOSO INSTRUMENTS";

            // Unit
            string strUnit = "";
            // This also indexes bevelGears[0], so an empty gear list throws here as well.
            strUnit = ((BevelGear)GearMainWindow.bevelGears[0]).BasicParams.Unit.ToString();

            // Measure data creation time
            string strCreationTime = "";
            strCreationTime = GearMainWindow.mesBevel.MeasDataTime;

            // Evaluated Standard
            string strEvalStandard = "";
            strEvalStandard = ((BevelGear)GearMainWindow.bevelGears[0]).BasicParams.EvalStandard.ToString();

            PrintPageInformation printPageInfo = GearMainWindow.GetPrintPageInformation();

            // Pitch reports receive only the measured pitch features, with the same header strings
            // as the topography reports.
            GearMainWindow.svrBevelReport.CreatePitchReports(bvgAnal.bvMeasure.bvGear, bvgAnal.plotInfo, bvgAnal.bvMeasure.measFeatures.featPitch,
                printPageInfo, strProgInfo, strUnit, strCreationTime, strEvalStandard);
		}


		private void ShowReportViewer()
		{
			GearMainWindow.ShowReportViewer();
		}


		private void HideReportViewer()
		{
			GearMainWindow.HideReportViewer();
		}


		private void ClearReportViewer()
		{
			GearMainWindow.ClearReportViewer();
		}



		private void PrintReport()
		{
			// File and printer output are independent settings, so the report may go to both, to
			// either one, or to neither.
			if( AllowOutputToFile() == true )
				PrintReportToFile();

			if( AllowOutputToPrinter() == true )
				PrintReportToPrinter();
		}

		/// <summary>
		/// The setting is returned as text and compared as text, so only the exact string "1"
		/// selects the fixed file name.
		/// </summary>
		private string GetFileNamingRule()
		{
            object objFileNaming = GearMainWindow.regKeys["FileNamingRule"];
			return objFileNaming.ToString();
		}

		/// <summary>
		/// Example: gear name "G1", first postfix code 1, second postfix code 0 and a serial box
		/// holding " 42 " give "G1_42". No extension or path is added here; both are passed
		/// separately to ConfigPdf.
		/// </summary>
		private string GetOutputFileName()
		{
			string strFileName = string.Empty;

			// Rule "1" uses the fixed file name from the settings. Any other value builds the name
			// from the first gear's name plus up to two optional postfixes.
			if (GetFileNamingRule() == "1")
			{
				object objFileName = GearMainWindow.regKeys["FixedFileName"];
				strFileName = objFileName.ToString();
			}
			else
			{
				strFileName = ((BevelGear)GearMainWindow.bevelGears[0]).Name;
            
               
				object objFileNamePostfix1 = GearMainWindow.regKeys["FileNamePostfix1"];
				// Postfix code 0 adds nothing, 1 appends "_" and the trimmed serial number, and 2
				// appends "_" and the current time. Other codes add nothing. A stored value that
				// is not an integer makes Convert.ToInt32 throw.
				int nFileNamePostfix1 = Convert.ToInt32(objFileNamePostfix1.ToString());
				int nFileNamePostfixAdd = nFileNamePostfix1;
				switch (nFileNamePostfixAdd)
				{
					case 0:
						break;
					case 1:
						strFileName = strFileName + "_" + txtSerialNumber.Text.Trim();
						break;
					case 2:
						// The month, day, year, hour, minute and second are joined without padding
						// or separators, so the length of the suffix varies with the current time.
						strFileName = strFileName + "_" + DateTime.Now.Month.ToString() +
								DateTime.Now.Day.ToString() + DateTime.Now.Year.ToString() +
								DateTime.Now.Hour.ToString() + DateTime.Now.Minute.ToString() +
								DateTime.Now.Second.ToString();
						break;
				}


				// The second postfix is applied after the first. Setting both codes to 1 appends
				// the serial number twice.
				objFileNamePostfix1 = GearMainWindow.regKeys["FileNamePostfix2"];
				nFileNamePostfix1 = Convert.ToInt32(objFileNamePostfix1.ToString());
				int nFileNamePostfix2 = nFileNamePostfix1;
				switch (nFileNamePostfix2)
				{
					case 0:
						break;
					case 1:
						strFileName = strFileName + "_" + txtSerialNumber.Text.Trim();
						break;
					case 2:
						strFileName = strFileName + "_" + DateTime.Now.Month.ToString() +
							DateTime.Now.Day.ToString() + DateTime.Now.Year.ToString() +
							DateTime.Now.Hour.ToString() + DateTime.Now.Minute.ToString() +
							DateTime.Now.Second.ToString();
						break;
				}
			}
			return strFileName;
		}

		/// <summary>
		/// The path is handed to ConfigPdf as it is stored; no separator is added or checked.
		/// </summary>
		private string GetOutputPathName()
		{
			object objFilePath = GearMainWindow.regKeys["OutputPath"];
			return objFilePath.ToString();
		}

		private string GetOutputFileType()
		{
			object objFileType = GearMainWindow.regKeys["OutputFileType"];
			return objFileType.ToString();
		}


		/// <summary>
		/// Selects the named PDF printer on the report server, configures its output name, path and
		/// type, and then prints every page. PrintReportToPrinter selects its own printer before it
		/// prints, so file output running first does not redirect printer output.
		/// </summary>
		private void PrintReportToFile()
		{
			// Assign PDF Writer object with current printer object.
			GearMainWindow.svrBevelReport.PlotServer.UsePrinter("PDFCreator");
			// Set up PDF output document name and path.
            //  INPUT
            //   Para1: File Name String
            //   Para2: Path Name String
            //   Para3: File Type String 
            //   Para4: Flag String (Open the output?)
			GearMainWindow.svrBevelReport.PlotServer.ConfigPdf(GetOutputFileName(), GetOutputPathName(),
				GetOutputFileType(), "true");

			// Output the report contents to PDF format.
			GearMainWindow.svrBevelReport.PlotServer.PrintAllPages();
		}


		/// <summary>
		/// GetLocalPrinterName is read twice, and each read trims the same setting.
		/// </summary>
		private void PrintReportToPrinter()
		{
			// An empty or all-blank printer name skips printer output without a message.
			if (GetLocalPrinterName() == string.Empty)
				return;
			GearMainWindow.svrBevelReport.PlotServer.UsePrinter(GetLocalPrinterName());
			GearMainWindow.svrBevelReport.PlotServer.PrintAllPages();		
		}


		private bool AllowOutputToFile()
		{
			object objAllowOutputToFile = GearMainWindow.regKeys["AllowOutputToFile"];
			string strAllowOutputToFile = objAllowOutputToFile.ToString();
			// Only the text "true", in any letter case, enables output. Every other value disables
			// it.
			if (strAllowOutputToFile.ToUpper() == "TRUE")
				return true;
			else
				return false;
		}

		/// <summary>
		/// Same rule as AllowOutputToFile: only "true" in any letter case enables printer output.
		/// </summary>
		private bool AllowOutputToPrinter()
		{
			object objAllowOutputToPrinter = GearMainWindow.regKeys["AllowOutputToPrinter"];
			string strAllowOutputToPrinter = objAllowOutputToPrinter.ToString(); 
			if (strAllowOutputToPrinter.ToUpper() == "TRUE")
				return true;
			else
				return false;
		}

		/// <summary>
		/// Leading and trailing blanks are removed, so the name passed to UsePrinter carries none.
		/// </summary>
		private string GetLocalPrinterName()
		{
			object objLocalPrinter = GearMainWindow.regKeys["LocalPrinterName"];
			string strLocalPrinter = objLocalPrinter.ToString();
			return strLocalPrinter.Trim();
		}

		/// <summary>
		/// The viewer is shown through the main window before the report server's window is
		/// positioned and synced.
		/// </summary>
		private void DisplayReport()
		{
			ShowReportViewer();

			// The report viewer is placed at the origin and sized to the main window's desktop
			// width and height.
			GearMainWindow.svrBevelReport.PlotServer.SetWindow(0, 0, GearMainWindow.DesktopWidth, GearMainWindow.DesktopHeight);
			GearMainWindow.svrBevelReport.PlotServer.Sync(2);
		}

		private bool NeedCreateTopoReport()
		{
			return chkTopograph.Checked;
		}

		private bool NeedCreatePitchReport()
		{
			return chkPitch.Checked;
		}


		/// <summary>
		/// Topography reports are created before pitch reports, and both are created when both
		/// boxes are checked. The boxes match the flags just stored by ApplyData, because OK copies
		/// them first.
		/// </summary>
		private void CreateReport()
		{
			if(NeedCreateTopoReport())
				CreateTopographyReports();
                       
			if(NeedCreatePitchReport())
				CreatePitchReports();

		}

		private bool EvaluateGear()
		{
            // A missing analysis object is reported to the user the same way as bad measurement
            // data.
            if (GearMainWindow.evaBevel == null)
                return false;
			// The result of CalcAllDeviations decides whether btnOK_Click goes on to create, show
			// and output the reports.
			return GearMainWindow.evaBevel.CalcAllDeviations();
		}
		#endregion

	}
}
