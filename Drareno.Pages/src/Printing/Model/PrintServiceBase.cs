using System.Collections;
using System.Windows.Forms;
using Drareno.Printing;
using Drareno.Printing.Data;
using Drareno.Drawing;
using Drareno.Alias;
using Drareno.Pages;
using Drareno.Util;
using Drareno.Services.Printing;

namespace Drareno.Printing.Model
{
	/// <summary>
	/// Abstract base class for reporting application print service implementations.
	/// </summary>
	public abstract class PrintServiceBase : Drareno.Services.Common.PServiceBase
	{
		// Members
		protected ITemplateService _templates;

		// Constructors
		public PrintServiceBase()
		{
			// All services share the single template container instance.
			_templates = TemplateContainer.Instance;
		}

		// Properties
		protected abstract ICollection Reports{get;}

		// Methods
		protected abstract IReport GetReport(string handle);

		// Gets context of report identified by given handle
		// or null if no such report in protocol reports.
		protected DrawContext GetReportDrawContext(string handle)
		{
			// A null draw context is passed on for unknown handles, so the setters below receive
			// null for them.
			IReport r = GetReport(handle);
			return (r == null) ? null : r.DrawContext;
		}
	}
}
