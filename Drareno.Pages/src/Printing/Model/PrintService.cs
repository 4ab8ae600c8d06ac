/*
 * Keeps named reports in a sorted list keyed by handle, plus a "current" report that a null, empty
 * or "." handle resolves to. Nearly every public method resolves its handle through GetReport,
 * logs an error if no report is found, and otherwise hands the work to the report, its workpiece,
 * the template collection, a page archive or the XML facade. Viewer services found in the service
 * registry are attached to a ViewerRegistry, which is told when reports are added, selected and
 * removed. Buffers for templates, aliases, data, frames and pages are unzipped or decoded with
 * code page 28593, parsed as XML and applied, with AutoLayout switched off while workpiece entries
 * change. Relative file names are prefixed with the report or export directory.
 */
using System;
using System.Collections;

using Drareno.Drawing;
using Drareno.Services.Plotting;
using Drareno.Services.Printing;
using Drareno.Util;
using Drareno.Printer;
using Drareno.Pages;
using Drareno.Shapes;
using DrareNo.Zip;
using Drareno.Xml;
using Drareno.Printing.Data;
using Drareno.Printing.Xml;
using Drareno.Services;
using System.Text;
using Drareno.Alias;

namespace Drareno.Printing.Model
{
    /// <summary>
    /// This class implements <see cref="Drareno.Services.Printing.IPrintService"/>.
    /// </summary>
    public class PrintService : AliasHandler, IPrintService
    {
        //----------------------------------------------------------------------
        #region Singleton

        /// <summary>
        /// Implements singleton pattern (so there is always exactly one instance).
        /// </summary>
        public static IPrintService Instance
        {
            get
            {
                // Locks on the type object so that concurrent first calls construct only one
                // object here. The constructor stores itself in _instance, so the result of new is
                // not kept.
                lock (typeof(PrintService))
                {
                    if (_instance == null) new PrintService();
                    return _instance;
                }
            }
        }

        /// <summary>
        /// Private singleton constructor.
        /// </summary>
        private PrintService()
        {
            // Fields are set up only when no instance exists yet. That object becomes _instance,
            // and that is the object Instance returns.
            if (_instance == null)
            {
                _instance = this;

                // create manager fields:
                _list = new SortedList();
                // The viewer registry gets a reference back to this service.
                _viewerReg = new ViewerRegistry(this);

                // reset settings:
                _current = null;
                // With empty directories, relative names stay unchanged: LoadReport skips the
                // prefix when _reportDir is empty, and the other methods prepend an empty string.
                _reportDir = "";
                _exportDir = "";
            }
        }

        // singleton instance:
        internal static PrintService _instance = null;

        // manager fields:
        private SortedList _list;
        private ViewerRegistry _viewerReg;
        /// <summary>
        /// Returned for null, empty or "." handles. InsertReport and SelectReport set it, and it is
        /// cleared when that report is removed or all reports are deleted.
        /// </summary>
        private IReport _current;
        /// <summary>
        /// SetReportDir and SetExportDir only accept these values after AppendSeparator, so they
        /// can be joined to file names by plain string concatenation.
        /// </summary>
        private string _reportDir;
        private string _exportDir;

        #endregion Singleton
        //----------------------------------------------------------------------
        #region IPlotterComponent

        // Logging:
        protected override bool Logging
        {
            get
            {
                // Every read calls RequestLock on the viewer registry first, so each `if
                // (Logging)` guard in this class also makes that call.
                _viewerReg.RequestLock();
                return base.Logging;
            }
        }

        // I-PropReportRegistry -- Reports:
        protected override ICollection Reports
        {
            // The sorted list's Values view, ordered by handle. Code enumerating it
            // (SaveAllReports, PrintAllReports) must not add or remove reports during the loop,
            // because SortedList enumerators throw when the list changes.
            get { return _list.Values; }
        }

        // I-PropContextServiceConsumer -- RootKey:
        public string RootKey
        {
            // Write-only; the value is stored only in the viewer registry.
            set { _viewerReg.RootKey = value; }
        }

        // I-FctPrintServiceBase -- NotifyUsePrinter:
        protected override void NotifyUsePrinter(string name)
        {
            _viewerReg.UsePrinter(name);
        }

        // I-FctPrintServiceBase -- InitViewerRegistry:
        protected override void InitViewerRegistry()
        {
            // Attaches every IReportService the registry already knows. Passing Reports lets each
            // viewer pick up the reports that exist at that point.
            IEnumerable result = Registry.GetServices(
               typeof(IReportService));
            foreach (IReportService viewer in result)
            {
                if (Logging) LogDebug(
                   "ServiceRegistry.Set", "Found ReportService: " + viewer.GetType());
                _viewerReg.AddViewer(viewer, Reports);
            }
        }

        // I-FctPrintServiceBase -- OnServiceRegistered:
        protected override void OnServiceRegistered(
           object source, ServiceEventArgs args)
        {
            base.OnServiceRegistered(source, args);

            // The base handler runs first. Only services whose registered type is assignable to
            // IReportService are added as viewers, together with the current report collection.
            if (typeof(IReportService).IsAssignableFrom(args.Type))
            {
                int svcId = args.Id;
                IReportService viewer = Registry.GetService(svcId) 
                   as IReportService;
                _viewerReg.AddViewer(viewer, Reports);
            }
        }

        // I-FctPrintServiceBase -- OnServiceUnregistered:
        protected override void OnServiceUnregistered(
           object source, ServiceEventArgs args)
        {
            base.OnServiceUnregistered(source, args);

            // Resolves the service object by id and detaches it only when it is an IReportService
            // that the viewer registry actually holds. Any other service is ignored here.
            int svcId = args.Id;
            object svcObj = Registry.GetService(svcId);
            IReportService viewer = svcObj as IReportService;
            if ((viewer != null) && (_viewerReg.ContainsViewer(viewer)))
            {
                _viewerReg.RemoveViewer(viewer, Reports);
            }
        }

