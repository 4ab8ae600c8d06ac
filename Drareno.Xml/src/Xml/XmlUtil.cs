using System;
using System.Globalization;

using Drareno.Logging;

namespace Drareno.Xml
{
	/// <summary>
	/// Various utility functions for use with XML and its formatters.
	/// </summary>
	public class XmlUtil
	{
		/// <summary>
		/// Every conversion in this class goes through the invariant culture, so a value written
		/// under one locale reads back the same under another (e.g. 1.5 is never written as "1,5").
		/// </summary>
		private static readonly CultureInfo	INV_CULTURE	= CultureInfo.InvariantCulture;

		/// <summary>
		/// Constructs a string representing the specified integer.
		/// </summary>
		/// <param name="i">The integer to convert.</param>
		/// <returns>A string version of the given integer.</returns>
		public static string FromInt(int i)
		{
			return i.ToString(INV_CULTURE);
		}

		/// <summary>
		/// Constructs a string representing the specified float.
		/// </summary>
		/// <param name="f">The float to convert.</param>
		/// <returns>A string version of the given float.</returns>
		public static string FromFloat(float f)
		{
			return f.ToString(INV_CULTURE);
		}

		/// <summary>
		/// Constructs a string representing the specified double.
		/// </summary>
		/// <param name="d">The double to convert.</param>
		/// <returns>A string version of the given double.</returns>
		public static string FromDouble(double d)
		{
			return d.ToString(INV_CULTURE);
		}

		/// <summary>
		/// Constructs a string representing the specified decimal.
		/// </summary>
		/// <param name="d">The decimal to convert.</param>
		/// <returns>A string version of the given decimal.</returns>
		public static string FromDecimal(decimal d)
		{
			return d.ToString(INV_CULTURE);
		}

		/// <summary>
		/// Constructs an integer matching a string.
		/// </summary>
		/// <param name="s">The string to convert.</param>
		/// <returns>An integer parsed from the given string.  If the converion fails,
		/// a zero is returned. Although this behavior is inexact, it is preferable
		/// over throwing an exception in-case the XML Parser is corrupted.</returns>
		public static int ToInt(string s)
		{
			// A null, empty or out-of-range string lands in the catch, is logged and comes back as
			// 0, so a caller cannot tell a stored zero from a bad value.
			try {
				return int.Parse(s, INV_CULTURE);
			} catch (Exception e) {
				LogService.LogError(inst, "ToInt", "Malformed String: \"" + s + "\"", e);
				return 0;
			}
		}

		/// <summary>
		/// Constructs a float matching a string.
		/// </summary>
		/// <param name="s">The string to convert.</param>
		/// <returns>An float parsed from the given string.  If the converion fails,
		/// a zero is returned. Although this behavior is inexact, it is preferable
		/// over throwing an exception in-case the XML Parser is corrupted.</returns>
		public static float ToFloat(string s)
		{
			// Bad input is logged and yields 0.0f rather than throwing; a value beyond the float
			// range may parse as infinity instead of failing, depending on the runtime.
			try {
				return float.Parse(s, INV_CULTURE);
			} catch (Exception e) {
				LogService.LogError(inst, "ToFloat", "Malformed String: \"" + s + "\"", e);
				return 0.0f;
			}
		}

		/// <summary>
		/// Constructs a double matching a string.
		/// </summary>
		/// <param name="s">The string to convert.</param>
		/// <returns>An double parsed from the given string.  If the converion fails,
		/// a zero is returned. Although this behavior is inexact, it is preferable
		/// over throwing an exception in-case the XML Parser is corrupted.</returns>
		public static double ToDouble(string s)
		{
			// Malformed input is logged and yields 0.0d, so one corrupt entry does not abort
			// restoring the rest of a document.
			try {
				return double.Parse(s, INV_CULTURE);
			} catch (Exception e) {
				LogService.LogError(inst, "ToDouble", "Malformed String: \"" + s + "\"", e);
				return 0.0d;
			}
		}

		/// <summary>
		/// Constructs a decimal matching a string.
		/// </summary>
		/// <param name="s">The string to convert.</param>
		/// <returns>An decimal parsed from the given string.  If the converion fails,
		/// a zero is returned. Although this behavior is inexact, it is preferable
		/// over throwing an exception in-case the XML Parser is corrupted.</returns>
		public static decimal ToDecimal(string s)
		{
			// Malformed or overflowing input is logged and yields 0 instead of throwing.
			try {
				return decimal.Parse(s, INV_CULTURE);
			} catch (Exception e) {
				LogService.LogError(inst, "ToDecimal", "Malformed String: \"" + s + "\"", e);
				return 0;
			}
		}

		/// <summary>
		/// This private instance exists only to give LogService a source object from these static
		/// methods; it must be initialised before any of them can log.
		/// </summary>
		private static XmlUtil	inst	= new XmlUtil();
		private XmlUtil()
		{
		}
	}
}
