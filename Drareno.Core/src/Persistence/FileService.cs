using System;
using System.IO;
using Drareno.Logging;
using Drareno.Services;
using Drareno.Services.Persistence;

namespace Drareno.Persistence
{
	/// <summary>
	/// FileService provides the simple storage of non-configuration files for an
	/// application and its Assemblies.
	/// </summary>
	internal class FileService : IFileService
	{
		private string _root;

		/// <summary>
		/// this is a internal/private constructor it should only be 
		///	created trusted code that knows its place and it's root.
		/// </summary>
		/// <param name="root"></param>
		internal FileService(string root)
		{
			_root = root;
		}

		#region ===================================IFileService member================================
		public string RootDirectory {
			get {
				return _root;
			}
		}

		public bool FileExists(string name)	{
			string s = GetPath(name);
			return File.Exists(s);
		}

		public string GetPath(string name) {
			// Plain concatenation adds no separator, so the root must end with a backslash or the
			// name must start with one; root "C:\data\" and name "logs\a.txt" give
			// "C:\data\logs\a.txt".
			return _root + name;
		    
		}

		private void CheckFileName(string name) {
			if (name==null||name.Length<1) {
				LogService.LogError(this, "CheckFileName",
								"File Name must not be empty or null", null);
			  
				// Logging happens before the throw, so every empty or null name is recorded even
				// if the caller catches the exception.
				throw new ArgumentException("File Name must not be empty or null");
			}            
		}

		public Stream GetInputStream(string name) {
			CheckFileName(name);
			string s = GetPath(name);		   
			// A missing file gives null instead of an exception, so callers must check the result.
			return (File.Exists(s) ? new FileStream(s
				, FileMode.Open, FileAccess.Read, FileShare.Read) : null );
		}

		public Stream GetOutputStream(string name) {
			return GetOutputStream(name, false);
		}

		public Stream GetOutputStream(string name, bool append) {
			CheckFileName(name);
			string s = GetPath(name);
			//create directory if it doesn't exist in .Net used CreateDirectory
			string path = Path.GetDirectoryName(s);
			if (!Directory.Exists(path)) {
				Directory.CreateDirectory(path);
			}		 
			// Create truncates an existing file and Append writes after its end. Other readers may
			// still open the file while it is being written.
			return new FileStream(s, append ? FileMode.Append : FileMode.Create
				, FileAccess.Write, FileShare.Read );
		}
		#endregion
	 
	
	}
}
