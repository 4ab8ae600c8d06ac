/*
 * Converts pages to and from files: it renders an IPage into a bitmap saved in a format picked by
 * file extension, loads pages and reports from XML files, HPGL plot files and zip archives, copies
 * them through XML, and saves them back as XML. A path of the form "archive@entry" names one entry
 * inside a zip archive; List produces such paths and both Load overloads accept them. Loaded or
 * copied items get a page number, file and archive from InitPage and are handed to a
 * LoaderStrategy, which also supplies options and the parent draw context. Most failures are
 * logged through Logger and turned into a false or null result.
 */
using ICSharpCode.SharpZipLib.Zip;
using Drareno.Drawing;
using Drareno.Pages;
using Drareno.Pages.Hpgl;
using Drareno.Printing;
using Drareno.Services;
using Drareno.Xml;
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;

namespace Drareno.Util
{
    /// <summary>
    /// Taken out of the PageAdmin-Class to enable use of those methods
    /// w/o HMI components
    /// </summary>
    public class PageUtil
    {
        /// <summary>
        /// Private instance that serves only as the source object in Logger calls, since every
        /// method here is static; the private constructor keeps other code from creating more.
        /// </summary>
        static PageUtil _inst = new PageUtil();

        /// <summary>
        /// Only the bitmap save is guarded by a try. An exception from creating the FileStream, for
        /// example a missing directory, reaches the caller instead of becoming false.
        /// </summary>
        public static bool Export(IPage page, string file, System.Drawing.Size r, int angle)
        {
            using (FileStream stream = new FileStream(file, FileMode.Create, FileAccess.Write))
                return Export(page, file, stream, r, angle);
        }

        /// <summary>
        /// The bitmap has exactly the requested pixel size, and the page is scaled to fill it. A
        /// zero or negative size makes the Bitmap constructor throw outside any catch. The file
        /// name is used only to choose the image format; the bytes go to the given stream.
        /// </summary>
        public static bool Export(IPage page, string file, Stream stream, System.Drawing.Size r, int angle)
        {
            using (Bitmap b = new Bitmap(r.Width, r.Height))
            {
                using (Graphics g = Graphics.FromImage(b))
                {
                    // Scale maps page units to pixels so the page's far edge lands on the last
                    // pixel (Width - 1), not beyond it. Example: r.Width 801 and page.Width 400
                    // give sx = 800 / 400 = 2.
                    float sx = (r.Width - 1) / page.Width;
                    float sy = (r.Height - 1) / page.Height;
                    g.ScaleTransform(sx, sy);
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    // Clearing to white first gives the image an opaque background, because a new
                    // Bitmap starts out transparent.
                    g.Clear(Color.White);

                    // The page draws with its own DrawContext, wrapped together with the bitmap's
                    // Graphics in a GraphicsContext.
                    DrawContext context = page.DrawContext;
                    GraphicsContext gctx = new GraphicsContext(g, context);
                    page.Draw(gctx, context);
                    // Drawing has to be complete before the bitmap is rotated, because RotateFlip
                    // can change the bitmap's width and height.
                    g.Dispose();

                    // Integer division turns degrees into quarter turns. 90 gives 1, 180 gives 2,
                    // 270 gives 3, and 45 gives 0. A value of 0, 360 (which gives 4) or any
                    // negative angle matches no case, so the image is left unrotated.
                    angle /= 90;
                    switch (angle)
                    {
                        case 1:
                            // A page angle of 90 is undone by rotating the image 270 degrees
                            // clockwise, which is 90 degrees counter-clockwise.
                            b.RotateFlip(RotateFlipType.Rotate270FlipNone);
                            break;
                        case 2:
                            b.RotateFlip(RotateFlipType.Rotate180FlipNone);
                            break;
                        case 3:
                            b.RotateFlip(RotateFlipType.Rotate90FlipNone);
                            break;
                    }

                    return Export(b, file, stream);
                }
            }
        }

        /// <summary>
        /// Like the page overload, this lets an exception from opening the file escape; only the
        /// save step is caught.
        /// </summary>
        public static bool Export(Bitmap b, string file)
        {
            using (FileStream stream = new FileStream(file, FileMode.Create, FileAccess.Write))
                return Export(b, file, stream);
        }