        #endregion
        //----------------------------------------------------------------------
        #region internal manager methods

        // create unique handle, using the input if possible:
        private string CreateUniqueHandle(string handle)
        {
            // A null or empty name goes straight to suffixing. GetReport("") would return the
            // current report, so testing it directly would not show whether the handle is free.
            if ((handle == null) || (handle.Length < 1)) handle = "";
            else
            {
                // check whether specified handle not yet used:
                IReport report = GetReport(handle);
                // Free handles are kept as given. Only a taken handle gets a suffix.
                if (report == null) return handle;
            }

            // append suffix (starting with 1) until handle is unique:
            handle += "_";
            // Suffixes count up from 1. If "Rep" and "Rep_1" are taken, "Rep_2" is returned; an
            // empty name yields "_1" when no "_1" exists.
            int k = 1;
            string testHandle;
            do
            {
                testHandle = handle + (k++);
            } while (GetReport(testHandle) != null);

            return testHandle;
        }

        protected override IReport GetReport(string handle)
        {
            // A null, empty or "." handle means the current report, which may itself be null.
            if ((handle == null) || (handle.Length < 1) || (handle == "."))
            {
                if (Logging) LogDebug("GetReport", "(return current Report)");
                return _current;
            }
            else
            {
                // The SortedList indexer returns null for a missing key, so an unknown handle
                // yields null rather than throwing.
                IReport report = _list[handle] as IReport;
                if (Logging) LogDebug(
                   "GetReport",
                   "(lookup handle '" + handle + "': " +
                      ((report != null) ? "success" : "failure") + ")");
                return report;
            }
        }

        // insert Report after initialization:
        private void InsertReport(IReport report)
        {
            // find new unique handle:
            string handle = CreateUniqueHandle(report.Name);
            // The report is renamed before it is added, so the name always matches its key and
            // SortedList.Add never sees a duplicate key.
            report.Name = handle;
            _list.Add(handle, report);
            // Each inserted report becomes the current one, including each report that LoadReport
            // or CopyReport inserts.
            _current = report;
            _viewerReg.AddReport(report);
        }

        // insert Template after reading:
        private void InsertTemplate(IReport report, string template)
        {
            // The search-path lookup here is done only to log the resolved file. Template
            // selection below goes through the _templates indexer.
            if (Logging)
            {
                if (LogLevel > 1) LogDebug(
                   "InsertTemplate", "SearchPath for Templates: " +
                   _templates.SearchPath);
                string nXsl = _templates.SearchPath.Lookup(template);
                LogDebug(
                   "InsertTemplate", "Resolve Template '" +
                      template + "' to '" + nXsl + "'");
            }

            // update Template reference:
            IReportTemplate t = null;
            // A null or empty name, or a name that cannot be found, leaves report.Template null.
            // Any existing template is replaced either way.
            if ((template != null) && (template.Length > 0))
            {
                t = _templates[template];
                if (t == null)
                {
                    Logger.LogWarning(
                       this, "InsertTemplate", 
                       "Unable to locate Template '" + template + "'");
                }
            }
            report.Template = t;
        }

        // convert an expression of page numbers into the corresponding
        // list of page instances:
        private ICollection FilterPages(IReport report, string pageNrs)
        {
            // No page expression means all pages. The report's own page list is returned, not a
            // copy.
            if ((pageNrs == null) || (pageNrs.Length < 1)) return report.Pages;

            ArrayList result = new ArrayList();
            // The result follows the order of report.Pages. A page is included at most once,
            // whatever the expression lists.
            IntegerSet set = IntegerSet.Parse(pageNrs);
            IReportPageList pages = report.Pages;
            foreach (Drareno.Drawing.IPage p in pages)
            {
                if (set.Contains(p.PageNumber)) result.Add(p);
            }
            return result;
        }

        #endregion

        //----------------------------------------------------
        #region external methods: IReportManager

        public void AddReport(string handle, string template)
        {
            IReport report;
            // Handles are resolved like any other lookup, so an empty handle while a current
            // report exists is reported as "already exists" and nothing is created.
            report = GetReport(handle);
            if (report != null)
            {
                Logger.LogError(this, "AddReport", "Report '" + handle + "' already exists", null);
                return;
            }
            if (Logging) LogDebug("AddReport", "handle=" + handle + "; template=" + template);
            report = new Report(handle);
            // The template is attached before insertion, so viewers notified by InsertReport see
            // the report with its template. With no current report, an empty handle becomes "_1"
            // or the next free suffix.
            InsertTemplate(report, template);
            InsertReport(report);
        }

        public void DeleteReport(string handle)
        {
            IReport report = GetReport(handle);
            if (report != null)
            {
                if (Logging) LogDebug("DeleteReport", "handle=" + handle);
                RemoveReport(report);
            }
            else
                Logger.LogError(this, "DeleteReport", "Report '" + handle + "' not found", null);
        }

        public void RemoveReport(IReport report)
        {
            // Finds the report by value, not by handle. A report that is not in the list is
            // ignored silently, and viewers are not notified.
            int index = _list.IndexOfValue(report);
            if (index < 0) return;
            _list.RemoveAt(index);
            // Clearing _current keeps "."-style lookups from returning a report that was removed.
            if (_current == report) _current = null;
            _viewerReg.RemoveReport(report);
            ForceGarbageCollection();
        }

        public void DeleteAllReports()
        {
            if (Logging) LogDebug("DeleteAllReports", "");
            // All reports go at once, with a single RemoveAllReports notification to the viewers.
            _current = null;
            _list.Clear();
            _viewerReg.RemoveAllReports();
            ForceGarbageCollection();
        }

        public void SelectReport(string handle, int mode)
        {
            if (Logging) LogDebug(
               "SelectReport", "handle=" + handle + "; mode=" + mode);
            IReport report = GetReport(handle);        // even if handle == null
            if (report != null)
            {
                // Mode 1 changes only the current report, mode 2 only the viewer selection, and
                // any other value (for example 0) does both.
                if (mode != 2) _current = report;      // except: viewer only
                if (mode != 1) _viewerReg.SelectReport(report);
            }
            else
                Logger.LogError(this, "SelectReport", 
                   "Report '" + handle + "' not found", null);
        }

