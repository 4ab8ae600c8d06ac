/*
 * Lets the operator choose the active probe tip and take two reference points, then reads those
 * points back from the part program for the bevel gear measurement. Choosing a tip inserts a tip
 * command through the shared PartProgramWrapper and flags the probe as initialized on the
 * FormBVGMeasure parent. Deleting the last point renames its REF_POINTn command and lowers the
 * parent's counters. Start, or the machine's Done event, is accepted only while ValidateAll keeps
 * Start enabled; it calls GetClockingPoints, which needs AlignFile set and fills RefPoint1,
 * RefPoint2, isReady and isSuccessful. Cancel sets only the two flags.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace RalraNor.Gear
{
    public partial class FormTwoRefPoints : Form
    {
        private IContainer components;

        /// <summary>
        /// Name of the tip chosen last in cboActiveTip; a blank name keeps Start disabled.
        /// </summary>
        public string            firstTipName;
        /// <summary>
        /// Shared with the caller: tip commands go into its program, and the points that are read
        /// are stored in its RefPoint1 and RefPoint2.
        /// </summary>
        public PartProgramWrapper prtWrapper = null;
        /// <summary>
        /// Measure form whose PointCount, hitNumber, showErrorMsg and probe flag this window
        /// changes.
        /// </summary>
        public FormBVGMeasure             parent = null;
        public FormMain        mainWindow = null;

        /// <summary>
        /// isReady becomes true on both cancel and a finished read, and isSuccessful tells the two
        /// apart.
        /// </summary>
        public bool              isReady      = false;
        public bool              isSuccessful = false;

        /// <summary>
        /// Null until GetClockingPoints copies them from prtWrapper.
        /// </summary>
        public SpiralBevelGear.Lib.DrarenoBevelPoint RefPoint1 = null;
        public SpiralBevelGear.Lib.DrarenoBevelPoint RefPoint2 = null;
        /// <summary>
        /// Path of the alignment file; GetClockingPoints uses only its file name to build the datum
        /// reference.
        /// </summary>
        public string AlignFile = null;

        public FormTwoRefPoints(PartProgramWrapper prtWrapper, FormBVGMeasure frmMeasure, FormMain main)
        {
            InitializeComponent();

            this.prtWrapper = prtWrapper;
            parent          = frmMeasure;
            mainWindow      = main;
        }
        /// <summary>
        /// Each change of selection, including a return to a tip chosen before, inserts another tip
        /// command with the selected text.
        /// </summary>
        private void cboActiveTip_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Get the pointers
            FormMain mainWindow = this.mainWindow;
            FormBVGMeasure parent = this.parent;

            if (mainWindow.bCreateLogFile)
            {
                // The log lines bracket the tip insert so a failure inside InsertTipCommand shows
                // as a missing "Complete" line.
                mainWindow.logWriter.WriteLine("\t\tAbout to insert an active tip - [{0}]", cboActiveTip.Text);
                mainWindow.logWriter.Flush();
            }
            this.prtWrapper.InsertTipCommand(cboActiveTip.Text, true);
            this.firstTipName = cboActiveTip.Text;
            if (mainWindow.bCreateLogFile)
            {
                mainWindow.logWriter.WriteLine("\t\tComplete to insert an active tip - [{0}]", cboActiveTip.Text);
                mainWindow.logWriter.Flush();
            }

            // A non-blank tip name marks the probe as initialized for the two-point step in the
            // measure form.
            if (this.firstTipName.Trim() != "")
            {
                cboActiveTip.Tag = true;
                cboActiveTip.BackColor = SystemColors.Window;
                parent.isProbeInitializedForTwoRefPoints = true;
            }
            else
            {
                cboActiveTip.Tag = false;
                cboActiveTip.BackColor = Color.Yellow;
            }

            // Reset showErrorMsg in FormMeasure
            parent.showErrorMsg = false;

            ValidateAll();
        }

        /// <summary>
        /// When no command has the target ID, PointCount stays at the label's value and the label
        /// and counters do not change, yet a list row is still removed. The delete button is
        /// disabled only when a rename brings PointCount to zero.
        /// </summary>
        private void btnDelPnt_Click(object sender, EventArgs e)
        {
            String strClockingPt = "";
            // The label holds the count of measured points, so "2" targets REF_POINT2 and leaves
            // "1" after the delete.
            strClockingPt = "REF_POINT" + lblPointNumber.Text;

            // Set the FormMeasure's PointCount
            this.parent.PointCount = Convert.ToInt32(lblPointNumber.Text);

            // Deleting can leave fewer than two points, so Start is turned off until the next
            // ValidateAll.
            btnStart.Enabled = false;

            // The PCDLRN command collection is indexed from 1 to Count.
            PCDLRN.Commands cmds = prtWrapper.partProgram.Commands;
            for (int i = 1; i <= cmds.Count; ++i)
            {
                PCDLRN.Command cmd = cmds.Item(i);
                if (cmd.ID == strClockingPt)
                {
                    // The command is renamed, not removed, so it no longer matches REF_POINTn when
                    // GetClockingPoints scans. The new ID starts with DEL_ and cannot match again
                    // later in this loop.
                    cmd.ID = "DEL_" + strClockingPt;
                    parent.PointCount--;
                    parent.hitNumber--;
                    parent.showErrorMsg = false;
                    lblPointNumber.Text = ((Convert.ToInt32(lblPointNumber.Text)) - 1).ToString();
                    if (parent.PointCount == 0)
                    {
                        btnDelPnt.Enabled = false;
                    }
                }
            }
            // The last list row is removed whether or not a matching command was found.
            if (listVwPointData.Items.Count > 0)
            {
                listVwPointData.Items.RemoveAt(listVwPointData.Items.Count - 1);
            }
        }

        /// <summary>
        /// Logs the click, then locks Start before reading, in the same way as ExecuteDone.
        /// </summary>
        private void btnStart_Click(object sender, EventArgs e)
        {
            FormMain mainWindow = GetMainWindow();
            if (mainWindow.bCreateLogFile)
            {
                mainWindow.logWriter.WriteLine("\t\tUser clicks START button in FormTwoRefPoints to start DCC clocking points measurement");
                mainWindow.logWriter.Flush();
            }
            btnStart.Enabled = false;
            GetClockingPoints();
        }
        /// <summary>
        /// Cancel leaves the window open and the program untouched; it only sets the flags for the
        /// caller.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            isReady = true;
            isSuccessful = false;
        }

        /// <summary>
        /// Offers the tips of the probe (FormMain.TipList) with none chosen yet, so Start waits
        /// for a tip and two points, and hears the joystick's Done while the window is open.
        /// </summary>
        private void FormTwoRefPoints_Load(object sender, EventArgs e)
        {
            cboActiveTip.Items.Clear();
            foreach (SpiralBevelGear.Lib.ProbeTip tip in mainWindow.TipList)
                cboActiveTip.Items.Add(tip.Name);
            cboActiveTip.Tag = false;
            cboActiveTip.BackColor = Color.Yellow;
            lblPointNumber.Text = "0";
            listVwPointData.Items.Clear();
            btnDelPnt.Enabled = false;
            btnStart.Enabled = false;
            isReady = false;
            isSuccessful = false;

            // The machine event is attached only when FormMain has a machine object, and it is
            // detached on close. A new delegate built from the same method and target compares
            // equal, so the -= removes the handler added here.
            if (mainWindow.pcdMachine != null)
            {
                mainWindow.pcdMachine.Command += new PCDLRN.MachineCommandHandler(pcdMachine_Command);
                FormClosed += delegate { mainWindow.pcdMachine.Command -= new PCDLRN.MachineCommandHandler(pcdMachine_Command); };
            }
        }

        /// <summary>
        /// Every other machine command code is ignored.
        /// </summary>
        private void pcdMachine_Command(int Code)
        {
            if (Code == 4030)
            {
                // Start is enabled only while ValidateAll holds and no read has begun, so the
                // joystick Done press cannot start a second read.
                if (btnStart.Enabled)
                {
                    ExecuteDone();
                }
            }
        }

        private FormMain GetMainWindow()
        {
            return mainWindow;
        }
        private void ExecuteDone()
        {
            FormMain mainWindow = GetMainWindow();

            if (mainWindow.bCreateLogFile)
            {
                mainWindow.logWriter.WriteLine("\t\tUser presses DONE button in Joystick.");
                mainWindow.logWriter.Flush();
            }
            // Start is disabled before reading so that repeated Done or Start events do not read
            // twice.
            btnStart.Enabled = false;
            GetClockingPoints();
        }

        /// <summary>
        /// Example: with a tip chosen and one row listed, Start stays off; a second row turns it
        /// on. listVwPointData and ValidateAll are both public, so rows added from other classes
        /// take effect once ValidateAll runs.
        /// </summary>
        public void ValidateAll()
        {
            // Tag must hold a bool; it starts as false in InitializeComponent. Start also needs at
            // least two rows in the point list.
            btnStart.Enabled = ((bool)cboActiveTip.Tag
                               && (listVwPointData.Items.Count >= 2));
        }
        private void GetClockingPoints()
        {
            FormMain mainWindow = GetMainWindow();

            PCDLRN.Commands commands = prtWrapper.partProgram.Commands;
            PCDLRN.Command cmd;
            PCDLRN.FeatCmd featcmd = null;

            // AlignFile must be set before this runs, because FileInfo throws on a null path. Only
            // the file name is used; it is cut at the first dot, so "ALIGN.aln.bak" gives "ALIGN"
            // and a datum reference of "ALIGN:ALIGN".
            System.IO.FileInfo fileinfo = new System.IO.FileInfo(AlignFile);
            string fileName = fileinfo.Name;
            char[] cd = { '.' };
            string[] tmpString = fileName.Split(cd, 2);
            string strAlignFile = tmpString[0];
            string strDatumRef = strAlignFile + ":" + tmpString[0];

            if (mainWindow.bCreateLogFile)
            {
                mainWindow.logWriter.WriteLine("\t\tReceiving clocking points data from PC-DMIS part program...");
                mainWindow.logWriter.Flush();
            }

            // Both holders are reused for REF_POINT1 and REF_POINT2. Each point is built right
            // after its own two GetHit calls, so no value carries over from one point to the
            // other.
            PCDLRN.PointData ptData = null;
            PCDLRN.PointData vecData = null;

            // The whole program is scanned with no early exit, so if an ID occurs twice, the later
            // feature wins. If a REF_POINT feature is absent, the prtWrapper point keeps the value
            // it already held.
            for (int i = 1; i <= commands.Count; ++i)
            {
                cmd = commands.Item(i);

                if (cmd.IsFeature)
                {
                    featcmd = (PCDLRN.FeatCmd)cmd.FeatureCommand;
                    if (featcmd.ID == "REF_POINT1")
                    {
                        // Position and direction come from the same hit in the same coordinate
                        // system, so the X/Y/Z and I/J/K of one point stay paired.
                        ptData = featcmd.GetHit(1, (PCDLRN.FHITDATA_TYPES)12, (PCDLRN.FDATA_DATASET)3,
                            (PCDLRN.FDATA_COORDSYS)13, strDatumRef, (PCDLRN.ENUM_PLANE_TYPE)0);
                        vecData = featcmd.GetHit(1, (PCDLRN.FHITDATA_TYPES)1, (PCDLRN.FDATA_DATASET)3,
                            (PCDLRN.FDATA_COORDSYS)13, strDatumRef, (PCDLRN.ENUM_PLANE_TYPE)0);
                        prtWrapper.RefPoint1 = new RalraNor.Gear.SpiralBevelGear.Lib.DrarenoBevelPoint(ptData.X, ptData.Y, ptData.Z, 
                            vecData.I, vecData.J, vecData.K, 0, 0, SpiralBevelGear.Lib.PointType.TouchPoint, SpiralBevelGear.Lib.FlankMode.BothFlanks, 1);
                    } 
                    else if (featcmd.ID == "REF_POINT2")
                    {
                        ptData = featcmd.GetHit(1, (PCDLRN.FHITDATA_TYPES)12, (PCDLRN.FDATA_DATASET)3,
                            (PCDLRN.FDATA_COORDSYS)13, strDatumRef, (PCDLRN.ENUM_PLANE_TYPE)0);
                        vecData = featcmd.GetHit(1, (PCDLRN.FHITDATA_TYPES)1, (PCDLRN.FDATA_DATASET)3,
                            (PCDLRN.FDATA_COORDSYS)13, strDatumRef, (PCDLRN.ENUM_PLANE_TYPE)0);
                        prtWrapper.RefPoint2 = new RalraNor.Gear.SpiralBevelGear.Lib.DrarenoBevelPoint(ptData.X, ptData.Y, ptData.Z,
                            vecData.I, vecData.J, vecData.K, 0, 0, SpiralBevelGear.Lib.PointType.TouchPoint, SpiralBevelGear.Lib.FlankMode.BothFlanks, 1);
                    }
                }
            }

            // These fields are copied from prtWrapper after the scan, so callers read the same
            // objects the wrapper holds.
            RefPoint1 = prtWrapper.RefPoint1;
            RefPoint2 = prtWrapper.RefPoint2;

            // The log reads the coordinates of both points, so it relies on both having been set
            // now or by an earlier read.
            if (mainWindow.bCreateLogFile)
            {
                mainWindow.logWriter.WriteLine("\t\tTwo Clocking points are received successfully.");
                mainWindow.logWriter.WriteLine("\t\tRefPoint1.X = {0:F4},RefPoint1.Y = {1:F4},RefPoint1.Z = {2:F4}",
                    RefPoint1.X, RefPoint1.Y, RefPoint1.Z);
                mainWindow.logWriter.WriteLine("\t\tRefPoint2.X = {0:F4},RefPoint2.Y = {1:F4},RefPoint2.Z = {2:F4}",
                    RefPoint2.X, RefPoint2.Y, RefPoint2.Z);
                mainWindow.logWriter.Flush();
            }

            // isReady together with isSuccessful marks a completed read; cancel sets isReady with
            // isSuccessful false.
            isReady = true;
            isSuccessful = true;
        }

        /// <summary>
        /// Components owned by the form are disposed only on an explicit Dispose, not from the
        /// finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the split layout: the point list, tip box and delete button sit in the first
        /// panel, and Start and Cancel in the fixed second panel. Text, sizes and positions come
        /// from the form's resource file through ApplyResources, and the handlers wired here are
        /// Load, tip selection, delete, Start and Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormTwoRefPoints));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblPointNumber = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.picStep1 = new System.Windows.Forms.PictureBox();
            this.btnDelPnt = new System.Windows.Forms.Button();
            this.listVwPointData = new System.Windows.Forms.ListView();
            this.colIndex = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.colX = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.colY = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.colZ = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.colI = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.colJ = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.colK = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.cboActiveTip = new System.Windows.Forms.ComboBox();
            this.lblTwoPointInfo = new System.Windows.Forms.Label();
            this.lblActiveTip = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnStart = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picStep1)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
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
            this.splitContainer1.Panel1.Controls.Add(this.label2);
            this.splitContainer1.Panel1.Controls.Add(this.groupBox1);
            // 
            // splitContainer1.Panel2
            // 
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            this.splitContainer1.Panel2.Controls.Add(this.tableLayoutPanel1);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label2.Name = "label2";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.lblPointNumber);
            this.groupBox1.Controls.Add(this.lblStatus);
            this.groupBox1.Controls.Add(this.picStep1);
            this.groupBox1.Controls.Add(this.btnDelPnt);
            this.groupBox1.Controls.Add(this.listVwPointData);
            this.groupBox1.Controls.Add(this.cboActiveTip);
            this.groupBox1.Controls.Add(this.lblTwoPointInfo);
            this.groupBox1.Controls.Add(this.lblActiveTip);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // lblPointNumber
            // 
            resources.ApplyResources(this.lblPointNumber, "lblPointNumber");
            this.lblPointNumber.BackColor = System.Drawing.Color.Black;
            this.lblPointNumber.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblPointNumber.ForeColor = System.Drawing.Color.Lime;
            this.lblPointNumber.Name = "lblPointNumber";
            // 
            // lblStatus
            // 
            resources.ApplyResources(this.lblStatus, "lblStatus");
            this.lblStatus.BackColor = System.Drawing.SystemColors.Control;
            this.lblStatus.Name = "lblStatus";
            // 
            // picStep1
            // 
            resources.ApplyResources(this.picStep1, "picStep1");
            this.picStep1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picStep1.Name = "picStep1";
            this.picStep1.TabStop = false;
            // 
            // btnDelPnt
            // 
            resources.ApplyResources(this.btnDelPnt, "btnDelPnt");
            this.btnDelPnt.Name = "btnDelPnt";
            this.btnDelPnt.Click += new System.EventHandler(this.btnDelPnt_Click);
            // 
            // listVwPointData
            // 
            resources.ApplyResources(this.listVwPointData, "listVwPointData");
            this.listVwPointData.BackColor = System.Drawing.Color.Honeydew;
            this.listVwPointData.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colIndex,
            this.colX,
            this.colY,
            this.colZ,
            this.colI,
            this.colJ,
            this.colK});
            this.listVwPointData.Name = "listVwPointData";
            this.listVwPointData.UseCompatibleStateImageBehavior = false;
            this.listVwPointData.View = System.Windows.Forms.View.Details;
            // 
            // colIndex
            // 
            resources.ApplyResources(this.colIndex, "colIndex");
            // 
            // colX
            // 
            resources.ApplyResources(this.colX, "colX");
            // 
            // colY
            // 
            resources.ApplyResources(this.colY, "colY");
            // 
            // colZ
            // 
            resources.ApplyResources(this.colZ, "colZ");
            // 
            // colI
            // 
            resources.ApplyResources(this.colI, "colI");
            // 
            // colJ
            // 
            resources.ApplyResources(this.colJ, "colJ");
            // 
            // colK
            // 
            resources.ApplyResources(this.colK, "colK");
            // 
            // cboActiveTip
            // 
            resources.ApplyResources(this.cboActiveTip, "cboActiveTip");
            this.cboActiveTip.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboActiveTip.Name = "cboActiveTip";
            this.cboActiveTip.Tag = false;
            this.cboActiveTip.SelectedIndexChanged += new System.EventHandler(this.cboActiveTip_SelectedIndexChanged);
            // 
            // lblTwoPointInfo
            // 
            resources.ApplyResources(this.lblTwoPointInfo, "lblTwoPointInfo");
            this.lblTwoPointInfo.Name = "lblTwoPointInfo";
            // 
            // lblActiveTip
            // 
            resources.ApplyResources(this.lblActiveTip, "lblActiveTip");
            this.lblActiveTip.Name = "lblActiveTip";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.btnStart, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnCancel, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // btnStart
            // 
            resources.ApplyResources(this.btnStart, "btnStart");
            this.btnStart.Name = "btnStart";
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.splitContainer1);
            this.panel1.Name = "panel1";
            // 
            // FormTwoRefPoints
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormTwoRefPoints";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FormTwoRefPoints_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picStep1)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private PictureBox picStep1;
        /// <summary>
        /// Controls declared public can be reached from other classes, for example to add rows to
        /// listVwPointData or to update lblPointNumber and lblStatus.
        /// </summary>
        public System.Windows.Forms.Button btnStart;
        public System.Windows.Forms.ComboBox   cboActiveTip;
        private Label lblActiveTip;
        public System.Windows.Forms.Button btnCancel;
        public System.Windows.Forms.Button     btnDelPnt;
        private Label lblTwoPointInfo;
        public ListView listVwPointData;
        private ColumnHeader colIndex;
        private ColumnHeader colX;
        private ColumnHeader colY;
        private ColumnHeader colZ;
        private ColumnHeader colI;
        private ColumnHeader colJ;
        private ColumnHeader colK;
        private Label label2;
        private GroupBox groupBox1;
        private Panel panel1;
        private SplitContainer splitContainer1;
        public Label lblStatus;
        public Label lblPointNumber;
        private TableLayoutPanel tableLayoutPanel1;
    }
}