        public static bool Export(Bitmap b, string file, Stream stream)
        {
            // The extension is lowercased so that ".PNG" and ".png" are treated the same. A file
            // with no extension gives an empty string and falls to the JPEG default.
            string ext = Path.GetExtension(file).ToLower();
            ImageFormat format = ImageFormat.Jpeg; // default
            switch (ext)
            {
                // Any unlisted extension, ".jpg" among them, keeps the JPEG format chosen above.
                default:
                    break;
                case ".bmp":
                case ".dib":
                case ".rle":
                    format = ImageFormat.Bmp;
                    break;
                case ".tif":
                case ".tiff":
                    format = ImageFormat.Tiff;
                    break;
                case ".png":
                    format = ImageFormat.Png;
                    break;
                case ".gif":
                    format = ImageFormat.Gif;
                    break;
            }

            bool b_ret = false;
            try
            {
                // A failed encode is logged with the file name and reported as false. The stream
                // is left to the caller to close.
                b.Save(stream, format);
                b_ret = true;
            }
            catch (Exception x)
            {
                Logger.LogError(_inst, "Export", "Export of File '" + file + "' failed", x);
            }
            return b_ret;
        }

        public static void ListCodecs()
        {
        }

        #region Load Page
        /// <summary>
        /// Gives a newly loaded or copied item a fresh page number from the strategy, records where
        /// it came from, and links its draw context to the strategy's parent context. An empty
        /// archive string means a plain file.
        /// </summary>
        private static void InitPage(IStorable page, string file, string archive, LoaderStrategy info)
        {
            page.PageNumber = info.CreatePageNumber();
            page.File = file;
            page.Archive = archive;
            page.DrawContext.Parent= info.DrawContext.Parent; // copy properties
        }

        public static object Load(string file)
        {
            object obj = null;
            try
            {
                int idx = file.IndexOf('@');
                if (idx >= 0)
                {
                    string archive = file.Substring(0, idx);
                    string entryName = file.Substring(idx+1);
                    // The archive extension is added only when the name as given does not exist
                    // and lacks that extension already, so an existing file without the extension
                    // is still opened.
                    if (!File.Exists(archive) && !FileUtil.HasArchiveExt(archive))
                        archive += FileUtil.ARCHIVE_EXT;
                    if (!File.Exists(archive))
                    {
                        Logger.LogError(_inst, "Load", "Archive not found: " + archive, null);
                    }
                    else
                    {
                        ZipFile zip = new ZipFile(new FileStream(archive, FileMode.Open, FileAccess.Read));
                        ZipEntry entry = zip.GetEntry(entryName);
                        if (entry != null)
                        {
                            Stream stream = zip.GetInputStream(entry);
                            IDictionary dict = null;
                            obj = XmlFacade.Parse(stream, out dict);
                            // Set File and Archive-Fields
                            IPageRef pr = obj as IPageRef;
                            if (pr != null && pr.Page != null)
                            {
                                // For an item read from an archive, File receives the entry name
                                // rather than a disk path, and Archive holds the archive path.
                                pr.Page.File = entry.Name;
                                pr.Page.Archive = archive;
                            }
                        }
                        else
                            Logger.LogError(_inst, "Load", "Entry not found: " + file, null);
                        zip.Close();
                    }
                }
                else
                {
                    // A whole archive cannot be returned as one object, so a bare archive path
                    // only logs a warning and yields null.
                    if (!FileUtil.HasArchiveExt(file))
                    {
                        IDictionary dict = null;
                        obj = XmlFacade.Parse(file, out dict);
                        // Set File and Archive-Fields
                        IPageRef pr = obj as IPageRef;
                        if (pr != null && pr.Page != null)
                        {
                            pr.Page.File = file;
                            // The empty Archive marks the page as a standalone file.
                            pr.Page.Archive = "";
                        }
                    }
                    else
                        Logger.LogWarning(_inst, "Load", "Unable to load archive '" + file + "'");
                }
            }
            catch (Exception x)
            {
                Logger.LogError(_inst, "Load", "Unable to load '" + file + "'", x);
            }
            return obj;
        }

