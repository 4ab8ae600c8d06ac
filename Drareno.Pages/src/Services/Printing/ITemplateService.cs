/*
 * Defines a template registry that is searchable, serializable and enumerable. Templates are
 * looked up by name through an indexer, Get or FromName, and names are mapped back with ToName and
 * ToFullName.
 */
using System.Collections;
using Drareno.Services.Serial;
using Drareno.Services.Drawing;
using Drareno.Drawing;

namespace Drareno.Services.Printing {
	//	============================================================================

	public interface ITemplateService : ISearchPathService, IEnvService, IService, 
										ISynchronizable, IXmlSerializable, IEnumerable {
		//	==== INDEXER ==========================================================

		IReportTemplate this [string name]  { get; set; }
		/// <summary>
		/// Read-only, so the default template cannot be replaced through this property.
		/// </summary>
		IReportTemplate Default { get; }

		//	==== MEMBERS ==========================================================

		void Clear();

		/// <summary>
		/// Returns a bool instead of throwing, which lets the caller test the outcome of adding a
		/// shortcut.
		/// </summary>
		bool AddShortcut (string name, string file);

		string ToName (IReportTemplate templ);
		string ToFullName (IReportTemplate templ);

		/// <summary>
		/// Lookup by name alongside Get and the indexer, with no distinction stated between them in
		/// this interface.
		/// </summary>
		IReportTemplate FromName (string name);

		//	==== ACCESSORS ========================================================

		IReportTemplate Get(string name);
	
		void Set(string name, string fileName);
		/// <summary>
		/// Set either from a file name or from a template object.
		/// </summary>
		void Set(string name, IReportTemplate templ);
	}
}