        public void LoadReport(string file)
        {
            if (Logging) LogDebug("LoadReport", "file=" + file);
            if (file == null)
            {
                Logger.LogError(
                   this, "LoadReport", "Invalid file name: '" + file + "'", null);
                return;
            }
            // Only relative names are prefixed, and only when a report directory has been set.
            if (!System.IO.Path.IsPathRooted(file) && (_reportDir.Length > 0))
            {
                file = _reportDir + file;
            }

            // file or dir?
            string[] fileNames = null;
            // An archive name loads just that file, and only if it exists. A directory loads every
            // file in it that ends in REP_EXT, without subfolders.
            if (FileUtil.HasArchiveExt(file))
            {
                // single archive file:
                if (System.IO.File.Exists(file)) fileNames = new string[] { file };
            }
            else if (System.IO.Directory.Exists(file))
            {
                // A directory with no matching files gives an empty array rather than null, so no
                // error is logged and nothing is loaded.
                fileNames = System.IO.Directory.GetFiles(file, "*" + FileUtil.REP_EXT);
            }
            else
            {
                // A missing name without an extension is retried with REP_EXT appended; for
                // example "orders" becomes "orders" + REP_EXT.
                if (!System.IO.File.Exists(file) && !System.IO.Path.HasExtension(file))
                    file = file + FileUtil.REP_EXT;
                if (System.IO.File.Exists(file)) fileNames = new string[] { file };
            }
            if (fileNames == null)
            {
                Logger.LogError(this, "LoadReport", "Invalid File: '" + file + "'", null);
                return;
            }
            if (Logging) foreach (string fName in fileNames)
            {
                LogDebug("LoadReport", "File Name=" + fName);
            }
            XmlLoaderStrategy strategy;
            // Parsing and inserting happen under the shared GDI lock. Any exception is logged, and
            // reports inserted before the failure stay in the list.
            lock (ContainerBase.GdiSyncRoot)
            {
                try
                {
                    strategy = new XmlLoaderStrategy(
                       this, XmlFormatOptions.None, DrawContext.DefaultContext);
                    PageUtil.Load(fileNames, strategy);
                    foreach (IReport report in strategy.Reports)
                    {
                        // Each loaded report goes through InsertReport, so clashing names get
                        // suffixes and the last one loaded becomes current.
                        InsertReport(report);
                    }
                }
                catch (Exception e)
                {
                    Logger.LogError(this, "LoadReport",
                       "Loading Report(s) from File '" + file + "' failed", e);
                }
            }
        }

        public void SaveReport(string handle, string file, string options)
        {
            if (Logging) LogDebug("SaveReport",
               "handle=" + handle + "; file=" + file + "; options=" + options);
            // An unknown handle gives a null report, which the private overload ignores without
            // logging.
            SaveReport(GetReport(handle), file, XmlFormatUtil.Parse(options));
        }

        private void SaveReport(IReport report, string file, XmlFormatOptions options)
        {
            if (report != null)
            {
                // The extension is added before the directory prefix: "a" with report directory
                // "D:\r\" becomes "D:\r\a" + REP_EXT. Only IOException is caught below; other
                // exceptions reach the caller.
                if (!System.IO.Path.HasExtension(file)) file += FileUtil.REP_EXT;
                if (!System.IO.Path.IsPathRooted(file)) file = _reportDir + file;
                try
                {
                    IDictionary attrs = PageUtil.CreateAttributes(options);
                    XmlFacade.Format(report, attrs, file, false);
                }
                catch (System.IO.IOException e)
                {
                    Logger.LogError(
                       this, "SaveReport", "Invalid file name: '" + file + "'", e);
                }
            }
        }

        public void SaveAllReports(string file, string options)
        {
            if (Logging) LogDebug("SaveAllReports", 
               "file=" + file + "; options=" + options);

            PageArchive archive = null;
            string archiveName;
            Exception exception;

            try
            {
                archiveName = null;
                // For an archive name, the archive path is kept and `file` becomes its folder, so
                // that folder is created if needed. Otherwise an empty name or "." means the
                // report directory.
                if (FileUtil.HasArchiveExt(file))
                {
                    archiveName = file;
                    file = System.IO.Path.GetDirectoryName(file);
                }
                else
                {
                    if ((file.Length < 1) || (file == ".")) file = _reportDir;
                }

                // ensure that target directory exists:
                if (file.Length > 0 && !System.IO.Directory.Exists(file)) System.IO.Directory.CreateDirectory(file);

                // wrap to Archive file?
                if (archiveName != null) archive = new PageArchive(archiveName);
            }
            catch (Exception e)
            {
                exception = e;
                // Failures while preparing the target end the call before any report is saved.
                Logger.LogError(this, "SaveAllPages", "Unable to create directory: " + file, exception);
                return;
            }

            XmlFormatOptions opts = XmlFormatUtil.Parse(options);
            foreach (IReport report in Reports)
            {
                // Each report's file name comes from its DefaultFileName. It is joined to the
                // target folder only for plain-file saves; inside an archive the bare name is
                // used.
                string fName = PageArchive.ExtractFileName(
                   report.DefaultFileName, FileUtil.REP_EXT);
                if (archive == null) fName = FileUtil.CreatePath(file, fName);

                if (Logging) LogDebug("SaveAllReports", "Saving Report '" + report.Name + "' to '" + fName + "'...");
                try
                {
                    // A failure on one report is logged and the loop moves on to the next report.
                    if (archive == null) SaveReport(report, fName, opts);
                    else archive.Save(report, fName, opts);
                }
                catch (Exception e)
                {
                    exception = e;
                    Logger.LogError(this, "SaveAllReports", "Unable to save to file '" + fName + "'", exception);
                }
            }
            // The archive is closed once, after all reports have been written to it.
            if (archive != null) archive.Close();
        }