        /// <summary>
        /// Loads every path and passes each result to context.Add. Each path has its own try, so
        /// one bad file is logged and the remaining files still load. Unlike the single-path Load,
        /// this version adds no archive extension to the part before '@'.
        /// </summary>
        public static void Load(string[] files, LoaderStrategy context)
        {
            // go thru all elements
            foreach (string file in files)
            {
                try
                {
                    int idx = file.IndexOf('@'); // verify if its inside an archive...
                    if (idx >= 0)
                    {
                        string archive = file.Substring(0, idx);
                        string entryName = file.Substring(idx + 1);
                        ZipFile zip = new ZipFile(new FileStream(archive, FileMode.Open, FileAccess.Read));
                        ZipEntry entry = zip.GetEntry(entryName);
                        if (entry != null)
                        {
                            Stream stream = zip.GetInputStream(entry);

                            // HP GL Files are not stored in the zip archive
                            if (FileUtil.HasHpglExt(entry.Name))
                            {
                                // A single HPGL stream can hold several pages. Parser.Split
                                // separates them, and if it returns null, nothing is added.
                                HpglPage[] pages = Parser.Split(stream);
                                if (pages != null)
                                {
                                    int i = 1;
                                    foreach (HpglPage page in pages)
                                    {
                                        // Each HPGL page gets a synthetic name made from the
                                        // entry's base name and a 1-based index. A three-page
                                        // "plot.plt" yields "plot_1", "plot_2" and "plot_3", each
                                        // followed by PAGE_EXT.
                                        string name = Path.GetFileNameWithoutExtension(entry.Name) + "_" + i + FileUtil.PAGE_EXT;
                                        i++;
                                        InitPage(page, name, archive, context);
                                        // HPGL pages always use the strategy's own options, since
                                        // they carry no stored XML attributes.
                                        context.Add(page, context.Options, false);
                                    }
                                }
                            }
                            else
                            {
                                IDictionary dict = null;
                                object obj = XmlFacade.Parse(stream, out dict);
                                // Parsing may yield either the storable itself or a reference that
                                // wraps one. The storable gets initialised, but the original
                                // object is what is added to the strategy.
                                IStorable storable = obj as IStorable;
                                if (storable == null)
                                {
                                    IStorableRef storableref = obj as IStorableRef;
                                    if (storableref != null)
                                        storable = storableref.Storable;
                                }
                                if (storable != null)
                                {
                                    InitPage(storable, entry.Name, archive, context);
                                    // The options stored in the parsed file win; the strategy's
                                    // options apply only when none can be read.
                                    context.Add(obj, ExtractAttribute(dict, context.Options), false);
                                }
                                else
                                {
                                    // Only this archive@entry path warns about an object it cannot
                                    // handle. The plain-file and whole-archive paths skip such
                                    // objects without logging.
                                    string tname = obj != null ? obj.GetType().Name : "<null>";
                                    Logger.LogWarning(_inst, "Load", "Unable to handle item '" + file + "' (type=" + tname + ")");
                                }
                            }
                        }
                        zip.Close();
                    }
                    else // load single file :
                    {
                        if (FileUtil.HasHpglExt(file))
                        {
                            // The stream is closed in finally, so a parse error still releases the
                            // file before the outer catch logs it.
                            Stream stream = null;
                            try
                            {
                                stream = new FileStream(file, FileMode.Open, FileAccess.Read);
                                HpglPage[] pages = Parser.Split(stream);
                                if (pages != null)
                                {
                                    int i=1;
                                    foreach (HpglPage page in pages)
                                    {
                                        string name = Path.GetFileNameWithoutExtension(file) + "_" + i + FileUtil.PAGE_EXT;
                                        i++;
                                        InitPage(page, name, "", context);
                                        context.Add(page, context.Options, false);
                                    }
                                }
                            }
                            finally
                            {
                                if (stream != null)
                                    stream.Close();
                            }
                        }
                        else if (!FileUtil.HasArchiveExt(file))
                        {
                            IDictionary dict = null;
                            object obj = XmlFacade.Parse(file, out dict);
                            IStorable storable = obj as IStorable;
                            if (storable == null)
                            {
                                IStorableRef storableref = obj as IStorableRef;
                                if (storableref != null)
                                    storable = storableref.Storable;
                            }
                            if (storable != null)
                            {
                                InitPage(storable, file, "", context);
                                context.Add(obj, ExtractAttribute(dict, context.Options), false);
                            }
                        }
                        else // archive!
                        {
                            // A bare archive path loads every entry inside it, in the zip's own
                            // entry order.
                            ZipFile zip = new ZipFile(new FileStream(file, FileMode.Open, FileAccess.Read));
                            foreach (ZipEntry entry in zip)
                            {
                                Stream stream = zip.GetInputStream(entry);

                                // HP GL Files are not stored in the zip archive
                                if (FileUtil.HasHpglExt(entry.Name))
                                {
                                    HpglPage[] pages = Parser.Split(stream);
                                    if (pages != null)
                                    {
                                        int i = 1;
                                        foreach (HpglPage page in pages)
                                        {
                                            string name = Path.GetFileNameWithoutExtension(entry.Name) + "_" + i + FileUtil.PAGE_EXT;
                                            i++;
                                            // Pages split from an HPGL entry here get an empty
                                            // archive, while XML entries from the same archive
                                            // record the archive path.
                                            InitPage(page, name, "", context);
                                            context.Add(page, context.Options, false);
                                        }
                                    }
                                }
                                else
                                {
                                    IDictionary dict = null;
                                    object obj = XmlFacade.Parse(stream, out dict);
                                    IStorable storable = obj as IStorable;
                                    if (storable == null)
                                    {
                                        IStorableRef storableref = obj as IStorableRef;
                                        if (storableref != null)
                                            storable = storableref.Storable;
                                    }
                                    if (storable != null)
                                    {
                                        InitPage(storable, entry.Name, file, context);
                                        context.Add(obj, ExtractAttribute(dict, context.Options), false);
                                    }
                                }
                            }
                            zip.Close();
                        }
                    }
                }
                catch (Exception x)
                {
                    Logger.LogError(_inst, "LoadPages", "Unable to load file '" + file + "'", x);
                }
            }
        }
        #endregion

