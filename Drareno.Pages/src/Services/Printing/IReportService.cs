/*
 * Combines page providing, application, browsing and printer handling with report management. Init
 * receives an IPrintService, and reports are added, removed and selected as IReport objects.
 */
using Drareno.Services.Common;
using Drareno.Services.Pages;
using Drareno.Printing;

namespace Drareno.Services.Printing {
	//	============================================================================

	public interface IReportService : IPageProvider, IApplication, IBrowsableService, IService, IPrinterHandler {
		//	==== INIT =============================================================

		void Init(IPrintService printService);

		void RequestLock();

		//	==== REPORTS ==========================================================

		void Add (IReport r);
		void Remove (IReport r);
		/// <summary>
		/// Clears all reports at once, with no report argument.
		/// </summary>
		void RemoveAll ();

		void Select (IReport r);
	}
}
