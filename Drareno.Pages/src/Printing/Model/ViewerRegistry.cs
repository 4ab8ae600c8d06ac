/*
 * Connects the print model to registered viewers that implement IReportService and fans report and
 * printer operations out to each of them. On attach, InitViewer hands the viewer the model, adopts
 * the viewer's current printer and subscribes to its printer changes. On detach, it clears the
 * viewer's model and unsubscribes. A printer change raised by any viewer goes to the model's
 * UsePrinter, while UsePrinter here pushes a printer name to every viewer.
 */
using System.Collections;

using Drareno.Util.Model;
using Drareno.Services;
using Drareno.Services.Printing;
using Drareno.Services.Common;

namespace Drareno.Printing.Model
{
	/// <summary>Viewer interface for presentation model.</summary>
	/// <remarks>This class must not be instantiated by an user application.</remarks>
	/// <seealso cref="PrintService"/>
	internal class ViewerRegistry : ViewerRegistryBase
	{
		private PrintService _model = null;

		internal ViewerRegistry(PrintService model) : base()
		{
			_model = model;
		}

		protected override void InitViewer(IApplication viewer, bool init)
		{
			IReportService service = viewer as IReportService;
			if (service != null)
			{
				service.Init(init ? _model : null);

				if (init)
				{
					// Syncs the model to the printer the viewer already has before listening for
					// later changes.
					OnPrinterChanged(service.PrinterName);
					service.PrinterChanged += new PrinterDelegate(OnPrinterChanged);
				}
				else
				{
					// Unsubscribing with a newly created delegate works because delegates compare
					// equal by target and method.
					service.PrinterChanged -= new PrinterDelegate(OnPrinterChanged);
				}
			}
		}
		protected override void AddItems(IApplication viewer, ICollection items, bool init)
		{
			IReportService service = viewer as IReportService;
			if (service != null)
			{
				foreach (IReport report in items)
				{
					if (init) service.Add   (report);
					else      service.Remove(report);
				}
			}
		}

		public void AddReport(IReport report)
		{
			// The typed foreach casts every entry in _viewers to IReportService, so each
			// registered viewer must implement it.
			foreach (IReportService service in _viewers)
			{
				service.Add(report);
			}
		}
		public void RemoveReport(IReport report)
		{
			foreach (IReportService service in _viewers)
			{
				service.Remove(report);
			}
		}
		public void RemoveAllReports()
		{
			foreach (IReportService service in _viewers)
			{
				service.RemoveAll();
			}
		}
		public void RequestLock()
		{
			foreach (IReportService service in _viewers)
			{
				service.RequestLock();
			}
		}
		public void SelectReport(IReport report)
		{
			foreach (IReportService service in _viewers)
			{
				service.Select(report);
			}
		}
		public override void UsePrinter(string name)
		{
			base.UsePrinter(name);

			foreach (IReportService service in _viewers)
			{
				service.UsePrinter(name);
			}
		}

		private void OnPrinterChanged(string printerName)
		{
			_model.UsePrinter(printerName);
		}
	}
}