        #region helper class
        /// <summary>
        /// Holds the file list and strategy so that the two-argument batch Load can be started
        /// through the parameterless ThreadStart delegate.
        /// </summary>
        private class LoadWrapper
        {
            private string[] _fileNames;
            private LoaderStrategy _context;
            public LoadWrapper(string[] fileNames, LoaderStrategy context)
            {
                _fileNames = fileNames;
                _context = context;
            }

            public void Load()
            {
                PageUtil.Load(_fileNames, _context);
            }
        }
        #endregion

        /// <summary>
        /// Returns a delegate without starting anything. Whichever thread runs it performs the
        /// whole batch load and calls context.Add from that thread.
        /// </summary>
        public static ThreadStart GetLoadThreadStart(string[] fileNames, LoaderStrategy context)
        {
            return new ThreadStart(new LoadWrapper(fileNames, context).Load);
        }

        #region copy page/report
        /// <summary>
        /// Option set meant for copies (the default save options); Copy itself uses the context's
        /// options rather than these.
        /// </summary>
        public static readonly XmlFormatOptions CopyDefaultOptions = XmlFormatOptions.Default;

        /// <summary>
        /// Copies a page by passing it through XmlFacade.Copy with fresh version and option
        /// attributes. If the copy is not an IStorableRef, the cast throws, and the error is logged
        /// and reported as false. The copy keeps the original's file and archive but receives a new
        /// page number.
        /// </summary>
        public static bool Copy(IPageRef orig, LoaderStrategy context)
        {
            bool b = false;
            try
            {
                IStorableRef new_pageref = (IStorableRef)XmlFacade.Copy(orig, CreateAttributes(context.Options));
                IStorable new_page = new_pageref.Storable;
                InitPage(new_page, orig.Page.File, orig.Page.Archive, context);
                // Copies pass true as the last argument to Add, while every load path passes
                // false.
                context.Add(new_pageref, context.Options, true);
                b = true;
            }
            catch (Exception x)
            {
                Logger.LogError(_inst, "Copy", "Copying of Page '" + orig.Page.Name + "' failed", x);
            }
            return b;
        }

        public static bool Copy(IReport orig, LoaderStrategy context)
        {
            bool b = false;
            try
            {
                // A report copy is initialised and added directly, with no reference wrapper. A
                // failure of the cast or the copy is logged and returns false.
                IReport new_rep = (IReport)XmlFacade.Copy(orig, CreateAttributes(context.Options));
                InitPage(new_rep, orig.File, orig.Archive, context);
                context.Add(new_rep, context.Options, true);
                b = true;
            }
            catch (Exception x)
            {
                Logger.LogError(_inst, "Copy", "Copying of Report '" + orig.Name + "' failed", x);
            }
            return b;
        }
        #endregion

        #region save pref/page
        /// <summary>
        /// A name without an extension gets PAGE_EXT, so "plan" becomes "plan" followed by
        /// PAGE_EXT. A null object returns false without logging anything.
        /// </summary>
        public static bool Save(object obj, string file, XmlFormatOptions opts)
        {
            bool b_ret = false;
            try
            {
                if (!Path.HasExtension(file))
                    file = file + FileUtil.PAGE_EXT;

                if (obj != null)
                {
                    XmlFacade.Format(obj, CreateAttributes(opts), file);
                    b_ret = true;
                }
            }
            catch (Exception x)
            {
                Logger.LogError(_inst, "Save", "Saving of Object '" + obj.ToString() + "' to File '" + file + "' failed", x);
            }
            return b_ret;
        }

