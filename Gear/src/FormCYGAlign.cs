/*
 * Windows Forms dialog whose methods append alignment command sequences to the active PCDLRN part
 * program through a PartProgramWrapper. Both insertion methods cast MdiParent back to FormMain, so
 * they depend on the constructor having set it. They also dereference prtWrapper, which must be
 * assigned before either is called. AddExternManAlign builds the manual alignment branch, choosing
 * its steps by gear type and helix hand. AddDCCFeaturesAndAlignExtern then adds DCC features and
 * builds one or two DCCALIGN alignments from them.
 */
using System.Windows.Forms;
using System.IO;
using System.Globalization;
using System.Runtime.InteropServices;   //For the DLLImport

using RalraNor;

namespace RalraNor.Gear
{
	/// <summary>
	/// Form that defines the alignment sequences of a cylindrical gear part program.
	/// </summary>
	public partial class FormCYGAlign : System.Windows.Forms.Form
	{
		// Constants for various message box styles
		private const uint MB_SYSTEMMODAL = 0x00001000;
		/// <summary>
		/// Button styles sit in the low four bits and icon styles in the next four, which is how
		/// MyMessageBox masks them with 0xF and 0xF0.
		/// </summary>
		private const uint MB_ICONSTOP = 0x00000010;
		private const uint MB_ICONQUESTION = 0x00000020;
		private const uint MB_ICONINFORMATION = 0x00000040;
		private const uint MB_OK = 0x00000000;
		private const uint MB_OKCANCEL = 0x00000001;
		private const uint MB_ABORTRETRYIGNORE = 0x00000002;
		private const uint MB_YESNOCANCEL = 0x00000003;
		private const uint MB_YESNO = 0x00000004;
		private const uint MB_RETRYCANCEL = 0x00000005;

		// Constants for return values from MessageBox
		private const int IDOK = 1;
		/// <summary>
		/// Win32 result codes returned by MyMessageBox, so callers can compare results the same way
		/// they would with the native MessageBox.
		/// </summary>
		private const int IDCANCEL = 2;
		private const int IDYES = 6;
		private const int IDNO = 7;

		PCDLRN.PartPrograms actPrtsProgram;		// Program Collection that holds all the Part programs
		PCDLRN.PartProgram actPrtProgram;		// The actual Part Program we are using

		PartProgramWrapper prtWrapper;

		//Are we in Keyway mode?
		bool Keyway = false;

		//Keyway Values
		double majorDiam;
		double boreDiam;
		double keywayLength;
		double keywayWidth;

		private bool isDirty;

