/*
 * Declares the state of a Windows Forms dialog: its group boxes, browse buttons, text boxes, check
 * boxes and labels, public fields through which other code reads its values, and the Win32 message
 * box style flags and result codes. The constructor calls InitializeComponent, keeps the given
 * PartProgramWrapper and resets the message, progress, dirty and error fields. Dispose frees the
 * components container only when disposing is true. Three user32 imports find a window by class or
 * title, reparent a window, and show a native message box whose style is an OR of the MB_
 * constants.
 */
#region USING DIRECTIVES

using System;
using System.IO.Ports;

using RalraNor.Gear;

using System.Runtime.InteropServices;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Resources;

using PCDLRN;

#endregion

namespace RalraNor.Gear
{
    /// <summary>
    /// The FormCYGMeasure settings
    /// </summary>
    public partial class FormCYGMeasure : System.Windows.Forms.Form
    {
        #region Flags for message box

        /// <summary>
        /// Combined with a button flag and an icon flag, this keeps the native box above other
        /// windows; for example MB_SYSTEMMODAL | MB_YESNO | MB_ICONQUESTION is 0x1024.
        /// </summary>
        private const uint MB_SYSTEMMODAL  = 0x00001000; //System Modal

        /// <summary>
        /// Icon flags use bits 4 to 6 and button flags the low nibble, so one icon and one button
        /// style can be OR-ed without overlapping.
        /// </summary>
        private const uint MB_ICONSTOP         = 0x00000010; //Stop-sign icon
        private const uint MB_ICONQUESTION  = 0x00000020; //Question-mark icon
        private const uint MB_ICONINFORMATION   = 0x00000040; //Information icon

        /// <summary>
        /// Being zero, MB_OK adds nothing to an OR; it is the style you get when no button flag is
        /// set.
        /// </summary>
        private const uint MB_OK            = 0x00000000; //OK button only
        private const uint MB_OKCANCEL      = 0x00000001; //OK and Cancel buttons
        private const uint MB_ABORTRETRYIGNORE = 0x00000002; //Abort, Retry, and Ignore
        private const uint MB_YESNOCANCEL   = 0x00000003; //Yes, No, Cancel
        private const uint MB_YESNO            = 0x00000004; //Yes and No buttons
        private const uint MB_RETRYCANCEL      = 0x00000005; //Retry and Cancel buttons

        //Returns from MyMessageBox
        private const int IDOK            = 1; //OK button only
        /// <summary>
        /// Win32 also returns this when a box with a Cancel button is closed with Esc or the close
        /// box.
        /// </summary>
        private const int IDCANCEL        = 2; //OK and Cancel buttons
        /// <summary>
        /// IDYES and IDNO come back only from the MB_YESNO and MB_YESNOCANCEL styles; results 3 to
        /// 5 (abort, retry, ignore) have no constant here.
        /// </summary>
        private const int IDYES            = 6; 
        private const int IDNO            = 7; 

        #endregion


        #region Member data

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region UI Controls and associated labels.

        /// <summary>
        /// Each file input is a group box holding a Browse button, a text box for the path and its
        /// caption label.
        /// </summary>
        private System.Windows.Forms.GroupBox grpCYGPartProgram;
        private System.Windows.Forms.Button lblCYGProgFileBrowse;
        /// <summary>
        /// Public, so code outside the form can read or set the path directly.
        /// </summary>
        public System.Windows.Forms.TextBox txtCYGProgramFile;
        private System.Windows.Forms.Label lblCYGProgramFile;

        private System.Windows.Forms.GroupBox grpCYGAlnFile;
        private System.Windows.Forms.Button btnCYGAlnFileBrowse;
        public System.Windows.Forms.TextBox txtCYGAlnFile;
        private System.Windows.Forms.Label lblCYGAlnFile;

        public System.Windows.Forms.GroupBox grpCYGPrbFile;
        private System.Windows.Forms.Button btnCYGPrbFileBrowse;
        public System.Windows.Forms.TextBox txtCYGPrbFile;
        private System.Windows.Forms.Label lblCYGPrbFile;
        
        public System.Windows.Forms.CheckBox chkCYGUseMultipleTips;
        private System.Windows.Forms.Label lblCYGAAngle;
        public System.Windows.Forms.CheckBox chkCYGAnalogProbe;
        public System.Windows.Forms.CheckBox chkCYGProbeHasWrist;

        public System.Windows.Forms.CheckBox chkUseAnotherPrbProfNLead;
        private System.Windows.Forms.Button btnBrowseAlternateProbe;


        private System.Windows.Forms.GroupBox grpCYGCMMOptions;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lblCYGMoveSpeed;
        private System.Windows.Forms.Label lblCYGTouchSpeed;
        public System.Windows.Forms.Label lblCYGRetractDist;
        private System.Windows.Forms.Label lblCYGPrehitDist;
        public System.Windows.Forms.CheckBox chkCYGFlyOn;
        public System.Windows.Forms.Label lblClearHeight;
        public System.Windows.Forms.Label lblClearDist;