        public void CopyReport(string from, string to, string options)
        {
            if (Logging) LogDebug("CopyReport", 
               "from=" + from + "; to=" + to + "; options=" + options);

            IReport report = GetReport(from);
            if (report == null)
            {
                Logger.LogError(this, "CopyReport", 
                   "Report not found: '" + from + "'", null);
                return;
            }

            IDictionary ctx = PageUtil.CreateAttributes(XmlFormatUtil.Parse(options));
            // The copy is made through the XML facade with attributes built from the option
            // string. A result that is not an IReport is treated as a failed copy.
            IReport copy = XmlFacade.Copy(report, ctx) as IReport;
            if (copy != null)
            {
                // InsertReport may still add a suffix to `to`: if "A" exists, the copy is named
                // "A_1". The copy becomes the current report.
                copy.Name = to;
                InsertReport(copy);
            }
            else Logger.LogError(this, "CopyReport", "Copying of Report '" + from + "' failed", null);
        }

        public void ExportPages(string handle, string archive, string pageNrs)
        {
            if (Logging) LogDebug(
               "ExportPages", "handle=" + handle + "; archive=" + archive +
               "; pageNrs=" + pageNrs);

            IReport report = GetReport(handle);
            if (report == null)
            {
                Logger.LogError(this, "ExportPages", 
                   "Report not found: '" + handle + "'", null);
                return;
            }

            // ensure archive extension:
            if (!System.IO.Path.HasExtension(archive)) archive += FileUtil.ARCHIVE_EXT;
            // rooting:
            if (!System.IO.Path.IsPathRooted(archive)) archive = _exportDir + archive;

            // prepare archive:
            PageArchive arch = new PageArchive(archive);

            ICollection pages = FilterPages(report, pageNrs);
            foreach (Drareno.Drawing.IPage p in pages)
            {
                // Each page is stored under its page number plus PAGE_EXT; for example page 3
                // becomes "3" + PAGE_EXT.
                arch.Save(p, p.PageNumber + FileUtil.PAGE_EXT,
                   XmlFormatOptions.None);
            }
            arch.Close();
        }

        public void SetPrintName(string handle, string printName, bool append)
        {
            if (Logging) LogDebug("SetPrintName", "handle=" + handle + "; printName=" + printName + "; append=" + append);
            IReport report = GetReport(handle);
            if (report != null)
            {
                // PrintReport and PrintAllReports later read PageInfo.PrintName for the job name;
                // both values set here feed into it.
                report.PageInfo.RawPrintName = printName;
                report.PageInfo.AppendTimeStamp = append;
            }
            else
            {
                Logger.LogError(this, "SetPrintName", "Report not found: '" + handle + "'", null);
            }
        }

        public void PrintReport(string handle, string pageNrs)
        {
            if (Logging) LogDebug("PrintReport", "handle=" + handle + "; pageNrs=" + pageNrs);
            IReport report = GetReport(handle);

            if (report == null)
            {
                Logger.LogError(this, "PrintReport", "Report not found: '" + handle + "'", null);
                return;
            }

            // Layout must finish before the pages are read, because the page list comes from the
            // laid-out report.
            report.WaitForLayout();

            // assemble page list from specified page numbers:
            ICollection pages = FilterPages(report, pageNrs);
            // When no page matches, nothing is printed and nothing is logged.
            if (pages.Count > 0)
            {
                if (LogLevel > 1)
                    LogDebug("PrintReport", "Report=" + report.Name + ", PrintName=" + report.PageInfo.PrintName);
                // PrintDoc is shared. Its page list is set only for the duration of SafePrint and
                // reset to null afterwards.
                PrintDoc.PageList = new SimplePageList(report.PageInfo.PrintName, pages);
                PrintDoc.SafePrint();
                PrintDoc.PageList = null;
            }
        }

        public void PrintAllReports()
        {
            if (Logging) LogDebug("PrintAllReports", "");

            // Reports print one after another in handle order, each with all of its pages and its
            // own print name.
            foreach (IReport report in Reports)
            {
                report.WaitForLayout();
                ICollection pages = report.Pages;
                if (pages.Count > 0)
                {
                    if (LogLevel > 1)
                        LogDebug("PrintReport", "Report=" + report.Name + ", PrintName=" + report.PageInfo.PrintName);
                    PrintDoc.PageList = new SimplePageList(report.PageInfo.PrintName, pages);
                    PrintDoc.SafePrint();
                    PrintDoc.PageList = null;
                }
            }
        }

        public void ExportPdf(string handle, string pageNrs, string fileName, string outputDir, string format, string showResult)
        {
            if (Logging) LogDebug("ExportPdf", "handle=" + handle + ", pageNrs=" + pageNrs);
            IReport report = GetReport(handle);

            if (report == null)
            {
                // Unlike PrintReport, an unknown handle returns here without logging an error.
                return;
            }

            report.WaitForLayout();

            // assemble page list from specified page numbers:
            ICollection pages = FilterPages(report, pageNrs);
            if (pages.Count > 0)
            {
                // Hands the page list, titled with the report's print name, to the ExportPdf
                // overload that does the actual export.
                ExportPdf(new SimplePageList(report.PageInfo.PrintName, pages), fileName, outputDir, format, showResult);
            }
        }

        #endregion

        //----------------------------------------------------
        #region external methods: IDestinationManager

        public void SetReportDir(string dir)
        {
            if (Logging) LogDebug("SetReportDir", "dir=" + dir);
            // A null directory is treated as empty before the separator is appended.
            if (dir == null) dir = "";
            dir = FileUtil.AppendSeparator(dir);
            // An invalid directory is logged and the previously set directory stays in effect.
            if (System.IO.Directory.Exists(dir))
            {
                _reportDir = dir;
            }
            else
            {
                Logger.LogError(this, "SetReportPath", "Invalid path=" + dir, null);
            }
        }

