/*
 * Declares a printer client, whose UsePrinter reports success as a bool, and a printer handler,
 * which raises PrinterChanged with the printer name.
 */
using System.Windows.Forms;

namespace Drareno.Services.Common
{
    public delegate void PrinterDelegate(string printerName);

    public interface IPrinterClient
    {
        string PrinterName { get; }
        bool UsePrinter(string name);
    }

    public interface IPrinterHandler
    {
        event PrinterDelegate PrinterChanged;
        string PrinterName { get; }
        void UsePrinter(string name);
        void OnPrinterChanged(string printerName);
    }
}
