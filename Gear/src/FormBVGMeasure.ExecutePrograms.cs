using System;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using PCDLRN;
using RalraNor.Gear.SpiralBevelGear.Lib;
using RalraNor.Gear.SpiralBevelGear.DrarenoServer;

namespace RalraNor.Gear
{
    /// <summary>
    /// The measuring runs of the bevel measure window: PC-DMIS through the main window, the two
    /// clocking points with FormTwoRefPoints, and the execution of the topography and pitch
    /// programs with their hit handlers.
    /// </summary>
    public partial class FormBVGMeasure : Form
    {
        private bool LoadPcdmis()
        {
            return ((FormMain)MdiParent).LoadPcdmis();
        }

        /// <summary>
        /// The operator probes one point on each flank (FormTwoRefPoints, points added in a manual
        /// program that recalls the gear's alignment). The clocking angles that turn the master
        /// flanks onto the two points give convexAngle and concaveAngle; their mean turns the
        /// alignment, saved as TEMPALIGN, which the topography and pitch programs recall and read
        /// their hits in.
        /// </summary>
        private bool MeasureRefPoints()
        {
            FormMain fm = (FormMain)MdiParent;
            BevelGear gear = (BevelGear)fm.bevelGears[0];
            ResourceManager rm = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());
            MeasParams measParams = fm.mesBevel.measParams;
            string alignName = GetFileNameFromFull(txtAlignmentFile.Text);

            fm.pcdApplication.PartPrograms.CloseAll();
            string prgName = fm.DefaultGearPath + "\\" + alignName + "_TwoPoints.prg";
            if (File.Exists(prgName))
                File.Delete(prgName);
            actPartProgram = fm.pcdApplication.PartPrograms.Add(prgName,
                gear.BasicParams.Unit == BevelUnit.inch ? UNITTYPE.INCH : UNITTYPE.MM, "CMM1", measParams.ProbeFile);
            prtWrapper = new PartProgramWrapper(actPartProgram, false);
            prtWrapper.InitRefPointsProgram(measParams, false);

            PointCount = 0;
            hitNumber = 0;
            updateHitNo = false;
            twoRefPointsReady = false;
            showErrorMsg = false;
            isProbeInitializedForTwoRefPoints = false;
            fm.lblMessage.Text = rm.GetString("HitTwoPointsManually");