        public void SetExportDir(string dir)
        {
            if (Logging) LogDebug("SetExportDir", "dir=" + dir);
            if (dir == null) dir = "";
            // Same handling as SetReportDir; the result is used only to prefix relative archive
            // names in ExportPages.
            dir = FileUtil.AppendSeparator(dir);
            if (System.IO.Directory.Exists(dir))
            {
                _exportDir = dir;
            }
            else
            {
                Logger.LogError(this, "SetExportPath", "Invalid path=" + dir, null);
            }
        }

        #endregion

        //----------------------------------------------------
        #region external methods: ITemplateManager

        public void DfnTemplatePath(string path, int mode)
        {
            const int CLEAR = 0;
            const int PREPEND = 1;
            const int APPEND = 2;
            string smode = 
               (mode == CLEAR) ? "Clear" : 
               (mode == PREPEND) ? "Prepend" : 
               (mode == APPEND) ? "Append" : "Unknown";

            // Only existing directories change the search path; Directory.Exists returns false for
            // null.
            bool valid = System.IO.Directory.Exists(path);
            if (Logging) LogDebug("DfnTemplatePath", "path=" + path + 
               ", mode=" + smode + "(" + mode + "), valid=" + valid);

            SearchPath sp = _templates.SearchPath;
            if (valid)
            {
                // Mode 0 replaces all folders with this one, 1 puts it first and 2 puts it last.
                // An unknown mode changes nothing and shows up only as "Unknown" in the debug log.
                switch (mode)
                {
                    case CLEAR:
                        sp.Folders.Clear();
                        sp.Folders.Add(path);
                        break;
                    case PREPEND:
                        sp.Folders.Prepend(path);
                        break;
                    case APPEND:
                        sp.Folders.Append(path);
                        break;
                }
            }
        }

        public void ClearTemplatePath()
        {
            if (Logging) LogDebug("ClearTemplatePath", "");
            // Clears the whole search path object, whereas mode 0 of DfnTemplatePath works on its
            // Folders list.
            _templates.SearchPath.Clear();
        }

        public void SetTemplate(string handle, string template)
        {
            if (Logging) LogDebug(
               "SetTemplate", "handle=" + handle + "; template=" + template);
            IReport report = GetReport(handle);
            if (report != null)
            {
                // Follows InsertTemplate's rules, so an empty or unknown template name leaves the
                // report without a template.
                InsertTemplate(report, template);
            }
            else
            {
                Logger.LogError(
                   this, "SetTemplate", "Report not found: '" + handle + "'", null);
            }
        }

        public void SendTemplate(string handle, byte[] buffer, bool zipped)
        {
            // A null buffer counts as length -1, so null and empty buffers are both rejected
            // below.
            int bufLen = (buffer != null) ? buffer.Length : -1;
            if (Logging) LogDebug(
               "SendTemplate", "handle=" + handle +
                  "; buffer.Len=" + bufLen + "; zipped=" + zipped);

            IReport report = GetReport(handle);
            if (report == null)
            {
                Logger.LogError(
                   this, "SendTemplate", "Report not found: '" + handle + "'", null);
                return;
            }

            if (bufLen <= 0)
            {
                Logger.LogError(this, "SendTemplate", "Buffer is empty", null);
                return;
            }

            // de-compress buffer content:
            string content = null;
            try
            {
                // On a decoding failure content stays null; the error is logged and the method
                // ends without touching the report.
                if (zipped)
                    content = ZipUtil.UnzipToString(buffer);
                else content = System.Text.Encoding.GetEncoding(28593).GetString(buffer, 0, buffer.Length);
            }
            catch (Exception e)
            {
                Logger.LogError(this, "SendTemplate", "Unable to decode buffer", e);
            }

            if (content != null)
            {
                // Content is dumped only at log levels above 10, through GetStringOrPrefix.
                if (LogLevel > 10) LogDebug(
                   "SendTemplate", "Content:\n" + GetStringOrPrefix(content));

                System.IO.TextReader reader = null;
                try
                {
                    reader = new System.IO.StringReader(content);
                    // set Template in Report:
                    report.Template = (IReportTemplate)XmlFacade.Parse(reader);
                }
                catch (Exception e)
                {
                    Logger.LogError(this, "SendTemplate", "Unable to decode report template", e);
                }
                finally
                {
                    if (reader != null) reader.Close();
                }
            }
        }

        #endregion

        //----------------------------------------------------
        #region external methods: IAliasManager

        public void SendTemplateAliases(string handle, byte[] buffer, bool zipped)
        {
            // Buffer checks and decoding follow the same steps as SendTemplate.
            int bufLen = (buffer != null) ? buffer.Length : -1;
            if (Logging) LogDebug(
               "SendTemplateAliases", "handle=" + handle +
                  "; buffer.Len=" + bufLen + "; zipped=" + zipped);

            IReport report = GetReport(handle);
            if (report == null)
            {
                Logger.LogError(
                   this, "SendTemplateAliases",
                   "Report not found: '" + handle + "'", null);
                return;
            }

            if (bufLen <= 0)
            {
                Logger.LogError(this, "SendTemplateAliases", "Buffer is empty", null);
                return;
            }

            // de-compress buffer content:
            string content = null;
            try
            {
                if (zipped)
                    content = ZipUtil.UnzipToString(buffer);
                else content = System.Text.Encoding.GetEncoding(28593).GetString(buffer, 0, buffer.Length);
            }
            catch (Exception e)
            {
                Logger.LogError(this, "SendTemplateAliases", "Unable to decode buffer", e);
            }

            if (content != null)
            {
                if (LogLevel > 10) LogDebug(
                   "SendTemplateAliases",
                   "Content:\n" + GetStringOrPrefix(content));

                System.IO.TextReader reader = null;
                try
                {
                    reader = new System.IO.StringReader(content);
                    // The parse result must be an AliasEntry array; any other result fails the
                    // cast and is logged.
                    AliasEntry[] entries = 
                       (AliasEntry[]) XmlFacade.Parse(reader);

                    // update without individual layout:
                    report.AutoLayout = false;
                    // The aliases go into the report's current template. AutoLayout is turned off
                    // just before this call.
                    AliasUtil.InsertAliases(report.Template, entries);
                }
                catch (Exception e)
                {
                    Logger.LogError(
                       this, "SendTemplateAliases", 
                       "Unable to decode aliases", e);
                }
                finally
                {
                    if (reader != null) reader.Close();
                    // Back on even when inserting threw, or the report would stop laying out.
                    if (!report.AutoLayout) report.AutoLayout = true;
                }
            }
        }
        #endregion

