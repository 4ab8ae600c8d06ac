/*
 * Holds one flat set of application settings: output file naming, printer and report page layout,
 * motion and scan defaults, display flags, language, last-run state and warning switches. Each
 * setting is a plain get/set property over a private field, and Clone builds a separate copy.
 * System.ComponentModel attributes on most properties give a grouping category, a display label
 * and a description to any property browser that reads them, such as the WinForms PropertyGrid. No
 * setter validates or triggers anything, so calls can come in any order. The one coupling is that
 * Clone must copy each property by hand.
 */
namespace CytaVik.Gear.RegistryEditor
{
    using System;

    /// <summary>
    /// The class has only the implicit constructor, so the field initializers below set every
    /// default that a new instance or a fresh clone starts from.
    /// </summary>
    public class GearRegistryKeys : ICloneable
    {
        /// <summary>
        /// String fields here start as "", so a new instance returns empty strings rather than
        /// null. Nothing stops a caller from assigning null later.
        /// </summary>
        private string defWorkingFolder = "";
        private bool displayAdjacentPitError;
        private int fileNamePostfix1;
        private int fileNamePostfix2;
        /// <summary>
        /// With no initializer this takes the enum's zero value, Languages.English, which is the
        /// first declared member.
        /// </summary>
        private Languages language;
        /// <summary>
        /// Unlike the other string fields this has no initializer, so LastContainerFile returns
        /// null on a new instance and on a clone of one where it was never set.
        /// </summary>
        private string lastContainerFile;
        /// <summary>
        /// Starts at 1 rather than 0. The class gives the number no meaning and accepts any int.
        /// </summary>
        private int fileNamingRule = 1;
        private string fixedFileName = "";
        private string outputFileType = "";
        private string outputPath = "";
        /// <summary>
        /// Numeric fields without an initializer, including page size and margins, start at 0.0.
        /// Nothing here records their units.
        /// </summary>
        private double pageHeight;
        private double pageMarginBottom;
        private double pageMarginLeft;
        private double pageMarginRight;
        private double pageMarginTop;
        private string pageOrientation = "";
        private string pageSize = "";
        private double pageWidth;
        /// <summary>
        /// Defaults to false, while the two Invisible... flags below default to true. The class
        /// does nothing to keep them consistent.
        /// </summary>
        private bool pCDisVisible;
        private string localPrinterName = "";
        private double clearDistance;
        private double clearHeight;
        private double pointDensity;
        private double prehitDistance;
        private double retractDistance;
        private double scanSpeed;
        /// <summary>
        /// MoveSpeed and TouchSpeed default to 50, while ScanSpeed, PointDensity and the distances
        /// default to 0. A new instance therefore has nonzero move and touch speeds but zero scan
        /// settings.
        /// </summary>
        private double moveSpeed = 50;
        private double touchSpeed = 50;
        /// <summary>
        /// These two and the five Show... flags default to true. Every other bool field defaults to
        /// false.
        /// </summary>
        private bool invisiblePcdmisWhileCreatingPP = true;
        private bool invisiblePcdmisWhileTransferingData = true;
        private bool autoSaveMeasuredData;
        private bool showParametersWindow = true;
        private bool showSplashWindow = true;
        private bool showStatusbar = true;
        private bool showStatusWindow = true;
        private bool showToolbar = true;
        private bool usePointNumberToDefScan;
        private string version = "";
        private bool warnLoadProbe;
        private bool warnMovPh9;
        private bool warnRotPh9;
        private bool warnUsePh9;
        private string logFileName = "";
        /// <summary>
        /// This backs the LastOperatorMode property, and the field and property names differ, so
        /// search for both when renaming.
        /// </summary>
        private bool lastOperMode;
        private bool allowOutputToFile;
        private bool allowOutputToPrinter;
        private bool displayCurrentToothNumberInPcdmisReadoutWindow;

        /// <summary>
        /// Category, DisplayName and Description are metadata for property browsers such as the
        /// PropertyGrid. The order of the three has no effect, and none of them changes how the
        /// property behaves at runtime.
        /// </summary>
        [System.ComponentModel.Category("Output Parameters"), System.ComponentModel.Description("Allow to output report to file automatically"), System.ComponentModel.DisplayName("AllowOutputToFile")]
        public bool AllowOutputToFile
        {
            get
            {
                return this.allowOutputToFile;
            }
            set
            {
                this.allowOutputToFile = value;
            }
        }

