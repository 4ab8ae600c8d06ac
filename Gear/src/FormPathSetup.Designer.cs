namespace RalraNor.Gear
{
    partial class FormPathSetup
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPathSetup));
            this.lblPitchDataFile = new System.Windows.Forms.Label();
            this.txtPitchDataFile = new System.Windows.Forms.TextBox();
            this.btnBrowsePitchDataPath = new System.Windows.Forms.Button();
            this.btnBrowseProfileDataPath = new System.Windows.Forms.Button();
            this.lblProfileDataFile = new System.Windows.Forms.Label();
            this.btnBrowseHelixDataPath = new System.Windows.Forms.Button();
            this.lblHelixDataFile = new System.Windows.Forms.Label();
            this.txtProfileDataFile = new System.Windows.Forms.TextBox();
            this.txtHelixDataFile = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblPitchDataFile
            // 
            resources.ApplyResources(this.lblPitchDataFile, "lblPitchDataFile");
            this.lblPitchDataFile.Name = "lblPitchDataFile";
            // 
            // txtPitchDataFile
            // 
            resources.ApplyResources(this.txtPitchDataFile, "txtPitchDataFile");
            this.txtPitchDataFile.Name = "txtPitchDataFile";
            this.txtPitchDataFile.ReadOnly = true;
            // 
            // btnBrowsePitchDataPath
            // 
            resources.ApplyResources(this.btnBrowsePitchDataPath, "btnBrowsePitchDataPath");
            this.btnBrowsePitchDataPath.Name = "btnBrowsePitchDataPath";
            this.btnBrowsePitchDataPath.UseVisualStyleBackColor = true;
            this.btnBrowsePitchDataPath.Click += new System.EventHandler(this.btnBrowsePitchDataPath_Click);
            // 
            // btnBrowseProfileDataPath
            // 
            resources.ApplyResources(this.btnBrowseProfileDataPath, "btnBrowseProfileDataPath");
            this.btnBrowseProfileDataPath.Name = "btnBrowseProfileDataPath";
            this.btnBrowseProfileDataPath.UseVisualStyleBackColor = true;
            this.btnBrowseProfileDataPath.Click += new System.EventHandler(this.btnBrowseProfileDataPath_Click);
            // 
            // lblProfileDataFile
            // 
            resources.ApplyResources(this.lblProfileDataFile, "lblProfileDataFile");
            this.lblProfileDataFile.Name = "lblProfileDataFile";
            // 
            // btnBrowseHelixDataPath
            // 
            resources.ApplyResources(this.btnBrowseHelixDataPath, "btnBrowseHelixDataPath");
            this.btnBrowseHelixDataPath.Name = "btnBrowseHelixDataPath";
            this.btnBrowseHelixDataPath.UseVisualStyleBackColor = true;
            this.btnBrowseHelixDataPath.Click += new System.EventHandler(this.btnBrowseHelixDataPath_Click);
            // 
            // lblHelixDataFile
            // 
            resources.ApplyResources(this.lblHelixDataFile, "lblHelixDataFile");
            this.lblHelixDataFile.Name = "lblHelixDataFile";
            // 
            // txtProfileDataFile
            // 
            resources.ApplyResources(this.txtProfileDataFile, "txtProfileDataFile");
            this.txtProfileDataFile.Name = "txtProfileDataFile";
            this.txtProfileDataFile.ReadOnly = true;
            // 
            // txtHelixDataFile
            // 
            resources.ApplyResources(this.txtHelixDataFile, "txtHelixDataFile");
            this.txtHelixDataFile.Name = "txtHelixDataFile";
            this.txtHelixDataFile.ReadOnly = true;
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // FormPathSetup
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ControlBox = false;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtHelixDataFile);
            this.Controls.Add(this.txtProfileDataFile);
            this.Controls.Add(this.btnBrowseHelixDataPath);
            this.Controls.Add(this.lblHelixDataFile);
            this.Controls.Add(this.btnBrowseProfileDataPath);
            this.Controls.Add(this.lblProfileDataFile);
            this.Controls.Add(this.btnBrowsePitchDataPath);
            this.Controls.Add(this.txtPitchDataFile);
            this.Controls.Add(this.lblPitchDataFile);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FormPathSetup";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblPitchDataFile;
        private System.Windows.Forms.Button btnBrowsePitchDataPath;
        private System.Windows.Forms.Button btnBrowseProfileDataPath;
        private System.Windows.Forms.Label lblProfileDataFile;
        private System.Windows.Forms.Button btnBrowseHelixDataPath;
        private System.Windows.Forms.Label lblHelixDataFile;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        public System.Windows.Forms.TextBox txtPitchDataFile;
        public System.Windows.Forms.TextBox txtProfileDataFile;
        public System.Windows.Forms.TextBox txtHelixDataFile;
    }
}