        //----------------------------------------------------
        #region external methods: IDataManager

        public void SendData(string handle, byte[] buffer, bool zipped)
        {
            // Buffer checks and decoding follow the same steps as SendTemplate.
            int bufLen = (buffer != null) ? buffer.Length : -1;
            if (Logging) LogDebug(
               "SendData", "handle=" + handle + "; buffer.Len=" + bufLen +
                  "; zipped=" + zipped);

            IReport report = GetReport(handle);
            if (report == null)
            {
                Logger.LogError(
                   this, "SendData", "Report not found: '" + handle + "'", null);
                return;
            }

            if (bufLen <= 0)
            {
                Logger.LogError(this, "SendData", "Buffer is empty", null);
                return;
            }

            // de-compress buffer content:
            string content = null;
            try
            {
                if (zipped)
                    content = ZipUtil.UnzipToString(buffer);
                else content = System.Text.Encoding.GetEncoding(28593).GetString(buffer, 0, buffer.Length);
            }
            catch (Exception e)
            {
                Logger.LogError(this, "SendData", "Unable to decode data buffer", e);
            }

            if (content != null)
            {
                if (LogLevel > 10) LogDebug(
                   "SendData", "data=" + GetStringOrPrefix(content));

                System.IO.TextReader reader = null;
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                try
                {
                    reader = new System.IO.StringReader(content);
                    // The decoded text is loaded as an XML document, and DataParser turns it into
                    // a list of data elements.
                    doc.Load(reader);
                    ArrayList result = DataParser.Parse(doc);
                    // A null parse result leaves the report unchanged and AutoLayout untouched.
                    if (result != null)
                    {
                        report.AutoLayout = false;
                        // Locking on the report serializes these changes with other code that
                        // locks it, such as ResetLayoutAttributes.
                        lock (report)
                        {
                            foreach (RData elem in result)
                            {
                                RWorkpiece workp =
                                   elem as RWorkpiece;
                                // An RWorkpiece replaces the workpiece content through Set, and an
                                // REntry is appended. Any other element is only logged as a
                                // warning.
                                if (workp != null) report.Workpiece.Set(workp);
                                else
                                {
                                    REntry entry =
                                       elem as REntry;
                                    if (entry != null) report.Workpiece.AddEntry(entry);
                                    else Logger.LogWarning(
                                       this, "SendData", "Unexpected data: " + elem);
                                }
                            }
                        }
                        report.AutoLayout = true;
                    }
                }
                catch (Exception e)
                {
                    Logger.LogError(this, "SendData", "", e);
                }
                finally
                {
                    if (reader != null) reader.Close();
                }
            }
        }

        public void ClearData(string handle)
        {
            if (Logging) LogDebug("ClearData", "handle=" + handle);
            IReport report = GetReport(handle);
            if (report != null)
            {
                report.Workpiece.Clear();
            }
            else
            {
                Logger.LogError(
                   this, "ClearData", "Report not found: '" + handle + "'", null);
            }
        }

        public void InsertPageBreak(string handle)
        {
            if (Logging) LogDebug("InsertPageBreak", "handle=" + handle);
            IReport report = GetReport(handle);
            if (report != null)
            {
                RPageBreak pb = new RPageBreak();
                // The order is set 10 above the current maximum, so the break goes after every
                // existing entry; a MaxOrder of 40 gives 50.
                pb.Order = report.Workpiece.MaxOrder + 10;
                report.Workpiece.AddEntry(pb);
            }
            else
            {
                Logger.LogError(
                   this, "InsertPageBreak", "Report not found: '" + handle + "'", null);
            }
        }

        public void ClearAllPageBreaks(string handle)
        {
            if (Logging) LogDebug("ClearAllPageBreaks", "handle=" + handle);
            IReport report = GetReport(handle);
            if (report != null)
            {
                report.Workpiece.ClearAllPageBreaks();
            }
            else
            {
                Logger.LogError(
                   this, "ClearAllPageBreaks",
                   "Report not found: '" + handle + "'", null);
            }
        }
        #endregion

        //----------------------------------------------------
        #region external methods: IFrameManager

        private string FormatHandle(string handle, string entryId, int entryOrd, string label, bool frame, string name)
        {
            // Builds only the debug text, for example "handle=R1, entry=(e7, 3, Title),
            // frame=f.xml"; with frame false the last part reads "page=".
            StringBuilder buf = new StringBuilder();
            buf.Append("handle=");
            buf.Append(handle);
            buf.Append(", entry=(");
            buf.Append(entryId);
            buf.Append(", ");
            buf.Append(entryOrd);
            buf.Append(", ");
            buf.Append(label);
            buf.Append(frame ? "), frame=" : "), page=");
            buf.Append(name);
            return buf.ToString();
        }

        public void ImportFrame(string handle, string entryId, int entryOrd, string label, string file)
        {
            if (Logging) LogDebug("ImportFrame", FormatHandle(handle, entryId, entryOrd, label, true, file));
            IReport report = GetReport(handle);
            if (report != null)
            {
                IFrame frame = null;
                // A failed load or a cast failure leaves frame null. InsertFrame ignores a null
                // frame, so the report is not changed.
                try { frame = (IFrame) PageUtil.Load(file);
                }
                catch (Exception e) { Logger.LogError(this, "ImportFrame", "Unable to load frame", e);  frame = null; }

                InsertFrame(report, entryId, entryOrd, label, frame);
            }
            else
            {
                Logger.LogError(this, "ImportFrame", "Report not found: '" + handle + "'", null);
            }
        }

