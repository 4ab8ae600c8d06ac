/*
 * Keeps the program's options under the current user's registry hive, keeps a recent-files list in
 * a text file, and saves and restores options of the measurement application reached through a
 * PCDLRN.Application object. InitRegistrySetting runs first: it builds the key path, fills the
 * regKeys table and writes a default for every missing name. GetOptionsValue and WriteOptionsValue
 * then read or write single values in an Options subkey of keyMain. GetCurrentRegistrySettings
 * copies the other application's options into fields, and SetCurrentRegistrySettings either
 * overwrites them with a fixed profile or writes those fields back, so the capture has to happen
 * before the restore. The recent-file methods rewrite menu.ini in full on each insert.
 */
using System;
using System.Data;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;
using MagicLibrary;

namespace RalraNor.Gear
{
    public partial class FormMain : Form
    {
        #region RegKeys
        /// <summary>
        /// Makes sure HKCU\Software\SOLLETIX\Gear\Options exists, then loads every option into a new
        /// regKeys table. Any option missing from the registry is written with its default first,
        /// so later reads of these names always find a value. It returns the Gear key, not Options;
        /// GetOptionsValue and WriteOptionsValue open Options beneath it through keyMain.
        /// </summary>
        private RegistryKey InitRegistrySetting()
        {
            regKeys = new Hashtable();

            RegistryKey keyRoot = Registry.CurrentUser;
            // Opened writable because the SOLLETIX, Gear and Options subkeys may have to be created
            // below it.
            RegistryKey rk = keyRoot.OpenSubKey("Software", true);
            RegistryKey k = rk.OpenSubKey("SOLLETIX", true);
            if (k == null)
            {
                k = rk.CreateSubKey("SOLLETIX");
            }

            RegistryKey keyRoot1 = k.OpenSubKey("Gear", true);
            if (keyRoot1 == null)
            {
                keyRoot1 = k.CreateSubKey("Gear");
            }

            RegistryKey key = keyRoot1.OpenSubKey("Options", true);
            if (key == null)
            {
                key = keyRoot1.CreateSubKey("Options");
            }


            #region Options
            //language setting
            object regObj = key.GetValue("Language");
            // Every option from here on follows one pattern: a null from GetValue means the name
            // is absent, so the default is written to the registry and cached, and otherwise the
            // stored value is cached as read. The table is new on each call and each name is added
            // once, so Hashtable.Add never meets a duplicate here.
            if (regObj == null)
            {
                key.SetValue("Language", "English");
                regKeys.Add("Language", "English");
            }
            else
            {
                regKeys.Add("Language", regObj);
            }

            regObj = key.GetValue("Version");
            if (regObj == null)
            {
                key.SetValue("Version", "1.0");
                regKeys.Add("Version", "1.0");
            }
            else
            {
                regKeys.Add("Version", regObj);
            }


            // SetValue stores a bool as its text, so the registry holds "False". On the first run
            // the table caches the bool false, and on later runs it caches the string read back.
            // Code reading regKeys should compare through ToString, as SetCurrentRegistrySettings
            // does for the Warn options.
            regObj = key.GetValue("PCDisVisible");
            if (regObj == null)
            {
                key.SetValue("PCDisVisible", false);
                regKeys.Add("PCDisVisible", false);
            }
            else
            {
                regKeys.Add("PCDisVisible", regObj);
            }

            // Numeric options are kept as strings, for example "1.0" and "2", so any reader has to
            // parse them.
            regObj = key.GetValue("PrehitDistance");
            if (regObj == null)
            {
                key.SetValue("PrehitDistance", "1.0");
                regKeys.Add("PrehitDistance", "1.0");
            }
            else
            {
                regKeys.Add("PrehitDistance", regObj);
            }

            regObj = key.GetValue("RetractDistance");
            if (regObj == null)
            {
                key.SetValue("RetractDistance", "1.0");
                regKeys.Add("RetractDistance", "1.0");
            }
            else
            {
                regKeys.Add("RetractDistance", regObj);
            }

            regObj = key.GetValue("TouchSpeed");
            if (regObj == null)
            {
                key.SetValue("TouchSpeed", "2");
                regKeys.Add("TouchSpeed", "2");
            }
            else
            {
                regKeys.Add("TouchSpeed", regObj);
            }

            regObj = key.GetValue("MoveSpeed");
            if (regObj == null)
            {
                key.SetValue("MoveSpeed", "50");
                regKeys.Add("MoveSpeed", "50");
            }
            else
            {
                regKeys.Add("MoveSpeed", regObj);
            }

            regObj = key.GetValue("ClearDistance");
            if (regObj == null)
            {
                key.SetValue("ClearDistance", "10.0");
                regKeys.Add("ClearDistance", "10.0");
            }
            else
            {
                regKeys.Add("ClearDistance", regObj);
            }

            regObj = key.GetValue("ClearHeight");
            if (regObj == null)
            {
                key.SetValue("ClearHeight", "50.0");
                regKeys.Add("ClearHeight", "50.0");
            }
            else
            {
                regKeys.Add("ClearHeight", regObj);
            }

            regObj = key.GetValue("PointDensity");
            if (regObj == null)
            {
                key.SetValue("PointDensity", "2");
                regKeys.Add("PointDensity", "2");
            }
            else
            {
                regKeys.Add("PointDensity", regObj);
            }

            regObj = key.GetValue("ScanSpeed");
            if (regObj == null)
            {
                key.SetValue("ScanSpeed", "10");
                regKeys.Add("ScanSpeed", "10");
            }
            else
            {
                regKeys.Add("ScanSpeed", regObj);
            }

            // These window flags use the same bool default as PCDisVisible, so their cached type
            // also depends on whether the value was just created.
            regObj = key.GetValue("SubWindowMaximized");
            if (regObj == null)
            {
                key.SetValue("SubWindowMaximized", true);
                regKeys.Add("SubWindowMaximized", true);
            }
            else
            {
                regKeys.Add("SubWindowMaximized", regObj);
            }

            regObj = key.GetValue("ShowSplashWindow");
            if (regObj == null)
            {
                key.SetValue("ShowSplashWindow", true);
                regKeys.Add("ShowSplashWindow", true);
            }
            else
            {
                regKeys.Add("ShowSplashWindow", regObj);
            }

            regObj = key.GetValue("ShowToolbar");
            if (regObj == null)
            {
                key.SetValue("ShowToolbar", true);
                regKeys.Add("ShowToolbar", true);
            }
            else
            {
                regKeys.Add("ShowToolbar", regObj);
            }

            regObj = key.GetValue("ShowStatusbar");
            if (regObj == null)
            {
                key.SetValue("ShowStatusbar", true);
                regKeys.Add("ShowStatusbar", true);
            }
            else
            {
                regKeys.Add("ShowStatusbar", regObj);
            }

            regObj = key.GetValue("ShowStatusWindow");
            if (regObj == null)
            {
                key.SetValue("ShowStatusWindow", true);
                regKeys.Add("ShowStatusWindow", true);
            }
            else
            {
                regKeys.Add("ShowStatusWindow", regObj);
            }

            regObj = key.GetValue("ShowParametersWindow");
            if (regObj == null)
            {
                key.SetValue("ShowParametersWindow", true);
                regKeys.Add("ShowParametersWindow", true);
            }
            else
            {
                regKeys.Add("ShowParametersWindow", regObj);
            }

            // With no stored folder, the default is the data path with "Gear Data" appended
            // directly. Both folders are created only when the data path itself does not exist
            // yet.
            regObj = key.GetValue("DefWorkingFolder");
            if (regObj == null)
            {
                string def = SOLLETIXPath.GetSystemVisibleDataPath();
                if (!SOLLETIXPath.Exists(def))
                {
                    SOLLETIXPath.Create(def);
                    SOLLETIXPath.Create(def + "Gear Data");
                }
                key.SetValue("DefWorkingFolder", def + "Gear Data"); 
                regKeys.Add("DefWorkingFolder", def + "Gear Data"); 
            }

            else
            {
                // A stored folder that has since been deleted is recreated, so later file writes
                // into it find a directory.
                regKeys.Add("DefWorkingFolder", regObj);
                if (!System.IO.Directory.Exists(regObj.ToString()))
                {
                    System.IO.Directory.CreateDirectory(regObj.ToString());
                }
            }

            // The default log file sits directly in the data path. Only the folder is created
            // here, not the file.
            regObj = key.GetValue("LogFileName");
            if (regObj == null)
            {
                string def = SOLLETIXPath.GetSystemVisibleDataPath();
                if (!SOLLETIXPath.Exists(def))
                {
                    SOLLETIXPath.Create(def);
                }
                key.SetValue("LogFileName", def + "GearLog.txt");
                regKeys.Add("LogFileName", def + "GearLog.txt");
            }

            
            else
            {
                regKeys.Add("LogFileName", regObj);
                // Only the folder part of the stored log path, as SOLLETIXPath.GetPathName returns
                // it, is checked and created.
                if (!System.IO.Directory.Exists(SOLLETIXPath.GetPathName(regObj.ToString())))
                {
                    System.IO.Directory.CreateDirectory(SOLLETIXPath.GetPathName(regObj.ToString()));
                }
            }

            // The Warn options are stored as the strings "True" or "False".
            // SetCurrentRegistrySettings lowercases them and turns "true" into 0 and anything else
            // into 1.
            regObj = key.GetValue("WarnRotPh9");
            if (regObj == null)
            {
                key.SetValue("WarnRotPh9", "True");
                regKeys.Add("WarnRotPh9", "True");
            }
            else
            {
                regKeys.Add("WarnRotPh9", regObj);
            }

            regObj = key.GetValue("WarnMovPh9");
            if (regObj == null)
            {
                key.SetValue("WarnMovPh9", "True");
                regKeys.Add("WarnMovPh9", "True");
            }
            else
            {
                regKeys.Add("WarnMovPh9", regObj);
            }

            regObj = key.GetValue("WarnUsePh9");
            if (regObj == null)
            {
                key.SetValue("WarnUsePh9", "True");
                regKeys.Add("WarnUsePh9", "True");
            }
            else
            {
                regKeys.Add("WarnUsePh9", regObj);
            }

            regObj = key.GetValue("WarnLoadProbe");
            if (regObj == null)
            {
                key.SetValue("WarnLoadProbe", "True");
                regKeys.Add("WarnLoadProbe", "True");
            }
            else
            {
                regKeys.Add("WarnLoadProbe", regObj);
            }

            regObj = key.GetValue("UsePointNumberToDefScan");
            if (regObj == null)
            {
                key.SetValue("UsePointNumberToDefScan", "False");
                regKeys.Add("UsePointNumberToDefScan", "False");
            }
            else
            {
                regKeys.Add("UsePointNumberToDefScan", regObj);
            }


            regObj = key.GetValue("AutoSaveMeasuredData");
            if (regObj == null)
            {
                key.SetValue("AutoSaveMeasuredData", "False");
                regKeys.Add("AutoSaveMeasuredData", "False");
            }
            else
            {
                regKeys.Add("AutoSaveMeasuredData", regObj);
            }

            regObj = key.GetValue("DisplayAdjacentPitError");
            if (regObj == null)
            {
                key.SetValue("DisplayAdjacentPitError", "True");
                regKeys.Add("DisplayAdjacentPitError", "True");
            }
            else
            {
                regKeys.Add("DisplayAdjacentPitError", regObj);
            }

            regObj = key.GetValue("InvisiblePcdmisWhileTransferingData");
            if (regObj == null)
            {
                key.SetValue("InvisiblePcdmisWhileTransferingData", "False");
                regKeys.Add("InvisiblePcdmisWhileTransferingData", "False");
            }
            else
            {
                regKeys.Add("InvisiblePcdmisWhileTransferingData", regObj);
            }

            regObj = key.GetValue("InvisiblePcdmisWhileCreatingPP");
            if (regObj == null)
            {
                key.SetValue("InvisiblePcdmisWhileCreatingPP", "False");
                regKeys.Add("InvisiblePcdmisWhileCreatingPP", "False");
            }
            else
            {
                regKeys.Add("InvisiblePcdmisWhileCreatingPP", regObj);
            }

            regObj = key.GetValue("PageSize");
            if (regObj == null)
            {
                key.SetValue("PageSize", "A4");
                regKeys.Add("PageSize", "A4");
            }
            else
            {
                regKeys.Add("PageSize", regObj);
            }

            regObj = key.GetValue("PageOrientation");
            if (regObj == null)
            {
                key.SetValue("PageOrientation", "Portrait");
                regKeys.Add("PageOrientation", "Portrait");
            }
            else
            {
                regKeys.Add("PageOrientation", regObj);
            }

            // Page dimensions and margins are cached as strings exactly as written, for later
            // parsing.
            regObj = key.GetValue("PageWidth");
            if (regObj == null)
            {
                key.SetValue("PageWidth", "210.2241");
                regKeys.Add("PageWidth", "210.2241");
            }
            else
            {
                regKeys.Add("PageWidth", regObj);
            }

            regObj = key.GetValue("PageHeight");
            if (regObj == null)
            {
                key.SetValue("PageHeight", "297.3018");
                regKeys.Add("PageHeight", "297.3018");
            }
            else
            {
                regKeys.Add("PageHeight", regObj);
            }

            regObj = key.GetValue("PageMarginLeft");
            if (regObj == null)
            {
                key.SetValue("PageMarginLeft", "17");
                regKeys.Add("PageMarginLeft", "17");
            }
            else
            {
                regKeys.Add("PageMarginLeft", regObj);
            }

            regObj = key.GetValue("PageMarginTop");
            if (regObj == null)
            {
                key.SetValue("PageMarginTop", "12");
                regKeys.Add("PageMarginTop", "12");
            }
            else
            {
                regKeys.Add("PageMarginTop", regObj);
            }

            regObj = key.GetValue("PageMarginRight");
            if (regObj == null)
            {
                key.SetValue("PageMarginRight", "15");
                regKeys.Add("PageMarginRight", "15");
            }
            else
            {
                regKeys.Add("PageMarginRight", regObj);
            }

            regObj = key.GetValue("PageMarginBottom");
            if (regObj == null)
            {
                key.SetValue("PageMarginBottom", "9");
                regKeys.Add("PageMarginBottom", "9");
            }
            else
            {
                regKeys.Add("PageMarginBottom", regObj);
            }

            regObj = key.GetValue("OutputFileType");
            if (regObj == null)
            {
                key.SetValue("OutputFileType", "pdf");
                regKeys.Add("OutputFileType", "pdf");
            }
            else
            {
                regKeys.Add("OutputFileType", regObj);
            }

            regObj = key.GetValue("AllowOutputToFile");
            if (regObj == null)
            {
                key.SetValue("AllowOutputToFile", "False");
                regKeys.Add("AllowOutputToFile", "False");
            }
            else
            {
                regKeys.Add("AllowOutputToFile", regObj);
            }

            regObj = key.GetValue("AllowOutputToPrinter");
            if (regObj == null)
            {
                key.SetValue("AllowOutputToPrinter", "False");
                regKeys.Add("AllowOutputToPrinter", "False");
            }
            else
            {
                regKeys.Add("AllowOutputToPrinter", regObj);
            }

            // The printer name defaults to an empty string, so a read returns "" rather than null.
            regObj = key.GetValue("LocalPrinterName");
            if (regObj == null)
            {
                key.SetValue("LocalPrinterName", "");
                regKeys.Add("LocalPrinterName", "");
            }
            else
            {
                regKeys.Add("LocalPrinterName", regObj);
            }

            // OutputPath gets the same default folder, and the same creation rule, as
            // DefWorkingFolder.
            regObj = key.GetValue("OutputPath");
            if (regObj == null)
            {
                string def = SOLLETIXPath.GetSystemVisibleDataPath();
                if (!SOLLETIXPath.Exists(def))
                {
                    SOLLETIXPath.Create(def);
                    SOLLETIXPath.Create(def + "Gear Data");
                }
                key.SetValue("OutputPath", def + "Gear Data"); 
                regKeys.Add("OutputPath", def + "Gear Data");
            }
            else
            {
                regKeys.Add("OutputPath", regObj);
                if (!System.IO.Directory.Exists(regObj.ToString()))
                {
                    System.IO.Directory.CreateDirectory(regObj.ToString());
                }
            }

            regObj = key.GetValue("FileNamingRule");
            if (regObj == null)
            {
                key.SetValue("FileNamingRule", "0");
                regKeys.Add("FileNamingRule", "0");
            }
            else
            {
                regKeys.Add("FileNamingRule", regObj);
            }

            regObj = key.GetValue("FixedFileName");
            if (regObj == null)
            {
                key.SetValue("FixedFileName", "Untitled");
                regKeys.Add("FixedFileName", "Untitled");
            }
            else
            {
                regKeys.Add("FixedFileName", regObj);
            }

            regObj = key.GetValue("FileNamePostfix1");
            if (regObj == null)
            {
                key.SetValue("FileNamePostfix1", "0");
                regKeys.Add("FileNamePostfix1", "0");
            }
            else
            {
                regKeys.Add("FileNamePostfix1", regObj);
            }

            regObj = key.GetValue("FileNamePostfix2");
            if (regObj == null)
            {
                key.SetValue("FileNamePostfix2", "0");
                regKeys.Add("FileNamePostfix2", "0");
            }
            else
            {
                regKeys.Add("FileNamePostfix2", regObj);
            }

            // LastContainerFile also starts empty, so a caller cannot tell a first run from a
            // cleared value by this entry.
            regObj = key.GetValue("LastContainerFile");
            if (regObj == null)
            {
                key.SetValue("LastContainerFile", "");
                regKeys.Add("LastContainerFile", "");
            }
            else
            {
                regKeys.Add("LastContainerFile", regObj);
            }

            regObj = key.GetValue("LastOperatorMode");
            if (regObj == null)
            {
                key.SetValue("LastOperatorMode", "False");
                regKeys.Add("LastOperatorMode", "False");
            }
            else
            {
                regKeys.Add("LastOperatorMode", regObj);
            }

            regObj = key.GetValue("LastSelectedGearType");
            if (regObj == null)
            {
                key.SetValue("LastSelectedGearType", "1");
                regKeys.Add("LastSelectedGearType", "1");
            }
            else
            {
                regKeys.Add("LastSelectedGearType", regObj);
            }

            regObj = key.GetValue("InvoluteRegionInputType");
            if (regObj == null)
            {
                key.SetValue("InvoluteRegionInputType", "0");
                regKeys.Add("InvoluteRegionInputType", "0");
            }
            else
            {
                regKeys.Add("InvoluteRegionInputType", regObj);
            }

            regObj = key.GetValue("CustomBuildNumber");
            if (regObj == null)
            {
                key.SetValue("CustomBuildNumber", "0");
                regKeys.Add("CustomBuildNumber", "0");
            }
            else
            {
                regKeys.Add("CustomBuildNumber", regObj);
            }

            regObj = key.GetValue("DisplayCurrentToothNumberInPcdmisReadoutWindow");
            if (regObj == null)
            {
                key.SetValue("DisplayCurrentToothNumberInPcdmisReadoutWindow", "False");
                regKeys.Add("DisplayCurrentToothNumberInPcdmisReadoutWindow", "False");
            }
            else
            {
                regKeys.Add("DisplayCurrentToothNumberInPcdmisReadoutWindow", regObj);
            }
            #endregion

            // The Gear key is returned, not Options; the intermediate keys opened above are not
            // kept.
            return keyRoot1;
        }

