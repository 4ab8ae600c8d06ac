/*
 * Holds an MDI child dialog that collects the settings for measuring the master flanks of a bevel
 * gear, stores them on the first gear of the main form, and drives point taking through PCDLRN
 * automation events. Each text field marks its own validity in its Tag, and ValidateAll turns
 * those flags into the enabled state of the Measure button. OnApply converts every field into
 * main.mesBevel.measParams and featMasterFlank. Teeth lists move between a short form with ranges
 * ("3-5,9") and a long comma form ("3,4,5,9"). Most shared state lives on FormMain, reached
 * through MdiParent, so MdiParent must be set before any handler runs.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.InteropServices;
using System.Resources;

using PCDLRN;
using Application = System.Windows.Forms.Application;

namespace RalraNor.Gear
{
	/// <summary>
	/// Summary description for FormBVGMasterFlankDataMeasurement.
	/// </summary>
	public partial class FormBVGMasterFlankDataMeasurement : System.Windows.Forms.Form
	{
        #region Control Declaration

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblCheckDist;
        public System.Windows.Forms.Label lblCheckDistUnit;
        private System.Windows.Forms.Button btnBrowseAln;
        private System.Windows.Forms.GroupBox grpAlignment;
        private System.Windows.Forms.Label lblAlignmentFile;
        private System.Windows.Forms.Label label4;
        public System.Windows.Forms.Label lblFlyRad;
        public System.Windows.Forms.Label lblFlyRadUnit;
        private System.Windows.Forms.Label lblPercentMoveSpeed, lblPercentTouchSpeed;
        public System.Windows.Forms.Label lblPrehitUnit;
        public System.Windows.Forms.CheckBox chkMoveOut;
        private System.Windows.Forms.Label lblMovementSpeed, lblMeasurementSpeed;
        /// <summary>
        /// Every InputTextBox that is wired to txtMeasParams_TextChanged keeps a bool in its Tag
        /// that means "filled in". ValidateAll casts each Tag straight to bool, so each of these
        /// Tags has to hold a bool.
        /// </summary>
        public RalraNor.TalroTor.InputTextBox txtCheckDist;
        public RalraNor.TalroTor.InputTextBox txtAngleA, txtClearanceDist;
        private OpenFileDialog openProgFileDialog;
        public RalraNor.TalroTor.InputTextBox txtFlyRad, txtTouchSpeed, txtMoveSpeed;
        private OpenFileDialog openFileDlgAlignment;
        private OpenFileDialog openFileDlgProbe;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button btnCancel;
        public System.Windows.Forms.Button btnMeasure;
        public System.Windows.Forms.Button btnApply;
        public System.Windows.Forms.CheckBox chkProbeHasWrist;
        public RalraNor.TalroTor.InputTextBox txtRetractDist;
        private System.Windows.Forms.Label label3;
        public System.Windows.Forms.CheckBox chkUseMultipleTips;
        private System.Windows.Forms.Label lblAngleA;
        private System.Windows.Forms.Button btnBrowsePrb;
        private System.Windows.Forms.SplitContainer splitContainer1;
        public System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.GroupBox grpProbe;
        private System.Windows.Forms.Label lblProbeFile;
        private System.Windows.Forms.GroupBox grpMotion;
        public RalraNor.TalroTor.InputTextBox txtPrehitDist;
        private System.Windows.Forms.Label lblRetractDist, lblPrehitDist;
        public System.Windows.Forms.CheckBox chkFlyMode;
        public System.Windows.Forms.Label lblChangeProbeHeight, lblRetractUnit;
        public RalraNor.TalroTor.InputTextBox txtChangeProbeHeight;
        private System.Windows.Forms.Label lblChangePrbHeight;
        private System.Windows.Forms.Label lblClearanceDist;
        public System.Windows.Forms.Label lblSafeHeight;
        private System.Windows.Forms.GroupBox grpMasterFlankFile;
        private System.Windows.Forms.Label lblSaveGleasonFile;
        private System.Windows.Forms.Button btnMasterFlankGleasonFileSave;
        private TabPage tabPageCVFlank;
        public Label lblLineRefPointConvex;
        public Label lblColumnRefPointConvex;
        public Label lblMasterLinesNumConvex;
        public Label lblMasterColumnsNumConvex;
        private TabPage tabPageCCFlank;
        public Label lblLineRefPointConcave;
        public Label lblColumnRefPointConcave;
        public Label lblMasterLinesNumConcave;
        public Label lblMasterColumnsNumConcave;
        private Label label1;
        public Label lblMasterFlankMeasTeethNumber;
        /// <summary>
        /// OnApply maps index 0, 1 and 2 to both flanks, the convex flank and the concave flank. If
        /// nothing is selected (index -1), the stored flank mode is left as it was.
        /// </summary>
        public ComboBox cboMasterFlankSelection;
        public Label lblFlankSelection;
        public RalraNor.TalroTor.InputTextBox txtAlignmentFile;
        public RalraNor.TalroTor.InputTextBox txtProbeFile;
        public RalraNor.TalroTor.InputTextBox txtMasterFlankGleasonFileName;
        public RalraNor.TalroTor.InputTextBox txtMasterFlankTeethNumbers;
        public TabControl tabControlFlankSetting;
        public NumericUpDown numMasterLinesNumConvex;
        public NumericUpDown numMasterColumnsNumConvex;
        public NumericUpDown numMasterLineRefPointConvex;
        public NumericUpDown numMasterColumnRefPointConvex;
        public NumericUpDown numMasterColumnRefPointConcave;
        public NumericUpDown numMasterLineRefPointConcave;
        public NumericUpDown numMasterColumnsNumConcave;
        public NumericUpDown numMasterLinesNumConcave;
        private TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// CalcAndFillTeethNumberList compares the text of the selected item with the "All" and
        /// "Custom" resource strings. Any other item text is parsed as a count of teeth to spread
        /// around the gear.
        /// </summary>
        public ComboBox cboMasterFlankTeethNumber;
        #endregion
        #region Variable Declaration

        //master flank measurement wizard form
		private FormMasterFlankWizard frmManual3By3 = null;

        /// <summary>
        /// This is the master flank settings object that OnApply fills and then attaches to the
        /// gear. It must be non-null before Apply is pressed, because OnApply dereferences it
        /// without a check.
        /// </summary>
        public SpiralBevelGear.Lib.MasterFlank featMasterFlank;
        /// <summary>
        /// ExecutingPartProgram runs this wrapper on a worker thread. It must wrap a loaded part
        /// program before ExecuteProcess is called.
        /// </summary>
        public PartProgramWrapper prtWrapper;
        /// <summary>
        /// SetPointOnlyMode, SetupInitialTipNameInWizardWindow and FillInTipListInWizardWindow read
        /// this part program. Those three methods fail if it is null.
        /// </summary>
        public PCDLRN.PartProgram actPartProgram;

        /// <summary>
        /// When this is true, cancelling or closing the dialog also closes the wizard window,
        /// provided the wizard exists.
        /// </summary>
        public bool isMasterFlanksBeingMeasured = true;

        /// <summary>
        /// The constructor copies the tooth count of the first gear into this field. Later changes
        /// to the gear do not update it.
        /// </summary>
        public int TotalTeethNum = 0;
        /// <summary>
        /// This selects which flank the wizard is collecting: 0 is the first flank, 1 is the
        /// second. actPartProgramStep1_OnAddObject switches it from 0 to 1 after nine points.
        /// </summary>
        public int MasterFlankType = 0;
        /// <summary>
        /// This counts the points taken on the current flank, from 1 to 9. It is reset to 0 when
        /// the wizard moves on to the second flank.
        /// </summary>
        public int PointCount = 0;
        public int Step1FlankCount = 0;
        public string FileName = "MasterGear.dat";
        /// <summary>
        /// This holds the active tip text from the wizard combo box, captured when the first point
        /// of the first flank arrives.
        /// </summary>
        public string currentTipName;

        #endregion
        #region DllImport Method

        /// <summary>
        /// This is a Win32 lookup of a top-level window by class name. SetPointOnlyMode uses it to
        /// find the measuring application window before it sends keystrokes.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "FindWindow")]
        private static extern int FindWindow(string _ClassName,string _WindowName);
        /// <summary>
        /// This brings the window found by FindWindow to the front, so that SendKeys delivers its
        /// keystrokes to that window.
        /// </summary>
        [DllImport("User32.dll")]
        public static extern int SetForegroundWindow(int hWnd);
        [DllImport("user32.dll")]
        public static extern int SetParent(int hWndChild, int hWndNewParent);
        [DllImport("user32.dll")]
        static extern long SetWindowPos(long hWnd, long hWndInsertAfter, long x, long y, long cx, long cy, long wFlagslong);

        #endregion

        /// <summary>
        /// The constructor needs the owning FormMain and reads main.bevelGears[0] as a BevelGear.
        /// An empty list or an element of another type throws here.
        /// </summary>
        public FormBVGMasterFlankDataMeasurement(FormMain main)
		{
            // MdiParent is set before anything else because every handler casts MdiParent back to
            // FormMain to reach shared state.
            this.MdiParent = (Form)main;
            //
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // The tooth count is fixed at construction for numMasterFlankTeethNum_ValueChanged.
            // OnApply and the teeth list methods instead re-read the count from the gear.
            this.TotalTeethNum = ((SpiralBevelGear.Lib.BevelGear)main.bevelGears[0]).BasicParams.ToothNum;
        }

        #region Calc Methods

        //O=0,5_1,2_'2.2' G=27 H=219 I=0 J=0 K=0 L32=3.56253 L33=32.55 L34=5
        public int[] CalcTeethNum(int teethNum)
        {
            // This returns four tooth numbers spaced a quarter of the gear apart. For 10 teeth the
            // step is 10/4 = 2 in integer division, which gives {1,3,5,7}. For 3 teeth the step is
            // 0, which gives {1,1,1,1}.
            int[] nums = new int[4];
            // With zero teeth, only the first slot is set, giving {1,0,0,0}.
            if (teethNum == 0)
            {
                nums[0] = 1;
                return nums;
            }

            int intStep = teethNum / 4;
            nums[0] = 1;
            nums[1] = 1 + intStep;
            nums[2] = 1 + 2 * intStep;
            // For any positive tooth count, 1 + 3*(n/4) is never greater than n, so this first
            // branch is the one taken. The else branch is reached only for a negative count.
            if (1 + 3 * intStep <= teethNum)
            {
                nums[3] = 1 + 3 * intStep;
            }
            else
            {
                nums[3] = teethNum;
            }

            return nums;
        }

        #endregion

        #region Form Control Methods

        /// <summary>
        /// This creates the automation application from its ProgID and keeps it hidden. The loaded
        /// and loading flags are set on FormMain in both outcomes. A failed start is signalled only
        /// by failLoadingPcdmis and a null pcdApplication.
        /// </summary>
        private void StartPcdmis()
        {
			FormMain mainFrm = (FormMain)this.MdiParent;
			Type t;
			object obj = null;
			try
			{
				// Type.GetTypeFromProgID returns null for an unregistered ProgID.
				// Activator.CreateInstance then throws on the null type, and that exception lands
				// in the catch below.
				t = Type.GetTypeFromProgID("PCDLRN.Application");
				obj = Activator.CreateInstance(t);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
				mainFrm.failLoadingPcdmis = true;
			}

			// The "as" cast leaves pcdApplication null when creation failed, so the Visible
			// assignment is guarded by the null check.
			mainFrm.pcdApplication = obj as PCDLRN.Application;
			if (mainFrm.pcdApplication != null)
				mainFrm.pcdApplication.Visible = false;

            mainFrm.isPcdmisLoaded = true;
            mainFrm.isPcdmisLoading = false;
        }

        /// <summary>
        /// Event handling routine:  called when checkbox is clicked to enable/disable use of multiple tips
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkUseMultipleTips_CheckedChanged(object sender, System.EventArgs e)
        {
            CheckBox chk = (CheckBox)sender;
            this.lblAngleA.Visible = chk.Checked;       // Shows/hides angle label when checkbox is clicked
            // Hiding the angle box also takes it out of the Measure check, because ValidateAll
            // looks at txtAngleA only while this checkbox is checked.
            this.txtAngleA.Visible = chk.Checked;       // Enables/disables ability to edit angle when checkbox is clicked

            // Any change to this setting marks the form as having unapplied edits by enabling
            // Apply.
            this.btnApply.Enabled = true;
        }

        /// <summary>
        /// Event handling routine: When the number of teeth to be
        /// measured are changed, this calls a routine to update the
        /// 'master flank measured teeth numbers' text box
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numMasterFlankTeethNum_ValueChanged(object sender, EventArgs e)
        {
            FormMain main = (FormMain)this.MdiParent;
            int iNum = 0;
            int TotalTeethNumber;
            string tmpString;
            string tempStr;

            NumericUpDown numUpDown = (NumericUpDown)sender;
            // The sender must be a NumericUpDown. Its Value is truncated to an int count of teeth
            // to spread around the gear.
            iNum = (int)numUpDown.Value;

            //
            // Calcualte default teeth number string.
            //
            TotalTeethNumber = this.TotalTeethNum;
            // A zero count or zero teeth produces the list "0" and skips the division below.
            if (iNum == 0 || TotalTeethNumber == 0)
            {
                this.txtMasterFlankTeethNumbers.Text = "0";
                return;
            }

            // The step is a real number, and each tooth is 1 + i*step rounded by Convert.ToInt32,
            // which rounds halves to even. With 20 teeth and a count of 4 the step is 5, giving
            // "1,6,11,16". With 10 teeth and a count of 4 the step is 2.5, giving "1,4,6,8",
            // because 3.5 rounds to 4 and 8.5 rounds to 8.
            double intStep = (double)TotalTeethNumber / (double)iNum;
            if (iNum > 1)
            {
                tempStr = "1,";
            }
            else if (iNum == 1)
            {
                tempStr = "1";
            }
            else
            {
                tempStr = "";
            }
            for (int i = 1; i < iNum; i++)
            {
                // Only the last entry is written without a trailing comma, so the list never ends
                // in a comma.
                if (i != iNum - 1)
                {
                    tmpString = string.Format("{0},", Convert.ToInt32(i * intStep + 1));
                }
                else
                {
                    tmpString = string.Format("{0}", Convert.ToInt32(i * intStep + 1));
                }

                tempStr += tmpString;
            }

            //update 'teeth numbers' string.
            this.txtMasterFlankTeethNumbers.Text = tempStr;

        }


        /// <summary>
        /// Event handling routine:  called when checkbox is clicked to enable/
        /// disable fly mode
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkFlyMode_CheckedChanged(object sender, System.EventArgs e)
        {
            CheckBox chk = (CheckBox)sender;
            // The fly radius controls follow the checkbox. ValidateAll checks txtFlyRad only while
            // fly mode is on.
            this.txtFlyRad.Visible = chk.Checked;      // Shows/hides fly radius when checkbox is unclicked
            this.lblFlyRadUnit.Visible = chk.Checked;   // Shows/hides fly distunit when checkbox is unclicked
            this.lblFlyRad.Visible = chk.Checked;       // Shows/hides fly dist when checkbox is unclicked

            this.btnApply.Enabled = true;
        }

        /// <summary>
        /// Event handling routine:  called when user presses cancel button.
        /// Automatically reverts to previous settings.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            //
            // for maximized state, work with main form
            //
            FormMain main = (FormMain)this.MdiParent;
            // The maximized or normal state of this child is recorded on the main form before the
            // registry settings are saved. A minimized window leaves the previous value unchanged.
            if (this.WindowState == FormWindowState.Maximized)
            {
                main.isSubWindowMaximized = true;
            }
            else if (this.WindowState == FormWindowState.Normal)
            {
                main.isSubWindowMaximized = false;
            }

            //save the windows state
            main.SetCurrentRegistrySettings(main.pcdApplication, false);

            //clear message.
            main.lblMessage.Text = string.Empty;

            // Close raises FormClosed. Its handler repeats the same bookkeeping and also resets
            // the toolbar state, so the lines after this call run a second time on the same main
            // form.
            this.Close();

            if (this.isMasterFlanksBeingMeasured && this.frmManual3By3 != null)
            {
                // The wizard is closed only while a master flank measurement is flagged as running
                // and the wizard exists.
                frmManual3By3.Close();
            }

            main.isMasterFlankMeasureDlgOpened = false;
            // Clearing the main form's reference lets it open a new dialog the next time one is
            // requested.
            main.frmBVGMasterFlankMeasure = null;            
        }

        /// <summary>
        /// Event handling routine:  called when user presses apply button
        /// to save values.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnApply_Click(object sender, System.EventArgs e)
        {
            //save applied values.
            if(this.OnApply() == false)   return; 
			// The main form is marked dirty and its item tree is refreshed only when OnApply
			// succeeded. A failed conversion leaves both untouched.
			FormMain frmMain = (FormMain)this.MdiParent;
			frmMain.isDirty = true;
			frmMain.UpdateItemsTree();
		}

        /// <summary>
        /// do the validation, and save master flank settings.
        /// </summary>
        /// <returns></returns>
        public bool OnApply()
		{
			// This copies every field into the shared measurement parameters and the master flank
			// object, then attaches that object to the first gear. A FormatException or any other
			// exception is shown as a message and returns false. Any assignments made before the
			// failing line stay in place.
			FormMain main = (FormMain)this.MdiParent;
                        
            ResourceManager res_man;
            // The strings are loaded from the "Gear.strings" resource of this assembly, here only
            // for the error caption.
            res_man = new ResourceManager("Gear.strings", System.Reflection.Assembly.GetExecutingAssembly());

            SpiralBevelGear.Lib.BevelGear bvgGear = (SpiralBevelGear.Lib.BevelGear)main.bevelGears[0];
            int TotalTeethNum = bvgGear.BasicParams.ToothNum;

            try
			{
				//misc. data
				main.mesBevel.measParams.PrehitDist = Convert.ToDouble(this.txtPrehitDist.Text);
				main.mesBevel.measParams.RetractDist = Convert.ToDouble(this.txtRetractDist.Text);
				main.mesBevel.measParams.CheckDist = Convert.ToDouble(this.txtCheckDist.Text);
				main.mesBevel.measParams.TouchSpeed = Convert.ToDouble(this.txtTouchSpeed.Text);
				main.mesBevel.measParams.MoveSpeed = Convert.ToDouble(this.txtMoveSpeed.Text);
				main.mesBevel.measParams.ProbeFile = this.txtProbeFile.Text;
				main.mesBevel.measParams.AlignmentFile = this.txtAlignmentFile.Text;
				main.mesBevel.measParams.FlyMode = this.chkFlyMode.Checked;
				main.mesBevel.measParams.FlyRadius = Convert.ToDouble(this.txtFlyRad.Text);
				main.mesBevel.measParams.ClearanceDistance = Convert.ToDouble(this.txtClearanceDist.Text);
				main.mesBevel.measParams.ChangeProbeHeight = Convert.ToDouble(this.txtChangeProbeHeight.Text);
				// The unit is taken from the gear rather than from the form.
				main.mesBevel.measParams.Unit = bvgGear.BasicParams.Unit;
				main.mesBevel.measParams.ProbeHasWrist = this.chkProbeHasWrist.Checked;
				// With multiple tips off, the stored angle is forced to 0 whatever txtAngleA
				// holds, so a hidden, stale angle is never parsed.
				if (chkUseMultipleTips.Checked)
					main.mesBevel.measParams.AngleA = Convert.ToDouble(this.txtAngleA.Text);
				else
					main.mesBevel.measParams.AngleA = 0;

				//these are read-only and aren't actually used
				main.mesBevel.measParams.UseOnlyOneTipAngle = !(this.chkUseMultipleTips.Checked);

				//these describe if one, two, or more tips might be needed; they aren't currently used, either.
				if (this.chkUseMultipleTips.Checked)  //if the user is using multiple tips...
				{
					// The tip assignment type is chosen as follows: multiple tips with angle 0
					// gives OneTip; multiple tips with a non-zero angle gives StarTips; a single
					// tip gives AutoAlign.
					if (main.mesBevel.measParams.AngleA == 0)
						main.mesBevel.measParams.TipCalcType = SpiralBevelGear.Lib.TipAssignmentType.OneTip;
					else
						main.mesBevel.measParams.TipCalcType = SpiralBevelGear.Lib.TipAssignmentType.StarTips;
				}
				else
					//user wants to use one tip only
					main.mesBevel.measParams.TipCalcType = SpiralBevelGear.Lib.TipAssignmentType.AutoAlign;

				main.mesBevel.measParams.MoveOut = this.chkMoveOut.Checked;

				// The selected index of the teeth combo box is stored as given. It is -1 when
				// nothing is selected.
				featMasterFlank.SelectedTeethIndex = cboMasterFlankTeethNumber.SelectedIndex;
				string strTeethList = this.txtMasterFlankTeethNumbers.Text.Trim();
                // The list is normalized before it is stored. For example, "5-7, 2" becomes
                // "5,6,7,2" and then "2,5,6,7". The stored TeethList is always in long form.
                strTeethList = LengthenTeethListString(strTeethList);
                strTeethList = SortTeethListString(strTeethList);
                featMasterFlank.TeethList = strTeethList;
                // The count comes from the long form, so it equals the number of teeth. A short
                // "3-5" would count as only 1 item.
                featMasterFlank.TeethNumber = CalcTeethListCount(strTeethList);
                // GetTeethList gives the same teeth as an int array, here {2,5,6,7} for the
                // example above.
                featMasterFlank.TeethNumbers = GetTeethList(strTeethList);

				//Convex
                featMasterFlank.ConvexLinesNum = Convert.ToInt32(this.numMasterLinesNumConvex.Value);
				featMasterFlank.ConvexColumnsNum = Convert.ToInt32(this.numMasterColumnsNumConvex.Value);
				featMasterFlank.ConvexRefPointLine = Convert.ToInt32(numMasterLineRefPointConvex.Value);
				featMasterFlank.ConvexRefPointColumn = Convert.ToInt32(this.numMasterColumnRefPointConvex.Value);

				//Concave
				featMasterFlank.ConcaveLinesNum = Convert.ToInt32(this.numMasterLinesNumConcave.Value);
				featMasterFlank.ConcaveColumnsNum = Convert.ToInt32(this.numMasterColumnsNumConcave.Value);
				featMasterFlank.ConcaveRefPointLine = Convert.ToInt32(this.numMasterLineRefPointConcave.Value);
				featMasterFlank.ConcaveRefPointColumn = Convert.ToInt32(this.numMasterColumnRefPointConcave.Value);
				featMasterFlank.GleasonFile = this.txtMasterFlankGleasonFileName.Text;
				switch (this.cboMasterFlankSelection.SelectedIndex)
				{
					case 0: featMasterFlank.Flanks = SpiralBevelGear.Lib.FlankMode.BothFlanks; break;
					case 1: featMasterFlank.Flanks = SpiralBevelGear.Lib.FlankMode.ConvexFlank; break;
					case 2: featMasterFlank.Flanks = SpiralBevelGear.Lib.FlankMode.ConcaveFlank; break;
				}

                // The gear now holds this same object, so later changes to featMasterFlank are
                // visible through bvgGear.MasterFlk.
                bvgGear.MasterFlk = featMasterFlank;
            }
			catch (Exception e)
			{
                MessageBox.Show(e.Message, res_man.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
			}

            return true;
        }

        /// <summary>
        /// This scans the 1-based Machines collection and returns the first machine named "CMM1".
        /// It returns null when the application, the collection or any match is missing.
        /// </summary>
        private Machine GetActiveMachine(PCDLRN.Application app)
        {
            if(app == null || app.Machines == null || app.Machines.Count <= 0)   return null;

            PCDLRN.Machine machine = null;

            int iCount = app.Machines.Count;

            for(int idx = 1; idx <= app.Machines.Count; idx++)
            {
                machine = app.Machines.Item(idx);
                if(machine.Name == "CMM1")  return machine;
            }


            return null;
        }

        /// <summary>
        /// Only command code 4030 has an effect. While the progress window exists, it clears the
        /// errorStatus flag that ExecuteProcess forwards to that window.
        /// </summary>
        private void pcdMachine_Command(int Code)
        {
            FormMain main = (FormMain)this.MdiParent;

            if (Code == 4030)
            {
                if (main.frmReadXYZ != null)
                {
                    main.errorStatus = false;
                }
            }
        }

		/// <summary>
		/// check if all parameters are valid and enable/disable buttons.
		/// </summary>
		private void ValidateAll()
		{
			// Measure is enabled only when all eight always-required fields are flagged valid. The
			// angle field and the fly radius field are added to the check only while their
			// checkboxes are on. Apply and Cancel are not affected.
			FormMain main = (FormMain)this.MdiParent;

			//we only need to validate the speeds if all others are valid - otherwise some may be empty strings
			//and spit off errors on 'convert' - also that reason to not use errorProvider instead of the 
			//yellow backgrounds - too many things are hit on the form load that spit out errors
			btnMeasure.Enabled = ((bool)txtProbeFile.Tag && (bool)txtAlignmentFile.Tag && (bool)txtPrehitDist.Tag
				&& (bool)txtRetractDist.Tag && (bool)txtTouchSpeed.Tag
				&& (bool)txtMoveSpeed.Tag && (bool)txtClearanceDist.Tag && (bool)txtChangeProbeHeight.Tag);
			if (chkUseMultipleTips.Checked)
				btnMeasure.Enabled &= (bool)txtAngleA.Tag;
            if (chkFlyMode.Checked)
                btnMeasure.Enabled &= (bool)txtFlyRad.Tag;
		}

		private void txtMeasParams_TextChanged(object sender, System.EventArgs e)
		{
			// This trims leading whitespace, then flags the box as valid with a white background
			// or invalid with a yellow one. Assigning Text here raises TextChanged again only when
			// trimming changed something. The nested call finds nothing left to trim, so the
			// recursion stops after one extra level.
			TextBox txt = (TextBox)sender;
			txt.Text = txt.Text.TrimStart();
			if (txt.Text.Length > 0 && txt.Text != "")
			{
				txt.BackColor = Color.White;
				txt.Tag = true;
				ValidateAll();
			}
			else
			{
				txt.BackColor = Color.Yellow;
				txt.Tag = false;
				ValidateAll();
			}
			// Every edit enables Apply, even when the edit leaves the field empty.
			this.btnApply.Enabled = true;
		}

		/// <summary>
		/// When focus leaves the box with a bare name (no backslash), the extension is replaced
		/// with ".aln" and the name is placed under main.DefaultGearPath. For example, "part1.txt"
		/// or "part1" becomes DefaultGearPath + "\part1.aln". Text that contains a backslash is
		/// kept as typed.
		/// </summary>
		private void txtAlignmentFile_Leave(object sender, System.EventArgs e)
		{
			FormMain main = (FormMain)this.MdiParent;
            ResourceManager res_man;
			res_man = new ResourceManager("Gear.strings", System.Reflection.Assembly.GetExecutingAssembly());
			TextBox txt = (TextBox)sender;
			
			string strFileName = null;
			string strNewFileName = null;

			// Trimming and the rewrite below both assign Text, which runs
			// txtMeasParams_TextChanged and resets the Tag to true when the text is not empty.
			txt.Text = txt.Text.Trim();
			if (txt.Text.Length > 0)
			{
				try
				{
					//Create the file's info object to get its file name and extension
					if (!txt.Text.Contains("\\"))		//only need to left-concat the directory if no directory is given
					{
						// FileInfo.Name keeps only the part after the last path separator. A
						// forward slash counts as one, so "sub/part1" also becomes DefaultGearPath
						// + "\part1.aln".
						System.IO.FileInfo fileInfo = new System.IO.FileInfo(txt.Text);
						string extension = fileInfo.Extension;
						extension = extension.ToUpper();
						if (extension.Length > 0)
							strFileName = fileInfo.Name.Remove(fileInfo.Name.Length - extension.Length, extension.Length);
						else
							strFileName = fileInfo.Name;
						strFileName += ".aln";
						//append the hard-coded alignment extension
						strNewFileName = main.DefaultGearPath + "\\" + strFileName;
						txt.Text = strNewFileName;
					}
				}
				catch (Exception ex)
				{
					// Invalid path characters make FileInfo throw. The box is then flagged invalid
					// and the error is shown, but the text is left as typed.
					txt.BackColor = Color.Yellow;
					txt.Tag = false;
					MessageBox.Show(ex.Message, res_man.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
			}
			else
			{
				txt.BackColor = Color.Yellow;
				txt.Tag = false;
			}

			// Validation is refreshed on every exit, including the one where the text was left
			// unchanged.
			ValidateAll();
		}

        /// <summary>
        /// Only the first dropped path is used. It is copied into the box as soon as the drag
        /// enters, as long as its extension is .aln in any letter case. e.Effect is never set here.
        /// </summary>
        private void txtAlignmentFile_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                System.Array arrayPath = ((System.Array)e.Data.GetData(DataFormats.FileDrop));
                String path = ((string[])arrayPath)[0];
                System.IO.FileInfo fi = new System.IO.FileInfo(path);
                if (fi.Extension.ToUpper() == ".ALN")
                {
                    this.txtAlignmentFile.Text = path;
                }
            }

        }

		/// <summary>
		/// This works like the alignment drag handler but accepts the .prb extension.
		/// </summary>
		private void txtProbeFile_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
	    if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{		
			System.Array arrayPath = ((System.Array)e.Data.GetData(DataFormats.FileDrop));
			String path = ((string[])arrayPath)[0];
			System.IO.FileInfo fi = new System.IO.FileInfo(path);
			if(fi.Extension.ToUpper() == ".PRB")
				{
					this.txtProbeFile.Text=path;
				}
			}

		}


		/// <summary>
		/// This mirrors txtAlignmentFile_Leave with ".prb" as the forced extension. For example,
		/// "probe1" becomes DefaultGearPath + "\probe1.prb".
		/// </summary>
		private void txtProbeFile_Leave(object sender, System.EventArgs e)
		{
			FormMain main = (FormMain)this.MdiParent;
			ResourceManager res_man = new ResourceManager("Gear.strings", System.Reflection.Assembly.GetExecutingAssembly());
			TextBox txt = (TextBox)sender;
			
			string strFileName = null;
			string strNewFileName = null;

			txt.Text = txt.Text.Trim();
			if (txt.Text.Length > 0)
			{
				try
				{
					//Create the file's info object to get its file name and extension
					if (!txt.Text.Contains("\\"))		//only need to left-concat the directory if no directory is given
					{
						System.IO.FileInfo fileInfo = new System.IO.FileInfo(txt.Text);
						string extension = fileInfo.Extension;
						extension = extension.ToUpper();
						if (extension.Length > 0)
							strFileName = fileInfo.Name.Remove(fileInfo.Name.Length - extension.Length, extension.Length);
						else
							strFileName = fileInfo.Name;
						strFileName += ".prb";
						//append the hard-coded probe extension
						strNewFileName = main.DefaultGearPath + "\\" + strFileName;
						txt.Text = strNewFileName;
					}
				}
				catch (Exception ex)
				{
					txt.BackColor = Color.Yellow;
					txt.Tag = false;
					MessageBox.Show(ex.Message, res_man.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
			}
			else
			{
				txt.BackColor = Color.Yellow;
				txt.Tag = false;
			}

			ValidateAll();
		}

		/// <summary>
		/// This enables or disables all input groups and the three buttons together. The title
		/// colour signals the state: dark sea green when enabled, dark grey when locked.
		/// </summary>
		private void EnableMasterFlankMeasControls(bool enabled)
		{
			this.btnMeasure.Enabled = enabled;
			this.btnApply.Enabled = enabled;
			this.btnCancel.Enabled = enabled;
			this.grpAlignment.Enabled = enabled;
			this.grpProbe.Enabled = enabled;
			this.grpMotion.Enabled = enabled;
            this.grpMasterFlankFile.Enabled = enabled;
            this.tabControlFlankSetting.Enabled = enabled;
            if (enabled)
            {
                this.lblTitle.BackColor = Color.DarkSeaGreen;
            }
            else
            {
                this.lblTitle.BackColor = Color.DarkGray;
            }
        }

        /// <summary>
        /// Set pcdmis registry, so it will run under point only mode.
        /// </summary>
        public void SetPointOnlyMode()
		{
            // The point-only setting is applied in one of two ways, chosen by version: through the
            // automation property from version 4.3 on, or otherwise by keystrokes sent to the
            // application window.
            FormMain main = (FormMain)this.MdiParent;

            if (main.bCreateLogFile)
            {
                main.logWriter.WriteLine("Calling SetPointOnlyMode()...");
            }

            if (main.PcdVersion >= 4.3)
            {
                // This path needs actPartProgram to be set. It returns before the window lookup,
                // so no keystrokes are sent.
                this.actPartProgram.PartProgramSettings.PointOnlyMode = 1;

                if (main.bCreateLogFile)
                {
                    main.logWriter.WriteLine("   Assign PointOnlyMode = 1 by calling automation interface - PartProgramSettings.PointOnlyMode");
                }
	            return;
            }

            //otherwise, we have to use keystrokes.
            int hHandle = FindWindow("CytaVikIncPC-DMISWndclass", null);
            SetForegroundWindow(hHandle);

	        // Versions up to 3.7 need seven TAB presses and later ones need four. Versions between
	        // 3.7 and 4.3 take the four-TAB path.
	        if (main.PcdVersion <= 3.7)
	        {
				// Each DoEvents loop of 100000 iterations serves as a pause that keeps messages
				// flowing between keystrokes. The length of the pause depends on machine speed.
				for (int i = 0; i < 100000; i++) System.Windows.Forms.Application.DoEvents();
                System.Windows.Forms.SendKeys.SendWait("{F5}");
				for (int i = 0; i < 100000; i++) System.Windows.Forms.Application.DoEvents();
                System.Windows.Forms.SendKeys.SendWait("{TAB 7}");
				for (int i = 0; i < 100000; i++) System.Windows.Forms.Application.DoEvents();
                System.Windows.Forms.SendKeys.SendWait("{DOWN 4}");
				for (int i = 0; i < 100000; i++) System.Windows.Forms.Application.DoEvents();
                System.Windows.Forms.SendKeys.SendWait(" ");
				for (int i = 0; i < 100000; i++) System.Windows.Forms.Application.DoEvents();
                System.Windows.Forms.SendKeys.SendWait("{ENTER}");
				for (int i = 0; i < 100000; i++) System.Windows.Forms.Application.DoEvents();
	        }
	        else
	        {
		        for (int i = 0; i < 100000; i++) System.Windows.Forms.Application.DoEvents();
                System.Windows.Forms.SendKeys.SendWait("{F5}");
		        for (int i = 0; i < 100000; i++) System.Windows.Forms.Application.DoEvents();
                System.Windows.Forms.SendKeys.SendWait("{TAB 4}");
		        for (int i = 0; i < 100000; i++) System.Windows.Forms.Application.DoEvents();
                System.Windows.Forms.SendKeys.SendWait("{DOWN 4}");
		        for (int i = 0; i < 100000; i++) System.Windows.Forms.Application.DoEvents();
                System.Windows.Forms.SendKeys.SendWait(" ");
		        for (int i = 0; i < 100000; i++) System.Windows.Forms.Application.DoEvents();
                System.Windows.Forms.SendKeys.SendWait("{ENTER}");
		        for (int i = 0; i < 100000; i++) System.Windows.Forms.Application.DoEvents();
	        }

            if (main.bCreateLogFile)
            {
                main.logWriter.WriteLine("   Assign PointOnlyMode = 1 by calling SendKeys");
            }
        }

        /// <summary>
        /// Execute the loaded part program
        /// </summary>
        private void ExecuteProcess(string ExecuteProcessMessage)
        {
            FormMain main = (FormMain)this.MdiParent;

            // The execution dialog is shown or hidden to match the main form's visibility setting.
            // It is restored to visible once the run ends.
            main.pcdApplication.ActivePartProgram.ExecuteDialogVisible = main.isPcdmisVisible;

            // A progress window is created for this run. pcdMachine_Command and the loop below
            // both rely on main.frmReadXYZ being non-null while the program executes.
            main.frmReadXYZ = new FormReadXYZ(main);
            main.frmReadXYZ.SetExecutionMessage(ExecuteProcessMessage);
            main.frmReadXYZ.SetError(false);
            main.frmReadXYZ.StartUpdate();

            // isExecuting is set before the thread starts, so the loop below cannot exit before
            // the worker begins. isSuccessful starts false and only the worker sets it true.
            main.isExecuting = true;
            main.isSuccessful = false;
            ThreadStart ts = new ThreadStart(this.ExecutingPartProgram);
            Thread t = new Thread(ts);
            t.Start();

            // This busy loop runs on the UI thread. It copies the shared status and X/Y/Z texts
            // into the progress window and pumps messages, and it ends only when the worker sets
            // isExecuting to false.
            while (main.isExecuting == true)
            {
                main.frmReadXYZ.SetStatusMessage(main.updateMessage, main.tssUpdateX.Text, main.tssUpdateY.Text, main.tssUpdateZ.Text);
                main.frmReadXYZ.SetError(main.errorStatus);
                Application.DoEvents();
            }

            // Progress updates are stopped before the window is closed and its reference cleared.
            // A later pcdMachine_Command therefore sees null and does nothing.
            main.frmReadXYZ.StopUpdate();
            main.frmReadXYZ.Close();
            main.frmReadXYZ = null;
            main.pcdApplication.ActivePartProgram.ExecuteDialogVisible = true;
        }

        /// <summary>
        /// This is the worker thread body. It runs the wrapped part program, records whether
        /// execution was cancelled, and clears isExecuting last. That order means isSuccessful is
        /// already final when ExecuteProcess's loop sees the run end.
        /// </summary>
        private void ExecutingPartProgram()
        {
            FormMain main = (FormMain)this.MdiParent;

            this.prtWrapper.partProgram.ExecuteDialogVisible = main.isPcdmisVisible;
            this.prtWrapper.Execute();
            this.prtWrapper.partProgram.ExecuteDialogVisible = true;

            if (this.prtWrapper.partProgram.ExecutionWasCancelled)
                main.isSuccessful = false;
            else
                main.isSuccessful = true;

            main.isExecuting = false;
        }

        /// <summary>
        /// For every measured grid in master.MeasuredData, this gives each convex and concave point
        /// a tip. CalcBestTip chooses from TipList, or the first tip of TipList is used when
        /// isUsingSingleTip is true. TipList[0] is read up front, so an empty TipList throws even
        /// in the normal mode.
        /// </summary>
        public void AssignTipForMasterFlank(ref SpiralBevelGear.Lib.MasterFlank master, ArrayList TipList, bool isUsingSingleTip)
        {
            FormMain main = (FormMain)this.MdiParent;
            int teethNumber = ((SpiralBevelGear.Lib.BevelGear)main.bevelGears[0]).BasicParams.ToothNum;
            // The tooth count and flank side come from the first gear and are passed unchanged to
            // every CalcBestTip call.
            bool bTmpConvex = ((SpiralBevelGear.Lib.BevelGear)main.bevelGears[0]).BasicParams.IsConvexOnRightSide;

            SpiralBevelGear.Lib.DrarenoBevelPoint[,] convexPoints, concavePoints;
            SpiralBevelGear.Lib.DrarenoBevelPoint point;
            SpiralBevelGear.Lib.ProbeTip singleProbeTip = (SpiralBevelGear.Lib.ProbeTip)TipList[0];

            for (int idxCount = 0; idxCount < master.MeasuredData.Count; idxCount++)
            {
                SpiralBevelGear.Lib.PointsMatrix matrix = (SpiralBevelGear.Lib.PointsMatrix)master.MeasuredData[idxCount];
                convexPoints = matrix.ConvexPoints;
                concavePoints = matrix.ConcavePoints;

                //for convex points
                for (int l = 0; l < matrix.CV_Rows; l++)
                {
                    for (int c = 0; c < matrix.CV_Columns; c++)
                    {
                        point = convexPoints[l, c];
                        if (isUsingSingleTip == false) // normal
                        {
                            point.CalcBestTip(TipList, teethNumber, bTmpConvex);
                        }
                        else // single probe tip
                        {
                            point.Tip = singleProbeTip;
                        }
                    }
                }

                //for concave points
                for (int l = 0; l < matrix.CC_Rows; l++)
                {
                    for (int c = 0; c < matrix.CC_Columns; c++)
                    {
                        point = concavePoints[l, c];
                        if (isUsingSingleTip == false) // normal
                        {
                            point.CalcBestTip(TipList, teethNumber, bTmpConvex);
                        }
                        else // single probe tip
                        {
                            point.Tip = singleProbeTip;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This tracks the most recent alignment (its machine-to-part matrix and ID) and the most
        /// recent active tip name on the main form as each command executes.
        /// </summary>
        private void MasterPartProgram_OnObjectExecuted(PCDLRN.Command Command)
        {
            FormMain main = (FormMain)this.MdiParent;
            if (Command.IsAlignment == true)
            {
                PCDLRN.AlignCmnd amd = (PCDLRN.AlignCmnd)Command.AlignmentCommand;
                main.currentMatrix = amd.MachineToPartMatrix;
                main.currentCoordName = amd.ID;
            }
            if (Command.IsActiveTip == true)
            {
                PCDLRN.ActiveTip at = (PCDLRN.ActiveTip)Command.ActiveTipCommand;
                main.currentActiveTipName = at.TipID;
            }
        }

        /// <summary>
        /// Executing In Master Flank Measurement Wizard.
        /// </summary>
        private void actPartProgramStep1_OnAddObject(PCDLRN.Command Command)
		{
			// This handles each command the wizard adds while points are being taken. It accepts
			// nine feature points on the first flank and then nine on the second. Each one is
			// renamed CV_n or CC_n, its first hit is read in part coordinates, and a row is added
			// to the wizard's point list. frmManual3By3 must be open.
			FormMain main = (FormMain)this.MdiParent;
            ResourceManager res_man;
			res_man = new ResourceManager("Gear.strings", System.Reflection.Assembly.GetExecutingAssembly());
			PCDLRN.FeatCmd featCommand = (PCDLRN.FeatCmd)Command.FeatureCommand;
			string strPointName;
			PCDLRN.PointData xyz = (PCDLRN.PointData)null;
			PCDLRN.PointData ijk = (PCDLRN.PointData)null;

			//get alignment id first.
			System.IO.FileInfo fileInfo = new System.IO.FileInfo(this.txtAlignmentFile.Text);
			string strFileName = fileInfo.Name;
			string[] strSplit = strFileName.Split(new char[1] { '.' }, 2);
			string strCoordSys = strSplit[0] + ":" + strSplit[0];

			//log command information.
			if (main.bCreateLogFile)
			{
				main.logWriter.WriteLine("\t\tactPartProgramStep1_OnAddObject() is called." 
                    + "Command tID = {0}, Command Type = {1}",Command.ID, Command.Type.ToString());
			}
			
			// Non-feature commands are ignored. Once Done is enabled after all eighteen points,
			// further features are also ignored and PointCount stays at 9.
			if (Command.IsFeature == false) return;
			if (this.frmManual3By3.btnDone.Enabled == true) return;        //measure 9 ponts.
			this.PointCount += 1;
                            
            this.frmManual3By3.lblPointNumber.Text = this.PointCount.ToString();
            
            //get active tip for each point's label
            if (this.MasterFlankType == 0 && this.PointCount == 1)
            {
                this.currentTipName = this.frmManual3By3.cboActiveTip.Text;
            }

            SpiralBevelGear.Lib.BevelGear bvgGear = (SpiralBevelGear.Lib.BevelGear)main.bevelGears[0];

            //set the point name and labels
            string strPoint;
            //To ISO6408: the right side used 'CV' flank type, and the left side use CC flank type;
            // To DRARENO: the right side uses RF, the left side uses LF; irregardless of whether the flank is concave or convex
            if (bvgGear.BasicParams.TypeOfFlank == SpiralBevelGear.Lib.FlankType.Spiral)
            {
                if (bvgGear.BasicParams.IsConvexOnRightSide == false)
                {
                    if (this.MasterFlankType == 0)
                    {
                        strPoint = "CV_" + this.PointCount.ToString();
                        frmManual3By3.lblFlankType.Text = res_man.GetString("CV_Flank") + ":";
                    }
                    else
                    {
                        strPoint = "CC_" + this.PointCount.ToString();
                        frmManual3By3.lblFlankType.Text = res_man.GetString("CC_Flank") + ":";
                    }
                }
                else
                {
                    if (this.MasterFlankType == 0)
                    {
                        strPoint = "CC_" + this.PointCount.ToString();
                        frmManual3By3.lblFlankType.Text = res_man.GetString("CC_Flank") + ":";

                    }
                    else
                    {
                        strPoint = "CV_" + this.PointCount.ToString();
                        frmManual3By3.lblFlankType.Text = res_man.GetString("CV_Flank") + ":";
                    }
                }
            }
            else
            {
                if (this.MasterFlankType == 0)
                {
                    strPoint = "CV_" + this.PointCount.ToString();
                    frmManual3By3.lblFlankType.Text = res_man.GetString("LeftFlank") + ":";
                }
                else
                {
                    strPoint = "CC_" + this.PointCount.ToString();
                    frmManual3By3.lblFlankType.Text = res_man.GetString("RightFlank") + ":";
                }
            }

			// Renaming the feature gives it an ID such as "CV_3" inside the part program, which
			// the point list mirrors.
			featCommand.ID = strPoint;

			// Hit 1 is read as actual Cartesian coordinates and then as the IJK vector, both
			// expressed in the alignment named by strCoordSys.
			xyz = featCommand.GetHit(1, PCDLRN.FHITDATA_TYPES.FHITDATA_CART_COORDS, 
				PCDLRN.FDATA_DATASET.FDATA_ACTL, 
				PCDLRN.FDATA_COORDSYS.FDATA_PRT, strCoordSys, 
				PCDLRN.ENUM_PLANE_TYPE.PLANE_NONE);
			ijk = featCommand.GetHit(1, PCDLRN.FHITDATA_TYPES.FHITDATA_IJK_COORDS,
				PCDLRN.FDATA_DATASET.FDATA_ACTL,
				PCDLRN.FDATA_COORDSYS.FDATA_PRT, strCoordSys, 
				PCDLRN.ENUM_PLANE_TYPE.PLANE_NONE);

			ListViewItem item = new ListViewItem(this.PointCount.ToString());
			// The list's flank column reads CV or CC for spiral gears and LF or RT for other flank
			// types, decided by the prefix chosen above.
			if (strPoint.IndexOf("CV") != -1)
			{
				if (bvgGear.BasicParams.TypeOfFlank == SpiralBevelGear.Lib.FlankType.Spiral)
					item.SubItems.Add("CV");
				else
					item.SubItems.Add("LF");
			}
			else
			{
				if (bvgGear.BasicParams.TypeOfFlank == SpiralBevelGear.Lib.FlankType.Spiral)
					item.SubItems.Add("CC");
				else
					item.SubItems.Add("RT");
			}

			// Coordinates and vector components are shown with four decimals.
			item.SubItems.Add(string.Format("{0:F4}", xyz.X));
			item.SubItems.Add(string.Format("{0:F4}", xyz.Y));
			item.SubItems.Add(string.Format("{0:F4}", xyz.Z));
			item.SubItems.Add(string.Format("{0:F4}", ijk.I));
			item.SubItems.Add(string.Format("{0:F4}", ijk.J));
			item.SubItems.Add(string.Format("{0:F4}", ijk.K));
			this.frmManual3By3.listVwPointData.Items.Add(item);

            //master flank measurement type: 0 - convex and 1 - concave.
            if (PointCount == 9)
            {
                if (this.MasterFlankType == 0)
                {
                    this.PointCount = 0;
                    this.frmManual3By3.lblPointNumber.Text = "0";
                    this.MasterFlankType = 1;

                    if (bvgGear.BasicParams.TypeOfFlank == SpiralBevelGear.Lib.FlankType.Spiral)
                        if (bvgGear.BasicParams.IsConvexOnRightSide == false)
                            frmManual3By3.lblFlankType.Text = res_man.GetString("CC_Flank");
                        else
                            frmManual3By3.lblFlankType.Text = res_man.GetString("CV_Flank");
                    else
                        frmManual3By3.lblFlankType.Text = res_man.GetString("RightFlank");
                }
                else
                {
                    //all master flank points have been measured.
                    this.frmManual3By3.btnDone.Enabled = true;        //done
                }
            }
		}

        private void SetupInitialTipNameInWizardWindow()
        {
            // This walks every command and keeps the ID of the last ACTIVATE_TIP command, then
            // selects that ID in the wizard's tip combo box. When no such command exists, the
            // selection is set to an empty name.
            PCDLRN.Commands commands = this.actPartProgram.Commands;
            PCDLRN.Command objToExecute = null;
            string InitialTipName = string.Empty;


            if (commands != null)
            {
                for (int i = 1; i <= commands.Count; i++)
                {
                    objToExecute = commands.Item(i);
                    if (objToExecute.Type == PCDLRN.OBTYPE.ACTIVATE_TIP)
                    {
                        InitialTipName = objToExecute.ID;
                    }
                }
            }
            if ((this.frmManual3By3 != null) && this.frmManual3By3.cboActiveTip.Items.Count > 0)
            {
                // PhysicallyRotateTipAngle is false while the selection is set and true again
                // afterwards. Any wizard code that runs on this selection change therefore sees it
                // as false.
                this.frmManual3By3.PhysicallyRotateTipAngle = false;
                this.frmManual3By3.cboActiveTip.SelectedItem = InitialTipName;
                this.frmManual3By3.PhysicallyRotateTipAngle = true;
            }
        }

        /// <summary>
        /// fill probe tip list from probe file.
        /// </summary>
        private void FillInTipListInWizardWindow()
        {
            // This loads the tips of the probe named by the probe file and adds the chosen ones to
            // main.TipList and the wizard's tip combo box. TipList is appended to and is not
            // cleared here, so each call adds more entries.
            FormMain main = (FormMain)this.MdiParent;

            //Get the probe file name
            System.IO.FileInfo fi = new System.IO.FileInfo(main.mesBevel.measParams.ProbeFile);
            string probeFileName = fi.Name;
            string probeExt = fi.Extension;
			// The probe name is the file name without its extension. For example,
			// "C:\probes\p1.prb" gives "p1".
			string strProbeName = probeFileName.Substring(0, probeFileName.Length - probeExt.Length);
            // The angle is parsed even when multiple tips are off, so a non-numeric txtAngleA
            // throws here in every mode.
            double d = Convert.ToDouble(this.txtAngleA.Text);


            //Load the part program and open the probe file to get the tips
            PCDLRN.Probes probes = this.actPartProgram.Probes;
			PCDLRN.probe prb = probes.Item(strProbeName);
            PCDLRN.Tips tips = prb.Tips;
            if (tips.Count > 0)
            {
                // ProbeDiam is overwritten for every tip, so it ends as the diameter of the last
                // tip in the collection.
                main.mesBevel.measParams.ProbeDiam = tips.Item(1).diam;
                for (int i = 1; i <= tips.Count; i++)
                {
                    PCDLRN.Tip tip = tips.Item(i);
                    main.mesBevel.measParams.ProbeDiam = tip.diam;

                    //only one tip.
                    if (this.chkUseMultipleTips.Checked == false)
                    {
                        // There may be some extremely small round-off error from PC-DMIS. Therefore, I am using the tolerance.
                        if (Math.Abs(1 - tip.IJK.K) < 0.0001)
                        {
                            //create a new boby tip and add to the list
                            SpiralBevelGear.Lib.ProbeTip newTip = new SpiralBevelGear.Lib.ProbeTip(tip.ID, tip.IJK.I, tip.IJK.J, tip.IJK.K, tip.MeasDiam);
                            main.TipList.Add(newTip);	//add tip to list
                            this.frmManual3By3.cboActiveTip.Items.Add(tip.ID);	//add tip combo box
                        }
                    }
                    else    //use multiple tip.
                    {
                        // With multiple tips and angle 0, every tip is taken.
                        if (Convert.ToDouble(this.txtAngleA.Text) == 0)
                        {
                            SpiralBevelGear.Lib.ProbeTip newTip = new SpiralBevelGear.Lib.ProbeTip(tip.ID, tip.IJK.I, tip.IJK.J, tip.IJK.K, tip.MeasDiam);
                            main.TipList.Add(newTip);	//add tip to list
                            this.frmManual3By3.cboActiveTip.Items.Add(tip.ID);	//add tip combo box
                        }
                        else
                        {
                            // With a non-zero angle, the first tip is always taken, plus any tip
                            // whose A angle is within 0.001 of the entered angle.
                            if (Math.Abs(tip.a - d) < 0.001 || i == 1) //load the main tip list in the Measure dialog
                            {
                                // a new body tip and add it to the list
                                SpiralBevelGear.Lib.ProbeTip newTip = new SpiralBevelGear.Lib.ProbeTip(tip.ID, tip.IJK.I, tip.IJK.J, tip.IJK.K, tip.MeasDiam);
                                main.TipList.Add(newTip);	//add tip to list
                                this.frmManual3By3.cboActiveTip.Items.Add(tip.ID);	//add tip combo box
                            }
                        }
                    }
                }
            }

            //close PcdProgFile
            this.actPartProgram.Probes.CancelChanges();
            this.actPartProgram.Probes.Visible = false;
        }

        #endregion

        #region EventHandling

        private void btnBrowseAln_Click(object sender, System.EventArgs e)
        {
            FormMain main = (FormMain)this.MdiParent;
            string fullFileName = this.txtAlignmentFile.Text.Trim();
            // The dialog starts in the current file's folder only when the box holds a valid path.
            // Otherwise it keeps its last folder. RestoreDirectory puts the process's current
            // directory back after the dialog closes.
            if (fullFileName != string.Empty && (bool)this.txtAlignmentFile.Tag)
            {
                openFileDlgAlignment.InitialDirectory = GetInitDirectory(fullFileName);
                openFileDlgAlignment.RestoreDirectory = true;
            }
            if (openFileDlgAlignment.ShowDialog() == DialogResult.OK)
            {
                // Assigning Text runs txtMeasParams_TextChanged, which marks the field valid and
                // refreshes the Measure button.
                this.txtAlignmentFile.Text = openFileDlgAlignment.FileName;
            }

        }

        private void btnBrowsePrb_Click(object sender, System.EventArgs e)
        {
            FormMain main = (FormMain)this.MdiParent;
            string fullFileName = this.txtProbeFile.Text.Trim();
            if (fullFileName != string.Empty && (bool)this.txtProbeFile.Tag)
            {
                openFileDlgProbe.InitialDirectory = GetInitDirectory(fullFileName);
                openFileDlgProbe.RestoreDirectory = true;
            }

            if (openFileDlgProbe.ShowDialog() == DialogResult.OK)
            {
                this.txtProbeFile.Text = openFileDlgProbe.FileName;
            }

        }


        /// <summary>
        /// This only picks a .dat output path and writes it into the text box. No file is created
        /// here. The current text supplies the dialog's starting folder and name.
        /// </summary>
        private void btnMasterFlankGleasonFileSave_Click(object sender, System.EventArgs e)
        {
            SaveFileDialog openFileDlg = new SaveFileDialog();
            string fullFileName = this.txtMasterFlankGleasonFileName.Text.Trim();
            string directory = string.Empty;
            string fileName = string.Empty;

            //
            // extract directory and file name.
            //
            if(fullFileName != string.Empty)
            {
                // FileInfo resolves a bare name against the current directory, so DirectoryName is
                // filled even when the text has no folder.
                System.IO.FileInfo fi = new System.IO.FileInfo(fullFileName);
                directory = fi.DirectoryName;
                fileName = fi.Name;
            }

            if(directory != string.Empty)   openFileDlg.InitialDirectory = directory;
            if(fileName != string.Empty)    openFileDlg.FileName = fileName;

            openFileDlg.Filter = "Gleason Files(*.dat)|*.dat";            
            if (openFileDlg.ShowDialog() == DialogResult.OK)
            {
                this.txtMasterFlankGleasonFileName.Text = openFileDlg.FileName;
            }
        }
        
        /// <summary>
        /// Update master flank line reference point value after convex line number changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numMasterLinesNumConvex_ValueChanged(object sender, EventArgs e)
        {
            this.numMasterLineRefPointConvex.Minimum = 1;
            this.numMasterLineRefPointConvex.Maximum = this.numMasterLinesNumConvex.Value;
        }
        /// <summary>
        /// Update master flank column reference point settings after number of convex columns is changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numMasterColumnsNumConvex_ValueChanged(object sender, EventArgs e)
        {
            // The same clamping applies to the column reference. For example, columns 5→4 with a
            // reference of 5 moves it to 4.
            this.numMasterColumnRefPointConvex.Minimum = 1;
            this.numMasterColumnRefPointConvex.Maximum = this.numMasterColumnsNumConvex.Value;
        }
        /// <summary>
        /// Update master flank line reference point value after concave line number changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numMasterLinesNumConcave_ValueChanged(object sender, EventArgs e)
        {
            this.numMasterLineRefPointConcave.Minimum = 1;
            this.numMasterLineRefPointConcave.Maximum = this.numMasterLinesNumConcave.Value;
        }
        /// <summary>
        /// Update master flank column reference point settings after number of concave columns is changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void numMasterColumnsNumConcave_ValueChanged(object sender, EventArgs e)
        {
            this.numMasterColumnRefPointConcave.Minimum = 1;
            this.numMasterColumnRefPointConcave.Maximum = this.numMasterColumnsNumConcave.Value;
        }


        #endregion
        #region Other Method

        /// <summary>
        /// This returns the folder of the given file if that folder exists, and
        /// main.DefaultGearPath otherwise. For example, "D:\gears\a.aln" with no D:\gears folder
        /// falls back to the default.
        /// </summary>
        private string GetInitDirectory(string OriginalFileName)
        {
            FormMain main = (FormMain)this.MdiParent;

            // check directory.
            string strDirectory = string.Empty;
            if (OriginalFileName.Trim() != string.Empty)
            {
                string strFilePathName = this.GetPathNameFromFullFileName(OriginalFileName.Trim());
                if (strFilePathName.Trim() != string.Empty && PathExist(strFilePathName) == true)
                {
                    strDirectory = strFilePathName;
                }
            }

            //fall back to the default gear directory.
            if (strDirectory == string.Empty)
                return main.DefaultGearPath;
            else
                return strDirectory;
        }

        /// <summary>
        /// Get pure directory based on full file name.
        /// e.g. F:\work\upgrade\csharp\gear_directory\aaa.aln  ==> F:\work\upgrade\csharp\gear_directory
        /// </summary>
        /// <param name="FullFileName"></param>
        /// <returns></returns>
        private string GetPathNameFromFullFileName(string FullFileName)
        {
            string strPathName = string.Empty;
            // DirectoryName is the part before the last separator. For example, "C:\work\a.aln"
            // gives "C:\work".
            System.IO.FileInfo fiFilePathName = new System.IO.FileInfo(FullFileName);
            strPathName = fiFilePathName.DirectoryName;

            return strPathName;
        }

        /// <summary>
        /// Check the validate of the directory
        /// </summary>
        /// <param name="PathName"></param>
        /// <returns></returns>
        private bool PathExist(string PathName)
        {
            // DirectoryInfo.Exists returns false for a missing folder rather than throwing.
            System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(PathName);
            return di.Exists;
        }


        #endregion

        /// <summary>
        /// This runs whenever the form closes, including through the Cancel button. It saves the
        /// window state, closes the wizard when a measurement is flagged, and clears the main
        /// form's references to this dialog. It also resets the main toolbar's checked state.
        /// </summary>
        private void FormBVGMasterFlankDataMeasurement_FormClosed(object sender, FormClosedEventArgs e)
        {
            FormMain main = (FormMain)this.MdiParent;

            //
            // for maximized state, work with main form
            //
            if (this.WindowState == FormWindowState.Maximized)
            {
                main.isSubWindowMaximized = true;
            }
            else if (this.WindowState == FormWindowState.Normal)
            {
                main.isSubWindowMaximized = false;
            }

            //save the windows state
            main.SetCurrentRegistrySettings(main.pcdApplication, false);

            //clear message.
            main.lblMessage.Text = string.Empty;

            if (this.isMasterFlanksBeingMeasured && this.frmManual3By3 != null)
            {
                frmManual3By3.Close();
            }

            main.isMasterFlankMeasureDlgOpened = false;
            main.frmBVGMasterFlankMeasure = null;
            main.ResetToolbarCheckedState();
        }


        #region Set Teeth List Methods

        /// <summary>
        /// Event handling routine
        /// Re-calculates teeth list according to number of flanks, when user selects number of flanks
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboMasterFlankTeethNumber_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Changing the selection rebuilds the teeth list text from scratch, so custom edits
            // are discarded unless "Custom" is the selected item.
            CalcAndFillTeethNumberList();

        }

        /// <summary>
        /// Recalculate the teeth number string, and fill into the teeth list text box.
        /// </summary>
        private void CalcAndFillTeethNumberList()
        {
            FormMain main = (FormMain)this.MdiParent;
            ResourceManager res_man;
            res_man = new ResourceManager("Gear.strings", System.Reflection.Assembly.GetExecutingAssembly());
            string strTeethList = string.Empty;

            // The list box is locked by default, and only the Custom choice below unlocks it for
            // typing.
            this.txtMasterFlankTeethNumbers.ReadOnly = true;
            string strToothNum = ((SpiralBevelGear.Lib.BevelGear)main.bevelGears[0]).BasicParams.ToothNum.ToString();

            // With zero teeth the list is "0". The empty-string test never fires, because an int's
            // ToString is never empty.
            if (strToothNum == string.Empty || Convert.ToInt32(strToothNum) == 0)
            {
                strTeethList = "0";
            }
            else if (this.cboMasterFlankTeethNumber.Text == res_man.GetString("TeethListItemAll"))
            {
                // "All" is written in short form. For example, 24 teeth gives "1-24".
                strTeethList = "1-" + strToothNum;
            }
            else if (this.cboMasterFlankTeethNumber.Text == res_man.GetString("TeethListItemCustom"))
            {
                this.txtMasterFlankTeethNumbers.ReadOnly = false;
                // Custom keeps whatever the user typed. If the box is empty it falls back to "1".
                strTeethList = this.txtMasterFlankTeethNumbers.Text.Trim();
                if (strTeethList == string.Empty)
                {
                    strTeethList = "1";
                }
            }
            else
            {
                // Any other item is a count of teeth to spread around the gear. Text that is not a
                // number makes Convert.ToInt32 throw inside CalcTeethListString.
                strTeethList = CalcTeethListString(this.cboMasterFlankTeethNumber.Text);
            }

            this.txtMasterFlankTeethNumbers.Text = strTeethList;
        }

        /// <summary>
        /// Calc teeth list string according to teeth number.
        /// </summary>
        /// <param name="strTeethNumber"></param>
        /// <returns></returns>
        private string CalcTeethListString(string strTeethNumber)
        {
            // This builds a long-form teeth list. "All" gives every tooth from 1 to N, "Custom"
            // gives an empty string, and a number k gives k teeth spaced N/k apart, each rounded
            // to the nearest integer with halves going to even.
            FormMain main = (FormMain)this.MdiParent;

            if (strTeethNumber.Trim() == string.Empty) return string.Empty;

            string strTeethList = string.Empty;
            string tempStr = string.Empty;
            int totalTeethNum = 0;
            int teethNum1 = 0;
            ResourceManager res_man;

            res_man = new ResourceManager("Gear.strings", System.Reflection.Assembly.GetExecutingAssembly());

            totalTeethNum = ((SpiralBevelGear.Lib.BevelGear)main.bevelGears[0]).BasicParams.ToothNum;

            if (strTeethNumber == res_man.GetString("TeethListItemAll")
                || strTeethNumber == res_man.GetString("TeethListItemCustom"))
            {
                teethNum1 = totalTeethNum;
            }
            else
            {
                teethNum1 = Convert.ToInt32(strTeethNumber);
            }

            if (strTeethNumber == res_man.GetString("TeethListItemAll"))
            {
                for (int i = 1; i <= totalTeethNum; i++)
                {
                    if (i != 1)
                    {
                        strTeethList += ",";
                    }

                    strTeethList += i.ToString();
                }
            }
            else if (strTeethNumber == res_man.GetString("TeethListItemCustom"))
            {
            }
            else // calculate teeth.
            {
                // For example, with 25 teeth and k = 3 the step is about 8.333, giving 1, then
                // 9.33→9, then 17.67→18, so the result is "1,9,18". With k = 0 the prefix is empty
                // and the loop never runs, so the result is "".
                double intStep = (double)totalTeethNum / (double)teethNum1;
                if (teethNum1 > 1)
                {
                    strTeethList = "1,";
                }
                else if (teethNum1 == 1)
                {
                    strTeethList = "1";
                }
                else
                {
                    strTeethList = "";
                }

                for (int i = 1; i < teethNum1; i++)
                {
                    if (i != teethNum1 - 1)
                    {
                        tempStr = string.Format("{0},", Convert.ToInt32(i * intStep + 1));
                    }
                    else
                    {
                        tempStr = string.Format("{0}", Convert.ToInt32(i * intStep + 1));
                    }

                    strTeethList += tempStr;
                }
            }

            return strTeethList;
        }


        /// <summary>
        /// On leaving the box, the list is expanded, sorted and shortened. For example, "9,3-5"
        /// becomes "9,3,4,5", then "3,4,5,9", then "3-5,9". If any stage throws, the exception is
        /// swallowed and the box shows the result of the last stage that succeeded.
        /// </summary>
        private void txtTeethList_Leave(object sender, EventArgs e)
        {
            TextBox txt = (TextBox)sender;
            string strTeethList = txt.Text.Trim();
            if (strTeethList == string.Empty)
                return;

            try
            {
                //
                // automatically: 
                // (1) lengthen ==> short form is converted into long one;
                // (2) sort     ==> short form is updated after sort;
                // (3) shorten  ==> reorganize the list into short form.
                //
                strTeethList = LengthenTeethListString(strTeethList);
                strTeethList = SortTeethListString(strTeethList);
                strTeethList = ShortenTeethListString(strTeethList);
            }
            catch (Exception)
            {
            }
            finally
            {
                txt.Text = strTeethList;
            }
        }

        /// <summary>
        /// This expands ranges first and then parses each comma-separated entry. For example,
        /// "1,3-4" gives {1,3,4}. An empty entry, such as the one after a trailing comma in "1,2,",
        /// makes Convert.ToInt32 throw. An empty input returns null.
        /// </summary>
        private int[] GetTeethList(string strTeethList)
        {
            if (strTeethList.Trim() == string.Empty)
                return null;

            char[] sep = new char[1] { ',' };

            strTeethList = LengthenTeethListString(strTeethList);

            string[] strTemps = strTeethList.Split(sep);

            int[] result = new int[strTemps.Length];
            for (int i = 0; i < strTemps.Length; i++)
            {
                result[i] = Convert.ToInt32(strTemps[i]);
            }

            return result;
        }

        /// <summary>
        /// Get minimum value of the list.
        /// </summary>
        /// <param name="TeethList"></param>
        /// <param name="MinVal"></param>
        /// <param name="MinIdx"></param>
        private void GetMinValue(int[] TeethList, ref int MinVal, ref int MinIdx)
        {
            // The starting minimum is 99999 and the starting index is 0. An empty array returns
            // those values unchanged.
            MinVal = 99999;
            MinIdx = 0;

            for (int i = 0; i < TeethList.Length; i++)
            {
                if (TeethList[i] < MinVal)
                {
                    MinVal = TeethList[i];
                    MinIdx = i;
                }
            }

            return;
        }

        /// <summary>
        /// This is a selection sort: each pass takes the smallest remaining value and overwrites
        /// its slot with 9999 so that later passes skip it. For example, "9,3,5" goes [9,9999,5] →
        /// [9,9999,9999] and returns "3,5,9". Duplicates are kept.
        /// </summary>
        private string SortTeethListString(string strTeethList)
        {
            if (strTeethList.Trim() == string.Empty)
                return string.Empty;

            string result = string.Empty;
            int[] TempList = this.GetTeethList(strTeethList);
            int[] Result = new int[TempList.Length];
            int MinVal, MinIdx;

            for (int i = 0; i < Result.Length; i++)
            {
                MinVal = 0; MinIdx = 0;
                this.GetMinValue(TempList, ref MinVal, ref MinIdx);
                TempList[MinIdx] = 9999;
                Result[i] = MinVal;
            }

            for (int i = 1; i <= Result.Length; i++)
            {
                if (i > 1)
                {
                    result += ",";
                }

                result += Result[i - 1].ToString();
            }

            return result;
        }

        /// <summary>
        /// Lengthen the teeth list.  For example, when user inputs 5-9, 11, the string
        /// will be convert into 5,6,7,8,9,11.
        /// </summary>
        /// <param name="strTeethList"></param>
        /// <returns></returns>
        public string LengthenTeethListString(string strTeethList)
        {
            // Each comma item is either copied trimmed or, if it contains '-', expanded from the
            // smaller end to the larger using its first two parts. For example, "7-5" gives
            // "5,6,7", and "5-9, 11" gives "5,6,7,8,9,11".
            if (strTeethList.Trim() == string.Empty)
                return string.Empty;

            string result = string.Empty;
            char[] sep = new char[1] { ',' };
            string[] items = strTeethList.Split(sep);
            for (int i = 0; i < items.Length; i++)
            {
                // A comma is written before every item after the first, so empty items between
                // commas survive as empty entries.
                if (i > 0) result += ",";

                string item = items[i];
                if (item.Contains("-"))
                {
                    char[] sepTemp = new char[1] { '-' };
                    string[] itemsTemp = item.Split(sepTemp);
                    int MinVal = Math.Min(Convert.ToInt32(itemsTemp[0]), Convert.ToInt32(itemsTemp[1]));
                    int MaxVal = Math.Max(Convert.ToInt32(itemsTemp[0]), Convert.ToInt32(itemsTemp[1]));

                    for (int j = MinVal; j <= MaxVal; j++)
                    {
                        if (j > MinVal) result += ",";

                        result += j.ToString();
                    }
                }
                else
                {
                    result += item.Trim();
                }
            }

            return result;
        }

        /// <summary>
        /// Shorten the teeth list. For example, when a given teeth list is 5,6,7, the string
        /// will be converted into 5-7.
        /// </summary>
        /// <param name="strTeethList"></param>
        /// <returns></returns>
        public string ShortenTeethListString(string strTeethList)
        {
            // This expects an already sorted list and folds each run of consecutive numbers into
            // "first-last". For example, "3,4,5,9" gives "3-5,9". Duplicates break runs, so
            // "3,4,4,5,9" gives "3-4,4-5,9".
            if (strTeethList.Trim() == string.Empty)
                return string.Empty;

            string result = string.Empty;
            int[] TeethList = this.GetTeethList(strTeethList);

            if (TeethList == null) return string.Empty;
            for (int i = 0; i < TeethList.Length; i++)
            {
                if (i > 0)
                {
                    result += ",";
                }

                string tmp = TeethList[i].ToString();

                // idxEnd advances while the next value is exactly one more than the current one.
                // The run is written as a range only if it grew past i.
                int idxEnd = i;
                for (int j = i; j < TeethList.Length; j++)
                {
                    if (j == (TeethList.Length) - 1)     // last index in the array
                    {
                        if (idxEnd == i) break;
                        tmp += "-";
                        tmp += TeethList[idxEnd];
                        break;
                    }

                    if (TeethList[j + 1] == TeethList[j] + 1)
                    {
                        idxEnd++;
                    }
                    else
                    {
                        if (idxEnd == i) break;
                        tmp += "-";
                        tmp += TeethList[idxEnd];
                        break;
                    }
                }

                result += tmp;
                // Jumping i to the end of the run means the outer loop's i++ resumes at the first
                // value after the run.
                i = idxEnd;
            }

            return result;
        }

        /// <summary>
        /// This counts comma-separated items without expanding ranges, so it equals the tooth count
        /// only for long-form input. For example, "3,4,5" counts 3 but "3-5" counts 1.
        /// </summary>
        private int CalcTeethListCount(string strTeethList)
        {
            if (strTeethList.Trim() == string.Empty)
                return 0;

            char[] sep = new char[1] { ',' };
            return strTeethList.Split(sep).Length;
        }
        #endregion

        /// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer's component container is disposed only on an explicit Dispose, not from
			// the finalizer path.
			if( disposing )
			{
				if (components != null) 
					components.Dispose();
			}
			base.Dispose( disposing );
		}

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBVGMasterFlankDataMeasurement));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tabControlFlankSetting = new System.Windows.Forms.TabControl();
            this.tabPageCVFlank = new System.Windows.Forms.TabPage();
            this.numMasterColumnRefPointConvex = new System.Windows.Forms.NumericUpDown();
            this.numMasterLineRefPointConvex = new System.Windows.Forms.NumericUpDown();
            this.numMasterColumnsNumConvex = new System.Windows.Forms.NumericUpDown();
            this.numMasterLinesNumConvex = new System.Windows.Forms.NumericUpDown();
            this.lblMasterLinesNumConvex = new System.Windows.Forms.Label();
            this.lblMasterColumnsNumConvex = new System.Windows.Forms.Label();
            this.lblLineRefPointConvex = new System.Windows.Forms.Label();
            this.lblColumnRefPointConvex = new System.Windows.Forms.Label();
            this.tabPageCCFlank = new System.Windows.Forms.TabPage();
            this.numMasterColumnRefPointConcave = new System.Windows.Forms.NumericUpDown();
            this.numMasterLineRefPointConcave = new System.Windows.Forms.NumericUpDown();
            this.numMasterColumnsNumConcave = new System.Windows.Forms.NumericUpDown();
            this.numMasterLinesNumConcave = new System.Windows.Forms.NumericUpDown();
            this.lblMasterLinesNumConcave = new System.Windows.Forms.Label();
            this.lblMasterColumnsNumConcave = new System.Windows.Forms.Label();
            this.lblLineRefPointConcave = new System.Windows.Forms.Label();
            this.lblColumnRefPointConcave = new System.Windows.Forms.Label();
            this.grpMasterFlankFile = new System.Windows.Forms.GroupBox();
            this.lblSaveGleasonFile = new System.Windows.Forms.Label();
            this.btnMasterFlankGleasonFileSave = new System.Windows.Forms.Button();
            this.txtMasterFlankGleasonFileName = new RalraNor.TalroTor.InputTextBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.grpProbe = new System.Windows.Forms.GroupBox();
            this.chkProbeHasWrist = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.chkUseMultipleTips = new System.Windows.Forms.CheckBox();
            this.txtAngleA = new RalraNor.TalroTor.InputTextBox();
            this.lblAngleA = new System.Windows.Forms.Label();
            this.btnBrowsePrb = new System.Windows.Forms.Button();
            this.txtProbeFile = new RalraNor.TalroTor.InputTextBox();
            this.lblProbeFile = new System.Windows.Forms.Label();
            this.grpMotion = new System.Windows.Forms.GroupBox();
            this.cboMasterFlankTeethNumber = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblMasterFlankMeasTeethNumber = new System.Windows.Forms.Label();
            this.cboMasterFlankSelection = new System.Windows.Forms.ComboBox();
            this.lblFlankSelection = new System.Windows.Forms.Label();
            this.txtMasterFlankTeethNumbers = new RalraNor.TalroTor.InputTextBox();
            this.txtCheckDist = new RalraNor.TalroTor.InputTextBox();
            this.lblCheckDist = new System.Windows.Forms.Label();
            this.lblCheckDistUnit = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtClearanceDist = new RalraNor.TalroTor.InputTextBox();
            this.lblFlyRad = new System.Windows.Forms.Label();
            this.lblFlyRadUnit = new System.Windows.Forms.Label();
            this.txtFlyRad = new RalraNor.TalroTor.InputTextBox();
            this.lblPercentMoveSpeed = new System.Windows.Forms.Label();
            this.lblPercentTouchSpeed = new System.Windows.Forms.Label();
            this.lblPrehitUnit = new System.Windows.Forms.Label();
            this.txtMoveSpeed = new RalraNor.TalroTor.InputTextBox();
            this.txtTouchSpeed = new RalraNor.TalroTor.InputTextBox();
            this.chkMoveOut = new System.Windows.Forms.CheckBox();
            this.lblMovementSpeed = new System.Windows.Forms.Label();
            this.lblMeasurementSpeed = new System.Windows.Forms.Label();
            this.txtRetractDist = new RalraNor.TalroTor.InputTextBox();
            this.txtPrehitDist = new RalraNor.TalroTor.InputTextBox();
            this.lblRetractDist = new System.Windows.Forms.Label();
            this.lblPrehitDist = new System.Windows.Forms.Label();
            this.chkFlyMode = new System.Windows.Forms.CheckBox();
            this.lblChangeProbeHeight = new System.Windows.Forms.Label();
            this.lblRetractUnit = new System.Windows.Forms.Label();
            this.txtChangeProbeHeight = new RalraNor.TalroTor.InputTextBox();
            this.lblChangePrbHeight = new System.Windows.Forms.Label();
            this.lblClearanceDist = new System.Windows.Forms.Label();
            this.lblSafeHeight = new System.Windows.Forms.Label();
            this.grpAlignment = new System.Windows.Forms.GroupBox();
            this.btnBrowseAln = new System.Windows.Forms.Button();
            this.txtAlignmentFile = new RalraNor.TalroTor.InputTextBox();
            this.lblAlignmentFile = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnMeasure = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.openProgFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.openFileDlgAlignment = new System.Windows.Forms.OpenFileDialog();
            this.openFileDlgProbe = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tabControlFlankSetting.SuspendLayout();
            this.tabPageCVFlank.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMasterColumnRefPointConvex)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMasterLineRefPointConvex)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMasterColumnsNumConvex)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMasterLinesNumConvex)).BeginInit();
            this.tabPageCCFlank.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMasterColumnRefPointConcave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMasterLineRefPointConcave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMasterColumnsNumConcave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMasterLinesNumConcave)).BeginInit();
            this.grpMasterFlankFile.SuspendLayout();
            this.grpProbe.SuspendLayout();
            this.grpMotion.SuspendLayout();
            this.grpAlignment.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
            this.splitContainer1.Panel1.Controls.Add(this.tabControlFlankSetting);
            this.splitContainer1.Panel1.Controls.Add(this.grpMasterFlankFile);
            this.splitContainer1.Panel1.Controls.Add(this.lblTitle);
            this.splitContainer1.Panel1.Controls.Add(this.grpProbe);
            this.splitContainer1.Panel1.Controls.Add(this.grpMotion);
            this.splitContainer1.Panel1.Controls.Add(this.grpAlignment);
            // 
            // splitContainer1.Panel2
            // 
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            this.splitContainer1.Panel2.Controls.Add(this.tableLayoutPanel1);
            this.splitContainer1.Panel2.Controls.Add(this.label6);
            // 
            // tabControlFlankSetting
            // 
            resources.ApplyResources(this.tabControlFlankSetting, "tabControlFlankSetting");
            this.tabControlFlankSetting.Controls.Add(this.tabPageCVFlank);
            this.tabControlFlankSetting.Controls.Add(this.tabPageCCFlank);
            this.tabControlFlankSetting.Multiline = true;
            this.tabControlFlankSetting.Name = "tabControlFlankSetting";
            this.tabControlFlankSetting.SelectedIndex = 0;
            // 
            // tabPageCVFlank
            // 
            resources.ApplyResources(this.tabPageCVFlank, "tabPageCVFlank");
            this.tabPageCVFlank.BackColor = System.Drawing.Color.Transparent;
            this.tabPageCVFlank.Controls.Add(this.numMasterColumnRefPointConvex);
            this.tabPageCVFlank.Controls.Add(this.numMasterLineRefPointConvex);
            this.tabPageCVFlank.Controls.Add(this.numMasterColumnsNumConvex);
            this.tabPageCVFlank.Controls.Add(this.numMasterLinesNumConvex);
            this.tabPageCVFlank.Controls.Add(this.lblMasterLinesNumConvex);
            this.tabPageCVFlank.Controls.Add(this.lblMasterColumnsNumConvex);
            this.tabPageCVFlank.Controls.Add(this.lblLineRefPointConvex);
            this.tabPageCVFlank.Controls.Add(this.lblColumnRefPointConvex);
            this.tabPageCVFlank.Name = "tabPageCVFlank";
            // 
            // numMasterColumnRefPointConvex
            // 
            resources.ApplyResources(this.numMasterColumnRefPointConvex, "numMasterColumnRefPointConvex");
            this.numMasterColumnRefPointConvex.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numMasterColumnRefPointConvex.Name = "numMasterColumnRefPointConvex";
            this.numMasterColumnRefPointConvex.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // numMasterLineRefPointConvex
            // 
            resources.ApplyResources(this.numMasterLineRefPointConvex, "numMasterLineRefPointConvex");
            this.numMasterLineRefPointConvex.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numMasterLineRefPointConvex.Name = "numMasterLineRefPointConvex";
            this.numMasterLineRefPointConvex.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // numMasterColumnsNumConvex
            // 
            resources.ApplyResources(this.numMasterColumnsNumConvex, "numMasterColumnsNumConvex");
            this.numMasterColumnsNumConvex.Minimum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numMasterColumnsNumConvex.Name = "numMasterColumnsNumConvex";
            this.numMasterColumnsNumConvex.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numMasterColumnsNumConvex.ValueChanged += new System.EventHandler(this.numMasterColumnsNumConvex_ValueChanged);
            // 
            // numMasterLinesNumConvex
            // 
            resources.ApplyResources(this.numMasterLinesNumConvex, "numMasterLinesNumConvex");
            this.numMasterLinesNumConvex.Minimum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numMasterLinesNumConvex.Name = "numMasterLinesNumConvex";
            this.numMasterLinesNumConvex.Value = new decimal(new int[] {
            9,
            0,
            0,
            0});
            this.numMasterLinesNumConvex.ValueChanged += new System.EventHandler(this.numMasterLinesNumConvex_ValueChanged);
            // 
            // lblMasterLinesNumConvex
            // 
            resources.ApplyResources(this.lblMasterLinesNumConvex, "lblMasterLinesNumConvex");
            this.lblMasterLinesNumConvex.Name = "lblMasterLinesNumConvex";
            // 
            // lblMasterColumnsNumConvex
            // 
            resources.ApplyResources(this.lblMasterColumnsNumConvex, "lblMasterColumnsNumConvex");
            this.lblMasterColumnsNumConvex.Name = "lblMasterColumnsNumConvex";
            // 
            // lblLineRefPointConvex
            // 
            resources.ApplyResources(this.lblLineRefPointConvex, "lblLineRefPointConvex");
            this.lblLineRefPointConvex.Name = "lblLineRefPointConvex";
            // 
            // lblColumnRefPointConvex
            // 
            resources.ApplyResources(this.lblColumnRefPointConvex, "lblColumnRefPointConvex");
            this.lblColumnRefPointConvex.Name = "lblColumnRefPointConvex";
            // 
            // tabPageCCFlank
            // 
            resources.ApplyResources(this.tabPageCCFlank, "tabPageCCFlank");
            this.tabPageCCFlank.BackColor = System.Drawing.Color.Transparent;
            this.tabPageCCFlank.Controls.Add(this.numMasterColumnRefPointConcave);
            this.tabPageCCFlank.Controls.Add(this.numMasterLineRefPointConcave);
            this.tabPageCCFlank.Controls.Add(this.numMasterColumnsNumConcave);
            this.tabPageCCFlank.Controls.Add(this.numMasterLinesNumConcave);
            this.tabPageCCFlank.Controls.Add(this.lblMasterLinesNumConcave);
            this.tabPageCCFlank.Controls.Add(this.lblMasterColumnsNumConcave);
            this.tabPageCCFlank.Controls.Add(this.lblLineRefPointConcave);
            this.tabPageCCFlank.Controls.Add(this.lblColumnRefPointConcave);
            this.tabPageCCFlank.Name = "tabPageCCFlank";
            // 
            // numMasterColumnRefPointConcave
            // 
            resources.ApplyResources(this.numMasterColumnRefPointConcave, "numMasterColumnRefPointConcave");
            this.numMasterColumnRefPointConcave.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numMasterColumnRefPointConcave.Name = "numMasterColumnRefPointConcave";
            this.numMasterColumnRefPointConcave.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // numMasterLineRefPointConcave
            // 
            resources.ApplyResources(this.numMasterLineRefPointConcave, "numMasterLineRefPointConcave");
            this.numMasterLineRefPointConcave.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numMasterLineRefPointConcave.Name = "numMasterLineRefPointConcave";
            this.numMasterLineRefPointConcave.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // numMasterColumnsNumConcave
            // 
            resources.ApplyResources(this.numMasterColumnsNumConcave, "numMasterColumnsNumConcave");
            this.numMasterColumnsNumConcave.Minimum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numMasterColumnsNumConcave.Name = "numMasterColumnsNumConcave";
            this.numMasterColumnsNumConcave.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numMasterColumnsNumConcave.ValueChanged += new System.EventHandler(this.numMasterColumnsNumConcave_ValueChanged);
            // 
            // numMasterLinesNumConcave
            // 
            resources.ApplyResources(this.numMasterLinesNumConcave, "numMasterLinesNumConcave");
            this.numMasterLinesNumConcave.Minimum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numMasterLinesNumConcave.Name = "numMasterLinesNumConcave";
            this.numMasterLinesNumConcave.Value = new decimal(new int[] {
            9,
            0,
            0,
            0});
            this.numMasterLinesNumConcave.ValueChanged += new System.EventHandler(this.numMasterLinesNumConcave_ValueChanged);
            // 
            // lblMasterLinesNumConcave
            // 
            resources.ApplyResources(this.lblMasterLinesNumConcave, "lblMasterLinesNumConcave");
            this.lblMasterLinesNumConcave.Name = "lblMasterLinesNumConcave";
            // 
            // lblMasterColumnsNumConcave
            // 
            resources.ApplyResources(this.lblMasterColumnsNumConcave, "lblMasterColumnsNumConcave");
            this.lblMasterColumnsNumConcave.Name = "lblMasterColumnsNumConcave";
            // 
            // lblLineRefPointConcave
            // 
            resources.ApplyResources(this.lblLineRefPointConcave, "lblLineRefPointConcave");
            this.lblLineRefPointConcave.Name = "lblLineRefPointConcave";
            // 
            // lblColumnRefPointConcave
            // 
            resources.ApplyResources(this.lblColumnRefPointConcave, "lblColumnRefPointConcave");
            this.lblColumnRefPointConcave.Name = "lblColumnRefPointConcave";
            // 
            // grpMasterFlankFile
            // 
            resources.ApplyResources(this.grpMasterFlankFile, "grpMasterFlankFile");
            this.grpMasterFlankFile.Controls.Add(this.lblSaveGleasonFile);
            this.grpMasterFlankFile.Controls.Add(this.btnMasterFlankGleasonFileSave);
            this.grpMasterFlankFile.Controls.Add(this.txtMasterFlankGleasonFileName);
            this.grpMasterFlankFile.Name = "grpMasterFlankFile";
            this.grpMasterFlankFile.TabStop = false;
            // 
            // lblSaveGleasonFile
            // 
            resources.ApplyResources(this.lblSaveGleasonFile, "lblSaveGleasonFile");
            this.lblSaveGleasonFile.Name = "lblSaveGleasonFile";
            // 
            // btnMasterFlankGleasonFileSave
            // 
            resources.ApplyResources(this.btnMasterFlankGleasonFileSave, "btnMasterFlankGleasonFileSave");
            this.btnMasterFlankGleasonFileSave.Name = "btnMasterFlankGleasonFileSave";
            this.btnMasterFlankGleasonFileSave.Click += new System.EventHandler(this.btnMasterFlankGleasonFileSave_Click);
            // 
            // txtMasterFlankGleasonFileName
            // 
            resources.ApplyResources(this.txtMasterFlankGleasonFileName, "txtMasterFlankGleasonFileName");
            this.txtMasterFlankGleasonFileName.InputType = RalraNor.TalroTor.InputTypeEnum.All;
            this.txtMasterFlankGleasonFileName.Name = "txtMasterFlankGleasonFileName";
            this.txtMasterFlankGleasonFileName.Tag = false;
            this.txtMasterFlankGleasonFileName.TextChanged += new System.EventHandler(this.txtMeasParams_TextChanged);
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.lblTitle.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblTitle.Name = "lblTitle";
            // 
            // grpProbe
            // 
            resources.ApplyResources(this.grpProbe, "grpProbe");
            this.grpProbe.Controls.Add(this.chkProbeHasWrist);
            this.grpProbe.Controls.Add(this.label3);
            this.grpProbe.Controls.Add(this.chkUseMultipleTips);
            this.grpProbe.Controls.Add(this.txtAngleA);
            this.grpProbe.Controls.Add(this.lblAngleA);
            this.grpProbe.Controls.Add(this.btnBrowsePrb);
            this.grpProbe.Controls.Add(this.txtProbeFile);
            this.grpProbe.Controls.Add(this.lblProbeFile);
            this.grpProbe.Name = "grpProbe";
            this.grpProbe.TabStop = false;
            // 
            // chkProbeHasWrist
            // 
            resources.ApplyResources(this.chkProbeHasWrist, "chkProbeHasWrist");
            this.chkProbeHasWrist.Name = "chkProbeHasWrist";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label3.Name = "label3";
            // 
            // chkUseMultipleTips
            // 
            resources.ApplyResources(this.chkUseMultipleTips, "chkUseMultipleTips");
            this.chkUseMultipleTips.Name = "chkUseMultipleTips";
            this.chkUseMultipleTips.CheckedChanged += new System.EventHandler(this.chkUseMultipleTips_CheckedChanged);
            // 
            // txtAngleA
            // 
            resources.ApplyResources(this.txtAngleA, "txtAngleA");
            this.txtAngleA.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
            this.txtAngleA.Name = "txtAngleA";
            this.txtAngleA.Tag = true;
            this.txtAngleA.TextChanged += new System.EventHandler(this.txtMeasParams_TextChanged);
            // 
            // lblAngleA
            // 
            resources.ApplyResources(this.lblAngleA, "lblAngleA");
            this.lblAngleA.Name = "lblAngleA";
            // 
            // btnBrowsePrb
            // 
            resources.ApplyResources(this.btnBrowsePrb, "btnBrowsePrb");
            this.btnBrowsePrb.Name = "btnBrowsePrb";
            this.btnBrowsePrb.Click += new System.EventHandler(this.btnBrowsePrb_Click);
            // 
            // txtProbeFile
            // 
            resources.ApplyResources(this.txtProbeFile, "txtProbeFile");
            this.txtProbeFile.AllowDrop = true;
            this.txtProbeFile.InputType = RalraNor.TalroTor.InputTypeEnum.All;
            this.txtProbeFile.Name = "txtProbeFile";
            this.txtProbeFile.Tag = false;
            this.txtProbeFile.TextChanged += new System.EventHandler(this.txtMeasParams_TextChanged);
            this.txtProbeFile.DragEnter += new System.Windows.Forms.DragEventHandler(this.txtProbeFile_DragEnter);
            this.txtProbeFile.Leave += new System.EventHandler(this.txtProbeFile_Leave);
            // 
            // lblProbeFile
            // 
            resources.ApplyResources(this.lblProbeFile, "lblProbeFile");
            this.lblProbeFile.Name = "lblProbeFile";
            // 
            // grpMotion
            // 
            resources.ApplyResources(this.grpMotion, "grpMotion");
            this.grpMotion.Controls.Add(this.cboMasterFlankTeethNumber);
            this.grpMotion.Controls.Add(this.label1);
            this.grpMotion.Controls.Add(this.lblMasterFlankMeasTeethNumber);
            this.grpMotion.Controls.Add(this.cboMasterFlankSelection);
            this.grpMotion.Controls.Add(this.lblFlankSelection);
            this.grpMotion.Controls.Add(this.txtMasterFlankTeethNumbers);
            this.grpMotion.Controls.Add(this.txtCheckDist);
            this.grpMotion.Controls.Add(this.lblCheckDist);
            this.grpMotion.Controls.Add(this.lblCheckDistUnit);
            this.grpMotion.Controls.Add(this.label4);
            this.grpMotion.Controls.Add(this.txtClearanceDist);
            this.grpMotion.Controls.Add(this.lblFlyRad);
            this.grpMotion.Controls.Add(this.lblFlyRadUnit);
            this.grpMotion.Controls.Add(this.txtFlyRad);
            this.grpMotion.Controls.Add(this.lblPercentMoveSpeed);
            this.grpMotion.Controls.Add(this.lblPercentTouchSpeed);
            this.grpMotion.Controls.Add(this.lblPrehitUnit);
            this.grpMotion.Controls.Add(this.txtMoveSpeed);
            this.grpMotion.Controls.Add(this.txtTouchSpeed);
            this.grpMotion.Controls.Add(this.chkMoveOut);
            this.grpMotion.Controls.Add(this.lblMovementSpeed);
            this.grpMotion.Controls.Add(this.lblMeasurementSpeed);
            this.grpMotion.Controls.Add(this.txtRetractDist);
            this.grpMotion.Controls.Add(this.txtPrehitDist);
            this.grpMotion.Controls.Add(this.lblRetractDist);
            this.grpMotion.Controls.Add(this.lblPrehitDist);
            this.grpMotion.Controls.Add(this.chkFlyMode);
            this.grpMotion.Controls.Add(this.lblChangeProbeHeight);
            this.grpMotion.Controls.Add(this.lblRetractUnit);
            this.grpMotion.Controls.Add(this.txtChangeProbeHeight);
            this.grpMotion.Controls.Add(this.lblChangePrbHeight);
            this.grpMotion.Controls.Add(this.lblClearanceDist);
            this.grpMotion.Controls.Add(this.lblSafeHeight);
            this.grpMotion.Name = "grpMotion";
            this.grpMotion.TabStop = false;
            // 
            // cboMasterFlankTeethNumber
            // 
            resources.ApplyResources(this.cboMasterFlankTeethNumber, "cboMasterFlankTeethNumber");
            this.cboMasterFlankTeethNumber.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMasterFlankTeethNumber.FormattingEnabled = true;
            this.cboMasterFlankTeethNumber.Items.AddRange(new object[] {
            resources.GetString("cboMasterFlankTeethNumber.Items"),
            resources.GetString("cboMasterFlankTeethNumber.Items1"),
            resources.GetString("cboMasterFlankTeethNumber.Items2"),
            resources.GetString("cboMasterFlankTeethNumber.Items3"),
            resources.GetString("cboMasterFlankTeethNumber.Items4"),
            resources.GetString("cboMasterFlankTeethNumber.Items5")});
            this.cboMasterFlankTeethNumber.Name = "cboMasterFlankTeethNumber";
            this.cboMasterFlankTeethNumber.SelectedIndexChanged += new System.EventHandler(this.cboMasterFlankTeethNumber_SelectedIndexChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Name = "label1";
            // 
            // lblMasterFlankMeasTeethNumber
            // 
            resources.ApplyResources(this.lblMasterFlankMeasTeethNumber, "lblMasterFlankMeasTeethNumber");
            this.lblMasterFlankMeasTeethNumber.Name = "lblMasterFlankMeasTeethNumber";
            // 
            // cboMasterFlankSelection
            // 
            resources.ApplyResources(this.cboMasterFlankSelection, "cboMasterFlankSelection");
            this.cboMasterFlankSelection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMasterFlankSelection.Items.AddRange(new object[] {
            resources.GetString("cboMasterFlankSelection.Items"),
            resources.GetString("cboMasterFlankSelection.Items1"),
            resources.GetString("cboMasterFlankSelection.Items2")});
            this.cboMasterFlankSelection.Name = "cboMasterFlankSelection";
            // 
            // lblFlankSelection
            // 
            resources.ApplyResources(this.lblFlankSelection, "lblFlankSelection");
            this.lblFlankSelection.Name = "lblFlankSelection";
            // 
            // txtMasterFlankTeethNumbers
            // 
            resources.ApplyResources(this.txtMasterFlankTeethNumbers, "txtMasterFlankTeethNumbers");
            this.txtMasterFlankTeethNumbers.InputType = RalraNor.TalroTor.InputTypeEnum.All;
            this.txtMasterFlankTeethNumbers.Name = "txtMasterFlankTeethNumbers";
            this.txtMasterFlankTeethNumbers.ReadOnly = true;
            this.txtMasterFlankTeethNumbers.Tag = true;
            this.txtMasterFlankTeethNumbers.Leave += new System.EventHandler(this.txtTeethList_Leave);
            // 
            // txtCheckDist
            // 
            resources.ApplyResources(this.txtCheckDist, "txtCheckDist");
            this.txtCheckDist.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
            this.txtCheckDist.Name = "txtCheckDist";
            this.txtCheckDist.Tag = true;
            this.txtCheckDist.TextChanged += new System.EventHandler(this.txtMeasParams_TextChanged);
            // 
            // lblCheckDist
            // 
            resources.ApplyResources(this.lblCheckDist, "lblCheckDist");
            this.lblCheckDist.Name = "lblCheckDist";
            // 
            // lblCheckDistUnit
            // 
            resources.ApplyResources(this.lblCheckDistUnit, "lblCheckDistUnit");
            this.lblCheckDistUnit.Name = "lblCheckDistUnit";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label4.Name = "label4";
            // 
            // txtClearanceDist
            // 
            resources.ApplyResources(this.txtClearanceDist, "txtClearanceDist");
            this.txtClearanceDist.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
            this.txtClearanceDist.Name = "txtClearanceDist";
            this.txtClearanceDist.Tag = true;
            this.txtClearanceDist.TextChanged += new System.EventHandler(this.txtMeasParams_TextChanged);
            // 
            // lblFlyRad
            // 
            resources.ApplyResources(this.lblFlyRad, "lblFlyRad");
            this.lblFlyRad.Name = "lblFlyRad";
            // 
            // lblFlyRadUnit
            // 
            resources.ApplyResources(this.lblFlyRadUnit, "lblFlyRadUnit");
            this.lblFlyRadUnit.Name = "lblFlyRadUnit";
            // 
            // txtFlyRad
            // 
            resources.ApplyResources(this.txtFlyRad, "txtFlyRad");
            this.txtFlyRad.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
            this.txtFlyRad.Name = "txtFlyRad";
            this.txtFlyRad.Tag = true;
            // 
            // lblPercentMoveSpeed
            // 
            resources.ApplyResources(this.lblPercentMoveSpeed, "lblPercentMoveSpeed");
            this.lblPercentMoveSpeed.Name = "lblPercentMoveSpeed";
            // 
            // lblPercentTouchSpeed
            // 
            resources.ApplyResources(this.lblPercentTouchSpeed, "lblPercentTouchSpeed");
            this.lblPercentTouchSpeed.Name = "lblPercentTouchSpeed";
            // 
            // lblPrehitUnit
            // 
            resources.ApplyResources(this.lblPrehitUnit, "lblPrehitUnit");
            this.lblPrehitUnit.Name = "lblPrehitUnit";
            // 
            // txtMoveSpeed
            // 
            resources.ApplyResources(this.txtMoveSpeed, "txtMoveSpeed");
            this.txtMoveSpeed.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
            this.txtMoveSpeed.Name = "txtMoveSpeed";
            this.txtMoveSpeed.Tag = true;
            this.txtMoveSpeed.TextChanged += new System.EventHandler(this.txtMeasParams_TextChanged);
            // 
            // txtTouchSpeed
            // 
            resources.ApplyResources(this.txtTouchSpeed, "txtTouchSpeed");
            this.txtTouchSpeed.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
            this.txtTouchSpeed.Name = "txtTouchSpeed";
            this.txtTouchSpeed.Tag = true;
            this.txtTouchSpeed.TextChanged += new System.EventHandler(this.txtMeasParams_TextChanged);
            // 
            // chkMoveOut
            // 
            resources.ApplyResources(this.chkMoveOut, "chkMoveOut");
            this.chkMoveOut.Checked = true;
            this.chkMoveOut.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMoveOut.Name = "chkMoveOut";
            // 
            // lblMovementSpeed
            // 
            resources.ApplyResources(this.lblMovementSpeed, "lblMovementSpeed");
            this.lblMovementSpeed.Name = "lblMovementSpeed";
            // 
            // lblMeasurementSpeed
            // 
            resources.ApplyResources(this.lblMeasurementSpeed, "lblMeasurementSpeed");
            this.lblMeasurementSpeed.Name = "lblMeasurementSpeed";
            // 
            // txtRetractDist
            // 
            resources.ApplyResources(this.txtRetractDist, "txtRetractDist");
            this.txtRetractDist.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
            this.txtRetractDist.Name = "txtRetractDist";
            this.txtRetractDist.Tag = true;
            this.txtRetractDist.TextChanged += new System.EventHandler(this.txtMeasParams_TextChanged);
            // 
            // txtPrehitDist
            // 
            resources.ApplyResources(this.txtPrehitDist, "txtPrehitDist");
            this.txtPrehitDist.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
            this.txtPrehitDist.Name = "txtPrehitDist";
            this.txtPrehitDist.Tag = true;
            this.txtPrehitDist.TextChanged += new System.EventHandler(this.txtMeasParams_TextChanged);
            // 
            // lblRetractDist
            // 
            resources.ApplyResources(this.lblRetractDist, "lblRetractDist");
            this.lblRetractDist.Name = "lblRetractDist";
            // 
            // lblPrehitDist
            // 
            resources.ApplyResources(this.lblPrehitDist, "lblPrehitDist");
            this.lblPrehitDist.Name = "lblPrehitDist";
            // 
            // chkFlyMode
            // 
            resources.ApplyResources(this.chkFlyMode, "chkFlyMode");
            this.chkFlyMode.Checked = true;
            this.chkFlyMode.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkFlyMode.Name = "chkFlyMode";
            this.chkFlyMode.CheckedChanged += new System.EventHandler(this.chkFlyMode_CheckedChanged);
            // 
            // lblChangeProbeHeight
            // 
            resources.ApplyResources(this.lblChangeProbeHeight, "lblChangeProbeHeight");
            this.lblChangeProbeHeight.Name = "lblChangeProbeHeight";
            // 
            // lblRetractUnit
            // 
            resources.ApplyResources(this.lblRetractUnit, "lblRetractUnit");
            this.lblRetractUnit.Name = "lblRetractUnit";
            // 
            // txtChangeProbeHeight
            // 
            resources.ApplyResources(this.txtChangeProbeHeight, "txtChangeProbeHeight");
            this.txtChangeProbeHeight.InputType = RalraNor.TalroTor.InputTypeEnum.Real;
            this.txtChangeProbeHeight.Name = "txtChangeProbeHeight";
            this.txtChangeProbeHeight.Tag = true;
            this.txtChangeProbeHeight.TextChanged += new System.EventHandler(this.txtMeasParams_TextChanged);
            // 
            // lblChangePrbHeight
            // 
            resources.ApplyResources(this.lblChangePrbHeight, "lblChangePrbHeight");
            this.lblChangePrbHeight.Name = "lblChangePrbHeight";
            // 
            // lblClearanceDist
            // 
            resources.ApplyResources(this.lblClearanceDist, "lblClearanceDist");
            this.lblClearanceDist.Name = "lblClearanceDist";
            // 
            // lblSafeHeight
            // 
            resources.ApplyResources(this.lblSafeHeight, "lblSafeHeight");
            this.lblSafeHeight.Name = "lblSafeHeight";
            // 
            // grpAlignment
            // 
            resources.ApplyResources(this.grpAlignment, "grpAlignment");
            this.grpAlignment.Controls.Add(this.btnBrowseAln);
            this.grpAlignment.Controls.Add(this.txtAlignmentFile);
            this.grpAlignment.Controls.Add(this.lblAlignmentFile);
            this.grpAlignment.Name = "grpAlignment";
            this.grpAlignment.TabStop = false;
            // 
            // btnBrowseAln
            // 
            resources.ApplyResources(this.btnBrowseAln, "btnBrowseAln");
            this.btnBrowseAln.Name = "btnBrowseAln";
            this.btnBrowseAln.Click += new System.EventHandler(this.btnBrowseAln_Click);
            // 
            // txtAlignmentFile
            // 
            resources.ApplyResources(this.txtAlignmentFile, "txtAlignmentFile");
            this.txtAlignmentFile.AllowDrop = true;
            this.txtAlignmentFile.InputType = RalraNor.TalroTor.InputTypeEnum.All;
            this.txtAlignmentFile.Name = "txtAlignmentFile";
            this.txtAlignmentFile.Tag = false;
            this.txtAlignmentFile.TextChanged += new System.EventHandler(this.txtMeasParams_TextChanged);
            this.txtAlignmentFile.DragEnter += new System.Windows.Forms.DragEventHandler(this.txtAlignmentFile_DragEnter);
            this.txtAlignmentFile.Leave += new System.EventHandler(this.txtAlignmentFile_Leave);
            // 
            // lblAlignmentFile
            // 
            resources.ApplyResources(this.lblAlignmentFile, "lblAlignmentFile");
            this.lblAlignmentFile.Name = "lblAlignmentFile";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.btnMeasure, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnApply, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnCancel, 0, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // btnMeasure
            // 
            resources.ApplyResources(this.btnMeasure, "btnMeasure");
            this.btnMeasure.Name = "btnMeasure";
            this.btnMeasure.Click += new System.EventHandler(this.btnMeasure_Click);
            // 
            // btnApply
            // 
            resources.ApplyResources(this.btnApply, "btnApply");
            this.btnApply.Name = "btnApply";
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label6.Name = "label6";
            // 
            // openProgFileDialog
            // 
            resources.ApplyResources(this.openProgFileDialog, "openProgFileDialog");
            // 
            // openFileDlgAlignment
            // 
            resources.ApplyResources(this.openFileDlgAlignment, "openFileDlgAlignment");
            // 
            // openFileDlgProbe
            // 
            resources.ApplyResources(this.openFileDlgProbe, "openFileDlgProbe");
            // 
            // FormBVGMasterFlankDataMeasurement
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.splitContainer1);
            this.Name = "FormBVGMasterFlankDataMeasurement";
            this.ShowInTaskbar = false;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormBVGMasterFlankDataMeasurement_FormClosed);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.tabControlFlankSetting.ResumeLayout(false);
            this.tabPageCVFlank.ResumeLayout(false);
            this.tabPageCVFlank.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMasterColumnRefPointConvex)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMasterLineRefPointConvex)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMasterColumnsNumConvex)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMasterLinesNumConvex)).EndInit();
            this.tabPageCCFlank.ResumeLayout(false);
            this.tabPageCCFlank.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numMasterColumnRefPointConcave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMasterLineRefPointConcave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMasterColumnsNumConcave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMasterLinesNumConcave)).EndInit();
            this.grpMasterFlankFile.ResumeLayout(false);
            this.grpMasterFlankFile.PerformLayout();
            this.grpProbe.ResumeLayout(false);
            this.grpProbe.PerformLayout();
            this.grpMotion.ResumeLayout(false);
            this.grpMotion.PerformLayout();
            this.grpAlignment.ResumeLayout(false);
            this.grpAlignment.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