        public void SendFrame(string handle, string entryId, int entryOrd, string label, byte[] buffer, bool zipped)
        {
            if (Logging) LogDebug("SendFrame", FormatHandle(handle, entryId, entryOrd, label, true, "length="+buffer.Length));
            IReport report = GetReport(handle);
            if (report != null)
            {
                string content = null;
                try
                {
                    // Decoding follows the same steps as SendTemplate, but the buffer is not
                    // checked for null or empty first.
                    if (zipped)
                        content = ZipUtil.UnzipToString(buffer);
                    else content = System.Text.Encoding.GetEncoding(28593).GetString(buffer, 0, buffer.Length);
                }
                catch (Exception e)
                {
                    Logger.LogError(this, "SendFrame", "Unable to de decode zipped stream", e);
                }

                if (content != null)
                {
                    if (LogLevel > 10) LogDebug("SendFrame", "Content:\n" + GetStringOrPrefix(content));
                    System.IO.TextReader reader = null;
                    try
                    {
                        reader = new System.IO.StringReader(content);
                        // A parse result that is not an IFrame fails the cast, is logged, and is
                        // not inserted.
                        IFrame frame = (IFrame) XmlFacade.Parse(reader);
                        InsertFrame(report, entryId, entryOrd, label, frame);
                    }
                    catch (Exception e)
                    {
                        Logger.LogError(this, "SendFrame", "Unable to decode frame", e);
                    }
                    finally
                    {
                        if (reader != null) reader.Close();
                    }
                }
            }
            else
            {
                Logger.LogError(this, "ImportFrame", "Report not found: '" + handle + "'", null);
            }
        }

        private void InsertFrame(IReport report, string entryId, int entryOrd, string label, IFrame frame)
        {
            // A null frame is ignored, and AutoLayout is left as it was.
            if (frame != null)
            {
                report.AutoLayout = false;
                IEntryCollection entries = report.Workpiece.Entries;
                // Entries are matched by id. An entry with this id that is not an RFrame gives
                // null, so a new RFrame with the same id is added.
                RFrame newElem = entries.LookupById(entryId) as RFrame;
                if (newElem == null)
                {
                    newElem = new RFrame();
                    newElem.Id = entryId;
                    // A zero order means "append": with MaxOrder 12 the new entry gets order 13.
                    newElem.Order = (entryOrd != 0) ? entryOrd : entries.MaxOrder + 1;
                    newElem.Label = label;
                    entries.Add(newElem);
                }
                else
                {
                    // For an existing entry, a zero order and an empty label mean "keep the
                    // current value".
                    if (entryOrd != 0)
                        newElem.Order = entryOrd;
                    if (label != null && label.Length > 0)
                        newElem.Label = label;
                }
                // The frame replaces any previous content of the entry, and AutoLayout is switched
                // back on afterwards.
                newElem.Content = frame;
                report.AutoLayout = true;
            }
        }

        public void SendImage(string handle, string entryId, int entryOrd, string label, double width, double height, byte[] buffer, bool zipped)
        {
            if (Logging) LogDebug("SendFrame", FormatHandle(handle, entryId, entryOrd, label, true, "height= "+Strings.Format(height, 2)+"length="+buffer.Length));
            IReport report = GetReport(handle);
            if (report != null)
            {
                // A null image leaves the report unchanged and logs nothing here.
                System.Drawing.Image image = ExtractImage(buffer, zipped);
                if (image != null)
                {
                    // The frame is named from the entry order and sized to the requested width and
                    // height, converted to float.
                    Frame frame = new Frame("ImageFrame_" + entryOrd);
                    frame.Size = new System.Drawing.SizeF((float) width, (float) height);
                    // A single image shape covers the whole frame from the origin, maximized
                    // inside it and drawn with a dotted border.
                    DImageShape shape = new DImageShape(new RectF(0, 0, (float) width, (float) height), image);
                    shape.ImageAlign = ImageAlign.Maximized;
                    shape.BorderStyle = BorderStyle.Dotted;
                    frame.Shapes.Add(shape);
                    InsertFrame(report, entryId, entryOrd, label, frame);
                }
            }
            else
            {
                Logger.LogError(this, "ImportFrame", "Report not found: '" + handle + "'", null);
            }
        }

        #endregion

        //----------------------------------------------------
        #region external methods: IPageManager

        public void ImportPage(string handle, string entryId, int entryOrd, string label, string file)
        {
            if (Logging) LogDebug("ImportPage", FormatHandle(handle, entryId, entryOrd, label, false, file));                
            IReport report = GetReport(handle);
            if (report != null)
            {
                Drareno.Drawing.IPage page = null;
                try
                {
                    // A failed load or cast is logged and passes null on, which InsertPage
                    // ignores.
                    page = (Drareno.Drawing.IPage) PageUtil.Load(file);
                }
                catch (Exception e)
                {
                    Logger.LogError(this, "ImportPage", "Unable to load page", e);
                    page = null;
                }
                InsertPage(report, entryId, entryOrd, label, page);
            }
            else
            {
                Logger.LogError(this, "ImportPage", "Report not found: '" + handle + "'", null);
            }
        }

        public void ImportFrame(IPlotService ploSrv, string handle, string entryId, int entryOrd, string label, IFrame frame)
        {
            if (Logging) LogDebug("ImportFrame", FormatHandle(handle, entryId, entryOrd, label, true, frame.Name));                
            IReport report = GetReport(handle);
            if (report != null)
            {
                // create a copy for the welt to decouple it:
                IFrame copy = (IFrame) XmlFacade.Copy(frame);
                InsertFrame(report, entryId, entryOrd, label, copy);
            }
            else
            {
                Logger.LogError(this, "ImportFrame", "Report not found: '" + handle + "'", null);
            }
        }

