/*
 * Shows a fixed-border dialog for scan settings: profile and helix point density and scan speed,
 * an execution mode, and a boundary type with an optional radius or angle. The constructor stores
 * the scan type, point-count flag and unit flag, then builds the controls from the form's
 * resources. InitializeDialog must run next, because it refills both lists and sets labels from
 * those stored flags using the "Gear.strings" resources. After that, the boundary list's selection
 * handler shows or hides the radius field. The entry controls are public, so code outside the form
 * can read or preset them. The OK and Cancel buttons carry DialogResult values.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;

namespace RalraNor.Gear
{
	public class FormScanParams : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components = null;
		public Label lblProfPointDensity;
		public TextBox txtProfScanSpeed;
		public Label lblProfScanSpeed;
		public Label lblHelixPointDensity;
		public TextBox txtHelixScanSpeed;
		public Label lblExecMode;
		public ComboBox cboExecMode;
		private GroupBox grpBoundary;
		public ComboBox cboBoundaryType;
		private Label lblBoundaryType;
		public TextBox txtRadius;
		private Label lblRadius;
		public TextBox txtCrossingNumber;
		private Label lblCrossNumber;
		public Label lblUnitPointDensityProf;
		public Label lblUnitPointDensityHelix;
		private Label label1;
		private Label label2;
		public Label lblUnitRadius;
		private Button btnCancel;
		private Button btnOK;
		public Label lblHelixScanSpeed;
		private GroupBox grpProfile;
		private GroupBox grpHelix;
		public TextBox txtProfPointDensity;
		public TextBox txtHelixPointDensity;
		
		/// <summary>
		/// The constructor always overwrites this default.
		/// </summary>
		private ScanType _ScanType=ScanType.AnalogScan;
		/// <summary>
		/// When true, the density fields hold a number of points rather than a density, which
		/// changes their labels in InitializeDialog.
		/// </summary>
		private bool _PointNumberMode;
		/// <summary>
		/// Chooses inch or millimetre text for the density and radius unit labels.
		/// </summary>
		private bool _IsUnitInch;
		
		#region dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormScanParams));
			this.lblProfPointDensity = new System.Windows.Forms.Label();
			this.txtProfScanSpeed = new System.Windows.Forms.TextBox();
			this.lblProfScanSpeed = new System.Windows.Forms.Label();
			this.lblHelixPointDensity = new System.Windows.Forms.Label();
			this.txtHelixScanSpeed = new System.Windows.Forms.TextBox();
			this.lblHelixScanSpeed = new System.Windows.Forms.Label();
			this.lblExecMode = new System.Windows.Forms.Label();
			this.cboExecMode = new System.Windows.Forms.ComboBox();
			this.grpBoundary = new System.Windows.Forms.GroupBox();
			this.txtRadius = new System.Windows.Forms.TextBox();
			this.lblRadius = new System.Windows.Forms.Label();
			this.txtCrossingNumber = new System.Windows.Forms.TextBox();
			this.lblCrossNumber = new System.Windows.Forms.Label();
			this.cboBoundaryType = new System.Windows.Forms.ComboBox();
			this.lblBoundaryType = new System.Windows.Forms.Label();
			this.lblUnitRadius = new System.Windows.Forms.Label();
			this.lblUnitPointDensityProf = new System.Windows.Forms.Label();
			this.lblUnitPointDensityHelix = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.grpProfile = new System.Windows.Forms.GroupBox();
			this.txtProfPointDensity = new System.Windows.Forms.TextBox();
			this.grpHelix = new System.Windows.Forms.GroupBox();
			this.txtHelixPointDensity = new System.Windows.Forms.TextBox();
			this.grpBoundary.SuspendLayout();
			this.grpProfile.SuspendLayout();
			this.grpHelix.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblProfPointDensity
			// 
			resources.ApplyResources(this.lblProfPointDensity, "lblProfPointDensity");
			this.lblProfPointDensity.Name = "lblProfPointDensity";
			// 
			// txtProfScanSpeed
			// 
			resources.ApplyResources(this.txtProfScanSpeed, "txtProfScanSpeed");
			this.txtProfScanSpeed.Name = "txtProfScanSpeed";
			// 
			// lblProfScanSpeed
			// 
			resources.ApplyResources(this.lblProfScanSpeed, "lblProfScanSpeed");
			this.lblProfScanSpeed.Name = "lblProfScanSpeed";
			// 
			// lblHelixPointDensity
			// 
			resources.ApplyResources(this.lblHelixPointDensity, "lblHelixPointDensity");
			this.lblHelixPointDensity.Name = "lblHelixPointDensity";
			// 
			// txtHelixScanSpeed
			// 
			resources.ApplyResources(this.txtHelixScanSpeed, "txtHelixScanSpeed");
			this.txtHelixScanSpeed.Name = "txtHelixScanSpeed";
			// 
			// lblHelixScanSpeed
			// 
			resources.ApplyResources(this.lblHelixScanSpeed, "lblHelixScanSpeed");
			this.lblHelixScanSpeed.Name = "lblHelixScanSpeed";
			// 
			// lblExecMode
			// 
			resources.ApplyResources(this.lblExecMode, "lblExecMode");
			this.lblExecMode.Name = "lblExecMode";
			// 
			// cboExecMode
			// 
			resources.ApplyResources(this.cboExecMode, "cboExecMode");
			this.cboExecMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboExecMode.Items.AddRange(new object[] {
																										resources.GetString("cboExecMode.Items"),
																										resources.GetString("cboExecMode.Items1")});
			this.cboExecMode.Name = "cboExecMode";
			// 
			// grpBoundary
			// 
			resources.ApplyResources(this.grpBoundary, "grpBoundary");
			this.grpBoundary.Controls.Add(this.txtRadius);
			this.grpBoundary.Controls.Add(this.lblRadius);
			this.grpBoundary.Controls.Add(this.txtCrossingNumber);
			this.grpBoundary.Controls.Add(this.lblCrossNumber);
			this.grpBoundary.Controls.Add(this.cboBoundaryType);
			this.grpBoundary.Controls.Add(this.lblBoundaryType);
			this.grpBoundary.Controls.Add(this.lblUnitRadius);
			this.grpBoundary.Name = "grpBoundary";
			this.grpBoundary.TabStop = false;
			// 
			// txtRadius
			// 
			resources.ApplyResources(this.txtRadius, "txtRadius");
			this.txtRadius.Name = "txtRadius";
			// 
			// lblRadius
			// 
			resources.ApplyResources(this.lblRadius, "lblRadius");
			this.lblRadius.Name = "lblRadius";
			// 
			// txtCrossingNumber
			// 
			resources.ApplyResources(this.txtCrossingNumber, "txtCrossingNumber");
			this.txtCrossingNumber.Name = "txtCrossingNumber";
			// 
			// lblCrossNumber
			// 
			resources.ApplyResources(this.lblCrossNumber, "lblCrossNumber");
			this.lblCrossNumber.Name = "lblCrossNumber";
			// 
			// cboBoundaryType
			// 
			resources.ApplyResources(this.cboBoundaryType, "cboBoundaryType");
			this.cboBoundaryType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboBoundaryType.Items.AddRange(new object[] {
																											 resources.GetString("cboBoundaryType.Items"),
																											 resources.GetString("cboBoundaryType.Items1"),
																											 resources.GetString("cboBoundaryType.Items2"),
																											 resources.GetString("cboBoundaryType.Items3"),
																											 resources.GetString("cboBoundaryType.Items4")});
			this.cboBoundaryType.Name = "cboBoundaryType";
			this.cboBoundaryType.SelectedIndexChanged += new System.EventHandler(this.cboBoundaryType_SelectedIndexChanged);
			// 
			// lblBoundaryType
			// 
			resources.ApplyResources(this.lblBoundaryType, "lblBoundaryType");
			this.lblBoundaryType.Name = "lblBoundaryType";
			// 
			// lblUnitRadius
			// 
			resources.ApplyResources(this.lblUnitRadius, "lblUnitRadius");
			this.lblUnitRadius.Name = "lblUnitRadius";
			// 
			// lblUnitPointDensityProf
			// 
			resources.ApplyResources(this.lblUnitPointDensityProf, "lblUnitPointDensityProf");
			this.lblUnitPointDensityProf.Name = "lblUnitPointDensityProf";
			// 
			// lblUnitPointDensityHelix
			// 
			resources.ApplyResources(this.lblUnitPointDensityHelix, "lblUnitPointDensityHelix");
			this.lblUnitPointDensityHelix.Name = "lblUnitPointDensityHelix";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			// 
			// btnOK
			// 
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Name = "btnOK";
			// 
			// grpProfile
			// 
			resources.ApplyResources(this.grpProfile, "grpProfile");
			this.grpProfile.Controls.Add(this.txtProfPointDensity);
			this.grpProfile.Controls.Add(this.label2);
			this.grpProfile.Controls.Add(this.txtProfScanSpeed);
			this.grpProfile.Controls.Add(this.lblUnitPointDensityProf);
			this.grpProfile.Controls.Add(this.lblProfScanSpeed);
			this.grpProfile.Controls.Add(this.lblProfPointDensity);
			this.grpProfile.Name = "grpProfile";
			this.grpProfile.TabStop = false;
			// 
			// txtProfPointDensity
			// 
			resources.ApplyResources(this.txtProfPointDensity, "txtProfPointDensity");
			this.txtProfPointDensity.Name = "txtProfPointDensity";
			// 
			// grpHelix
			// 
			resources.ApplyResources(this.grpHelix, "grpHelix");
			this.grpHelix.Controls.Add(this.txtHelixPointDensity);
			this.grpHelix.Controls.Add(this.txtHelixScanSpeed);
			this.grpHelix.Controls.Add(this.lblHelixPointDensity);
			this.grpHelix.Controls.Add(this.lblHelixScanSpeed);
			this.grpHelix.Controls.Add(this.lblUnitPointDensityHelix);
			this.grpHelix.Controls.Add(this.label1);
			this.grpHelix.Name = "grpHelix";
			this.grpHelix.TabStop = false;
			// 
			// txtHelixPointDensity
			// 
			resources.ApplyResources(this.txtHelixPointDensity, "txtHelixPointDensity");
			this.txtHelixPointDensity.Name = "txtHelixPointDensity";
			// 
			// FormScanParams
			// 
			resources.ApplyResources(this, "$this");
			this.ControlBox = false;
			this.Controls.Add(this.grpHelix);
			this.Controls.Add(this.grpProfile);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.grpBoundary);
			this.Controls.Add(this.cboExecMode);
			this.Controls.Add(this.lblExecMode);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "FormScanParams";
			this.Load += new System.EventHandler(this.FormScanParams_Load);
			this.grpBoundary.ResumeLayout(false);
			this.grpBoundary.PerformLayout();
			this.grpProfile.ResumeLayout(false);
			this.grpProfile.PerformLayout();
			this.grpHelix.ResumeLayout(false);
			this.grpHelix.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		
		/// <summary>
		/// The flags are stored before InitializeComponent runs. Only InitializeDialog reads them,
		/// so label text and list contents reflect them only after that call.
		/// </summary>
		public FormScanParams(ScanType scanType,bool PointNumberMode, bool IsUnitInch)
		{
			_PointNumberMode=PointNumberMode;
			_ScanType=scanType;
			_IsUnitInch=IsUnitInch;
			InitializeComponent();
		}

		private void FormScanParams_Load(object sender, System.EventArgs e)
		{
		
		}
		/// <summary>
		/// Call this after construction and before showing the form. The load handler is empty, so
		/// without this call the lists keep their resource items and the labels ignore the mode and
		/// unit flags.
		/// </summary>
		public void InitializeDialog()
		{
			// A new manager is created on each call. The boundary handler creates its own as well,
			// so the two share no state.
			ResourceManager rm = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());
			// Clearing first replaces the resource-loaded entries and stops a second call from
			// duplicating them. The boundary handler tests indices in this order: plane, sphere,
			// cylinder, cone, old style.
			this.cboBoundaryType.Items.Clear();
			this.cboBoundaryType.Items.Add(rm.GetString("BC_Plane"));
			this.cboBoundaryType.Items.Add(rm.GetString("BC_Sphere"));
			this.cboBoundaryType.Items.Add(rm.GetString("BC_Cylinder"));
			this.cboBoundaryType.Items.Add(rm.GetString("BC_Cone"));
			this.cboBoundaryType.Items.Add(rm.GetString("BC_OldStyle"));
			
			// After clearing, the list has no selected item, so no execution mode is shown until
			// one is chosen or set.
			this.cboExecMode.Items.Clear();
			// Only analog scanning offers two execution modes and editable scan speeds. Any other
			// scan type gets one mode and disabled speed fields.
			if(_ScanType==ScanType.AnalogScan) {
			    this.cboExecMode.Items.Add(rm.GetString("ExecModeDefined"));
			    this.cboExecMode.Items.Add(rm.GetString("ExecModeRelearn"));
				
				lblProfScanSpeed.Enabled=true;
				lblHelixScanSpeed.Enabled=true;
				txtProfScanSpeed.Enabled=true;
				txtHelixScanSpeed.Enabled=true;
			} else {
				this.cboExecMode.Items.Add(rm.GetString("ExecModeNormal"));
				
				lblProfScanSpeed.Enabled=false;
				lblHelixScanSpeed.Enabled=false;
				txtProfScanSpeed.Enabled=false;
				txtHelixScanSpeed.Enabled=false;
			}
			
			if(!_PointNumberMode) {
				lblProfPointDensity.Text=rm.GetString("PointDensity");
				lblHelixPointDensity.Text=rm.GetString("PointDensity");
				
				// For example, with the inch flag set both unit labels get the
				// "PointDensityUnitInch" string. Otherwise they get "PointDensityUnitMM".
				lblUnitPointDensityProf.Text=rm.GetString(_IsUnitInch ? "PointDensityUnitInch" : "PointDensityUnitMM");
				lblUnitPointDensityHelix.Text=rm.GetString(_IsUnitInch ? "PointDensityUnitInch" : "PointDensityUnitMM");
			} else {
				// In point-count mode the value is a plain count, so the unit labels are left
				// blank.
				lblProfPointDensity.Text=rm.GetString("PointsNumber");
				lblHelixPointDensity.Text=rm.GetString("PointsNumber");
				
				lblUnitPointDensityProf.Text=string.Empty;
				lblUnitPointDensityHelix.Text=string.Empty;
			}
			// This label is set whatever the point-count flag is. The boundary handler decides
			// whether it is visible.
			if(_IsUnitInch) {
				lblUnitRadius.Text=rm.GetString("INCH");
			} else {
				lblUnitRadius.Text=rm.GetString("MM");
			}
			
			
		}

		private void cboBoundaryType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ComboBox cbo=(ComboBox) sender;
            ResourceManager rmStrings = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());

			// Indices 1 to 3 (sphere, cylinder, cone) need an extra value. Plane, old style and no
			// selection (-1) hide it.
			if(cbo.SelectedIndex==1 || cbo.SelectedIndex==2 ||cbo.SelectedIndex==3) {
				this.lblRadius.Visible=true;
				this.txtRadius.Visible=true;
				// A cone takes an angle, so the length unit label is hidden. A sphere or cylinder
				// takes a radius in millimetres or inches.
				if(cbo.SelectedIndex==3) {
					lblRadius.Text=rmStrings.GetString("ScanSettingBoundaryAngle");
					lblUnitRadius.Visible=false;
				} else {
					lblRadius.Text=rmStrings.GetString("ScanSettingBoundaryRadius");
					lblUnitRadius.Visible=true;
				}

				
			} else {
				// The radius field's text is kept while hidden and is not cleared.
				this.lblRadius.Visible=false;
				this.lblUnitRadius.Visible=false;
				this.txtRadius.Visible=false;
			}
		}
	}
}
