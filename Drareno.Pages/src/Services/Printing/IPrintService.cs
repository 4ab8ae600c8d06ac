/*
 * Combines context attributes, containers and aliases into one printing service. It adds calls to
 * manage reports by handle, feed them templates, data, frames and pages, and print or export them.
 * Most members take a report handle first, while bytes arrive as a buffer with a zipped flag. Sync
 * also takes a handle.
 */
using Drareno.Drawing;
using Drareno.Printing;
using Drareno.Services.Plotting;
using Drareno.Services.Common;

namespace Drareno.Services.Printing {
	//	============================================================================

	public interface IPrintService : IContextAttributeHandler, IContainerService, IAliasHandler, IService {
		//	==== PROPERTIES =======================================================

		string RootKey { set; }

		//	==== REPORTS ==========================================================

		void AddReport	  (string handle, string template);

		/// <summary>
		/// DeleteReport works by handle, while RemoveReport below takes an IReport object.
		/// </summary>
		void DeleteReport (string handle);
		void DeleteAllReports ();

		void RemoveReport (IReport report);

		void SelectReport (string handle, int mode);

		void LoadReport   (string file);
		void SaveReport   (string handle, string file, string options);
		/// <summary>
		/// Saves all reports into one file, so there is no handle argument.
		/// </summary>
		void SaveAllReports(               string file, string options);

		void CopyReport    (string from, string to, string options);

		/// <summary>
		/// Page numbers are passed as a single string, and PrintReport and ExportPdf take the same
		/// form.
		/// </summary>
		void ExportPages(string handle, string archive, string pageNrs);

		void SetPrintName (string handle, string printName, bool append);

		void PrintReport     (string handle, string pageNrs);
		void PrintAllReports ();

		//	==== PRINTING =========================================================

		void UsePrinter(string printer);

		/// <summary>
		/// Takes no arguments, unlike UsePrinter, which names the printer directly.
		/// </summary>
		void SelectPrinter();

		void SetPrinterOffset (string printer, float x, float y);

		/// <summary>
		/// ConfigPdf takes the same file, directory, format and showResult strings that ExportPdf
		/// takes after its handle and page numbers.
		/// </summary>
		void ConfigPdf (string fileName, string outputDir, string format, string showResult);

		void ExportPdf(string handle, string pageNrs, string fileName, string outputDir, 
					   string format, string showResult);

		//	==== RESOURCES ========================================================

		void SetReportDir(string dir);
		void SetExportDir(string dir);

		void DfnTemplatePath (string path, int mode);
		/// <summary>
		/// Counterpart to DfnTemplatePath with no arguments.
		/// </summary>
		void ClearTemplatePath ();

		//	==== ALIASES ==========================================================

		void SetTemplate(string handle, string template);
		void SendTemplate(string handle, byte[] buffer, bool zipped);
				
		/// <summary>
		/// Shares the buffer and zipped form of SendTemplate but sends aliases for the template.
		/// </summary>
		void SendTemplateAliases(string handle, byte[] buffer, bool zipped);

		//	==== DATA =============================================================

		void SendData (string handle, byte[] buffer, bool zipped);
		void ClearData (string handle);

		void InsertPageBreak (string handle);
		void ClearAllPageBreaks (string handle);

		//	==== FRAMES ===========================================================

		void ImportFrame(string handle, string entryId, int entryOrd, string label, string file);
		/// <summary>
		/// Overload taking an IPlotService and an IFrame object in place of a file name.
		/// </summary>
		void ImportFrame(IPlotService ploSrv, string handle, string entryId, int entryOrd, string label, IFrame frame);

		void SendFrame(string handle, string entryId, int entryOrd, string label, byte[] buffer, bool zipped);

		/// <summary>
		/// Width and height are doubles here, unlike the floats used elsewhere.
		/// </summary>
		void SendImage(string handle, string entryId, int entryOrd, string label, double width, double height, byte[] buffer, bool zipped);

		//	==== PAGES ============================================================

		void ImportPage(string handle, string entryId, int entryOrd, string label, string file);
		/// <summary>
		/// Mirrors the ImportFrame overload pair, taking either a file name or an IPage with its
		/// IPlotService.
		/// </summary>
		void ImportPage(IPlotService ploSrv, string handle, string entryId, int entryOrd, string label, IPage page);

		void SendPage(string handle, string entryId, int entryOrd, string label, byte[] buffer, bool zipped);

		//	==== LAYOUT ===========================================================

		void SetLayoutAttribute (string handle, string name, string value);
		void ResetLayoutAttributes (string handle);

		//	==== WINDOW ===========================================================

		void SetWindowBounds (int x, int y, int w, int h);
		/// <summary>
		/// Window calls take no handle, so they act on the service as a whole.
		/// </summary>
		void SetDoubleBuffer (bool value);

		void RequestFocus(bool top);

		//	==== SYNCHRONIZATION ==================================================

		void Sync(string handle);
	}
}
