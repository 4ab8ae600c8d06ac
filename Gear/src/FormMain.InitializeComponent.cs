/*
 * Builds the main window's menus, toolbar, status strip and docked panels, and wires their events.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading;
using System.Resources;
using System.Drawing.Printing;
namespace RalraNor.Gear
{
	public partial class FormMain : Form
	{
		/// <summary>
		/// Layout stays suspended until every control is set up and added.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.openBevelFileDlg = new System.Windows.Forms.OpenFileDialog();
            this.imageListMenu = new System.Windows.Forms.ImageList(this.components);
            this.pgsBarMain = new System.Windows.Forms.ProgressBar();
            this.dockingManagerExtender1 = new DockingManagerExtender.DockingManagerExtender(this.components);
            this.lblMessage = new System.Windows.Forms.Label();
            this.tvwParams = new System.Windows.Forms.TreeView();
            this.imageListTreeView = new System.Windows.Forms.ImageList(this.components);
            this.panelMessage = new System.Windows.Forms.Panel();
            this.statusStripMain = new System.Windows.Forms.StatusStrip();
            this.tssMessage = new System.Windows.Forms.ToolStripStatusLabel();
            this.tssActiveTip = new System.Windows.Forms.ToolStripStatusLabel();
            this.tssAlignName = new System.Windows.Forms.ToolStripStatusLabel();
            this.tssLabelX = new System.Windows.Forms.ToolStripStatusLabel();
            this.tssUpdateX = new System.Windows.Forms.ToolStripStatusLabel();
            this.tssLabelY = new System.Windows.Forms.ToolStripStatusLabel();
            this.tssUpdateY = new System.Windows.Forms.ToolStripStatusLabel();
            this.tssLabelZ = new System.Windows.Forms.ToolStripStatusLabel();
            this.tssUpdateZ = new System.Windows.Forms.ToolStripStatusLabel();
            this.tssUnits = new System.Windows.Forms.ToolStripStatusLabel();
            this.tssPCDConnected = new System.Windows.Forms.ToolStripStatusLabel();
            this.tssPcdmisVisible = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsCurrentLanguage = new System.Windows.Forms.ToolStripStatusLabel();
            this.collapsibleSplitterMessage = new NJFLib.Controls.CollapsibleSplitter();
            this.picLogo = new System.Windows.Forms.PictureBox();
            this.tsMain = new System.Windows.Forms.ToolStrip();
            this.tsbNew = new System.Windows.Forms.ToolStripButton();
            this.tsbOpen = new System.Windows.Forms.ToolStripButton();
            this.tsbSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparatorMain1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbDefine = new System.Windows.Forms.ToolStripButton();
            this.tsbAlign = new System.Windows.Forms.ToolStripButton();
            this.tsbMeasure = new System.Windows.Forms.ToolStripButton();
            this.tsbAnalyze = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparatorMain2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbProbe = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparatorMain3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbHelp = new System.Windows.Forms.ToolStripButton();
            this.menuStripMain = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemFile1 = new System.Windows.Forms.ToolStripSeparator();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemFile2 = new System.Windows.Forms.ToolStripSeparator();
            this.importToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.measuredDataFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.measuredDataExportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.masterFlankDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemFile3 = new System.Windows.Forms.ToolStripSeparator();
            this.languageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.englishToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.chineseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.germanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.spanishToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.frenchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.japaneseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.polishToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.italianToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.czechToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hungarianToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.koreanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.portugueseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.russianToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.swedishToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.turkishToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemFile4 = new System.Windows.Forms.ToolStripSeparator();
            this.recentFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemFile5 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.measureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.modifyGeometricParametersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.alignmentCreationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.measureToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.analyzeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemMeasureMenu2 = new System.Windows.Forms.ToolStripSeparator();
            this.probeCalibrationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.createMasterFlankDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemMeasureMenu3 = new System.Windows.Forms.ToolStripSeparator();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dataViewerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.browseDataFolderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.createLogFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemMeasureMenu5 = new System.Windows.Forms.ToolStripSeparator();
            this.operatorModeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.parametersTreeWindowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusWindowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusbarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolbarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem13 = new System.Windows.Forms.ToolStripSeparator();
            this.reporterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showContainerWindowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contentsAndIndexToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem12 = new System.Windows.Forms.ToolStripSeparator();
            this.aboutPCDMISGEARToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveBevelFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.timerMain = new System.Windows.Forms.Timer(this.components);
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.imageListStatusbar = new System.Windows.Forms.ImageList(this.components);
            this.imageListFlags = new System.Windows.Forms.ImageList(this.components);
            this.panelMessage.SuspendLayout();
            this.statusStripMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
            this.tsMain.SuspendLayout();
            this.menuStripMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // openBevelFileDlg
            // 
            resources.ApplyResources(this.openBevelFileDlg, "openBevelFileDlg");
            // 
            // imageListMenu
            // 
            this.imageListMenu.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListMenu.ImageStream")));
            this.imageListMenu.TransparentColor = System.Drawing.Color.Silver;
            this.imageListMenu.Images.SetKeyName(0, "");
            this.imageListMenu.Images.SetKeyName(1, "");
            this.imageListMenu.Images.SetKeyName(2, "");
            this.imageListMenu.Images.SetKeyName(3, "");
            this.imageListMenu.Images.SetKeyName(4, "");
            this.imageListMenu.Images.SetKeyName(5, "");
            this.imageListMenu.Images.SetKeyName(6, "");
            this.imageListMenu.Images.SetKeyName(7, "");
            this.imageListMenu.Images.SetKeyName(8, "");
            this.imageListMenu.Images.SetKeyName(9, "");
            this.imageListMenu.Images.SetKeyName(10, "");
            this.imageListMenu.Images.SetKeyName(11, "");
            this.imageListMenu.Images.SetKeyName(12, "");
            // 
            // pgsBarMain
            // 
            resources.ApplyResources(this.pgsBarMain, "pgsBarMain");
            this.pgsBarMain.Name = "pgsBarMain";
            // 
            // dockingManagerExtender1
            // 
            this.dockingManagerExtender1.AutomaticStatePersistence = true;
            this.dockingManagerExtender1.ContainerControl = this;
            this.dockingManagerExtender1.InnerControl = this.lblMessage;
            this.dockingManagerExtender1.OuterControl = this.lblMessage;
            this.dockingManagerExtender1.PlainTabBorder = true;
            this.dockingManagerExtender1.VisualStyle = Crownwood.Magic.Common.VisualStyle.Plain;
            // 
            // lblMessage
            // 
            this.lblMessage.BackColor = System.Drawing.Color.MintCream;
            resources.ApplyResources(this.lblMessage, "lblMessage");
            this.lblMessage.Name = "lblMessage";
            // 
            // tvwParams
            // 
            this.dockingManagerExtender1.SetADockingEnable(this.tvwParams, true);
            this.dockingManagerExtender1.SetCloseButton(this.tvwParams, false);
            this.dockingManagerExtender1.SetCloseOnHide(this.tvwParams, false);
            this.dockingManagerExtender1.SetDockingStyle(this.tvwParams, System.Windows.Forms.DockStyle.Left);
            resources.ApplyResources(this.tvwParams, "tvwParams");
            this.dockingManagerExtender1.SetFullTitle(this.tvwParams, "Parameters");
            this.tvwParams.HideSelection = false;
            this.tvwParams.HotTracking = true;
            this.dockingManagerExtender1.SetIcon(this.tvwParams, ((System.Drawing.Icon)(resources.GetObject("tvwParams.Icon"))));
            this.tvwParams.ImageList = this.imageListTreeView;
            this.tvwParams.ItemHeight = 20;
            this.tvwParams.Name = "tvwParams";
            this.dockingManagerExtender1.SetTabbedMode(this.tvwParams, true);
            this.dockingManagerExtender1.SetTitle(this.tvwParams, "Parameters");
            // 
            // imageListTreeView
            // 
            this.imageListTreeView.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListTreeView.ImageStream")));
            this.imageListTreeView.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListTreeView.Images.SetKeyName(0, "");
            this.imageListTreeView.Images.SetKeyName(1, "");
            this.imageListTreeView.Images.SetKeyName(2, "");
            this.imageListTreeView.Images.SetKeyName(3, "");
            this.imageListTreeView.Images.SetKeyName(4, "");
            this.imageListTreeView.Images.SetKeyName(5, "");
            this.imageListTreeView.Images.SetKeyName(6, "");
            this.imageListTreeView.Images.SetKeyName(7, "");
            this.imageListTreeView.Images.SetKeyName(8, "");
            this.imageListTreeView.Images.SetKeyName(9, "");
            this.imageListTreeView.Images.SetKeyName(10, "");
            this.imageListTreeView.Images.SetKeyName(11, "");
            // 
            // panelMessage
            // 
            this.dockingManagerExtender1.SetADockingEnable(this.panelMessage, false);
            this.panelMessage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dockingManagerExtender1.SetCloseButton(this.panelMessage, false);
            this.dockingManagerExtender1.SetCloseOnHide(this.panelMessage, false);
            this.panelMessage.Controls.Add(this.statusStripMain);
            this.panelMessage.Controls.Add(this.lblMessage);
            resources.ApplyResources(this.panelMessage, "panelMessage");
            this.dockingManagerExtender1.SetDockingStyle(this.panelMessage, System.Windows.Forms.DockStyle.Left);
            this.dockingManagerExtender1.SetFullTitle(this.panelMessage, "panelMessage");
            this.dockingManagerExtender1.SetIcon(this.panelMessage, null);
            this.panelMessage.Name = "panelMessage";
            this.dockingManagerExtender1.SetTabbedMode(this.panelMessage, true);
            this.dockingManagerExtender1.SetTitle(this.panelMessage, "panelMessage");
            // 
            // statusStripMain
            // 
            this.dockingManagerExtender1.SetADockingEnable(this.statusStripMain, false);
            this.dockingManagerExtender1.SetCloseButton(this.statusStripMain, false);
            this.dockingManagerExtender1.SetCloseOnHide(this.statusStripMain, false);
            this.dockingManagerExtender1.SetDockingStyle(this.statusStripMain, System.Windows.Forms.DockStyle.Left);
            resources.ApplyResources(this.statusStripMain, "statusStripMain");
            this.dockingManagerExtender1.SetFullTitle(this.statusStripMain, "statusStripMain");
            this.dockingManagerExtender1.SetIcon(this.statusStripMain, null);
            this.statusStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tssMessage,
            this.tssActiveTip,
            this.tssAlignName,
            this.tssLabelX,
            this.tssUpdateX,
            this.tssLabelY,
            this.tssUpdateY,
            this.tssLabelZ,
            this.tssUpdateZ,
            this.tssUnits,
            this.tssPCDConnected,
            this.tssPcdmisVisible,
            this.tsCurrentLanguage});
            this.statusStripMain.Name = "statusStripMain";
            this.statusStripMain.ShowItemToolTips = true;
            this.dockingManagerExtender1.SetTabbedMode(this.statusStripMain, true);
            this.dockingManagerExtender1.SetTitle(this.statusStripMain, "statusStripMain");
            // 
            // tssMessage
            // 
            this.tssMessage.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.tssMessage.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            resources.ApplyResources(this.tssMessage, "tssMessage");
            this.tssMessage.Name = "tssMessage";
            this.tssMessage.Spring = true;
            // 
            // tssActiveTip
            // 
            resources.ApplyResources(this.tssActiveTip, "tssActiveTip");
            this.tssActiveTip.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.tssActiveTip.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            this.tssActiveTip.Name = "tssActiveTip";
            // 
            // tssAlignName
            // 
            resources.ApplyResources(this.tssAlignName, "tssAlignName");
            this.tssAlignName.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.tssAlignName.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            this.tssAlignName.Name = "tssAlignName";
            // 
            // tssLabelX
            // 
            resources.ApplyResources(this.tssLabelX, "tssLabelX");
            this.tssLabelX.Name = "tssLabelX";
            // 
            // tssUpdateX
            // 
            resources.ApplyResources(this.tssUpdateX, "tssUpdateX");
            this.tssUpdateX.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.tssUpdateX.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            this.tssUpdateX.Name = "tssUpdateX";
            // 
            // tssLabelY
            // 
            resources.ApplyResources(this.tssLabelY, "tssLabelY");
            this.tssLabelY.Name = "tssLabelY";
            // 
            // tssUpdateY
            // 
            resources.ApplyResources(this.tssUpdateY, "tssUpdateY");
            this.tssUpdateY.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.tssUpdateY.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            this.tssUpdateY.Name = "tssUpdateY";
            // 
            // tssLabelZ
            // 
            resources.ApplyResources(this.tssLabelZ, "tssLabelZ");
            this.tssLabelZ.Name = "tssLabelZ";
            // 
            // tssUpdateZ
            // 
            resources.ApplyResources(this.tssUpdateZ, "tssUpdateZ");
            this.tssUpdateZ.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.tssUpdateZ.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            this.tssUpdateZ.Name = "tssUpdateZ";
            // 
            // tssUnits
            // 
            resources.ApplyResources(this.tssUnits, "tssUnits");
            this.tssUnits.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.tssUnits.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            this.tssUnits.Name = "tssUnits";
            this.tssUnits.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            // 
            // tssPCDConnected
            // 
            this.tssPCDConnected.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            this.tssPCDConnected.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tssPCDConnected, "tssPCDConnected");
            this.tssPCDConnected.Margin = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.tssPCDConnected.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.tssPCDConnected.Name = "tssPCDConnected";
            this.tssPCDConnected.Padding = new System.Windows.Forms.Padding(2, 0, 8, 0);
            // 
            // tssPcdmisVisible
            // 
            this.tssPcdmisVisible.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            this.tssPcdmisVisible.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tssPcdmisVisible, "tssPcdmisVisible");
            this.tssPcdmisVisible.Name = "tssPcdmisVisible";
            this.tssPcdmisVisible.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.tssPcdmisVisible.Click += new System.EventHandler(this.tssPcdmisVisible_Click);
            // 
            // tsCurrentLanguage
            // 
            this.tsCurrentLanguage.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            this.tsCurrentLanguage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.tsCurrentLanguage, "tsCurrentLanguage");
            this.tsCurrentLanguage.Name = "tsCurrentLanguage";
            this.tsCurrentLanguage.Padding = new System.Windows.Forms.Padding(2, 0, 8, 0);
            // 
            // collapsibleSplitterMessage
            // 
            this.dockingManagerExtender1.SetADockingEnable(this.collapsibleSplitterMessage, false);
            this.collapsibleSplitterMessage.AnimationDelay = 20;
            this.collapsibleSplitterMessage.AnimationStep = 20;
            this.collapsibleSplitterMessage.BorderStyle3D = System.Windows.Forms.Border3DStyle.Adjust;
            this.dockingManagerExtender1.SetCloseButton(this.collapsibleSplitterMessage, false);
            this.dockingManagerExtender1.SetCloseOnHide(this.collapsibleSplitterMessage, false);
            this.collapsibleSplitterMessage.ControlToHide = this.panelMessage;
            resources.ApplyResources(this.collapsibleSplitterMessage, "collapsibleSplitterMessage");
            this.dockingManagerExtender1.SetDockingStyle(this.collapsibleSplitterMessage, System.Windows.Forms.DockStyle.Left);
            this.collapsibleSplitterMessage.ExpandParentForm = false;
            this.dockingManagerExtender1.SetFullTitle(this.collapsibleSplitterMessage, "collapsibleSplitterMessage");
            this.dockingManagerExtender1.SetIcon(this.collapsibleSplitterMessage, null);
            this.collapsibleSplitterMessage.Name = "collapsibleSplitterMessage";
            this.dockingManagerExtender1.SetTabbedMode(this.collapsibleSplitterMessage, true);
            this.collapsibleSplitterMessage.TabStop = false;
            this.dockingManagerExtender1.SetTitle(this.collapsibleSplitterMessage, "collapsibleSplitterMessage");
            this.collapsibleSplitterMessage.UseAnimations = true;
            this.collapsibleSplitterMessage.VisualStyle = NJFLib.Controls.VisualStyles.Mozilla;
            // 
            // picLogo
            // 
            this.dockingManagerExtender1.SetADockingEnable(this.picLogo, false);
            resources.ApplyResources(this.picLogo, "picLogo");
            this.picLogo.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.picLogo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dockingManagerExtender1.SetCloseButton(this.picLogo, false);
            this.dockingManagerExtender1.SetCloseOnHide(this.picLogo, false);
            this.dockingManagerExtender1.SetDockingStyle(this.picLogo, System.Windows.Forms.DockStyle.Left);
            this.dockingManagerExtender1.SetFullTitle(this.picLogo, "picLogo");
            this.dockingManagerExtender1.SetIcon(this.picLogo, null);
            this.picLogo.Name = "picLogo";
            this.dockingManagerExtender1.SetTabbedMode(this.picLogo, true);
            this.picLogo.TabStop = false;
            this.dockingManagerExtender1.SetTitle(this.picLogo, "picLogo");
            this.picLogo.DoubleClick += new System.EventHandler(this.picLogo_DoubleClick);
            // 
            // tsMain
            // 
            this.dockingManagerExtender1.SetADockingEnable(this.tsMain, false);
            this.tsMain.BackColor = System.Drawing.SystemColors.Control;
            this.dockingManagerExtender1.SetCloseButton(this.tsMain, false);
            this.dockingManagerExtender1.SetCloseOnHide(this.tsMain, false);
            this.dockingManagerExtender1.SetDockingStyle(this.tsMain, System.Windows.Forms.DockStyle.Left);
            resources.ApplyResources(this.tsMain, "tsMain");
            this.dockingManagerExtender1.SetFullTitle(this.tsMain, "tsMain");
            this.dockingManagerExtender1.SetIcon(this.tsMain, null);
            this.tsMain.ImageScalingSize = new System.Drawing.Size(55, 45);
            this.tsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbNew,
            this.tsbOpen,
            this.tsbSave,
            this.toolStripSeparatorMain1,
            this.tsbDefine,
            this.tsbAlign,
            this.tsbMeasure,
            this.tsbAnalyze,
            this.toolStripSeparatorMain2,
            this.tsbProbe,
            this.toolStripSeparatorMain3,
            this.tsbHelp});
            this.tsMain.Name = "tsMain";
            this.tsMain.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.dockingManagerExtender1.SetTabbedMode(this.tsMain, true);
            this.dockingManagerExtender1.SetTitle(this.tsMain, "tsMain");
            // 
            // tsbNew
            // 
            resources.ApplyResources(this.tsbNew, "tsbNew");
            this.tsbNew.Margin = new System.Windows.Forms.Padding(2);
            this.tsbNew.Name = "tsbNew";
            this.tsbNew.Padding = new System.Windows.Forms.Padding(2);
            this.tsbNew.Click += new System.EventHandler(this.tsbNew_Click);
            // 
            // tsbOpen
            // 
            resources.ApplyResources(this.tsbOpen, "tsbOpen");
            this.tsbOpen.Margin = new System.Windows.Forms.Padding(2);
            this.tsbOpen.Name = "tsbOpen";
            this.tsbOpen.Padding = new System.Windows.Forms.Padding(2);
            this.tsbOpen.Click += new System.EventHandler(this.tsbOpen_Click);
            // 
            // tsbSave
            // 
            resources.ApplyResources(this.tsbSave, "tsbSave");
            this.tsbSave.Margin = new System.Windows.Forms.Padding(2);
            this.tsbSave.Name = "tsbSave";
            this.tsbSave.Padding = new System.Windows.Forms.Padding(2);
            this.tsbSave.Click += new System.EventHandler(this.tsbSave_Click);
            // 
            // toolStripSeparatorMain1
            // 
            this.toolStripSeparatorMain1.Margin = new System.Windows.Forms.Padding(2);
            this.toolStripSeparatorMain1.Name = "toolStripSeparatorMain1";
            resources.ApplyResources(this.toolStripSeparatorMain1, "toolStripSeparatorMain1");
            // 
            // tsbDefine
            // 
            resources.ApplyResources(this.tsbDefine, "tsbDefine");
            this.tsbDefine.Margin = new System.Windows.Forms.Padding(2);
            this.tsbDefine.Name = "tsbDefine";
            this.tsbDefine.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
            this.tsbDefine.Padding = new System.Windows.Forms.Padding(2);
            this.tsbDefine.Click += new System.EventHandler(this.tsbDefine_Click);
            // 
            // tsbAlign
            // 
            resources.ApplyResources(this.tsbAlign, "tsbAlign");
            this.tsbAlign.Margin = new System.Windows.Forms.Padding(2);
            this.tsbAlign.Name = "tsbAlign";
            this.tsbAlign.Padding = new System.Windows.Forms.Padding(2);
            this.tsbAlign.Click += new System.EventHandler(this.tsbAlign_Click);
            // 
            // tsbMeasure
            // 
            resources.ApplyResources(this.tsbMeasure, "tsbMeasure");
            this.tsbMeasure.Margin = new System.Windows.Forms.Padding(2);
            this.tsbMeasure.Name = "tsbMeasure";
            this.tsbMeasure.Padding = new System.Windows.Forms.Padding(2);
            this.tsbMeasure.Click += new System.EventHandler(this.tsbMeasure_Click);
            // 
            // tsbAnalyze
            // 
            resources.ApplyResources(this.tsbAnalyze, "tsbAnalyze");
            this.tsbAnalyze.Margin = new System.Windows.Forms.Padding(2);
            this.tsbAnalyze.Name = "tsbAnalyze";
            this.tsbAnalyze.Padding = new System.Windows.Forms.Padding(2);
            this.tsbAnalyze.Click += new System.EventHandler(this.tsbAnalyze_Click);
            // 
            // toolStripSeparatorMain2
            // 
            this.toolStripSeparatorMain2.Margin = new System.Windows.Forms.Padding(2);
            this.toolStripSeparatorMain2.Name = "toolStripSeparatorMain2";
            resources.ApplyResources(this.toolStripSeparatorMain2, "toolStripSeparatorMain2");
            // 
            // tsbProbe
            // 
            resources.ApplyResources(this.tsbProbe, "tsbProbe");
            this.tsbProbe.Margin = new System.Windows.Forms.Padding(2);
            this.tsbProbe.Name = "tsbProbe";
            this.tsbProbe.Padding = new System.Windows.Forms.Padding(2);
            this.tsbProbe.Click += new System.EventHandler(this.tsbProbe_Click);
            // 
            // toolStripSeparatorMain3
            // 
            this.toolStripSeparatorMain3.Margin = new System.Windows.Forms.Padding(2);
            this.toolStripSeparatorMain3.Name = "toolStripSeparatorMain3";
            resources.ApplyResources(this.toolStripSeparatorMain3, "toolStripSeparatorMain3");
            // 
            // tsbHelp
            // 
            resources.ApplyResources(this.tsbHelp, "tsbHelp");
            this.tsbHelp.Margin = new System.Windows.Forms.Padding(2);
            this.tsbHelp.Name = "tsbHelp";
            this.tsbHelp.Padding = new System.Windows.Forms.Padding(2);
            this.tsbHelp.Click += new System.EventHandler(this.tsbHelp_Click);
            // 
            // menuStripMain
            // 
            this.dockingManagerExtender1.SetADockingEnable(this.menuStripMain, false);
            this.menuStripMain.BackColor = System.Drawing.SystemColors.Control;
            this.dockingManagerExtender1.SetCloseButton(this.menuStripMain, false);
            this.dockingManagerExtender1.SetCloseOnHide(this.menuStripMain, false);
            this.dockingManagerExtender1.SetDockingStyle(this.menuStripMain, System.Windows.Forms.DockStyle.Left);
            resources.ApplyResources(this.menuStripMain, "menuStripMain");
            this.dockingManagerExtender1.SetFullTitle(this.menuStripMain, "menuStripMain");
            this.dockingManagerExtender1.SetIcon(this.menuStripMain, null);
            this.menuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.measureToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStripMain.Name = "menuStripMain";
            this.dockingManagerExtender1.SetTabbedMode(this.menuStripMain, true);
            this.dockingManagerExtender1.SetTitle(this.menuStripMain, "menuStripMain");
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripMenuItem,
            this.openToolStripMenuItem,
            this.closeToolStripMenuItem,
            this.toolStripMenuItemFile1,
            this.saveToolStripMenuItem,
            this.saveAsToolStripMenuItem,
            this.toolStripMenuItemFile2,
            this.importToolStripMenuItem,
            this.exportToolStripMenuItem,
            this.toolStripMenuItemFile3,
            this.languageToolStripMenuItem,
            this.toolStripMenuItemFile4,
            this.recentFilesToolStripMenuItem,
            this.toolStripMenuItemFile5,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            resources.ApplyResources(this.fileToolStripMenuItem, "fileToolStripMenuItem");
            this.fileToolStripMenuItem.DropDownOpening += new System.EventHandler(this.fileToolStripMenuItem_DropDownOpening);
            // 
            // newToolStripMenuItem
            // 
            resources.ApplyResources(this.newToolStripMenuItem, "newToolStripMenuItem");
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            this.newToolStripMenuItem.Click += new System.EventHandler(this.newToolStripMenuItem_Click);
            // 
            // openToolStripMenuItem
            // 
            resources.ApplyResources(this.openToolStripMenuItem, "openToolStripMenuItem");
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            resources.ApplyResources(this.closeToolStripMenuItem, "closeToolStripMenuItem");
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
            // 
            // toolStripMenuItemFile1
            // 
            this.toolStripMenuItemFile1.Name = "toolStripMenuItemFile1";
            resources.ApplyResources(this.toolStripMenuItemFile1, "toolStripMenuItemFile1");
            // 
            // saveToolStripMenuItem
            // 
            resources.ApplyResources(this.saveToolStripMenuItem, "saveToolStripMenuItem");
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // saveAsToolStripMenuItem
            // 
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            resources.ApplyResources(this.saveAsToolStripMenuItem, "saveAsToolStripMenuItem");
            this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click);
            // 
            // toolStripMenuItemFile2
            // 
            this.toolStripMenuItemFile2.Name = "toolStripMenuItemFile2";
            resources.ApplyResources(this.toolStripMenuItemFile2, "toolStripMenuItemFile2");
            // 
            // importToolStripMenuItem
            // 
            this.importToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.measuredDataFileToolStripMenuItem});
            this.importToolStripMenuItem.Name = "importToolStripMenuItem";
            resources.ApplyResources(this.importToolStripMenuItem, "importToolStripMenuItem");
            // 
            // measuredDataFileToolStripMenuItem
            // 
            this.measuredDataFileToolStripMenuItem.Name = "measuredDataFileToolStripMenuItem";
            resources.ApplyResources(this.measuredDataFileToolStripMenuItem, "measuredDataFileToolStripMenuItem");
            this.measuredDataFileToolStripMenuItem.Click += new System.EventHandler(this.measuredDataFileToolStripMenuItem_Click);
            // 
            // exportToolStripMenuItem
            // 
            this.exportToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.measuredDataExportToolStripMenuItem,
            this.masterFlankDataToolStripMenuItem});
            this.exportToolStripMenuItem.Name = "exportToolStripMenuItem";
            resources.ApplyResources(this.exportToolStripMenuItem, "exportToolStripMenuItem");
            // 
            // measuredDataExportToolStripMenuItem
            // 
            this.measuredDataExportToolStripMenuItem.Name = "measuredDataExportToolStripMenuItem";
            resources.ApplyResources(this.measuredDataExportToolStripMenuItem, "measuredDataExportToolStripMenuItem");
            this.measuredDataExportToolStripMenuItem.Click += new System.EventHandler(this.measuredDataToolStripMenuItem_Click);
            // 
            // masterFlankDataToolStripMenuItem
            // 
            this.masterFlankDataToolStripMenuItem.Name = "masterFlankDataToolStripMenuItem";
            resources.ApplyResources(this.masterFlankDataToolStripMenuItem, "masterFlankDataToolStripMenuItem");
            this.masterFlankDataToolStripMenuItem.Click += new System.EventHandler(this.masterFlankDataToolStripMenuItem_Click);
            // 
            // toolStripMenuItemFile3
            // 
            this.toolStripMenuItemFile3.Name = "toolStripMenuItemFile3";
            resources.ApplyResources(this.toolStripMenuItemFile3, "toolStripMenuItemFile3");
            // 
            // languageToolStripMenuItem
            // 
            this.languageToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.englishToolStripMenuItem,
            this.chineseToolStripMenuItem,
            this.germanToolStripMenuItem,
            this.spanishToolStripMenuItem,
            this.frenchToolStripMenuItem,
            this.japaneseToolStripMenuItem,
            this.polishToolStripMenuItem,
            this.toolStripMenuItem1,
            this.italianToolStripMenuItem,
            this.czechToolStripMenuItem,
            this.hungarianToolStripMenuItem,
            this.koreanToolStripMenuItem,
            this.portugueseToolStripMenuItem,
            this.russianToolStripMenuItem,
            this.swedishToolStripMenuItem,
            this.turkishToolStripMenuItem});
            this.languageToolStripMenuItem.Name = "languageToolStripMenuItem";
            resources.ApplyResources(this.languageToolStripMenuItem, "languageToolStripMenuItem");
            // 
            // englishToolStripMenuItem
            // 
            resources.ApplyResources(this.englishToolStripMenuItem, "englishToolStripMenuItem");
            this.englishToolStripMenuItem.Name = "englishToolStripMenuItem";
            this.englishToolStripMenuItem.Click += new System.EventHandler(this.englishToolStripMenuItem_Click);
            // 
            // chineseToolStripMenuItem
            // 
            resources.ApplyResources(this.chineseToolStripMenuItem, "chineseToolStripMenuItem");
            this.chineseToolStripMenuItem.Name = "chineseToolStripMenuItem";
            this.chineseToolStripMenuItem.Click += new System.EventHandler(this.chineseToolStripMenuItem_Click);
            // 
            // germanToolStripMenuItem
            // 
            resources.ApplyResources(this.germanToolStripMenuItem, "germanToolStripMenuItem");
            this.germanToolStripMenuItem.Name = "germanToolStripMenuItem";
            this.germanToolStripMenuItem.Click += new System.EventHandler(this.germanToolStripMenuItem_Click);
            // 
            // spanishToolStripMenuItem
            // 
            resources.ApplyResources(this.spanishToolStripMenuItem, "spanishToolStripMenuItem");
            this.spanishToolStripMenuItem.Name = "spanishToolStripMenuItem";
            this.spanishToolStripMenuItem.Click += new System.EventHandler(this.spanishToolStripMenuItem_Click);
            // 
            // frenchToolStripMenuItem
            // 
            resources.ApplyResources(this.frenchToolStripMenuItem, "frenchToolStripMenuItem");
            this.frenchToolStripMenuItem.Name = "frenchToolStripMenuItem";
            this.frenchToolStripMenuItem.Click += new System.EventHandler(this.frenchToolStripMenuItem_Click);
            // 
            // japaneseToolStripMenuItem
            // 
            resources.ApplyResources(this.japaneseToolStripMenuItem, "japaneseToolStripMenuItem");
            this.japaneseToolStripMenuItem.Name = "japaneseToolStripMenuItem";
            this.japaneseToolStripMenuItem.Click += new System.EventHandler(this.japaneseToolStripMenuItem_Click);
            // 
            // polishToolStripMenuItem
            // 
            resources.ApplyResources(this.polishToolStripMenuItem, "polishToolStripMenuItem");
            this.polishToolStripMenuItem.Name = "polishToolStripMenuItem";
            this.polishToolStripMenuItem.Click += new System.EventHandler(this.polishToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            // 
            // italianToolStripMenuItem
            // 
            resources.ApplyResources(this.italianToolStripMenuItem, "italianToolStripMenuItem");
            this.italianToolStripMenuItem.Name = "italianToolStripMenuItem";
            // 
            // czechToolStripMenuItem
            // 
            resources.ApplyResources(this.czechToolStripMenuItem, "czechToolStripMenuItem");
            this.czechToolStripMenuItem.Name = "czechToolStripMenuItem";
            // 
            // hungarianToolStripMenuItem
            // 
            resources.ApplyResources(this.hungarianToolStripMenuItem, "hungarianToolStripMenuItem");
            this.hungarianToolStripMenuItem.Name = "hungarianToolStripMenuItem";
            // 
            // koreanToolStripMenuItem
            // 
            resources.ApplyResources(this.koreanToolStripMenuItem, "koreanToolStripMenuItem");
            this.koreanToolStripMenuItem.Name = "koreanToolStripMenuItem";
            // 
            // portugueseToolStripMenuItem
            // 
            resources.ApplyResources(this.portugueseToolStripMenuItem, "portugueseToolStripMenuItem");
            this.portugueseToolStripMenuItem.Name = "portugueseToolStripMenuItem";
            // 
            // russianToolStripMenuItem
            // 
            resources.ApplyResources(this.russianToolStripMenuItem, "russianToolStripMenuItem");
            this.russianToolStripMenuItem.Name = "russianToolStripMenuItem";
            // 
            // swedishToolStripMenuItem
            // 
            resources.ApplyResources(this.swedishToolStripMenuItem, "swedishToolStripMenuItem");
            this.swedishToolStripMenuItem.Name = "swedishToolStripMenuItem";
            // 
            // turkishToolStripMenuItem
            // 
            resources.ApplyResources(this.turkishToolStripMenuItem, "turkishToolStripMenuItem");
            this.turkishToolStripMenuItem.Name = "turkishToolStripMenuItem";
            // 
            // toolStripMenuItemFile4
            // 
            this.toolStripMenuItemFile4.Name = "toolStripMenuItemFile4";
            resources.ApplyResources(this.toolStripMenuItemFile4, "toolStripMenuItemFile4");
            // 
            // recentFilesToolStripMenuItem
            // 
            this.recentFilesToolStripMenuItem.Name = "recentFilesToolStripMenuItem";
            resources.ApplyResources(this.recentFilesToolStripMenuItem, "recentFilesToolStripMenuItem");
            // 
            // toolStripMenuItemFile5
            // 
            this.toolStripMenuItemFile5.Name = "toolStripMenuItemFile5";
            resources.ApplyResources(this.toolStripMenuItemFile5, "toolStripMenuItemFile5");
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
            this.modifyGeometricParametersToolStripMenuItem,
            this.alignmentCreationToolStripMenuItem,
            this.measureToolStripMenuItem1,
            this.analyzeToolStripMenuItem,
            this.toolStripMenuItemMeasureMenu2,
            this.probeCalibrationToolStripMenuItem,
            this.createMasterFlankDataToolStripMenuItem,
            this.toolStripMenuItemMeasureMenu3,
            this.optionsToolStripMenuItem,
            this.dataViewerToolStripMenuItem,
            this.browseDataFolderToolStripMenuItem,
            this.createLogFileToolStripMenuItem,
            this.toolStripMenuItemMeasureMenu5,
            this.operatorModeToolStripMenuItem});
            this.measureToolStripMenuItem.Name = "measureToolStripMenuItem";
            resources.ApplyResources(this.measureToolStripMenuItem, "measureToolStripMenuItem");
            this.measureToolStripMenuItem.DropDownOpening += new System.EventHandler(this.measureToolStripMenuItem_DropDownOpening);
            // 
            // modifyGeometricParametersToolStripMenuItem
            // 
            resources.ApplyResources(this.modifyGeometricParametersToolStripMenuItem, "modifyGeometricParametersToolStripMenuItem");
            this.modifyGeometricParametersToolStripMenuItem.Name = "modifyGeometricParametersToolStripMenuItem";
            this.modifyGeometricParametersToolStripMenuItem.Click += new System.EventHandler(this.defineGearToolStripMenuItem_Click);
            // 
            // alignmentCreationToolStripMenuItem
            // 
            resources.ApplyResources(this.alignmentCreationToolStripMenuItem, "alignmentCreationToolStripMenuItem");
            this.alignmentCreationToolStripMenuItem.Name = "alignmentCreationToolStripMenuItem";
            this.alignmentCreationToolStripMenuItem.Click += new System.EventHandler(this.alignGearToolStripMenuItem_Click);
            // 
            // measureToolStripMenuItem1
            // 
            resources.ApplyResources(this.measureToolStripMenuItem1, "measureToolStripMenuItem1");
            this.measureToolStripMenuItem1.Name = "measureToolStripMenuItem1";
            this.measureToolStripMenuItem1.Click += new System.EventHandler(this.measureGearToolStripMenuItem_Click);
            // 
            // analyzeToolStripMenuItem
            // 
            resources.ApplyResources(this.analyzeToolStripMenuItem, "analyzeToolStripMenuItem");
            this.analyzeToolStripMenuItem.Name = "analyzeToolStripMenuItem";
            this.analyzeToolStripMenuItem.Click += new System.EventHandler(this.evaluateGearToolStripMenuItem_Click);
            // 
            // toolStripMenuItemMeasureMenu2
            // 
            this.toolStripMenuItemMeasureMenu2.Name = "toolStripMenuItemMeasureMenu2";
            resources.ApplyResources(this.toolStripMenuItemMeasureMenu2, "toolStripMenuItemMeasureMenu2");
            // 
            // probeCalibrationToolStripMenuItem
            // 
            resources.ApplyResources(this.probeCalibrationToolStripMenuItem, "probeCalibrationToolStripMenuItem");
            this.probeCalibrationToolStripMenuItem.Name = "probeCalibrationToolStripMenuItem";
            this.probeCalibrationToolStripMenuItem.Click += new System.EventHandler(this.probeCalibrationToolStripMenuItem_Click);
            // 
            // createMasterFlankDataToolStripMenuItem
            // 
            this.createMasterFlankDataToolStripMenuItem.Name = "createMasterFlankDataToolStripMenuItem";
            resources.ApplyResources(this.createMasterFlankDataToolStripMenuItem, "createMasterFlankDataToolStripMenuItem");
            this.createMasterFlankDataToolStripMenuItem.Click += new System.EventHandler(this.createMasterFlankDataToolStripMenuItem_Click);
            // 
            // toolStripMenuItemMeasureMenu3
            // 
            this.toolStripMenuItemMeasureMenu3.Name = "toolStripMenuItemMeasureMenu3";
            resources.ApplyResources(this.toolStripMenuItemMeasureMenu3, "toolStripMenuItemMeasureMenu3");
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            resources.ApplyResources(this.optionsToolStripMenuItem, "optionsToolStripMenuItem");
            this.optionsToolStripMenuItem.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
            // 
            // dataViewerToolStripMenuItem
            // 
            this.dataViewerToolStripMenuItem.Name = "dataViewerToolStripMenuItem";
            resources.ApplyResources(this.dataViewerToolStripMenuItem, "dataViewerToolStripMenuItem");
            this.dataViewerToolStripMenuItem.Click += new System.EventHandler(this.dataViewerToolStripMenuItem_Click);
            // 
            // browseDataFolderToolStripMenuItem
            // 
            this.browseDataFolderToolStripMenuItem.Name = "browseDataFolderToolStripMenuItem";
            resources.ApplyResources(this.browseDataFolderToolStripMenuItem, "browseDataFolderToolStripMenuItem");
            this.browseDataFolderToolStripMenuItem.Click += new System.EventHandler(this.browseDataFolderToolStripMenuItem_Click);
            // 
            // createLogFileToolStripMenuItem
            // 
            this.createLogFileToolStripMenuItem.Checked = true;
            this.createLogFileToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.createLogFileToolStripMenuItem.Name = "createLogFileToolStripMenuItem";
            resources.ApplyResources(this.createLogFileToolStripMenuItem, "createLogFileToolStripMenuItem");
            this.createLogFileToolStripMenuItem.Click += new System.EventHandler(this.createLogFileToolStripMenuItem_Click);
            // 
            // toolStripMenuItemMeasureMenu5
            // 
            this.toolStripMenuItemMeasureMenu5.Name = "toolStripMenuItemMeasureMenu5";
            resources.ApplyResources(this.toolStripMenuItemMeasureMenu5, "toolStripMenuItemMeasureMenu5");
            // 
            // operatorModeToolStripMenuItem
            // 
            this.operatorModeToolStripMenuItem.Name = "operatorModeToolStripMenuItem";
            resources.ApplyResources(this.operatorModeToolStripMenuItem, "operatorModeToolStripMenuItem");
            this.operatorModeToolStripMenuItem.Click += new System.EventHandler(this.operatorModeToolStripMenuItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.parametersTreeWindowToolStripMenuItem,
            this.statusWindowToolStripMenuItem,
            this.statusbarToolStripMenuItem,
            this.toolbarToolStripMenuItem,
            this.toolStripMenuItem13,
            this.reporterToolStripMenuItem,
            this.showContainerWindowToolStripMenuItem});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            resources.ApplyResources(this.viewToolStripMenuItem, "viewToolStripMenuItem");
            // 
            // parametersTreeWindowToolStripMenuItem
            // 
            this.parametersTreeWindowToolStripMenuItem.Checked = true;
            this.parametersTreeWindowToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.parametersTreeWindowToolStripMenuItem.Name = "parametersTreeWindowToolStripMenuItem";
            resources.ApplyResources(this.parametersTreeWindowToolStripMenuItem, "parametersTreeWindowToolStripMenuItem");
            this.parametersTreeWindowToolStripMenuItem.Click += new System.EventHandler(this.parametersTreeWindowToolStripMenuItem_Click);
            // 
            // statusWindowToolStripMenuItem
            // 
            this.statusWindowToolStripMenuItem.Checked = true;
            this.statusWindowToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.statusWindowToolStripMenuItem.Name = "statusWindowToolStripMenuItem";
            resources.ApplyResources(this.statusWindowToolStripMenuItem, "statusWindowToolStripMenuItem");
            this.statusWindowToolStripMenuItem.Click += new System.EventHandler(this.statusWindowToolStripMenuItem_Click);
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
            // toolStripMenuItem13
            // 
            this.toolStripMenuItem13.Name = "toolStripMenuItem13";
            resources.ApplyResources(this.toolStripMenuItem13, "toolStripMenuItem13");
            // 
            // reporterToolStripMenuItem
            // 
            this.reporterToolStripMenuItem.Name = "reporterToolStripMenuItem";
            resources.ApplyResources(this.reporterToolStripMenuItem, "reporterToolStripMenuItem");
            this.reporterToolStripMenuItem.Click += new System.EventHandler(this.reporterToolStripMenuItem_Click);
            // 
            // showContainerWindowToolStripMenuItem
            // 
            this.showContainerWindowToolStripMenuItem.Name = "showContainerWindowToolStripMenuItem";
            resources.ApplyResources(this.showContainerWindowToolStripMenuItem, "showContainerWindowToolStripMenuItem");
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
            // saveBevelFileDialog
            // 
            resources.ApplyResources(this.saveBevelFileDialog, "saveBevelFileDialog");
            // 
            // openFileDialog
            // 
            resources.ApplyResources(this.openFileDialog, "openFileDialog");
            // 
            // saveFileDialog
            // 
            resources.ApplyResources(this.saveFileDialog, "saveFileDialog");
            // 
            // timerMain
            // 
            this.timerMain.Enabled = true;
            this.timerMain.Tick += new System.EventHandler(this.timerMain_Tick);
            // 
            // imageListStatusbar
            // 
            this.imageListStatusbar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListStatusbar.ImageStream")));
            this.imageListStatusbar.TransparentColor = System.Drawing.Color.White;
            this.imageListStatusbar.Images.SetKeyName(0, "Pcd_smallball_disabled1.png");
            this.imageListStatusbar.Images.SetKeyName(1, "Pcd_smallball_enabled.png");
            this.imageListStatusbar.Images.SetKeyName(2, "Eye.bmp");
            this.imageListStatusbar.Images.SetKeyName(3, "GrayedEye2.bmp");
            this.imageListStatusbar.Images.SetKeyName(4, "GrayedEye1.bmp");
            this.imageListStatusbar.Images.SetKeyName(5, "GrayedEye.bmp");
            this.imageListStatusbar.Images.SetKeyName(6, "Pcd_smallball_disabled.png");
            this.imageListStatusbar.Images.SetKeyName(7, "Pcd_smallball_enabled.png");
            this.imageListStatusbar.Images.SetKeyName(8, "Pcd_smallball_disabled.png");
            // 
            // imageListFlags
            // 
            this.imageListFlags.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListFlags.ImageStream")));
            this.imageListFlags.TransparentColor = System.Drawing.Color.Magenta;
            this.imageListFlags.Images.SetKeyName(0, "USA.bmp");
            this.imageListFlags.Images.SetKeyName(1, "China1.bmp");
            this.imageListFlags.Images.SetKeyName(2, "German.bmp");
            this.imageListFlags.Images.SetKeyName(3, "Spanish.bmp");
            this.imageListFlags.Images.SetKeyName(4, "Czech.bmp");
            this.imageListFlags.Images.SetKeyName(5, "France.bmp");
            this.imageListFlags.Images.SetKeyName(6, "Hungary.bmp");
            this.imageListFlags.Images.SetKeyName(7, "Italy.bmp");
            this.imageListFlags.Images.SetKeyName(8, "Japan.bmp");
            this.imageListFlags.Images.SetKeyName(9, "Korea.bmp");
            this.imageListFlags.Images.SetKeyName(10, "Polish.bmp");
            this.imageListFlags.Images.SetKeyName(11, "Portuguese.bmp");
            this.imageListFlags.Images.SetKeyName(12, "Russian.bmp");
            this.imageListFlags.Images.SetKeyName(13, "Sweden.bmp");
            this.imageListFlags.Images.SetKeyName(14, "Turkey.bmp");
            // 
            // FormMain
            // 
            this.AllowDrop = true;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.tsMain);
            this.Controls.Add(this.menuStripMain);
            this.Controls.Add(this.picLogo);
            this.Controls.Add(this.collapsibleSplitterMessage);
            this.Controls.Add(this.panelMessage);
            this.Controls.Add(this.tvwParams);
            this.Controls.Add(this.pgsBarMain);
            this.HelpButton = true;
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStripMain;
            this.Name = "FormMain";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Closed += new System.EventHandler(this.FormMain_Closed);
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.SizeChanged += new System.EventHandler(this.FormMain_SizeChanged);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.FormMain_DragEnter);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.FormMain_DragDrop);
            this.panelMessage.ResumeLayout(false);
            this.panelMessage.PerformLayout();
            this.statusStripMain.ResumeLayout(false);
            this.statusStripMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
            this.tsMain.ResumeLayout(false);
            this.tsMain.PerformLayout();
            this.menuStripMain.ResumeLayout(false);
            this.menuStripMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
	}
}
