/*
 * Declares printer use by name, a per-printer offset, printer choice, PDF configuration and
 * export, print names, and printing of one page or all pages.
 */
namespace Drareno.Services.Plotting
{
    public interface IPrinterHandler
    {
        void UsePrinter(string printer);
        void SetPrinterOffset(string printer, float x, float y);

        void SelectPrinter();
        void ConfigPdf(string fileName, string outputDir, string format, string showResult);
        /// <summary>
        /// PDF export takes its page numbers as one string, while PrintPage takes a single int.
        /// </summary>
        void ExportPdf(string pageNrs, string fileName, string outputDir, string format, string showResult);
        void SetPrintName(int pageNr, string printName, bool append);
        void PrintPage(int pageNr);
        void PrintAllPages(string name);
    }
}
