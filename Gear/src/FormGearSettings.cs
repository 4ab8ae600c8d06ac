/*
 * Backs the settings dialog whose controls come from InitializeComponent, and writes the chosen
 * options into the main form passed to the constructor. OnApply checks the log file folder, the
 * working folder and, when file output is on, the output folder before it writes anything; it then
 * stores each option twice, in parent.regKeys and through WriteOptionsValue. OK runs OnApply and
 * then, if the stored involute input type no longer matches the open gear's, can convert six
 * measurement values to the new type and refresh the define window. The page layout fields are
 * changed only by btnPageInfo_Click and are then saved by OnApply. The remaining handlers enable,
 * disable or show dependent controls, or fill a text box from a browse dialog.
 */
#region

using System;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using RalraNor.Gear.CylinderGear.Lib;

#endregion

namespace RalraNor.Gear
{
    public partial class FormGearSettings : Form
    {
        /// <summary>
        /// Degree-to-radian factor used in the transverse pressure angle and base value math in
        /// btnOK_Click, e.g. 20 × DEG2RAD ≈ 0.3491 rad.
        /// </summary>
        public static double DEG2RAD = Math.PI/180.0;
        /// <summary>
        /// Radian-to-degree factor, applied to the Math.Atan result so presAngleInTrans stays in
        /// degrees.
        /// </summary>
        public static double RAD2DEG = 180.0/Math.PI;
        /// <summary>
        /// Main form that owns every setting; OnApply and btnOK_Click read and write its regKeys,
        /// WriteOptionsValue, gear objects and define window through this reference.
        /// </summary>
        private FormMain parent;
        /// <summary>
        /// Page layout state that btnPageInfo_Click edits and OnApply writes out. The float fields
        /// start at 0 until code outside this file or the page dialog sets them, and PageFormat and
        /// PageOrientation start as "A4" and "Portrait".
        /// </summary>
        public float PageHeight;
        public string PageFormat = "A4";
        public float PageMarginBottom;
        public float PageMarginLeft;
        public float PageMarginRight;
        public float PageMarginTop;
        public string PageOrientation = "Portrait";
        public float PageWidth;

        /// <summary>
        /// The main form must be supplied, because OnApply and btnOK_Click dereference parent with
        /// no null check.
        /// </summary>
        public FormGearSettings(FormMain main)
        {
            // Controls must exist before anything else touches them, so InitializeComponent runs
            // first.
            InitializeComponent();
            parent = main;
        }