        /// <summary>
        /// This is independent of AllowOutputToFile. Both default to false, so any of the four
        /// combinations can be stored.
        /// </summary>
        [System.ComponentModel.Category("Output Parameters"), System.ComponentModel.DisplayName("AllowOutputToPrinter"), System.ComponentModel.Description("Allow to output report to printer automatically")]
        public bool AllowOutputToPrinter
        {
            get
            {
                return this.allowOutputToPrinter;
            }
            set
            {
                this.allowOutputToPrinter = value;
            }
        }

        /// <summary>
        /// Any int is stored, including negatives and zero. How the two postfix numbers become part
        /// of a file name is left to the code that reads them.
        /// </summary>
        [System.ComponentModel.Category("Output Parameters"), System.ComponentModel.DisplayName("FileNamePostfix1"), System.ComponentModel.Description("The Postfix 1 of File Name ")]
        public int FileNamePostfix1
        {
            get
            {
                return this.fileNamePostfix1;
            }
            set
            {
                this.fileNamePostfix1 = value;
            }
        }

        /// <summary>
        /// Same as FileNamePostfix1: it defaults to 0 and is stored unchecked.
        /// </summary>
        [System.ComponentModel.Description("The Postfix 2 of File Name "), System.ComponentModel.DisplayName("FileNamePostfix2"), System.ComponentModel.Category("Output Parameters")]
        public int FileNamePostfix2
        {
            get
            {
                return this.fileNamePostfix2;
            }
            set
            {
                this.fileNamePostfix2 = value;
            }
        }

        /// <summary>
        /// Defaults to 1 from the field initializer. Out-of-range numbers are stored without
        /// complaint.
        /// </summary>
        [System.ComponentModel.Category("Output Parameters"), System.ComponentModel.DisplayName("FileNamingRule"), System.ComponentModel.Description("File Naming Rule")]
        public int FileNamingRule
        {
            get
            {
                return this.fileNamingRule;
            }
            set
            {
                this.fileNamingRule = value;
            }
        }

        /// <summary>
        /// Stored as given. Null is accepted and returned unchanged.
        /// </summary>
        [System.ComponentModel.DisplayName("FixedFileName"), System.ComponentModel.Category("Output Parameters"), System.ComponentModel.Description("The Specified File Name")]
        public string FixedFileName
        {
            get
            {
                return this.fixedFileName;
            }
            set
            {
                this.fixedFileName = value;
            }
        }

        /// <summary>
        /// A free-form string defaulting to "". No list of allowed types is enforced here.
        /// </summary>
        [System.ComponentModel.Description("The Output File Type"), System.ComponentModel.Category("Output Parameters"), System.ComponentModel.DisplayName("OutputFileType")]
        public string OutputFileType
        {
            get
            {
                return this.outputFileType;
            }
            set
            {
                this.outputFileType = value;
            }
        }

        /// <summary>
        /// Nothing checks that the path exists or ends with a separator.
        /// </summary>
        [System.ComponentModel.DisplayName("OutputPath"), System.ComponentModel.Category("Output Parameters"), System.ComponentModel.Description("The Output Path")]
        public string OutputPath
        {
            get
            {
                return this.outputPath;
            }
            set
            {
                this.outputPath = value;
            }
        }

        /// <summary>
        /// Stored as plain text. Nothing here checks that a printer with this name is installed.
        /// </summary>
        [System.ComponentModel.Category("Output Parameters"), System.ComponentModel.DisplayName("LocalPrinterName"), System.ComponentModel.Description("The Local Printer Name")]
        public string LocalPrinterName
        {
            get
            {
                return this.localPrinterName;
            }
            set
            {
                this.localPrinterName = value;
            }
        }

        /// <summary>
        /// This has no ComponentModel attributes, so a PropertyGrid lists it under the default
        /// "Misc" category with the property name as its label. The same holds for
        /// DefWorkingFolder, DisplayAdjacentPitError, LogFileName, UsePointNumberToDefScan, Version
        /// and the four Warn flags.
        /// </summary>
        public bool AutoSaveMeasuredData
        {
            get
            {
                return this.autoSaveMeasuredData;
            }
            set
            {
                this.autoSaveMeasuredData = value;
            }
        }

