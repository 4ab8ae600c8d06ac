namespace Drareno.Services
{
	/// <summary>
	/// Marker interface of every service the registry holds.
	/// </summary>
	public interface IService
	{
	}
}
