/*
 * Copies stored gear parameters and measurement settings into the controls of the cylinder-gear
 * and bevel-gear define windows, and handles several main-menu commands. For bevel gears,
 * InitializeDefineBevelGearDialog creates or reuses the define window, raises its initializing
 * flag, and rebuilds the tab pages. It then fills the basic, pitch, topography and plot-info areas
 * in that order, lowers the flag, and shows the window in the sub-window state. The cylinder
 * helix, tip/root and plot-info fillers write into frmCYGDefine, which must exist before they are
 * called. Data only flows from the model objects into the forms, except that missing bevel pitch
 * and topography features are created with defaults. The Define, Align and Data Viewer menu
 * handlers do nothing while a run or PC-DMIS load is active, or when no file is open.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;
using Microsoft.Win32;
using System.Diagnostics;

using RalraNor.Gear.CylinderGear.Lib;
using RalraNor.Gear.SpiralBevelGear.Lib;

namespace RalraNor.Gear
{
    public partial class FormMain : Form
    {
        #region InitializeHelixLeadPageOfCylinderGear

        /// <summary>
        /// Fills the helix/lead page of the cylinder define window from featHelix. It reads the
        /// model and writes control text, check states and a few form fields, without validating
        /// anything.
        /// </summary>
        private void InitializeHelixLeadPageOfCylinderGear()
        {
            // The string table is looked up under the base name "Gear.strings" in the running
            // assembly, so the labels follow the UI culture of the current thread.
            ResourceManager objResMgr = new ResourceManager("Gear.strings", System.Reflection.Assembly.GetExecutingAssembly());
            frmCYGDefine.chkCYGHelixMeasureNow.Checked = this.mesCylGear.measFeatures.featHelix.MeasureNow;
            // Picks the caption of the measuring-position field from the gear's involute input
            // type. Diameter, roll length and roll angle are the only cases, so any other value
            // leaves the label text unchanged.
            if (this.cylinderGear.BasicParams.InvoluteDefineType == InvoluteInputType.Diameter)
            {
                frmCYGDefine.lblCYGHelixMeasDiam.Text = objResMgr.GetString("InputTypeDiam")
                    + ":";
            }
            else if (this.cylinderGear.BasicParams.InvoluteDefineType == InvoluteInputType.RollLength)
            {
                frmCYGDefine.lblCYGHelixMeasDiam.Text = objResMgr.GetString("InputTypeRollLength")
                    + ":";
            }
            else if (this.cylinderGear.BasicParams.InvoluteDefineType == InvoluteInputType.RollAngle)
            {
                frmCYGDefine.lblCYGHelixMeasDiam.Text = objResMgr.GetString("InputTypeRollAngle")
                    + ":";
            }
            // The stored index is written straight into SelectedIndex. It must lie within the
            // combo box's item range, or WinForms throws ArgumentOutOfRangeException.
            frmCYGDefine.cboCYGHelixTeethNumber.SelectedIndex = this.mesCylGear.measFeatures.featHelix.SelectedTeethIndex;
            // The explicit teeth list is shown only in the selected-teeth mode. In any other mode
            // the text box keeps whatever text it already had.
            if (this.mesCylGear.measFeatures.featHelix.SelectedTeethIndex == (int)SelectedToothMode.STM_SEL)
            {
                frmCYGDefine.txtCYGHelixTeethList.Text = frmCYGDefine.ShortenTeethListString(this.mesCylGear.measFeatures.featHelix.TeethList);
            }
            // Maps flanks to combo positions: Left is 0, Right is 1 and Both is 2. Any other enum
            // value leaves the previous selection in place.
            switch (this.mesCylGear.measFeatures.featHelix.MeasFlank)
            {
                case GearFlanks.Left:
                    frmCYGDefine.cboCYGHelixFlanks.SelectedIndex = 0;
                    break;
                case GearFlanks.Right:
                    frmCYGDefine.cboCYGHelixFlanks.SelectedIndex = 1;
                    break;
                case GearFlanks.Both:
                    frmCYGDefine.cboCYGHelixFlanks.SelectedIndex = 2;
                    break;
            }

            // Numbers are shown with the default ToString, so the decimal separator follows the
            // current culture and no fixed precision is applied. The bevel basic page differs here
            // because it uses F4.
            frmCYGDefine.txtCYGHelixMeasStartZCoord.Text = this.mesCylGear.measFeatures.featHelix.StartZCoord.ToString();
            frmCYGDefine.txtCYGHelixMeasEndZCoord.Text = this.mesCylGear.measFeatures.featHelix.EndZCoord.ToString();

            frmCYGDefine.txtCYGHelixMeasDiam.Text = this.mesCylGear.measFeatures.featHelix.MeasDiameter.ToString();

            // The evaluation range start and end are written as two separate text fields. This
            // method does not check that start is below end.
            frmCYGDefine.txtCYGHelixEvalStartRange.Text = this.mesCylGear.measFeatures.featHelix.EvaParams.StartEvalRange.ToString();
            frmCYGDefine.txtCYGHelixEvalEndRange.Text = this.mesCylGear.measFeatures.featHelix.EvaParams.EndEvalRange.ToString();

            frmCYGDefine.txtCYGHelixEvalTolTotalDev.Text = this.mesCylGear.measFeatures.featHelix.EvaParams.TolTotalDev.ToString();
            frmCYGDefine.txtCYGHelixEvalTolAngDev.Text = this.mesCylGear.measFeatures.featHelix.EvaParams.TolAngleDev.ToString();
            frmCYGDefine.txtCYGHelixEvalTolFormDev.Text = this.mesCylGear.measFeatures.featHelix.EvaParams.TolFormDev.ToString();
            frmCYGDefine.txtCYGHelixEvalTolLeadError.Text = this.mesCylGear.measFeatures.featHelix.EvaParams.TolHelixError.ToString();
            frmCYGDefine.txtCYGHelixEvalMagnRange.Text = this.mesCylGear.measFeatures.featHelix.EvaParams.MagnRange.ToString();
            frmCYGDefine.txtCYGHelixEvalMagnDev.Text = this.mesCylGear.measFeatures.featHelix.EvaParams.MagnDev.ToString();

            // The crown limits are filled even when crown evaluation is switched off. The check
            // box is set only afterwards and does not clear them.
            frmCYGDefine.txtCYGHelixEvalMaxCrown.Text = this.mesCylGear.measFeatures.featHelix.EvaParams.MaxCrown.ToString();
            frmCYGDefine.txtCYGHelixEvalMinCrown.Text = this.mesCylGear.measFeatures.featHelix.EvaParams.MinCrown.ToString();
            frmCYGDefine.chkCYGHelixEvalCrown.Checked = this.mesCylGear.measFeatures.featHelix.EvaParams.EvalCrown;

            frmCYGDefine.chkHelixDrawGridLine.Checked = this.mesCylGear.measFeatures.featHelix.ReportSetting.IsGridLineDrawn;
            frmCYGDefine.chkHelixDrawKChart.Checked = this.mesCylGear.measFeatures.featHelix.ReportSetting.IsKChartDrawn;
            // Reduces the K-chart type to a bool. Every type other than StandardKChart is treated
            // as non-standard.
            if (this.mesCylGear.measFeatures.featHelix.ReportSetting.TypeOfKChart == KChartType.StandardKChart)
            {
                frmCYGDefine.isHelixStandardKChart = true;
            }
            else
            {
                frmCYGDefine.isHelixStandardKChart = false;
            }
            frmCYGDefine.arrayHelixModKChart = this.mesCylGear.measFeatures.featHelix.ReportSetting.ModKChartItems;
            // The reference-line flag, the two points CP1 and CP2 and the reference-line tolerance
            // are handed to the form as fields, not controls. Whatever the form does with them
            // later starts from these values.
            frmCYGDefine.useCustomRefLine = this.mesCylGear.measFeatures.featHelix.ReportSetting.IsLeadRefLineModified;
            frmCYGDefine.CP1 = this.mesCylGear.measFeatures.featHelix.ReportSetting.CP1;
            frmCYGDefine.CP2 = this.mesCylGear.measFeatures.featHelix.ReportSetting.CP2;
            frmCYGDefine.RefLineTol = this.mesCylGear.measFeatures.featHelix.ReportSetting.TolRefLine;
            frmCYGDefine.KChartSettingLead = this.mesCylGear.measFeatures.featHelix.KChartSetting;

            // Scan density and speed go into the form's own measFeature object rather than into a
            // visible control on this page.
            frmCYGDefine.measFeature.featHelix.ScanDensity = this.mesCylGear.measFeatures.featHelix.ScanDensity;
            frmCYGDefine.measFeature.featHelix.ScanSpeed = this.mesCylGear.measFeatures.featHelix.ScanSpeed;
        }

        #endregion

        #region InitializeTipRootCirclePageOfCylinderGear

        /// <summary>
        /// Fills the tip and root circle page from featTipRoot. Tip and root each carry their own
        /// tooth-selection mode, teeth list, diameter, Z coordinate and upper and lower tolerance.
        /// </summary>
        private void InitializeTipRootCirclePageOfCylinderGear()
        {
            frmCYGDefine.chkCYGTipRootMeasureNow.Checked = this.mesCylGear.measFeatures.featTipRoot.MeasureNow;

            // The tip selection is handled the same way as the helix page: the index goes straight
            // into SelectedIndex, and the teeth list is written only in the selected-teeth mode.
            frmCYGDefine.cboCYGTipTeethNumber.SelectedIndex = this.mesCylGear.measFeatures.featTipRoot.TipSelectedTeethIndex;
            if (this.mesCylGear.measFeatures.featTipRoot.TipSelectedTeethIndex == (int)SelectedToothMode.STM_SEL)
            {
                frmCYGDefine.txtCYGTipTeethList.Text = frmCYGDefine.ShortenTeethListString(this.mesCylGear.measFeatures.featTipRoot.TipTeethList);
            }

            frmCYGDefine.txtCYGTipDiam.Text = this.mesCylGear.measFeatures.featTipRoot.TipDiamCircle.ToString();
            frmCYGDefine.txtCYGTipZCoord.Text = this.mesCylGear.measFeatures.featTipRoot.TipMeasZCoord.ToString();
            frmCYGDefine.txtCYGTipUpperTol.Text = this.mesCylGear.measFeatures.featTipRoot.TipUpperTol.ToString();
            frmCYGDefine.txtCYGTipLowerTol.Text = this.mesCylGear.measFeatures.featTipRoot.TipLowerTol.ToString();

            // The root selection is independent of the tip selection, so the two combo boxes can
            // show different modes.
            frmCYGDefine.cboCYGRootTeethNumber.SelectedIndex = this.mesCylGear.measFeatures.featTipRoot.RootSelectedTeethIndex;
            if (this.mesCylGear.measFeatures.featTipRoot.RootSelectedTeethIndex == (int)SelectedToothMode.STM_SEL)
            {
                frmCYGDefine.txtCYGRootTeethList.Text = frmCYGDefine.ShortenTeethListString(this.mesCylGear.measFeatures.featTipRoot.RootTeethList);
            }

            frmCYGDefine.txtCYGRootDiam.Text = this.mesCylGear.measFeatures.featTipRoot.RootDiamCircle.ToString();
            frmCYGDefine.txtCYGRootZCoord.Text = this.mesCylGear.measFeatures.featTipRoot.RootMeasZCoord.ToString();
            frmCYGDefine.txtCYGRootUpperTol.Text = this.mesCylGear.measFeatures.featTipRoot.RootUpperTol.ToString();
            frmCYGDefine.txtCYGRootLowerTol.Text = this.mesCylGear.measFeatures.featTipRoot.RootLowerTol.ToString();

            // Actual measured results are copied into the form's measFeature. These are the circle
            // centre X/Y, roundness, runout and the two diameters from the line below. No control
            // is set for them here.
            frmCYGDefine.measFeature.featTipRoot.actRCirX = this.mesCylGear.measFeatures.featTipRoot.actRCirX;
            frmCYGDefine.measFeature.featTipRoot.actRCirY = this.mesCylGear.measFeatures.featTipRoot.actRCirY;
            frmCYGDefine.measFeature.featTipRoot.actRoundness = this.mesCylGear.measFeatures.featTipRoot.actRoundness;
            frmCYGDefine.measFeature.featTipRoot.actRunout = this.mesCylGear.measFeatures.featTipRoot.actRunout;

            frmCYGDefine.measFeature.featTipRoot.majDiam = this.mesCylGear.measFeatures.featTipRoot.majDiam;
            frmCYGDefine.measFeature.featTipRoot.minDiam = this.mesCylGear.measFeatures.featTipRoot.minDiam;
        }

        #endregion

        #region InitializePlotInfoOfCylinderGear

        /// <summary>
        /// Copies the report header fields of the cylinder evaluation into the plot-info text boxes
        /// as they are, with no formatting or defaults. A null string in plotInfo simply yields an
        /// empty text box.
        /// </summary>
        private void InitializePlotInfoOfCylinderGear()
        {
            frmCYGDefine.txtPartNumber.Text = this.evaCylGear.plotInfo.ProgramNo;
            frmCYGDefine.txtPartMachineNo.Text = this.evaCylGear.plotInfo.PartNumber;
            frmCYGDefine.txtNotation.Text = this.evaCylGear.plotInfo.Notation;
            frmCYGDefine.txtInspector.Text = this.evaCylGear.plotInfo.Inspector;
            frmCYGDefine.txtMachineID.Text = this.evaCylGear.plotInfo.MachineID;
            frmCYGDefine.txtSerialNumber.Text = this.evaCylGear.plotInfo.SerialNumber;
            frmCYGDefine.txtDrawingNo.Text = this.evaCylGear.plotInfo.DrawingNo;
            frmCYGDefine.txtDateTime.Text = this.evaCylGear.plotInfo.DateTime;
        }

        #endregion

        #region SetInitializeFlag

        /// <summary>
        /// Sets the bevel define window's IsInitializing flag. The caller raises it before filling
        /// fields and lowers it afterwards.
        /// </summary>
        private void SetInitializeFlagForBevelGear(bool isInitializing)
        {
            frmBVGDefine.IsInitializing = isInitializing;
        }

        #endregion

        #region InitializeDefineBevelGearDialog

        /// <summary>
        /// Entry point for showing the bevel define window. The window object is created when none
        /// exists, or when isDefineWindowOpened says it is closed; otherwise the existing instance
        /// is refilled.
        /// </summary>
        private void InitializeDefineBevelGearDialog()
        {
            if (frmBVGDefine == null || !isDefineWindowOpened)
            {
                frmBVGDefine = new FormBVGDefine(this);
                isDefineWindowOpened = true;
            }

            // start initializing
            SetInitializeFlagForBevelGear(true);

            // Tabs are rebuilt first, then each page is filled. All five calls run while
            // IsInitializing is true, so form code that checks the flag sees true for all of them.
            InitializeDefineDialogOfBevelGear();
            InitializeBasicParamsOfBevelGear();
            InitializePitchParamsOfBevelGear();
            InitializeTopoParamsOfBevelGear();
            InitializePlotInfoAreaOfBevelGear();

            // finish initializing
            SetInitializeFlagForBevelGear(false);

            // Adjust with current status of sub-window.
            if (isSubWindowMaximized)
            {
                // The define window takes the same maximized or normal state as the other
                // sub-windows, tracked by isSubWindowMaximized.
                frmBVGDefine.WindowState = FormWindowState.Maximized;
            }
            else
            {
                frmBVGDefine.WindowState = FormWindowState.Normal;
            }

            // Show is called only after all fields are filled. isDefineWindowOpened is then set,
            // so the next call reuses this instance.
            frmBVGDefine.Show();
            isDefineWindowOpened = true;
        }

        /// <summary>
        /// Clearing and re-adding the tab pages gives exactly four tabs in the order basic, pitch,
        /// topography, analysis, whatever tabs were present before. The title colour is taken from
        /// the main form.
        /// </summary>
        private void InitializeDefineDialogOfBevelGear()
        {
            frmBVGDefine.lblTitle.BackColor = this.TitleColor;
            frmBVGDefine.tabCtrlParams.TabPages.Clear();
            frmBVGDefine.tabCtrlParams.TabPages.Add(frmBVGDefine.tabPageBasicParameters);
            frmBVGDefine.tabCtrlParams.TabPages.Add(frmBVGDefine.tabPagePitch);
            frmBVGDefine.tabCtrlParams.TabPages.Add(frmBVGDefine.tabPageTopography);
            frmBVGDefine.tabCtrlParams.TabPages.Add(frmBVGDefine.tabPageAnalysis);
        }

        /// <summary>
        /// Fills the basic-parameter page from the first entry of bevelGears, which must exist and
        /// be a BevelGear. Most dimensions use the F4 format, so 2.5 shows as "2.5000".
        /// </summary>
        private void InitializeBasicParamsOfBevelGear()
        {
            frmBVGDefine.txtNumberOfTeeth.Text = ((BevelGear)(bevelGears[0])).BasicParams.ToothNum.ToString();
            frmBVGDefine.txtNormModule.Text = string.Format("{0:F4}", ((BevelGear)(bevelGears[0])).BasicParams.NormModule);
            frmBVGDefine.txtToothWidth.Text = string.Format("{0:F4}", ((BevelGear)(bevelGears[0])).BasicParams.ToothWidth);
            frmBVGDefine.txtPitchConeDist.Text = string.Format("{0:F4}", ((BevelGear)(bevelGears[0])).BasicParams.OuterPitchConeDist);

            frmBVGDefine.txtHalfPitchConeAng.Text = string.Format("{0:F4}", ((BevelGear)(bevelGears[0])).BasicParams.ConePitch.halfAngle);
            frmBVGDefine.txtZCoordOfPitchCome.Text = string.Format("{0:F4}", ((BevelGear)(bevelGears[0])).BasicParams.ConePitch.zCoordOfApex);

            frmBVGDefine.txtHalfRootConeAng.Text = string.Format("{0:F4}", ((BevelGear)(bevelGears[0])).BasicParams.ConeRoot.halfAngle);
            frmBVGDefine.txtZCoordOfRootCone.Text = string.Format("{0:F4}", ((BevelGear)(bevelGears[0])).BasicParams.ConeRoot.zCoordOfApex);

            frmBVGDefine.txtHalfFaceConeAng.Text = string.Format("{0:F4}", ((BevelGear)(bevelGears[0])).BasicParams.ConeFace.halfAngle);
            frmBVGDefine.txtZCoordOfFaceCone.Text = string.Format("{0:F4}", ((BevelGear)(bevelGears[0])).BasicParams.ConeFace.zCoordOfApex);

            frmBVGDefine.txtMountingDist.Text = string.Format("{0:F4}", ((BevelGear)(bevelGears[0])).BasicParams.MountingDist);
            frmBVGDefine.txtDiffAngle.Text = string.Format("{0:F4}", ((BevelGear)(bevelGears[0])).BasicParams.DifferenceAngle);
            frmBVGDefine.chkConvexOnRightSide.Checked = ((BevelGear)(bevelGears[0])).BasicParams.IsConvexOnRightSide;

            frmBVGDefine.txtMeanSpiralAngle.Text = string.Format("{0:F4}", ((BevelGear)(bevelGears[0])).BasicParams.MeanSpiralAngle);
            // The flank-type combo index is the numeric value of the TypeOfFlank enum. The combo
            // items must therefore follow the enum order: a value of 1 selects the second item.
            frmBVGDefine.cboFlankType.SelectedIndex = Convert.ToInt32(((BevelGear)(bevelGears[0])).BasicParams.TypeOfFlank);
            // EvalStandard and QualityNumber are also stored as form fields, besides setting the
            // radio buttons and the grade text below.
            frmBVGDefine.EvalStandard = ((BevelGear)(bevelGears[0])).BasicParams.EvalStandard;
            frmBVGDefine.QualityNumberCV = ((BevelGear)(bevelGears[0])).BasicParams.QualityNumber;
            frmBVGDefine.chkInvertVector.Checked = ((BevelGear)(bevelGears[0])).BasicParams.InvertVector;

            // Only one radio button is set to true, and none are cleared here. A standard outside
            // these three cases leaves every radio button as it was.
            switch (((BevelGear)(bevelGears[0])).BasicParams.EvalStandard)
            {
                case EvaluationStandards.AGMA_2009:
                    frmBVGDefine.rdoAGMA2009.Checked = true;
                    break;
                case EvaluationStandards.AGMA_390_03A:
                    frmBVGDefine.rdoAGMA290.Checked = true;
                    break;
                case EvaluationStandards.DIN_3965:
                    frmBVGDefine.rdoDIN3965.Checked = true;
                    break;
            }
            frmBVGDefine.txtGrade.Text = ((BevelGear)(bevelGears[0])).BasicParams.QualityNumber.ToString();

            // gear type
            switch (((BevelGear)(bevelGears[0])).BasicParams.GearType)
            {
                case SpiralBevelType.Gear:       // P/G
                    frmBVGDefine.cboGearType.SelectedIndex = 0;
                    break;
                case SpiralBevelType.Pinion:        // Crown
                    frmBVGDefine.cboGearType.SelectedIndex = 1;
                    break;
            }

            // gear orientation       
            if (((BevelGear)(bevelGears[0])).BasicParams.Orientation == GearOrientation.External)       // Outer
            {
                frmBVGDefine.cboGearOrientation.SelectedIndex = 0;
            }
            else if (((BevelGear)(bevelGears[0])).BasicParams.Orientation == GearOrientation.Internal)  // Inner
            {
                frmBVGDefine.cboGearOrientation.SelectedIndex = 1;
            }

            // gear units      
            if (((BevelGear)(bevelGears[0])).BasicParams.Unit == BevelUnit.mm)       // MM
            {
                frmBVGDefine.cboUnits.SelectedIndex = 0;
            }
            else if (((BevelGear)(bevelGears[0])).BasicParams.Unit == BevelUnit.inch)        // INCH
            {
                frmBVGDefine.cboUnits.SelectedIndex = 1;
            }

            // Passes the master-flank state to the form: whether the grid exists, the file name,
            // and the list view built from MasterFlk.
            frmBVGDefine.isMasterGridCreated = ((BevelGear)(bevelGears[0])).IsMasterGridCreated;
            frmBVGDefine.CurrentMasterFlankFile = ((BevelGear)(bevelGears[0])).MasterFlk.GleasonFile;
            frmBVGDefine.UpdateListView(((BevelGear)(bevelGears[0])).MasterFlk);
            // The button for clearing master-flank data is enabled only when nominal points are
            // loaded, meaning NominalPointsMatrix is not null.
            if (((BevelGear)(bevelGears[0])).MasterFlk.NominalPointsMatrix == null)
            {
                frmBVGDefine.btnClearMasterFlankData.Enabled = false;
            }
            else
            {
                frmBVGDefine.btnClearMasterFlankData.Enabled = true;
            }
        }

        /// <summary>
        /// Fills the pitch page. A null featPitch is replaced in the model itself with a default
        /// Pitch. After this call, mesBevel always holds a pitch feature.
        /// </summary>
        private void InitializePitchParamsOfBevelGear()
        {
            if (mesBevel.measFeatures.featPitch == null)
            {
                mesBevel.measFeatures.featPitch = new Pitch();
            }

            frmBVGDefine.chkCYGPitchMeasureNow.Checked = mesBevel.measFeatures.featPitch.MeasureNow;
            // Each radio button is checked only when PitchDefMode matches its mode. For any other
            // mode both stay unchecked.
            frmBVGDefine.rdoTypeA.Checked = mesBevel.measFeatures.featPitch.PitchDefMode == PitchPointDefMode.PosInMasterGrid ? true : false;
            frmBVGDefine.rdoTypeB.Checked = mesBevel.measFeatures.featPitch.PitchDefMode == PitchPointDefMode.RadAndZCoordOnPitchPoint ? true : false;

            // Both sets of fields are always filled: the master-grid row/column pairs for the CV
            // and CC sides, and the radius and Z of the pitch point. This holds whichever
            // definition mode is active.
            frmBVGDefine.txtPitchMeasConvexRow.Text = mesBevel.measFeatures.featPitch.RowInMasterGridConvex.ToString();
            frmBVGDefine.txtPitchMeasConvexCol.Text = mesBevel.measFeatures.featPitch.ColInMasterGridConvex.ToString();
            frmBVGDefine.txtPitchMeasConcaveRow.Text = mesBevel.measFeatures.featPitch.RowInMasterGridConcave.ToString();
            frmBVGDefine.txtPitchMeasConcaveCol.Text = mesBevel.measFeatures.featPitch.ColInMasterGridConcave.ToString();
            frmBVGDefine.txtRadPitchPoint.Text = mesBevel.measFeatures.featPitch.RadiusOnPitchPoint.ToString();
            frmBVGDefine.txtZCoordPitchPoint.Text = mesBevel.measFeatures.featPitch.ZCoordOnPitchPoint.ToString();

            frmBVGDefine.txtPitchEvalPlotMagn.Text = mesBevel.measFeatures.featPitch.EvaParams.PlotMagnication.ToString();
            // Each pitch tolerance comes as a CV and CC pair, shown in two text boxes with the
            // default ToString format.
            frmBVGDefine.txtPitchEvalTolTotalIndexVariationCV.Text = mesBevel.measFeatures.featPitch.EvaParams.tolPitch.totalIndexVariationCV.ToString();
            frmBVGDefine.txtPitchEvalTolTotalIndexVariationCC.Text = mesBevel.measFeatures.featPitch.EvaParams.tolPitch.totalIndexVariationCC.ToString();

            frmBVGDefine.txtPitchEvalTolAdjacentPitchVariationCV.Text = mesBevel.measFeatures.featPitch.EvaParams.tolPitch.adjacentPitchVariationCV.ToString();
            frmBVGDefine.txtPitchEvalTolAdjacentPitchVariationCC.Text = mesBevel.measFeatures.featPitch.EvaParams.tolPitch.adjacentPitchVariationCC.ToString();

            frmBVGDefine.txtPitchEvalTolPitchVariationCV.Text = mesBevel.measFeatures.featPitch.EvaParams.tolPitch.pitchVariationCV.ToString();
            frmBVGDefine.txtPitchEvalTolPitchVariationCC.Text = mesBevel.measFeatures.featPitch.EvaParams.tolPitch.pitchVariationCC.ToString();

            frmBVGDefine.txtPitchEvalTolSpacingVariationCV.Text = mesBevel.measFeatures.featPitch.EvaParams.tolPitch.spacingVariationCV.ToString();
            frmBVGDefine.txtPitchEvalTolSpacingVariationCC.Text = mesBevel.measFeatures.featPitch.EvaParams.tolPitch.spacingVariationCC.ToString();

            frmBVGDefine.txtPitchEvalTolRunout.Text = mesBevel.measFeatures.featPitch.EvaParams.tolRunout.totalRunoutErr.ToString();

            // The tooth-thickness limits are filled even when thickness evaluation is unchecked.
            frmBVGDefine.chkPitchEvalToothThickWidth.Checked = mesBevel.measFeatures.featPitch.EvaParams.EvalToothThickness;
            frmBVGDefine.txtPitchEvalThickNominal.Text = mesBevel.measFeatures.featPitch.EvaParams.ThickNom.ToString();
            frmBVGDefine.txtPitchEvalThickMax.Text = mesBevel.measFeatures.featPitch.EvaParams.ThickMax.ToString();
            frmBVGDefine.txtPitchEvalThickMin.Text = mesBevel.measFeatures.featPitch.EvaParams.ThickMin.ToString();
        }

        /// <summary>
        /// Fills the topography page. The teeth-number list is built first so the combo box already
        /// has items when SelectedIndex is set a few lines later.
        /// </summary>
        private void InitializeTopoParamsOfBevelGear()
        {
            frmBVGDefine.InitializeTeethNumberListForTopoPage();

            // As with pitch, a null topography feature is replaced in the model by a default
            // Topograph before any field is read.
            if (mesBevel.measFeatures.featTopograph == null)
            {
                mesBevel.measFeatures.featTopograph = new Topograph();
            }

            frmBVGDefine.chkTopoMeasureNow.Checked = mesBevel.measFeatures.featTopograph.MeasureNow;

            frmBVGDefine.cboBVGTopoTeethNumber.SelectedIndex = mesBevel.measFeatures.featTopograph.SelectedTeethIndex;
            if (mesBevel.measFeatures.featTopograph.SelectedTeethIndex == (int)SelectedToothMode.STM_SEL)
            {
                frmBVGDefine.txtBVGTopoTeethList.Text = frmBVGDefine.ShortenTeethListString(mesBevel.measFeatures.featTopograph.TeethList);
            }

            // The flank order here differs from the cylinder helix page: Both is 0, Convex is 1
            // and Concave is 2. Other values leave the selection unchanged.
            switch (mesBevel.measFeatures.featTopograph.Flank)
            {
                case FlankMode.BothFlanks:
                    frmBVGDefine.cboTopoMeasFlankSel.SelectedIndex = 0;
                    break;
                case FlankMode.ConvexFlank:
                    frmBVGDefine.cboTopoMeasFlankSel.SelectedIndex = 1;
                    break;
                case FlankMode.ConcaveFlank:
                    frmBVGDefine.cboTopoMeasFlankSel.SelectedIndex = 2;
                    break;
            }

            frmBVGDefine.txtTopoPlotMagn.Text = mesBevel.measFeatures.featTopograph.EvalParams.PlotMagnication.ToString();

            // Five topography tolerances follow, each as a CV and CC pair: total deviation, line
            // at face, line at root, profile at toe, and profile at heel.
            frmBVGDefine.txtTopoTotalDevCV.Text = mesBevel.measFeatures.featTopograph.EvalParams.Tolerance.totalDeviationCV.ToString();
            frmBVGDefine.txtTopoTotalDevCC.Text = mesBevel.measFeatures.featTopograph.EvalParams.Tolerance.totalDeviationCC.ToString();

            frmBVGDefine.txtTopoLineAtFaceCV.Text = mesBevel.measFeatures.featTopograph.EvalParams.Tolerance.lineAtFaceCV.ToString();
            frmBVGDefine.txtTopoLineAtFaceCC.Text = mesBevel.measFeatures.featTopograph.EvalParams.Tolerance.lineAtFaceCC.ToString();

            frmBVGDefine.txtTopoLineAtRootCV.Text = mesBevel.measFeatures.featTopograph.EvalParams.Tolerance.lineAtRootCV.ToString();
            frmBVGDefine.txtTopoLineAtRootCC.Text = mesBevel.measFeatures.featTopograph.EvalParams.Tolerance.lineAtRootCC.ToString();

            frmBVGDefine.txtTopoProfileAtToeCV.Text = mesBevel.measFeatures.featTopograph.EvalParams.Tolerance.profileAtToeCV.ToString();
            frmBVGDefine.txtTopoProfileAtToeCC.Text = mesBevel.measFeatures.featTopograph.EvalParams.Tolerance.profileAtToeCC.ToString();

            frmBVGDefine.txtTopoProfileAtHeelCV.Text = mesBevel.measFeatures.featTopograph.EvalParams.Tolerance.profileAtHeelCV.ToString();
            frmBVGDefine.txtTopoProfileAtHeelCC.Text = mesBevel.measFeatures.featTopograph.EvalParams.Tolerance.profileAtHeelCC.ToString();
        }

        /// <summary>
        /// Copies the bevel evaluation's report header into the plot-info text boxes, one field per
        /// box, unchanged.
        /// </summary>
        private void InitializePlotInfoAreaOfBevelGear()
        {
            frmBVGDefine.txtPlotInfoProgNumber.Text = evaBevel.plotInfo.ProgramNo;
            frmBVGDefine.txtPlotInfoSerialNumber.Text = evaBevel.plotInfo.SerialNumber;
            frmBVGDefine.txtPlotInfoInspector.Text = evaBevel.plotInfo.Inspector;
            frmBVGDefine.txtPlotInfoMachineID.Text = evaBevel.plotInfo.MachineID;
            frmBVGDefine.txtPlotInfoDateTime.Text = evaBevel.plotInfo.DateTime;
            frmBVGDefine.txtPlotInfoDrawingNo.Text = evaBevel.plotInfo.DrawingNo;
            frmBVGDefine.txtPlotInfoPartNumber.Text = evaBevel.plotInfo.PartNumber;
            frmBVGDefine.txtPlotInfoNotation.Text = evaBevel.plotInfo.Notation;
        }

        #endregion

        #region Menu "Go to Define"

        /// <summary>
        /// click event of menu 'Go to Define'
        /// </summary>
        public void defineGearToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Check whether running or not.
            if (isExecuting || isPcdmisLoading || !isFileOpened || tsbDefine.Checked)
            {
                // The handler also returns when the Define toolbar button is already checked, so
                // an open define view is not rebuilt.
                return;
            }
            // Open child forms are closed before the toolbar state changes and the define dialog
            // is built. The dialog is therefore built with nothing else open.
            CloseAllOpenedForms();
            SetDefineButtonInToolbarChecked();
            InitializeDefineDialog();
        }

        #endregion

        #region Menu "Go to Align"

        /// <summary>
        /// click event of menu 'Go to Align'
        /// </summary>
        public void alignGearToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Check whether running or not.
            if (isExecuting || isPcdmisLoading || !isFileOpened || tsbAlign.Checked)
            {
                // Same guards as the Define command, checked against the Align toolbar button
                // instead.
                return;
            }
            CloseAllOpenedForms();
            SetAlignButtonInToolbarChecked();

            // After the align form is shown, the status line gets the "InputAlignParams" text from
            // the Gear.strings resources.
            ShowAlignForm(true);

            ResourceManager objResMgr = new ResourceManager("Gear.strings", System.Reflection.Assembly.GetExecutingAssembly());
            lblMessage.Text = objResMgr.GetString("InputAlignParams");
        }

        #endregion

        #region Menu "Data Viewer"

        /// <summary>
        /// Opens a new data viewer on each click; earlier viewers stay open. Cylinder, vision and
        /// portable gears share the cylinder layout (TypeOfGear 0), and bevel gears use TypeOfGear
        /// 1.
        /// </summary>
        private void dataViewerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Check whether running or not.
            if (isExecuting || isPcdmisLoading || !isFileOpened)
            {
                return;
            }
            // set two parameters value for FormDataViewer form.
            FormDataViewer frmDataViewer = new FormDataViewer(this);
            // Vision and portable gears keep their hits in the cylindrical measurement too.
            if (gearType == GearType.CylinderGear || gearType == GearType.VisionGear || gearType == GearType.PortableGear)
            {
                frmDataViewer.TypeOfGear = 0;    // cylinder gear

                // Feature type.
                frmDataViewer.cboTFeatType.Items.Clear();
                // Feature, flank and tooth combos are cleared and refilled in a fixed order. Index
                // 0 is selected in each, so the viewer starts on Pitch/Runout, both flanks, and
                // all teeth.
                frmDataViewer.cboTFeatType.Items.Add("Pitch/Runout");
                frmDataViewer.cboTFeatType.Items.Add("Profile");
                frmDataViewer.cboTFeatType.Items.Add("Helix/Lead");
                frmDataViewer.cboTFeatType.SelectedIndex = 0;

                // Flank type.
                frmDataViewer.cboTFlank.Items.Clear();
                frmDataViewer.cboTFlank.Items.Add("BOTH");
                frmDataViewer.cboTFlank.Items.Add("LEFT");
                frmDataViewer.cboTFlank.Items.Add("RIGHT");
                frmDataViewer.cboTFlank.SelectedIndex = 0;

                frmDataViewer.cboTToothNo.Items.Clear();
                frmDataViewer.cboTToothNo.Items.Add("All");
                // Index i selects the i-th measured tooth of the feature (DisplayCYGProfileData).
                int measuredTeeth = Math.Max(this.mesCylGear.measFeatures.featProfile.MeasuredData.Count,
                                             this.mesCylGear.measFeatures.featHelix.MeasuredData.Count);
                for (int i = 1; i <= measuredTeeth; i++)
                    frmDataViewer.cboTToothNo.Items.Add(i.ToString());
                frmDataViewer.cboTToothNo.SelectedIndex = 0;
                frmDataViewer.TeethNumber = this.cylinderGear.BasicParams.ToothNum;
                frmDataViewer.TeethListForProfile = this.mesCylGear.measFeatures.featProfile.TeethList;
                frmDataViewer.TeethListForHelixLead = this.mesCylGear.measFeatures.featHelix.TeethList;

                // Show form.
                frmDataViewer.Show(this);
                // The viewer is shown with this form as its owner before the first DisplayData
                // call. The first argument, 0, matches TypeOfGear.
                if (this.mesCylGear != null && this.mesCylGear.measFeatures != null)
                {
                    frmDataViewer.DisplayData(0, 0, 0, 0);
                }
            }
            else if (gearType == GearType.BevelGear)
            {
                frmDataViewer.TypeOfGear = 1;    // bevel gear

                // Feature type.
                frmDataViewer.cboTFeatType.Items.Clear();
                frmDataViewer.cboTFeatType.Items.Add("Pitch/Runout");
                frmDataViewer.cboTFeatType.Items.Add("Topography");
                frmDataViewer.cboTFeatType.SelectedIndex = 0;

                // Flank type.
                frmDataViewer.cboTFlank.Items.Clear();
                frmDataViewer.cboTFlank.Items.Add("BOTH");
                frmDataViewer.cboTFlank.Items.Add("CV");
                frmDataViewer.cboTFlank.Items.Add("CC");
                frmDataViewer.cboTFlank.SelectedIndex = 0;

                // The bevel tooth combo holds only "All", so the topography viewer starts without
                // a per-tooth choice.
                frmDataViewer.cboTToothNo.Items.Clear();
                frmDataViewer.cboTToothNo.Items.Add("All");
                frmDataViewer.cboTToothNo.SelectedIndex = 0;
                frmDataViewer.TeethNumber = ((BevelGear)(bevelGears[0])).BasicParams.ToothNum;
                frmDataViewer.TeethListForTopography = this.mesBevel.measFeatures.featTopograph.TeethNumbers;

                frmDataViewer.Show(this);
                if (this.mesBevel != null && this.mesBevel.measFeatures != null)
                {
                    // Initial display for the bevel layout, with the first argument 1 matching
                    // TypeOfGear.
                    frmDataViewer.DisplayData(1, 0, 0, 0);
                }
            }
            // Every viewer created here is kept in frmDataViewerList, so the main form keeps a
            // reference to each open viewer.
            frmDataViewerList.Add(frmDataViewer);
        }

        #endregion

        #region Event "browseDataFolderToolStripMenuItem"

        private void browseDataFolderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Hands DefaultGearPath to Process.Start so the gear data folder is opened outside the
            // application.
            System.Diagnostics.Process.Start(this.DefaultGearPath);
        }

        #endregion

        private void createLogFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Toggles logging. The menu check is set to the opposite of bCreateLogFile, and the
            // flag then copies the check, so false becomes true and both stay equal.
            createLogFileToolStripMenuItem.Checked = !bCreateLogFile;
            bCreateLogFile = createLogFileToolStripMenuItem.Checked ? true : false;
        }

    }
}