        /// <summary>
        /// The grid shows the label "Clearance Distance", while code, Clone and any lookup by name
        /// use ClearDistance. Every Motion Control property has a spaced label like this that
        /// differs from its code name.
        /// </summary>
        [System.ComponentModel.DisplayName("Clearance Distance"), System.ComponentModel.Category("Motion Control"), System.ComponentModel.Description("The default value of the safe distance away from the tip circle")]
        public double ClearDistance
        {
            get
            {
                return this.clearDistance;
            }
            set
            {
                this.clearDistance = value;
            }
        }

        /// <summary>
        /// Starts at 0.0 and accepts any double, negatives included.
        /// </summary>
        [System.ComponentModel.DisplayName("Clearance Height"), System.ComponentModel.Description("The default value of the safe distance away from XY plane"), System.ComponentModel.Category("Motion Control")]
        public double ClearHeight
        {
            get
            {
                return this.clearHeight;
            }
            set
            {
                this.clearHeight = value;
            }
        }

        /// <summary>
        /// Starts at 50 from the field initializer. The setter accepts zero or negative speeds
        /// without complaint.
        /// </summary>
        [System.ComponentModel.Category("Motion Control"), System.ComponentModel.Description("The default value of the speed of movement"), System.ComponentModel.DisplayName("Movement Speed")]
        public double MoveSpeed
        {
            get
            {
                return this.moveSpeed;
            }
            set
            {
                this.moveSpeed = value;
            }
        }

        /// <summary>
        /// Also defaults to 50 but is stored separately, so changing MoveSpeed leaves it untouched.
        /// </summary>
        [System.ComponentModel.DisplayName("Touch Speed"), System.ComponentModel.Category("Motion Control"), System.ComponentModel.Description("The default value of the speed of touch")]
        public double TouchSpeed
        {
            get
            {
                return this.touchSpeed;
            }
            set
            {
                this.touchSpeed = value;
            }
        }

        /// <summary>
        /// Starts at 0.0 like the other scan and distance values, and no lower bound is enforced.
        /// </summary>
        [System.ComponentModel.DisplayName("Point Density"), System.ComponentModel.Category("Motion Control"), System.ComponentModel.Description("The default value of point density of the scanning")]
        public double PointDensity
        {
            get
            {
                return this.pointDensity;
            }
            set
            {
                this.pointDensity = value;
            }
        }

        /// <summary>
        /// Prehit and retract distances are independent, and nothing checks any relation between
        /// them.
        /// </summary>
        [System.ComponentModel.DisplayName("Prehit Distance"), System.ComponentModel.Category("Motion Control"), System.ComponentModel.Description("The default value of Prehit Distance")]
        public double PrehitDistance
        {
            get
            {
                return this.prehitDistance;
            }
            set
            {
                this.prehitDistance = value;
            }
        }

        [System.ComponentModel.DisplayName("Retract Distance"), System.ComponentModel.Category("Motion Control"), System.ComponentModel.Description("The default value of Retract Distance")]
        public double RetractDistance
        {
            get
            {
                return this.retractDistance;
            }
            set
            {
                this.retractDistance = value;
            }
        }

        [System.ComponentModel.Category("Motion Control"), System.ComponentModel.Description("The default value of Scan Speed"), System.ComponentModel.DisplayName("Scan Speed")]
        public double ScanSpeed
        {
            get
            {
                return this.scanSpeed;
            }
            set
            {
                this.scanSpeed = value;
            }
        }

        /// <summary>
        /// No check is made that the folder exists; the string is stored as given.
        /// </summary>
        public string DefWorkingFolder
        {
            get
            {
                return this.defWorkingFolder;
            }
            set
            {
                this.defWorkingFolder = value;
            }
        }

        /// <summary>
        /// Defaults to false and carries no attributes.
        /// </summary>
        public bool DisplayAdjacentPitError
        {
            get
            {
                return this.displayAdjacentPitError;
            }
            set
            {
                this.displayAdjacentPitError = value;
            }
        }

        /// <summary>
        /// The grid label matches the property name, but the value comes from the lastOperMode
        /// field.
        /// </summary>
        [System.ComponentModel.Category("Operator Mode"), System.ComponentModel.DisplayName("LastOperatorMode"), System.ComponentModel.Description("Operatore Mode is active in the last run")]
        public bool LastOperatorMode
        {
            get
            {
                return this.lastOperMode;
            }
            set
            {
                this.lastOperMode = value;
            }
        }

