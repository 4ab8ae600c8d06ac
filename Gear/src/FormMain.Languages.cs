/*
 * Gathers FormMain's menu handlers: it starts PC-DMIS on demand, keeps the language and view
 * choices in the options, rebuilds the recent-file list, and moves measured data and master flank
 * grids in and out of the open gear. Most handlers first check isExecuting and isPcdmisLoading, so
 * nothing runs while a measurement or a PC-DMIS start is under way. Settings go both into the
 * regKeys table and, through WriteOptionsValue, into the stored options, so the running form and
 * the next start agree. LoadPcdmis is the gate for anything that needs PC-DMIS: probe calibration
 * calls it, and it reports failure by returning false.
 */
using System;
using System.Collections;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.Windows.Forms;
using PCDLRN;
using RalraNor.Gear.CylinderGear.Lib;
using RalraNor.Gear.SpiralBevelGear.Lib;
using Application = System.Windows.Forms.Application;

namespace RalraNor.Gear
{
    /// <summary>
    /// FormMain's menu handlers for language, recent files, import/export, probe calibration,
    /// options, view, help and about, and the PC-DMIS loader the other forms wait for.
    /// </summary>
    public partial class FormMain : Form
    {
        #region PC-DMIS loader

        /// <summary>
        /// Starts PC-DMIS on a thread while FormMessage shows, then takes the active machine and
        /// version, hooks the application events, saves the user's PC-DMIS settings and puts in
        /// the ones a gear run needs. Returns true when PC-DMIS is online. While it is online a
        /// call only puts the gear run's settings in again, since each run writes the user's
        /// back when it ends (SetCurrentRegistrySettings(app, false)).
        /// </summary>
        public bool LoadPcdmis()
        {
            // Fast path: PC-DMIS is already online. Only the gear run's settings are written
            // again, because a finished run may have put the user's settings back in PC-DMIS.
            if (isPcdmisOnline && pcdApplication != null)
            {
                SetCurrentRegistrySettings(pcdApplication, true);
                return true;
            }
            // Application.DoEvents in the wait loop below lets other menu handlers run during a
            // start. A second call made that way returns false here, so no second start thread is
            // launched.
            if (isPcdmisLoading)
                return false;

            ResourceManager rm = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());
            // isPcdmisLoading is set before the thread starts and holds the wait loop. StartPcdmis
            // must clear it when it finishes, whether it succeeded or failed, or the loop never
            // ends.
            isPcdmisLoading = true;
            // Cleared on every new attempt, so an earlier failure does not stick once PC-DMIS has
            // been started.
            failLoadingPcdmis = false;
            lblMessage.Text = rm.GetString("StartPCDMIS");
            tssMessage.Text = rm.GetString("StartPCDMIS");
            if (bCreateLogFile) logWriter.WriteLine("Starting PC-DMIS...");

            // The message form is modeless, so the loop below can keep pumping messages and it
            // still repaints while PC-DMIS starts.
            FormMessage frmMessage = new FormMessage(this);
            frmMessage.lblMessage.Text = rm.GetString("StartPCDMIS");
            frmMessage.Show(this);
            frmMessage.Refresh();

            Thread thread = new Thread(new ThreadStart(StartPcdmis));
            thread.Start();
            // Busy-waits on the UI thread while pumping messages. The form stays responsive, but
            // every handler that can run here must respect isPcdmisLoading.
            while (isPcdmisLoading)
                Application.DoEvents();
            frmMessage.Close();

