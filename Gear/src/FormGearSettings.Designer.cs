namespace RalraNor.Gear
{
    partial class FormGearSettings
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblPercentMoveSpeed;
        private System.Windows.Forms.Label lblPercentTouchSpeed;
        public System.Windows.Forms.Label lblPrehitUnit;
        public System.Windows.Forms.TextBox txtMoveSpeed;
        public System.Windows.Forms.TextBox txtTouchSpeed;
        private System.Windows.Forms.Label lblMovementSpeed;
        private System.Windows.Forms.Label lblMeasurementSpeed;
        public System.Windows.Forms.TextBox txtRetractDist;
        public System.Windows.Forms.TextBox txtPrehitDist;
        private System.Windows.Forms.Label lblRetractDist;
        private System.Windows.Forms.Label lblPrehitDist;
        public System.Windows.Forms.Label lblRetractUnit;
        public System.Windows.Forms.TextBox txtClearDist;
        public System.Windows.Forms.Label lblChangeProbeHeight;
        public System.Windows.Forms.TextBox txtClearHeight;
        private System.Windows.Forms.Label lblChangePrbHeight;
        private System.Windows.Forms.Label lblClearanceDist;
        public System.Windows.Forms.Label lblSafeHeight;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblUnitPointDensityProf;
        public System.Windows.Forms.TextBox txtScanSpeed;
        public System.Windows.Forms.Label lblProfScanSpeed;
        public System.Windows.Forms.TextBox txtPointDensity;
        public System.Windows.Forms.Label lblProfPointDensity;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        public System.Windows.Forms.TabPage tabPagePcdmis;
        private System.Windows.Forms.GroupBox groupBox1;
        public System.Windows.Forms.TabPage tabPageGear;
        private System.Windows.Forms.Label lblDefLanguage;
        private System.Windows.Forms.GroupBox grpDisplay;
        private System.Windows.Forms.Button btnBrowseWorkingFolder;
        public System.Windows.Forms.TextBox txtWorkingFolder;
        private System.Windows.Forms.Label lblWorkingFolder;
        private System.Windows.Forms.Button btnBrowseLogFile;
        public System.Windows.Forms.TextBox txtLogFile;
        public System.Windows.Forms.ComboBox cboDefLanguage;
        public System.Windows.Forms.CheckBox chkSplashWindow;
        public System.Windows.Forms.CheckBox chkShowOptWindow;
        public System.Windows.Forms.CheckBox chkShowStatusWindow;
        public System.Windows.Forms.CheckBox chkShowStatusbar;
        public System.Windows.Forms.CheckBox chkShowToolbar;
        private System.Windows.Forms.Button btnDefPCDOptions;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.FolderBrowserDialog folderDialog;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        public System.Windows.Forms.CheckBox chkPCDVisible;
        private System.Windows.Forms.TabPage tabPagePrint;
        private System.Windows.Forms.Button btnBrowseFile;
        public System.Windows.Forms.TextBox txtOutputPath;
        public System.Windows.Forms.CheckBox chkAllowOutputToPrinter;
        public System.Windows.Forms.CheckBox chkAllowOutputToFile;
        private System.Windows.Forms.Label lblSendRepTo;
        private System.Windows.Forms.Button btnPrintSetup;
        private System.Windows.Forms.GroupBox groupBox2;
        public System.Windows.Forms.RadioButton rdoEPS;
        public System.Windows.Forms.RadioButton rdoPS;
        public System.Windows.Forms.RadioButton rdoPCX;
        public System.Windows.Forms.RadioButton rdoTIF;
        public System.Windows.Forms.RadioButton rdoPng;
        public System.Windows.Forms.RadioButton rdoBMP;
        public System.Windows.Forms.RadioButton rdoJPG;
        public System.Windows.Forms.RadioButton rdoPDF;
        private System.Windows.Forms.Button btnBrowsePdfFile;
        public System.Windows.Forms.TextBox txtPdfFile;
        private System.Windows.Forms.Label label3;
        public System.Windows.Forms.GroupBox grpOutputFileOption;
        private System.Windows.Forms.Label lblFileFormat;
        public System.Windows.Forms.ComboBox cboFileFormat;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox5;
        public System.Windows.Forms.GroupBox grpNamingRule;
        public System.Windows.Forms.TextBox txtFixedFileName;
        public System.Windows.Forms.RadioButton rdoFixedFileName;
        public System.Windows.Forms.RadioButton rdoUserDefFileName;
        public System.Windows.Forms.ComboBox cboPostfix1;
        public System.Windows.Forms.ComboBox cboPostfix2;
        public System.Windows.Forms.ComboBox cboPrinters;
        public System.Windows.Forms.GroupBox grpPrinter;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox textBox1;
        public System.Windows.Forms.TabControl tabCtrlOptions;
        private System.Windows.Forms.Button btnApply;
        public System.Windows.Forms.Button btnPageInfo;
        public System.Windows.Forms.CheckBox chkPCDOffline;
        public System.Windows.Forms.CheckBox chkPortableMachine;
        public System.Windows.Forms.ComboBox cboPortableMachineType;
        private System.Windows.Forms.GroupBox grpWarningMessage;
        private System.Windows.Forms.GroupBox grpGearOptions;
        public System.Windows.Forms.RadioButton rdoInputTypeRollAngle;
        public System.Windows.Forms.RadioButton rdoInputTypeRollLength;
        public System.Windows.Forms.RadioButton rdoInputTypeDiam;
        public System.Windows.Forms.GroupBox grpTypeInputInvoluteRegion;
        private System.Windows.Forms.GroupBox grpFolderLogFile;
        public System.Windows.Forms.CheckBox chkHidePcdCreatPP;
        public System.Windows.Forms.CheckBox chkHidePcdmisTransferData;
        public System.Windows.Forms.CheckBox chkDisplayAdjacentPage;
        public System.Windows.Forms.CheckBox chkAutoSaveMes;
        public System.Windows.Forms.CheckBox chkUsePointNumber;
        public System.Windows.Forms.CheckBox chkCheckClosestTip;
        public System.Windows.Forms.CheckBox chkRotPh9;
        public System.Windows.Forms.CheckBox chkMovePh9Message;
        public System.Windows.Forms.CheckBox chkLoadProbeMessage;
        private System.Windows.Forms.GroupBox grpPcdmis;
        public System.Windows.Forms.Label lblPageInformation;
        private System.Windows.Forms.Label label7;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormGearSettings));
            this.lblPercentMoveSpeed = new System.Windows.Forms.Label();
            this.lblPercentTouchSpeed = new System.Windows.Forms.Label();
            this.lblPrehitUnit = new System.Windows.Forms.Label();
            this.txtMoveSpeed = new System.Windows.Forms.TextBox();
            this.txtTouchSpeed = new System.Windows.Forms.TextBox();
            this.lblMovementSpeed = new System.Windows.Forms.Label();
            this.lblMeasurementSpeed = new System.Windows.Forms.Label();
            this.txtRetractDist = new System.Windows.Forms.TextBox();
            this.txtPrehitDist = new System.Windows.Forms.TextBox();
            this.lblRetractDist = new System.Windows.Forms.Label();
            this.lblPrehitDist = new System.Windows.Forms.Label();
            this.lblRetractUnit = new System.Windows.Forms.Label();
            this.txtClearDist = new System.Windows.Forms.TextBox();
            this.lblChangeProbeHeight = new System.Windows.Forms.Label();
            this.txtClearHeight = new System.Windows.Forms.TextBox();
            this.lblChangePrbHeight = new System.Windows.Forms.Label();
            this.lblClearanceDist = new System.Windows.Forms.Label();
            this.lblSafeHeight = new System.Windows.Forms.Label();
            this.tabCtrlOptions = new System.Windows.Forms.TabControl();
            this.tabPageGear = new System.Windows.Forms.TabPage();
            this.grpFolderLogFile = new System.Windows.Forms.GroupBox();
            this.lblWorkingFolder = new System.Windows.Forms.Label();
            this.txtWorkingFolder = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnBrowseWorkingFolder = new System.Windows.Forms.Button();
            this.btnBrowseLogFile = new System.Windows.Forms.Button();
            this.txtLogFile = new System.Windows.Forms.TextBox();
            this.grpGearOptions = new System.Windows.Forms.GroupBox();
            this.chkHidePcdCreatPP = new System.Windows.Forms.CheckBox();
            this.chkHidePcdmisTransferData = new System.Windows.Forms.CheckBox();
            this.chkDisplayAdjacentPage = new System.Windows.Forms.CheckBox();
            this.chkAutoSaveMes = new System.Windows.Forms.CheckBox();
            this.chkUsePointNumber = new System.Windows.Forms.CheckBox();
            this.grpTypeInputInvoluteRegion = new System.Windows.Forms.GroupBox();
            this.rdoInputTypeDiam = new System.Windows.Forms.RadioButton();
            this.rdoInputTypeRollAngle = new System.Windows.Forms.RadioButton();
            this.rdoInputTypeRollLength = new System.Windows.Forms.RadioButton();
            this.grpDisplay = new System.Windows.Forms.GroupBox();
            this.chkShowOptWindow = new System.Windows.Forms.CheckBox();
            this.chkSplashWindow = new System.Windows.Forms.CheckBox();
            this.chkShowStatusWindow = new System.Windows.Forms.CheckBox();
            this.chkShowStatusbar = new System.Windows.Forms.CheckBox();
            this.chkShowToolbar = new System.Windows.Forms.CheckBox();
            this.lblDefLanguage = new System.Windows.Forms.Label();
            this.cboDefLanguage = new System.Windows.Forms.ComboBox();
            this.tabPagePcdmis = new System.Windows.Forms.TabPage();
            this.grpPcdmis = new System.Windows.Forms.GroupBox();
            this.chkPCDVisible = new System.Windows.Forms.CheckBox();
            this.chkPCDOffline = new System.Windows.Forms.CheckBox();
            this.grpWarningMessage = new System.Windows.Forms.GroupBox();
            this.chkCheckClosestTip = new System.Windows.Forms.CheckBox();
            this.chkRotPh9 = new System.Windows.Forms.CheckBox();
            this.chkMovePh9Message = new System.Windows.Forms.CheckBox();
            this.chkLoadProbeMessage = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cboPortableMachineType = new System.Windows.Forms.ComboBox();
            this.chkPortableMachine = new System.Windows.Forms.CheckBox();
            this.lblUnitPointDensityProf = new System.Windows.Forms.Label();
            this.txtScanSpeed = new System.Windows.Forms.TextBox();
            this.lblProfScanSpeed = new System.Windows.Forms.Label();
            this.txtPointDensity = new System.Windows.Forms.TextBox();
            this.lblProfPointDensity = new System.Windows.Forms.Label();
            this.tabPagePrint = new System.Windows.Forms.TabPage();
            this.grpPrinter = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.lblPageInformation = new System.Windows.Forms.Label();
            this.btnPageInfo = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.cboPrinters = new System.Windows.Forms.ComboBox();
            this.grpOutputFileOption = new System.Windows.Forms.GroupBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.txtOutputPath = new System.Windows.Forms.TextBox();
            this.btnBrowseFile = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.grpNamingRule = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.cboPostfix2 = new System.Windows.Forms.ComboBox();
            this.cboPostfix1 = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.rdoUserDefFileName = new System.Windows.Forms.RadioButton();
            this.txtFixedFileName = new System.Windows.Forms.TextBox();
            this.rdoFixedFileName = new System.Windows.Forms.RadioButton();
            this.cboFileFormat = new System.Windows.Forms.ComboBox();
            this.lblFileFormat = new System.Windows.Forms.Label();
            this.chkAllowOutputToPrinter = new System.Windows.Forms.CheckBox();
            this.chkAllowOutputToFile = new System.Windows.Forms.CheckBox();
            this.lblSendRepTo = new System.Windows.Forms.Label();
            this.btnDefPCDOptions = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.folderDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.btnPrintSetup = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rdoEPS = new System.Windows.Forms.RadioButton();
            this.rdoPS = new System.Windows.Forms.RadioButton();
            this.rdoPCX = new System.Windows.Forms.RadioButton();
            this.rdoTIF = new System.Windows.Forms.RadioButton();
            this.rdoPng = new System.Windows.Forms.RadioButton();
            this.rdoBMP = new System.Windows.Forms.RadioButton();
            this.rdoJPG = new System.Windows.Forms.RadioButton();
            this.rdoPDF = new System.Windows.Forms.RadioButton();
            this.btnBrowsePdfFile = new System.Windows.Forms.Button();
            this.txtPdfFile = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btnApply = new System.Windows.Forms.Button();
            this.tabCtrlOptions.SuspendLayout();
            this.tabPageGear.SuspendLayout();
            this.grpFolderLogFile.SuspendLayout();
            this.grpGearOptions.SuspendLayout();
            this.grpTypeInputInvoluteRegion.SuspendLayout();
            this.grpDisplay.SuspendLayout();
            this.tabPagePcdmis.SuspendLayout();
            this.grpPcdmis.SuspendLayout();
            this.grpWarningMessage.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabPagePrint.SuspendLayout();
            this.grpPrinter.SuspendLayout();
            this.grpOutputFileOption.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.grpNamingRule.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblPercentMoveSpeed
            // 
            resources.ApplyResources(this.lblPercentMoveSpeed, "lblPercentMoveSpeed");
            this.lblPercentMoveSpeed.Name = "lblPercentMoveSpeed";
            // 
            // lblPercentTouchSpeed
            // 
            resources.ApplyResources(this.lblPercentTouchSpeed, "lblPercentTouchSpeed");
            this.lblPercentTouchSpeed.Name = "lblPercentTouchSpeed";
            // 
            // lblPrehitUnit
            // 
            resources.ApplyResources(this.lblPrehitUnit, "lblPrehitUnit");
            this.lblPrehitUnit.Name = "lblPrehitUnit";
            // 
            // txtMoveSpeed
            // 
            resources.ApplyResources(this.txtMoveSpeed, "txtMoveSpeed");
            this.txtMoveSpeed.Name = "txtMoveSpeed";
            this.txtMoveSpeed.Tag = true;
            // 
            // txtTouchSpeed
            // 
            resources.ApplyResources(this.txtTouchSpeed, "txtTouchSpeed");
            this.txtTouchSpeed.Name = "txtTouchSpeed";
            this.txtTouchSpeed.Tag = true;
            // 
            // lblMovementSpeed
            // 
            resources.ApplyResources(this.lblMovementSpeed, "lblMovementSpeed");
            this.lblMovementSpeed.Name = "lblMovementSpeed";
            // 
            // lblMeasurementSpeed
            // 
            resources.ApplyResources(this.lblMeasurementSpeed, "lblMeasurementSpeed");
            this.lblMeasurementSpeed.Name = "lblMeasurementSpeed";
            // 
            // txtRetractDist
            // 
            resources.ApplyResources(this.txtRetractDist, "txtRetractDist");
            this.txtRetractDist.Name = "txtRetractDist";
            this.txtRetractDist.Tag = true;
            // 
            // txtPrehitDist
            // 
            resources.ApplyResources(this.txtPrehitDist, "txtPrehitDist");
            this.txtPrehitDist.Name = "txtPrehitDist";
            this.txtPrehitDist.Tag = true;
            // 
            // lblRetractDist
            // 
            resources.ApplyResources(this.lblRetractDist, "lblRetractDist");
            this.lblRetractDist.Name = "lblRetractDist";
            // 
            // lblPrehitDist
            // 
            resources.ApplyResources(this.lblPrehitDist, "lblPrehitDist");
            this.lblPrehitDist.Name = "lblPrehitDist";
            // 
            // lblRetractUnit
            // 
            resources.ApplyResources(this.lblRetractUnit, "lblRetractUnit");
            this.lblRetractUnit.Name = "lblRetractUnit";
            // 
            // txtClearDist
            // 
            resources.ApplyResources(this.txtClearDist, "txtClearDist");
            this.txtClearDist.Name = "txtClearDist";
            this.txtClearDist.Tag = true;
            // 
            // lblChangeProbeHeight
            // 
            resources.ApplyResources(this.lblChangeProbeHeight, "lblChangeProbeHeight");
            this.lblChangeProbeHeight.Name = "lblChangeProbeHeight";
            // 
            // txtClearHeight
            // 
            resources.ApplyResources(this.txtClearHeight, "txtClearHeight");
            this.txtClearHeight.Name = "txtClearHeight";
            this.txtClearHeight.Tag = true;
            // 
            // lblChangePrbHeight
            // 
            resources.ApplyResources(this.lblChangePrbHeight, "lblChangePrbHeight");
            this.lblChangePrbHeight.Name = "lblChangePrbHeight";
            // 
            // lblClearanceDist
            // 
            resources.ApplyResources(this.lblClearanceDist, "lblClearanceDist");
            this.lblClearanceDist.Name = "lblClearanceDist";
            // 
            // lblSafeHeight
            // 
            resources.ApplyResources(this.lblSafeHeight, "lblSafeHeight");
            this.lblSafeHeight.Name = "lblSafeHeight";
            // 
            // tabCtrlOptions
            // 
            resources.ApplyResources(this.tabCtrlOptions, "tabCtrlOptions");
            this.tabCtrlOptions.Controls.Add(this.tabPageGear);
            this.tabCtrlOptions.Controls.Add(this.tabPagePcdmis);
            this.tabCtrlOptions.Controls.Add(this.tabPagePrint);
            this.tabCtrlOptions.Name = "tabCtrlOptions";
            this.tabCtrlOptions.SelectedIndex = 0;
            this.tabCtrlOptions.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            // 
            // tabPageGear
            // 
            resources.ApplyResources(this.tabPageGear, "tabPageGear");
            this.tabPageGear.Controls.Add(this.grpFolderLogFile);
            this.tabPageGear.Controls.Add(this.grpGearOptions);
            this.tabPageGear.Controls.Add(this.grpDisplay);
            this.tabPageGear.Name = "tabPageGear";
            this.tabPageGear.UseVisualStyleBackColor = true;
            // 
            // grpFolderLogFile
            // 
            resources.ApplyResources(this.grpFolderLogFile, "grpFolderLogFile");
            this.grpFolderLogFile.Controls.Add(this.lblWorkingFolder);
            this.grpFolderLogFile.Controls.Add(this.txtWorkingFolder);
            this.grpFolderLogFile.Controls.Add(this.label1);
            this.grpFolderLogFile.Controls.Add(this.btnBrowseWorkingFolder);
            this.grpFolderLogFile.Controls.Add(this.btnBrowseLogFile);
            this.grpFolderLogFile.Controls.Add(this.txtLogFile);
            this.grpFolderLogFile.Name = "grpFolderLogFile";
            this.grpFolderLogFile.TabStop = false;
            // 
            // lblWorkingFolder
            // 
            resources.ApplyResources(this.lblWorkingFolder, "lblWorkingFolder");
            this.lblWorkingFolder.Name = "lblWorkingFolder";
            // 
            // txtWorkingFolder
            // 
            resources.ApplyResources(this.txtWorkingFolder, "txtWorkingFolder");
            this.txtWorkingFolder.Name = "txtWorkingFolder";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // btnBrowseWorkingFolder
            // 
            resources.ApplyResources(this.btnBrowseWorkingFolder, "btnBrowseWorkingFolder");
            this.btnBrowseWorkingFolder.Name = "btnBrowseWorkingFolder";
            this.btnBrowseWorkingFolder.Click += new System.EventHandler(this.btnBrowseWorkingFolder_Click);
            // 
            // btnBrowseLogFile
            // 
            resources.ApplyResources(this.btnBrowseLogFile, "btnBrowseLogFile");
            this.btnBrowseLogFile.Name = "btnBrowseLogFile";
            this.btnBrowseLogFile.Click += new System.EventHandler(this.btnBrowseLogFile_Click);
            // 
            // txtLogFile
            // 
            resources.ApplyResources(this.txtLogFile, "txtLogFile");
            this.txtLogFile.Name = "txtLogFile";
            // 
            // grpGearOptions
            // 
            resources.ApplyResources(this.grpGearOptions, "grpGearOptions");
            this.grpGearOptions.Controls.Add(this.chkHidePcdCreatPP);
            this.grpGearOptions.Controls.Add(this.chkHidePcdmisTransferData);
            this.grpGearOptions.Controls.Add(this.chkDisplayAdjacentPage);
            this.grpGearOptions.Controls.Add(this.chkAutoSaveMes);
            this.grpGearOptions.Controls.Add(this.chkUsePointNumber);
            this.grpGearOptions.Controls.Add(this.grpTypeInputInvoluteRegion);
            this.grpGearOptions.Name = "grpGearOptions";
            this.grpGearOptions.TabStop = false;
            // 
            // chkHidePcdCreatPP
            // 
            resources.ApplyResources(this.chkHidePcdCreatPP, "chkHidePcdCreatPP");
            this.chkHidePcdCreatPP.Name = "chkHidePcdCreatPP";
            this.chkHidePcdCreatPP.UseVisualStyleBackColor = true;
            // 
            // chkHidePcdmisTransferData
            // 
            resources.ApplyResources(this.chkHidePcdmisTransferData, "chkHidePcdmisTransferData");
            this.chkHidePcdmisTransferData.Name = "chkHidePcdmisTransferData";
            this.chkHidePcdmisTransferData.UseVisualStyleBackColor = true;
            // 
            // chkDisplayAdjacentPage
            // 
            resources.ApplyResources(this.chkDisplayAdjacentPage, "chkDisplayAdjacentPage");
            this.chkDisplayAdjacentPage.Name = "chkDisplayAdjacentPage";
            this.chkDisplayAdjacentPage.UseVisualStyleBackColor = true;
            // 
            // chkAutoSaveMes
            // 
            resources.ApplyResources(this.chkAutoSaveMes, "chkAutoSaveMes");
            this.chkAutoSaveMes.Name = "chkAutoSaveMes";
            this.chkAutoSaveMes.UseVisualStyleBackColor = true;
            // 
            // chkUsePointNumber
            // 
            resources.ApplyResources(this.chkUsePointNumber, "chkUsePointNumber");
            this.chkUsePointNumber.Name = "chkUsePointNumber";
            this.chkUsePointNumber.UseVisualStyleBackColor = true;
            // 
            // grpTypeInputInvoluteRegion
            // 
            resources.ApplyResources(this.grpTypeInputInvoluteRegion, "grpTypeInputInvoluteRegion");
            this.grpTypeInputInvoluteRegion.Controls.Add(this.rdoInputTypeDiam);
            this.grpTypeInputInvoluteRegion.Controls.Add(this.rdoInputTypeRollAngle);
            this.grpTypeInputInvoluteRegion.Controls.Add(this.rdoInputTypeRollLength);
            this.grpTypeInputInvoluteRegion.Name = "grpTypeInputInvoluteRegion";
            this.grpTypeInputInvoluteRegion.TabStop = false;
            // 
            // rdoInputTypeDiam
            // 
            resources.ApplyResources(this.rdoInputTypeDiam, "rdoInputTypeDiam");
            this.rdoInputTypeDiam.Checked = true;
            this.rdoInputTypeDiam.Name = "rdoInputTypeDiam";
            this.rdoInputTypeDiam.TabStop = true;
            this.rdoInputTypeDiam.UseVisualStyleBackColor = true;
            // 
            // rdoInputTypeRollAngle
            // 
            resources.ApplyResources(this.rdoInputTypeRollAngle, "rdoInputTypeRollAngle");
            this.rdoInputTypeRollAngle.Name = "rdoInputTypeRollAngle";
            this.rdoInputTypeRollAngle.TabStop = true;
            this.rdoInputTypeRollAngle.UseVisualStyleBackColor = true;
            // 
            // rdoInputTypeRollLength
            // 
            resources.ApplyResources(this.rdoInputTypeRollLength, "rdoInputTypeRollLength");
            this.rdoInputTypeRollLength.Name = "rdoInputTypeRollLength";
            this.rdoInputTypeRollLength.TabStop = true;
            this.rdoInputTypeRollLength.UseVisualStyleBackColor = true;
            // 
            // grpDisplay
            // 
            resources.ApplyResources(this.grpDisplay, "grpDisplay");
            this.grpDisplay.Controls.Add(this.chkShowOptWindow);
            this.grpDisplay.Controls.Add(this.chkSplashWindow);
            this.grpDisplay.Controls.Add(this.chkShowStatusWindow);
            this.grpDisplay.Controls.Add(this.chkShowStatusbar);
            this.grpDisplay.Controls.Add(this.chkShowToolbar);
            this.grpDisplay.Controls.Add(this.lblDefLanguage);
            this.grpDisplay.Controls.Add(this.cboDefLanguage);
            this.grpDisplay.Name = "grpDisplay";
            this.grpDisplay.TabStop = false;
            // 
            // chkShowOptWindow
            // 
            resources.ApplyResources(this.chkShowOptWindow, "chkShowOptWindow");
            this.chkShowOptWindow.Name = "chkShowOptWindow";
            this.chkShowOptWindow.UseVisualStyleBackColor = true;
            // 
            // chkSplashWindow
            // 
            resources.ApplyResources(this.chkSplashWindow, "chkSplashWindow");
            this.chkSplashWindow.Name = "chkSplashWindow";
            this.chkSplashWindow.UseVisualStyleBackColor = true;
            // 
            // chkShowStatusWindow
            // 
            resources.ApplyResources(this.chkShowStatusWindow, "chkShowStatusWindow");
            this.chkShowStatusWindow.Name = "chkShowStatusWindow";
            this.chkShowStatusWindow.UseVisualStyleBackColor = true;
            // 
            // chkShowStatusbar
            // 
            resources.ApplyResources(this.chkShowStatusbar, "chkShowStatusbar");
            this.chkShowStatusbar.Name = "chkShowStatusbar";
            this.chkShowStatusbar.UseVisualStyleBackColor = true;
            // 
            // chkShowToolbar
            // 
            resources.ApplyResources(this.chkShowToolbar, "chkShowToolbar");
            this.chkShowToolbar.Name = "chkShowToolbar";
            this.chkShowToolbar.UseVisualStyleBackColor = true;
            // 
            // lblDefLanguage
            // 
            resources.ApplyResources(this.lblDefLanguage, "lblDefLanguage");
            this.lblDefLanguage.Name = "lblDefLanguage";
            // 
            // cboDefLanguage
            // 
            resources.ApplyResources(this.cboDefLanguage, "cboDefLanguage");
            this.cboDefLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDefLanguage.FormattingEnabled = true;
            this.cboDefLanguage.Items.AddRange(new object[] {
            resources.GetString("cboDefLanguage.Items"),
            resources.GetString("cboDefLanguage.Items1"),
            resources.GetString("cboDefLanguage.Items2"),
            resources.GetString("cboDefLanguage.Items3"),
            resources.GetString("cboDefLanguage.Items4"),
            resources.GetString("cboDefLanguage.Items5"),
            resources.GetString("cboDefLanguage.Items6")});
            this.cboDefLanguage.Name = "cboDefLanguage";
            // 
            // tabPagePcdmis
            // 
            resources.ApplyResources(this.tabPagePcdmis, "tabPagePcdmis");
            this.tabPagePcdmis.Controls.Add(this.grpPcdmis);
            this.tabPagePcdmis.Controls.Add(this.grpWarningMessage);
            this.tabPagePcdmis.Controls.Add(this.groupBox1);
            this.tabPagePcdmis.Name = "tabPagePcdmis";
            this.tabPagePcdmis.UseVisualStyleBackColor = true;
            // 
            // grpPcdmis
            // 
            resources.ApplyResources(this.grpPcdmis, "grpPcdmis");
            this.grpPcdmis.Controls.Add(this.chkPCDVisible);
            this.grpPcdmis.Controls.Add(this.chkPCDOffline);
            this.grpPcdmis.Name = "grpPcdmis";
            this.grpPcdmis.TabStop = false;
            // 
            // chkPCDVisible
            // 
            resources.ApplyResources(this.chkPCDVisible, "chkPCDVisible");
            this.chkPCDVisible.Name = "chkPCDVisible";
            this.chkPCDVisible.UseVisualStyleBackColor = true;
            // 
            // chkPCDOffline
            // 
            resources.ApplyResources(this.chkPCDOffline, "chkPCDOffline");
            this.chkPCDOffline.Name = "chkPCDOffline";
            this.chkPCDOffline.UseVisualStyleBackColor = true;
            // 
            // grpWarningMessage
            // 
            resources.ApplyResources(this.grpWarningMessage, "grpWarningMessage");
            this.grpWarningMessage.Controls.Add(this.chkCheckClosestTip);
            this.grpWarningMessage.Controls.Add(this.chkRotPh9);
            this.grpWarningMessage.Controls.Add(this.chkMovePh9Message);
            this.grpWarningMessage.Controls.Add(this.chkLoadProbeMessage);
            this.grpWarningMessage.Name = "grpWarningMessage";
            this.grpWarningMessage.TabStop = false;
            // 
            // chkCheckClosestTip
            // 
            resources.ApplyResources(this.chkCheckClosestTip, "chkCheckClosestTip");
            this.chkCheckClosestTip.Name = "chkCheckClosestTip";
            this.chkCheckClosestTip.UseVisualStyleBackColor = true;
            // 
            // chkRotPh9
            // 
            resources.ApplyResources(this.chkRotPh9, "chkRotPh9");
            this.chkRotPh9.Name = "chkRotPh9";
            this.chkRotPh9.UseVisualStyleBackColor = true;
            // 
            // chkMovePh9Message
            // 
            resources.ApplyResources(this.chkMovePh9Message, "chkMovePh9Message");
            this.chkMovePh9Message.Name = "chkMovePh9Message";
            this.chkMovePh9Message.UseVisualStyleBackColor = true;
            // 
            // chkLoadProbeMessage
            // 
            resources.ApplyResources(this.chkLoadProbeMessage, "chkLoadProbeMessage");
            this.chkLoadProbeMessage.Name = "chkLoadProbeMessage";
            this.chkLoadProbeMessage.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.cboPortableMachineType);
            this.groupBox1.Controls.Add(this.lblPrehitDist);
            this.groupBox1.Controls.Add(this.chkPortableMachine);
            this.groupBox1.Controls.Add(this.lblUnitPointDensityProf);
            this.groupBox1.Controls.Add(this.txtMoveSpeed);
            this.groupBox1.Controls.Add(this.txtScanSpeed);
            this.groupBox1.Controls.Add(this.txtTouchSpeed);
            this.groupBox1.Controls.Add(this.lblProfScanSpeed);
            this.groupBox1.Controls.Add(this.lblPrehitUnit);
            this.groupBox1.Controls.Add(this.txtPointDensity);
            this.groupBox1.Controls.Add(this.lblMovementSpeed);
            this.groupBox1.Controls.Add(this.lblProfPointDensity);
            this.groupBox1.Controls.Add(this.lblPercentTouchSpeed);
            this.groupBox1.Controls.Add(this.lblMeasurementSpeed);
            this.groupBox1.Controls.Add(this.txtClearDist);
            this.groupBox1.Controls.Add(this.lblPercentMoveSpeed);
            this.groupBox1.Controls.Add(this.txtRetractDist);
            this.groupBox1.Controls.Add(this.lblChangeProbeHeight);
            this.groupBox1.Controls.Add(this.lblSafeHeight);
            this.groupBox1.Controls.Add(this.txtPrehitDist);
            this.groupBox1.Controls.Add(this.txtClearHeight);
            this.groupBox1.Controls.Add(this.lblClearanceDist);
            this.groupBox1.Controls.Add(this.lblRetractUnit);
            this.groupBox1.Controls.Add(this.lblRetractDist);
            this.groupBox1.Controls.Add(this.lblChangePrbHeight);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // cboPortableMachineType
            // 
            resources.ApplyResources(this.cboPortableMachineType, "cboPortableMachineType");
            this.cboPortableMachineType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPortableMachineType.FormattingEnabled = true;
            this.cboPortableMachineType.Items.AddRange(new object[] {
            resources.GetString("cboPortableMachineType.Items"),
            resources.GetString("cboPortableMachineType.Items1"),
            resources.GetString("cboPortableMachineType.Items2"),
            resources.GetString("cboPortableMachineType.Items3"),
            resources.GetString("cboPortableMachineType.Items4"),
            resources.GetString("cboPortableMachineType.Items5"),
            resources.GetString("cboPortableMachineType.Items6"),
            resources.GetString("cboPortableMachineType.Items7")});
            this.cboPortableMachineType.Name = "cboPortableMachineType";
            // 
            // chkPortableMachine
            // 
            resources.ApplyResources(this.chkPortableMachine, "chkPortableMachine");
            this.chkPortableMachine.Name = "chkPortableMachine";
            this.chkPortableMachine.UseVisualStyleBackColor = true;
            this.chkPortableMachine.CheckedChanged += new System.EventHandler(this.chkArmMachine_CheckedChanged);
            // 
            // lblUnitPointDensityProf
            // 
            resources.ApplyResources(this.lblUnitPointDensityProf, "lblUnitPointDensityProf");
            this.lblUnitPointDensityProf.Name = "lblUnitPointDensityProf";
            // 
            // txtScanSpeed
            // 
            resources.ApplyResources(this.txtScanSpeed, "txtScanSpeed");
            this.txtScanSpeed.Name = "txtScanSpeed";
            // 
            // lblProfScanSpeed
            // 
            resources.ApplyResources(this.lblProfScanSpeed, "lblProfScanSpeed");
            this.lblProfScanSpeed.Name = "lblProfScanSpeed";
            // 
            // txtPointDensity
            // 
            resources.ApplyResources(this.txtPointDensity, "txtPointDensity");
            this.txtPointDensity.Name = "txtPointDensity";
            // 
            // lblProfPointDensity
            // 
            resources.ApplyResources(this.lblProfPointDensity, "lblProfPointDensity");
            this.lblProfPointDensity.Name = "lblProfPointDensity";
            // 
            // tabPagePrint
            // 
            resources.ApplyResources(this.tabPagePrint, "tabPagePrint");
            this.tabPagePrint.Controls.Add(this.grpPrinter);
            this.tabPagePrint.Controls.Add(this.grpOutputFileOption);
            this.tabPagePrint.Controls.Add(this.chkAllowOutputToPrinter);
            this.tabPagePrint.Controls.Add(this.chkAllowOutputToFile);
            this.tabPagePrint.Controls.Add(this.lblSendRepTo);
            this.tabPagePrint.Name = "tabPagePrint";
            this.tabPagePrint.UseVisualStyleBackColor = true;
            // 
            // grpPrinter
            // 
            resources.ApplyResources(this.grpPrinter, "grpPrinter");
            this.grpPrinter.Controls.Add(this.label7);
            this.grpPrinter.Controls.Add(this.lblPageInformation);
            this.grpPrinter.Controls.Add(this.btnPageInfo);
            this.grpPrinter.Controls.Add(this.label4);
            this.grpPrinter.Controls.Add(this.cboPrinters);
            this.grpPrinter.Name = "grpPrinter";
            this.grpPrinter.TabStop = false;
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // lblPageInformation
            // 
            resources.ApplyResources(this.lblPageInformation, "lblPageInformation");
            this.lblPageInformation.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblPageInformation.Name = "lblPageInformation";
            // 
            // btnPageInfo
            // 
            resources.ApplyResources(this.btnPageInfo, "btnPageInfo");
            this.btnPageInfo.Name = "btnPageInfo";
            this.btnPageInfo.UseVisualStyleBackColor = true;
            this.btnPageInfo.Click += new System.EventHandler(this.btnPageInfo_Click);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // cboPrinters
            // 
            resources.ApplyResources(this.cboPrinters, "cboPrinters");
            this.cboPrinters.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPrinters.FormattingEnabled = true;
            this.cboPrinters.Name = "cboPrinters";
            // 
            // grpOutputFileOption
            // 
            resources.ApplyResources(this.grpOutputFileOption, "grpOutputFileOption");
            this.grpOutputFileOption.Controls.Add(this.groupBox5);
            this.grpOutputFileOption.Controls.Add(this.groupBox3);
            this.grpOutputFileOption.Controls.Add(this.cboFileFormat);
            this.grpOutputFileOption.Controls.Add(this.lblFileFormat);
            this.grpOutputFileOption.Name = "grpOutputFileOption";
            this.grpOutputFileOption.TabStop = false;
            // 
            // groupBox5
            // 
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Controls.Add(this.txtOutputPath);
            this.groupBox5.Controls.Add(this.btnBrowseFile);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // txtOutputPath
            // 
            resources.ApplyResources(this.txtOutputPath, "txtOutputPath");
            this.txtOutputPath.Name = "txtOutputPath";
            // 
            // btnBrowseFile
            // 
            resources.ApplyResources(this.btnBrowseFile, "btnBrowseFile");
            this.btnBrowseFile.Name = "btnBrowseFile";
            this.btnBrowseFile.UseVisualStyleBackColor = true;
            this.btnBrowseFile.Click += new System.EventHandler(this.btnBrowseFile_Click);
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.grpNamingRule);
            this.groupBox3.Controls.Add(this.rdoUserDefFileName);
            this.groupBox3.Controls.Add(this.txtFixedFileName);
            this.groupBox3.Controls.Add(this.rdoFixedFileName);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // grpNamingRule
            // 
            resources.ApplyResources(this.grpNamingRule, "grpNamingRule");
            this.grpNamingRule.Controls.Add(this.label5);
            this.grpNamingRule.Controls.Add(this.textBox1);
            this.grpNamingRule.Controls.Add(this.cboPostfix2);
            this.grpNamingRule.Controls.Add(this.cboPostfix1);
            this.grpNamingRule.Controls.Add(this.label6);
            this.grpNamingRule.Name = "grpNamingRule";
            this.grpNamingRule.TabStop = false;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // textBox1
            // 
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            // 
            // cboPostfix2
            // 
            resources.ApplyResources(this.cboPostfix2, "cboPostfix2");
            this.cboPostfix2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPostfix2.FormattingEnabled = true;
            this.cboPostfix2.Items.AddRange(new object[] {
            resources.GetString("cboPostfix2.Items"),
            resources.GetString("cboPostfix2.Items1"),
            resources.GetString("cboPostfix2.Items2")});
            this.cboPostfix2.Name = "cboPostfix2";
            // 
            // cboPostfix1
            // 
            resources.ApplyResources(this.cboPostfix1, "cboPostfix1");
            this.cboPostfix1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPostfix1.FormattingEnabled = true;
            this.cboPostfix1.Items.AddRange(new object[] {
            resources.GetString("cboPostfix1.Items"),
            resources.GetString("cboPostfix1.Items1"),
            resources.GetString("cboPostfix1.Items2")});
            this.cboPostfix1.Name = "cboPostfix1";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // rdoUserDefFileName
            // 
            resources.ApplyResources(this.rdoUserDefFileName, "rdoUserDefFileName");
            this.rdoUserDefFileName.Checked = true;
            this.rdoUserDefFileName.Name = "rdoUserDefFileName";
            this.rdoUserDefFileName.TabStop = true;
            this.rdoUserDefFileName.UseVisualStyleBackColor = true;
            this.rdoUserDefFileName.CheckedChanged += new System.EventHandler(this.rdoUserDefFileName_CheckedChanged);
            // 
            // txtFixedFileName
            // 
            resources.ApplyResources(this.txtFixedFileName, "txtFixedFileName");
            this.txtFixedFileName.Name = "txtFixedFileName";
            // 
            // rdoFixedFileName
            // 
            resources.ApplyResources(this.rdoFixedFileName, "rdoFixedFileName");
            this.rdoFixedFileName.Name = "rdoFixedFileName";
            this.rdoFixedFileName.UseVisualStyleBackColor = true;
            this.rdoFixedFileName.CheckedChanged += new System.EventHandler(this.rdoFixedFileName_CheckedChanged);
            // 
            // cboFileFormat
            // 
            resources.ApplyResources(this.cboFileFormat, "cboFileFormat");
            this.cboFileFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFileFormat.FormattingEnabled = true;
            this.cboFileFormat.Items.AddRange(new object[] {
            resources.GetString("cboFileFormat.Items"),
            resources.GetString("cboFileFormat.Items1"),
            resources.GetString("cboFileFormat.Items2"),
            resources.GetString("cboFileFormat.Items3"),
            resources.GetString("cboFileFormat.Items4"),
            resources.GetString("cboFileFormat.Items5"),
            resources.GetString("cboFileFormat.Items6"),
            resources.GetString("cboFileFormat.Items7")});
            this.cboFileFormat.Name = "cboFileFormat";
            // 
            // lblFileFormat
            // 
            resources.ApplyResources(this.lblFileFormat, "lblFileFormat");
            this.lblFileFormat.Name = "lblFileFormat";
            // 
            // chkAllowOutputToPrinter
            // 
            resources.ApplyResources(this.chkAllowOutputToPrinter, "chkAllowOutputToPrinter");
            this.chkAllowOutputToPrinter.Name = "chkAllowOutputToPrinter";
            this.chkAllowOutputToPrinter.UseVisualStyleBackColor = true;
            this.chkAllowOutputToPrinter.CheckedChanged += new System.EventHandler(this.chkAllowOutputToPrinter_CheckedChanged);
            // 
            // chkAllowOutputToFile
            // 
            resources.ApplyResources(this.chkAllowOutputToFile, "chkAllowOutputToFile");
            this.chkAllowOutputToFile.Name = "chkAllowOutputToFile";
            this.chkAllowOutputToFile.UseVisualStyleBackColor = true;
            this.chkAllowOutputToFile.CheckedChanged += new System.EventHandler(this.chkAllowOutputToFile_CheckedChanged);
            // 
            // lblSendRepTo
            // 
            resources.ApplyResources(this.lblSendRepTo, "lblSendRepTo");
            this.lblSendRepTo.Name = "lblSendRepTo";
            // 
            // btnDefPCDOptions
            // 
            resources.ApplyResources(this.btnDefPCDOptions, "btnDefPCDOptions");
            this.btnDefPCDOptions.Name = "btnDefPCDOptions";
            this.btnDefPCDOptions.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // folderDialog
            // 
            resources.ApplyResources(this.folderDialog, "folderDialog");
            // 
            // saveFileDialog
            // 
            resources.ApplyResources(this.saveFileDialog, "saveFileDialog");
            // 
            // btnPrintSetup
            // 
            resources.ApplyResources(this.btnPrintSetup, "btnPrintSetup");
            this.btnPrintSetup.Name = "btnPrintSetup";
            this.btnPrintSetup.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.rdoEPS);
            this.groupBox2.Controls.Add(this.rdoPS);
            this.groupBox2.Controls.Add(this.rdoPCX);
            this.groupBox2.Controls.Add(this.rdoTIF);
            this.groupBox2.Controls.Add(this.rdoPng);
            this.groupBox2.Controls.Add(this.rdoBMP);
            this.groupBox2.Controls.Add(this.rdoJPG);
            this.groupBox2.Controls.Add(this.rdoPDF);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // rdoEPS
            // 
            resources.ApplyResources(this.rdoEPS, "rdoEPS");
            this.rdoEPS.Name = "rdoEPS";
            this.rdoEPS.UseVisualStyleBackColor = true;
            // 
            // rdoPS
            // 
            resources.ApplyResources(this.rdoPS, "rdoPS");
            this.rdoPS.Name = "rdoPS";
            this.rdoPS.UseVisualStyleBackColor = true;
            // 
            // rdoPCX
            // 
            resources.ApplyResources(this.rdoPCX, "rdoPCX");
            this.rdoPCX.Name = "rdoPCX";
            this.rdoPCX.UseVisualStyleBackColor = true;
            // 
            // rdoTIF
            // 
            resources.ApplyResources(this.rdoTIF, "rdoTIF");
            this.rdoTIF.Name = "rdoTIF";
            this.rdoTIF.UseVisualStyleBackColor = true;
            // 
            // rdoPng
            // 
            resources.ApplyResources(this.rdoPng, "rdoPng");
            this.rdoPng.Name = "rdoPng";
            this.rdoPng.UseVisualStyleBackColor = true;
            // 
            // rdoBMP
            // 
            resources.ApplyResources(this.rdoBMP, "rdoBMP");
            this.rdoBMP.Name = "rdoBMP";
            this.rdoBMP.UseVisualStyleBackColor = true;
            // 
            // rdoJPG
            // 
            resources.ApplyResources(this.rdoJPG, "rdoJPG");
            this.rdoJPG.Name = "rdoJPG";
            this.rdoJPG.UseVisualStyleBackColor = true;
            // 
            // rdoPDF
            // 
            resources.ApplyResources(this.rdoPDF, "rdoPDF");
            this.rdoPDF.Checked = true;
            this.rdoPDF.Name = "rdoPDF";
            this.rdoPDF.TabStop = true;
            this.rdoPDF.UseVisualStyleBackColor = true;
            // 
            // btnBrowsePdfFile
            // 
            resources.ApplyResources(this.btnBrowsePdfFile, "btnBrowsePdfFile");
            this.btnBrowsePdfFile.Name = "btnBrowsePdfFile";
            this.btnBrowsePdfFile.UseVisualStyleBackColor = true;
            // 
            // txtPdfFile
            // 
            resources.ApplyResources(this.txtPdfFile, "txtPdfFile");
            this.txtPdfFile.Name = "txtPdfFile";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // btnApply
            // 
            resources.ApplyResources(this.btnApply, "btnApply");
            this.btnApply.Name = "btnApply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // FormGearSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.tabCtrlOptions);
            this.Controls.Add(this.btnDefPCDOptions);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormGearSettings";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FormGearSettings_Load);
            this.tabCtrlOptions.ResumeLayout(false);
            this.tabPageGear.ResumeLayout(false);
            this.grpFolderLogFile.ResumeLayout(false);
            this.grpFolderLogFile.PerformLayout();
            this.grpGearOptions.ResumeLayout(false);
            this.grpGearOptions.PerformLayout();
            this.grpTypeInputInvoluteRegion.ResumeLayout(false);
            this.grpTypeInputInvoluteRegion.PerformLayout();
            this.grpDisplay.ResumeLayout(false);
            this.grpDisplay.PerformLayout();
            this.tabPagePcdmis.ResumeLayout(false);
            this.grpPcdmis.ResumeLayout(false);
            this.grpPcdmis.PerformLayout();
            this.grpWarningMessage.ResumeLayout(false);
            this.grpWarningMessage.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabPagePrint.ResumeLayout(false);
            this.tabPagePrint.PerformLayout();
            this.grpPrinter.ResumeLayout(false);
            this.grpPrinter.PerformLayout();
            this.grpOutputFileOption.ResumeLayout(false);
            this.grpOutputFileOption.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.grpNamingRule.ResumeLayout(false);
            this.grpNamingRule.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
