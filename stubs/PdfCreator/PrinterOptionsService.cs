// Stand-in for PDFCreator, the outside virtual printer whose options service (IPrinterOptionsService) the
// viewers' PDF export and "PDFCreator Options..." use. There is no PDFCreator here: the service keeps the
// options it is given and the options-dialog request and prints nothing; the machine's printer named
// "PDFCreator", if any, writes the file. Having taken the options for a job it raises Ready, as PDFCreator
// does when it is done with a job, so an export waiting for Ready goes on.
using System;
using Drareno.Services;
using Drareno.Services.PrinterOptions;

namespace PdfCreator
{
    public class PrinterOptionsService : IPrinterOptionsService
    {
        private Options _options = new Options();

        public event EventHandler Ready;

        public bool IsReady { get { return true; } }

        public string PrinterName { get { return "PDFCreator"; } }

        public string ErrorDescription { get { return ""; } }

        public bool ShowOptionsDialog { get; set; }

        public Options Options
        {
            get { return _options; }
            set
            {
                _options = value;
                EventHandler ready = Ready;
                if (ready != null) ready(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>
    /// Registers the stand-in as the IPrinterOptionsService, as PDFCreator's own registrator would.
    /// </summary>
    public class PdfCreatorRegistrator : IServiceRegistrator
    {
        private static PrinterOptionsService _service;

        public bool Registered { get { return _service != null; } }

        public void RegisterServices(IServiceRegistry registry)
        {
            if (_service == null)
            {
                _service = new PrinterOptionsService();
                registry.RegisterService(typeof(IPrinterOptionsService), _service);
            }
        }

        public void UnregisterServices(IServiceRegistry registry)
        {
            if (_service != null)
            {
                registry.UnregisterService(typeof(IPrinterOptionsService), _service);
                _service = null;
            }
        }
    }
}