        private System.Windows.Forms.Label lblScanType;
        public System.Windows.Forms.ComboBox cboScanType;
        private System.Windows.Forms.Button btnScanSetting;
        public System.Windows.Forms.CheckBox chkMeasure;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnOK;

        public System.Windows.Forms.TextBox txtUseDiffPrf4ProfLead;

        public System.Windows.Forms.CheckBox chkAutoEval;
        public System.Windows.Forms.Label lblFlyRad;
        public System.Windows.Forms.Label lblClearDistUnit;
        public System.Windows.Forms.Label lblClearHeightUnit;
        public System.Windows.Forms.Label lblPrehitUnit;
        public System.Windows.Forms.Label lblRetractUnit;
        public System.Windows.Forms.Label lblFlyRadUnit;
        /// <summary>
        /// An ErrorProvider shows an error icon beside any control whose error text has been set.
        /// </summary>
        private System.Windows.Forms.ErrorProvider errorProvider;
        public System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.SplitContainer splitContainer1;
        public System.Windows.Forms.Label lblProfileLeadProbeFile;
        public System.Windows.Forms.CheckBox chkMoveUpRotateProbe;
        public System.Windows.Forms.CheckBox chkGenerate;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        /// <summary>
        /// Numeric entries use RalraNor.TalroTor.InputTextBox instead of TextBox; several pair with
        /// a caption label and a ...Unit label declared above.
        /// </summary>
        public RalraNor.TalroTor.InputTextBox txtCYGAAngle;
        public RalraNor.TalroTor.InputTextBox txtCYGMoveSpeed;
        public RalraNor.TalroTor.InputTextBox txtCYGTouchSpeed;
        public RalraNor.TalroTor.InputTextBox txtCYGRetractDist;
        public RalraNor.TalroTor.InputTextBox txtCYGPrehitDist;
        public RalraNor.TalroTor.InputTextBox txtClearHeight;
        public RalraNor.TalroTor.InputTextBox txtClearDist;
        public RalraNor.TalroTor.InputTextBox txtFlyRad;
        public RalraNor.TalroTor.InputTextBox txtCYGCheckDistance;
        public System.Windows.Forms.Label lblCYGCheckDist;
        public System.Windows.Forms.Label lblCheckDistUnit;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;

        #endregion        

        /// <summary>
        /// Assigned from the constructor argument.
        /// </summary>
        public PartProgramWrapper prtWrapper;
        /// <summary>
        /// Not assigned by the constructor, so it stays null until other code sets it.
        /// </summary>
        public PCDLRN.PartProgram actPartProgram;

        public double TCirD;
        public int boundaryType;
        public double boundaryRadius;
        public int execMode;
        public int nProgValue;
        public string strMsgInDlg;
        /// <summary>
        /// Starts false; being private, only code of this class can change it.
        /// </summary>
        private bool isDirty;

        /// <summary>
        /// Starts at 0 in the constructor; public so callers can read it after using the dialog.
        /// </summary>
        public int ErrorCode;

        public System.Windows.Forms.Button btnExportHits;
        public System.Windows.Forms.Button btnImportHits;

        #endregion


        #region Form Constructor and destructor

        /// <summary>
        /// The FormCYGMeasure settings
        /// </summary>
        /// <param name="Wrapper">PartProgramWrapper object (Class member).</param>
        public FormCYGMeasure(PartProgramWrapper Wrapper)
        {
            #region Windows Form Designer

            // Must come before any control field is touched: those fields have no initializer and
            // are null until assigned.
            InitializeComponent();
            
            #endregion

			prtWrapper = Wrapper;
			// Reset explicitly; strMsgInDlg becomes an empty string rather than the default null,
			// so it can be compared or appended to without a null test.
			nProgValue = 0;
			strMsgInDlg = "";
			isDirty = false;
			ErrorCode = 0;
		}

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // When disposing is false (finalizer path), managed objects may already be finalized,
            // so only the base class is called.
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Reached in both cases, so the Form always releases its own resources.
            base.Dispose( disposing );
        }

        #endregion

        #region Code inside region may be modified by the Windows Form Designer.

        #region Dll.

        /// <summary>
        /// Returns the handle of the top-level window whose class and title match, or 0 if none
        /// does; a null argument is not used in the match.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern Int32 FindWindow(String _ClassName, String _WindowName);

        /// <summary>
        /// Makes hWndChild a child of hWndNewParent and returns the previous parent's handle, or 0
        /// on failure.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int SetParent(int hWndChild, int hWndNewParent);

        /// <summary>
        /// EntryPoint maps MyMessageBox to MessageBox; with the default CharSet the runtime binds
        /// MessageBoxA. A handle of 0 gives a box with no owner, and the result is one of the ID
        /// constants, e.g. 6 (IDYES) when Yes is pressed.
        /// </summary>
        [DllImport("User32.dll", EntryPoint = "MessageBox")]
	    public static extern int MyMessageBox(int handle, string message, string caption, uint type);

        #endregion

    }
    #endregion
}