        /// <summary>
        /// Reads one option straight from the registry, not from the regKeys cache, so it sees
        /// values written by WriteOptionsValue after startup. It returns null when the Options
        /// subkey is missing or the name is absent. The cast expects a string value, which all
        /// defaults written above become.
        /// </summary>
        private string GetOptionsValue(string keyName)
        {
            string keyValue = "";
            RegistryKey regKey;

            // Opened read-only on each call; nothing here stays open for reuse.
            regKey = keyMain.OpenSubKey("Options");
            if (regKey != null)
                keyValue = (string)regKey.GetValue(keyName);
            else
                return null;
            return keyValue;
        }

        /// <summary>
        /// Writes one option as a string into Options under keyMain, returning false only when that
        /// subkey cannot be opened. The regKeys table is not updated, so values cached at startup
        /// stay as they were until InitRegistrySetting runs again.
        /// </summary>
        public bool WriteOptionsValue(string keyName, string keyValue)
        {
            RegistryKey regKey;

            regKey = keyMain.OpenSubKey("Options", true);
            if (regKey != null)
            {
                regKey.SetValue(keyName, keyValue);
                return true;
            }
            return false;
        }

        /// <summary>
        /// With NewSetting true, a fixed profile is written into the application's registry options
        /// and settings object. With false, the fields previously filled by
        /// GetCurrentRegistrySettings are written back. A null pcdApp does nothing in either case.
        /// </summary>
        public void SetCurrentRegistrySettings(PCDLRN.Application pcdApp, bool NewSetting)
        {
            if (pcdApp != null)
            {
                if (NewSetting)
                {
                    // The fixed profile is mostly zeros that turn prompts and automatic behaviour
                    // off, with AutoAdjustPh9 set to 1 and Ph9WarnDelta set to 360.0.
                    pcdApp.WriteRegistryInt("Option", "AutoAdjustPh9", 1);
                    pcdApp.WriteRegistryInt("Option", "ShowStartupDialog", 0);
                    pcdApp.WriteRegistryInt("Option", "ResetGlobalsWhenBranching", 0);
                    pcdApp.WriteRegistryInt("Option", "WarnLoadProbe", 0);
                    pcdApp.WriteRegistryInt("Option", "WarnOkMovPh9", 0);
                    pcdApp.WriteRegistryInt("Option", "WarnOkRotPh9", 0);
                    pcdApp.WriteRegistryInt("Option", "WarnOkUsePh9", 0);
                    pcdApp.WriteRegistryInt("Option", "WarnNoSavePrg", 0);
                    pcdApp.WriteRegistryInt("Option", "WarnOverwritingAlignment", 0);

                    pcdApp.WriteRegistryDouble("Option", "Ph9WarnDelta", 360.0);
                    pcdApp.WriteRegistryDouble("AutoFeatures", "PTP_AutoMoveDistance", 0);
                    pcdApp.WriteRegistryInt("AutoFeatures", "PTP_AutoMove", 0);

                    pcdApp.WriteRegistryInt("Option", "AutoDim", 0);

                    pcdApp.WriteRegistryInt("Option", "TextBoxMaximumActive", 0);

                    // and assign the values to the case settings object, not just the registry
                    //
                    pcdApplicationSettings = pcdApp.ApplicationSettings;
                    // pcdApplicationSettings is fetched again only in this branch. The restore
                    // branch below reuses whatever object the field already holds.
                    if (pcdApplicationSettings != null)
                    {
                        object obj;
                        string str;
                        
                        // The warning flags come from this program's own options, not from the
                        // fixed profile. For example, a cached "True" (string or bool) becomes
                        // "true", which gives 0, and "False" gives 1.
                        obj = regKeys["WarnRotPh9"];
                        str = obj.ToString();
                        str = str.ToLower();
                        pcdApplicationSettings.WarnOkRotPh9 = (str == "true" ? 0 : 1);

                        obj = regKeys["WarnMovPh9"];
                        str = obj.ToString();
                        str = str.ToLower();
                        pcdApplicationSettings.WarnOkMovPh9 = (str == "true" ? 0 : 1);

                        obj = regKeys["WarnUsePh9"];
                        str = obj.ToString();
                        str = str.ToLower();

                        // WarnOKUsePh9 is set only when PcdVersion is above 4.2, for example 4.3.
                        // At 4.2 or below, the lowercased string is computed but not used.
                        if(PcdVersion > 4.2)
                            pcdApplicationSettings.WarnOKUsePh9 = (str == "true" ? 0 : 1); 

                    }

                    // The mask starts from searchOrder as captured by GetCurrentRegistrySettings,
                    // clears bits 0x1, 0x4, 0x8 and 0x20, and sets 0x10 and 0x2. Any other bits
                    // pass through. For example, 63 (0x3F) becomes 18 (0x12), and 0 also becomes
                    // 18.
                    int optionDefaultAlignSearchOrder = searchOrder;
                    optionDefaultAlignSearchOrder &= ~(0x1);
                    optionDefaultAlignSearchOrder &= ~(0x4);
                    optionDefaultAlignSearchOrder &= ~(0x8);
                    optionDefaultAlignSearchOrder &= ~(0x20);
                    optionDefaultAlignSearchOrder |= (0x10);
                    optionDefaultAlignSearchOrder |= (0x2);
                    pcdApp.WriteRegistryInt("Option", "SearchOrder", optionDefaultAlignSearchOrder);

                    // All three search and default directories point to DefaultGearPath while the
                    // profile is active.
                    pcdApp.WriteRegistryString("Option", "LoadProbeUserSearchDirectory", DefaultGearPath);
                    pcdApp.WriteRegistryString("Option", "RecallAlignUserSearchDirectory", DefaultGearPath);
                    pcdApp.WriteRegistryString("Option", "DefaultPartProgram", DefaultGearPath);

                    pcdApp.WriteRegistryInt("Option", "OptionPrintToPrinter", 0);
                    pcdApp.WriteRegistryInt("Option", "OptionPrintToFile", 0);
                    pcdApp.WriteRegistryInt("Option", "OptionPrintToPDFFile", 0);
                }
                else
                {
                    // Restores the values captured earlier. If GetCurrentRegistrySettings was
                    // never called, the fields still hold whatever they held before.
                    pcdApp.WriteRegistryInt("Option", "AutoAdjustPh9", AutoPh9);
                    pcdApp.WriteRegistryInt("Option", "ShowStartupDialog", showSDlg);
                    pcdApp.WriteRegistryInt("Option", "ResetGlobalsWhenBranching", resetGs);
                    pcdApp.WriteRegistryInt("Option", "WarnLoadProbe", LoadPrb);
                    pcdApp.WriteRegistryInt("Option", "WarnOkMovPh9", MovPh9);
                    pcdApp.WriteRegistryInt("Option", "WarnOkRotPh9", RotPh9);
                    pcdApp.WriteRegistryInt("Option", "WarnOkUsePh9", UsePh9);
                    pcdApp.WriteRegistryInt("Option", "WarnNoSavePrg", SavPrg);
                    pcdApp.WriteRegistryInt("Option", "WarnOverwritingAlignment", OWAlign);
                    pcdApp.WriteRegistryInt("Option", "SearchOrder",searchOrder);
                    pcdApp.WriteRegistryInt("Option", "AutoDim", AutoDim);
                    pcdApp.WriteRegistryInt("Option", "TextBoxMaximumActive", TextBoxMaximumActive);

                    pcdApp.WriteRegistryDouble("Option", "Ph9WarnDelta", Ph9WarnDelta);
                    pcdApp.WriteRegistryDouble("AutoFeatures", "PTP_AutoMoveDistance", PTPAutoMoveDistance);
                    pcdApp.WriteRegistryInt("AutoFeatures", "PTP_AutoMove", PTPAutoMove);
                    
                    // and assign the values to the case settings object, not just the registry
                    //
                    if (pcdApplicationSettings != null)
                    {
                        // The settings object gets the same restored values, with the same version
                        // gate on WarnOKUsePh9.
                        pcdApplicationSettings.WarnOkRotPh9 = RotPh9;
                        pcdApplicationSettings.WarnOkMovPh9 = MovPh9;
                        if (PcdVersion > 4.2) 
                            pcdApplicationSettings.WarnOKUsePh9 = UsePh9;
                    }

                    pcdApp.WriteRegistryString("Option", "LoadProbeUserSearchDirectory", DefProbePath);
                    pcdApp.WriteRegistryString("Option", "RecallAlignUserSearchDirectory", DefAlignPath);
                    pcdApp.WriteRegistryString("Option", "DefaultPartProgram", DefProgPath);

                    pcdApp.WriteRegistryInt("Option", "OptionPrintToPrinter", PrintToPrinter);
                    pcdApp.WriteRegistryInt("Option", "OptionPrintToFile", PrintToFile);
                    pcdApp.WriteRegistryInt("Option", "OptionPrintToPDFFile", PrintToFilePDF);

                }
            }
        }

