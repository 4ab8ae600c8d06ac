/*
 * Static helpers for number text that does not depend on culture: formatting with a fixed number
 * of decimals, parsing that accepts a comma as the decimal separator, decimal and hex int parsing
 * with failure sentinels, and line splitting. Parse errors are caught and logged through Logger
 * instead of being thrown.
 */
using System;
using System.Globalization;
using System.Collections;

using Drareno.Services;

namespace Drareno.Util
{
	public sealed class Strings
	{
	   private Strings()
	   {
	   }
	   #region Float formatting
	   public static string Format (double phi)
		{
			// InvariantCulture fixes the dot as the separator, e.g. 3.14159 gives "3.14".
			return string.Format (CultureInfo.InvariantCulture, "{0:F2}", phi);
		}

		public static string Format (double phi, int digits)
		{
			// digits is spliced into the format string, e.g. 3 gives "{0:F3}".
			return string.Format (CultureInfo.InvariantCulture, "{0:F" + digits + "}", phi);
		}

		public static string FormatXY (float x, float y)
		{
			return "x=" + Format (x) + "; y=" + Format (y);
		}

		public static string FormatRect (float x, float y, float w, float h)
		{
			return "x=" + Format (x) + "; y=" + Format (y) + "; w=" + Format (w) + "; h=" + Format (h);
		}

		public static string FormatPhi (float phi)
		{
			// Empty for zero; otherwise, e.g. 1.5 gives "; phi=1.50".
			return phi != 0 ? "; phi=" + Format (phi) : "";
		}
		#endregion

	   #region Parsing floats
	   public static float ParseFloat(string s)
      {
         try
         {
            // Commas become dots, so "1,5" parses as 1.5; null input throws inside the try, is
            // caught, and returns NaN.
            s = s.Replace(',', '.');
            return float.Parse(s, CultureInfo.InvariantCulture);
         }
         catch (Exception e)
         {
            Logger.LogError(null, "Strings.ParseFloat", "String='" + s + "'", e);
            return (float) Double.NaN;
         }
      }

      public static double ParseDouble(string s)
      {
         return ParseDouble(s, true);
      }

      public static double ParseDouble(string s, bool log)
      {
         try
         {
            s = s.Replace(',', '.');
            return double.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture);
         }
         catch (Exception e)
         {
            if (log)
               Logger.LogError(null, "Strings.ParseDouble", "String='" + s + "'", e);
         }
         return double.NaN;
      }
      #endregion

	   #region Parsing ints
	   public static int ParseIntDec(string s)
      {
         return ParseIntDec(s, true);
      }

      public static int ParseIntDec(string s, bool log)
      {
         try
         {
            return int.Parse(s, NumberStyles.Integer);
         }
         catch (Exception e)
         {
            if (log)
               Logger.LogError(null, "Strings.ParseIntDec", "String='" + s + "'", e);
         }
         // int.MinValue marks failure, and ColorContainer.ParseDec tests for it.
         return int.MinValue;
      }

      public static int ParseIntHex(string s)
      {
         try
         {
            // HexNumber allows hex digits and surrounding white space but no sign or 0x prefix;
            // eight digits with the top bit set parse as a negative value, e.g. "ff00ff00".
            return int.Parse(s, NumberStyles.HexNumber);
         }
         catch (Exception e)
         {
            // Logs on every failure, since this method takes no log flag.
            Logger.LogError(null, "Strings.ParseIntHex", "String='" + s + "'", e);
         }
         return int.MinValue;
      }
      #endregion

	   public static string[] SplitLines(string s)
      {
         ArrayList list = new ArrayList();
         // Splitting on both characters and dropping empty pieces removes blank lines, e.g.
         // "a\r\n\r\nb" gives "a" and "b"; null input throws.
         foreach (string d in s.Split('\n', '\r'))
         {
            if (d.Length > 0)
               list.Add(d);
         }
         return (string[]) list.ToArray(typeof (string));
      }
   }
}
