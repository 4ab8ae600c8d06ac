using System;
using System.Collections;
using Drareno.Services;
using IO = System.IO;

namespace Drareno.Util
{
	/// <summary>
	/// Defines helper methods regarding file operations.
	/// </summary>
	public class FileUtil
	{
		public static readonly string ARCHIVE_EXT = ".zip";
		public static readonly string PAGE_EXT = ".xml";
		public static readonly string HPGL_EXT = ".hpgl";
		public static readonly string DIAG_EXT = ".xdg";
		public static readonly string CLIP_EXT = ".xclp";
		public static readonly string REP_EXT = ".xrp";
		private static readonly NumericComparer NUM_COMPARER = new NumericComparer();
		private static readonly string PATH_SEP = IO.Path.DirectorySeparatorChar.ToString();
		private static readonly string ALT_PATH_SEP = IO.Path.AltDirectorySeparatorChar.ToString();

		// dummy to disable allocation
		private FileUtil() {} 

		/// <summary>
		/// Creates a file path from a directory and a file name.
		/// </summary>
		public static string CreatePath(string dir, string file)
		{
			if (dir != null) {
				// Either separator counts as a trailing separator, so none is doubled; a null dir
				// returns file unchanged.
				if (dir.EndsWith(PATH_SEP) || dir.EndsWith(ALT_PATH_SEP)) return dir + file;
				return dir + PATH_SEP + file;
			}
			return file;
		}

		/// <summary>
		/// Appends a directory separator character at the end of the specified directory name.
		/// </summary>
		/// <param name="dir">The directory path name.</param>
		public static string AppendSeparator(string dir)
		{
			// An empty string is returned unchanged rather than becoming a bare separator; a null
			// dir throws.
			if (!dir.EndsWith(PATH_SEP) && !dir.EndsWith(ALT_PATH_SEP) && dir.Length >= 1)
				return dir + PATH_SEP;
			return dir;
		}

		/// <summary>
		/// Gets the parent directory of the specified path.
		/// </summary>
		public static string GetDirectoryName(string path)
		{
			string dir;
			try {
			    dir = IO.Path.GetDirectoryName(path);
			} catch (Exception exc) {
			    Logger.LogError(null, "FileUtil.GetDirectoryName", "path=" + path, exc);
			    dir = "";
			}
			return dir;
		}
	
		/// <summary>
		/// Compares if the extension of the specified file equals the specified extension.
		/// </summary>
		public static bool CompareExtension(string file, string ext)
		{
			// Only the file's extension is lowercased, so ext must be passed in lowercase with its
			// leading dot, like the constants above.
			return (IO.Path.GetExtension(file).ToLower() == ext);
		}

		/// <summary>
		/// Returns whether the specified file has a supported archive file extension.
		/// </summary>
		public static bool HasArchiveExt(string file)
		{
			return CompareExtension(file, ARCHIVE_EXT);
		}

		/// <summary>
		/// Returns whether the specified file has a supported HPGL file extension.
		/// </summary>
		public static bool HasHpglExt(string file)
		{
			return CompareExtension(file, HPGL_EXT);
		}
		/// <summary>
		/// Returns whether the specified file has a supported page file extension.
		/// </summary>
		public static bool HasPageExt(string file)
		{
			return CompareExtension(file, PAGE_EXT);
		}
		/// <summary>
		/// Returns whether the specified file has a supported report file extension.
		/// </summary>
		public static bool HasReportExt(string file)
		{
			return CompareExtension(file, REP_EXT);
		}
		/// <summary>
		/// Returns whether the specified file has a supported diagram file extension.
		/// </summary>
		public static bool HasDiagramExt(string file)
		{
			return CompareExtension(file, DIAG_EXT);
		}
		/// <summary>
		/// Returns whether the specified file has a known file extension.
		/// </summary>
		public static bool HasKnownExt(string file)
		{
			// Archive, report and clip extensions are not treated as known here.
			return (HasPageExt(file) || HasHpglExt(file)) || HasDiagramExt(file);
		}
		/// <summary>
		/// Returns whether the specified files list contains at least one filename with a supported archive file extension.
		/// </summary>
		public static bool ArchiveIncluded(string[] fileNames)
		{
			bool hasZip = false;
			foreach (string s in fileNames) {
				if (HasArchiveExt(s)) {
					hasZip = true;
					break;
				}
			}
			return hasZip;
		}

		/// <summary>
		/// Sorts the specified list of file names.
		/// </summary>
		public static string[] SortNumerically(string[] fileNames)
		{
			ArrayList list = new ArrayList(fileNames);
			list.Sort(0, fileNames.Length, NUM_COMPARER);
			// The sorted result is written back into the caller's array, which is also returned.
			list.CopyTo(fileNames);
			return fileNames;
		}

		/// <summary>
		/// Sorts and truncates the specified list of file names.
		/// </summary>
		public static string[] SortNumerically(string[] fileNames, int maxLength)
		{
			ArrayList list = new ArrayList(fileNames);
			list.Sort(0, fileNames.Length, NUM_COMPARER);
			// A maxLength larger than the array is limited to its length; a negative value throws
			// when the array is created.
			int n = Math.Min(fileNames.Length, maxLength);
			string[] val = new string[n];
			list.CopyTo(0, val, 0, n);
			return val;
		}
	}
}