            actPartProgram.OnAddObject += new CommandEventHandler(AddTwoPoints_OnAddObject);
            frmTwoRefPoints = new FormTwoRefPoints(prtWrapper, this, fm);
            frmTwoRefPoints.AlignFile = txtAlignmentFile.Text;
            frmTwoRefPoints.Show(fm);
            // The points come in through AddTwoPoints_OnAddObject; the window shows each accepted
            // point and tells the operator why a point was refused.
            while (!frmTwoRefPoints.isReady && !frmTwoRefPoints.IsDisposed)
            {
                if (updateHitNo)
                {
                    updateHitNo = false;
                    ListViewItem row = new ListViewItem(hitNumber.ToString());
                    row.SubItems.Add(string.Format("{0:F4}", hitPoint.X));
                    row.SubItems.Add(string.Format("{0:F4}", hitPoint.Y));
                    row.SubItems.Add(string.Format("{0:F4}", hitPoint.Z));
                    row.SubItems.Add(string.Format("{0:F4}", hitPoint.I));
                    row.SubItems.Add(string.Format("{0:F4}", hitPoint.J));
                    row.SubItems.Add(string.Format("{0:F4}", hitPoint.K));
                    frmTwoRefPoints.listVwPointData.Items.Add(row);
                    frmTwoRefPoints.lblPointNumber.Text = hitNumber.ToString();
                    frmTwoRefPoints.btnDelPnt.Enabled = true;
                    frmTwoRefPoints.ValidateAll();
                }
                if (showErrorMsg)
                {
                    showErrorMsg = false;
                    MessageBox.Show(rm.GetString(isProbeInitializedForTwoRefPoints ? "TwoRefPntsSameFlank" : "SelectActiveTip"),
                        rm.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                System.Windows.Forms.Application.DoEvents();
            }
            actPartProgram.OnAddObject -= new CommandEventHandler(AddTwoPoints_OnAddObject);

            bool isSuccessful = frmTwoRefPoints.isSuccessful;
            DrarenoBevelPoint refPoint1 = frmTwoRefPoints.RefPoint1;
            DrarenoBevelPoint refPoint2 = frmTwoRefPoints.RefPoint2;
            currentTipName = frmTwoRefPoints.firstTipName;
            frmTwoRefPoints.Close();
            frmTwoRefPoints = null;
            fm.lblMessage.Text = "";
            if (!isSuccessful || refPoint1 == null || refPoint2 == null)
            {
                fm.pcdApplication.PartPrograms.CloseAll();
                actPartProgram = null;
                if (isSuccessful)
                    MessageBox.Show(rm.GetString("FailedToMeasureRefPoints"), rm.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }

            // The point on the convex side is the convex one.
            bool isConvexOnRight = gear.BasicParams.IsConvexOnRightSide;
            DrarenoBevelPoint cvPoint = (IsPointOnLeftFlank(refPoint1) != isConvexOnRight) ? refPoint1 : refPoint2;
            DrarenoBevelPoint ccPoint = (cvPoint == refPoint1) ? refPoint2 : refPoint1;
            PointsMatrix master = gear.MasterFlk.NominalPointsMatrix;
            double cvAngle = 0.0, ccAngle = 0.0;
            new DrarenoBevel2PT2Align(cvPoint, ccPoint).DrarenoBevel2Angle(0.0, ref cvAngle, ref ccAngle, cvPoint, ccPoint,
                master.CV_Columns, master.CV_Rows, master.ConvexPoints, master.ConcavePoints);
            // The points may lie on any tooth: the angles count within one pitch, the convex one
            // next to the concave one.
            double pitchAngle = 360.0 / gear.BasicParams.ToothNum;
            concaveAngle = Math.IEEERemainder(ccAngle, pitchAngle);
            convexAngle = concaveAngle + Math.IEEERemainder(cvAngle - ccAngle, pitchAngle);
            double clockingAngle = (convexAngle + concaveAngle) / 2.0;
            if (fm.bCreateLogFile)
                fm.logWriter.WriteLine("\t\tClocking angles: convex {0:F4}, concave {1:F4}, alignment {2:F4}", convexAngle, concaveAngle, clockingAngle);

            prtWrapper.InsertStartupAlign(alignName, "TEMPALIGN", false);
            prtWrapper.InsertRotateOffsetAlign("XAXIS", Convert.ToString(clockingAngle));
            prtWrapper.InsertEndAlign();
            prtWrapper.InsertSaveAlign("TEMPALIGN");
            actPartProgram.Save();
            fm.pcdApplication.PartPrograms.CloseAll();
            actPartProgram = null;
            return true;
        }

        /// <summary>
        /// Runs the topography program; topoPartProgram_OnObjectExecuted reads each flank grid
        /// into featTopograph.MeasuredData as it executes.
        /// </summary>
        private bool ExecuteTopographyProgram()
        {
            FormMain fm = (FormMain)MdiParent;
            ResourceManager rm = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());
            fm.mesBevel.measFeatures.featTopograph.MeasuredData.Clear();
            hitNo = 0;
            currentToothNo = 0;
            currentToothIndex = 0;
            measuredFlankNum = 0;
            indexTopo = 0;
            if (ExecuteBevelProgram(txtTopoFile.Text, new CommandEventHandler(topoPartProgram_OnObjectExecuted), rm.GetString("MeasureTopoInProgress")))
                return true;
            MessageBox.Show(rm.GetString("FailedToMeasureTopo"), rm.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
            return false;
        }

        /// <summary>
        /// Runs the pitch program; pitchPartProgram_OnObjectExecuted pairs the hits into
        /// featPitch.MeasuredData, one tooth per two hits.
        /// </summary>
        private bool ExecutePitchProgram()
        {
            FormMain fm = (FormMain)MdiParent;
            ResourceManager rm = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());
            fm.mesBevel.measFeatures.featPitch.MeasuredData.Clear();
            hitNo = 0;
            if (ExecuteBevelProgram(txtPitchFile.Text, new CommandEventHandler(pitchPartProgram_OnObjectExecuted), rm.GetString("MeasurePitchInProgress")))
                return true;
            MessageBox.Show(rm.GetString("FiledToMeasurePit"), rm.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
            return false;
        }

        /// <summary>
        /// Opens a generated program, hooks its execution events and the joystick, and executes
        /// it with the status window; true when it ran to the end.
        /// </summary>
        private bool ExecuteBevelProgram(string programFile, CommandEventHandler onExecuted, string message)
        {
            FormMain fm = (FormMain)MdiParent;
            fm.pcdApplication.PartPrograms.CloseAll();
            try
            {
                actPartProgram = fm.pcdApplication.PartPrograms.Open(programFile, "CMM1");
            }
            catch (Exception ex)
            {
                if (fm.bCreateLogFile)
                    fm.logWriter.WriteLine("\t\tCannot open {0}: {1}", programFile, ex.Message);
                actPartProgram = null;
            }
            if (actPartProgram == null)
                return false;
            prtWrapper = new PartProgramWrapper(actPartProgram, false);

            actPartProgram.OnObjectExecuted += onExecuted;
            actPartProgram.OnExecuteDialogStatusMsg += new MessageHandler(actPartProgram_OnExecuteDialogStatusMsg);
            if (fm.pcdMachine != null)
                fm.pcdMachine.Command += new MachineCommandHandler(pcdMachine_Command);
            ExecuteProcess(message);
            actPartProgram.OnObjectExecuted -= onExecuted;
            actPartProgram.OnExecuteDialogStatusMsg -= new MessageHandler(actPartProgram_OnExecuteDialogStatusMsg);
            if (fm.pcdMachine != null)
                fm.pcdMachine.Command -= new MachineCommandHandler(pcdMachine_Command);
            return fm.isSuccessful;
        }
    }
}
