/*
 * Builds and opens the measurement and evaluation child windows of the main form, and also saves
 * the current evaluation to a file and ends processes by name. ShowMeasureForm and ShowEvalWindow
 * branch on gearType: cylinder, vision and portable gears take their values from mesCylGear and
 * evaCylGear, and bevel gears take them from mesBevel and evaBevel. Each branch reuses the
 * existing child form or creates a new one, copies stored parameters into its controls, and clears
 * IsDirty. It shows the form only outside operator mode, using isSubWindowMaximized for the window
 * state. The isMeasureWindowOpened and isEvalWindowOpened flags carry over between calls and
 * decide whether a later call reuses a form. SaveFile writes a schema number, the gear type and
 * one evaluation object to the file in that order, so a reader has to take them back in the same
 * order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using RalraNor.Gear.SpiralBevelGear.Lib;
using RalraNor.Gear.CylinderGear.Lib;

namespace RalraNor.Gear
{
    /// <summary>
    /// This form is the mandi frame of the Gear measurement and evaluation system.
    /// All the forms for measurement and Evaluation are all subwindow of this form.
    /// </summary>
    public partial class FormMain : Form 
    {
        #region Methods declaration part

        /// <summary>
        /// This method will show the front measurement window according to the gear data
        /// type. It will reuse the previous window if it is open. The window is filled
        /// with the parameters from the measurement object.
        /// </summary>
        public void ShowMeasureForm()
        {
            // Looks up the localized texts under the base name "Gear.strings" in the running
            // assembly. These texts are used for titles, unit labels, the scan mode list, the
            // master data warning and the closing status line. A new manager is created on every
            // call.
            ResourceManager rm = new ResourceManager("Gear.strings", System.Reflection.Assembly.GetExecutingAssembly());
            
            //Build frame for portable measurement
            if (gearType == GearType.PortableGear)
            {
                // Reuse needs three things: a window was opened before, the instance still exists,
                // and the form is not in operator mode. In operator mode a fresh form is built on
                // every call, even when one exists. When reused, the form is shown here before its
                // fields are refreshed, and it is shown again at the end.
                if (isMeasureWindowOpened && frmPortableMeasure != null && !IsOperatorMode())
                {
                    frmPortableMeasure.Show();
                }
                else
                {
                    // The new form gets this main form as its constructor argument. It stays
                    // hidden until the Show call near the end of this branch.
                    frmPortableMeasure = new frmPortableMeasure(this);
                }

                //Set property     

                frmPortableMeasure.lblTitle.BackColor = TitleColor;

                //Set parameters for portable measurement
                frmPortableMeasure.txtProbeFile.Text = mesCylGear.measParams.ProbeFile.ToString();
                frmPortableMeasure.txtAlignFile.Text = mesCylGear.measParams.AlignFileName.ToString();
                frmPortableMeasure.txtPartProgramFile.Text = mesCylGear.measParams.PartProgramFile.ToString();
                frmPortableMeasure.chkAutoTriggerON.Checked = mesCylGear.measParams.AutoTriggerOn;
                frmPortableMeasure.chkBeepingOn.Checked = mesCylGear.measParams.BeepOn;
                frmPortableMeasure.txtTriggerRadius.Text = mesCylGear.measParams.TriggerRadius.ToString();

                //Set parameters for measurement DME
                frmPortableMeasure.chkGenerate.Checked = mesCylGear.measParams.CreateNewPartProgram;
                // The handler is called by hand with null sender and null arguments, right after
                // Checked is set. This brings the controls that depend on it into line with the
                // loaded value, so the handler must not rely on either argument.
                frmPortableMeasure.chkGenerate_CheckedChanged(null, null);

                //Set parameters common ground
                frmPortableMeasure.chkMeasure.Checked = mesCylGear.measParams.MeasureNow;
                frmPortableMeasure.chkAutoEval.Checked = mesCylGear.measParams.AutoEvaluate;
                // Auto evaluation depends on measuring. If MeasureNow is false, the saved
                // AutoEvaluate value is overridden. For example, MeasureNow false with
                // AutoEvaluate true shows an unchecked, greyed-out box.
                if (!frmPortableMeasure.chkMeasure.Checked)
                {
                    frmPortableMeasure.chkAutoEval.Checked = false;
                    frmPortableMeasure.chkAutoEval.Enabled = false;
                }

                // IsDirty is cleared only after every field has been loaded, so the form starts
                // out counted as unchanged for the values just copied in.
                frmPortableMeasure.IsDirty = false;
                // In operator mode the form is filled but never shown. The opened flag below is
                // still set.
                if (!IsOperatorMode())
                {
                    //if is the window is maximized, show it maximized
                    if (isSubWindowMaximized)
                    {
                        frmPortableMeasure.WindowState = FormWindowState.Maximized;
                    }
                    else
                    {
                        frmPortableMeasure.WindowState = FormWindowState.Normal;
                    }
                    frmPortableMeasure.Show();
                }

                // This flag is read by the next call to decide between reusing this form and
                // building a new one.
                isMeasureWindowOpened = true;
            }

            //Build frame for VISION MACHINE style
            if (gearType == GearType.VisionGear)
            {
                // This follows the same reuse rule as the portable branch, but here the window
                // state is applied before the early Show as well.
                if (isMeasureWindowOpened && frmVisionMeasure != null && !IsOperatorMode())
                {
                    if (isSubWindowMaximized)
                    {
                        frmVisionMeasure.WindowState = FormWindowState.Maximized;
                    }
                    else
                    {
                        frmVisionMeasure.WindowState = FormWindowState.Normal;
                    }
                    frmVisionMeasure.Show();
                }
                else
                {
                    frmVisionMeasure = new FormVisionMeasure(this);
                }

                //Set parameters for measurement Property     

                frmVisionMeasure.lblTitle.BackColor = TitleColor;

                //Set parameters for measurement Measure
                frmVisionMeasure.txtProbeFile.Text = mesCylGear.measParams.ProbeFile.ToString();
                frmVisionMeasure.txtAlignFile.Text = mesCylGear.measParams.AlignFileName.ToString();
                frmVisionMeasure.txtPartProgramFile.Text = mesCylGear.measParams.PartProgramFile.ToString();
                

                //Set parameters for measurement DME
                frmVisionMeasure.chkGenerate.Checked = mesCylGear.measParams.CreateNewPartProgram;
                frmVisionMeasure.chkGenerate_CheckedChanged(null, null);

                //Set parameters for measurement Common ground
                frmVisionMeasure.chkMeasure.Checked = mesCylGear.measParams.MeasureNow;
                frmVisionMeasure.chkAutoEval.Checked = mesCylGear.measParams.AutoEvaluate;
                if (!frmVisionMeasure.chkMeasure.Checked)
                {
                    frmVisionMeasure.chkAutoEval.Checked = false;
                    frmVisionMeasure.chkAutoEval.Enabled = false;
                }

                // Vision machine only parameters
                frmVisionMeasure.chkTopLight.Checked    = mesCylGear.measParams.TopLightOn      ;
                frmVisionMeasure.chkBottomLight.Checked = mesCylGear.measParams.BottomLightOn   ;
                frmVisionMeasure.chkRingLight.Checked   = mesCylGear.measParams.RingLightOn     ;
                frmVisionMeasure.txtTopLightIntensity.Text = mesCylGear.measParams.TopLightIntensity.ToString();
                frmVisionMeasure.txtBottomLightIntensity.Text = mesCylGear.measParams.BottomLightIntensity.ToString();
                frmVisionMeasure.txtRingLightIntensity.Text = mesCylGear.measParams.RingLightIntensity.ToString();
                frmVisionMeasure.chkUseFilter.Checked = mesCylGear.measParams.UseFilter;
                frmVisionMeasure.txtFilterStdDev.Text = mesCylGear.measParams.FilterStdDev.ToString();                
                // Maps density levels 1, 2 and 3 to list positions 0, 1 and 2. Any other level
                // falls back to position 1, the same as level 2. For example, DensityLevel 0 or 5
                // selects index 1.
                switch (mesCylGear.measParams.DensityLevel)
                {
                    case 1:
                        frmVisionMeasure.cboPointDensity.SelectedIndex = 0;
                        break;
                    case 2:
                        frmVisionMeasure.cboPointDensity.SelectedIndex = 1;
                        break;
                    case 3:
                        frmVisionMeasure.cboPointDensity.SelectedIndex = 2;
                        break;
                    default:
                        frmVisionMeasure.cboPointDensity.SelectedIndex = 1;
                        break;
                }
                frmVisionMeasure.txtOpticalMagnification.Text = mesCylGear.measParams.Magnification.ToString();
                // The two colour values are stored counting from one, while the lists count from
                // zero, so TargetHitColor 3 selects index 2. A stored 0 gives -1, which clears the
                // ComboBox selection. A value past the item count throws
                // ArgumentOutOfRangeException.
                frmVisionMeasure.cboTargetColor.SelectedIndex = mesCylGear.measParams.TargetHitColor - 1;
                frmVisionMeasure.cboNominalColor.SelectedIndex = mesCylGear.measParams.NominalColor - 1;
 
 
                frmVisionMeasure.IsDirty = false;
                if (!IsOperatorMode())
                {
                    //if is the window is maximized, show it maximized
                    if (isSubWindowMaximized)
                    {
                        frmVisionMeasure.WindowState = FormWindowState.Maximized;
                    }
                    else
                    {
                        frmVisionMeasure.WindowState = FormWindowState.Normal;
                    }
                    frmVisionMeasure.Show();
                }
                isMeasureWindowOpened = true;
            }
            
            //Build frame for Cylinder Gear
            if (gearType == GearType.CylinderGear)
            {
                // The cylinder branch keeps the same reuse rule. The inner operator-mode check
                // guards the early Show.
                if (isMeasureWindowOpened && frmCYGMeasure != null && !IsOperatorMode())
                {
                    if (!IsOperatorMode())
                    {
                        if (isSubWindowMaximized)
                        {
                            frmCYGMeasure.WindowState = FormWindowState.Maximized;
                        }
                        else
                        {
                            frmCYGMeasure.WindowState = FormWindowState.Normal;
                        }
                        frmCYGMeasure.Show();
                    }
                }
                else
                {
                    // A new cylinder form is created only on the first call, after its previous
                    // instance is lost, or in operator mode.
                    frmCYGMeasure = new FormCYGMeasure(this);
                }

                //Set property   

                frmCYGMeasure.lblTitle.BackColor = TitleColor;

                //Set parameters for measurement
                frmCYGMeasure.txtCYGPrbFile.Text = mesCylGear.measParams.ProbeFile.ToString();
                // The box is the inverse of the stored flag: UserSingleOneTip true leaves "use
                // multiple tips" unchecked.
                frmCYGMeasure.chkCYGUseMultipleTips.Checked = !mesCylGear.measParams.UserSingleOneTip;
                frmCYGMeasure.txtCYGAAngle.Text = mesCylGear.measParams.AAngle.ToString();
                frmCYGMeasure.chkCYGAnalogProbe.Checked = mesCylGear.measParams.UseAnalogProbe;
                // Called by hand after the analog probe box is set, so that the controls tied to
                // it match before the wrist and the other probe options are filled.
                frmCYGMeasure.chkCYGAnalogProbe_CheckedChanged(null, null);
                frmCYGMeasure.chkCYGProbeHasWrist.Checked = mesCylGear.measParams.ProbeHasWrist;
                frmCYGMeasure.chkUseAnotherPrbProfNLead.Checked = mesCylGear.measParams.UseDiffPrb4ProfNLead;
                // The option to use another probe for profile and lead is only offered when
                // profile or helix is set to be measured. When neither is set, the check box, its
                // label and the probe file box are all disabled.
                if (!mesCylGear.measFeatures.featProfile.MeasureNow && !mesCylGear.measFeatures.featHelix.MeasureNow)
                {
                    frmCYGMeasure.chkUseAnotherPrbProfNLead.Enabled = false;
                    frmCYGMeasure.lblProfileLeadProbeFile.Enabled = false;
                    frmCYGMeasure.txtUseDiffPrf4ProfLead.Enabled = false;
                }
                else
                {
                    frmCYGMeasure.chkUseAnotherPrbProfNLead.Enabled = true;
                    frmCYGMeasure.lblProfileLeadProbeFile.Enabled = true;
                }
                frmCYGMeasure.txtUseDiffPrf4ProfLead.Text = mesCylGear.measParams.ProbeFile4ProfNLead.ToString();
                frmCYGMeasure.txtCYGAlnFile.Text      = mesCylGear.measParams.AlignFileName.ToString();
                frmCYGMeasure.txtCYGProgramFile.Text  = mesCylGear.measParams.PartProgramFile.ToString();  

                //Set parameters for DME Generation

                frmCYGMeasure.chkGenerate.Checked = mesCylGear.measParams.CreateNewPartProgram;
                frmCYGMeasure.chkGenerate_CheckedChanged(null, null);

                //Set parameters for clearance

                frmCYGMeasure.txtCYGTouchSpeed.Text             = mesCylGear.measParams.TouchSpeed.ToString();
                frmCYGMeasure.txtCYGMoveSpeed.Text              = mesCylGear.measParams.MoveSpeed.ToString();
                // "F4" formats with four decimals in the current culture, so a prehit distance of
                // 0.5 shows as "0.5000". The bevel branch uses plain "{0}" and would show "0.5".
                frmCYGMeasure.txtCYGPrehitDist.Text             = string.Format("{0:F4}", mesCylGear.measParams.PrehitDist);
                frmCYGMeasure.txtCYGRetractDist.Text            = string.Format("{0:F4}", mesCylGear.measParams.RetractDist);
                frmCYGMeasure.txtCYGCheckDistance.Text          = string.Format("{0:F4}", mesCylGear.measParams.CheckDist);
                frmCYGMeasure.txtClearDist.Text                 = string.Format("{0:F4}",mesCylGear.measParams.ClearanceDistance);
                frmCYGMeasure.txtClearHeight.Text               = string.Format("{0:F4}",mesCylGear.measParams.ClearanceHeight);
                // Moving up while rotating the tip is tied to pitch measurement. When pitch is not
                // measured, the stored MoveUpWhenRotatingtip is ignored, and the box is forced off
                // and disabled.
                if (!mesCylGear.measFeatures.featPitch.MeasureNow)
                {
                    frmCYGMeasure.chkMoveUpRotateProbe.Checked      = false;
                    frmCYGMeasure.chkMoveUpRotateProbe.Enabled      = false;
                }
                else
                {
                    frmCYGMeasure.chkMoveUpRotateProbe.Checked      = mesCylGear.measParams.MoveUpWhenRotatingtip;
                    frmCYGMeasure.chkMoveUpRotateProbe.Enabled      = true;
                }
                // Index 1 of the scan type list stands for analog scanning, and index 0 for the
                // other type.
                if (mesCylGear.measParams.IsAnalogScan)
                {
                    frmCYGMeasure.cboScanType.SelectedIndex         = 1;
                }
                else
                {
                    frmCYGMeasure.cboScanType.SelectedIndex         = 0;
                }

                frmCYGMeasure.chkCYGFlyOn.Checked               = mesCylGear.measParams.FlyMode;                
                // The fly handler runs after FlyMode is loaded into the box and before the fly
                // radius text is filled.
                frmCYGMeasure.chkCYGFlyOn_CheckedChanged(null, null);
                frmCYGMeasure.txtFlyRad.Text                    = string.Format("{0:F4}",mesCylGear.measParams.FlyRad);

                //Set parameters for bottom part

                frmCYGMeasure.chkMeasure.Checked = mesCylGear.measParams.MeasureNow;
                frmCYGMeasure.chkAutoEval.Checked = mesCylGear.measParams.AutoEvaluate;

                // This has the same rule as the other gear types: without measuring, auto
                // evaluation is forced off and greyed out.
                if (!frmCYGMeasure.chkMeasure.Checked)
                {
                    frmCYGMeasure.chkAutoEval.Checked = false;
                    frmCYGMeasure.chkAutoEval.Enabled = false;
                }

                //Set scanning speed and density
                if (mesCylGear.measFeatures.featProfile != null)
                {
                    // Scan density and speed go into plain form fields, not controls. When a
                    // feature is null its pair is skipped, so a reused form keeps whatever values
                    // it held before.
                    frmCYGMeasure.pointDensityProf = mesCylGear.measFeatures.featProfile.ScanDensity;
                    frmCYGMeasure.scanSpeedProf = mesCylGear.measFeatures.featProfile.ScanSpeed;
                }

                if (mesCylGear.measFeatures.featHelix != null)
                {
                    frmCYGMeasure.pointDensityHelix = mesCylGear.measFeatures.featHelix.ScanDensity;
                    frmCYGMeasure.scanSpeedHelix = mesCylGear.measFeatures.featHelix.ScanSpeed;
                }

                //Set execute mode and boundary type.
                frmCYGMeasure.execMode = mesCylGear.measParams.ExecuteMode;
                
                // Turns the boundary enum into the form's integer code: Plane 0, Sphere 1,
                // Cylinder 2, Cone 3, OldStype 4. There is no default case, so any other value
                // leaves boundaryType unchanged from construction or from the last call.
                switch(mesCylGear.measParams.TypeOfBoundary)
                {
                    case BoundaryType.Plane:
                        frmCYGMeasure.boundaryType = 0;
                        break;
                    case BoundaryType.Sphere:
                        frmCYGMeasure.boundaryType = 1;
                        break;
                    case BoundaryType.Cylinder:
                        frmCYGMeasure.boundaryType = 2;
                        break;
                    case BoundaryType.Cone:
                        frmCYGMeasure.boundaryType = 3;
                        break;
                    case BoundaryType.OldStype:
                        frmCYGMeasure.boundaryType = 4;
                        break;
                }
                
                frmCYGMeasure.crossingNumber = mesCylGear.measParams.CrossingNumber;
                frmCYGMeasure.boundaryRadius = mesCylGear.measParams.BoundaryRadius;

                // The buttons for exporting and importing hits appear only while PortableModeOn is
                // true.
                frmCYGMeasure.btnExportHits.Visible = PortableModeOn;
                frmCYGMeasure.btnImportHits.Visible = PortableModeOn;

                // Cleared last, after every control and field has been written, so the form opens
                // as unchanged.
                frmCYGMeasure.IsDirty = false;
                if (!IsOperatorMode())
                {
                    //if is the window is maximized, show it maximized
                    if (isSubWindowMaximized)
                    {
                        frmCYGMeasure.WindowState = FormWindowState.Maximized;
                    }
                    else
                    {
                        frmCYGMeasure.WindowState = FormWindowState.Normal;
                    }
                    frmCYGMeasure.Show();
                }
                isMeasureWindowOpened = true;
            }

            //Build frame for bevel gears
            if (gearType == GearType.BevelGear)
            {
                //Check master data
                if (!WasMasterFlankDataImported())
                {
                    // Without imported master flank data, no measure window is built. The user is
                    // asked whether to open the master grid, and Yes opens it. In both cases the
                    // toolbar check state is reset and the method returns early, so the status
                    // message at the end is not updated either.
                    if ((MessageBox.Show(rm.GetString("WarningNoMasterFlankData"), rm.GetString("Question"), MessageBoxButtons.YesNo)) == DialogResult.Yes)
                    {
                        ShowMasterGridForm();
                    }

                    ResetToolbarCheckedState();

                    return;
                }

                
                // The bevel object is read further down only for its unit, which picks the mm or
                // inch labels.
                BevelGear bevel = GetBevelGearObject();
                // Unlike the other gear types, reuse here does not exclude operator mode. An
                // existing bevel form is refilled in operator mode too, but it is only shown
                // outside it.
                if (isMeasureWindowOpened && frmBVGMeasure != null)
                {
                    if (!IsOperatorMode())
                    {
                        if (isSubWindowMaximized)
                        {
                            frmBVGMeasure.WindowState = FormWindowState.Maximized;
                        }
                        else
                        {
                            frmBVGMeasure.WindowState = FormWindowState.Normal;
                        }
                        frmBVGMeasure.Show();
                    }
                }
                else
                {
                    frmBVGMeasure = new FormBVGMeasure(this);
                }

                //Set title
                frmBVGMeasure.lblTitle.BackColor                    = TitleColor;
                // The title text comes from the resources on every call, which overwrites any text
                // left on a reused form.
                frmBVGMeasure.lblTitle.Text                         = rm.GetString("MeasureGear");

                //Set front panel option
                frmBVGMeasure.txtProbeFile.Text                     = mesBevel.measParams.ProbeFile;
                frmBVGMeasure.txtAlignmentFile.Text                 = mesBevel.measParams.AlignmentFile;

                //Set clearance option
                frmBVGMeasure.txtMoveSpeed.Text                     = mesBevel.measParams.MoveSpeed.ToString();
                frmBVGMeasure.txtTouchSpeed.Text                    = mesBevel.measParams.TouchSpeed.ToString();
                frmBVGMeasure.txtPrehitDist.Text                    = string.Format("{0}", mesBevel.measParams.PrehitDist);
                frmBVGMeasure.txtRetractDist.Text                   = string.Format("{0}", mesBevel.measParams.RetractDist);
                frmBVGMeasure.txtCheckDist.Text                     = string.Format("{0}", mesBevel.measParams.CheckDist);
                frmBVGMeasure.txtClearanceDist.Text                 = string.Format("{0}", mesBevel.measParams.ClearanceDistance);
                frmBVGMeasure.txtChangeProbeHeight.Text             = string.Format("{0}", mesBevel.measParams.ChangeProbeHeight);
                frmBVGMeasure.chkMoveOut.Checked                    = mesBevel.measParams.MoveOut;
                frmBVGMeasure.chkFlyMode.Checked                    = mesBevel.measParams.FlyMode;
                frmBVGMeasure.txtFlyRad.Text                        = string.Format("{0}", mesBevel.measParams.FlyRadius);
                frmBVGMeasure.featTopograph                         = mesBevel.measFeatures.featTopograph;
                frmBVGMeasure.featPitch                             = mesBevel.measFeatures.featPitch;

                //Set measure option
                frmBVGMeasure.chkUseMultipleTips.Checked            = mesBevel.measParams.UseOnlyOneTipAngle ? false : true;
                frmBVGMeasure.txtAngleA.Text                        = mesBevel.measParams.AngleA.ToString();
                frmBVGMeasure.chkMeasure.Checked                    = mesBevel.measParams.MeasureNow;
                frmBVGMeasure.chkAutoEval.Checked                   = mesBevel.measParams.AutoEval;
                frmBVGMeasure.txtPitchFile.Text                     = mesBevel.measParams.PitchPartProgram;
                frmBVGMeasure.txtTopoFile.Text                      = mesBevel.measParams.TopoPartProgram;

                //Set DML file transform
                frmBVGMeasure.chkGenerate.Checked                   = !mesBevel.measParams.OpenProgram;
                frmBVGMeasure.GenerateItemCheckedChanged();
                frmBVGMeasure.chkUseAnotherPrbForTopo.Checked       = mesBevel.measParams.UseDiffPrb4Topo;
                frmBVGMeasure.txtUseDiffPrfForTopo.Text             = mesBevel.measParams.TopoProbeFile;
                frmBVGMeasure.chkProbeHasWrist.Checked              = mesBevel.measParams.ProbeHasWrist;
                
                // Missing features are replaced with new default objects inside mesBevel itself,
                // so the MeasureNow checks below can always read them.
                if (mesBevel.measFeatures.featPitch == null)
                {
                    mesBevel.measFeatures.featPitch = new Pitch();
                }

                if (mesBevel.measFeatures.featTopograph == null)
                {
                    mesBevel.measFeatures.featTopograph = new Topograph();
                }

                // The pitch file box, its label and its browse button are enabled or disabled
                // together, following pitch MeasureNow.
                if (mesBevel.measFeatures.featPitch.MeasureNow)
                {
                    frmBVGMeasure.txtPitchFile.Enabled = true;
                    frmBVGMeasure.lblPitchFile.Enabled = true;
                    frmBVGMeasure.btnBrowsePitchFile.Enabled = true;
                }
                else
                {
                    frmBVGMeasure.txtPitchFile.Enabled = false;
                    frmBVGMeasure.lblPitchFile.Enabled = false;
                    frmBVGMeasure.btnBrowsePitchFile.Enabled = false;
                }

                // The topography file controls follow topography MeasureNow in the same way as the
                // pitch controls.
                if (mesBevel.measFeatures.featTopograph.MeasureNow)
                {
                    frmBVGMeasure.txtTopoFile.Enabled = true;
                    frmBVGMeasure.lblTopoFile.Enabled = true;
                    frmBVGMeasure.btnBrowseTopoFile.Enabled = true;
                }
                else
                {
                    frmBVGMeasure.txtTopoFile.Enabled = false;
                    frmBVGMeasure.lblTopoFile.Enabled = false;
                    frmBVGMeasure.btnBrowseTopoFile.Enabled = false;
                }

                //Set mode & scan options
                frmBVGMeasure.chkAnalogProbe.Checked                = mesBevel.measParams.IsAnalogProbe;
                frmBVGMeasure.ScanSpeed                             = mesBevel.measParams.ScanSpeed;
                frmBVGMeasure.ExecMode                              = mesBevel.measParams.ScanExecMode;           
                // The list is cleared first so that a reused form does not collect duplicate
                // entries. An analog probe gets two entries, touch trigger and analog scan. Any
                // other probe gets touch trigger only.
                frmBVGMeasure.cboScanMode.Items.Clear();
                if (frmBVGMeasure.chkAnalogProbe.Checked)
                {
                    frmBVGMeasure.cboScanMode.Items.Add(rm.GetString("TouchTrigger"));
                    frmBVGMeasure.cboScanMode.Items.Add(rm.GetString("AnalogScan"));
                }
                else
                {
                    frmBVGMeasure.cboScanMode.Items.Add(rm.GetString("TouchTrigger"));
                }

                // Index 1 exists only when the analog probe box is checked, so analog scanning is
                // selected only if both flags hold. For example, UseAnalogScan true with a
                // non-analog probe selects index 0, touch trigger.
                if (mesBevel.measParams.UseAnalogScan && frmBVGMeasure.chkAnalogProbe.Checked)
                {
                    frmBVGMeasure.cboScanMode.SelectedIndex         = 1;
                }
                else
                {
                    frmBVGMeasure.cboScanMode.SelectedIndex         = 0;
                }

                //Set unit
                if ((BevelUnit)bevel.BasicParams.Unit == BevelUnit.mm)
                {
                    // The bevel's stored unit is cast to BevelUnit. The value mm gives "MM" labels
                    // on all six distance fields, and any other value gives "INCH".
                    frmBVGMeasure.lblPrehitUnit.Text                = rm.GetString("MM");
                    frmBVGMeasure.lblRetractUnit.Text               = rm.GetString("MM");
                    frmBVGMeasure.lblCheckDistUnit.Text             = rm.GetString("MM");
                    frmBVGMeasure.lblSafeHeight.Text                = rm.GetString("MM");
                    frmBVGMeasure.lblChangeProbeHeight.Text         = rm.GetString("MM");
                    frmBVGMeasure.lblFlyRadUnit.Text                = rm.GetString("MM");
                }
                else
                {
                    frmBVGMeasure.lblPrehitUnit.Text                = rm.GetString("INCH");
                    frmBVGMeasure.lblRetractUnit.Text               = rm.GetString("INCH");
                    frmBVGMeasure.lblCheckDistUnit.Text             = rm.GetString("INCH");
                    frmBVGMeasure.lblSafeHeight.Text                = rm.GetString("INCH");
                    frmBVGMeasure.lblChangeProbeHeight.Text         = rm.GetString("INCH");
                    frmBVGMeasure.lblFlyRadUnit.Text                = rm.GetString("INCH");
                }

                // The bevel form does not clear IsDirty here. It is shown only outside operator
                // mode, with the shared maximized state.
                if (!IsOperatorMode())
                {
                    //if is the window is maximized, show it maximized
                    if (isSubWindowMaximized)
                    {
                        frmBVGMeasure.WindowState = FormWindowState.Maximized;
                    }
                    else
                    {
                        frmBVGMeasure.WindowState = FormWindowState.Normal;
                    }
                    frmBVGMeasure.Show();
                }
                // Marks the measure window as open for the next call. After the gear branches, the
                // status line is set to the measurement prompt.
                isMeasureWindowOpened = true;
            }
            
            //Reset message
            lblMessage.Text = rm.GetString("InputMeasParams");
        }

        /// <summary>
        /// Show cylinderical gear's evalation window
        /// </summary>
        private void ShowCYGEvalWindow()
        {
            // A cylinder evaluation form is reused whenever one exists and the flag is set.
            // Operator mode is not excluded here; it only suppresses showing the form.
            if (isEvalWindowOpened && frmCYGEval != null)
            {
                if (!IsOperatorMode())
                {
                    //if is the window is maximized, show it maximized
                    if (isSubWindowMaximized)
                    {
                        frmCYGEval.WindowState = FormWindowState.Maximized;
                    }
                    else
                    {
                        frmCYGEval.WindowState = FormWindowState.Normal;
                    }
                    frmCYGEval.Show();
                } 
            }
            else
            {
                // The opened flag is set only when a new form is created. The reuse branch relies
                // on it already being true.
                frmCYGEval = new FormCYGEval(this);
                isEvalWindowOpened = true;
            }

            //Set Evaluate Window show info
            FormCYGEval eval = frmCYGEval;

            eval.lblTitle.BackColor = TitleColor;
           
            //Set plot info
            evaCylGear.plotInfo.DateTime = mesCylGear.MeasDataTime;

            // The measurement time is copied into the plot info just above, which overwrites any
            // stored date, so the date box always shows the time of the current measurement.
            eval.txtProgramNo.Text = evaCylGear.plotInfo.ProgramNo;
            eval.txtPartMachineNo.Text = evaCylGear.plotInfo.PartNumber;
            eval.txtSerialNumber.Text = evaCylGear.plotInfo.SerialNumber;
            eval.txtInspector.Text = evaCylGear.plotInfo.Inspector;
            eval.txtMachineID.Text = evaCylGear.plotInfo.MachineID;
            eval.txtDrawingNo.Text = evaCylGear.plotInfo.DrawingNo;
            eval.txtNotation.Text = evaCylGear.plotInfo.Notation;
            eval.txtDateTime.Text = evaCylGear.plotInfo.DateTime;

            //Measured content
            eval.chkProfileHelix.Enabled = (mesCylGear.IsProfileMeasured && mesCylGear.measFeatures.featProfile.MeasuredData.Count > 0 ||
                mesCylGear.IsHelixMeasured && mesCylGear.measFeatures.featHelix.MeasuredData.Count > 0);

            // Profile/helix is enabled when either feature is flagged as measured and holds at
            // least one data point, because && binds tighter than ||. Checked mirrors Enabled, so
            // every available section starts out selected.
            eval.chkProfileHelix.Checked = eval.chkProfileHelix.Enabled;

            // Pitch needs both the measured flag and points on at least one flank. For example, 0
            // left and 12 right points still enables it.
            eval.chkPitch.Enabled = mesCylGear.IsPitchMeasured &&
                (mesCylGear.measFeatures.featPitch.LeftPoints.Count > 0 ||
                mesCylGear.measFeatures.featPitch.RightPoints.Count > 0);

            eval.chkPitch.Checked = eval.chkPitch.Enabled;

            // Tip and root circle depend only on the measured flag, with no data count check.
            eval.chkTipRootCir.Enabled = mesCylGear.IsTipRootMeasured;
            eval.chkTipRootCir.Checked = eval.chkTipRootCir.Enabled;

            //Load measured feature
            eval.measCYGFeature.featPitch = mesCylGear.measFeatures.featPitch;
            // The measured features are handed to the evaluation form, which evaluates from them
            // rather than from mesCylGear.
            eval.measCYGFeature.featProfile = mesCylGear.measFeatures.featProfile;
            eval.measCYGFeature.featHelix = mesCylGear.measFeatures.featHelix;
            eval.measCYGFeature.featTipRoot = mesCylGear.measFeatures.featTipRoot;

            // As with the measure windows, the form is shown only outside operator mode.
            if (!IsOperatorMode())
            {
                //if is the window is maximized, show it maximized
                if (isSubWindowMaximized)
                {
                    eval.WindowState = FormWindowState.Maximized;
                }
                else
                {
                    eval.WindowState = FormWindowState.Normal;
                }
                eval.Show();
            }
        }
        
        /// <summary>
        /// Show bevel gear's evalation window.
        /// </summary>
        private void ShowBVGEvalWindow()
        {
            // A missing measure object stops this method before any form is created or any flag is
            // changed. Only a fixed English message box appears.
            if (mesBevel == null)
            {
                MessageBox.Show("Error: The pointer of Measure Object is null! ");
                return;
            }

            // Reuse follows the same rule as the cylinder evaluation form: the form must exist and
            // the flag must be set, whatever the operator mode.
            if (isEvalWindowOpened && frmBVGEval != null)
            {
                if (!IsOperatorMode())
                {
                    //if is the window is maximized, show it maximized
                    if (isSubWindowMaximized)
                    {
                        frmBVGEval.WindowState = FormWindowState.Maximized;
                    }
                    else
                    {
                        frmBVGEval.WindowState = FormWindowState.Normal;
                    }
                    frmBVGEval.Show();
                } 
            }
            else
            {
                frmBVGEval = new FormBVGEval(this);
                isEvalWindowOpened = true;
            }
            
            //Set Evaluate Window show info
            frmBVGEval.lblTitle.BackColor = TitleColor;
            // Index 0 is set first, but the stored OutputType replaces it a few lines further
            // down.
            frmBVGEval.cboDisplayPrint.SelectedIndex = 0;

            frmBVGEval.txtProgNumber.Text                   = evaBevel.plotInfo.ProgramNo;
            frmBVGEval.txtNotation.Text                     = evaBevel.plotInfo.Notation;
            frmBVGEval.txtSerialNumber.Text                 = evaBevel.plotInfo.SerialNumber;
            frmBVGEval.txtMachineID.Text                    = evaBevel.plotInfo.MachineID;
            frmBVGEval.txtInspector.Text                    = evaBevel.plotInfo.Inspector;
            frmBVGEval.txtDrawingNo.Text                    = evaBevel.plotInfo.DrawingNo;
            frmBVGEval.txtPartMachineNo.Text                = evaBevel.plotInfo.PartNumber;
            // The measurement time of mesBevel is copied into the plot info before the date box is
            // filled, as in the cylinder branch.
            evaBevel.plotInfo.DateTime                      = mesBevel.MeasDataTime;
            frmBVGEval.txtDateTime.Text = evaBevel.plotInfo.DateTime;

            // OutputType is used directly as the list position. A value of -1 clears the
            // selection, and a value past the item count throws ArgumentOutOfRangeException.
            frmBVGEval.cboDisplayPrint.SelectedIndex        = evaBevel.OutputType;

            // Each section is both checked and enabled only when the feature is flagged as
            // measured and holds measurement data. Otherwise it is cleared and greyed out.
            frmBVGEval.chkTopograph.Checked = mesBevel.IsTopographyMeasured && mesBevel.measFeatures.featTopograph.HasMeasurementData;
            frmBVGEval.chkTopograph.Enabled = mesBevel.IsTopographyMeasured && mesBevel.measFeatures.featTopograph.HasMeasurementData;
            frmBVGEval.chkPitch.Checked     = mesBevel.IsPitchMeasured && mesBevel.measFeatures.featPitch.HasMeasurementData;
            frmBVGEval.chkPitch.Enabled     = mesBevel.IsPitchMeasured && mesBevel.measFeatures.featPitch.HasMeasurementData;
            
            if (!IsOperatorMode())
            {
                //if is the window is maximized, show it maximized
                if (isSubWindowMaximized)
                {
                    frmBVGEval.WindowState = FormWindowState.Maximized;
                }
                else
                {
                    frmBVGEval.WindowState = FormWindowState.Normal;
                }
                frmBVGEval.Show();
            }
            // Set unconditionally, so it stays true after both the reuse path and the creation
            // path.
            isEvalWindowOpened = true;
        }

        /// <summary>
        /// This method shows the contents for evaluation. The form is
        /// opened after the calculation complete.
        /// </summary>
        /// 
        public void ShowEvalWindow()
        {
            // Cylinder, vision and portable gears all share the cylinder evaluation window, and
            // bevel gears use their own. For a gear type outside these four no window opens, but
            // the status text below still changes.
            if (gearType == GearType.CylinderGear ||
                gearType == GearType.VisionGear   ||
                gearType == GearType.PortableGear)
            {
                ShowCYGEvalWindow();
            }

            //Build frame for bevel gears
            if (gearType == GearType.BevelGear)
            {
                ShowBVGEvalWindow();
            }

            //Reset text message
            ResourceManager rm = new ResourceManager("Gear.strings", System.Reflection.Assembly.GetExecutingAssembly());
            // After either window is prepared, the status line is switched to the evaluation
            // prompt.
            lblMessage.Text = rm.GetString("EvalParameters");
        }

        /// <summary>
        /// Save measure properties to file.
        /// </summary>
        /// <param name="fileName">File name.</param>
        public void SaveFile(string fileName)
        {
            // The file name is only parsed here. The program number is derived from the name
            // alone, without the directory.
            System.IO.FileInfo fileInfo = new System.IO.FileInfo(fileName);
            // Drops the last four characters of the name, which is meant for a three-letter
            // extension. For example, "Part7.dat" gives "Part7". Names shorter than four
            // characters make Remove throw ArgumentOutOfRangeException.
            string programNo = fileInfo.Name.Trim().Remove(fileInfo.Name.Length - 4);

            // One BinaryFormatter writes every object into the same stream, one after another.
            System.Runtime.Serialization.IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter(); 

            // FileMode.Create replaces an existing file or makes a new one. FileShare.None keeps
            // other handles out while it is being written.
            System.IO.Stream stream = new System.IO.FileStream(fileName, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None);

            // The header comes first: the schema number, then the gear type. A loader has to read
            // them in this order to know which evaluation object follows.
            formatter.Serialize(stream, SchemaNumber);
            formatter.Serialize(stream, gearType);
           
            if (gearType == GearType.CylinderGear ||
                gearType == GearType.VisionGear   ||
                gearType == GearType.PortableGear)
            {
                // The gear takes its name from the file name before the cylinder evaluation object
                // is written.
                cylinderGear.Name = programNo;
                formatter.Serialize(stream, evaCylGear);
            }

            if (gearType == GearType.BevelGear)
            {
                ((BevelGear)bevelGears[0]).Name = programNo;
                // The first entry of bevelGears is cast to BevelGear and given the program number
                // as its name, then the bevel evaluation object is written.
                formatter.Serialize(stream, evaBevel);
            }
            
            // Closing flushes the written objects and releases the exclusive share lock.
            stream.Close();
        }

        /// <summary>
        /// Destroy any instance of any existing item with given name
        /// </summary>
        /// <param name="ProcName">Exe name without its extension i.e. Chrome without Chrome.exe</param>
        private void ExitApplication(string ProcName)
        {
            // GetProcessesByName matches the process name without its extension, and it returns an
            // empty array when nothing matches, in which case nothing happens.
            System.Diagnostics.Process[] PrS = System.Diagnostics.Process.GetProcessesByName(ProcName);
            foreach (var PrR in PrS)
            {
                // Every matching process is killed, including this application if its own process
                // name was passed. Kill throws if a process has already exited or cannot be
                // accessed, and that stops the remaining kills.
                PrR.Kill();
            }
        }

        #endregion

    }
}
