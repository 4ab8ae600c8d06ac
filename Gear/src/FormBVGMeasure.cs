/*
 * A Windows Forms MDI child window that collects the settings for a bevel gear measurement run:
 * probe and alignment files, motion distances and speeds, scan mode, and the part program files to
 * write. Each text box records its own state as a yellow background plus a bool in Tag, and most
 * edit handlers re-run ValidateAll, enable Apply and raise the local isDirty flag. OK applies the
 * settings, stops if the parent FormMain is busy or a folder is missing, hides the window unless
 * it is maximized, loads the measuring software, registers its search folders, calls
 * StartMeasurement and then shows the window again. Closing or cancelling writes the window state
 * and registry settings back to FormMain and clears its reference to this form.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using PCDLRN;
using RalraNor.Gear.SpiralBevelGear;
using RalraNor.Gear.SpiralBevelGear.Lib;
using RalraNor.TalroTor;

namespace RalraNor.Gear
{
	public partial class FormBVGMeasure : Form
	{
		public Topograph featTopograph;

		public Pitch featPitch;

		public MasterFlank featMasterFlank;

		public PartProgramWrapper prtWrapper;

		public PartProgram actPartProgram;

		public string FileName = "MasterGear.dat";

		public int MasterFlankType = 0;

		public int PointCount;

		public int Step1FlankCount;

		public string currentTipName;

		/// <summary>
		/// Secondary dialog owned by this form; both close paths close it too when it is not null.
		/// </summary>
		private FormTwoRefPoints frmTwoRefPoints;

		private FormMasterFlankWizard frmManual3By3;

		public string firstTipName;

		public double angleRotate;

		public double convexAngle;

		public double concaveAngle;

		private string currentFeatName;

		private int currentToothNo;

		private int currentColumns;

		private int currentRowIndex;

		private int currentToothIndex;

		private FlankMode currentFlank;

		private PointsMatrix currentToothData;

		private int hitNo;

		private int measuredFlankNum;

		private int indexTopo;

		public int hitNumber;

		public bool updateHitNo;

		private bool enableDelPnt;

		public bool twoRefPointsReady;

		public DrarenoBevelPoint hitPoint;

		public bool showErrorMsg;

		public bool isProbeInitializedForTwoRefPoints;

		/// <summary>
		/// Scan speed and execution mode are edited only through FormBVGScanParams in
		/// btnScanSetting_Click; ExecMode is used there directly as a combo box index.
		/// </summary>
		public double ScanSpeed;

		public int ExecMode;

		/// <summary>
		/// Raised by the change handlers and OR-ed into FormMain.isDirty on Apply and OK, so this
		/// form can raise the parent's flag but never clears it.
		/// </summary>
		private bool isDirty;

		private IContainer components;

		private Button btnCancel;

		private GroupBox grpAlignment;

		private Label lblAlignmentFile;

		public TextBox txtAlignmentFile;

		private Button btnBrowseAln;

		private GroupBox grpProbe;

		private Button btnBrowsePrb;

		public TextBox txtProbeFile;

		private Label lblProbeFile;

		private GroupBox grpMotion;

		private Label lblRetractDist;

		public InputTextBox txtRetractDist;

		private Label lblPrehitDist;

		public InputTextBox txtPrehitDist;

		private OpenFileDialog openFileDlgProbe;

		private OpenFileDialog openFileDlgAlignment;

		public Button btnOK;

		public CheckBox chkFlyMode;

		private Label lblMovementSpeed;

		public InputTextBox txtMoveSpeed;

		private Label lblMeasurementSpeed;

		public InputTextBox txtTouchSpeed;

		public Label lblPrehitUnit;

		public Label lblRetractUnit;

		private Label lblPercentTouchSpeed;

		private Label lblPercentMoveSpeed;

		public Label lblSafeHeight;

		public Label lblChangeProbeHeight;

		private Label lblClearanceDist;

		public Button btnApply;

		private Label lblChangePrbHeight;

		public CheckBox chkMoveOut;

		public GroupBox grpProgFile;

		public Button btnBrowseTopoFile;

		public TextBox txtTopoFile;

		public Label lblTopoFile;

		public Button btnBrowsePitchFile;

		public TextBox txtPitchFile;

		public Label lblPitchFile;

		private OpenFileDialog openProgFileDialog;

		public CheckBox chkAutoEval;

		public InputTextBox txtChangeProbeHeight;

		public InputTextBox txtClearanceDist;

		private Label lblAngleA;

		public InputTextBox txtAngleA;

		public CheckBox chkUseMultipleTips;

		public CheckBox chkAnalogProbe;

		public ComboBox cboScanMode;

		public Label lblScanMode;

		public Label lblFlyRadUnit;

		public Label lblFlyRad;

		public InputTextBox txtFlyRad;

		public CheckBox chkMeasure;

		private SplitContainer splitContainer1;

		public Label lblTitle;

		private Label label3;

		private Label label5;

		private Label label4;

		public CheckBox chkGenerate;

		private Label label6;

		private Label label7;

		public Label lblTopoProbeFile;

		public Button btnBrowseAlternateProbe;

		public TextBox txtUseDiffPrfForTopo;

		public CheckBox chkUseAnotherPrbForTopo;

		public CheckBox chkProbeHasWrist;

		private Label label8;

		public InputTextBox txtCheckDist;

		private Label lblCheckDist;

		public Label lblCheckDistUnit;

		private Button btnScanSetting;

		private TableLayoutPanel tableLayoutPanel1;

		/// <summary>
		/// Every handler casts MdiParent to FormMain, so the form must be created with a FormMain
		/// parent and used only as its MDI child.
		/// </summary>
		public FormBVGMeasure(FormMain main)
		{
			InitializeComponent();
			MdiParent = main;
		}

		[DllImport("user32.dll")]
		private static extern int FindWindow(string _ClassName, string _WindowName);

		[DllImport("User32.dll")]
		public static extern int SetForegroundWindow(int hWnd);

		[DllImport("user32.dll")]
		public static extern int SetParent(int hWndChild, int hWndNewParent);

		[DllImport("user32.dll")]
		private static extern long SetWindowPos(long hWnd, long hWndInsertAfter, long x, long y, long cx, long cy, long wFlagslong);

		/// <summary>
		/// Runs the shared validation once at load, before any edit or focus event has fired.
		/// </summary>
		private void FormMeasure_Load(object sender, EventArgs e)
		{
			ValidateAll();
		}

		/// <summary>
		/// A minimized window leaves isSubWindowMaximized unchanged, because only the Maximized and
		/// Normal states are tested. Clearing frmBVGMeasure and isMeasureWindowOpened tells the
		/// parent that no measure window is open any more.
		/// </summary>
		private void FormMeasure_FormClosed(object sender, FormClosedEventArgs e)
		{
			FormMain formMain = (FormMain)base.MdiParent;
			if (base.WindowState == FormWindowState.Maximized)
			{
				formMain.isSubWindowMaximized = true;
			}
			else if (base.WindowState == FormWindowState.Normal)
			{
				formMain.isSubWindowMaximized = false;
			}
			formMain.SetCurrentRegistrySettings(formMain.pcdApplication, false);
			formMain.lblMessage.Text = "";
			if (frmTwoRefPoints != null)
			{
				frmTwoRefPoints.Close();
			}
			formMain.isMeasureWindowOpened = false;
			formMain.frmBVGMeasure = null;
			formMain.ResetToolbarCheckedState();
		}

		/// <summary>
		/// The dialog starts in the folder of the current path only when that text is marked valid.
		/// Tag must already hold a bool, or the cast throws. The same dialog instance is shared
		/// with btnBrowseAlternateProbe_Click.
		/// </summary>
		private void btnBrowsePrb_Click(object sender, EventArgs e)
		{
			FormMain formMain = (FormMain)base.MdiParent;
			string text = txtProbeFile.Text.Trim();
			if (text != string.Empty && (bool)txtProbeFile.Tag)
			{
				openFileDlgProbe.InitialDirectory = GetInitDirectory(text);
				openFileDlgProbe.RestoreDirectory = true;
			}
			if (openFileDlgProbe.ShowDialog() == DialogResult.OK)
			{
				txtProbeFile.Text = openFileDlgProbe.FileName;
			}
		}

		/// <summary>
		/// Same as the main probe browse, but it reads and fills the alternate probe box used for
		/// the topography.
		/// </summary>
		private void btnBrowseAlternateProbe_Click(object sender, EventArgs e)
		{
			FormMain formMain = (FormMain)base.MdiParent;
			string text = txtUseDiffPrfForTopo.Text.Trim();
			if (text != string.Empty && (bool)txtUseDiffPrfForTopo.Tag)
			{
				openFileDlgProbe.InitialDirectory = GetInitDirectory(text);
				openFileDlgProbe.RestoreDirectory = true;
			}
			if (openFileDlgProbe.ShowDialog() == DialogResult.OK)
			{
				txtUseDiffPrfForTopo.Text = openFileDlgProbe.FileName;
			}
		}

		private void btnBrowseAln_Click(object sender, EventArgs e)
		{
			FormMain formMain = (FormMain)base.MdiParent;
			string text = txtAlignmentFile.Text.Trim();
			if (text != string.Empty && (bool)txtAlignmentFile.Tag)
			{
				openFileDlgAlignment.InitialDirectory = GetInitDirectory(text);
				openFileDlgAlignment.RestoreDirectory = true;
			}
			if (openFileDlgAlignment.ShowDialog() == DialogResult.OK)
			{
				txtAlignmentFile.Text = openFileDlgAlignment.FileName;
			}
		}

		/// <summary>
		/// Performs the same parent updates as FormMeasure_FormClosed, with Close() called before
		/// the two-reference-point dialog is closed and the parent flags are reset.
		/// </summary>
		private void btnCancel_Click(object sender, EventArgs e)
		{
			FormMain formMain = (FormMain)base.MdiParent;
			if (base.WindowState == FormWindowState.Maximized)
			{
				formMain.isSubWindowMaximized = true;
			}
			else if (base.WindowState == FormWindowState.Normal)
			{
				formMain.isSubWindowMaximized = false;
			}
			formMain.SetCurrentRegistrySettings(formMain.pcdApplication, false);
			formMain.lblMessage.Text = "";
			Close();
			if (frmTwoRefPoints != null)
			{
				frmTwoRefPoints.Close();
			}
			formMain.isMeasureWindowOpened = false;
			formMain.frmBVGMeasure = null;
			formMain.ResetToolbarCheckedState();
		}

		/// <summary>
		/// True while the parent is executing or still loading the measuring software; in either
		/// case btnOK_Click returns without doing anything.
		/// </summary>
		private bool IsGearBusyNow()
		{
			FormMain formMain = (FormMain)base.MdiParent;
			return formMain.isExecuting || formMain.isPcdmisLoading;
		}

		/// <summary>
		/// Checks only that the folders exist, not the files. On a failure the offending box turns
		/// yellow for as long as the modal message is open, then returns to the window color, and
		/// the method returns false at the first problem found.
		/// </summary>
		private bool AllPathsExist()
		{
			FormMain formMain = (FormMain)base.MdiParent;
			ResourceManager resourceManager = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());
			string pathFromFileName = GetPathFromFileName(txtProbeFile.Text.Trim());
			if (!Directory.Exists(pathFromFileName))
			{
				txtProbeFile.BackColor = Color.Yellow;
				MessageBox.Show(resourceManager.GetString("PrbFileNotExist"), resourceManager.GetString("Warning"));
				txtProbeFile.BackColor = SystemColors.Window;
				return false;
			}
			if (chkUseAnotherPrbForTopo.Checked)
			{
				string pathFromFileName2 = GetPathFromFileName(txtUseDiffPrfForTopo.Text.Trim());
				if (!Directory.Exists(pathFromFileName2))
				{
					txtUseDiffPrfForTopo.BackColor = Color.Yellow;
					MessageBox.Show(resourceManager.GetString("PrbFileNotExist"), resourceManager.GetString("Warning"));
					txtUseDiffPrfForTopo.BackColor = SystemColors.Window;
					return false;
				}
				// The alternate probe must sit in the same folder as the main probe, compared
				// without regard to case (for example "C:\Gear\" matches "c:\gear\"). Only the
				// main probe's folder is registered as the search folder in
				// SetupPcdmisDefaultSearchFolder.
				if (pathFromFileName.Trim().ToUpper() != pathFromFileName2.Trim().ToUpper())
				{
					txtUseDiffPrfForTopo.BackColor = Color.Yellow;
					MessageBox.Show(resourceManager.GetString("ProbePathMustSame"), resourceManager.GetString("Warning"));
					txtUseDiffPrfForTopo.BackColor = SystemColors.Window;
					return false;
				}
			}
			pathFromFileName = GetPathFromFileName(txtAlignmentFile.Text.Trim());
			if (!Directory.Exists(pathFromFileName))
			{
				txtAlignmentFile.BackColor = Color.Yellow;
				MessageBox.Show(resourceManager.GetString("AlnFileNotExist"), resourceManager.GetString("Warning"));
				txtAlignmentFile.BackColor = SystemColors.Window;
				return false;
			}
			return true;
		}

		/// <summary>
		/// Returns the folder as written (its case kept, as case-sensitive file systems need) with a
		/// trailing backslash, e.g. "c:\gear\a.prb" gives "c:\gear\". An empty or malformed name makes
		/// FileInfo throw.
		/// </summary>
		private string GetPathFromFileName(string FileName)
		{
			return new FileInfo(FileName).DirectoryName + "\\";
		}

		/// <summary>
		/// Writes the probe folder and the alignment folder into the measuring application's
		/// "Option" registry section as its user search folders for loading probes and recalling
		/// alignments. It uses formMain.pcdApplication, so btnOK_Click calls it only after
		/// LoadPcdmis succeeds.
		/// </summary>
		private void SetupPcdmisDefaultSearchFolder()
		{
			FormMain formMain = (FormMain)base.MdiParent;
			string pathFromFileName = GetPathFromFileName(txtProbeFile.Text.Trim());
			((IApplication)formMain.pcdApplication).WriteRegistryString("Option", "LoadProbeUserSearchDirectory", pathFromFileName, true);
			pathFromFileName = GetPathFromFileName(txtAlignmentFile.Text.Trim());
			((IApplication)formMain.pcdApplication).WriteRegistryString("Option", "RecallAlignUserSearchDirectory", pathFromFileName, true);
		}

		/// <summary>
		/// Records the window state for the parent, as the close paths do, and then hides the form
		/// unless it is maximized, so a maximized form stays visible during the run.
		/// </summary>
		private void SetCurrentWindowState()
		{
			FormMain formMain = (FormMain)base.MdiParent;
			if (base.WindowState == FormWindowState.Maximized)
			{
				formMain.isSubWindowMaximized = true;
			}
			else if (base.WindowState == FormWindowState.Normal)
			{
				formMain.isSubWindowMaximized = false;
			}
			if (!formMain.isSubWindowMaximized)
			{
				Hide();
			}
		}

		/// <summary>
		/// The || short-circuits. OnApply runs first and may stop the run, the busy test comes
		/// next, and the folder checks, with their message boxes, run only when the parent is idle.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			if (!OnApply() || IsGearBusyNow() || !AllPathsExist())
			{
				return;
			}
			FormMain formMain = (FormMain)base.MdiParent;
			// The parent's caption and item tree are updated before the measurement starts and
			// again after it, so the saved state is shown even while the run is in progress.
			formMain.isDirty |= isDirty;
			formMain.UpdateCaption();
			formMain.UpdateItemsTree();
			SetCurrentWindowState();
			// Controls stay disabled from here until the measurement returns or the software fails
			// to load.
			DisableWindowItems();
			// If the measuring software cannot be loaded, the controls are re-enabled and the
			// window is shown again before returning.
			if (!LoadPcdmis())
			{
				EnableWindowItems();
				Show();
				return;
			}
			// The search folders must be registered before StartMeasurement, so that the measuring
			// software looks in the chosen probe and alignment folders.
			SetupPcdmisDefaultSearchFolder();
			StartMeasurement();
			EnableWindowItems();
			formMain.SetCurrentRegistrySettings(formMain.pcdApplication, false);
			formMain.isDirty |= isDirty;
			formMain.UpdateCaption();
			formMain.UpdateItemsTree();
			formMain.lblMessage.Text = string.Empty;
			// Measurement has finished by this point, and the parent is told that the measure
			// window is open again before it is shown.
			formMain.isMeasureWindowOpened = true;
			Show();
		}

		/// <summary>
		/// Any non-empty text passes, including spaces only. Unlike the TextChanged handler, this
		/// neither enables Apply nor marks the form dirty.
		/// </summary>
		private void txtMeasParams_Validating(object sender, CancelEventArgs e)
		{
			TextBox textBox = (TextBox)sender;
			if (textBox.Text.Length == 0)
			{
				textBox.BackColor = Color.Yellow;
				textBox.Tag = false;
			}
			else
			{
				textBox.BackColor = SystemColors.Window;
				textBox.Tag = true;
			}
			ValidateAll();
		}

		/// <summary>
		/// Leading spaces are stripped as the user types, for example "  5" becomes "5". Assigning
		/// Text raises this handler again, and that second pass finds nothing left to trim. Valid
		/// text gets Color.White here, while the Validating handler uses SystemColors.Window.
		/// </summary>
		private void txtMeasParams_TextChanged(object sender, EventArgs e)
		{
			TextBox textBox = (TextBox)sender;
			textBox.Text = textBox.Text.TrimStart();
			if (textBox.Text.Length != 0 && textBox.Text != "")
			{
				textBox.BackColor = Color.White;
				textBox.Tag = true;
			}
			else
			{
				textBox.BackColor = Color.Yellow;
				textBox.Tag = false;
			}
			ValidateAll();
			btnApply.Enabled = true;
			isDirty = true;
		}

		/// <summary>
		/// Opens a fixed text file in Notepad with DefaultGearPath as its working directory, so the
		/// relative file name is resolved inside that folder.
		/// </summary>
		private void btnViewLog_Click(object sender, EventArgs e)
		{
			FormMain formMain = (FormMain)base.MdiParent;
			ProcessStartInfo processStartInfo = new ProcessStartInfo();
			processStartInfo.FileName = "notepad.exe";
			processStartInfo.Arguments = "TestForJordan.txt";
			processStartInfo.WorkingDirectory = formMain.DefaultGearPath;
			Process.Start(processStartInfo);
		}

		private void btnApply_Click(object sender, EventArgs e)
		{
			if (OnApply())
			{
				FormMain formMain = (FormMain)base.MdiParent;
				formMain.isDirty |= isDirty;
				formMain.UpdateCaption();
				formMain.UpdateItemsTree();
			}
		}

		/// <summary>
		/// A SaveFileDialog is used so that a program file that does not exist yet can be named.
		/// The start folder from GetInitDirectory is replaced by the folder of the current path
		/// when that text is valid and its folder exists. FileInfo throws on a malformed path.
		/// </summary>
		private void btnBrowseTopoFile_Click(object sender, EventArgs e)
		{
			string text = txtTopoFile.Text.Trim();
			ResourceManager resourceManager = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());
			SaveFileDialog saveFileDialog = new SaveFileDialog();
			saveFileDialog.Filter = resourceManager.GetString("PartProgramFilter");
			saveFileDialog.InitialDirectory = GetInitDirectory(text);
			if (text != string.Empty && (bool)txtTopoFile.Tag)
			{
				DirectoryInfo directory = new FileInfo(text).Directory;
				if (directory.Exists)
				{
					saveFileDialog.InitialDirectory = directory.FullName;
					saveFileDialog.RestoreDirectory = true;
				}
			}
			if (saveFileDialog.ShowDialog() == DialogResult.OK)
			{
				txtTopoFile.Text = saveFileDialog.FileName;
			}
		}

		/// <summary>
		/// Works like btnBrowseTopoFile_Click, but for the pitch program box.
		/// </summary>
		private void btnBrowsePitchFile_Click(object sender, EventArgs e)
		{
			string text = txtPitchFile.Text.Trim();
			ResourceManager resourceManager = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());
			SaveFileDialog saveFileDialog = new SaveFileDialog();
			saveFileDialog.Filter = resourceManager.GetString("PartProgramFilter");
			saveFileDialog.InitialDirectory = GetInitDirectory(text);
			if (text != string.Empty && (bool)txtPitchFile.Tag)
			{
				DirectoryInfo directory = new FileInfo(text).Directory;
				if (directory.Exists)
				{
					saveFileDialog.InitialDirectory = directory.FullName;
					saveFileDialog.RestoreDirectory = true;
				}
			}
			if (saveFileDialog.ShowDialog() == DialogResult.OK)
			{
				txtPitchFile.Text = saveFileDialog.FileName;
			}
		}

		/// <summary>
		/// Angle A can be entered only while multiple tips are in use.
		/// </summary>
		private void chkUseMultipleTips_CheckedChanged(object sender, EventArgs e)
		{
			CheckBox checkBox = (CheckBox)sender;
			lblAngleA.Visible = checkBox.Checked;
			txtAngleA.Visible = checkBox.Checked;
			btnApply.Enabled = true;
			isDirty = true;
		}

		/// <summary>
		/// The scan mode list is rebuilt each time. Touch trigger is always entry 0, and analog
		/// scan is added only for an analog probe. Selecting index 0 returns to touch trigger,
		/// which is the index for which cboScanMode_SelectedIndexChanged hides btnScanSetting.
		/// </summary>
		private void chkAnalogProbe_CheckedChanged(object sender, EventArgs e)
		{
			CheckBox checkBox = (CheckBox)sender;
			ResourceManager resourceManager = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());
			if (checkBox.Checked)
			{
				cboScanMode.Items.Clear();
				cboScanMode.Items.Add(resourceManager.GetString("TouchTrigger"));
				cboScanMode.Items.Add(resourceManager.GetString("AnalogScan"));
				cboScanMode.SelectedIndex = 0;
			}
			else
			{
				cboScanMode.Items.Clear();
				cboScanMode.Items.Add(resourceManager.GetString("TouchTrigger"));
				cboScanMode.SelectedIndex = 0;
			}
			btnApply.Enabled = true;
			isDirty = true;
		}

		/// <summary>
		/// The scan settings button is shown for every index other than 0. That includes -1, when
		/// no item is selected.
		/// </summary>
		private void cboScanMode_SelectedIndexChanged(object sender, EventArgs e)
		{
			btnScanSetting.Visible = cboScanMode.SelectedIndex != 0;
			btnApply.Enabled = true;
			isDirty = true;
		}

		private void chkMoveOut_CheckedChanged(object sender, EventArgs e)
		{
			btnApply.Enabled = true;
			isDirty = true;
		}

		/// <summary>
		/// The fly radius input and its labels are shown only while fly mode is checked.
		/// </summary>
		private void chkFlyMode_CheckedChanged(object sender, EventArgs e)
		{
			CheckBox checkBox = (CheckBox)sender;
			txtFlyRad.Visible = checkBox.Checked;
			lblFlyRadUnit.Visible = checkBox.Checked;
			lblFlyRad.Visible = checkBox.Checked;
			btnApply.Enabled = true;
			isDirty = true;
		}

		/// <summary>
		/// Only re-validates; this handler neither enables Apply nor marks the form dirty.
		/// </summary>
		private void rdoOpenPP_CheckedChanged(object sender, EventArgs e)
		{
			ValidateAll();
		}

		/// <summary>
		/// Only the first dropped file is used, and the box is filled while the drag is still
		/// entering, before any drop. The extension is compared after ToUpper, so ".prb" and ".PRB"
		/// both match, and any other extension is ignored.
		/// </summary>
		private void txtProbeFile_DragEnter(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				string[] names = (string[])e.Data.GetData(DataFormats.FileDrop);
				string text = names[0];
				FileInfo fileInfo = new FileInfo(text);
				if (fileInfo.Extension.ToUpper() == ".PRB")
				{
					txtProbeFile.Text = text;
				}
			}
		}

		/// <summary>
		/// Same drag rule as the probe box, for an alignment file with the .ALN extension.
		/// </summary>
		private void txtAlignmentFile_DragEnter(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				string[] names = (string[])e.Data.GetData(DataFormats.FileDrop);
				string text = names[0];
				FileInfo fileInfo = new FileInfo(text);
				if (fileInfo.Extension.ToUpper() == ".ALN")
				{
					txtAlignmentFile.Text = text;
				}
			}
		}

		/// <summary>
		/// Same drag rule, accepting only a .PRG part program for the topography box.
		/// </summary>
		private void txtTopoFile_DragEnter(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				string[] names = (string[])e.Data.GetData(DataFormats.FileDrop);
				string text = names[0];
				FileInfo fileInfo = new FileInfo(text);
				if (fileInfo.Extension.ToUpper() == ".PRG")
				{
					txtTopoFile.Text = text;
				}
			}
		}

		/// <summary>
		/// Same drag rule, accepting only a .PRG part program for the pitch box.
		/// </summary>
		private void txtPitchFile_DragEnter(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				string[] names = (string[])e.Data.GetData(DataFormats.FileDrop);
				string text = names[0];
				FileInfo fileInfo = new FileInfo(text);
				if (fileInfo.Extension.ToUpper() == ".PRG")
				{
					txtPitchFile.Text = text;
				}
			}
		}

		/// <summary>
		/// Auto evaluation is available only when measuring. The program file group is always shown
		/// while Generate is checked; otherwise it follows Measure, so it is hidden only when both
		/// boxes are clear.
		/// </summary>
		private void chkMeasure_CheckedChanged(object sender, EventArgs e)
		{
			CheckBox checkBox = (CheckBox)sender;
			chkAutoEval.Enabled = checkBox.Checked;
			if (!chkGenerate.Checked)
			{
				grpProgFile.Visible = chkMeasure.Checked;
			}
			else
			{
				grpProgFile.Visible = true;
			}
			ValidateAll();
			btnApply.Enabled = true;
			isDirty = true;
		}

		/// <summary>
		/// Enables Apply without setting isDirty, unlike the other change handlers.
		/// </summary>
		private void cboExecMode_SelectedIndexChanged(object sender, EventArgs e)
		{
			btnApply.Enabled = true;
		}

		private void chkAutoEval_CheckedChanged(object sender, EventArgs e)
		{
			btnApply.Enabled = true;
			isDirty = true;
		}

		/// <summary>
		/// Probe, alignment and motion groups are shown only when generating a program. The program
		/// file group follows the same rule as in chkMeasure_CheckedChanged. Being public, it can
		/// apply these rules without a CheckedChanged event.
		/// </summary>
		public void GenerateItemCheckedChanged()
		{
			grpProbe.Visible = chkGenerate.Checked;
			grpAlignment.Visible = chkGenerate.Checked;
			grpMotion.Visible = chkGenerate.Checked;
			if (!chkGenerate.Checked)
			{
				grpProgFile.Visible = chkMeasure.Checked;
			}
			else
			{
				grpProgFile.Visible = true;
			}
			ValidateAll();
			btnApply.Enabled = true;
			isDirty = true;
		}

		private void chkGenerate_CheckedChanged(object sender, EventArgs e)
		{
			GenerateItemCheckedChanged();
		}

		/// <summary>
		/// AllPathsExist checks the alternate probe path only while this box is checked, matching
		/// the visibility set here.
		/// </summary>
		private void chkUseAnotherPrbForTopo_CheckedChanged(object sender, EventArgs e)
		{
			CheckBox checkBox = (CheckBox)sender;
			txtUseDiffPrfForTopo.Visible = checkBox.Checked;
			btnBrowseAlternateProbe.Visible = checkBox.Checked;
			lblTopoProbeFile.Visible = checkBox.Checked;
			btnApply.Enabled = true;
			isDirty = true;
		}

		/// <summary>
		/// A bare name with no backslash becomes a full path in DefaultGearPath with its extension
		/// replaced by .prg. For example, with "pinion.txt" the extension ".TXT" has length 4, so 4
		/// characters are removed from the 10-character name, which leaves "pinion" and gives
		/// DefaultGearPath + "\pinion.prg". Text that contains a backslash is kept as typed.
		/// </summary>
		private void txtTopoFile_Leave(object sender, EventArgs e)
		{
			FormMain formMain = (FormMain)base.MdiParent;
			ResourceManager resourceManager = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());
			TextBox textBox = (TextBox)sender;
			string text = null;
			string text2 = null;
			textBox.Text = textBox.Text.Trim();
			if (textBox.Text.Length != 0)
			{
				try
				{
					if (!textBox.Text.Contains("\\"))
					{
						FileInfo fileInfo = new FileInfo(textBox.Text);
						text2 = fileInfo.Extension;
						text2 = text2.ToUpper();
						text = ((text2.Length == 0) ? fileInfo.Name : fileInfo.Name.Remove(fileInfo.Name.Length - text2.Length, text2.Length));
						text += ".prg";
						textBox.Text = formMain.DefaultGearPath + "\\" + text;
					}
				}
				catch (Exception ex)
				{
					textBox.BackColor = Color.Yellow;
					textBox.Tag = false;
					MessageBox.Show(ex.Message, resourceManager.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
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
		/// Same rules as txtTopoFile_Leave: a bare name becomes DefaultGearPath plus the name with
		/// a .prg extension, empty text is marked invalid, and a path exception is reported.
		/// </summary>
		private void txtPitchFile_Leave(object sender, EventArgs e)
		{
			FormMain formMain = (FormMain)base.MdiParent;
			ResourceManager resourceManager = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());
			TextBox textBox = (TextBox)sender;
			string text = null;
			string text2 = null;
			textBox.Text = textBox.Text.Trim();
			if (textBox.Text.Length != 0)
			{
				try
				{
					if (!textBox.Text.Contains("\\"))
					{
						FileInfo fileInfo = new FileInfo(textBox.Text);
						text2 = fileInfo.Extension;
						text2 = text2.ToUpper();
						text = ((text2.Length == 0) ? fileInfo.Name : fileInfo.Name.Remove(fileInfo.Name.Length - text2.Length, text2.Length));
						text += ".prg";
						textBox.Text = formMain.DefaultGearPath + "\\" + text;
					}
				}
				catch (Exception ex)
				{
					textBox.BackColor = Color.Yellow;
					textBox.Tag = false;
					MessageBox.Show(ex.Message, resourceManager.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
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
		/// Same handling, but a bare name gets the .aln extension, for example "setup" becomes
		/// DefaultGearPath + "\setup.aln".
		/// </summary>
		private void txtAlignmentFile_Leave(object sender, EventArgs e)
		{
			FormMain formMain = (FormMain)base.MdiParent;
			ResourceManager resourceManager = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());
			TextBox textBox = (TextBox)sender;
			string text = null;
			string text2 = null;
			textBox.Text = textBox.Text.Trim();
			if (textBox.Text.Length != 0)
			{
				try
				{
					if (!textBox.Text.Contains("\\"))
					{
						FileInfo fileInfo = new FileInfo(textBox.Text);
						text2 = fileInfo.Extension;
						text2 = text2.ToUpper();
						text = ((text2.Length == 0) ? fileInfo.Name : fileInfo.Name.Remove(fileInfo.Name.Length - text2.Length, text2.Length));
						text += ".aln";
						textBox.Text = formMain.DefaultGearPath + "\\" + text;
					}
				}
				catch (Exception ex)
				{
					textBox.BackColor = Color.Yellow;
					textBox.Tag = false;
					MessageBox.Show(ex.Message, resourceManager.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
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
		/// Same handling, with a bare name given the .prb extension in DefaultGearPath.
		/// </summary>
		private void txtProbeFile_Leave(object sender, EventArgs e)
		{
			FormMain formMain = (FormMain)base.MdiParent;
			ResourceManager resourceManager = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());
			TextBox textBox = (TextBox)sender;
			string text = null;
			string text2 = null;
			textBox.Text = textBox.Text.Trim();
			if (textBox.Text.Length != 0)
			{
				try
				{
					if (!textBox.Text.Contains("\\"))
					{
						FileInfo fileInfo = new FileInfo(textBox.Text);
						text2 = fileInfo.Extension;
						text2 = text2.ToUpper();
						text = ((text2.Length == 0) ? fileInfo.Name : fileInfo.Name.Remove(fileInfo.Name.Length - text2.Length, text2.Length));
						text += ".prb";
						textBox.Text = formMain.DefaultGearPath + "\\" + text;
					}
				}
				catch (Exception ex)
				{
					textBox.BackColor = Color.Yellow;
					textBox.Tag = false;
					MessageBox.Show(ex.Message, resourceManager.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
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
		/// Same handling as the main probe box; the result still has to pass the same-folder test
		/// in AllPathsExist.
		/// </summary>
		private void txtUseDiffPrfForTopo_Leave(object sender, EventArgs e)
		{
			FormMain formMain = (FormMain)base.MdiParent;
			ResourceManager resourceManager = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());
			TextBox textBox = (TextBox)sender;
			string text = null;
			string text2 = null;
			textBox.Text = textBox.Text.Trim();
			if (textBox.Text.Length != 0)
			{
				try
				{
					if (!textBox.Text.Contains("\\"))
					{
						FileInfo fileInfo = new FileInfo(textBox.Text);
						text2 = fileInfo.Extension;
						text2 = text2.ToUpper();
						text = ((text2.Length == 0) ? fileInfo.Name : fileInfo.Name.Remove(fileInfo.Name.Length - text2.Length, text2.Length));
						text += ".prb";
						textBox.Text = formMain.DefaultGearPath + "\\" + text;
					}
				}
				catch (Exception ex)
				{
					textBox.BackColor = Color.Yellow;
					textBox.Tag = false;
					MessageBox.Show(ex.Message, resourceManager.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
			else
			{
				textBox.BackColor = Color.Yellow;
				textBox.Tag = false;
			}
			ValidateAll();
		}

		private void btnScanSetting_Click(object sender, EventArgs e)
		{
			FormBVGScanParams formBVGScanParams = new FormBVGScanParams();
			formBVGScanParams.txtScanSpeed.Text = ScanSpeed.ToString();
			formBVGScanParams.cboExecMode.SelectedIndex = ExecMode;
			if (formBVGScanParams.ShowDialog(this) == DialogResult.OK)
			{
				ScanSpeed = Convert.ToDouble(formBVGScanParams.txtScanSpeed.Text);
				ExecMode = formBVGScanParams.cboExecMode.SelectedIndex;
			}
		}

		private void chkProbeHasWrist_CheckedChanged(object sender, EventArgs e)
		{
			btnApply.Enabled = true;
			isDirty = true;
		}

		/// <summary>
		/// Only command code 4030, and only while FormMain.frmReadXYZ exists, clears the parent's
		/// errorStatus; every other code is ignored.
		/// </summary>
		private void pcdMachine_Command(int Code)
		{
			FormMain formMain = (FormMain)base.MdiParent;
			if (Code == 4030 && formMain.frmReadXYZ != null)
			{
				formMain.errorStatus = false;
			}
		}
	}

}