        public static bool Save(IPageRef pref, string file, XmlFormatOptions opts)
        {
            bool b_ret = false;
            try
            {
                // PAGE_EXT is appended only when the reference is also an IPage; any other
                // reference is saved under the name exactly as given.
                if (!Path.HasExtension(file) && pref is IPage)
                    file = file + FileUtil.PAGE_EXT;

                if (pref != null)
                {
                    // File and Archive are updated before formatting, so even if the write then
                    // fails, the page already points to the new standalone file.
                    pref.Page.File = file;
                    pref.Page.Archive = "";
                    XmlFacade.Format(pref, CreateAttributes(opts), file);
                    b_ret = true;
                }
            }
            catch (Exception x)
            {
                Logger.LogError(_inst, "Save", "Saving of Page '" + pref.Page.ToString() + "' to File '" + file + "' failed", x);
            }
            return b_ret;
        }

        public static bool Save(IReport rep, string file, XmlFormatOptions opts)
        {
            bool b_ret = false;
            try
            {
                // Reports get REP_EXT instead of PAGE_EXT when no extension is given. As with
                // pages, File and Archive change before the write is attempted.
                if (!Path.HasExtension(file))
                    file = file + FileUtil.REP_EXT;

                if (rep != null)
                {
                    rep.File = file;
                    rep.Archive = "";
                    XmlFacade.Format(rep, CreateAttributes(opts), file);
                    b_ret = true;
                }
            }
            catch (Exception x)
            {
                Logger.LogError(_inst, "Save", "Saving of Report '" + rep.Name + "' to File '" + file + "' failed", x);
            }
            return b_ret;
        }
        #endregion

        /// <summary>
        /// Uses the default filter, which accepts only names with an extension FileUtil recognises.
        /// </summary>
        public static string[] List(string[] files)
        {
            return List(files, new StringPredicate(FileUtil.HasKnownExt));
        }

        /// <summary>
        /// Expands the file list. Each entry of an archive that passes the filter becomes
        /// "archive@entry", the form Load accepts, while the archive path itself is never listed.
        /// Other paths are kept if they pass the filter. An archive that cannot be read is logged
        /// and skipped, and listing continues.
        /// </summary>
        public static string[] List(string[] files, StringPredicate filter)
        {
            ArrayList list = new ArrayList();
            foreach (string file in files)
            {
                if (FileUtil.HasArchiveExt(file))
                {
                    ZipFile zip = null;
                    try
                    {
                        zip = new ZipFile(new FileStream(file, FileMode.Open, FileAccess.Read));
                        foreach (ZipEntry entry in zip)
                            if (filter(entry.Name))
                                list.Add(file + "@" + entry.Name);
                    }
                    catch (Exception x)
                    {
                        Logger.LogError(_inst, "List", "File=" + file, x);
                    }
                    finally
                    {
                        if (zip != null)
                            zip.Close();
                    }
                }
                else if (filter(file))
                    list.Add(file);
            }
            return (string[])list.ToArray(typeof(string));
        }

        #region some helper methods
        /// <summary>
        /// Builds the attribute set written with every saved or copied item: the version of the
        /// assembly that defines IPage, and the chosen format options.
        /// </summary>
        public static IDictionary CreateAttributes(XmlFormatOptions opts)
        {
            SortedList list = new SortedList();
            Version ver = typeof(IPage).Assembly.GetName().Version;
            list.Add(XmlFormatUtil.VERSION, ver);
            list.Add(XmlFormatUtil.OPTIONS, opts);
            return list;
        }

        /// <summary>
        /// Reads the options name stored under XmlFormatUtil.OPTIONS and parses it as an
        /// XmlFormatOptions member name, e.g. "Default". A missing key, a value that is not a
        /// string, or a name that does not parse makes the cast or Enum.Parse throw, and the given
        /// default is used instead. A null dictionary also gives the default.
        /// </summary>
        private static XmlFormatOptions ExtractAttribute(IDictionary dict, XmlFormatOptions def)
        {
            XmlFormatOptions opts_ret;
            if (dict != null)
            {
                try
                {
                    string name = (string)dict[XmlFormatUtil.OPTIONS];
                    opts_ret = (XmlFormatOptions)Enum.Parse(typeof(XmlFormatOptions), name);
                }
                catch (Exception)
                {
                    opts_ret = def;
                }
            }
            else
                opts_ret = def;
            return opts_ret;
        }
        #endregion

        private PageUtil()
        {
        }
    }
}
