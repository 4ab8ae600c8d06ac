using System;
using System.Text;

namespace Drareno.Drawing {
    /// <summary>Specifies the number format.</summary>
    public class NumberFormat : INumberFormat {
        private NumberStyle _style;
        private int _digits;
        
        private Unit _unit;
        private UnitPrefix _prefix;
        
        /// <summary>Value that indicates the unused number of decimal digits. This values is
        /// <i>-99</i>.</summary>
        public static int UnusedFractDigits { get { return -99; } }

        /// <summary>
        /// These characters mark where the digit part of the short form begins. A sign counts, so
        /// "fp-2" splits into style "fp" and digits -2.
        /// </summary>
        private static char[] DIGITS = { '-', '+', '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };
        
        /// <summary>Formats a <see cref="NumberFormat"/> as a <see cref="String"/>.</summary>
        /// <param name="format">Number format to be formatted.</param>
        /// <returns>String representation of a number format.</returns>
        public static string Format(NumberFormat format) {
            string s = "";
            if (format != null) {
                switch (format.NumberStyle) {
                    case NumberStyle.Fixpoint:   s = "fp"; break;
                    case NumberStyle.Fortran:    s = "ft"; break;
                    case NumberStyle.General:    s = "g"; break;
                    case NumberStyle.Scientific: s = "s"; break;
                    case NumberStyle.Angle:      s = "a"; break;
                }
                // Unset digits are omitted, so Parse leaves FractDigits at UnusedFractDigits.
                if ( format.FractDigits != UnusedFractDigits ) {
                    s += format.FractDigits.ToString(NumberAttribBase.INVARIANT);
                }
            }
            return s;
        }
        /// <summary>Parses a <see cref="String"/> representation of a number format.</summary>
        /// <param name="str">String representation of a number format.</param>
        /// <returns>Number format.</returns>
        public static NumberFormat Parse(string str) {
            NumberFormat format = new NumberFormat();

            string text;

            int j = str.IndexOfAny(DIGITS);
            // A string that begins with a digit or sign (j == 0) is not split. The whole string
            // goes to ParseStyle.
            if ( j > 0 ) {
                text = str.Substring(0, j);
                string digits = str.Substring(j);
                try {
                    format.FractDigits = int.Parse(digits, NumberAttribBase.INVARIANT);
                }
                catch(Exception e) {
                    // Unparsable digits are only logged. FractDigits stays UnusedFractDigits and
                    // the style is still parsed.
                    Services.Logger.LogError(null, "NumberFormat.ParseFormat", "Parsing of int(" + digits + ") failed", e);
                }
            }
            else {
                text = str;
            }
            format.NumberStyle = NumberFormat.ParseStyle(text);
            
            return format;
        }
        /// <summary>Parses a <see cref="String"/> representation of a number format.</summary>
        /// <param name="str">String representation of a number format.</param>
        /// <returns>Number format.</returns>
        public static NumberStyle ParseStyle(string str) {
            NumberStyle s = NumberStyle.None;
            try {
                // Full enum names in any case are accepted here. Anything Enum.Parse rejects falls
                // back to prefix matching below.
                s = (NumberStyle) Enum.Parse(typeof(NumberStyle), str, true);
            }
            catch(Exception) {
                str = str.ToLower();
                // "fixpoint" and "fortran" need at least two letters, because "f" alone would fit
                // both. So "f" matches neither, and "fp" and "ft" are the codes written by Format.
                if (Match(str, "fixpoint", 2) || str == "fp") {
                    s = NumberStyle.Fixpoint;
                }
                else if (Match(str, "fortran", 2) || str == "ft") {
                    s = NumberStyle.Fortran;
                }
                else if (Match(str, "general", 1)) {
                    s = NumberStyle.General;
                }
                else if (Match(str, "scientific", 1)) {
                    s = NumberStyle.Scientific;
                }
                else if (Match(str, "angle", 1)) {
                    s = NumberStyle.Angle;
                }
            }
            return s;
        }
        /// <summary>
        /// True when text is a prefix of pattern at least min characters long, e.g. ("fix",
        /// "fixpoint", 2) is true and ("fixed", "fixpoint", 2) is false.
        /// </summary>
        private static bool Match(string text, string pattern, int min) {
            return pattern.StartsWith(text) && text.Length >= min && text.Substring(0,min) == pattern.Substring(0,min);
        }
        /// <summary>Creates an instance of <c>NumberFormat</c> and sets the default values.</summary>
        public NumberFormat() {
            // Every field unset, so IsEmpty is true.
            Set(null);
        }
        /// <summary>Creates an instance of <c>NumberFormat</c> initializes it with
        /// a number style and the precission.</summary>
        public NumberFormat(NumberStyle style, int prec) {
            Set(style, prec);
        }
        /// <summary>Creates an instance of <c>NumberFormat</c> initializes it with
        /// a number style, the unit and the precission.</summary>
        public NumberFormat(NumberStyle style, int prec, Unit unit, UnitPrefix prefix) {
            Set(style, prec, unit, prefix);
        }
        /// <summary>Copy constructor.</summary>
        public NumberFormat(NumberFormat format) {
            // Reset first, because Set(format) copies only the fields that are set in format.
            // Otherwise _digits would keep the field default 0 instead of UnusedFractDigits.
            Set(null);
            Set(format);
        }
        /// <summary>The unit.</summary>
        public Unit Unit {
            get { return _unit; }
            set { _unit = value; }
        }
        /// <summary>The unit prefix.</summary>
        public UnitPrefix Prefix {
            get { return _prefix; }
            set { _prefix = value; }
        }
        /// <summary>The <see cref="NumberStyle"/>.</summary>
        public NumberStyle NumberStyle {
            get { return _style; }
            set { _style = value; }
        }
        /// <summary>The number of fractal digits, or <see cref="UnusedFractDigits"/>
        /// if unset.</summary>
        public int FractDigits {
            get { return _digits; }
            set { _digits = value; }
        }
        /// <summary>
        /// True for any negative digit count, including UnusedFractDigits.
        /// </summary>
        public bool TrailingZeroes {
            get { return _digits < 0; }
        }
        public bool IsEmpty {
            get {
                return _style == NumberStyle.None && _digits == UnusedFractDigits
                    && _prefix == UnitPrefix.None && _unit == Unit.None;
            }
        }
        /// <summary>Copies the settings of another <see cref="NumberFormat"/>.</summary>
        public void Set(NumberFormat format) {
            // Merge rule: only fields that are set in format overwrite this one, so formats can be
            // layered.
            if ( format != null ) {
                if ( format.NumberStyle != NumberStyle.None )
                    _style = format._style;
                if ( format.FractDigits != UnusedFractDigits )
                    _digits = format._digits;
                if ( format.Unit != Unit.None )
                    _unit = format._unit;
                if ( format.Prefix != UnitPrefix.None )
                    _prefix = format._prefix;
            }
            else {
                _style = NumberStyle.None;
                _digits = UnusedFractDigits;
                _unit = Unit.None;
                _prefix = UnitPrefix.None;
            }
        }
        /// <summary>Sets number format.</summary>
        /// <param name="style">Number style.</param>
        /// <param name="prec">Fractal decimal digits.</param>
        public void Set(NumberStyle style, int prec) {
            _style = style;
            _digits = prec;
            // This overload always clears the unit and the prefix.
            _unit = Drawing.Unit.None;
            _prefix = UnitPrefix.None;
        }
        /// <summary>Sets number format.</summary>
        /// <param name="style">Number style.</param>
        /// <param name="prec">Fractal decimal digits.</param>
        /// <param name="unit">Unit.</param>
        /// <param name="prefix">Unit prefix.</param>
        public void Set(NumberStyle style, int prec, Unit unit, UnitPrefix prefix) {
            _style = style;
            _digits = prec;
            _unit = unit;
            _prefix = prefix;
        }
        /// <summary>Formats a value according to number format, unit and unit prefix. No
        /// rounding is done for the value.</summary>
        /// <param name="val">Value to be formatted.</param>
        /// <returns>Formatted value, as a string.</returns>
        public string FormatValue(double val) {
            return NumberAttribBase.Format(val, _style, _digits)
                + " " + Quantity.GetFullUnit(_prefix, _unit);
        }
        public override string ToString() {
            StringBuilder b = new StringBuilder();
            b.Append(_style);
            // Non-negative digits get an explicit '+', e.g. "Fixpoint+2". Negative ones carry
            // their own '-'.
            if (_digits >= 0) b.Append('+');
            b.Append(_digits);
            b.Append(' ');
            b.Append(Quantity.GetFullUnit(_prefix, _unit));
            return b.ToString();
        }
    }
}
