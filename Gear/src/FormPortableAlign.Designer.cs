namespace RalraNor.Gear
{
    partial class FormPortableAlign
    {
        private System.ComponentModel.IContainer components = null;
        public System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.GroupBox grpAlignType;
        private System.Windows.Forms.Label lblGearType;
        public System.Windows.Forms.ComboBox cboGearType;
        private System.Windows.Forms.GroupBox grpFiles;
        private System.Windows.Forms.Label lblProbeFile;
        public System.Windows.Forms.TextBox txtProbeFile;
        private System.Windows.Forms.Button btnProbeBrowse;
        private System.Windows.Forms.Label lblAlignFile;
        public System.Windows.Forms.TextBox txtAlignmentFile;
        private System.Windows.Forms.Button btnAlignBrowse;
        private System.Windows.Forms.Label lblPartProgram;
        public System.Windows.Forms.TextBox txtPartProgramName;
        private System.Windows.Forms.Button btnPartProgBrowse;
        public System.Windows.Forms.CheckBox chkGenerate;
        public System.Windows.Forms.CheckBox chkMeasureNow;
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
            this.grpAlignType = new System.Windows.Forms.GroupBox();
            this.lblGearType = new System.Windows.Forms.Label();
            this.cboGearType = new System.Windows.Forms.ComboBox();
            this.grpFiles = new System.Windows.Forms.GroupBox();
            this.lblProbeFile = new System.Windows.Forms.Label();
            this.txtProbeFile = new System.Windows.Forms.TextBox();
            this.btnProbeBrowse = new System.Windows.Forms.Button();
            this.lblAlignFile = new System.Windows.Forms.Label();
            this.txtAlignmentFile = new System.Windows.Forms.TextBox();
            this.btnAlignBrowse = new System.Windows.Forms.Button();
            this.lblPartProgram = new System.Windows.Forms.Label();
            this.txtPartProgramName = new System.Windows.Forms.TextBox();
            this.btnPartProgBrowse = new System.Windows.Forms.Button();
            this.chkGenerate = new System.Windows.Forms.CheckBox();
            this.chkMeasureNow = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // lblTitle
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Size = new System.Drawing.Size(560, 28);
            this.lblTitle.Text = "Align Gear (Portable)";
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // grpAlignType
            this.grpAlignType.Name = "grpAlignType";
            this.grpAlignType.Location = new System.Drawing.Point(8, 36);
            this.grpAlignType.Size = new System.Drawing.Size(544, 56);
            this.grpAlignType.Text = "Alignment";
            // lblGearType
            this.lblGearType.Name = "lblGearType";
            this.lblGearType.Location = new System.Drawing.Point(8, 24);
            this.lblGearType.Size = new System.Drawing.Size(110, 20);
            this.lblGearType.Text = "Gear type";
            // cboGearType
            this.cboGearType.Name = "cboGearType";
            this.cboGearType.Location = new System.Drawing.Point(120, 22);
            this.cboGearType.Size = new System.Drawing.Size(240, 21);
            this.cboGearType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboGearType.Items.AddRange(new object[] { "External gear", "Internal gear", "Gear with shaft" });
            this.cboGearType.SelectedIndexChanged += new System.EventHandler(this.control_Changed);
            // grpFiles
            this.grpFiles.Name = "grpFiles";
            this.grpFiles.Location = new System.Drawing.Point(8, 98);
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
            // txtAlignmentFile
            this.txtAlignmentFile.Name = "txtAlignmentFile";
            this.txtAlignmentFile.Location = new System.Drawing.Point(120, 52);
            this.txtAlignmentFile.Size = new System.Drawing.Size(340, 20);
            this.txtAlignmentFile.Tag = true;
            this.txtAlignmentFile.TextChanged += new System.EventHandler(this.control_Changed);
            // btnAlignBrowse
            this.btnAlignBrowse.Name = "btnAlignBrowse";
            this.btnAlignBrowse.Location = new System.Drawing.Point(466, 50);
            this.btnAlignBrowse.Size = new System.Drawing.Size(70, 24);
            this.btnAlignBrowse.Text = "...";
            this.btnAlignBrowse.Click += new System.EventHandler(this.btnAlignBrowse_Click);
            // lblPartProgram
            this.lblPartProgram.Name = "lblPartProgram";
            this.lblPartProgram.Location = new System.Drawing.Point(8, 86);
            this.lblPartProgram.Size = new System.Drawing.Size(110, 20);
            this.lblPartProgram.Text = "Part program";
            // txtPartProgramName
            this.txtPartProgramName.Name = "txtPartProgramName";
            this.txtPartProgramName.Location = new System.Drawing.Point(120, 84);
            this.txtPartProgramName.Size = new System.Drawing.Size(340, 20);
            this.txtPartProgramName.Tag = true;
            this.txtPartProgramName.TextChanged += new System.EventHandler(this.control_Changed);
            // btnPartProgBrowse
            this.btnPartProgBrowse.Name = "btnPartProgBrowse";
            this.btnPartProgBrowse.Location = new System.Drawing.Point(466, 82);
            this.btnPartProgBrowse.Size = new System.Drawing.Size(70, 24);
            this.btnPartProgBrowse.Text = "...";
            this.btnPartProgBrowse.Click += new System.EventHandler(this.btnPartProgBrowse_Click);
            // chkGenerate
            this.chkGenerate.Name = "chkGenerate";
            this.chkGenerate.Location = new System.Drawing.Point(16, 226);
            this.chkGenerate.Size = new System.Drawing.Size(200, 22);
            this.chkGenerate.Text = "Generate part program";
            this.chkGenerate.CheckedChanged += new System.EventHandler(this.chkGenerate_CheckedChanged);
            // chkMeasureNow
            this.chkMeasureNow.Name = "chkMeasureNow";
            this.chkMeasureNow.Location = new System.Drawing.Point(226, 226);
            this.chkMeasureNow.Size = new System.Drawing.Size(160, 22);
            this.chkMeasureNow.Text = "Measure now";
            this.chkMeasureNow.CheckedChanged += new System.EventHandler(this.chkMeasureNow_CheckedChanged);
            // btnOK
            this.btnOK.Name = "btnOK";
            this.btnOK.Location = new System.Drawing.Point(250, 258);
            this.btnOK.Size = new System.Drawing.Size(96, 28);
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // btnApply
            this.btnApply.Name = "btnApply";
            this.btnApply.Location = new System.Drawing.Point(354, 258);
            this.btnApply.Size = new System.Drawing.Size(96, 28);
            this.btnApply.Text = "Apply";
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // btnClose
            this.btnClose.Name = "btnClose";
            this.btnClose.Location = new System.Drawing.Point(458, 258);
            this.btnClose.Size = new System.Drawing.Size(96, 28);
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.grpAlignType.Controls.Add(this.lblGearType);
            this.grpAlignType.Controls.Add(this.cboGearType);
            this.grpFiles.Controls.Add(this.lblProbeFile);
            this.grpFiles.Controls.Add(this.txtProbeFile);
            this.grpFiles.Controls.Add(this.btnProbeBrowse);
            this.grpFiles.Controls.Add(this.lblAlignFile);
            this.grpFiles.Controls.Add(this.txtAlignmentFile);
            this.grpFiles.Controls.Add(this.btnAlignBrowse);
            this.grpFiles.Controls.Add(this.lblPartProgram);
            this.grpFiles.Controls.Add(this.txtPartProgramName);
            this.grpFiles.Controls.Add(this.btnPartProgBrowse);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.chkMeasureNow);
            this.Controls.Add(this.chkGenerate);
            this.Controls.Add(this.grpFiles);
            this.Controls.Add(this.grpAlignType);
            this.Controls.Add(this.lblTitle);
            this.ClientSize = new System.Drawing.Size(560, 296);
            this.Name = "FormPortableAlign";
            this.Text = "Align Gear (Portable)";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormPortableAlign_FormClosed);
            this.ResumeLayout(false);
        }
    }
}
