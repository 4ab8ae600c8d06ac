/*
 * Operator-mode window that keeps a "container" (a list of shortcuts, each naming a gear file) and
 * runs alignment, measurement and evaluation on the selected gear through the owning FormMain.
 * Container files are read with GearContainer.Deserialize and shown in the shortcut list and combo
 * box. Edits mark the container dirty until it is saved back with GearContainer.Serialize, and a
 * side pane lists the .ctn files of ActiveCtnPath. Double-clicking a shortcut deserializes its
 * gear file to fill the info panel, property grid and measured-point list, and sets
 * ActiveProgramName, which every run handler needs before it acts. The run handlers open that file
 * in the parent window and drive its step forms; Continue chains them according to the three check
 * boxes. A timer copies public status strings into labels, and Stop, Cancel and Erase press
 * buttons in a dialog whose handle and control ids the parent holds.
 */
using PCDLRN;
using Application = System.Windows.Forms.Application;
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Reflection;
using RalraNor.Gear.CylinderGear.Lib;
using RalraNor.Gear.SpiralBevelGear.Lib;
using RalraNor.Gear.Management;
using MagicLibrary;

namespace RalraNor.Gear
{
	public partial class FormOperModeMain : System.Windows.Forms.Form
	{
		#region Variables declaration
		/// <summary>
		/// user32 lookup of a top-level window handle by class name and window title; the handle is
		/// returned as an int.
		/// </summary>
		[DllImport("user32.dll", EntryPoint="FindWindow")]
			private static extern  int FindWindow(string _ClassName, string _WindowName);

		/// <summary>
		/// user32 call that gives a window a new parent window; both handles are passed as ints.
		/// </summary>
		[DllImport("user32.dll", EntryPoint="SetParent")]
		public static extern int SetParent(int hWndChild, int hWndNewParent);
		/// <summary>
		/// user32 call that sends a message to the child control with the given id inside a dialog.
		/// The Continue, Stop, Cancel and Erase handlers send it BM_CLICK, aimed at parent.emohWnd,
		/// to press that dialog's buttons from here.
		/// </summary>
		[DllImport("user32.dll", EntryPoint="SendDlgItemMessageA")]
		public static extern int SendDlgItemMessage(IntPtr hwnd, int Id, int wMsg,IntPtr wParam, IntPtr lParam);

		/// <summary>
		/// Full path of the open container file. It is restored on load from the LastContainerFile
		/// registry value and reset by Open, by picking a file in the container list, and by Save.
		/// Open and picking also write it back to the options file.
		/// </summary>
		public string ActiveContainerFileName = "";
		/// <summary>
		/// Gear file path (the Location) of the shortcut last double-clicked. While it is empty,
		/// evaluate and OpenActiveGear return at once, so align and measure do nothing either.
		/// </summary>
		public string ActiveProgramName = "";
		/// <summary>
		/// Folder whose .ctn files fill the container-file list. While it is empty,
		/// UpdateCtnFileListView returns without clearing the list and the New button does nothing.
		/// </summary>
		public string ActiveCtnPath = "";
		/// <summary>
		/// File name only (no folder) of the open container, copied into the status strip on each
		/// timer tick.
		/// </summary>
		public string CurrentContainer = "";
		/// <summary>
		/// Text of the shortcut last double-clicked, shown in the status strip by the timer.
		/// </summary>
		public string CurrentGear = "";

		/// <summary>
		/// Owning main window. This form reads and sets its flags, registry values, open-file state
		/// and step forms rather than keeping its own copies.
		/// </summary>
		public FormMain					parent;
		/// <summary>
		/// 0 after a cylindrical gear file is loaded by double-click and 1 after a bevel one;
		/// UpdatePropertyWindow builds its property object from this value.
		/// </summary>
		public int CurrentGearType;
		/// <summary>
		/// Win32 BM_CLICK message: the receiving button behaves as if the user had clicked it.
		/// </summary>
		private const int BM_CLICK = 0xF5;
		/// <summary>
		/// Shortcut collection being viewed and edited. New, Open and picking a container file
		/// replace it; the constructor gives an empty one, so handlers start with a non-null
		/// container.
		/// </summary>
		public GearContainer			container;

		/// <summary>
		/// Shortcut chosen by the last double-click, or null when none is selected; Edit returns
		/// when it is null.
		/// </summary>
		public GearShortcut				activeShortcut;
		/// <summary>
		/// Cylindrical objects read from a gear file: evalGear holds the plot info, measGear the
		/// measured features used by Display, objGear the basic parameters. Double-clicking a
		/// shortcut sets them, and Add overwrites them with the file being added.
		/// </summary>
		public CYGAnalysis				evalGear;
		public CYGMeasure				measGear;
		public CylGear					objGear;
		/// <summary>
		/// Bevel counterparts of the three fields above; they are set only when a double-clicked
		/// shortcut points to a bevel gear file.
		/// </summary>
		public Analysis					evalBvGear;
		public Measure					measBvGear;
		public BevelGear				bvGear;

		/// <summary>
		/// True once the container has changed since it was last loaded or saved. Switching to
		/// another container file asks whether to save while it is set.
		/// </summary>
		private bool isDirty;

		/// <summary>
		/// Status text and probe coordinates set from outside this class; timer1_Tick copies them
		/// into the status strip labels, so a writer only needs to change the string.
		/// </summary>
		public string strStatusMessage = "";
		public string strXCoord = "";
		public string strYCoord = "";
		public string strZCoord = "";
		public int numProgress;
		public bool startProgress = false;

		/// <summary>
		/// True while Continue is running the chosen steps. A Continue press while it is set
		/// forwards a click to the dialog instead of starting again, and the timer colours the
		/// execution message from the parent's error flag only while it is set.
		/// </summary>
		public bool IsExecuting = false;
		/// <summary>
		/// Set by the first successful double-click load. The gear list is shrunk to make room for
		/// the execution controls only while this is still false, so that happens once.
		/// </summary>
		public bool IsOneGearActive;


        #endregion

		#region Constructor

		public FormOperModeMain( FormMain main )
		{
			// Designer controls must exist before any handler or field below touches them.
			InitializeComponent();

			parent = main;

			// Start with an empty container so Save, Add and the list builders have an object to
			// work on before any file is opened.
			container = new GearContainer();
		} //end Constructor
		#endregion

		#region Event handlers

		/// <summary>
		/// Restores the container used last time: it reads its path from the parent's registry
		/// values, opens it, and lists and highlights it in the file pane.
		/// </summary>
		private void FormOperModeMain_Load( object sender, System.EventArgs e )
		{
			FormMain mainForm = parent;

            // Operator mode starts with the parent's flag for the measurement application window
            // set to hidden.
            mainForm.isPcdmisVisible = false;
			ActiveContainerFileName = mainForm.regKeys["LastContainerFile"].ToString();

			// An empty stored path means there is nothing to restore, and the panes stay empty.
			if (ActiveContainerFileName != "") {
				FileInfo FI1 = new FileInfo(ActiveContainerFileName);
				// Only a path whose folder still exists is used. Otherwise the stored value is
				// blanked in memory only; WriteOptionsValue is not called, so the options file
				// keeps it.
				if ( Directory.Exists(FI1.DirectoryName) ) {
					ActiveCtnPath = FI1.DirectoryName;
					toolStripComboBoxActivePath.Items.Add(FI1.DirectoryName);
					toolStripComboBoxActivePath.Text = FI1.DirectoryName;
					string crrctn = FI1.Name;
					CurrentContainer = crrctn;

					// The file pane is filled and highlighted only if the container deserializes;
					// on failure the path fields stay set but the file list stays empty.
					if (OpenCtnFile(ActiveContainerFileName)) {
						UpdateCtnFileListView(crrctn);
					}
				}
				else {
					mainForm.regKeys["LastContainerFile"] = "";
				}
			}
		}

		/// <summary>
		/// Exit is handed to the parent's own exit handler, so leaving operator mode ends the
		/// program the same way as the main menu.
		/// </summary>
		private void exitToolStripMenuItem_Click( object sender, System.EventArgs e )
		{
			FormMain parentForm = parent;
			parentForm.exitToolStripMenuItem_Click(sender, e);
		}

		private void FormOperModeMain_FormClosed( object sender, System.Windows.Forms.FormClosedEventArgs e )
		{
			// Closing this window takes the same route as the Exit menu item.
			exitToolStripMenuItem_Click(sender, e);
		}

		#region Data Process
		/// <summary>
		/// Sets the window title from the container's stored file name and refills the gear list
		/// with bare items: name only, no subitems, image index 2 for all. UpdateGearListView is
		/// the richer rebuild and replaces this list where both run.
		/// </summary>
		private void LoadContainer( GearContainer container )
		{
			String fileName = container.FileName;
			if ( fileName.Trim() != "" ) {
				this.Text = "Container Window - [" + fileName + "]";
			}
			else {
				this.Text = "Container Window";
			}

			lstViewGearPanel.Items.Clear();

			for ( int i = 0; i < container.Count; i++ ) {
				ListViewItem lvi = new ListViewItem();
				// Text and Name both hold the shortcut name; other handlers look items up by Name
				// and look the container up by Text.
				lvi.Text = container.Item(i).Name;
				lvi.Name = container.Item(i).Name;
				lvi.ImageIndex = 2;
				lstViewGearPanel.Items.Add(lvi);
			}
		}
		#endregion


		#region toolbar/menu event handlers

		/// <summary>
		/// Replaces the container with an empty one. It is marked dirty because it exists only in
		/// memory until saved.
		/// </summary>
		private void tsbNew_Click( object sender, System.EventArgs e )
		{
			container = new GearContainer();
			LoadContainer(container);
			isDirty = true;
		}

		/// <summary>
		/// Refills the gear combo box with shortcut names in container order; picking one selects
		/// the list item whose Name matches.
		/// </summary>
		private void FillGearListToComboBox()
		{
			cboGearList.Items.Clear();

			for (int i=0;i < container.Count;i++) {
				cboGearList.Items.Add(container.Item(i).Name);
			}
		}

		/// <summary>
		/// Rebuilds the gear list from the container with a tooltip, an icon chosen by shortcut
		/// GearType, and subitems in column order: creation time, then location.
		/// </summary>
		private void UpdateGearListView()
		{
			lstViewGearPanel.Items.Clear();

			for (int i=0;i<container.Count;i++) {
				ListViewItem lvi = new ListViewItem();
				lvi.Text = container.Item(i).Name;
				lvi.Name = container.Item(i).Name;
				lvi.ToolTipText = container.Item(i).Description;

				// Add stores 0 for external and 1 for other cylindrical gears; 0, 1 and 2 pick the
				// image at that index in both icon lists. Any other value leaves ImageIndex unset,
				// so the item shows no icon.
				switch (container.Item(i).GearType) {
					case 0:
						lvi.ImageIndex = 0;
						break;
					case 1:
						lvi.ImageIndex = 1;
						break;
					case 2:
						lvi.ImageIndex = 2;
						break;
				}

				ListViewItem.ListViewSubItem lvSubItem = new ListViewItem.ListViewSubItem();
				lvSubItem.Text = container.Item(i).CreationTime;
				lvi.SubItems.Add(lvSubItem);

				lvSubItem = new ListViewItem.ListViewSubItem();
				lvSubItem.Text = container.Item(i).Location;
				lvi.SubItems.Add(lvSubItem);

				lstViewGearPanel.Items.Add(lvi);
			}
		}

		/// <summary>
		/// Open: asks for a container file and loads it. On success it records the path, adds the
		/// folder to the path combo, lists and highlights the file, and stores the path in the
		/// registry values and options file.
		/// </summary>
		private void tsbOpen_Click( object sender, System.EventArgs e )
		{
			FormMain main = parent;
			// Localized message text is read from the "Gear.strings" resources of this assembly.
			System.Resources.ResourceManager resmanager = new System.Resources.ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());
			OpenFileDialog ofd = new OpenFileDialog();
			ofd.Filter = "Container File(*.ctn)|*.ctn|All Files(*.*)|*.*";
			if ( ofd.ShowDialog() == DialogResult.OK ) {
				if (OpenCtnFile(ofd.FileName)) {
					ActiveContainerFileName = ofd.FileName;
					FileInfo FI1 = new FileInfo(ofd.FileName);
					ActiveCtnPath = FI1.DirectoryName;

					toolStripComboBoxActivePath.Items.Add(FI1.DirectoryName);
					toolStripComboBoxActivePath.Text = FI1.DirectoryName;

					UpdateCtnFileListView(FI1.Name);

					main.regKeys["LastContainerFile"] = ActiveContainerFileName;
					main.WriteOptionsValue("LastContainerFile", ActiveContainerFileName);
				}
				else {
					// A failed load leaves the previous container in place, because OpenCtnFile
					// only replaces it when deserializing succeeds.
					MessageBox.Show(resmanager.GetString( "BadContainerFileFormat" ), resmanager.GetString( "Error" ) );
				}
			}
		}

		/// <summary>
		/// Loads a container file and returns whether it worked. GearContainer.Deserialize returns
		/// null on failure, and the method then returns false without touching the current
		/// container.
		/// </summary>
		private bool OpenCtnFile(string strCtnFile)
		{
			GearContainer opened = GearContainer.Deserialize( strCtnFile );
			if ( opened == null )
			{
				return false;
			}
			container = opened;

			// The title uses the file name stored inside the container object, not the path that
			// was opened.
			String fileName = container.FileName.Trim();
			if ( fileName != string.Empty )
			{
				this.Text = "Container Window - [" + fileName + "]";
			}
			else
			{
				this.Text = "Container Window";
			}
			// Both views are rebuilt from the new container; the combo and list must agree,
			// because the combo selects list items by name.
			FillGearListToComboBox();
			UpdateGearListView();

			return true;
		}

