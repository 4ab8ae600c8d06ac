namespace Drareno.Services.Persistence
{
	/// <summary>
	/// Creates file services rooted in the user's folder, below the namespace path of a service.
	/// </summary>
	public interface IFileServiceFactory : IService
	{
		string UserDirectory { get; }
		IFileService CreateUserFileService(object service);
		IFileService CreateUserFileService(object service, string prefix);
	}
}