        public void ImportPage(IPlotService ploSrv, string handle, string entryId, int entryOrd, string label, Drareno.Drawing.IPage page)
        {
            if (Logging) LogDebug("ImportPage",FormatHandle( handle, entryId, entryOrd, label, false, (page != null) ? page.Name : null));
            IReport report = GetReport(handle);
            if (report != null)
            {
                if (page != null)
                {
                    // create a copy for the world to decouple it:
                    Drareno.Drawing.IPage copy = (Drareno.Drawing.IPage) XmlFacade.Copy(page);
                    InsertPage(report, entryId, entryOrd, label, copy);
                }
                else
                {
                    Logger.LogError(this, "ImportPage", "Page is null", null);
                }
            }
            else
            {
                Logger.LogError(this, "ImportPage", "Report not found: '" + handle + "'", null);
            }
        }

        public void SendPage(string handle, string entryId, int entryOrd, string label, byte[] buffer, bool zipped)
        {            
            if (Logging) LogDebug("SendPage", FormatHandle( handle, entryId, entryOrd, label, false, "length=" +buffer.Length));                
            IReport report = GetReport(handle);
            if (report != null)
            {
                string content = null;
                try
                {
                    // Decoding follows the same steps as SendTemplate, but the buffer is not
                    // checked for null or empty first.
                    if (zipped) content = ZipUtil.UnzipToString(buffer);
                    else content = System.Text.Encoding.GetEncoding(28593).GetString(buffer, 0, buffer.Length);
                }
                catch (Exception e) { Logger.LogError(this, "SendPage", "Unable to de decode zipped stream", e); }

                if (content != null)
                {
                    if (LogLevel > 10) LogDebug("SendPage", "Content:\n" + GetStringOrPrefix(content));
                    System.IO.TextReader reader = null;
                    try
                    {
                        reader = new System.IO.StringReader(content);
                        // A parse result that is not an IPage fails the cast, is logged, and is
                        // not inserted.
                        Drareno.Drawing.IPage page = (Drareno.Drawing.IPage) XmlFacade.Parse(reader);
                        InsertPage(report, entryId, entryOrd, label, page);
                    }
                    catch (Exception e)
                    {
                        Logger.LogError(this, "SendPage", "Unable to decode frame", e);
                    }
                    finally
                    {
                        if (reader != null) reader.Close();
                    }
                }
            }
            else
            {
                Logger.LogError(this, "ImportPage", "Report not found: '" + handle + "'", null);
            }
        }
        /// <summary>
        /// Mirrors InsertFrame for RPage entries: matches by id, uses MaxOrder + 1 for a zero
        /// order, keeps the existing order and label when none is given, then replaces the content.
        /// </summary>
        private void InsertPage(IReport report, string entryId, int entryOrd, string label, Drareno.Drawing.IPage page)
        {
            if (page != null)
            {
                report.AutoLayout = false;
                IEntryCollection entries = report.Workpiece.Entries;
                RPage newElem = entries.LookupById(entryId) as RPage;
                if (newElem == null)
                {
                    newElem = new RPage();
                    newElem.Id = entryId;
                    newElem.Order = (entryOrd != 0) ? entryOrd : entries.MaxOrder + 1;
                    newElem.Label = label;
                    entries.Add(newElem);
                }
                else
                {
                    if (entryOrd != 0) newElem.Order = entryOrd;
                    if (label != null && label.Length > 0)
                        newElem.Label = label;
                }
                newElem.Content = page;
                report.AutoLayout = true;
            }
        }

        #endregion

        //----------------------------------------------------
        #region external methods: ILayoutManager

        public void SetLayoutAttribute(string handle, string name, string value)
        {
            if (Logging) LogDebug("SetLayoutAttribute", "handle=" + handle + "; name=" + name + "; value=" + value);
            IReport report = GetReport(handle);
            if (report != null)
            {
                // The attribute is stored and the report is laid out again at once.
                report.LayoutAttributes.Set(name, value);
                report.Layout();
            }
            else
            {
                Logger.LogError(this, "SetLayoutAttribute", "Report not found: '" + handle + "'", null);
            }
        }

        public void ResetLayoutAttributes(string handle)
        {
            if (Logging) LogDebug("ResetLayoutAttributes", "handle=" + handle);
            IReport report = GetReport(handle);
            if (report != null)
            {
                IReportTemplate template = report.Template;
                // Layout attributes go back to the template's attributes, or to null when no
                // template is set. The assignment runs under the report lock; this method does not
                // call Layout itself.
                lock (report) report.LayoutAttributes = (template != null) ? template.LayoutAttributes : null;
            }
            else
            {
                Logger.LogError(this, "ResetLayoutAttributes", "Report not found: '" + handle + "'", null);
            }
        }
        #endregion

        //----------------------------------------------------
        #region external methods: IViewerManager

        public void SetWindowBounds(int x, int y, int w, int h)
        {
            if (Logging) LogDebug("SetWindowBounds", "x=" + x + "; y=" + y + "; w=" + w + "; h=" + h);
            // Window settings go to the viewer registry and never touch any report.
            _viewerReg.SetWindowBounds(x, y, w, h);
        }

        public void SetDoubleBuffer(bool value)
        {
            if (Logging) LogDebug("SetDoubleBuffer", "value=" + value);
            _viewerReg.SetDoubleBuffer(value);
        }

        public void RequestFocus(bool top)
        {
            if (Logging) LogDebug("RequestFocus", "top=" + top);
            _viewerReg.RequestFocus(top);
        }

        public void Sync(string handle)
        {
            // The lookup happens before logging so the debug line can show whether the report
            // exists. An unknown handle is not logged as an error.
            IReport report = GetReport(handle);
            if (Logging) LogDebug("Sync", "handle=" + handle + " (exists=" + (report != null) + ")");
            if (report != null) report.Sync();
        }

        #endregion
    }
}
