/*
 * Guides an operator through collecting master flank points for a bevel gear on a coordinate
 * measuring machine, working inside a part program held by a PartProgramWrapper. Whichever window
 * opens it owns the flank type and point count, and the wizard reads and writes them through two
 * properties. Choosing a tip inserts a tip command, Delete renames the latest point command and
 * may step back from flank 1 to flank 0, and Done or Cancel only sets the two public flags for the
 * opener to read. While open, the form also listens to machine commands so a pendant press can act
 * as Done.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;

using MagicLibrary;
using PCDLRN;
using RalraNor.Gear.SpiralBevelGear.Lib;

namespace RalraNor.Gear
{
    public partial class FormMasterFlankWizard : Form
    {
        /// <summary>
        /// Part program that gets tip commands inserted and whose Commands are searched when a
        /// point is deleted.
        /// </summary>
        PartProgramWrapper prtWrapper;
        /// <summary>
        /// Only one of these two is set, depending on the constructor used. The properties below
        /// use this one when it is non-null.
        /// </summary>
        FormBVGMasterFlankDataMeasurement parent;
        FormBVGMeasure measureParent;
        /// <summary>
        /// Source of the tip list, the bevel gear parameters and the machine whose command events
        /// are heard.
        /// </summary>
        FormMain mainWindow;

        //flags for parent to determine when complete.
        public bool isReady;
        /// <summary>
        /// Done sets this and isReady to true. Cancel sets isReady true and this false. Load resets
        /// both to false, so this only means something once isReady is true.
        /// </summary>
        public bool isSuccessful;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox picStep1;
        private System.Windows.Forms.Label lblActiveTip;
        public System.Windows.Forms.ComboBox cboActiveTip;
        private System.Windows.Forms.Button btnCancel;
        public System.Windows.Forms.Button btnDone;
        public System.Windows.Forms.Button btnDelPnt;
        public System.Windows.Forms.Label label1;
        public System.Windows.Forms.Label lblFlankType;
        public System.Windows.Forms.ListView listVwPointData;
        private System.Windows.Forms.ColumnHeader colIndex;
        private System.Windows.Forms.ColumnHeader colX;
        private System.Windows.Forms.ColumnHeader colY;
        private System.Windows.Forms.ColumnHeader colZ;
        private System.Windows.Forms.ColumnHeader colI;
        private System.Windows.Forms.ColumnHeader colJ;
        private System.Windows.Forms.ColumnHeader colK;
        private System.Windows.Forms.ColumnHeader colType;
        private System.Windows.Forms.GroupBox grpMasterPoints;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        public System.Windows.Forms.Label lblPointNumber;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

        //programmer attribute
        public bool PhysicallyRotateTipAngle = true;


        /// <summary>
        /// Leaves parent null, so MasterFlankType and PointCount read and write the FormBVGMeasure
        /// opener.
        /// </summary>
        public FormMasterFlankWizard(PartProgramWrapper prtWrapper, FormBVGMeasure parent)
        {
            InitializeComponent();
            this.prtWrapper = prtWrapper;
            measureParent = parent;
            // The parent must have FormMain as its MdiParent. Any other MdiParent type makes this
            // cast throw.
            mainWindow = (FormMain)parent.MdiParent;
        }

        /// <summary>
        /// Flank (0 first, 1 second) and point count of the 9-point run, kept by the window that
        /// opened this wizard.
        /// </summary>
        private int MasterFlankType
        {
            get { return parent != null ? parent.MasterFlankType : measureParent.MasterFlankType; }
            set { if (parent != null) parent.MasterFlankType = value; else measureParent.MasterFlankType = value; }
        }

        /// <summary>
        /// Routed like MasterFlankType. Deleting a point lowers it, and stepping back to flank 0
        /// sets it to 9.
        /// </summary>
        private int PointCount
        {
            get { return parent != null ? parent.PointCount : measureParent.PointCount; }
            set { if (parent != null) parent.PointCount = value; else measureParent.PointCount = value; }
        }

        /// <summary>
        /// Offers the probe's tips (FormMain.TipList) unless the opener has filled the list,
        /// starts at point 0 with Done disabled, and hears the joystick's Done while open.
        /// </summary>
        private void FormMasterFlankManual3By3_Load(object sender, EventArgs e)
        {
            // A list the opener has already filled is kept as it is. Adding items here does not
            // raise SelectedIndexChanged, so no tip command is inserted on load.
            if (cboActiveTip.Items.Count == 0)
            {
                foreach (ProbeTip tip in mainWindow.TipList)
                    cboActiveTip.Items.Add(tip.Name);
            }
            lblPointNumber.Text = "0";
            btnDone.Enabled = false;
            isReady = false;
            isSuccessful = false;

            // Without a machine the handler is never attached, so pendant presses do nothing.
            if (mainWindow.pcdMachine != null)
            {
                mainWindow.pcdMachine.Command += new MachineCommandHandler(pcdMachine_Command);
                // Removing a new delegate with the same target and method detaches the one added
                // above, so the closed form stops getting machine events.
                FormClosed += delegate { mainWindow.pcdMachine.Command -= new MachineCommandHandler(pcdMachine_Command); };
            }
        }
        /// <summary>
        /// Leaves measureParent null, so the properties route to the
        /// FormBVGMasterFlankDataMeasurement opener.
        /// </summary>
        public FormMasterFlankWizard(PartProgramWrapper prtWrapper, FormBVGMasterFlankDataMeasurement parent)
        {
            InitializeComponent();
            this.prtWrapper = prtWrapper;
            this.parent = parent;
            mainWindow = (FormMain)parent.MdiParent;
        }

        private void cboActiveTip_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Code that changes the selection can set PhysicallyRotateTipAngle to false first, so
            // that no tip command goes into the part program.
            ActiveTipItemSelectedIndexChanged(PhysicallyRotateTipAngle);
        }
        /// <summary>
        /// When false, only the combo selection changes and no tip command is inserted.
        /// </summary>
        private void ActiveTipItemSelectedIndexChanged(bool PhysicallyChangeTip)
        {
            if (PhysicallyChangeTip)
            {
                //inserts tip but does NOT move tip
                prtWrapper.InsertTipCommand(cboActiveTip.Text, true);
            }
        }

        /// <summary>
        /// Deletes the most recent point: renames its command, lowers the count and drops the last
        /// list row. With flank type 1 and no points left, it first steps back to the last point of
        /// flank 0.
        /// </summary>
        private void btnDelPnt_Click(object sender, EventArgs e)
        {
            FormMain mainWindow = this.mainWindow;

            System.Resources.ResourceManager res_man;     // declare Resource manager to access to specific cultureinfo
            // Looks up the localized flank label text used below.
            res_man = new System.Resources.ResourceManager("Gear.strings", System.Reflection.Assembly.GetExecutingAssembly());

            // Done stays disabled after a deletion. A pendant press is also ignored until Done is
            // enabled again.
            this.btnDone.Enabled = false;

            //cycle master flank type
            if (MasterFlankType == 1 && PointCount == 0)
            {
                // Going back to flank 0 resumes at point 9, so the search below targets that
                // flank's ninth point.
                PointCount = 9;
                this.lblPointNumber.Text = "9";
                MasterFlankType = 0;

                // For a spiral flank the label depends on the convex side: convex on the right
                // shows the "CC_Flank" text and otherwise the "CV_Flank" text, each followed by a
                // colon. Any other flank type shows the "LeftFlank" text.
                if (((BevelGear)mainWindow.bevelGears[0]).BasicParams.TypeOfFlank == FlankType.Spiral) //BiLateral
                    lblFlankType.Text = (((BevelGear)mainWindow.bevelGears[0]).BasicParams.IsConvexOnRightSide) ? res_man.GetString("CC_Flank") + ":" : res_man.GetString("CV_Flank") + ":";
                else
                    lblFlankType.Text = res_man.GetString("LeftFlank") + ":";

            }

            //find next to last command
            string searchParam = (!((BevelGear)mainWindow.bevelGears[0]).BasicParams.IsConvexOnRightSide) ?
                (MasterFlankType == 0) ? "CV_" : "CC_" :
                    (MasterFlankType == 0) ? "CC_" : "CV_";
            // Example: not convex on the right, flank 0, count 9 gives "CV_9". Convex on the
            // right, flank 0, count 9 gives "CC_9".
            searchParam += PointCount.ToString();
            PCDLRN.ICommands commands = this.prtWrapper.partProgram.Commands;
            // Commands are indexed from 1 to Count. Every command with a matching ID is renamed,
            // and each match lowers the count once.
            for (int i = 1; i <= commands.Count; i++)
            {
                // Item is one-based, which matches the loop bounds.
                PCDLRN.Command cmnd = commands.Item(i);
                // Exact string comparison, so a command already renamed with "DEL_" is never
                // matched again.
                if (cmnd.ID == searchParam)
                {
                    // The command is kept but renamed with a "DEL_" prefix, so it no longer
                    // matches its point ID.
                    cmnd.ID = "DEL_" + searchParam;
                    PointCount--;
                    this.lblPointNumber.Text = PointCount.ToString();
                }
            }
            // With an empty list nothing is removed, but the command search above has already run.
            if(this.listVwPointData.Items.Count>0)
                this.listVwPointData.Items.RemoveAt(this.listVwPointData.Items.Count - 1);
        }

        /// <summary>
        /// Only sets the flags. Nothing here closes the form, so the opener must watch isReady and
        /// act on it.
        /// </summary>
        private void btnDone_Click(object sender, EventArgs e)
        {
            isReady = true;
            isSuccessful = true;
        }
        /// <summary>
        /// Marks the wizard finished but unsuccessful, so the opener can tell a cancel from a Done.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            isReady = true;
            isSuccessful = false;
        }

        #region Foot Pedal Command Shadow Implementation

        /// <summary>
        /// Parameterless wrapper so the Done logic fits a ThreadStart.
        /// </summary>
        private void ExecuteDone()
        {
            this.btnDone_Click(null, null);
        }
        /// <summary>
        /// Acts only on code 4030, and only while Done is enabled. Load and point deletion both
        /// disable Done, so a press in those states is ignored.
        /// </summary>
        private void pcdMachine_Command(int Code)
        {
            //click the save command for lead seg
            if (Code == 4030)
                if (btnDone.Enabled)
                {
                    // ExecuteDone runs on a new thread. It only writes the two flags and touches
                    // no control.
                    ThreadStart ts_execDone= new ThreadStart(ExecuteDone);
                    Thread t=new Thread(ts_execDone);
                    t.Start();
                }
        }

        #endregion

        /// <summary>
        /// Releases the designer's component container before the base form disposes its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and applies their localized text, sizes and images from the form's
        /// resources. It also wires the Load, tip selection, Delete, Done and Cancel handlers, so
        /// none of them run until this has been called.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMasterFlankWizard));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.label3 = new System.Windows.Forms.Label();
            this.grpMasterPoints = new System.Windows.Forms.GroupBox();
            this.lblPointNumber = new System.Windows.Forms.Label();
            this.picStep1 = new System.Windows.Forms.PictureBox();
            this.cboActiveTip = new System.Windows.Forms.ComboBox();
            this.listVwPointData = new System.Windows.Forms.ListView();
            this.colIndex = new System.Windows.Forms.ColumnHeader();
            this.colType = new System.Windows.Forms.ColumnHeader();
            this.colX = new System.Windows.Forms.ColumnHeader();
            this.colY = new System.Windows.Forms.ColumnHeader();
            this.colZ = new System.Windows.Forms.ColumnHeader();
            this.colI = new System.Windows.Forms.ColumnHeader();
            this.colJ = new System.Windows.Forms.ColumnHeader();
            this.colK = new System.Windows.Forms.ColumnHeader();
            this.lblActiveTip = new System.Windows.Forms.Label();
            this.lblFlankType = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnDelPnt = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnDone = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.grpMasterPoints.SuspendLayout();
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
            this.splitContainer1.Panel1.Controls.Add(this.label3);
            this.splitContainer1.Panel1.Controls.Add(this.grpMasterPoints);
            // 
            // splitContainer1.Panel2
            // 
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            this.splitContainer1.Panel2.Controls.Add(this.tableLayoutPanel1);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label3.Name = "label3";
            // 
            // grpMasterPoints
            // 
            resources.ApplyResources(this.grpMasterPoints, "grpMasterPoints");
            this.grpMasterPoints.Controls.Add(this.lblPointNumber);
            this.grpMasterPoints.Controls.Add(this.picStep1);
            this.grpMasterPoints.Controls.Add(this.cboActiveTip);
            this.grpMasterPoints.Controls.Add(this.listVwPointData);
            this.grpMasterPoints.Controls.Add(this.lblActiveTip);
            this.grpMasterPoints.Controls.Add(this.lblFlankType);
            this.grpMasterPoints.Controls.Add(this.label1);
            this.grpMasterPoints.Controls.Add(this.btnDelPnt);
            this.grpMasterPoints.Name = "grpMasterPoints";
            this.grpMasterPoints.TabStop = false;
            // 
            // lblPointNumber
            // 
            resources.ApplyResources(this.lblPointNumber, "lblPointNumber");
            this.lblPointNumber.BackColor = System.Drawing.Color.Black;
            this.lblPointNumber.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblPointNumber.ForeColor = System.Drawing.Color.Lime;
            this.lblPointNumber.Name = "lblPointNumber";
            // 
            // picStep1
            // 
            resources.ApplyResources(this.picStep1, "picStep1");
            this.picStep1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.picStep1.Name = "picStep1";
            this.picStep1.TabStop = false;
            // 
            // cboActiveTip
            // 
            resources.ApplyResources(this.cboActiveTip, "cboActiveTip");
            this.cboActiveTip.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboActiveTip.Name = "cboActiveTip";
            this.cboActiveTip.SelectedIndexChanged += new System.EventHandler(this.cboActiveTip_SelectedIndexChanged);
            // 
            // listVwPointData
            // 
            resources.ApplyResources(this.listVwPointData, "listVwPointData");
            this.listVwPointData.BackColor = System.Drawing.Color.Honeydew;
            this.listVwPointData.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colIndex,
            this.colType,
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
            // colType
            // 
            resources.ApplyResources(this.colType, "colType");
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
            // lblActiveTip
            // 
            resources.ApplyResources(this.lblActiveTip, "lblActiveTip");
            this.lblActiveTip.Name = "lblActiveTip";
            // 
            // lblFlankType
            // 
            resources.ApplyResources(this.lblFlankType, "lblFlankType");
            this.lblFlankType.Name = "lblFlankType";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // btnDelPnt
            // 
            resources.ApplyResources(this.btnDelPnt, "btnDelPnt");
            this.btnDelPnt.Name = "btnDelPnt";
            this.btnDelPnt.Click += new System.EventHandler(this.btnDelPnt_Click);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.btnDone, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnCancel, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // btnDone
            // 
            resources.ApplyResources(this.btnDone, "btnDone");
            this.btnDone.Name = "btnDone";
            this.btnDone.Click += new System.EventHandler(this.btnDone_Click);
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
            // FormMasterFlankWizard
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormMasterFlankWizard";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FormMasterFlankManual3By3_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.grpMasterPoints.ResumeLayout(false);
            this.grpMasterPoints.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picStep1)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }

}