            // A null pcdApplication after the thread ends is the only sign that the start failed.
            // All status flags are reset so that later calls try again.
            if (pcdApplication == null)
            {
                failLoadingPcdmis = true;
                isPcdmisLoaded = false;
                isPcdmisOnline = false;
                tssPCDConnected.Text = rm.GetString("PCDDISCONN");
                tssPCDConnected.Image = imageListStatusbar.Images[0];
                lblMessage.Text = rm.GetString("FailToStartPcdmis");
                tssMessage.Text = rm.GetString("Idle");
                if (bCreateLogFile) logWriter.WriteLine(rm.GetString("FailToStartPcdmis"));
                MessageBox.Show(rm.GetString("FailToStartPcdmis"), rm.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // The version and active machine are read once per successful start. pcdMachine may be
            // null, which is why later uses check it before taking its Name.
            PcdVersion = GetPCDVersion();
            pcdMachine = GetActiveMachine(pcdApplication);

            // Events are hooked only on a fresh start. The online fast path returns before
            // reaching here, so the handlers are not attached twice to the same application.
            pcdEvents = new ApplicationObjectEvents(pcdApplication);
            pcdEvents.OnOpenRemotePanelDialog += new OpenRemotePanelDialogHandler(ApplicationEvents_OnOpenRemotePanelDialog);
            pcdEvents.OnUpdateStatusMessage += new StatusMessageHandler(ApplicationEvents_OnUpdateStatusMessage);

            // The settings object is taken first so that the capture prefers its head warnings.
            pcdApplicationSettings = pcdApplication.ApplicationSettings;
            // The capture must come before the write on the next line. Reversed, the saved "user"
            // settings would already be the gear run's values, and the user's own could not be
            // restored.
            GetCurrentRegistrySettings(pcdApplication);
            SetCurrentRegistrySettings(pcdApplication, true);
            // Visibility follows the stored option and not the PC-DMIS default.
            SetPcdVisible(isPcdmisVisible);

            // Set only after the whole setup, so the fast path at the top never sees a
            // half-prepared application.
            isPcdmisOnline = true;
            tssPCDConnected.Text = rm.GetString("PCDCONN");
            tssPCDConnected.Image = imageListStatusbar.Images[1];
            lblMessage.Text = rm.GetString("PCDMISLoaded");
            tssMessage.Text = rm.GetString("Idle");
            if (bCreateLogFile) logWriter.WriteLine("PC-DMIS {0} is loaded, machine {1}.", PcdVersion, pcdMachine != null ? pcdMachine.Name : "");
            return true;
        }

        #endregion

        #region File menu: language

        /// <summary>
        /// Only the seven languages the program has strings for can be chosen; the other items
        /// of the menu stay disabled.
        /// </summary>
        private void SetActiveForAllSupportedLanguageInMainMenu()
        {
            // The two groups split exactly at the seven languages that SetActiveLanguageInMainMenu
            // and ChangeLanguage handle. Enabling another item would also need a case there and a
            // resource set.
            englishToolStripMenuItem.Enabled = true;
            chineseToolStripMenuItem.Enabled = true;
            germanToolStripMenuItem.Enabled = true;
            spanishToolStripMenuItem.Enabled = true;
            frenchToolStripMenuItem.Enabled = true;
            japaneseToolStripMenuItem.Enabled = true;
            polishToolStripMenuItem.Enabled = true;

            italianToolStripMenuItem.Enabled = false;
            czechToolStripMenuItem.Enabled = false;
            hungarianToolStripMenuItem.Enabled = false;
            koreanToolStripMenuItem.Enabled = false;
            portugueseToolStripMenuItem.Enabled = false;
            russianToolStripMenuItem.Enabled = false;
            swedishToolStripMenuItem.Enabled = false;
            turkishToolStripMenuItem.Enabled = false;
        }

        private void SetActiveLanguageInMainMenu(GearLanguages language)
        {
            // Each item compares against one value, so exactly one supported item is checked. For
            // an unsupported language none is checked.
            englishToolStripMenuItem.Checked = language == GearLanguages.English;
            chineseToolStripMenuItem.Checked = language == GearLanguages.Chinese;
            germanToolStripMenuItem.Checked = language == GearLanguages.German;
            spanishToolStripMenuItem.Checked = language == GearLanguages.Spanish;
            frenchToolStripMenuItem.Checked = language == GearLanguages.French;
            japaneseToolStripMenuItem.Checked = language == GearLanguages.Japanese;
            polishToolStripMenuItem.Checked = language == GearLanguages.Polish;
        }

        /// <summary>
        /// Shows the flag of the language in the status bar. The indexes are those of
        /// imageListFlags (USA, China1, German, Spanish, Czech, France, Hungary, Italy, Japan,
        /// Korea, Polish, ...); GearLanguages has its own order.
        /// </summary>
        private void SetActiveLanguageInMainStatusBar(GearLanguages language)
        {
            // Any language without a case keeps flag 0 and shows the first image. For example,
            // French maps to 5 because image 4 is Czech in imageListFlags' order.
            int flag = 0;
            switch (language)
            {
                case GearLanguages.English: flag = 0; break;
                case GearLanguages.Chinese: flag = 1; break;
                case GearLanguages.German: flag = 2; break;
                case GearLanguages.Spanish: flag = 3; break;
                case GearLanguages.French: flag = 5; break;
                case GearLanguages.Japanese: flag = 8; break;
                case GearLanguages.Polish: flag = 10; break;
            }
            // A short image list leaves the previous flag in place rather than throwing an index
            // error.
            if (flag < imageListFlags.Images.Count)
                tsCurrentLanguage.Image = imageListFlags.Images[flag];
            // The tooltip uses the enum name, such as "Polish", and is not localized.
            tsCurrentLanguage.ToolTipText = language.ToString();
        }

        /// <summary>
        /// Stores the language as the "Language" option (the names GetCultureStringFromRegistry
        /// reads), marks it in the menu and status bar and, since the strings are taken at start,
        /// offers to restart the program in it.
        /// </summary>
        private void ChangeLanguage(GearLanguages language)
        {
            ResourceManager rm = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());
            // current is the language the program actually started in, taken from culture, not the
            // stored option, which may already have been changed this session.
            GearLanguages current = GetLanguageItemFromCultureString(culture);

            // The option, menu and status bar are updated even when the language is unchanged.
            // Only the restart question is skipped in that case.
            regKeys["Language"] = language.ToString();
            WriteOptionsValue("Language", language.ToString());
            SetActiveLanguageInMainMenu(language);
            SetActiveLanguageInMainStatusBar(language);

            // Choosing the language already running needs no restart. Choosing a language and then
            // going back to the running one also ends here, with the option restored.
            if (language == current)
                return;
            if (MessageBox.Show(rm.GetString("ChangeLangage"), Product, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // The flag is set before the exit handler is called, so it is already in place
                // while the program closes through that handler. Answering No keeps the new option
                // for the next start.
                isGoingToRestart = true;
                exitToolStripMenuItem_Click(this, EventArgs.Empty);
            }
        }

        private void englishToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ChangeLanguage(GearLanguages.English);
        }

