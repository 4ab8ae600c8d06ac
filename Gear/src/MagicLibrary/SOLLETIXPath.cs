using System;
using System.IO;

namespace MagicLibrary
{
	/// <summary>
	/// The product's data folders. Every folder returned ends with a directory separator, because
	/// callers append file names directly. On Linux they lie under the user's home.
	/// </summary>
	public static class SOLLETIXPath
	{
		/// <summary>
		/// Visible data folder of the product (menu.ini, GearLog.txt, "Gear Data").
		/// </summary>
		public static string GetSystemVisibleDataPath()
		{
			return WithSeparator(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "SOLLETIX"));
		}

		/// <summary>
		/// Hidden data folder of the PC-DMIS installation (AutomationStartupOptions.txt); created
		/// when missing, since files are written into it directly.
		/// </summary>
		public static string GetLastPCDSystemHiddenDataPath()
		{
			string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SOLLETIX", "PC-DMIS");
			Directory.CreateDirectory(dir);
			return WithSeparator(dir);
		}

		public static bool Exists(string dir)
		{
			return Directory.Exists(dir);
		}

		public static void Create(string dir)
		{
			Directory.CreateDirectory(dir);
		}

		/// <summary>
		/// Folder part of a file path.
		/// </summary>
		public static string GetPathName(string file)
		{
			return Path.GetDirectoryName(file);
		}

		private static string WithSeparator(string dir)
		{
			return dir.EndsWith(Path.DirectorySeparatorChar.ToString()) ? dir : dir + Path.DirectorySeparatorChar;
		}
	}
}
