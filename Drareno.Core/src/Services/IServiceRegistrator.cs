namespace Drareno.Services
{
	/// <summary>
	/// Registers a group of services with a registry and unregisters them again.
	/// </summary>
	public interface IServiceRegistrator : IService
	{
		bool Registered { get; }
		void RegisterServices(IServiceRegistry registry);
		void UnregisterServices(IServiceRegistry registry);
	}
}
