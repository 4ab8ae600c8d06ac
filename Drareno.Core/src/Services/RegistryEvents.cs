using System;

namespace Drareno.Services
{
	/// <summary>
	/// Handler of the registry events; source is the registry.
	/// </summary>
	public delegate void ServiceEvent(object source, ServiceEventArgs args);

	/// <summary>
	/// Events of the service registry. Listeners are called on the thread that changed the
	/// registry.
	/// </summary>
	public sealed class RegistryEvents
	{
		public static event ServiceEvent RegistryStateChanged;
		public static event ServiceEvent ServiceAdded;
		public static event ServiceEvent ServiceRemoved;
		public static event EventHandler Shutdown;

		private RegistryEvents()
		{
		}

		public static void TriggerRegistryStateChanged(IServiceRegistry reg, ServiceEventArgs.OpCode tag)
		{
			ServiceEvent handler = RegistryStateChanged;
			if (handler != null)
				handler(reg, new ServiceEventArgs(reg, tag, null, -1));
		}

		public static void TiggerServiceAdded(IServiceRegistry reg, Type type, int id)
		{
			ServiceEvent handler = ServiceAdded;
			if (handler != null)
				handler(reg, new ServiceEventArgs(reg, ServiceEventArgs.OpCode.ServiceAdded, type, id));
		}

		public static void TiggerServiceRemoved(IServiceRegistry reg, Type type, int id)
		{
			ServiceEvent handler = ServiceRemoved;
			if (handler != null)
				handler(reg, new ServiceEventArgs(reg, ServiceEventArgs.OpCode.ServiceRemoved, type, id));
		}

		public static void TriggerShutdown(IServiceRegistry reg)
		{
			EventHandler handler = Shutdown;
			if (handler != null)
				handler(reg, EventArgs.Empty);
		}
	}
}
