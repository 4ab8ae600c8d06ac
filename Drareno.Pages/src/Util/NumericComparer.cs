/*
 * Orders file names by their text part and then by the number at the end, so "img9" sorts before
 * "img10".
 */
using System;
using System.IO;
using System.Collections;

namespace Drareno.Util
{
	class NumericComparer : IComparer
	{
		public int Compare(Object x, Object y)
		{
			string nx = x as string;
			string ny = y as string;

			// Both arguments must be strings; anything else throws.
			if (nx==null || ny==null)
				throw new ArgumentException("Can't compare different types");

			string prefix1;
			int suffix1;
			Split(nx, out prefix1, out suffix1);

			string prefix2;
			int suffix2;
			Split(ny, out prefix2, out suffix2);

			int diff = prefix1.CompareTo(prefix2);
			if (diff == 0)
				diff = suffix1.CompareTo(suffix2);

			return diff;
		}

		private void Split(string name, out string prefix, out int suffix)
		{
			// The extension is dropped and trailing digits are split off, so "scan12.png" gives
			// ("scan", 12). A name with no trailing digits gets suffix -1, so "scan" sorts before
			// "scan0".
			string f = System.IO.Path.GetFileNameWithoutExtension(name);
			int d = f.Length;
			while (d > 0 && char.IsDigit(f[d - 1]))
				--d;

			prefix = f.Substring(0, d);

			suffix = -1;
			if (d < f.Length)
				suffix = int.Parse(f.Substring(d));
		}
	}
}
