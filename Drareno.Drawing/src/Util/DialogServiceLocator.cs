namespace Drareno.Util {
	using System;
	using System.Collections;

	using Drareno.Util;
	using Drareno.Services;
	using Drareno.Services.Design;
	using Drareno.Controls.Design;

	/// <summary>
	/// A class that serves to locate dialog services.
	/// </summary>
	public class DialogServiceLocator {

		private static ArrayList _services;

		private DialogServiceLocator() {
		}

		//
		// Make sure to receive events from the registry so the list of 
		// registered services is always up-to-date...
		//

		/// <summary>
		/// This property must be initialized with the service registry.
		/// </summary>
		public static IServiceRegistry Registry {
			set {
				// Each assignment starts a new list and subscribes the handlers again. Assigning
				// more than once therefore registers the handlers more than once.
				_services = new ArrayList();
				RegistryEvents.ServiceAdded += new ServiceEvent(OnServiceAdded);
				RegistryEvents.ServiceRemoved += new ServiceEvent(OnServiceRemoved);
				// The list starts from services already in the registry; later additions and
				// removals arrive through RegistryEvents.
				IEnumerable list = value.GetServices(typeof(IDialogService));
				foreach (IDialogService service in list) {
					_services.Add(service);
				}
			}
		}

		/// <summary>
		/// Returns the (first) dialog service that is active.
		/// </summary>
		public static IDialogService ActiveDialogService {
			get {
				// Services are checked in the order they were registered, and the first one
				// holding focus wins. If no service has focus, or Registry was never set, no
				// service is found.
				if (_services == null) {
					return null;
				}
				foreach (IDialogService service in _services) {
					if (service.ContainsFocus) {
						return service;
					}
				}
				return null;
			}
		}

		private static void OnServiceAdded(Object source, ServiceEventArgs args) {
			if (typeof(IDialogService).IsAssignableFrom(args.Type)) {
				IDialogService service = args.Registry.GetService(args.Id) as IDialogService;
				// The Contains check stops a service from being added twice when it is both listed
				// at start and announced by an event.
				if ((service != null) && (!_services.Contains(service))) {
					_services.Add(service);
				}
			}
		}

		private static void OnServiceRemoved(Object source, ServiceEventArgs args) {
			if (typeof(IDialogService).IsAssignableFrom(args.Type)) {
				// The registry must still resolve the id when the removal event fires; if it
				// returns null, the service stays in the list.
				IDialogService service = args.Registry.GetService(args.Id) as IDialogService;
				if ((service != null) && (_services.Contains(service))) {
					_services.Remove(service);
				}
			}
		}
	}
}