        /// <summary>
        /// Captures the application's current options into fields so a later
        /// SetCurrentRegistrySettings with NewSetting false can put them back. Missing integer and
        /// double entries read as 0, and missing strings read as "". A null pcdApp leaves every
        /// field unchanged.
        /// </summary>
        public void GetCurrentRegistrySettings(PCDLRN.Application pcdApp)
        {
            if (pcdApp != null)
            {
                 AutoPh9 = pcdApp.GetRegistryInt("Option", "AutoAdjustPh9", 0);
                showSDlg = pcdApp.GetRegistryInt("Option", "ShowStartupDialog", 0);
                resetGs = pcdApp.GetRegistryInt("Option", "ResetGlobalsWhenBranching", 0);
                 LoadPrb = pcdApp.GetRegistryInt("Option", "WarnLoadProbe", 0);
                 MovPh9 = pcdApp.GetRegistryInt("Option", "WarnOkMovPh9", 0);
                 RotPh9 = pcdApp.GetRegistryInt("Option", "WarnOkRotPh9", 0);
                 UsePh9 = pcdApp.GetRegistryInt("Option", "WarnOkUsePh9", 0);
                 SavPrg = pcdApp.GetRegistryInt("Option", "WarnNoSavePrg", 0);
                 OWAlign = pcdApp.GetRegistryInt("Option", "WarnOverwritingAlignment", 0);
                searchOrder = pcdApp.GetRegistryInt("Option", "SearchOrder", 0);
                 AutoDim = pcdApp.GetRegistryInt("Option", "AutoDim", 0);
                    
                Ph9WarnDelta = pcdApp.GetRegistryDouble("Option", "Ph9WarnDelta", 0.0);

                TextBoxMaximumActive = pcdApp.GetRegistryInt("Option", "TextBoxMaximumActive", 0);

                PTPAutoMove = pcdApp.GetRegistryInt("AutoFeatures", "PTP_AutoMove", 0);
                PTPAutoMoveDistance = pcdApp.GetRegistryDouble("AutoFeatures", "PTP_AutoMoveDistance", 0.0);

                // prefer the settings object values over the registry values
                // 
                if (pcdApplicationSettings != null)
                {
                    MovPh9 = pcdApplicationSettings.WarnOkMovPh9;
                    RotPh9 = pcdApplicationSettings.WarnOkRotPh9;
                    if (PcdVersion > 4.2)
                        UsePh9 = pcdApplicationSettings.WarnOKUsePh9;
                }

                // The three directory strings are read after the settings-object override and are
                // separate from it.
                DefProbePath = pcdApp.GetRegistryString("Option", "LoadProbeUserSearchDirectory", "");
                DefAlignPath = pcdApp.GetRegistryString("Option", "RecallAlignUserSearchDirectory", "");
                DefProgPath = pcdApp.GetRegistryString("Option", "DefaultPartProgram", "");
                PrintToPrinter = pcdApp.GetRegistryInt("Option", "OptionPrintToPrinter", 0);
                PrintToFile = pcdApp.GetRegistryInt("Option", "OptionPrintToFile", 0);
                PrintToFilePDF = pcdApp.GetRegistryInt("Option", "OptionPrintToPDFFile", 0);

                // The paths are stored uppercased, so a later restore writes them back in upper
                // case rather than in their original casing.
                DefProbePath = DefProbePath.ToUpper();
                DefAlignPath = DefAlignPath.ToUpper();
                DefProgPath = DefProgPath.ToUpper();
            }
        }
        #endregion

