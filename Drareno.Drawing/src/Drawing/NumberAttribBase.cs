/*
 * Formats numbers for a drawable text attribute whose value comes from subclasses through
 * GetValue. The static Format turns a double into a string by NumberStyle and sends Fortran and
 * angle styles to their own helpers, with TrimZeroes padding or stripping decimals afterwards.
 * Unit, prefix, style and fraction digits live in one owned NumberFormat object that the
 * properties forward to, so Init must create it before Clear or SetAttrib write through them.
 * FormatText hands the text to NumberFormatParser, and GetTextBrush can colour the text from a
 * colour table keyed by the value.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Text;

namespace Drareno.Drawing {
	/// <summary>
	/// Zusammenfassung für NumberAttribBase.
	/// </summary>
	public abstract class NumberAttribBase : TextAttrib, INumberAlignable, INumberFormat, IEvaluable {
	
		// -----------------------------------------
		// ---------------- Fields -----------------
		// -----------------------------------------
		
		// Number part
		private NumberFormat	_format;
		/// <summary>
		/// Kept as bit 0x10 in Flags; when set and TextColor is empty, GetTextBrush picks the
		/// colour from an IColorTable context using GetValue.
		/// </summary>
		private bool _useColTable;

		// -----------------------------------------
		// ---------------- Data -------------------
		// -----------------------------------------
		public abstract double GetValue (object context);
		
		
		// -----------------------------------------
		// ------------ Format Config --------------
		// -----------------------------------------

		
		internal static readonly CultureInfo INVARIANT = CultureInfo.InvariantCulture;

		
		/// <summary>
		/// NaN prints as "NaN". Negative digits mean trim trailing zeros; unset digits default to
		/// -3, i.e. up to three decimals trimmed.
		/// </summary>
		public static string Format (double val, NumberStyle style, int digits) {
			
			if (double.IsNaN(val))
				return "NaN";
			else {
				// Both markers mean unset, so e.g. 2.5 becomes "2.500" under F3, then is stripped
				// to "2.5".
				if (digits == int.MinValue || digits == NumberFormat.UnusedFractDigits)
					digits = -3;
				// Non-negative digits make TrimZeroes pad to that many decimals; only negative or
				// unset digits lead to stripping.
				bool trimZero = digits >= 0;
				digits = Math.Abs(digits);

				string result = "";
				// General picks Fixpoint for near-zero values or magnitudes between 1e-5 and 1e5,
				// otherwise Scientific.
				if (style == NumberStyle.General) {
					// For example, 12345 has log10 about 4.09 and stays Fixpoint, while 1e6 has
					// log10 6 and becomes Scientific.
					style =
						(Drareno.Util.Math.LessEps(val)
							|| Math.Abs(Math.Log10(val)) < 5)
						? NumberStyle.Fixpoint : NumberStyle.Scientific;
				}
				switch (style) {
					// Covers every style not listed below, including Fixpoint and the None style
					// that Clear sets.
					default:
						result = string.Format(INVARIANT, "{0:F" + digits + "}", val);
						result = TrimZeroes(result, digits, trimZero);
						break;
					case NumberStyle.Float1:
						// Float1 ignores digits and trimming and always gives exactly one decimal,
						// e.g. 2 gives "2.0".
						result = string.Format(INVARIANT, "{0:F1}", val);
						break;
					case NumberStyle.ForceFract:
						result = string.Format(INVARIANT, "{0:F" + digits + "}", val);
						result = TrimZeroes(result, digits, trimZero);
						// Stripping can remove the point entirely, e.g. "3.000" becomes "3", so
						// ".0" is appended to give "3.0".
						if (result.IndexOf('.') < 0) {
							result += ".0";
						}
						break;
					case NumberStyle.Scientific:
						result = string.Format(INVARIANT, "{0:E" + digits + "}", val);
						result = TrimZeroes(result, digits, trimZero);
						break;
					case NumberStyle.Fortran:
						result = FormatFortran(val, digits, trimZero);
						break;
					case NumberStyle.Angle:
						result = FormatAngle(val, digits, trimZero);
						break;
				}
				return result.ToString();
			}
		}

		/// <summary>
		/// With tz true it pads to at least digits decimals; otherwise it strips trailing zeros,
		/// before the exponent for E format, e.g. "1.500E+003" becomes "1.5E+003". A dangling '.'
		/// is always removed.
		/// </summary>
		private static string TrimZeroes (string result, int digits, bool tz) {
			if (tz) {
				if (digits > 0) {
					int p = result.IndexOf('.');
					if (p < 0) {
						result = result + "." + new string('0', digits);
					} else {
						// Counts every character after the point, so an E string such as
						// "1.500E+003" already exceeds digits and is never padded.
						int remSize = digits - (result.Length - p - 1);
						if (remSize > 0) {
							result = result + new string('0', remSize);
						}
					}
				}
			} else {
				// Only the mantissa before 'E' is stripped, so zeros in the exponent survive.
				int p = result.IndexOf('E');
				if (p < 0) {
					// Without a point nothing is trimmed, so "100" keeps its zeros.
					if (result.IndexOf('.') >= 0) {
						result = result.TrimEnd(new char[] { '0' });
					}
				} else {
					string pre = result.Substring(0, p);
					if (pre.IndexOf('.') >= 0) {
						pre = pre.TrimEnd(new char[] { '0' });
					}
					result = pre + result.Substring(p);
				}
			}
			// For example, "2.000" strips to "2." and then becomes "2".
			if (result.EndsWith(".")) {
				result = result.Substring(0, result.Length - 1);
			}
			return result;
		}

		/// <summary>
		/// Fortran style writes mantissa*10**exponent with the exponent rounded from log10, e.g.
		/// 2000 gives "2*10**3", 100 gives "10**2" and 20 gives "2*10".
		/// </summary>
		private static string FormatFortran (double nval, int digits, bool tz) {
			StringBuilder str = new StringBuilder();
			// Values that fail the AbsGreaterDelta test print as a plain "0".
			if (Drareno.Util.Math.AbsGreaterDelta(nval)) {
				if (nval < 0)
					str.Append('-');
				double abs = Math.Abs(nval);
				// The exponent is rounded rather than floored, so 500 (log10 about 2.70) gives
				// exponent 3, mantissa 0.5 and "0.5*10**3".
				int expo = (int)Math.Round(Math.Log10(abs));
				double frac = abs / Math.Pow(10, expo);
				// A mantissa equal to 1 is left out, and "1" is written only when the exponent is
				// also 0; thus 1 gives "1".
				if (Drareno.Util.Math.AbsGreaterEps(frac - 1)) {

					string result = string.Format(INVARIANT, "{0:F" + digits + "}", frac);
					result = TrimZeroes(result, digits, tz);
					str.Append(result);
					if (expo != 0) {
						str.Append('*');
					}
				} else {
					if (expo == 0)
						str.Append("1");
				}
				if (expo > 0) {
					str.Append("10");
					if (expo != 1) {
						str.Append("**");
						str.Append(expo.ToString("0", INVARIANT));
					}
				} else if (expo < 0) {
					// Negative exponents always get "**", e.g. 0.05 gives exponent -1, mantissa
					// 0.5 and "0.5*10**-1".
					str.Append("10");
					str.Append("**");
					str.Append(expo.ToString("0", INVARIANT));
				}
			} else {
				str.Append("0");
			}
			return str.ToString();
		}

		/// <summary>
		/// Degree.minutes.seconds from the normalised absolute value; digits 1 keeps degrees only
		/// and rounds minutes at 30, digits 2 adds minutes and rounds seconds at 30.
		/// </summary>
		private static string FormatAngle (double nval, int digits, bool tz) {
			// The value is made absolute here, so the sign is added back later from nval.
			double val = Drareno.Util.Math.NormAngle(Math.Abs(nval));
			int deg = (int)val;
			double val2 = (val - deg) * 60;
			int min = (int)val2;
			double val3 = (val2 - min) * 60;
			int sec = (int)val3;
			double rest = val3 - sec;
			if (rest >= 0.5) {
				sec++;
			}
			// Seconds carry into minutes before minutes are checked, so one carry can reach
			// degrees; e.g. 30.5 with digits 1 has 30 minutes and gives "31.".
			if (sec >= 60
				|| (digits <= 2 && sec >= 30)) {
				sec = 0;
				min++;
			}
			if (min >= 60
				|| (digits <= 1 && min >= 30)) {
				min = 0;
				deg++;
			}
			// Rounding up can reach 360, which wraps to 0.
			if (deg >= 360) {
				deg = 0;
			}

			StringBuilder str = new StringBuilder();
			if (nval < 0) {
				str.Append("-");
			}
			str.Append(deg);
			str.Append('.');
			if (digits >= 2) {
				if (min < 10) {
					str.Append('0');
				}
				str.Append(min);
				str.Append('.');
				if (digits >= 3) {
					if (sec < 10) {
						str.Append('0');
					}
					str.Append(sec);
				} else if (tz) {
					// When padding is on, spaces stand in for the omitted "ss" or "mm.ss" fields,
					// so the text keeps the same width.
					str.Append("  ");
				}
			} else if (tz) {
				str.Append("     ");
			}
			return str.ToString();
		}

		
		/// <summary>
		/// The base TextAttrib constructor runs first; Init must precede Clear, whose setters write
		/// into _format.
		/// </summary>
		public NumberAttribBase () {
			Init();
			Clear();
		}
		public NumberAttribBase (NumberAttribBase attrib)
		: base(attrib) {
			// A fresh NumberFormat is created and then filled, so the copy does not share the
			// source's format object.
			Init();
			SetAttrib(attrib);
		}

		private void Init () {							
			_format = new NumberFormat();
		}
		
		public override void Dispose () {
			// After this, every accessor that forwards to _format throws NullReferenceException.
			_format = null;
			base.Dispose();
		}
		
		// -----------------------------------------
		// --------------- Accessors ---------------
		// -----------------------------------------


		[Category("Number")]
		public bool UseColorTable {
			get {
				return _useColTable;
			}	
			set {
				_useColTable = value;
			}	
		}

		[Category("Number")]
		public Unit Unit {
			get {
				return _format.Unit;
			}	
			set {
				_format.Unit = value;
			}	
		}
		
		[Category("Number")]
		public UnitPrefix Prefix {
			get {
				return _format.Prefix;
			}	
			set {
				_format.Prefix = value;
			}	
		}

		[Category("Number")]
		public NumberStyle NumberStyle {
			get {
				return _format.NumberStyle;
			}	
			set {
				_format.NumberStyle = value;
			}	
		}

		[Category("Number")]
		public int FractDigits {
			get {
				return _format.FractDigits;
			}	
			set {
				_format.FractDigits = value;
			}	
		}

		internal NumberFormat NumberFormat {
			get {
				return _format;
			}	
			set {
				// Copies into the owned object instead of replacing it; the getter returns that
				// live object, so changes through it alter this attribute.
				_format.Set(value);
			}	
		}

		/// <summary>
		/// Adds UseColorTable as bit 0x10 above the text flags.
		/// </summary>
		public override int Flags {
			get {
				// For example, clipping alone (1) with the colour table on gives 0x11, which is
				// 17.
				return base.Flags | (UseColorTable ? 0x10 : 0);
			}	
			set {
				base.Flags = value;
				// The full value goes to the base, whose setter reads only bits 0x1 to 0x8.
				UseColorTable = (value & 0x10) != 0;
			}	
		}

		public override bool IsEmpty {
			get {
				return 	base.IsEmpty &&
						_format.IsEmpty &&
						!_useColTable;
			}	
		}


		// ------------------------------------------
		// ---------------- Set stuff ---------------
		// ------------------------------------------


		private void Clear () {														
			NumberStyle = NumberStyle.None;
			FractDigits = NumberFormat.UnusedFractDigits;
			Unit = Unit.None;
			Prefix = UnitPrefix.None;
			UseColorTable = false;
		}


		/// <summary>
		/// A null source resets everything to defaults through Clear.
		/// </summary>
		private void SetAttrib (NumberAttribBase attr) {														
			if (attr != null) {
				NumberStyle = attr.NumberStyle;
				FractDigits = attr.FractDigits;
				Unit = attr.Unit;
				Prefix = attr.Prefix;
				UseColorTable = attr.UseColorTable;
			} else {
				Clear();
			}
		}

		
		public override void Set (object orig) {														
			base.Set(orig);
			// With a source that is not a NumberAttribBase, the cast gives null, so the text part
			// is copied and the number settings are cleared.
			SetAttrib(orig as NumberAttribBase);
		}
		

		// ------------------------------------------
		// -------------- Interface IMPL ------------
		// ------------------------------------------

		protected override Brush GetTextBrush (object context) {
			Color c = TextColor;
			// Draw passes the context here only when it implements ITextAlignable, otherwise this
			// attribute itself, and the same object reaches GetValue.
			if (_useColTable && ColorContainer.IsEmpty(c)) {
				IColorTable ctab = context as IColorTable;
				if (ctab != null) {
					return new SolidBrush(ctab.GetColor(GetValue(context)));
				}
			}
			return base.GetTextBrush(context);
		}


		/// <summary>
		/// Lengths in metres or inches are divided by one unit of the chosen prefix, e.g. 0.25 with
		/// milli gives 250; other units pass through.
		/// </summary>
		internal double GetTransformedValue (Unit unit, UnitPrefix prefix, DrawContext context) {
			if (unit == Unit.Metre || unit == Unit.Inch) {
				Quantity q = new Quantity(1, prefix, unit);
				return GetValue(context) / q.NormalizedValue;
			} else {
				return GetValue(context);
			}
		}

		public override string FormatText (DrawContext dc) {
			// TextAttrib.ToString calls this with null, so dc may be null.
			return (new NumberFormatParser(dc, this)).Format(Text);
		}	
	}
}
