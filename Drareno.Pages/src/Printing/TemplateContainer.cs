/*
 * Keeps a process-wide registry of report templates keyed by name, built on a search-path
 * container base whose internal get, set and name-lookup methods do the storage. The single
 * instance comes from Instance; the private constructor stores itself and runs Init. The default
 * profile registers ".xml" as the search extension, adds a "Templates" install directory and
 * stores a built-in template under "Default", read from a zip embedded in the assembly. Templates
 * found on the search path are loaded from file through CreateItem.
 */
using System;
using System.IO;
using System.Reflection;
using System.Resources;
using ICSharpCode.SharpZipLib.Zip;
using Drareno.Drawing;
using Drareno.Services;
using Drareno.Services.Drawing;
using Drareno.Services.Printing;
using Drareno.Xml;
using Drareno.Util;

namespace Drareno.Printing {
    /// <summary>
    /// Container to facilitate template dictionary administration.
    /// </summary>
    public class TemplateContainer : SearchPathContainerBase, ITemplateService {
        #region Constructors, Factories
        private static TemplateContainer _instance = null;
        public static ITemplateService Instance {
            get {
                // Locking on the type makes the null check and the construction atomic, so
                // concurrent first calls create only one container. The new object is discarded
                // here because the constructor assigns itself to _instance.
                lock(typeof(TemplateContainer)) 
                    if (_instance == null)
                        new TemplateContainer();
                return _instance;
            }
        }

        /// <summary>
        /// create a default template
        /// </summary>
        private static IReportTemplate CreateDefaultTemplate() {
            Pages.ReportTemplate ret = null;

            try {
                Assembly ass = typeof(Pages.ReportTemplate).Assembly;
                // The built-in template is the entry "DefaultTemplate.xml" inside this embedded
                // zip resource; it is parsed by XmlFacade and cast to the concrete template type.
                using(Stream strm = ass.GetManifestResourceStream("Drareno.Xml.DefaultTemplate.zip")) {
                    ZipFile zip = new ZipFile(strm);
                    ZipEntry entr = zip.GetEntry("DefaultTemplate.xml");
                    using(Stream inp = zip.GetInputStream(entr))
                        ret = (Pages.ReportTemplate) XmlFacade.Parse(inp);
                }
            }
            catch(Exception ex) {
                // Any failure is logged and leaves ret null, including a missing resource, a
                // missing entry or a parse result of another type (which makes the direct cast
                // throw), so Default may then return null.
                Logger.LogError(null, "TemplateContainer.CreateDefaultTemplate",
                    "Unable to instantiate the default template", ex);
            }

            return ret;
        }

        /// <summary>
        /// this implements the template singleton
        /// </summary>
        private TemplateContainer() {
            // Guards against a second construction replacing the registered instance or running
            // Init again.
            if (_instance == null) {
                _instance = this;
                Init();
            }
        }
        #endregion

        public IReportTemplate this[string name] {
            get { return Get(name); }
            set { Set(name, value); }
        }

        public IReportTemplate Default {
            get { return Get("Default"); }
        }

        protected override void CreateDefaultProfile() {
            SearchPath.Extensions.Add(".xml");
            AddInstDir("Templates");

            Set("Default", CreateDefaultTemplate());
        }

        public string ToName(IReportTemplate templ) {
            return ToNameIntern(templ);
        }

        public string ToFullName(IReportTemplate templ) {
            return ToFullNameIntern(templ);
        }

        public IReportTemplate FromName(string name) {
            return FromNameIntern(name) as IReportTemplate;
        }

        /// <summary>
        /// returns the template instance for a given name, null otherwise
        /// </summary>
        public IReportTemplate Get(string name) {
            // The as cast makes any stored item that is not an IReportTemplate come back as null.
            return GetIntern(name) as IReportTemplate;
        }

        /// <summary>
        /// extracts a template instance from a file
        /// </summary>
        protected override Object CreateItem(string fileName) {
            // A file whose loaded object is not an IReportTemplate yields null rather than an
            // exception.
            return PageUtil.Load(fileName) as IReportTemplate;
        }

        /// <summary>
        /// registers a template with a name
        /// </summary>
        public void Set(string name, IReportTemplate templ) {
            SetIntern(name, templ);
        }
    }
}
