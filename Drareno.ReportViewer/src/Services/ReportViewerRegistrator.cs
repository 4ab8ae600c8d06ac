/*
 * Registers the singleton report viewer as the IReportService and keeps track of whether a printer
 * options service is available, so the viewer can offer printer configuration. The state is static
 * and shared by all instances, and a repeated register or unregister call has no effect. After
 * registration, registry events keep the printer options reference current as services are added
 * and removed.
 */
using Drareno.Services;
using Drareno.Services.Printing;
using Drareno.Services.PrinterOptions;
using System;

using IReportService = Drareno.Services.Printing.IReportService;

namespace Drareno.Services
{
	public class ReportViewerRegistrator : IServiceRegistrator
	{
		private static IReportService _reportViewer = null;
		private static IPrinterOptionsService _printOptService = null;

		internal static bool AllowConfigurePrinter
		{
			get { return _printOptService != null; }
		}

		internal static void ConfigurePrinter()
		{
			if (_printOptService != null)
			{
				// Without an options service this does nothing.
				_printOptService.ShowOptionsDialog = true;
			}
		}

		#region IServiceRegistrator Members
		public bool Registered
		{
			get { return _reportViewer != null; }
		}

		public void RegisterServices(IServiceRegistry registry)
		{
			lock(this)
			{
				if (_reportViewer == null)
				{
                    Services.Logger.LogInfo(this, "RegisterServices", "Register ReportViewer at ServiceRegistry");
					_reportViewer = PrintViewer.ReportViewer.Instance;
					registry.RegisterService(
						typeof(IReportService),
						_reportViewer);
					RegistryEvents.ServiceAdded += new ServiceEvent(OnServiceRegistered);
					RegistryEvents.ServiceRemoved += new ServiceEvent(OnServiceUnregistered);
					// The options service may not exist yet; OnServiceRegistered picks it up
					// later.
					_printOptService = registry.GetService(typeof(IPrinterOptionsService)) as IPrinterOptionsService;
				}
			}
		}

		public void UnregisterServices(IServiceRegistry registry)
		{
			lock(this)
			{
				if (_reportViewer != null)
				{
                    Services.Logger.LogInfo(this, "UnregisterServices", "Unregister ReportViewer at ServiceRegistry");
					registry.UnregisterService(
						typeof(IReportService),
						_reportViewer);
					_reportViewer = null;
					RegistryEvents.ServiceAdded -= new ServiceEvent(OnServiceRegistered);
					RegistryEvents.ServiceRemoved -= new ServiceEvent(OnServiceUnregistered);
					_printOptService = null;
				}
			}
		}
        
		private void OnServiceRegistered(object source, ServiceEventArgs args)
		{
			IServiceRegistry registry = source as IServiceRegistry;
			// Taken only while none is held, so a service that is already known is not replaced.
			if (_printOptService == null && typeof(IPrinterOptionsService).IsAssignableFrom(args.Type))
			{
				_printOptService = registry.GetService(args.Id) as IPrinterOptionsService;
			}
		}

		private void OnServiceUnregistered(object source, ServiceEventArgs args)
		{
			IServiceRegistry registry = source as IServiceRegistry;
			// The service is looked up by id and compared by reference, so only the held instance
			// clears the field.
			object service = registry.GetService(args.Id);
			if (_printOptService != null && _printOptService == service)
			{
				_printOptService = null;
			}
		}
		#endregion
	}
}
