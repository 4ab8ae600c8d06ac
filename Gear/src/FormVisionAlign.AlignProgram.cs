/*
 * Runs the OK action of the alignment window: once the input is applied and checked, the gear
 * values are computed, PC-DMIS is started if no application object exists yet, and the alignment
 * part program is built from scratch and/or executed. Building and executing share the fields
 * actPrtsProgram, actPrtProgram and prtWrapper, so a program built in this session is reused
 * instead of being reopened from disk. Execution runs ExecutingPartProgram on a worker thread
 * while the UI thread polls main.isExecuting, which must be cleared for the wait to end;
 * main.isSuccessful carries the outcome back.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;

using RalraNor.Gear.CylinderGear.Lib;
using PCDLRN;

namespace RalraNor.Gear
{
    public partial class FormVisionAlign : Form
    {
        /// <summary>
        /// Starts the vision alignment: applies the values, computes the gear geometry, starts
        /// PC-DMIS when needed, then generates the alignment program (manual circle and points,
        /// MANALIGN, the DCC circle alignment when switched on, saved alignment) and/or executes it.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // If any guard returns false, the click ends before the window is hidden or its
            // controls are disabled, so there is nothing to undo.
            if (!OnApply()) return;
            if (IsGearBusyNow()) return;
            if (!IsAllInputValid()) return;

            FormMain main = (FormMain)MdiParent;
            ResourceManager rm = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());
            // The |= only ever sets the main form's dirty flag; a clean alignment window never
            // clears it.
            main.isDirty |= isDirty;
            main.UpdateCaption();
            main.UpdateItemsTree();

            // A minimized window leaves the stored flag unchanged, and the window is hidden only
            // when it is not maximized.
            if (WindowState == FormWindowState.Maximized)
                main.isSubWindowMaximized = true;
            else if (WindowState == FormWindowState.Normal)
                main.isSubWindowMaximized = false;
            if (!main.isSubWindowMaximized)
                Hide();
            EnableControls(false);

            CalcValues();
            if (main.pcdApplication == null)
            {
                // isPcdmisLoading is true only around StartPcdmis, and failLoadingPcdmis is reset
                // first so a failure from an earlier attempt is not read.
                main.isPcdmisLoading = true;
                main.failLoadingPcdmis = false;
                StartPcdmis();
                main.isPcdmisLoading = false;
            }
            // This is checked again rather than using else, because StartPcdmis may have set
            // pcdApplication; if it is still null, the start failure is reported.
            if (main.pcdApplication != null)
            {
                // The machine object is fetched once and then cached on the main form.
                if (main.pcdMachine == null)
                    main.pcdMachine = GetActiveMachine(main.pcdApplication);
                SetupPcdmisDefaultSearchDirectory();

                // ok starts as true, so with generation switched off the measure step still runs
                // the existing program file.
                bool ok = true;
                if (chkGenerate.Checked)
                {
                    ok = CreateAlignProgram();
                    main.lblMessage.Text = rm.GetString(ok ? "SucceedToGeneratePP" : "FailToGeneratePP");
                    if (ok)
                        main.mesCylGear.measParams.AlignFileName = txtAlignmentFile.Text.Trim();
                }
                if (ok && chkMeasureNow.Checked)
                {
                    if (ExecuteAlignProgram())
                        MessageBox.Show(rm.GetString("AlignmentBuiltSuccessfully"), "PC-DMIS Gear", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    else
                        MessageBox.Show(rm.GetString("MeasurementFails"), "PC-DMIS Gear", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                main.lblMessage.Text = rm.GetString("FailToStartPcdmis");
            }

            // Every path after the window was hidden reaches this point, so controls come back and
            // the window is shown even when the start or the build failed.
            EnableControls(true);
            main.tssMessage.Text = rm.GetString("Idle");
            main.isAlignWindowOpened = true;
            Show();
        }

        /// <summary>
        /// Creates a new alignment program (an existing file is replaced) and fills it. Returns
        /// true when it was built and saved.
        /// </summary>
        private bool CreateAlignProgram()
        {
            FormMain main = (FormMain)MdiParent;
            ResourceManager rm = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());
            CYGBasicParam param = main.cylinderGear.BasicParams;
            CYGMeasParams mesParams = main.mesCylGear.measParams;

            // FullName resolves a relative name against the current directory, and the extension
            // test ignores case: "gear" becomes "<dir>\gear.prg", while "GEAR.PRG" is kept as it
            // is.
            string prgName = new FileInfo(txtPartProgramName.Text.Trim()).FullName;
            if (!prgName.ToLower().EndsWith(".prg"))
                prgName += ".prg";
            // Any existing program with this name is removed first, so the saved file holds only
            // the commands generated below.
            if (File.Exists(prgName))
                File.Delete(prgName);

            actPrtsProgram = main.pcdApplication.PartPrograms;
            try
            {
                // The unit follows the gear parameters: mm maps to MM and every other unit maps to
                // INCH. If the add fails, the method returns before the progress window appears.
                actPrtProgram = actPrtsProgram.Add(prgName, param.Unit == CYGearUnit.mm ? UNITTYPE.MM : UNITTYPE.INCH,
                    "CMM1", txtProbeFile.Text.Trim());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, rm.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // The progress window is modeless and owned by main; DoEvents lets it paint, because
            // the generation work stays on the UI thread.
            prtWrapper = new PartProgramWrapper(actPrtProgram, true);
            prtWrapper.frmMsg.lblMessage.Text = rm.GetString("CreatingAlignPartProgram");
            prtWrapper.frmMsg.progressBarMsg.Minimum = 0;
            prtWrapper.frmMsg.progressBarMsg.Maximum = 100;
            prtWrapper.frmMsg.progressBarMsg.Value = 0;
            prtWrapper.frmMsg.Show(main);
            System.Windows.Forms.Application.DoEvents();

            bool ok = false;
            try
            {
                // The unit command of a new program is replaced by the program's own settings.
                Commands cmds = actPrtProgram.Commands;
                // The command collection is indexed from 1. Only the first unit command is
                // removed, and the loop stops there because the removal shifts the later indexes.
                for (int i = 1; i <= cmds.Count; i++)
                {
                    if (cmds.Item(i).Type == OBTYPE.OBUNIT)
                    {
                        cmds.Item(i).Remove();
                        break;
                    }
                }
                // Commands are appended in sequence: manual mode, then the manual features, then
                // MANALIGN, and the DCC block only when it is switched on.
                prtWrapper.SetInsertionAtEnd();
                prtWrapper.InsertManDCCMode(SpiralBevelGear.Lib.ManualDCCMode.Manual);

                InsertExternManualAlignmentFeatures();
                prtWrapper.frmMsg.progressBarMsg.Value = 40;
                System.Windows.Forms.Application.DoEvents();

                AddExternManAlign();
                prtWrapper.frmMsg.progressBarMsg.Value = 60;
                System.Windows.Forms.Application.DoEvents();

                if (mesParams.AlignDccFeatureON)
                {
                    // The first argument is true only when the gear orientation is External.
                    AddDCCFeaturesAndAlign(param.Orientation == CYGearOrientation.External, false);
                }
                prtWrapper.frmMsg.progressBarMsg.Value = 90;

                FileInfo fi = new FileInfo(txtAlignmentFile.Text.Trim());
                // The extension is stripped, so "align1.aln" gives "align1"; a name without an
                // extension stays whole.
                string alignName = fi.Name.Substring(0, fi.Name.Length - fi.Extension.Length);
                prtWrapper.SetInsertionAtEnd();
                prtWrapper.InsertSaveAlign(alignName);

                // Every command is marked before Save, and the result of Save becomes the return
                // value.
                cmds.ClearMarked();
                cmds.MarkAll(true);
                ok = actPrtProgram.Save();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, rm.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                ok = false;
            }
            // This runs after both success and a caught exception, so the progress window is
            // always reset and hidden.
            prtWrapper.frmMsg.progressBarMsg.Value = 0;
            prtWrapper.frmMsg.Hide();
            return ok;
        }

        /// <summary>
        /// Executes the alignment program on a worker thread (ExecutingPartProgram) while the
        /// window keeps pumping messages; the program of this session is used, otherwise the file
        /// is opened.
        /// </summary>
        private bool ExecuteAlignProgram()
        {
            FormMain main = (FormMain)MdiParent;
            ResourceManager rm = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());

            // The session's program is reused only while PC-DMIS still has it active; otherwise
            // the trimmed text is opened as given, without the .prg completion done when building.
            PCDLRN.PartProgram program = (prtWrapper != null) ? prtWrapper.partProgram : null;
            if (program == null || main.pcdApplication.ActivePartProgram != program)
            {
                string prgName = txtPartProgramName.Text.Trim();
                if (!File.Exists(prgName))
                {
                    MessageBox.Show(rm.GetString("ProgFileNoExist"), "PC-DMIS Gear");
                    return false;
                }
                program = main.pcdApplication.PartPrograms.Open(prgName, "CMM1");
                actPrtProgram = program;
                prtWrapper = new PartProgramWrapper(program, true);
            }

            // The handlers are attached before the worker starts and detached after the wait;
            // detaching with new delegate instances works because delegates compare by target and
            // method.
            program.OnObjectExecuted += new CommandEventHandler(GearHXPartProgram_OnObjectExecuted);
            if (main.pcdMachine != null)
                main.pcdMachine.Command += new MachineCommandHandler(pcdMachine_Command);
            program.ExecuteDialogVisible = main.isPcdmisVisible;

            // isSuccessful is reset so the result reflects this run only, and isExecuting is set
            // before Start so the loop cannot exit before the worker runs.
            main.isSuccessful = false;
            main.isExecuting = true;
            Thread worker = new Thread(new ThreadStart(ExecutingPartProgram));
            worker.Start();
            // This loop pumps messages to keep the UI responsive, and it ends only when something
            // clears main.isExecuting.
            while (main.isExecuting)
            {
                System.Windows.Forms.Application.DoEvents();
            }

            program.OnObjectExecuted -= new CommandEventHandler(GearHXPartProgram_OnObjectExecuted);
            if (main.pcdMachine != null)
                main.pcdMachine.Command -= new MachineCommandHandler(pcdMachine_Command);
            // Dialog visibility follows isPcdmisVisible only during the run and is always restored
            // to true afterwards.
            program.ExecuteDialogVisible = true;
            return main.isSuccessful;
        }
    }
}
