namespace RalraNor.Gear
{
	partial class FormOperModeMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && (components != null) ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RalraNor.Gear.FormOperModeMain));
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.splitContainer2 = new System.Windows.Forms.SplitContainer();
			this.splitContainer4 = new System.Windows.Forms.SplitContainer();
			this.splitContainer3 = new System.Windows.Forms.SplitContainer();
			this.lblPropertyWindow = new System.Windows.Forms.Label();
			this.cboGearList = new System.Windows.Forms.ComboBox();
			this.propertyGridMain = new System.Windows.Forms.PropertyGrid();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.splitContainerMeasuredData = new System.Windows.Forms.SplitContainer();
			this.label5 = new System.Windows.Forms.Label();
			this.splitContainer5 = new System.Windows.Forms.SplitContainer();
			this.cboFeatItems = new System.Windows.Forms.ComboBox();
			this.listViewFeatData = new System.Windows.Forms.ListView();
			this.columnHeaderTeethIndex = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderX = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderY = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderZ = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderI = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderJ = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderK = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderFlank = new System.Windows.Forms.ColumnHeader();
			this.splitContainerGearShortcut = new System.Windows.Forms.SplitContainer();
			this.label6 = new System.Windows.Forms.Label();
			this.splitContainerView = new System.Windows.Forms.SplitContainer();
			this.splitContainer7 = new System.Windows.Forms.SplitContainer();
			this.splitContainer6 = new System.Windows.Forms.SplitContainer();
			this.grpInfo = new System.Windows.Forms.GroupBox();
			this.picActiveGearIcon = new System.Windows.Forms.PictureBox();
			this.lblDescription = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.lblSelItemName = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.lblLocation = new System.Windows.Forms.Label();
			this.lstViewGearPanel = new System.Windows.Forms.ListView();
			this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderCreationTime = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderLocation = new System.Windows.Forms.ColumnHeader();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.addToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.removeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem11 = new System.Windows.Forms.ToolStripSeparator();
			this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem15 = new System.Windows.Forms.ToolStripSeparator();
			this.measureToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
			this.alignToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.analyzeToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.imageListLargeIco = new System.Windows.Forms.ImageList(this.components);
			this.imageListSmallIco = new System.Windows.Forms.ImageList(this.components);
			this.splitContainer9 = new System.Windows.Forms.SplitContainer();
			this.splitContainer8 = new System.Windows.Forms.SplitContainer();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.chkAlign = new System.Windows.Forms.CheckBox();
			this.imageListMeasureAlign = new System.Windows.Forms.ImageList(this.components);
			this.chkMeasure = new System.Windows.Forms.CheckBox();
			this.chkEval = new System.Windows.Forms.CheckBox();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.btnContinue = new System.Windows.Forms.Button();
			this.imageListExecutionIcon = new System.Windows.Forms.ImageList(this.components);
			this.btnStop = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnEraseHit = new System.Windows.Forms.Button();
			this.lblStatusMessage = new System.Windows.Forms.Label();
			this.lblExecMessage = new System.Windows.Forms.Label();
			this.progressBarMain = new System.Windows.Forms.ProgressBar();
			this.label7 = new System.Windows.Forms.Label();
			this.toolStrip2 = new System.Windows.Forms.ToolStrip();
			this.toolStripButtonDown = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButtonFolder = new System.Windows.Forms.ToolStripButton();
			this.toolStripComboBoxActivePath = new System.Windows.Forms.ToolStripComboBox();
			this.toolStripButtonNew = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonDelete = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripDropDownButtonCtnViews = new System.Windows.Forms.ToolStripDropDownButton();
			this.toolStripMenuItem1CtnLargeIco = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1CtnSmallIcon = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuItem1CtnList = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuItem1CtnDetail = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuItem1CtnTiles = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.toolStripButtonAdd = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonRemove = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonEdit = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
			this.largeIconsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.smallIconsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
			this.listToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripSeparator();
			this.detailsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripSeparator();
			this.tilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButtonSaveFile = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonMeasure = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonAlign = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonEvaluate = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonUpDown = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
			this.listViewContainerFile = new System.Windows.Forms.ListView();
			this.columnHeaderFileName = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderSize = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderDateModified = new System.Windows.Forms.ColumnHeader();
			this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.viewsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.largeIconsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.smallIconsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem14 = new System.Windows.Forms.ToolStripSeparator();
			this.listToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.detailsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.tilesToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem13 = new System.Windows.Forms.ToolStripSeparator();
			this.newToolStripMenuItemNew = new System.Windows.Forms.ToolStripMenuItem();
			this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.imageListCtnLargeIcon = new System.Windows.Forms.ImageList(this.components);
			this.imageListCtnSmallIcon = new System.Windows.Forms.ImageList(this.components);
			this.tsMain = new System.Windows.Forms.ToolStrip();
			this.tsbNew = new System.Windows.Forms.ToolStripButton();
			this.tsbOpen = new System.Windows.Forms.ToolStripButton();
			this.tsbSave = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbMeasure = new System.Windows.Forms.ToolStripButton();
			this.tsbAlign = new System.Windows.Forms.ToolStripButton();
			this.tsbAnalyze = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbProbe = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbHelp = new System.Windows.Forms.ToolStripButton();
			this.menuStripMain = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
			this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.measureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.measureToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.analyzeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripSeparator();
			this.probeCalibrationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.alignmentCreationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
			this.programerModeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.statusbarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolbarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
			this.pcdmisWindowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.resetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.contentsAndIndexToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem12 = new System.Windows.Forms.ToolStripSeparator();
			this.aboutPCDMISGEARToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.statusStripMain = new System.Windows.Forms.StatusStrip();
			this.toolStripStatusLabelStatus = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
			this.toolStripStatusLabelX = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabelXCoord = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabelY = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabelYCoord = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabelZ = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabelZCoord = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabelGear = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabelContainer = new System.Windows.Forms.ToolStripStatusLabel();
			this.imageListToolIcon = new System.Windows.Forms.ImageList(this.components);
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.toolStripMenuItem18 = new System.Windows.Forms.ToolStripMenuItem();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
			this.splitContainer2.Panel1.SuspendLayout();
			this.splitContainer2.Panel2.SuspendLayout();
			this.splitContainer2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer4)).BeginInit();
			this.splitContainer4.Panel1.SuspendLayout();
			this.splitContainer4.Panel2.SuspendLayout();
			this.splitContainer4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).BeginInit();
			this.splitContainer3.Panel1.SuspendLayout();
			this.splitContainer3.Panel2.SuspendLayout();
			this.splitContainer3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerMeasuredData)).BeginInit();
			this.splitContainerMeasuredData.Panel1.SuspendLayout();
			this.splitContainerMeasuredData.Panel2.SuspendLayout();
			this.splitContainerMeasuredData.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer5)).BeginInit();
			this.splitContainer5.Panel1.SuspendLayout();
			this.splitContainer5.Panel2.SuspendLayout();
			this.splitContainer5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerGearShortcut)).BeginInit();
			this.splitContainerGearShortcut.Panel1.SuspendLayout();
			this.splitContainerGearShortcut.Panel2.SuspendLayout();
			this.splitContainerGearShortcut.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerView)).BeginInit();
			this.splitContainerView.Panel1.SuspendLayout();
			this.splitContainerView.Panel2.SuspendLayout();
			this.splitContainerView.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer7)).BeginInit();
			this.splitContainer7.Panel1.SuspendLayout();
			this.splitContainer7.Panel2.SuspendLayout();
			this.splitContainer7.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer6)).BeginInit();
			this.splitContainer6.Panel1.SuspendLayout();
			this.splitContainer6.Panel2.SuspendLayout();
			this.splitContainer6.SuspendLayout();
			this.grpInfo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picActiveGearIcon)).BeginInit();
			this.contextMenuStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer9)).BeginInit();
			this.splitContainer9.Panel1.SuspendLayout();
			this.splitContainer9.Panel2.SuspendLayout();
			this.splitContainer9.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer8)).BeginInit();
			this.splitContainer8.Panel1.SuspendLayout();
			this.splitContainer8.Panel2.SuspendLayout();
			this.splitContainer8.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.toolStrip2.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.contextMenuStrip2.SuspendLayout();
			this.tsMain.SuspendLayout();
			this.menuStripMain.SuspendLayout();
			this.statusStripMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitContainer1
			// 
			this.splitContainer1.BackColor = System.Drawing.SystemColors.ControlLight;
			resources.ApplyResources(this.splitContainer1, "splitContainer1");
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.BackColor = System.Drawing.SystemColors.ControlLight;
			this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.splitContainerGearShortcut);
			// 
			// splitContainer2
			// 
			resources.ApplyResources(this.splitContainer2, "splitContainer2");
			this.splitContainer2.Name = "splitContainer2";
			// 
			// splitContainer2.Panel1
			// 
			this.splitContainer2.Panel1.Controls.Add(this.splitContainer4);
			this.splitContainer2.Panel1.Controls.Add(this.splitter1);
			// 
			// splitContainer2.Panel2
			// 
			this.splitContainer2.Panel2.Controls.Add(this.splitContainerMeasuredData);
			// 
			// splitContainer4
			// 
			resources.ApplyResources(this.splitContainer4, "splitContainer4");
			this.splitContainer4.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainer4.Name = "splitContainer4";
			// 
			// splitContainer4.Panel1
			// 
			this.splitContainer4.Panel1.Controls.Add(this.splitContainer3);
			// 
			// splitContainer4.Panel2
			// 
			this.splitContainer4.Panel2.Controls.Add(this.propertyGridMain);
			// 
			// splitContainer3
			// 
			resources.ApplyResources(this.splitContainer3, "splitContainer3");
			this.splitContainer3.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainer3.Name = "splitContainer3";
			// 
			// splitContainer3.Panel1
			// 
			this.splitContainer3.Panel1.Controls.Add(this.lblPropertyWindow);
			// 
			// splitContainer3.Panel2
			// 
			this.splitContainer3.Panel2.Controls.Add(this.cboGearList);
			// 
			// lblPropertyWindow
			// 
			this.lblPropertyWindow.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
			this.lblPropertyWindow.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(this.lblPropertyWindow, "lblPropertyWindow");
			this.lblPropertyWindow.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.lblPropertyWindow.Name = "lblPropertyWindow";
			// 
			// cboGearList
			// 
			resources.ApplyResources(this.cboGearList, "cboGearList");
			this.cboGearList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboGearList.FormattingEnabled = true;
			this.cboGearList.Name = "cboGearList";
			this.cboGearList.SelectedIndexChanged += new System.EventHandler(this.cboGearList_SelectedIndexChanged);
			// 
			// propertyGridMain
			// 
			this.propertyGridMain.BackColor = System.Drawing.SystemColors.ControlLight;
			resources.ApplyResources(this.propertyGridMain, "propertyGridMain");
			this.propertyGridMain.Name = "propertyGridMain";
			this.propertyGridMain.ViewBackColor = System.Drawing.SystemColors.ControlLightLight;
			this.propertyGridMain.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGridMain_PropertyValueChanged);
			// 
			// splitter1
			// 
			resources.ApplyResources(this.splitter1, "splitter1");
			this.splitter1.Name = "splitter1";
			this.splitter1.TabStop = false;
			// 
			// splitContainerMeasuredData
			// 
			resources.ApplyResources(this.splitContainerMeasuredData, "splitContainerMeasuredData");
			this.splitContainerMeasuredData.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainerMeasuredData.Name = "splitContainerMeasuredData";
			// 
			// splitContainerMeasuredData.Panel1
			// 
			this.splitContainerMeasuredData.Panel1.Controls.Add(this.label5);
			// 
			// splitContainerMeasuredData.Panel2
			// 
			this.splitContainerMeasuredData.Panel2.Controls.Add(this.splitContainer5);
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
			this.label5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(this.label5, "label5");
			this.label5.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.label5.Name = "label5";
			// 
			// splitContainer5
			// 
			resources.ApplyResources(this.splitContainer5, "splitContainer5");
			this.splitContainer5.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainer5.Name = "splitContainer5";
			// 
			// splitContainer5.Panel1
			// 
			this.splitContainer5.Panel1.Controls.Add(this.cboFeatItems);
			// 
			// splitContainer5.Panel2
			// 
			this.splitContainer5.Panel2.Controls.Add(this.listViewFeatData);
			// 
			// cboFeatItems
			// 
			resources.ApplyResources(this.cboFeatItems, "cboFeatItems");
			this.cboFeatItems.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboFeatItems.FormattingEnabled = true;
			this.cboFeatItems.Name = "cboFeatItems";
			this.cboFeatItems.SelectedIndexChanged += new System.EventHandler(this.cboFeatItems_SelectedIndexChanged);
			// 
			// listViewFeatData
			// 
			this.listViewFeatData.Activation = System.Windows.Forms.ItemActivation.OneClick;
			this.listViewFeatData.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.listViewFeatData.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderTeethIndex,
            this.columnHeaderX,
            this.columnHeaderY,
            this.columnHeaderZ,
            this.columnHeaderI,
            this.columnHeaderJ,
            this.columnHeaderK,
            this.columnHeaderFlank});
			resources.ApplyResources(this.listViewFeatData, "listViewFeatData");
			this.listViewFeatData.FullRowSelect = true;
			this.listViewFeatData.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listViewFeatData.MultiSelect = false;
			this.listViewFeatData.Name = "listViewFeatData";
			this.listViewFeatData.UseCompatibleStateImageBehavior = false;
			this.listViewFeatData.View = System.Windows.Forms.View.Details;
			// 
			// columnHeaderTeethIndex
			// 
			resources.ApplyResources(this.columnHeaderTeethIndex, "columnHeaderTeethIndex");
			// 
			// columnHeaderX
			// 
			resources.ApplyResources(this.columnHeaderX, "columnHeaderX");
			// 
			// columnHeaderY
			// 
			resources.ApplyResources(this.columnHeaderY, "columnHeaderY");
			// 
			// columnHeaderZ
			// 
			resources.ApplyResources(this.columnHeaderZ, "columnHeaderZ");
			// 
			// columnHeaderI
			// 
			resources.ApplyResources(this.columnHeaderI, "columnHeaderI");
			// 
			// columnHeaderJ
			// 
			resources.ApplyResources(this.columnHeaderJ, "columnHeaderJ");
			// 
			// columnHeaderK
			// 
			resources.ApplyResources(this.columnHeaderK, "columnHeaderK");
			// 
			// columnHeaderFlank
			// 
			resources.ApplyResources(this.columnHeaderFlank, "columnHeaderFlank");
			// 
			// splitContainerGearShortcut
			// 
			resources.ApplyResources(this.splitContainerGearShortcut, "splitContainerGearShortcut");
			this.splitContainerGearShortcut.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainerGearShortcut.Name = "splitContainerGearShortcut";
			// 
			// splitContainerGearShortcut.Panel1
			// 
			this.splitContainerGearShortcut.Panel1.Controls.Add(this.label6);
			// 
			// splitContainerGearShortcut.Panel2
			// 
			this.splitContainerGearShortcut.Panel2.Controls.Add(this.splitContainerView);
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
			this.label6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(this.label6, "label6");
			this.label6.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.label6.Name = "label6";
			// 
			// splitContainerView
			// 
			resources.ApplyResources(this.splitContainerView, "splitContainerView");
			this.splitContainerView.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.splitContainerView.Name = "splitContainerView";
			// 
			// splitContainerView.Panel1
			// 
			this.splitContainerView.Panel1.Controls.Add(this.splitContainer7);
			this.splitContainerView.Panel1.Controls.Add(this.label7);
			this.splitContainerView.Panel1.Controls.Add(this.toolStrip2);
			this.splitContainerView.Panel1.Controls.Add(this.toolStrip1);
			// 
			// splitContainerView.Panel2
			// 
			this.splitContainerView.Panel2.Controls.Add(this.listViewContainerFile);
			// 
			// splitContainer7
			// 
			resources.ApplyResources(this.splitContainer7, "splitContainer7");
			this.splitContainer7.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.splitContainer7.Name = "splitContainer7";
			// 
			// splitContainer7.Panel1
			// 
			this.splitContainer7.Panel1.Controls.Add(this.splitContainer6);
			// 
			// splitContainer7.Panel2
			// 
			this.splitContainer7.Panel2.Controls.Add(this.splitContainer9);
			// 
			// splitContainer6
			// 
			resources.ApplyResources(this.splitContainer6, "splitContainer6");
			this.splitContainer6.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainer6.Name = "splitContainer6";
			// 
			// splitContainer6.Panel1
			// 
			this.splitContainer6.Panel1.Controls.Add(this.grpInfo);
			// 
			// splitContainer6.Panel2
			// 
			this.splitContainer6.Panel2.Controls.Add(this.lstViewGearPanel);
			// 
			// grpInfo
			// 
			this.grpInfo.Controls.Add(this.picActiveGearIcon);
			this.grpInfo.Controls.Add(this.lblDescription);
			this.grpInfo.Controls.Add(this.label3);
			this.grpInfo.Controls.Add(this.label1);
			this.grpInfo.Controls.Add(this.lblSelItemName);
			this.grpInfo.Controls.Add(this.label2);
			this.grpInfo.Controls.Add(this.lblLocation);
			resources.ApplyResources(this.grpInfo, "grpInfo");
			this.grpInfo.Name = "grpInfo";
			this.grpInfo.TabStop = false;
			// 
			// picActiveGearIcon
			// 
			resources.ApplyResources(this.picActiveGearIcon, "picActiveGearIcon");
			this.picActiveGearIcon.Name = "picActiveGearIcon";
			this.picActiveGearIcon.TabStop = false;
			// 
			// lblDescription
			// 
			resources.ApplyResources(this.lblDescription, "lblDescription");
			this.lblDescription.Name = "lblDescription";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// lblSelItemName
			// 
			resources.ApplyResources(this.lblSelItemName, "lblSelItemName");
			this.lblSelItemName.Name = "lblSelItemName";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// lblLocation
			// 
			resources.ApplyResources(this.lblLocation, "lblLocation");
			this.lblLocation.Name = "lblLocation";
			// 
			// lstViewGearPanel
			// 
			this.lstViewGearPanel.AllowDrop = true;
			this.lstViewGearPanel.BackColor = System.Drawing.Color.Honeydew;
			this.lstViewGearPanel.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderName,
            this.columnHeaderCreationTime,
            this.columnHeaderLocation});
			this.lstViewGearPanel.ContextMenuStrip = this.contextMenuStrip1;
			resources.ApplyResources(this.lstViewGearPanel, "lstViewGearPanel");
			this.lstViewGearPanel.FullRowSelect = true;
			this.lstViewGearPanel.LabelEdit = true;
			this.lstViewGearPanel.LargeImageList = this.imageListLargeIco;
			this.lstViewGearPanel.MultiSelect = false;
			this.lstViewGearPanel.Name = "lstViewGearPanel";
			this.lstViewGearPanel.ShowItemToolTips = true;
			this.lstViewGearPanel.SmallImageList = this.imageListSmallIco;
			this.lstViewGearPanel.UseCompatibleStateImageBehavior = false;
			this.lstViewGearPanel.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.lstViewGearPanel_ItemDrag);
			this.lstViewGearPanel.DragDrop += new System.Windows.Forms.DragEventHandler(this.lstViewGearPanel_DragDrop);
			this.lstViewGearPanel.DragEnter += new System.Windows.Forms.DragEventHandler(this.lstViewGearPanel_DragEnter);
			this.lstViewGearPanel.DragOver += new System.Windows.Forms.DragEventHandler(this.lstViewGearPanel_DragOver);
			this.lstViewGearPanel.DragLeave += new System.EventHandler(this.lstViewGearPanel_DragLeave);
			this.lstViewGearPanel.DoubleClick += new System.EventHandler(this.lstViewGearPanel_DoubleClick);
			this.lstViewGearPanel.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstViewGearPanel_KeyDown);
			this.lstViewGearPanel.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.lstViewGearPanel_AfterLabelEdit);
			// 
			// columnHeaderName
			// 
			resources.ApplyResources(this.columnHeaderName, "columnHeaderName");
			// 
			// columnHeaderCreationTime
			// 
			resources.ApplyResources(this.columnHeaderCreationTime, "columnHeaderCreationTime");
			// 
			// columnHeaderLocation
			// 
			resources.ApplyResources(this.columnHeaderLocation, "columnHeaderLocation");
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addToolStripMenuItem,
            this.removeToolStripMenuItem,
            this.toolStripMenuItem11,
            this.editToolStripMenuItem,
            this.toolStripMenuItem15,
            this.measureToolStripMenuItem2,
            this.alignToolStripMenuItem,
            this.analyzeToolStripMenuItem1});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
			// 
			// addToolStripMenuItem
			// 
			resources.ApplyResources(this.addToolStripMenuItem, "addToolStripMenuItem");
			this.addToolStripMenuItem.Name = "addToolStripMenuItem";
			this.addToolStripMenuItem.Click += new System.EventHandler(this.addToolStripMenuItem_Click);
			// 
			// removeToolStripMenuItem
			// 
			resources.ApplyResources(this.removeToolStripMenuItem, "removeToolStripMenuItem");
			this.removeToolStripMenuItem.Name = "removeToolStripMenuItem";
			this.removeToolStripMenuItem.Click += new System.EventHandler(this.removeToolStripMenuItem_Click);
			// 
			// toolStripMenuItem11
			// 
			this.toolStripMenuItem11.Name = "toolStripMenuItem11";
			resources.ApplyResources(this.toolStripMenuItem11, "toolStripMenuItem11");
			// 
			// editToolStripMenuItem
			// 
			resources.ApplyResources(this.editToolStripMenuItem, "editToolStripMenuItem");
			this.editToolStripMenuItem.Name = "editToolStripMenuItem";
			this.editToolStripMenuItem.Click += new System.EventHandler(this.editToolStripMenuItem_Click);
			// 
			// toolStripMenuItem15
			// 
			this.toolStripMenuItem15.Name = "toolStripMenuItem15";
			resources.ApplyResources(this.toolStripMenuItem15, "toolStripMenuItem15");
			// 
			// measureToolStripMenuItem2
			// 
			resources.ApplyResources(this.measureToolStripMenuItem2, "measureToolStripMenuItem2");
			this.measureToolStripMenuItem2.Name = "measureToolStripMenuItem2";
			this.measureToolStripMenuItem2.Click += new System.EventHandler(this.measureToolStripMenuItem2_Click);
			// 
			// alignToolStripMenuItem
			// 
			resources.ApplyResources(this.alignToolStripMenuItem, "alignToolStripMenuItem");
			this.alignToolStripMenuItem.Name = "alignToolStripMenuItem";
			this.alignToolStripMenuItem.Click += new System.EventHandler(this.alignToolStripMenuItem_Click);
			// 
			// analyzeToolStripMenuItem1
			// 
			resources.ApplyResources(this.analyzeToolStripMenuItem1, "analyzeToolStripMenuItem1");
			this.analyzeToolStripMenuItem1.Name = "analyzeToolStripMenuItem1";
			this.analyzeToolStripMenuItem1.Click += new System.EventHandler(this.EvaluateToolStripMenuItem_Click);
			// 
			// imageListLargeIco
			// 
			this.imageListLargeIco.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListLargeIco.ImageStream")));
			this.imageListLargeIco.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListLargeIco.Images.SetKeyName(0, "Gear72.png");
			this.imageListLargeIco.Images.SetKeyName(1, "IntGear.png");
			this.imageListLargeIco.Images.SetKeyName(2, "BevelGear002.png");
			// 
			// imageListSmallIco
			// 
			this.imageListSmallIco.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListSmallIco.ImageStream")));
			this.imageListSmallIco.TransparentColor = System.Drawing.Color.Fuchsia;
			this.imageListSmallIco.Images.SetKeyName(0, "Gear16.png");
			this.imageListSmallIco.Images.SetKeyName(1, "IntGear_smallicon.png");
			this.imageListSmallIco.Images.SetKeyName(2, "UpArrowIco1.bmp");
			this.imageListSmallIco.Images.SetKeyName(3, "DownArrowIco1.bmp");
			this.imageListSmallIco.Images.SetKeyName(4, "MoveDownArrow.bmp");
			this.imageListSmallIco.Images.SetKeyName(5, "MoveUpArrow.bmp");
			// 
			// splitContainer9
			// 
			resources.ApplyResources(this.splitContainer9, "splitContainer9");
			this.splitContainer9.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.splitContainer9.Name = "splitContainer9";
			// 
			// splitContainer9.Panel1
			// 
			this.splitContainer9.Panel1.Controls.Add(this.splitContainer8);
			// 
			// splitContainer9.Panel2
			// 
			this.splitContainer9.Panel2.Controls.Add(this.lblExecMessage);
			this.splitContainer9.Panel2.Controls.Add(this.progressBarMain);
			// 
			// splitContainer8
			// 
			resources.ApplyResources(this.splitContainer8, "splitContainer8");
			this.splitContainer8.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainer8.Name = "splitContainer8";
			// 
			// splitContainer8.Panel1
			// 
			this.splitContainer8.Panel1.Controls.Add(this.tableLayoutPanel2);
			this.splitContainer8.Panel1.Controls.Add(this.tableLayoutPanel1);
			// 
			// splitContainer8.Panel2
			// 
			this.splitContainer8.Panel2.Controls.Add(this.lblStatusMessage);
			// 
			// tableLayoutPanel2
			// 
			resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
			this.tableLayoutPanel2.Controls.Add(this.chkAlign, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.chkMeasure, 1, 0);
			this.tableLayoutPanel2.Controls.Add(this.chkEval, 2, 0);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			// 
			// chkAlign
			// 
			this.chkAlign.BackColor = System.Drawing.SystemColors.ControlLight;
			this.chkAlign.Checked = true;
			this.chkAlign.CheckState = System.Windows.Forms.CheckState.Checked;
			resources.ApplyResources(this.chkAlign, "chkAlign");
			this.chkAlign.ImageList = this.imageListMeasureAlign;
			this.chkAlign.Name = "chkAlign";
			this.chkAlign.UseVisualStyleBackColor = false;
			this.chkAlign.CheckedChanged += new System.EventHandler(this.chkAlign_CheckedChanged);
			// 
			// imageListMeasureAlign
			// 
			this.imageListMeasureAlign.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListMeasureAlign.ImageStream")));
			this.imageListMeasureAlign.TransparentColor = System.Drawing.Color.Fuchsia;
			this.imageListMeasureAlign.Images.SetKeyName(0, "TB_ALIGN.bmp");
			this.imageListMeasureAlign.Images.SetKeyName(1, "TB_MEASURE.bmp");
			this.imageListMeasureAlign.Images.SetKeyName(2, "TB_EVAL.bmp");
			// 
			// chkMeasure
			// 
			this.chkMeasure.BackColor = System.Drawing.SystemColors.ControlLight;
			this.chkMeasure.Checked = true;
			this.chkMeasure.CheckState = System.Windows.Forms.CheckState.Checked;
			resources.ApplyResources(this.chkMeasure, "chkMeasure");
			this.chkMeasure.ImageList = this.imageListMeasureAlign;
			this.chkMeasure.Name = "chkMeasure";
			this.chkMeasure.UseVisualStyleBackColor = false;
			this.chkMeasure.CheckedChanged += new System.EventHandler(this.chkMeasure_CheckedChanged);
			// 
			// chkEval
			// 
			this.chkEval.BackColor = System.Drawing.SystemColors.ControlLight;
			this.chkEval.Checked = true;
			this.chkEval.CheckState = System.Windows.Forms.CheckState.Checked;
			resources.ApplyResources(this.chkEval, "chkEval");
			this.chkEval.ImageList = this.imageListMeasureAlign;
			this.chkEval.Name = "chkEval";
			this.chkEval.UseVisualStyleBackColor = false;
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.btnContinue, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.btnStop, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.btnCancel, 2, 0);
			this.tableLayoutPanel1.Controls.Add(this.btnEraseHit, 3, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// btnContinue
			// 
			resources.ApplyResources(this.btnContinue, "btnContinue");
			this.btnContinue.ImageList = this.imageListExecutionIcon;
			this.btnContinue.Name = "btnContinue";
			this.btnContinue.UseVisualStyleBackColor = true;
			this.btnContinue.Click += new System.EventHandler(this.btnContinue_Click);
			// 
			// imageListExecutionIcon
			// 
			this.imageListExecutionIcon.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListExecutionIcon.ImageStream")));
			this.imageListExecutionIcon.TransparentColor = System.Drawing.Color.White;
			this.imageListExecutionIcon.Images.SetKeyName(0, "Play.bmp");
			this.imageListExecutionIcon.Images.SetKeyName(1, "Stop.bmp");
			this.imageListExecutionIcon.Images.SetKeyName(2, "Pause.bmp");
			this.imageListExecutionIcon.Images.SetKeyName(3, "Pause1.bmp");
			// 
			// btnStop
			// 
			resources.ApplyResources(this.btnStop, "btnStop");
			this.btnStop.ImageList = this.imageListExecutionIcon;
			this.btnStop.Name = "btnStop";
			this.btnStop.UseVisualStyleBackColor = true;
			this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.ImageList = this.imageListExecutionIcon;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnEraseHit
			// 
			resources.ApplyResources(this.btnEraseHit, "btnEraseHit");
			this.btnEraseHit.Name = "btnEraseHit";
			this.btnEraseHit.UseVisualStyleBackColor = true;
			this.btnEraseHit.Click += new System.EventHandler(this.btnEraseHit_Click);
			// 
			// lblStatusMessage
			// 
			this.lblStatusMessage.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.lblStatusMessage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(this.lblStatusMessage, "lblStatusMessage");
			this.lblStatusMessage.Name = "lblStatusMessage";
			// 
			// lblExecMessage
			// 
			this.lblExecMessage.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.lblExecMessage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(this.lblExecMessage, "lblExecMessage");
			this.lblExecMessage.Name = "lblExecMessage";
			// 
			// progressBarMain
			// 
			resources.ApplyResources(this.progressBarMain, "progressBarMain");
			this.progressBarMain.Name = "progressBarMain";
			// 
			// label7
			// 
			this.label7.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			// 
			// toolStrip2
			// 
			this.toolStrip2.BackColor = System.Drawing.SystemColors.ControlLight;
			this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonDown,
            this.toolStripSeparator5,
            this.toolStripButtonFolder,
            this.toolStripComboBoxActivePath,
            this.toolStripButtonNew,
            this.toolStripButtonDelete,
            this.toolStripSeparator6,
            this.toolStripDropDownButtonCtnViews});
			resources.ApplyResources(this.toolStrip2, "toolStrip2");
			this.toolStrip2.Name = "toolStrip2";
			this.toolStrip2.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			// 
			// toolStripButtonDown
			// 
			this.toolStripButtonDown.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.toolStripButtonDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.toolStripButtonDown, "toolStripButtonDown");
			this.toolStripButtonDown.Name = "toolStripButtonDown";
			this.toolStripButtonDown.Click += new System.EventHandler(this.toolStripButtonDown_Click);
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
			// 
			// toolStripButtonFolder
			// 
			this.toolStripButtonFolder.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			resources.ApplyResources(this.toolStripButtonFolder, "toolStripButtonFolder");
			this.toolStripButtonFolder.Name = "toolStripButtonFolder";
			this.toolStripButtonFolder.Click += new System.EventHandler(this.toolStripButtonFolder_Click);
			// 
			// toolStripComboBoxActivePath
			// 
			this.toolStripComboBoxActivePath.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			resources.ApplyResources(this.toolStripComboBoxActivePath, "toolStripComboBoxActivePath");
			this.toolStripComboBoxActivePath.Name = "toolStripComboBoxActivePath";
			this.toolStripComboBoxActivePath.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBoxActivePath_SelectedIndexChanged);
			this.toolStripComboBoxActivePath.KeyDown += new System.Windows.Forms.KeyEventHandler(this.toolStripComboBoxActivePath_KeyDown);
			// 
			// toolStripButtonNew
			// 
			resources.ApplyResources(this.toolStripButtonNew, "toolStripButtonNew");
			this.toolStripButtonNew.Name = "toolStripButtonNew";
			this.toolStripButtonNew.Click += new System.EventHandler(this.toolStripButtonNew_Click);
			// 
			// toolStripButtonDelete
			// 
			resources.ApplyResources(this.toolStripButtonDelete, "toolStripButtonDelete");
			this.toolStripButtonDelete.Name = "toolStripButtonDelete";
			this.toolStripButtonDelete.Click += new System.EventHandler(this.toolStripButtonDelete_Click);
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
			// 
			// toolStripDropDownButtonCtnViews
			// 
			this.toolStripDropDownButtonCtnViews.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1CtnLargeIco,
            this.toolStripMenuItem1CtnSmallIcon,
            this.toolStripSeparator7,
            this.toolStripMenuItem1CtnList,
            this.toolStripSeparator8,
            this.toolStripMenuItem1CtnDetail,
            this.toolStripSeparator9,
            this.toolStripMenuItem1CtnTiles});
			resources.ApplyResources(this.toolStripDropDownButtonCtnViews, "toolStripDropDownButtonCtnViews");
			this.toolStripDropDownButtonCtnViews.Name = "toolStripDropDownButtonCtnViews";
			// 
			// toolStripMenuItem1CtnLargeIco
			// 
			this.toolStripMenuItem1CtnLargeIco.Checked = true;
			this.toolStripMenuItem1CtnLargeIco.CheckState = System.Windows.Forms.CheckState.Checked;
			this.toolStripMenuItem1CtnLargeIco.Name = "toolStripMenuItem1CtnLargeIco";
			resources.ApplyResources(this.toolStripMenuItem1CtnLargeIco, "toolStripMenuItem1CtnLargeIco");
			this.toolStripMenuItem1CtnLargeIco.Click += new System.EventHandler(this.toolStripMenuItem1CtnLargeIco_Click);
			// 
			// toolStripMenuItem1CtnSmallIcon
			// 
			this.toolStripMenuItem1CtnSmallIcon.Name = "toolStripMenuItem1CtnSmallIcon";
			resources.ApplyResources(this.toolStripMenuItem1CtnSmallIcon, "toolStripMenuItem1CtnSmallIcon");
			this.toolStripMenuItem1CtnSmallIcon.Click += new System.EventHandler(this.toolStripMenuItem1CtnSmallIcon_Click);
			// 
			// toolStripSeparator7
			// 
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
			// 
			// toolStripMenuItem1CtnList
			// 
			this.toolStripMenuItem1CtnList.Name = "toolStripMenuItem1CtnList";
			resources.ApplyResources(this.toolStripMenuItem1CtnList, "toolStripMenuItem1CtnList");
			this.toolStripMenuItem1CtnList.Click += new System.EventHandler(this.toolStripMenuItem1CtnList_Click);
			// 
			// toolStripSeparator8
			// 
			this.toolStripSeparator8.Name = "toolStripSeparator8";
			resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
			// 
			// toolStripMenuItem1CtnDetail
			// 
			this.toolStripMenuItem1CtnDetail.Name = "toolStripMenuItem1CtnDetail";
			resources.ApplyResources(this.toolStripMenuItem1CtnDetail, "toolStripMenuItem1CtnDetail");
			this.toolStripMenuItem1CtnDetail.Click += new System.EventHandler(this.toolStripMenuItem1CtnDetail_Click);
			// 
			// toolStripSeparator9
			// 
			this.toolStripSeparator9.Name = "toolStripSeparator9";
			resources.ApplyResources(this.toolStripSeparator9, "toolStripSeparator9");
			// 
			// toolStripMenuItem1CtnTiles
			// 
			this.toolStripMenuItem1CtnTiles.Name = "toolStripMenuItem1CtnTiles";
			resources.ApplyResources(this.toolStripMenuItem1CtnTiles, "toolStripMenuItem1CtnTiles");
			this.toolStripMenuItem1CtnTiles.Click += new System.EventHandler(this.toolStripMenuItem1CtnTiles_Click);
			// 
			// toolStrip1
			// 
			this.toolStrip1.BackColor = System.Drawing.SystemColors.ControlLight;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonAdd,
            this.toolStripButtonRemove,
            this.toolStripButtonEdit,
            this.toolStripSeparator3,
            this.toolStripDropDownButton1,
            this.toolStripSeparator10,
            this.toolStripButtonSaveFile,
            this.toolStripButtonMeasure,
            this.toolStripButtonAlign,
            this.toolStripButtonEvaluate,
            this.toolStripButtonUpDown,
            this.toolStripSeparator11});
			resources.ApplyResources(this.toolStrip1, "toolStrip1");
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			// 
			// toolStripButtonAdd
			// 
			resources.ApplyResources(this.toolStripButtonAdd, "toolStripButtonAdd");
			this.toolStripButtonAdd.Name = "toolStripButtonAdd";
			this.toolStripButtonAdd.Click += new System.EventHandler(this.toolStripButtonAdd_Click);
			// 
			// toolStripButtonRemove
			// 
			resources.ApplyResources(this.toolStripButtonRemove, "toolStripButtonRemove");
			this.toolStripButtonRemove.Name = "toolStripButtonRemove";
			this.toolStripButtonRemove.Click += new System.EventHandler(this.toolStripButtonRemove_Click);
			// 
			// toolStripButtonEdit
			// 
			resources.ApplyResources(this.toolStripButtonEdit, "toolStripButtonEdit");
			this.toolStripButtonEdit.Name = "toolStripButtonEdit";
			this.toolStripButtonEdit.Click += new System.EventHandler(this.toolStripButtonEdit_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
			// 
			// toolStripDropDownButton1
			// 
			this.toolStripDropDownButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.largeIconsToolStripMenuItem,
            this.smallIconsToolStripMenuItem,
            this.toolStripMenuItem7,
            this.listToolStripMenuItem,
            this.toolStripMenuItem8,
            this.detailsToolStripMenuItem,
            this.toolStripMenuItem10,
            this.tilesToolStripMenuItem});
			resources.ApplyResources(this.toolStripDropDownButton1, "toolStripDropDownButton1");
			this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
			// 
			// largeIconsToolStripMenuItem
			// 
			this.largeIconsToolStripMenuItem.Checked = true;
			this.largeIconsToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.largeIconsToolStripMenuItem.Name = "largeIconsToolStripMenuItem";
			resources.ApplyResources(this.largeIconsToolStripMenuItem, "largeIconsToolStripMenuItem");
			this.largeIconsToolStripMenuItem.Click += new System.EventHandler(this.largeIconsToolStripMenuItem_Click);
			// 
			// smallIconsToolStripMenuItem
			// 
			this.smallIconsToolStripMenuItem.Name = "smallIconsToolStripMenuItem";
			resources.ApplyResources(this.smallIconsToolStripMenuItem, "smallIconsToolStripMenuItem");
			this.smallIconsToolStripMenuItem.Click += new System.EventHandler(this.smallIconsToolStripMenuItem_Click);
			// 
			// toolStripMenuItem7
			// 
			this.toolStripMenuItem7.Name = "toolStripMenuItem7";
			resources.ApplyResources(this.toolStripMenuItem7, "toolStripMenuItem7");
			// 
			// listToolStripMenuItem
			// 
			this.listToolStripMenuItem.Name = "listToolStripMenuItem";
			resources.ApplyResources(this.listToolStripMenuItem, "listToolStripMenuItem");
			this.listToolStripMenuItem.Click += new System.EventHandler(this.listToolStripMenuItem_Click);
			// 
			// toolStripMenuItem8
			// 
			this.toolStripMenuItem8.Name = "toolStripMenuItem8";
			resources.ApplyResources(this.toolStripMenuItem8, "toolStripMenuItem8");
			// 
			// detailsToolStripMenuItem
			// 
			this.detailsToolStripMenuItem.Name = "detailsToolStripMenuItem";
			resources.ApplyResources(this.detailsToolStripMenuItem, "detailsToolStripMenuItem");
			this.detailsToolStripMenuItem.Click += new System.EventHandler(this.detailsToolStripMenuItem_Click);
			// 
			// toolStripMenuItem10
			// 
			this.toolStripMenuItem10.Name = "toolStripMenuItem10";
			resources.ApplyResources(this.toolStripMenuItem10, "toolStripMenuItem10");
			// 
			// tilesToolStripMenuItem
			// 
			this.tilesToolStripMenuItem.Name = "tilesToolStripMenuItem";
			resources.ApplyResources(this.tilesToolStripMenuItem, "tilesToolStripMenuItem");
			this.tilesToolStripMenuItem.Click += new System.EventHandler(this.tilesToolStripMenuItem_Click);
			// 
			// toolStripSeparator10
			// 
			this.toolStripSeparator10.Name = "toolStripSeparator10";
			resources.ApplyResources(this.toolStripSeparator10, "toolStripSeparator10");
			// 
			// toolStripButtonSaveFile
			// 
			resources.ApplyResources(this.toolStripButtonSaveFile, "toolStripButtonSaveFile");
			this.toolStripButtonSaveFile.Name = "toolStripButtonSaveFile";
			this.toolStripButtonSaveFile.Click += new System.EventHandler(this.toolStripButtonSaveFile_Click);
			// 
			// toolStripButtonMeasure
			// 
			resources.ApplyResources(this.toolStripButtonMeasure, "toolStripButtonMeasure");
			this.toolStripButtonMeasure.Name = "toolStripButtonMeasure";
			this.toolStripButtonMeasure.Click += new System.EventHandler(this.toolStripButtonMeasure_Click);
			// 
			// toolStripButtonAlign
			// 
			resources.ApplyResources(this.toolStripButtonAlign, "toolStripButtonAlign");
			this.toolStripButtonAlign.Name = "toolStripButtonAlign";
			this.toolStripButtonAlign.Click += new System.EventHandler(this.toolStripButtonAlign_Click);
			// 
			// toolStripButtonEvaluate
			// 
			resources.ApplyResources(this.toolStripButtonEvaluate, "toolStripButtonEvaluate");
			this.toolStripButtonEvaluate.Name = "toolStripButtonEvaluate";
			this.toolStripButtonEvaluate.Click += new System.EventHandler(this.toolStripButtonAnalyze_Click);
			// 
			// toolStripButtonUpDown
			// 
			this.toolStripButtonUpDown.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.toolStripButtonUpDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.toolStripButtonUpDown, "toolStripButtonUpDown");
			this.toolStripButtonUpDown.Name = "toolStripButtonUpDown";
			this.toolStripButtonUpDown.Click += new System.EventHandler(this.toolStripButtonUpDown_Click);
			// 
			// toolStripSeparator11
			// 
			this.toolStripSeparator11.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.toolStripSeparator11.Name = "toolStripSeparator11";
			resources.ApplyResources(this.toolStripSeparator11, "toolStripSeparator11");
			// 
			// listViewContainerFile
			// 
			this.listViewContainerFile.BackColor = System.Drawing.Color.Honeydew;
			this.listViewContainerFile.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderFileName,
            this.columnHeaderSize,
            this.columnHeaderDateModified});
			this.listViewContainerFile.ContextMenuStrip = this.contextMenuStrip2;
			resources.ApplyResources(this.listViewContainerFile, "listViewContainerFile");
			this.listViewContainerFile.LargeImageList = this.imageListCtnLargeIcon;
			this.listViewContainerFile.Name = "listViewContainerFile";
			this.listViewContainerFile.SmallImageList = this.imageListCtnSmallIcon;
			this.listViewContainerFile.UseCompatibleStateImageBehavior = false;
			this.listViewContainerFile.DoubleClick += new System.EventHandler(this.listViewContainerFile_DoubleClick);
			this.listViewContainerFile.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listViewContainerFile_KeyDown);
			// 
			// columnHeaderFileName
			// 
			resources.ApplyResources(this.columnHeaderFileName, "columnHeaderFileName");
			// 
			// columnHeaderSize
			// 
			resources.ApplyResources(this.columnHeaderSize, "columnHeaderSize");
			// 
			// columnHeaderDateModified
			// 
			resources.ApplyResources(this.columnHeaderDateModified, "columnHeaderDateModified");
			// 
			// contextMenuStrip2
			// 
			this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.viewsToolStripMenuItem,
            this.toolStripMenuItem13,
            this.newToolStripMenuItemNew,
            this.deleteToolStripMenuItem});
			this.contextMenuStrip2.Name = "contextMenuStrip2";
			resources.ApplyResources(this.contextMenuStrip2, "contextMenuStrip2");
			// 
			// viewsToolStripMenuItem
			// 
			this.viewsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.largeIconsToolStripMenuItem1,
            this.smallIconsToolStripMenuItem1,
            this.toolStripMenuItem14,
            this.listToolStripMenuItem1,
            this.detailsToolStripMenuItem1,
            this.tilesToolStripMenuItem1});
			this.viewsToolStripMenuItem.Name = "viewsToolStripMenuItem";
			resources.ApplyResources(this.viewsToolStripMenuItem, "viewsToolStripMenuItem");
			// 
			// largeIconsToolStripMenuItem1
			// 
			this.largeIconsToolStripMenuItem1.Name = "largeIconsToolStripMenuItem1";
			resources.ApplyResources(this.largeIconsToolStripMenuItem1, "largeIconsToolStripMenuItem1");
			this.largeIconsToolStripMenuItem1.Click += new System.EventHandler(this.largeIconsToolStripMenuItem1_Click);
			// 
			// smallIconsToolStripMenuItem1
			// 
			this.smallIconsToolStripMenuItem1.Name = "smallIconsToolStripMenuItem1";
			resources.ApplyResources(this.smallIconsToolStripMenuItem1, "smallIconsToolStripMenuItem1");
			this.smallIconsToolStripMenuItem1.Click += new System.EventHandler(this.smallIconsToolStripMenuItem1_Click);
			// 
			// toolStripMenuItem14
			// 
			this.toolStripMenuItem14.Name = "toolStripMenuItem14";
			resources.ApplyResources(this.toolStripMenuItem14, "toolStripMenuItem14");
			// 
			// listToolStripMenuItem1
			// 
			this.listToolStripMenuItem1.Name = "listToolStripMenuItem1";
			resources.ApplyResources(this.listToolStripMenuItem1, "listToolStripMenuItem1");
			this.listToolStripMenuItem1.Click += new System.EventHandler(this.listToolStripMenuItem1_Click);
			// 
			// detailsToolStripMenuItem1
			// 
			this.detailsToolStripMenuItem1.Name = "detailsToolStripMenuItem1";
			resources.ApplyResources(this.detailsToolStripMenuItem1, "detailsToolStripMenuItem1");
			this.detailsToolStripMenuItem1.Click += new System.EventHandler(this.detailsToolStripMenuItem1_Click);
			// 
			// tilesToolStripMenuItem1
			// 
			this.tilesToolStripMenuItem1.Name = "tilesToolStripMenuItem1";
			resources.ApplyResources(this.tilesToolStripMenuItem1, "tilesToolStripMenuItem1");
			this.tilesToolStripMenuItem1.Click += new System.EventHandler(this.tilesToolStripMenuItem1_Click);
			// 
			// toolStripMenuItem13
			// 
			this.toolStripMenuItem13.Name = "toolStripMenuItem13";
			resources.ApplyResources(this.toolStripMenuItem13, "toolStripMenuItem13");
			// 
			// newToolStripMenuItemNew
			// 
			resources.ApplyResources(this.newToolStripMenuItemNew, "newToolStripMenuItemNew");
			this.newToolStripMenuItemNew.Name = "newToolStripMenuItemNew";
			// 
			// deleteToolStripMenuItem
			// 
			resources.ApplyResources(this.deleteToolStripMenuItem, "deleteToolStripMenuItem");
			this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
			this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
			// 
			// imageListCtnLargeIcon
			// 
			this.imageListCtnLargeIcon.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListCtnLargeIcon.ImageStream")));
			this.imageListCtnLargeIcon.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListCtnLargeIcon.Images.SetKeyName(0, "CtnFileIcon.png");
			// 
			// imageListCtnSmallIcon
			// 
			this.imageListCtnSmallIcon.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListCtnSmallIcon.ImageStream")));
			this.imageListCtnSmallIcon.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListCtnSmallIcon.Images.SetKeyName(0, "CtnFileIcon_small.png");
			// 
			// tsMain
			// 
			this.tsMain.BackColor = System.Drawing.SystemColors.ControlLight;
			resources.ApplyResources(this.tsMain, "tsMain");
			this.tsMain.ImageScalingSize = new System.Drawing.Size(55, 45);
			this.tsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbNew,
            this.tsbOpen,
            this.tsbSave,
            this.toolStripSeparator1,
            this.tsbMeasure,
            this.tsbAlign,
            this.tsbAnalyze,
            this.toolStripSeparator2,
            this.tsbProbe,
            this.toolStripSeparator4,
            this.tsbHelp});
			this.tsMain.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
			this.tsMain.Name = "tsMain";
			this.tsMain.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			// 
			// tsbNew
			// 
			resources.ApplyResources(this.tsbNew, "tsbNew");
			this.tsbNew.Name = "tsbNew";
			this.tsbNew.Click += new System.EventHandler(this.tsbNew_Click);
			this.tsbNew.MouseEnter += new System.EventHandler(this.tsbToolBarButton_MouseEnter);
			// 
			// tsbOpen
			// 
			resources.ApplyResources(this.tsbOpen, "tsbOpen");
			this.tsbOpen.Name = "tsbOpen";
			this.tsbOpen.Click += new System.EventHandler(this.tsbOpen_Click);
			this.tsbOpen.MouseEnter += new System.EventHandler(this.tsbToolBarButton_MouseEnter);
			// 
			// tsbSave
			// 
			resources.ApplyResources(this.tsbSave, "tsbSave");
			this.tsbSave.Name = "tsbSave";
			this.tsbSave.Click += new System.EventHandler(this.tsbSave_Click);
			this.tsbSave.MouseEnter += new System.EventHandler(this.tsbToolBarButton_MouseEnter);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			// 
			// tsbMeasure
			// 
			resources.ApplyResources(this.tsbMeasure, "tsbMeasure");
			this.tsbMeasure.Name = "tsbMeasure";
			this.tsbMeasure.Click += new System.EventHandler(this.tsbMeasure_Click);
			// 
			// tsbAlign
			// 
			resources.ApplyResources(this.tsbAlign, "tsbAlign");
			this.tsbAlign.Name = "tsbAlign";
			this.tsbAlign.Click += new System.EventHandler(this.tsbAlign_Click);
			// 
			// tsbAnalyze
			// 
			resources.ApplyResources(this.tsbAnalyze, "tsbAnalyze");
			this.tsbAnalyze.Name = "tsbAnalyze";
			this.tsbAnalyze.Click += new System.EventHandler(this.tsbEvaluate_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
			// 
			// tsbProbe
			// 
			resources.ApplyResources(this.tsbProbe, "tsbProbe");
			this.tsbProbe.Name = "tsbProbe";
			this.tsbProbe.Click += new System.EventHandler(this.tsbProbe_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
			// 
			// tsbHelp
			// 
			resources.ApplyResources(this.tsbHelp, "tsbHelp");
			this.tsbHelp.Name = "tsbHelp";
			this.tsbHelp.Click += new System.EventHandler(this.tsbHelp_Click);
			// 
			// menuStripMain
			// 
			this.menuStripMain.BackColor = System.Drawing.SystemColors.ControlLight;
			resources.ApplyResources(this.menuStripMain, "menuStripMain");
			this.menuStripMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Visible;
			this.menuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.measureToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.helpToolStripMenuItem});
			this.menuStripMain.Name = "menuStripMain";
			this.menuStripMain.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripMenuItem,
            this.openToolStripMenuItem,
            this.saveToolStripMenuItem,
            this.toolStripMenuItem4,
            this.exitToolStripMenuItem});
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			resources.ApplyResources(this.fileToolStripMenuItem, "fileToolStripMenuItem");
			// 
			// newToolStripMenuItem
			// 
			resources.ApplyResources(this.newToolStripMenuItem, "newToolStripMenuItem");
			this.newToolStripMenuItem.Name = "newToolStripMenuItem";
			this.newToolStripMenuItem.Click += new System.EventHandler(this.tsbNew_Click);
			// 
			// openToolStripMenuItem
			// 
			resources.ApplyResources(this.openToolStripMenuItem, "openToolStripMenuItem");
			this.openToolStripMenuItem.Name = "openToolStripMenuItem";
			this.openToolStripMenuItem.Click += new System.EventHandler(this.tsbOpen_Click);
			// 
			// saveToolStripMenuItem
			// 
			resources.ApplyResources(this.saveToolStripMenuItem, "saveToolStripMenuItem");
			this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
			this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
			// 
			// toolStripMenuItem4
			// 
			this.toolStripMenuItem4.Name = "toolStripMenuItem4";
			resources.ApplyResources(this.toolStripMenuItem4, "toolStripMenuItem4");
			// 
			// exitToolStripMenuItem
			// 
			this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
			resources.ApplyResources(this.exitToolStripMenuItem, "exitToolStripMenuItem");
			this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
			// 
			// measureToolStripMenuItem
			// 
			this.measureToolStripMenuItem.Checked = true;
			this.measureToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.measureToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.measureToolStripMenuItem1,
            this.analyzeToolStripMenuItem,
            this.toolStripMenuItem9,
            this.probeCalibrationToolStripMenuItem,
            this.alignmentCreationToolStripMenuItem,
            this.toolStripMenuItem3,
            this.programerModeToolStripMenuItem});
			this.measureToolStripMenuItem.Name = "measureToolStripMenuItem";
			resources.ApplyResources(this.measureToolStripMenuItem, "measureToolStripMenuItem");
			// 
			// measureToolStripMenuItem1
			// 
			this.measureToolStripMenuItem1.Name = "measureToolStripMenuItem1";
			resources.ApplyResources(this.measureToolStripMenuItem1, "measureToolStripMenuItem1");
			this.measureToolStripMenuItem1.Click += new System.EventHandler(this.tsbMeasure_Click);
			// 
			// analyzeToolStripMenuItem
			// 
			this.analyzeToolStripMenuItem.Name = "analyzeToolStripMenuItem";
			resources.ApplyResources(this.analyzeToolStripMenuItem, "analyzeToolStripMenuItem");
			this.analyzeToolStripMenuItem.Click += new System.EventHandler(this.tsbEvaluate_Click);
			// 
			// toolStripMenuItem9
			// 
			this.toolStripMenuItem9.Name = "toolStripMenuItem9";
			resources.ApplyResources(this.toolStripMenuItem9, "toolStripMenuItem9");
			// 
			// probeCalibrationToolStripMenuItem
			// 
			this.probeCalibrationToolStripMenuItem.Name = "probeCalibrationToolStripMenuItem";
			resources.ApplyResources(this.probeCalibrationToolStripMenuItem, "probeCalibrationToolStripMenuItem");
			this.probeCalibrationToolStripMenuItem.Tag = "";
			this.probeCalibrationToolStripMenuItem.Click += new System.EventHandler(this.tsbProbe_Click);
			// 
			// alignmentCreationToolStripMenuItem
			// 
			this.alignmentCreationToolStripMenuItem.Name = "alignmentCreationToolStripMenuItem";
			resources.ApplyResources(this.alignmentCreationToolStripMenuItem, "alignmentCreationToolStripMenuItem");
			this.alignmentCreationToolStripMenuItem.Click += new System.EventHandler(this.tsbAlign_Click);
			// 
			// toolStripMenuItem3
			// 
			this.toolStripMenuItem3.Name = "toolStripMenuItem3";
			resources.ApplyResources(this.toolStripMenuItem3, "toolStripMenuItem3");
			// 
			// programerModeToolStripMenuItem
			// 
			this.programerModeToolStripMenuItem.Name = "programerModeToolStripMenuItem";
			resources.ApplyResources(this.programerModeToolStripMenuItem, "programerModeToolStripMenuItem");
			this.programerModeToolStripMenuItem.Click += new System.EventHandler(this.programerModeToolStripMenuItem_Click);
			// 
			// viewToolStripMenuItem
			// 
			this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusbarToolStripMenuItem,
            this.toolbarToolStripMenuItem,
            this.toolStripMenuItem2,
            this.pcdmisWindowToolStripMenuItem,
            this.resetToolStripMenuItem});
			this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
			resources.ApplyResources(this.viewToolStripMenuItem, "viewToolStripMenuItem");
			// 
			// statusbarToolStripMenuItem
			// 
			this.statusbarToolStripMenuItem.Checked = true;
			this.statusbarToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.statusbarToolStripMenuItem.Name = "statusbarToolStripMenuItem";
			resources.ApplyResources(this.statusbarToolStripMenuItem, "statusbarToolStripMenuItem");
			this.statusbarToolStripMenuItem.Click += new System.EventHandler(this.statusbarToolStripMenuItem_Click);
			// 
			// toolbarToolStripMenuItem
			// 
			this.toolbarToolStripMenuItem.Checked = true;
			this.toolbarToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.toolbarToolStripMenuItem.Name = "toolbarToolStripMenuItem";
			resources.ApplyResources(this.toolbarToolStripMenuItem, "toolbarToolStripMenuItem");
			this.toolbarToolStripMenuItem.Click += new System.EventHandler(this.toolbarToolStripMenuItem_Click);
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
			// 
			// pcdmisWindowToolStripMenuItem
			// 
			this.pcdmisWindowToolStripMenuItem.Name = "pcdmisWindowToolStripMenuItem";
			resources.ApplyResources(this.pcdmisWindowToolStripMenuItem, "pcdmisWindowToolStripMenuItem");
			this.pcdmisWindowToolStripMenuItem.Click += new System.EventHandler(this.pcdmisWindowToolStripMenuItem_Click);
			// 
			// resetToolStripMenuItem
			// 
			this.resetToolStripMenuItem.Name = "resetToolStripMenuItem";
			resources.ApplyResources(this.resetToolStripMenuItem, "resetToolStripMenuItem");
			// 
			// helpToolStripMenuItem
			// 
			this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contentsAndIndexToolStripMenuItem,
            this.toolStripMenuItem12,
            this.aboutPCDMISGEARToolStripMenuItem});
			this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
			resources.ApplyResources(this.helpToolStripMenuItem, "helpToolStripMenuItem");
			// 
			// contentsAndIndexToolStripMenuItem
			// 
			resources.ApplyResources(this.contentsAndIndexToolStripMenuItem, "contentsAndIndexToolStripMenuItem");
			this.contentsAndIndexToolStripMenuItem.Name = "contentsAndIndexToolStripMenuItem";
			this.contentsAndIndexToolStripMenuItem.Click += new System.EventHandler(this.contentsAndIndexToolStripMenuItem_Click);
			// 
			// toolStripMenuItem12
			// 
			this.toolStripMenuItem12.Name = "toolStripMenuItem12";
			resources.ApplyResources(this.toolStripMenuItem12, "toolStripMenuItem12");
			// 
			// aboutPCDMISGEARToolStripMenuItem
			// 
			this.aboutPCDMISGEARToolStripMenuItem.Name = "aboutPCDMISGEARToolStripMenuItem";
			resources.ApplyResources(this.aboutPCDMISGEARToolStripMenuItem, "aboutPCDMISGEARToolStripMenuItem");
			this.aboutPCDMISGEARToolStripMenuItem.Click += new System.EventHandler(this.aboutPCDMISGEARToolStripMenuItem_Click);
			// 
			// statusStripMain
			// 
			this.statusStripMain.BackColor = System.Drawing.SystemColors.ControlLight;
			resources.ApplyResources(this.statusStripMain, "statusStripMain");
			this.statusStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelStatus,
            this.toolStripProgressBar1,
            this.toolStripStatusLabelX,
            this.toolStripStatusLabelXCoord,
            this.toolStripStatusLabelY,
            this.toolStripStatusLabelYCoord,
            this.toolStripStatusLabelZ,
            this.toolStripStatusLabelZCoord,
            this.toolStripStatusLabelGear,
            this.toolStripStatusLabelContainer});
			this.statusStripMain.Name = "statusStripMain";
			// 
			// toolStripStatusLabelStatus
			// 
			this.toolStripStatusLabelStatus.Name = "toolStripStatusLabelStatus";
			resources.ApplyResources(this.toolStripStatusLabelStatus, "toolStripStatusLabelStatus");
			this.toolStripStatusLabelStatus.Spring = true;
			// 
			// toolStripProgressBar1
			// 
			this.toolStripProgressBar1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			resources.ApplyResources(this.toolStripProgressBar1, "toolStripProgressBar1");
			this.toolStripProgressBar1.Margin = new System.Windows.Forms.Padding(10, 4, 10, 4);
			this.toolStripProgressBar1.Name = "toolStripProgressBar1";
			this.toolStripProgressBar1.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
			this.toolStripProgressBar1.Step = 1;
			this.toolStripProgressBar1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
			// 
			// toolStripStatusLabelX
			// 
			this.toolStripStatusLabelX.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
			this.toolStripStatusLabelX.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
			this.toolStripStatusLabelX.Name = "toolStripStatusLabelX";
			resources.ApplyResources(this.toolStripStatusLabelX, "toolStripStatusLabelX");
			// 
			// toolStripStatusLabelXCoord
			// 
			resources.ApplyResources(this.toolStripStatusLabelXCoord, "toolStripStatusLabelXCoord");
			this.toolStripStatusLabelXCoord.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripStatusLabelXCoord.Margin = new System.Windows.Forms.Padding(0, 3, 4, 2);
			this.toolStripStatusLabelXCoord.Name = "toolStripStatusLabelXCoord";
			// 
			// toolStripStatusLabelY
			// 
			this.toolStripStatusLabelY.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
			this.toolStripStatusLabelY.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
			this.toolStripStatusLabelY.Name = "toolStripStatusLabelY";
			resources.ApplyResources(this.toolStripStatusLabelY, "toolStripStatusLabelY");
			// 
			// toolStripStatusLabelYCoord
			// 
			resources.ApplyResources(this.toolStripStatusLabelYCoord, "toolStripStatusLabelYCoord");
			this.toolStripStatusLabelYCoord.Margin = new System.Windows.Forms.Padding(0, 3, 4, 2);
			this.toolStripStatusLabelYCoord.Name = "toolStripStatusLabelYCoord";
			// 
			// toolStripStatusLabelZ
			// 
			this.toolStripStatusLabelZ.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
			this.toolStripStatusLabelZ.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
			this.toolStripStatusLabelZ.Name = "toolStripStatusLabelZ";
			resources.ApplyResources(this.toolStripStatusLabelZ, "toolStripStatusLabelZ");
			// 
			// toolStripStatusLabelZCoord
			// 
			resources.ApplyResources(this.toolStripStatusLabelZCoord, "toolStripStatusLabelZCoord");
			this.toolStripStatusLabelZCoord.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
			this.toolStripStatusLabelZCoord.Margin = new System.Windows.Forms.Padding(0, 3, 6, 2);
			this.toolStripStatusLabelZCoord.Name = "toolStripStatusLabelZCoord";
			// 
			// toolStripStatusLabelGear
			// 
			this.toolStripStatusLabelGear.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
			this.toolStripStatusLabelGear.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
			this.toolStripStatusLabelGear.Name = "toolStripStatusLabelGear";
			resources.ApplyResources(this.toolStripStatusLabelGear, "toolStripStatusLabelGear");
			// 
			// toolStripStatusLabelContainer
			// 
			this.toolStripStatusLabelContainer.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
			this.toolStripStatusLabelContainer.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
			this.toolStripStatusLabelContainer.Name = "toolStripStatusLabelContainer";
			resources.ApplyResources(this.toolStripStatusLabelContainer, "toolStripStatusLabelContainer");
			// 
			// imageListToolIcon
			// 
			this.imageListToolIcon.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListToolIcon.ImageStream")));
			this.imageListToolIcon.TransparentColor = System.Drawing.Color.Magenta;
			this.imageListToolIcon.Images.SetKeyName(0, "TB_MEASURE.bmp");
			this.imageListToolIcon.Images.SetKeyName(1, "TB_ALIGN.bmp");
			this.imageListToolIcon.Images.SetKeyName(2, "TB_EVAL.bmp");
			this.imageListToolIcon.Images.SetKeyName(3, "TB_NEW.bmp");
			this.imageListToolIcon.Images.SetKeyName(4, "TB_OPEN.bmp");
			this.imageListToolIcon.Images.SetKeyName(5, "TB_SAVE.bmp");
			// 
			// timer1
			// 
			this.timer1.Enabled = true;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// toolStripMenuItem18
			// 
			this.toolStripMenuItem18.Name = "toolStripMenuItem18";
			resources.ApplyResources(this.toolStripMenuItem18, "toolStripMenuItem18");
			// 
			// FormOperModeMain
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.statusStripMain);
			this.Controls.Add(this.tsMain);
			this.Controls.Add(this.menuStripMain);
			this.MainMenuStrip = this.menuStripMain;
			this.Name = "FormOperModeMain";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormOperModeMain_FormClosed);
			this.Load += new System.EventHandler(this.FormOperModeMain_Load);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			this.splitContainer2.Panel1.ResumeLayout(false);
			this.splitContainer2.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
			this.splitContainer2.ResumeLayout(false);
			this.splitContainer4.Panel1.ResumeLayout(false);
			this.splitContainer4.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer4)).EndInit();
			this.splitContainer4.ResumeLayout(false);
			this.splitContainer3.Panel1.ResumeLayout(false);
			this.splitContainer3.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).EndInit();
			this.splitContainer3.ResumeLayout(false);
			this.splitContainerMeasuredData.Panel1.ResumeLayout(false);
			this.splitContainerMeasuredData.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainerMeasuredData)).EndInit();
			this.splitContainerMeasuredData.ResumeLayout(false);
			this.splitContainer5.Panel1.ResumeLayout(false);
			this.splitContainer5.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer5)).EndInit();
			this.splitContainer5.ResumeLayout(false);
			this.splitContainerGearShortcut.Panel1.ResumeLayout(false);
			this.splitContainerGearShortcut.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainerGearShortcut)).EndInit();
			this.splitContainerGearShortcut.ResumeLayout(false);
			this.splitContainerView.Panel1.ResumeLayout(false);
			this.splitContainerView.Panel1.PerformLayout();
			this.splitContainerView.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainerView)).EndInit();
			this.splitContainerView.ResumeLayout(false);
			this.splitContainer7.Panel1.ResumeLayout(false);
			this.splitContainer7.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer7)).EndInit();
			this.splitContainer7.ResumeLayout(false);
			this.splitContainer6.Panel1.ResumeLayout(false);
			this.splitContainer6.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer6)).EndInit();
			this.splitContainer6.ResumeLayout(false);
			this.grpInfo.ResumeLayout(false);
			this.grpInfo.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.picActiveGearIcon)).EndInit();
			this.contextMenuStrip1.ResumeLayout(false);
			this.splitContainer9.Panel1.ResumeLayout(false);
			this.splitContainer9.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer9)).EndInit();
			this.splitContainer9.ResumeLayout(false);
			this.splitContainer8.Panel1.ResumeLayout(false);
			this.splitContainer8.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer8)).EndInit();
			this.splitContainer8.ResumeLayout(false);
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.toolStrip2.ResumeLayout(false);
			this.toolStrip2.PerformLayout();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.contextMenuStrip2.ResumeLayout(false);
			this.tsMain.ResumeLayout(false);
			this.tsMain.PerformLayout();
			this.menuStripMain.ResumeLayout(false);
			this.menuStripMain.PerformLayout();
			this.statusStripMain.ResumeLayout(false);
			this.statusStripMain.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		public System.Windows.Forms.ToolStrip tsMain;
		private System.Windows.Forms.ToolStripButton tsbNew;
		private System.Windows.Forms.ToolStripButton tsbOpen;
		public System.Windows.Forms.ToolStripButton tsbSave;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		public System.Windows.Forms.ToolStripButton tsbMeasure;
		public System.Windows.Forms.ToolStripButton tsbAlign;
		public System.Windows.Forms.ToolStripButton tsbAnalyze;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		public System.Windows.Forms.ToolStripButton tsbProbe;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripButton tsbHelp;
		public System.Windows.Forms.MenuStrip menuStripMain;
		private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem newToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
		public System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
		private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem measureToolStripMenuItem;
		public System.Windows.Forms.ToolStripMenuItem measureToolStripMenuItem1;
		public System.Windows.Forms.ToolStripMenuItem analyzeToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem9;
		private System.Windows.Forms.ToolStripMenuItem probeCalibrationToolStripMenuItem;
		public System.Windows.Forms.ToolStripMenuItem alignmentCreationToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
		public System.Windows.Forms.ToolStripMenuItem statusbarToolStripMenuItem;
		public System.Windows.Forms.ToolStripMenuItem toolbarToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem contentsAndIndexToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem12;
		private System.Windows.Forms.ToolStripMenuItem aboutPCDMISGEARToolStripMenuItem;
		public System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelStatus;
		private System.Windows.Forms.ToolStripMenuItem resetToolStripMenuItem;
		public System.Windows.Forms.PropertyGrid propertyGridMain;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem pcdmisWindowToolStripMenuItem;
		private System.Windows.Forms.ColumnHeader columnHeaderTeethIndex;
		private System.Windows.Forms.ColumnHeader columnHeaderX;
		private System.Windows.Forms.ColumnHeader columnHeaderY;
		private System.Windows.Forms.ColumnHeader columnHeaderZ;
		private System.Windows.Forms.ColumnHeader columnHeaderI;
		private System.Windows.Forms.ColumnHeader columnHeaderJ;
		private System.Windows.Forms.ColumnHeader columnHeaderK;
		public System.Windows.Forms.ComboBox cboFeatItems;
		public System.Windows.Forms.ListView listViewFeatData;
		private System.Windows.Forms.ColumnHeader columnHeaderFlank;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
		private System.Windows.Forms.ToolStripMenuItem programerModeToolStripMenuItem;
		public System.Windows.Forms.ListView lstViewGearPanel;
		private System.Windows.Forms.ColumnHeader columnHeaderName;
		private System.Windows.Forms.ColumnHeader columnHeaderLocation;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.SplitContainer splitContainer2;
		private System.Windows.Forms.ComboBox cboGearList;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem addToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem removeToolStripMenuItem;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton toolStripButtonAdd;
		private System.Windows.Forms.ToolStripButton toolStripButtonRemove;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton1;
		private System.Windows.Forms.ToolStripMenuItem largeIconsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem smallIconsToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
		private System.Windows.Forms.ToolStripMenuItem detailsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem listToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem8;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem10;
		private System.Windows.Forms.ToolStripMenuItem tilesToolStripMenuItem;
		private System.Windows.Forms.ColumnHeader columnHeaderCreationTime;
		private System.Windows.Forms.ImageList imageListLargeIco;
		private System.Windows.Forms.ImageList imageListSmallIco;
		private System.Windows.Forms.Label lblLocation;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label lblSelItemName;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox grpInfo;
		private System.Windows.Forms.ImageList imageListToolIcon;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem11;
		private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
		private System.Windows.Forms.ToolStripButton toolStripButtonEdit;
		private System.Windows.Forms.Label lblDescription;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.SplitContainer splitContainerGearShortcut;
		private System.Windows.Forms.SplitContainer splitContainerView;
		private System.Windows.Forms.ListView listViewContainerFile;
		private System.Windows.Forms.ImageList imageListCtnLargeIcon;
		private System.Windows.Forms.ToolStrip toolStrip2;
		private System.Windows.Forms.ToolStripButton toolStripButtonNew;
		private System.Windows.Forms.ToolStripButton toolStripButtonDelete;
		private System.Windows.Forms.ToolStripButton toolStripButtonFolder;
		private System.Windows.Forms.ToolStripComboBox toolStripComboBoxActivePath;
		private System.Windows.Forms.ToolStripButton toolStripButtonSaveFile;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
		private System.Windows.Forms.ToolStripMenuItem newToolStripMenuItemNew;
		private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
		private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButtonCtnViews;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1CtnLargeIco;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1CtnSmallIcon;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1CtnList;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1CtnDetail;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1CtnTiles;
		private System.Windows.Forms.ImageList imageListCtnSmallIcon;
		private System.Windows.Forms.ColumnHeader columnHeaderSize;
		private System.Windows.Forms.ColumnHeader columnHeaderDateModified;
		private System.Windows.Forms.ColumnHeader columnHeaderFileName;
		private System.Windows.Forms.ToolStripMenuItem viewsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem largeIconsToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem smallIconsToolStripMenuItem1;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem14;
		private System.Windows.Forms.ToolStripMenuItem listToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem detailsToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem tilesToolStripMenuItem1;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem13;
		private System.Windows.Forms.ToolStripButton toolStripButtonMeasure;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
		private System.Windows.Forms.ToolStripButton toolStripButtonAlign;
		private System.Windows.Forms.ToolStripButton toolStripButtonEvaluate;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem15;
		private System.Windows.Forms.ToolStripMenuItem measureToolStripMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem alignToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem analyzeToolStripMenuItem1;
		private System.Windows.Forms.Label lblPropertyWindow;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.ToolStripButton toolStripButtonUpDown;
		private System.Windows.Forms.ToolStripButton toolStripButtonDown;
		private System.Windows.Forms.SplitContainer splitContainerMeasuredData;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
		private System.Windows.Forms.PictureBox picActiveGearIcon;
		public System.Windows.Forms.Button btnStop;
		private System.Windows.Forms.Button btnCancel;
		public System.Windows.Forms.Button btnContinue;
		private System.Windows.Forms.ImageList imageListExecutionIcon;
		public System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
		private System.Windows.Forms.ImageList imageListMeasureAlign;
		public System.Windows.Forms.StatusStrip statusStripMain;
		private System.Windows.Forms.CheckBox chkAlign;
		private System.Windows.Forms.CheckBox chkMeasure;
		private System.Windows.Forms.Label label7;
		public System.Windows.Forms.Label lblStatusMessage;
		public System.Windows.Forms.CheckBox chkEval;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelX;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelXCoord;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelY;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelYCoord;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelZ;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelZCoord;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem18;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelGear;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelContainer;
		private System.Windows.Forms.Button btnEraseHit;
		private System.Windows.Forms.SplitContainer splitContainer4;
		private System.Windows.Forms.SplitContainer splitContainer3;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.SplitContainer splitContainer5;
		private System.Windows.Forms.SplitContainer splitContainer6;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
		private System.Windows.Forms.SplitContainer splitContainer7;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.SplitContainer splitContainer9;
		private System.Windows.Forms.SplitContainer splitContainer8;
		public System.Windows.Forms.Label lblExecMessage;
		public System.Windows.Forms.ProgressBar progressBarMain;
	}
}
