/*
 * Collects cylindrical-gear measurement settings in an MDI child form, builds a part program
 * through the PCDLRN automation interface, reads measured hits back into the gear model, and
 * exchanges nominal or actual hits with comma-separated text files. Every method reaches the
 * shared gear, measurement and application objects by casting MdiParent to FormMain. CalcValues
 * must have filled the derived diameters, pressure angle and thickness that the point calculators
 * and pitch-point methods read. CreateGearProgram creates the program and prtWrapper, then runs
 * GeneratePartProgram on a worker thread while the UI thread polls isBusyNow and copies nProgValue
 * into a progress bar. The generators emit a per-tooth WHILE loop whose saved alignment turns one
 * pitch each pass and name the flank hits TFL0PNT and TFR0PNT; GetDataFromProgram later finds
 * those hits by the same names and fills the gaps of segmented gears by rotation.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Drawing;
using System.Text;
using System.Reflection;
using System.Windows.Forms;
using System.Resources;
using System.Collections;
using System.Threading;
using System.Globalization;
using MODGEARHXFILELib;
using RalraNor.Gear.CylinderGear.Lib;
using RalraNor.Gear.SpiralBevelGear.Lib;
using MagicLibrary;
namespace RalraNor.Gear
{
	public partial class frmPortableMeasure : System.Windows.Forms.Form
	{
		/// <summary>
		/// Designer container released in Dispose; InitializeComponent here never assigns it, so
		/// Dispose reaches it only through its null check.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.GroupBox grpStep;
		/// <summary>
		/// The step check boxes are public, and OnApply copies their Checked state into measParams:
		/// chkGenerate to CreateNewPartProgram, chkMeasure to MeasureNow and chkAutoEval to
		/// AutoEvaluate.
		/// </summary>
		public System.Windows.Forms.CheckBox chkGenerate;
		public System.Windows.Forms.CheckBox chkMeasure;
		public System.Windows.Forms.CheckBox chkAutoEval;
		public System.Windows.Forms.Label lblTitle;

		/// <summary>
		/// Default paths for the hit exchange files. The export and import handlers show them in
		/// FormPathSetup and keep whatever the user confirms, so later exports and imports start
		/// from the last chosen paths.
		/// </summary>
		public string PitchDataFile = "C:\\PitchDataFile.txt";
		public string ProfileDataFile = "C:\\ProfileDataFile.txt";
		public string HelixLeadDataFile = "C:\\HelixLeadDataFile.txt";

		private System.Windows.Forms.GroupBox grpCYGPartProgram;
		private System.Windows.Forms.Button lblCYGProgFileBrowse;
		/// <summary>
		/// OnApply copies this path into measParams.PartProgramFile, which CreateGearProgram reads;
		/// the browse button fills it from a save dialog.
		/// </summary>
		public System.Windows.Forms.TextBox txtPartProgramFile;
		private System.Windows.Forms.Label lblCYGProgramFile;

		public System.Windows.Forms.GroupBox grpCYGPrbFile;
		private System.Windows.Forms.Button btnCYGPrbFileBrowse;
		/// <summary>
		/// CreateGearProgram passes this text straight to PartPrograms.Add as the probe file,
		/// besides OnApply storing it in measParams.ProbeFile.
		/// </summary>
		public System.Windows.Forms.TextBox txtProbeFile;
		private System.Windows.Forms.Label lblCYGPrbFile;
		
		private System.Windows.Forms.GroupBox grpCYGAlnFile;
		private System.Windows.Forms.Button btnCYGAlnFileBrowse;
		/// <summary>
		/// OnApply stores this path in both measParams.AlignmentFile and AlignFileName; the
		/// generators and GetDataFromProgram take the alignment name and ID from AlignmentFile.
		/// </summary>
		public System.Windows.Forms.TextBox txtAlignFile;
		private System.Windows.Forms.Label lblCYGAlnFile;

		/// <summary>
		/// Export writes nominal points computed in this form to three text files; import replaces
		/// the pitch, profile and helix data of the gear model from such files.
		/// </summary>
		public System.Windows.Forms.Button btnImportHits;
		public System.Windows.Forms.Button btnExportHits;
		private System.Windows.Forms.Button btnMeasure;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Button btnAlign;
		private System.Windows.Forms.Button btnEvaluate;
		private System.Windows.Forms.Button btnDefine;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Button btnApply;
		public System.Windows.Forms.TextBox txtTriggerRadius;
		private System.Windows.Forms.Label lblTriggerRadius;
		public System.Windows.Forms.GroupBox grpPointAutoTrigger;
		/// <summary>
		/// chkAutoTriggerON enables the radius box. Its state, chkBeepingOn and the radius reach
		/// the program through measParams and the auto-trigger command that GenerateInitProgram
		/// inserts.
		/// </summary>
		public System.Windows.Forms.CheckBox chkBeepingOn;
		public System.Windows.Forms.CheckBox chkAutoTriggerON;

		/// <summary>
		/// Conversion factors for the degree values held in the gear parameters; for example, 20
		/// degrees times DEG2RAD is about 0.3491 radians.
		/// </summary>
		public static double DEG2RAD = Math.PI / 180.0;
		public static double RAD2DEG = 180.0 / Math.PI;

		/// <summary>
		/// Set by CreateGearProgram around the new part program. The point-measuring, tip/root and
		/// program-generating methods all insert through it, so they can run only after it has been
		/// set.
		/// </summary>
		public PartProgramWrapper prtWrapper;

		/// <summary>
		/// Same program object as prtWrapper.partProgram; CreateGearProgram sets it and uses it to
		/// set WarnLoadProbe.
		/// </summary>
		public PCDLRN.PartProgram actPartProgram;
		/// <summary>
		/// Added to the X coordinate of the cyltipInData arrays built in MeasureTFL0Point and
		/// MeasureTFR0Point.
		/// </summary>
		public double TCirD;

		/// <summary>
		/// Progress percentage shared across threads. The generator methods and GetDataFromProgram
		/// write it, and CreateGearProgram's wait loop on the UI thread copies it into progress
		/// bars, so it has to stay within 0 to 100.
		/// </summary>
		public int nProgValue;

	    /// <summary>
	    /// Progress text built from a resource string and nProgValue while GetDataFromProgram reads
	    /// hits.
	    /// </summary>
	    public string strMsgInDlg;

		/// <summary>
		/// Set by the step check boxes' handlers; btnApply_Click ORs it into FormMain.isDirty,
		/// which adds the asterisk to the main title.
		/// </summary>
		private bool isDirty;
		public bool IsDirty
		{
			get { return this.isDirty; }
			set { this.isDirty = value; }
		}
        /// <summary>
        /// user32 entry points for window lookup, reparenting and a system message box; the
        /// constants below are the standard Win32 values used with MyMessageBox.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "FindWindow")]
        private static extern int FindWindow(String _ClassName, String _WindowName);
        /// <summary>
        /// This function changes the parent window of the specified child window
        /// </summary>
        /// <param name="hWndChild">
        /// [in] Handle to the child window whose parent window is to be changed
        /// </param>
        /// <param name="hWndNewParent">
        /// [in] Handle to the new parent window. If this parameter is NULL, 
        /// the desktop window becomes the new parent window. 
        /// </param>
        /// <returns>
        /// [in] If the function succeeds, the return value is the previous parent of the specified child.
        /// </returns>
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SetParent")]
        public static extern Int32 SetParent(Int32 hWndChild, Int32 hWndNewParent);

        /// <summary>
        /// Displays a modal dialog box that contains a system icon, a set of buttons, and a brief application-specific message, such as status or error information information
        /// </summary>
        [System.Runtime.InteropServices.DllImport("User32.dll", EntryPoint = "MessageBox")]
        public static extern int MyMessageBox(int handle, string message, string caption, uint type);

        //Used in MyMessageBox API
        private const uint MB_SYSTEMMODAL = 0x00001000;
        /// <summary>
        /// Win32 MessageBox type flags: one button set (MB_OK to MB_RETRYCANCEL, values 0 to 5) may
        /// be ORed with one icon flag and MB_SYSTEMMODAL.
        /// </summary>
        private const uint MB_ICONSTOP = 0x00000010;
        private const uint MB_ICONQUESTION = 0x00000020;
        private const uint MB_ICONINFORMATION = 0x00000040;
        private const uint MB_OK = 0x00000000;
        private const uint MB_OKCANCEL = 0x00000001;
        private const uint MB_ABORTRETRYIGNORE = 0x00000002;
        private const uint MB_YESNOCANCEL = 0x00000003;
        private const uint MB_YESNO = 0x00000004;
        private const uint MB_RETRYCANCEL = 0x00000005;
        //Button constants
        private const int IDOK = 1;
        /// <summary>
        /// Win32 MessageBox return codes naming the pressed button.
        /// </summary>
        private const int IDCANCEL = 2;
        private const int IDYES = 6;
        private const int IDNO = 7;

        //Machine command code sent when a point read has ended
        private const int READ_POINT_ENDED = 4030;

		/// <summary>
		/// Standard Form disposal: components is released only on an explicit dispose (disposing
		/// true), then the base form frees its handle and child controls.
		/// </summary>
		protected override void Dispose( bool disposing )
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
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPortableMeasure));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.grpPointAutoTrigger = new System.Windows.Forms.GroupBox();
            this.chkBeepingOn = new System.Windows.Forms.CheckBox();
            this.chkAutoTriggerON = new System.Windows.Forms.CheckBox();
            this.txtTriggerRadius = new System.Windows.Forms.TextBox();
            this.lblTriggerRadius = new System.Windows.Forms.Label();
            this.btnExportHits = new System.Windows.Forms.Button();
            this.btnImportHits = new System.Windows.Forms.Button();
            this.grpStep = new System.Windows.Forms.GroupBox();
            this.chkGenerate = new System.Windows.Forms.CheckBox();
            this.chkMeasure = new System.Windows.Forms.CheckBox();
            this.chkAutoEval = new System.Windows.Forms.CheckBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.grpCYGPartProgram = new System.Windows.Forms.GroupBox();
            this.lblCYGProgFileBrowse = new System.Windows.Forms.Button();
            this.txtPartProgramFile = new System.Windows.Forms.TextBox();
            this.lblCYGProgramFile = new System.Windows.Forms.Label();
            this.grpCYGPrbFile = new System.Windows.Forms.GroupBox();
            this.btnCYGPrbFileBrowse = new System.Windows.Forms.Button();
            this.txtProbeFile = new System.Windows.Forms.TextBox();
            this.lblCYGPrbFile = new System.Windows.Forms.Label();
            this.grpCYGAlnFile = new System.Windows.Forms.GroupBox();
            this.btnCYGAlnFileBrowse = new System.Windows.Forms.Button();
            this.txtAlignFile = new System.Windows.Forms.TextBox();
            this.lblCYGAlnFile = new System.Windows.Forms.Label();
            this.btnMeasure = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.btnAlign = new System.Windows.Forms.Button();
            this.btnEvaluate = new System.Windows.Forms.Button();
            this.btnDefine = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.grpPointAutoTrigger.SuspendLayout();
            this.grpStep.SuspendLayout();
            this.grpCYGPartProgram.SuspendLayout();
            this.grpCYGPrbFile.SuspendLayout();
            this.grpCYGAlnFile.SuspendLayout();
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
            this.splitContainer1.Panel1.Controls.Add(this.grpPointAutoTrigger);
            this.splitContainer1.Panel1.Controls.Add(this.btnExportHits);
            this.splitContainer1.Panel1.Controls.Add(this.btnImportHits);
            this.splitContainer1.Panel1.Controls.Add(this.grpStep);
            this.splitContainer1.Panel1.Controls.Add(this.lblTitle);
            this.splitContainer1.Panel1.Controls.Add(this.grpCYGPartProgram);
            this.splitContainer1.Panel1.Controls.Add(this.grpCYGPrbFile);
            this.splitContainer1.Panel1.Controls.Add(this.grpCYGAlnFile);
            // 
            // splitContainer1.Panel2
            // 
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            this.splitContainer1.Panel2.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer1.Panel2.Controls.Add(this.btnMeasure);
            this.splitContainer1.Panel2.Controls.Add(this.label10);
            this.splitContainer1.Panel2.Controls.Add(this.btnAlign);
            this.splitContainer1.Panel2.Controls.Add(this.btnEvaluate);
            this.splitContainer1.Panel2.Controls.Add(this.btnDefine);
            this.splitContainer1.Panel2.Controls.Add(this.btnOK);
            this.splitContainer1.Panel2.Controls.Add(this.btnClose);
            this.splitContainer1.Panel2.Controls.Add(this.btnApply);
            // 
            // grpPointAutoTrigger
            // 
            this.grpPointAutoTrigger.Controls.Add(this.chkBeepingOn);
            this.grpPointAutoTrigger.Controls.Add(this.chkAutoTriggerON);
            this.grpPointAutoTrigger.Controls.Add(this.txtTriggerRadius);
            this.grpPointAutoTrigger.Controls.Add(this.lblTriggerRadius);
            resources.ApplyResources(this.grpPointAutoTrigger, "grpPointAutoTrigger");
            this.grpPointAutoTrigger.Name = "grpPointAutoTrigger";
            this.grpPointAutoTrigger.TabStop = false;
            // 
            // chkBeepingOn
            // 
            resources.ApplyResources(this.chkBeepingOn, "chkBeepingOn");
            this.chkBeepingOn.Name = "chkBeepingOn";
            this.chkBeepingOn.UseVisualStyleBackColor = true;
            // 
            // chkAutoTriggerON
            // 
            resources.ApplyResources(this.chkAutoTriggerON, "chkAutoTriggerON");
            this.chkAutoTriggerON.Name = "chkAutoTriggerON";
            this.chkAutoTriggerON.UseVisualStyleBackColor = true;
            this.chkAutoTriggerON.CheckedChanged += new System.EventHandler(this.chkAutoTriggerON_CheckedChanged);
            // 
            // txtTriggerRadius
            // 
            this.txtTriggerRadius.AllowDrop = true;
            resources.ApplyResources(this.txtTriggerRadius, "txtTriggerRadius");
            this.txtTriggerRadius.Name = "txtTriggerRadius";
            this.txtTriggerRadius.Tag = false;
            // 
            // lblTriggerRadius
            // 
            resources.ApplyResources(this.lblTriggerRadius, "lblTriggerRadius");
            this.lblTriggerRadius.Name = "lblTriggerRadius";
            // 
            // btnExportHits
            // 
            resources.ApplyResources(this.btnExportHits, "btnExportHits");
            this.btnExportHits.Name = "btnExportHits";
            this.btnExportHits.UseVisualStyleBackColor = true;
            this.btnExportHits.Click += new System.EventHandler(this.btnExportHits_Click);
            // 
            // btnImportHits
            // 
            resources.ApplyResources(this.btnImportHits, "btnImportHits");
            this.btnImportHits.Name = "btnImportHits";
            this.btnImportHits.UseVisualStyleBackColor = true;
            this.btnImportHits.Click += new System.EventHandler(this.btnImportHits_Click);
            // 
            // grpStep
            // 
            this.grpStep.Controls.Add(this.chkGenerate);
            this.grpStep.Controls.Add(this.chkMeasure);
            this.grpStep.Controls.Add(this.chkAutoEval);
            resources.ApplyResources(this.grpStep, "grpStep");
            this.grpStep.Name = "grpStep";
            this.grpStep.TabStop = false;
            // 
            // chkGenerate
            // 
            resources.ApplyResources(this.chkGenerate, "chkGenerate");
            this.chkGenerate.Name = "chkGenerate";
            this.chkGenerate.UseVisualStyleBackColor = true;
            this.chkGenerate.CheckedChanged += new System.EventHandler(this.chkGenerate_CheckedChanged);
            // 
            // chkMeasure
            // 
            resources.ApplyResources(this.chkMeasure, "chkMeasure");
            this.chkMeasure.Name = "chkMeasure";
            this.chkMeasure.CheckedChanged += new System.EventHandler(this.chkMeasure_CheckedChanged);
            // 
            // chkAutoEval
            // 
            resources.ApplyResources(this.chkAutoEval, "chkAutoEval");
            this.chkAutoEval.Name = "chkAutoEval";
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.BackColor = System.Drawing.Color.LightGreen;
            this.lblTitle.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblTitle.Name = "lblTitle";
            // 
            // grpCYGPartProgram
            // 
            this.grpCYGPartProgram.Controls.Add(this.lblCYGProgFileBrowse);
            this.grpCYGPartProgram.Controls.Add(this.txtPartProgramFile);
            this.grpCYGPartProgram.Controls.Add(this.lblCYGProgramFile);
            resources.ApplyResources(this.grpCYGPartProgram, "grpCYGPartProgram");
            this.grpCYGPartProgram.Name = "grpCYGPartProgram";
            this.grpCYGPartProgram.TabStop = false;
            // 
            // lblCYGProgFileBrowse
            // 
            resources.ApplyResources(this.lblCYGProgFileBrowse, "lblCYGProgFileBrowse");
            this.lblCYGProgFileBrowse.Name = "lblCYGProgFileBrowse";
            this.lblCYGProgFileBrowse.Click += new System.EventHandler(this.lblCYGProgFileBrowse_Click);
            // 
            // txtPartProgramFile
            // 
            this.txtPartProgramFile.AllowDrop = true;
            resources.ApplyResources(this.txtPartProgramFile, "txtPartProgramFile");
            this.txtPartProgramFile.Name = "txtPartProgramFile";
            this.txtPartProgramFile.Tag = false;
            // 
            // lblCYGProgramFile
            // 
            resources.ApplyResources(this.lblCYGProgramFile, "lblCYGProgramFile");
            this.lblCYGProgramFile.Name = "lblCYGProgramFile";
            // 
            // grpCYGPrbFile
            // 
            this.grpCYGPrbFile.Controls.Add(this.btnCYGPrbFileBrowse);
            this.grpCYGPrbFile.Controls.Add(this.txtProbeFile);
            this.grpCYGPrbFile.Controls.Add(this.lblCYGPrbFile);
            resources.ApplyResources(this.grpCYGPrbFile, "grpCYGPrbFile");
            this.grpCYGPrbFile.Name = "grpCYGPrbFile";
            this.grpCYGPrbFile.TabStop = false;
            // 
            // btnCYGPrbFileBrowse
            // 
            resources.ApplyResources(this.btnCYGPrbFileBrowse, "btnCYGPrbFileBrowse");
            this.btnCYGPrbFileBrowse.Name = "btnCYGPrbFileBrowse";
            this.btnCYGPrbFileBrowse.Click += new System.EventHandler(this.btnCYGPrbFileBrowse_Click);
            // 
            // txtProbeFile
            // 
            this.txtProbeFile.AllowDrop = true;
            resources.ApplyResources(this.txtProbeFile, "txtProbeFile");
            this.txtProbeFile.Name = "txtProbeFile";
            this.txtProbeFile.Tag = false;
            // 
            // lblCYGPrbFile
            // 
            resources.ApplyResources(this.lblCYGPrbFile, "lblCYGPrbFile");
            this.lblCYGPrbFile.Name = "lblCYGPrbFile";
            // 
            // grpCYGAlnFile
            // 
            this.grpCYGAlnFile.Controls.Add(this.btnCYGAlnFileBrowse);
            this.grpCYGAlnFile.Controls.Add(this.txtAlignFile);
            this.grpCYGAlnFile.Controls.Add(this.lblCYGAlnFile);
            resources.ApplyResources(this.grpCYGAlnFile, "grpCYGAlnFile");
            this.grpCYGAlnFile.Name = "grpCYGAlnFile";
            this.grpCYGAlnFile.TabStop = false;
            // 
            // btnCYGAlnFileBrowse
            // 
            resources.ApplyResources(this.btnCYGAlnFileBrowse, "btnCYGAlnFileBrowse");
            this.btnCYGAlnFileBrowse.Name = "btnCYGAlnFileBrowse";
            this.btnCYGAlnFileBrowse.Click += new System.EventHandler(this.btnCYGAlnFileBrowse_Click);
            // 
            // txtAlignFile
            // 
            this.txtAlignFile.AllowDrop = true;
            resources.ApplyResources(this.txtAlignFile, "txtAlignFile");
            this.txtAlignFile.Name = "txtAlignFile";
            this.txtAlignFile.Tag = false;
            // 
            // lblCYGAlnFile
            // 
            resources.ApplyResources(this.lblCYGAlnFile, "lblCYGAlnFile");
            this.lblCYGAlnFile.Name = "lblCYGAlnFile";
            // 
            // btnMeasure
            // 
            resources.ApplyResources(this.btnMeasure, "btnMeasure");
            this.btnMeasure.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnMeasure.Name = "btnMeasure";
            this.btnMeasure.UseVisualStyleBackColor = true;
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label10.Name = "label10";
            // 
            // btnAlign
            // 
            resources.ApplyResources(this.btnAlign, "btnAlign");
            this.btnAlign.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnAlign.Name = "btnAlign";
            this.btnAlign.UseVisualStyleBackColor = true;
            this.btnAlign.Click += new System.EventHandler(this.btnAlign_Click);
            // 
            // btnEvaluate
            // 
            resources.ApplyResources(this.btnEvaluate, "btnEvaluate");
            this.btnEvaluate.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnEvaluate.Name = "btnEvaluate";
            this.btnEvaluate.UseVisualStyleBackColor = true;
            this.btnEvaluate.Click += new System.EventHandler(this.btnEvaluate_Click);
            // 
            // btnDefine
            // 
            resources.ApplyResources(this.btnDefine, "btnDefine");
            this.btnDefine.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnDefine.Name = "btnDefine";
            this.btnDefine.UseVisualStyleBackColor = true;
            this.btnDefine.Click += new System.EventHandler(this.btnDefine_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnApply
            // 
            resources.ApplyResources(this.btnApply, "btnApply");
            this.btnApply.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnApply.Name = "btnApply";
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // frmPortableMeasure
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.splitContainer1);
            this.MinimizeBox = false;
            this.Name = "frmPortableMeasure";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmPortableMeasure_FormClosed);
            this.Load += new System.EventHandler(this.FormPortableMeasure_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.grpPointAutoTrigger.ResumeLayout(false);
            this.grpPointAutoTrigger.PerformLayout();
            this.grpStep.ResumeLayout(false);
            this.grpStep.PerformLayout();
            this.grpCYGPartProgram.ResumeLayout(false);
            this.grpCYGPartProgram.PerformLayout();
            this.grpCYGPrbFile.ResumeLayout(false);
            this.grpCYGPrbFile.PerformLayout();
            this.grpCYGAlnFile.ResumeLayout(false);
            this.grpCYGAlnFile.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Empty load handler: the controls keep their designer and resource values when the form
		/// first shows.
		/// </summary>
		private void FormPortableMeasure_Load(object sender, System.EventArgs e)
		{


		}

		/// <summary>
		/// The parent has to be the FormMain, because every method reaches the gear model, the
		/// PCDLRN application and the main-window controls by casting MdiParent to FormMain.
		/// </summary>
		public frmPortableMeasure(FormMain main)
		{
			InitializeComponent();
			this.MdiParent = main;

		}
		
		//Calculate profile points on left and right sides

		public bool CalculateProfilePoints(ref point6[] pDataR, ref point6[] pDataL)
		{
			// Builds nominal profile points from StartDiameter to EndDiameter for the right and
			// left flank of the tooth centred on +X. The caller must size both arrays to at least
			// featProfile.PointsNumber, and CalcValues should already have set the base circle,
			// transverse pressure angle and thickness.
			FormMain formMain = (FormMain)MdiParent;

			CylGear cylGear = formMain.cylinderGear;

			CYGBasicParam basicParams = cylGear.BasicParams;

			CYGMeasure cylMeasure = formMain.mesCylGear;

			CYGMeasParams measParams = cylMeasure.measParams;
			
			CYGPitch featPitch = cylMeasure.measFeatures.featPitch;
			
			CYGProfile featProfile = cylMeasure.measFeatures.featProfile;
			
			CYGHelix featHelix = cylMeasure.measFeatures.featHelix;
			
			CYGTipRoot featTipRoot = cylMeasure.measFeatures.featTipRoot;

			// Reference diameter for the thickness scaling; the profile point nearest it is
			// snapped onto it below.
			double diameter = featPitch.MeasDiameter;

			double pressureAngle = basicParams.TransvPressureAngle;

			double diamIncr;

			int baseDiamIndex;

			double tempIndex;

			int i;

			double tempDiam;

			double helicalAngle;

			double baseHelicalAngle;

			double rangOfCalc;

			double thickness;

			double involuteAngle;

			double backAngle;

			double ST;

			double HBeta;

			double HPM;

			// Equal radial steps between the two diameters; 50 to 60 with 11 points gives a step
			// of 1. A PointsNumber of 1 makes the divisor zero.
			diamIncr = (featProfile.EndDiameter - featProfile.StartDiameter) / (featProfile.PointsNumber - 1);

			// One-based index of the step at or below the pitch diameter, raised by one below when
			// the fraction is at least one half. Example: start 50, step 1, diameter 54.6: 4.6
			// gives 5, the fraction 0.6 raises it to 6, so loop index 5 (diameter 55) is replaced
			// by 54.6.
			baseDiamIndex = (int)((diameter - featProfile.StartDiameter) / diamIncr) + 1;

			tempIndex = (diameter - featProfile.StartDiameter) / diamIncr;

			if ((tempIndex - (int)tempIndex) >= 0.5) baseDiamIndex = baseDiamIndex + 1;

			// Internal gears use the space width, since their flanks bound the gap; every
			// nominal-point method here makes the same choice.
			if (basicParams.Orientation == CYGearOrientation.Internal)
				thickness = basicParams.SpaceWidth;
			else
				thickness = basicParams.CalcToothThickness;

			for (i = 0; i < featProfile.PointsNumber; i++)
			{

				// Loop index 0 lies on StartDiameter and the last index on EndDiameter.
				tempDiam = featProfile.StartDiameter + i * diamIncr;

				if (i == (baseDiamIndex - 1)) tempDiam = diameter;

				// Helix angle at this diameter from tan(beta_d) = d / D * tan(beta); with a helix
				// angle of 0 it is 0 and the K components vanish.
				helicalAngle = Math.Atan((tempDiam / diameter) * Math.Tan((basicParams.HelixAngle) * DEG2RAD));

				// acos(base / d) is the involute profile angle at diameter d; a d below the base
				// diameter would give NaN.
				baseHelicalAngle = Math.Acos((basicParams.BaseCircleDiam) / tempDiam);

				// Right-hand helices take the negative angle, so the K components change sign
				// between hands.
				if (basicParams.HelixDirection == CYGearHelixDirection.Right)
					helicalAngle = -helicalAngle;
				rangOfCalc = tempDiam;

				// inv(alpha_t) = tan(alpha_t) - alpha_t, the involute of the transverse pressure
				// angle at the reference diameter.
				involuteAngle = (Math.Tan(pressureAngle * DEG2RAD) - pressureAngle * DEG2RAD);

				// Involute of the profile angle at d, compared with inv(alpha_t) to get the
				// thickness change.
				backAngle = Math.Tan(baseHelicalAngle) - baseHelicalAngle;

				// Arc tooth thickness at d: s_d = s * d / D - d * (inv(phi_d) - inv(alpha_t)). At
				// d = D the bracket is zero and s_d = s.
				ST = thickness * (tempDiam / diameter) - (tempDiam * (backAngle - involuteAngle));

				// s_d / d is half the angle the tooth subtends at the axis, so the flanks lie at
				// -HBeta and +HBeta. Example: s 3.1416 on d 40 gives 0.0785 rad, 4.5 degrees.
				HBeta = ST / tempDiam;

				// Radius of the point.
				HPM = tempDiam / 2;

				// A fresh point6 per entry; xyzijk holds X, Y, Z in entries 0 to 2 and the I, J, K
				// vector in 3 to 5, the order later handed to the DrarenoBevelPoint constructor.
				pDataL[i] = new point6();

				pDataR[i] = new point6();

				// External right flank at angle -HBeta in the plane Z = ZCoordMeas, its normal
				// turned by the profile angle; the left flank mirrors Y and J.
				if (basicParams.Orientation != CYGearOrientation.Internal)
				{
					pDataR[i].xyzijk[5] = -Math.Sin(helicalAngle);
					pDataR[i].xyzijk[3] = Math.Sin(baseHelicalAngle - HBeta) * Math.Sqrt(1 - Math.Pow(pDataR[0].xyzijk[5], 2));
					pDataR[i].xyzijk[4] = -Math.Cos(baseHelicalAngle - HBeta) * Math.Sqrt(1 - Math.Pow(pDataR[0].xyzijk[5], 2));
					pDataR[i].xyzijk[0] = HPM * Math.Cos(-HBeta);
					pDataR[i].xyzijk[1] = HPM * Math.Sin(-HBeta);
					pDataR[i].xyzijk[2] = featProfile.ZCoordMeas;

					pDataL[i].xyzijk[5] = Math.Sin(helicalAngle);
					pDataL[i].xyzijk[3] = Math.Sin(baseHelicalAngle - HBeta) * Math.Sqrt(1 - Math.Pow(pDataR[0].xyzijk[5], 2));
					pDataL[i].xyzijk[4] = Math.Cos(baseHelicalAngle - HBeta) * Math.Sqrt(1 - Math.Pow(pDataR[0].xyzijk[5], 2));
					pDataL[i].xyzijk[0] = HPM * Math.Cos(-HBeta);
					// Y is negated relative to the right flank, which puts the left flank at
					// +HBeta.
					pDataL[i].xyzijk[1] = -HPM * Math.Sin(-HBeta);
					pDataL[i].xyzijk[2] = featProfile.ZCoordMeas;
				}
				else
				{

					// Internal gear: positions match the external flank of the same name, but I, J
					// and K are all negated, since the material lies on the other side of the
					// surface.
					pDataL[i].xyzijk[5] = -Math.Sin(helicalAngle);
					pDataL[i].xyzijk[3] = -Math.Sin(baseHelicalAngle - HBeta) * Math.Sqrt(1 - Math.Pow(pDataL[0].xyzijk[5], 2));
					pDataL[i].xyzijk[4] = -Math.Cos(baseHelicalAngle - HBeta) * Math.Sqrt(1 - Math.Pow(pDataL[0].xyzijk[5], 2));
					pDataL[i].xyzijk[0] = HPM * Math.Cos(-HBeta);
					pDataL[i].xyzijk[1] = -HPM * Math.Sin(-HBeta);
					pDataL[i].xyzijk[2] = featProfile.ZCoordMeas;

					pDataR[i].xyzijk[0] = HPM * Math.Cos(-HBeta);
					pDataR[i].xyzijk[1] = HPM * Math.Sin(-HBeta);
					pDataR[i].xyzijk[2] = featProfile.ZCoordMeas;
					pDataR[i].xyzijk[5] = Math.Sin(helicalAngle);
					pDataR[i].xyzijk[3] = -Math.Sin(baseHelicalAngle - HBeta) * Math.Sqrt(1 - Math.Pow(pDataR[0].xyzijk[5], 2));
					pDataR[i].xyzijk[4] = Math.Cos(baseHelicalAngle - HBeta) * Math.Sqrt(1 - Math.Pow(pDataR[0].xyzijk[5], 2));
				}

			}

			// Returns true on every path that completes.
			return true;

		}

		/// <summary>
		/// Builds nominal lead points along Z on the measurement diameter for the right and left
		/// flanks of the tooth centred on +X, with Z increasing along the output arrays. Both
		/// arrays must hold featHelix.PointsNumber entries, and each point's angle is twisted by
		/// the helix according to its height.
		/// </summary>
		public bool CalculateLeadPoints(ref point6[] pDataR, ref point6[] pDataL)
		{

			FormMain formMain = (FormMain)MdiParent;

			CylGear cylGear = formMain.cylinderGear;

			CYGBasicParam basicParams = cylGear.BasicParams;

			CYGMeasure cylMeasure = formMain.mesCylGear;

			CYGMeasParams measParams = cylMeasure.measParams;
			
			CYGPitch featPitch = cylMeasure.measFeatures.featPitch;
			
			CYGProfile featProfile = cylMeasure.measFeatures.featProfile;
			
			CYGHelix featHelix = cylMeasure.measFeatures.featHelix;
			
			CYGTipRoot featTipRoot = cylMeasure.measFeatures.featTipRoot;

			int baseZIndex;

			int i;

			double mZindex;

			double diffZCord;

			double addPoint;

			double innerDist;

			double helicalAngle;

			double baseHelicalAngle;

			double constVal;

			double involuteAngle;

			double backAngle;

			double thickness;

			int j;

			double fCoor;

			double HPM;
			double tempDist;

			point6[] tempR;

			point6[] tempL;
			
			// Stepping starts from EndZCoord; length is the band width whatever the order of the
			// two Z values.
			double startZCord = featHelix.EndZCoord;

			double length = Math.Abs(featHelix.StartZCoord - featHelix.EndZCoord);

			double measZcoord;

			// Spur gears scan around the middle of the band, helical ones around the pitch
			// measuring height.
			if (basicParams.HelixAngle == 0)
			{
				measZcoord = (featHelix.StartZCoord + featHelix.EndZCoord) / 2;
			}
			else
				measZcoord = featPitch.MeasZCoord;

			double baseSmallDiameter;

			int numScans = featHelix.PointsNumber;

			double measDiameter = featPitch.MeasDiameter;
			
			tempR = new point6[featHelix.PointsNumber];
			tempL = new point6[featHelix.PointsNumber];

			// Steps between measZcoord and EndZCoord, in proportion to their share of the band.
			// Example: Start 0, End 20, meas 10, 21 points: 10 / 20 * 21 = 10.5, truncated to 10.
			baseZIndex = (int)((-measZcoord + startZCord) / (length) * numScans);

			// At least one step above the measuring height, so the later division by baseZIndex is
			// never by zero.
			if (baseZIndex == 0) baseZIndex = 1;

			// Steps left below the measuring height: 21 - 1 - 10 = 10 in the example.
			mZindex = numScans - 1 - baseZIndex;

			numScans = baseZIndex + 1;
			
			// Step that spreads the lower part evenly: (length - End + meas) / mZindex, which is
			// (meas - Start) / 10 = 1 in the example when Start is below End.
			diffZCord = (length - startZCord + measZcoord) / mZindex;

			// Keeps the smaller of the lower and upper step sizes, so the points stay inside the
			// band on both sides; in the example both are 1.
			if ((-measZcoord + startZCord) / (baseZIndex) < diffZCord)
				diffZCord = (-measZcoord + startZCord) / (baseZIndex);

			// Top of the scan: 10 + 1 * 10 = 20 in the example; each later point lies diffZCord
			// lower.
			addPoint = measZcoord + diffZCord * baseZIndex;

			// The lead is taken on the measurement diameter itself, so the diameter ratio below is
			// 1 and helicalAngle equals the helix angle.
			baseSmallDiameter = measDiameter;

			helicalAngle = Math.Atan((baseSmallDiameter / measDiameter) * Math.Tan((basicParams.HelixAngle) * DEG2RAD));

			if (basicParams.HelixDirection == CYGearHelixDirection.Right)
				helicalAngle = -helicalAngle;
			// Direction None forces zero twist and zero K.
			if (basicParams.HelixDirection == CYGearHelixDirection.None)
				helicalAngle = 0;

			if (basicParams.Orientation == CYGearOrientation.Internal)
				thickness = basicParams.SpaceWidth;
			else
				thickness = basicParams.CalcToothThickness;

			// As in CalculateProfilePoints: profile angle at this diameter, the two involutes and
			// the arc thickness, here with a diameter ratio of 1.
			baseHelicalAngle = Math.Acos(basicParams.BaseCircleDiam / baseSmallDiameter);

			involuteAngle = (Math.Tan(basicParams.TransvPressureAngle * DEG2RAD) - basicParams.TransvPressureAngle * DEG2RAD);

			backAngle = Math.Tan(baseHelicalAngle) - baseHelicalAngle;

			// thickness is replaced by the arc thickness at the diameter, and innerDist is its
			// half-angle.
			thickness = thickness * (baseSmallDiameter / measDiameter) - (baseSmallDiameter * (backAngle - involuteAngle));

			innerDist = thickness / baseSmallDiameter;

			HPM = baseSmallDiameter / 2;


			for (i = 0; i < featHelix.PointsNumber; i++)
			{

				// Height of point i relative to measZcoord: 10, 9, ... down to -10 in the example.
				tempDist = addPoint - i * diffZCord - measZcoord;

				// Flank twist at that height: 2 * dz * tan(-beta) / d radians, the helix advance
				// expressed as an angle on this radius.
				constVal = (2 * tempDist * Math.Tan(-helicalAngle) / baseSmallDiameter);


				if (basicParams.HelixDirection == CYGearHelixDirection.None)
					constVal = 0;

				tempR[i] = new point6();

				tempL[i] = new point6();

				// External flanks at -innerDist and +innerDist, both shifted by the same twist
				// constVal; the Z written back is measZcoord + tempDist.
				if (basicParams.Orientation != CYGearOrientation.Internal)
				{
					tempR[i].xyzijk[5] = -Math.Sin(helicalAngle);
					tempR[i].xyzijk[3] = Math.Sin(baseHelicalAngle - innerDist + constVal) * Math.Sqrt(1 - Math.Pow(tempR[i].xyzijk[5], 2));
					tempR[i].xyzijk[4] = -Math.Cos(baseHelicalAngle - innerDist + constVal) * Math.Sqrt(1 - Math.Pow(tempR[i].xyzijk[5], 2));
					tempR[i].xyzijk[0] = HPM * Math.Cos(-innerDist + constVal);
					tempR[i].xyzijk[1] = HPM * Math.Sin(-innerDist + constVal);
					tempR[i].xyzijk[2] = tempDist + measZcoord;

					tempL[i].xyzijk[5] = Math.Sin(helicalAngle);
					tempL[i].xyzijk[3] = -Math.Sin(-baseHelicalAngle + innerDist + constVal) * Math.Sqrt(1 - Math.Pow(tempR[i].xyzijk[5], 2));
					tempL[i].xyzijk[4] = Math.Cos(-baseHelicalAngle + innerDist + constVal) * Math.Sqrt(1 - Math.Pow(tempR[i].xyzijk[5], 2));
					tempL[i].xyzijk[0] = HPM * Math.Cos(innerDist + constVal);
					tempL[i].xyzijk[1] = HPM * Math.Sin(innerDist + constVal);
					tempL[i].xyzijk[2] = tempDist + measZcoord;
				}
				else
				{
					tempR[i].xyzijk[5] = -Math.Sin(helicalAngle);
					tempR[i].xyzijk[3] = -Math.Sin(baseHelicalAngle - innerDist + constVal) * Math.Sqrt(1 - Math.Pow(tempR[i].xyzijk[5], 2));
					tempR[i].xyzijk[4] = Math.Cos(baseHelicalAngle - innerDist + constVal) * Math.Sqrt(1 - Math.Pow(tempR[i].xyzijk[5], 2));
					tempR[i].xyzijk[0] = HPM * Math.Cos(-innerDist + constVal);
					tempR[i].xyzijk[1] = HPM * Math.Sin(-innerDist + constVal);
					tempR[i].xyzijk[2] = tempDist + measZcoord;

					tempL[i].xyzijk[5] = Math.Sin(helicalAngle);
					tempL[i].xyzijk[3] = -Math.Sin(baseHelicalAngle - innerDist + constVal) * Math.Sqrt(1 - Math.Pow(tempR[i].xyzijk[5], 2));
					tempL[i].xyzijk[4] = -Math.Cos(baseHelicalAngle - innerDist + constVal) * Math.Sqrt(1 - Math.Pow(tempR[i].xyzijk[5], 2));
					tempL[i].xyzijk[0] = HPM * Math.Cos(innerDist + constVal);
					tempL[i].xyzijk[1] = HPM * Math.Sin(innerDist + constVal);
					tempL[i].xyzijk[2] = tempDist + measZcoord;
				}

			}
			// Copies the points into the caller's arrays in reverse, so index 0 holds the lowest
			// point (Z 0 in the example) and the last index holds addPoint.
			j = 0;

			for (i = featHelix.PointsNumber; i > 0; i--)
			{
				pDataL[j] = new point6();
				pDataR[j] = new point6();

				// The coordinate counter is a double cast to int on each use; it runs 0 to 5 over
				// X, Y, Z, I, J, K.
				for (fCoor = 0; fCoor < 6; fCoor++)
				{
					pDataR[j].xyzijk[(int)fCoor] = tempR[i - 1].xyzijk[(int)fCoor];
					pDataL[j].xyzijk[(int)fCoor] = tempL[i - 1].xyzijk[(int)fCoor];
				}

				j++;
			}

			return true;
		
		}

		/// <summary>
		/// Reads a pitch hit file: a header "count,value", then count / 2 pairs of lines
		/// "x,y,z,i,j,k", the first line of each pair stored as a left point and the second as a
		/// right point. The header value is passed as the last constructor argument of every point
		/// and half of it to GearMath.CompensatePoint.
		/// </summary>
		private void ReadPitchHits(string FileName)
		{
			FormMain formMain = (FormMain)(MdiParent);

			CYGPitch featPitch = formMain.mesCylGear.measFeatures.featPitch;

			DrarenoBevelPoint prPoint = null;

			// A missing file makes this constructor throw before any existing pitch data is
			// cleared.
			StreamReader str = new StreamReader(FileName);

			string strLine = str.ReadLine();
			
			char[] splitChar;

			string[] strWords;

			int nTotPts;

			double sTyp;

			int i;

			splitChar = new char[] { ',' };

			// Fields are separated by commas and parsed with Convert in the current thread
			// culture, the culture WritePitchHits formats with.
			strWords = strLine.Split(splitChar);

			// nTotPts counts left and right hits together; WritePitchHits writes twice the tooth
			// count. An odd count leaves the last line unread.
			nTotPts = Convert.ToInt32(strWords[0]);

			// Second header field; WritePitchHits puts the measuring radius HPM there.
			sTyp = Convert.ToDouble(strWords[1]);

			// Previous pitch hits are discarded only after the header has parsed.
			featPitch.LeftPoints.Clear();

			featPitch.RightPoints.Clear();

			for (i = 0; i < nTotPts / 2; i++)
			{
				strLine = str.ReadLine();

				strWords = strLine.Split(splitChar);

				// Each data line needs at least six numbers; a short line throws
				// IndexOutOfRangeException, and fewer lines than the header promises leave strLine
				// null, so Split throws.
				prPoint = new DrarenoBevelPoint(Convert.ToDouble(strWords[0]), Convert.ToDouble(strWords[1]), Convert.ToDouble(strWords[2]), Convert.ToDouble(strWords[3]), Convert.ToDouble(strWords[4]), Convert.ToDouble(strWords[5]), sTyp);

				// CompensatePoint receives the point by reference together with half the header
				// value.
				GearMath.CompensatePoint(ref prPoint, sTyp / 2);

				featPitch.LeftPoints.Add(prPoint);

				strLine = str.ReadLine();

				strWords = strLine.Split(splitChar);

				prPoint = new DrarenoBevelPoint(Convert.ToDouble(strWords[0]), Convert.ToDouble(strWords[1]), Convert.ToDouble(strWords[2]), Convert.ToDouble(strWords[3]), Convert.ToDouble(strWords[4]), Convert.ToDouble(strWords[5]), sTyp);

				GearMath.CompensatePoint(ref prPoint, sTyp / 2);

				featPitch.RightPoints.Add(prPoint);
			}

			str.Close();

		}

		/// <summary>
		/// Reads a profile hit file: header "teeth,pointsPerFlank", then per tooth a label line,
		/// that many left points, another label line and that many right points. Labels are
		/// skipped, so teeth are renumbered 1 to n in file order.
		/// </summary>
		private void ReadProfileHits(string FileName)
		{
			FormMain formMain = (FormMain)(MdiParent);

			CYGProfile featProfile = formMain.mesCylGear.measFeatures.featProfile;

			DrarenoBevelPoint prPoint = null;

			ToothPoints tePoint = null;

			StreamReader str = new StreamReader(FileName);

			string strLine = str.ReadLine();

			char[] splitChar;

			string[] strWords;

			int nTotTeeth;

			int profChk;

			double sTyp;
			int i;
			int j;
			int k;
			// Every profile point gets the fixed last argument 3 and no compensation, unlike the
			// pitch reader.
			sTyp = 3;

			splitChar = new char[] { ',' };

			strWords = strLine.Split(splitChar);

			nTotTeeth = Convert.ToInt32(strWords[0]);

			profChk = Convert.ToInt32(strWords[1]);

			// Old profile data is dropped only after the header has parsed.
			featProfile.MeasuredData.Clear();

			for (i = 0; i < nTotTeeth; i++)
			{
				tePoint = new ToothPoints();

				tePoint.ToothIndex = i + 1;

				tePoint.LeftPoints = new ArrayList();

				tePoint.RightPoints = new ArrayList();

				// Skips the "tooth,L" label line that WriteProfileHits writes.
				strLine = str.ReadLine();

				for (j = 0; j < profChk; j++)
				{
					strLine = str.ReadLine();

					strWords = strLine.Split(splitChar);

					prPoint = new DrarenoBevelPoint(Convert.ToDouble(strWords[0]), Convert.ToDouble(strWords[1]), Convert.ToDouble(strWords[2]), Convert.ToDouble(strWords[3]), Convert.ToDouble(strWords[4]), Convert.ToDouble(strWords[5]), sTyp);

					tePoint.LeftPoints.Add(prPoint);

				}

				// Skips the "tooth,R" label line.
				strLine = str.ReadLine();

				for (k = 0; k < profChk; k++)
				{
					strLine = str.ReadLine();

					strWords = strLine.Split(splitChar);

					prPoint = new DrarenoBevelPoint(Convert.ToDouble(strWords[0]), Convert.ToDouble(strWords[1]), Convert.ToDouble(strWords[2]), Convert.ToDouble(strWords[3]), Convert.ToDouble(strWords[4]), Convert.ToDouble(strWords[5]), sTyp);

					tePoint.RightPoints.Add(prPoint);
				}

				featProfile.MeasuredData.Add(tePoint);
			}

			str.Close();

		}
		
		/// <summary>
		/// Same layout and parsing as ReadProfileHits, filling featHelix.MeasuredData from the file
		/// WriteHelixLeadHits produces.
		/// </summary>
		private void ReadHelixLeadHits(string FileName)
		{
			FormMain formMain = (FormMain)(MdiParent);

			CYGHelix featHelix = formMain.mesCylGear.measFeatures.featHelix;

			DrarenoBevelPoint prPoint = null;

			ToothPoints tePoint = null;

			StreamReader str = new StreamReader(FileName);

			string strLine = str.ReadLine();

			char[] splitChar;

			string[] strWords;

			int nTotTeeth;

			int profChk;

			double sTyp;
			int i;
			int j;
			int k;
			sTyp = 3;

			splitChar = new char[] { ',' };

			strWords = strLine.Split(splitChar);

			nTotTeeth = Convert.ToInt32(strWords[0]);

			profChk = Convert.ToInt32(strWords[1]);

			featHelix.MeasuredData.Clear();

			for (i = 0; i < nTotTeeth; i++)
			{
				tePoint = new ToothPoints();

				tePoint.ToothIndex = i + 1;

				tePoint.LeftPoints = new ArrayList();

				tePoint.RightPoints = new ArrayList();

				strLine = str.ReadLine();

				for (j = 0; j < profChk; j++)
				{
					strLine = str.ReadLine();

					strWords = strLine.Split(splitChar);

					prPoint = new DrarenoBevelPoint(Convert.ToDouble(strWords[0]), Convert.ToDouble(strWords[1]), Convert.ToDouble(strWords[2]), Convert.ToDouble(strWords[3]), Convert.ToDouble(strWords[4]), Convert.ToDouble(strWords[5]), sTyp);

					tePoint.LeftPoints.Add(prPoint);

				}

				strLine = str.ReadLine();

				for (k = 0; k < profChk; k++)
				{
					strLine = str.ReadLine();

					strWords = strLine.Split(splitChar);

					prPoint = new DrarenoBevelPoint(Convert.ToDouble(strWords[0]), Convert.ToDouble(strWords[1]), Convert.ToDouble(strWords[2]), Convert.ToDouble(strWords[3]), Convert.ToDouble(strWords[4]), Convert.ToDouble(strWords[5]), sTyp);

					tePoint.RightPoints.Add(prPoint);
				}

				featHelix.MeasuredData.Add(tePoint);
			}

			str.Close();

		}

		/// <summary>
		/// Writes nominal pitch points, one left and one right per tooth, in the layout
		/// ReadPitchHits reads. It runs CalcValues first, which also refreshes the point counts and
		/// diameters that WriteProfileHits and WriteHelixLeadHits use when export calls them
		/// afterwards.
		/// </summary>
		private void WritePitchHits(string FileName)
		{
			// The target file is opened and truncated before any gear value is calculated.
			StreamWriter str = new StreamWriter(FileName);

			FormMain formMain = (FormMain)(MdiParent);

			CylGear cylGear = formMain.cylinderGear;

			CYGBasicParam cyBasicParams = cylGear.BasicParams;

			CYGMeasure cylMeasure = formMain.mesCylGear;

			CYGMeasParams measParams = cylMeasure.measParams;
			
			CYGPitch featPitch = cylMeasure.measFeatures.featPitch;
			
			CYGProfile featProfile = cylMeasure.measFeatures.featProfile;
			
			CYGHelix featHelix = cylMeasure.measFeatures.featHelix;


			// Derived gear values are recomputed from the current parameters before any point is
			// built.
			CalcValues();

			double measDiameter = featPitch.MeasDiameter;
			
			double pressureAngle = cyBasicParams.TransvPressureAngle;

			double thickness;

			if (cyBasicParams.Orientation == CYGearOrientation.Internal)
				thickness = cyBasicParams.SpaceWidth;
			else
				thickness = cyBasicParams.CalcToothThickness;

			double helicalAngle;

			double baseHelicalAngle;

			double involuteAngle;

			double backAngle;

			double ST;

			double HBeta;

			double HPM;

			// atan(tan(beta)) yields beta in radians for helix angles within plus or minus 90
			// degrees.
			helicalAngle = Math.Atan(Math.Tan((cyBasicParams.HelixAngle) * DEG2RAD));

			// Profile angle at the measurement diameter; it equals alpha_t when measuring on the
			// reference diameter.
			baseHelicalAngle = Math.Acos((cyBasicParams.BaseCircleDiam) / measDiameter);

			if (cyBasicParams.HelixDirection == CYGearHelixDirection.Right)
				helicalAngle = -helicalAngle;

			involuteAngle = (Math.Tan(pressureAngle * DEG2RAD) - pressureAngle * DEG2RAD);

			backAngle = Math.Tan(baseHelicalAngle) - baseHelicalAngle;

			// Thickness is taken as at the reference diameter, corrected only by the involute
			// difference.
			ST = thickness - (measDiameter * (backAngle - involuteAngle));

			HBeta = ST / measDiameter;

			HPM = measDiameter / 2;

			DrarenoBevelPoint prPointr = new DrarenoBevelPoint();

			DrarenoBevelPoint prPointl = new DrarenoBevelPoint();

			// prPointr uses the same formulas as MeasureTFL0Point and prPointl those of
			// MeasureTFR0Point, so each tooth's first line is the flank ReadPitchHits stores as
			// left.
			if (cyBasicParams.Orientation != CYGearOrientation.Internal)
			{
				prPointr.K = Math.Sin(helicalAngle);
				prPointr.I = Math.Sin(baseHelicalAngle - HBeta) * Math.Sqrt(1 - Math.Pow(-(Math.Sin(helicalAngle)), 2));
				prPointr.J = Math.Cos(baseHelicalAngle - HBeta) * Math.Sqrt(1 - Math.Pow(-(Math.Sin(helicalAngle)), 2));
				prPointr.X = HPM * Math.Cos(-HBeta);
				prPointr.Y = -HPM * Math.Sin(-HBeta);
				prPointr.Z = featPitch.MeasZCoord;
			}
			else
			{
				prPointr.K = -Math.Sin(helicalAngle);
				prPointr.I = -Math.Sin(baseHelicalAngle - HBeta) * Math.Sqrt(1 - Math.Pow(-(Math.Sin(helicalAngle)), 2));
				prPointr.J = -Math.Cos(baseHelicalAngle - HBeta) * Math.Sqrt(1 - Math.Pow(-(Math.Sin(helicalAngle)), 2));
				prPointr.X = HPM * Math.Cos(-HBeta);
				prPointr.Y = -HPM * Math.Sin(-HBeta);
				prPointr.Z = featPitch.MeasZCoord;
			}

			if (cyBasicParams.Orientation != CYGearOrientation.Internal)
			{
				prPointl.K = -Math.Sin(helicalAngle);
				prPointl.I = Math.Sin(baseHelicalAngle - HBeta) * Math.Sqrt(1 - Math.Pow(-(Math.Sin(helicalAngle)), 2));
				prPointl.J = -Math.Cos(baseHelicalAngle - HBeta) * Math.Sqrt(1 - Math.Pow(-(Math.Sin(helicalAngle)), 2));
				prPointl.X = HPM * Math.Cos(-HBeta);
				prPointl.Y = HPM * Math.Sin(-HBeta);
				prPointl.Z = featPitch.MeasZCoord;
			}
			else
			{
				prPointl.K = Math.Sin(helicalAngle);
				prPointl.I = -Math.Sin(baseHelicalAngle - HBeta) * Math.Sqrt(1 - Math.Pow(System.Math.Sin(helicalAngle), 2));
				prPointl.J = Math.Cos(baseHelicalAngle - HBeta) * Math.Sqrt(1 - Math.Pow(System.Math.Sin(helicalAngle), 2));
				prPointl.X = HPM * Math.Cos(-HBeta);
				prPointl.Y = HPM * Math.Sin(-HBeta);
				prPointl.Z = featPitch.MeasZCoord;
			}

			// Header "2 * ToothNum,HPM,MeasZCoord"; ReadPitchHits uses the first two fields.
			// Example: 20 teeth measured on diameter 40 give "40,20,Z".
			str.WriteLine("{0},{1},{2}", cylGear.BasicParams.ToothNum * 2, HPM, featPitch.MeasZCoord);
		
			DrarenoBevelPoint maketest = null;

			// Angular pitch in degrees, 18 for 20 teeth.
			double anAngle = 360.0 / cyBasicParams.ToothNum;
		
			for (int ii = 0; ii < cyBasicParams.ToothNum; ii++)
			{
				// Tooth ii is the base point turned by -ii pitches, -36 degrees for ii = 2 on 20
				// teeth.
				maketest = GearMath.RotatePoint(prPointr, -ii * anAngle);

				str.WriteLine("{0},{1},{2},{3},{4},{5}", maketest.X, maketest.Y, maketest.Z, maketest.I, maketest.J, maketest.K);

				maketest = GearMath.RotatePoint(prPointl, -ii * anAngle);

				str.WriteLine("{0},{1},{2},{3},{4},{5}", maketest.X, maketest.Y, maketest.Z, maketest.I, maketest.J, maketest.K);

			}

			str.Close();

		}

		/// <summary>
		/// Writes nominal lead points for featHelix.TeethNumber teeth in the layout
		/// ReadHelixLeadHits reads: a header, then per tooth a "label,L" line with PointsNumber
		/// points and a "label,R" line with as many.
		/// </summary>
		private void WriteHelixLeadHits(string FileName)
		{
			StreamWriter str = new StreamWriter(FileName);

			FormMain formMain = (FormMain)(MdiParent);

			CylGear cylGear = formMain.cylinderGear;

			CYGBasicParam cyBasicParams = cylGear.BasicParams;

			CYGMeasure cylMeasure = formMain.mesCylGear;

			CYGMeasParams measParams = cylMeasure.measParams;

			CYGHelix featHelix = cylMeasure.measFeatures.featHelix;

			char[] splitChar;

			string[] strWords;

			point6[] pDataR;
			point6[] pDataL;
			double anAngle;
			DrarenoBevelPoint[] initPointL;
			DrarenoBevelPoint[] initPointR;
			int fCoor;

			DrarenoBevelPoint maketest;
			double dei;
			int looper, looper2;

			splitChar = new char[] { ',' };

			// Tooth labels come from TeethList, which needs at least TeethNumber comma-separated
			// entries or the label lookup throws IndexOutOfRangeException.
			strWords = featHelix.TeethList.Split(splitChar);

			pDataR = new point6[featHelix.PointsNumber];

			pDataL = new point6[featHelix.PointsNumber];

			anAngle = 360.0 / cyBasicParams.ToothNum;

			// PointsNumber has to be current already; on export WritePitchHits has run CalcValues
			// just before.
			CalculateLeadPoints(ref pDataR, ref pDataL);

            initPointL = new DrarenoBevelPoint[featHelix.PointsNumber];
            initPointR = new DrarenoBevelPoint[featHelix.PointsNumber];

			for (fCoor = 0; fCoor < featHelix.PointsNumber; fCoor++)
			{
                // initPointL is built from the right-flank array and initPointR from the left, and
                // the L block below rotates initPointR, so the lines under "L" carry
                // CalculateLeadPoints' left-flank values.
                initPointL[fCoor] = new DrarenoBevelPoint(pDataR[fCoor].xyzijk[0], pDataR[fCoor].xyzijk[1], pDataR[fCoor].xyzijk[2], pDataR[fCoor].xyzijk[3], pDataR[fCoor].xyzijk[4], pDataR[fCoor].xyzijk[5]);

                initPointR[fCoor] = new DrarenoBevelPoint(pDataL[fCoor].xyzijk[0], pDataL[fCoor].xyzijk[1], pDataL[fCoor].xyzijk[2], pDataL[fCoor].xyzijk[3], pDataL[fCoor].xyzijk[4], pDataL[fCoor].xyzijk[5]);

			}

			// Header: teeth, points per flank, measuring radius, start and end Z; the reader uses
			// only the first two.
			str.WriteLine("{0},{1},{2},{3},{4}", featHelix.TeethNumber, featHelix.PointsNumber, featHelix.MeasDiameter / 2, featHelix.StartZCoord, featHelix.EndZCoord);

			for (looper = 0; looper < featHelix.TeethNumber; looper++)
			{
				maketest = null;

				// Tooth looper is turned by looper pitches in the positive sense, the opposite
				// sign from WritePitchHits.
				dei = anAngle * looper;

				str.WriteLine("{0},L", strWords[looper]);

				for (looper2 = 0; looper2 < featHelix.PointsNumber; looper2++)
				{
					maketest = GearMath.RotatePoint(initPointR[looper2], dei);

					str.WriteLine("{0},{1},{2},{3},{4},{5}", maketest.X, maketest.Y, maketest.Z, maketest.I, maketest.J, maketest.K);
				}
				str.WriteLine("{0},R", strWords[looper]);

				for (looper2 = 0; looper2 < featHelix.PointsNumber; looper2++)
				{
					maketest = GearMath.RotatePoint(initPointL[looper2], dei);

					str.WriteLine("{0},{1},{2},{3},{4},{5}", maketest.X, maketest.Y, maketest.Z, maketest.I, maketest.J, maketest.K);
				}
			}

			str.Close();

		}

		/// <summary>
		/// Writes nominal profile points in the same layout as WriteHelixLeadHits, from
		/// CalculateProfilePoints and featProfile's teeth list; after the two counts the header
		/// carries the start and end radius and ZCoordMeas.
		/// </summary>
		private void WriteProfileHits(string FileName)
		{
			StreamWriter str = new StreamWriter(FileName);

			FormMain formMain = (FormMain)(MdiParent);

			CylGear cylGear = formMain.cylinderGear;

			CYGBasicParam cyBasicParams = cylGear.BasicParams;

			CYGMeasure cylMeasure = formMain.mesCylGear;

			CYGMeasParams measParams = cylMeasure.measParams;

			CYGProfile featProfile = cylMeasure.measFeatures.featProfile;

			char[] splitChar;

			string[] strWords;

			point6[] pDataR;
			point6[] pDataL;
			double anAngle;
			DrarenoBevelPoint[] initPointL;
			DrarenoBevelPoint[] initPointR;
			int fCoor;

			DrarenoBevelPoint maketest;

			double dei;

			int looper;

			int looper2;

			splitChar = new char[] { ',' };

			// TeethList needs at least TeethNumber entries.
			strWords = featProfile.TeethList.Split(splitChar);

			pDataR = new point6[featProfile.PointsNumber];

			pDataL = new point6[featProfile.PointsNumber];

			anAngle = 360.0 / cyBasicParams.ToothNum;

			CalculateProfilePoints(ref pDataR, ref pDataL);

			initPointL = new DrarenoBevelPoint[featProfile.PointsNumber];
			initPointR = new DrarenoBevelPoint[featProfile.PointsNumber];

			for (fCoor = 0; fCoor < featProfile.PointsNumber; fCoor++)
			{
				// As in the lead writer, the crossed names give the L block the left-flank values.
				initPointL[fCoor] = new DrarenoBevelPoint(pDataR[fCoor].xyzijk[0], pDataR[fCoor].xyzijk[1], pDataR[fCoor].xyzijk[2], pDataR[fCoor].xyzijk[3], pDataR[fCoor].xyzijk[4], pDataR[fCoor].xyzijk[5]);
				initPointR[fCoor] = new DrarenoBevelPoint(pDataL[fCoor].xyzijk[0], pDataL[fCoor].xyzijk[1], pDataL[fCoor].xyzijk[2], pDataL[fCoor].xyzijk[3], pDataL[fCoor].xyzijk[4], pDataL[fCoor].xyzijk[5]);

			}

			str.WriteLine("{0},{1},{2},{3},{4}", featProfile.TeethNumber, featProfile.PointsNumber, featProfile.StartDiameter / 2, featProfile.EndDiameter / 2, featProfile.ZCoordMeas);

			for (looper = 0; looper < featProfile.TeethNumber; looper++)
			{
				maketest = null;

				dei = anAngle * looper;

				str.WriteLine("{0},L", strWords[looper]);

				for (looper2 = 0; looper2 < featProfile.PointsNumber; looper2++)
				{
					maketest = GearMath.RotatePoint(initPointR[looper2], dei);

					str.WriteLine("{0},{1},{2},{3},{4},{5}", maketest.X, maketest.Y, maketest.Z, maketest.I, maketest.J, maketest.K);
				}
				str.WriteLine("{0},R", strWords[looper]);

				for (looper2 = 0; looper2 < featProfile.PointsNumber; looper2++)
				{
					maketest = GearMath.RotatePoint(initPointL[looper2], dei);

					str.WriteLine("{0},{1},{2},{3},{4},{5}", maketest.X, maketest.Y, maketest.Z, maketest.I, maketest.J, maketest.K);
				}
			}
			str.Close();

		}

		/// <summary>
		/// Applies the settings, records whether this window was maximized so the next window opens
		/// the same way, closes this one and opens the definition window through the main form.
		/// </summary>
		private void btnDefine_Click(object sender, System.EventArgs e)
		{
			FormMain formMain = (FormMain)(MdiParent);

			btnApply_Click(sender, e);
			if (WindowState == FormWindowState.Maximized)
			{
				formMain.isSubWindowMaximized = true;
			}
			else if (WindowState == FormWindowState.Normal)
			{
				formMain.isSubWindowMaximized = false;
			}

			// Close raises FormClosed, which clears the main form's reference to this window
			// before the next one opens.
			this.Close();

			formMain.defineGearToolStripMenuItem_Click(sender, e);
		}

		/// <summary>
		/// Same hand-over as btnDefine_Click, but it also clears the main form's define-window flag
		/// and reference before opening the alignment window.
		/// </summary>
		private void btnAlign_Click(object sender, System.EventArgs e)
		{
			FormMain formMain = (FormMain)(MdiParent);

			btnApply_Click(sender, e);
			if (WindowState == FormWindowState.Maximized)
			{
				formMain.isSubWindowMaximized = true;
			}
			else if (WindowState == FormWindowState.Normal)
			{
				formMain.isSubWindowMaximized = false;
			}

			this.Close();

			formMain.isDefineWindowOpened = false;

			formMain.frmCYGDefine = null;

			formMain.alignGearToolStripMenuItem_Click(sender, e);
		}

		/// <summary>
		/// Same hand-over, to the evaluation window.
		/// </summary>
		private void btnEvaluate_Click(object sender, System.EventArgs e)
		{
			FormMain formMain = (FormMain)(MdiParent);

			btnApply_Click(sender, e);

			if (WindowState == FormWindowState.Maximized)
			{
				formMain.isSubWindowMaximized = true;
			}
			else if (WindowState == FormWindowState.Normal)
			{
				formMain.isSubWindowMaximized = false;
			}

			this.Close();

			formMain.evaluateGearToolStripMenuItem_Click(sender, e);
		}

		/// <summary>
		/// Copies the controls into the measurement parameters, refreshes the main item tree and
		/// marks the main title with an asterisk when either window has unsaved changes.
		/// </summary>
		private void btnApply_Click(object sender, System.EventArgs e)
		{
			FormMain formMain = (FormMain)(MdiParent);

			ResourceManager resManager = new ResourceManager("Gear.strings",
				Assembly.GetExecutingAssembly());

			CylGear cylGear = formMain.cylinderGear;

			OnApply();

			formMain.UpdateItemsTree();

			// ORed, so Apply never clears a dirty flag the main form already holds; this form's
			// own flag is not reset here.
			formMain.isDirty = formMain.isDirty || isDirty;

			// Title reads "Product vVersion - [file]", with "*" after the file name when dirty.
			if (formMain.isDirty)
				formMain.Text = formMain.Product + " v" + formMain.Version + " - [" + formMain.ActiveFileName + "*]";
			else
				formMain.Text = formMain.Product + " v" + formMain.Version + " - [" + formMain.ActiveFileName + "]";

		}

		/// <summary>
		/// Copies every control value into formMain.mesCylGear.measParams; nothing happens when the
		/// form has no FormMain parent.
		/// </summary>
		public void OnApply()
		{
			FormMain formMain = (FormMain)(MdiParent);
			if (formMain != null)
			{
				formMain.mesCylGear.measParams.ProbeFile = this.txtProbeFile.Text;
				formMain.mesCylGear.measParams.AlignmentFile = this.txtAlignFile.Text;
                // Both alignment properties receive the same path.
                formMain.mesCylGear.measParams.AlignFileName = this.txtAlignFile.Text;
				formMain.mesCylGear.measParams.PartProgramFile = this.txtPartProgramFile.Text;
				formMain.mesCylGear.measParams.CreateNewPartProgram = this.chkGenerate.Checked;
				formMain.mesCylGear.measParams.AutoEvaluate = this.chkAutoEval.Checked;
				formMain.mesCylGear.measParams.MeasureNow = this.chkMeasure.Checked;
				formMain.mesCylGear.measParams.AutoTriggerOn = this.chkAutoTriggerON.Checked;
				formMain.mesCylGear.measParams.BeepOn = this.chkBeepingOn.Checked;
				// Parsed last, so if it throws, every other value is already stored.
				formMain.mesCylGear.measParams.TriggerRadius = Convert.ToDouble(this.txtTriggerRadius.Text);
			}
		}

		/// <summary>
		/// Derives the point counts and the gear's basic dimensions from the entered parameters and
		/// writes them back into the model: transverse pressure angle, reference, base, tip and
		/// root diameters, tooth thickness and space width. The point calculators and pitch-point
		/// methods read these results.
		/// </summary>
		public void CalcValues()
		{
			FormMain formMain = (FormMain)(MdiParent);

			CylGear cylGear = formMain.cylinderGear;

			CYGBasicParam cyBasicParams = cylGear.BasicParams;

			CYGMeasure cylMeasure = formMain.mesCylGear;

			CYGMeasParams measParams = cylMeasure.measParams;

			CYGPitch featPitch = cylMeasure.measFeatures.featPitch;

			CYGProfile featProfile = cylMeasure.measFeatures.featProfile;

			CYGHelix featHelix = cylMeasure.measFeatures.featHelix;

			double normModule = 0.0;

			double revNormModule = 0.0;

			double cosHelixAngle = 0.0;

			double helixAngle = 0.0;

			double diamPitCir = 0.0;

			double diamBaseCir = 0.0;

			double circPitch = 0.0;

			double baseCircPitch = 0.0;

			double axialPitch = 0.0;			//axial pitch of helical and worm gears

			double normPitch = 0.0;				//normal distance of two flanks

			double aMeas;

			// factor first converts to millimetres (25.4 for non-mm units) for the point counts,
			// then is reassigned below by the unit branch.
			double factor = 1.0;

			if (cyBasicParams.Unit != CYGearUnit.mm)
				factor = 25.4;

			bool bcFlagInRegKey = false;

			// This regKeys entry has to be present, since a missing one makes ToString throw
			// NullReferenceException; only the text "true", in any letter case, selects
			// point-number mode.
			Object regStr1 = formMain.regKeys["UsePointNumberToDefScan"];

			string strLower = regStr1.ToString();

			strLower = strLower.ToLower();

			bcFlagInRegKey = (strLower == "true");

			if (!bcFlagInRegKey)
			{
				// Density mode: points per unit of radial depth. The factor multiplies and then
				// divides out, so diameters 50 and 60 with density 2 give (10 / 2) * 2 = 10
				// points.
				aMeas = (featProfile.EndDiameter - featProfile.StartDiameter) / 2 * factor;

				featProfile.PointsNumber = (int)(Math.Abs(aMeas * featProfile.ScanDensity / factor));

				// Helix: band length times density plus one, so both ends are included; a band 20
				// long at density 1 gives 21 points.
				aMeas = Math.Abs(featHelix.StartZCoord - featHelix.EndZCoord) * factor;

				featHelix.PointsNumber = (int)(aMeas * featHelix.ScanDensity / factor) + 1;
			}
			else
			{
				// Point-number mode: the density fields hold the counts themselves, truncated to
				// int.
				featProfile.PointsNumber = (int)featProfile.ScanDensity;

				featHelix.PointsNumber = (int)featHelix.ScanDensity;
			}

			// Inch gears use the stored module value as is and its reciprocal; other units the
			// reverse. For mm with module 2: normModule 0.5, revNormModule 2, factor 25.4.
			if (cyBasicParams.Unit == CYGearUnit.inch)
			{
				normModule = cyBasicParams.NormModule;
				revNormModule = 1 / cyBasicParams.NormModule;
				factor = 1.0;
			}
			else
			{
				normModule = 1 / cyBasicParams.NormModule;
				revNormModule = cyBasicParams.NormModule;
				factor = 25.4;
			}

			double radHelixAngle = cyBasicParams.HelixAngle;
			// Right hand gives a positive angle, Left a negative one; any other direction leaves
			// helixAngle at 0.
			if (cyBasicParams.HelixDirection == CYGearHelixDirection.Right)
				helixAngle = Math.Abs(radHelixAngle * Math.PI / 180.0);
			else if (cyBasicParams.HelixDirection == CYGearHelixDirection.Left)
				helixAngle = -Math.Abs(radHelixAngle * Math.PI / 180.0);
			// For mm, normModule * cos(beta) = cos(beta) / m, so ToothNum divided by it is the
			// reference diameter z * m / cos(beta).
			cosHelixAngle = normModule * Math.Cos(helixAngle);	//for calculate transv. and diam.              

			circPitch = cyBasicParams.ToothNum / Math.Cos(helixAngle);

			// Transverse pressure angle from tan(alpha_t) = tan(alpha_n) / cos(beta), used only
			// for a positive helix angle; otherwise the normal angle is kept.
			if (radHelixAngle > 0)
			{
				cyBasicParams.TransvPressureAngle = Math.Atan(Math.Tan(cyBasicParams.PressAngle * DEG2RAD) / Math.Cos(helixAngle)) * RAD2DEG;
			}
			else
			{
				cyBasicParams.TransvPressureAngle = cyBasicParams.PressAngle;
			}

			// pi / (cos(beta) / m) = pi * m / cos(beta), the transverse pitch; 6.2832 for m 2 on a
			// spur gear.
			normPitch = Math.PI / cosHelixAngle;

			// Example: 20 teeth, m 2, beta 0: 20 / 0.5 = 40.
			cyBasicParams.PitchCircleDiam = cyBasicParams.ToothNum / cosHelixAngle;

			// Base diameter d * cos(alpha_t), left unchanged when the pressure angle is not
			// positive; 40 * cos 20 degrees is about 37.588.
			if (cyBasicParams.TransvPressureAngle > 0.0)
			{
				cyBasicParams.BaseCircleDiam = cyBasicParams.PitchCircleDiam * Math.Cos(cyBasicParams.TransvPressureAngle * DEG2RAD);
			}

			// The profile limit tested is pushed just outside the base circle so the Acos of base over
			// diameter in the profile math stays at or below 1. The offset is 0.00254 for metric
			// and 0.0001 for inch. For internal gears the test compares with EndDiameter, which
			// is the value moved.
			if (cyBasicParams.Orientation != CYGearOrientation.Internal &&
				cyBasicParams.BaseCircleDiam > formMain.mesCylGear.measFeatures.featProfile.StartDiameter)
				formMain.mesCylGear.measFeatures.featProfile.StartDiameter = cyBasicParams.BaseCircleDiam + 0.0001 * factor;
			else if (cyBasicParams.Orientation == CYGearOrientation.Internal &&
						cyBasicParams.BaseCircleDiam > formMain.mesCylGear.measFeatures.featProfile.EndDiameter)
				formMain.mesCylGear.measFeatures.featProfile.EndDiameter = cyBasicParams.BaseCircleDiam + 0.0001 * factor;

			if (radHelixAngle > 0)
			{
				double BaseHelixAngle = Math.Atan(cyBasicParams.BaseCircleDiam / cyBasicParams.PitchCircleDiam * Math.Tan(helixAngle));

				double outBaseHelixAngle = BaseHelixAngle * RAD2DEG;
			}

			// Addendum coefficient 1 and root clearance 1/4 in module units.
			double HaP = 1.0, Kr = 1.0 / 4;
			// Outside diameter d + 2m + 2xm and root diameter d - 2.5m - 2xm: 44 and 35 for d 40,
			// m 2, x 0.
			double aV = cyBasicParams.PitchCircleDiam + 2 * HaP * revNormModule + 2 * cyBasicParams.AddendumModifier * revNormModule;		//DA        
			double rV = cyBasicParams.PitchCircleDiam - 2 * (HaP + Kr) * revNormModule - 2 * cyBasicParams.AddendumModifier * revNormModule;

			// Internal gears swap the two, since their smaller circle is the tip.
			if (cyBasicParams.Orientation != CYGearOrientation.Internal)
			{
				cyBasicParams.TipCircleDiam = aV;
				cyBasicParams.RootCircleDiam = rV;
			}
			else
			{
				cyBasicParams.TipCircleDiam = rV;
				cyBasicParams.RootCircleDiam = aV;
			}

			double doStar = (1 + cyBasicParams.AddendumModifier) / cosHelixAngle;

			double dfStar;

			// dfStar is 1.25 / cosHelixAngle for mm gears; the 1.2 form is reached only for non-mm
			// units with cosHelixAngle above 20.
			if (cyBasicParams.Unit == CYGearUnit.mm || cosHelixAngle <= 20.0)
				dfStar = 1.25 / cosHelixAngle;
			else
				dfStar = 1.2 / cosHelixAngle;

			double calcThick;

			// External thickness is half the pitch plus 2 * x / cosHelixAngle * tan(alpha_t),
			// 3.1416 for m 2 and x 0. Internal thickness uses doStar and dfStar: m 2, x 0 gives
			// 3.1416 - 2 * (2.5 - 2) * tan 20 degrees, about 2.778.
			if (cyBasicParams.Orientation != CYGearOrientation.Internal)
				calcThick = normPitch / 2 + 2 * (cyBasicParams.AddendumModifier / cosHelixAngle) * Math.Tan(cyBasicParams.TransvPressureAngle * Math.PI / 180);
			else
				calcThick = normPitch / 2 - 2 * (2 * cyBasicParams.AddendumModifier / cosHelixAngle + dfStar - doStar) * Math.Tan(cyBasicParams.TransvPressureAngle * Math.PI / 180);

			cyBasicParams.CalcToothThickness = calcThick;

			// Space width is the rest of the pitch; internal gears use it as their thickness in
			// the point methods.
			double spaceWidth = normPitch - calcThick;

			cyBasicParams.SpaceWidth = spaceWidth;
		}

		/// <summary>
		/// Starts the PCDLRN application through COM and stores it hidden on the main form. For
		/// portable or offline mode it first writes a startup options file into the folder
		/// SOLLETIXPath.GetLastPCDSystemHiddenDataPath returns.
		/// </summary>
		void StartPcdmis()
		{
			FormMain formMain = (FormMain)(this.MdiParent);

			Type pcdType = null;

			object pcdApp = null;

			try
			{
				pcdType = typeof(PCDLRN.Application);

				if (formMain.PortableModeOn || !formMain.OnlineMode)
				{
					string hiddenFilePath;

					hiddenFilePath = SOLLETIXPath.GetLastPCDSystemHiddenDataPath();

					// The file gets "/portable:<type> " for a portable machine and "/f " when
					// offline, and it is rewritten on each start.
					StreamWriter sw = new StreamWriter(hiddenFilePath + @"AutomationStartupOptions.txt");

					if (formMain.PortableModeOn)
					{
						string addPortable;

						// Machine types not listed in the switch keep this default.
						addPortable = "ROMER";

						switch (formMain.PortableMacType)
						{
							case PortableMachineType.LEICA: addPortable = "LEICA"; break;

							case PortableMachineType.FARO: addPortable = "FARO"; break;

							case PortableMachineType.AXILA: addPortable = "AXILA"; break;

							case PortableMachineType.LEICARIO: addPortable = "LEICARIO"; break;

							case PortableMachineType.LEICATPS: addPortable = "LEICATPS"; break;

							case PortableMachineType.ROMER: addPortable = "ROMER"; break;

							case PortableMachineType.ROMERRDS: addPortable = "ROMERRDS"; break;

							case PortableMachineType.SMXLASER: addPortable = "SMXLASER"; break;
						}

						sw.Write("/portable:" + addPortable + " ");

					}

					if (!formMain.OnlineMode)
						sw.WriteLine("/f ");

					sw.Close();

				}
				// COM activation; any failure in this block lands in the catch and leaves pcdApp
				// null.
				pcdApp = Activator.CreateInstance(pcdType);



			}
			catch (Exception ex)
			{
				// The message is shown and failLoadingPcdmis set, but execution continues below.
				MessageBox.Show(ex.Message);
				formMain.failLoadingPcdmis = true;
			}

			// as yields null after a failure, so Visible is set only on a created instance.
			formMain.pcdApplication = pcdApp as PCDLRN.Application;

			if (formMain.pcdApplication != null) formMain.pcdApplication.Visible = false;

			// Both flags are set on every path, so isPcdmisLoaded is true after a failed start
			// too; a null pcdApplication and failLoadingPcdmis tell the two cases apart.
			formMain.isPcdmisLoaded = true;

			formMain.isPcdmisLoading = false;

		}

		/// <summary>
		/// Returns the machine named "CMM1", the name CreateGearProgram passes to PartPrograms.Add,
		/// or null when the application, its machine collection or that name is missing. The
		/// collection is indexed from 1.
		/// </summary>
		PCDLRN.Machine GetActiveMachine(PCDLRN.Application app)
		{
			if (app == null || app.Machines == null || app.Machines.Count <= 0)
				return null;

			PCDLRN.Machine curMachine = null;

			int count = app.Machines.Count;

			for (int i = 1; i <= app.Machines.Count; i++)
			{
				curMachine = app.Machines.Item(i);
				if (curMachine.Name == "CMM1") return curMachine;
			}

			return null;
		}

		/// <summary>
		/// Closes the window, resets the main status text to the Idle resource and clears the main
		/// form's reference and open flag; FormClosed then repeats those last two steps.
		/// </summary>
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			FormMain formMain = (FormMain)(MdiParent);

			ResourceManager resManager = new ResourceManager("Gear.strings",
				Assembly.GetExecutingAssembly());

			if (this.WindowState == FormWindowState.Maximized)
				formMain.isSubWindowMaximized = true;
			else if (this.WindowState == FormWindowState.Normal)
				formMain.isSubWindowMaximized = false;

			formMain.lblMessage.Text = "";

			formMain.tssMessage.Text = resManager.GetString("Idle");

			Close();

			formMain.frmPortableMeasure = null;

			formMain.isMeasureWindowOpened = false;

		}

		/// <summary>
		/// Keeps the main form's current alignment matrix and name, and the active tip name, up to
		/// date as program commands execute.
		/// </summary>
		private void GearHXPartProgram_OnObjectExecuted(PCDLRN.Command Command)
		{
			FormMain fm = (FormMain)(this.MdiParent);

			if (Command.IsAlignment)
			{
				PCDLRN.AlignCmnd alignCmnd = Command.AlignmentCommand;
				fm.currentMatrix = alignCmnd.MachineToPartMatrix;
				fm.currentCoordName = alignCmnd.ID;
			}

			if (Command.IsActiveTip)
			{
				PCDLRN.ActiveTip activeTipCmnd = Command.ActiveTipCommand;
				fm.currentActiveTipName = activeTipCmnd.TipID;
			}
		}

		/// <summary>
		/// Appends two best-fit circles, one through the RODPNT hits and one through the RRRPNT
		/// hits, each followed by a location dimension named DIMMAJ or DIMMIN. Nothing is added
		/// unless tip/root measuring is on; the method returns true on every path.
		/// </summary>
		private bool DoExternalCalculations()
		{
			FormMain formMain = (FormMain)(this.MdiParent);

			CylGear cylGear = formMain.cylinderGear;

			CYGBasicParam cyBasicParams = cylGear.BasicParams;

			CYGMeasure cylMeasure = formMain.mesCylGear;

			CYGMeasParams measParams = cylMeasure.measParams;

			PCDLRN.Application papp = formMain.pcdApplication;

			PCDLRN.PartPrograms papps = papp.PartPrograms;

			PCDLRN.PartProgram ppro = prtWrapper.partProgram;

			PCDLRN.Commands commands = ppro.Commands;

			PCDLRN.Command ccomm = null;

			PCDLRN.Command ccomm2 = null;

			PCDLRN.FeatCmd fcommand = null;

			string cmdstr, majDi, minDi, majMeas, minMeas, uName;

			// Unit keyword for the dimensions: "MM" for metric gears, "IN" otherwise.
			string pdComm = "IN";

			if (cylGear.BasicParams.Unit == CYGearUnit.mm)
			{
				pdComm = "MM";
			}

			majDi = "MAJOR_D";
			minDi = "MINOR_D";
			majMeas = "DIMMAJ";
			minMeas = "DIMMIN";

			if (cylMeasure.measFeatures.featTipRoot.MeasureNow == true)
			{
				//tip diameter

				ccomm = prtWrapper.InsertBestFitCircle();

				// InsertBestFitCircle may return null, in which case the circle setup and its
				// dimension are both skipped.
				if (ccomm != null)
				{
					// Field numbers are cast straight to the PCDLRN enum; the three "0" fields,
					// the "1" field and the diameter field receive the same values in all three
					// calculation methods.
					ccomm.PutText("0", (PCDLRN.ENUM_FIELD_TYPES)7, 0);
					ccomm.PutText("0", (PCDLRN.ENUM_FIELD_TYPES)8, 0);
					ccomm.PutText("0", (PCDLRN.ENUM_FIELD_TYPES)9, 0);
					ccomm.PutText("0", (PCDLRN.ENUM_FIELD_TYPES)16, 0);
					ccomm.PutText("0", (PCDLRN.ENUM_FIELD_TYPES)17, 0);
					ccomm.PutText("1", (PCDLRN.ENUM_FIELD_TYPES)18, 0);
					// Numbers are written with the invariant culture, so the program text always
					// has a '.' decimal point.
					ccomm.PutText((cylMeasure.measFeatures.featTipRoot.TipDiamCircle).ToString(CultureInfo.InvariantCulture), (PCDLRN.ENUM_FIELD_TYPES)34, 0);
					// MAJOR_D is the ID that InsertLocationDDim below dimensions.
					ccomm.PutText(majDi, (PCDLRN.ENUM_FIELD_TYPES)2, 0);
					ccomm.SetToggleString(1, (PCDLRN.ENUM_FIELD_TYPES)39, 0);
					ccomm.SetToggleString(1, (PCDLRN.ENUM_FIELD_TYPES)40, 0);
					ccomm.SetToggleString(1, (PCDLRN.ENUM_FIELD_TYPES)51, 0);

					int tipteethNumCmnd = cylMeasure.measFeatures.featTipRoot.TipTeethNumber;

					fcommand = ccomm.FeatureCommand;

					// Input list "RODPNT[1..n]" with n = TipTeethNumber; this method adds it
					// through FeatureCommand.AddInputFeat, whereas the helix and internal versions
					// put the same text into field 3.
					cmdstr = string.Format(CultureInfo.InvariantCulture, "RODPNT[1.." + cylMeasure.measFeatures.featTipRoot.TipTeethNumber.ToString() + "]");

					fcommand.AddInputFeat(cmdstr);

					// Dimension DIMMAJ on MAJOR_D with the tip circle as nominal;
					// GetDataFromProgram later looks it up by the name DIMMAJ.
					prtWrapper.InsertLocationDDim(majMeas, majDi, pdComm, (cylMeasure.measFeatures.featTipRoot.TipDiamCircle).ToString(CultureInfo.InvariantCulture));

				}

				ccomm2 = prtWrapper.InsertBestFitCircle();

				if (ccomm2 != null)
				{
					ccomm2.PutText("0", (PCDLRN.ENUM_FIELD_TYPES)7, 0);
					ccomm2.PutText("0", (PCDLRN.ENUM_FIELD_TYPES)8, 0);
					ccomm2.PutText("0", (PCDLRN.ENUM_FIELD_TYPES)9, 0);
					ccomm2.PutText("0", (PCDLRN.ENUM_FIELD_TYPES)16, 0);
					ccomm2.PutText("0", (PCDLRN.ENUM_FIELD_TYPES)17, 0);
					ccomm2.PutText("1", (PCDLRN.ENUM_FIELD_TYPES)18, 0);
					ccomm2.PutText((cylMeasure.measFeatures.featTipRoot.RootDiamCircle).ToString(CultureInfo.InvariantCulture), (PCDLRN.ENUM_FIELD_TYPES)34, 0);
					ccomm2.PutText(minDi, (PCDLRN.ENUM_FIELD_TYPES)2, 0);
					ccomm2.SetToggleString(1, (PCDLRN.ENUM_FIELD_TYPES)39, 0);
					ccomm2.SetToggleString(1, (PCDLRN.ENUM_FIELD_TYPES)40, 0);
					ccomm2.SetToggleString(1, (PCDLRN.ENUM_FIELD_TYPES)51, 0);

					int rootTeethNumCmnd = cylMeasure.measFeatures.featTipRoot.RootTeethNumber;

					cmdstr = string.Format(CultureInfo.InvariantCulture, "RRRPNT[1.." + cylMeasure.measFeatures.featTipRoot.RootTeethNumber.ToString() + "]");

					// The root circle's input list goes in through PutText for field 3 at index 1.
					ccomm2.PutText(cmdstr, (PCDLRN.ENUM_FIELD_TYPES)3, 1);

					prtWrapper.InsertLocationDDim(minMeas, minDi, pdComm, (cylMeasure.measFeatures.featTipRoot.RootDiamCircle).ToString(CultureInfo.InvariantCulture));

				}
			}

			return true;
		}

		/// <summary>
		/// Same tip and root circles and dimensions as DoExternalCalculations, with both input
		/// lists written through PutText.
		/// </summary>
		private bool DoHelixCalculations()
		{
			FormMain formMain = (FormMain)(this.MdiParent);

			CylGear cylGear = formMain.cylinderGear;

			CYGBasicParam cyBasicParams = cylGear.BasicParams;

			CYGMeasure cylMeasure = formMain.mesCylGear;

			CYGMeasParams measParams = cylMeasure.measParams;

			PCDLRN.Application papp = formMain.pcdApplication;

			PCDLRN.PartPrograms papps = papp.PartPrograms;

			PCDLRN.PartProgram ppro = prtWrapper.partProgram;

			PCDLRN.Commands commands = ppro.Commands;

			PCDLRN.Command ccomm = null;

			PCDLRN.Command ccomm2 = null;

			string cmdstr, majDi, minDi, majMeas, minMeas, uName;

			string pdComm = "IN";

			if (cylGear.BasicParams.Unit == CYGearUnit.mm)
			{
				pdComm = "MM";
			}

			majDi = "MAJOR_D";
			minDi = "MINOR_D";
			majMeas = "DIMMAJ";
			minMeas = "DIMMIN";

			if (cylMeasure.measFeatures.featTipRoot.MeasureNow == true)
			{
				ccomm = prtWrapper.InsertBestFitCircle();

				if (ccomm != null)
				{
					ccomm.PutText("0", (PCDLRN.ENUM_FIELD_TYPES)7, 0);
					ccomm.PutText("0", (PCDLRN.ENUM_FIELD_TYPES)8, 0);
					ccomm.PutText("0", (PCDLRN.ENUM_FIELD_TYPES)9, 0);
					ccomm.PutText("0", (PCDLRN.ENUM_FIELD_TYPES)16, 0);
					ccomm.PutText("0", (PCDLRN.ENUM_FIELD_TYPES)17, 0);
					ccomm.PutText("1", (PCDLRN.ENUM_FIELD_TYPES)18, 0);
					ccomm.PutText((cylMeasure.measFeatures.featTipRoot.TipDiamCircle).ToString(CultureInfo.InvariantCulture), (PCDLRN.ENUM_FIELD_TYPES)34, 0);
					ccomm.PutText(majDi, (PCDLRN.ENUM_FIELD_TYPES)2, 0);
					ccomm.SetToggleString(1, (PCDLRN.ENUM_FIELD_TYPES)39, 0);
					ccomm.SetToggleString(1, (PCDLRN.ENUM_FIELD_TYPES)40, 0);
					ccomm.SetToggleString(1, (PCDLRN.ENUM_FIELD_TYPES)51, 0);

					int tipteethNumCmnd = cylMeasure.measFeatures.featTipRoot.TipTeethNumber;

					cmdstr = string.Format(CultureInfo.InvariantCulture, "RODPNT[1.." + cylMeasure.measFeatures.featTipRoot.TipTeethNumber.ToString() + "]");



					ccomm.PutText(cmdstr, (PCDLRN.ENUM_FIELD_TYPES)3, 1);

					prtWrapper.InsertLocationDDim(majMeas, majDi, pdComm, (cylMeasure.measFeatures.featTipRoot.TipDiamCircle).ToString(CultureInfo.InvariantCulture));

				}

				ccomm2 = prtWrapper.InsertBestFitCircle();

				if (ccomm2 != null)
				{
					ccomm2.PutText("0", (PCDLRN.ENUM_FIELD_TYPES)7, 0);
					ccomm2.PutText("0", (PCDLRN.ENUM_FIELD_TYPES)8, 0);
					ccomm2.PutText("0", (PCDLRN.ENUM_FIELD_TYPES)9, 0);
					ccomm2.PutText("0", (PCDLRN.ENUM_FIELD_TYPES)16, 0);
					ccomm2.PutText("0", (PCDLRN.ENUM_FIELD_TYPES)17, 0);
					ccomm2.PutText("1", (PCDLRN.ENUM_FIELD_TYPES)18, 0);
					ccomm2.PutText((cylMeasure.measFeatures.featTipRoot.RootDiamCircle).ToString(CultureInfo.InvariantCulture), (PCDLRN.ENUM_FIELD_TYPES)34, 0);
					ccomm2.PutText(minDi, (PCDLRN.ENUM_FIELD_TYPES)2, 0);
					ccomm2.SetToggleString(1, (PCDLRN.ENUM_FIELD_TYPES)39, 0);
					ccomm2.SetToggleString(1, (PCDLRN.ENUM_FIELD_TYPES)40, 0);
					ccomm2.SetToggleString(1, (PCDLRN.ENUM_FIELD_TYPES)51, 0);

					int rootTeethNumCmnd = cylMeasure.measFeatures.featTipRoot.RootTeethNumber;

					cmdstr = string.Format(CultureInfo.InvariantCulture, "RRRPNT[1.." + cylMeasure.measFeatures.featTipRoot.RootTeethNumber.ToString() + "]");



					ccomm2.PutText(cmdstr, (PCDLRN.ENUM_FIELD_TYPES)3, 1);

					prtWrapper.InsertLocationDDim(minMeas, minDi, pdComm, (cylMeasure.measFeatures.featTipRoot.RootDiamCircle).ToString(CultureInfo.InvariantCulture));

				}
			}
			return true;

		}

		/// <summary>
		/// Same as DoHelixCalculations except that field 40 receives toggle 2 instead of 1 on both
		/// circles.
		/// </summary>
		private bool DoInternalCalculations()
		{
			FormMain formMain = (FormMain)(this.MdiParent);

			CylGear cylGear = formMain.cylinderGear;

			CYGBasicParam cyBasicParams = cylGear.BasicParams;

			CYGMeasure cylMeasure = formMain.mesCylGear;

			CYGMeasParams measParams = cylMeasure.measParams;

			PCDLRN.Application papp = formMain.pcdApplication;

			PCDLRN.PartPrograms papps = papp.PartPrograms;

			PCDLRN.PartProgram ppro = prtWrapper.partProgram;

			PCDLRN.Commands commands = ppro.Commands;

			PCDLRN.Command ccomm = null;

			PCDLRN.Command ccomm2 = null;

			string cmdstr, majDi, minDi, majMeas, minMeas, uName;

			string pdComm = "IN";

			if (cylGear.BasicParams.Unit == CYGearUnit.mm)
			{
				pdComm = "MM";
			}

			majDi = "MAJOR_D";
			minDi = "MINOR_D";
			majMeas = "DIMMAJ";
			minMeas = "DIMMIN";

			if (cylMeasure.measFeatures.featTipRoot.MeasureNow == true)
			{

				ccomm = prtWrapper.InsertBestFitCircle();

				if (ccomm != null)
				{
					ccomm.PutText("0", (PCDLRN.ENUM_FIELD_TYPES)7, 0);
					ccomm.PutText("0", (PCDLRN.ENUM_FIELD_TYPES)8, 0);
					ccomm.PutText("0", (PCDLRN.ENUM_FIELD_TYPES)9, 0);
					ccomm.PutText("0", (PCDLRN.ENUM_FIELD_TYPES)16, 0);
					ccomm.PutText("0", (PCDLRN.ENUM_FIELD_TYPES)17, 0);
					ccomm.PutText("1", (PCDLRN.ENUM_FIELD_TYPES)18, 0);
					ccomm.PutText((cylMeasure.measFeatures.featTipRoot.TipDiamCircle).ToString(CultureInfo.InvariantCulture), (PCDLRN.ENUM_FIELD_TYPES)34, 0);
					ccomm.PutText(majDi, (PCDLRN.ENUM_FIELD_TYPES)2, 0);
					ccomm.SetToggleString(1, (PCDLRN.ENUM_FIELD_TYPES)39, 0);
					ccomm.SetToggleString(2, (PCDLRN.ENUM_FIELD_TYPES)40, 0);
					ccomm.SetToggleString(1, (PCDLRN.ENUM_FIELD_TYPES)51, 0);

					int tipteethNumCmnd = cylMeasure.measFeatures.featTipRoot.TipTeethNumber;

					cmdstr = string.Format(CultureInfo.InvariantCulture, "RODPNT[1.." + cylMeasure.measFeatures.featTipRoot.TipTeethNumber.ToString() + "]");



					ccomm.PutText(cmdstr, (PCDLRN.ENUM_FIELD_TYPES)3, 1);

					prtWrapper.InsertLocationDDim(majMeas, majDi, pdComm, (cylMeasure.measFeatures.featTipRoot.TipDiamCircle).ToString(CultureInfo.InvariantCulture));

				}

				ccomm2 = prtWrapper.InsertBestFitCircle();

				if (ccomm2 != null)
				{
					ccomm2.PutText("0", (PCDLRN.ENUM_FIELD_TYPES)7, 0);
					ccomm2.PutText("0", (PCDLRN.ENUM_FIELD_TYPES)8, 0);
					ccomm2.PutText("0", (PCDLRN.ENUM_FIELD_TYPES)9, 0);
					ccomm2.PutText("0", (PCDLRN.ENUM_FIELD_TYPES)16, 0);
					ccomm2.PutText("0", (PCDLRN.ENUM_FIELD_TYPES)17, 0);
					ccomm2.PutText("1", (PCDLRN.ENUM_FIELD_TYPES)18, 0);
					ccomm2.PutText((cylMeasure.measFeatures.featTipRoot.RootDiamCircle).ToString(CultureInfo.InvariantCulture), (PCDLRN.ENUM_FIELD_TYPES)34, 0);
					ccomm2.PutText(minDi, (PCDLRN.ENUM_FIELD_TYPES)2, 0);
					ccomm2.SetToggleString(1, (PCDLRN.ENUM_FIELD_TYPES)39, 0);
					ccomm2.SetToggleString(2, (PCDLRN.ENUM_FIELD_TYPES)40, 0);
					ccomm2.SetToggleString(1, (PCDLRN.ENUM_FIELD_TYPES)51, 0);

					int rootTeethNumCmnd = cylMeasure.measFeatures.featTipRoot.RootTeethNumber;

					cmdstr = string.Format(CultureInfo.InvariantCulture, "RRRPNT[1.." + cylMeasure.measFeatures.featTipRoot.RootTeethNumber.ToString() + "]");

					ccomm2.PutText(cmdstr, (PCDLRN.ENUM_FIELD_TYPES)3, 1);

					prtWrapper.InsertLocationDDim(minMeas, minDi, pdComm, (cylMeasure.measFeatures.featTipRoot.RootDiamCircle).ToString(CultureInfo.InvariantCulture));

				}
			}
			return true;

		}

		/// <summary>
		/// Reads the executed program's results into the gear model: tip and root dimensions, pitch
		/// hits from TFR0PNT and TFL0PNT, profile hits from PROF_R/PROF_L and lead hits from
		/// LEAD_R/LEAD_L, updating nProgValue and strMsgInDlg along the way. All previous results
		/// and measured flags are cleared first, so anything not read back stays empty.
		/// </summary>
		private bool GetDataFromProgram()
		{
			FormMain formMain = (FormMain)(this.MdiParent);

			ResourceManager resManager = new ResourceManager("Gear.strings",
				Assembly.GetExecutingAssembly());

			CylGear cylGear = formMain.cylinderGear;

			CYGBasicParam cyBasicParams = cylGear.BasicParams;

			CYGMeasure cylMeasure = formMain.mesCylGear;

			CYGMeasParams measParams = cylMeasure.measParams;

			CYGPitch featPitch = cylMeasure.measFeatures.featPitch;

			CYGProfile featProfile = cylMeasure.measFeatures.featProfile;

			CYGHelix featHelix = cylMeasure.measFeatures.featHelix;

			CYGTipRoot featTipRoot = cylMeasure.measFeatures.featTipRoot;

			PCDLRN.Application papp = formMain.pcdApplication;

			PCDLRN.PartPrograms papps = papp.PartPrograms;

			PCDLRN.PartProgram ppro;

			PCDLRN.Commands commands;

			PCDLRN.PointData pdata = null;

			PCDLRN.PointData vdata = null;

			PCDLRN.Command ccommt, temcomm, ccomm;

			PCDLRN.Command rccommt;

			PCDLRN.Command remcomm;

			PCDLRN.Command procomm = null;

			PCDLRN.Command hlcomm = null;

			PCDLRN.Command diacomm = null;

			PCDLRN.Command roucomm = null;

			PCDLRN.PointData tpData;

			System.Type dataType = null;

			object dataApp = null;

			// A PointData instance is created first so GetData has an object to fill by
			// reference.
			dataType = typeof(PCDLRN.PointData);

			dataApp = Activator.CreateInstance(dataType);

			tpData = dataApp as PCDLRN.PointData;

		

			DrarenoBevelPoint prPoint;

			PCDLRN.FeatCmd featComm;

			PCDLRN.DimensionCmd dimcomm;
			featPitch.LeftPoints.Clear();

			featPitch.RightPoints.Clear();
			formMain.mesCylGear.IsPitchMeasured = false;

			featProfile.MeasuredData.Clear();
			formMain.mesCylGear.IsProfileMeasured = false;

			featHelix.MeasuredData.Clear();
			formMain.mesCylGear.IsHelixMeasured = false;

			// Tip and root values reset to 0, so a dimension that is not read shows as 0.
			featTipRoot.majDiam = 0.0;
			featTipRoot.actRoundness = 0.0;
			featTipRoot.actRunout = 0.0;

			featTipRoot.minDiam = 0.0;
			featTipRoot.actRCirX = 0.0;
			featTipRoot.actRCirY = 0.0;
			formMain.mesCylGear.IsTipRootMeasured = false;
			int[,] segArray = null;

			int nProg = 0;

			// The alignment name is the file name without its last four characters, "gear.aln"
			// giving "GEAR" after ToUpper; the ID comes from the file through GetAlignID. A name
			// shorter than four characters throws.
			FileInfo alignFile = new FileInfo(measParams.AlignmentFile);

			string alignName = alignFile.Name.Substring(0, alignFile.Name.Length - 4);

			string alignID = GetAlignID(measParams.AlignmentFile);

			// Reference "NAME:id" passed as the alignment argument of every GetHit call below.
			string FromAlgn = alignName.ToUpper() + ":" + alignID.ToLower();

			// Data comes from the application's active part program, not from prtWrapper.
			ppro = papp.ActivePartProgram;

			commands = ppro.Commands;

			if (featPitch.MeasureNow)
			{
				// Tip and root results are read only when pitch measuring is on, as the generators
				// place the RODPNT and RRRPNT hits inside the pitch loop.
				if (featTipRoot.MeasureNow && featTipRoot.TipTeethNumber != 0)
				{
					ccomm = commands.Item("DIMMAJ");


					if (ccomm != null)
					{
						// ccomm is stepped with Next before its DimensionCommand is read; Measured
						// goes to majDiam and Max and Min to the roundness and runout fields.
						ccomm.Next();
						if (ccomm != null)
						{
							dimcomm = ccomm.DimensionCommand;

							if (dimcomm != null)
							{
								featTipRoot.majDiam = dimcomm.Measured;

								featTipRoot.actRoundness = dimcomm.Max;

								featTipRoot.actRunout = dimcomm.Min;

								formMain.mesCylGear.IsTipRootMeasured = true;
							}
						}

					}

				}
				// DIMMIN fills minDiam, actRCirX and actRCirY the same way.
				if (featTipRoot.MeasureNow && featTipRoot.RootTeethNumber != 0)
				{
					ccomm = commands.Item("DIMMIN");


					if (ccomm != null)
					{
						ccomm.Next();
						if (ccomm != null)
						{
							dimcomm = ccomm.DimensionCommand;

							if (dimcomm != null)
							{
								featTipRoot.minDiam = dimcomm.Measured;

								featTipRoot.actRCirX = dimcomm.Max;
								featTipRoot.actRCirY = dimcomm.Min;

								formMain.mesCylGear.IsTipRootMeasured = true;
							}
						}

					}

				}

				// Flank hit commands are looked up by the IDs the generators pass as PntID.
				rccommt = commands.Item("TFR0PNT");

				remcomm = commands.Item("TFL0PNT");

				featPitch.LeftPoints.Clear();

				featPitch.RightPoints.Clear();

				if (cyBasicParams.IsSegmentGear)
				{
					// A segment list such as "1-5,11-15" parsed into start and end pairs.
					segArray = GetSegmentRange(cyBasicParams.SegmentIntervalsToothNo);


					double mulData;

					// Number of segments, since the 2D array's Length counts both columns.
					mulData = segArray.Length / 2;

					int cIndex;

					cIndex = 1;

					// Entries start at the first segment's first tooth; the teeth before it follow
					// the last tooth until they are moved to the front below.
					int firstTooth = segArray[0, 0];

					// Segments are read in order; cIndex counts hits across all of them from 1,
					// independent of the tooth number.
					for (int k = 0; k < mulData; k++)
					{
						// Progress by segment: k / segments * 100.
						nProgValue = (int)((double)k / mulData * 100);

						strMsgInDlg = String.Format(resManager.GetString("ReceivingPitchData"), nProgValue);
						int startIdx;
						int endIdx;

						startIdx = segArray[k, 0];
						endIdx = segArray[k, 1];

						for (int i = startIdx; i <= endIdx; i++)
						{
							temcomm = rccommt.Item(cIndex);

							featComm = temcomm.FeatureCommand;

							// GetData fills tpData; twice its X becomes the last constructor
							// argument of both flank points, as in every read in this method.
							featComm.GetData(ref tpData, (PCDLRN.FDATA_TYPES)65, (PCDLRN.FDATA_DATASET)3, (PCDLRN.FDATA_COORDSYS)13, "", (PCDLRN.ENUM_PLANE_TYPE)0);

							// Hit 1 of the command: pdata supplies X, Y, Z and vdata I, J, K.
							pdata = featComm.GetHit(1, (PCDLRN.FHITDATA_TYPES)12, (PCDLRN.FDATA_DATASET)3, (PCDLRN.FDATA_COORDSYS)13, FromAlgn, (PCDLRN.ENUM_PLANE_TYPE)0);

							vdata = featComm.GetHit(1, (PCDLRN.FHITDATA_TYPES)1, (PCDLRN.FDATA_DATASET)3, (PCDLRN.FDATA_COORDSYS)13, FromAlgn, (PCDLRN.ENUM_PLANE_TYPE)0);

							prPoint = new DrarenoBevelPoint(pdata.X, pdata.Y, pdata.Z, vdata.I, vdata.J, vdata.K, tpData.X * 2);

							featPitch.RightPoints.Add(prPoint);

							temcomm = remcomm.Item(cIndex);

							featComm = temcomm.FeatureCommand;

							featComm.GetData(ref tpData, (PCDLRN.FDATA_TYPES)65, (PCDLRN.FDATA_DATASET)3, (PCDLRN.FDATA_COORDSYS)13, "", (PCDLRN.ENUM_PLANE_TYPE)0);

							pdata = featComm.GetHit(1, (PCDLRN.FHITDATA_TYPES)12, (PCDLRN.FDATA_DATASET)3, (PCDLRN.FDATA_COORDSYS)13, FromAlgn, (PCDLRN.ENUM_PLANE_TYPE)0);

							vdata = featComm.GetHit(1, (PCDLRN.FHITDATA_TYPES)1, (PCDLRN.FDATA_DATASET)3, (PCDLRN.FDATA_COORDSYS)13, FromAlgn, (PCDLRN.ENUM_PLANE_TYPE)0);

							prPoint = new DrarenoBevelPoint(pdata.X, pdata.Y, pdata.Z, vdata.I, vdata.J, vdata.K, tpData.X * 2);

							featPitch.LeftPoints.Add(prPoint);

							cIndex = cIndex + 1;
						}

						double aRad;

						// Minus one pitch in radians, -12 degrees for 30 teeth.
						aRad = -(360.0 / (double)(cyBasicParams.ToothNum)) * DEG2RAD;

						// The first measured right and left points, from which every filled tooth
						// is rotated.
						double iVal = ((DrarenoBevelPoint)featPitch.RightPoints[0]).X;

						double jVal = ((DrarenoBevelPoint)featPitch.RightPoints[0]).Y;

						double i2Val = ((DrarenoBevelPoint)featPitch.LeftPoints[0]).X;

						double j2Val = ((DrarenoBevelPoint)featPitch.LeftPoints[0]).Y;
						// The chained assignment writes the last read hit's Z into the first right
						// point and keeps that Z for the filled teeth.
						double zCof =  
						((DrarenoBevelPoint)featPitch.RightPoints[0]).Z = pdata.Z;

						int toothMaxIndex;

						// Teeth between this segment's end and the next segment's start, or past
						// ToothNum round to the tooth before firstTooth for the last segment, are
						// filled in by rotating the first measured point of each side; their
						// normals are zeroed.
						if (k < (mulData - 1))
							toothMaxIndex = segArray[k + 1, 0] - 1;
						else
							toothMaxIndex = cyBasicParams.ToothNum + firstTooth - 1;

							// RightPoints[i − firstTooth] is the point just added only while the
							// list holds i − firstTooth entries, which needs ascending segments.
							// Example: 30 teeth and "1-5,11-15": teeth 1–5 are read, 6–10 filled,
							// 11–15 read as cIndex 6–10, 16–30 filled.
							for (int i = endIdx + 1; i <= toothMaxIndex; i++)
							{
								// A placeholder is appended and then overwritten through index i -
								// firstTooth: its XY is the first point turned by aRad * (i -
								// firstTooth), -60 degrees for tooth 6 when firstTooth is 1 on 30
								// teeth.
								prPoint = new DrarenoBevelPoint(0, 0, 0, 0, 0, 1, 1);

								featPitch.RightPoints.Add(prPoint);

								((DrarenoBevelPoint)featPitch.RightPoints[i - firstTooth]).X = iVal * Math.Cos(aRad * (i - firstTooth)) - jVal * Math.Sin(aRad * (i - firstTooth));

								((DrarenoBevelPoint)featPitch.RightPoints[i - firstTooth]).Y = iVal * Math.Sin(aRad * (i - firstTooth)) + jVal * Math.Cos(aRad * (i - firstTooth));

								((DrarenoBevelPoint)featPitch.RightPoints[i - firstTooth]).Z = zCof;

								((DrarenoBevelPoint)featPitch.RightPoints[i - firstTooth]).I = 0.0;

								((DrarenoBevelPoint)featPitch.RightPoints[i - firstTooth]).J = 0.0;

								((DrarenoBevelPoint)featPitch.RightPoints[i - firstTooth]).K = 0.0;

								((DrarenoBevelPoint)featPitch.RightPoints[i - firstTooth]).TipDiam = (double)(tpData.X * 2);

								// The left flank is filled the same way from the first left point.
								prPoint = new DrarenoBevelPoint(0, 0, 0, 0, 0, 1, 1);

								featPitch.LeftPoints.Add(prPoint);

								((DrarenoBevelPoint)featPitch.LeftPoints[i - firstTooth]).X = i2Val * Math.Cos(aRad * (i - firstTooth)) - j2Val * Math.Sin(aRad * (i - firstTooth));

								((DrarenoBevelPoint)featPitch.LeftPoints[i - firstTooth]).Y = i2Val * Math.Sin(aRad * (i - firstTooth)) + j2Val * Math.Cos(aRad * (i - firstTooth));

								((DrarenoBevelPoint)featPitch.LeftPoints[i - firstTooth]).Z = zCof;

								((DrarenoBevelPoint)featPitch.LeftPoints[i - firstTooth]).I = 0.0;

								((DrarenoBevelPoint)featPitch.LeftPoints[i - firstTooth]).J = 0.0;

								((DrarenoBevelPoint)featPitch.LeftPoints[i - firstTooth]).K = 0.0;

								((DrarenoBevelPoint)featPitch.LeftPoints[i - firstTooth]).TipDiam = (double)(tpData.X * 2);
							}

					}

					// The teeth before firstTooth, generated after ToothNum, move to the front, so
					// that entry i - 1 holds tooth i as on a complete gear.
					featPitch.RightPoints.InsertRange(0, featPitch.RightPoints.GetRange(cyBasicParams.ToothNum - firstTooth + 1, firstTooth - 1).ToArray());
					// Example: 30 teeth, segments "11-15,21-25": entries 0 to 29 hold teeth 11 to
					// 40; GetRange(20, 10) copies teeth 31 to 40 to the front and RemoveRange(30,
					// 10) drops the originals, leaving 30 entries with tooth 1 first. With
					// firstTooth 1 both counts are 0 and nothing moves.
					featPitch.RightPoints.RemoveRange(cyBasicParams.ToothNum, firstTooth - 1);
					featPitch.LeftPoints.InsertRange(0, featPitch.LeftPoints.GetRange(cyBasicParams.ToothNum - firstTooth + 1, firstTooth - 1).ToArray());
					featPitch.LeftPoints.RemoveRange(cyBasicParams.ToothNum, firstTooth - 1);
					// Pitch is marked measured on the segmented path too, as on a complete gear.
					formMain.mesCylGear.IsPitchMeasured = true;
				}
				else
				{
					// Complete gear: tooth i is item i of each flank command.
					for (int i = 1; i <= cyBasicParams.ToothNum; i++)
					{
						nProgValue = (int)(((double)i / cyBasicParams.ToothNum) * 100);

						strMsgInDlg = String.Format(resManager.GetString("ReceivingPitchData"), nProgValue);

						temcomm = rccommt.Item(i);

						featComm = temcomm.FeatureCommand;

						featComm.GetData(ref tpData, (PCDLRN.FDATA_TYPES)65, (PCDLRN.FDATA_DATASET)3, (PCDLRN.FDATA_COORDSYS)13, "", (PCDLRN.ENUM_PLANE_TYPE)0);

						pdata = featComm.GetHit(1, (PCDLRN.FHITDATA_TYPES)12, (PCDLRN.FDATA_DATASET)3, (PCDLRN.FDATA_COORDSYS)13, FromAlgn, (PCDLRN.ENUM_PLANE_TYPE)0);

						vdata = featComm.GetHit(1, (PCDLRN.FHITDATA_TYPES)1, (PCDLRN.FDATA_DATASET)3, (PCDLRN.FDATA_COORDSYS)13, FromAlgn, (PCDLRN.ENUM_PLANE_TYPE)0);

						prPoint = new DrarenoBevelPoint(pdata.X, pdata.Y, pdata.Z, vdata.I, vdata.J, vdata.K, tpData.X * 2);

						featPitch.RightPoints.Add(prPoint);

						temcomm = remcomm.Item(i);

						featComm = temcomm.FeatureCommand;

						featComm.GetData(ref tpData, (PCDLRN.FDATA_TYPES)65, (PCDLRN.FDATA_DATASET)3, (PCDLRN.FDATA_COORDSYS)13, "", (PCDLRN.ENUM_PLANE_TYPE)0);

						pdata = featComm.GetHit(1, (PCDLRN.FHITDATA_TYPES)12, (PCDLRN.FDATA_DATASET)3, (PCDLRN.FDATA_COORDSYS)13, FromAlgn, (PCDLRN.ENUM_PLANE_TYPE)0);

						vdata = featComm.GetHit(1, (PCDLRN.FHITDATA_TYPES)1, (PCDLRN.FDATA_DATASET)3, (PCDLRN.FDATA_COORDSYS)13, FromAlgn, (PCDLRN.ENUM_PLANE_TYPE)0);

						prPoint = new DrarenoBevelPoint(pdata.X, pdata.Y, pdata.Z, vdata.I, vdata.J, vdata.K, tpData.X * 2);

						featPitch.LeftPoints.Add(prPoint);
					}

					formMain.mesCylGear.IsPitchMeasured = true;
				}

				nProgValue = 100;
			}

			// The profile stage restarts its progress base at 0.
			nProg = 0;

			// Profile data is read only for a nonzero TeethNumber; MeasuredData gets one
			// ToothPoints per tooth, numbered from 1.
			if (featProfile.MeasureNow && featProfile.TeethNumber != 0)
			{
				featProfile.MeasuredData.Clear();

				procomm = commands.Item("PROF_R");

				hlcomm = commands.Item("PROF_L");

				// Either flank command alone is enough, and a missing one leaves that flank's
				// lists empty; IsProfileMeasured is set after this block even when neither command
				// exists.
				if (procomm != null || hlcomm != null)
				{
					ToothPoints toothPoint;

					for (int i = 1; i <= featProfile.TeethNumber; i++)
					{
						// Each tooth starts at (i - 1) / teeth * 100, 25 for tooth 2 of 4.
						nProgValue = (int)(((double)(i - 1) / featProfile.TeethNumber) * 100);

						nProg = nProgValue;

						if (nProgValue > 100) nProgValue = 100;

						strMsgInDlg = String.Format(resManager.GetString("ReceivingProfileData"), nProgValue);

						toothPoint = new ToothPoints();

						toothPoint.ToothIndex = i;

						featProfile.MeasuredData.Add(toothPoint);

						//Measured Right
						if (procomm != null)
							ccomm = procomm.Item(i);
						else
							ccomm = null;

						if (ccomm != null)
						{
							int numOfFeats;

							int j;

							int incrPos;

							// The hit count is read from field 70 of the command; text that is not
							// a number throws FormatException.
							numOfFeats = System.Convert.ToInt32(ccomm.GetText((PCDLRN.ENUM_FIELD_TYPES)70, 0));

							featComm = ccomm.FeatureCommand;

							if (featComm != null)
							{
								for (j = 1; j <= numOfFeats; j++)
								{
									// Each flank adds up to 50 / teeth percent over its hits: with
									// 4 teeth, tooth 2's right flank runs from 25 to about 37,
									// clamped at 100.
									incrPos = nProg + (int)(((double)(j - 1) / numOfFeats) * (50 / (double)featProfile.TeethNumber));

									if (incrPos > 100)
										nProgValue = 100;
									else
										nProgValue = incrPos;

									strMsgInDlg = String.Format(resManager.GetString("ReceivingProfileData"), nProgValue);

									featComm.GetData(ref tpData, (PCDLRN.FDATA_TYPES)65, (PCDLRN.FDATA_DATASET)3, (PCDLRN.FDATA_COORDSYS)13, "", (PCDLRN.ENUM_PLANE_TYPE)0);

									pdata = featComm.GetHit(j, (PCDLRN.FHITDATA_TYPES)12, (PCDLRN.FDATA_DATASET)3, (PCDLRN.FDATA_COORDSYS)13, FromAlgn, (PCDLRN.ENUM_PLANE_TYPE)0);

									vdata = featComm.GetHit(j, (PCDLRN.FHITDATA_TYPES)1, (PCDLRN.FDATA_DATASET)3, (PCDLRN.FDATA_COORDSYS)13, FromAlgn, (PCDLRN.ENUM_PLANE_TYPE)0);

									prPoint = new DrarenoBevelPoint(pdata.X, pdata.Y, pdata.Z, vdata.I, vdata.J, vdata.K, tpData.X * 2);

									toothPoint.RightPoints.Add(prPoint);

								}

							}

						}

						// The left flank continues from where the right flank's progress ended.
						nProg = nProgValue;		//backup the numProg

						//Measured Left
						if (hlcomm != null)
							ccomm = hlcomm.Item(i);
						else
							ccomm = null;

						if (ccomm != null)
						{
							int numOfFeats;

							int j;

							int incrPos;

							numOfFeats = System.Convert.ToInt32(ccomm.GetText((PCDLRN.ENUM_FIELD_TYPES)70, 0));

							featComm = ccomm.FeatureCommand;

							if (featComm != null)
							{
								for (j = 1; j <= numOfFeats; j++)
								{
									incrPos = nProg + (int)(((double)(j - 1) / numOfFeats) * (50 / (double)featProfile.TeethNumber));

									if (incrPos > 100)
										nProgValue = 100;
									else
										nProgValue = incrPos;

									strMsgInDlg = String.Format(resManager.GetString("ReceivingProfileData"), nProgValue);

									featComm.GetData(ref tpData, (PCDLRN.FDATA_TYPES)65, (PCDLRN.FDATA_DATASET)3, (PCDLRN.FDATA_COORDSYS)13, "", (PCDLRN.ENUM_PLANE_TYPE)0);

									pdata = featComm.GetHit(j, (PCDLRN.FHITDATA_TYPES)12, (PCDLRN.FDATA_DATASET)3, (PCDLRN.FDATA_COORDSYS)13, FromAlgn, (PCDLRN.ENUM_PLANE_TYPE)0);

									vdata = featComm.GetHit(j, (PCDLRN.FHITDATA_TYPES)1, (PCDLRN.FDATA_DATASET)3, (PCDLRN.FDATA_COORDSYS)13, FromAlgn, (PCDLRN.ENUM_PLANE_TYPE)0);

									prPoint = new DrarenoBevelPoint(pdata.X, pdata.Y, pdata.Z, vdata.I, vdata.J, vdata.K, tpData.X * 2);

									toothPoint.LeftPoints.Add(prPoint);

								}

							}

						}
					}
				}

				formMain.mesCylGear.IsProfileMeasured = true;
			}

			// Progress reads complete after the profile stage even when it was skipped.
			nProgValue = 100;


			nProg = 0;

			// Lead hits follow the profile pattern, from LEAD_R for right and LEAD_L for left
			// flanks.
			if (featHelix.MeasureNow && featHelix.TeethNumber != 0)
			{
				featHelix.MeasuredData.Clear();

				diacomm = commands.Item("LEAD_R");

				roucomm = commands.Item("LEAD_L");

				if (diacomm != null || roucomm != null)
				{
					ToothPoints toothPoint;

					for (int i = 1; i <= featHelix.TeethNumber; i++)
					{
						// This start value stays below 100 since i - 1 is less than the tooth
						// count.
						nProgValue = (int)(((double)(i - 1) / featHelix.TeethNumber) * 100);

						nProg = nProgValue;

						strMsgInDlg = String.Format(resManager.GetString("ReceivingHelixData"), nProgValue);

						toothPoint = new ToothPoints();

						toothPoint.ToothIndex = i;

						featHelix.MeasuredData.Add(toothPoint);

						//Measured Right
						if (diacomm != null)
						{
							ccomm = diacomm.Item(i);
						}
						else
							ccomm = null;

						if (ccomm != null)
						{
							int numOfFeats;

							int j;

							int incrPos;

							numOfFeats = System.Convert.ToInt32(ccomm.GetText((PCDLRN.ENUM_FIELD_TYPES)70, 0));

							featComm = ccomm.FeatureCommand;

							if (featComm != null)
							{
								for (j = 1; j <= numOfFeats; j++)
								{
									incrPos = nProg + (int)(((double)(j - 1) / numOfFeats) * (50 / (double)featHelix.TeethNumber));

									if (incrPos > 100)
										nProgValue = 100;
									else
										nProgValue = incrPos;

									strMsgInDlg = String.Format(resManager.GetString("ReceivingHelixData"), nProgValue);

									featComm.GetData(ref tpData, (PCDLRN.FDATA_TYPES)65, (PCDLRN.FDATA_DATASET)3, (PCDLRN.FDATA_COORDSYS)13, "", (PCDLRN.ENUM_PLANE_TYPE)0);

									pdata = featComm.GetHit(j, (PCDLRN.FHITDATA_TYPES)12, (PCDLRN.FDATA_DATASET)3, (PCDLRN.FDATA_COORDSYS)13, FromAlgn, (PCDLRN.ENUM_PLANE_TYPE)0);

									vdata = featComm.GetHit(j, (PCDLRN.FHITDATA_TYPES)1, (PCDLRN.FDATA_DATASET)3, (PCDLRN.FDATA_COORDSYS)13, FromAlgn, (PCDLRN.ENUM_PLANE_TYPE)0);

									prPoint = new DrarenoBevelPoint(pdata.X, pdata.Y, pdata.Z, vdata.I, vdata.J, vdata.K, tpData.X * 2);

									toothPoint.RightPoints.Add(prPoint);

								}

							}

						}

						nProg = nProgValue;		//backup the numProg

						//Measured Left
						if (roucomm != null)
							ccomm = roucomm.Item(i);
						else
							ccomm = null;
						if (ccomm != null)
						{
							int numOfFeats;

							int j;

							int incrPos;

							numOfFeats = System.Convert.ToInt32(ccomm.GetText((PCDLRN.ENUM_FIELD_TYPES)70, 0));

							featComm = ccomm.FeatureCommand;

							if (featComm != null)
							{
								for (j = 1; j <= numOfFeats; j++)
								{
									incrPos = nProg + (int)(((double)(j - 1) / numOfFeats) * (50 / (double)featHelix.TeethNumber));

									if (incrPos > 100)
										nProgValue = 100;
									else
										nProgValue = incrPos;

									strMsgInDlg = String.Format(resManager.GetString("ReceivingHelixData"), nProgValue);

									featComm.GetData(ref tpData, (PCDLRN.FDATA_TYPES)65, (PCDLRN.FDATA_DATASET)3, (PCDLRN.FDATA_COORDSYS)13, "", (PCDLRN.ENUM_PLANE_TYPE)0);

									pdata = featComm.GetHit(j, (PCDLRN.FHITDATA_TYPES)12, (PCDLRN.FDATA_DATASET)3, (PCDLRN.FDATA_COORDSYS)13, FromAlgn, (PCDLRN.ENUM_PLANE_TYPE)0);

									vdata = featComm.GetHit(j, (PCDLRN.FHITDATA_TYPES)1, (PCDLRN.FDATA_DATASET)3, (PCDLRN.FDATA_COORDSYS)13, FromAlgn, (PCDLRN.ENUM_PLANE_TYPE)0);

									prPoint = new DrarenoBevelPoint(pdata.X, pdata.Y, pdata.Z, vdata.I, vdata.J, vdata.K, tpData.X * 2);

									toothPoint.LeftPoints.Add(prPoint);

								}

							}

						}
					}
				}

				formMain.mesCylGear.IsHelixMeasured = true;
			}

			// Returns true on every path that completes; a COM or parse failure throws to the
			// caller instead.
			return true;
		}

		/// <summary>
		/// Worker-thread entry for reading results: sets the thread culture to the main form's
		/// culture with '.' and ',' as separators, stores GetDataFromProgram's result in
		/// isSuccessful and then clears isBusyNow, the flag a waiting caller polls.
		/// </summary>
		private void GetDataFromPartProgram()
		{
			FormMain formMain = (FormMain)(MdiParent);
			CultureInfo formCulture = new CultureInfo(formMain.culture);
			formCulture.NumberFormat.NumberDecimalSeparator = ".";
			formCulture.NumberFormat.NumberGroupSeparator = ",";
			Thread.CurrentThread.CurrentCulture = formCulture;
			Thread.CurrentThread.CurrentUICulture = formCulture;
			formMain.isSuccessful = GetDataFromProgram();
			formMain.isBusyNow = false;
		}

		/// <summary>
		/// Parses a segment list into an n by 2 array of inclusive tooth ranges: "1-5, 11-15" gives
		/// {1,5},{11,15} and a lone "7" gives {7,7}. Values are trimmed before Convert.ToInt32, so
		/// text that is not a number throws FormatException.
		/// </summary>
		private int[,] GetSegmentRange(string strRange)
		{
			FormMain formMain = (FormMain)(MdiParent);

			CylGear cylGear = formMain.cylinderGear;

			CYGBasicParam cyBasicParams = cylGear.BasicParams;

			int maxToothNumber = cyBasicParams.ToothNum;

			char[] splitChar;

			string[] firstStrs;

			int numSegments;

			int[,] intArray;

			int i;

			string tempStr;

			char[] secSplitChar;

			string[] secStrs;

			splitChar = new char[] { ',' };

			// At most ToothNum pieces; any commas beyond that stay inside the last piece.
			firstStrs = strRange.Split(splitChar, maxToothNumber);

			numSegments = firstStrs.Length;

			intArray = new int[numSegments, 2];

			for (i = 0; i < numSegments; i++)
			{
				tempStr = firstStrs[i];

				secSplitChar = new char[] { '-' };

				// Only the first '-' splits, so "3-4-5" yields "3" and "4-5", and the second does
				// not parse.
				secStrs = tempStr.Split(secSplitChar, 2);

				intArray[i, 0] = System.Convert.ToInt32(secStrs[0].Trim());

				if (secStrs.Length > 1)
                    intArray[i, 1] = System.Convert.ToInt32(secStrs[1].Trim());
				else
				    intArray[i, 1] = System.Convert.ToInt32(secStrs[0].Trim());
			}

			return intArray;
		}

		/// <summary>
		/// Worker-thread body: runs the program through the wrapper, stores the result in
		/// isSuccessful and only then clears isExecuting, so a caller polling that flag sees the
		/// result.
		/// </summary>
		private void ExecutingPartProgram()
		{
			FormMain formMain = (FormMain)(MdiParent);

			formMain.isSuccessful = prtWrapper.Execute();

			formMain.isExecuting = false;

		}

		/// <summary>
		/// Creates a fresh part program file for the gear, fills it by running GeneratePartProgram
		/// on a worker thread while this UI thread pumps messages and copies progress, then saves
		/// it and closes it unless measuring follows. Returns false when the program cannot be
		/// created or a stop is requested before generation, otherwise whether generation
		/// succeeded.
		/// </summary>
		public bool CreateGearProgram()
		{
			FormMain formMain = (FormMain)(MdiParent);

			ResourceManager resManager = new ResourceManager("Gear.strings",
				Assembly.GetExecutingAssembly());

			bool rslt = true;

			CylGear cylGear = formMain.cylinderGear;

			CYGBasicParam cyBasicParams = cylGear.BasicParams;

			CYGMeasure cylMeasure = formMain.mesCylGear;

			CYGMeasParams measParams = cylMeasure.measParams;

			CYGPitch featPitch = cylMeasure.measFeatures.featPitch;

			PCDLRN.Application papp = formMain.pcdApplication;

			PCDLRN.PartPrograms papps = papp.PartPrograms;

			PCDLRN.PartProgram ppro = null;

			PCDLRN.Commands commands = null;

			PCDLRN.Command nComm;

			if (formMain.bCreateLogFile)
			{
				formMain.logWriter.WriteLine("Start to create program to execute at {0}", DateTime.Now.ToString());
			}

			bool bcFlagInRegKey = false;

			// regKeys flag: "true" keeps the application hidden while building, otherwise its
			// usual visibility setting is applied.
			Object regStr = formMain.regKeys["InvisiblePcdmisWhileCreatingPP"];

			string strLower = regStr.ToString();

			strLower = strLower.ToLower();

			bcFlagInRegKey = (strLower == "true");

			if (bcFlagInRegKey)
			{
				formMain.SetPcdVisible(false);
			}
		
			else
			{
				formMain.SetPcdVisible(formMain.isPcdmisVisible);
			}

			formMain.lblMessage.Text = resManager.GetString("CreatingMeasPartProgram");

			formMain.tssMessage.Text = resManager.GetString("CreatingMeasPartProgram");

			// The path is made absolute and lower-cased, ".prg" is appended when absent anywhere
			// in it, and an existing file is deleted so Add starts from an empty program; "Gear1"
			// in the current folder becomes "<folder>\gear1.prg".
			string partPath = formMain.mesCylGear.measParams.PartProgramFile;

			FileInfo ddd = new FileInfo(partPath);

			partPath = ddd.FullName;

			partPath = partPath.ToLower();

			if (!(partPath.Contains(".prg")))
				partPath = partPath + ".prg";

			if (File.Exists(partPath))
				File.Delete(partPath);

			string sProbeFile = this.txtProbeFile.Text;

			try
			{
				// Units argument 1 for mm gears and 0 otherwise, machine "CMM1" and the probe file
				// text from the form.
				ppro = papps.Add(partPath, (cyBasicParams.Unit == CYGearUnit.mm) ? (PCDLRN.UNITTYPE)1 : (PCDLRN.UNITTYPE)0, "CMM1", sProbeFile);


			}
			catch (Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Error);
				// Returns before isBusyNow or any progress display is touched.
				return false;
			}

			// The wrapper becomes the shared prtWrapper that every insertion method below uses.
			prtWrapper = new PartProgramWrapper(ppro, true);

			this.actPartProgram = ppro;

			// Progress goes to the wrapper's message window in normal mode and to the operator
			// window in operator mode.
			if (!formMain.OperModeOn)
			{
				prtWrapper.frmMsg.lblMessage.Text = resManager.GetString("CreatingMeasPartProgram");

				prtWrapper.frmMsg.progressBarMsg.Maximum = 100;

				prtWrapper.frmMsg.progressBarMsg.Minimum = 0;

				prtWrapper.frmMsg.progressBarMsg.Value = 0;

				prtWrapper.frmMsg.StopNow = false;

				prtWrapper.frmMsg.Show(formMain);
			}
			else
			{
				formMain.frmOperMain.lblExecMessage.Text = resManager.GetString("CreatingMeasPartProgram");

				formMain.frmOperMain.toolStripProgressBar1.Value = 0;

				formMain.frmOperMain.progressBarMain.Style = ProgressBarStyle.Continuous;

				formMain.frmOperMain.progressBarMain.Value = 0;

				formMain.frmOperMain.progressBarMain.Visible = true;

				formMain.frmOperMain.lblExecMessage.Visible = false;

			}

			// isBusyNow is set before the worker starts; GeneratePartProgram clears it at its end,
			// and the wait loop below spins until then.
			formMain.isSuccessful = false;

			formMain.isBusyNow = true;

			// WarnLoadProbe becomes 0 when the "WarnLoadProbe" entry reads "true", and 1
			// otherwise.
			regStr = formMain.regKeys["WarnLoadProbe"];

			strLower = regStr.ToString();

			strLower = strLower.ToLower();

			((PCDLRN.PartProgramSettings)actPartProgram.PartProgramSettings).WarnLoadProbe = (strLower == "true") ? 0 : 1;

			// The wrapper gets the tooth count and the feature objects it reads while inserting.
			prtWrapper.cyToothNum = cylGear.BasicParams.ToothNum;

			prtWrapper.cyPitch = featPitch;

			prtWrapper.cyProfile = cylMeasure.measFeatures.featProfile;

			prtWrapper.cyHelix = cylMeasure.measFeatures.featHelix;

			prtWrapper.cyTiproot = cylMeasure.measFeatures.featTipRoot;

			commands = ppro.Commands;

			int nComCount;

			nComCount = commands.Count;

			// Removes the first command of type 60 from the new program, if there is one, before
			// the part is refreshed.
			for (int neX = 1; neX <= nComCount; neX++)
			{
				nComm = commands.Item(neX);

				if (nComm.Type == (PCDLRN.OBTYPE)60)
				{
					nComm.Remove();
					break;
				}
			}

			ppro.RefreshPart();

			// Later insertions go to the end of the program.
			prtWrapper.SetInsertionAtEnd();

			nProgValue = 2;

			Application.DoEvents();

			double[] data = new double[3];

			// Probe direction for the tip command: along +Z for a single tip; tilted by AAngle
			// otherwise, AAngle 30 giving (0.5, 0, 0.866) with X negative for internal gears; or
			// along plus or minus X when AAngle is not positive.
			if (measParams.UserSingleOneTip)
			{
				data[0] = 0.0;

				data[1] = 0.0;

				data[2] = 1.0;
			}
			else if (measParams.AAngle > 0.0)
			{
				if (cyBasicParams.Orientation == CYGearOrientation.Internal)
				{
					data[0] = -Math.Cos((90 - measParams.AAngle) * DEG2RAD);
				}
				else
				{
					data[0] = Math.Cos((90 - measParams.AAngle) * DEG2RAD);
				}
				data[1] = 0.0;

				data[2] = Math.Sin((90.0 - measParams.AAngle) * DEG2RAD);

				GearMath.Normalize(ref data);
			}
			else
			{
				if (cyBasicParams.Orientation == CYGearOrientation.Internal)
				{
					data[0] = -1.0;
					data[1] = 0.0;
					data[2] = 0.0;

				}
				else
				{
					data[0] = 1.0;
					data[1] = 0.0;
					data[2] = 0.0;

				}
				GearMath.Normalize(ref data);
			}

			// Inserts the alignment recall, tip and auto-trigger commands before the measuring
			// loop.
			GenerateInitProgram(data);

			nProgValue = 10;

			if (!formMain.OperModeOn)
			{
				prtWrapper.frmMsg.progressBarMsg.Value = nProgValue;

				// Stop is checked here only in normal mode; returning at this point skips saving
				// and closing the program.
				if (prtWrapper.frmMsg.StopNow == true) return false;
			}
			else
			{
				formMain.frmOperMain.toolStripProgressBar1.Value = nProgValue;

				formMain.frmOperMain.progressBarMain.Value = nProgValue;
			}

			// The generator runs on its own thread; this thread only polls.
			ThreadStart threadStart = new ThreadStart(this.GeneratePartProgram);

			Thread newThread = new Thread(threadStart);

			newThread.Start();

			// The loop with DoEvents keeps the window responsive and copies nProgValue into the
			// bars until the worker clears isBusyNow.
			while (formMain.isBusyNow)
			{
				if (!formMain.OperModeOn)
				{
					prtWrapper.frmMsg.progressBarMsg.Value = nProgValue;
				}
				else
				{
					formMain.frmOperMain.toolStripProgressBar1.Value = nProgValue;
					formMain.frmOperMain.progressBarMain.Value = nProgValue;
				}
				Application.DoEvents();
			}

			if (formMain.isSuccessful)
			{
				formMain.lblMessage.Text = resManager.GetString("SucceedToGeneratePP");

				rslt = true;
			}
			else
			{
				formMain.lblMessage.Text = resManager.GetString("FailToGeneratePP");

				rslt = false;
			}

			// The program is saved whether or not generation succeeded; it is closed only when
			// measuring was not requested, so the run measures it as it is.
			prtWrapper.partProgram.Save();

			if (!measParams.MeasureNow)
			{
				prtWrapper.partProgram.Quit();
			}

			if (!formMain.OperModeOn)
			{
				prtWrapper.frmMsg.progressBarMsg.Value = 0;

				prtWrapper.frmMsg.Hide();
			}
			else
			{
				formMain.frmOperMain.toolStripProgressBar1.Value = 0;

				formMain.frmOperMain.progressBarMain.Value = 0;
			}


			if (formMain.bCreateLogFile)
			{
				formMain.logWriter.WriteLine("Complete to create program to execute at {0}", DateTime.Now.ToString());
			}
		
			// Visibility returns to the main form's usual setting after generation.
			formMain.SetPcdVisible(formMain.isPcdmisVisible);

			if (!formMain.OperModeOn)
				formMain.tssMessage.Text = resManager.GetString("Idle");
			else
			{
				formMain.frmOperMain.lblExecMessage.Text = resManager.GetString("Ready");
				formMain.frmOperMain.progressBarMain.Visible = false;
				formMain.frmOperMain.lblExecMessage.Visible = true;
			}

			return rslt;
		}

		/// <summary>
		/// Worker-thread body: picks the generator by orientation and gear type, stores its result
		/// in isSuccessful and clears isBusyNow last, so CreateGearProgram's loop sees the result.
		/// </summary>
		private void GeneratePartProgram()
		{
			FormMain formMain = (FormMain)(MdiParent);

			// External spur gears use the spur generator and any other external type the helix
			// generator; every non-external orientation goes to the internal spur generator.
			if (formMain.cylinderGear.BasicParams.Orientation == CYGearOrientation.External)
			{
				if (formMain.cylinderGear.BasicParams.GearType == CYGearType.Spur)
					formMain.isSuccessful = GenerateExternSpurProgram();
				else
					formMain.isSuccessful = GenerateExternHelixProgram();
			}
			else
			{
				formMain.isSuccessful = GenerateInternSpurProgram();
			}

			formMain.isBusyNow = false;

		}

		/// <summary>
		/// Builds a PCDLRN IF expression true for loop value 1 and for each listed tooth plus one.
		/// Example: "3,5" and "5,8" give "(I == 1) OR (I == 4) OR (I == 6) OR (I == 9)".
		/// </summary>
		private string CreateBeginningIfString(string UserDefined1, string UserDefined2, int TotTeeth)
		{
			string IfStr = "";

			char[] splitChar = new char[] { ',' };

			String[] firstStrs1, firstStrs2;

			int[] totInts;

			int i, j;

			bool findSetted;

			int intVal1;

			int firstIndex;

			int temIn;
			UserDefined1.Trim();

			UserDefined2.Trim();
			// Either list empty gives an empty expression.
			if (UserDefined1 == "" || UserDefined2 == "")
			{
				return "";
			}

			IfStr = "(I == 1)";

			firstStrs1 = UserDefined1.Split(splitChar);

			firstStrs2 = UserDefined2.Split(splitChar);

			// A list naming every tooth makes the condition cover the whole loop.
			if (firstStrs1.Length == TotTeeth || firstStrs2.Length == TotTeeth)
			{
				IfStr = string.Format(CultureInfo.InvariantCulture, "I<=" + TotTeeth.ToString());

				return IfStr;
			}

			totInts = new int[firstStrs1.Length + firstStrs2.Length];

			firstIndex = 0;

			for (i = 0; i < firstStrs1.Length; i++)
			{
				totInts[i] = Convert.ToInt32(firstStrs1[i]);

				firstIndex = firstIndex + 1;
			}

			findSetted = false;

			// Entries of the second list are skipped when already in the first list or equal to 1;
			// each kept entry is appended.
			for (j = 0; j < firstStrs2.Length; j++)
			{
				findSetted = false;

				intVal1 = Convert.ToInt32(firstStrs2[j]);

				for (i = 0; i < firstStrs1.Length; i++)
				{
					if (totInts[i] == intVal1 || intVal1 == 1)
					{
						findSetted = true;
					}
				}

				if (!findSetted)
				{
					totInts[firstIndex] = Convert.ToInt32(firstStrs2[j]);

					firstIndex = firstIndex + 1;
				}
			}

			// Each tooth becomes " OR (I == tooth + 1)".
			for (i = 0; i < firstIndex; i++)
			{
				temIn = totInts[i];

				temIn = temIn + 1;

				IfStr = IfStr + string.Format(CultureInfo.InvariantCulture, " OR (I == {0})", temIn);
			}

			return IfStr;

		}

		/// <summary>
		/// With UDfnd, "(I == 1)" plus I == tooth + 1 for each listed tooth; otherwise EqSp evenly
		/// spaced entries.
		/// </summary>
		private string CreateBeginningIfString(bool UDfnd, int EqSp, string UserDefined, int TotTeeth)
		{
			string IfStr = "";

			if (UDfnd)
			{
				UserDefined.Trim();

				if (UserDefined == "")
				{
					return "";
				}

				IfStr = "(I == 1)";

				char[] splitChar = new char[] { ',' };

				foreach (string s in UserDefined.Split(splitChar))
				{
					s.Trim();

					int intVal = Convert.ToInt32(s);

					intVal = intVal + 1;

					IfStr = IfStr + string.Format(CultureInfo.InvariantCulture, " OR (I == {0})", intVal);
				}

			}
			else
			{
				double doubleVal;

				int intVal, temIn;

				// Spacing TotTeeth / EqSp rounded to nearest, a fraction above one half rounding
				// up; an EqSp of 0 makes the integer division throw DivideByZeroException.
				doubleVal = (double)TotTeeth / (double)EqSp;

				intVal = TotTeeth / EqSp;

				if (doubleVal - (intVal + 0.5) > 0)
					intVal++;

				// Example: 20 teeth, EqSp 3: spacing 7, giving "(I == 1) OR (I == 2) OR (I == 10)
				// OR (I == 17)".
				IfStr = "(I == 1) OR (I == 2)";

				string Result;

				for (int i = 1; i < EqSp; i++)
				{
					temIn = i * intVal;

					temIn = temIn + 3;

					Result = string.Format(CultureInfo.InvariantCulture, " OR (I == {0})", temIn);

					IfStr = IfStr + Result;
				}
			}

			return IfStr;

		}

		/// <summary>
		/// Builds the IF condition for tip and root hits: all teeth when EqSp is 0 or the tooth
		/// count, the listed teeth when UDfnd is set, otherwise EqSp evenly spaced teeth from 1.
		/// The generators pass true with the tooth count as EqSp, so the list is used unless that
		/// count is 0 or covers every tooth.
		/// </summary>
		public string CreateIfString(bool UDfnd, int EqSp, string UserDefined, int TotTeeth)
		{
			string IfStr = "";

			// Example: 20 teeth give "I<=20".
			if (EqSp == 0 || EqSp == TotTeeth)
			{
				IfStr = string.Format(CultureInfo.InvariantCulture, "I<=" + TotTeeth.ToString());

				return IfStr;
			}

			string Result;

			char[] splitChar = new char[] { ',' };

			String[] firstStrs;

			int intVal;

			double doubleVal;

			int i;

			if (UDfnd)
			{
				UserDefined.Trim();

				if (UserDefined == "")
				{
					return "";
				}

				IfStr = "";

				// "3,7" gives "(I == 3) OR (I == 7)"; entries with spaces around them still parse,
				// since Convert.ToInt32 accepts surrounding white space.
				firstStrs = UserDefined.Split(splitChar);

				for (i = 0; i < firstStrs.Length; i++)
				{
					string s = firstStrs[i];
					s.Trim();

					intVal = Convert.ToInt32(s);

					if (i == 0)
						IfStr = IfStr + string.Format(CultureInfo.InvariantCulture, "(I == {0})", intVal);
					else
						IfStr = IfStr + string.Format(CultureInfo.InvariantCulture, " OR (I == {0})", intVal);
				}
			}
			else
			{
				int temIn;

				// Same rounding as the overload above; 20 teeth and EqSp 3 give "(I == 1) OR (I ==
				// 9) OR (I == 16)".
				doubleVal = (double)TotTeeth / (double)EqSp;

				intVal = TotTeeth / EqSp;

				if (doubleVal - (intVal + 0.5) > 0)
					intVal++;

				IfStr = "(I == 1)";

				for (i = 1; i < EqSp; i++)
				{
					temIn = i * intVal;

					temIn = temIn + 2;

					Result = string.Format(CultureInfo.InvariantCulture, " OR (I == {0})", temIn);

					IfStr = IfStr + Result;

				}
			}

			return IfStr;

		}

		/// <summary>
		/// Joins the segment ranges into one condition: {1,5},{11,15} gives
		/// "((I&gt;=1)AND(I&lt;=5))OR((I&gt;=11)AND(I&lt;=15))"; a null or empty array gives "".
		/// </summary>
		private string CreateIfStringforSegment(int[,] segArray)
		{
			int i;

			int startIdx = 0;

			int endIdx = 0;

			if (segArray == null || segArray.Length == 0)
			{
				return "";
			}


			// Segment count, since Length counts both columns.
			int segLen = segArray.Length / 2;

			string iString = "";

			string retStr = "";

			for (i = 0; i < segLen; i++)
			{
				startIdx = segArray[i, 0];

				endIdx = segArray[i, 1];

				iString = string.Format(CultureInfo.InvariantCulture, "((I>={0})AND(I<={1}))", startIdx, endIdx);

				retStr = retStr + iString;

				if (segLen > 1 && i != (segLen - 1))
					retStr = retStr + "OR";

			}

			return retStr;
		}

		/// <summary>
		/// Builds a condition naming segment boundary teeth: with first set, each segment's start
		/// tooth except a start of 1, otherwise each segment's end tooth; yes selects "==" joined
		/// by OR, otherwise "&lt;&gt;" joined by AND. For {1,5},{11,15} with yes, first gives
		/// "(I==11)" and not first gives "(I==5)OR(I==15)".
		/// </summary>
		private string CreateIfStringforSegLandF(int[,] segArray, bool yes, bool first)
		{
			int i;

			int startIdx = 0;

			int endIdx = 0;

			if (segArray == null || segArray.Length == 0)
			{
				return "";
			}


			int segLen = segArray.Length / 2;

			string iString = "";

			string retStr = "";



			for (i = 0; i < segLen; i++)
			{
				startIdx = segArray[i, 0];

				endIdx = segArray[i, 1];

				// Only a j equal to the segment's start or end produces text; the teeth between
				// are visited without effect.
				for (int j = startIdx; j <= endIdx; j++)
				{
					if (j == startIdx && startIdx != 1)
					{
						if (first)
						{
							if (i == (segLen - 1))
							{
								if (yes)
									iString = string.Format(CultureInfo.InvariantCulture, "(I=={0})", j);
								else
									iString = string.Format(CultureInfo.InvariantCulture, "(I<>{0})", j);
							}

							else if (yes)
								iString = string.Format(CultureInfo.InvariantCulture, "(I=={0})OR", j);
							else
								iString = string.Format(CultureInfo.InvariantCulture, "(I<>{0})AND", j);

							retStr = retStr + iString;
						}
					}

					// The last segment's term carries no joiner.
					if (j == endIdx && !first)
					{
						if (i == (segLen - 1))
						{
							if (yes)
								iString = string.Format(CultureInfo.InvariantCulture, "(I=={0})", j);
							else
								iString = string.Format(CultureInfo.InvariantCulture, "(I<>{0})", j);
						}
						else if (yes)
							iString = string.Format(CultureInfo.InvariantCulture, "(I=={0})OR", j);
						else
							iString = string.Format(CultureInfo.InvariantCulture, "(I<>{0})AND", j);
						retStr = retStr + iString;
					}
				}

			}
			return retStr;
		}


		/// <summary>
		/// Inserts the nominal left pitch hit at the measurement diameter and height for the tooth
		/// centred on +X and returns its normal in dataL (I, J, K in entries 0 to 2), which needs
		/// at least three entries. Example: spur, 20 teeth, m 2, measured on diameter 40: HBeta
		/// 0.0785 gives X 19.938, Y 1.569 and normal (0.267, 0.964, 0).
		/// </summary>
		public bool MeasureTFL0Point(string PntID, double[] dataL)
		{
			FormMain formMain = (FormMain)(this.MdiParent);

			CylGear cylGear = formMain.cylinderGear;

			CYGBasicParam cyBasicParams = cylGear.BasicParams;

			CYGMeasure cylMeasure = formMain.mesCylGear;

			CYGMeasParams measParams = cylMeasure.measParams;

			CYGPitch featPitch = cylMeasure.measFeatures.featPitch;

			CYGProfile featProfile = cylMeasure.measFeatures.featProfile;

			CYGHelix featHelix = cylMeasure.measFeatures.featHelix;

			double thickness;

			double helicalAngle;

			double baseHelicalAngle;

			double involuteAngle;

			double backAngle;

			double ST;

			double HBeta;

			double HPM;

			double[] point6data = new double[6];

			double[] cyltipInData = new double[3];

			double measDiameter = featPitch.MeasDiameter;

			double pressureAngle = cyBasicParams.TransvPressureAngle;

			if (cyBasicParams.Orientation == CYGearOrientation.Internal)
				thickness = cyBasicParams.SpaceWidth;
			else
				thickness = cyBasicParams.CalcToothThickness;

			// As in WritePitchHits: beta in radians, negated for right hand, and the profile angle
			// at the measurement diameter.
			helicalAngle = Math.Atan(Math.Tan((cyBasicParams.HelixAngle) * DEG2RAD));

			if (cyBasicParams.HelixDirection == CYGearHelixDirection.Right)
				helicalAngle = -helicalAngle;

			baseHelicalAngle = Math.Acos((cyBasicParams.BaseCircleDiam) / measDiameter);

			involuteAngle = (Math.Tan(pressureAngle * DEG2RAD) - pressureAngle * DEG2RAD);

			backAngle = Math.Tan(baseHelicalAngle) - baseHelicalAngle;

			// Arc thickness at the measurement diameter, corrected only by the involute
			// difference.
			ST = thickness - (measDiameter * (backAngle - involuteAngle));

			HBeta = ST / measDiameter;

			HPM = measDiameter / 2;

			if (cyBasicParams.Orientation != CYGearOrientation.Internal)
			{
				dataL[2] = point6data[5] = Math.Sin(helicalAngle);
				dataL[0] = point6data[3] = Math.Sin(baseHelicalAngle - HBeta) * Math.Sqrt(1 - Math.Pow(-Math.Sin(helicalAngle), 2));
				dataL[1] = point6data[4] = Math.Cos(baseHelicalAngle - HBeta) * Math.Sqrt(1 - Math.Pow(-Math.Sin(helicalAngle), 2));

				// The internal branch skips this normalising step; its three parts already form a
				// unit vector.
				GearMath.Normalize(ref dataL);

				point6data[0] = HPM * Math.Cos(-HBeta);
				point6data[1] = -HPM * Math.Sin(-HBeta);
				point6data[2] = featPitch.MeasZCoord;


			}
			else
			{
				dataL[2] = point6data[5] = -Math.Sin(helicalAngle);
				dataL[0] = point6data[3] = -Math.Sin(baseHelicalAngle - HBeta) * Math.Sqrt(1 - Math.Pow(-Math.Sin(helicalAngle), 2));
				dataL[1] = point6data[4] = -Math.Cos(baseHelicalAngle - HBeta) * Math.Sqrt(1 - Math.Pow(-Math.Sin(helicalAngle), 2));
				point6data[0] = HPM * Math.Cos(-HBeta);
				point6data[1] = -HPM * Math.Sin(-HBeta);
				point6data[2] = featPitch.MeasZCoord;

			}
			cyltipInData[0] = point6data[0] + this.TCirD;

			cyltipInData[1] = point6data[1];

			cyltipInData[2] = point6data[2];

			// The point is inserted twice through the wrapper, as a vector point array and as a
			// ball-centre point, both under PntID.
			prtWrapper.InsertVectorPointArray(point6data, PntID);
			prtWrapper.InsertVectorPointBallCenter(point6data, PntID);

			return true;
		}

		/// <summary>
		/// Inserts the root hit: on an external gear at angle degrees on the root circle with an
		/// outward radial normal, 9 degrees on root diameter 35 giving X 17.28 and Y 2.74; on an
		/// internal gear on +X with normal -X.
		/// </summary>
		public bool MeasureRRRPoint(string PntID, double angle)
		{

			FormMain formMain = (FormMain)(this.MdiParent);

			CylGear cylGear = formMain.cylinderGear;

			CYGBasicParam cyBasicParams = cylGear.BasicParams;

			CYGMeasure cylMeasure = formMain.mesCylGear;

			CYGMeasParams measParams = cylMeasure.measParams;

			CYGPitch featPitch = cylMeasure.measFeatures.featPitch;

			CYGProfile featProfile = cylMeasure.measFeatures.featProfile;

			CYGHelix featHelix = cylMeasure.measFeatures.featHelix;

			CYGTipRoot featTipRoot = cylMeasure.measFeatures.featTipRoot;

			double[] dataPoints = new double[6];

			if (cyBasicParams.Orientation == CYGearOrientation.Internal)
			{
				dataPoints[5] = 0.0;

				dataPoints[3] = -1.0;

				dataPoints[0] = featTipRoot.RootDiamCircle / 2;

				dataPoints[4] = 0.0;

				dataPoints[1] = 0.0;

				dataPoints[2] = featTipRoot.RootMeasZCoord;
			}
			else
			{
				dataPoints[5] = 0.0;

				dataPoints[3] = Math.Cos(angle * DEG2RAD);

				dataPoints[0] = dataPoints[3] * (featTipRoot.RootDiamCircle / 2);

				dataPoints[4] = Math.Sin(angle * DEG2RAD);

				dataPoints[1] = dataPoints[4] * (featTipRoot.RootDiamCircle / 2);

				dataPoints[2] = featTipRoot.RootMeasZCoord;
			}

			// Inserted as a vector point array and as a vector point.
			prtWrapper.InsertVectorPointArray(dataPoints, PntID);

			prtWrapper.InsertVectorPoint(dataPoints, PntID);

			return true;

		}

		/// <summary>
		/// Inserts the tip hit: external gears on +X at the tip radius with normal +X, the centre
		/// of the tooth whose flanks the pitch points straddle; internal gears at angle degrees
		/// with the normal toward the axis.
		/// </summary>
		public bool MeasureRODPoint(string PntID, double angle)
		{
			FormMain formMain = (FormMain)(this.MdiParent);

			CylGear cylGear = formMain.cylinderGear;

			CYGBasicParam cyBasicParams = cylGear.BasicParams;

			CYGMeasure cylMeasure = formMain.mesCylGear;

			CYGMeasParams measParams = cylMeasure.measParams;

			CYGPitch featPitch = cylMeasure.measFeatures.featPitch;

			CYGProfile featProfile = cylMeasure.measFeatures.featProfile;

			CYGHelix featHelix = cylMeasure.measFeatures.featHelix;

			CYGTipRoot featTipRoot = cylMeasure.measFeatures.featTipRoot;

			double[] dataPoints = new double[6];

			double siggy = 1;

			if (cyBasicParams.Orientation == CYGearOrientation.Internal)
			{
				dataPoints[5] = 0.0;

				dataPoints[3] = Math.Cos(angle * DEG2RAD);

				dataPoints[0] = dataPoints[3] * (featTipRoot.TipDiamCircle / 2);

				dataPoints[4] = Math.Sin(angle * DEG2RAD);

				dataPoints[1] = dataPoints[4] * (featTipRoot.TipDiamCircle / 2);

				dataPoints[2] = featTipRoot.TipMeasZCoord;

				dataPoints[3] = -dataPoints[3];
				dataPoints[4] = -dataPoints[4];
			}
			else
			{
				dataPoints[5] = 0.0;

				dataPoints[3] = 1.0 * siggy;

				dataPoints[0] = featTipRoot.TipDiamCircle / 2;

				dataPoints[4] = 0.0;

				dataPoints[1] = 0.0;

				dataPoints[2] = featTipRoot.TipMeasZCoord;
			}
			prtWrapper.InsertVectorPointArray(dataPoints, PntID);

			prtWrapper.InsertVectorPoint(dataPoints, PntID);

			return true;

		}

		/// <summary>
		/// Right-flank counterpart of MeasureTFL0Point: the point lies at -HBeta (Y negative on
		/// external gears), and its normal goes to dataR without a normalising step.
		/// </summary>
		public bool MeasureTFR0Point(string PntID, double[] dataR)
		{
			FormMain formMain = (FormMain)(this.MdiParent);

			CylGear cylGear = formMain.cylinderGear;

			CYGBasicParam cyBasicParams = cylGear.BasicParams;

			CYGMeasure cylMeasure = formMain.mesCylGear;

			CYGMeasParams measParams = cylMeasure.measParams;

			CYGPitch featPitch = cylMeasure.measFeatures.featPitch;

			CYGProfile featProfile = cylMeasure.measFeatures.featProfile;

			CYGHelix featHelix = cylMeasure.measFeatures.featHelix;

			CYGTipRoot featTipRoot = cylMeasure.measFeatures.featTipRoot;

			double thickness;

			double helicalAngle;

			double baseHelicalAngle;

			double involuteAngle;

			double backAngle;

			double ST;

			double HBeta;

			double HPM;

			double[] point6data = new double[6];

			double[] cyltipInData = new double[3];

			double measDiameter = featPitch.MeasDiameter;

			double pressureAngle = cyBasicParams.TransvPressureAngle;

			if (cyBasicParams.Orientation == CYGearOrientation.Internal)
				thickness = cyBasicParams.SpaceWidth;
			else
				thickness = cyBasicParams.CalcToothThickness;

			helicalAngle = Math.Atan(Math.Tan((cyBasicParams.HelixAngle) * DEG2RAD));

			if (cyBasicParams.HelixDirection == CYGearHelixDirection.Right)
				helicalAngle = -helicalAngle;

			baseHelicalAngle = Math.Acos((cyBasicParams.BaseCircleDiam) / measDiameter);

			involuteAngle = (Math.Tan(pressureAngle * DEG2RAD) - pressureAngle * DEG2RAD);

			backAngle = Math.Tan(baseHelicalAngle) - baseHelicalAngle;

			ST = thickness - (measDiameter * (backAngle - involuteAngle));

			HBeta = ST / measDiameter;

			HPM = measDiameter / 2;

			if (cyBasicParams.Orientation != CYGearOrientation.Internal)
			{
				dataR[2] = point6data[5] = -Math.Sin(helicalAngle);
				// K is set first so the sqrt(1 - K^2) scale can read it back from point6data.
				dataR[0] = point6data[3] = Math.Sin(baseHelicalAngle - HBeta) * Math.Sqrt(1 - Math.Pow(point6data[5], 2));
				dataR[1] = point6data[4] = -Math.Cos(baseHelicalAngle - HBeta) * Math.Sqrt(1 - Math.Pow(point6data[5], 2));
				point6data[0] = HPM * Math.Cos(-HBeta);
				point6data[1] = HPM * Math.Sin(-HBeta);
				point6data[2] = featPitch.MeasZCoord;

			}
			else
			{
				point6data[0] = HPM * Math.Cos(-HBeta);
				point6data[1] = HPM * Math.Sin(-HBeta);
				point6data[2] = featPitch.MeasZCoord;
				dataR[2] = point6data[5] = Math.Sin(helicalAngle);
				dataR[0] = point6data[3] = -Math.Sin(baseHelicalAngle - HBeta) * Math.Sqrt(1 - Math.Pow(point6data[5], 2));
				dataR[1] = point6data[4] = Math.Cos(baseHelicalAngle - HBeta) * Math.Sqrt(1 - Math.Pow(point6data[5], 2));

			}
			cyltipInData[0] = point6data[0] + this.TCirD;

			cyltipInData[1] = point6data[1];

			cyltipInData[2] = point6data[2];

			prtWrapper.InsertVectorPointArray(point6data, PntID);
			prtWrapper.InsertVectorPointBallCenter(point6data, PntID);

			return true;
		}

		/// <summary>
		/// Generates the external spur pitch loop: one WHILE pass per tooth in which TEMPALN is
		/// recalled, TFL0PNT, the optional root and tip hits and TFR0PNT are inserted, then TEMPALN
		/// is turned -360 / ToothNum about Z and saved for the next pass. Progress steps from 15 to
		/// 100, and a stop request returns false between steps.
		/// </summary>
		private bool GenerateExternSpurProgram()
		{
			ResourceManager resManager = new ResourceManager("Gear.strings",
				Assembly.GetExecutingAssembly());

			FormMain formMain = (FormMain)(MdiParent);

			CylGear cylGear = formMain.cylinderGear;

			CYGBasicParam cyBasicParams = cylGear.BasicParams;

			CYGMeasure cylMeasure = formMain.mesCylGear;

			CYGMeasParams measParams = cylMeasure.measParams;

			CYGPitch featPitch = cylMeasure.measFeatures.featPitch;

			CYGProfile featProfile = cylMeasure.measFeatures.featProfile;

			CYGHelix featHelix = cylMeasure.measFeatures.featHelix;

			CYGTipRoot featTipRoot = cylMeasure.measFeatures.featTipRoot;

			// When this entry reads "true", a readout comment with the tooth number is inserted
			// before each hit.
			Object regStr = formMain.regKeys["DisplayCurrentToothNumberInPcdmisReadoutWindow"];

			string strLower = regStr.ToString();

			strLower = strLower.ToLower();

			bool bcFlagInRegKey = (strLower == "true");

			double anAngle = 360.0 / cyBasicParams.ToothNum;

			double[] data = new double[3];

			string retName, inIfCommand, cmdstr, slaveID;

			int[,] segArray = null;

			FileInfo alignFolder = new FileInfo(measParams.AlignmentFile);

			string alignName = alignFolder.Name.Remove(alignFolder.Name.Length - 4, 4);

			string alignID = GetAlignID(measParams.AlignmentFile);

			// Saves the current alignment as TEMPALN before the loop; the returned name is reused
			// in the recall and startup-align references.
			retName = prtWrapper.InsertSaveAlign("TEMPALN");

			// PROB_RAD holds half the probe diameter for the program's expressions.
			prtWrapper.InsertVariableCommand("PROB_RAD", "PROBEDATA(\"DIAM\")/2.0");

			prtWrapper.InsertCompensationCommand(false);

			if (featPitch.MeasureNow)
			{
				prtWrapper.InsertVariableCommand("I", "1");

				inIfCommand = "";

				if (cyBasicParams.IsSegmentGear)
				{
					segArray = GetSegmentRange(cyBasicParams.SegmentIntervalsToothNo);

					// For segmented gears the loop runs to the end of the last segment; teeth
					// outside the segments are skipped by the IF below.
					inIfCommand = string.Format(CultureInfo.InvariantCulture, "I<={0}", segArray[(segArray.Length / 2) - 1, 1]);

				}
				else
					inIfCommand = string.Format(CultureInfo.InvariantCulture, "I<={0}", cyBasicParams.ToothNum);

				prtWrapper.InsertWhileCommand(inIfCommand, false);


				char[] splitChar = new char[] { '.' };

				// Keeps the text before the first '.' of the returned alignment name.
				String[] firstStrs = retName.Split(splitChar, 2);

				retName = firstStrs[0];

				prtWrapper.InsertAlignmentRecall(retName, "TEMPALN", false);

				// Only the teeth of the segments are measured, as the reader takes them; the
				// alignment still turns on every pass.
				if (cyBasicParams.IsSegmentGear)
				{
					prtWrapper.InsertIfCommand(CreateIfStringforSegment(segArray));
				}


				// Progress set here is read by CreateGearProgram's loop.
				nProgValue = 15;

				if (prtWrapper.frmMsg.StopNow == true) return false;

				Application.DoEvents();

				if (bcFlagInRegKey)
				{
					prtWrapper.InsertCommentReadoutCommand("\"" + resManager.GetString("MeasuringPitchLeftSideTooth") + " \" + I");
				}

				cmdstr = "TFL0PNT";
				data = new Double[3];

				// Inserts TFL0PNT; data receives its normal.
				MeasureTFL0Point(cmdstr, data);

				prtWrapper.InsertCommentDocumentCommand("The end of TFL0PNT");

				if (featTipRoot.MeasureNow && featTipRoot.RootTeethNumber != 0)
				{
					// Root hits only on the teeth CreateIfString selects from RootTeethList.
					inIfCommand = CreateIfString(true, featTipRoot.RootTeethNumber, featTipRoot.RootTeethList, cyBasicParams.ToothNum);

					prtWrapper.InsertIfCommand(inIfCommand);

					if (bcFlagInRegKey)
					{
						prtWrapper.InsertCommentReadoutCommand("\"" + resManager.GetString("MeasuringRootTooth") + " \" + I");
					}

					cmdstr = "RRRPNT";

					data = new Double[3];

					// Root point halfway between teeth, at half a pitch angle.
					MeasureRRRPoint(cmdstr, anAngle / 2.0);

					prtWrapper.InsertIfEndCommand();
				}

				// Tip hits on the selected teeth; for external gears MeasureRODPoint places them
				// on +X and ignores the angle.
				if (featTipRoot.MeasureNow && featTipRoot.TipTeethNumber != 0)
				{
					inIfCommand = CreateIfString(true, featTipRoot.TipTeethNumber, featTipRoot.TipTeethList, cyBasicParams.ToothNum);

					prtWrapper.InsertIfCommand(inIfCommand);

					if (bcFlagInRegKey)
					{
						prtWrapper.InsertCommentReadoutCommand("\"" + resManager.GetString("MeasuringTipTooth") + " \" + I");
					}

					cmdstr = "RODPNT";

					data = new Double[3];

					MeasureRODPoint(cmdstr, anAngle / 2.0);

					prtWrapper.InsertIfEndCommand();
				}

				nProgValue = 25;

				if (prtWrapper.frmMsg.StopNow == true) return false;

				Application.DoEvents();

				if (bcFlagInRegKey)
				{
					prtWrapper.InsertCommentReadoutCommand("\"" + resManager.GetString("MeasuringPitchRightSideTooth") + " \" + I");
				}

				cmdstr = "TFR0PNT";

				data = new Double[3];

				MeasureTFR0Point(cmdstr, data);

				prtWrapper.InsertCommentDocumentCommand("The end of TFR0PNT");

				// Closes the segment IF opened after the recall.
				if (cyBasicParams.IsSegmentGear)
				{
					prtWrapper.InsertIfEndCommand();
				}

				nProgValue = 50;

				if (prtWrapper.frmMsg.StopNow == true) return false;

				Application.DoEvents();

				slaveID = retName + ":TEMPALN";

				// Starts a new alignment from the current TEMPALN, turns it one pitch about +Z and
				// saves it again as TEMPALN, ready for the next pass.
				prtWrapper.InsertStartupAlign(slaveID, "TEMPALN", true);

				// Example: 20 teeth give "-360/20", evaluated by the program.
				slaveID = string.Format(CultureInfo.InvariantCulture, "-360/{0}", cyBasicParams.ToothNum);

				prtWrapper.InsertRotateOffsetAlign("ZPLUS", slaveID);

				prtWrapper.InsertEndAlign();

				retName = prtWrapper.InsertSaveAlign("TEMPALN");

				slaveID = "I+1";

				prtWrapper.InsertVariableCommand("I", slaveID);

				prtWrapper.InsertWhileCommand("", true);

				nProgValue = 80;

				if (prtWrapper.frmMsg.StopNow == true) return false;


			}


			// After the loop the file alignment is recalled again and all commands are marked.
			prtWrapper.InsertAlignmentRecall(alignName, alignID, false);

			prtWrapper.MarkAll();

			nProgValue = 100;

			Application.DoEvents();

			return true;
		}

		/// <summary>
		/// Generates the helical pitch loop. Besides the spur version's flank, root and tip hits it
		/// adds program expressions that move each flank hit to the measuring height along the
		/// helix and then along the involute onto the measurement diameter (TF_R, TF_L), builds
		/// SYM_T from the two and re-aligns on it each pass before turning TEMPALN one pitch.
		/// </summary>
		private bool GenerateExternHelixProgram()
		{
			ResourceManager resManager = new ResourceManager("Gear.strings",
				Assembly.GetExecutingAssembly());

			FormMain formMain = (FormMain)(MdiParent);

			CylGear cylGear = formMain.cylinderGear;

			CYGBasicParam cyBasicParams = cylGear.BasicParams;

			CYGMeasure cylMeasure = formMain.mesCylGear;

			CYGMeasParams measParams = cylMeasure.measParams;

			CYGPitch featPitch = cylMeasure.measFeatures.featPitch;

			CYGProfile featProfile = cylMeasure.measFeatures.featProfile;

			CYGHelix featHelix = cylMeasure.measFeatures.featHelix;

			CYGTipRoot featTipRoot = cylMeasure.measFeatures.featTipRoot;

			Object regStr = formMain.regKeys["DisplayCurrentToothNumberInPcdmisReadoutWindow"];

			string strLower = regStr.ToString();

			strLower = strLower.ToLower();

			bool bcFlagInRegKey = (strLower == "true");

			double anAngle = 360.0 / cyBasicParams.ToothNum;

			double oneVal;

			double[] data = new double[3];

			double[] nData = new double[3];

			string retName, inIfCommand, cmdstr, slaveID;

			PCDLRN.Command command;

			FileInfo alignFolder = new FileInfo(measParams.AlignmentFile);

			string alignName = alignFolder.Name.Remove(alignFolder.Name.Length - 4, 4);

			string alignID = GetAlignID(measParams.AlignmentFile);

			int[,] segArray = null;

			retName = prtWrapper.InsertSaveAlign("TEMPALN");

			prtWrapper.InsertVariableCommand("PROB_RAD", "PROBEDATA(\"DIAM\")/2.0");

			prtWrapper.InsertCompensationCommand(false);

			if (featPitch.MeasureNow)
			{
				// ORIG and XYPL are constructed once before the loop; the re-alignment uses them
				// when MeasureNow is set.
				prtWrapper.InsertConstPoint("ORIG", (PCDLRN.OBTYPE)510);

				prtWrapper.InsertConstPlane("XYPL", (PCDLRN.OBTYPE)576);

				prtWrapper.InsertVariableCommand("I", "1");

				if (formMain.cylinderGear.BasicParams.IsSegmentGear)
				{
					// Segmented gears also get J, the tooth of the current pass.
					prtWrapper.InsertVariableCommand("J", "1");
				}

				inIfCommand = "";
				if (formMain.cylinderGear.BasicParams.IsSegmentGear)
				{
					segArray = GetSegmentRange(cyBasicParams.SegmentIntervalsToothNo);
					inIfCommand = string.Format(CultureInfo.InvariantCulture, "I<={0}", segArray[(segArray.Length / 2) - 1, 1]);
				}
				else
					inIfCommand = string.Format(CultureInfo.InvariantCulture, "I<={0}", cyBasicParams.ToothNum);

				prtWrapper.InsertWhileCommand(inIfCommand, false);


				// Drops the last four characters of the returned alignment name.
				retName = retName.Substring(0, retName.Length - 4);

				prtWrapper.InsertAlignmentRecall(retName, "TEMPALN", false);

				// J is the tooth measured in this pass, as in the measure window's helix program: SYM_T
				// takes its flank points and the rotate offset at the end of the pass turns (I - J + 1)
				// = one pitch on from it.
				if (cyBasicParams.IsSegmentGear)
				{
					prtWrapper.InsertVariableCommand("J", "I");
				}

				if (measParams.AAngle > 0.01)
				{
					data[0] = Math.Cos((90 - measParams.AAngle) * DEG2RAD);

					data[1] = Math.Sin(anAngle / 2.0 * DEG2RAD);

					data[2] = Math.Sin((90 - measParams.AAngle) * DEG2RAD);

					GearMath.Normalize(ref data);

				}
				else
				{
					oneVal = 1.0;

					if (cyBasicParams.Orientation == CYGearOrientation.Internal)
						oneVal = -oneVal;

					data[0] = Math.Cos(anAngle / 2.0 * DEG2RAD) * oneVal;

					data[1] = Math.Sin(anAngle / 2.0 * DEG2RAD) * oneVal;

					data[2] = 0.0;

					GearMath.Normalize(ref data);
				}

				nProgValue = 15;

				if (prtWrapper.frmMsg.StopNow == true) return false;

				Application.DoEvents();

				if (bcFlagInRegKey)
				{
					prtWrapper.InsertCommentReadoutCommand("\"" + resManager.GetString("MeasuringPitchLeftSideTooth") + " \" + I");
				}

				cmdstr = "TFL0PNT";

				data = new Double[3];

				// nData receives TFL0PNT's normal and is written as the vector of TFL0_CH and
				// TF_L.
				MeasureTFL0Point(cmdstr, nData);

				prtWrapper.InsertCommentDocumentCommand("The end of TFL0PNT");

				if (featTipRoot.MeasureNow && featTipRoot.RootTeethNumber != 0)
				{
					inIfCommand = CreateIfString(true, featTipRoot.RootTeethNumber, featTipRoot.RootTeethList, cyBasicParams.ToothNum);

					prtWrapper.InsertIfCommand(inIfCommand);

					if (bcFlagInRegKey)
					{
						prtWrapper.InsertCommentReadoutCommand("\"" + resManager.GetString("MeasuringRootTooth") + " \" + I");
					}

					cmdstr = "RRRPNT";

					data = new Double[3];

					MeasureRRRPoint(cmdstr, anAngle / 2.0);

					prtWrapper.InsertIfEndCommand();
				}

				if (featTipRoot.MeasureNow && featTipRoot.TipTeethNumber != 0)
				{
					inIfCommand = CreateIfString(true, featTipRoot.TipTeethNumber, featTipRoot.TipTeethList, cyBasicParams.ToothNum);

					prtWrapper.InsertIfCommand(inIfCommand);

					if (bcFlagInRegKey)
					{
						prtWrapper.InsertCommentReadoutCommand("\"" + resManager.GetString("MeasuringTipTooth") + " \" + I");
					}

					cmdstr = "RODPNT";

					data = new Double[3];

					MeasureRODPoint(cmdstr, anAngle / 2.0);

					prtWrapper.InsertIfEndCommand();
				}

				nProgValue = 35;

				if (prtWrapper.frmMsg.StopNow == true) return false;

				Application.DoEvents();

				if (bcFlagInRegKey)
				{
					prtWrapper.InsertCommentReadoutCommand("\"" + resManager.GetString("MeasuringPitchRightSideTooth") + " \" + I");
				}

				cmdstr = "TFR0PNT";

				data = new Double[3];

				// data receives TFR0PNT's normal, written below as the vector of TFR0_CH and TF_R.
				MeasureTFR0Point(cmdstr, data);

				prtWrapper.InsertCommentDocumentCommand("The end of TFR0PNT");

				nProgValue = 40;

				if (prtWrapper.frmMsg.StopNow == true) return false;

				Application.DoEvents();


				double tWVal;

				// Helix angle in radians, negative for left hand.
				tWVal = cyBasicParams.HelixAngle * DEG2RAD;

				if (cyBasicParams.HelixDirection == CYGearHelixDirection.Left)
					tWVal = -tWVal;

				// Polar radius and angle of the right hit; ATAN(Y/X) holds while the hit lies in
				// the +X half, where the tooth centred on +X puts it.
				prtWrapper.InsertVariableCommand("TFR0_U", "SQRT(TFR0PNT.X^2+TFR0PNT.Y^2)");

				prtWrapper.InsertVariableCommand("TFR0_V", "ATAN(TFR0PNT.Y/TFR0PNT.X)");

				// Helix angle at the hit's radius, tan(beta_u) = 2u / d * tan(beta). The numbers
				// are formatted in the invariant culture, so the expression has '.' as the decimal
				// separator whatever the locale.
				slaveID = string.Format(CultureInfo.InvariantCulture, "ATAN(2*TFR0_U/{0} * TAN({1:F4}))", featPitch.MeasDiameter, tWVal);

				prtWrapper.InsertVariableCommand("H1_RAD", slaveID);

				// Angle the helix turns between the hit's Z and MeasZCoord: dz * tan(beta_u) / u.
				// Example: 2 above the height at u 20 with beta_u 15 degrees gives about 0.0268
				// rad.
				slaveID = string.Format(CultureInfo.InvariantCulture, "(TFR0PNT.Z - {0}) * TAN(H1_RAD)/TFR0_U", featPitch.MeasZCoord);

				prtWrapper.InsertVariableCommand("ANG_1", slaveID);

				// NEWV moves the hit back along the helix to the measuring height; TFR0_CH is that
				// point.
				prtWrapper.InsertVariableCommand("NEWV", "TFR0_V - ANG_1");

				command = prtWrapper.InsertGenericFeat("TFR0_CH");

				// Each coordinate and vector value is written to two field numbers, a pattern
				// repeated for TF_R, TFL0_CH and TF_L.
				command.SetToggleString(1, (PCDLRN.ENUM_FIELD_TYPES)63, 0);

				command.SetToggleString(1, (PCDLRN.ENUM_FIELD_TYPES)64, 0);

				command.SetToggleString(1, (PCDLRN.ENUM_FIELD_TYPES)39, 0);

				command.SetExpression("TFR0_U*COS(NEWV)", (PCDLRN.ENUM_FIELD_TYPES)7, 0);

				command.SetExpression("TFR0_U*COS(NEWV)", (PCDLRN.ENUM_FIELD_TYPES)22, 0);

				command.SetExpression("TFR0_U*SIN(NEWV)", (PCDLRN.ENUM_FIELD_TYPES)8, 0);

				command.SetExpression("TFR0_U*SIN(NEWV)", (PCDLRN.ENUM_FIELD_TYPES)23, 0);

				command.PutText(featPitch.MeasZCoord.ToString(CultureInfo.InvariantCulture), (PCDLRN.ENUM_FIELD_TYPES)9, 0);

				command.PutText(featPitch.MeasZCoord.ToString(CultureInfo.InvariantCulture), (PCDLRN.ENUM_FIELD_TYPES)24, 0);

				cmdstr = string.Format(CultureInfo.InvariantCulture, "{0:F7}", data[0]);

				command.PutText(cmdstr, (PCDLRN.ENUM_FIELD_TYPES)16, 0);

				command.PutText(cmdstr, (PCDLRN.ENUM_FIELD_TYPES)25, 0);

				cmdstr = string.Format(CultureInfo.InvariantCulture, "{0:F7}", data[1]);

				command.PutText(cmdstr, (PCDLRN.ENUM_FIELD_TYPES)17, 0);

				command.PutText(cmdstr, (PCDLRN.ENUM_FIELD_TYPES)26, 0);

				cmdstr = string.Format(CultureInfo.InvariantCulture, "{0:F7}", data[2]);

				command.PutText(cmdstr, (PCDLRN.ENUM_FIELD_TYPES)18, 0);

				command.PutText(cmdstr, (PCDLRN.ENUM_FIELD_TYPES)27, 0);

				// inv(alpha_t) written with four decimals, 0.0149 for 20 degrees.
				cmdstr = string.Format(CultureInfo.InvariantCulture, "{0:F4}", Math.Tan(cyBasicParams.TransvPressureAngle * DEG2RAD) - cyBasicParams.TransvPressureAngle * DEG2RAD);

				prtWrapper.InsertVariableCommand("INVPHI", cmdstr);

				prtWrapper.InsertVariableCommand("TFR0_CH_U", "SQRT(TFR0_CH.X^2+TFR0_CH.Y^2)");

				prtWrapper.InsertVariableCommand("TFR0_CH_V", "ATAN(TFR0_CH.Y/TFR0_CH.X)");

				// PHIR is the profile angle at the corrected hit's radius and DANGR its involute
				// difference from the reference; subtracting it moves the right hit onto the
				// measurement diameter. Example: radius 20.5 on base 37.588 gives about 23.54
				// degrees and DANGR about 0.0098 rad.
				slaveID = string.Format(CultureInfo.InvariantCulture, "ACOS({0}/(2*TFR0_CH_U))", cyBasicParams.BaseCircleDiam);

				prtWrapper.InsertVariableCommand("PHIR", slaveID);

				prtWrapper.InsertVariableCommand("DANGR", "TAN(PHIR) - PHIR - INVPHI");

				prtWrapper.InsertVariableCommand("NEWV", "TFR0_CH_V - DANGR");


				command = prtWrapper.InsertGenericFeat("TF_R");

				command.SetToggleString(1, (PCDLRN.ENUM_FIELD_TYPES)63, 0);

				command.SetToggleString(1, (PCDLRN.ENUM_FIELD_TYPES)64, 0);

				command.SetToggleString(1, (PCDLRN.ENUM_FIELD_TYPES)39, 0);

				// TF_R lies on the measurement circle at angle NEWV and height MeasZCoord.
				cmdstr = string.Format(CultureInfo.InvariantCulture, "{0}/2*COS(NEWV)", featPitch.MeasDiameter);

				command.SetExpression(cmdstr, (PCDLRN.ENUM_FIELD_TYPES)7, 0);

				command.SetExpression(cmdstr, (PCDLRN.ENUM_FIELD_TYPES)22, 0);

				cmdstr = string.Format(CultureInfo.InvariantCulture, "{0}/2*SIN(NEWV)", featPitch.MeasDiameter);

				command.SetExpression(cmdstr, (PCDLRN.ENUM_FIELD_TYPES)8, 0);

				command.SetExpression(cmdstr, (PCDLRN.ENUM_FIELD_TYPES)23, 0);

				command.PutText(featPitch.MeasZCoord.ToString(CultureInfo.InvariantCulture), (PCDLRN.ENUM_FIELD_TYPES)9, 0);

				command.PutText(featPitch.MeasZCoord.ToString(CultureInfo.InvariantCulture), (PCDLRN.ENUM_FIELD_TYPES)24, 0);

				cmdstr = string.Format(CultureInfo.InvariantCulture, "{0:F7}", data[0]);

				command.PutText(cmdstr, (PCDLRN.ENUM_FIELD_TYPES)16, 0);

				command.PutText(cmdstr, (PCDLRN.ENUM_FIELD_TYPES)25, 0);


				cmdstr = string.Format(CultureInfo.InvariantCulture, "{0:F7}", data[1]);

				command.PutText(cmdstr, (PCDLRN.ENUM_FIELD_TYPES)17, 0);

				command.PutText(cmdstr, (PCDLRN.ENUM_FIELD_TYPES)26, 0);

				cmdstr = string.Format(CultureInfo.InvariantCulture, "{0:F7}", data[2]);

				command.PutText(cmdstr, (PCDLRN.ENUM_FIELD_TYPES)18, 0);

				command.PutText(cmdstr, (PCDLRN.ENUM_FIELD_TYPES)27, 0);

				prtWrapper.InsertVariableCommand("TFL0_U", "SQRT(TFL0PNT.X^2+TFL0PNT.Y^2)");

				prtWrapper.InsertVariableCommand("TFL0_V", "ATAN(TFL0PNT.Y/TFL0PNT.X)");

				// The left flank repeats the helix correction with TFL0PNT.
				slaveID = string.Format(CultureInfo.InvariantCulture, "ATAN(2*TFL0_U/{0} * TAN({1:F4}))", featPitch.MeasDiameter.ToString(CultureInfo.InvariantCulture), tWVal);

				prtWrapper.InsertVariableCommand("H1_RAD", slaveID);

				slaveID = string.Format(CultureInfo.InvariantCulture, "(TFL0PNT.Z - {0}) * TAN(H1_RAD)/TFL0_U", featPitch.MeasZCoord);

				prtWrapper.InsertVariableCommand("ANG_1", slaveID);

				prtWrapper.InsertVariableCommand("NEWV", "TFL0_V - ANG_1");


				command = prtWrapper.InsertGenericFeat("TFL0_CH");

				command.SetToggleString(1, (PCDLRN.ENUM_FIELD_TYPES)63, 0);

				command.SetToggleString(1, (PCDLRN.ENUM_FIELD_TYPES)64, 0);

				command.SetToggleString(1, (PCDLRN.ENUM_FIELD_TYPES)39, 0);

				command.SetExpression("TFL0_U*COS(NEWV)", (PCDLRN.ENUM_FIELD_TYPES)7, 0);

				command.SetExpression("TFL0_U*COS(NEWV)", (PCDLRN.ENUM_FIELD_TYPES)22, 0);

				command.SetExpression("TFL0_U*SIN(NEWV)", (PCDLRN.ENUM_FIELD_TYPES)8, 0);

				command.SetExpression("TFL0_U*SIN(NEWV)", (PCDLRN.ENUM_FIELD_TYPES)23, 0);

				command.PutText(featPitch.MeasZCoord.ToString(CultureInfo.InvariantCulture), (PCDLRN.ENUM_FIELD_TYPES)9, 0);

				command.PutText(featPitch.MeasZCoord.ToString(CultureInfo.InvariantCulture), (PCDLRN.ENUM_FIELD_TYPES)24, 0);

				cmdstr = string.Format(CultureInfo.InvariantCulture, "{0:F7}", nData[0]);

				command.PutText(cmdstr, (PCDLRN.ENUM_FIELD_TYPES)16, 0);

				command.PutText(cmdstr, (PCDLRN.ENUM_FIELD_TYPES)25, 0);

				cmdstr = string.Format(CultureInfo.InvariantCulture, "{0:F7}", nData[1]);

				command.PutText(cmdstr, (PCDLRN.ENUM_FIELD_TYPES)17, 0);

				command.PutText(cmdstr, (PCDLRN.ENUM_FIELD_TYPES)26, 0);

				cmdstr = string.Format(CultureInfo.InvariantCulture, "{0:F7}", nData[2]);

				command.PutText(cmdstr, (PCDLRN.ENUM_FIELD_TYPES)18, 0);

				command.PutText(cmdstr, (PCDLRN.ENUM_FIELD_TYPES)27, 0);

				cmdstr = string.Format(CultureInfo.InvariantCulture, "{0:F4}", Math.Tan(cyBasicParams.TransvPressureAngle * DEG2RAD) - cyBasicParams.TransvPressureAngle * DEG2RAD);

				prtWrapper.InsertVariableCommand("INVPHI", cmdstr);

				prtWrapper.InsertVariableCommand("TFL0_CH_U", "SQRT(TFL0_CH.X^2+TFL0_CH.Y^2)");

				prtWrapper.InsertVariableCommand("TFL0_CH_V", "ATAN(TFL0_CH.Y/TFL0_CH.X)");

				slaveID = string.Format(CultureInfo.InvariantCulture, "ACOS({0}/(2*TFL0_CH_U))", cyBasicParams.BaseCircleDiam);

				prtWrapper.InsertVariableCommand("PHIL", slaveID);

				prtWrapper.InsertVariableCommand("DANGL", "TAN(PHIL) - PHIL - INVPHI");

				// The left flank adds the involute difference where the right flank subtracts it.
				prtWrapper.InsertVariableCommand("NEWV", "TFL0_CH_V + DANGL");


				command = prtWrapper.InsertGenericFeat("TF_L");

				command.SetToggleString(1, (PCDLRN.ENUM_FIELD_TYPES)63, 0);

				command.SetToggleString(1, (PCDLRN.ENUM_FIELD_TYPES)64, 0);

				command.SetToggleString(1, (PCDLRN.ENUM_FIELD_TYPES)39, 0);

				cmdstr = string.Format(CultureInfo.InvariantCulture, "{0}/2*COS(NEWV)", featPitch.MeasDiameter);

				command.SetExpression(cmdstr, (PCDLRN.ENUM_FIELD_TYPES)7, 0);

				command.SetExpression(cmdstr, (PCDLRN.ENUM_FIELD_TYPES)22, 0);

				cmdstr = string.Format(CultureInfo.InvariantCulture, "{0}/2*SIN(NEWV)", featPitch.MeasDiameter);

				command.SetExpression(cmdstr, (PCDLRN.ENUM_FIELD_TYPES)8, 0);

				command.SetExpression(cmdstr, (PCDLRN.ENUM_FIELD_TYPES)23, 0);

				command.PutText(featPitch.MeasZCoord.ToString(CultureInfo.InvariantCulture), (PCDLRN.ENUM_FIELD_TYPES)9, 0);

				command.PutText(featPitch.MeasZCoord.ToString(CultureInfo.InvariantCulture), (PCDLRN.ENUM_FIELD_TYPES)24, 0);


				cmdstr = string.Format(CultureInfo.InvariantCulture, "{0:F7}", nData[0]);

				command.PutText(cmdstr, (PCDLRN.ENUM_FIELD_TYPES)16, 0);

				command.PutText(cmdstr, (PCDLRN.ENUM_FIELD_TYPES)25, 0);

				cmdstr = string.Format(CultureInfo.InvariantCulture, "{0:F7}", nData[1]);

				command.PutText(cmdstr, (PCDLRN.ENUM_FIELD_TYPES)17, 0);

				command.PutText(cmdstr, (PCDLRN.ENUM_FIELD_TYPES)26, 0);

				cmdstr = string.Format(CultureInfo.InvariantCulture, "{0:F7}", nData[2]);

				command.PutText(cmdstr, (PCDLRN.ENUM_FIELD_TYPES)18, 0);

				command.PutText(cmdstr, (PCDLRN.ENUM_FIELD_TYPES)27, 0);

				nProgValue = 45;

				if (prtWrapper.frmMsg.StopNow == true) return false;

				Application.DoEvents();

				nProgValue = 75;


				if (prtWrapper.frmMsg.StopNow == true) return false;

				Application.DoEvents();


				// SYM_T is constructed from TF_L and TF_R; segmented gears index both by J.
				command = prtWrapper.InsertConstPoint("SYM_T", (PCDLRN.OBTYPE)513);

				if (cyBasicParams.IsSegmentGear)
				{
					command.PutText("TF_L[J]", (PCDLRN.ENUM_FIELD_TYPES)3, 1);
					command.PutText("TF_R[J]", (PCDLRN.ENUM_FIELD_TYPES)3, 2);
				}
				else
				{
					command.PutText("TF_L", (PCDLRN.ENUM_FIELD_TYPES)3, 1);
					command.PutText("TF_R", (PCDLRN.ENUM_FIELD_TYPES)3, 2);
				}

				slaveID = retName + ":TEMPALN";
				prtWrapper.InsertStartupAlign(slaveID, "TEMPALN", true);

				// With MeasureNow the new alignment is levelled on XYPL, its origin moved to ORIG
				// on all three axes and X turned toward SYM_T, so each pass aligns on the measured
				// tooth before the pitch turn.
				if (measParams.MeasureNow)
				{
					prtWrapper.InsertLevelAlign("ZPLUS", "XYPL");

					prtWrapper.InsertTranslateAlign("ZAXIS", "ORIG");

					prtWrapper.InsertTranslateAlign("XAXIS", "ORIG");

					prtWrapper.InsertTranslateAlign("YAXIS", "ORIG");

					prtWrapper.InsertRotateCircleAlign("XPLUS", "ORIG", "SYM_T", "ZPLUS");
				}
				// Complete gears turn one pitch, "-360/20" for 20 teeth.
				if (!cyBasicParams.IsSegmentGear)
					slaveID = string.Format(CultureInfo.InvariantCulture, "-360/{0}", cyBasicParams.ToothNum);
				else
					slaveID = string.Format(CultureInfo.InvariantCulture, "(I-J+1)*(-360)/{0}", cyBasicParams.ToothNum);

				prtWrapper.InsertRotateOffsetAlign("ZPLUS", slaveID);

				prtWrapper.InsertEndAlign();

				retName = prtWrapper.InsertSaveAlign("TEMPALN");

				slaveID = "I+1";

				prtWrapper.InsertVariableCommand("I", slaveID);

				prtWrapper.InsertWhileCommand("", true);
			}

			nProgValue = 95;

			if (prtWrapper.frmMsg.StopNow == true) return false;

			Application.DoEvents();

			// File alignment recalled after the loop, then every command marked.
			prtWrapper.InsertAlignmentRecall(alignName, alignID, false);

			prtWrapper.MarkAll();

			return true;
		}

		/// <summary>
		/// Internal version of the spur loop: the same per-tooth TEMPALN turning, with tip hits
		/// inserted before root hits and, on segmented gears, the segment IF around each pass's
		/// hits.
		/// </summary>
		private bool GenerateInternSpurProgram()
		{
			ResourceManager resManager = new ResourceManager("Gear.strings",
				Assembly.GetExecutingAssembly());

			FormMain formMain = (FormMain)(MdiParent);

			CylGear cylGear = formMain.cylinderGear;

			CYGBasicParam cyBasicParams = cylGear.BasicParams;

			CYGMeasure cylMeasure = formMain.mesCylGear;

			CYGMeasParams measParams = cylMeasure.measParams;

			CYGPitch featPitch = cylMeasure.measFeatures.featPitch;

			CYGProfile featProfile = cylMeasure.measFeatures.featProfile;

			CYGHelix featHelix = cylMeasure.measFeatures.featHelix;

			CYGTipRoot featTipRoot = cylMeasure.measFeatures.featTipRoot;

			Object regStr = formMain.regKeys["DisplayCurrentToothNumberInPcdmisReadoutWindow"];

			string strLower = regStr.ToString();

			strLower = strLower.ToLower();

			bool bcFlagInRegKey = (strLower == "true");

			double anAngle;

			double[] data = new double[3];

			string retName, inIfCommand, cmdstr, slaveID;

			int[,] segArray = null;

			FileInfo alignFolder = new FileInfo(measParams.AlignmentFile);

			anAngle = 360.0 / cyBasicParams.ToothNum;

			string alignName = alignFolder.Name.Remove(alignFolder.Name.Length - 4, 4);

			string alignID = GetAlignID(measParams.AlignmentFile);

			retName = prtWrapper.InsertSaveAlign("TEMPALN");

			prtWrapper.InsertVariableCommand("PROB_RAD", "PROBEDATA(\"DIAM\")/2.0");

			prtWrapper.InsertCompensationCommand(false);

			if (featPitch.MeasureNow)
			{
				prtWrapper.InsertVariableCommand("I", "1");
				if (cyBasicParams.IsSegmentGear)
				{
					segArray = GetSegmentRange(cyBasicParams.SegmentIntervalsToothNo);

					inIfCommand = string.Format(CultureInfo.InvariantCulture, "I<={0}", segArray[(segArray.Length / 2) - 1, 1]);
				}
				else
					inIfCommand = string.Format(CultureInfo.InvariantCulture, "I<={0}", cyBasicParams.ToothNum);

				prtWrapper.InsertWhileCommand(inIfCommand, false);

				// Drops the last four characters of the returned name, as in the helix generator.
				retName = retName.Substring(0, retName.Length - 4);

				prtWrapper.InsertAlignmentRecall(retName, "TEMPALN", false);


				// For segmented gears the hits sit inside an IF covering the segment ranges; the
				// matching end is inserted after TFR0PNT.
				if (cyBasicParams.IsSegmentGear && featPitch.MeasureNow == true)
				{
					string final_if_cmd = CreateIfStringforSegment(segArray);
					prtWrapper.InsertIfCommand(final_if_cmd);
					string final_else_cmd = CreateIfStringforSegLandF(segArray, true, true);
				}

				if (bcFlagInRegKey)
				{
					prtWrapper.InsertCommentReadoutCommand("\"" + resManager.GetString("MeasuringPitchLeftSideTooth") + " \" + I");
				}

				cmdstr = "TFL0PNT";

				data = new Double[3];

				MeasureTFL0Point(cmdstr, data);

				prtWrapper.InsertCommentDocumentCommand("The end of TFL0PNT");


				// Internal tips lie at half a pitch, where MeasureRODPoint uses the angle; roots
				// lie on +X.
				if (featTipRoot.MeasureNow && featTipRoot.TipTeethNumber != 0)
				{
					inIfCommand = CreateIfString(true, featTipRoot.TipTeethNumber, featTipRoot.TipTeethList, cyBasicParams.ToothNum);

					prtWrapper.InsertIfCommand(inIfCommand);

					if (bcFlagInRegKey)
					{
						prtWrapper.InsertCommentReadoutCommand("\"" + resManager.GetString("MeasuringTipTooth") + " \" + I");
					}

					cmdstr = "RODPNT";

					data = new Double[3];

					MeasureRODPoint(cmdstr, anAngle / 2.0);

					prtWrapper.InsertIfEndCommand();
				}

				if (featTipRoot.MeasureNow && featTipRoot.RootTeethNumber != 0)
				{
					inIfCommand = CreateIfString(true, featTipRoot.RootTeethNumber, featTipRoot.RootTeethList, cyBasicParams.ToothNum);

					prtWrapper.InsertIfCommand(inIfCommand);

					if (bcFlagInRegKey)
					{
						prtWrapper.InsertCommentReadoutCommand("\"" + resManager.GetString("MeasuringRootTooth") + " \" + I");
					}

					cmdstr = "RRRPNT";

					data = new Double[3];

					MeasureRRRPoint(cmdstr, anAngle / 2.0);

					prtWrapper.InsertIfEndCommand();
				}

				if (bcFlagInRegKey)
				{
					prtWrapper.InsertCommentReadoutCommand("\"" + resManager.GetString("MeasuringPitchRightSideTooth") + " \" + I");
				}

				cmdstr = "TFR0PNT";

				data = new Double[3];

				MeasureTFR0Point(cmdstr, data);

				prtWrapper.InsertCommentDocumentCommand("The end of TFR0PNT");

				if (cyBasicParams.IsSegmentGear && featPitch.MeasureNow == true)
				{
					prtWrapper.InsertIfEndCommand();
				}

				slaveID = retName + ":TEMPALN";

				prtWrapper.InsertStartupAlign(slaveID, "TEMPALN", true);

				// Every pass turns one pitch whether or not it measured a tooth.
				slaveID = string.Format(CultureInfo.InvariantCulture, "-360/{0}", cyBasicParams.ToothNum);

				prtWrapper.InsertRotateOffsetAlign("ZPLUS", slaveID);

				prtWrapper.InsertEndAlign();

				retName = prtWrapper.InsertSaveAlign("TEMPALN");

				slaveID = "I+1";

				prtWrapper.InsertVariableCommand("I", slaveID);

				prtWrapper.InsertWhileCommand("", true);
			}

			prtWrapper.InsertAlignmentRecall(alignName, alignID, false);

			prtWrapper.MarkAll();

			return true;
		}

		/// <summary>
		/// Adds the program start: recall of the file alignment, tip selection along data with the
		/// wrist setting, and the auto-trigger command with the beep flag and radius from
		/// measParams. Returns true on every path.
		/// </summary>
		private bool GenerateInitProgram(double[] data)
		{
			FormMain formMain = (FormMain)(this.MdiParent);

			ResourceManager resManager = new ResourceManager("Gear.strings",
				Assembly.GetExecutingAssembly());

			CylGear cylGear = formMain.cylinderGear;

			CYGBasicParam cyBasicParams = cylGear.BasicParams;

			CYGMeasure cylMeasure = formMain.mesCylGear;

			CYGMeasParams measParams = cylMeasure.measParams;

			PCDLRN.Application papp = formMain.pcdApplication;

			PCDLRN.PartPrograms papps = papp.PartPrograms;

			FileInfo alignFolder = new FileInfo(measParams.AlignmentFile);

			// Alignment name is the file name without its last four characters.
			string alignName = alignFolder.Name.Remove(alignFolder.Name.Length - 4, 4);

			string alignID = GetAlignID(measParams.AlignmentFile);

			prtWrapper.InsertAlignmentRecall(alignName, alignID, false);

			prtWrapper.InsertTipCommand(data, measParams.ProbeHasWrist);

			prtWrapper.InsertAutoTriggerCommand(measParams.AutoTriggerOn, measParams.BeepOn, measParams.TriggerRadius);

			prtWrapper.SetInsertionAtEnd();

			nProgValue = 8;

			Application.DoEvents();
			return true;

		}

		/// <summary>
		/// Reads the alignment ID from the alignment file through a new ModGearHXImpClass COM
		/// object on each call.
		/// </summary>
		private string GetAlignID(string alignFile)
		{
			string Value;

			ModGearHXImp hx_obj = new ModGearHXImpClass();

			Value = hx_obj.GetAlignID(alignFile);

			return Value;
		}

		/// <summary>
		/// Enables or disables the buttons and input groups together, greying the title while
		/// disabled and restoring the main form's TitleColor afterwards.
		/// </summary>
		private void EnableControls(bool enabled)
		{
			FormMain formMain = (FormMain)(MdiParent);

			btnOK.Enabled = enabled;

			btnClose.Enabled = enabled;

			btnApply.Enabled = enabled;

			btnDefine.Enabled = enabled;

			btnAlign.Enabled = enabled;

			btnEvaluate.Enabled = enabled;

			grpCYGPartProgram.Enabled = enabled;

			grpCYGAlnFile.Enabled = enabled;

			grpCYGPrbFile.Enabled = enabled;

			grpStep.Enabled = enabled;
			if (enabled)
				lblTitle.BackColor = formMain.TitleColor;
			else
				lblTitle.BackColor = System.Drawing.Color.DarkGray;

		}

		/// <summary>
		/// Machine command callback: READ_POINT_ENDED clears the main form's errorStatus, outside
		/// operator mode only while frmReadXYZ is open.
		/// </summary>
		void pcdMachine_Command(int Code)
		{
			FormMain formMain = (FormMain)(this.MdiParent);

			if (!formMain.OperModeOn)
			{
				if (Code == READ_POINT_ENDED && formMain.frmReadXYZ != null)
				{
					formMain.errorStatus = false;
				}
			}
			else
			if (Code == READ_POINT_ENDED)
			{
				formMain.errorStatus = false;
			}
		}

		/// <summary>
		/// Save dialog without an overwrite prompt; an existing program is deleted and recreated by
		/// CreateGearProgram in any case.
		/// </summary>
		private void lblCYGProgFileBrowse_Click(object sender, System.EventArgs e)
		{
			FormMain formMain = (FormMain)(this.MdiParent);

			SaveFileDialog sf = new SaveFileDialog();

			sf.Title = "Specify a part program";

			sf.OverwritePrompt = false;

			sf.RestoreDirectory = true;

			sf.Filter = "Part Program(*.prg)|*.prg";

			if (sf.ShowDialog() == DialogResult.OK)
			{
				txtPartProgramFile.Text = sf.FileName;
			}
		}

		/// <summary>
		/// Alignment browse opens in the default alignment folder; the choice reaches measParams
		/// only on Apply.
		/// </summary>
		private void btnCYGAlnFileBrowse_Click(object sender, System.EventArgs e)
		{
			FormMain formMain = (FormMain)(this.MdiParent);

			OpenFileDialog of = new OpenFileDialog();

			of.InitialDirectory = formMain.DefAlignPath;

			of.RestoreDirectory = true;

			of.Filter = "Alignment File(*.aln)|*.aln";

			if (of.ShowDialog() == DialogResult.OK)
			{
				txtAlignFile.Text = of.FileName;
			}

		}

		/// <summary>
		/// Probe browse opens in the default probe folder.
		/// </summary>
		private void btnCYGPrbFileBrowse_Click(object sender, System.EventArgs e)
		{
			FormMain formMain = (FormMain)(this.MdiParent);

			OpenFileDialog of = new OpenFileDialog();

			of.InitialDirectory = formMain.DefProbePath;

			of.RestoreDirectory = true;

			of.Filter = "Probe File(*.prb)|*.prb";

			if (of.ShowDialog() == DialogResult.OK)
			{
				txtProbeFile.Text = of.FileName;
			}

		}

		/// <summary>
		/// Marks the form dirty and enables the probe and alignment groups only while program
		/// generation is checked.
		/// </summary>
		public void chkGenerate_CheckedChanged(object sender, System.EventArgs e)
		{
			btnApply.Enabled = true;

			this.isDirty = true;

			if (chkGenerate.Checked)
			{
				grpCYGPrbFile.Enabled = true;

				grpCYGAlnFile.Enabled = true;
			}
			else
			{
				grpCYGPrbFile.Enabled = false;

				grpCYGAlnFile.Enabled = false;
			}
		}

		/// <summary>
		/// Auto evaluation can be on only while measuring is on: unchecking Measure also unchecks
		/// and disables it.
		/// </summary>
		private void chkMeasure_CheckedChanged(object sender, System.EventArgs e)
		{
			if (!chkMeasure.Checked)
			{
				chkAutoEval.Checked = false;
			}

			chkAutoEval.Enabled = chkMeasure.Checked;

			btnApply.Enabled = true;

			this.isDirty = true;
		}

		/// <summary>
		/// The radius input is enabled only while auto trigger is checked; unlike the step boxes
		/// this handler does not mark the form dirty.
		/// </summary>
		private void chkAutoTriggerON_CheckedChanged(object sender, System.EventArgs e)
		{
			this.lblTriggerRadius.Enabled = this.chkAutoTriggerON.Checked;

			this.txtTriggerRadius.Enabled = this.chkAutoTriggerON.Checked;
		}

		/// <summary>
		/// Lets the user confirm the three file paths, then writes the pitch, profile and helix
		/// nominal hits in that order; pitch comes first because WritePitchHits runs CalcValues.
		/// </summary>
		private void btnExportHits_Click(object sender, System.EventArgs e)
		{
			ResourceManager resManager = new ResourceManager("Gear.strings",
				Assembly.GetExecutingAssembly());

			FormPathSetup frmPathF = new FormPathSetup(false);

			frmPathF.txtPitchDataFile.Text = this.PitchDataFile;

			frmPathF.txtProfileDataFile.Text = this.ProfileDataFile;

			frmPathF.txtHelixDataFile.Text = this.HelixLeadDataFile;

			if (frmPathF.ShowDialog() == DialogResult.OK)
			{
				this.PitchDataFile = frmPathF.txtPitchDataFile.Text;

				this.ProfileDataFile = frmPathF.txtProfileDataFile.Text;

				this.HelixLeadDataFile = frmPathF.txtHelixDataFile.Text;

				WritePitchHits(this.PitchDataFile);				//pitch

				WriteProfileHits(this.ProfileDataFile);		//profile

				WriteHelixLeadHits(this.HelixLeadDataFile);	//helix

				System.Windows.Forms.MessageBox.Show(resManager.GetString("DataFileCreatedSuccessfully"), "PC-DMIS Gear");

			}

		}

		/// <summary>
		/// Reads the three hit files in pitch, profile, helix order; an exception in one leaves the
		/// earlier ones loaded.
		/// </summary>
		private void btnImportHits_Click(object sender, System.EventArgs e)
		{
			ResourceManager resManager = new ResourceManager("Gear.strings",
				Assembly.GetExecutingAssembly());

			FormPathSetup frmPathF = new FormPathSetup(true);

			frmPathF.txtPitchDataFile.Text = this.PitchDataFile;

			frmPathF.txtProfileDataFile.Text = this.ProfileDataFile;

			frmPathF.txtHelixDataFile.Text = this.HelixLeadDataFile;

			if (frmPathF.ShowDialog() == DialogResult.OK)
			{
				this.PitchDataFile = frmPathF.txtPitchDataFile.Text;

				this.ProfileDataFile = frmPathF.txtProfileDataFile.Text;

				this.HelixLeadDataFile = frmPathF.txtHelixDataFile.Text;

				ReadPitchHits(this.PitchDataFile);				//pitch

				ReadProfileHits(this.ProfileDataFile);		//profile

				ReadHelixLeadHits(this.HelixLeadDataFile);	//helix
				// Imported hits stand for a measurement, so evaluation takes them.
				CYGMeasure mes = ((FormMain)this.MdiParent).mesCylGear;
				// Each flag follows whether its read produced data; pitch is judged by the
				// right-flank list.
				mes.IsPitchMeasured = mes.measFeatures.featPitch.RightPoints.Count > 0;
				mes.IsProfileMeasured = mes.measFeatures.featProfile.MeasuredData.Count > 0;
				mes.IsHelixMeasured = mes.measFeatures.featHelix.MeasuredData.Count > 0;

				System.Windows.Forms.MessageBox.Show(resManager.GetString("ActualHitsDataImportedSuccessfully"), "PC-DMIS Gear");

			}
		}

		/// <summary>
		/// Runs on every close, title-bar button included: records the window state for the next
		/// window and clears the main form's reference and open flag.
		/// </summary>
		private void frmPortableMeasure_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			FormMain formMain = (FormMain)(this.MdiParent);

			formMain.lblMessage.Text = "";

			if (this.WindowState == FormWindowState.Maximized)
				formMain.isSubWindowMaximized = true;
			else if (this.WindowState == FormWindowState.Normal)
				formMain.isSubWindowMaximized = false;

			formMain.frmPortableMeasure = null;

			formMain.isMeasureWindowOpened = false;

		}
	}
}