        private void chineseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ChangeLanguage(GearLanguages.Chinese);
        }

        private void germanToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ChangeLanguage(GearLanguages.German);
        }

        private void spanishToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ChangeLanguage(GearLanguages.Spanish);
        }

        private void frenchToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ChangeLanguage(GearLanguages.French);
        }

        private void japaneseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ChangeLanguage(GearLanguages.Japanese);
        }

        private void polishToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ChangeLanguage(GearLanguages.Polish);
        }

        #endregion

        #region File menu: recent files

        /// <summary>
        /// Fills File > Recent files from menu.ini, newest first (InsertFileToRecentList appends
        /// the newest at the end).
        /// </summary>
        private void fileToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            // The submenu is rebuilt every time File opens, so the list always reflects menu.ini
            // at that moment.
            recentFilesToolStripMenuItem.DropDownItems.Clear();
            ArrayList files = null;
            // Without menu.ini, files stays null and the submenu ends empty and disabled.
            if (File.Exists(MagicLibrary.SOLLETIXPath.GetSystemVisibleDataPath() + "menu.ini"))
                files = ReadRecentFileToStringList(string.Empty);
            if (files != null)
            {
                // Walks backwards, so a stored list a, b, c shows as c, b, a, with the newest on
                // top.
                for (int i = files.Count - 1; i >= 0; i--)
                {
                    string name = ((string)files[i]).Trim();
                    // Blank or whitespace-only lines in menu.ini are skipped and produce no empty
                    // items.
                    if (name == string.Empty)
                        continue;
                    ToolStripMenuItem item = new ToolStripMenuItem(name);
                    // All items share one handler, which reads the path back from the item's text.
                    item.Click += new EventHandler(recentFileToolStripMenuItem_Click);
                    recentFilesToolStripMenuItem.DropDownItems.Add(item);
                }
            }
            // Disabled when there is nothing to show or when the program is busy, matching the
            // guard in the click handler.
            recentFilesToolStripMenuItem.Enabled = recentFilesToolStripMenuItem.DropDownItems.Count > 0
                && !isExecuting && !isPcdmisLoading;
        }

        /// <summary>
        /// Opens a recent file the way File > Open opens a gear file.
        /// </summary>
        private void recentFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Checked again at click time, since the state may change after the menu was built.
            if (isExecuting || isPcdmisLoading)
                return;
            // The item text is the full path as stored in menu.ini.
            string fileName = ((ToolStripItem)sender).Text;

            // Open forms and the current file are closed before opening, so nothing still refers
            // to the old gear. If OpenFile then fails, the program is left with no file open.
            CloseAllOpenedForms();
            CloseActiveFile();
            fileType = 0;
            if (!OpenFile(fileName))
                return;
            // Reinserting moves the file to the end of the list, which the drop-down shows first.
            InsertFileToRecentList(fileName);
            UpdateTitle(ActiveFileName);
            UpdateItemsTree();
            // A freshly opened file has no unsaved changes. The steps that follow refresh the UI
            // and then open the Define dialog on the gear.
            isDirty = false;
            UpdateUIStatus(true);
            SetupParameterTreePanelVisibility();
            defineGearToolStripMenuItem_Click(sender, e);
        }

        #endregion

        #region File menu: import and export

        /// <summary>
        /// Reads a measured data file (written by Export > Measured data) into the open gear:
        /// its measured features, time and measured flags replace the gear's own.
        /// </summary>
        private void measuredDataFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Importing needs an open gear, because the data goes into its existing measurement
            // object.
            if (isExecuting || isPcdmisLoading || !isFileOpened)
                return;
            ResourceManager rm = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());

            // MeasuredDataFileFilter is a dialog filter, e.g. "Measured Data File(*.pmd)|*.pmd".
            openFileDialog.Filter = rm.GetString("MeasuredDataFileFilter");
            openFileDialog.Title = rm.GetString("Import");
            // DefaultGearPath is the folder used by all the file dialogs here.
            openFileDialog.InitialDirectory = DefaultGearPath;
            openFileDialog.FileName = string.Empty;
            if (openFileDialog.ShowDialog() != DialogResult.OK)
                return;

            IFormatter formatter = new BinaryFormatter();
            // The binder is set before any Deserialize call. It resolves the type names read from
            // the stream.
            formatter.Binder = new GearFileBinder();
            try
            {
                using (Stream stream = new FileStream(openFileDialog.FileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    // The first value is the schema number written by the export. It is read only
                    // to move past it and is not checked.
                    formatter.Deserialize(stream);
                    GearType fileGearType = (GearType)formatter.Deserialize(stream);
                    // The gear type must match the open file's. On a mismatch the warning is shown
                    // and the gear's data is left as it was.
                    if (fileGearType != gearType)
                    {
                        MessageBox.Show(rm.GetString("FileFormatNotSupported"), rm.GetString("Warning"));
                        return;
                    }
                    // Only the measured features, time and measured flags are copied, not the
                    // whole object. The open gear's own measurement settings stay in place.
                    if (gearType == GearType.BevelGear)
                    {
                        // The whole object is read before any field is assigned, so a read that
                        // fails leaves the gear's data unchanged.
                        Measure measured = (Measure)formatter.Deserialize(stream);
                        mesBevel.measFeatures = measured.measFeatures;
                        mesBevel.MeasDataTime = measured.MeasDataTime;
                        mesBevel.IsPitchMeasured = measured.IsPitchMeasured;
                        mesBevel.IsTopographyMeasured = measured.IsTopographyMeasured;
                    }
                    else
                    {
                        CYGMeasure measured = (CYGMeasure)formatter.Deserialize(stream);
                        mesCylGear.measFeatures = measured.measFeatures;
                        mesCylGear.MeasDataTime = measured.MeasDataTime;
                        mesCylGear.IsPitchMeasured = measured.IsPitchMeasured;
                        mesCylGear.IsProfileMeasured = measured.IsProfileMeasured;
                        mesCylGear.IsHelixMeasured = measured.IsHelixMeasured;
                        mesCylGear.IsTipRootMeasured = measured.IsTipRootMeasured;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("ERROR: " + ex.Message, rm.GetString("Error"));
                return;
            }
            if (bCreateLogFile) logWriter.WriteLine("Measured data imported from {0}.", openFileDialog.FileName);
            // The imported data lives only in memory until the gear file is saved, so the file is
            // marked changed.
            isDirty = true;
            UpdateCaption();
            UpdateItemsTree();
            MessageBox.Show(rm.GetString("ActualHitsDataImportedSuccessfully"), "PC-DMIS Gear");
        }

        /// <summary>
        /// Writes the open gear's measurement (schema, gear type, measurement object, the way a
        /// .pdg file holds them) to a measured data file that Import > Measured data file reads.
        /// </summary>
        private void measuredDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (isExecuting || isPcdmisLoading || !isFileOpened)
                return;
            ResourceManager rm = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());

            saveFileDialog.Filter = rm.GetString("MeasuredDataFileFilter");
            saveFileDialog.InitialDirectory = DefaultGearPath;
            // The default name is the gear file's name, without its extension.
            saveFileDialog.FileName = Path.GetFileNameWithoutExtension(ActiveFileName);
            if (saveFileDialog.ShowDialog() != DialogResult.OK)
                return;

            IFormatter formatter = new BinaryFormatter();
            // FileMode.Create replaces an existing file of the same name without asking.
            using (Stream stream = new FileStream(saveFileDialog.FileName, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                // The order (schema, gear type, measurement object) must stay the same as the
                // import's reads. Changing it here breaks reading older files and the other way
                // round.
                formatter.Serialize(stream, SchemaNumber);
                formatter.Serialize(stream, gearType);
                if (gearType == GearType.BevelGear)
                    formatter.Serialize(stream, mesBevel);
                else
                    formatter.Serialize(stream, mesCylGear);
            }
            if (bCreateLogFile) logWriter.WriteLine("Measured data exported to {0}.", saveFileDialog.FileName);
            MessageBox.Show(rm.GetString("DataFileCreatedSuccessfully"), "PC-DMIS Gear");
        }

        /// <summary>
        /// Writes the bevel gear's master flank grid as a Gleason nominal coordinate file, the
        /// format the Define dialog imports.
        /// </summary>
        private void masterFlankDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (isExecuting || isPcdmisLoading || !isFileOpened)
                return;
            ResourceManager rm = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());

            // Export needs a bevel gear with at least one gear object and imported master flank
            // data. Every other case gets the same message.
            if (gearType != GearType.BevelGear || bevelGears.Count == 0 || !WasMasterFlankDataImported())
            {
                MessageBox.Show(rm.GetString("NoMasterGridData"), rm.GetString("Error"));
                return;
            }
            BevelGear bevelGear = GetBevelGearObject();

            // MasterFlankDataFilter is a dialog filter, e.g. "Gleason File(*.dat)|*.dat|All Files(*.*)|*.*".
            saveFileDialog.Filter = rm.GetString("MasterFlankDataFilter");
            saveFileDialog.InitialDirectory = DefaultGearPath;
            // The proposed name joins the gear's name to "_MasterFlank.dat". A gear named P1, for
            // example, gives P1_MasterFlank.dat.
            saveFileDialog.FileName = bevelGear.Name + "_MasterFlank.dat";
            if (saveFileDialog.ShowDialog() != DialogResult.OK)
                return;

            // The basic parameters are passed with the grid so that the written file goes with
            // this gear. A false return means the file was not written.
            if (bevelGear.MasterFlk.ExportGleasonData(saveFileDialog.FileName, bevelGear.BasicParams))
            {
                if (bCreateLogFile) logWriter.WriteLine("Master flank data exported to {0}.", saveFileDialog.FileName);
                MessageBox.Show(rm.GetString("MasterFlankDataFileCreated"), "PC-DMIS Gear");
            }
            else
            {
                MessageBox.Show(rm.GetString("FailCreateGleasonFile"), rm.GetString("Error"));
            }
        }

        #endregion

        #region Measure menu: probe calibration and options

        /// <summary>
        /// Asks for the probe file, loads PC-DMIS and opens its probe utilities on that probe in
        /// a calibration part program in the gear folder, where the tips are calibrated.
        /// </summary>
        internal void probeCalibrationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Declared internal so that other forms can start a calibration. The busy guard
            // applies to them as well.
            if (isExecuting || isPcdmisLoading)
                return;
            ResourceManager rm = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());

            // A separate dialog is used so the shared openFileDialog's filter and folder stay as
            // they were. RestoreDirectory puts the process's current folder back after browsing.
            OpenFileDialog probeDialog = new OpenFileDialog();
            // ProbeFileFilter is a dialog filter, e.g. "Probe File(*.prb)|*.prb".
            probeDialog.Filter = rm.GetString("ProbeFileFilter");
            probeDialog.Title = rm.GetString("SpecifyProbeFileName");
            probeDialog.InitialDirectory = DefaultGearPath;
            probeDialog.RestoreDirectory = true;
            if (probeDialog.ShowDialog() != DialogResult.OK)
                return;

            // PC-DMIS is started only after the user picks a file, so cancelling the dialog never
            // starts it. A false result means it could not start or is still starting.
            if (!LoadPcdmis())
                return;

            // The program name comes from the probe file. For example, choosing Tip1.prb gives
            // DefaultGearPath\Tip1_Calibration.prg, using probe Tip1.
            string probeName = Path.GetFileNameWithoutExtension(probeDialog.FileName);
            string programName = Path.Combine(DefaultGearPath, probeName + "_Calibration.prg");
            // The program is in millimetres. It uses the active machine's name, or "CMM1" when no
            // active machine was found.
            PartProgram program = pcdApplication.PartPrograms.Add(programName, UNITTYPE.MM,
                pcdMachine != null ? pcdMachine.Name : "CMM1", probeName);
            // PC-DMIS is made visible whatever the visibility option says, because the user
            // calibrates in its probe utilities.
            SetPcdVisible(true);
            program.Probes.Visible = true;

            if (bCreateLogFile) logWriter.WriteLine("Probe calibration of {0}.", probeDialog.FileName);
            // The handler ends here and leaves the calibration itself to the user in PC-DMIS.
            lblMessage.Text = rm.GetString("SelectActiveTip");
        }

        /// <summary>
        /// Fills FormGearSettings from the options and shows it; its OK/Apply write them back.
        /// </summary>
        private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (isExecuting || isPcdmisLoading)
                return;

            // The form gets this form so that its OK and Apply can write the values back.
            FormGearSettings settings = new FormGearSettings(this);

            settings.chkPCDVisible.Checked = IsOptionTrue("PCDisVisible");
            settings.chkSplashWindow.Checked = IsOptionTrue("ShowSplashWindow");
            settings.chkShowToolbar.Checked = IsOptionTrue("ShowToolbar");
            settings.chkShowStatusbar.Checked = IsOptionTrue("ShowStatusbar");
            settings.chkShowStatusWindow.Checked = IsOptionTrue("ShowStatusWindow");
            settings.chkShowOptWindow.Checked = IsOptionTrue("ShowParametersWindow");
            // These reads call ToString on the entry directly, so the keys must exist in regKeys
            // or the dialog throws before it opens.
            settings.txtWorkingFolder.Text = regKeys["DefWorkingFolder"].ToString();
            settings.txtLogFile.Text = regKeys["LogFileName"].ToString();
            settings.chkUsePointNumber.Checked = IsOptionTrue("UsePointNumberToDefScan");
            settings.chkAutoSaveMes.Checked = IsOptionTrue("AutoSaveMeasuredData");
            settings.chkDisplayAdjacentPage.Checked = IsOptionTrue("DisplayAdjacentPitError");
            settings.chkHidePcdmisTransferData.Checked = IsOptionTrue("InvisiblePcdmisWhileTransferingData");
            settings.chkHidePcdCreatPP.Checked = IsOptionTrue("InvisiblePcdmisWhileCreatingPP");

            // Same item order as OnApply: English, Chinese, German, Spanish, French, Japanese,
            // Polish (not GearLanguages' order).
            string[] languages = { "English", "Chinese", "German", "Spanish", "French", "Japanese", "Polish" };
            // An unknown name gives -1. Since -1 is below Count, the combo gets SelectedIndex -1
            // and shows no choice. For example, "French" gives index 4.
            int languageIndex = Array.IndexOf(languages, regKeys["Language"].ToString());
            if (languageIndex < settings.cboDefLanguage.Items.Count)
                settings.cboDefLanguage.SelectedIndex = languageIndex;

            // 1 selects roll length and 2 selects roll angle. 0 and any other value fall back to
            // diameter.
            switch (Convert.ToInt32(regKeys["InvoluteRegionInputType"]))
            {
                case 1: settings.rdoInputTypeRollLength.Checked = true; break;
                case 2: settings.rdoInputTypeRollAngle.Checked = true; break;
                default: settings.rdoInputTypeDiam.Checked = true; break;
            }

            settings.chkRotPh9.Checked = IsOptionTrue("WarnRotPh9");
            settings.chkMovePh9Message.Checked = IsOptionTrue("WarnMovPh9");
            settings.chkCheckClosestTip.Checked = IsOptionTrue("WarnUsePh9");
            settings.chkLoadProbeMessage.Checked = IsOptionTrue("WarnLoadProbe");

            settings.txtPrehitDist.Text = regKeys["PrehitDistance"].ToString();
            settings.txtRetractDist.Text = regKeys["RetractDistance"].ToString();
            settings.txtTouchSpeed.Text = regKeys["TouchSpeed"].ToString();
            settings.txtMoveSpeed.Text = regKeys["MoveSpeed"].ToString();
            settings.txtPointDensity.Text = regKeys["PointDensity"].ToString();
            settings.txtScanSpeed.Text = regKeys["ScanSpeed"].ToString();
            settings.txtClearDist.Text = regKeys["ClearDistance"].ToString();
            settings.txtClearHeight.Text = regKeys["ClearHeight"].ToString();

            // The check box shows offline, so it is the negation of OnlineMode.
            settings.chkPCDOffline.Checked = !OnlineMode;
            // The portable controls appear only when isModPortableGearOK is set. The type list
            // also needs portable mode to be on.
            settings.chkPortableMachine.Visible = isModPortableGearOK;
            settings.chkPortableMachine.Checked = PortableModeOn;
            settings.cboPortableMachineType.Visible = isModPortableGearOK && PortableModeOn;
            // Same item order as OnApply.
            PortableMachineType[] machineTypes = { PortableMachineType.ROMER, PortableMachineType.LEICA, PortableMachineType.SMXLASER,
                PortableMachineType.AXILA, PortableMachineType.FARO, PortableMachineType.ROMERRDS, PortableMachineType.LEICATPS,
                PortableMachineType.LEICARIO };
            // A type not in the array gives -1, which leaves the combo with no selection, as with
            // the language.
            int machineIndex = Array.IndexOf(machineTypes, PortableMacType);
            if (machineIndex < settings.cboPortableMachineType.Items.Count)
                settings.cboPortableMachineType.SelectedIndex = machineIndex;

            // The page values are handed to the form's properties, and the summary label is built
            // from them. A4, Portrait, 210 and 297, for example, show as "A4, Portrait, size =
            // (w=210,h=297)".
            settings.PageFormat = regKeys["PageSize"].ToString();
            settings.PageOrientation = regKeys["PageOrientation"].ToString();
            // Convert.ToSingle throws if a stored page value is not a number.
            settings.PageWidth = Convert.ToSingle(regKeys["PageWidth"]);
            settings.PageHeight = Convert.ToSingle(regKeys["PageHeight"]);
            settings.PageMarginLeft = Convert.ToSingle(regKeys["PageMarginLeft"]);
            settings.PageMarginRight = Convert.ToSingle(regKeys["PageMarginRight"]);
            settings.PageMarginTop = Convert.ToSingle(regKeys["PageMarginTop"]);
            settings.PageMarginBottom = Convert.ToSingle(regKeys["PageMarginBottom"]);
            settings.lblPageInformation.Text = settings.PageFormat + ", " + settings.PageOrientation + ", size = (w=" +
                                               settings.PageWidth.ToString() + ",h=" + settings.PageHeight.ToString() + ")";

            settings.chkAllowOutputToFile.Checked = IsOptionTrue("AllowOutputToFile");
            // Each group is enabled to match its check box when the dialog opens. Later toggling
            // is up to the settings form.
            settings.grpOutputFileOption.Enabled = settings.chkAllowOutputToFile.Checked;
            settings.chkAllowOutputToPrinter.Checked = IsOptionTrue("AllowOutputToPrinter");
            settings.grpPrinter.Enabled = settings.chkAllowOutputToPrinter.Checked;
            settings.txtOutputPath.Text = regKeys["OutputPath"].ToString();
            settings.txtFixedFileName.Text = regKeys["FixedFileName"].ToString();
            // The postfix options are stored as combo indexes and used directly. A value past the
            // list leaves the combo as it was.
            int postfix = Convert.ToInt32(regKeys["FileNamePostfix1"]);
            if (postfix < settings.cboPostfix1.Items.Count)
                settings.cboPostfix1.SelectedIndex = postfix;
            postfix = Convert.ToInt32(regKeys["FileNamePostfix2"]);
            if (postfix < settings.cboPostfix2.Items.Count)
                settings.cboPostfix2.SelectedIndex = postfix;
            // "0" means a user-defined name. Any other stored value selects the fixed file name.
            if (regKeys["FileNamingRule"].ToString() == "0")
                settings.rdoUserDefFileName.Checked = true;
            else
                settings.rdoFixedFileName.Checked = true;
            // Only one naming control group is live at a time, following the selected radio
            // button.
            settings.grpNamingRule.Enabled = settings.rdoUserDefFileName.Checked;
            settings.txtFixedFileName.Enabled = settings.rdoFixedFileName.Checked;

            // Same item order as OnApply: pdf, jpeg, bmp, png, tiff, pcx, ps, eps.
            string[] fileTypes = { "pdf", "jpeg", "bmp", "png", "tiff", "pcx", "ps", "eps" };
            // For example, "png" gives index 3. An unknown type gives -1 and no selection.
            int fileTypeIndex = Array.IndexOf(fileTypes, regKeys["OutputFileType"].ToString());
            if (fileTypeIndex < settings.cboFileFormat.Items.Count)
                settings.cboFileFormat.SelectedIndex = fileTypeIndex;

            // The printer list is rebuilt from the printers installed now. A stored printer that
            // is no longer installed gives IndexOf -1, and no printer is selected.
            settings.cboPrinters.Items.Clear();
            foreach (string printer in PrinterSettings.InstalledPrinters)
                settings.cboPrinters.Items.Add(printer);
            settings.cboPrinters.SelectedIndex = settings.cboPrinters.Items.IndexOf(regKeys["LocalPrinterName"].ToString());

            // Shown modally, so the menu handlers stay blocked until it closes.
            settings.ShowDialog(this);
        }

        /// <summary>
        /// regKeys holds an option as a bool or as the text "True"/"False" (see
        /// InitRegistrySetting), so both are compared through their text.
        /// </summary>
        private bool IsOptionTrue(string option)
        {
            // A missing key gives null and counts as false. Lower-casing makes a stored bool true,
            // whose text is "True", compare equal to "true".
            object value = regKeys[option];
            return value != null && value.ToString().ToLower() == "true";
        }

        #endregion

        #region View menu

        private void parametersTreeWindowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The check mark is flipped first and then drives the docking manager. Show and hide
            // act on all docked contents, not only the tree.
            parametersTreeWindowToolStripMenuItem.Checked = !parametersTreeWindowToolStripMenuItem.Checked;
            if (parametersTreeWindowToolStripMenuItem.Checked)
                dockingManagerExtender1.DockingManager.ShowAllContents();
            else
                dockingManagerExtender1.DockingManager.HideAllContents();
            // The new state is kept in memory and in the stored options, so it survives a restart.
            regKeys["ShowParametersWindow"] = parametersTreeWindowToolStripMenuItem.Checked.ToString();
            WriteOptionsValue("ShowParametersWindow", parametersTreeWindowToolStripMenuItem.Checked.ToString());
        }

        /// <summary>
        /// Toggles the message panel; FormMain_Load sets the check mark to the opposite of the
        /// option and calls this handler once.
        /// </summary>
        private void statusWindowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            statusWindowToolStripMenuItem.Checked = !statusWindowToolStripMenuItem.Checked;
            panelMessage.Visible = statusWindowToolStripMenuItem.Checked;
            // The splitter goes with the panel, so no splitter is left over when the panel is
            // hidden.
            collapsibleSplitterMessage.Visible = statusWindowToolStripMenuItem.Checked;
            regKeys["ShowStatusWindow"] = statusWindowToolStripMenuItem.Checked.ToString();
            WriteOptionsValue("ShowStatusWindow", statusWindowToolStripMenuItem.Checked.ToString());
        }

        private void statusbarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            statusbarToolStripMenuItem.Checked = !statusbarToolStripMenuItem.Checked;
            statusStripMain.Visible = statusbarToolStripMenuItem.Checked;
            regKeys["ShowStatusbar"] = statusbarToolStripMenuItem.Checked.ToString();
            WriteOptionsValue("ShowStatusbar", statusbarToolStripMenuItem.Checked.ToString());
        }

        private void toolbarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            toolbarToolStripMenuItem.Checked = !toolbarToolStripMenuItem.Checked;
            tsMain.Visible = toolbarToolStripMenuItem.Checked;
            regKeys["ShowToolbar"] = toolbarToolStripMenuItem.Checked.ToString();
            WriteOptionsValue("ShowToolbar", toolbarToolStripMenuItem.Checked.ToString());
        }

        private void reporterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowReportViewer();
        }

        /// <summary>
        /// Hides the parameter tree after a file is closed; opening a file shows it again through
        /// SetupParameterTreePanelVisibility.
        /// </summary>
        private void HideParameterTreePanel()
        {
            // Only the check mark and the docking state change here. The ShowParametersWindow
            // option is not touched, so the user's choice still applies when a file opens.
            parametersTreeWindowToolStripMenuItem.Checked = false;
            dockingManagerExtender1.DockingManager.HideAllContents();
        }

        #endregion

        #region Help menu

        /// <summary>
        /// Opens PcdmisGear.chm from the program folder, or from its culture subfolder when a
        /// language other than English is set.
        /// </summary>
        private void contentsAndIndexToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ResourceManager rm = new ResourceManager("Gear.strings", Assembly.GetExecutingAssembly());
            // With an empty culture, meaning English, the help comes from the program folder. With
            // culture "de-DE", for example, the path becomes StartupPath\de-DE\PcdmisGear.chm.
            string path = Application.StartupPath + "\\";
            if (culture != "")
                path = Application.StartupPath + "\\" + culture + "\\";
            string helpFilePath = path + "PcdmisGear.chm";
            // If the file for the current culture is missing, the message is shown. There is no
            // fallback to the English file.
            if (!File.Exists(helpFilePath))
            {
                MessageBox.Show(rm.GetString("HelpFileNotExist"));
                return;
            }
            // The help file is started as a process from its file name alone.
            System.Diagnostics.Process help = new System.Diagnostics.Process();
            help.StartInfo.FileName = helpFilePath;
            help.Start();
        }

        private void aboutPCDMISGEARToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormAbout about = new FormAbout(this);
            // The about box is told which modules are available through the isModGearOK and
            // isModBevelGearOK flags.
            about.isGearHXOK = isModGearOK;
            about.isGearBVOK = isModBevelGearOK;
            about.ShowDialog(this);
        }

        private void picLogo_DoubleClick(object sender, EventArgs e)
        {
            // A double-click on the logo opens the same about box as the Help menu.
            aboutPCDMISGEARToolStripMenuItem_Click(sender, e);
        }

        #endregion

        /// <summary>
        /// After a cylindrical, vision or portable measurement succeeded: stamps the data, marks the file
        /// changed and, when asked, evaluates it at once.
        /// </summary>
        public void CylinderGearMeasured(bool autoEvaluate)
        {
            // The time is stored as text in the current culture's format, the same field the
            // measured data import copies.
            mesCylGear.MeasDataTime = DateTime.Now.ToString();
            // New data is in memory only, so the file is marked changed and the caption and tree
            // are refreshed.
            isDirty = true;
            UpdateCaption();
            UpdateItemsTree();
            if (autoEvaluate)
            {
                // ShowEvalWindow is expected to create frmCYGEval. The null check keeps a missing
                // window from throwing.
                ShowEvalWindow();
                if (frmCYGEval != null)
                {
                    // ApplyData runs before AutoEvaluateGear, so the evaluation works on the data
                    // just measured.
                    frmCYGEval.ApplyData();
                    frmCYGEval.AutoEvaluateGear();
                }
            }
        }
    }
}