		/// <summary>
		/// Lists every file in ActiveCtnPath whose extension is .ctn in any letter case, with size
		/// in bytes and last write time. If the folder no longer exists, Directory.GetFiles throws.
		/// </summary>
		private void UpdateCtnFileListView()
		{
			if (ActiveCtnPath == "") return;
			listViewContainerFile.Items.Clear();

			string[] strCtnFiles= Directory.GetFiles(ActiveCtnPath);
			foreach ( string file in strCtnFiles ) {

				FileInfo FI1 = new FileInfo(file);
				string fileExtension = FI1.Extension;
				if (fileExtension.ToLower() == ".ctn") {
					ListViewItem lvitem = new ListViewItem();
					// Name holds the bare file name; the highlight overload matches on it, and
					// Delete builds the path from it.
					lvitem.Name = FI1.Name;
					lvitem.Text = FI1.Name;
					lvitem.ImageIndex = 0;

					ListViewItem.ListViewSubItem sub = new ListViewItem.ListViewSubItem();
					sub.Text = FI1.Length.ToString()+" bytes";
					lvitem.SubItems.Add(sub);

					sub = new ListViewItem.ListViewSubItem();
					sub.Text = FI1.LastWriteTime.ToString();
					lvitem.SubItems.Add(sub);

					listViewContainerFile.Items.Add(lvitem);
				}
			}
		}

		/// <summary>
		/// Rebuilds the file list and highlights the entry whose Name equals the given file name.
		/// All other rows are reset to the normal control colours, so only one row stands out.
		/// </summary>
		private void UpdateCtnFileListView(string strFileName)
		{
			UpdateCtnFileListView();

			for (int i=0;i<listViewContainerFile.Items.Count;i++) {
				if (listViewContainerFile.Items[i].Name == strFileName) {
					listViewContainerFile.Items[i].BackColor = Color.DarkCyan;
					listViewContainerFile.Items[i].ForeColor = Color.Yellow;
				}
				else {
					listViewContainerFile.Items[i].BackColor = System.Drawing.SystemColors.Control;
					listViewContainerFile.Items[i].ForeColor = System.Drawing.SystemColors.ControlText;
				}
			}
		}

		/// <summary>
		/// The Save toolbar button shares the File &gt; Save handler.
		/// </summary>
		private void tsbSave_Click( object sender, System.EventArgs e )
		{
			saveToolStripMenuItem_Click(sender, e);
		}

		/// <summary>
		/// Arranges MDI child windows side by side horizontally; the two handlers below tile them
		/// vertically and cascade them.
		/// </summary>
		private void horizenTileToolStripMenuItem_Click( object sender, System.EventArgs e )
		{
			this.LayoutMdi( MdiLayout.TileHorizontal );
		}

		private void verticalTileToolStripMenuItem_Click( object sender, System.EventArgs e )
		{
			this.LayoutMdi( MdiLayout.TileVertical );
		}

		private void cascadeToolStripMenuItem_Click( object sender, System.EventArgs e )
		{
			this.LayoutMdi( MdiLayout.Cascade );
		}

		/// <summary>
		/// Creates the measurement application object and stores it in the parent. In portable or
		/// offline mode it first writes the startup options file the application reads. Whether or
		/// not creation succeeds, the parent is marked loaded and no longer loading, so code
		/// waiting on isPcdmisLoading stops waiting.
		/// </summary>
		private void StartPcdmis()
		{
			FormMain mainForm = parent;
			Type pcdApplicationType = null;
			object oPcdApp = null;
			try {
				// Mono has no COM activation: the PC-DMIS stand-in's class is created directly.
				pcdApplicationType = typeof(PCDLRN.Application);

				// The options file is written only when at least one of the two modes applies;
				// otherwise any existing file is left as it is.
				if ((mainForm.PortableModeOn == true || mainForm.OnlineMode == false)) {
					string pcdmisPath = SOLLETIXPath.GetLastPCDSystemHiddenDataPath();

					// StreamWriter replaces the file. The path is joined by plain concatenation,
					// so the returned folder must end with a separator.
					StreamWriter SW = new StreamWriter(pcdmisPath + @"AutomationStartupOptions.txt");
					if (mainForm.PortableModeOn == true) {
						string portableMacPara = "ROMER";    // Just the safe default
                            // Maps the parent's portable machine type to its command-line keyword;
                            // a type not listed here keeps the initial value.
                            switch (mainForm.PortableMacType)
                            {
                                case PortableMachineType.AXILA:
                                    {
                                        portableMacPara = "AXILA";
                                        break;
                                    }
                                case PortableMachineType.FARO:
                                    {
                                        portableMacPara = "FARO";
                                        break;
                                    }
                                case PortableMachineType.LEICA:
                                    {
                                        portableMacPara = "LEICA";
                                        break;
                                    }
                                case PortableMachineType.LEICARIO:
                                    {
                                        portableMacPara = "LEICARIO";
                                        break;
                                    }
                                case PortableMachineType.LEICATPS:
                                    {
                                        portableMacPara = "LEICATPS";
                                        break;
                                    }
                                case PortableMachineType.ROMER:
                                    {
                                        portableMacPara = "ROMER";
                                        break;
                                    }
                                case PortableMachineType.ROMERRDS:
                                    {
                                        portableMacPara = "ROMERRDS";
                                        break;
                                    }
                                case PortableMachineType.SMXLASER:
                                    {
                                        portableMacPara = "SMXLASER";
                                        break;
                                    }
                            }
						// Each option ends with a space so the next can follow on the same line.
						// For example, a FARO arm in offline mode gives "/portable:FARO /f "
						// followed by a line break.
						SW.Write("/portable:" + portableMacPara + " ");
					}
					if (mainForm.OnlineMode == false) {
						SW.WriteLine("/f ");
					}
					SW.Close();
				}
                // Activator.CreateInstance runs the type's public parameterless constructor; any
                // exception it throws is caught below.
                oPcdApp = Activator.CreateInstance(pcdApplicationType);
			} catch ( System.Exception e ) {
				MessageBox.Show(e.Message);
				// The failure flag lets the parent tell a failed start apart from a finished one,
				// since the two state flags below are set either way.
				mainForm.failLoadingPcdmis = true;
			}
            // The "as" cast yields null when creation failed, so the parent's application
            // reference is null in that case.
            mainForm.pcdApplication = oPcdApp as PCDLRN.Application;
			mainForm.isPcdmisLoaded = true;
			mainForm.isPcdmisLoading = false;
		}//end StartPcdmis

		/// <summary>
		/// Returns the machine named "CMM1" from the application's machine collection, which is
		/// walked from 1 to Count inclusive. It returns null when the application or its collection
		/// is missing, the collection is empty, or no machine has that name.
		/// </summary>
		private PCDLRN.Machine GetActiveMachine(PCDLRN.Application app)
		{
			if(app == null || app.Machines == null || app.Machines.Count <= 0) {
				return null;
			}

			PCDLRN.Machine pMachine = null;
			int nCount = app.Machines.Count;
			for(int i = 1; i <= app.Machines.Count; ++i) {
				pMachine = app.Machines.Item(i);
				if(pMachine.Name == "CMM1") {
					return pMachine;
				}
			}
			return null;
		}

		/// <summary>
		/// Read-only alias for the owning main window.
		/// </summary>
		private FormMain GearMainWindow
		{
			get { return parent; }
		}

		/// <summary>
		/// True when the DisplayAdjacentPitError registry value reads "true" in any letter case. A
		/// missing value (null) makes the ToString call throw.
		/// </summary>
		private bool NeedDisplayAdjacentPitError()
		{
			Object obj = GearMainWindow.regKeys["DisplayAdjacentPitError"];
			return (obj.ToString().ToUpper() == "TRUE") ? true : false;
		}

		/// <summary>
		/// Evaluates the selected gear file in the parent window: it deserializes the file into the
		/// parent and shows the evaluation window. Bevel gears are handed to their own form.
		/// Cylindrical gears have their ranges checked, then pitch, profile and helix are evaluated
		/// page by page, and the report is shown and optionally printed to file and printer before
		/// the form and file are closed.
		/// </summary>
		public void tsbEvaluate_Click(object sender, System.EventArgs e)
		{
			FormMain main = parent;

			System.Resources.ResourceManager resmanager = new System.Resources.ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());
			// Returns silently while anything else is running or any step window is open, so two
			// steps never share the parent's gear objects.
			if (main.isExecuting == true || main.isPcdmisLoading == true || main.isAlignWindowOpened == true ||
				main.isMeasureWindowOpened == true || main.isEvalWindowOpened == true || main.isDefineWindowOpened == true ||
				main.isCreateNewFileWindowOpened == true)
			{
				return;
			}

			// Nothing is evaluated until a shortcut has been double-clicked.
			if ( ActiveProgramName == "" )
			{
				return;
			}

			// The parent's current file is closed before its fields are overwritten with this gear
			// file.
			main.CloseActiveFile();

			main.ActiveFileName = ActiveProgramName;
			main.fileType = FileType.GEAR_FILE;
			if ( main.bCreateLogFile == true )
			{
				main.logWriter.WriteLine("FilterIndex = 1, Open an new gear file.");
			}

			// Gear files hold, in order, an int schema number, a GearType, then the analysis
			// object; the reads below must follow that order. The binder from FormMain maps the
			// stored type names during deserialization.
			IFormatter formatter = new BinaryFormatter();
			formatter.Binder = new FormMain.GearFileBinder();
			Stream stream = new FileStream(main.ActiveFileName, FileMode.Open, FileAccess.Read, FileShare.Read);


			main.SchemaNumber = (int) formatter.Deserialize(stream);
			main.gearType = (GearType) formatter.Deserialize(stream);

			if ( main.gearType == GearType.CylinderGear )
			{
				// When the module flag is off, a message is shown. MessageBox.Show with only an OK
				// button returns OK, so the method then returns.
				if (main.isModGearOK == false)
				{
					if (MessageBox.Show(resmanager.GetString("NoModGearHX"),"PC-DMIS Gear") == DialogResult.OK)
					{
						return;
					}
				}

				try
				{
					// The analysis object owns the measurement, which owns the gear; all three are
					// taken from the single deserialized graph.
					main.evaCylGear = (CYGAnalysis) formatter.Deserialize(stream);
					main.mesCylGear = main.evaCylGear.cylMeasure;
					main.cylinderGear = main.mesCylGear.cylGear;
				}
				catch (System.Exception ex)
				{
					MessageBox.Show("ERROR: " + ex.Message, "error");
					return;
				}

				// The spanned-teeth count for pitch evaluation is raised to at least 2; for
				// example a stored 0 or 1 becomes 2.
				if (main.mesCylGear.measFeatures.featPitch.EvaParams.SpanedTeethNumber < 2)
				{
					main.mesCylGear.measFeatures.featPitch.EvaParams.SpanedTeethNumber = 2;
				}
				main.isFileOpened = true;

				// The parent's unit label follows the gear's unit setting: mm, otherwise inch.
				if (main.cylinderGear.BasicParams.Unit == CYGearUnit.mm)
				{
					main.tssUnits.Text = resmanager.GetString( "MM" );
				}
				else
				{
					main.tssUnits.Text = resmanager.GetString( "INCH" );
				}
			}

			if ( main.gearType == GearType.BevelGear )
			{
				if (main.isModBevelGearOK == false)
				{
					if (MessageBox.Show(resmanager.GetString("NoModGearBV") ,"PC-DMIS Gear") == DialogResult.OK)
					{
						return;
					}
				}

				// The bevel branch reads the analysis the same way but without a try block, and
				// stores the gear as the only entry of a fresh list.
				main.evaBevel = (Analysis) formatter.Deserialize(stream);
				main.mesBevel = main.evaBevel.bvMeasure;
				main.bevelGears = new ArrayList();
				main.bevelGears.Add( main.mesBevel.bvGear );
				main.isFileOpened = true;

				BevelGear bevelGear = (BevelGear) main.bevelGears[0];
				if (bevelGear.BasicParams.Unit == BevelUnit.mm)
				{
					main.tssUnits.Text = resmanager.GetString( "MM" );
				}
				else
				{
					main.tssUnits.Text = resmanager.GetString( "INCH" );
				}
			}

			// Closed after the gear-type branch that reads the file's analysis object, on the path
			// that reaches this line.
			stream.Close();

			if ( main.bCreateLogFile == true )
			{
				main.logWriter.WriteLine("Reading gear file is complete.");
			}

			main.UpdateTitle( main.ActiveFileName );
			main.UpdateItemsTree();

			// A freshly loaded file starts unmodified.
			main.isDirty = false;

			// isFileOpened is set only by the two gear-type branches above, so any other gear type
			// ends here with the error message.
			if ( main.isFileOpened == true ) {
				main.ShowEvalWindow();
			}
			else {
				MessageBox.Show(resmanager.GetString( "NoFileOpenedError" ));
				return;
			}

			// A bevel gear is evaluated, reported and output by the bevel evaluation window's OK;
			// what follows is the cylindrical evaluation.
			if ( main.gearType == GearType.BevelGear )
			{
				// RunStepForm clicks the bevel form's OK button and closes all step forms
				// afterwards. The return skips the cylindrical range checks, printing and cleanup
				// below.
				RunStepForm(main.frmBVGEval);
				return;
			}

