using System;
using System.Collections.Generic;
using System.IO;

namespace RalraNor.Gear
{
	/// <summary>
	/// Reads and writes "[Section]" / "Key=Value" text files (the .def gear definitions and the
	/// registry editor's export). Managed, so it also works where no Windows profile API exists.
	/// Section and key names compare case-insensitively; values are trimmed when read.
	/// </summary>
	public class IniFile
	{
		public string path;

		public IniFile(string INIPath)
		{
			path = INIPath;
		}

		/// <summary>
		/// Sets one key and writes the file at once: an existing key is replaced, a new one goes
		/// to the end of its section, a new section to the end of the file.
		/// </summary>
		public void IniWriteValue(string Section, string Key, string Value)
		{
			List<string> lines = File.Exists(path) ? new List<string>(File.ReadAllLines(path)) : new List<string>();
			string entry = Key + "=" + Value;
			int start = FindSection(lines, Section);
			if (start < 0)
			{
				if (lines.Count > 0 && lines[lines.Count - 1].Trim().Length > 0)
					lines.Add("");
				lines.Add("[" + Section + "]");
				lines.Add(entry);
			}
			else
			{
				int insertAt = start + 1;
				int i = start + 1;
				for (; i < lines.Count && !IsSection(lines[i]); i++)
				{
					string name;
					if (SplitEntry(lines[i], out name, out _) && string.Equals(name, Key, StringComparison.OrdinalIgnoreCase))
						break;
					if (lines[i].Trim().Length > 0)
						insertAt = i + 1;
				}
				if (i < lines.Count && !IsSection(lines[i]))
					lines[i] = entry;
				else
					lines.Insert(insertAt, entry);
			}
			File.WriteAllLines(path, lines.ToArray());
		}

		/// <summary>
		/// Value of the key, or "" when the file, the section or the key is missing.
		/// </summary>
		public string IniReadValue(string Section, string Key)
		{
			if (!File.Exists(path))
				return "";
			List<string> lines = new List<string>(File.ReadAllLines(path));
			int start = FindSection(lines, Section);
			if (start < 0)
				return "";
			for (int i = start + 1; i < lines.Count && !IsSection(lines[i]); i++)
			{
				string name, value;
				if (SplitEntry(lines[i], out name, out value) && string.Equals(name, Key, StringComparison.OrdinalIgnoreCase))
					return value;
			}
			return "";
		}

		private static bool IsSection(string line)
		{
			string t = line.Trim();
			return t.StartsWith("[") && t.EndsWith("]");
		}

		private static int FindSection(List<string> lines, string section)
		{
			for (int i = 0; i < lines.Count; i++)
			{
				if (IsSection(lines[i]) && string.Equals(lines[i].Trim().Trim('[', ']').Trim(), section, StringComparison.OrdinalIgnoreCase))
					return i;
			}
			return -1;
		}

		private static bool SplitEntry(string line, out string name, out string value)
		{
			name = value = null;
			int eq = line.IndexOf('=');
			if (eq <= 0 || line.TrimStart().StartsWith(";"))
				return false;
			name = line.Substring(0, eq).Trim();
			value = line.Substring(eq + 1).Trim();
			return true;
		}
	}
}
