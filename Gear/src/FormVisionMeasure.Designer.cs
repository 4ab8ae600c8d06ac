namespace RalraNor.Gear
{
    partial class FormVisionMeasure
    {
        private System.ComponentModel.IContainer components = null;
        public System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.GroupBox grpFiles;
        private System.Windows.Forms.Label lblProbeFile;
        public System.Windows.Forms.TextBox txtProbeFile;
        private System.Windows.Forms.Button btnProbeBrowse;
        private System.Windows.Forms.Label lblAlignFile;
        public System.Windows.Forms.TextBox txtAlignFile;
        private System.Windows.Forms.Button btnAlignBrowse;
        private System.Windows.Forms.Label lblPartProgramFile;
        public System.Windows.Forms.TextBox txtPartProgramFile;
        private System.Windows.Forms.Button btnPartProgramBrowse;
        private System.Windows.Forms.GroupBox grpIllumination;
        public System.Windows.Forms.CheckBox chkTopLight;
        public System.Windows.Forms.TextBox txtTopLightIntensity;
        public System.Windows.Forms.CheckBox chkBottomLight;
        public System.Windows.Forms.TextBox txtBottomLightIntensity;
        public System.Windows.Forms.CheckBox chkRingLight;
        public System.Windows.Forms.TextBox txtRingLightIntensity;
        private System.Windows.Forms.GroupBox grpOptions;
        private System.Windows.Forms.Label lblPointDensity;
        public System.Windows.Forms.ComboBox cboPointDensity;
        private System.Windows.Forms.Label lblMagnification;
        public System.Windows.Forms.TextBox txtOpticalMagnification;
        public System.Windows.Forms.CheckBox chkUseFilter;
        private System.Windows.Forms.Label lblFilterStdDev;
        public System.Windows.Forms.TextBox txtFilterStdDev;
        private System.Windows.Forms.Label lblTargetColor;
        public System.Windows.Forms.ComboBox cboTargetColor;
        private System.Windows.Forms.Label lblNominalColor;
        public System.Windows.Forms.ComboBox cboNominalColor;
        public System.Windows.Forms.CheckBox chkGenerate;
        public System.Windows.Forms.CheckBox chkMeasure;
        public System.Windows.Forms.CheckBox chkAutoEval;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.Button btnClose;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>Builds the controls; the layout is plain, no resources are read.</summary>
        private void InitializeComponent()
        {
            this.lblTitle = new System.Windows.Forms.Label();
            this.grpFiles = new System.Windows.Forms.GroupBox();
            this.lblProbeFile = new System.Windows.Forms.Label();
            this.txtProbeFile = new System.Windows.Forms.TextBox();
            this.btnProbeBrowse = new System.Windows.Forms.Button();
            this.lblAlignFile = new System.Windows.Forms.Label();
            this.txtAlignFile = new System.Windows.Forms.TextBox();
            this.btnAlignBrowse = new System.Windows.Forms.Button();
            this.lblPartProgramFile = new System.Windows.Forms.Label();
            this.txtPartProgramFile = new System.Windows.Forms.TextBox();
            this.btnPartProgramBrowse = new System.Windows.Forms.Button();
            this.grpIllumination = new System.Windows.Forms.GroupBox();
            this.chkTopLight = new System.Windows.Forms.CheckBox();
            this.txtTopLightIntensity = new System.Windows.Forms.TextBox();
            this.chkBottomLight = new System.Windows.Forms.CheckBox();
            this.txtBottomLightIntensity = new System.Windows.Forms.TextBox();
            this.chkRingLight = new System.Windows.Forms.CheckBox();
            this.txtRingLightIntensity = new System.Windows.Forms.TextBox();
            this.grpOptions = new System.Windows.Forms.GroupBox();
            this.lblPointDensity = new System.Windows.Forms.Label();
            this.cboPointDensity = new System.Windows.Forms.ComboBox();
            this.lblMagnification = new System.Windows.Forms.Label();
            this.txtOpticalMagnification = new System.Windows.Forms.TextBox();
            this.chkUseFilter = new System.Windows.Forms.CheckBox();
            this.lblFilterStdDev = new System.Windows.Forms.Label();
            this.txtFilterStdDev = new System.Windows.Forms.TextBox();
            this.lblTargetColor = new System.Windows.Forms.Label();
            this.cboTargetColor = new System.Windows.Forms.ComboBox();
            this.lblNominalColor = new System.Windows.Forms.Label();
            this.cboNominalColor = new System.Windows.Forms.ComboBox();
            this.chkGenerate = new System.Windows.Forms.CheckBox();
            this.chkMeasure = new System.Windows.Forms.CheckBox();
            this.chkAutoEval = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // lblTitle
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Size = new System.Drawing.Size(560, 28);
            this.lblTitle.Text = "Measure Gear (Vision)";
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // grpFiles
            this.grpFiles.Name = "grpFiles";
            this.grpFiles.Location = new System.Drawing.Point(8, 36);
            this.grpFiles.Size = new System.Drawing.Size(544, 120);
            this.grpFiles.Text = "Files";
            // lblProbeFile
            this.lblProbeFile.Name = "lblProbeFile";
            this.lblProbeFile.Location = new System.Drawing.Point(8, 22);
            this.lblProbeFile.Size = new System.Drawing.Size(110, 20);
            this.lblProbeFile.Text = "Probe file";
            // txtProbeFile
            this.txtProbeFile.Name = "txtProbeFile";
            this.txtProbeFile.Location = new System.Drawing.Point(120, 20);
            this.txtProbeFile.Size = new System.Drawing.Size(340, 20);
            this.txtProbeFile.Tag = true;
            this.txtProbeFile.TextChanged += new System.EventHandler(this.control_Changed);
            // btnProbeBrowse
            this.btnProbeBrowse.Name = "btnProbeBrowse";
            this.btnProbeBrowse.Location = new System.Drawing.Point(466, 18);
            this.btnProbeBrowse.Size = new System.Drawing.Size(70, 24);
            this.btnProbeBrowse.Text = "...";
            this.btnProbeBrowse.Click += new System.EventHandler(this.btnProbeBrowse_Click);
            // lblAlignFile
            this.lblAlignFile.Name = "lblAlignFile";
            this.lblAlignFile.Location = new System.Drawing.Point(8, 54);
            this.lblAlignFile.Size = new System.Drawing.Size(110, 20);
            this.lblAlignFile.Text = "Alignment file";
            // txtAlignFile
            this.txtAlignFile.Name = "txtAlignFile";
            this.txtAlignFile.Location = new System.Drawing.Point(120, 52);
            this.txtAlignFile.Size = new System.Drawing.Size(340, 20);
            this.txtAlignFile.Tag = true;
            this.txtAlignFile.TextChanged += new System.EventHandler(this.control_Changed);
            // btnAlignBrowse
            this.btnAlignBrowse.Name = "btnAlignBrowse";
            this.btnAlignBrowse.Location = new System.Drawing.Point(466, 50);
            this.btnAlignBrowse.Size = new System.Drawing.Size(70, 24);
            this.btnAlignBrowse.Text = "...";
            this.btnAlignBrowse.Click += new System.EventHandler(this.btnAlignBrowse_Click);
            // lblPartProgramFile
            this.lblPartProgramFile.Name = "lblPartProgramFile";
            this.lblPartProgramFile.Location = new System.Drawing.Point(8, 86);
            this.lblPartProgramFile.Size = new System.Drawing.Size(110, 20);
            this.lblPartProgramFile.Text = "Part program";
            // txtPartProgramFile
            this.txtPartProgramFile.Name = "txtPartProgramFile";
            this.txtPartProgramFile.Location = new System.Drawing.Point(120, 84);
            this.txtPartProgramFile.Size = new System.Drawing.Size(340, 20);
            this.txtPartProgramFile.Tag = true;
            this.txtPartProgramFile.TextChanged += new System.EventHandler(this.control_Changed);
            // btnPartProgramBrowse
            this.btnPartProgramBrowse.Name = "btnPartProgramBrowse";
            this.btnPartProgramBrowse.Location = new System.Drawing.Point(466, 82);
            this.btnPartProgramBrowse.Size = new System.Drawing.Size(70, 24);
            this.btnPartProgramBrowse.Text = "...";
            this.btnPartProgramBrowse.Click += new System.EventHandler(this.btnPartProgramBrowse_Click);
            // grpIllumination
            this.grpIllumination.Name = "grpIllumination";
            this.grpIllumination.Location = new System.Drawing.Point(8, 162);
            this.grpIllumination.Size = new System.Drawing.Size(544, 110);
            this.grpIllumination.Text = "Illumination";
            // chkTopLight
            this.chkTopLight.Name = "chkTopLight";
            this.chkTopLight.Location = new System.Drawing.Point(8, 20);
            this.chkTopLight.Size = new System.Drawing.Size(150, 22);
            this.chkTopLight.Text = "Top light";
            this.chkTopLight.CheckedChanged += new System.EventHandler(this.control_Changed);
            // txtTopLightIntensity
            this.txtTopLightIntensity.Name = "txtTopLightIntensity";
            this.txtTopLightIntensity.Location = new System.Drawing.Point(170, 20);
            this.txtTopLightIntensity.Size = new System.Drawing.Size(80, 20);
            this.txtTopLightIntensity.Text = "0";
            this.txtTopLightIntensity.Tag = true;
            this.txtTopLightIntensity.TextChanged += new System.EventHandler(this.control_Changed);
            // chkBottomLight
            this.chkBottomLight.Name = "chkBottomLight";
            this.chkBottomLight.Location = new System.Drawing.Point(8, 48);
            this.chkBottomLight.Size = new System.Drawing.Size(150, 22);
            this.chkBottomLight.Text = "Bottom light";
            this.chkBottomLight.CheckedChanged += new System.EventHandler(this.control_Changed);
            // txtBottomLightIntensity
            this.txtBottomLightIntensity.Name = "txtBottomLightIntensity";
            this.txtBottomLightIntensity.Location = new System.Drawing.Point(170, 48);
            this.txtBottomLightIntensity.Size = new System.Drawing.Size(80, 20);
            this.txtBottomLightIntensity.Text = "0";
            this.txtBottomLightIntensity.Tag = true;
            this.txtBottomLightIntensity.TextChanged += new System.EventHandler(this.control_Changed);
            // chkRingLight
            this.chkRingLight.Name = "chkRingLight";
            this.chkRingLight.Location = new System.Drawing.Point(8, 76);
            this.chkRingLight.Size = new System.Drawing.Size(150, 22);
            this.chkRingLight.Text = "Ring light";
            this.chkRingLight.CheckedChanged += new System.EventHandler(this.control_Changed);
            // txtRingLightIntensity
            this.txtRingLightIntensity.Name = "txtRingLightIntensity";
            this.txtRingLightIntensity.Location = new System.Drawing.Point(170, 76);
            this.txtRingLightIntensity.Size = new System.Drawing.Size(80, 20);
            this.txtRingLightIntensity.Text = "0";
            this.txtRingLightIntensity.Tag = true;
            this.txtRingLightIntensity.TextChanged += new System.EventHandler(this.control_Changed);
            // grpOptions
            this.grpOptions.Name = "grpOptions";
            this.grpOptions.Location = new System.Drawing.Point(8, 278);
            this.grpOptions.Size = new System.Drawing.Size(544, 140);
            this.grpOptions.Text = "Vision settings";
            // lblPointDensity
            this.lblPointDensity.Name = "lblPointDensity";
            this.lblPointDensity.Location = new System.Drawing.Point(8, 22);
            this.lblPointDensity.Size = new System.Drawing.Size(150, 20);
            this.lblPointDensity.Text = "Point density";
            // cboPointDensity
            this.cboPointDensity.Name = "cboPointDensity";
            this.cboPointDensity.Location = new System.Drawing.Point(170, 20);
            this.cboPointDensity.Size = new System.Drawing.Size(120, 21);
            this.cboPointDensity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPointDensity.Items.AddRange(new object[] { "Low", "Medium", "High" });
            this.cboPointDensity.SelectedIndexChanged += new System.EventHandler(this.control_Changed);
            // lblMagnification
            this.lblMagnification.Name = "lblMagnification";
            this.lblMagnification.Location = new System.Drawing.Point(8, 50);
            this.lblMagnification.Size = new System.Drawing.Size(150, 20);
            this.lblMagnification.Text = "Optical magnification";
            // txtOpticalMagnification
            this.txtOpticalMagnification.Name = "txtOpticalMagnification";
            this.txtOpticalMagnification.Location = new System.Drawing.Point(170, 48);
            this.txtOpticalMagnification.Size = new System.Drawing.Size(80, 20);
            this.txtOpticalMagnification.Text = "1";
            this.txtOpticalMagnification.Tag = true;
            this.txtOpticalMagnification.TextChanged += new System.EventHandler(this.control_Changed);
            // chkUseFilter
            this.chkUseFilter.Name = "chkUseFilter";
            this.chkUseFilter.Location = new System.Drawing.Point(300, 20);
            this.chkUseFilter.Size = new System.Drawing.Size(120, 22);
            this.chkUseFilter.Text = "Use filter";
            this.chkUseFilter.CheckedChanged += new System.EventHandler(this.control_Changed);
            // lblFilterStdDev
            this.lblFilterStdDev.Name = "lblFilterStdDev";
            this.lblFilterStdDev.Location = new System.Drawing.Point(300, 50);
            this.lblFilterStdDev.Size = new System.Drawing.Size(120, 20);
            this.lblFilterStdDev.Text = "Std. deviation";
            // txtFilterStdDev
            this.txtFilterStdDev.Name = "txtFilterStdDev";
            this.txtFilterStdDev.Location = new System.Drawing.Point(430, 48);
            this.txtFilterStdDev.Size = new System.Drawing.Size(80, 20);
            this.txtFilterStdDev.Text = "0";
            this.txtFilterStdDev.Tag = true;
            this.txtFilterStdDev.TextChanged += new System.EventHandler(this.control_Changed);
            // lblTargetColor
            this.lblTargetColor.Name = "lblTargetColor";
            this.lblTargetColor.Location = new System.Drawing.Point(8, 80);
            this.lblTargetColor.Size = new System.Drawing.Size(150, 20);
            this.lblTargetColor.Text = "Target hit color";
            // cboTargetColor
            this.cboTargetColor.Name = "cboTargetColor";
            this.cboTargetColor.Location = new System.Drawing.Point(170, 78);
            this.cboTargetColor.Size = new System.Drawing.Size(120, 21);
            this.cboTargetColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTargetColor.Items.AddRange(new object[] { "Red", "Green", "Yellow", "Blue", "Magenta", "Cyan", "White", "Black", "Brown", "Dark green" });
            this.cboTargetColor.SelectedIndexChanged += new System.EventHandler(this.control_Changed);
            // lblNominalColor
            this.lblNominalColor.Name = "lblNominalColor";
            this.lblNominalColor.Location = new System.Drawing.Point(8, 108);
            this.lblNominalColor.Size = new System.Drawing.Size(150, 20);
            this.lblNominalColor.Text = "Nominal color";
            // cboNominalColor
            this.cboNominalColor.Name = "cboNominalColor";
            this.cboNominalColor.Location = new System.Drawing.Point(170, 106);
            this.cboNominalColor.Size = new System.Drawing.Size(120, 21);
            this.cboNominalColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboNominalColor.Items.AddRange(new object[] { "Red", "Green", "Yellow", "Blue", "Magenta", "Cyan", "White", "Black", "Brown", "Dark green" });
            this.cboNominalColor.SelectedIndexChanged += new System.EventHandler(this.control_Changed);
            // chkGenerate
            this.chkGenerate.Name = "chkGenerate";
            this.chkGenerate.Location = new System.Drawing.Point(16, 426);
            this.chkGenerate.Size = new System.Drawing.Size(170, 22);
            this.chkGenerate.Text = "Generate part program";
            this.chkGenerate.CheckedChanged += new System.EventHandler(this.chkGenerate_CheckedChanged);
            // chkMeasure
            this.chkMeasure.Name = "chkMeasure";
            this.chkMeasure.Location = new System.Drawing.Point(196, 426);
            this.chkMeasure.Size = new System.Drawing.Size(140, 22);
            this.chkMeasure.Text = "Measure now";
            this.chkMeasure.CheckedChanged += new System.EventHandler(this.chkMeasure_CheckedChanged);
            // chkAutoEval
            this.chkAutoEval.Name = "chkAutoEval";
            this.chkAutoEval.Location = new System.Drawing.Point(346, 426);
            this.chkAutoEval.Size = new System.Drawing.Size(160, 22);
            this.chkAutoEval.Text = "Auto evaluate";
            this.chkAutoEval.CheckedChanged += new System.EventHandler(this.control_Changed);
            // btnOK
            this.btnOK.Name = "btnOK";
            this.btnOK.Location = new System.Drawing.Point(250, 458);
            this.btnOK.Size = new System.Drawing.Size(96, 28);
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // btnApply
            this.btnApply.Name = "btnApply";
            this.btnApply.Location = new System.Drawing.Point(354, 458);
            this.btnApply.Size = new System.Drawing.Size(96, 28);
            this.btnApply.Text = "Apply";
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // btnClose
            this.btnClose.Name = "btnClose";
            this.btnClose.Location = new System.Drawing.Point(458, 458);
            this.btnClose.Size = new System.Drawing.Size(96, 28);
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.grpFiles.Controls.Add(this.lblProbeFile);
            this.grpFiles.Controls.Add(this.txtProbeFile);
            this.grpFiles.Controls.Add(this.btnProbeBrowse);
            this.grpFiles.Controls.Add(this.lblAlignFile);
            this.grpFiles.Controls.Add(this.txtAlignFile);
            this.grpFiles.Controls.Add(this.btnAlignBrowse);
            this.grpFiles.Controls.Add(this.lblPartProgramFile);
            this.grpFiles.Controls.Add(this.txtPartProgramFile);
            this.grpFiles.Controls.Add(this.btnPartProgramBrowse);
            this.grpIllumination.Controls.Add(this.chkTopLight);
            this.grpIllumination.Controls.Add(this.txtTopLightIntensity);
            this.grpIllumination.Controls.Add(this.chkBottomLight);
            this.grpIllumination.Controls.Add(this.txtBottomLightIntensity);
            this.grpIllumination.Controls.Add(this.chkRingLight);
            this.grpIllumination.Controls.Add(this.txtRingLightIntensity);
            this.grpOptions.Controls.Add(this.lblPointDensity);
            this.grpOptions.Controls.Add(this.cboPointDensity);
            this.grpOptions.Controls.Add(this.lblMagnification);
            this.grpOptions.Controls.Add(this.txtOpticalMagnification);
            this.grpOptions.Controls.Add(this.chkUseFilter);
            this.grpOptions.Controls.Add(this.lblFilterStdDev);
            this.grpOptions.Controls.Add(this.txtFilterStdDev);
            this.grpOptions.Controls.Add(this.lblTargetColor);
            this.grpOptions.Controls.Add(this.cboTargetColor);
            this.grpOptions.Controls.Add(this.lblNominalColor);
            this.grpOptions.Controls.Add(this.cboNominalColor);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.chkAutoEval);
            this.Controls.Add(this.chkMeasure);
            this.Controls.Add(this.chkGenerate);
            this.Controls.Add(this.grpOptions);
            this.Controls.Add(this.grpIllumination);
            this.Controls.Add(this.grpFiles);
            this.Controls.Add(this.lblTitle);
            this.ClientSize = new System.Drawing.Size(560, 496);
            this.Name = "FormVisionMeasure";
            this.Text = "Measure Gear (Vision)";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormVisionMeasure_FormClosed);
            this.ResumeLayout(false);
        }
    }
}