        /// <summary>
        /// Returns null until something assigns it, unlike the other string properties.
        /// </summary>
        [System.ComponentModel.Description("The constainer file which is opened in the last run"), System.ComponentModel.Category("Operator Mode"), System.ComponentModel.DisplayName("LastContainerFile")]
        public string LastContainerFile
        {
            get
            {
                return this.lastContainerFile;
            }
            set
            {
                this.lastContainerFile = value;
            }
        }

        /// <summary>
        /// Stored as given, with no check on the path or on the extension.
        /// </summary>
        public string LogFileName
        {
            get
            {
                return this.logFileName;
            }
            set
            {
                this.logFileName = value;
            }
        }

        /// <summary>
        /// Page height, width and the four margins are independent doubles, and nothing checks that
        /// the margins fit the page. For example, a width of 100 with left and right margins of 60
        /// each is stored as is.
        /// </summary>
        [System.ComponentModel.Category("Report Page Setting"), System.ComponentModel.DisplayName("PageHeight"), System.ComponentModel.Description("The Height of Page")]
        public double PageHeight
        {
            get
            {
                return this.pageHeight;
            }
            set
            {
                this.pageHeight = value;
            }
        }

        [System.ComponentModel.Description("The Width of Page"), System.ComponentModel.Category("Report Page Setting"), System.ComponentModel.DisplayName("PageWidth")]
        public double PageWidth
        {
            get
            {
                return this.pageWidth;
            }
            set
            {
                this.pageWidth = value;
            }
        }

        [System.ComponentModel.Category("Report Page Setting"), System.ComponentModel.Description("The Size of Page Bottom Margin"), System.ComponentModel.DisplayName("PageMarginBottom")]
        public double PageMarginBottom
        {
            get
            {
                return this.pageMarginBottom;
            }
            set
            {
                this.pageMarginBottom = value;
            }
        }

        [System.ComponentModel.Category("Report Page Setting"), System.ComponentModel.DisplayName("PageMarginLeft"), System.ComponentModel.Description("The Size of Page Left Margin")]
        public double PageMarginLeft
        {
            get
            {
                return this.pageMarginLeft;
            }
            set
            {
                this.pageMarginLeft = value;
            }
        }

        [System.ComponentModel.Category("Report Page Setting"), System.ComponentModel.DisplayName("PageMarginRight"), System.ComponentModel.Description("The Size of Page Right Margin")]
        public double PageMarginRight
        {
            get
            {
                return this.pageMarginRight;
            }
            set
            {
                this.pageMarginRight = value;
            }
        }

        [System.ComponentModel.DisplayName("PageMarginTop"), System.ComponentModel.Category("Report Page Setting"), System.ComponentModel.Description("The Size of Page Top Margin")]
        public double PageMarginTop
        {
            get
            {
                return this.pageMarginTop;
            }
            set
            {
                this.pageMarginTop = value;
            }
        }

        /// <summary>
        /// Orientation and size are free-form strings, not enums. Any text including "" is
        /// accepted, and matching it against expected values falls to whatever reads it.
        /// </summary>
        [System.ComponentModel.Category("Report Page Setting"), System.ComponentModel.Description("The Page Orientation"), System.ComponentModel.DisplayName("PageOrientation")]
        public string PageOrientation
        {
            get
            {
                return this.pageOrientation;
            }
            set
            {
                this.pageOrientation = value;
            }
        }

        [System.ComponentModel.DisplayName("PageSize"), System.ComponentModel.Category("Report Page Setting"), System.ComponentModel.Description("The Page Size")]
        public string PageSize
        {
            get
            {
                return this.pageSize;
            }
            set
            {
                this.pageSize = value;
            }
        }

        /// <summary>
        /// C# lets any int be cast to Languages, so a value outside 0 to 6 can be stored and cloned
        /// without error.
        /// </summary>
        [System.ComponentModel.Category("Language"), System.ComponentModel.DisplayName("Language"), System.ComponentModel.Description("Language")]
        public Languages Language
        {
            get
            {
                return this.language;
            }
            set
            {
                this.language = value;
            }
        }

        /// <summary>
        /// The grid label is "PCDMISVisible", while code uses PCDisVisible.
        /// </summary>
        [System.ComponentModel.Category("Display"), System.ComponentModel.Description("PC-DMIS is visible or not"), System.ComponentModel.DisplayName("PCDMISVisible")]
        public bool PCDisVisible
        {
            get
            {
                return this.pCDisVisible;
            }
            set
            {
                this.pCDisVisible = value;
            }
        }

