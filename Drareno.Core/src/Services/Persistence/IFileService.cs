using System.IO;

namespace Drareno.Services.Persistence
{
	/// <summary>
	/// Files below one root directory; names are relative to it.
	/// </summary>
	public interface IFileService
	{
		string RootDirectory { get; }
		bool FileExists(string name);
		string GetPath(string name);
		Stream GetInputStream(string name);
		Stream GetOutputStream(string name);
		Stream GetOutputStream(string name, bool append);
	}
}
