/*
 * Registers the page viewer as the IPageHandler service and keeps track of an optional
 * printer-options service. The printer service is looked up once at registration and is then
 * updated through the registry's add and remove events, so it is picked up when registered later
 * and dropped when unregistered. State is static, so all instances share one registration.
 */
using Drareno.Services;
using Drareno.Services.Common;
using Drareno.Services.Pages;
using Drareno.Services.PrinterOptions;

namespace Drareno.Services
{
	// registers PageViewer as service provider

	public class PageViewerRegistrator: IServiceRegistrator
	{
		static IPageHandler _pageViewer = null;
		static IPrinterOptionsService _printOptService = null;   

		internal static bool AllowConfigurePrinter
		{ get { return (_printOptService != null); } }
		
		internal static void ConfigurePrinter( )
		{
			if( _printOptService != null )
			{
				_printOptService.ShowOptionsDialog = true;
			}
		}
		
		/////////////////////////////////////////////////
		// IServiceRegistrator
		
		public bool Registered { get { return _pageViewer != null; } }
		
		/// <summary>
		/// Only the first call registers; later calls while registered do nothing.
		/// </summary>
		public void RegisterServices( IServiceRegistry registry )
		{
			lock( this )
			{ 
				if( _pageViewer == null )
				{
					Logger.LogInfo( this, "RegisterServices", 
						"Register PageViewer at ServiceRegistry" );

					// Getting Instance starts the page viewer application if it is not yet
					// running.
					_pageViewer = Drareno.PageViewer.PageViewer.Instance;
					registry.RegisterService( typeof( IPageHandler ), _pageViewer );
					RegistryEvents.ServiceAdded += new ServiceEvent( OnServiceRegistered );
					RegistryEvents.ServiceRemoved += new ServiceEvent( OnServiceUnregistered );

					_printOptService = registry.GetService( 
						typeof( IPrinterOptionsService ) ) as IPrinterOptionsService;
				}
			}
		}
		
		public void UnregisterServices( IServiceRegistry registry )
		{
			lock( this )
			{ 
				if( _pageViewer != null )
				{
					Logger.LogInfo( this, "UnregisterServices", 
						"Unregister PageViewer at ServiceRegistry" );
						
					registry.UnregisterService( typeof( IPageHandler ), _pageViewer );
					_pageViewer = null;
					RegistryEvents.ServiceAdded -= new ServiceEvent( OnServiceRegistered );
					RegistryEvents.ServiceRemoved -= new ServiceEvent( OnServiceUnregistered );
					_printOptService = null;
				}
			}
		}

		private void OnServiceRegistered( object source, ServiceEventArgs args )
		{
			IServiceRegistry registry = source as IServiceRegistry;
		
			// Only the first printer-options service seen is cached; later ones are ignored while
			// one is held.
			if( _printOptService == null && 
			    typeof( IPrinterOptionsService ).IsAssignableFrom( args.Type ) )
			{
				_printOptService = registry.GetService( args.Id ) as IPrinterOptionsService;
			}		
		}

		private void OnServiceUnregistered( object source, ServiceEventArgs args )
		{
			IServiceRegistry registry = source as IServiceRegistry;
		
			// The service is looked up by id and compared by reference with the cached one, so
			// only removal of that exact service clears it.
			object service = registry.GetService( args.Id );
			if( _printOptService != null && _printOptService == service )
			{
				_printOptService = null;
			}		
		}
	}
}