		private System.ComponentModel.IContainer components;
		public System.Windows.Forms.ComboBox cboGearType;
		public System.Windows.Forms.Label lblGearType;
		public System.Windows.Forms.GroupBox grpFeatDefDCC;
		private System.Windows.Forms.Label lblStartAngle;
		private System.Windows.Forms.Label lblEndAngle;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label lblPointsNum;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		public System.Windows.Forms.CheckBox chkUseMultipleTips;
		public System.Windows.Forms.CheckBox chkProbeHasWrist;
		private System.Windows.Forms.Label lblAAngle;
		public System.Windows.Forms.GroupBox grpExecutionControl;
		private System.Windows.Forms.Label lblRetractDistance;
		private System.Windows.Forms.Label lblPrehitDistance;
		private System.Windows.Forms.Label lblTouchSpeed;
		private System.Windows.Forms.Label lblMoveSpeed;
		public System.Windows.Forms.GroupBox grpProbe;
		private System.Windows.Forms.Button btnProbeBrowse;
		public System.Windows.Forms.TextBox txtProbeFile;
		private System.Windows.Forms.Label lblProbeFile;
		private System.Windows.Forms.GroupBox grpPartProgram;
		private System.Windows.Forms.Label lblPartProgram;
		private System.Windows.Forms.Label lblAlignFile;
		private System.Windows.Forms.Label lblClearHeight;
		public System.Windows.Forms.CheckBox chkFlyMode;
		public System.Windows.Forms.ComboBox cboCircleType;
		public System.Windows.Forms.ComboBox cboCylinderType;
		public System.Windows.Forms.CheckBox chkMeasure;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnApply;
		public System.Windows.Forms.TextBox txtPartProgramName;
		public System.Windows.Forms.TextBox txtAlignmentFile;
		private System.Windows.Forms.Button btnPartProgBrowse;
		private System.Windows.Forms.Button btnAlignBrowse;
		public System.Windows.Forms.NumericUpDown numPlanePointsNum;
		public System.Windows.Forms.NumericUpDown numCirclePointsNum;
		public System.Windows.Forms.NumericUpDown numCylinderPointsNum;
		private System.Windows.Forms.Label lblMoveSpeedUnit;
		private System.Windows.Forms.Label lblTouchSpeedUnit;
		public System.Windows.Forms.Label lblClearHeightUnit;
		public System.Windows.Forms.Label lblPrehitUnit;
		public System.Windows.Forms.Label lblRetractUnit;
		public System.Windows.Forms.Label lblFlyRadUnit;
		public System.Windows.Forms.Label lblClearDistUnit;
		public System.Windows.Forms.Label lblClearDist;
		public System.Windows.Forms.Label lblFlyRad;
		public System.Windows.Forms.CheckBox chkUseMultipleTipsOuterCyl;
		public System.Windows.Forms.CheckBox chkUseMultipleTipsZPoint;
		private System.Windows.Forms.Label lblAAngleCyl;
		private System.Windows.Forms.Label lblAAngleZPoint;
		public System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.SplitContainer splitContainerAlignGear;
		public System.Windows.Forms.GroupBox grpClockingPnts;
		private System.Windows.Forms.Label lblRotClockingPnt;
		public System.Windows.Forms.ComboBox cboRotClockingPnt;
		public System.Windows.Forms.GroupBox grpShaft;
		private System.Windows.Forms.Label lblNumOfPoint;
		private System.Windows.Forms.Label lblEndAng;
		private System.Windows.Forms.Label lblStartAng;
		private System.Windows.Forms.Label lblFeatType;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.GroupBox grpAlignment;
		public System.Windows.Forms.CheckBox chkImportInitialAlign;
		private System.Windows.Forms.Button btnBrowseInitAlnFile;
		public System.Windows.Forms.TextBox txtFirstAlignFileName;
		private System.Windows.Forms.Label lblFirstAlignFileName;
		public System.Windows.Forms.GroupBox grpInitialAlignment;
		public System.Windows.Forms.Label lblClockingPntsPrehitUnit;
		public System.Windows.Forms.Label lblClockingPntsRetractUnit;
		private System.Windows.Forms.Label lblClockingPntsRetractDist;
		private System.Windows.Forms.Label lblClockingPntsPrehitDist;
		public System.Windows.Forms.CheckBox chkDiffPrehitDist;
		public System.Windows.Forms.CheckBox chkGenerate;
		public System.Windows.Forms.GroupBox grpAlignType;
		private System.Windows.Forms.Label label10;
		public System.Windows.Forms.CheckBox chkFeatMoveCircular;
		public System.Windows.Forms.CheckBox chkFeatMoveClrPlane;
		private System.Windows.Forms.Label lblFeatMove;
		private System.Windows.Forms.Label lblDist;
		public RalraNor.TalroTor.InputTextBox txtPlaneEndAngle;
		public RalraNor.TalroTor.InputTextBox txtCircleEndAngle;
		public RalraNor.TalroTor.InputTextBox txtPlaneStartAngle;
		public RalraNor.TalroTor.InputTextBox txtCircleStartAngle;
		public RalraNor.TalroTor.InputTextBox txtCylinderStartAngle;
		public RalraNor.TalroTor.InputTextBox txtAAngle;
		public RalraNor.TalroTor.InputTextBox txtPrehitDist;
		public RalraNor.TalroTor.InputTextBox txtRetractDist;
		public RalraNor.TalroTor.InputTextBox txtTouchSpeed;
		public RalraNor.TalroTor.InputTextBox txtMoveSpeed;
		public RalraNor.TalroTor.InputTextBox txtClearHeight;
		public RalraNor.TalroTor.InputTextBox txtFlyRad;
		public RalraNor.TalroTor.InputTextBox txtClearDist;
		public RalraNor.TalroTor.InputTextBox txtAAngleCyl;
		public RalraNor.TalroTor.InputTextBox txtAAngleZPoint;
		public RalraNor.TalroTor.InputTextBox txtClockingPntsPrehitDist;
		public RalraNor.TalroTor.InputTextBox txtClockingPntsRetractDist;
		public RalraNor.TalroTor.InputTextBox txtPlanDist;
		public RalraNor.TalroTor.InputTextBox txtCirDist;
		public RalraNor.TalroTor.InputTextBox txtCylinderEndAngle;
		public System.Windows.Forms.Label lblCheckDistUnit;
		public RalraNor.TalroTor.InputTextBox txtCheckDist;
		private System.Windows.Forms.Label lblCheckDistance;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

