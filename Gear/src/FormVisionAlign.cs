/*
 * Collects the alignment settings for a cylindrical gear vision measurement: program, alignment
 * and probe files, lights, magnification, DCC circle sweep and hit colours. It tracks edits
 * through isDirty and the Apply button, and OnApply copies the values into
 * main.mesCylGear.measParams. The generating methods append commands through prtWrapper:
 * InsertExternManualAlignmentFeatures builds the manual circle MANCIR and the points MANPNT1 and
 * MANPNT2, AddExternManAlign builds MANMIDP and MANALIGN from them, and AddDCCFeaturesAndAlign
 * reuses MANCIR and MANMIDP. Those commands find each other only by feature name, so they must run
 * in that order, using the gear geometry CalcValues writes.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using PCDLRN;
using MODGEARHXFILELib;
using System.Collections.Generic;
using System.Text;
using System.Reflection;
using System.Resources;
using Microsoft.Win32;
using RalraNor.TalroTor;

using RalraNor.Gear.SpiralBevelGear.Lib;
using RalraNor.Gear.CylinderGear.Lib;
using MagicLibrary;

namespace RalraNor.Gear
{
    public partial class FormVisionAlign : Form
    {
        /// <summary>
        /// Win32 lookup of a top-level window by class name and window title; the handle comes back
        /// as a 32-bit int, zero when no window matches.
        /// </summary>
        [DllImport("user32.dll")]
        extern static int FindWindow(String _ClassName, String _WindowName);

        /// <summary>
        /// Win32 call that makes hWndChild a child of hWndNewParent and returns the previous parent
        /// handle, again carried as 32-bit ints.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int SetParent(int hWndChild, int hWndNewParent);

        /// <summary>
        /// Win32 MessageBox under another name: type takes one MB_ button constant ORed with an
        /// icon flag and optionally MB_SYSTEMMODAL, and the result is one of the ID constants
        /// below.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "MessageBox")]

        public static extern int MyMessageBox(int handle, string message, string caption, uint type);

        /// <summary>
        /// MessageBox style bits. The button sets are small values in the low bits and the icons
        /// sit at 0x10, 0x20 and 0x40. So MB_YESNO | MB_ICONQUESTION gives 0x24, and MB_OKCANCEL |
        /// MB_ICONSTOP gives 0x11.
        /// </summary>
        const uint MB_SYSTEMMODAL = 0x00001000;
        const uint MB_ICONSTOP = 0x00000010;
        const uint MB_ICONQUESTION = 0x00000020;
        const uint MB_ICONINFORMATION = 0x00000040;
        const uint MB_OK = 0x00000000;
        const uint MB_OKCANCEL = 0x00000001;
        const uint MB_ABORTRETRYIGNORE = 0x00000002;
        const uint MB_YESNOCANCEL = 0x00000003;
        const uint MB_YESNO = 0x00000004;
        const uint MB_RETRYCANCEL = 0x00000005;

        /// <summary>
        /// MessageBox return codes naming the button the user pressed; a box built with MB_YESNO
        /// can only yield IDYES or IDNO.
        /// </summary>
        const int IDOK = 1;
        const int IDCANCEL = 2;
        const int IDYES = 6;
        const int IDNO = 7;

        /// <summary>
        /// Angle conversion factors; the float literals widen exactly to double. Thirty degrees
        /// times DEG2RAD is about 0.5236 radians, and multiplying that by RAD2DEG brings it back to
        /// 30.
        /// </summary>
        public static double DEG2RAD = Math.PI / 180.0F;
        public static double RAD2DEG = (180.0F / Math.PI);
 
        /// <summary>
        /// Set to true by every edit handler below; btnApply_Click ORs it into FormMain.isDirty.
        /// </summary>
        bool isDirty = false;

        /// <summary>
        /// Gives code outside the form read and write access to the same flag the edit handlers
        /// set.
        /// </summary>
        public bool IsDirty
        {
            get { return isDirty; }
            set { isDirty = value; }
        }

        /// <summary>
        /// Written by CalcValues from NormModule with the factors 2.5 and 4.5. The sign carries the
        /// orientation: external gears get a negative value, all others a positive one.
        /// </summary>
        double majorDiam;

        PCDLRN.PartPrograms actPrtsProgram;
        PCDLRN.PartProgram  actPrtProgram;
        /// <summary>
        /// Part program that the generating methods write into and that ExecutingPartProgram runs;
        /// each of them dereferences it, so it has to refer to an open program before any of them
        /// is called.
        /// </summary>
        PartProgramWrapper prtWrapper;

        /// <summary>
        /// Every other method casts MdiParent back to FormMain, so the form only works when it is
        /// created with the main window as its MDI parent.
        /// </summary>
        public FormVisionAlign(FormMain main)
        {
            InitializeComponent();

            MdiParent = main;
        }

        public bool OnApply()
        {
            FormMain main = (FormMain)MdiParent;

            // Gear.strings supplies the localized caption of the error box.
            ResourceManager rm = new System.Resources.ResourceManager("Gear.strings",
                   System.Reflection.Assembly.GetExecutingAssembly());

            try
            {
                main.mesCylGear.measParams.AlignMeasureNow = chkMeasureNow.Checked;
                main.mesCylGear.measParams.AlignCreateNewPP = chkGenerate.Checked;
                main.mesCylGear.measParams.AlignPartProgramFile = this.txtPartProgramName.Text;
                main.mesCylGear.measParams.AlignmentFile = this.txtAlignmentFile.Text;
                main.mesCylGear.measParams.AlignProbeFile = this.txtProbeFile.Text;

                main.mesCylGear.measParams.TopLightOn = chkTopLight.Checked;
                main.mesCylGear.measParams.BottomLightOn = chkBottomLight.Checked;
                main.mesCylGear.measParams.RingLightOn = chkRingLight.Checked;

                // The text is parsed with the current culture, so an empty intensity box, for
                // example, throws here and ends the copy at this line.
                main.mesCylGear.measParams.TopLightIntensity = Convert.ToDouble(txtTopLightIntensity.Text);
                main.mesCylGear.measParams.BottomLightIntensity = Convert.ToDouble(txtBottomLightIntensity.Text);
                main.mesCylGear.measParams.RingLightIntensity = Convert.ToDouble(txtRingLightIntensity.Text);

                main.mesCylGear.measParams.Magnification = Convert.ToDouble(txtOpticalMagnification.Text);

                // The (int) cast drops any fraction of the decimal value.
                main.mesCylGear.measParams.alignCirPointNum = (int)numCirclePointsNum.Value;

                main.mesCylGear.measParams.alignCirStartAng = Convert.ToDouble(txtCircleStartAngle.Text);
                main.mesCylGear.measParams.alignCirEndAng = Convert.ToDouble(txtCircleEndAngle.Text);
                

                main.mesCylGear.measParams.AlignDccFeatureON = chkDCCFeatON.Checked; 

                // Colours are stored one-based: the first list entry gives 1, and a combo with
                // nothing selected (index -1) gives 0. The list order must stay in step with the
                // colour order in cboColor_DrawItem.
                main.mesCylGear.measParams.TargetHitColor = cboTargetColor.SelectedIndex + 1;
                main.mesCylGear.measParams.NominalColor = cboNominalColor.SelectedIndex + 1;
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message, rm.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// Decides whether OK can be pressed from the Tag flags of the three file boxes. A true Tag
        /// means the box holds text; txtControl_TextChanged and the Leave handlers set it, and the
        /// designer starts all three at false. The probe file only counts while Generate is
        /// checked.
        /// </summary>
        void ValidateAll()
        {
            FormMain main = (FormMain)MdiParent;

            if (this.chkGenerate.Checked == true)
            {
                this.btnOK.Enabled = (bool)this.txtProbeFile.Tag &&
                                    (bool)this.txtAlignmentFile.Tag &&
                                    (bool)this.txtPartProgramName.Tag;
            }
            else
            {
                this.btnOK.Enabled = (bool)this.txtAlignmentFile.Tag &&
                                    (bool)this.txtPartProgramName.Tag;
            }

            bool chk;
            // OK also needs Generate or Measure now to be checked. Example: with Generate off,
            // Measure now on and true Tags on the alignment and program boxes, OK is enabled
            // whatever the probe box holds. With both checkboxes off, OK stays disabled.
            chk = (this.chkGenerate.Checked == true) || (this.chkMeasureNow.Checked == true);
            this.btnOK.Enabled = (this.btnOK.Enabled) && (chk == true);
        }

        /// <summary>
        /// Derives transverse values from BasicParams and writes them back: TransvPressureAngle,
        /// PitchCircleDiam, BaseCircleDiam, CalcToothThickness and SpaceWidth. When the base circle
        /// lies beyond the profile start or end diameter, that diameter is moved too.
        /// CreateAlignPnts reads these values, so this has to run after the basic parameters change
        /// and before any align points are generated.
        /// </summary>
        public void CalcValues()
        {
            FormMain main = (FormMain)MdiParent;

            CylGear    gear  = main.cylinderGear;
            CYGBasicParam    param = gear.BasicParams;

            CYGMeasure  mes = main.mesCylGear;
            CYGMeasParams   alignmentParams = mes.measParams;
            CYGPitch pitchFeature = mes.measFeatures.featPitch;
            CYGProfile  profileFeature = mes.measFeatures.featProfile;
            CYGHelix    helixFeature = mes.measFeatures.featHelix;

            // first calculate calculated values

            double  normalMod = 0.0F;
                
            double  m;
            double  ps;
            double  s;

            double  ih;
            double  tou = 0.0F;
            double  wft;
            double  k;

            double  unitMultiplier = 1.0F;
        
            // diametral pitch/module calc

            if (param.Unit == CYGearUnit.inch)
            {
                // In inch mode NormModule works as teeth per unit of diameter: 20 teeth with
                // NormModule 4 and no helix give a reference diameter of 20 / 4 = 5.
                normalMod = param.NormModule;

                ps = 1.0F / param.NormModule;
                m = param.NormModule;

                unitMultiplier = 1.0F;
            }
            else
            {
                // In mm mode NormModule is inverted: 10 becomes 0.1. ps and m take NormModule
                // unchanged in both branches.
                normalMod = 1.0F / param.NormModule;

                ps = 1.0F / param.NormModule;
                m = param.NormModule;

                // This only scales the offset added to the profile start diameter: 0.0001 in inch
                // mode, 0.00254 in mm mode.
                unitMultiplier = 25.4;
            }


            // align feature diameter from statistic design

            if (param.Unit == CYGearUnit.inch)
            {
                // Orientation_Left gives a negative value. Example with NormModule 2 in inch mode:
                // -1.25 for Orientation_Left, 2.25 otherwise.
                if (param.Orientation == CYGearOrientation.External)
                    majorDiam = -(1.0F / param.NormModule) * 2.5F;
                else
                    majorDiam = (1.0F / param.NormModule) * 4.5F;
            }
            else
            {
                // In mm mode the factors apply to NormModule directly: module 2 gives -5 for an
                // external gear and 9 for any other.
                if (param.Orientation == CYGearOrientation.External)
                    majorDiam = - param.NormModule * 2.5F;
                else
                    majorDiam = param.NormModule * 4.5F;
            }

            // normal module from diametral pitch input

            // transverse module in perpendicular plane to gear
            // axis

            k = param.HelixAngle;

            // tou is the helix angle in radians: positive for a right-hand helix, negative for a
            // left-hand one. Any other direction leaves tou at 0, so the cosines below are 1 and
            // the gear is treated like a spur gear.
            if (param.HelixDirection == CYGearHelixDirection.Right)
                tou = Math.Abs(k * Math.PI / 180.0F);
            else if (param.HelixDirection == CYGearHelixDirection.Left)
                tou = -Math.Abs(k * Math.PI / 180.0);

            // s is the transverse counterpart of normalMod. Worked in mm: module 2 gives normalMod
            // 0.5. A 20 degree helix has cos 0.9397, so s = 0.4698 and the reference diameter for
            // 20 teeth is 20 / 0.4698 = 42.57.
            s =  normalMod * Math.Cos(tou);

            double  toth;

            toth = param.ToothNum / Math.Cos(tou);

            // transverse pressure angle

            if (k > 0.0F)
            {
                // Transverse pressure angle from the normal one, using tan at = tan an / cos b.
                // With 20 degrees for both the pressure angle and the helix angle: 0.36397 /
                // 0.93969 = 0.38733, whose atan is 21.17 degrees. A helix angle of zero or below
                // keeps the normal pressure angle unchanged.
                param.TransvPressureAngle = Math.Atan(Math.Tan(param.PressAngle * DEG2RAD) / Math.Cos(tou)) * RAD2DEG;
            }
            else
            {
                param.TransvPressureAngle = param.PressAngle;
            }

            // reference diameter

            double  discopyng;

            // discopyng is the transverse circular pitch at the reference diameter. With s = 0.5
            // (module 2, no helix) it is pi / 0.5 = 6.2832.
            discopyng = Math.PI / s;
            // The reference diameter is the tooth count over s, 20 / 0.5 = 40. The base diameter
            // below is that times the cosine of the transverse pressure angle, 40 x cos 20 degrees
            // = 37.59. If that angle is not positive, BaseCircleDiam keeps whatever value it
            // already had.
            param.PitchCircleDiam = param.ToothNum / s;

            // base diameter

            if (param.TransvPressureAngle > 0.0F)
                param.BaseCircleDiam = param.PitchCircleDiam * Math.Cos(param.TransvPressureAngle * DEG2RAD);

            // profile diameters

            if ( (param.Orientation != CYGearOrientation.External) &&
                 (param.BaseCircleDiam > profileFeature.StartDiameter) )
            {
                // The profile cannot start inside the base circle, where no involute exists, so
                // the start moves just outside it. A base of 56.38 in inch mode gives 56.3801.
                profileFeature.StartDiameter = param.BaseCircleDiam  + 0.0001 * unitMultiplier;
            }
            else if ( (param.Orientation == CYGearOrientation.External) &&
                        (param.BaseCircleDiam > profileFeature.EndDiameter) )
            {
                // For external gears the end diameter is the one moved just past the base circle;
                // in mm mode a base of 37.59 becomes 37.59254.
                profileFeature.EndDiameter = param.BaseCircleDiam  + 0.0001 * unitMultiplier;
            }

            // thickness

            ih = (1.0F + param.AddendumModifier) / s;

            // The root fillet term is 1.25 / s in mm mode or when s is at most 20, and 1.2 / s
            // otherwise.
            double gear_root_fillet;

            // Different depending on unit mod

            if ( (param.Unit == CYGearUnit.mm) || (s <= 20) )
                gear_root_fillet = 1.25 / s;
            else
                gear_root_fillet = 1.2 / s;

            if (param.Orientation != CYGearOrientation.External)
            {
                // Tooth thickness at the reference diameter: half the circular pitch, widened by 2
                // x AddendumModifier / s x tan at. With no modifier it is exactly half the pitch,
                // 3.1416 for module 2.
                wft = (discopyng) / 2.0F +
                      2.0F * (param.AddendumModifier) / s *
                      Math.Tan(param.TransvPressureAngle * Math.PI / 180.0F);
            }
            else
            {
                    // Here the correction uses the addendum ih and the root fillet term. For
                    // module 2 in mm with no modifier and no helix: 1.25 / s = 2.5 and ih = 2, so
                    // 2 x (0 + 2.5 - 2) = 1.0. Times tan 20 degrees (0.3640) this gives 3.1416 -
                    // 0.3640 = 2.7776.
                    wft = (discopyng) / 2.0F -
                          2.0F * (2.0F * param.AddendumModifier / s + gear_root_fillet - ih) *
                          Math.Tan(param.TransvPressureAngle * Math.PI / 180);
            }

            // Stored for CreateAlignPnts, which uses it as the reference thickness of non-external
            // gears.
            param.CalcToothThickness = wft;

            // tooth space - a rough estimation only. The tooth profile start diameter 
            // will have its say!

            ih = discopyng - wft;

            // The space width is what is left of the pitch: 6.2832 - 2.7776 = 3.5056 in the
            // external example above, and 3.1416 when the thickness is exactly half the pitch.
            // CreateAlignPnts uses it for external gears.
            param.SpaceWidth = ih;
        }

        /// <summary>
        /// Starts the PCDLRN application through its COM type. In portable or offline mode it first
        /// writes AutomationStartupOptions.txt into the hidden data folder, creating or overwriting
        /// it, with the switches for the new instance. An online, non-portable start leaves that
        /// file untouched. On success the instance is hidden and the loaded flags are set. On any
        /// exception the message is shown, failLoadingPcdmis is set and pcdApplication is not
        /// assigned.
        /// </summary>
        void StartPcdmis()
        {
            FormMain main = (FormMain)MdiParent;

            Type  typePcd = null;
            object objPcd = null;

            try
            {
                typePcd = typeof(PCDLRN.Application);

                {
                    if (main.PortableModeOn || (!main.OnlineMode))
                    {
                        String hiddenDir;

                        hiddenDir = SOLLETIXPath.GetLastPCDSystemHiddenDataPath();

                        StreamWriter  writer = new StreamWriter(hiddenDir + "AutomationStartupOptions.txt");

                        if (main.PortableModeOn)
                        {
                            // Each PortableMachineType maps to a switch name of the same spelling;
                            // a type not listed keeps the initial ROMER.
                            String portableType = "ROMER";

                            switch (main.PortableMacType)
                            {
                                case PortableMachineType.AXILA:
                                    portableType = "AXILA";
                                    break;
                                case PortableMachineType.FARO:
                                    portableType = "FARO";
                                    break;
                                case PortableMachineType.LEICA:
                                    portableType = "LEICA";
                                    break;
                                case PortableMachineType.LEICARIO:
                                    portableType = "LEICARIO";
                                    break;
                                case PortableMachineType.LEICATPS:
                                    portableType = "LEICATPS";
                                    break;
                                case PortableMachineType.ROMER:
                                    portableType = "ROMER";
                                    break;
                                case PortableMachineType.ROMERRDS:
                                    portableType = "ROMERRDS";
                                    break;
                                case PortableMachineType.SMXLASER:
                                    portableType = "SMXLASER";
                                    break;
                            }

                            // Write adds no line break, so an offline portable start yields a
                            // single line such as /portable:FARO /f followed by the newline from
                            // WriteLine.
                            writer.Write("/portable:" + portableType + " ");
                        }

                        if (!main.OnlineMode)
                        {
                            writer.WriteLine("/f ");
                        }

                        writer.Close();
                    }
                }

                // The options file is closed above before the instance is created, so its contents
                // have been flushed to disk by then.
                objPcd = Activator.CreateInstance(typePcd);
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message);
                main.failLoadingPcdmis = true;
                return;
            }

            // The instance is kept hidden. Clearing isPcdmisLoading ends the busy state that
            // IsGearBusyNow reports.
            main.pcdApplication = (PCDLRN.Application)objPcd;
            main.pcdApplication.Visible = false;

            main.isPcdmisLoaded = true;
            main.isPcdmisLoading = false;
        }

     


        /// <summary>
        /// Builds a six-hit circle DCCCIR sized from the measured manual circle and a level
        /// alignment DCCALIGN on DCCPLN, then the INITPNT align points. The hit expressions read
        /// MANCIR.D and MANCIR.HIT[1].Z, and PRAD reads MANPLN, so those features must come earlier
        /// in the program. Returns false, with no align points, when the circle cannot be inserted.
        /// </summary>
        bool CreateFeatures(double dir, bool Out, bool WShft)
        {
            int i;

            String  valStr;

            PCDLRN.Commands cmds = prtWrapper.partProgram.Commands;
            PCDLRN.Command  cmnd;

            int numPts = 6;
            double start_angle, end_angle, delta_angle, total_angle;
            double Angle;

            // The sweep is fixed here to a full circle starting at 0 degrees, unlike
            // AddDCCFeaturesAndAlign, which reads it from the form.
            end_angle = (double)360.0F;
            start_angle = (double)0.0F;

            total_angle = Convert.ToDouble(end_angle) - Convert.ToDouble(start_angle);
            delta_angle = 0;

            // A full circle divides by numPts so the last hit does not repeat the first at 360
            // degrees: 360 / 6 = 60 degrees, or 1.0472 rad. A partial sweep divides by numPts - 1
            // so that hits land on both ends, for example 180 / 5 = 36 degrees.
            if (total_angle >= (double)360.0F)
                delta_angle = (total_angle / (double)numPts) * DEG2RAD;
            else
                delta_angle = (total_angle / (double)(numPts - 1)) * DEG2RAD;

            
	        // Assign default angle

	        // Set const variable such as CSANG and PRAD
	        Angle = start_angle * DEG2RAD;
            // CSANG is written with four decimals, so a start of 0 gives 0.0000; every hit
            // expression adds its own offset to it.
            valStr = String.Format("{0:F4}", Angle);
            prtWrapper.InsertVariableCommand("CSANG", valStr);

            // PRAD is the distance of the first MANPLN hit from the Z axis, measured in the XY
            // plane.
            valStr = "SQRT(MANPLN.HIT[1].X^2 + MANPLN.HIT[1].Y^2)";
            prtWrapper.InsertVariableCommand("PRAD", valStr);

            // Each Add is followed by InsertionPointAfter, so the level and end commands land
            // after the start command and the circle follows the end command.
            cmnd = cmds.Add(PCDLRN.OBTYPE.START_ALIGNMENT, false);
            cmnd.ID = "DCCALIGN";
            cmds.InsertionPointAfter(cmnd);

            cmnd = cmds.Add(PCDLRN.OBTYPE.LEVEL_ALIGNMENT, false);
            PCDLRN.AlignCmnd alignCmd = cmnd.AlignmentCommand;
            alignCmd.FeatID = "DCCPLN";
            alignCmd.AXIS = ENUM_AXIS_TYPE.Z_AXIS;

            cmds.InsertionPointAfter(cmnd);

            cmnd = cmds.Add(PCDLRN.OBTYPE.END_ALIGNMENT, false);
            cmds.InsertionPointAfter(cmnd);

            // The circle is created with numPts hits and the Out flag; a null result aborts the
            // method with false.
            cmnd = prtWrapper.InsertCircleCommmand(numPts, "DCCCIR", Out, true);

            if (cmnd != null)
            {
                String expression;

                // The nominal diameter is an expression on the manual circle, so the DCC circle
                // takes whatever size MANCIR measured.
                cmnd.SetExpression("MANCIR.D", ENUM_FIELD_TYPES.FIELD_THEO_DIAMETER, 0);
                cmnd.Next();

                for (i = 1; i <= numPts; i++)
                {
                    cmnd.Next();

                    // ignore "outer" or "inner" word
                    if (i > 1)
                    {
                        if (Out == true)
                            cmnd.Next();
                    }

                    // Hit i sits at angle CSANG + (i - 1) x delta on radius MANCIR.D / 2. The
                    // offset is printed with four decimals, so the third hit of the full circle
                    // uses CSANG + 2.0944. Z comes from the first hit of MANCIR.
                    expression = String.Format("(MANCIR.D/2) * COS(CSANG + {0:F4})", (i - 1) * delta_angle); ;
                    cmnd.SetExpression(expression, ENUM_FIELD_TYPES.FIELD_HIT_X, 0);

                    expression = String.Format("(MANCIR.D/2) * SIN(CSANG + {0:F4})", (i - 1) * delta_angle); ;
                    cmnd.SetExpression(expression, ENUM_FIELD_TYPES.FIELD_HIT_Y, 0);

                    cmnd.SetExpression("MANCIR.HIT[1].Z", ENUM_FIELD_TYPES.FIELD_HIT_Z, 0);

                    // Outside measurement points the approach vector outward (cos, sin); inside
                    // measurement points it inward (-cos, -sin). K is set to 0 below, so every
                    // vector stays in the XY plane.
                    if (Out == true)
                    {
                        expression = String.Format("COS(CSANG + {0:F4})", (i - 1) * delta_angle);
                        cmnd.SetExpression(expression, ENUM_FIELD_TYPES.FIELD_POINTIXXX, 0);

                        expression = String.Format("SIN(CSANG + {0:F4})", (i - 1) * delta_angle);
                        cmnd.SetExpression(expression, ENUM_FIELD_TYPES.FIELD_POINTJYYY, 0);
                    }
                    else
                    {
                        expression = String.Format("-COS(CSANG + {0:F4})", (i - 1) * delta_angle);
                        cmnd.SetExpression(expression, ENUM_FIELD_TYPES.FIELD_POINTIXXX, 0);

                        expression = String.Format("-SIN(CSANG + {0:F4})", (i - 1) * delta_angle);
                        cmnd.SetExpression(expression, ENUM_FIELD_TYPES.FIELD_POINTJYYY, 0);
                    }

                    cmnd.SetExpression("0.0", ENUM_FIELD_TYPES.FIELD_POINTKZZZ, 0);
                }
            }
            else
            {
                return(false);
            }

            // create initial align point 1 and align point 2
            CreateAlignPnts("INITPNT", false);
            
            // Reached only when the circle was inserted.
            return(true);
        }

        /// <summary>
        /// Appends, at the end of the program, a DCC loop of POINTSNUM vision edge hits DCCCIRPT
        /// around MANCIR, a best-fit circle DCCCIR through them, and two DCCALIGN alignments built
        /// from align-point midpoints. The hits take lights, magnification and colours from
        /// measParams, so OnApply must have run for the current form values to reach the program.
        /// Always returns true; angle text that cannot be parsed throws to the caller.
        /// </summary>
        public bool AddDCCFeaturesAndAlign(bool Out, bool WShft)
        {
            FormMain    main = (FormMain)MdiParent;

            CylGear    gear  = main.cylinderGear;
            CYGBasicParam     param = gear.BasicParams;
            CYGMeasParams  mesParams = main.mesCylGear.measParams;

            String  pointStr = "";
            String  valStr = "";

            PCDLRN.Commands     cmds = prtWrapper.partProgram.Commands;
            PCDLRN.Command      aCmnd = null;
            PCDLRN.AlignCmnd    alignCmnd = null;
            PCDLRN.FeatCmd      featCmnd = null;

            prtWrapper.SetInsertionAtEnd();

            // Switches the program to DCC mode before any generated hit.
            prtWrapper.InsertManDCCMode(ManualDCCMode.DCC);

            // Insert and set number of DCC circle measure points
            prtWrapper.InsertVariableCommand("POINTSNUM", numCirclePointsNum.Value.ToString());

            // Insert and set start angle of circle measuring
            // Insert and set end angle of circle measureming
            valStr = String.Format("{0:F4}", Convert.ToDouble(txtCircleStartAngle.Text) * DEG2RAD);
            // Angles are entered in degrees and stored in radians with four decimals, so 90
            // degrees becomes 1.5708.
            prtWrapper.InsertVariableCommand("CSANG", valStr);

            valStr = String.Format("{0:F4}", Convert.ToDouble(txtCircleEndAngle.Text) * DEG2RAD);
            prtWrapper.InsertVariableCommand("CEANG", valStr);

            // Insert and calculate angle increment
            prtWrapper.InsertVariableCommand("CANGINC", "(CEANG - CSANG)/POINTSNUM");


            // Insert and set Counter
            prtWrapper.InsertVariableCommand("I", "1");



            // Construct, insert and set DCC Circle measure Pointes
            pointStr = String.Format("I<={0}", "POINTSNUM");
            // The call with false opens a loop that runs while I <= POINTSNUM, and the call with
            // true after the increment closes it. CANGINC divides the sweep by POINTSNUM, not
            // POINTSNUM - 1, so the hits never reach CEANG. From 0 to 180 degrees with 3 points
            // they land at 0, 60 and 120 degrees; from 0 to 360 they are spread evenly.
            prtWrapper.InsertWhileCommand(pointStr, false);

            if (Out == true)
            {
                // Outside hits use outward vectors and inside hits inward ones. Radius and Z come
                // from MANCIR. Every pass reuses the name DCCCIRPT, which the best-fit circle
                // later addresses as DCCCIRPT[1..POINTSNUM].
                prtWrapper.InsertVisionEdgePoint("(MANCIR.D / 2) * COS(CSANG + (I - 1) * CANGINC)", "(MANCIR.D / 2) * SIN(CSANG + (I - 1) * CANGINC)",
                                "MANCIR.Z", "COS(CSANG + (I - 1) * CANGINC)", "SIN(CSANG + (I - 1) * CANGINC)", "0.0000", "DCCCIRPT",
                                mesParams.TopLightOn, mesParams.TopLightIntensity, mesParams.BottomLightOn, mesParams.BottomLightIntensity,
                                mesParams.RingLightOn, mesParams.RingLightIntensity, mesParams.Magnification, mesParams.TargetHitColor, mesParams.NominalColor);
            }
            else
            {
                prtWrapper.InsertVisionEdgePoint("(MANCIR.D / 2) * COS(CSANG + (I - 1) * CANGINC)", "(MANCIR.D / 2) * SIN(CSANG + (I - 1) * CANGINC)",
                                "MANCIR.Z", "-COS(CSANG + (I-1)*CANGINC)", "-SIN(CSANG + (I-1)*CANGINC)", "0.0000", "DCCCIRPT",
                                mesParams.TopLightOn, mesParams.TopLightIntensity, mesParams.BottomLightOn, mesParams.BottomLightIntensity,
                                mesParams.RingLightOn, mesParams.RingLightIntensity, mesParams.Magnification, mesParams.TargetHitColor, mesParams.NominalColor);
            }
                

            pointStr = "I+1";
            prtWrapper.InsertVariableCommand("I", pointStr);
            prtWrapper.InsertWhileCommand("", true);

            // Insert and construct DCC Circle Feature
            aCmnd = prtWrapper.InsertBestFitCircle();
            // Best-fit circle with its nominal centre at the origin, normal +Z and the diameter of
            // MANCIR. If InsertBestFitCircle returns null, these settings and the input list are
            // skipped and the method goes on.
            if (aCmnd != null)
            {
                // x location
                aCmnd.PutText("0", ENUM_FIELD_TYPES.FIELD_HIT_X, 0);

                // y location
                aCmnd.PutText("0", ENUM_FIELD_TYPES.FIELD_HIT_Y, 0);

                // z location
                aCmnd.PutText("0", ENUM_FIELD_TYPES.FIELD_HIT_Z, 0);

                // i vector
                aCmnd.PutText("0", ENUM_FIELD_TYPES.FIELD_POINTIXXX, 0);

                // j vector
                aCmnd.PutText("0", ENUM_FIELD_TYPES.FIELD_POINTJYYY, 0);

                // k vector
                aCmnd.PutText("1", ENUM_FIELD_TYPES.FIELD_POINTKZZZ, 0);

                // nominal diameter
                aCmnd.PutText("MANCIR.D", ENUM_FIELD_TYPES.FIELD_THEO_DIAMETER, 0);

                // name of the feature
                aCmnd.PutText("DCCCIR", ENUM_FIELD_TYPES.FIELD_FEATURE_NAME, 0);

                // set measurement mode to automatic mode
                aCmnd.SetToggleString(1, ENUM_FIELD_TYPES.FIELD_MEASURED, 0);


                // Rotation toggle 1 is used for outside measurement and 2 for inside, matching the
                // vector direction chosen for the hits.
                if (Out == true)
                {
                    //"GEARCW"
                    aCmnd.SetToggleString(1, ENUM_FIELD_TYPES.FIELD_ROTATION, 0);
                }
                else
                {
                    //"GEARCCW"
                    aCmnd.SetToggleString(2, ENUM_FIELD_TYPES.FIELD_ROTATION, 0);
                }


                // show stock value
                aCmnd.SetToggleString(1,ENUM_FIELD_TYPES.FIELD_SHOW_STOCK, 0);

               
                // insert input feature
                featCmnd = aCmnd.FeatureCommand;

                // Feeds every loop hit, from the first to the POINTSNUM-th, into the circle.
                valStr = String.Format("DCCCIRPT[1..POINTSNUM]");
                featCmnd.AddInputFeat(valStr);
            }


            // Create initial align point 1 and align point 2
            CreateAlignPnts("INITPNT", false);

            // Create middle point of align point 1 and align point 2
            prtWrapper.InsertConstMidPnt("DCCMIDP", "INITPNT1", "INITPNT2");

            // Insert align command to do OD alignment using DCC Circle Feature
            prtWrapper.SetInsertionAtEnd();

            // First alignment: DCCCIR and DCCMIDP, the midpoint of INITPNT1 and INITPNT2, set the
            // rotation of the Y axis about Z. The two translations then move the X and Y origin to
            // DCCCIR.
            aCmnd = cmds.Add(PCDLRN.OBTYPE.START_ALIGNMENT, false);
            aCmnd.ID = "DCCALIGN";

            aCmnd = cmds.Add(PCDLRN.OBTYPE.ROTATE_CIRCLE_ALIGN, false);
            alignCmnd = aCmnd.AlignmentCommand;
            alignCmnd.FeatID = "DCCCIR";
            alignCmnd.FeatID2 = "DCCMIDP";
            alignCmnd.AXIS = ENUM_AXIS_TYPE.Y_AXIS;
            alignCmnd.AboutAxis = ENUM_AXIS_TYPE.Z_AXIS;

            aCmnd = cmds.Add(PCDLRN.OBTYPE.TRANSLATE_ALIGNMENT, false);
            alignCmnd = aCmnd.AlignmentCommand;
            alignCmnd.FeatID = "DCCCIR";
            alignCmnd.AXIS = ENUM_AXIS_TYPE.Y_AXIS;

            aCmnd = cmds.Add(PCDLRN.OBTYPE.TRANSLATE_ALIGNMENT, false);
            alignCmnd = aCmnd.AlignmentCommand;
            alignCmnd.FeatID = "DCCCIR";
            alignCmnd.AXIS = ENUM_AXIS_TYPE.X_AXIS;

            aCmnd = cmds.Add(PCDLRN.OBTYPE.END_ALIGNMENT, false);
            cmds.InsertionPointAfter(aCmnd);

            // DCCPNT1, DCCPNT2 and their midpoint DCCMIDP2 follow this alignment in the program
            // and feed the second one.
            prtWrapper.SetInsertionAtEnd();

            // Create circle align point 1 and align point 2
            CreateAlignPnts("DCCPNT", false);

            prtWrapper.InsertConstMidPnt("DCCMIDP2", "DCCPNT1", "DCCPNT2");

            // Insert align command to do OD alignment using DCC Circle Feature
            aCmnd = cmds.Add(PCDLRN.OBTYPE.START_ALIGNMENT, false);
            aCmnd.ID = "DCCALIGN";

            aCmnd = cmds.Add(PCDLRN.OBTYPE.ROTATE_CIRCLE_ALIGN, false);
            alignCmnd = aCmnd.AlignmentCommand;
            alignCmnd.FeatID = "DCCCIR";
            alignCmnd.FeatID2 = "DCCMIDP2";
            alignCmnd.AXIS = ENUM_AXIS_TYPE.Y_AXIS;
            alignCmnd.AboutAxis = ENUM_AXIS_TYPE.Z_AXIS;

            // Unlike the first alignment, this one also sets the Z origin from DCCCIR.
            aCmnd = cmds.Add(PCDLRN.OBTYPE.TRANSLATE_ALIGNMENT, false);
            alignCmnd = aCmnd.AlignmentCommand;
            alignCmnd.FeatID = "DCCCIR";
            alignCmnd.AXIS = ENUM_AXIS_TYPE.Z_AXIS;

            aCmnd = cmds.Add(PCDLRN.OBTYPE.TRANSLATE_ALIGNMENT, false);
            alignCmnd = aCmnd.AlignmentCommand;
            alignCmnd.FeatID = "DCCCIR";
            alignCmnd.AXIS = ENUM_AXIS_TYPE.Y_AXIS;

            aCmnd = cmds.Add(PCDLRN.OBTYPE.TRANSLATE_ALIGNMENT, false);
            alignCmnd = aCmnd.AlignmentCommand;
            alignCmnd.FeatID = "DCCCIR";
            alignCmnd.AXIS = ENUM_AXIS_TYPE.X_AXIS;

            aCmnd = cmds.Add(PCDLRN.OBTYPE.END_ALIGNMENT, false);
            cmds.InsertionPointAfter(aCmnd);

            // The method has no failure path of its own.
            return true;
        }

        /// <summary>
        /// Computes two nominal flank points on the measuring diameter featPitch.MeasDiameter at
        /// height MeasZCoord, mirrored about the X axis. For each point it appends an IPNT array
        /// variable, a vector point PntID1 or PntID2, and a vision edge point whose nominal, hit
        /// and vector fields read IPNT. With Man true each point is preceded by an operator comment
        /// and keeps the computed Z. With Man false, Z comes from MANMIDP.Z, which must already
        /// exist in the program. Always returns true.
        /// </summary>
        public bool CreateAlignPnts(string PntID, bool Man)
        {
            FormMain main = (FormMain)MdiParent;
            ResourceManager rm = new System.Resources.ResourceManager("Gear.strings",
                System.Reflection.Assembly.GetExecutingAssembly());

            CylGear    gear  = main.cylinderGear;
            CYGBasicParam     param = gear.BasicParams;
            CYGMeasure    mes = main.mesCylGear;
            CYGMeasParams  mesParams = mes.measParams;

            double[] points = new double[6];
            double[] vec = new double[6];
            String   IPNTstr;
            String   valStr;
            String   pointName;
            int i;

            /* calculate align points */

            double hitDiameter = mes.measFeatures.featPitch.MeasDiameter;
            double hitTransPressAngle = param.TransvPressureAngle;
            double hitZ = mes.measFeatures.featPitch.MeasZCoord;
            double hitHelixAngle = param.HelixAngle;

            // A left-hand helix tilts the point vectors the other way.
            if (param.HelixDirection == CYGearHelixDirection.Left)
                hitHelixAngle *= -1.0F;

            // tooth thickness, or space width for internal gears, at the reference diameter
            double refThickness;

            // External gears take SpaceWidth and all others CalcToothThickness, both as computed
            // by CalcValues.
            if (param.Orientation == CYGearOrientation.External)
                refThickness = param.SpaceWidth;
            else
                refThickness = param.CalcToothThickness;

            // Atan of Tan gives back the angle itself for helix angles between -90 and 90 degrees,
            // so 20 degrees gives 0.3491 rad.
            double helixRad = Math.Atan(Math.Tan(hitHelixAngle * DEG2RAD));
            // Pressure angle at the measuring diameter, from cos a = base diameter / measuring
            // diameter: 37.59 / 40 gives about 20 degrees. A measuring diameter inside the base
            // circle makes the ratio exceed 1; Math.Acos then returns NaN, which flows into every
            // coordinate.
            double hitPressAngle = Math.Acos(param.BaseCircleDiam / hitDiameter);

            Command aCmnd;

            // involute function at the reference and at the measuring diameter
            double invRef = Math.Tan(hitTransPressAngle * DEG2RAD) - hitTransPressAngle * DEG2RAD;
            // This is the involute function, inv a = tan a - a. When the measuring diameter equals
            // PitchCircleDiam both angles match, invHit - invRef is 0, and hitThickness equals
            // refThickness.
            double invHit = Math.Tan(hitPressAngle) - hitPressAngle;

            double hitThickness = refThickness - hitDiameter * (invHit - invRef);
            // Dividing an arc length by the diameter gives half the angle the arc spans: 3.1416 /
            // 40 = 0.0785 rad, about 4.5 degrees on each side of the X axis.
            double halfAngle = hitThickness / hitDiameter;
            double hitRadius = hitDiameter / 2.0F;

            // first align point

            if (param.Orientation != CYGearOrientation.External)
            {
                points[5] = Math.Sin(helixRad);
                points[3] = Math.Sin(hitPressAngle - halfAngle) * Math.Sqrt(1.0F - Math.Pow(points[5], 2.0F));
                points[4] = -Math.Cos(hitPressAngle - halfAngle) * Math.Sqrt(1.0F - Math.Pow(points[5], 2.0F));
                points[0] = hitRadius * Math.Cos(-halfAngle);
                points[1] = hitRadius * Math.Sin(-halfAngle);
                points[2] = hitZ;
            }
            else
            {
                points[5] = Math.Sin(helixRad);
                points[3] = -(Math.Sin(hitPressAngle - halfAngle) * Math.Sqrt(1.0F - Math.Pow(points[5], 2.0F)));
                points[4] = Math.Cos(hitPressAngle - halfAngle) * Math.Sqrt(1.0F - Math.Pow(points[5], 2.0F));
                points[0] = hitRadius * Math.Cos(-halfAngle);
                points[1] = hitRadius * Math.Sin(-halfAngle);
                points[2] = hitZ;
            }

            // IPNT is written as ARRAY(x,y,z,i,j,k) with six decimals per value. The part program
            // indexes it from 1, so IPNT[3] is Z and IPNT[6] is K.
            IPNTstr = String.Format("ARRAY({0:F6}", points[0]);

            for (i = 1; i < 6; i++)
            {
                String strAdd = String.Format(",{0:F6}", points[i]);
                IPNTstr += strAdd;
            }

            IPNTstr = IPNTstr + ")";

            // The variable is inserted ahead of the point commands that read it.
            prtWrapper.InsertVariableCommand("IPNT", IPNTstr);

            if (Man == true)
            {
                // The operator text depends on the orientation and comes from Gear.strings.
                if (param.Orientation == CYGearOrientation.External)
                    valStr = rm.GetString("MeasureManualLeftSpacePoint");
                else
                    valStr = rm.GetString("MeasureManualLeftPoint");

                prtWrapper.InsertCommentOperatorCommand(valStr);
            }

            // set point ID
            pointName = String.Format("{0}{1}", PntID, 1);

            // The first point is named PntID followed by 1, for example MANPNT1 or INITPNT1.
            prtWrapper.InsertVectorPointArray(points, pointName);

            if (Man == true)
            {
                // insert manual hit command

                aCmnd = prtWrapper.InsertVisionEdgePoint(points, vec, pointName,
                    mesParams.TopLightOn, mesParams.TopLightIntensity,
                    mesParams.BottomLightOn, mesParams.BottomLightIntensity,
                    mesParams.RingLightOn, mesParams.RingLightIntensity,
                    mesParams.Magnification, mesParams.TargetHitColor, mesParams.NominalColor);
                
                // Manual points bind their nominal, actual-axis and hit fields to all six IPNT
                // entries, including the computed Z.
                aCmnd.SetExpression("IPNT[1]", ENUM_FIELD_TYPES.FIELD_NOMINALXXX, 0);
                aCmnd.SetExpression("IPNT[2]", ENUM_FIELD_TYPES.FIELD_NOMINALYYY, 0);
                aCmnd.SetExpression("IPNT[3]", ENUM_FIELD_TYPES.FIELD_NOMINALZZZ, 0);

                aCmnd.SetExpression("IPNT[4]", ENUM_FIELD_TYPES.FIELD_ACT_AXIS_I, 0);
                aCmnd.SetExpression("IPNT[5]", ENUM_FIELD_TYPES.FIELD_ACT_AXIS_J, 0);
                aCmnd.SetExpression("IPNT[6]", ENUM_FIELD_TYPES.FIELD_ACT_AXIS_K, 0);

                aCmnd.SetExpression("IPNT[1]", ENUM_FIELD_TYPES.FIELD_HIT_X, 0);
                aCmnd.SetExpression("IPNT[2]", ENUM_FIELD_TYPES.FIELD_HIT_Y, 0);
                aCmnd.SetExpression("IPNT[3]", ENUM_FIELD_TYPES.FIELD_HIT_Z, 0);

                aCmnd.SetExpression("IPNT[4]", ENUM_FIELD_TYPES.FIELD_POINTIXXX, 0);
                aCmnd.SetExpression("IPNT[5]", ENUM_FIELD_TYPES.FIELD_POINTJYYY, 0);
                aCmnd.SetExpression("IPNT[6]", ENUM_FIELD_TYPES.FIELD_POINTKZZZ, 0);
            }
            else
            {
                aCmnd = prtWrapper.InsertVisionEdgePoint(points, vec, pointName,
                    mesParams.TopLightOn, mesParams.TopLightIntensity,
                    mesParams.BottomLightOn, mesParams.BottomLightIntensity,
                    mesParams.RingLightOn, mesParams.RingLightIntensity,
                    mesParams.Magnification, mesParams.TargetHitColor, mesParams.NominalColor);

                // Generated points replace Z with MANMIDP.Z, so their nominal and hit heights
                // follow the measured midpoint of the manual align points.
                aCmnd.SetExpression("IPNT[1]", ENUM_FIELD_TYPES.FIELD_NOMINALXXX, 0);
                aCmnd.SetExpression("IPNT[2]", ENUM_FIELD_TYPES.FIELD_NOMINALYYY, 0);
                aCmnd.SetExpression("MANMIDP.Z", ENUM_FIELD_TYPES.FIELD_NOMINALZZZ, 0);

                aCmnd.SetExpression("IPNT[4]", ENUM_FIELD_TYPES.FIELD_ACT_AXIS_I, 0);
                aCmnd.SetExpression("IPNT[5]", ENUM_FIELD_TYPES.FIELD_ACT_AXIS_J, 0);
                aCmnd.SetExpression("IPNT[6]", ENUM_FIELD_TYPES.FIELD_ACT_AXIS_K, 0);

                aCmnd.SetExpression("IPNT[1]", ENUM_FIELD_TYPES.FIELD_HIT_X, 0);
                aCmnd.SetExpression("IPNT[2]", ENUM_FIELD_TYPES.FIELD_HIT_Y, 0);
                aCmnd.SetExpression("MANMIDP.Z", ENUM_FIELD_TYPES.FIELD_HIT_Z, 0);

                aCmnd.SetExpression("IPNT[4]", ENUM_FIELD_TYPES.FIELD_POINTIXXX, 0);
                aCmnd.SetExpression("IPNT[5]", ENUM_FIELD_TYPES.FIELD_POINTJYYY, 0);
                aCmnd.SetExpression("IPNT[6]", ENUM_FIELD_TYPES.FIELD_POINTKZZZ, 0);
            }

            // second align point

            if (param.Orientation != CYGearOrientation.External)
            {
                points[5] = -Math.Sin(helixRad);
                points[3] = Math.Sin(hitPressAngle - halfAngle) * Math.Sqrt(1.0F - Math.Pow(points[5], 2.0F));
                points[4] = Math.Cos(hitPressAngle - halfAngle) * Math.Sqrt(1.0F - Math.Pow(points[5], 2.0F));
                points[0] = hitRadius * Math.Cos(-halfAngle);
                points[1] = -hitRadius * Math.Sin(-halfAngle);
                points[2] = hitZ;
            }
            else
            {
                points[5] = -Math.Sin(helixRad);
                points[3] = -Math.Sin(hitPressAngle - halfAngle) * Math.Sqrt(1.0F - Math.Pow(points[5], 2.0F));
                points[4] = -Math.Cos(hitPressAngle - halfAngle) * Math.Sqrt(1.0F - Math.Pow(points[5], 2.0F));
                points[0] = hitRadius * Math.Cos(-halfAngle);
                points[1] = -hitRadius * Math.Sin(-halfAngle);
                points[2] = hitZ;
            }

            IPNTstr = String.Format("ARRAY({0:F6}", points[0]);

            for (i = 1; i < 6; i++)
            {
                String strAdd = String.Format(",{0:F6}", points[i]);
                IPNTstr += strAdd;
            }

            IPNTstr = IPNTstr + ")";

            // IPNT is redefined here, after the first point's commands, so those commands read the
            // first array and the commands below read the second.
            prtWrapper.InsertVariableCommand("IPNT", IPNTstr);


            // set second point ID
            pointName = String.Format("{0}{1}", PntID, 2);

            if (Man == true)
            {
                if (param.Orientation == CYGearOrientation.External)
                    valStr = rm.GetString("MeasureManualRightSpacePoint");
                else
                    valStr = rm.GetString("MeasureManualRightPoint");

                prtWrapper.InsertCommentOperatorCommand(valStr);
            }

            // The second point is named PntID followed by 2.
            prtWrapper.InsertVectorPointArray(points, pointName);

            if (Man == true)
            {
                // insert manual hit command

                aCmnd = prtWrapper.InsertVisionEdgePoint(points, vec, pointName,
                    mesParams.TopLightOn, mesParams.TopLightIntensity,
                    mesParams.BottomLightOn, mesParams.BottomLightIntensity,
                    mesParams.RingLightOn, mesParams.RingLightIntensity,
                    mesParams.Magnification, mesParams.TargetHitColor, mesParams.NominalColor);

                aCmnd.SetExpression("IPNT[1]", ENUM_FIELD_TYPES.FIELD_NOMINALXXX, 0);
                aCmnd.SetExpression("IPNT[2]", ENUM_FIELD_TYPES.FIELD_NOMINALYYY, 0);
                aCmnd.SetExpression("IPNT[3]", ENUM_FIELD_TYPES.FIELD_NOMINALZZZ, 0);

                aCmnd.SetExpression("IPNT[4]", ENUM_FIELD_TYPES.FIELD_ACT_AXIS_I, 0);
                aCmnd.SetExpression("IPNT[5]", ENUM_FIELD_TYPES.FIELD_ACT_AXIS_J, 0);
                aCmnd.SetExpression("IPNT[6]", ENUM_FIELD_TYPES.FIELD_ACT_AXIS_K, 0);

                aCmnd.SetExpression("IPNT[1]", ENUM_FIELD_TYPES.FIELD_HIT_X, 0);
                aCmnd.SetExpression("IPNT[2]", ENUM_FIELD_TYPES.FIELD_HIT_Y, 0);
                aCmnd.SetExpression("IPNT[3]", ENUM_FIELD_TYPES.FIELD_HIT_Z, 0);

                aCmnd.SetExpression("IPNT[4]", ENUM_FIELD_TYPES.FIELD_POINTIXXX, 0);
                aCmnd.SetExpression("IPNT[5]", ENUM_FIELD_TYPES.FIELD_POINTJYYY, 0);
                aCmnd.SetExpression("IPNT[6]", ENUM_FIELD_TYPES.FIELD_POINTKZZZ, 0);
            }
            else
            {
                aCmnd = prtWrapper.InsertVisionEdgePoint(points, vec, pointName,
                    mesParams.TopLightOn, mesParams.TopLightIntensity,
                    mesParams.BottomLightOn, mesParams.BottomLightIntensity,
                    mesParams.RingLightOn, mesParams.RingLightIntensity,
                    mesParams.Magnification, mesParams.TargetHitColor, mesParams.NominalColor);

                aCmnd.SetExpression("IPNT[1]", ENUM_FIELD_TYPES.FIELD_NOMINALXXX, 0);
                aCmnd.SetExpression("IPNT[2]", ENUM_FIELD_TYPES.FIELD_NOMINALYYY, 0);
                aCmnd.SetExpression("MANMIDP.Z", ENUM_FIELD_TYPES.FIELD_NOMINALZZZ, 0);

                aCmnd.SetExpression("IPNT[4]", ENUM_FIELD_TYPES.FIELD_ACT_AXIS_I, 0);
                aCmnd.SetExpression("IPNT[5]", ENUM_FIELD_TYPES.FIELD_ACT_AXIS_J, 0);
                aCmnd.SetExpression("IPNT[6]", ENUM_FIELD_TYPES.FIELD_ACT_AXIS_K, 0);

                aCmnd.SetExpression("IPNT[1]", ENUM_FIELD_TYPES.FIELD_HIT_X, 0);
                aCmnd.SetExpression("IPNT[2]", ENUM_FIELD_TYPES.FIELD_HIT_Y, 0);
                aCmnd.SetExpression("MANMIDP.Z", ENUM_FIELD_TYPES.FIELD_HIT_Z, 0);

                aCmnd.SetExpression("IPNT[4]", ENUM_FIELD_TYPES.FIELD_POINTIXXX, 0);
                aCmnd.SetExpression("IPNT[5]", ENUM_FIELD_TYPES.FIELD_POINTJYYY, 0);
                aCmnd.SetExpression("IPNT[6]", ENUM_FIELD_TYPES.FIELD_POINTKZZZ, 0);
            }

            return true;
        }

        /// <summary>
        /// Appends the manual alignment MANALIGN. First comes MANMIDP, the midpoint of MANPNT1 and
        /// MANPNT2. Then an alignment starting from STARTUP uses MANCIR and MANMIDP to set the Y
        /// axis rotation about Z, and translates X and Y to MANCIR.
        /// InsertExternManualAlignmentFeatures must have added MANCIR and the MANPNT points first.
        /// Always returns true.
        /// </summary>
        public bool AddExternManAlign()
        {
            FormMain    main = (FormMain) MdiParent;
            CylGear     gear  = main.cylinderGear;
            CYGBasicParam     param = gear.BasicParams;
            CYGMeasure    mes = main.mesCylGear;
            CYGMeasParams  mesParams = mes.measParams;

            PCDLRN.Commands     cmds = prtWrapper.partProgram.Commands;
            PCDLRN.Command      cmnd = null;
            PCDLRN.AlignCmnd    alignCmd = null;

            String fileName;

            // FileInfo throws on an empty path, so the alignment file box must hold a name before
            // this runs; a name shorter than four characters makes the Substring below throw.
            FileInfo    info = new FileInfo(this.txtAlignmentFile.Text);

            fileName = info.Name;
            fileName = fileName.Substring(0, fileName.Length - 4);
            

            double hitHelifAngle = param.HelixAngle;

            if (param.HelixDirection == CYGearHelixDirection.Left)
                hitHelifAngle = -hitHelifAngle;

            prtWrapper.InsertConstMidPnt("MANMIDP", "MANPNT1", "MANPNT2");


            prtWrapper.SetInsertionAtEnd();

            cmnd = cmds.Add(PCDLRN.OBTYPE.START_ALIGNMENT, false);
            cmnd.ID = "MANALIGN";

            alignCmd = cmnd.AlignmentCommand;
            // MANALIGN starts from the alignment named STARTUP.
            alignCmd.InitID = "STARTUP";

            cmnd = cmds.Add(PCDLRN.OBTYPE.ROTATE_CIRCLE_ALIGN, false);
            alignCmd = cmnd.AlignmentCommand;
            alignCmd.FeatID2 = "MANMIDP";
            alignCmd.FeatID = "MANCIR";
            alignCmd.AXIS = ENUM_AXIS_TYPE.Y_AXIS;
            alignCmd.AboutAxis = ENUM_AXIS_TYPE.Z_AXIS;

            cmnd = cmds.Add(PCDLRN.OBTYPE.TRANSLATE_ALIGNMENT, false);
            alignCmd = cmnd.AlignmentCommand;
            alignCmd.FeatID = "MANCIR";
            alignCmd.AXIS = ENUM_AXIS_TYPE.Y_AXIS;

            cmnd = cmds.Add(PCDLRN.OBTYPE.TRANSLATE_ALIGNMENT, false);
            alignCmd = cmnd.AlignmentCommand;
            alignCmd.FeatID = "MANCIR";
            alignCmd.AXIS = ENUM_AXIS_TYPE.X_AXIS;

            cmnd = cmds.Add(PCDLRN.OBTYPE.END_ALIGNMENT, false);
            cmds.InsertionPointAfter(cmnd);

            return true;
        }

        /// <summary>
        /// Walks the 1-based Machines collection and returns the first machine named CMM1. Returns
        /// null when the application or its collection is missing or empty, or when no machine has
        /// that name.
        /// </summary>
        private PCDLRN.Machine GetActiveMachine(PCDLRN.Application app)
        {
            if ((app == null) || (app.Machines == null)      || (app.Machines.Count <= 0))
                return null;

            Machine machine = null;
            int machines = app.Machines.Count;

            for (int i = 1; i <= app.Machines.Count; i++)
            {
                machine = app.Machines.Item(i);

                if (machine.Name == "CMM1")
                    return machine;
            }

            return null;
        }

        /// <summary>
        /// Called with each executed command. An alignment copies its machine-to-part matrix and ID
        /// into FormMain, and an active-tip command copies its tip ID, so FormMain holds the most
        /// recent ones reported here.
        /// </summary>
        void GearHXPartProgram_OnObjectExecuted(PCDLRN.Command Command)
        {
            FormMain main = (FormMain)MdiParent;

            if (Command.IsAlignment == true)
            {
                PCDLRN.AlignCmnd alignCmd = Command.AlignmentCommand;

                main.currentMatrix = alignCmd.MachineToPartMatrix;
                main.currentCoordName = alignCmd.ID;
            }

            if (Command.IsActiveTip == true)
            {
                PCDLRN.ActiveTip    atCmd = Command.ActiveTipCommand;
                
                main.currentActiveTipName = atCmd.TipID;
            }

        }

        /// <summary>
        /// Runs the program and stores the outcome in main.isSuccessful. isExecuting is cleared on
        /// both paths, so IsGearBusyNow stops reporting busy even after an exception; the exception
        /// is shown and recorded as a failure.
        /// </summary>
        void ExecutingPartProgram()
        {
            FormMain main = (FormMain)MdiParent;

            try
            {
                main.isSuccessful = prtWrapper.Execute();
                main.isExecuting = false;
            }
            catch (Exception e)
            {
                MessageBox.Show("Error: " + e.Message, "Error");
                main.isSuccessful = false;
                main.isExecuting = false;
            }
        }

        /// <summary>
        /// Appends the manual part of an external alignment: an operator comment, three vision edge
        /// points CIRPNT1 to CIRPNT3, and a best-fit circle MANCIR through them. It then adds the
        /// operator-measured points MANPNT1 and MANPNT2 through CreateAlignPnts with Man true;
        /// AddExternManAlign needs these points. Always returns true.
        /// </summary>
        bool InsertExternManualAlignmentFeatures()
        {
            FormMain main = (FormMain)MdiParent;
            ResourceManager rm = (ResourceManager)new System.Resources.ResourceManager("Gear.strings",
                 System.Reflection.Assembly.GetExecutingAssembly());

            CylGear     gear = main.cylinderGear;
            CYGBasicParam     param = gear.BasicParams;
            CYGMeasure    mes = main.mesCylGear;
            CYGMeasParams  mesParams = mes.measParams;

            PCDLRN.Command      cmnd = null;
            PCDLRN.FeatCmd      featCmnd = null;
            String valStr;

            // The three hits are inserted with all-zero location and vector arrays.
            double[] points = new double[3];
            double[] vec = new double[3];

            // declares and insert manual circular
            
            prtWrapper.SetInsertionAtEnd();

            valStr = rm.GetString("MeasureManualCircle");
            prtWrapper.InsertCommentOperatorCommand(valStr);

            prtWrapper.SetInsertionAtEnd();

            prtWrapper.InsertVisionEdgePoint(points,vec,"CIRPNT1", mesParams.TopLightOn, mesParams.TopLightIntensity,
                    mesParams.BottomLightOn, mesParams.BottomLightIntensity,
                    mesParams.RingLightOn, mesParams.RingLightIntensity,
                    mesParams.Magnification, mesParams.TargetHitColor, mesParams.NominalColor);
            prtWrapper.InsertVisionEdgePoint(points,vec,"CIRPNT2", mesParams.TopLightOn, mesParams.TopLightIntensity,
                    mesParams.BottomLightOn, mesParams.BottomLightIntensity,
                    mesParams.RingLightOn, mesParams.RingLightIntensity,
                    mesParams.Magnification, mesParams.TargetHitColor, mesParams.NominalColor);
            prtWrapper.InsertVisionEdgePoint(points,vec,"CIRPNT3", mesParams.TopLightOn, mesParams.TopLightIntensity,
                    mesParams.BottomLightOn, mesParams.BottomLightIntensity,
                    mesParams.RingLightOn, mesParams.RingLightIntensity,
                    mesParams.Magnification, mesParams.TargetHitColor, mesParams.NominalColor);

            prtWrapper.SetInsertionAtEnd();

            // Nominal centre at the origin, normal +Z and a fixed diameter of 10.0. CreateFeatures
            // and AddDCCFeaturesAndAlign read the measured MANCIR.D.
            cmnd = prtWrapper.InsertBestFitCircle();

            if (cmnd != null)
            {
                // x location
                cmnd.PutText("0", ENUM_FIELD_TYPES.FIELD_HIT_X, 0);

                // y location
                cmnd.PutText("0", ENUM_FIELD_TYPES.FIELD_HIT_Y, 0);

                // z location
                cmnd.PutText("0", ENUM_FIELD_TYPES.FIELD_HIT_Z, 0);

                // i vector
                cmnd.PutText("0", ENUM_FIELD_TYPES.FIELD_POINTIXXX, 0);

                // j vector
                cmnd.PutText("0", ENUM_FIELD_TYPES.FIELD_POINTJYYY, 0);

                // k vector
                cmnd.PutText("1", ENUM_FIELD_TYPES.FIELD_POINTKZZZ, 0);
                
                // nominal diameter
                cmnd.PutText("10.0", ENUM_FIELD_TYPES.FIELD_THEO_DIAMETER, 0);

                // name of the feature
                cmnd.PutText("MANCIR", ENUM_FIELD_TYPES.FIELD_FEATURE_NAME, 0);

                // set measurement mode to automatic mode
                cmnd.SetToggleString(1, ENUM_FIELD_TYPES.FIELD_MEASURED, 0);

                // set measureing approach direction
                cmnd.SetToggleString(1, ENUM_FIELD_TYPES.FIELD_ROTATION, 0);


                // show stock value
                cmnd.SetToggleString(1, ENUM_FIELD_TYPES.FIELD_SHOW_STOCK, 0);


                // insert input feature
                featCmnd = cmnd.FeatureCommand;

                valStr = String.Format("CIRPNT1");
                featCmnd.AddInputFeat(valStr);

                valStr = String.Format("CIRPNT2");
                featCmnd.AddInputFeat(valStr);

                valStr = String.Format("CIRPNT3");
                featCmnd.AddInputFeat(valStr);
            }


            // The align points are appended after the circle, so they follow MANCIR in the
            // program.
            prtWrapper.SetInsertionAtEnd();

            // create align point for measure gear tooth profile

            CreateAlignPnts("MANPNT", true);

            return true;

        }

        /// <summary>
        /// Turns the buttons and every setting group on or off together, and greys the title when
        /// off. The Generate and Measure now checkboxes sit outside the groups and are not changed
        /// here.
        /// </summary>
        private void EnableControls(bool enabled)
        {
            FormMain main = (FormMain)MdiParent;

            btnOK.Enabled = enabled;
            btnClose.Enabled = enabled;
            btnApply.Enabled = enabled;
            grpAlignment.Enabled = enabled;
            grpPartProgram.Enabled = enabled;
            grpProbe.Enabled = enabled;
            grpIllumination.Enabled = enabled;
            grpFeatDefDCC.Enabled = enabled;
            grpColor.Enabled = enabled;
            grpMagnification.Enabled = enabled;

            if (enabled == true)
                lblTitle.BackColor = main.TitleColor;
            else
                lblTitle.BackColor = Color.DarkGray;
        }

        /// <summary>
        /// The edit handlers switch Apply on; clearing it on Load makes the form open with nothing
        /// to apply.
        /// </summary>
        private void FormVisionAlign_Load(object sender, System.EventArgs e)
        {
            this.btnApply.Enabled = false;
        }

        /// <summary>
        /// Clears FormMain's status line and records whether the window was maximized; a minimized
        /// window leaves that flag as it was. It then closes without applying pending edits. Close
        /// raises FormClosed, whose handler repeats the window-state and reference bookkeeping, so
        /// the same flags result however the form is closed.
        /// </summary>
        private void btnClose_Click(object sender, System.EventArgs e)
        {
            FormMain Main = (FormMain)MdiParent;

            ResourceManager rm = new System.Resources.ResourceManager("Gear.strings",
                       System.Reflection.Assembly.GetExecutingAssembly());

            Main.lblMessage.Text = String.Empty;
            Main.tssMessage.Text = rm.GetString("Idle");
            if (WindowState == FormWindowState.Maximized)
            {
                Main.isSubWindowMaximized = true;
            }
            else if (WindowState == FormWindowState.Normal)
            {
                Main.isSubWindowMaximized = false;
            }

            // frmVisionAlign is cleared after Close, so FormMain no longer hands out this
            // instance.
            this.Close();
            Main.isAlignWindowOpened = false;
            Main.frmVisionAlign = null;
            Main.ResetToolbarCheckedState();
        }

        /// <summary>
        /// Applies the edits. On a parse error OnApply has already shown the message, and Apply
        /// stays enabled for another try. On success the dirty flag is ORed into FormMain, Apply is
        /// disabled, and FormMain refreshes its caption and item tree.
        /// </summary>
        private void btnApply_Click(object sender, System.EventArgs e)
        {
            if (this.OnApply() == false)
                return;

            FormMain Main = (FormMain)MdiParent;
            Main.isDirty |= this.isDirty;

            btnApply.Enabled = false;
            Main.UpdateCaption();

            Main.UpdateItemsTree();

        }

        /// <summary>
        /// Handler for machine command codes: for code 4030, and only while FormMain.frmReadXYZ is
        /// open, it clears FormMain.errorStatus. Every other code is ignored.
        /// </summary>
        private void pcdMachine_Command(int Code)
        {
            FormMain Main = (FormMain)MdiParent;

            if (Code == 4030)
            {
                if (Main.frmReadXYZ != null)
                {
                    Main.errorStatus = false;
                }
            }
        }

        /// <summary>
        /// Busy while a part program is executing or the application is still loading.
        /// </summary>
        bool IsGearBusyNow()
        {
            FormMain Main = (FormMain)MdiParent;

            return (Main.isExecuting || Main.isPcdmisLoading);
        }

        /// <summary>
        /// Returns the folder of the given file followed by a backslash. FileInfo throws on an
        /// empty or malformed name.
        /// </summary>
        private string GetPathFromFullFileName(string FullFileName)
        {
            FileInfo fi = new System.IO.FileInfo(FullFileName);
            return fi.DirectoryName + "\\";
        }

        /// <summary>
        /// Checks only the fields that are not blank and stops at the first failure with a
        /// localized message. The program and alignment files may be new, so only their folders
        /// must exist; the probe file itself must exist. Blank fields pass here and are left to
        /// ValidateAll.
        /// </summary>
        private bool IsAllInputValid()
        {
            ResourceManager rm = new System.Resources.ResourceManager("Gear.strings",
                   System.Reflection.Assembly.GetExecutingAssembly());


            FileInfo fi = null;

            //Check path
            if (this.txtPartProgramName.Text.Trim() != String.Empty)
            {
                fi = new System.IO.FileInfo(this.txtPartProgramName.Text);
                if (Directory.Exists(fi.DirectoryName + "\\") != true)
                {
                    MessageBox.Show(rm.GetString("LocationPartProgramNotExist"), "PC-DMIS Gear");
                    return false;
                }
            }

            //Check path
            if (this.txtProbeFile.Text.Trim() != String.Empty)
            {
                fi = new System.IO.FileInfo(this.txtProbeFile.Text);
                if (fi.Exists == false)
                {
                    MessageBox.Show(rm.GetString("PrbFileNotExist"), "PC-DMIS Gear");
                    return false;
                }
            }

            //Check path
            if (this.txtAlignmentFile.Text.Trim() != String.Empty)
            {
                fi = new System.IO.FileInfo(this.txtAlignmentFile.Text);
                if (Directory.Exists(fi.DirectoryName + "\\") != true)
                {
                    MessageBox.Show(rm.GetString("LocationAlignFileNotExist"), "PC-DMIS Gear");
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Writes the folders of the three files into the application's Option settings as default
        /// search folders, so pcdApplication must already be started. The part program and
        /// alignment paths are taken unconditionally, so blank text in either box makes
        /// GetPathFromFullFileName throw.
        /// </summary>
        private void SetupPcdmisDefaultSearchDirectory()
        {
            FormMain Main = (FormMain)MdiParent;

            // setting default search directories
            String PartProgramPath;
            String ProbeFilePath;
            String AlignFilePath;
            

            PartProgramPath = GetPathFromFullFileName(this.txtPartProgramName.Text.Trim());
            // A blank probe file (only Measure checked) names no folder; the probe search folder
            // is then left as it is.
            ProbeFilePath = this.txtProbeFile.Text.Trim() == String.Empty ? null : GetPathFromFullFileName(this.txtProbeFile.Text.Trim());
            AlignFilePath = GetPathFromFullFileName(this.txtAlignmentFile.Text.Trim());

            Main.pcdApplication.WriteRegistryString("Option", "DefaultPartProgram", PartProgramPath, true);
            if (ProbeFilePath != null)
                Main.pcdApplication.WriteRegistryString("Option", "LoadProbeUserSearchDirectory", ProbeFilePath, true);
            Main.pcdApplication.WriteRegistryString("Option", "RecallAlignUserSearchDirectory", AlignFilePath, true);
        }

        /// <summary>
        /// A save dialog lets the user name an alignment file that does not exist yet.
        /// OverwritePrompt keeps its default of true, so picking an existing file asks first.
        /// Setting Text raises txtControl_TextChanged, which marks the box valid and the form
        /// dirty.
        /// </summary>
        private void btnAlignBrowse_Click(object sender, System.EventArgs e)
        {
            FormMain main = (FormMain)MdiParent;

            System.Windows.Forms.SaveFileDialog dlg = new SaveFileDialog();
            dlg.InitialDirectory = main.DefAlignPath;
            dlg.RestoreDirectory = true;
            dlg.Filter = "Alignment File(*.aln)|*.aln";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                this.txtAlignmentFile.Text = dlg.FileName;

            }
        }

        /// <summary>
        /// OverwritePrompt is off, so an existing program can be chosen without a warning; no
        /// initial folder is set.
        /// </summary>
        private void btnPartProgBrowse_Click(object sender, System.EventArgs e)
        {
            FormMain main = (FormMain)MdiParent;

            System.Windows.Forms.SaveFileDialog dlg = new SaveFileDialog();
            dlg.Title = "Specify a part program";
            dlg.OverwritePrompt = false;
            dlg.RestoreDirectory = true;
            dlg.Filter = "Part Program(*.prg)|*.prg";
            if (dlg.ShowDialog() ==  System.Windows.Forms.DialogResult.OK)
            {
                this.txtPartProgramName.Text = dlg.FileName;
            }

        }

        /// <summary>
        /// An open dialog only accepts an existing probe file, matching the existence check in
        /// IsAllInputValid.
        /// </summary>
        private void btnProbeBrowse_Click(object sender, System.EventArgs e)
        {
            FormMain main = (FormMain)MdiParent;

            System.Windows.Forms.OpenFileDialog dlg = new OpenFileDialog();
            dlg.InitialDirectory = main.DefProbePath;
            dlg.RestoreDirectory = true;
            dlg.Filter = "Probe File(*.prb)|*.prb";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                this.txtProbeFile.Text = dlg.FileName;
            }
        }

        /// <summary>
        /// The probe group can only be used while Generate is checked, which is also the only case
        /// in which ValidateAll requires a probe file.
        /// </summary>
        private void chkGenerate_CheckedChanged(object sender, System.EventArgs e)
        {
            CheckBox cb = (CheckBox)sender;

            if (cb.Checked == true)
            {
                grpProbe.Enabled = true;
            }
            else
            {
                grpProbe.Enabled = false;
            }

            ValidateAll();

            btnApply.Enabled = true;
            isDirty = true;
        }

        /// <summary>
        /// Re-evaluates OK, which needs Generate or Measure now to be checked.
        /// </summary>
        private void chkMeasureNow_CheckedChanged(object sender, System.EventArgs e)
        {
            ValidateAll();

            btnApply.Enabled = true;
            isDirty = true;
        }

        /// <summary>
        /// Runs on every close, whether from btnClose_Click or the window frame, so FormMain's open
        /// flag, form reference and toolbar state are reset either way.
        /// </summary>
        private void FormVisionAlign_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            FormMain Main = (FormMain)MdiParent;

            Main.lblMessage.Text = "";

            if (WindowState == FormWindowState.Maximized)
            {
                Main.isSubWindowMaximized = true;
            }
            else if (WindowState == FormWindowState.Normal)
            {
                Main.isSubWindowMaximized = false;
            }

            Main.isAlignWindowOpened = false;
            Main.frmVisionAlign = null;
            Main.ResetToolbarCheckedState();
        }

        /// <summary>
        /// Shared by the three file boxes and the angle and magnification boxes. Non-empty text
        /// turns the box white, sets Tag true and enables Apply. Empty text turns it yellow and
        /// sets Tag false without enabling Apply. ValidateAll only reads the file boxes' Tags, so
        /// an empty angle or magnification box shows yellow but does not disable OK; OnApply
        /// rejects it when parsing.
        /// </summary>
        private void txtControl_TextChanged(object sender, System.EventArgs e)
        {
            FormMain Main = (FormMain)MdiParent;
            TextBox txt = (TextBox)sender;

            // Leading whitespace is dropped, so whitespace-only input becomes empty and is marked
            // invalid.
            txt.Text = txt.Text.TrimStart();

            if (txt.Text.Length != 0 && txt.Text != "")
            {
                txt.BackColor = Color.White;
                txt.Tag = true;

                ValidateAll();
                btnApply.Enabled = true;
            }
            else
            {
                txt.BackColor = Color.Yellow;
                txt.Tag = false;
                ValidateAll();
            }

            isDirty = true;

        }

        /// <summary>
        /// Unchecking a light disables its label, text box and slider. The intensity value stays as
        /// it was and is still copied by OnApply.
        /// </summary>
        private void chkTopLight_CheckedChanged(object sender, System.EventArgs e)
        {
            CheckBox cb = (CheckBox) sender;

            lblTopLightIntensity.Enabled = cb.Checked;
            txtTopLightIntensity.Enabled = cb.Checked;
            trackBarTopLightIntensity.Enabled = cb.Checked;
            isDirty = true;
            btnApply.Enabled = true;
        }

        private void chkBottomLight_CheckedChanged(object sender, System.EventArgs e)
        {
            CheckBox cb = (CheckBox)sender;

            lblBottomLightIntensity.Enabled = cb.Checked;
            txtBottomLightIntensity.Enabled = cb.Checked;
            trackBarBottomLightIntensity.Enabled = cb.Checked;
            isDirty = true;
            btnApply.Enabled = true;
        }

        private void chkRingLight_CheckedChanged(object sender, System.EventArgs e)
        {
            CheckBox cb = (CheckBox)sender;

            lblRingLightIntensity.Enabled = cb.Checked;
            txtRingLightIntensity.Enabled = cb.Checked;
            trackBarRingLightIntensity.Enabled = cb.Checked;
            isDirty = true;
            btnApply.Enabled = true;
        }

        /// <summary>
        /// Mirrors typed text onto the slider. The text is parsed with the current culture and cut
        /// to an integer, so 45.9 moves the slider to 45. Values outside 0 to 100, or text that
        /// cannot be parsed, leave the slider where it is. Setting Value raises no Scroll event, so
        /// the slider handler does not write back.
        /// </summary>
        private void txtTopLightIntensity_TextChanged(object sender, System.EventArgs e)
        {
            TextBox txt = (TextBox)sender;

            double  dval;

            if (Double.TryParse(txt.Text, out dval))
            {
                int val = (Int32)dval;

                if (val >= 0 && val <= 100 )
                {
                    trackBarTopLightIntensity.Value = val;
                }
            }

            isDirty = true;
            btnApply.Enabled = true;

        }

        /// <summary>
        /// Same mirroring as for the top light, onto the bottom light slider.
        /// </summary>
        private void txtBottomLightIntensity_TextChanged(object sender, System.EventArgs e)
        {
            TextBox txt = (TextBox)sender;

            double  dval;

            if (Double.TryParse(txt.Text, out dval))
            {
                int val = (Int32)dval;

                if (val >= 0 && val <= 100)
                {
                    trackBarBottomLightIntensity.Value = val;
                }
            }

            isDirty = true;
            btnApply.Enabled = true;
        }

        /// <summary>
        /// Same mirroring as for the top light, onto the ring light slider.
        /// </summary>
        private void txtRingLightIntensity_TextChanged(object sender, System.EventArgs e)
        {
            TextBox txt = (TextBox)sender;

            double dval;

            if (Double.TryParse(txt.Text, out dval))
            {
                int val = (Int32)dval;

                if (val >= 0 && val <= 100)
                {
                    trackBarRingLightIntensity.Value = val;
                }
            }

            isDirty = true;
            btnApply.Enabled = true;
        }

        /// <summary>
        /// Writes the slider position back as text with one decimal, so 45 becomes 45.0. This
        /// raises txtTopLightIntensity_TextChanged, which parses 45 and sets the same slider value.
        /// </summary>
        private void trackBarTopLightIntensity_Scroll(object sender, System.EventArgs e)
        {
            TrackBar trb = (TrackBar)sender;

            txtTopLightIntensity.Text = String.Format("{0:F1}", trb.Value);

            isDirty = true;
            btnApply.Enabled = true;
        }

        /// <summary>
        /// Same write-back as for the top light, into the bottom light box.
        /// </summary>
        private void trackBarBottomLightIntensity_Scroll(object sender, System.EventArgs e)
        {
            TrackBar trb = (TrackBar)sender;

            txtBottomLightIntensity.Text = String.Format("{0:F1}", trb.Value);

            isDirty = true;
            btnApply.Enabled = true;
        }

        /// <summary>
        /// Same write-back as for the top light, into the ring light box.
        /// </summary>
        private void trackBarRingLightIntensity_Scroll(object sender, System.EventArgs e)
        {
            TrackBar trb = (TrackBar)sender;

            txtRingLightIntensity.Text = String.Format("{0:F1}", trb.Value);

            isDirty = true;
            btnApply.Enabled = true;
        }

        /// <summary>
        /// The DCC point count and sweep angles can only be edited while DCC features are on; the
        /// checkbox itself and its group stay enabled.
        /// </summary>
        private void chkDCCFeatON_CheckedChanged(object sender, System.EventArgs e)
        {
            CheckBox cb = (CheckBox)sender;

            lblPointsNum.Enabled = cb.Checked;
            lblStartAngle.Enabled = cb.Checked;
            lblEndAngle.Enabled = cb.Checked;
            numCirclePointsNum.Enabled = cb.Checked;
            txtCircleStartAngle.Enabled = cb.Checked;
            txtCircleEndAngle.Enabled = cb.Checked;

            isDirty = true;
            btnApply.Enabled = true;
        }

        //Color Controls
        private void cboColor_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Owner-draws both colour lists. Item indexes 0 to 9 select fixed colours, in the same
            // order OnApply stores as 1 to 10. Index -1, drawn when nothing is selected, keeps the
            // default Color with alpha 0, so the swatch paints nothing visible.
            Color mycolor = new Color();

            switch (e.Index)
            {
                case 0: mycolor = Color.Red;
                    break;
                case 1: mycolor = Color.Lime;
                    break;
                case 2: mycolor = Color.Yellow;
                    break;
                case 3: mycolor = Color.Blue;
                    break;
                case 4: mycolor = Color.Magenta;
                    break;
                case 5: mycolor = Color.Cyan;
                    break;
                case 6: mycolor = Color.White;
                    break;
                case 7: mycolor = Color.Black;
                    break;
                case 8: mycolor = Color.Brown;
                    break;
                case 9: mycolor = Color.DarkGreen;
                    break;

            }
            e.DrawBackground();

            // The swatch fills the whole item from x 0 and no item text is drawn, so only the
            // colour shows.
            Rectangle rect = new Rectangle(0, e.Bounds.Top, e.Bounds.Width, e.Bounds.Height);
            e.Graphics.FillRectangle(new SolidBrush(mycolor), rect);


            e.DrawFocusRectangle();
        }

        private void cboColor_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            e.ItemWidth = 160;
            e.ItemHeight = 20;
        }

        private void cboColor_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Sets the closed combo's background from the selected item's text. Only these exact
            // upper-case texts match; any other text leaves the background unchanged. LIME shows
            // as LightGreen here, although the list swatch uses Lime.
            ComboBox cb = sender as ComboBox;

            String colorString = cb.Text;

            switch (colorString)
            {
                case "RED":
                    cb.BackColor = Color.Red;
                    break;
                case "LIME":
                    cb.BackColor = Color.LightGreen;
                    break;
                case "YELLOW":
                    cb.BackColor = Color.Yellow;
                    break;
                case "BLUE":
                    cb.BackColor = Color.Blue;
                    break;
                case "MAGENTA":
                    cb.BackColor = Color.Magenta;
                    break;
                case "CYAN":
                    cb.BackColor = Color.Cyan;
                    break;
                case "WHITE":
                    cb.BackColor = Color.White;
                    break;
                case "BLACK":
                    cb.BackColor = Color.Black;
                    break;
                case "BROWN":
                    cb.BackColor = Color.Brown;
                    break;
                case "DARKGREEN":
                    cb.BackColor = Color.DarkGreen;
                    break;
            }

            isDirty = true;
            btnApply.Enabled = true;
        }

        /// <summary>
        /// On leaving the box, a bare name with no backslash is completed: its extension is
        /// dropped, .prg is added and the default gear folder is put in front. So gear1.txt becomes
        /// DefaultGearPath\gear1.prg. Text that contains a backslash is only trimmed. Empty text,
        /// or a name FileInfo rejects, turns the box yellow with Tag false; a rejected name also
        /// shows the exception.
        /// </summary>
        private void txtPartProgramName_Leave(object sender, EventArgs e)
        {
            FormMain main = (FormMain)MdiParent;
            ResourceManager rm = new System.Resources.ResourceManager("Gear.strings",
                System.Reflection.Assembly.GetExecutingAssembly());
            TextBox textBox = (TextBox)sender;


            string fileName = null;
            string ext      = null;

            // Trimming can raise txtControl_TextChanged, which sets Tag from the trimmed text
            // before the checks below run.
            textBox.Text = textBox.Text.Trim();

            // if no user specified directory, use default path
            if (textBox.Text.Length > 0)
            {
                System.IO.FileInfo info = null;
                try
                {
                    if (textBox.Text.Contains("\\") == false)
                    {
                        info = new FileInfo(textBox.Text);

                        ext = info.Extension;
                        ext = ext.ToUpper();

                        // Only the extension's length is used, so upper-casing it does not change
                        // the name; a name such as gear1 with no extension is kept whole.
                        if (ext.Length > 0)
                            fileName = info.Name.Remove(info.Name.Length - ext.Length, ext.Length);
                        else
                            fileName = info.Name;

                        fileName += ".prg";

                        textBox.Text = main.DefaultGearPath + "\\" + fileName;
                    }
                }
                catch (Exception ex)
                {

                    textBox.BackColor = Color.Yellow;
                    textBox.Tag = false;
                    MessageBox.Show(ex.Message, rm.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                textBox.BackColor = Color.Yellow;
                textBox.Tag = false;
            }

            ValidateAll();

        }

        /// <summary>
        /// Same completion as for the part program box, with the .aln extension.
        /// </summary>
        private void txtAlignmentFile_Leave(object sender, EventArgs e)
        {
            FormMain main = (FormMain)MdiParent;
            ResourceManager rm = new System.Resources.ResourceManager("Gear.strings",
                System.Reflection.Assembly.GetExecutingAssembly());

            TextBox textBox = (TextBox)sender;

            string fileName = null;
            string ext      = null;

            textBox.Text = textBox.Text.Trim();

            // if no user specified directory, use default path
            if (textBox.Text.Length > 0)
            {
                System.IO.FileInfo info = null;
                try
                {
                    if (textBox.Text.Contains("\\") == false)
                    {
                        info = new FileInfo(textBox.Text);

                        ext = info.Extension;
                        ext = ext.ToUpper();

                        if (ext.Length > 0)
                            fileName = info.Name.Remove(info.Name.Length - ext.Length, ext.Length);
                        else
                            fileName = info.Name;

                        fileName += ".aln";

                        textBox.Text = main.DefaultGearPath + "\\" + fileName;
                    }
                }
                catch (Exception ex)
                {

                    textBox.BackColor = Color.Yellow;
                    textBox.Tag = false;
                    MessageBox.Show(ex.Message, rm.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                textBox.BackColor = Color.Yellow;
                textBox.Tag = false;
            }

            ValidateAll();
        }

        /// <summary>
        /// Same completion with the .prb extension, again under DefaultGearPath rather than
        /// DefProbePath.
        /// </summary>
        private void txtProbeFile_Leave(object sender, EventArgs e)
        {
            FormMain main = (FormMain)MdiParent;
            ResourceManager rm = new System.Resources.ResourceManager("Gear.strings",
                System.Reflection.Assembly.GetExecutingAssembly());

            TextBox textBox = (TextBox)sender;

            string fileName = null;
            string ext      = null;

            textBox.Text = textBox.Text.Trim();

            // if no user specified directory, use default path
            if (textBox.Text.Length > 0)
            {
                System.IO.FileInfo info = null;
                try
                {
                    if (textBox.Text.Contains("\\") == false)
                    {
                        info = new FileInfo(textBox.Text);

                        ext = info.Extension;
                        ext = ext.ToUpper();

                        if (ext.Length > 0)
                            fileName = info.Name.Remove(info.Name.Length - ext.Length, ext.Length);
                        else
                            fileName = info.Name;

                        fileName += ".prb";

                        textBox.Text = main.DefaultGearPath + "\\" + fileName;
                    }
                }
                catch (Exception ex)
                {

                    textBox.BackColor = Color.Yellow;
                    textBox.Tag = false;
                    MessageBox.Show(ex.Message, rm.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                textBox.BackColor = Color.Yellow;
                textBox.Tag = false;
            }

            ValidateAll();
        }

        /// <summary>
        /// Only marks the form dirty; OnApply and AddDCCFeaturesAndAlign read the point count.
        /// </summary>
        private void numCirclePointsNum_ValueChanged(object sender, System.EventArgs e)
        {
            isDirty = true;
            btnApply.Enabled = true;
        }
    }
}
