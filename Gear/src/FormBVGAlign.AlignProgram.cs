/*
 * Runs gear alignment from the bevel align dialog, after the settings are applied and the
 * measuring application is loaded and the user confirms. With Generate checked, the feature ids
 * and types, machine parameters and clearance settings are packed into a wizard that takes over
 * while this form hides, and the controls stay disabled. Otherwise the saved part program is
 * opened, run and closed, the result is reported, and the controls are enabled again.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using RalraNor.Gear.SpiralBevelGear.Lib;

namespace RalraNor.Gear
{
    /// <summary>
    /// The alignment run of the bevel align dialog.
    /// </summary>
    public partial class FormBVGAlign
    {
        /// <summary>
        /// With Generate the alignment program is learned through FormBVGAlignWizard (features
        /// probed by hand in the order Z axis, X, Y and Z origin, alignment built and saved when
        /// it is done); otherwise the given alignment program is executed.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // The dialog is an MDI child whose parent is the main form; that form holds the
            // application object and the shared dirty state.
            FormMain formMain = (FormMain)this.MdiParent;
            ResourceManager myResources = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());

            // Nothing happens while the gear is busy or when applying the settings fails.
            if (IsGearBusyNow() || !this.OnApply())
                return;
            // The dialog's unsaved changes are merged into the main form before its caption and
            // tree are refreshed.
            formMain.isDirty |= this.isDirty;
            formMain.UpdateCaption();
            formMain.UpdateItemsTree();

            // Controls are disabled before the application loads, and each early return below
            // enables them again.
            EnableControls(false);
            if (!formMain.LoadPcdmis())
            {
                EnableControls(true);
                return;
            }
            // The loaded application object is kept in this dialog.
            this.appPcdmis = formMain.pcdApplication;
            if (MessageBox.Show(myResources.GetString("ReadyToAlignGear"), myResources.GetString("AlignGear"),
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
            {
                EnableControls(true);
                return;
            }

            if (this.chkGenerate.Checked)
                StartAlignWizard();
            else
                RunAlignmentProgram();
        }

        private void StartAlignWizard()
        {
            FormMain formMain = (FormMain)this.MdiParent;

            // An unknown type name falls back to the default for each role: plane for the Z axis
            // and Z origin, circle for the X and Y origin.
            featZAxis = new FeatAlign(this.txtZAxisID.Text, GetFeatType(this.comboZAxis.Text, FeatType.Plane));
            featXOrig = new FeatAlign(this.txtXOriginID.Text, GetFeatType(this.comboXOrigin.Text, FeatType.Circle));
            featYOrig = new FeatAlign(this.txtYOriginID.Text, GetFeatType(this.comboYOrigin.Text, FeatType.Circle));
            featZOrig = new FeatAlign(this.txtZOriginID.Text, GetFeatType(this.comboZOrigin.Text, FeatType.Plane));

            parAlignMachine = new AlignParameter();
            parAlignMachine.prehitDist = Convert.ToDouble(this.textPrehitDist.Text);
            parAlignMachine.retractDist = Convert.ToDouble(this.textRetractDist.Text);
            parAlignMachine.checkDist = Convert.ToDouble(this.textCheckDist.Text);
            parAlignMachine.moveSpeed = Convert.ToDouble(this.textMoveSpeed.Text);
            parAlignMachine.touchSpeed = Convert.ToDouble(this.textTouchSpeed.Text);
            parAlignMachine.alignId = this.txtAlignId.Text;
            parAlignMachine.alignName = this.txtAlignFile.Text;
            parAlignMachine.probeName = this.txtProbeFile.Text;
            parAlignMachine.ZOffset = Convert.ToDouble(this.txtZOriginOffSet.Text);

            // The program is learned anew.
            if (File.Exists(this.txtProgram.Text))
                File.Delete(this.txtProgram.Text);

            // The wizard receives the Z axis feature type through its constructor and everything
            // else through fields.
            FormBVGAlignWizard wizard = new FormBVGAlignWizard(formMain, featZAxis.Type);
            // A feature that serves several roles is probed once.
            wizard.arrayListWizard = getDefFeat(new FeatAlign[] { featZAxis, featXOrig, featYOrig, featZOrig });
            wizard.parMachineWizard = parAlignMachine;
            wizard.featZAxis = featZAxis;
            wizard.featXOrig = featXOrig;
            wizard.featYOrig = featYOrig;
            wizard.featZOrig = featZOrig;
            wizard.isDcc = this.isDcc;
            wizard.faceRootCone = this.faceRootCone;
            // Face/root measuring and origin moving both need a face root cone; without one, both
            // are off.
            wizard.isFaceRootMeasure = this.isFaceRootMeasure && this.faceRootCone != null;
            wizard.isMoveOrigin = this.faceRootCone != null && this.faceRootCone.Ismoveorigin;
            wizard.isCalledByMeasDlg = this.isCalledByMeasDlg;
            wizard.useClearHeight = this.chkUseClearanceHeight.Checked;
            wizard.clearHeight = Convert.ToDouble(this.txtClearanceHeight.Text);

            // The main form keeps a reference to the running wizard while this dialog is hidden.
            formMain.frmAlignWizard = wizard;
            this.Hide();
            wizard.Show(formMain);
        }

        /// <summary>
        /// Executes the existing alignment program under the machine.
        /// </summary>
        private void RunAlignmentProgram()
        {
            FormMain formMain = (FormMain)this.MdiParent;
            ResourceManager myResources = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());
            bool succeeded = false;

            // All open part programs are closed first, so that only the alignment program is open
            // when it runs.
            formMain.pcdApplication.PartPrograms.CloseAll();
            this.actPrtsProgram = formMain.pcdApplication.PartPrograms;
            try
            {
                // Any exception while opening is treated like a missing program, so the run is
                // reported as a failed alignment.
                this.actPrtProgram = this.actPrtsProgram.Open(this.txtProgram.Text, "CMM1");
            }
            catch (Exception)
            {
                this.actPrtProgram = null;
            }
            if (this.actPrtProgram != null)
            {
                this.prtWrapper = new PartProgramWrapper(this.actPrtProgram, false);
                ExecuteProcess(myResources.GetString("AlignGearInProgress"));
                // Success needs both the main form's isSuccessful flag and an execution that was
                // not cancelled.
                succeeded = formMain.isSuccessful && !this.actPrtProgram.ExecutionWasCancelled;
                formMain.pcdApplication.PartPrograms.CloseAll();
            }

            if (succeeded)
            {
                MeasParams measParams = formMain.mesBevel.measParams;
                // On success, a recorded alignment file name becomes the measurement's alignment
                // file.
                if (!string.IsNullOrEmpty(measParams.alnAlignFile))
                    measParams.AlignmentFile = measParams.alnAlignFile;
                MessageBox.Show(myResources.GetString("AlignGearSuccessful"), "PC-DMIS GEAR", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show(myResources.GetString("FailToAlignGear"), myResources.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            // Registry settings are written back and the status line cleared whether or not the
            // run succeeded.
            formMain.SetCurrentRegistrySettings(formMain.pcdApplication, false);
            formMain.lblMessage.Text = string.Empty;
            EnableControls(true);
        }

        /// <summary>
        /// The feature type named by a type combo (the same names its TextChanged handler reads).
        /// </summary>
        private static FeatType GetFeatType(string typeName, FeatType defaultType)
        {
            // The match is exact and case-sensitive; any other text, including empty, returns
            // defaultType.
            switch (typeName)
            {
                case "Cylinder": return FeatType.Cylinder;
                case "Circle": return FeatType.Circle;
                case "Plane": return FeatType.Plane;
                case "Point": return FeatType.Point;
                case "Cone": return FeatType.Cone;
                default: return defaultType;
            }
        }
    }
}