		/// <summary>
		/// Window handles are passed as int here, so they hold the handle value as a 32-bit number;
		/// SetParent returns the previous parent handle in the same form.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "FindWindow")]
		private static extern int FindWindow(string _ClassName, string _WindowName);

		[DllImport("user32.dll", EntryPoint = "SetParent")]
		public static extern int SetParent(int hWndChild, int hWndNewParent);

		/// <summary>
		/// The Win32 MessageBox call (Mono has no user32): MB_YESNO asks Yes/No and answers IDYES or
		/// IDNO, any other style shows OK and answers IDOK.
		/// </summary>
		public static int MyMessageBox(int handle, string message, string caption, uint type)
		{
			// Only MB_YESNO maps to two buttons; OKCANCEL, YESNOCANCEL and the other styles all
			// show a single OK button. For example, MB_YESNO | MB_ICONQUESTION (0x24) masks to 0x4
			// and 0x20, giving YesNo with a Question icon.
			MessageBoxButtons buttons = ((type & 0xF) == MB_YESNO) ? MessageBoxButtons.YesNo : MessageBoxButtons.OK;
			MessageBoxIcon icon = MessageBoxIcon.None;
			// MB_SYSTEMMODAL (0x1000) lies outside both masks, so it has no effect on the box
			// shown.
			if ((type & 0xF0) == MB_ICONQUESTION) icon = MessageBoxIcon.Question;
			else if ((type & 0xF0) == MB_ICONINFORMATION) icon = MessageBoxIcon.Information;
			else if ((type & 0xF0) == MB_ICONSTOP) icon = MessageBoxIcon.Stop;
			DialogResult result = MessageBox.Show(message, caption, buttons, icon);
			if (result == DialogResult.Yes) return IDYES;
			if (result == DialogResult.No) return IDNO;
			// Any result other than Yes or No, including a box closed with OK, is reported as
			// IDOK.
			return IDOK;
		}

		/// <summary>
		/// Static fields that are not readonly, so any code can overwrite these conversion factors.
		/// The helical branch of AddExternManAlign uses DEG2RAD when it writes a TAN argument in
		/// radians.
		/// </summary>
		public static double DEG2RAD = System.Math.PI / 180.0;
		public static double RAD2DEG = 180.0 / System.Math.PI;

		public bool IsDirty
		{
			get { return isDirty; }
			set { isDirty = value; }
		}

		/// <summary>
		/// Starts in manual mode by default.
		/// </summary>
		private bool isManMode = true;
		
		#region Windows Form Designer generated code

        public FormCYGAlign(FormMain main)
		{
			InitializeComponent();
			// Must follow InitializeComponent; both insertion methods read MdiParent and cast it
			// to FormMain, which throws if the parent is another form type.
			MdiParent = main;
		}

		#endregion