        #region MRU - Recent file list related

        /// <summary>
        /// Moves or adds a file name to the end of the recent list in menu.ini, so the last line is
        /// always the most recent entry. Nothing here limits how many lines the list holds. Any
        /// exception is only logged, and only when bCreateLogFile is set.
        /// </summary>
        public void InsertFileToRecentList(string strFileName)
        {
            try
            {
                ArrayList strList = new ArrayList();
                // With no menu.ini yet, the list is just the new name, and writing it creates the
                // file.
                if (!System.IO.File.Exists(SOLLETIXPath.GetSystemVisibleDataPath() + "menu.ini"))
                {
                    strList.Add(strFileName);
                    WriteStringListToRecentFiles(strList);
                }
                else
                {
                    // A null result means the read failed and was logged. In that case nothing is
                    // written, and the existing file is left as it was.
                    ArrayList fList = ReadRecentFileToStringList(strFileName);
                    if (fList != null)
                    {
                        for (int i = 0; i < fList.Count; i++)
                        {
                            string strRecentFile = (string)fList[i];
                            // Entries matching the new name after trimming and uppercasing are
                            // dropped. For example, " c:\a.prg" and "C:\A.PRG" count as the same
                            // file, which keeps one copy.
                            if (strRecentFile.Trim().ToUpper() != strFileName.Trim().ToUpper())
                                strList.Add(strRecentFile);
                        }

                        // The name is appended exactly as passed in, untrimmed, after all the kept
                        // older entries.
                        strList.Add(strFileName);
                        WriteStringListToRecentFiles(strList);
                    }
                }
            }
            catch (Exception ex)
            {
                if(bCreateLogFile)
                    logWriter.WriteLine("EXCEPTION ERROR in InsertFileToRecentList: " + ex.Message);
            }
        }