			// ApplyData returning false stops the evaluation and leaves the evaluation form open.
			if ( ! main.frmCYGEval.ApplyData() )
			{
				return;
			}
			// A zero start or end means the range was never set, so the full measured extent is
			// used: diameters for profile, Z coordinates for helix.
			if (main.mesCylGear.measFeatures.featProfile.EvaParams.StartEvalRange == 0)
				main.mesCylGear.measFeatures.featProfile.EvaParams.StartEvalRange = main.mesCylGear.measFeatures.featProfile.StartDiameter;
			if (main.mesCylGear.measFeatures.featProfile.EvaParams.EndEvalRange == 0)
				main.mesCylGear.measFeatures.featProfile.EvaParams.EndEvalRange = main.mesCylGear.measFeatures.featProfile.EndDiameter;

			if (main.mesCylGear.measFeatures.featHelix.EvaParams.StartEvalRange == 0)
				main.mesCylGear.measFeatures.featHelix.EvaParams.StartEvalRange = main.mesCylGear.measFeatures.featHelix.StartZCoord;
			if (main.mesCylGear.measFeatures.featHelix.EvaParams.EndEvalRange == 0)
				main.mesCylGear.measFeatures.featHelix.EvaParams.EndEvalRange = main.mesCylGear.measFeatures.featHelix.EndZCoord;

			// For an external gear the profile diameters rise from start to end. A bound outside
			// that interval goes back to the matching end; for example, with StartDiameter 40 and
			// EndDiameter 50, a start of 38 becomes 40 and an end of 52 becomes 50.
			if (main.cylinderGear.BasicParams.Orientation == CYGearOrientation.External)
			{
				if (main.mesCylGear.measFeatures.featProfile.EvaParams.StartEvalRange < main.mesCylGear.measFeatures.featProfile.StartDiameter ||
					main.mesCylGear.measFeatures.featProfile.EvaParams.StartEvalRange >main.mesCylGear.measFeatures.featProfile.EndDiameter)
				{
					main.mesCylGear.measFeatures.featProfile.EvaParams.StartEvalRange = main.mesCylGear.measFeatures.featProfile.StartDiameter;
				}

				if (main.mesCylGear.measFeatures.featProfile.EvaParams.EndEvalRange > main.mesCylGear.measFeatures.featProfile.EndDiameter ||
					main.mesCylGear.measFeatures.featProfile.EvaParams.EndEvalRange < main.mesCylGear.measFeatures.featProfile.StartDiameter)
				{
					main.mesCylGear.measFeatures.featProfile.EvaParams.EndEvalRange = main.mesCylGear.measFeatures.featProfile.EndDiameter;
				}
			}
			else
			{
				// For an internal gear the start diameter is the larger one, so the tests are
				// mirrored. With StartDiameter 50 and EndDiameter 40, a start of 52 becomes 50 and
				// an end of 38 becomes 40.
				if (main.mesCylGear.measFeatures.featProfile.EvaParams.StartEvalRange > main.mesCylGear.measFeatures.featProfile.StartDiameter ||
					main.mesCylGear.measFeatures.featProfile.EvaParams.StartEvalRange < main.mesCylGear.measFeatures.featProfile.EndDiameter)
				{
					main.mesCylGear.measFeatures.featProfile.EvaParams.StartEvalRange = main.mesCylGear.measFeatures.featProfile.StartDiameter;
				}

				if (main.mesCylGear.measFeatures.featProfile.EvaParams.EndEvalRange < main.mesCylGear.measFeatures.featProfile.EndDiameter ||
					main.mesCylGear.measFeatures.featProfile.EvaParams.EndEvalRange > main.mesCylGear.measFeatures.featProfile.StartDiameter)
				{
					main.mesCylGear.measFeatures.featProfile.EvaParams.EndEvalRange = main.mesCylGear.measFeatures.featProfile.EndDiameter;
				}
			}
			// Helix bounds must lie between StartZCoord and EndZCoord; for example, with Z from 0
			// to 20, a start of -1 becomes 0 and an end of 25 becomes 20.
			if (main.mesCylGear.measFeatures.featHelix.EvaParams.StartEvalRange < main.mesCylGear.measFeatures.featHelix.StartZCoord ||
				main.mesCylGear.measFeatures.featHelix.EvaParams.StartEvalRange > main.mesCylGear.measFeatures.featHelix.EndZCoord)
			{
				main.mesCylGear.measFeatures.featHelix.EvaParams.StartEvalRange = main.mesCylGear.measFeatures.featHelix.StartZCoord;
			}
			if (main.mesCylGear.measFeatures.featHelix.EvaParams.EndEvalRange < main.mesCylGear.measFeatures.featHelix.StartZCoord ||
				main.mesCylGear.measFeatures.featHelix.EvaParams.EndEvalRange > main.mesCylGear.measFeatures.featHelix.EndZCoord)
			{
				main.mesCylGear.measFeatures.featHelix.EvaParams.EndEvalRange = main.mesCylGear.measFeatures.featHelix.EndZCoord;
			}

			// The pitch check box selects pitch and runout from individual pitch errors; the
			// adjacent-pitch variant is added only when the registry option asks for it.
			if (main.frmCYGEval.chkPitch.Checked == true)
			{
				main.frmCYGEval.EvalPitchRunoutWithIndividualPitchError();

				if (NeedDisplayAdjacentPitError())
				{
					main.frmCYGEval.EvalPitchRunoutWithAdjacentPitchError();
				}
			}

			if (main.frmCYGEval.chkProfileHelix.Checked == true)
			{
				// Profiles are shown four teeth per page, and this rounds the page count up. For
				// example, 10 teeth gives 10 / 4 = 2, which is below 2.5, so 3 pages; 8 teeth
				// gives exactly 2.
				int nValue = main.mesCylGear.measFeatures.featProfile.TeethNumber / 4;
				if (nValue < (double)main.mesCylGear.measFeatures.featProfile.TeethNumber / 4)
				{
					nValue += 1;
				}
				main.frmCYGEval.ProfilePagesNumber = nValue;

				nValue = main.mesCylGear.measFeatures.featHelix.TeethNumber / 4;
				if (nValue < (double)main.mesCylGear.measFeatures.featHelix.TeethNumber / 4)
				{
					nValue += 1;
				}
				main.frmCYGEval.HelixPagesNumber = nValue;

				int nMaxValue = Math.Max(main.frmCYGEval.ProfilePagesNumber, main.frmCYGEval.HelixPagesNumber);
				// The evaluation form's own PageNo is the loop counter, because EvalProfile and
				// EvalHelix read the current page from it.
				for (main.frmCYGEval.PageNo = 0; main.frmCYGEval.PageNo < nMaxValue; main.frmCYGEval.PageNo++)
				{
					// Only the last profile page can hold fewer than four teeth: 10 teeth gives 10
					// % 4 = 2 on page 3. A remainder of 0, as with 8 teeth, means the last page is
					// full, so 4.
					if (main.frmCYGEval.PageNo == main.frmCYGEval.ProfilePagesNumber - 1)
					{
						main.frmCYGEval.ProfilesNumberInOnePage = main.mesCylGear.measFeatures.featProfile.TeethNumber % 4;
						if (main.frmCYGEval.ProfilesNumberInOnePage < 1)
						{
							main.frmCYGEval.ProfilesNumberInOnePage = 4;
						}
					}
					else
					{
						main.frmCYGEval.ProfilesNumberInOnePage = 4;
					}

					// The profile and helix page counts can differ, so each kind is evaluated only
					// on pages within its own count, and only if that feature was measured.
					if (main.mesCylGear.IsProfileMeasured == true && main.frmCYGEval.PageNo < main.frmCYGEval.ProfilePagesNumber)
					{
						main.frmCYGEval.EvalProfile();
					}

					// Same last-page rule as for profiles, using the helix tooth count.
					if (main.frmCYGEval.PageNo == main.frmCYGEval.HelixPagesNumber - 1)
					{
						main.frmCYGEval.HelixsNumberInOnePage = main.mesCylGear.measFeatures.featHelix.TeethNumber % 4;
						if (main.frmCYGEval.HelixsNumberInOnePage < 1)
						{
							main.frmCYGEval.HelixsNumberInOnePage = 4;
						}
					}
					else
					{
						main.frmCYGEval.HelixsNumberInOnePage = 4;
					}

					if (main.mesCylGear.IsHelixMeasured == true && main.frmCYGEval.PageNo < main.frmCYGEval.HelixPagesNumber)
					{
						main.frmCYGEval.EvalHelix();
					}
				}
			}

			// The report pages built by the evaluations above are shown in the report server's
			// page viewer.
			main.svrBevelReport.PlotServer.ShowPageViewer(true);
			// File output happens only when the AllowOutputToFile value is exactly "True".
			Object oValue = main.regKeys["AllowOutputToFile"];
			string strValue = oValue.ToString();
			if (strValue == "True")
			{
				Object oValue1 = main.regKeys["FileNamingRule"];
				string strValue1 = oValue1.ToString();
				string strOutputFileName = "";
				// Naming rule "1" uses the fixed name from the registry. Any other rule starts
				// from the gear's name and applies the two postfix settings in turn.
				if (strValue1 == "1")
				{
					Object oValue2 = main.regKeys["FixedFileName"];
					strOutputFileName = oValue2.ToString();    //Fixed Name
				}
				else
				{
					strOutputFileName = main.cylinderGear.Name;
					Object oValue3 = main.regKeys["FileNamePostfix1"];
					// The postfix values must be numeric; Convert.ToInt32 throws otherwise. 0 adds
					// nothing, 1 adds "_", and 2 adds "_" plus month, day, year, hour, minute and
					// second joined without separators or zero padding.
					int nValue1 = System.Convert.ToInt32(oValue3.ToString());
                    switch (nValue1)
                    {
                        case 0:
                            {
                                break;
                            }
                        case 1:
                            {
                                strOutputFileName = strOutputFileName + "_";
                                break;
                            }
                        case 2:
                            {
                                strOutputFileName = System.Convert.ToString(strOutputFileName + "_" + System.DateTime.Now.Month + System.DateTime.Now.Day +
                                    System.DateTime.Now.Year + System.DateTime.Now.Hour + System.DateTime.Now.Minute +
                                    System.DateTime.Now.Second);
                                break;
                            }
                    }

					// The second postfix is applied to the result of the first, so settings 1 and
					// then 2 give the name, "_", "_" and the digits.
					Object oValue4 = main.regKeys["FileNamePostfix2"];
					int nValue2 = System.Convert.ToInt32(oValue4.ToString());
                    switch (nValue2)
                    {
                        case 0:
                            {
                                break;
                            }
                        case 1:
                            {
                                strOutputFileName = strOutputFileName + "_";
                                break;
                            }
                        case 2:
                            {
                                strOutputFileName = System.Convert.ToString(strOutputFileName + "_" + System.DateTime.Now.Month + System.DateTime.Now.Day +
                                    System.DateTime.Now.Year + System.DateTime.Now.Hour + System.DateTime.Now.Minute +
                                    System.DateTime.Now.Second);
                                break;
                            }
                    }
				}
				Object oValue5 = main.regKeys["OutputPath"];
				string strOutputPath = oValue5.ToString();
				Object oValue6 = main.regKeys["OutputFileType"];
				string strOutputFileType = oValue6.ToString();
				// File output goes through a fixed PDF printer name, configured with the chosen
				// name, folder and file type before every page is printed.
				main.svrBevelReport.PlotServer.UsePrinter("PDFCreator");
				main.svrBevelReport.PlotServer.ConfigPdf(strOutputFileName,strOutputPath,strOutputFileType,"true");
				main.svrBevelReport.PlotServer.PrintAllPages();
			}

			Object oValue7 = main.regKeys["AllowOutputToPrinter"];
			string strValue7 = oValue7.ToString();
			Object oValue8 = main.regKeys["LocalPrinterName"];
			string strOutputLocalPrinterName = oValue8.ToString();
			// Paper output needs both the permission value "True" and a non-blank printer name.
			if ((strValue7 == "True") && (strOutputLocalPrinterName.Trim() != ""))
			{
				main.svrBevelReport.PlotServer.UsePrinter(strOutputLocalPrinterName);
				main.svrBevelReport.PlotServer.PrintAllPages();
			}

