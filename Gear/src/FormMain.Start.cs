/*
 * Starts the gear application and sets up its main window, and opens gear files dropped onto it.
 * Main allows one running copy by using a named mutex plus a process-name count. It then makes
 * sure the registry options keys exist, shows an optional splash screen and builds FormMain. The
 * constructor applies the language, working folder and log settings. A background thread checks
 * the licence modules while Main pumps messages, then Main applies the command-line switches and
 * runs the form. FormMain_Load applies the saved UI settings, opens any startup file, creates the
 * session log and starts the plot server on its own thread.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Diagnostics;
using System.Reflection;
using System.Drawing;
using RalraNor.Gear.CylinderGear.Lib;
using RalraNor.Gear.SpiralBevelGear.Lib;
using Microsoft.Win32;
using System.Resources;
using MagicLibrary;

namespace RalraNor.Gear
{
	public partial class FormMain : System.Windows.Forms.Form
	{
		#region public constants
		/// <summary>
		/// Product and Version make up the window title after a drag-drop open. FormMain_Load
		/// replaces Version with the assembly's product version, so "2.5" is only the value the
		/// constructor writes to the registry options.
		/// </summary>
		public string Product = "PC-DMIS GEAR";
		public string Version = "2.5";
        /// <summary>
        /// Holds a culture name such as "de-DE", or an empty string for English or an unknown
        /// language. The constructor fills it, and FormMain_Load maps it back to a language item to
        /// tick the menus.
        /// </summary>
        public string culture = "";
        public Color TitleColor = Color.LightSeaGreen;
		#endregion

        #region overrides
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			// disposing is true only on an explicit Dispose, which is when the designer's
			// components container is released; a finalizer call skips straight to the base class.
			if( disposing )
			{
				if( this.components != null )
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
        #endregion

        #region getter setters
        private string _activeFileName = "";
		public string ActiveFileName
		{
			get { return _activeFileName; }
			set { _activeFileName = value; }
		}
		
		/// <summary>
		/// Drag-drop fills this with the first object read from a .pdg stream, before the gear type
		/// and body are read.
		/// </summary>
		private int _schemaNumber = 1;
		public int SchemaNumber
		{
			get { return _schemaNumber; }
			set { _schemaNumber = value; }
		}

		/// <summary>
		/// This is the second object read from a .pdg stream, and it decides which branch
		/// deserializes the file body. It stays None until a file is read.
		/// </summary>
		public SpiralBevelGear.Lib.GearType gearType = SpiralBevelGear.Lib.GearType.None;

		/// <summary>
		/// The /f switch clears this; nothing else shown here changes it.
		/// </summary>
		public bool OnlineMode = true;

		public string startupFileName = "";

		/// <summary>
		/// A drag-drop bevel open replaces this with a new list that holds only the measured bevel
		/// gear, which is then read back at index 0.
		/// </summary>
		public ArrayList bevelGears = new ArrayList();

		public ArrayList TipList = new ArrayList();

        /* Formdatavewer list record the active formview, when close the file, close all datavewer */
        public List<FormDataViewer> frmDataViewerList = new List<FormDataViewer>();
        #endregion

        //PlotServer Module
        public string pathPlotServer = "";
        public string pathPlotSrvXmlFile = "";
		
        /* Private variables */
		private bool bInitPageViewer = true;
		private string _fileName = "";
		public string currentCoordName = "";

		public string currentActiveTipName = "";
		public double PcdVersion = 4.3;

		/// <summary>
		/// When true, FormMain_Load deletes any old log and opens a new writer. Each later log
		/// write checks this flag again.
		/// </summary>
		public bool bCreateLogFile = true;
		private string _logFileName = "";

		/// <summary>
		/// These defaults apply only until FormMain_Load copies in the size of the primary screen's
		/// working area.
		/// </summary>
		public int DesktopWidth = 1024;
		public int DesktopHeight = 768;

        public string updateMessage = "";

        #region gets and sets
        public string FileName 
		{
			get { return _fileName; }
			set { _fileName = value; }
		}

		public string LogFileName
		{
			get { return _logFileName; }
			set { _logFileName = value; }
		}
        #endregion

        #region public functions
        /// <summary>
        /// The culture is chosen and applied before InitializeComponent, so any culture-dependent
        /// setup done there sees it.
        /// </summary>
        public FormMain()
		{
            keyMain = InitRegistrySetting();
            culture = GetCultureStringFromRegistry();
            SetCultureToCurrentAssembly(culture);
            

            // The system data folder is created here because FormMain_Load falls back to a log
            // file inside it when the configured log folder is missing.
            string SystemDataDir = SOLLETIXPath.GetSystemVisibleDataPath();
            if (!SOLLETIXPath.Exists(SystemDataDir))
            {
                SOLLETIXPath.Create(SystemDataDir);
            }

            //init Default GearPath
            DefaultGearPath = (string)regKeys["DefWorkingFolder"];
            // The working folder named in the registry is created if it is missing, so later file
            // dialogs and saves have somewhere to go.
            DirectoryInfo gearFolder = new DirectoryInfo(DefaultGearPath);
            if (!gearFolder.Exists) 
				gearFolder.Create();

            //init LogFileName
            LogFileName = (string)regKeys["LogFileName"];

            // This writes the constant "2.5". The assembly-derived Version that FormMain_Load sets
            // later is not written back in this code.
            WriteOptionsValue("Version", Version);

			InitializeComponent();

        }
        #endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
            ResourceManager rm = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());
            /* This is to prevent multiple instance of the application running simultaneously */
            bool bCreateMutex;
            // bCreateMutex is true only when this call created the "Gear" mutex. The using block
            // disposes the mutex after Application.Run returns, so the mutex lasts for the whole
            // session.
            using (Mutex m = new Mutex(false, "Gear", out bCreateMutex))
            {
                if (bCreateMutex)
                {
                    // This is a second guard: if more than one process named "Gear" exists, this
                    // one included, bCreateMutex is forced false and the already-running branch
                    // below runs.
                    if (!WasProcessStartedUp())
                    {
                        Application.EnableVisualStyles();

                        /* Create/Open Software/SOLLETIX/Options key */
                        RegistryKey keyCurrentUser = Microsoft.Win32.Registry.CurrentUser;
                        // Opens HKCU\Software for writing and walks down SOLLETIX\Gear\Options. A
                        // level is created only when opening it returns null.
                        RegistryKey keySoftware = keyCurrentUser.OpenSubKey("Software", true);
                        RegistryKey keySOLLETIX = keySoftware.OpenSubKey("SOLLETIX", true);
                        if (keySOLLETIX == null)
                        {
                            keySOLLETIX = keySoftware.CreateSubKey("SOLLETIX");
                        }
                        RegistryKey keyBevel = keySOLLETIX.OpenSubKey("Gear", true);

                        if (keyBevel == null)
                        {
                            keyBevel = keySOLLETIX.CreateSubKey("Gear");
                        }
                        RegistryKey keyOptions = keyBevel.OpenSubKey("Options", true);
                        if (keyOptions == null)
                        {
                            keyOptions = keyBevel.CreateSubKey("Options");
                        }

                        /* ShowSplashWindow for startup splash screen */
                        object valSplashWindow = keyOptions.GetValue("ShowSplashWindow");
                        // On the first run true is stored. SetValue saves a bool as its string
                        // form, so ToString gives "True", which the comparisons below need; a
                        // hand-edited "true" would not show the splash.
                        if (valSplashWindow == null)
                        {
                            keyOptions.SetValue("ShowSplashWindow", true);
                            valSplashWindow = keyOptions.GetValue("ShowSplashWindow");
                        }
                        string showSplashWindow = valSplashWindow.ToString();

                        FormSplash formSplash = null;

                        /* Show the startup splash screen while setting up Gear */
                        if (showSplashWindow == "True")
                        {
                            formSplash = new FormSplash();
                            formSplash.Show();
                            // TopMost is cleared after Show, so the splash does not stay above
                            // other windows while the setup runs.
                            formSplash.TopMost = false;
                        }

                        /* Create instance of FormMain for the application */
                        FormMain formMain = new FormMain();

                        // The licence check runs on a worker thread. This loop pumps messages so
                        // the splash keeps painting, and it ends only when CheckOptionsInKey sets
                        // isSuccessful as its last step.
                        formMain.isSuccessful = false;
                        ThreadStart threadStart = new ThreadStart(formMain.CheckOptionsInKey);
                        Thread thread = new Thread(threadStart);
                        thread.Start();

                        while (!formMain.isSuccessful)
                            Application.DoEvents();

                        bool isDebug = false;
                        // Each argument is tested against every switch on its own. Any argument
                        // containing ".pdg" becomes the startup file, and a later one overwrites
                        // an earlier one. The switches match case-insensitively and exactly,
                        // except /portable, which matches anywhere in the argument.
                        for (int i = 0; i < args.Length; i++)
                        {
                            if (args[i].Contains(".pdg"))
                            {
                                formMain.startupOpenFile = true;
                                formMain.startupFileName = args[i];
                            }
                            if (args[i].ToLower() == "/opermode")
                            {
                                formMain.OperModeOn = true;
                            }
                            if (args[i].ToLower() == "/devmode")
                            {
                                formMain.DevMode = true;
                            }
                            if (args[i].ToLower() == "/f")
                            {
                                formMain.OnlineMode = false;
                            }
                            if (args[i].ToLower() == "/t")
                            {
                                formMain.TestMode = true;
                            }
                            if (args[i].ToLower().Contains("/portable"))
                            {
                                // /portable also turns on isModPortableGearOK, which the drag-drop
                                // check for portable gear files reads.
                                formMain.isModPortableGearOK = true;
                                formMain.PortableModeOn = true;
                                formMain.PortableArgument = args[i].ToString();
                                string[] strArg;
                                char[] charSep = { ':' };

                                // The argument is split on ':' and only the second piece, in upper
                                // case, picks the machine type. For example, "/portable:x:y" reads
                                // "X". "/portable" with no colon gives an empty string and, like
                                // an unrecognized name, falls to the default branch.
                                strArg = formMain.PortableArgument.Split(charSep);

                                string portableMacType = strArg.Length > 1 ? strArg[1].ToUpper() : string.Empty;

                                switch (portableMacType)
                                {
                                    case "ROMER":
                                        formMain.PortableMacType = PortableMachineType.ROMER;
                                        break;

                                    case "ROMERRDS":
                                        formMain.PortableMacType = PortableMachineType.ROMERRDS;
                                        break;

                                    case "LEICA":
                                        formMain.PortableMacType = PortableMachineType.LEICA;
                                        break;

                                    case "LEICARIO":
                                        formMain.PortableMacType = PortableMachineType.LEICARIO;
                                        break;

                                    case "LEICATPS":
                                        formMain.PortableMacType = PortableMachineType.LEICATPS;
                                        break;

                                    case "FARO":
                                        formMain.PortableMacType = PortableMachineType.FARO;
                                        break;

                                    case "AXILA":
                                        formMain.PortableMacType = PortableMachineType.AXILA;
                                        break;

                                    case "SMXLASER":
                                        formMain.PortableMacType = PortableMachineType.SMXLASER;
                                        break;

                                    default:
                                        formMain.PortableMacType = PortableMachineType.ROMER;
                                        break;
                                }
                            }
                        }

                        /* No Gear Option? */
                        if (!formMain.isModGearOK && !formMain.isModBevelGearOK && !formMain.isModVisionGearOK)
                        {
                            MessageBox.Show(rm.GetString("NoGearOption"), rm.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }

                        if (showSplashWindow == "True")
                        {
                            if (formSplash != null)
                            {
                                formSplash.Close();
                            }
                        }

                        formMain.isDebug = isDebug;

                        /* Start up Gear! */
                        Application.Run(formMain);
                    }
                    else
                    {
                        bCreateMutex = false;
                    }
                }
            }


            // This runs when the mutex already existed or when a second "Gear" process was
            // counted. The first "Gear" process found is maximized (show command 3) and brought to
            // the front.
            if (!bCreateMutex)
            {
                MessageBox.Show(rm.GetString("GearIsAlreadyRunning"), rm.GetString("Error"), MessageBoxButtons.OK);
                Process[] processesByName = Process.GetProcessesByName("Gear");
                IntPtr mainWindowHandle = processesByName[0].MainWindowHandle;
                ShowWindow(mainWindowHandle, 3/*SW_MAXIMIZE*/);
                SetForegroundWindow(mainWindowHandle);
            }
            return;
		}


        /// <summary>
        /// Maps the Language option name to a culture name; for example "German" gives "de-DE".
        /// "English" and any unmatched value give an empty string.
        /// </summary>
        private string GetCultureStringFromRegistry()
        {
            string val_culture = string.Empty;
            string registryLanguage = GetOptionsValue("Language");

            switch (registryLanguage)
            {
                case "English":
                    val_culture = "";
                    break;
                case "Chinese":
                    val_culture = "zh-CHS";
                    break;
                case "German":
                    val_culture = "de-DE";
                    break;
                case "French":
                    val_culture = "fr-FR";
                    break;
                case "Spanish":
                    val_culture = "es-ES";
                    break;
                case "Japanese":
                    val_culture = "ja-JP";
                    break;
                case "Polish":
                    val_culture = "pl-PL";
                    break;
                default:
                    val_culture = "";
                    break;
            }

            return val_culture;
        }




        #region overrides
        /// <summary>
        /// Load the main form in Gear.
        /// </summary>
        private void FormMain_Load(object sender, System.EventArgs e)
		{
            ResourceManager rm = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());
            Assembly asm = Assembly.GetExecutingAssembly();
            FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(asm.Location);
            Version = fvi.ProductMajorPart + "." + fvi.ProductMinorPart;
            UpdateTitle(string.Empty);

            /* Set window to maximized as default, if "SubWindowMaximized" is set "False", then set window as normal restored. */
            object valSubWindowMaximized = regKeys["SubWindowMaximized"];
            // SubWindowMaximized is lowercased before the comparison, so "True" and "true" both
            // count. The other registry flags below must equal "True" exactly.
            string subWindowMaximized = valSubWindowMaximized.ToString();
            subWindowMaximized = subWindowMaximized.ToLower();
            isSubWindowMaximized = subWindowMaximized == "true" ? true : false;

            tssMessage.Text = rm.GetString("Idle");

            /* Operator mode from the /opermode switch or, without it, from the last session */
            if (regKeys["LastOperatorMode"].ToString() == "True")
			{
				OperModeOn = true;
			}

            // init run plot module
            pathPlotServer = Application.StartupPath + @"\PlotServer";
            pathPlotSrvXmlFile = pathPlotServer + @"\XmlFiles";

            Rectangle r = Screen.PrimaryScreen.WorkingArea;
            DesktopWidth = r.Width;
            DesktopHeight = r.Height;
            // From here on, each timer tick refreshes the coordinate system name, the XYZ status
            // and the active tip name.
            timerMain.Start();

            GearLanguages val_langugae = GetLanguageItemFromCultureString(culture);

            // Every supported language is enabled in the menu first, and then the active one is
            // marked in the menu and the status bar.
            SetActiveForAllSupportedLanguageInMainMenu();

            SetActiveLanguageInMainMenu(val_langugae);

            SetActiveLanguageInMainStatusBar(val_langugae);

            dockingManagerExtender1.DockingManager.HideAllContents();

            if (regKeys["ShowToolbar"].ToString() == "True")
            {
                toolbarToolStripMenuItem.Checked = true;
                tsMain.Visible = true;
            }
            else
            {
                toolbarToolStripMenuItem.Checked = false;
                tsMain.Visible = false;
            }

            if (regKeys["ShowStatusbar"].ToString() == "True")
            {
                statusbarToolStripMenuItem.Checked = true;
                statusStripMain.Visible = true;
            }
            else
            {
                statusbarToolStripMenuItem.Checked = false;
                statusStripMain.Visible = false;
            }

            if (regKeys["ShowStatusWindow"].ToString() == "True")
            {
                statusWindowToolStripMenuItem.Checked = false;
            }
            else
            {
                statusWindowToolStripMenuItem.Checked = true;
            }
            statusWindowToolStripMenuItem_Click(sender, e);

            // Picks the status text and image 2 or 3 of imageListStatusbar, and keeps
            // isPcdmisVisible in step with the stored flag.
            if (regKeys["PCDisVisible"].ToString() == "True")
            {
                tssPcdmisVisible.Text = rm.GetString("PCDVISIBLE");
                tssPcdmisVisible.Image = imageListStatusbar.Images[2];
                isPcdmisVisible = true;
            }
            else
            {
                tssPcdmisVisible.Text = rm.GetString("PCDINVISIBLE");
                tssPcdmisVisible.Image = imageListStatusbar.Images[3];
                isPcdmisVisible = false;
            }
            
            // The tree is cleared and rebuilt before any file is opened, so the UpdateItemsTree
            // call below starts from a fresh tree.
            ClearTree();
            InitItemsTree();

            /* Set Gear exe path */
            FileInfo fileInfo = new FileInfo(Application.ExecutablePath);
            ExecutablePath = fileInfo.DirectoryName;

            // Most of the UI stays disabled until a file is open.
            UpdateUIStatus(false);

            /* Auto open file if startupOpenFile variable is true */
            if (startupOpenFile)
            {
                // On success, operator mode is forced off even if it came from /opermode or the
                // saved flag, so a file named on the command line keeps the main window. The gear
                // definition handler then runs. On failure, nothing here changes.
                if (OpenFile(startupFileName))
                {
                    UpdateTitle(ActiveFileName);
                    UpdateItemsTree();
                    isDirty = false;
                    OperModeOn = false;
                    UpdateUIStatus(true);

                    SetupParameterTreePanelVisibility();

                    defineGearToolStripMenuItem_Click(sender, e);
                }
            }

            /* log the start up */
            /* Create log file at startup */
            if (bCreateLogFile)
            {
                // The old log is deleted at each start, so the log holds only this session. If the
                // configured folder does not exist, the log moves to GearLog.txt in the system
                // data folder and the new path is saved.
                if (File.Exists(LogFileName)) File.Delete(LogFileName);
                if (logWriter == null)
                {
                    string LogFile = LogFileName;
                    FileInfo finfo = new FileInfo(LogFile);
                    if (!finfo.Directory.Exists)
                    {
                        /* The Log Directory is invalid, default to GearLog.txt in the system data folder */
                        LogFileName = SOLLETIXPath.GetSystemVisibleDataPath() + @"GearLog.txt";
                        regKeys["LogFileName"] = LogFileName;
                        WriteOptionsValue("LogFileName", LogFileName);
                        LogFile = LogFileName;
                        finfo = new FileInfo(LogFile);
                    }
                    if (bCreateLogFile)
                    {
                        // A log name with no dot gets ".txt" added, so "C:\Logs\run" becomes
                        // "C:\Logs\run.txt". The new name is stored in regKeys and in the registry
                        // options.
                        if (!finfo.Name.Contains("."))
                        {
                            LogFile = LogFile + ".txt";
                            LogFileName = LogFile;
                            regKeys["LogFileName"] = LogFileName;
                            WriteOptionsValue("LogFileName", LogFileName);
                        }
                        logWriter = new StreamWriter(LogFile);
                        // AutoFlush makes each line reach the disk as soon as it is written,
                        // without waiting for the writer to close.
                        logWriter.AutoFlush = true;
                    }
                }
                if (bCreateLogFile) logWriter.WriteLine("Startup PC-DMIS GEAR {0} ...  {1}", Version, DateTime.Now.ToString());
            }

            // Operator mode hides the main form and shows the operator window, which is built once
            // with a reference to this form and reused after that.
            if (OperModeOn)
            {
                this.Hide();
                if (frmOperMain == null)
                {
                    frmOperMain = new FormOperModeMain(this);
                }
                frmOperMain.Show();
            }
            
            if (bCreateLogFile) logWriter.WriteLine("Starting Plot Server...");
            tssMessage.Text = rm.GetString("StartingPlotServer");
            // The plot server starts on its own thread so Load does not wait for it. The status
            // returns to Idle straight away, not when the server is ready.
            ThreadStart threadStart = new ThreadStart(StartPlotServer);
            Thread thread = new Thread(threadStart);
            thread.Start();

            tssMessage.Text = rm.GetString("Idle");

            // With neither operator mode nor a startup file, the open-file handler runs at once.
            if (!OperModeOn && !startupOpenFile)
            {
                openToolStripMenuItem_Click(sender, e);
            }
        }

        private void FormMain_Closed(object sender, System.EventArgs e)
        {
            // Closing the window runs the same handler as the Exit menu item.
            exitToolStripMenuItem_Click(sender, e);
        }

        private void FormMain_DragEnter(object sender, DragEventArgs e)
        {
            // Only file drops get the copy effect; any other data shows no-drop.
            e.Effect = e.Data.GetDataPresent(DataFormats.FileDrop) ? DragDropEffects.Copy : DragDropEffects.None;
        }

        /// <summary>
        /// Opens a .pdg file dropped on the window the way File > Open does.
        /// </summary>
        private void FormMain_DragDrop(object sender, DragEventArgs e)
        {
            ResourceManager rm = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());

            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] filepaths = (string[])e.Data.GetData(DataFormats.FileDrop);
                // Only the first dropped path is used. The extension check ignores case, so ".pdg"
                // and ".PDG" both open.
                FileInfo fi = new FileInfo(filepaths[0]);
                if (fi.Extension.ToUpper() == ".PDG")
                {
                    // The drop is ignored while anything is executing or loading, or while one of
                    // the listed windows is open. This check comes before the current file is
                    // closed.
                    if (isExecuting || isPcdmisLoading || isAlignWindowOpened || isMeasureWindowOpened || isEvalWindowOpened || isDefineWindowOpened || isCreateNewFileWindowOpened) return;
                    CloseActiveFile();
                    ActiveFileName = filepaths[0];
                    fileType = 0;
                    /* Open existing .pdg file */
                    IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                    formatter.Binder = new GearFileBinder();
                    Stream stream = new FileStream(ActiveFileName, FileMode.Open, FileAccess.Read, FileShare.Read);
                    try
                    {
                        // If reading the header fails, a message is shown and the stream is
                        // closed. By then the previous file is already closed and ActiveFileName
                        // already points at the new path.
                        SchemaNumber = (int)formatter.Deserialize(stream);
                        gearType = (GearType)formatter.Deserialize(stream);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("ERROR: " + ex.Message, rm.GetString("Error"));
                        stream.Close();
                        return;
                    }
                    if (gearType == GearType.CylinderGear)
                    {
                        /* No mod gear? */
                        if (!isModGearOK)
                        {
                            if (MessageBox.Show(rm.GetString("NoModGearHX"), "PC-DMIS Gear") == DialogResult.OK)
                                return;
                        }

                        try
                        {
                            evaCylGear = (CYGAnalysis)formatter.Deserialize(stream);
                            // The measurement and the gear are taken from inside the analysis, so
                            // the three fields always describe the same file.
                            mesCylGear = evaCylGear.cylMeasure;
                            cylinderGear = mesCylGear.cylGear;
                            // A file that stores None for the involute input type gets the
                            // InvoluteRegionInputType value from the registry, converted to an int
                            // and then to the enum.
                            if (cylinderGear.BasicParams.InvoluteDefineType == InvoluteInputType.None)
                            {
                                object val = regKeys["InvoluteRegionInputType"];
                                cylinderGear.BasicParams.InvoluteDefineType = (InvoluteInputType)Convert.ToInt32(val);
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("ERROR: " + ex.Message, rm.GetString("Error"));
                            stream.Close();
                            return;
                        }
                        isFileOpened = true;
                        // The units status shows mm only for CYGearUnit.mm; every other unit shows
                        // inch.
                        if (cylinderGear.BasicParams.Unit == CYGearUnit.mm)
                            tssUnits.Text = rm.GetString("MM");
                        else
                            tssUnits.Text = rm.GetString("INCH");
                    }

                    // Vision and portable files share the cylinder body layout. The licence check
                    // uses the flag that matches the file's type.
                    if (gearType == GearType.VisionGear || gearType == GearType.PortableGear)
                    {
                        /* No mod vision or portable gear? */
                        if ((gearType == GearType.VisionGear && !isModVisionGearOK) || (gearType == GearType.PortableGear && !isModPortableGearOK))
                        {
                            if (MessageBox.Show(rm.GetString("NoModGearHX"), "PC-DMIS Gear") == DialogResult.OK)
                                return;
                        }

                        try
                        {
                            evaCylGear = (CYGAnalysis)formatter.Deserialize(stream);
                            mesCylGear = evaCylGear.cylMeasure;
                            cylinderGear = mesCylGear.cylGear;
                            if (cylinderGear.BasicParams.InvoluteDefineType == InvoluteInputType.None)
                            {
                                object val = regKeys["InvoluteRegionInputType"];
                                cylinderGear.BasicParams.InvoluteDefineType = (InvoluteInputType)Convert.ToInt32(val);
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("ERROR: " + ex.Message, rm.GetString("Error"));
                            stream.Close();
                            return;
                        }
                        isFileOpened = true;
                        if (cylinderGear.BasicParams.Unit == CYGearUnit.mm)
                            tssUnits.Text = rm.GetString("MM");
                        else
                            tssUnits.Text = rm.GetString("INCH");
                    }


                    if (gearType == GearType.BevelGear)
                    {
                        /* No mod gear? */
                        if (!isModBevelGearOK)
                        {
                            if (MessageBox.Show(rm.GetString("NoModGearBV"), "PC-DMIS Gear") == DialogResult.OK)
                                return;
                        }
                        try
                        {
                            evaBevel = (Analysis)formatter.Deserialize(stream);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("ERROR: " + ex.Message, rm.GetString("Error"));
                            stream.Close();
                            return;
                        }
                        // For bevel files the measurement comes from the analysis and the gear
                        // from the measurement, and the gear becomes the only entry in bevelGears.
                        mesBevel = evaBevel.bvMeasure;
                        bevelGears = new ArrayList();
                        bevelGears.Add(mesBevel.bvGear);
                        isFileOpened = true;
                        BevelGear gear = (BevelGear)bevelGears[0];
                        if (gear.BasicParams.Unit == BevelUnit.mm)
                            tssUnits.Text = rm.GetString("MM");
                        else
                            tssUnits.Text = rm.GetString("INCH");
                    }

                    stream.Close();
                    // The title is Product, " v", Version and the path in brackets; for example a
                    // Version of "2.6" gives "<Product> v2.6 - [<path>]".
                    Text = Product + " v" + Version + " - [" + ActiveFileName + "]";
                    UpdateItemsTree();
                    isDirty = false;
                    closeToolStripMenuItem.Enabled = true;
                    // This tail matches the startup-file path in Load: add to the recent list,
                    // enable the UI, set the panel visibility, then open the gear definition.
                    InsertFileToRecentList(ActiveFileName);
                    UpdateUIStatus(true);
                    SetupParameterTreePanelVisibility();
                    defineGearToolStripMenuItem_Click(sender, e);
                }
            }

        }

        /// <summary>
        /// Update PC-DMIS window and statusbar.
        /// </summary>
        private void timerMain_Tick(object sender, System.EventArgs e)
		{
			// Runs on each tick of timerMain, which FormMain_Load starts.
			UpdateCoordName();
			UpdateStatusXYZ();
			UpdateActiveTipName();
		}
        #endregion

        #region private functions
        /// <summary>
        /// The count includes the current process, so only a result above one means another copy is
        /// running.
        /// </summary>
        private static bool WasProcessStartedUp()
        {
            Process [] Processes;
            Processes = Process.GetProcessesByName("Gear");
            if (Processes.Length > 1)
            {
                return true;
            }
            return false;
        }



		/// <summary>
		/// Returns false when the HaspServer COM object cannot be created. Otherwise the module
		/// counts as enabled only when IsFeatureEnabled returns exactly 1.
		/// </summary>
		private static bool IsPortLockOK(int module)
		{
			/* Checks to see if if a driver exists to be communicated with */
			HASPSERVLib.HaspServer loginit = null;
			try
			{
				loginit = new HASPSERVLib.HaspServerClass();
			}
			catch
			{
				return false;
			}
			
			int result = loginit.IsFeatureEnabled( module, 0 );

            if (result != 1)
            {
                return false;
            }
			return true;
		}


		/// <summary>
		/// Runs on the worker thread started in Main. isSuccessful is set last, so Main's message
		/// loop ends only after all three module flags are written.
		/// </summary>
		private void CheckOptionsInKey()
		{
			int MODID_GEAR 			= 61;
			int MODID_BEVELGEAR		= 80;
			int MODID_VISION 		= 128;

			isModGearOK = IsPortLockOK( MODID_GEAR );
			isModBevelGearOK = IsPortLockOK( MODID_BEVELGEAR );
			isModVisionGearOK = IsPortLockOK( MODID_VISION );
			isSuccessful = true;
		}


		/// <summary>
		/// Returns 0 when the HaspServer object cannot be created; otherwise it returns the key id
		/// from that server.
		/// </summary>
		private long GetKeyID()
		{
			long result;
			HASPSERVLib.HaspServer keyId = null;
			try
			{
				keyId = new HASPSERVLib.HaspServerClass();
			}
			catch
			{
				return 0;
			}
			result = keyId.GetKeyID();
			return result;
		}
        #endregion
    }
}