        /// <summary>
        /// Returns every line of menu.ini in file order, empty lines included, or null after
        /// logging when opening or reading fails.
        /// </summary>
        private ArrayList ReadRecentFileToStringList(string strFileName)
        {
            try
            {
                StreamReader newStreamReader = new StreamReader(SOLLETIXPath.GetSystemVisibleDataPath() + "menu.ini");
                ArrayList alist = new ArrayList();
                // Peek returns -1 at end of file, which ends the loop after the last line.
                while (newStreamReader.Peek() >= 0)
                {
                    alist.Add(newStreamReader.ReadLine());
                }
                newStreamReader.Close();
                return alist;
            }
            catch (Exception ex)
            {
                if(bCreateLogFile)
                    logWriter.WriteLine("EXCEPTION ERROR in ReadRecentFileToStringList: " + ex.Message);
                return null;
            }

        }

        /// <summary>
        /// Replaces menu.ini with the given list, one entry per line. The false argument truncates
        /// instead of appending, so the file always matches the list exactly. Failures are logged
        /// when bCreateLogFile is set and otherwise ignored.
        /// </summary>
        private void WriteStringListToRecentFiles(ArrayList FileList)
        {
            try
            {
                StreamWriter newStreamWriter = new StreamWriter(SOLLETIXPath.GetSystemVisibleDataPath() + "menu.ini", false);

                for (int i = 0; i < FileList.Count; i++)
                {
                    newStreamWriter.WriteLine((string)FileList[i]);
                }

                // Flush pushes buffered lines to the file before the writer is closed.
                newStreamWriter.Flush();

                newStreamWriter.Close();
            }
            catch (Exception ex)
            {
                if(bCreateLogFile)
                    logWriter.WriteLine("EXCEPTION ERROR in WriteStringListToRecentFiles: " + ex.Message);
            }
        }
        #endregion

    }

}