		#region Insert Alignment sequences to Part Program
		/// <summary>
		/// Insert sequence into Part Program to import
		/// external Manual alignment data
		/// </summary>
		/// <returns>Always true</returns>
		public bool AddExternManAlign()
		{
			FormMain main = (FormMain)MdiParent;
			RalraNor.Gear.CylinderGear.Lib.CylGear cylGear = main.cylinderGear;
			RalraNor.Gear.CylinderGear.Lib.CYGBasicParam basicParams = cylGear.BasicParams;
			CYGMeasure measData = main.mesCylGear;

			string alignName;
			string measName;
			// The alignment name is the file name with its last four characters cut off, e.g.
			// "align1.pts" becomes "align1". A name shorter than four characters makes Substring
			// throw, and any other extension is cut the same way. The measurement name reuses the
			// same value.
			FileInfo fileInfo = new FileInfo(txtAlignmentFile.Text);
			alignName = fileInfo.Name;
			// remove '.pts' extension
			alignName = alignName.Substring(0, alignName.Length - 4);
			measName = alignName;

			// The helix angle is negated for a right-hand helix, so right and left gears produce
			// opposite signs in the rotation offset. Only the non-spur branch uses this value.
			double tempHelix = basicParams.HelixAngle;
			if(basicParams.HelixDirection == Gear.CylinderGear.Lib.CYGearHelixDirection.Right)
				tempHelix *= -1.0;

			// Spur gears use midpoint MANMIDP and need no clocking rotation. All other gear types
			// use MANMID and end with an extra rotation about ZPLUS.
			if(basicParams.GearType == RalraNor.Gear.CylinderGear.Lib.CYGearType.Spur)
			{
				// Start with midpoint construct
				prtWrapper.InsertConstMidPnt("MANMIDP", "MANPNT1", "MANPNT2");

				// now fix up insert to do auto|manual align stuff
				prtWrapper.SetInsertionAtEnd();
				// NO_STRING holds the localized "no" text, so the IF below compares C1.INPUT
				// against the operator's language rather than a fixed English word.
				prtWrapper.InsertVariableCommand("NO_STRING", "GETSETTING(\"LangStr(NO)\")");

				// When the answer equals NO_STRING, the alignment is recalled from the named file
				// and only rotated to the midpoint. Otherwise the ELSE branch rebuilds MANALIGN by
				// levelling, rotating and translating from MANPLN and MANCIR.
				prtWrapper.InsertIfCommand("C1.INPUT==NO_STRING");
				prtWrapper.SetInsertionAtEnd();

				prtWrapper.InsertAlignmentRecall(alignName, measName, false);
				prtWrapper.InsertStartAlign("MANALIGN", string.Empty);
				prtWrapper.InsertRotateCircleAlign("MANCIR", "MANMIDP", PCDLRN.ENUM_AXIS_TYPE.X_AXIS, PCDLRN.ENUM_AXIS_TYPE.Z_AXIS);
				prtWrapper.InsertEndAlign();
				prtWrapper.InsertIfEndCommand();

				prtWrapper.InsertElseCommand();
				prtWrapper.InsertStartAlign("MANALIGN", "MANALIGN");
				// we preloaded this file, so set the pln, and cir to trans from there
				prtWrapper.InsertLevelAlign("MANPLN", PCDLRN.ENUM_AXIS_TYPE.Z_AXIS);
				// force to current MidP due to possible Manual move of MidPnt during measurement
				prtWrapper.InsertRotateCircleAlign("MANCIR", "MANMIDP", PCDLRN.ENUM_AXIS_TYPE.X_AXIS, PCDLRN.ENUM_AXIS_TYPE.Z_AXIS);

				// The origin is set in Z from the plane and in X and Y from the circle, after the
				// level and rotate steps that fix the axes.
				prtWrapper.InsertTransAlign("MANPLN", PCDLRN.ENUM_AXIS_TYPE.Z_AXIS);
				prtWrapper.InsertTransAlign("MANCIR", PCDLRN.ENUM_AXIS_TYPE.X_AXIS);
				prtWrapper.InsertTransAlign("MANCIR", PCDLRN.ENUM_AXIS_TYPE.Y_AXIS);
				prtWrapper.InsertEndAlign();
				prtWrapper.InsertElseEndCommand();
			}
			else
			{
				// Same IF/ELSE structure as the spur branch, but built on the MANMID point.
				prtWrapper.InsertConstMidPnt("MANMID", "MANPNT1", "MANPNT2");

				// now fix up insert to do auto|manual align stuff
				prtWrapper.SetInsertionAtEnd();
				prtWrapper.InsertVariableCommand("NO_STRING", "GETSETTING(\"LangStr(NO)\")");
				prtWrapper.InsertIfCommand("C1.INPUT==NO_STRING");
				prtWrapper.SetInsertionAtEnd();

				prtWrapper.InsertAlignmentRecall(alignName, measName, false);
				prtWrapper.InsertStartAlign("MANALIGN", string.Empty);
				prtWrapper.InsertRotateCircleAlign("MANCIR", "MANMID", PCDLRN.ENUM_AXIS_TYPE.X_AXIS, PCDLRN.ENUM_AXIS_TYPE.Z_AXIS);
				prtWrapper.InsertEndAlign();

				prtWrapper.InsertIfEndCommand();
				prtWrapper.InsertElseCommand();
				prtWrapper.InsertStartAlign("MANALIGN", "MANALIGN");
				// we preloaded this file, so set the pln, and cir to trans from there
				prtWrapper.InsertLevelAlign("MANPLN", PCDLRN.ENUM_AXIS_TYPE.Z_AXIS);
				// force to current MidP due to possible Manual move of MidPnt during measurement
				prtWrapper.InsertRotateCircleAlign("MANCIR", "MANMID", PCDLRN.ENUM_AXIS_TYPE.X_AXIS, PCDLRN.ENUM_AXIS_TYPE.Z_AXIS);
				// translate back to original planes and original plunge
				prtWrapper.InsertTransAlign("MANPLN", PCDLRN.ENUM_AXIS_TYPE.Z_AXIS);
				prtWrapper.InsertTransAlign("MANCIR", PCDLRN.ENUM_AXIS_TYPE.X_AXIS);
				prtWrapper.InsertTransAlign("MANCIR", PCDLRN.ENUM_AXIS_TYPE.Y_AXIS);
				prtWrapper.InsertEndAlign();
				prtWrapper.InsertElseEndCommand();

				// Rotate the alignment to clock it with the Zplus
				string tempString = string.Format(CultureInfo.InvariantCulture, "(MANMID.Z - {0:F4}) * TAN({1:F4})",
					measData.measFeatures.featPitch.MeasZCoord, -tempHelix * DEG2RAD);
				// OFFSETV is the arc length the helix shifts along the pitch circle between
				// MANMID's height and the measured pitch Z. For example, a right-hand 20° helix
				// gives TAN(0.3491), about 0.364, so a height difference of 10 yields OFFSETV of
				// about 3.64. Invariant culture with F4 keeps '.' as the decimal separator in the
				// command text on every locale.
				prtWrapper.InsertVariableCommand("OFFSETV", tempString);
 
				// The arc offset becomes a rotation angle in degrees using the pitch radius;
				// 57.29577951 is 180/π. Continuing the example, with a pitch diameter of 50 the
				// radius is 25, ATAN(3.64/25) is about 0.1446 rad, and ROTA comes to about 8.28°.
				tempString = string.Format(CultureInfo.InvariantCulture, "ATAN(OFFSETV/{0:F4}) * 57.29577951",
					basicParams.PitchCircleDiam / 2.0);
				prtWrapper.InsertVariableCommand("ROTA", tempString);
 
				prtWrapper.SetInsertionAtEnd();
				prtWrapper.InsertStartAlign("MANALIGN", string.Empty);
				// This third MANALIGN block clocks the part by ROTA about ZPLUS, and it is
				// inserted after the IF/ELSE so that both branches receive it.
				prtWrapper.InsertRotateOffsetAlign("ZPLUS", "ROTA");
				prtWrapper.InsertEndAlign();
				prtWrapper.SetInsertionAtEnd();
			}

			// The result does not reflect whether any insertion succeeded.
			return true;
		}

