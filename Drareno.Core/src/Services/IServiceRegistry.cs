using System;
using System.Collections;

namespace Drareno.Services
{
	/// <summary>
	/// Service locator: services are registered under a type and get an id.
	/// </summary>
	public interface IServiceRegistry
	{
		int RegisterService(Type type, object service);
		int UnregisterService(Type type, object service);
		object GetService(Type type);
		object GetService(int id);
		ICollection GetServices();
		ICollection GetServices(Type type);
		IEnumerable GetImplementingServices(Type type);
	}
}
