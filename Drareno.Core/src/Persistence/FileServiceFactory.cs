/*
 * Builds per-user file services rooted in the application-data folder, then an optional prefix,
 * then the service object's namespace turned into subfolders. One instance is created when the
 * class loads and is reached through Instance. The static helpers join path pieces with the
 * platform separator.
 */
using System;
using System.IO;
using System.Text;
using Drareno.Services;
using Drareno.Services.Persistence;

namespace Drareno.Persistence
{
	internal class FileServiceFactory : IFileServiceFactory, IService
	{
		internal static IFileServiceFactory Instance {
			get {return _instance;}
		}

		private static readonly char PATH_SEP_CHAR = Path.DirectorySeparatorChar;
		private static readonly string PATH_SEP = "" + Path.DirectorySeparatorChar;
		private static readonly string ALT_PATH_SEP = "" + Path.AltDirectorySeparatorChar;
		private static readonly string USER_FOLDER = @"";
		
		private static FileServiceFactory _instance = new FileServiceFactory();
		private string _userDir;

		private string _user;
		
		public static string CreateServicePath(object service) {
			StringBuilder path = new StringBuilder();
			if (service != null) {
				string pkg = service.GetType().Namespace;
				// Each dot becomes a folder separator. On Windows, namespace A.B.C becomes A\B\C\
				// once the trailing separator is appended.
				pkg = pkg.Replace('.', PATH_SEP_CHAR);
				path.Append(pkg);
				path.Append(PATH_SEP);
				path.Replace('+', PATH_SEP_CHAR);
			}
			return path.ToString();
		}
		
		public static string CreatePath(string dir, string file) {
			if (dir != null) {
				// A dir ending in either separator gets no extra one. A null dir returns file
				// alone.
				if (!dir.EndsWith(PATH_SEP) && !dir.EndsWith(ALT_PATH_SEP)) {
					return dir + PATH_SEP + file;
				}
				else {
					return dir + file;
				}
			}
			else
				return file;
		}

		public static string AppendSeparator(string dir) {
			// An empty string is returned unchanged, as is a dir already ending in either
			// separator.
			return (!dir.EndsWith(PATH_SEP) && !dir.EndsWith(ALT_PATH_SEP) && dir.Length >= 1)
			       ? dir + PATH_SEP
			       : dir;
		}

		private FileServiceFactory() {
			_userDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
			_user = USER_FOLDER;
		}

		public string UserDirectory {
			get { return CreatePath(_userDir, _user); }
		}
		
		public IFileService CreateUserFileService(object service) {
			return CreateUserFileService(service, null);
		}
 
 		public IFileService CreateUserFileService(object service, string prefix) {
			string dir = UserDirectory;
			if (prefix != null) {
				dir = CreatePath(dir, prefix);
			}
			// For example, prefix P on application-data folder D gives D\P\ followed by the
			// namespace path.
			return CreateFileService(service, dir);
		}
		
		private IFileService CreateFileService(object service, string prefix) {
			StringBuilder path = new StringBuilder(128);
			path.Append(prefix);
			// The prefix must not be null. A separator is added unless the prefix already ends
			// with the primary one.
			if (!prefix.EndsWith(PATH_SEP)) {
				path.Append(PATH_SEP);
			}
			path.Append(CreateServicePath(service));
			return new FileService(path.ToString());
		}

		
	}
}
