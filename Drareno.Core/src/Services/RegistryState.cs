namespace Drareno.Services
{
	/// <summary>
	/// Life cycle of the service registry, in order.
	/// </summary>
	public enum RegistryState
	{
		Created,
		Initializing,
		Started,
		Terminating,
		Stopped
	}
}
