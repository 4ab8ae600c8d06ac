/*
 * Declares the state of a Windows Forms dialog: fields for its group boxes, labels, radio buttons,
 * check boxes, combo boxes, numeric spinners, picture boxes, buttons and InputTextBox inputs, set
 * out in regions for basic, pitch, profile, helix and tip/root parameters, report plot information
 * and analysis settings. Public fields let other classes read and set the controls and the plain
 * values directly, while private fields can be reached only inside this partial class. The
 * constructor runs InitializeComponent as its only step. A private helper splits one
 * semicolon-separated string and copies its pieces into the four teeth-number combo boxes for
 * profile, helix, root and tip.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.ComponentModel;
using System.Windows.Forms;

using RalraNor.Gear.CylinderGear.Lib;

namespace RalraNor.Gear {
	public partial class FormCYGDefine : Form	{

        #region Variable Declarations
        #region Basic Params
        /// <summary>
        /// None of the control fields in this and the following regions has an initializer, so by
        /// C# rules each holds null until something assigns it, and reading a member of one before
        /// then throws NullReferenceException. That holds for the public fields too, which any
        /// class holding the form can reach.
        /// </summary>
        public System.Windows.Forms.GroupBox grpUnit;
        public System.Windows.Forms.RadioButton rdoMM;
        public System.Windows.Forms.RadioButton rdoInch;
        public System.Windows.Forms.GroupBox grpQualStandard;
        public System.Windows.Forms.RadioButton rdoAGMA;
        public System.Windows.Forms.RadioButton rdoDIN;
        public System.Windows.Forms.RadioButton rdoISO;
        public System.Windows.Forms.RadioButton rdoJIS;
        public System.Windows.Forms.Label lblGrade;
        public System.Windows.Forms.GroupBox grpOrientation;
        public System.Windows.Forms.RadioButton rdoExtGear;
        public System.Windows.Forms.RadioButton rdoIntGear;
        public System.Windows.Forms.GroupBox grpHelixDirection;
        public System.Windows.Forms.RadioButton rdoRightHelix;
        public System.Windows.Forms.RadioButton rdoLeftHelix;
        public System.Windows.Forms.RadioButton rdoSpur;
        public System.Windows.Forms.Label lblCYGTeethNumber;
        public System.Windows.Forms.Label lblCYGPressAngle;
        public System.Windows.Forms.Label lblCYGFaceWidth;
        public System.Windows.Forms.Label lblHelixAng;
        public System.Windows.Forms.Label lblCYGAddenModifier;
        public System.Windows.Forms.Label lblCYGNormModule;
        #endregion

        #region Messages
        /// <summary>
        /// Private and null at construction, so only code in this partial class can set it, and any
        /// use has to cope with the null it holds until then.
        /// </summary>
        private Form parentForm = null;
        #endregion

        #region Pitch Params
        public System.Windows.Forms.GroupBox grpCYGPitchEval;
        public System.Windows.Forms.Label lblCYGPitchEvalTolRunout;
        public System.Windows.Forms.Label lblCYGPitchEvalTolAdjError;
        public System.Windows.Forms.Label lblCYGPitchEvalTolIndError;
        public System.Windows.Forms.Label lblCYGPitchEvalTolCumError;
        public System.Windows.Forms.Label lblCYGPlotMagnRunoutErr;
        public System.Windows.Forms.Label lblCYGPlotMagnPitchErr;
        public System.Windows.Forms.Label lblCYGPitchEvalThickMax;
        public System.Windows.Forms.Label lblCYGPitchEvalThickMin;
        public System.Windows.Forms.Label lblCYGPitchEvalThickNominal;
        public System.Windows.Forms.GroupBox grpCYGPitchMeas;
        public System.Windows.Forms.Label lblCYGPitchMeasDiam;
        public System.Windows.Forms.Label lblCYGPitchMeasZCoord;
        public System.Windows.Forms.Label lblCYGPitchEvalMaxDimOverBall;
        public System.Windows.Forms.Label lblCYGPitchEvalMinDimOverBall;
        public System.Windows.Forms.Label lblCYGPitchEvalBallSize;
        public System.Windows.Forms.CheckBox chkPitchDrawGridLine;
        #endregion

        #region Profile Params
        public System.Windows.Forms.GroupBox grpCYGProfileEval;
        public System.Windows.Forms.Label lblCYGProfileEvalTolProfError;
        public System.Windows.Forms.CheckBox chkCYGProfileEvalCrown;
        public System.Windows.Forms.Label lblCYGProfileEvalMinCrown;
        public System.Windows.Forms.Label lblCYGProfileEvalMaxCrown;
        public System.Windows.Forms.Label lblCYGProfileEvalTolFormDev;
        public System.Windows.Forms.Label lblCYGProfileEvalTolTotalDev;
        public System.Windows.Forms.Label lblCYGProfileEvalTolAngDev;
        public System.Windows.Forms.Label lblCYGProfileEvalMagnRange;
        public System.Windows.Forms.Label lblCYGProfileEvalMagnDev;
        public System.Windows.Forms.Label lblCYGProfileEvalEndRange;
        public System.Windows.Forms.Label lblCYGProfileEvalStartRange;
        public System.Windows.Forms.GroupBox grpCYGProfileMeas;
        public System.Windows.Forms.Label lblCYGProfileMeasZCoord;
        public System.Windows.Forms.Label lblCYGProfileMeasEndDiam;
        public System.Windows.Forms.Label lblCYGProfileMeasTeethNumber;
        public System.Windows.Forms.Label lblCYGProfileMeasStartDiam;
        public System.Windows.Forms.GroupBox grpProfReportSettingg;
        public System.Windows.Forms.CheckBox chkProfDrawGridLine;
        #endregion

        #region Helix Params
        public System.Windows.Forms.GroupBox grpCYGHelixEval;
        public System.Windows.Forms.Label lblCYGHelixEvalTolLeadError;
        public System.Windows.Forms.CheckBox chkCYGHelixEvalCrown;
        public System.Windows.Forms.Label lblCYGHelixEvalMaxCrown;
        public System.Windows.Forms.Label lblCYGHelixEvalMinCrown;
        public System.Windows.Forms.Label lblCYGHelixEvalTolFormDev;
        public System.Windows.Forms.Label lblCYGHelixEvalTolTotalDev;
        public System.Windows.Forms.Label lblCYGHelixEvalTolAngDev;
        public System.Windows.Forms.Label lblCYGHelixEvalMagnRange;
        public System.Windows.Forms.Label lblCYGHelixEvalMagnDev;
        public System.Windows.Forms.Label lblCYGHelixEvalEndRange;
        public System.Windows.Forms.Label lblCYGHelixEvalStartRange;
        public System.Windows.Forms.GroupBox grpCYGHelixMeas;
        public System.Windows.Forms.Label lblCYGHelixMeasDiam;
        public System.Windows.Forms.Label lblCYGHelixMeasEndZCoord;
        public System.Windows.Forms.Label lblCYGHelixMeasTeethNumber;
        public System.Windows.Forms.Label lblCYGHelixMeasStartZCoord;
        public System.Windows.Forms.GroupBox grpHelixReportSetting;
        public System.Windows.Forms.CheckBox chkHelixDrawGridLine;
        #endregion

        #region TipRoot Params
        public System.Windows.Forms.GroupBox grpCYGRootCircleMeasParams;
        public System.Windows.Forms.Label lblCYGRootLowerTol;
        public System.Windows.Forms.Label lblCYGRootUpperTol;
        public System.Windows.Forms.Label lblCYGRootDiam;
        public System.Windows.Forms.Label lblCYGRootTeethNumber;
        public System.Windows.Forms.Label lblCYGRootZCoord;
        public System.Windows.Forms.GroupBox grpCYGTipCircleMeasParams;
        public System.Windows.Forms.Label lblCYGTipLowerTol;
        public System.Windows.Forms.Label lblCYGTipUpperTol;
        public System.Windows.Forms.Label lblCYGTipDiam;
        public System.Windows.Forms.Label lblCYGTipTeethNumber;
        public System.Windows.Forms.Label lblCYGTipZCoord;
        #endregion

        #region Report Plot Information
        /// <summary>
        /// Unlike most controls in this class, these labels are private, while the text boxes
        /// declared further down for the same report items, such as txtDateTime and txtMachineID,
        /// are public.
        /// </summary>
        private System.Windows.Forms.GroupBox grpPlotInformation;
        private System.Windows.Forms.Label lblDateTime;
        private System.Windows.Forms.Label lblMachineID;
        private System.Windows.Forms.Label lblInspector;
        private System.Windows.Forms.Label lblNotation;
        private System.Windows.Forms.Label lblProgNo;
        private System.Windows.Forms.Label lblSerialNumber;
        private System.Windows.Forms.Label lblDrawingNo;
        private System.Windows.Forms.Label lblPartMachineNo;
        #endregion

        /// <summary>
        /// Six tab pages and their TabControl, all public, so other classes can read or change the
        /// selected page through tabCtrlParams, subject to the same null rule as the other
        /// controls.
        /// </summary>
        public System.Windows.Forms.TabPage tabPageParams;
        public System.Windows.Forms.TabPage tabPagePitch;
        public System.Windows.Forms.TabPage tabPageProfile;
        public System.Windows.Forms.TabPage tabPageHelix;
        public System.Windows.Forms.TabPage tabPageTipRoot;
        public System.Windows.Forms.TabPage tabPageAnalysisSetup;
        public System.Windows.Forms.TabControl tabCtrlParams;

        /// <summary>
        /// Four public check boxes, one each for the pitch, helix, tip/root and profile groups; any
        /// class holding the form can read or set their Checked state directly.
        /// </summary>
        public System.Windows.Forms.CheckBox chkCYGPitchMeasureNow;
        public System.Windows.Forms.CheckBox chkCYGHelixMeasureNow;
        public System.Windows.Forms.CheckBox chkCYGTipRootMeasureNow;
        public System.Windows.Forms.CheckBox chkCYGProfileMeasureNow;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;


        //Define Analysis Setting
        public System.Windows.Forms.Button btnEditIntervals;
        public System.Windows.Forms.Label lblSegmentRange;
        public System.Windows.Forms.GroupBox grpSegSetting;

        private System.Windows.Forms.Button btnPitchCalcTol;
        private System.Windows.Forms.Button btnProfileCalcTol;
        private System.Windows.Forms.Button btnHelixCalcTol;
        private System.Windows.Forms.Button btnApply;
        public System.Windows.Forms.CheckBox chkProfileDrawKChart;
        public System.Windows.Forms.CheckBox chkHelixDrawKChart;
        public System.Windows.Forms.GroupBox grpPitchReportSetting;

        private System.Windows.Forms.SplitContainer splitContainer1;
        
        #endregion

        /// <summary>
        /// Private container field that starts null; only this partial class can assign it or
        /// dispose what it holds.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox grpBasicParams;
        public System.Windows.Forms.CheckBox chkCYGPitchEvalSpanOverTeeth;
        public System.Windows.Forms.CheckBox chkCYGPitchEvalDimOverBalls;
        public System.Windows.Forms.CheckBox chkCYGPitchEvalThickSpaceWidth;
        public System.Windows.Forms.GroupBox grpDimOverBalls;
        public System.Windows.Forms.GroupBox grpThicknessSpaceWidth;
        public System.Windows.Forms.GroupBox grpSpanOverTeeth;
        public System.Windows.Forms.Label lblSpanTeeth;
        public System.Windows.Forms.Label lblSpanMax;
        public System.Windows.Forms.Label lblSpanMin;
        /// <summary>
        /// Both of these NumericUpDown controls report Value as a decimal kept between their
        /// Minimum and Maximum, so code that needs an int or a double has to convert it.
        /// </summary>
        public System.Windows.Forms.NumericUpDown numCYGPitchEvalNumberSpanOverTeeth;
        public System.Windows.Forms.Label label1;
        public System.Windows.Forms.NumericUpDown numCYGPitchEvalKValue;
        public System.Windows.Forms.GroupBox grpHelixAng;
        private System.Windows.Forms.GroupBox grpCompleteGear;
        public System.Windows.Forms.RadioButton rdoCompleteGearNo;
        public System.Windows.Forms.RadioButton rdoCompleteGearYes;
        private System.Windows.Forms.PictureBox picCYGParams;
        private System.Windows.Forms.PictureBox picCYGPitch;
        private System.Windows.Forms.PictureBox picCYGProfile;
        private System.Windows.Forms.PictureBox picCYGLead;
        private System.Windows.Forms.PictureBox picCYGTipRootCircle;
        private System.Windows.Forms.PictureBox picCYGReport;
        private System.Windows.Forms.PictureBox picAGMA;
        private System.Windows.Forms.PictureBox picDIN;
        private System.Windows.Forms.PictureBox picJIS;
        private System.Windows.Forms.PictureBox picISO;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Label lblProfileSep1;
        private System.Windows.Forms.Label lblHelixSep1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnImport;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.PictureBox picCYGParamsIn;
        private System.Windows.Forms.PictureBox picCYGPitchInner;
        private System.Windows.Forms.PictureBox picCYGTipRootCircleInner;
        private System.Windows.Forms.PictureBox picCYGProfileInner;
        private System.Windows.Forms.PictureBox picCYGLeadInner;
        private System.Windows.Forms.Label lblCYGProfileFlanks;
        public System.Windows.Forms.ComboBox cboCYGProfileFlanks;
        private System.Windows.Forms.Label lblCYGHelixFlanks;
        public System.Windows.Forms.ComboBox cboCYGHelixFlanks;
        private System.Windows.Forms.Label lblfHaUpper;
        private System.Windows.Forms.Label lblfHaLower;
        private System.Windows.Forms.Label lblFaLower;
        private System.Windows.Forms.Label lblFaUpper;
        private System.Windows.Forms.Label lblffaLower;
        private System.Windows.Forms.Label lblffaUpper;
        private System.Windows.Forms.Label lblVphiLower;
        private System.Windows.Forms.Label lblVphiUpper;
        private System.Windows.Forms.Label lblfHBLower;
        private System.Windows.Forms.Label lblfHBUpper;
        private System.Windows.Forms.Label lblffBLower;
        private System.Windows.Forms.Label lblffBUpper;
        private System.Windows.Forms.Label lblFBLower;
        private System.Windows.Forms.Label lblFBUpper;
        private System.Windows.Forms.Label lblVpsiLower;
        private System.Windows.Forms.Label lblVpsiUpper;
        private System.Windows.Forms.Label lblfptLower;
        private System.Windows.Forms.Label lblfptUpper;
        private System.Windows.Forms.Label lblFpkLower;
        private System.Windows.Forms.Label lblFpkUpper;
        private System.Windows.Forms.Label lblFpLower;
        private System.Windows.Forms.Label lblFpUpper;
        private System.Windows.Forms.Label lblFrLower;
        private System.Windows.Forms.Label lblFrUpper;
        private System.Windows.Forms.Label lblfuLower;
        private System.Windows.Forms.Label lblfuUpper;
        private System.Windows.Forms.Label lblCYGProfileOnlyAGMA;
        private System.Windows.Forms.Label lblCYGHelixAGMAOnly;
        public System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Button btnDefParamsPitch;
        private System.Windows.Forms.Button btnDefParamsProfile;
        private System.Windows.Forms.Button btnDefParamsHelix;
        private System.Windows.Forms.Button btnDefParamsTipRootCir;
        public System.Windows.Forms.Button btnKChartProfile;
        public System.Windows.Forms.Button btnKChartLead;
        /// <summary>
        /// Four public teeth-number combo boxes that AddComboItemForTeethNumberList fills from one
        /// shared string; that helper only appends, so entries already present stay in place.
        /// </summary>
        public System.Windows.Forms.ComboBox cboCYGProfileTeethNumber;
        public System.Windows.Forms.ComboBox cboCYGHelixTeethNumber;
        public System.Windows.Forms.ComboBox cboCYGRootTeethNumber;
        public System.Windows.Forms.ComboBox cboCYGTipTeethNumber;
        private System.Windows.Forms.ToolTip toolTip;
        /// <summary>
        /// ErrorProvider is the standard WinForms component that shows an error icon beside a
        /// control once SetError is given a non-empty message. Because the field is private, only
        /// this partial class can raise or clear such marks.
        /// </summary>
        private System.Windows.Forms.ErrorProvider errorProvider;
        public TalroTor.InputTextBox txtCYGTeethNumber;
        public TalroTor.InputTextBox txtCYGPressAngle;
        public TalroTor.InputTextBox txtCYGAddenModifier;
        public TalroTor.InputTextBox txtCYGFaceWidth;
        public TalroTor.InputTextBox txtCYGNormModule;
        public TalroTor.InputTextBox txtGrade;
        public TalroTor.InputTextBox txtHelixAngle;
        public TalroTor.InputTextBox txtCYGPitchMeasZCoord;
        public TalroTor.InputTextBox txtCYGPitchMeasDiam;
        public TalroTor.InputTextBox txtCYGPitchEvalThickMax;
        public TalroTor.InputTextBox txtCYGPitchEvalThickMin;
        public TalroTor.InputTextBox txtCYGPitchEvalThickNominal;
        public TalroTor.InputTextBox txtCYGPitchEvalMaxDimOverBall;
        public TalroTor.InputTextBox txtCYGPitchEvalMinDimOverBall;
        public TalroTor.InputTextBox txtCYGPitchEvalBallSize;
        public TalroTor.InputTextBox txtCYGPitchEvalTolRunout;
        public TalroTor.InputTextBox txtCYGPitchEvalTolAdjError;
        public TalroTor.InputTextBox txtCYGPitchEvalTolIndError;
        public TalroTor.InputTextBox txtCYGPitchEvalTolCumError;
        public TalroTor.InputTextBox txtCYGPlotMagnRunoutErr;
        public TalroTor.InputTextBox txtCYGPlotMagnPitchErr;
        public TalroTor.InputTextBox txtCYGProfileEvalTolProfError;
        public TalroTor.InputTextBox txtCYGProfileEvalMinCrown;
        public TalroTor.InputTextBox txtCYGProfileEvalMaxCrown;
        public TalroTor.InputTextBox txtCYGProfileEvalTolFormDev;
        public TalroTor.InputTextBox txtCYGProfileEvalTolTotalDev;
        public TalroTor.InputTextBox txtCYGProfileEvalTolAngDev;
        public TalroTor.InputTextBox txtCYGProfileEvalMagnRange;
        public TalroTor.InputTextBox txtCYGProfileEvalMagnDev;
        public TalroTor.InputTextBox txtCYGProfileEvalEndRange;
        public TalroTor.InputTextBox txtCYGProfileEvalStartRange;
        public TalroTor.InputTextBox txtCYGProfileMeasZCoord;
        public TalroTor.InputTextBox txtCYGProfileMeasEndDiam;
        public TalroTor.InputTextBox txtCYGProfileMeasStartDiam;
        public TalroTor.InputTextBox txtCYGHelixEvalTolLeadError;
        public TalroTor.InputTextBox txtCYGHelixEvalMaxCrown;
        public TalroTor.InputTextBox txtCYGHelixEvalMinCrown;
        public TalroTor.InputTextBox txtCYGHelixEvalTolFormDev;
        public TalroTor.InputTextBox txtCYGHelixEvalTolTotalDev;
        public TalroTor.InputTextBox txtCYGHelixEvalTolAngDev;
        public TalroTor.InputTextBox txtCYGHelixEvalMagnRange;
        public TalroTor.InputTextBox txtCYGHelixEvalMagnDev;
        public TalroTor.InputTextBox txtCYGHelixEvalEndRange;
        public TalroTor.InputTextBox txtCYGHelixEvalStartRange;
        public TalroTor.InputTextBox txtCYGHelixMeasDiam;
        public TalroTor.InputTextBox txtCYGHelixMeasEndZCoord;
        public TalroTor.InputTextBox txtCYGHelixMeasStartZCoord;
        public TalroTor.InputTextBox txtCYGRootLowerTol;
        public TalroTor.InputTextBox txtCYGRootUpperTol;
        public TalroTor.InputTextBox txtCYGRootDiam;
        public TalroTor.InputTextBox txtCYGRootZCoord;
        public TalroTor.InputTextBox txtCYGTipLowerTol;
        public TalroTor.InputTextBox txtCYGTipUpperTol;
        public TalroTor.InputTextBox txtCYGTipDiam;
        public TalroTor.InputTextBox txtCYGTipZCoord;
        public TalroTor.InputTextBox txtDateTime;
        public TalroTor.InputTextBox txtMachineID;
        public TalroTor.InputTextBox txtInspector;
        public TalroTor.InputTextBox txtSerialNumber;
        public TalroTor.InputTextBox txtNotation;
        public TalroTor.InputTextBox txtPartNumber;
        public TalroTor.InputTextBox txtDrawingNo;
        public TalroTor.InputTextBox txtPartMachineNo;
        public TalroTor.InputTextBox txtPartialTeethRange;
        public TalroTor.InputTextBox txtCYGPitchEvalMaxSpanOverTeeth;
        public TalroTor.InputTextBox txtCYGPitchEvalMinSpanOverTeeth;
        public TalroTor.InputTextBox txtCYGPitchEvalTolCumKTeethPitchError;
        public TalroTor.InputTextBox txtCYGProfileTeethList;
        public TalroTor.InputTextBox txtCYGHelixTeethList;
        public TalroTor.InputTextBox txtCYGRootTeethList;
        public TalroTor.InputTextBox txtCYGTipTeethList;

        private TableLayoutPanel tableLayoutPanel2;
        private TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// Starts true rather than false; it is private, so only this partial class can change it.
        /// </summary>
        private bool isDirty = true;

        /// <summary>
        /// Public and without an initializer, so it holds null until assigned; code that reads its
        /// members must assign it first or check for null. The same holds for KChartSettingLead
        /// below.
        /// </summary>
        public CYGKChartProfile KChartSettingProfile;

        public CYGKChartLead KChartSettingLead;

		/// <summary>
		/// Public flag that starts false. As a plain field, any class holding the form may set or
		/// read it, and the form gets no notice when it changes.
		/// </summary>
		public bool InvalidInput=false;
		/// <summary>
		/// useCustomRefLine goes with CP1, CP2 and RefLineTol below. All three doubles start at
		/// -99999, the same starting value as the four profile-tip doubles, and as public fields
		/// any code holding the form can write them.
		/// </summary>
		public bool useCustomRefLine=false;
		public double CP1=-99999;
		public double CP2=-99999;
		public double RefLineTol=-99999;

		/// <summary>
		/// useProfileTipModified goes with DiamOD, DiamA, TotalProfileTipTol and
		/// OffsetProfileTipTol. The flag starts false, and the four doubles start at -99999, so
		/// code that reads them sees -99999 until someone assigns them.
		/// </summary>
		public bool useProfileTipModified=false;
		public double DiamOD=-99999;
		public double DiamA=-99999;
		public double TotalProfileTipTol=-99999;
		public double OffsetProfileTipTol=-99999;

		/// <summary>
		/// InitializeComponent is the only step, so when construction ends every field keeps its
		/// declared starting value, for example isDirty true and CP1 -99999, unless
		/// InitializeComponent assigns it.
		/// </summary>
		public FormCYGDefine()  {
			InitializeComponent();
            
		}


        /// <summary>
        /// Splits strAxisValue on ';' and appends the pieces to the profile, helix, root and tip
        /// teeth-number combo boxes, in that order, so all four get the same new entries. Example:
        /// "1;5;9" adds "1", "5" and "9" to each box. Pieces are neither trimmed nor checked: "1;
        /// 5" adds " 5", a trailing ';' adds an empty item, an empty string adds one empty item,
        /// and a null string throws NullReferenceException before any box changes.
        /// </summary>
        private void AddComboItemForTeethNumberList(string strAxisValue)
        {
            // Split runs once per box, so each ComboBox receives its own array. AddRange appends
            // without clearing, so calling the method twice with "1;5" leaves "1", "5", "1", "5"
            // in each box. If a later box throws, for example because it is still null, the boxes
            // before it keep their new items.
            cboCYGProfileTeethNumber.Items.AddRange(strAxisValue.Split(';'));
            cboCYGHelixTeethNumber.Items.AddRange(strAxisValue.Split(';'));
            cboCYGRootTeethNumber.Items.AddRange(strAxisValue.Split(';'));
            cboCYGTipTeethNumber.Items.AddRange(strAxisValue.Split(';'));
        }
    }
}