			// Cleanup mirrors what closing the evaluation window would do: message cleared, form
			// closed and released, flags reset, and the gear file closed through the parent's
			// close handler.
			main.lblMessage.Text = "";
			main.frmCYGEval.Close();
			main.frmCYGEval = null;
			main.isEvalWindowOpened = false;
			main.isDirty = false;
			main.closeToolStripMenuItem_Click(sender, e);
		}


		/// <summary>
		/// Opens the active shortcut's gear file in the main window, as tsbEvaluate_Click does,
		/// for an alignment or measurement run from operator mode.
		/// </summary>
		private bool OpenActiveGear()
		{
			FormMain main = parent;
			// These guards are narrower than in evaluate: only a running step, a loading
			// application or no selected shortcut stop it.
			if (main.isExecuting || main.isPcdmisLoading || ActiveProgramName == "")
			{
				return false;
			}
			// Open step forms and the current file are dropped first, so the file opened next
			// starts with clean forms.
			main.CloseAllOpenedForms();
			main.CloseActiveFile();
			// A false return from the parent's OpenFile stops the step before any form is shown.
			if (!main.OpenFile(ActiveProgramName))
			{
				return false;
			}
			main.fileType = FileType.GEAR_FILE;
			main.UpdateTitle(main.ActiveFileName);
			main.UpdateItemsTree();
			main.isDirty = false;
			// The result is the parent's flag after opening, which tells the caller whether a gear
			// file is now loaded.
			return main.isFileOpened;
		}

		/// <summary>
		/// Runs a step form that the main window built without showing it (operator mode) through
		/// its OK button, the same path as in programmer mode, then closes it once the step has
		/// ended, as tsbEvaluate_Click leaves the main window, so the next step can run.
		/// </summary>
		private void RunStepForm(Form stepForm)
		{
			// A null form means the parent built no form of that kind, so there is nothing to run.
			if (stepForm == null)
			{
				return;
			}
			// The OK button is found by name anywhere in the form's control tree. If none is found
			// nothing is clicked, but the wait and close below still happen.
			Control[] found = stepForm.Controls.Find("btnOK", true);
			if (found.Length > 0)
			{
				// InvokeOnClick raises the button's Click handler on this thread and returns when
				// that handler returns.
				InvokeOnClick(found[0], EventArgs.Empty);
			}
			// OK returns when its part program has run and the hits are read back; a bevel
			// alignment learned by hand ends when its wizard is closed or left.
			while (parent.frmAlignWizard != null && parent.frmAlignWizard.Visible)
			{
				// Messages are pumped every 10 ms while the wizard is visible, so the wizard and
				// this window stay responsive during the wait.
				Application.DoEvents();
				System.Threading.Thread.Sleep(10);
			}
			// Closing every step form clears the parent's window-open flags, so the next step's
			// guards pass.
			parent.CloseAllOpenedForms();
		}

		/// <summary>
		/// Align: opens the selected gear in the parent, has it build its alignment form, and runs
		/// the form that matches the gear type. Any type not listed (cylindrical) uses the
		/// cylindrical alignment form.
		/// </summary>
		private void tsbAlign_Click(object sender, System.EventArgs e)
		{
			FormMain main = parent;
			if (!OpenActiveGear())
			{
				return;
			}
			main.ShowAlignForm(false);
			switch (main.gearType)
			{
				case GearType.BevelGear:
					RunStepForm(main.frmBVGAlign);
					break;
				case GearType.VisionGear:
					RunStepForm(main.frmVisionAlign);
					break;
				case GearType.PortableGear:
					RunStepForm(main.frmPortableAlign);
					break;
				default:
					RunStepForm(main.frmCYGAlign);
					break;
			}
		}

		/// <summary>
		/// Measure: same sequence as align, using the parent's measurement forms.
		/// </summary>
		private void tsbMeasure_Click(object sender, System.EventArgs e)
		{
			FormMain main = parent;
			if (!OpenActiveGear())
			{
				return;
			}
			main.ShowMeasureForm();
			switch (main.gearType)
			{
				case GearType.BevelGear:
					RunStepForm(main.frmBVGMeasure);
					break;
				case GearType.VisionGear:
					RunStepForm(main.frmVisionMeasure);
					break;
				case GearType.PortableGear:
					RunStepForm(main.frmPortableMeasure);
					break;
				default:
					RunStepForm(main.frmCYGMeasure);
					break;
			}
		}

		/// <summary>
		/// Probe calibration is handled entirely by the parent window's menu handler.
		/// </summary>
		private void tsbProbe_Click(object sender, System.EventArgs e)
		{
			parent.probeCalibrationToolStripMenuItem_Click(sender, e);
		}

		#endregion

		/// <summary>
		/// Asks the parent to show the measurement application window.
		/// </summary>
		private void pcdmisWindowToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			FormMain main = parent;
			main.SetPcdVisible(true);
		}

		/// <summary>
		/// Combo index 0, 1 and 2 match the Pitch/Runout, Profile and Helix/Lead items added on
		/// double-click. Each is shown with both flanks and, where a tooth filter exists, all
		/// teeth. measGear must already be loaded.
		/// </summary>
		private void cboFeatItems_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			switch (cboFeatItems.SelectedIndex)
			{
				case 0:
					if (measGear.measFeatures.featPitch != null)
					{
						Display(measGear.measFeatures.featPitch, 0);
					}
					break;
				case 1:
					if (measGear.measFeatures.featProfile != null)
					{
						Display(measGear.measFeatures.featProfile, 0, 0);
					}
					break;
				case 2:
					if (measGear.measFeatures.featHelix != null)
					{
						Display(measGear.measFeatures.featHelix, 0, 0);
					}
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Fills the point list with the helix hits: one row per point holding the tooth label, X,
		/// Y, Z, I, J, K to four decimals, and a flank letter. Mode 0 shows right then left flank
		/// per tooth, 1 left only, 2 right only. toothNo 0 shows every measured tooth; otherwise it
		/// is the 1-based position in MeasuredData.
		/// </summary>
		public void Display(CYGHelix helix, int mode, int toothNo)
		{
			char[] delimiterChars = {','};
			string[] splitItems;

			if (helix == null)
			{
				return;
			}

			ArrayList teethPointsList = helix.MeasuredData;
			ArrayList leftPointsList = null;
			ArrayList rightPointsList = null;

			int teethPointsListCount = teethPointsList.Count;
			int curPointsListCount = 0;
			ToothPoints teethPoints = null;
			DrarenoBevelPoint bevel = null;

			string strTemp = "";
			// Tooth labels come from the comma list in TeethList by position. For example, "1, 5,
			// 9" gives labels 1, 5, 9, so the second measured tooth is shown as 5. The array is
			// sized by the gear's tooth count, so objGear must be loaded.
			int[] arToothNo = new int[objGear.BasicParams.ToothNum];
			string teethList = helix.TeethList;
			int nToothNumber = GetToothNumberFromList(teethList);
			for (int m = 0; m < nToothNumber; m ++)
			{
				arToothNo[m] = GetToothNoFromString(teethList, m);
			}

			listViewFeatData.Items.Clear();

			for (int index=0;index<teethPointsListCount;index++)
			{
				teethPoints = (ToothPoints) teethPointsList[index];

				rightPointsList = teethPoints.RightPoints;
				leftPointsList = teethPoints.LeftPoints;

				if (toothNo == 0 || toothNo == (index + 1))
				{
					if (mode == 0)
					{
						curPointsListCount = rightPointsList.Count;

						for (int j=0;j<curPointsListCount;j++)
						{
							bevel = (DrarenoBevelPoint) rightPointsList[j];
							strTemp = string.Format("{0},{1:F4},{2:F4},{3:F4},{4:F4},{5:F4},{6:F4},R",
								arToothNo[index] ,bevel.X, bevel.Y, bevel.Z, bevel.I,bevel.J,bevel.K);
							// Each row is built by formatting a comma-separated string and
							// splitting it into cells. This relies on the formatted numbers
							// themselves containing no comma.
							splitItems= strTemp.Split(delimiterChars);
							ListViewItem lvi = new ListViewItem(splitItems);
							listViewFeatData.Items.Add(lvi);
						}

						curPointsListCount = leftPointsList.Count;

						for (int j=0;j<curPointsListCount;j++)
						{
							bevel = (DrarenoBevelPoint) leftPointsList[j];
							strTemp = string.Format("{0},{1:F4},{2:F4},{3:F4},{4:F4},{5:F4},{6:F4},L",
								arToothNo[index], bevel.X, bevel.Y, bevel.Z, bevel.I, bevel.J, bevel.K);
							splitItems= strTemp.Split(delimiterChars);
							ListViewItem lvi = new ListViewItem(splitItems);
							listViewFeatData.Items.Add(lvi);
						}
					}

					if (mode == 1)
					{
						curPointsListCount=leftPointsList.Count;

						for (int j=0;j<curPointsListCount;j++)
						{
							bevel = (DrarenoBevelPoint) leftPointsList[j];
							strTemp = string.Format("{0},{1:F4},{2:F4},{3:F4},{4:F4},{5:F4},{6:F4},L",
								arToothNo[index], bevel.X, bevel.Y, bevel.Z, bevel.I, bevel.J, bevel.K);
							splitItems= strTemp.Split(delimiterChars);
							ListViewItem lvi = new ListViewItem(splitItems);
							listViewFeatData.Items.Add(lvi);
						}
					}

					if (mode == 2)
					{
						curPointsListCount = rightPointsList.Count;

						for (int j=0;j<curPointsListCount;j++)
						{
							bevel = (DrarenoBevelPoint) rightPointsList[j];
							strTemp = string.Format("{0},{1:F4},{2:F4},{3:F4},{4:F4},{5:F4},{6:F4},R",
								arToothNo[index], bevel.X, bevel.Y, bevel.Z, bevel.I,bevel.J,bevel.K);
							splitItems= strTemp.Split(delimiterChars);
							ListViewItem lvi = new ListViewItem(splitItems);
							listViewFeatData.Items.Add(lvi);
						}
					}
				}
			}
		}//end Display

		/// <summary>
		/// Fills the point list with pitch hits: one right and one left point per tooth, labelled
		/// index + 1, with the same mode meanings as the helix overload. The left list is indexed
		/// with the right list's count, so both lists must be the same length.
		/// </summary>
		public void Display(CYGPitch pitch, int mode)
		{
			char[] delimiterChars = {','};
			string[] splitItems;

			if (pitch == null)
			{
				return;
			}

			ArrayList rightPointsList = pitch.RightPoints;
			ArrayList leftPointsList = pitch.LeftPoints;

			int pointsListCount = rightPointsList.Count;
			DrarenoBevelPoint bevel = null;
			string strTemp = "";

			listViewFeatData.Items.Clear();

			if (mode == 0)
			{
				for (int index=0;index<pointsListCount;index++)
				{
					bevel = (DrarenoBevelPoint) rightPointsList[index];
					strTemp = string.Format("{0},{1:F4},{2:F4},{3:F4},{4:F4},{5:F4},{6:F4},R",
						index + 1, bevel.X, bevel.Y, bevel.Z, bevel.I,bevel.J,bevel.K);
					splitItems= strTemp.Split(delimiterChars);
					ListViewItem lvi = new ListViewItem(splitItems);
					listViewFeatData.Items.Add(lvi);

					bevel = (DrarenoBevelPoint) leftPointsList[index];
					strTemp = string.Format("{0},{1:F4},{2:F4},{3:F4},{4:F4},{5:F4},{6:F4},L",
						index + 1, bevel.X, bevel.Y, bevel.Z, bevel.I, bevel.J, bevel.K);
					splitItems= strTemp.Split(delimiterChars);
					lvi = new ListViewItem(splitItems);
					listViewFeatData.Items.Add(lvi);
				}
			}

			if (mode == 1)
			{
				for (int index=0;index<pointsListCount;index++)
				{
					bevel = (DrarenoBevelPoint) leftPointsList[index];
					strTemp = string.Format("{0},{1:F4},{2:F4},{3:F4},{4:F4},{5:F4},{6:F4},L",
						index + 1, bevel.X, bevel.Y, bevel.Z, bevel.I,bevel.J,bevel.K);
					splitItems= strTemp.Split(delimiterChars);
					ListViewItem lvi = new ListViewItem(splitItems);
					listViewFeatData.Items.Add(lvi);
				}
			}

			if (mode == 2)
			{
				for (int index=0;index<pointsListCount;index++)
				{
					bevel = (DrarenoBevelPoint) rightPointsList[index];
					strTemp = string.Format("{0},{1:F4},{2:F4},{3:F4},{4:F4},{5:F4},{6:F4},R",
						index + 1, bevel.X, bevel.Y, bevel.Z, bevel.I,bevel.J,bevel.K);
					splitItems= strTemp.Split(delimiterChars);
					ListViewItem lvi = new ListViewItem(splitItems);
					listViewFeatData.Items.Add(lvi);
				}
			}

		}//end Display

		/// <summary>
		/// Number of comma-separated entries in a tooth list; a blank string counts as 0 teeth. For
		/// example, "3,7" gives 2.
		/// </summary>
		private int GetToothNumberFromList(string str)
		{
			if (str.Trim() == string.Empty)
			{
				return 0;
			}
			char[] delimiterChars = {','};
			string[] splitItems = str.Split(delimiterChars);
			return splitItems.Length;
		}

		/// <summary>
		/// Returns the index-th comma-separated entry, trimmed and parsed as an int. An index past
		/// the end or a non-numeric entry throws.
		/// </summary>
		private int GetToothNoFromString(string str, int index)
		{
			char[] delimiterChars = {','};
			string[] splitItems;
			string strTemp;

			splitItems= str.Split(delimiterChars);
			strTemp = splitItems[index];
			strTemp = strTemp.Trim();
			return Convert.ToInt32(strTemp);
		}

		/// <summary>
		/// Profile counterpart of the helix Display: same row format, mode values, tooth filter and
		/// TeethList labelling, read from the profile's measured data.
		/// </summary>
		public void Display(CYGProfile profile, int mode, int toothNo)
		{
			char[] delimiterChars = {','};
			string[] splitItems;

			if (profile == null)
			{
				return;
			}

			ArrayList teethPointsList = profile.MeasuredData;
			ArrayList leftPointsList = null;
			ArrayList rightPointsList = null;

			int teethPointsListCount = teethPointsList.Count;
			int curPointsListCount = 0;
			ToothPoints teethPoints = null;
			DrarenoBevelPoint bevel = null;

			string strTemp = "";
			int[] arToothNo = new int[objGear.BasicParams.ToothNum];
			string teethList = profile.TeethList;
			int nToothNumber = GetToothNumberFromList(teethList);
			for (int m = 0; m < nToothNumber; m ++)
			{
				arToothNo[m] = GetToothNoFromString(teethList, m);
			}

			listViewFeatData.Items.Clear();

			for (int index=0;index<teethPointsListCount;index++)
			{
				teethPoints = (ToothPoints) teethPointsList[index];

				rightPointsList = teethPoints.RightPoints;
				leftPointsList = teethPoints.LeftPoints;

				if (toothNo == 0 || toothNo == (index + 1))
				{
					if (mode == 0)
					{
						curPointsListCount = rightPointsList.Count;

						for (int j=0;j<curPointsListCount;j++)
						{
							bevel = (DrarenoBevelPoint) rightPointsList[j];
							strTemp = string.Format("{0},{1:F4},{2:F4},{3:F4},{4:F4},{5:F4},{6:F4},R",
								arToothNo[index], bevel.X, bevel.Y, bevel.Z, bevel.I,bevel.J,bevel.K);
							splitItems= strTemp.Split(delimiterChars);
							ListViewItem lvi = new ListViewItem(splitItems);
							listViewFeatData.Items.Add(lvi);
						}

						curPointsListCount = leftPointsList.Count;

						for (int j=0;j<curPointsListCount;j++)
						{
							bevel = (DrarenoBevelPoint) leftPointsList[j];
							strTemp = string.Format("{0},{1:F4},{2:F4},{3:F4},{4:F4},{5:F4},{6:F4},L",
								arToothNo[index],bevel.X, bevel.Y, bevel.Z, bevel.I, bevel.J, bevel.K);
							splitItems= strTemp.Split(delimiterChars);
							ListViewItem lvi = new ListViewItem(splitItems);
							listViewFeatData.Items.Add(lvi);
						}
					}

					if (mode == 1)
					{
						curPointsListCount = leftPointsList.Count;

						for (int j=0;j<curPointsListCount;j++)
						{
							bevel = (DrarenoBevelPoint) leftPointsList[j];
							strTemp = string.Format("{0},{1:F4},{2:F4},{3:F4},{4:F4},{5:F4},{6:F4},L",
								arToothNo[index] ,bevel.X, bevel.Y, bevel.Z, bevel.I,bevel.J,bevel.K);
							splitItems= strTemp.Split(delimiterChars);
							ListViewItem lvi = new ListViewItem(splitItems);
							listViewFeatData.Items.Add(lvi);
						}
					}

					if (mode == 2)
					{
						curPointsListCount = rightPointsList.Count;

						for (int j=0;j<curPointsListCount;j++)
						{
							bevel = (DrarenoBevelPoint) rightPointsList[j];
							strTemp = string.Format("{0},{1:F4},{2:F4},{3:F4},{4:F4},{5:F4},{6:F4},R",
								arToothNo[index], bevel.X, bevel.Y, bevel.Z, bevel.I,bevel.J,bevel.K);
							splitItems= strTemp.Split(delimiterChars);
							ListViewItem lvi = new ListViewItem(splitItems);
							listViewFeatData.Items.Add(lvi);
						}
					}
				}
			}
		}	//end Display

		/// <summary>
		/// Bevel pitch rows use only the first point ([0,0]) of each convex and concave matrix.
		/// Columns follow a different order from the cylindrical rows: X, Y, Z, I, J, K and tip
		/// diameter first, then the 1-based entry number and CV or CC. Mode 0 shows both, 1 convex
		/// only, 2 concave only.
		/// </summary>
		public void Display(Pitch pitch, int mode)
		{

			char[] delimiterChars = {','};
			string[] splitItems;

			if (pitch == null)
			{
				return;
			}

			ArrayList pointsMatrixList = pitch.MeasuredData;
			PointsMatrix measuredData = null;
			DrarenoBevelPoint[,] convex = null;
			DrarenoBevelPoint[,] concave = null;

			DrarenoBevelPoint bevel = null;
			string strTemp = "";

			listViewFeatData.Items.Clear();

			for (int index=0;index<pitch.MeasuredData.Count;index++)
			{
				measuredData = (PointsMatrix) pointsMatrixList[index];
				convex = measuredData.ConvexPoints;
				concave = measuredData.ConcavePoints;
				if (mode == 0)
				{
					bevel = convex[0,0];
					strTemp = string.Format("{0:F4},{1:F4},{2:F4},{3:F4},{4:F4},{5:F4},{6:F4},{7},{8}",
						bevel.X, bevel.Y, bevel.Z, bevel.I,bevel.J,bevel.K,bevel.TipDiam, index + 1, "CV");
					splitItems= strTemp.Split(delimiterChars);
					ListViewItem lvi = new ListViewItem(splitItems);
					listViewFeatData.Items.Add(lvi);

					bevel = concave[0,0];
					strTemp = string.Format("{0:F4},{1:F4},{2:F4},{3:F4},{4:F4},{5:F4},{6:F4},{7},{8}",
						bevel.X, bevel.Y, bevel.Z, bevel.I, bevel.J, bevel.K, bevel.TipDiam, index + 1, "CC");
					splitItems= strTemp.Split(delimiterChars);
					lvi = new ListViewItem(splitItems);
					listViewFeatData.Items.Add(lvi);
				}

				if (mode == 1)
				{
					bevel = convex[0,0];
					strTemp = string.Format("{0:F4},{1:F4},{2:F4},{3:F4},{4:F4},{5:F4},{6:F4},{7},{8}",
						bevel.X, bevel.Y, bevel.Z, bevel.I, bevel.J, bevel.K, bevel.TipDiam, index + 1, "CV");
					splitItems= strTemp.Split(delimiterChars);
					ListViewItem lvi = new ListViewItem(splitItems);
					listViewFeatData.Items.Add(lvi);
				}

				if (mode == 2)
				{
					bevel = concave[0,0];
					strTemp = string.Format("{0:F4},{1:F4},{2:F4},{3:F4},{4:F4},{5:F4},{6:F4},{7},{8}",
						bevel.X, bevel.Y, bevel.Z, bevel.I,bevel.J,bevel.K,bevel.TipDiam, index + 1, "CC");
					splitItems= strTemp.Split(delimiterChars);
					ListViewItem lvi = new ListViewItem(splitItems);
					listViewFeatData.Items.Add(lvi);
				}
			}
		}//end Display

		/// <summary>
		/// Back to programmer mode: this window hides, the parent's flag is cleared, and "False" is
		/// stored for LastOperatorMode in memory and in the options file, so the next start opens
		/// in programmer mode.
		/// </summary>
		private void programerModeToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			FormMain main = parent;
			this.Hide();
			main.OperModeOn = false;
			main.regKeys["LastOperatorMode"] = "False";
			main.WriteOptionsValue("LastOperatorMode", "False");
			main.Show();
		}

		private void contentsAndIndexToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			FormMain main = parent;
			string path = Application.StartupPath + "\\";
			// Help is looked up in a culture subfolder for the listed cultures. An empty or
			// unlisted culture uses the startup folder itself.
			switch (main.culture)
			{
				case "":
				default:
					path = Application.StartupPath + "\\";
					break;
				case "zh-CHS":
					path = Application.StartupPath + "\\zh-CHS\\";
					break;
				case "de-DE":
					path = Application.StartupPath + "\\de-DE\\";
					break;
				case "fr-FR":
					path = Application.StartupPath + "\\fr-FR\\";
					break;
				case "it-IT":
					path = Application.StartupPath + "\\it-IT\\";
					break;
				case "es-ES":
					path = Application.StartupPath + "\\es-ES\\";
					break;
			}
			string helpFilePath = path + "PcdmisGear.chm";
			System.Diagnostics.Process help = new System.Diagnostics.Process();
			help.StartInfo.FileName = helpFilePath;
			System.Resources.ResourceManager rm = new System.Resources.ResourceManager(typeof(FormMain));
			System.Resources.ResourceManager resmanager = new System.Resources.ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());

			// The file is checked first so a missing help file gives a localized message instead
			// of a failed process start.
			if (!File.Exists(helpFilePath))
			{
				MessageBox.Show(resmanager.GetString("HelpFileNotExist"));
				return;
			}
			help.Start();
		}

		private void tsbHelp_Click(object sender, System.EventArgs e)
		{
			contentsAndIndexToolStripMenuItem_Click(sender, e);
		}

		/// <summary>
		/// Modal About box owned by this window, told which gear modules the parent has enabled.
		/// </summary>
		private void aboutPCDMISGEARToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			FormMain main = parent;
			FormAbout about = new FormAbout(main);
			about.isGearHXOK = main.isModGearOK;
			about.isGearBVOK = main.isModBevelGearOK;
			about.ShowDialog(this);
		}

		private void lstViewGearPanel_ItemDrag( object sender, System.Windows.Forms.ItemDragEventArgs e )
		{
			// Starts a move drag of the pressed item; DragOver and DragDrop below handle
			// reordering within the same list.
			lstViewGearPanel.DoDragDrop(e.Item, DragDropEffects.Move);
		}

		private void lstViewGearPanel_KeyDown( object sender, System.Windows.Forms.KeyEventArgs e )
		{
			System.Resources.ResourceManager resmanager = new System.Resources.ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());

			// Delete with a selected item asks for confirmation, then removes the shortcut by its
			// text from the container and the item from the list.
			if ( e.KeyCode == Keys.Delete && lstViewGearPanel.SelectedItems.Count > 0 )
			{
				if (MessageBox.Show(resmanager.GetString( "AreYouSureDeleteItem" ), resmanager.GetString( "Error" ),
					MessageBoxButtons.YesNo, MessageBoxIcon.Question ) == DialogResult.Yes )
				{
					container.Remove(lstViewGearPanel.SelectedItems[0].Text);
					lstViewGearPanel.Items.Remove(lstViewGearPanel.SelectedItems[0]);
				}
			}
		}

		private void lstViewGearPanel_AfterLabelEdit(object sender, System.Windows.Forms.LabelEditEventArgs e)
		{
			// A name typed into the list is stored in its shortcut, as the Edit dialog does, so the
			// shortcut is found (and saved) under it; the item still holds its old text here.
			if (e.Label == null)
			{
				// Label is null when the edit was cancelled, so nothing changes.
				return;
			}
			ListViewItem lvi = lstViewGearPanel.Items[e.Item];
			// The shortcut is found by the item's old text, which still holds the previous name at
			// this point.
			container.Item(lvi.Text).Name = e.Label;
			lvi.Name = e.Label;
			FillGearListToComboBox();
			isDirty = true;
		}

		/// <summary>
		/// Selecting a gear: every action control is first disabled and the info panes cleared, so
		/// they stay that way if nothing is selected or loading fails. With a selection, the item
		/// is highlighted, its shortcut becomes active, the actions are enabled, and its gear file
		/// is read to fill the panes.
		/// </summary>
		private void lstViewGearPanel_DoubleClick(object sender, System.EventArgs e)
		{
			System.Resources.ResourceManager resmanager = new System.Resources.ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());


			ActiveProgramName = "";
			measureToolStripMenuItem1.Enabled = false;
			alignmentCreationToolStripMenuItem.Enabled = false;
			analyzeToolStripMenuItem.Enabled = false;
			tsbMeasure.Enabled = false;
			tsbAlign.Enabled = false;
			tsbAnalyze.Enabled = false;
			toolStripButtonRemove.Enabled = false;
			removeToolStripMenuItem.Enabled = false;
			toolStripButtonEdit.Enabled = false;
			editToolStripMenuItem.Enabled = false;
			toolStripButtonMeasure.Enabled = false;
			measureToolStripMenuItem2.Enabled = false;
			toolStripButtonAlign.Enabled = false;
			alignToolStripMenuItem.Enabled = false;
			toolStripButtonEvaluate.Enabled = false;
			analyzeToolStripMenuItem1.Enabled = false;

			lblSelItemName.Text = "No item selected";
			lblLocation.Text = "No item selected";
			propertyGridMain.SelectedObject = null;
			listViewFeatData.Items.Clear();

			activeShortcut = null;

			// Every row is reset to normal colours first, so only the selected row stays
			// highlighted.
			for(int i=0;i<lstViewGearPanel.Items.Count;i++)
			{
				lstViewGearPanel.Items[i].BackColor = System.Drawing.SystemColors.Control;
				lstViewGearPanel.Items[i].ForeColor = System.Drawing.SystemColors.ControlText;
			}
			if( ( lstViewGearPanel.SelectedItems != null ) && ( lstViewGearPanel.SelectedItems.Count > 0 ) ) {
				ListViewItem lvi = lstViewGearPanel.SelectedItems[0];
				lvi.BackColor = Color.DarkCyan;
				lvi.ForeColor = Color.Yellow;
				string gearName = lvi.Text;
				CurrentGear = lvi.Text;
				activeShortcut = container.Item(gearName);



				// The selected shortcut's location becomes the file that align, measure and
				// evaluate open.
				ActiveProgramName = activeShortcut.Location;

				measureToolStripMenuItem1.Enabled = true;
				alignmentCreationToolStripMenuItem.Enabled = true;
				analyzeToolStripMenuItem.Enabled = true;
				tsbMeasure.Enabled = true;
				tsbAlign.Enabled = true;
				tsbAnalyze.Enabled = true;
				toolStripButtonRemove.Enabled = true;
				removeToolStripMenuItem.Enabled = true;
				toolStripButtonEdit.Enabled = true;
				editToolStripMenuItem.Enabled = true;
				toolStripButtonMeasure.Enabled = true;
				measureToolStripMenuItem2.Enabled = true;
				toolStripButtonAlign.Enabled = true;
				alignToolStripMenuItem.Enabled = true;
				toolStripButtonEvaluate.Enabled = true;
				analyzeToolStripMenuItem1.Enabled = true;

				cboGearList.Text = gearName;

				if (IsOneGearActive == false)
				{
					// Only on the first selection, the gear list loses the height of the execution
					// controls plus 27 px. For example, 400 px with controls of 30, 20 and 20 px
					// becomes 303 px.
					lstViewGearPanel.Size = new Size(lstViewGearPanel.Width, lstViewGearPanel.Height
						- btnContinue.Height - lblStatusMessage.Height - lblExecMessage.Height - 27);
				}

				// Same file layout as in evaluate: schema number, gear type, then the analysis
				// object.
				IFormatter formatter = new BinaryFormatter();
				formatter.Binder = new FormMain.GearFileBinder();
				Stream stream = new FileStream(activeShortcut.Location, FileMode.Open, FileAccess.Read, FileShare.Read);

				int schemaNumber = (int) formatter.Deserialize(stream);
				GearType GearType = (GearType) formatter.Deserialize(stream);

				if ( GearType == GearType.CylinderGear )
				{
					try
					{
						evalGear = (CYGAnalysis) formatter.Deserialize(stream);
						measGear = evalGear.cylMeasure;
						objGear = measGear.cylGear;
					}
					catch (System.Exception exp)
					{
						MessageBox.Show("ERROR: " + exp.Message, resmanager.GetString("Error"));
						return;
					}

					stream.Close();
					// CurrentGearType is set before the panes are filled, because
					// UpdatePropertyWindow picks its branch from it.
					CurrentGearType = 0;
					UpdateInformationPanel();
					UpdatePropertyWindow();
					UpdateIconStatus(OperModeStatus.NotStartYet);

					cboFeatItems.Items.Clear();
					cboFeatItems.Items.Add("Pitch/Runout");
					cboFeatItems.Items.Add("Profile");
					cboFeatItems.Items.Add("Helix/Lead");

					// Setting the index raises SelectedIndexChanged, which shows the pitch data at
					// once.
					cboFeatItems.SelectedIndex=0;

					chkAlign.Enabled = true;
					chkMeasure.Enabled = true;
					chkEval.Enabled = true;

					IsOneGearActive = true;
				}

				if ( GearType == GearType.BevelGear )
				{
					try
					{
						evalBvGear = (Analysis) formatter.Deserialize(stream);
						measBvGear = evalBvGear.bvMeasure;
						bvGear = measBvGear.bvGear;
					}
					catch (System.Exception exp)
					{
						MessageBox.Show("ERROR: " + exp.Message, resmanager.GetString("Error"));
						return;
					}

					stream.Close();
					CurrentGearType = 1;
					UpdateInformationPanel();
					UpdatePropertyWindow();
					UpdateIconStatus(OperModeStatus.NotStartYet);
					// For bevel gears all three check boxes are locked, and only Align is
					// unchecked. Continue reads Checked alone, so measure and evaluate still run
					// if they were checked.
					chkAlign.Enabled = false;
					chkAlign.Checked = false;
					chkMeasure.Enabled = false;
					chkEval.Enabled = false;

					IsOneGearActive = true;
				}
			}
		}

		private void lstViewGearPanel_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Dropping reorders only the list view; the container keeps its order, and the next
			// rebuild from the container restores it.
			int index = this.lstViewGearPanel.InsertionMark.Index;

			// If the insertion mark is not visible, exit the method.
			if (index == -1) {
				return;
			}

			// If the insertion mark is to the right of the item with
			// the corresponding index, increment the target index.
			if (lstViewGearPanel.InsertionMark.AppearsAfterItem) {
				index++;
			}

			// Retrieve the dragged item.
			ListViewItem draggedItem = (ListViewItem)e.Data.GetData(typeof(ListViewItem));

			// Insert a copy of the dragged item at the target index.
			// A copy must be inserted before the original item is removed.
			lstViewGearPanel.Items.Insert(index,(ListViewItem)draggedItem.Clone());

			// Remove the original copy of the dragged item.
			lstViewGearPanel.Items.Remove(draggedItem);
		}

		private void lstViewGearPanel_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Accepts whatever effect the drag source allows, which is Move for drags started by
			// ItemDrag.
			e.Effect = e.AllowedEffect;
		}

		private void lstViewGearPanel_DragLeave(object sender, System.EventArgs e)
		{
			// Hiding the mark when the pointer leaves makes a later drop outside the list do
			// nothing, because DragDrop returns on index -1.
			this.lstViewGearPanel.InsertionMark.Index = -1;
		}

		private void lstViewGearPanel_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Drag events give screen coordinates; the insertion mark works in list client
			// coordinates.
			Point point = this.lstViewGearPanel.PointToClient(new Point(e.X, e.Y));

			// Retrieve the index of the item closest to the mouse pointer.
			int targetIndex = this.lstViewGearPanel.InsertionMark.NearestIndex(point);

			// Confirm that the mouse pointer is not over the dragged item.
			if ( targetIndex > -1 )
			{
				// Determine whether the mouse pointer is to the left or
				// the right of the midpoint of the closest item and set
				// the InsertionMark.AppearsAfterItem property accordingly.
				Rectangle itemBounds = this.lstViewGearPanel.GetItemRect(targetIndex);
				// For example, an item whose left edge is at 100 with width 80 has its midpoint at
				// 140: a pointer at X 150 places the mark after it, and one at X 130 places it
				// before.
				if ( point.X > itemBounds.Left + (itemBounds.Width / 2) )
				{
					this.lstViewGearPanel.InsertionMark.AppearsAfterItem = true;
				}
				else
				{
					this.lstViewGearPanel.InsertionMark.AppearsAfterItem = false;
				}
			}

			// Set the location of the insertion mark. If you are dragging off
			// either edge of the ListView, no item will be automatically
			//  chosen as the nearest item, and the insertion mark will disappear.
			this.lstViewGearPanel.InsertionMark.Index = targetIndex;
		}

		/// <summary>
		/// Builds the object shown in the property grid from the loaded gear: plot info plus full
		/// basic parameters for cylindrical gears (type 0), and plot info with a few parameters for
		/// bevel gears (type 1). Only plot-info edits are copied back, in PropertyValueChanged.
		/// </summary>
		private void UpdatePropertyWindow()
		{
			if (CurrentGearType == 0)
			{
				ClassGearProperty obj = new ClassGearProperty();
				obj.SerialNumber = evalGear.plotInfo.SerialNumber;
				obj.Inspector = evalGear.plotInfo.Inspector;
				obj.DrawingNo = evalGear.plotInfo.DrawingNo;
				obj.MachineID = evalGear.plotInfo.MachineID;
				obj.PartMachNo = evalGear.plotInfo.PartNumber;
				obj.TeethNumber = objGear.BasicParams.ToothNum;
				obj.NormalModule = objGear.BasicParams.NormModule;
				obj.PressAngle = objGear.BasicParams.PressAngle;
				obj.AddendumModifier = objGear.BasicParams.AddendumModifier;
				obj.FaceWdith = objGear.BasicParams.FaceWidth;
				obj.HelixAngle = objGear.BasicParams.HelixAngle;

				obj.Orientation = objGear.BasicParams.Orientation.ToString();
				obj.Unit = objGear.BasicParams.Unit.ToString();
				obj.GearType = objGear.BasicParams.GearType.ToString();
				obj.TipCircleDiameter = objGear.BasicParams.TipCircleDiam;
				obj.RootCircleDiameter = objGear.BasicParams.RootCircleDiam;
				propertyGridMain.SelectedObject = obj;
			}

			if (CurrentGearType == 1)
			{
				ClassBevelGearProperty obj = new ClassBevelGearProperty();
				obj.SerialNumber = evalBvGear.plotInfo.SerialNumber;
				obj.Inspector = evalBvGear.plotInfo.Inspector;
				obj.DrawingNo = evalBvGear.plotInfo.DrawingNo;
				obj.MachineID = evalBvGear.plotInfo.MachineID;
				obj.PartMachNo = evalBvGear.plotInfo.PartNumber;
				obj.TeethNumber = bvGear.BasicParams.ToothNum;
				obj.NormalModule = bvGear.BasicParams.NormModule;
				obj.FaceWdith = bvGear.BasicParams.ToothWidth;
				propertyGridMain.SelectedObject = obj;
			}
		}

		/// <summary>
		/// Fills the info box from the active shortcut. The icon is taken from the large icon list
		/// using the selected item's image index, so an item must be selected when this runs.
		/// </summary>
		private void UpdateInformationPanel()
		{
			lblSelItemName.Text = activeShortcut.Name;
			lblLocation.Text = activeShortcut.Location;
			lblDescription.Text = activeShortcut.Description;
			picActiveGearIcon.Image = imageListLargeIco.Images[lstViewGearPanel.SelectedItems[0].ImageIndex];
		}

		private void addToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			toolStripButtonAdd_Click(sender, e);
		}

		private void removeToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			toolStripButtonRemove_Click(sender, e);
		}

		/// <summary>
		/// Add: repeats the dialog until an existing file is named or it is cancelled, then reads
		/// the file and adds a shortcut only for cylindrical gears. Bevel and other types get a
		/// warning and are not added.
		/// </summary>
		private void toolStripButtonAdd_Click(object sender, System.EventArgs e)
		{
			System.Resources.ResourceManager resmanager = new System.Resources.ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());

			FormAddNewGear objAdd = new FormAddNewGear();
			objAdd.btnAdd.Enabled = false;

			string shortcutName = null;
			string gearFileName = null;
			string description = null;

			while (true)
			{
				if ( objAdd.ShowDialog() == DialogResult.OK )
				{
					shortcutName = objAdd.txtShortcutName.Text.Trim();
					gearFileName = objAdd.txtGearFileName.Text.Trim();
					description  = objAdd.txtDescription.Text.Trim();
					// ".PDG" is appended when those letters appear nowhere in the name, in any
					// case; "a.pdg.bak" is kept as typed.
					if (!gearFileName.ToUpper().Contains(".PDG"))
						gearFileName = gearFileName + ".PDG";
					if (!File.Exists(gearFileName))
					{
						MessageBox.Show(resmanager.GetString("SpecifiedFileDoesNotExist"), resmanager.GetString("Error"));
					}
					else
					{
						break;
					}
				}
				else
				{
					return;
				}
			}

			IFormatter formatter = new BinaryFormatter();
			formatter.Binder = new FormMain.GearFileBinder();
			Stream stream = new FileStream(gearFileName, FileMode.Open, FileAccess.Read, FileShare.Read);

			int schemaNumber = (int) formatter.Deserialize(stream);
			GearType GearType = (GearType) formatter.Deserialize(stream);

			if ( GearType == GearType.CylinderGear )
			{
				try
				{
					// Reading the file fills evalGear, measGear and objGear, replacing the objects
					// loaded by the last double-click.
					evalGear = (CYGAnalysis) formatter.Deserialize(stream);
					measGear = evalGear.cylMeasure;
					objGear = measGear.cylGear;
				}
				catch (System.Exception exp)
				{
					MessageBox.Show("ERROR: " + exp.Message, "error");
					return;
				}

				stream.Close();
				// The shortcut stores the name, the full path and the current local time as text;
				// its type is 0 for external and 1 for any other orientation, which picks its
				// icon.
				GearShortcut shortcut = new GearShortcut(shortcutName, gearFileName);
				shortcut.Description = description;
				shortcut.CreationTime = DateTime.Now.ToString();
				if (objGear.BasicParams.Orientation == CYGearOrientation.External)
				{
					shortcut.GearType = 0;
				}
				else
				{
					shortcut.GearType = 1;
				}

				container.Add(shortcut);
			}
			else
			{
				if ( GearType == GearType.BevelGear )
				{
					MessageBox.Show(resmanager.GetString("BevelGearNotSupported"), resmanager.GetString("Warning"));
				}
				else
				{
					MessageBox.Show(resmanager.GetString("FileFormatNotSupported"), resmanager.GetString("Warning"));
				}
				return;
			}
			FillGearListToComboBox();
			UpdateGearListView();
			isDirty = true;
		}

		/// <summary>
		/// Remove asks for confirmation, deletes the selected shortcut by its text, rebuilds both
		/// views and marks the container dirty.
		/// </summary>
		private void toolStripButtonRemove_Click(object sender, System.EventArgs e)
		{
			System.Resources.ResourceManager resmanager = new System.Resources.ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());

			if (lstViewGearPanel.SelectedItems.Count > 0 && MessageBox.Show(resmanager.GetString( "AreYouSureDeleteItem" ), resmanager.GetString( "Error" ),
				MessageBoxButtons.YesNo, MessageBoxIcon.Question ) == DialogResult.Yes )
			{
				container.Remove(lstViewGearPanel.SelectedItems[0].Text);
				FillGearListToComboBox();
				UpdateGearListView();
				isDirty = true;
			}
		}

		/// <summary>
		/// Each view item sets the gear list's view and checks only itself among the five view
		/// items, like a radio group.
		/// </summary>
		private void detailsToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			lstViewGearPanel.View = View.Details;
			largeIconsToolStripMenuItem.Checked = false;
			smallIconsToolStripMenuItem.Checked = false;
			listToolStripMenuItem.Checked = false;
			tilesToolStripMenuItem.Checked = false;
			detailsToolStripMenuItem.Checked = true;
		}

		private void largeIconsToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			lstViewGearPanel.View = View.LargeIcon;
			largeIconsToolStripMenuItem.Checked = true;
			smallIconsToolStripMenuItem.Checked = false;
			listToolStripMenuItem.Checked = false;
			tilesToolStripMenuItem.Checked = false;
			detailsToolStripMenuItem.Checked = false;
		}

		private void smallIconsToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			lstViewGearPanel.View = View.SmallIcon;
			largeIconsToolStripMenuItem.Checked = false;
			smallIconsToolStripMenuItem.Checked = true;
			listToolStripMenuItem.Checked = false;
			tilesToolStripMenuItem.Checked = false;
			detailsToolStripMenuItem.Checked = false;
		}

		private void listToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			lstViewGearPanel.View = View.List;
			largeIconsToolStripMenuItem.Checked = false;
			smallIconsToolStripMenuItem.Checked = false;
			listToolStripMenuItem.Checked = true;
			tilesToolStripMenuItem.Checked = false;
			detailsToolStripMenuItem.Checked = false;
		}

		private void tilesToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			lstViewGearPanel.View = View.Tile;
			largeIconsToolStripMenuItem.Checked = false;
			smallIconsToolStripMenuItem.Checked = false;
			listToolStripMenuItem.Checked = false;
			tilesToolStripMenuItem.Checked = true;
			detailsToolStripMenuItem.Checked = false;
		}

		/// <summary>
		/// Selects and focuses the list item whose Name equals the combo text; the list view does
		/// not raise DoubleClick here, so the panes are not reloaded.
		/// </summary>
		private void cboGearList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			string strGearName = cboGearList.Text;
			for (int i=0;i<lstViewGearPanel.Items.Count;i++)
			{
				if (lstViewGearPanel.Items[i].Name == strGearName)
				{
					lstViewGearPanel.Items[i].Selected=true;
					lstViewGearPanel.Items[i].Focused=true;
					break;
				}
			}
		}

		private void btnMeasure_Click(object sender, System.EventArgs e)
		{
			tsbMeasure_Click(sender, e);
		}

		private void btnAlign_Click(object sender, System.EventArgs e)
		{
			tsbAlign_Click(sender, e);
		}

		private void btnEvaluate_Click(object sender, System.EventArgs e)
		{
			tsbEvaluate_Click(sender, e);
		}

		private void editToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			toolStripButtonEdit_Click(sender, e);
		}

		/// <summary>
		/// Edits the active shortcut in place through the Add dialog. After OK, ActiveProgramName
		/// follows the new location and both views are rebuilt; the typed file name is not checked
		/// here.
		/// </summary>
		private void toolStripButtonEdit_Click(object sender, System.EventArgs e)
		{
			if (activeShortcut == null)
			{
				return;
			}
			FormAddNewGear formEdit = new FormAddNewGear();
			formEdit.Text = "Edit shortcut";
			formEdit.txtShortcutName.Text = activeShortcut.Name;
			formEdit.txtGearFileName.Text = activeShortcut.Location;
			formEdit.txtDescription.Text = activeShortcut.Description;
			if ( formEdit.ShowDialog() == DialogResult.OK )
			{
				activeShortcut.Name = formEdit.txtShortcutName.Text;
				activeShortcut.Location = formEdit.txtGearFileName.Text;
				activeShortcut.Description = formEdit.txtDescription.Text;
				ActiveProgramName = activeShortcut.Location;
				FillGearListToComboBox();
				UpdateGearListView();
				isDirty = true;
			}
		}

		/// <summary>
		/// Switches to the container file chosen in the file list. Unsaved changes prompt a save,
		/// but the dirty flag is cleared whichever answer is given. The chosen row is highlighted
		/// and loaded; on success the path is stored in the registry values and options file and
		/// deletion is enabled.
		/// </summary>
		private void listViewContainerFile_DoubleClick(object sender, System.EventArgs e)
		{
			FormMain main = parent;
			System.Resources.ResourceManager resmanager = new System.Resources.ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());

			if (isDirty)
			{
				if (MessageBox.Show(resmanager.GetString("FileNotSavedWarning"), resmanager.GetString("Save"),
					MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes )
				{
					toolStripButtonSaveFile_Click(sender, e);
				}
				UpdateCtnFileListView();
				isDirty = false;
			}
			// Without a selection the delete actions are turned off and nothing is opened.
			if (listViewContainerFile.SelectedItems.Count == 0)
			{
				deleteToolStripMenuItem.Enabled = false;
				toolStripButtonDelete.Enabled = false;
				return;
			}
			for (int index=0; index<listViewContainerFile.Items.Count;index++)
			{
				listViewContainerFile.Items[index].BackColor = System.Drawing.SystemColors.Control;
				listViewContainerFile.Items[index].ForeColor = System.Drawing.SystemColors.ControlText;
			}
			listViewContainerFile.SelectedItems[0].BackColor = Color.DarkCyan;
			listViewContainerFile.SelectedItems[0].ForeColor = Color.Yellow;

			// The path is the current folder and the clicked file name joined with a backslash.
			if (OpenCtnFile(ActiveCtnPath + "\\" + listViewContainerFile.SelectedItems[0].Text))
			{
				CurrentContainer = listViewContainerFile.SelectedItems[0].Text;
				ActiveContainerFileName = ActiveCtnPath + "\\" + listViewContainerFile.SelectedItems[0].Text;
				main.regKeys["LastContainerFile"] = ActiveContainerFileName;
				main.WriteOptionsValue("LastContainerFile", ActiveContainerFileName);
				deleteToolStripMenuItem.Enabled = true;
				toolStripButtonDelete.Enabled = true;
			}
			else
			{
				MessageBox.Show(resmanager.GetString( "BadContainerFileFormat" ), resmanager.GetString( "Error" ) );
			}
		}

		/// <summary>
		/// Folder picker for the container pane. It starts at the combo's folder when that exists;
		/// the chosen folder becomes active and is listed.
		/// </summary>
		private void toolStripButtonFolder_Click(object sender, System.EventArgs e)
		{
			FolderBrowserDialog FBD1 = new FolderBrowserDialog();
			if (toolStripComboBoxActivePath.Text.Trim() != "" && Directory.Exists(toolStripComboBoxActivePath.Text))
			{
				FBD1.SelectedPath = toolStripComboBoxActivePath.Text;
			}

			if ( FBD1.ShowDialog() == System.Windows.Forms.DialogResult.OK )
			{
				ActiveCtnPath = FBD1.SelectedPath;
				toolStripComboBoxActivePath.Items.Add(FBD1.SelectedPath);
				toolStripComboBoxActivePath.Text = FBD1.SelectedPath;
				UpdateCtnFileListView();
			}
		}

		/// <summary>
		/// Enter applies a typed folder only if it exists, adds it to the combo and lists its
		/// container files.
		/// </summary>
		private void toolStripComboBoxActivePath_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == System.Windows.Forms.Keys.Return)
			{
				if( Directory.Exists( toolStripComboBoxActivePath.Text ) )
				{
					toolStripComboBoxActivePath.Items.Add(toolStripComboBoxActivePath.Text);
					ActiveCtnPath = toolStripComboBoxActivePath.Text;

					UpdateCtnFileListView();
				}
			}
		}

		/// <summary>
		/// A folder picked from the combo's list is applied without checking that it still exists.
		/// </summary>
		private void toolStripComboBoxActivePath_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ActiveCtnPath = toolStripComboBoxActivePath.Text;
			UpdateCtnFileListView();
		}

		/// <summary>
		/// Saves the container to its stored file name, asking for one when none is set. A
		/// cancelled dialog saves nothing, but the list is still rebuilt and the dirty flag cleared
		/// afterwards.
		/// </summary>
		private void toolStripButtonSaveFile_Click(object sender, System.EventArgs e)
		{
			if ( container == null )
			{
				return;
			}

			if (container.FileName == "")
			{
				SaveFileDialog sfdGearCtnFile = new SaveFileDialog();
				sfdGearCtnFile.Filter = "Container File(*.ctn)|*.ctn|All Files(*.*)|*.*";
				if ( sfdGearCtnFile.ShowDialog() == System.Windows.Forms.DialogResult.OK )
				{
					ActiveContainerFileName = sfdGearCtnFile.FileName;
					container.FileName = sfdGearCtnFile.FileName;
					GearContainer.Serialize( container, ActiveContainerFileName );
					LoadContainer(container);
				}
			}
			else
			{
				ActiveContainerFileName = container.FileName;
				GearContainer.Serialize( container, ActiveContainerFileName );
				LoadContainer(container);
			}

			UpdateGearListView();
			isDirty = false;
		}

		private void toolStripButtonHideCtnView_Click(object sender, System.EventArgs e)
		{
			// Collapses the container-file pane.
			splitContainerView.Panel2Collapsed = true;
		}

		/// <summary>
		/// Deletes every selected container file from disk after one confirmation, then relists the
		/// folder. Item Name holds the bare file name.
		/// </summary>
		private void toolStripButtonDelete_Click(object sender, System.EventArgs e)
		{
			if (listViewContainerFile.SelectedItems.Count == 0)
			{
				return;
			}
			System.Resources.ResourceManager resmanager = new System.Resources.ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());

			if (MessageBox.Show(resmanager.GetString( "DeleteContainerFile" ), "PC-DMIS Gear", MessageBoxButtons.YesNo, MessageBoxIcon.Question)
				== DialogResult.No)
			{
				return;
			}
			for (int i=0;i<listViewContainerFile.SelectedItems.Count;i++)
			{
				string item = listViewContainerFile.SelectedItems[i].Name;
				File.Delete(ActiveCtnPath + "\\" + item);
			}
			UpdateCtnFileListView();
		}

		private void deleteToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			toolStripButtonDelete_Click(sender, e);
		}

		/// <summary>
		/// A new container needs an active folder. A placeholder "*.ctn" row is added to the file
		/// list until the container is saved under a real name.
		/// </summary>
		private void toolStripButtonNew_Click(object sender, System.EventArgs e)
		{
			if (ActiveCtnPath.Trim() == "")
			{
				return;
			}

			container = new GearContainer();
			LoadContainer(container);
			ListViewItem lvi = new ListViewItem();
			lvi.Name = "*";
			lvi.Text = "*.ctn";
			lvi.ImageIndex = 0;
			listViewContainerFile.Items.Add(lvi);
			isDirty = true;
		}

		private void listViewContainerFile_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Delete in the file list asks the same confirmation as the Delete button.
			if (e.KeyCode == System.Windows.Forms.Keys.Delete)
			{
				toolStripButtonDelete_Click(sender, e);
			}
		}

		/// <summary>
		/// Switches the file list's view and keeps the toolbar drop-down items and the context-menu
		/// items checked to match; the four handlers below do the same for the other views.
		/// </summary>
		private void toolStripMenuItem1CtnLargeIco_Click(object sender, System.EventArgs e)
		{
			listViewContainerFile.View = View.LargeIcon;
			toolStripMenuItem1CtnLargeIco.Checked = true;
			toolStripMenuItem1CtnSmallIcon.Checked = false;
			toolStripMenuItem1CtnList.Checked = false;
			toolStripMenuItem1CtnTiles.Checked = false;
			toolStripMenuItem1CtnDetail.Checked = false;

			largeIconsToolStripMenuItem1.Checked = true;
			smallIconsToolStripMenuItem1.Checked = false;
			listToolStripMenuItem1.Checked = false;
			detailsToolStripMenuItem1.Checked = false;
			tilesToolStripMenuItem.Checked = false;
		}

		private void toolStripMenuItem1CtnSmallIcon_Click(object sender, System.EventArgs e)
		{
			listViewContainerFile.View = View.SmallIcon;
			toolStripMenuItem1CtnLargeIco.Checked = false;
			toolStripMenuItem1CtnSmallIcon.Checked = true;
			toolStripMenuItem1CtnList.Checked = false;
			toolStripMenuItem1CtnTiles.Checked = false;
			toolStripMenuItem1CtnDetail.Checked = false;

			largeIconsToolStripMenuItem1.Checked = false;
			smallIconsToolStripMenuItem1.Checked = true;
			listToolStripMenuItem1.Checked = false;
			detailsToolStripMenuItem1.Checked = false;
			tilesToolStripMenuItem.Checked = false;
		}

		private void toolStripMenuItem1CtnList_Click(object sender, System.EventArgs e)
		{
			listViewContainerFile.View = View.List;
			toolStripMenuItem1CtnLargeIco.Checked = false;
			toolStripMenuItem1CtnSmallIcon.Checked = false;
			toolStripMenuItem1CtnList.Checked = true;
			toolStripMenuItem1CtnTiles.Checked = false;
			toolStripMenuItem1CtnDetail.Checked = false;

			largeIconsToolStripMenuItem1.Checked = false;
			smallIconsToolStripMenuItem1.Checked = false;
			listToolStripMenuItem1.Checked = true;
			detailsToolStripMenuItem1.Checked = false;
			tilesToolStripMenuItem.Checked = false;
		}

		private void toolStripMenuItem1CtnDetail_Click(object sender, System.EventArgs e)
		{
			listViewContainerFile.View = View.Details;
			toolStripMenuItem1CtnLargeIco.Checked = false;
			toolStripMenuItem1CtnSmallIcon.Checked = false;
			toolStripMenuItem1CtnList.Checked = false;
			toolStripMenuItem1CtnTiles.Checked = false;
			toolStripMenuItem1CtnDetail.Checked = true;

			largeIconsToolStripMenuItem1.Checked = false;
			smallIconsToolStripMenuItem1.Checked = false;
			listToolStripMenuItem1.Checked = false;
			detailsToolStripMenuItem1.Checked = true;
			tilesToolStripMenuItem.Checked = false;
		}

		private void toolStripMenuItem1CtnTiles_Click(object sender, System.EventArgs e)
		{
			listViewContainerFile.View = View.Tile;
			toolStripMenuItem1CtnLargeIco.Checked = false;
			toolStripMenuItem1CtnSmallIcon.Checked = false;
			toolStripMenuItem1CtnList.Checked = false;
			toolStripMenuItem1CtnTiles.Checked = true;
			toolStripMenuItem1CtnDetail.Checked = false;

			largeIconsToolStripMenuItem1.Checked = false;
			smallIconsToolStripMenuItem1.Checked = false;
			listToolStripMenuItem1.Checked = false;
			detailsToolStripMenuItem1.Checked = false;
			tilesToolStripMenuItem.Checked = true;
		}

		/// <summary>
		/// Context-menu view items forward to the toolbar view handlers, so both menus set the same
		/// state.
		/// </summary>
		private void largeIconsToolStripMenuItem1_Click(object sender, System.EventArgs e)
		{
			toolStripMenuItem1CtnLargeIco_Click(sender, e);
		}

		private void smallIconsToolStripMenuItem1_Click(object sender, System.EventArgs e)
		{
			toolStripMenuItem1CtnSmallIcon_Click(sender, e);
		}

		private void listToolStripMenuItem1_Click(object sender, System.EventArgs e)
		{
			toolStripMenuItem1CtnList_Click(sender, e);
		}

		private void detailsToolStripMenuItem1_Click(object sender, System.EventArgs e)
		{
			toolStripMenuItem1CtnDetail_Click(sender, e);
		}

		private void tilesToolStripMenuItem1_Click(object sender, System.EventArgs e)
		{
			toolStripMenuItem1CtnTiles_Click(sender, e);
		}

		/// <summary>
		/// The gear-pane toolbar and context-menu run items forward step by step to the main
		/// toolbar handlers.
		/// </summary>
		private void toolStripButtonMeasure_Click(object sender, System.EventArgs e)
		{
			tsbMeasure_Click(sender, e);
		}

		private void toolStripButtonAlign_Click(object sender, System.EventArgs e)
		{
			tsbAlign_Click(sender, e);
		}

		private void toolStripButtonAnalyze_Click(object sender, System.EventArgs e)
		{
			tsbEvaluate_Click(sender, e);
		}

		private void measureToolStripMenuItem2_Click(object sender, System.EventArgs e)
		{
			toolStripButtonMeasure_Click(sender, e);
		}

		private void alignToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			toolStripButtonAlign_Click(sender, e);
		}

		private void EvaluateToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			toolStripButtonAnalyze_Click(sender, e);
		}

		/// <summary>
		/// Collapses or restores the shortcut title panel. The arrow image is chosen from the state
		/// before toggling, so it shows the direction the next click will go.
		/// </summary>
		private void toolStripButtonUpDown_Click(object sender, System.EventArgs e)
		{
			if (splitContainerGearShortcut.Panel1Collapsed)
			{
				toolStripButtonUpDown.Image = imageListSmallIco.Images[2];
			}
			else
			{
				toolStripButtonUpDown.Image = imageListSmallIco.Images[3];
			}
			splitContainerGearShortcut.Panel1Collapsed = !splitContainerGearShortcut.Panel1Collapsed;
		}

		/// <summary>
		/// Same toggle for the container-file pane, using the move-arrow images at indexes 5 and 4.
		/// </summary>
		private void toolStripButtonDown_Click(object sender, System.EventArgs e)
		{
			if (splitContainerView.Panel2Collapsed)
			{
				toolStripButtonDown.Image = imageListSmallIco.Images[5];
			}
			else
			{
				toolStripButtonDown.Image = imageListSmallIco.Images[4];
			}
			splitContainerView.Panel2Collapsed = !splitContainerView.Panel2Collapsed;
		}

		/// <summary>
		/// Each tick copies the status strings into the labels and the measure form's progress into
		/// the status progress bar. While a run is active it shows errors by colouring the
		/// execution message red.
		/// </summary>
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			FormMain main = parent;

			toolStripStatusLabelStatus.Text = strStatusMessage;
			toolStripStatusLabelXCoord.Text = strXCoord;
			toolStripStatusLabelYCoord.Text = strYCoord;
			toolStripStatusLabelZCoord.Text = strZCoord;
			toolStripStatusLabelContainer.Text = CurrentContainer;
			toolStripStatusLabelGear.Text = CurrentGear;
			lblStatusMessage.Text = strStatusMessage;
			if (main.frmCYGMeasure != null)
			{
				// Progress is read only while the parent's cylindrical measure form exists.
				this.toolStripProgressBar1.Value = main.frmCYGMeasure.nProgValue;
			}
			if (IsExecuting)
			{
				if (main.errorStatus)
				{
					lblExecMessage.BackColor = Color.Red;
				}
				else
				{
					lblExecMessage.BackColor = System.Drawing.SystemColors.ControlLightLight;
				}
			}
		}

		/// <summary>
		/// Shows the parent and hides this window; unlike programerModeToolStripMenuItem_Click it
		/// does not store LastOperatorMode.
		/// </summary>
		private void programModeToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			parent.Show();
			parent.OperModeOn = false;
			this.Hide();
		}

		/// <summary>
		/// Continue: when idle, runs the checked steps in order (align, measure, evaluate) on this
		/// thread and marks completion when they return. If a run is already in progress, it
		/// instead presses the dialog button with id emoBtn2 and clears the parent's error flag.
		/// </summary>
		private void btnContinue_Click(object sender, System.EventArgs e)
		{
			FormMain main = parent;
			// Proceed disables Continue and enables the run controls before any step starts.
			UpdateIconStatus(OperModeStatus.Proceed);
			if (IsExecuting == false)
			{
				IsExecuting = true;
				if (chkAlign.Checked == true)
				{
					tsbAlign_Click(sender, e);
				}
				if (chkMeasure.Checked == true)
				{
					tsbMeasure_Click(sender, e);
				}
				if (chkEval.Checked == true)
				{
					tsbEvaluate_Click(sender, e);
				}
				UpdateIconStatus(OperModeStatus.Complete);
				IsExecuting = false;
			}
			else
			{
				SendDlgItemMessage((IntPtr)parent.emohWnd, parent.emoBtn2, BM_CLICK, (IntPtr)0, (IntPtr)0);
				if (main.errorStatus)
				{
					main.errorStatus = false;
				}
			}
		}

		/// <summary>
		/// Run states used by UpdateIconStatus: before a run, during it, and after it.
		/// </summary>
		public enum OperModeStatus
		{
			NotStartYet,
			Proceed,
			Complete
		};

		/// <summary>
		/// During a run only Continue is disabled; before and after, Continue is the only enabled
		/// run button.
		/// </summary>
		private void UpdateIconStatus(OperModeStatus status)
		{
			if (status == OperModeStatus.Proceed)
			{
				btnContinue.Enabled = false;
				btnEraseHit.Enabled = true;
				btnCancel.Enabled = true;
				btnStop.Enabled = true;
			}
			if ((status == OperModeStatus.Complete) || (status == OperModeStatus.NotStartYet))
			{
				btnContinue.Enabled = true;
				btnEraseHit.Enabled = false;
				btnCancel.Enabled = false;
				btnStop.Enabled = false;
			}
		}

		private void btnStop_Click(object sender, System.EventArgs e)
		{
			// Stop presses the dialog button with id emoBtn3.
			SendDlgItemMessage((IntPtr)parent.emohWnd, parent.emoBtn3, BM_CLICK, (IntPtr)0, (IntPtr)0);
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			FormMain main = parent;
			// Cancel presses the dialog button with id emoBtn1, then restores the idle button
			// states, shows a fixed message, and clears the running and error flags.
			SendDlgItemMessage((IntPtr)parent.emohWnd, parent.emoBtn1, BM_CLICK, (IntPtr)0, (IntPtr)0);
			lblExecMessage.Text = "Execution is broken";
			btnContinue.Enabled = true;
			btnCancel.Enabled = false;
			btnStop.Enabled = false;
			btnEraseHit.Enabled = false;
			IsExecuting = false;

			if (main.errorStatus)
			{
				main.errorStatus = false;
			}
		}

		private void chkAlign_CheckedChanged(object sender, System.EventArgs e)
		{
			// Changing a step selection resets the run buttons to idle so a new run can be
			// started.
			btnContinue.Enabled = true;
			btnStop.Enabled = false;
			btnCancel.Enabled = false;
			btnEraseHit.Enabled = false;
		}

		private void chkMeasure_CheckedChanged(object sender, System.EventArgs e)
		{
			// Same reset as for the Align check box.
			btnContinue.Enabled = true;
			btnStop.Enabled = false;
			btnCancel.Enabled = false;
			btnEraseHit.Enabled = false;
		}

		/// <summary>
		/// Same switch to programmer mode as programerModeToolStripMenuItem_Click, including
		/// storing LastOperatorMode.
		/// </summary>
		private void programerModeToolStripMenuItem1_Click(object sender, System.EventArgs e)
		{
			FormMain main = parent;
			this.Hide();
			main.OperModeOn = false;
			main.regKeys["LastOperatorMode"] = "False";
			main.WriteOptionsValue("LastOperatorMode", "False");
			main.Show();
		}

		/// <summary>
		/// Copies the five editable plot-info fields from the grid back into the loaded analysis,
		/// cylindrical or bevel. The change stays in memory; the gear file is not rewritten here.
		/// </summary>
		private void propertyGridMain_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
		{
			PropertyGrid grid = (PropertyGrid) s;
			ClassGearProperty gearProperty = grid.SelectedObject as ClassGearProperty;
			if (gearProperty != null)
			{
				evalGear.plotInfo.DrawingNo = gearProperty.DrawingNo;
				evalGear.plotInfo.Inspector = gearProperty.Inspector;
				evalGear.plotInfo.MachineID = gearProperty.MachineID;
				evalGear.plotInfo.PartNumber = gearProperty.PartMachNo;
				evalGear.plotInfo.SerialNumber = gearProperty.SerialNumber;
				return;
			}

			ClassBevelGearProperty bevelProperty = grid.SelectedObject as ClassBevelGearProperty;
			if (bevelProperty != null && evalBvGear != null)
			{
				evalBvGear.plotInfo.DrawingNo = bevelProperty.DrawingNo;
				evalBvGear.plotInfo.Inspector = bevelProperty.Inspector;
				evalBvGear.plotInfo.MachineID = bevelProperty.MachineID;
				evalBvGear.plotInfo.PartNumber = bevelProperty.PartMachNo;
				evalBvGear.plotInfo.SerialNumber = bevelProperty.SerialNumber;
			}
		}

		private void btnEraseHit_Click(object sender, System.EventArgs e)
		{
			FormMain main = parent;
			// Erase presses the dialog button with id emoBtn4.
			SendDlgItemMessage((IntPtr)main.emohWnd, main.emoBtn4, BM_CLICK, (IntPtr)0, (IntPtr)0);
		}

		/// <summary>
		/// Saves the container, asking for a file name when none is stored; a cancelled dialog
		/// returns with nothing changed. After saving, the file's folder becomes active, is added
		/// to the path combo, and both lists are rebuilt.
		/// </summary>
		private void saveToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			if ( container == null )
			{
				return;
			}

			if (container.FileName.Trim() == String.Empty)
			{
				SaveFileDialog sfdGearCtnFile = new SaveFileDialog();
				sfdGearCtnFile.Filter = "Container File(*.ctn)|*.ctn|All Files(*.*)|*.*";
				if ( sfdGearCtnFile.ShowDialog() == System.Windows.Forms.DialogResult.OK )
				{
					ActiveContainerFileName = sfdGearCtnFile.FileName;
					container.FileName = sfdGearCtnFile.FileName;
					GearContainer.Serialize( container, ActiveContainerFileName );
					LoadContainer(container);
				}
				else
				{
					return;
				}
			}
			else
			{
				ActiveContainerFileName = container.FileName;
				GearContainer.Serialize( container, ActiveContainerFileName );
				LoadContainer(container);
			}

			FileInfo FI1 = new FileInfo(ActiveContainerFileName);
			ActiveCtnPath = FI1.DirectoryName;

			toolStripComboBoxActivePath.Items.Add(FI1.DirectoryName);
			toolStripComboBoxActivePath.Text = FI1.DirectoryName;

			UpdateGearListView();
			UpdateCtnFileListView();

			isDirty = false;
		}

		private void tsbToolBarButton_MouseEnter(object sender, System.EventArgs e)
		{
			// Activates this window when the pointer enters New, Open or Save, so a click there
			// lands on the active window.
			Activate();
		}

		private void statusbarToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// Toggles the status bar's visibility together with the menu check mark.
			statusbarToolStripMenuItem.Checked = !statusbarToolStripMenuItem.Checked;
			statusStripMain.Visible = statusbarToolStripMenuItem.Checked;
		}

		private void toolbarToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// Toggles the main toolbar's visibility together with the menu check mark.
			toolbarToolStripMenuItem.Checked = !toolbarToolStripMenuItem.Checked;
			tsMain.Visible = toolbarToolStripMenuItem.Checked;
		}
		#endregion
	}
}