        /// <summary>
        /// Wired to Load in the designer but does nothing, so every control keeps the value it was
        /// given before ShowDialog or Show.
        /// </summary>
        private void FormGearSettings_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Applies the settings and, only if OnApply succeeds, closes the form. A failed validation
        /// leaves the dialog open with nothing written, because OnApply checks everything before
        /// its first write.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            FormMain formMain = parent;
            // Localized message and label text comes from the "Gear.strings" resources in this
            // assembly.
            var resManager = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());
            if (OnApply())
            {
                // OnApply has just stored the radio choice here as the int 0, 1 or 2. The cast
                // relies on InvoluteInputType's numeric values matching that order (Diameter,
                // RollLength, RollAngle).
                var objKey = formMain.regKeys["InvoluteRegionInputType"];
                var inputType = (InvoluteInputType) Convert.ToInt32(objKey);
                // Conversion is offered only when a file is open, a gear exists, its current type
                // differs from the new one and the user answers Yes. On No the gear keeps its old
                // type while regKeys already holds the new one, and the dialog still closes.
                if ((formMain.isFileOpened) && (formMain.cylinderGear != null) &&
                    (formMain.cylinderGear.BasicParams.InvoluteDefineType != inputType) &&
                    (MessageBox.Show(resManager.GetString("UpdateInvoluteData"), "PC-DMIS GEAR", MessageBoxButtons.YesNo,
                                     MessageBoxIcon.Question) == DialogResult.Yes))
                {
                    // All working values start at 0.0. circPitch stays 0.0 whenever the transverse
                    // pressure angle is not positive, and that zero is then passed to every
                    // conversion.
                    double normalModule = 0.0;
                    double radiusN = 0.0;
                    double helixAngle = 0.0;
                    double helixInRad = 0.0;
                    double diam = 0.0;
                    double circPitch = 0.0;
                    double presAngleInTrans = 0.0;
                    // In inch units NormModule is a diametral pitch and is used as is. In millimetre
                    // units it is a module and its reciprocal is used, e.g. module 8 gives 0.125.
                    if (formMain.cylinderGear.BasicParams.Unit == CYGearUnit.inch)
                    {
                        normalModule = formMain.cylinderGear.BasicParams.NormModule;
                        radiusN = 1.0/(formMain.cylinderGear.BasicParams.NormModule);
                    }
                    else
                    {
                        normalModule = 1.0/(formMain.cylinderGear.BasicParams.NormModule);
                        radiusN = formMain.cylinderGear.BasicParams.NormModule;
                    }
                    // The sign of helixInRad comes from HelixDirection, not from the sign of
                    // HelixAngle. Right gives +|angle| and Left gives −|angle|; any other
                    // direction leaves helixInRad at 0, so the helix is ignored below.
                    helixAngle = formMain.cylinderGear.BasicParams.HelixAngle;
                    if (formMain.cylinderGear.BasicParams.HelixDirection == CYGearHelixDirection.Right)
                    {
                        helixInRad = Math.Abs(helixAngle*Math.PI/180.0);
                    }
                    else if (formMain.cylinderGear.BasicParams.HelixDirection == CYGearHelixDirection.Left)
                    {
                        helixInRad = -Math.Abs(helixAngle*Math.PI/180.0);
                    }
                    // Transverse pressure angle = atan(tan(normal angle) / cos(helix)). For
                    // example 20° with a 15° helix gives atan(0.36397 / 0.96593) ≈ 20.647°. A
                    // helix angle of zero or below skips the formula and keeps the normal pressure
                    // angle.
                    if (helixAngle > 0.0)
                    {
                        presAngleInTrans =
                            (Math.Atan(Math.Tan(formMain.cylinderGear.BasicParams.PressAngle*DEG2RAD)/
                                       Math.Cos(helixInRad))*RAD2DEG);
                    }
                    else
                    {
                        presAngleInTrans = formMain.cylinderGear.BasicParams.PressAngle;
                    }
                    // Overwrites both radiusN values set above. Worked example in mm: module 2, 30
                    // teeth, 15° right helix gives 0.5 × 0.96593 = 0.48296, so diam = 30 / 0.48296
                    // ≈ 62.117.
                    radiusN = normalModule*Math.Cos(helixInRad);
                    diam = formMain.cylinderGear.BasicParams.ToothNum/radiusN;
                    // Diameter times the cosine of the transverse pressure angle. For the example
                    // above, 62.117 × cos(20.647°) ≈ 58.13; a spur gear with module 2, 30 teeth
                    // and 20° gives 60 × 0.9397 ≈ 56.38. This value is the second argument to
                    // every GearMath conversion.
                    if (presAngleInTrans > 0.0)
                    {
                        circPitch = diam*Math.Cos(presAngleInTrans*DEG2RAD);
                    }
                    // Despite the Diam names, these six values are in the gear's current
                    // InvoluteDefineType units, so each may be a diameter, a roll length or a roll
                    // angle.
                    double srcPitchMeasureDiam = formMain.mesCylGear.measFeatures.featPitch.MeasDiameter;
                    double srcProfileMeasureStartDiam = formMain.mesCylGear.measFeatures.featProfile.StartDiameter;
                    double srcProfileMeasureEndDiam = formMain.mesCylGear.measFeatures.featProfile.EndDiameter;
                    double srcProfileEvalStartDiam = formMain.mesCylGear.measFeatures.featProfile.StartEvalRange;
                    double srcProfileEvalEndDiam = formMain.mesCylGear.measFeatures.featProfile.EndEvalRange;
                    double srcHelixMeasureDiam = formMain.mesCylGear.measFeatures.featHelix.MeasDiameter;
                    double pitchMeasureDiam = 0.0;
                    double profileMeasStartDiam = 0.0;
                    double profileMeasEndDiam = 0.0;
                    double profileEvalStartDiam = 0.0;
                    double profileEvalEndDiam = 0.0;
                    double helixMeasureDiam = 0.0;
                    // Selects the conversion direction from the current type (outer case) to the
                    // chosen type (inner if). Source and target always differ at this point, so
                    // there are six paths. A pair that matches no branch leaves all six results at
                    // 0.0, and those zeros are still written back below.
                    switch (formMain.cylinderGear.BasicParams.InvoluteDefineType)
                    {
                        case InvoluteInputType.Diameter:
                            if (inputType == InvoluteInputType.RollLength)
                            {
                                pitchMeasureDiam = GearMath.ConvertFromDiamToRollLength(srcPitchMeasureDiam, circPitch);
                                profileMeasStartDiam = GearMath.ConvertFromDiamToRollLength(srcProfileMeasureStartDiam,
                                                                                            circPitch);
                                profileMeasEndDiam = GearMath.ConvertFromDiamToRollLength(srcProfileMeasureEndDiam,
                                                                                          circPitch);
                                profileEvalStartDiam = GearMath.ConvertFromDiamToRollLength(
                                    srcProfileEvalStartDiam, circPitch);
                                profileEvalEndDiam = GearMath.ConvertFromDiamToRollLength(srcProfileEvalEndDiam,
                                                                                          circPitch);
                                helixMeasureDiam = GearMath.ConvertFromDiamToRollLength(srcHelixMeasureDiam,
                                                                                        circPitch);
                            }
                            else if (inputType == InvoluteInputType.RollAngle)
                            {
                                pitchMeasureDiam = GearMath.ConvertFromDiamToRollAngle(srcPitchMeasureDiam, circPitch);
                                profileMeasStartDiam = GearMath.ConvertFromDiamToRollAngle(srcProfileMeasureStartDiam,
                                                                                           circPitch);
                                profileMeasEndDiam = GearMath.ConvertFromDiamToRollAngle(srcProfileMeasureEndDiam,
                                                                                         circPitch);
                                profileEvalStartDiam = GearMath.ConvertFromDiamToRollAngle(
                                    srcProfileEvalStartDiam, circPitch);
                                profileEvalEndDiam = GearMath.ConvertFromDiamToRollAngle(srcProfileEvalEndDiam,
                                                                                         circPitch);
                                helixMeasureDiam = GearMath.ConvertFromDiamToRollAngle(srcHelixMeasureDiam,
                                                                                       circPitch);
                            }
                            break;
                        case InvoluteInputType.RollLength:
                            {
                                if (inputType == InvoluteInputType.Diameter)
                                {
                                    pitchMeasureDiam = GearMath.ConvertFromRollLengthToDiam(srcPitchMeasureDiam,
                                                                                            circPitch);
                                    profileMeasStartDiam = GearMath.ConvertFromRollLengthToDiam(
                                        srcProfileMeasureStartDiam, circPitch);
                                    profileMeasEndDiam = GearMath.ConvertFromRollLengthToDiam(
                                        srcProfileMeasureEndDiam, circPitch);
                                    profileEvalStartDiam = GearMath.ConvertFromRollLengthToDiam(
                                        srcProfileEvalStartDiam, circPitch);
                                    profileEvalEndDiam = GearMath.ConvertFromRollLengthToDiam(srcProfileEvalEndDiam,
                                                                                              circPitch);
                                    helixMeasureDiam = GearMath.ConvertFromRollLengthToDiam(srcHelixMeasureDiam,
                                                                                            circPitch);
                                }
                                else if (inputType == InvoluteInputType.RollAngle)
                                {
                                    pitchMeasureDiam = GearMath.ConvertFromRollLengthToRollAngle(srcPitchMeasureDiam,
                                                                                                 circPitch);
                                    profileMeasStartDiam = GearMath.ConvertFromRollLengthToRollAngle(
                                        srcProfileMeasureStartDiam, circPitch);
                                    profileMeasEndDiam = GearMath.ConvertFromRollLengthToRollAngle(
                                        srcProfileMeasureEndDiam, circPitch);
                                    profileEvalStartDiam = GearMath.ConvertFromRollLengthToRollAngle(
                                        srcProfileEvalStartDiam, circPitch);
                                    profileEvalEndDiam = GearMath.ConvertFromRollLengthToRollAngle(
                                        srcProfileEvalEndDiam, circPitch);
                                    helixMeasureDiam = GearMath.ConvertFromRollLengthToRollAngle(srcHelixMeasureDiam,
                                                                                                 circPitch);
                                }
                                break;
                            }
                        case InvoluteInputType.RollAngle:
                            {
                                if (inputType == InvoluteInputType.Diameter)
                                {
                                    pitchMeasureDiam = GearMath.ConvertFromRollAngleToDiam(srcPitchMeasureDiam, circPitch);
                                    profileMeasStartDiam = GearMath.ConvertFromRollAngleToDiam(
                                        srcProfileMeasureStartDiam, circPitch);
                                    profileMeasEndDiam = GearMath.ConvertFromRollAngleToDiam(srcProfileMeasureEndDiam,
                                                                                             circPitch);
                                    profileEvalStartDiam = GearMath.ConvertFromRollAngleToDiam(
                                        srcProfileEvalStartDiam, circPitch);
                                    profileEvalEndDiam = GearMath.ConvertFromRollAngleToDiam(srcProfileEvalEndDiam,
                                                                                             circPitch);
                                    helixMeasureDiam = GearMath.ConvertFromRollAngleToDiam(srcHelixMeasureDiam,
                                                                                           circPitch);
                                }
                                else if (inputType == InvoluteInputType.RollLength)
                                {
                                    pitchMeasureDiam = GearMath.ConvertFromRollAngleToRollLength(srcPitchMeasureDiam,
                                                                                                 circPitch);
                                    profileMeasStartDiam = GearMath.ConvertFromRollAngleToRollLength(
                                        srcProfileMeasureStartDiam, circPitch);
                                    profileMeasEndDiam = GearMath.ConvertFromRollAngleToRollLength(
                                        srcProfileMeasureEndDiam, circPitch);
                                    profileEvalStartDiam = GearMath.ConvertFromRollAngleToRollLength(
                                        srcProfileEvalStartDiam, circPitch);
                                    profileEvalEndDiam = GearMath.ConvertFromRollAngleToRollLength(
                                        srcProfileEvalEndDiam, circPitch);
                                    helixMeasureDiam = GearMath.ConvertFromRollAngleToRollLength(
                                        srcHelixMeasureDiam, circPitch);
                                }
                                break;
                            }
                    }
                    // The converted values go back into the measurement features before
                    // InvoluteDefineType is switched, so the model never holds new-type values
                    // under the old type once this block ends.
                    formMain.mesCylGear.measFeatures.featPitch.MeasDiameter = pitchMeasureDiam;
                    formMain.mesCylGear.measFeatures.featProfile.StartDiameter = profileMeasStartDiam;
                    formMain.mesCylGear.measFeatures.featProfile.EndDiameter = profileMeasEndDiam;
                    formMain.mesCylGear.measFeatures.featProfile.StartEvalRange = profileEvalStartDiam;
                    formMain.mesCylGear.measFeatures.featProfile.EndEvalRange = profileEvalEndDiam;
                    formMain.mesCylGear.measFeatures.featHelix.MeasDiameter = helixMeasureDiam;
                    // Updating the stored type here means a second press of OK with the same
                    // choice no longer passes the mismatch test, so no value is converted twice.
                    formMain.cylinderGear.BasicParams.InvoluteDefineType = inputType;

                    // The define window is refreshed only when it is open and exists; otherwise
                    // the converted values live only in the model until that window next reads
                    // them.
                    if ((formMain.isDefineWindowOpened) && (formMain.frmCYGDefine != null))
                    {
                        // The pitch label becomes the localized type name plus a colon, for
                        // example the "InputTypeRollLength" string followed by ":".
                        if (formMain.cylinderGear.BasicParams.InvoluteDefineType == InvoluteInputType.Diameter)
                        {
                            formMain.frmCYGDefine.lblCYGPitchMeasDiam.Text = resManager.GetString("InputTypeDiam") + ":";
                        }
                        else if (formMain.cylinderGear.BasicParams.InvoluteDefineType == InvoluteInputType.RollLength)
                        {
                            formMain.frmCYGDefine.lblCYGPitchMeasDiam.Text = resManager.GetString("InputTypeRollLength") +
                                                                             ":";
                        }
                        else if (formMain.cylinderGear.BasicParams.InvoluteDefineType == InvoluteInputType.RollAngle)
                        {
                            formMain.frmCYGDefine.lblCYGPitchMeasDiam.Text = resManager.GetString("InputTypeRollAngle") +
                                                                             ":";
                        }
                        // The four profile labels follow the pattern "Start|End <type>
                        // (NearRoot|NearTip):". Start pairs with the root side and End with the
                        // tip side, for both the measurement range and the evaluation range.
                        if (formMain.cylinderGear.BasicParams.InvoluteDefineType == InvoluteInputType.Diameter)
                        {
                            formMain.frmCYGDefine.lblCYGProfileMeasStartDiam.Text = resManager.GetString("Start") + " " +
                                                                                    resManager.GetString("InputTypeDiam") + " (" +
                                                                                    resManager.GetString("NearRoot") + "):";
                            formMain.frmCYGDefine.lblCYGProfileMeasEndDiam.Text = resManager.GetString("End") + " " +
                                                                                  resManager.GetString("InputTypeDiam") + " (" +
                                                                                  resManager.GetString("NearTip") + "):";

                            formMain.frmCYGDefine.lblCYGProfileEvalStartRange.Text = resManager.GetString("Start") + " " +
                                                                                     resManager.GetString("InputTypeDiam") + " (" +
                                                                                     resManager.GetString("NearRoot") + "):";
                            formMain.frmCYGDefine.lblCYGProfileEvalEndRange.Text = resManager.GetString("End") + " " +
                                                                                   resManager.GetString("InputTypeDiam") + " (" +
                                                                                   resManager.GetString("NearTip") + "):";
                        }
                        else if (formMain.cylinderGear.BasicParams.InvoluteDefineType == InvoluteInputType.RollLength)
                        {
                            formMain.frmCYGDefine.lblCYGProfileMeasStartDiam.Text = resManager.GetString("Start") + " " +
                                                                                    resManager.GetString("InputTypeRollLength") +
                                                                                    " (" + resManager.GetString("NearRoot") + "):";
                            formMain.frmCYGDefine.lblCYGProfileMeasEndDiam.Text = resManager.GetString("End") + " " +
                                                                                  resManager.GetString("InputTypeRollLength") + " (" +
                                                                                  resManager.GetString("NearTip") + "):";

                            formMain.frmCYGDefine.lblCYGProfileEvalStartRange.Text = resManager.GetString("Start") + " " +
                                                                                     resManager.GetString("InputTypeRollLength") + " (" +
                                                                                     resManager.GetString("NearRoot") + "):";
                            formMain.frmCYGDefine.lblCYGProfileEvalEndRange.Text = resManager.GetString("End") + " " +
                                                                                   resManager.GetString("InputTypeRollLength") + " (" +
                                                                                   resManager.GetString("NearTip") + "):";
                        }
                        else if (formMain.cylinderGear.BasicParams.InvoluteDefineType == InvoluteInputType.RollAngle)
                        {
                            formMain.frmCYGDefine.lblCYGProfileMeasStartDiam.Text = resManager.GetString("Start") + " " +
                                                                                    resManager.GetString("InputTypeRollAngle") + " (" +
                                                                                    resManager.GetString("NearRoot") + "):";
                            formMain.frmCYGDefine.lblCYGProfileMeasEndDiam.Text = resManager.GetString("End") + " " +
                                                                                  resManager.GetString("InputTypeRollAngle") + " (" +
                                                                                  resManager.GetString("NearTip") + "):";

                            formMain.frmCYGDefine.lblCYGProfileEvalStartRange.Text = resManager.GetString("Start") + " " +
                                                                                     resManager.GetString("InputTypeRollAngle") +
                                                                                     " (" + resManager.GetString("NearRoot") + "):";
                            formMain.frmCYGDefine.lblCYGProfileEvalEndRange.Text = resManager.GetString("End") + " " +
                                                                                   resManager.GetString("InputTypeRollAngle") + " (" +
                                                                                   resManager.GetString("NearTip") + "):";
                        }

                        if (formMain.cylinderGear.BasicParams.InvoluteDefineType == InvoluteInputType.Diameter)
                        {
                            formMain.frmCYGDefine.lblCYGHelixMeasDiam.Text = resManager.GetString("InputTypeDiam") + ":";
                        }
                        else if (formMain.cylinderGear.BasicParams.InvoluteDefineType == InvoluteInputType.RollLength)
                        {
                            formMain.frmCYGDefine.lblCYGHelixMeasDiam.Text = resManager.GetString("InputTypeRollLength") + ":";
                        }
                        else if (formMain.cylinderGear.BasicParams.InvoluteDefineType == InvoluteInputType.RollAngle)
                        {
                            formMain.frmCYGDefine.lblCYGHelixMeasDiam.Text = resManager.GetString("InputTypeRollAngle") + ":";
                        }
                        // Values are shown with four decimals in the current culture, e.g.
                        // 56.381557 becomes "56.3816". The text boxes thus match the converted
                        // model values to that precision.
                        formMain.frmCYGDefine.txtCYGPitchMeasDiam.Text = string.Format("{0:F4}", pitchMeasureDiam);

                        formMain.frmCYGDefine.txtCYGProfileMeasStartDiam.Text = string.Format("{0:F4}", profileMeasStartDiam);
                        formMain.frmCYGDefine.txtCYGProfileMeasEndDiam.Text = string.Format("{0:F4}", profileMeasEndDiam);
                        formMain.frmCYGDefine.txtCYGProfileEvalStartRange.Text = string.Format("{0:F4}", profileEvalStartDiam);
                        formMain.frmCYGDefine.txtCYGProfileEvalEndRange.Text = string.Format("{0:F4}", profileEvalEndDiam);
                        formMain.frmCYGDefine.txtCYGHelixMeasDiam.Text = string.Format("{0:F4}", helixMeasureDiam);
                    }
                }
                Close();
            }
        }

        /// <summary>
        /// Closes without applying. Anything already written by a previous Apply press stays
        /// written, because nothing here restores earlier values.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Runs the same validation and writes as OK but keeps the dialog open; a false return has
        /// already shown its own error message.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            OnApply();
        }

        /// <summary>
        /// Copies the current page settings into a new FormPageInfo, shows it modally and copies
        /// the edited values back only when the user confirms.
        /// </summary>
        private void btnPageInfo_Click(object sender, EventArgs e)
        {
            var frmPageInfo = new FormPageInfo();
            string str = PageFormat;
            // The string-to-index table must match the order of the items in
            // FormPageInfo.cboPageSize: A0–A6 are 0–6, A–E are 7–11 and UserDef is 12. Any unknown
            // string falls back to index 4, the same as "A4".
            switch (str)
            {
                case "A0":
                    frmPageInfo.cboPageSize.SelectedIndex = 0;
                    break;
                case "A1":
                    frmPageInfo.cboPageSize.SelectedIndex = 1;
                    break;
                case "A2":
                    frmPageInfo.cboPageSize.SelectedIndex = 2;
                    break;
                case "A3":
                    frmPageInfo.cboPageSize.SelectedIndex = 3;
                    break;
                case "A4":
                    frmPageInfo.cboPageSize.SelectedIndex = 4;
                    break;
                case "A5":
                    frmPageInfo.cboPageSize.SelectedIndex = 5;
                    break;
                case "A6":
                    frmPageInfo.cboPageSize.SelectedIndex = 6;
                    break;
                case "A":
                    frmPageInfo.cboPageSize.SelectedIndex = 7;
                    break;
                case "B":
                    frmPageInfo.cboPageSize.SelectedIndex = 8;
                    break;
                case "C":
                    frmPageInfo.cboPageSize.SelectedIndex = 9;
                    break;
                case "D":
                    frmPageInfo.cboPageSize.SelectedIndex = 10;
                    break;
                case "E":
                    frmPageInfo.cboPageSize.SelectedIndex = 11;
                    break;
                case "UserDef":
                    frmPageInfo.cboPageSize.SelectedIndex = 12;
                    break;
                default:
                    frmPageInfo.cboPageSize.SelectedIndex = 4;
                    break;
            }
            // Orientation index 0 is Portrait and 1 is Landscape; any other stored string shows as
            // Portrait.
            switch (PageOrientation)
            {
                case "Portrait":
                    frmPageInfo.cboPageOrientation.SelectedIndex = 0;
                    break;
                case "Landscape":
                    frmPageInfo.cboPageOrientation.SelectedIndex = 1;
                    break;
                default:
                    frmPageInfo.cboPageOrientation.SelectedIndex = 0;
                    break;
            }
            // Floats are shown with float.ToString in the current culture, so the dialog sees the
            // same decimal separator that Convert.ToSingle parses below.
            frmPageInfo.txtWidth.Text = PageWidth.ToString();
            frmPageInfo.txtHeight.Text = PageHeight.ToString();
            frmPageInfo.txtMarginLeft.Text = PageMarginLeft.ToString();
            frmPageInfo.txtMarginRight.Text = PageMarginRight.ToString();
            frmPageInfo.txtMarginTop.Text = PageMarginTop.ToString();
            frmPageInfo.txtMarginBottom.Text = PageMarginBottom.ToString();
            if (frmPageInfo.ShowDialog() == DialogResult.OK)
            {
                int selectedIndex = frmPageInfo.cboPageSize.SelectedIndex;
                // The reverse of the table above. An index outside 0–12, such as −1 with nothing
                // selected, matches no case and leaves PageFormat as it was.
                switch (selectedIndex)
                {
                    case 0:
                        PageFormat = "A0";
                        break;
                    case 1:
                        PageFormat = "A1";
                        break;
                    case 2:
                        PageFormat = "A2";
                        break;
                    case 3:
                        PageFormat = "A3";
                        break;
                    case 4:
                        PageFormat = "A4";
                        break;
                    case 5:
                        PageFormat = "A5";
                        break;
                    case 6:
                        PageFormat = "A6";
                        break;
                    case 7:
                        PageFormat = "A";
                        break;
                    case 8:
                        PageFormat = "B";
                        break;
                    case 9:
                        PageFormat = "C";
                        break;
                    case 10:
                        PageFormat = "D";
                        break;
                    case 11:
                        PageFormat = "E";
                        break;
                    case 12:
                        PageFormat = "UserDef";
                        break;
                }
                // Indices other than 0 or 1 leave PageOrientation unchanged.
                selectedIndex = frmPageInfo.cboPageOrientation.SelectedIndex;
                switch (selectedIndex)
                {
                    case 0:
                        PageOrientation = "Portrait";
                        break;
                    case 1:
                        PageOrientation = "Landscape";
                        break;
                }
                // Convert.ToSingle throws FormatException for non-numeric text and returns 0 for
                // null. An exception here stops the handler after PageFormat and PageOrientation
                // are already updated, but before the sizes and the label change.
                PageWidth = Convert.ToSingle(frmPageInfo.txtWidth.Text);
                PageHeight = Convert.ToSingle(frmPageInfo.txtHeight.Text);
                PageMarginLeft = Convert.ToSingle(frmPageInfo.txtMarginLeft.Text);
                PageMarginRight = Convert.ToSingle(frmPageInfo.txtMarginRight.Text);
                PageMarginTop = Convert.ToSingle(frmPageInfo.txtMarginTop.Text);
                PageMarginBottom = Convert.ToSingle(frmPageInfo.txtMarginBottom.Text);
                // Summary line, e.g. "A4, Portrait, size = (w=210,h=297)" when the width and
                // height are 210 and 297.
                lblPageInformation.Text = PageFormat + ", " + PageOrientation + ", size = (w=" +
                                          PageWidth.ToString() + ",h=" + PageHeight.ToString() + ")";
            }
        }

        private void btnBrowseWorkingFolder_Click(object sender, EventArgs e)
        {
            // The dialog opens at the typed folder only when it exists after trimming. Otherwise
            // folderDialog keeps whatever SelectedPath it had, since the same instance is reused
            // on every press.
            string selPath = this.txtWorkingFolder.Text;
            selPath = selPath.Trim();
            if (selPath != "")
            {
                DirectoryInfo selDir = new DirectoryInfo(selPath);
                if (selDir.Exists)
                {
                    this.folderDialog.SelectedPath = selPath;
                }
            }
            // A cancelled dialog leaves the text box as typed.
            if (this.folderDialog.ShowDialog() == DialogResult.OK)
            {
                this.txtWorkingFolder.Text = this.folderDialog.SelectedPath;
            }
        }

        private void btnBrowseLogFile_Click(object sender, EventArgs e)
        {
            // The start folder is set only when the typed log file already exists. A new, not yet
            // created file name leaves InitialDirectory at its previous value.
            string logFileName = this.txtLogFile.Text;
            logFileName = logFileName.Trim();
            if (logFileName != "")
            {
                FileInfo fileInfo = new FileInfo(logFileName);
                if (fileInfo.Exists)
                {
                    this.saveFileDialog.InitialDirectory = fileInfo.DirectoryName;
                }
            }
            // The filter is reset on every press because saveFileDialog is the same instance each
            // time.
            this.saveFileDialog.Filter = "Log file(*.log)|*.log";
            if (this.saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                this.txtLogFile.Text = this.saveFileDialog.FileName;
            }
        }

        /// <summary>
        /// File-output options can be edited only while the allow-to-file box is checked. OnApply
        /// checks the output folder under the same condition.
        /// </summary>
        private void chkAllowOutputToFile_CheckedChanged(object sender, EventArgs e)
        {
            this.grpOutputFileOption.Enabled = this.chkAllowOutputToFile.Checked;
        }

        /// <summary>
        /// Uses its own FolderBrowserDialog rather than the shared folderDialog, and presets any
        /// non-blank path even if that folder does not exist. The new-folder button is turned on so
        /// the output folder can be created from the dialog.
        /// </summary>
        private void btnBrowseFile_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folderDlg = new FolderBrowserDialog();
            folderDlg.ShowNewFolderButton = true;
            if (this.txtOutputPath.Text.Trim() != "")
            {
                folderDlg.SelectedPath = this.txtOutputPath.Text.Trim();
            }
            if (folderDlg.ShowDialog() == DialogResult.OK)
            {
                this.txtOutputPath.Text = folderDlg.SelectedPath;
            }
        }

        /// <summary>
        /// The two naming radios sit in one group, so switching fires both this handler and
        /// rdoFixedFileName_CheckedChanged. Together they enable exactly one of the naming rule
        /// group and the fixed-name box.
        /// </summary>
        private void rdoUserDefFileName_CheckedChanged(object sender, EventArgs e)
        {
            this.grpNamingRule.Enabled = this.rdoUserDefFileName.Checked;
        }

        private void rdoFixedFileName_CheckedChanged(object sender, EventArgs e)
        {
            this.txtFixedFileName.Enabled = this.rdoFixedFileName.Checked;
        }

        /// <summary>
        /// Opens a new PrintDialog modally each time it runs.
        /// </summary>
        private void btnPrinterSetup_Click(object sender, EventArgs e)
        {
            PrintDialog dlgPrint = new PrintDialog();
            dlgPrint.ShowDialog();
        }

        /// <summary>
        /// Printer selection and page info can be edited only while the allow-to-printer box is
        /// checked.
        /// </summary>
        private void chkAllowOutputToPrinter_CheckedChanged(object sender, EventArgs e)
        {
            this.grpPrinter.Enabled = this.chkAllowOutputToPrinter.Checked;
        }

        /// <summary>
        /// Validates the three folders, then copies every control and page field into
        /// parent.regKeys and through parent.WriteOptionsValue, returning true. It returns false
        /// after the first failed check, before anything has been written, so an error never leaves
        /// the options half applied.
        /// </summary>
        private bool OnApply()
        {
            FormMain mainDlg = this.parent;
            ResourceManager resManager = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());

            string logFileName = this.txtLogFile.Text.Trim();
            // A log name with no folder part resolves against the current directory, so only the
            // folder has to exist; the file itself may be new.
            FileInfo logFileInfo = new FileInfo(logFileName);
            if (!logFileInfo.Directory.Exists)
            {
                MessageBox.Show(resManager.GetString("LogFilePathNotExist"), resManager.GetString("Error"),
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            string GearfolderName = this.txtWorkingFolder.Text.Trim();
            DirectoryInfo dirInfo = new DirectoryInfo(GearfolderName);
            if (!dirInfo.Exists)
            {
                MessageBox.Show(resManager.GetString("DefWorkingFolderNotExist"), resManager.GetString("Error"),
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            // The output folder is checked only when output to file is allowed, so a stale path is
            // accepted while that option is off.
            if (this.chkAllowOutputToFile.Checked == true)
            {
                string outputPath = this.txtOutputPath.Text.Trim();
                DirectoryInfo chkDirInfo = new DirectoryInfo(outputPath);
                if (!chkDirInfo.Exists)
                {
                    MessageBox.Show(resManager.GetString("OutputFolderNotExist"), resManager.GetString("Error"),
                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
            }

            // Gear
            mainDlg.regKeys["PCDisVisible"] = this.chkPCDVisible.Checked.ToString();
            // The regKeys value types vary between options: this one gets the string "True" or
            // "False", while options such as UsePointNumberToDefScan get a boxed bool and
            // InvoluteRegionInputType gets an int. Code reading regKeys must handle each stored
            // type; WriteOptionsValue always receives a string.
            mainDlg.WriteOptionsValue("PCDisVisible", this.chkPCDVisible.Checked.ToString());

            mainDlg.regKeys["ShowSplashWindow"] = this.chkSplashWindow.Checked.ToString();
            mainDlg.WriteOptionsValue("ShowSplashWindow", this.chkSplashWindow.Checked.ToString());

            mainDlg.regKeys["ShowToolbar"] = this.chkShowToolbar.Checked.ToString();
            mainDlg.WriteOptionsValue("ShowToolbar", this.chkShowToolbar.Checked.ToString());

            mainDlg.regKeys["ShowStatusbar"] = this.chkShowStatusbar.Checked.ToString();
            mainDlg.WriteOptionsValue("ShowStatusbar", this.chkShowStatusbar.Checked.ToString());

            mainDlg.regKeys["ShowStatusWindow"] = this.chkShowStatusWindow.Checked.ToString();
            mainDlg.WriteOptionsValue("ShowStatusWindow", this.chkShowStatusWindow.Checked.ToString());

            mainDlg.regKeys["ShowParametersWindow"] = this.chkShowOptWindow.Checked.ToString();
            mainDlg.WriteOptionsValue("ShowParametersWindow", this.chkShowOptWindow.Checked.ToString());

            mainDlg.regKeys["DefWorkingFolder"] = this.txtWorkingFolder.Text;
            mainDlg.WriteOptionsValue("DefWorkingFolder", this.txtWorkingFolder.Text);
            // Besides the stored option, the main form's live working path and log file name are
            // updated at once, so they take effect without a restart.
            mainDlg.DefaultGearPath = this.txtWorkingFolder.Text;

            mainDlg.regKeys["LogFileName"] = this.txtLogFile.Text;
            mainDlg.WriteOptionsValue("LogFileName", this.txtLogFile.Text);
            mainDlg.LogFileName = this.txtLogFile.Text;

            mainDlg.regKeys["UsePointNumberToDefScan"] = this.chkUsePointNumber.Checked;
            mainDlg.WriteOptionsValue("UsePointNumberToDefScan", this.chkUsePointNumber.Checked.ToString());

            mainDlg.regKeys["AutoSaveMeasuredData"] = this.chkAutoSaveMes.Checked;
            mainDlg.WriteOptionsValue("AutoSaveMeasuredData", this.chkAutoSaveMes.Checked.ToString());

            mainDlg.regKeys["DisplayAdjacentPitError"] = this.chkDisplayAdjacentPage.Checked;
            mainDlg.WriteOptionsValue("DisplayAdjacentPitError", this.chkDisplayAdjacentPage.Checked.ToString());

            mainDlg.regKeys["InvisiblePcdmisWhileTransferingData"] = this.chkHidePcdmisTransferData.Checked;
            mainDlg.WriteOptionsValue("InvisiblePcdmisWhileTransferingData", this.chkHidePcdmisTransferData.Checked.ToString());

            mainDlg.regKeys["InvisiblePcdmisWhileCreatingPP"] = this.chkHidePcdCreatPP.Checked;
            mainDlg.WriteOptionsValue("InvisiblePcdmisWhileCreatingPP", this.chkHidePcdCreatPP.Checked.ToString());

            // Indices 0–6 map to the language names written out and must stay in step with the
            // seven items loaded into cboDefLanguage. No selection (−1) matches the default case
            // and keeps the previous Language value.
            switch (this.cboDefLanguage.SelectedIndex)
            {
                case 0:
                    mainDlg.regKeys["Language"] = "English";
                    mainDlg.WriteOptionsValue("Language", "English");
                    break;
                case 1:
                    mainDlg.regKeys["Language"] = "Chinese";
                    mainDlg.WriteOptionsValue("Language", "Chinese");
                    break;
                case 2:
                    mainDlg.regKeys["Language"] = "German";
                    mainDlg.WriteOptionsValue("Language", "German");
                    break;
                case 3:
                    mainDlg.regKeys["Language"] = "Spanish";
                    mainDlg.WriteOptionsValue("Language", "Spanish");
                    break;
                case 4:
                    mainDlg.regKeys["Language"] = "French";
                    mainDlg.WriteOptionsValue("Language", "French");
                    break;
                case 5:
                    mainDlg.regKeys["Language"] = "Japanese";
                    mainDlg.WriteOptionsValue("Language", "Japanese");
                    break;
                case 6:
                    mainDlg.regKeys["Language"] = "Polish";
                    mainDlg.WriteOptionsValue("Language", "Polish");
                    break;
                default:
                    break;
            }
            // Stored as the int 0, 1 or 2 in regKeys, which btnOK_Click converts back into an
            // InvoluteInputType, and as the matching digit string through WriteOptionsValue. If no
            // radio is checked, nothing is written.
            if (this.rdoInputTypeDiam.Checked)
            {
                mainDlg.regKeys["InvoluteRegionInputType"] = 0;
                mainDlg.WriteOptionsValue("InvoluteRegionInputType", "0");
            }
            else if (this.rdoInputTypeRollLength.Checked)
            {
                mainDlg.regKeys["InvoluteRegionInputType"] = 1;
                mainDlg.WriteOptionsValue("InvoluteRegionInputType", "1");
            }
            else if (this.rdoInputTypeRollAngle.Checked)
            {
                mainDlg.regKeys["InvoluteRegionInputType"] = 2;
                mainDlg.WriteOptionsValue("InvoluteRegionInputType", "2");
            }

            mainDlg.regKeys["WarnRotPh9"] = this.chkRotPh9.Checked;
            mainDlg.WriteOptionsValue("WarnRotPh9", this.chkRotPh9.Checked.ToString());

            mainDlg.regKeys["WarnMovPh9"] = this.chkMovePh9Message.Checked;
            mainDlg.WriteOptionsValue("WarnMovPh9", this.chkMovePh9Message.Checked.ToString());

            mainDlg.regKeys["WarnUsePh9"] = this.chkCheckClosestTip.Checked;
            mainDlg.WriteOptionsValue("WarnUsePh9", this.chkCheckClosestTip.Checked.ToString());

            mainDlg.regKeys["WarnLoadProbe"] = this.chkLoadProbeMessage.Checked;
            mainDlg.WriteOptionsValue("WarnLoadProbe", this.chkLoadProbeMessage.Checked.ToString());

            // Prehit, retract, speeds, point density, scan speed and clearance values are stored
            // as the raw text typed. Nothing here parses or range-checks them.
            mainDlg.regKeys["PrehitDistance"] = this.txtPrehitDist.Text;
            mainDlg.WriteOptionsValue("PrehitDistance", this.txtPrehitDist.Text);

            mainDlg.regKeys["RetractDistance"] = this.txtRetractDist.Text;
            mainDlg.WriteOptionsValue("RetractDistance", this.txtRetractDist.Text);

            mainDlg.regKeys["TouchSpeed"] = this.txtTouchSpeed.Text;
            mainDlg.WriteOptionsValue("TouchSpeed", this.txtTouchSpeed.Text);

            mainDlg.regKeys["MoveSpeed"] = this.txtMoveSpeed.Text;
            mainDlg.WriteOptionsValue("MoveSpeed", this.txtMoveSpeed.Text);

            mainDlg.regKeys["PointDensity"] = this.txtPointDensity.Text;
            mainDlg.WriteOptionsValue("PointDensity", this.txtPointDensity.Text);

            mainDlg.regKeys["ScanSpeed"] = this.txtScanSpeed.Text;
            mainDlg.WriteOptionsValue("ScanSpeed", this.txtScanSpeed.Text);

            mainDlg.regKeys["ClearDistance"] = this.txtClearDist.Text;
            mainDlg.WriteOptionsValue("ClearDistance", this.txtClearDist.Text);

            mainDlg.regKeys["ClearHeight"] = this.txtClearHeight.Text;
            mainDlg.WriteOptionsValue("ClearHeight", this.txtClearHeight.Text);

            // Online mode and portable mode only set properties on the main form; neither value
            // goes to regKeys or WriteOptionsValue here.
            mainDlg.OnlineMode = !chkPCDOffline.Checked;
            mainDlg.PortableModeOn = this.chkPortableMachine.Checked;
            // The index must match the order of the eight items in cboPortableMachineType. No
            // selection leaves PortableMacType unchanged.
            switch (this.cboPortableMachineType.SelectedIndex)
            {
                case 0:
                    mainDlg.PortableMacType = PortableMachineType.ROMER;
                    break;
                case 1:
                    mainDlg.PortableMacType = PortableMachineType.LEICA;
                    break;
                case 2:
                    mainDlg.PortableMacType = PortableMachineType.SMXLASER;
                    break;
                case 3:
                    mainDlg.PortableMacType = PortableMachineType.AXILA;
                    break;
                case 4:
                    mainDlg.PortableMacType = PortableMachineType.FARO;
                    break;
                case 5:
                    mainDlg.PortableMacType = PortableMachineType.ROMERRDS;
                    break;
                case 6:
                    mainDlg.PortableMacType = PortableMachineType.LEICATPS;
                    break;
                case 7:
                    mainDlg.PortableMacType = PortableMachineType.LEICARIO;
                    break;
            }

            // printer options
            mainDlg.regKeys["PageSize"] = this.PageFormat;
            // Page settings come from the fields kept by btnPageInfo_Click, not from controls.
            // Floats are turned into strings with the current culture, e.g. 210.5 may become
            // "210,5" under a comma-decimal culture.
            mainDlg.WriteOptionsValue("PageSize", this.PageFormat);

            mainDlg.regKeys["PageOrientation"] = this.PageOrientation;
            mainDlg.WriteOptionsValue("PageOrientation", this.PageOrientation);

            mainDlg.regKeys["PageWidth"] = this.PageWidth.ToString();
            mainDlg.WriteOptionsValue("PageWidth", this.PageWidth.ToString());

            mainDlg.regKeys["PageHeight"] = this.PageHeight.ToString();
            mainDlg.WriteOptionsValue("PageHeight", this.PageHeight.ToString());

            mainDlg.regKeys["PageMarginLeft"] = this.PageMarginLeft.ToString();
            mainDlg.WriteOptionsValue("PageMarginLeft", this.PageMarginLeft.ToString());

            mainDlg.regKeys["PageMarginRight"] = this.PageMarginRight.ToString();
            mainDlg.WriteOptionsValue("PageMarginRight", this.PageMarginRight.ToString());

            mainDlg.regKeys["PageMarginTop"] = this.PageMarginTop.ToString();
            mainDlg.WriteOptionsValue("PageMarginTop", this.PageMarginTop.ToString());

            mainDlg.regKeys["PageMarginBottom"] = this.PageMarginBottom.ToString();
            mainDlg.WriteOptionsValue("PageMarginBottom", this.PageMarginBottom.ToString());

            mainDlg.regKeys["AllowOutputToFile"] = this.chkAllowOutputToFile.Checked;
            mainDlg.WriteOptionsValue("AllowOutputToFile", this.chkAllowOutputToFile.Checked.ToString());

            mainDlg.regKeys["AllowOutputToPrinter"] = this.chkAllowOutputToPrinter.Checked;
            mainDlg.WriteOptionsValue("AllowOutputToPrinter", this.chkAllowOutputToPrinter.Checked.ToString());

            mainDlg.regKeys["OutputPath"] = this.txtOutputPath.Text;
            mainDlg.WriteOptionsValue("OutputPath", this.txtOutputPath.Text);

            // Only the fixed file name is trimmed before it is stored.
            mainDlg.regKeys["FixedFileName"] = this.txtFixedFileName.Text.Trim();
            mainDlg.WriteOptionsValue("FixedFileName", this.txtFixedFileName.Text.Trim());

            // Postfix choices are stored as their selected index in text form, so with nothing
            // selected the value is "-1".
            mainDlg.regKeys["FileNamePostfix1"] = this.cboPostfix1.SelectedIndex.ToString();
            mainDlg.WriteOptionsValue("FileNamePostfix1", this.cboPostfix1.SelectedIndex.ToString());

            mainDlg.regKeys["FileNamePostfix2"] = this.cboPostfix2.SelectedIndex.ToString();
            mainDlg.WriteOptionsValue("FileNamePostfix2", this.cboPostfix2.SelectedIndex.ToString());

            // "0" means the user-defined naming rule and "1" means the fixed file name.
            if (this.rdoUserDefFileName.Checked == true)
            {
                mainDlg.regKeys["FileNamingRule"] = "0";
                mainDlg.WriteOptionsValue("FileNamingRule", "0");
            }
            else
            {
                mainDlg.regKeys["FileNamingRule"] = "1";
                mainDlg.WriteOptionsValue("FileNamingRule", "1");
            }

            // Indices 0–7 map to pdf, jpeg, bmp, png, tiff, pcx, ps and eps. This order must
            // follow the eight items in cboFileFormat; no selection writes nothing.
            switch (this.cboFileFormat.SelectedIndex)
            {
                case 0:
                    mainDlg.regKeys["OutputFileType"] = "pdf";
                    mainDlg.WriteOptionsValue("OutputFileType", "pdf");
                    break;
                case 1:
                    mainDlg.regKeys["OutputFileType"] = "jpeg";
                    mainDlg.WriteOptionsValue("OutputFileType", "jpeg");
                    break;
                case 2:
                    mainDlg.regKeys["OutputFileType"] = "bmp";
                    mainDlg.WriteOptionsValue("OutputFileType", "bmp");
                    break;
                case 3:
                    mainDlg.regKeys["OutputFileType"] = "png";
                    mainDlg.WriteOptionsValue("OutputFileType", "png");
                    break;
                case 4:
                    mainDlg.regKeys["OutputFileType"] = "tiff";
                    mainDlg.WriteOptionsValue("OutputFileType", "tiff");
                    break;
                case 5:
                    mainDlg.regKeys["OutputFileType"] = "pcx";
                    mainDlg.WriteOptionsValue("OutputFileType", "pcx");
                    break;
                case 6:
                    mainDlg.regKeys["OutputFileType"] = "ps";
                    mainDlg.WriteOptionsValue("OutputFileType", "ps");
                    break;
                case 7:
                    mainDlg.regKeys["OutputFileType"] = "eps";
                    mainDlg.WriteOptionsValue("OutputFileType", "eps");
                    break;
            }

            // cboPrinters is a drop-down list, so Text is the selected printer's entry, or an
            // empty string when nothing is selected.
            mainDlg.regKeys["LocalPrinterName"] = this.cboPrinters.Text;
            mainDlg.WriteOptionsValue("LocalPrinterName", this.cboPrinters.Text);
            return true;
        }

        /// <summary>
        /// The type list follows the portable checkbox only while that checkbox is itself visible;
        /// a hidden checkbox leaves the list's visibility as it is.
        /// </summary>
        private void chkArmMachine_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkPortableMachine.Visible)
            {
                this.cboPortableMachineType.Visible = this.chkPortableMachine.Checked;
            }
        }
    }
}
