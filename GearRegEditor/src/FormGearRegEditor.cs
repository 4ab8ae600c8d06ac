/*
 * Loads the Gear options stored under HKCU\Software\SOLLETIX\Gear\Options into a GearRegistryKeys
 * object, shows that object in the property grid for editing, and writes it back as registry
 * string values. The same object can be exported to a sectioned text file through IniFile, or
 * replaced by one imported from such a file, by a clone of the snapshot taken at load, or by a
 * fresh read of the registry. All handlers share the open Options handle, the edited object and
 * the load-time snapshot, so the Load handler must run first to open the handle. isDirty links
 * grid edits and imports to the save prompt on Exit, and Clear All deletes the Options key and
 * empties the grid.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using System.Reflection;
using Microsoft.Win32;
using RalraNor.Gear;

namespace CytaVik.Gear.RegistryEditor
{
    public partial class FormGearRegEditor : Form
    {
        /// <summary>
        /// Writable handle to HKCU\Software\SOLLETIX\Gear\Options. It is null when that key was missing
        /// at load or after Clear All, and every handler tests it before reading from the registry.
        /// </summary>
        Microsoft.Win32.RegistryKey m_regKeyGearOption = null;
        /// <summary>
        /// The object the grid edits in place, so Update Registry and Export read the user's
        /// changes straight from it. It is null after a failed load or after Clear All, and then
        /// Update Registry and Export return at once. Import can still fill it in that state.
        /// </summary>
        GearRegistryKeys m_keysGear = null;
        /// <summary>
        /// Snapshot taken once at load. Restore clones it again rather than handing it to the grid,
        /// so grid edits are made to the clone and this snapshot keeps serving later restores. It
        /// stays null when Options was missing at load, and no other handler sets it.
        /// </summary>
        GearRegistryKeys m_iniKeysGear = null;
        /// <summary>
        /// Set by any grid edit and by a successful import. It is cleared only after every value
        /// has been written to the registry, and Exit uses it to decide whether to offer a save.
        /// Restore and Read Registry leave it unchanged.
        /// </summary>
        bool isDirty = false;

        public FormGearRegEditor()
        {
            // The designer code hooks up the Load handler here, so all registry access starts in
            // FormGearRegEditor_Load, not in the constructor.
            InitializeComponent();
        }

        /// <summary>
        /// Opens each level writable, because the same handle is later used by Update Registry.
        /// Levels below Software are null-checked, so a missing SOLLETIX, Gear or Options branch ends in
        /// the warning rather than an exception.
        /// </summary>
        private void FormGearRegEditor_Load(object sender, EventArgs e)
        {
            FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
            this.Text = "Gear Registry Editor v" + fvi.FileMajorPart + "." + fvi.FileMinorPart + " - Northwind Instruments";
            
            RegistryKey regKeyCurrentUser = Registry.CurrentUser;
            RegistryKey regKeySoftware = regKeyCurrentUser.OpenSubKey("Software", true);
            RegistryKey regKeySOLLETIX = regKeySoftware.OpenSubKey("SOLLETIX", true);
            RegistryKey regKeyGear = regKeySOLLETIX == null ? null : regKeySOLLETIX.OpenSubKey("Gear", true);
            m_regKeyGearOption = regKeyGear == null ? null : regKeyGear.OpenSubKey("Options", true);

            // With the key missing, the grid gets null and m_iniKeysGear stays null, so Restore
            // later reports that no initial keys exist.
            if (m_regKeyGearOption == null)
            {
                MessageBox.Show("Gear/Option in registry key doesn't exist.", "Warning");
                m_keysGear = null;
            }
            else
            {
                // Needs every value that ReadRegistryKeys fetches without a default to be present
                // and parseable.
                m_keysGear = ReadRegistryKeys();
                // The snapshot is a separate object obtained through Clone, and Restore later
                // starts from it.
                m_iniKeysGear = (GearRegistryKeys)m_keysGear.Clone();
            }

            // Show the registry keys
            this.propertyGrid1.SelectedObject = m_keysGear;
        }

        /// <summary>
        /// Builds a new object by reading each value as ToString text and converting it, so string
        /// values written by Update Registry parse back. Returns null when no Options handle is
        /// open. Only boolean values given a default of false may be missing. Every other value,
        /// including DisplayAdjacentPitError and LastOperatorMode, must exist, because GetValue
        /// returns null for a missing name. Numbers are parsed with the current culture, just as
        /// Update Registry formats them.
        /// </summary>
        public GearRegistryKeys ReadRegistryKeys()
        {
            GearRegistryKeys keys = new GearRegistryKeys();

            if (m_regKeyGearOption == null)
                return null;

            // A missing value falls back to the default false, which ToString turns into "False"
            // and Convert.ToBoolean parses back to false. A stored "True" in any letter case gives
            // true. A DWORD 1 reads as "1", which Convert.ToBoolean on a string does not accept.
            keys.AllowOutputToFile = Convert.ToBoolean(m_regKeyGearOption.GetValue("AllowOutputToFile", false).ToString());
            keys.AllowOutputToPrinter = Convert.ToBoolean(m_regKeyGearOption.GetValue("AllowOutputToPrinter", false).ToString());
            keys.AutoSaveMeasuredData = Convert.ToBoolean(m_regKeyGearOption.GetValue("AutoSaveMeasuredData", false).ToString());
            // GetValue has no default here, so ClearDistance must exist. Text such as "12.5"
            // becomes 12.5 under a culture that uses a dot as the decimal separator.
            keys.ClearDistance = Convert.ToDouble(m_regKeyGearOption.GetValue("ClearDistance").ToString());
            keys.ClearHeight = Convert.ToDouble(m_regKeyGearOption.GetValue("ClearHeight").ToString());
            keys.DefWorkingFolder = m_regKeyGearOption.GetValue("DefWorkingFolder").ToString();
            keys.DisplayAdjacentPitError = Convert.ToBoolean(m_regKeyGearOption.GetValue("DisplayAdjacentPitError").ToString());
            keys.FileNamePostfix1 = Convert.ToInt32(m_regKeyGearOption.GetValue("FileNamePostfix1").ToString());
            keys.FileNamePostfix2 = Convert.ToInt32(m_regKeyGearOption.GetValue("FileNamePostfix2").ToString());
            keys.FileNamingRule = Convert.ToInt32(m_regKeyGearOption.GetValue("FileNamingRule").ToString());
            keys.FixedFileName = m_regKeyGearOption.GetValue("FixedFileName").ToString();
            keys.InvisiblePcdmisWhileCreatingPP = Convert.ToBoolean(m_regKeyGearOption.GetValue("InvisiblePcdmisWhileCreatingPP", false).ToString());
            keys.InvisiblePcdmisWhileTransferingData = Convert.ToBoolean(m_regKeyGearOption.GetValue("InvisiblePcdmisWhileTransferingData", false).ToString());

            // The match ignores case through ToUpper, so "german" selects German. Text that is
            // none of the seven names, such as "Italian", falls to the default and gives English.
            keys.Language = Languages.English;
            switch (m_regKeyGearOption.GetValue("Language").ToString().ToUpper())
            {
                case "ENGLISH":
                    keys.Language = Languages.English;
                    break;
                case "CHINESE":
                    keys.Language = Languages.Chinese;
                    break;
                case "GERMAN":
                    keys.Language = Languages.German;
                    break;
                case "SPANISH":
                    keys.Language = Languages.Spanish;
                    break;
                case "FRENCH":
                    keys.Language = Languages.French;
                    break;
                case "JAPANESE":
                    keys.Language = Languages.Japanese;
                    break;
                case "POLISH":
                    keys.Language = Languages.Polish;
                    break;
                default:
                    keys.Language = Languages.English;
                    break;
            }

            // Unlike most boolean options, LastOperatorMode is read without a default and must be
            // present.
            keys.LastOperatorMode = Convert.ToBoolean(m_regKeyGearOption.GetValue("LastOperatorMode").ToString());
            keys.LastContainerFile = m_regKeyGearOption.GetValue("LastContainerFile").ToString();
            keys.LocalPrinterName = m_regKeyGearOption.GetValue("LocalPrinterName").ToString();
            keys.LogFileName = m_regKeyGearOption.GetValue("LogFileName").ToString();
            keys.MoveSpeed = Convert.ToDouble(m_regKeyGearOption.GetValue("MoveSpeed").ToString());
            keys.OutputFileType = m_regKeyGearOption.GetValue("OutputFileType").ToString();
            keys.OutputPath = m_regKeyGearOption.GetValue("OutputPath").ToString();
            keys.PageHeight = Convert.ToDouble(m_regKeyGearOption.GetValue("PageHeight").ToString());
            keys.PageWidth = Convert.ToDouble(m_regKeyGearOption.GetValue("PageWidth").ToString());
            keys.PageMarginBottom = Convert.ToDouble(m_regKeyGearOption.GetValue("PageMarginBottom").ToString());
            keys.PageMarginLeft = Convert.ToDouble(m_regKeyGearOption.GetValue("PageMarginLeft").ToString());
            keys.PageMarginRight = Convert.ToDouble(m_regKeyGearOption.GetValue("PageMarginRight").ToString());
            keys.PageMarginTop = Convert.ToDouble(m_regKeyGearOption.GetValue("PageMarginTop").ToString());
            keys.PageOrientation = m_regKeyGearOption.GetValue("PageOrientation").ToString();
            keys.PageSize = m_regKeyGearOption.GetValue("PageSize").ToString();
            keys.PCDisVisible = Convert.ToBoolean(m_regKeyGearOption.GetValue("PCDisVisible", false).ToString());
            keys.PointDensity = Convert.ToDouble(m_regKeyGearOption.GetValue("PointDensity").ToString());
            keys.PrehitDistance = Convert.ToDouble(m_regKeyGearOption.GetValue("PrehitDistance").ToString());
            keys.RetractDistance = Convert.ToDouble(m_regKeyGearOption.GetValue("RetractDistance").ToString());
            keys.ScanSpeed = Convert.ToDouble(m_regKeyGearOption.GetValue("ScanSpeed").ToString());
            keys.ShowParametersWindow = Convert.ToBoolean(m_regKeyGearOption.GetValue("ShowParametersWindow", false).ToString());
            keys.ShowSplashWindow = Convert.ToBoolean(m_regKeyGearOption.GetValue("ShowSplashWindow", false).ToString());
            keys.ShowStatusbar = Convert.ToBoolean(m_regKeyGearOption.GetValue("ShowStatusbar", false).ToString());
            keys.ShowStatusWindow = Convert.ToBoolean(m_regKeyGearOption.GetValue("ShowStatusWindow", false).ToString());
            keys.ShowToolbar = Convert.ToBoolean(m_regKeyGearOption.GetValue("ShowToolbar", false).ToString());
            keys.TouchSpeed = Convert.ToDouble(m_regKeyGearOption.GetValue("TouchSpeed").ToString());
            keys.UsePointNumberToDefScan = Convert.ToBoolean(m_regKeyGearOption.GetValue("UsePointNumberToDefScan", false).ToString());
            keys.Version = m_regKeyGearOption.GetValue("Version").ToString();
            keys.WarnLoadProbe = Convert.ToBoolean(m_regKeyGearOption.GetValue("WarnLoadProbe", false).ToString());
            keys.WarnMovPh9 = Convert.ToBoolean(m_regKeyGearOption.GetValue("WarnMovPh9", false).ToString());
            keys.WarnRotPh9 = Convert.ToBoolean(m_regKeyGearOption.GetValue("WarnRotPh9", false).ToString());
            keys.WarnUsePh9 = Convert.ToBoolean(m_regKeyGearOption.GetValue("WarnUsePh9", false).ToString());
            keys.DisplayCurrentToothNumberInPcdmisReadoutWindow = Convert.ToBoolean(m_regKeyGearOption.GetValue("DisplayCurrentToothNumberInPcdmisReadoutWindow", false).ToString());

            return keys;
        }

        /// <summary>
        /// Asks to save only when isDirty is set. A Yes runs the Update Registry handler
        /// synchronously, with its own success or error message. The application then exits whether
        /// or not that write succeeded, and a No exits without writing anything.
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            if (isDirty && (MessageBox.Show("You changed the value of some registry key, do you want to save it?", "Save",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes))
            {
                btnRegister_Click(sender, e);
            }

            Application.Exit();
        }

        /// <summary>
        /// Writes every option as a string value, numbers and booleans included, because
        /// ReadRegistryKeys parses each value from its ToString text. When no Options key is open,
        /// it is created under SOLLETIX\Gear, and any missing level of that branch is created too.
        /// CreateSubKey returns a writable key and opens it if it already exists.
        /// </summary>
        private void btnRegister_Click(object sender, EventArgs e)
        {
            // Nothing is written after a failed load or after Clear All.
            if (m_keysGear == null)
                return;

            // Reached after Clear All has run and an import or restore has put an object back in
            // the grid, or when Options was missing at load and an import filled the grid.
            if (m_regKeyGearOption == null)
            {
                RegistryKey regKeyCurrentUser = Registry.CurrentUser;
                RegistryKey regKeySoftware = regKeyCurrentUser.OpenSubKey("Software", true);
                RegistryKey regKeySOLLETIX = regKeySoftware.CreateSubKey("SOLLETIX");
                RegistryKey regKeyGear = regKeySOLLETIX.CreateSubKey("Gear");
                m_regKeyGearOption = regKeyGear.CreateSubKey("Options");
            }

            // Values are written one at a time. A failure part way leaves the earlier values
            // already stored, keeps isDirty set, and shows only the exception message. With no
            // options loaded, the handler returns above, so no key is created.
            try
            {
                m_regKeyGearOption.SetValue("AllowOutputToFile", m_keysGear.AllowOutputToFile.ToString());
                m_regKeyGearOption.SetValue("AllowOutputToPrinter", m_keysGear.AllowOutputToPrinter.ToString());
                m_regKeyGearOption.SetValue("AutoSaveMeasuredData", m_keysGear.AutoSaveMeasuredData.ToString());
                // Doubles are formatted with the current culture, so 12.5 is stored as "12.5" or
                // "12,5". ReadRegistryKeys parses them back with the same culture.
                m_regKeyGearOption.SetValue("ClearDistance", m_keysGear.ClearDistance.ToString());
                m_regKeyGearOption.SetValue("ClearHeight", m_keysGear.ClearHeight.ToString());
                // String properties are passed as they are and stored as string values. SetValue
                // rejects a null value, and that exception reaches the catch below.
                m_regKeyGearOption.SetValue("DefWorkingFolder", m_keysGear.DefWorkingFolder);
                m_regKeyGearOption.SetValue("DisplayAdjacentPitError", m_keysGear.DisplayAdjacentPitError.ToString());
                m_regKeyGearOption.SetValue("FileNamePostfix1", m_keysGear.FileNamePostfix1.ToString());
                m_regKeyGearOption.SetValue("FileNamePostfix2", m_keysGear.FileNamePostfix2.ToString());
                m_regKeyGearOption.SetValue("FixedFileName", m_keysGear.FixedFileName.ToString());
                m_regKeyGearOption.SetValue("FileNamingRule", m_keysGear.FileNamingRule.ToString());
                m_regKeyGearOption.SetValue("InvisiblePcdmisWhileCreatingPP", m_keysGear.InvisiblePcdmisWhileCreatingPP.ToString());
                m_regKeyGearOption.SetValue("InvisiblePcdmisWhileTransferingData", m_keysGear.InvisiblePcdmisWhileTransferingData.ToString());
                // Language is passed as the enum itself. SetValue stores a value that is not an
                // int, string or array as its ToString text, so Languages.German is stored as
                // "German", which the switch in ReadRegistryKeys maps back.
                m_regKeyGearOption.SetValue("Language", m_keysGear.Language);
                m_regKeyGearOption.SetValue("LastOperatorMode", m_keysGear.LastOperatorMode.ToString());
                m_regKeyGearOption.SetValue("LastContainerFile", m_keysGear.LastContainerFile);
                m_regKeyGearOption.SetValue("LocalPrinterName", m_keysGear.LocalPrinterName);
                m_regKeyGearOption.SetValue("LogFileName", m_keysGear.LogFileName);
                m_regKeyGearOption.SetValue("MoveSpeed", m_keysGear.MoveSpeed.ToString());
                m_regKeyGearOption.SetValue("OutputFileType", m_keysGear.OutputFileType);
                m_regKeyGearOption.SetValue("OutputPath", m_keysGear.OutputPath);
                m_regKeyGearOption.SetValue("PageHeight", m_keysGear.PageHeight.ToString());
                m_regKeyGearOption.SetValue("PageWidth", m_keysGear.PageWidth.ToString());
                m_regKeyGearOption.SetValue("PageMarginBottom", m_keysGear.PageMarginBottom.ToString());
                m_regKeyGearOption.SetValue("PageMarginLeft", m_keysGear.PageMarginLeft.ToString());
                m_regKeyGearOption.SetValue("PageMarginRight", m_keysGear.PageMarginRight.ToString());
                m_regKeyGearOption.SetValue("PageMarginTop", m_keysGear.PageMarginTop.ToString());
                m_regKeyGearOption.SetValue("PageOrientation", m_keysGear.PageOrientation);
                m_regKeyGearOption.SetValue("PageSize", m_keysGear.PageSize);
                m_regKeyGearOption.SetValue("PCDisVisible", m_keysGear.PCDisVisible.ToString());
                m_regKeyGearOption.SetValue("PointDensity", m_keysGear.PointDensity.ToString());
                m_regKeyGearOption.SetValue("PrehitDistance", m_keysGear.PrehitDistance.ToString());
                m_regKeyGearOption.SetValue("RetractDistance", m_keysGear.RetractDistance.ToString());
                m_regKeyGearOption.SetValue("ScanSpeed", m_keysGear.ScanSpeed.ToString());
                m_regKeyGearOption.SetValue("ShowParametersWindow", m_keysGear.ShowParametersWindow.ToString());
                m_regKeyGearOption.SetValue("ShowSplashWindow", m_keysGear.ShowSplashWindow.ToString());
                m_regKeyGearOption.SetValue("ShowStatusbar", m_keysGear.ShowStatusbar.ToString());
                m_regKeyGearOption.SetValue("ShowStatusWindow", m_keysGear.ShowStatusWindow.ToString());
                m_regKeyGearOption.SetValue("ShowToolbar", m_keysGear.ShowToolbar.ToString());
                m_regKeyGearOption.SetValue("TouchSpeed", m_keysGear.TouchSpeed.ToString());
                m_regKeyGearOption.SetValue("UsePointNumberToDefScan", m_keysGear.UsePointNumberToDefScan.ToString());
                m_regKeyGearOption.SetValue("Version", m_keysGear.Version);
                m_regKeyGearOption.SetValue("WarnLoadProbe", m_keysGear.WarnLoadProbe.ToString());
                m_regKeyGearOption.SetValue("WarnMovPh9", m_keysGear.WarnMovPh9.ToString());
                m_regKeyGearOption.SetValue("WarnRotPh9", m_keysGear.WarnRotPh9.ToString());
                m_regKeyGearOption.SetValue("WarnUsePh9", m_keysGear.WarnUsePh9.ToString());
                m_regKeyGearOption.SetValue("DisplayCurrentToothNumberInPcdmisReadoutWindow", m_keysGear.DisplayCurrentToothNumberInPcdmisReadoutWindow.ToString());

                // Reached only when every SetValue above has succeeded, so the Exit prompt is not
                // offered again for changes already written.
                isDirty = false;
                MessageBox.Show("Registered successfully.", "Register", MessageBoxButtons.OK);
            }
            catch (Exception e1)
            {
                MessageBox.Show(e1.Message, "Register");
            }
        }

        private void propertyGrid1_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            // Every committed grid edit marks the object as unsaved. Nothing is written until
            // Update Registry runs.
            isDirty = true;
        }

        /// <summary>
        /// Writes the current object into six sections: Output Parameters, Motion Control, Display,
        /// Language, Operator Mode and Others. The key names match the ones Import reads, and each
        /// value is the same ToString text Import converts back, so an export and an import on the
        /// same machine carry the options across. Returns at once when nothing is loaded.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            if (m_keysGear == null)
                return;

            SaveFileDialog dlg = new SaveFileDialog();
            // Offers .txt first, with an All Files choice for other names.
            dlg.Filter = "Gear Register Key File(*.txt)|*.txt|All Files(*.*)|*.*";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                string filename = dlg.FileName;

                IniFile ini = new IniFile(filename);

                ini.IniWriteValue("Output Parameters", "AllowOutputToFile", m_keysGear.AllowOutputToFile.ToString());
                ini.IniWriteValue("Output Parameters", "AllowOutputToPrinter", m_keysGear.AllowOutputToPrinter.ToString());
                ini.IniWriteValue("Output Parameters", "FileNamePostfix1", m_keysGear.FileNamePostfix1.ToString());
                ini.IniWriteValue("Output Parameters", "FileNamePostfix2", m_keysGear.FileNamePostfix2.ToString());
                ini.IniWriteValue("Output Parameters", "FileNamingRule", m_keysGear.FileNamingRule.ToString());
                ini.IniWriteValue("Output Parameters", "FixedFileName", m_keysGear.FixedFileName.ToString());
                ini.IniWriteValue("Output Parameters", "OutputFileType", m_keysGear.OutputFileType);
                ini.IniWriteValue("Output Parameters", "OutputPath", m_keysGear.OutputPath);
                ini.IniWriteValue("Output Parameters", "PageHeight", m_keysGear.PageHeight.ToString());
                ini.IniWriteValue("Output Parameters", "PageMarginBottom", m_keysGear.PageMarginBottom.ToString());
                ini.IniWriteValue("Output Parameters", "PageMarginLeft", m_keysGear.PageMarginLeft.ToString());
                ini.IniWriteValue("Output Parameters", "PageMarginRight", m_keysGear.PageMarginRight.ToString());
                ini.IniWriteValue("Output Parameters", "PageMarginTop", m_keysGear.PageMarginTop.ToString());
                ini.IniWriteValue("Output Parameters", "PageOrientation", m_keysGear.PageOrientation.ToString());
                ini.IniWriteValue("Output Parameters", "PageSize", m_keysGear.PageSize);
                ini.IniWriteValue("Output Parameters", "PageWidth", m_keysGear.PageWidth.ToString());
                ini.IniWriteValue("Output Parameters", "LocalPrinterName", m_keysGear.LocalPrinterName + "\r\n");

                ini.IniWriteValue("Motion Control", "ClearDistance", m_keysGear.ClearDistance.ToString());
                ini.IniWriteValue("Motion Control", "ClearHeight", m_keysGear.ClearHeight.ToString());
                ini.IniWriteValue("Motion Control", "PointDensity", m_keysGear.PointDensity.ToString());
                ini.IniWriteValue("Motion Control", "PrehitDistance", m_keysGear.PrehitDistance.ToString());
                ini.IniWriteValue("Motion Control", "RetractDistance", m_keysGear.RetractDistance.ToString());
                ini.IniWriteValue("Motion Control", "ScanSpeed", m_keysGear.ScanSpeed.ToString());
                ini.IniWriteValue("Motion Control", "MoveSpeed", m_keysGear.MoveSpeed.ToString());
                ini.IniWriteValue("Motion Control", "TouchSpeed", m_keysGear.TouchSpeed.ToString() + "\r\n");

                ini.IniWriteValue("Display", "ShowParametersWindow", m_keysGear.ShowParametersWindow.ToString());
                ini.IniWriteValue("Display", "ShowSplashWindow", m_keysGear.ShowSplashWindow.ToString());
                ini.IniWriteValue("Display", "ShowStatusbar", m_keysGear.ShowStatusbar.ToString());
                ini.IniWriteValue("Display", "ShowStatusWindow", m_keysGear.ShowStatusWindow.ToString());
                ini.IniWriteValue("Display", "ShowToolbar", m_keysGear.ShowToolbar.ToString());
                ini.IniWriteValue("Display", "PCDisVisible", m_keysGear.PCDisVisible.ToString());
                ini.IniWriteValue("Display", "InvisiblePcdmisWhileCreatingPP", m_keysGear.InvisiblePcdmisWhileCreatingPP.ToString());
                ini.IniWriteValue("Display", "InvisiblePcdmisWhileTransferingData", m_keysGear.InvisiblePcdmisWhileTransferingData.ToString());
                ini.IniWriteValue("Display", "DisplayCurrentToothNumberInPcdmisReadoutWindow", m_keysGear.DisplayCurrentToothNumberInPcdmisReadoutWindow.ToString() + "\r\n");

                // Stored as the enum name, for example "Polish", which Import's case-insensitive
                // switch maps back to Languages.Polish.
                ini.IniWriteValue("Language", "Language", m_keysGear.Language.ToString());

                ini.IniWriteValue("Operator Mode", "LastOperatorMode", m_keysGear.LastOperatorMode.ToString());
                ini.IniWriteValue("Operator Mode", "LastContainerFile", m_keysGear.LastContainerFile);

                ini.IniWriteValue("Others", "AutoSaveMeasuredData", m_keysGear.AutoSaveMeasuredData.ToString());
                ini.IniWriteValue("Others", "DefWorkingFolder", m_keysGear.DefWorkingFolder);
                ini.IniWriteValue("Others", "DisplayAdjacentPitError", m_keysGear.DisplayAdjacentPitError.ToString());
                ini.IniWriteValue("Others", "LogFileName", m_keysGear.LogFileName);
                ini.IniWriteValue("Others", "UsePointNumberToDefScan", m_keysGear.UsePointNumberToDefScan.ToString());
                ini.IniWriteValue("Others", "Version", m_keysGear.Version.ToString());
                ini.IniWriteValue("Others", "WarnLoadProbe", m_keysGear.WarnLoadProbe.ToString());
                ini.IniWriteValue("Others", "WarnMovPh9", m_keysGear.WarnMovPh9.ToString());
                ini.IniWriteValue("Others", "WarnRotPh9", m_keysGear.WarnRotPh9.ToString());
                ini.IniWriteValue("Others", "WarnUsePh9", m_keysGear.WarnUsePh9.ToString() + "\r\n");
            }
        }

        /// <summary>
        /// Does not need the registry handle or loaded options, so it can fill an empty grid after
        /// a failed load or Clear All. Values are read by the same section and key names Export
        /// writes. A successful import only changes the grid and isDirty. The registry stays
        /// untouched until Update Registry, and the load-time snapshot is left as it was.
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "Gear Register Key File(*.txt)|*.txt|All Files(*.*)|*.*";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                string filename = dlg.FileName;

                IniFile ini = new IniFile(filename);
                // Kept so the catch below can put the earlier object back if any value fails to
                // convert.
                GearRegistryKeys prevKeysGear = m_keysGear;

                // The field is replaced before any value is parsed. A value that fails to convert
                // is reported, and m_keysGear gets back the previous object, which the grid
                // still shows.
                try
                {
                m_keysGear = new GearRegistryKeys();

                m_keysGear.AllowOutputToFile = Convert.ToBoolean(ini.IniReadValue("Output Parameters", "AllowOutputToFile"));
                m_keysGear.AllowOutputToPrinter = Convert.ToBoolean(ini.IniReadValue("Output Parameters", "AllowOutputToPrinter"));
                // A value that is not an integer, such as "2.5", throws here, and the catch
                // restores the previous object.
                m_keysGear.FileNamePostfix1 = Convert.ToInt32(ini.IniReadValue("Output Parameters", "FileNamePostfix1"));
                m_keysGear.FileNamePostfix2 = Convert.ToInt32(ini.IniReadValue("Output Parameters", "FileNamePostfix2"));
                m_keysGear.FileNamingRule = Convert.ToInt32(ini.IniReadValue("Output Parameters", "FileNamingRule"));
                m_keysGear.FixedFileName = ini.IniReadValue("Output Parameters", "FixedFileName");
                m_keysGear.OutputFileType = ini.IniReadValue("Output Parameters", "OutputFileType");
                m_keysGear.OutputPath = ini.IniReadValue("Output Parameters", "OutputPath");
                m_keysGear.PageHeight = Convert.ToDouble(ini.IniReadValue("Output Parameters", "PageHeight"));
                m_keysGear.PageWidth = Convert.ToDouble(ini.IniReadValue("Output Parameters", "PageWidth"));
                m_keysGear.PageMarginTop = Convert.ToDouble(ini.IniReadValue("Output Parameters", "PageMarginTop"));
                m_keysGear.PageMarginBottom = Convert.ToDouble(ini.IniReadValue("Output Parameters", "PageMarginBottom"));
                m_keysGear.PageMarginLeft = Convert.ToDouble(ini.IniReadValue("Output Parameters", "PageMarginLeft"));
                m_keysGear.PageMarginRight = Convert.ToDouble(ini.IniReadValue("Output Parameters", "PageMarginRight"));
                m_keysGear.PageOrientation = ini.IniReadValue("Output Parameters", "PageOrientation");
                m_keysGear.PageSize = ini.IniReadValue("Output Parameters", "PageSize");
                m_keysGear.LocalPrinterName = ini.IniReadValue("Output Parameters", "LocalPrinterName");

                m_keysGear.ClearDistance = Convert.ToDouble(ini.IniReadValue("Motion Control", "ClearDistance"));
                m_keysGear.ClearHeight = Convert.ToDouble(ini.IniReadValue("Motion Control", "ClearHeight"));
                m_keysGear.PointDensity = Convert.ToDouble(ini.IniReadValue("Motion Control", "PointDensity"));
                m_keysGear.PrehitDistance = Convert.ToDouble(ini.IniReadValue("Motion Control", "PrehitDistance"));
                m_keysGear.RetractDistance = Convert.ToDouble(ini.IniReadValue("Motion Control", "RetractDistance"));
                m_keysGear.ScanSpeed = Convert.ToDouble(ini.IniReadValue("Motion Control", "ScanSpeed"));
                m_keysGear.MoveSpeed = Convert.ToDouble(ini.IniReadValue("Motion Control", "MoveSpeed"));
                m_keysGear.TouchSpeed = Convert.ToDouble(ini.IniReadValue("Motion Control", "TouchSpeed"));

                m_keysGear.ShowParametersWindow = Convert.ToBoolean(ini.IniReadValue("Display", "ShowParametersWindow"));
                m_keysGear.ShowSplashWindow = Convert.ToBoolean(ini.IniReadValue("Display", "ShowSplashWindow"));
                m_keysGear.ShowStatusbar = Convert.ToBoolean(ini.IniReadValue("Display", "ShowStatusbar"));
                m_keysGear.ShowStatusWindow = Convert.ToBoolean(ini.IniReadValue("Display", "ShowStatusWindow"));
                m_keysGear.ShowToolbar = Convert.ToBoolean(ini.IniReadValue("Display", "ShowToolbar"));
                m_keysGear.PCDisVisible = Convert.ToBoolean(ini.IniReadValue("Display", "PCDisVisible"));
                m_keysGear.InvisiblePcdmisWhileCreatingPP = Convert.ToBoolean(ini.IniReadValue("Display", "InvisiblePcdmisWhileCreatingPP"));
                m_keysGear.InvisiblePcdmisWhileTransferingData = Convert.ToBoolean(ini.IniReadValue("Display", "InvisiblePcdmisWhileTransferingData"));
                m_keysGear.DisplayCurrentToothNumberInPcdmisReadoutWindow = Convert.ToBoolean(ini.IniReadValue("Display", "DisplayCurrentToothNumberInPcdmisReadoutWindow"));

                m_keysGear.Language = Languages.English;
                // Uses the same case-insensitive mapping as ReadRegistryKeys, and any other text
                // gives English.
                switch (ini.IniReadValue("Language", "Language").ToUpper())
                {
                    case "ENGLISH":
                        m_keysGear.Language = Languages.English;
                        break;
                    case "CHINESE":
                        m_keysGear.Language = Languages.Chinese;
                        break;
                    case "GERMAN":
                        m_keysGear.Language = Languages.German;
                        break;
                    case "SPANISH":
                        m_keysGear.Language = Languages.Spanish;
                        break;
                    case "FRENCH":
                        m_keysGear.Language = Languages.French;
                        break;
                    case "JAPANESE":
                        m_keysGear.Language = Languages.Japanese;
                        break;
                    case "POLISH":
                        m_keysGear.Language = Languages.Polish;
                        break;
                    default:
                        m_keysGear.Language = Languages.English;
                        break;
                }

                m_keysGear.LastOperatorMode = Convert.ToBoolean(ini.IniReadValue("Operator Mode", "LastOperatorMode"));
                m_keysGear.LastContainerFile = ini.IniReadValue("Operator Mode", "LastContainerFile");

                m_keysGear.AutoSaveMeasuredData = Convert.ToBoolean(ini.IniReadValue("Others", "AutoSaveMeasuredData"));
                m_keysGear.DefWorkingFolder = ini.IniReadValue("Others", "DefWorkingFolder");
                m_keysGear.DisplayAdjacentPitError = Convert.ToBoolean(ini.IniReadValue("Others", "DisplayAdjacentPitError"));
                m_keysGear.LogFileName = ini.IniReadValue("Others", "LogFileName");
                m_keysGear.UsePointNumberToDefScan = Convert.ToBoolean(ini.IniReadValue("Others", "UsePointNumberToDefScan"));
                m_keysGear.Version = ini.IniReadValue("Others", "Version");
                m_keysGear.WarnLoadProbe = Convert.ToBoolean(ini.IniReadValue("Others", "WarnLoadProbe"));
                m_keysGear.WarnMovPh9 = Convert.ToBoolean(ini.IniReadValue("Others", "WarnMovPh9"));
                m_keysGear.WarnRotPh9 = Convert.ToBoolean(ini.IniReadValue("Others", "WarnRotPh9"));
                m_keysGear.WarnUsePh9 = Convert.ToBoolean(ini.IniReadValue("Others", "WarnUsePh9"));
                }
                catch (Exception e1)
                {
                    m_keysGear = prevKeysGear;
                    MessageBox.Show(e1.Message, "Import");
                    return;
                }

                // Set to property grid
                this.propertyGrid1.SelectedObject = m_keysGear;

                // Marks the imported values as unsaved even though they may equal the registry
                // contents, so Exit will offer to write them.
                isDirty = true;
            }
        }

        /// <summary>
        /// Each restore hands the grid a fresh clone of the load-time snapshot, so edits made after
        /// a restore never reach the snapshot. The registry and isDirty are left as they are. When
        /// Options was missing at load, this warns even if Update Registry has since created the
        /// key.
        /// </summary>
        private void btnRestore_Click(object sender, EventArgs e)
        {
            if (m_iniKeysGear != null)
            {
                // Replaces the edited object, so any unsaved grid edits and imported values are
                // dropped here.
                m_keysGear = (GearRegistryKeys)m_iniKeysGear.Clone();
                this.propertyGrid1.SelectedObject = m_keysGear;
            }
            else
            {
                MessageBox.Show("The initial registry keys doesn't exist", "Warning");
            }
        }

        /// <summary>
        /// Rereads the registry through the open handle and replaces the grid object, dropping
        /// unsaved edits without asking. The load-time snapshot and isDirty are not changed.
        /// </summary>
        private void btnReadRegistryKeys_Click(object sender, EventArgs e)
        {
            if (m_regKeyGearOption != null)
            {
                m_keysGear = ReadRegistryKeys();
                this.propertyGrid1.SelectedObject = m_keysGear;
            }
            else
            {
                MessageBox.Show("Gear/Option in registry key doesn't exist.", "Warning");
            }
        }

        /// <summary>
        /// Deletes only the Options key. SOLLETIX and Gear remain, so Update Registry can create Options
        /// again. If Gear is missing, pressing OK changes nothing.
        /// </summary>
        private void btnClearAll_Click(object sender, EventArgs e)
        {
            // These keys are opened before the confirmation, so they are opened even when the user
            // cancels.
            RegistryKey regKeyCurrentUser = Registry.CurrentUser;
            RegistryKey regKeySoftware = regKeyCurrentUser.OpenSubKey("Software", true);
            RegistryKey regKeySOLLETIX = regKeySoftware.OpenSubKey("SOLLETIX", true);
            RegistryKey regKeyGear = regKeySOLLETIX == null ? null : regKeySOLLETIX.OpenSubKey("Gear", true);

            // The dialog is always shown, because the null test on regKeyGear is evaluated after
            // the dialog's result.
            if (MessageBox.Show("Press OK when ready to remove all Gear related registry entries", "Clear Gear related registry entries", 
                MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK && regKeyGear != null)
            {
                // Remove key[Options]
                RegistryKey keyOptions = regKeyGear.OpenSubKey("Options", true);
                // DeleteSubKey with no second argument throws when the key is absent, which this
                // check avoids. It also removes only a key that has no subkeys of its own.
                if (keyOptions != null)
                    regKeyGear.DeleteSubKey("Options");

                // The open handle now refers to a deleted key, so it is dropped. Update Registry
                // and Export then return early, and Read Registry shows its warning. m_iniKeysGear
                // is kept, so Restore followed by Update Registry recreates Options with the
                // values from load.
                m_regKeyGearOption = null;
                m_keysGear = null;
                this.propertyGrid1.SelectedObject = null;
            }
        }
    }
}
