namespace RalraNor.Gear
{
    partial class FormNewGearFile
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormNewGearFile));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.grpGearType = new System.Windows.Forms.GroupBox();
            this.cboGearType = new System.Windows.Forms.ComboBox();
            this.pictureBoxMachineType = new System.Windows.Forms.PictureBox();
            this.pictureBoxGearType = new System.Windows.Forms.PictureBox();
            this.grpGearName = new System.Windows.Forms.GroupBox();
            this.txtPartName = new System.Windows.Forms.TextBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.imgListGearModules = new System.Windows.Forms.ImageList(this.components);
            this.imageListGearType = new System.Windows.Forms.ImageList(this.components);
            this.imageListMachineType = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.grpGearType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMachineType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGearType)).BeginInit();
            this.grpGearName.SuspendLayout();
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
            this.splitContainer1.Panel1.Controls.Add(this.grpGearType);
            this.splitContainer1.Panel1.Controls.Add(this.grpGearName);
            this.splitContainer1.Panel1.Controls.Add(this.lblTitle);
            // 
            // splitContainer1.Panel2
            // 
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            this.splitContainer1.Panel2.Controls.Add(this.label2);
            this.splitContainer1.Panel2.Controls.Add(this.btnOK);
            this.splitContainer1.Panel2.Controls.Add(this.btnClose);
            // 
            // grpGearType
            // 
            resources.ApplyResources(this.grpGearType, "grpGearType");
            this.grpGearType.Controls.Add(this.cboGearType);
            this.grpGearType.Controls.Add(this.pictureBoxMachineType);
            this.grpGearType.Controls.Add(this.pictureBoxGearType);
            this.grpGearType.Name = "grpGearType";
            this.grpGearType.TabStop = false;
            // 
            // cboGearType
            // 
            resources.ApplyResources(this.cboGearType, "cboGearType");
            this.cboGearType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboGearType.DropDownWidth = 260;
            this.cboGearType.Items.AddRange(new object[] {
            resources.GetString("cboGearType.Items"),
            resources.GetString("cboGearType.Items1"),
            resources.GetString("cboGearType.Items2"),
            resources.GetString("cboGearType.Items3")});
            this.cboGearType.Name = "cboGearType";
            this.cboGearType.SelectedIndexChanged += new System.EventHandler(this.cboGearType_SelectedIndexChanged);
            // 
            // pictureBoxMachineType
            // 
            resources.ApplyResources(this.pictureBoxMachineType, "pictureBoxMachineType");
            this.pictureBoxMachineType.BackColor = System.Drawing.Color.White;
            this.pictureBoxMachineType.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxMachineType.Name = "pictureBoxMachineType";
            this.pictureBoxMachineType.TabStop = false;
            // 
            // pictureBoxGearType
            // 
            resources.ApplyResources(this.pictureBoxGearType, "pictureBoxGearType");
            this.pictureBoxGearType.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxGearType.Name = "pictureBoxGearType";
            this.pictureBoxGearType.TabStop = false;
            // 
            // grpGearName
            // 
            resources.ApplyResources(this.grpGearName, "grpGearName");
            this.grpGearName.Controls.Add(this.txtPartName);
            this.grpGearName.Name = "grpGearName";
            this.grpGearName.TabStop = false;
            // 
            // txtPartName
            // 
            resources.ApplyResources(this.txtPartName, "txtPartName");
            this.txtPartName.Name = "txtPartName";
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.BackColor = System.Drawing.Color.LightSeaGreen;
            this.lblTitle.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblTitle.Name = "lblTitle";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label2.Name = "label2";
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
            // imgListGearModules
            // 
            this.imgListGearModules.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListGearModules.ImageStream")));
            this.imgListGearModules.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListGearModules.Images.SetKeyName(0, "SelectBvGearMod.bmp");
            this.imgListGearModules.Images.SetKeyName(1, "SelectGearMod.bmp");
            // 
            // imageListGearType
            // 
            this.imageListGearType.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListGearType.ImageStream")));
            this.imageListGearType.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListGearType.Images.SetKeyName(0, "bevel-gear-icon256.png");
            this.imageListGearType.Images.SetKeyName(1, "gear-icon256.png");
            // 
            // imageListMachineType
            // 
            this.imageListMachineType.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListMachineType.ImageStream")));
            this.imageListMachineType.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListMachineType.Images.SetKeyName(0, "CmmMachineBig.bmp");
            this.imageListMachineType.Images.SetKeyName(1, "VisionMac1.bmp");
            this.imageListMachineType.Images.SetKeyName(2, "PortableMachineBig.bmp");
            // 
            // FormNewGearFile
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.splitContainer1);
            this.MinimizeBox = false;
            this.Name = "FormNewGearFile";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FormNew_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.grpGearType.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMachineType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGearType)).EndInit();
            this.grpGearName.ResumeLayout(false);
            this.grpGearName.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnClose;
        public System.Windows.Forms.TextBox txtPartName;
        public System.Windows.Forms.ComboBox cboGearType;
        public System.Windows.Forms.ImageList imgListGearModules;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox pictureBoxGearType;
        private System.Windows.Forms.ImageList imageListGearType;
        private System.Windows.Forms.ImageList imageListMachineType;
        private System.Windows.Forms.PictureBox pictureBoxMachineType;
        private System.Windows.Forms.GroupBox grpGearType;
        private System.Windows.Forms.GroupBox grpGearName;
    }
}