        /// <summary>
        /// Defaults to true. This flag and InvisiblePcdmisWhileTransferingData are separate from
        /// PCDisVisible, and the class does not tie them together.
        /// </summary>
        [System.ComponentModel.DisplayName("InvisiblePcdmisWhileCreatingPP"), System.ComponentModel.Category("Display"), System.ComponentModel.Description("PC-DMIS is visible or not while creating measurement program")]
        public bool InvisiblePcdmisWhileCreatingPP
        {
            get
            {
                return this.invisiblePcdmisWhileCreatingPP;
            }
            set
            {
                this.invisiblePcdmisWhileCreatingPP = value;
            }
        }

        /// <summary>
        /// Defaults to true and is set independently of the flag above.
        /// </summary>
        [System.ComponentModel.Description("PC-DMIS is visible or not while transferring data from PC-DMIS back to GEAR"), System.ComponentModel.DisplayName("InvisiblePcdmisWhileTransferingData"), System.ComponentModel.Category("Display")]
        public bool InvisiblePcdmisWhileTransferingData
        {
            get
            {
                return this.invisiblePcdmisWhileTransferingData;
            }
            set
            {
                this.invisiblePcdmisWhileTransferingData = value;
            }
        }

        /// <summary>
        /// All five Show... properties default to true, so a new instance has every one enabled
        /// until it is set otherwise.
        /// </summary>
        [System.ComponentModel.Category("Display"), System.ComponentModel.Description("Show Parameters Window or not"), System.ComponentModel.DisplayName("ShowParametersWindow")]
        public bool ShowParametersWindow
        {
            get
            {
                return this.showParametersWindow;
            }
            set
            {
                this.showParametersWindow = value;
            }
        }

        [System.ComponentModel.DisplayName("ShowSplashWindow"), System.ComponentModel.Description("Show Splash Window or not"), System.ComponentModel.Category("Display")]
        public bool ShowSplashWindow
        {
            get
            {
                return this.showSplashWindow;
            }
            set
            {
                this.showSplashWindow = value;
            }
        }

        [System.ComponentModel.Description("Show Statusbar or not"), System.ComponentModel.DisplayName("ShowStatusbar"), System.ComponentModel.Category("Display")]
        public bool ShowStatusbar
        {
            get
            {
                return this.showStatusbar;
            }
            set
            {
                this.showStatusbar = value;
            }
        }

        [System.ComponentModel.Category("Display"), System.ComponentModel.Description("Show Status Window or not"), System.ComponentModel.DisplayName("ShowStatusWindow")]
        public bool ShowStatusWindow
        {
            get
            {
                return this.showStatusWindow;
            }
            set
            {
                this.showStatusWindow = value;
            }
        }

        [System.ComponentModel.Category("Display"), System.ComponentModel.Description("Show Toolbar or not"), System.ComponentModel.DisplayName("ShowToolbar")]
        public bool ShowToolbar
        {
            get
            {
                return this.showToolbar;
            }
            set
            {
                this.showToolbar = value;
            }
        }

        /// <summary>
        /// The grid label "DisplayCurrentToothNumber" is shorter than the property name used in
        /// code and in Clone.
        /// </summary>
        [System.ComponentModel.Description("Display Current Tooth Number in PC-DMIS Readout Window"), System.ComponentModel.Category("Display"), System.ComponentModel.DisplayName("DisplayCurrentToothNumber")]
        public bool DisplayCurrentToothNumberInPcdmisReadoutWindow
        {
            get
            {
                return this.displayCurrentToothNumberInPcdmisReadoutWindow;
            }
            set
            {
                this.displayCurrentToothNumberInPcdmisReadoutWindow = value;
            }
        }

        /// <summary>
        /// Defaults to false, with no attributes.
        /// </summary>
        public bool UsePointNumberToDefScan
        {
            get
            {
                return this.usePointNumberToDefScan;
            }
            set
            {
                this.usePointNumberToDefScan = value;
            }
        }

        /// <summary>
        /// A free-form string defaulting to "". No format or comparison is applied here.
        /// </summary>
        public string Version
        {
            get
            {
                return this.version;
            }
            set
            {
                this.version = value;
            }
        }

        /// <summary>
        /// All four Warn flags default to false and carry no attributes, and each one is stored
        /// independently.
        /// </summary>
        public bool WarnLoadProbe
        {
            get
            {
                return this.warnLoadProbe;
            }
            set
            {
                this.warnLoadProbe = value;
            }
        }