		/// <summary>
		/// Insert sequence into Part Program to add DCC Features
		/// and create Alignment
		/// </summary>
		/// <returns>Always true</returns>
		public bool AddDCCFeaturesAndAlignExtern(bool Out, bool WShft)
		{
			// The main form is read here even though nothing below uses it.
			FormMain main = (FormMain)(MdiParent);

			// The tip vector starts as +Z (0, 0, 1) for the first tip selection. It is overwritten
			// by GetProbeVector only when a second tip command is needed.
			double[] TipVector = new double[3];

			prtWrapper.SetInsertionAtEnd();
			prtWrapper.InsertManDCCMode(SpiralBevelGear.Lib.ManualDCCMode.DCC);
			// Both clearance-plane values refer to the CLEARHEIGHT variable rather than fixed
			// numbers.
			prtWrapper.InsertClearPlane(0, "CLEARHEIGHT", 0, "CLEARHEIGHT", true, true);

			TipVector[0] = 0.0;
			TipVector[1] = 0.0;
			TipVector[2] = 1.0;

			// A tip command and a clearance-plane move are inserted only when multiple tips are
			// enabled. Otherwise the features are measured with whatever tip is already active.
			if(chkUseMultipleTips.Checked)
			{
				prtWrapper.InsertTipCommand(TipVector, chkProbeHasWrist.Checked, false);
				prtWrapper.InsertClearPlaneMove();
			}

			// All alignment steps depend on CreateFeatures succeeding. The Out and WShft flags are
			// passed straight through to it, with 1.0 as its first argument.
			if(CreateFeatures(1.0, Out, WShft))
			{
				//Create the base midpoint for construction
				prtWrapper.InsertConstMidPnt("DCCMIDP", "INITPNT1", "INITPNT2");
				prtWrapper.SetInsertionAtEnd();

				// The first DCCALIGN levels to the DCC plane, rotates the X axis through DCCCIR
				// toward midpoint DCCMIDP of INITPNT1 and INITPNT2, and sets the origin from the
				// plane (Z) and the circle (X, Y).
				prtWrapper.InsertStartAlign("DCCALIGN", string.Empty);
				prtWrapper.InsertLevelAlign("DCCPLN", PCDLRN.ENUM_AXIS_TYPE.Z_AXIS);
				prtWrapper.InsertRotateCircleAlign("DCCCIR", "DCCMIDP", PCDLRN.ENUM_AXIS_TYPE.X_AXIS, PCDLRN.ENUM_AXIS_TYPE.Z_AXIS);
				prtWrapper.InsertTransAlign("DCCPLN", PCDLRN.ENUM_AXIS_TYPE.Z_AXIS);
				prtWrapper.InsertTransAlign("DCCCIR", PCDLRN.ENUM_AXIS_TYPE.X_AXIS);
				prtWrapper.InsertTransAlign("DCCCIR", PCDLRN.ENUM_AXIS_TYPE.Y_AXIS);
				prtWrapper.InsertEndAlign();
				prtWrapper.SetInsertionAtEnd();

				// Outside keyway mode, a second pair of alignment points refines the rotation. The
				// same DCCALIGN name is reused, so the second alignment follows the first in the
				// program.
				if(!Keyway)
				{
					if(chkUseMultipleTips.Checked)
					{
						// GetProbeVector fills TipVector by reference, replacing the +Z default
						// before the second tip command.
						GetProbeVector(ref TipVector);
						prtWrapper.InsertTipCommand(TipVector, chkProbeHasWrist.Checked, false);
					}

					// CreateAlignPnts with prefix "DCCPNT" must yield features named DCCPNT1 and
					// DCCPNT2, because the midpoint construction below refers to those exact
					// names.
					CreateAlignPnts("DCCPNT", false);
					// DCCMIDP2 replaces DCCMIDP as the rotation target, while the level and
					// translation steps stay on the same plane and circle.
					prtWrapper.InsertConstMidPnt("DCCMIDP2", "DCCPNT1", "DCCPNT2");
					prtWrapper.SetInsertionAtEnd();

					prtWrapper.InsertStartAlign("DCCALIGN", string.Empty);
					prtWrapper.InsertLevelAlign("DCCPLN", PCDLRN.ENUM_AXIS_TYPE.Z_AXIS);
					prtWrapper.InsertRotateCircleAlign("DCCCIR", "DCCMIDP2", PCDLRN.ENUM_AXIS_TYPE.X_AXIS, PCDLRN.ENUM_AXIS_TYPE.Z_AXIS);
					prtWrapper.InsertTransAlign("DCCPLN", PCDLRN.ENUM_AXIS_TYPE.Z_AXIS);
					prtWrapper.InsertTransAlign("DCCCIR", PCDLRN.ENUM_AXIS_TYPE.X_AXIS);
					prtWrapper.InsertTransAlign("DCCCIR", PCDLRN.ENUM_AXIS_TYPE.Y_AXIS);
					prtWrapper.InsertEndAlign();
					prtWrapper.SetInsertionAtEnd();
				}

				// The closing clearance-plane move runs whether or not the keyway refinement was
				// added.
				prtWrapper.InsertClearPlaneMove();
			}

			// True is returned even when CreateFeatures fails and no alignment is inserted.
			return true;
		}
		#endregion
	}
}
