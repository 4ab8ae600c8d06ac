/*
 * Holds the state of the application's main window: the designer-created menus, toolbar, status
 * bar, tree view and dialogs, plus the runtime state shared across the program. It declares user32
 * functions for finding, re-parenting, restyling and showing top-level windows, along with the
 * Win32 constants they take. PCDLRN automation objects, per-gear-type measurement and analysis
 * objects, and references to child forms sit beside many public flags and integer settings that
 * other code can read and set directly. No logic runs here; every field keeps its language default
 * (false, 0 or null) until other code assigns it.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Printing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;
using PCDLRN;
using RalraNor.Gear.SpiralBevelGear.Lib;
using RalraNor.Gear.SpiralBevelGear.Plot;
using RalraNor.Gear.CylinderGear.Lib;

namespace RalraNor.Gear;

public partial class FormMain : Form
{
    /// <summary>
    /// Designer component container; components added to it are disposed together when the form is
    /// disposed.
    /// </summary>
    private IContainer components;

    /// <summary>
    /// All seven parameters and the return value are declared as long, so int handle fields such as
    /// hWndPcdmis widen implicitly when passed in.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "SetWindowPos")]
    private static extern long SetWindowPos(long hWnd, long hWndInsertAfter, long x, long y, long cx, long cy, long wFlagslong);

    /// <summary>
    /// Returns the window handle as an int, the same type as the hWndPcdmis and hWndReportWindow
    /// fields, so the result can be stored without conversion; Win32 returns zero when no window
    /// matches.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "FindWindow")]
    private static extern int FindWindow(string _ClassName, string _WindowName);

    /// <summary>
    /// Takes an IntPtr handle, unlike SetParent and the window-long functions, so an int handle
    /// field must be wrapped, for example new IntPtr(hWndPcdmis), before it is passed here or to
    /// SetForegroundWindow and SetWindowText.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "ShowWindow", CharSet = CharSet.Auto)]
    public static extern int ShowWindow(IntPtr hwnd, int nCmdShow);

    [DllImport("User32.dll", EntryPoint = "SetForegroundWindow")]
    public static extern int SetForegroundWindow(IntPtr hWnd);

    /// <summary>
    /// Both handles are ints; passing zero as the new parent detaches the child window, following
    /// Win32 SetParent.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "SetParent")]
    public static extern int SetParent(int hWndChild, int hWndNewParent);

    [DllImport("user32.dll", EntryPoint = "SetWindowText")]
    public static extern bool SetWindowText(IntPtr hWnd, string lpString);

    /// <summary>
    /// Binds to the ANSI entry point SetWindowLongA with int handle and value; paired with
    /// GetWindowLong and GWL_STYLE it replaces a window's whole style word.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "SetWindowLongA")]
    private static extern int SetWindowLong(int hwnd, int nIndex, int dwNewLong);

    /// <summary>
    /// Reads a window long as an int; with GWL_STYLE (-16) it returns the current style bits, which
    /// can then be changed with WS_CAPTION or WS_CHILD before being written back.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "GetWindowLongA")]
    private static extern int GetWindowLong(int hwnd, int nIndex);

    private OpenFileDialog openBevelFileDlg;

    public ImageList imageListMenu;

    public ProgressBar pgsBarMain;

    private DockingManagerExtender.DockingManagerExtender dockingManagerExtender1;

    public TreeView tvwParams;

    private ImageList imageListTreeView;

    private SaveFileDialog saveBevelFileDialog;

    public Panel panelMessage;

    private NJFLib.Controls.CollapsibleSplitter collapsibleSplitterMessage;

    public Label lblMessage;

    private PictureBox picLogo;

    public Timer timerMain;

    private OpenFileDialog openFileDialog;

    private SaveFileDialog saveFileDialog;

    public ToolStrip tsMain;

    private ToolStripButton tsbNew;

    private ToolStripButton tsbOpen;

    public ToolStripButton tsbSave;

    private ToolStripSeparator toolStripSeparatorMain1;

    public ToolStripButton tsbProbe;

    public ToolStripButton tsbAlign;

    private ToolStripSeparator toolStripSeparatorMain2;

    public ToolStripButton tsbMeasure;

    public ToolStripButton tsbAnalyze;

    public ToolStripButton tsbDefine;

    private ToolStripSeparator toolStripSeparatorMain3;

    public MenuStrip menuStripMain;

    private ToolStripMenuItem fileToolStripMenuItem;

    private ToolStripMenuItem newToolStripMenuItem;

    private ToolStripMenuItem openToolStripMenuItem;

    public ToolStripMenuItem closeToolStripMenuItem;

    private ToolStripSeparator toolStripMenuItemFile1;

    public ToolStripMenuItem saveToolStripMenuItem;

    public ToolStripMenuItem saveAsToolStripMenuItem;

    private ToolStripSeparator toolStripMenuItemFile3;

    private ToolStripMenuItem languageToolStripMenuItem;

    private ToolStripSeparator toolStripMenuItemFile5;

    private ToolStripMenuItem exitToolStripMenuItem;

    private ToolStripMenuItem measureToolStripMenuItem;

    public ToolStripMenuItem measureToolStripMenuItem1;

    public ToolStripMenuItem analyzeToolStripMenuItem;

    private ToolStripMenuItem viewToolStripMenuItem;

    private ToolStripMenuItem helpToolStripMenuItem;

    private ToolStripSeparator toolStripMenuItemMeasureMenu2;

    public ToolStripMenuItem modifyGeometricParametersToolStripMenuItem;

    private ToolStripSeparator toolStripMenuItemMeasureMenu3;

    private ToolStripMenuItem probeCalibrationToolStripMenuItem;

    public ToolStripMenuItem alignmentCreationToolStripMenuItem;

    private ToolStripMenuItem dataViewerToolStripMenuItem;

    private ToolStripMenuItem optionsToolStripMenuItem;

    private ToolStripMenuItem browseDataFolderToolStripMenuItem;

    private ToolStripMenuItem createLogFileToolStripMenuItem;

    public ToolStripMenuItem parametersTreeWindowToolStripMenuItem;

    public ToolStripMenuItem statusWindowToolStripMenuItem;

    public ToolStripMenuItem statusbarToolStripMenuItem;

    public ToolStripMenuItem toolbarToolStripMenuItem;

    private ToolStripMenuItem contentsAndIndexToolStripMenuItem;

    private ToolStripSeparator toolStripMenuItem12;

    private ToolStripMenuItem aboutPCDMISGEARToolStripMenuItem;

    public ToolStripMenuItem englishToolStripMenuItem;

    public ToolStripMenuItem chineseToolStripMenuItem;

    private ToolStripMenuItem germanToolStripMenuItem;

    private ToolStripMenuItem frenchToolStripMenuItem;

    private ToolStripMenuItem italianToolStripMenuItem;

    private ToolStripButton tsbHelp;

    public StatusStrip statusStripMain;

    public ToolStripStatusLabel tssMessage;

    public ToolStripStatusLabel tssPcdmisVisible;

    public ToolStripStatusLabel tssUnits;

    public ToolStripStatusLabel tssActiveTip;

    private ToolStripStatusLabel tssAlignName;

    public ToolStripStatusLabel tssLabelX;

    public ToolStripStatusLabel tssUpdateX;

    public ToolStripStatusLabel tssLabelY;

    public ToolStripStatusLabel tssUpdateY;

    public ToolStripStatusLabel tssLabelZ;

    public ToolStripStatusLabel tssUpdateZ;

    public ToolStripStatusLabel tssPCDConnected;

    public ToolStripStatusLabel tsCurrentLanguage;

    private ToolStripSeparator toolStripMenuItemMeasureMenu5;

    public ToolStripMenuItem importToolStripMenuItem;

    private ToolStripMenuItem measuredDataFileToolStripMenuItem;

    public ToolStripMenuItem exportToolStripMenuItem;

    public ToolStripMenuItem measuredDataExportToolStripMenuItem;

    private ToolStripSeparator toolStripMenuItemFile2;

    private ToolStripSeparator toolStripMenuItemFile4;

    private ToolStripMenuItem recentFilesToolStripMenuItem;

    private ToolStripMenuItem masterFlankDataToolStripMenuItem;

    private ToolStripMenuItem reporterToolStripMenuItem;

    private ToolStripSeparator toolStripMenuItem13;

    private ToolStripMenuItem showContainerWindowToolStripMenuItem;

    private ToolStripMenuItem spanishToolStripMenuItem;

    private ToolStripMenuItem czechToolStripMenuItem;

    private ToolStripMenuItem japaneseToolStripMenuItem;

    private ToolStripMenuItem hungarianToolStripMenuItem;

    private ToolStripMenuItem koreanToolStripMenuItem;

    private ToolStripMenuItem polishToolStripMenuItem;

    private ToolStripMenuItem portugueseToolStripMenuItem;

    private ToolStripMenuItem russianToolStripMenuItem;

    private ToolStripMenuItem swedishToolStripMenuItem;

    private ToolStripMenuItem turkishToolStripMenuItem;

    private ToolStripMenuItem operatorModeToolStripMenuItem;

    private PrintDocument printDocument1;

    public ImageList imageListStatusbar;

    private ImageList imageListFlags;

    private ToolStripMenuItem createMasterFlankDataToolStripMenuItem;

    private ToolStripSeparator toolStripMenuItem1;

    /// <summary>
    /// Declared as the wrapper type itself rather than an interface, so callers depend on its
    /// concrete members.
    /// </summary>
    public DataManagerWrapper dataWrapper;

    /// <summary>
    /// Window handles are kept as int to match the int-typed user32 declarations above; zero means
    /// none has been stored yet.
    /// </summary>
    public int hWndPcdmis;

    public int hWndReportWindow;

    public bool ShowAdjacentErrorReport;

    public HelpProvider helpProviderMain;

    public bool isDebug;

    public bool OperModeOn;

    public bool DevMode;

    public bool TestMode;

    public bool PortableModeOn;

    public string PortableArgument;

    public bool isModGearOK;

    public bool isModBevelGearOK;

    public bool isModVisionGearOK;

    public bool isModPortableGearOK;

    /// <summary>
    /// A 64-bit value, unlike the int settings below, so it can hold values outside the int range.
    /// </summary>
    public long KeyID;

    public int LogonType;

    public bool startupOpenFile;

    public int fileType;

    /// <summary>
    /// PCDLRN automation objects; each stays null until assigned, so any member access before then
    /// throws NullReferenceException.
    /// </summary>
    public PCDLRN.Application pcdApplication;

    public ApplicationObjectEvents pcdEvents;

    public DmisMatrix pcdMatrix;

    public Machine pcdMachine;

    /// <summary>
    /// A second DmisMatrix reference separate from pcdMatrix; both start as null and can refer to
    /// different matrices.
    /// </summary>
    public DmisMatrix currentMatrix;

    public ApplicationSettings pcdApplicationSettings;

    public int currentHitNum;

    public string DefaultGearPath;

    public string ExecutablePath;

    public bool isPcdmisLoaded;

    public bool isPcdmisLoading;

    public bool isPcdmisOnline;

    public bool failLoadingPcdmis;

    public bool isExecuting;

    public bool isPlotSvrLoading;

    public bool isPlotSvrLoaded;

    public bool isPlotSvrInited;

    public bool isFileOpened;

    public bool isDirty;

    public bool isManualMasterPointsHit;

    public bool isCalibCmdFromMeasDlg;

    public bool isReadoutXYZVisible;

    public bool isBusyNow;

    public bool isSuccessful;

    public bool isPcdmisVisible;

    public bool usePointNumberInScan;

    public bool isMachineInitedAlign;

    public bool isArmMachine;

    /// <summary>
    /// A value-type enum field, so before assignment it holds the member whose value is zero.
    /// </summary>
    public PortableMachineType PortableMacType;

    /// <summary>
    /// These options are stored as int rather than bool; each starts at 0 and is compared or set as
    /// a number by other code.
    /// </summary>
    public int AutoPh9;

    public int AutoDim;

    public int showSDlg;

    public int resetGs;

    public int LoadPrb;

    public int MovPh9;

    public int RotPh9;

    public int UsePh9;

    public int SavPrg;

    public int OWAlign;

    public int DefUsePh9;

    public int searchOrder;

    public int PTPAutoMove;

    public int PrintToPrinter;

    public int PrintToFile;

    public int PrintToFilePDF;

    public string DefProbePath;

    public string DefAlignPath;

    public string DefProgPath;

    /// <summary>
    /// Private doubles start at 0.0, so any distance or delta check made before they are set
    /// compares against zero.
    /// </summary>
    private double PTPAutoMoveDistance;

    private double Ph9WarnDelta;

    private int TextBoxMaximumActive;

    /// <summary>
    /// emohWnd and emoBtn1 to emoBtn5 are plain ints starting at 0; their int type lets them be
    /// passed straight to SetParent, GetWindowLong and SetWindowLong without conversion.
    /// </summary>
    public int emohWnd;

    public int emoBtn1;

    public int emoBtn2;

    public int emoBtn3;

    public int emoBtn4;

    public int emoBtn5;

    public PointsMatrix manualMasterPoints;

    /// <summary>
    /// The file stream and the writer are held separately; a StreamWriter buffers text, so it must
    /// be flushed or disposed before its content reaches the stream.
    /// </summary>
    public FileStream LogFileStream;

    public StreamWriter logWriter;

    /// <summary>
    /// Spiral bevel measurement, analysis and report objects; the cylinder gear counterparts
    /// follow, each pair existing side by side and null until created.
    /// </summary>
    public Measure mesBevel;

    public Analysis evaBevel;

    public BevelReportServer svrBevelReport;

    public CylGear cylinderGear;

    public CYGMeasure mesCylGear;

    public CYGAnalysis evaCylGear;

    /// <summary>
    /// Child form references stay null until constructed; the isXxxWindowOpened and isXxxDlgOpened
    /// flags below are separate booleans and are not derived from these references.
    /// </summary>
    public FormOperModeMain frmOperMain;

    public FormNewGearFile frmNewFile;

    public FormCYGDefine frmCYGDefine;

    public FormCYGMeasure frmCYGMeasure;

    public FormCYGEval frmCYGEval;

    public FormCYGAlign frmCYGAlign;

    public FormBVGDefine frmBVGDefine;

    public FormBVGMeasure frmBVGMeasure;

    public FormBVGEval frmBVGEval;

    public FormBVGAlign frmBVGAlign;

    public FormBVGMasterFlankDataMeasurement frmBVGMasterFlankMeasure;

    public FormVisionMeasure frmVisionMeasure;

    public FormVisionAlign frmVisionAlign;

    public frmPortableMeasure frmPortableMeasure;

    public FormPortableAlign frmPortableAlign;

    public FormBVGAlignWizard frmAlignWizard;

    public FormReadXYZ frmReadXYZ;

    public FormKChartProfile frmKChartProfile;

    public FormKChartLead frmKChartLead;

    /// <summary>
    /// Index into a page collection held elsewhere; its default 0 selects the first page.
    /// </summary>
    public int ActivePageIndex;

    public bool isAlignWindowOpened;

    public bool isMeasureWindowOpened;

    public bool isEvalWindowOpened;

    public bool isDefineWindowOpened;

    public bool isCreateNewFileWindowOpened;

    public bool isSubWindowMaximized;

    public bool isKChartProfDlgOpened;

    public bool isKChartLeadDlgOpened;

    public bool isMasterFlankMeasureDlgOpened;

    public bool isGoingToRestart;

    /// <summary>
    /// Non-generic Hashtable, so keys and values come back as object and need casting; looking up a
    /// missing key returns null rather than throwing.
    /// </summary>
    public Hashtable regKeys;

    /// <summary>
    /// RegistryKey wraps an open handle; it stays open until closed or disposed.
    /// </summary>
    public RegistryKey keyMain;

    public bool errorStatus;

    private const int IDD_EXECUTE_OPTIONS = 338;

    /// <summary>
    /// Win32 index passed to GetWindowLong or SetWindowLong to read or write the window style.
    /// </summary>
    private const int GWL_STYLE = -16;

    /// <summary>
    /// Win32 caption bits (0x00C00000, border plus dialog frame); clearing them from a style read
    /// through GetWindowLong with GWL_STYLE removes a window's title bar.
    /// </summary>
    private const int WS_CAPTION = 12582912;

    /// <summary>
    /// Win32 child-window style bit (0x40000000), needed in a window's style for it to act as a
    /// child after SetParent.
    /// </summary>
    private const int WS_CHILD = 1073741824;

    /// <summary>
    /// Win32 visible style bit (0x10000000), declared as long while the other style constants are
    /// int.
    /// </summary>
    private const long WS_VISIBLE = 268435456L;

    /// <summary>
    /// Win32 ShowWindow command values: 3 maximizes, 6 minimizes and 9 restores a minimized or
    /// maximized window to its normal size and position.
    /// </summary>
    private const int SW_MAXIMIZE = 3;

    private const int SW_MINMIZE = 6;

    private const int SW_RESTORE = 9;
}