        public bool WarnMovPh9
        {
            get
            {
                return this.warnMovPh9;
            }
            set
            {
                this.warnMovPh9 = value;
            }
        }

        public bool WarnRotPh9
        {
            get
            {
                return this.warnRotPh9;
            }
            set
            {
                this.warnRotPh9 = value;
            }
        }

        public bool WarnUsePh9
        {
            get
            {
                return this.warnUsePh9;
            }
            set
            {
                this.warnUsePh9 = value;
            }
        }

        /// <summary>
        /// Copies all 47 settings field by field into a new instance. Every field is a value type,
        /// an enum or an immutable string, so after the copy neither object can change the other.
        /// The return type is object as ICloneable requires, so callers cast to GearRegistryKeys.
        /// </summary>
        public object Clone()
        {
            // The new instance starts with the initializer defaults. A property left out below
            // keeps its default (for example MoveSpeed 50, ShowToolbar true) instead of this
            // object's value, so each new setting needs a matching line here.
            GearRegistryKeys keys = new GearRegistryKeys();
            // Values pass through the public setters, so anything a setter does also runs for the
            // copy. At present each setter only assigns its field, so the copy order does not
            // matter.
            keys.AllowOutputToFile = this.AllowOutputToFile;
            keys.AllowOutputToPrinter = this.AllowOutputToPrinter;
            keys.FileNamePostfix1 = this.FileNamePostfix1;
            keys.FileNamePostfix2 = this.FileNamePostfix2;
            keys.FileNamingRule = this.FileNamingRule;
            keys.FixedFileName = this.FixedFileName;
            keys.OutputFileType = this.OutputFileType;
            keys.OutputPath = this.OutputPath;
            keys.PageHeight = this.PageHeight;
            keys.PageWidth = this.PageWidth;
            keys.PageMarginTop = this.PageMarginTop;
            keys.PageMarginBottom = this.PageMarginBottom;
            keys.PageMarginLeft = this.PageMarginLeft;
            keys.PageMarginRight = this.PageMarginRight;
            keys.PageOrientation = this.PageOrientation;
            keys.PageSize = this.PageSize;
            keys.LocalPrinterName = this.LocalPrinterName;
            keys.ClearDistance = this.ClearDistance;
            keys.ClearHeight = this.ClearHeight;
            keys.PointDensity = this.PointDensity;
            keys.PrehitDistance = this.PrehitDistance;
            keys.RetractDistance = this.RetractDistance;
            keys.ScanSpeed = this.ScanSpeed;
            keys.MoveSpeed = this.MoveSpeed;
            keys.TouchSpeed = this.TouchSpeed;
            keys.ShowParametersWindow = this.ShowParametersWindow;
            keys.ShowSplashWindow = this.ShowSplashWindow;
            keys.ShowStatusbar = this.ShowStatusbar;
            keys.ShowStatusWindow = this.ShowStatusWindow;
            keys.ShowToolbar = this.ShowToolbar;
            keys.PCDisVisible = this.PCDisVisible;
            keys.InvisiblePcdmisWhileCreatingPP = this.InvisiblePcdmisWhileCreatingPP;
            keys.InvisiblePcdmisWhileTransferingData = this.InvisiblePcdmisWhileTransferingData;
            keys.AutoSaveMeasuredData = this.AutoSaveMeasuredData;
            keys.DefWorkingFolder = this.DefWorkingFolder;
            keys.DisplayAdjacentPitError = this.DisplayAdjacentPitError;
            // The enum is copied by value, including any out-of-range number stored in it.
            keys.Language = this.Language;
            // A null LastContainerFile copies as null.
            keys.LastContainerFile = this.LastContainerFile;
            keys.LogFileName = this.LogFileName;
            keys.UsePointNumberToDefScan = this.UsePointNumberToDefScan;
            keys.Version = this.Version;
            keys.WarnLoadProbe = this.WarnLoadProbe;
            keys.WarnMovPh9 = this.WarnMovPh9;
            keys.WarnRotPh9 = this.WarnRotPh9;
            keys.WarnUsePh9 = this.WarnUsePh9;
            keys.LastOperatorMode = this.LastOperatorMode;
            keys.DisplayCurrentToothNumberInPcdmisReadoutWindow = this.DisplayCurrentToothNumberInPcdmisReadoutWindow;
            // Returned typed as object. A caller's cast to GearRegistryKeys succeeds because that
            // is the runtime type.
            return keys;
        }
    }
}
