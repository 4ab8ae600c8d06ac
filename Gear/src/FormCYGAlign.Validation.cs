/*
 * Copies the alignment settings from this form's controls into the measurement parameters held by
 * the parent FormMain, and enables OK only when the relevant input boxes are flagged valid. It
 * also derives gear geometry for the parent's shared cylinder-gear data: transverse pressure
 * angle, pitch and base diameters, tip and root diameters, tooth thickness, space width and scan
 * point counts. The OK handler runs a fixed sequence: apply the settings, check whether the parent
 * is busy, validate the paths, compute the geometry, load the PCDLRN automation application, write
 * its search folders, then ask for confirmation. After confirmation it builds the alignment
 * program, runs it, or does both. All state is shared through the parent form reached via
 * MdiParent.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Text;
using System.IO;
using System.Reflection;
using System.Resources;
using RalraNor.Gear.CylinderGear.Lib;
using MagicLibrary;

namespace RalraNor.Gear {
    public partial class FormCYGAlign : Form {
        #region Validation and Update
        //---------------------------------------------------------------------
        public bool OnApply() {
            // The form must be an MDI child of FormMain. A parent of any other type makes this
            // cast throw, and it sits before the try block.
            FormMain pForm = (FormMain)this.MdiParent;
            // Strings come from the "Gear.strings" resources of the running assembly; here they
            // supply only the error caption.
            System.Resources.ResourceManager rm = new System.Resources.ResourceManager("Gear.strings", System.Reflection.Assembly.GetExecutingAssembly());
            // Fields are assigned one by one. If a conversion throws partway, the fields already
            // set keep their new values and the rest keep their old ones.
            try {
                //// UPDATE MES PARAMS
                pForm.mesCylGear.measParams.AlignType = cboGearType.SelectedIndex;
                pForm.mesCylGear.measParams.AlignMeasureNow = chkMeasure.Checked;
                pForm.mesCylGear.measParams.AlignCreateNewPP = chkGenerate.Checked;

                pForm.mesCylGear.measParams.AlignPartProgramFile = txtPartProgramName.Text;
                pForm.mesCylGear.measParams.AlignmentFile = txtAlignmentFile.Text;
                // The same alignment-file text is stored in both AlignmentFile and AlignAlignFile.
                pForm.mesCylGear.measParams.AlignAlignFile = txtAlignmentFile.Text;
                pForm.mesCylGear.measParams.AlignProbeFile = txtProbeFile.Text;

                pForm.mesCylGear.measParams.AlignUseMultipleTips = chkUseMultipleTips.Checked;
                pForm.mesCylGear.measParams.AlignAAngle = Convert.ToDouble(txtAAngle.Text);
                pForm.mesCylGear.measParams.AlignUseMultipleTipsZPoint = chkUseMultipleTipsZPoint.Checked;
                pForm.mesCylGear.measParams.AlignAAngleZPoint = Convert.ToDouble(txtAAngleZPoint.Text);
                pForm.mesCylGear.measParams.AlignUseMultipleTipsDccCyl = chkUseMultipleTipsOuterCyl.Checked;
                pForm.mesCylGear.measParams.AlignAAngleDccCyl = Convert.ToDouble(txtAAngleCyl.Text);
                pForm.mesCylGear.measParams.AlignProbeHasWrist = chkProbeHasWrist.Checked;
                pForm.mesCylGear.measParams.AlignTouchSpeed = Convert.ToDouble(txtTouchSpeed.Text);
                pForm.mesCylGear.measParams.AlignMoveSpeed = Convert.ToDouble(txtMoveSpeed.Text);
                pForm.mesCylGear.measParams.AlignPrehitDist = Convert.ToDouble(txtPrehitDist.Text);
                pForm.mesCylGear.measParams.AlignRetractDist = Convert.ToDouble(txtRetractDist.Text);
                pForm.mesCylGear.measParams.AlignCheckDist = Convert.ToDouble(txtCheckDist.Text);
                pForm.mesCylGear.measParams.AlignClearanceHeight = Convert.ToDouble(txtClearHeight.Text);
                pForm.mesCylGear.measParams.AlignClearanceDist = Convert.ToDouble(txtClearDist.Text);
                pForm.mesCylGear.measParams.AlignFlyOn = chkFlyMode.Checked;
                pForm.mesCylGear.measParams.AlignFlyRad = Convert.ToDouble(txtFlyRad.Text);

                // NumericUpDown.Value is a decimal, and the int cast truncates toward zero, so 7.9
                // becomes 7.
                pForm.mesCylGear.measParams.alignPlnPointNum = (int)numPlanePointsNum.Value;
                pForm.mesCylGear.measParams.alignPlnStartAng = Convert.ToDouble(txtPlaneStartAngle.Text);
                pForm.mesCylGear.measParams.alignPlnEndAng = Convert.ToDouble(txtPlaneEndAngle.Text);
                pForm.mesCylGear.measParams.alignPlnDist = Convert.ToDouble(txtPlanDist.Text);

                pForm.mesCylGear.measParams.alignCirDist = Convert.ToDouble(txtCirDist.Text);
                pForm.mesCylGear.measParams.alignCirPointNum = (int)numCirclePointsNum.Value;
                pForm.mesCylGear.measParams.alignCirStartAng = Convert.ToDouble(txtCircleStartAngle.Text);
                pForm.mesCylGear.measParams.alignCirEndAng = Convert.ToDouble(txtCircleEndAngle.Text);
                // Index 0 means external. Every other index, including -1 for no selection, gives
                // false.
                pForm.mesCylGear.measParams.alignIsCircleExt = (cboCircleType.SelectedIndex == 0);

                pForm.mesCylGear.measParams.alignCylPointNum = (int)numCylinderPointsNum.Value;
                pForm.mesCylGear.measParams.alignCylStartAng = Convert.ToDouble(txtCylinderStartAngle.Text);
                pForm.mesCylGear.measParams.alignCylEndAng = Convert.ToDouble(txtCylinderEndAngle.Text);
                pForm.mesCylGear.measParams.alignIsCylinderExt = (cboCylinderType.SelectedIndex == 0);

                pForm.mesCylGear.measParams.AlignRotClockingPnts = cboRotClockingPnt.SelectedIndex;
                pForm.mesCylGear.measParams.AlignImportInitialAln = chkImportInitialAlign.Checked;
                pForm.mesCylGear.measParams.AlignInitialAln = txtFirstAlignFileName.Text;

                pForm.mesCylGear.measParams.AlignClockingPntsPrehit = Convert.ToDouble(txtClockingPntsPrehitDist.Text);
                pForm.mesCylGear.measParams.AlignClockingPntsRetract = Convert.ToDouble(txtClockingPntsRetractDist.Text);
                pForm.mesCylGear.measParams.AlignUseDifferentPrehitDist = chkDiffPrehitDist.Checked;
                pForm.mesCylGear.measParams.alignFeatPlaneMove = this.chkFeatMoveClrPlane.Checked;
                pForm.mesCylGear.measParams.alignFeatCircleMove = this.chkFeatMoveCircular.Checked;
            }
            catch (Exception exc) {
                // Returning false makes btnOK_Click and btnApply_Click stop before they touch the
                // parent's dirty flag.
                MessageBox.Show(exc.Message, rm.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }
        //---------------------------------------------------------------------
        private void ValidateAll() {
            FormMain pForm = (FormMain)this.MdiParent;

            // Determin the enabled status of OK button.
            if (this.chkGenerate.Checked)
                btnOK.Enabled = (bool)txtProbeFile.Tag &&
                                (bool)txtAlignmentFile.Tag &&
                                (bool)txtPartProgramName.Tag &&

                                (bool)txtPrehitDist.Tag &&
                                (bool)txtRetractDist.Tag &&
                                (bool)txtClearHeight.Tag &&
                                (bool)txtTouchSpeed.Tag &&
                                (bool)txtMoveSpeed.Tag &&
                                (bool)txtCheckDist.Tag &&

                                (bool)txtPlaneStartAngle.Tag &&
                                (bool)txtPlaneEndAngle.Tag &&
                                (bool)txtCircleStartAngle.Tag &&
                                (bool)txtCircleEndAngle.Tag &&
                                (bool)txtCylinderStartAngle.Tag &&
                                (bool)txtCylinderEndAngle.Tag;
            else
                btnOK.Enabled = (bool)txtAlignmentFile.Tag && (bool)txtPartProgramName.Tag;

            // With Generate checked, OK needs true Tag flags on the three file boxes and on every
            // listed distance, speed and angle box; otherwise only the alignment and part-program
            // boxes count. Each Tag must hold a boxed bool, because unboxing a null Tag throws.
            bool enabled = chkGenerate.Checked || chkMeasure.Checked;
            // Even with every flag true, OK stays disabled unless Generate or Measure is checked;
            // with both unchecked this gives false.
            btnOK.Enabled = btnOK.Enabled && enabled;
        }
        #endregion

        #region PC-DMIS: Start, Initialize, Load
        //---------------------------------------------------------------------
        private void StartPcdmis() {
            FormMain pForm = (FormMain)this.MdiParent;

            System.Type type = null;
            object pcdmisApp = null;
            try {
                // This is the COM automation type that Activator instantiates below.
                type = typeof(PCDLRN.Application);
                // A startup options file is written only in portable mode or when the parent is
                // offline. In online, non-portable mode the instance is created without it.
                if (pForm.PortableModeOn || (false == pForm.OnlineMode)) {
                    // StreamWriter creates the file in the hidden system data folder, replacing
                    // any earlier content.
                    string fileFullPath = SOLLETIXPath.GetLastPCDSystemHiddenDataPath() + "AutomationStartupOptions.txt";
                    StreamWriter writer = new StreamWriter(fileFullPath);
                    // The switch turns the machine type into its switch name. An enum value
                    // without a case keeps the initial name, which equals the first case.
                    if (pForm.PortableModeOn) {
                        string mtype = "ROMER";
                        switch (pForm.PortableMacType) {
                            case PortableMachineType.ROMER:
                                mtype = "ROMER";
                                break;
                            case PortableMachineType.AXILA:
                                mtype = "AXILA";
                                break;
                            case PortableMachineType.FARO:
                                mtype = "FARO";
                                break;
                            case PortableMachineType.SMXLASER:
                                mtype = "SMXLASER";
                                break;
                            case PortableMachineType.LEICA:
                                mtype = "LEICA";
                                break;
                            case PortableMachineType.LEICATPS:
                                mtype = "LEICATPS";
                                break;
                            case PortableMachineType.LEICARIO:
                                mtype = "LEICARIO";
                                break;
                            case PortableMachineType.ROMERRDS:
                                mtype = "ROMERRDS";
                                break;
                        }
                        // The trailing space separates this switch from a following one. Portable
                        // plus offline writes "/portable:<name> /f " on one line.
                        writer.Write("/portable:" + mtype + " ");
                    }

                    // Offline mode adds the "/f " switch and ends the line.
                    if (!pForm.OnlineMode) {
                        writer.WriteLine("/f ");
                    }
                    // Closing flushes and releases the options file before the instance is
                    // created.
                    writer.Close();
                }
                // If creation or any file step throws, pcdmisApp stays null and the catch records
                // the failure.
                pcdmisApp = System.Activator.CreateInstance(type);
            }
            catch (Exception errExc) {
                // The raw exception text is shown, and failLoadingPcdmis tells the parent that the
                // load failed.
                MessageBox.Show(errExc.Message);
                pForm.failLoadingPcdmis = true;
            }

            // After a failure the 'as' cast yields null and the application is left alone.
            pForm.pcdApplication = pcdmisApp as PCDLRN.Application;
            // The application window is kept hidden while this program drives it.
            if (pForm.pcdApplication != null) pForm.pcdApplication.Visible = false;
            // isPcdmisLoaded is set even after a failure, so callers must use failLoadingPcdmis or
            // a null pcdApplication to tell a failed load from a good one. Clearing
            // isPcdmisLoading ends the busy state that IsGearBusyNow checks.
            pForm.isPcdmisLoaded = true;
            pForm.isPcdmisLoading = false;
        }
        //---------------------------------------------------------------------
        private void EnableControls(bool enabled) {
            FormMain pForm = (FormMain)this.MdiParent;
            // The buttons, every settings group and the three top check boxes are toggled
            // together, so nothing can be edited while a program is built or run.
            btnOK.Enabled = enabled;
            btnApply.Enabled = enabled;
            btnClose.Enabled = enabled;
            grpAlignType.Enabled = enabled;
            grpAlignment.Enabled = enabled;
            grpPartProgram.Enabled = enabled;
            grpProbe.Enabled = enabled;
            grpFeatDefDCC.Enabled = enabled;
            grpExecutionControl.Enabled = enabled;
            grpClockingPnts.Enabled = enabled;
            grpInitialAlignment.Enabled = enabled;
            grpShaft.Enabled = enabled;
            chkGenerate.Enabled = enabled;
            chkMeasure.Enabled = enabled;
            chkImportInitialAlign.Enabled = enabled;
            // The title takes the parent's TitleColor when enabled and dark gray while disabled.
            if (enabled) {
                lblTitle.BackColor = pForm.TitleColor;
            }
            else {
                lblTitle.BackColor = Color.DarkGray;
            }
        }
        //---
        private string GetInitDirectory(string OriginalFileName) {
            FormMain pForm = (FormMain)this.MdiParent;

            string initialDirectory = string.Empty;
            // A blank or whitespace-only name skips the lookup and falls through to
            // DefaultGearPath.
            if (OriginalFileName.Trim() != string.Empty) {
                // For "C:\Gear\a.prb" this yields "C:\Gear". That folder is used only if it
                // exists; otherwise the default gear path is returned.
                string initialDirName = GetPathNameFromFullFileName(OriginalFileName.Trim());
                if ((initialDirName.Trim() != string.Empty) && (PathExist(initialDirName))) {
                    initialDirectory = initialDirName;
                }
            }
            if (initialDirectory != string.Empty) return initialDirectory;

            return pForm.DefaultGearPath;
        }
        //---
        private string GetPathNameFromFullFileName(string FullFileName) {
            string sPath = string.Empty;
            // FileInfo only parses the path here. DirectoryName is the parent folder with no
            // trailing separator, and the file itself need not exist.
            FileInfo fi = new FileInfo(FullFileName);
            sPath = fi.DirectoryName;
            return sPath;
        }
        //---
        private bool PathExist(string PathName) {
            // DirectoryInfo.Exists returns false for a missing folder instead of throwing.
            DirectoryInfo di = new DirectoryInfo(PathName);
            return di.Exists;
        }
        #endregion

        //---------------------------------------------------------------------
        private void FormCYGAlign_Load(object sender, EventArgs e) {
            FormMain pForm = (FormMain)this.MdiParent;
            System.Resources.ResourceManager rm = new System.Resources.ResourceManager("Gear.strings", System.Reflection.Assembly.GetExecutingAssembly());
            // Check unit.
            if (pForm.cylinderGear.BasicParams.Unit == CYGearUnit.mm) {
                // Millimetre gears get the "MM" label on every distance unit label.
                lblPrehitUnit.Text = rm.GetString("MM");
                lblRetractUnit.Text = rm.GetString("MM");
                lblCheckDistUnit.Text = rm.GetString("MM");
                lblClearHeightUnit.Text = rm.GetString("MM");
                lblFlyRadUnit.Text = rm.GetString("MM");
                lblClearDistUnit.Text = rm.GetString("MM");
                lblClockingPntsPrehitUnit.Text = rm.GetString("MM");
                lblClockingPntsRetractUnit.Text = rm.GetString("MM");
            }
            else {
                // Any unit other than mm gets the "INCH" label.
                lblPrehitUnit.Text = rm.GetString("INCH");
                lblRetractUnit.Text = rm.GetString("INCH");
                lblCheckDistUnit.Text = rm.GetString("INCH");
                lblClearHeightUnit.Text = rm.GetString("INCH");
                lblFlyRadUnit.Text = rm.GetString("INCH");
                lblClearDistUnit.Text = rm.GetString("INCH");
                lblClockingPntsPrehitUnit.Text = rm.GetString("INCH");
                lblClockingPntsRetractUnit.Text = rm.GetString("INCH");
            }
        }
        //---------------------------------------------------------------------
        private void FormCYGAlign_FormClosed(object sender, FormClosedEventArgs e) {
            FormMain pForm = (FormMain)this.MdiParent;
            // Clears the parent's status text when the form closes.
            pForm.lblMessage.Text = "";

            // Only Maximized and Normal update the shared flag. Closing while minimized leaves the
            // last value in place.
            if (this.WindowState == FormWindowState.Maximized) {
                pForm.isSubWindowMaximized = true;
            }
            else if (this.WindowState == FormWindowState.Normal) {
                pForm.isSubWindowMaximized = false;
            }

            // Drops the parent's open flag and its reference to this form, then resets the toolbar
            // check state.
            pForm.isAlignWindowOpened = false;
            pForm.frmCYGAlign = null;
            pForm.ResetToolbarCheckedState();
        }

        //---------------------------------------------------------------------
        public void CalcValues1() {
            // Geometry is computed like CalcValues but without roll-length conversions, point
            // counts or tip and root circle diameters. Results are written into the shared
            // BasicParams and profile feature.
            FormMain pForm = (FormMain)this.MdiParent;
            CylGear cylinderGear = pForm.cylinderGear;
            CYGBasicParam bParam = cylinderGear.BasicParams;
            CYGMeasure mesCylGear = pForm.mesCylGear;
            CYGMeasParams mParam = mesCylGear.measParams;
            CYGPitch featPitch = mesCylGear.measFeatures.featPitch;
            CYGProfile featProfile = mesCylGear.measFeatures.featProfile;
            CYGHelix featHelix = mesCylGear.measFeatures.featHelix;
            double normModule, cirPitch, alpha, beta, gama = 0.0, pitchCylDiam, unitFactor;
            double circularPitch, rootFormsToPitchTop, crestFormsToPitchTop;
            double cirThick, circularSpace;
            // In inch mode normModule is NormModule and alpha is its reciprocal; in mm mode the
            // two swap. With mm and NormModule 2, normModule is 0.5 and alpha is 2. unitFactor
            // scales the 0.0001 offset used below.
            if (bParam.Unit == CYGearUnit.inch) {
                normModule = bParam.NormModule;
                alpha = 1.0/bParam.NormModule;
                unitFactor = 1;
            }
            else {
                normModule = 1.0/bParam.NormModule;
                alpha = bParam.NormModule;
                unitFactor = 25.4;
            }
            //------------------------ To Find Tip and Root diameter
            if (bParam.Unit == CYGearUnit.inch) {
                // majorDiam is negative for external gears. A 2 mm module gives -5.0 external and
                // 9.0 internal; inch NormModule 10 gives -0.25 or 0.45.
                if (bParam.Orientation == CYGearOrientation.External) {
                    majorDiam = -(1.0/bParam.NormModule)*2.5;     // 2.5 = (1.0+0.25) * 2
                }
                else {
                    majorDiam = (1.0/bParam.NormModule)*4.5;    // 4.5 = (1.0+0.25) * 2 + 2
                }
            }
            else {
                if (bParam.Orientation == CYGearOrientation.External) {
                    majorDiam = -bParam.NormModule*2.5;     // 2.5 = (1.0+0.25) * 2
                }
                else {
                    majorDiam = bParam.NormModule*4.5;    // 4.5 = (1.0+0.25) * 2 + 2
                }
            }
            //------------------------ TASK: 1. To Find the Base Diameter and Profile Start Diameters
            // Step 2.1:
            beta = bParam.HelixAngle;
            // gama is the helix angle in radians, signed by hand. A direction that is neither
            // Right nor Left leaves it at 0.
            if (bParam.HelixDirection == CYGearHelixDirection.Right) {
                gama = Math.Abs(beta*Math.PI/180.0);
            }
            else if (bParam.HelixDirection == CYGearHelixDirection.Left) {
                gama = -Math.Abs(beta*Math.PI/180.0);
            }
            // Step 2.2: Calculate Circular Pitch at MinorD.
            cirPitch = normModule * Math.Cos(gama);
            // Step 2.3: Calculate Tranverse Module.
            double tranverseModule = bParam.ToothNum/Math.Cos(gama);
            // Step 2.4: Calculate Inv(alpha(t)).
            if (beta > 0.0) {
                // Transverse angle is atan(tan(normal angle)/cos(gama)). A 20° normal angle with a
                // 30° helix gives atan(0.36397/0.86603), about 22.80°. The test is on beta, so a
                // zero or negative helix angle keeps the normal angle.
                bParam.TransvPressureAngle = Math.Atan(Math.Tan(bParam.PressAngle*DEG2RAD)/Math.Cos(gama))*RAD2DEG;
            }
            else {
                bParam.TransvPressureAngle = bParam.PressAngle;
            }
            // circularPitch is π divided by the helix-corrected normModule. For mm module 2 with
            // no helix, cirPitch is 0.5 and circularPitch is 6.2832.
            circularPitch = Math.PI/cirPitch;
            // Step 2.7: Calculate DP(maxD/minD)
            pitchCylDiam = bParam.ToothNum/cirPitch;
            bParam.PitchCircleDiam = pitchCylDiam;
            // Step 2.8: Calculate DN(maxD/minD)
            if (bParam.TransvPressureAngle > 0.0) {
                // Base diameter is pitch diameter × cos(transverse angle), so 40 × cos20° gives
                // 37.588. A non-positive angle leaves the previous BaseCircleDiam in place.
                bParam.BaseCircleDiam = bParam.PitchCircleDiam * Math.Cos(bParam.TransvPressureAngle*DEG2RAD);
            }
            // Step 2.9:
            if (bParam.Orientation != CYGearOrientation.External) {
                // For internal gears the profile start may not sit inside the base circle. It is
                // lifted just above it: 0.0001 inch, or 0.00254 in mm mode, so a base of 37.588
                // gives 37.59054.
                if ((bParam.BaseCircleDiam > featProfile.StartDiameter)) {
                    featProfile.StartDiameter = bParam.BaseCircleDiam + 0.0001 * unitFactor;
                }
            }
            else {
                // For external gears the test compares against the end diameter, which it moves.
                if ((bParam.BaseCircleDiam > featProfile.EndDiameter)) {
                    // Uses the same lift as the internal case, applied to the end diameter.
                    featProfile.EndDiameter = bParam.BaseCircleDiam + 0.0001 * unitFactor;
                }
            }
            // Step 2.12: Calculate different pitch diameter when beta greater than 0
            if (beta > 0.0) {
                double reducedDia = bParam.BaseCircleDiam/bParam.PitchCircleDiam*Math.Tan(gama); // (module * z * cos(betadm) / (m * z * cos(gama))
                double alphaw = Math.Atan(reducedDia)*RAD2DEG;
            }
            double tempTipDiam = mesCylGear.measFeatures.featTipRoot.TipDiamCircle;
            double tempRootDiam = mesCylGear.measFeatures.featTipRoot.RootDiamCircle;
            // One addendum plus the modification, in length units: mm module 2 with modifier 0
            // gives 2.0.
            rootFormsToPitchTop = (1.0 + bParam.AddendumModifier)/cirPitch;

            // mm gears, and inch gears with cirPitch up to 20, use 1.25/cirPitch (2.5 for module
            // 2). Coarser inch settings above 20 use 1.20/cirPitch.
            if ((bParam.Unit == CYGearUnit.mm) || (cirPitch <= 20)) {
                crestFormsToPitchTop = 1.25/cirPitch;
            }
            else {
                crestFormsToPitchTop = 1.20/cirPitch;
            }
            //------------------------
            if (bParam.Orientation != CYGearOrientation.External) {
                // Internal thickness is half the circular pitch plus
                // 2·(modifier/cirPitch)·tan(transverse angle). A zero modifier gives exactly half
                // the pitch.
                cirThick = circularPitch/2.0 + 2.0 * (bParam.AddendumModifier/cirPitch) * Math.Tan(bParam.TransvPressureAngle*Math.PI/180.0);
            }
            else {
               // For module 2, modifier 0 and 20°, the bracket is 2.5 − 2.0 = 0.5. That gives
               // 6.2832/2 − 2·0.5·0.36397 = 2.7776.
               cirThick = circularPitch/2.0 - 2.0 * ((2.0*bParam.AddendumModifier/cirPitch + crestFormsToPitchTop - rootFormsToPitchTop)* Math.Tan(bParam.TransvPressureAngle*Math.PI/180.0));
            }

            bParam.CalcToothThickness = cirThick;
            // The space is what remains of the circular pitch: 6.2832 − 2.7776 = 3.5056 in the
            // example above.
            circularSpace = circularPitch - cirThick;
            bParam.SpaceWidth = circularSpace;
        }
        //---------------------------------------------------------------------
        public void CalcValues() {
            // btnOK_Click calls this variant. It writes the transverse angle, pitch, base, tip and
            // root diameters, tooth thickness, space width and both point counts into the shared
            // gear and measurement objects.
            FormMain pForm = (FormMain)this.MdiParent;
            CylGear cylinderGear = pForm.cylinderGear;
            CYGBasicParam bParam = cylinderGear.BasicParams;
            CYGMeasure mesCylGear = pForm.mesCylGear;
            CYGMeasParams mParam = mesCylGear.measParams;
            CYGPitch featPitch = mesCylGear.measFeatures.featPitch;
            CYGProfile featProfile = mesCylGear.measFeatures.featProfile;
            CYGHelix featHelix = mesCylGear.measFeatures.featHelix;
            double normModule, cirPitch, alpha, beta, gama = 0.0, pitchCylDiam, unitFactor, baseStopRollDia = 0.0, rollDia = 0.0;
            double circularPitch, rootFormsToPitchTop, crestFormsToPitchTop;
            double cirThick, circularSpace;
            // Unit handling matches CalcValues1: in mm mode normModule is the reciprocal of
            // NormModule and alpha is NormModule itself.
            if (bParam.Unit == CYGearUnit.inch) {
                normModule = bParam.NormModule;
                alpha = 1.0/bParam.NormModule;
                unitFactor = 1;
            }
            else {
                normModule = 1.0/bParam.NormModule;
                alpha = bParam.NormModule;
                unitFactor = 25.4;
            }
            //------------------------ TASK: 1. To Find the Base Diameter and Profile Start Diameters
            // Step 2.1:
            beta = bParam.HelixAngle;
            if (bParam.HelixDirection == CYGearHelixDirection.Right) {
                gama = Math.Abs(beta*Math.PI/180.0);
            }
            else if (bParam.HelixDirection == CYGearHelixDirection.Left) {
                gama = -Math.Abs(beta*Math.PI/180.0);
            }
         
            // Step 2.4: Calculate Inv(alpha(t)).
            if (beta > 0.0) {
                // The transverse angle is computed before the pitch here. The formula matches
                // CalcValues1, and only a positive helix angle changes it.
                bParam.TransvPressureAngle = Math.Atan(Math.Tan(bParam.PressAngle*DEG2RAD)/Math.Cos(gama))*RAD2DEG;
            }
            else {
                bParam.TransvPressureAngle = bParam.PressAngle;
            }
            // Step 2.2: Calculate Circular Pitch at MinorD.
            cirPitch = normModule*Math.Cos(gama);
            circularPitch = Math.PI/cirPitch;

            // Step 2.7: Calculate DP(maxD/minD)
            pitchCylDiam = bParam.ToothNum/cirPitch;
            bParam.PitchCircleDiam = pitchCylDiam;
            // Step 2.8: Calculate DN(maxD/minD)
            if (bParam.TransvPressureAngle > 0.0) {
                bParam.BaseCircleDiam = bParam.PitchCircleDiam * Math.Cos(bParam.TransvPressureAngle*DEG2RAD);
            }

            // Step 2.9: Get Define Type Start Diameters/Stop Diameters.
            if (bParam.InvoluteDefineType == InvoluteInputType.Diameter) {
                // Diameter mode uses the stored start and end values directly. Roll-length and
                // roll-angle modes convert them to diameters against the base circle just
                // computed, so BaseCircleDiam must be current.
                baseStopRollDia = featProfile.StartDiameter;
                rollDia = featProfile.EndDiameter;
            }
            else if (bParam.InvoluteDefineType == InvoluteInputType.RollLength) {
                // Any define type not handled below leaves both diameters at 0.0.
                baseStopRollDia = GearMath.ConvertFromRollLengthToDiam(featProfile.StartDiameter, bParam.BaseCircleDiam);
                rollDia = GearMath.ConvertFromRollLengthToDiam(featProfile.EndDiameter, bParam.BaseCircleDiam);
            }
            else if (bParam.InvoluteDefineType == InvoluteInputType.RollAngle)
            {
                baseStopRollDia = GearMath.ConvertFromRollAngleToDiam(featProfile.StartDiameter, bParam.BaseCircleDiam);
                rollDia = GearMath.ConvertFromRollAngleToDiam(featProfile.EndDiameter, bParam.BaseCircleDiam);
            }

            double convertFactorFromInchToMM = 1.0;
            if (bParam.Unit != CYGearUnit.mm) {
                // The inch-to-mm factor of 25.4, applied to every non-millimetre gear.
                convertFactorFromInchToMM = 25.4;
            }
            double realLen;
            bool fixedPointNumber = false;
            // The "UsePointNumberToDefScan" entry must be present. ToString is called on it
            // directly, so a missing (null) entry throws.
            object tempoObj = pForm.regKeys["UsePointNumberToDefScan"];
            string tmpStr = tempoObj.ToString();
            tmpStr = tmpStr.ToLower();
            // The comparison ignores case, so "True" or "TRUE" selects fixed point counts.
            fixedPointNumber = (tmpStr == "true");
            if (!fixedPointNumber) {
                // The factor is applied and then divided out, so the count is |(rollDia −
                // baseStopRollDia)/2 × ScanDensity| truncated. Diameters 38 and 44 at density 5
                // give 15 points.
                realLen = ((rollDia - baseStopRollDia)/2.0) *convertFactorFromInchToMM;
                featProfile.PointsNumber = (int)(Math.Abs(realLen * featProfile.ScanDensity/convertFactorFromInchToMM));
                realLen = (Math.Abs(featHelix.StartZCoord - featHelix.EndZCoord))*convertFactorFromInchToMM;
                // Helix points are the Z span times density, truncated, plus one. Z from 0 to 20
                // at density 2 gives 41.
                featHelix.PointsNumber = (int)(realLen * featHelix.ScanDensity/convertFactorFromInchToMM) + 1;
            }
            else {
                // In fixed mode ScanDensity is read as the point count itself, truncated to an
                // integer.
                featProfile.PointsNumber = (int)featProfile.ScanDensity;
                featHelix.PointsNumber = (int)featHelix.ScanDensity;
            }

            // Step 2.9:
            if (bParam.Orientation != CYGearOrientation.External) {
                // The comparison is in diameters for every define type, because the roll values
                // were converted above. Only the adjusted value is written back, in the user's
                // define type.
                if ((bParam.BaseCircleDiam > baseStopRollDia)) {
                    baseStopRollDia = bParam.BaseCircleDiam + 0.0001*unitFactor;
                    if (bParam.InvoluteDefineType == InvoluteInputType.Diameter) {
                        featProfile.StartDiameter = baseStopRollDia;
                    }
                    else if (bParam.InvoluteDefineType == InvoluteInputType.RollLength) {
                        featProfile.StartDiameter = GearMath.ConvertFromDiamToRollLength(baseStopRollDia, bParam.BaseCircleDiam);
                    }
                    else if (bParam.InvoluteDefineType == InvoluteInputType.RollAngle)
                    {
                        featProfile.StartDiameter = GearMath.ConvertFromDiamToRollAngle(baseStopRollDia, bParam.BaseCircleDiam);
                    }
                }
            }
            else {
                // External gears apply the same base-circle lift to the profile end instead of the
                // start.
                if ((bParam.BaseCircleDiam > rollDia)) {
                    rollDia = bParam.BaseCircleDiam + 0.0001*unitFactor;
                    if (bParam.InvoluteDefineType == InvoluteInputType.Diameter) {
                        featProfile.EndDiameter = rollDia;
                    }
                    else if (bParam.InvoluteDefineType == InvoluteInputType.RollLength) {
                        featProfile.EndDiameter = GearMath.ConvertFromDiamToRollLength(rollDia, bParam.BaseCircleDiam);
                    }
                    else if (bParam.InvoluteDefineType == InvoluteInputType.RollAngle) {
                        featProfile.EndDiameter = GearMath.ConvertFromDiamToRollAngle(rollDia, bParam.BaseCircleDiam);
                    }
                }
            }
            // Step 2.12: Calculate different pitch diameter when beta greater than 0.
            if (beta > 0.0) {
                double reducedDia = bParam.BaseCircleDiam/bParam.PitchCircleDiam * Math.Tan(gama); // (module * z * cos(betadm) / (m * z * cos(gama))
                double alphaw = Math.Atan(reducedDia)*RAD2DEG;
            }
            // Both tolerances are multiples of alpha: 1.0 for the addendum and 0.25 more for the
            // root.
            double coutorDisTol = 1.0;
            double insertDisTol = 0.25;
            // For mm module 2, pitch 40 and modifier 0, the outside value is 40 + 4 = 44 and the
            // inner value is 40 − 5 = 35.
            double outsideDia = bParam.PitchCircleDiam + 2.0*coutorDisTol*alpha + 2.0*bParam.AddendumModifier*alpha;
            double intedDia = bParam.PitchCircleDiam - 2.0 *(coutorDisTol + insertDisTol)*alpha - 2.0*bParam.AddendumModifier*alpha;
            if (bParam.Orientation == CYGearOrientation.External) {
                // On external gears the tip is the outside value; internal gears, whose teeth
                // point inward, take the two the other way round.
                bParam.TipCircleDiam = outsideDia;
                // External gears get tip 44 and root 35 in that example, and internal gears get
                // the reverse.
                bParam.RootCircleDiam = intedDia;
            }
            else {
                bParam.TipCircleDiam= intedDia;
                bParam.RootCircleDiam = outsideDia;
            }
 
            // Thickness and space follow the same rule as CalcValues1, but they use the transverse
            // angle set earlier in this method.
            rootFormsToPitchTop = (1.0 + bParam.AddendumModifier)/cirPitch;

            if ((bParam.Unit == CYGearUnit.mm) || (cirPitch <= 20)) {
                crestFormsToPitchTop = 1.25/cirPitch;
            }
            else {
                crestFormsToPitchTop = 1.20/cirPitch;
            }

            //------------------------
            if (bParam.Orientation != CYGearOrientation.External) {
                cirThick = circularPitch/2.0 + 2.0 * (bParam.AddendumModifier/cirPitch) * Math.Tan(bParam.TransvPressureAngle*Math.PI/180.0);
            }
            else {
               cirThick = circularPitch/2.0 - 2.0 * ((2.0*bParam.AddendumModifier/cirPitch + crestFormsToPitchTop - rootFormsToPitchTop)* Math.Tan(bParam.TransvPressureAngle*Math.PI/180.0));
            }

            bParam.CalcToothThickness = cirThick;
            circularSpace = circularPitch - cirThick;
            bParam.SpaceWidth = circularSpace;
        }

        #region Align Program Tab
        //---------------------------------------------------------------------
        private bool IsGearBusyNow()
        {
            FormMain pForm = (FormMain)this.MdiParent;
            // True while a measurement is running or the application is still loading. btnOK_Click
            // then returns without a message.
            return ((pForm.isExecuting) || (pForm.isPcdmisLoading));
        }
        //---------------
        private string GetPathFromFullFileName(string FullFileName) {
            // Unlike GetPathNameFromFullFileName, this adds a trailing backslash: "C:\Gear\a.prg"
            // gives "C:\Gear\".
            FileInfo fii = new FileInfo(FullFileName);
            return (fii.DirectoryName + "\\");
        }
        //---
        private void SetupPcdmisDefaultSearchDirectory() {
            FormMain pForm = (FormMain)this.MdiParent;

            // The part-program and alignment boxes must be non-empty, because FileInfo throws on
            // an empty path.
            string pathPP = GetPathFromFullFileName(this.txtPartProgramName.Text.Trim());
            // The probe file may be left blank when only Measure is checked; it names no folder
            // then, and the probe search folder is left as it is.
            string pathProb = this.txtProbeFile.Text.Trim() == string.Empty ? null : GetPathFromFullFileName(this.txtProbeFile.Text.Trim());
            string pathAlign = GetPathFromFullFileName(this.txtAlignmentFile.Text.Trim());

            // Writes the default folders through the loaded application, so pcdApplication must be
            // non-null. btnOK_Click calls this only after LoadPcdmis succeeds.
            pForm.pcdApplication.WriteRegistryString("Option", "DefaultPartProgram", pathPP, true);
            if (pathProb != null) {
                pForm.pcdApplication.WriteRegistryString("Option", "LoadProbeUserSearchDirectory", pathProb, true);
            }
            pForm.pcdApplication.WriteRegistryString("Option", "RecallAlignUserSearchDirectory", pathAlign, true);
        }
        //---------------------------------------------------------------------
        public bool IsAllInputValid() {
            FormMain pForm = (FormMain)this.MdiParent;
            System.Resources.ResourceManager rm = new System.Resources.ResourceManager("Gear.strings", System.Reflection.Assembly.GetExecutingAssembly());
            // Empty fields pass. A filled alignment or part-program path needs only an existing
            // folder, since the file may be created later.
            string tmp = txtAlignmentFile.Text.Trim();
            if (tmp != string.Empty) {
                FileInfo fi = new FileInfo(tmp);
                if (!fi.Directory.Exists) {
                    MessageBox.Show(rm.GetString("LocationAlignFileNotExist"), rm.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            tmp = txtPartProgramName.Text.Trim();
            if (tmp != string.Empty) {
                FileInfo fi = new FileInfo(tmp);
                if (!fi.Directory.Exists) {
                    MessageBox.Show(rm.GetString("LocationPartProgramNotExist"), rm.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            // A filled probe path must name an existing file. The first failure shows its message
            // and returns false.
            tmp = txtProbeFile.Text.Trim();
            if (tmp != string.Empty) {
                FileInfo fi = new FileInfo(tmp);
                if (!fi.Exists) {
                    MessageBox.Show(rm.GetString("ProbeFileNoExist"), rm.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            return true;
        }
        //---------------------------------------------------------------------
        private bool GenerateAlignProgram() {
            FormMain pForm = (FormMain)this.MdiParent;
            System.Resources.ResourceManager rm = new System.Resources.ResourceManager("Gear.strings", System.Reflection.Assembly.GetExecutingAssembly());

            // The success box and the AlignFileName update happen only when CreatePartProgram
            // returns true.
            if (CreatePartProgram(txtPartProgramName.Text.Trim())) {
                // The log line is written only when the parent has logging enabled.
                if (pForm.bCreateLogFile) {
                    pForm.logWriter.WriteLine("\t\tFormCYGAlign : btnOK_Click: Messagebox pops up to report alignment is created successfully");
                }
                MyMessageBox((int)pForm.Handle, rm.GetString("AlignmentBuiltSuccessfully"), "PC-DMIS Gear", 0x1040u);
                // The trimmed alignment path is recorded in the measurement parameters after a
                // successful build.
                pForm.mesCylGear.measParams.AlignFileName = this.txtAlignmentFile.Text.Trim();
                return true;
            }
            return false;
        }
        //---
        private bool ExecuteAlignProgram() {
            FormMain pForm = (FormMain)this.MdiParent;
            System.Resources.ResourceManager rm = new System.Resources.ResourceManager("Gear.strings", System.Reflection.Assembly.GetExecutingAssembly());

            string progFileName = txtPartProgramName.Text.Trim();
            // A missing program file gets a plain message box and false, and nothing is executed.
            if (File.Exists(progFileName)) {
                // ExecutePartProgram's result picks between the success and the
                // measurement-failure message.
                if (ExecutePartProgram(progFileName)) {
                    MyMessageBox((int)pForm.Handle, rm.GetString("AlignmentBuiltSuccessfully"), "PC-DMIS Gear", 0x1040u);
                    return true;
                }
                else
                {
                    MyMessageBox((int)pForm.Handle, rm.GetString("MeasurementFails"), "PC-DMIS Gear", 0x1040u);
                    return false;
                }
            }
            else {
                MessageBox.Show(rm.GetString("ProgFileNoExist"));
            }
            return false;
        }
        #endregion

        #region Event Handlers
        //---------------------------------------------------------------------
        private void btnOK_Click(object sender, EventArgs e) {
            // Settings are copied first, so a busy parent or a failed path check still leaves the
            // new values applied.
            if (!OnApply()) return;
            // Check PC-DMIS busy state to determin if align now.
            if (IsGearBusyNow()) return;
            // Validate all inputs.
            if (!IsAllInputValid()) return;

            FormMain pForm = (FormMain)this.MdiParent;
            System.Resources.ResourceManager rm = new System.Resources.ResourceManager("Gear.strings", System.Reflection.Assembly.GetExecutingAssembly());
            // This form's isDirty can only set the parent's flag, never clear it.
            pForm.isDirty = pForm.isDirty || isDirty; 
            pForm.UpdateCaption();
            pForm.UpdateItemsTree();

            // Hiding uses the maximized flag from before this click; the flag is updated right
            // after.
            if (!pForm.isSubWindowMaximized) {
                this.Hide();
            }
            if (this.WindowState == FormWindowState.Maximized) {
                pForm.isSubWindowMaximized = true;
            }
            else if (this.WindowState == FormWindowState.Normal) {
                pForm.isSubWindowMaximized = false;
            }
            // Updates the shared gear and profile values before the application is loaded and any
            // program is built.
            CalcValues();
            // If loading fails, the form is shown again and no search folders or programs are
            // touched.
            if (!LoadPcdmis()) {
                this.Show();
                return;
            }
            SetupPcdmisDefaultSearchDirectory();

            // Start to generate pp and execute pp.
            if (MyMessageBox((int)pForm.Handle, rm.GetString("ReadyToAlignGear"), "PC-DMIS Gear", 0x1024u) == IDYES) {
                EnableControls(false);
                // With both boxes checked, the program is built first and then executed. Each
                // step's return value is ignored here.
                if (chkGenerate.Checked) {
                    GenerateAlignProgram();
                }
                if (chkMeasure.Checked) {
                    ExecuteAlignProgram();
                }
            }
            // Controls are re-enabled on every path that reaches this point, including a declined
            // prompt.
            EnableControls(true);

            pForm.isAlignWindowOpened = true;
            this.Show();
            // Stops updating the coordinate readout form when one is open.
            if(pForm.frmReadXYZ != null) {
                pForm.frmReadXYZ.StopUpdate();
            }    
        }
        //---------------------------------------------------------------------
        private void btnApply_Click(object sender, EventArgs e) {
            // Applies and marks the document dirty exactly like OK, without loading or running
            // anything.
            if (!OnApply()) return;
            FormMain pForm = (FormMain)this.MdiParent;
            pForm.isDirty = pForm.isDirty || isDirty;
            pForm.UpdateCaption();
            pForm.UpdateItemsTree();
        }
        //---------------------------------------------------------------------
        private void btnClose_Click(object sender, EventArgs e) {
            FormMain pForm = (FormMain)this.MdiParent;

            // The window state is read before Close, while the form still exists.
            if (this.WindowState == FormWindowState.Maximized) {
                pForm.isSubWindowMaximized = true;
            }
            else if (this.WindowState == FormWindowState.Normal) {
                pForm.isSubWindowMaximized = false;
            }
            pForm.lblMessage.Text = "";
            // Close raises FormClosed, whose handler performs the same resets as the lines that
            // follow.
            Close();
            pForm.isAlignWindowOpened = false;
            pForm.frmCYGAlign = null;
            pForm.ResetToolbarCheckedState();
        }
        //---------------------------------------------------------------------
        private void btnProbeBrowse_Click(object sender, EventArgs e)
        {
            //-----------------------
            FormMain pForm = (FormMain)this.MdiParent;
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.InitialDirectory = pForm.DefProbePath;
            // RestoreDirectory puts the process's current directory back after the dialog closes.
            openFileDialog1.RestoreDirectory = true;
            openFileDialog1.Filter = "Probe File(*.prb)|*.prb";
            openFileDialog1.InitialDirectory = GetInitDirectory(txtProbeFile.Text);
            if (openFileDialog1.ShowDialog() == DialogResult.OK) {
                // The text changes only when the user confirms a file; cancelling keeps the old
                // probe path.
                txtProbeFile.Text = openFileDialog1.FileName;
            }
        }
        #endregion

    }
}
