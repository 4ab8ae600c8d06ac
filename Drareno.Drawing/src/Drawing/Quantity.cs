/*
 * Quantity stores a number with a metric prefix and a unit, and converts it to and from a
 * normalized value in which one metre is 1000 and one inch is 25.4, so the normalized scale is
 * millimetres. FromNormalized picks the unit and a prefix for a given magnitude. ParseUnit reads a
 * short unit string such as "km" or "in" into a Quantity. Format and Convert build display text
 * from the value and from UnitName, which joins the GetPrefixName and GetUnit strings. The static
 * lookup methods are the single tables that map prefixes and units to names and scale factors.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms;

using Drareno.Util;

namespace Drareno.Drawing
{
	////////////////////////////////////////////////////////////
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class Quantity
	{
		////////////////////////////////////////////////////////////
		public static string Format(string text, Quantity val, NumberStyle style, int digits)
		{
			// Walks the template as a two-state scanner: normaltext copies characters, and after a
			// '%' the next character is read as a directive. A '%' at the very end of the template
			// is dropped because no character follows it.
			StringBuilder sb = new StringBuilder();
			bool normaltext = true;
			// A null or empty template falls back to value, space, unit name, for example "2.5
			// mm".
			if(text == null || text.Length < 1) text = "%v %u";
			foreach(char c in text)
			{
				if(normaltext)
				{
					if(c == '%') normaltext = false;
					else sb.Append(c);
				}
				else
				{
					if(c == 'u') sb.Append(val.UnitName);
					else if(c == 'v') sb.Append(NumberAttribBase.Format(val.Value, style, digits));
					else if(c == '%') sb.Append(c);
					else
					{
						// Unknown directives such as "%x" are copied through unchanged, including
						// the percent sign.
						sb.Append('%');
						sb.Append(c);
					}
					normaltext = true;
				}
			}
			return sb.ToString();
		}
		////////////////////////////////////////////////////////////
		public static Quantity FromNormalized(double val, bool metric)
		{
			// The normalized input is in millimetres, so the value is divided by 25.4 to get
			// inches or by 1000 to get metres.
			Unit unit = (metric ? Unit.Metre : Unit.Inch);
			// Fix value for millimaters or inches.
			if(unit == Unit.Inch) val /= 25.4;
			else if(unit == Unit.Metre) val /= 1000.0;

			// Calculate desired unit prefix.
			int log = (int)System.Math.Log10(val);
			// The cast to int truncates toward zero, so Log10(0.005) = -2.3 becomes -2.
			UnitPrefix prefix;
			if(log >= 0) 
			{
				if(log <= 1) prefix = UnitPrefix.None;
				else if(log <= 4) prefix = UnitPrefix.Kilo;
				else if(log <= 7) prefix = UnitPrefix.Mega;
				else if(log <= 10) prefix = UnitPrefix.Giga;
				else if(log <= 13) prefix = UnitPrefix.Tera;
				else if(log <= 16) prefix = UnitPrefix.Peta;
				else prefix = UnitPrefix.Exa;
			}
			else
			{
				// Negative logs are truncated upward, so one is subtracted to reach the real order
				// of magnitude. For example, a normalized 5 gives 0.005 m, then log -2, then -3,
				// then Milli, then value 5. A normalized 50 gives 0.05 m, then -1, then -2, then
				// Centi, then 5 cm.
				--log;
				if(log >= -2) prefix = UnitPrefix.Centi;
				else if(log >= -4) prefix = UnitPrefix.Milli;
				else if(log >= -7) prefix = UnitPrefix.Micro;
				else if(log >= -10) prefix = UnitPrefix.Nano;
				else if(log >= -13) prefix = UnitPrefix.Pico;
				else if(log >= -16) prefix = UnitPrefix.Femto;
				else prefix = UnitPrefix.Atto;
			}
			
			// Calculate value in desired format.
			double value = val / GetPrefixValue(prefix);
			
			// Positive magnitudes up to 99 keep no prefix, so 20 m stays metres rather than
			// becoming decametres.
			return new Quantity(value, prefix, unit);
		}
		////////////////////////////////////////////////////////////
		public static Quantity ParseUnit(double val, string units)
		{
			// The parsed value of 1.0 is replaced by val, so ParseUnit(3, "km") yields 3 km.
			Quantity q = ParseUnit(units);
			if(q != null) q.Value = val;
			return q;
		}
		////////////////////////////////////////////////////////////
		public static Quantity ParseUnit(string units)
		{
			units = TextAttrib.ParseText(units);
			// Any string that is not recognized returns this result, with value 1, no prefix and
			// Unit.None. A prefix already read is discarded in that case.
			Quantity quantity = new Quantity(1.0, UnitPrefix.None, Unit.None);
			if(units.Length > 0)
			{
				// index is the position where the base unit starts after the prefix character. It
				// becomes 2 for the two-letter "da" prefix and 0 for an unprefixed "in".
				int index = 1;
				UnitPrefix prefix = UnitPrefix.None;
				switch(units[0])
				{
					case '#':
						return new Quantity(1.0, UnitPrefix.None, Unit.Plain);
					case 'E':
						prefix = UnitPrefix.Exa;
						break;
					case 'P':
						prefix = UnitPrefix.Peta;
						break;
					case 'T':
						prefix = UnitPrefix.Tera;
						break;
					case 'G':
						prefix = UnitPrefix.Giga;
						break;
					case 'M':
						prefix = UnitPrefix.Mega;
						break;
					case 'k':
						prefix = UnitPrefix.Kilo;
						break;
					case 'h':
						prefix = UnitPrefix.Hecto;
						break;
					case 'd':
						// "da" consumes two characters. For "di" and "dm" only the 'd' is the
						// prefix, so index stays 1 and the following 'i' or 'm' is read as the
						// unit, as in "dm" for decimetre.
						if(units.Length > 1)
						{
							switch(units[1])
							{
								case 'a':
									prefix = UnitPrefix.Deca;
									++index;
									break;
								case 'i':
								case 'm':
									prefix = UnitPrefix.Deci;
									break;
								default:
									return quantity;
							}
						}
						else return quantity;
						break;
					case 'c':
						prefix = UnitPrefix.Centi;
						break;
					// Both the micro sign and the Greek small mu are accepted. GetPrefixName
					// writes the Greek mu.
					case 'µ':
					case 'μ':
						prefix = UnitPrefix.Micro;
						break;
					case 'n':
						prefix = UnitPrefix.Nano;
						break;
					case 'p':
						prefix = UnitPrefix.Pico;
						break;
					case 'f':
						prefix = UnitPrefix.Femto;
						break;
					case 'a':
						prefix = UnitPrefix.Atto;
						break;
					case '°':
						return new Quantity(1.0, UnitPrefix.None, Unit.Degree);
					case 'm':
						// A lone "m" means metre. Otherwise 'm' is the milli prefix, so "mm"
						// becomes Milli metre.
						if(units.Length == 1) return new Quantity(1.0, UnitPrefix.None, Unit.Metre);
						prefix = UnitPrefix.Milli;
						break;
					case 'i':
						prefix = UnitPrefix.None;
						index = 0;
						break;
					default:
						return quantity;
				}

				if(units.Length > index)
				{
					// After a prefix, only degree, metre and inch are recognized. Metre and inch
					// must end the string exactly, while any text after '°' is ignored.
					switch(units[index])
					{
						case '°':
							return new Quantity(1.0, prefix, Unit.Degree);
						case 'm':
							if(units.Length == index + 1)
								return new Quantity(1.0, prefix, Unit.Metre);
							break;
						case 'i':
							if(units.Length == index + 2 && units[index+1] == 'n')
								return new Quantity(1.0, prefix, Unit.Inch);
							break;
					}
				}
			}
			return quantity;
		}
		////////////////////////////////////////////////////////////
		public static string GetPrefixName(UnitPrefix prefix)
		{
			switch(prefix)
			{
				case UnitPrefix.Exa: return "E";
				case UnitPrefix.Peta: return "P";
				case UnitPrefix.Tera: return "T";
				case UnitPrefix.Giga: return "G";
				case UnitPrefix.Mega: return "M";
				case UnitPrefix.Kilo: return "k";
				case UnitPrefix.Hecto: return "h";
				// Deca is the only two-character prefix name, which matches the two-character
				// check in ParseUnit.
				case UnitPrefix.Deca: return "da";
				case UnitPrefix.Deci: return "d";
				case UnitPrefix.Centi: return "c";
				case UnitPrefix.Milli: return "m";
				case UnitPrefix.Micro: return "μ";
				case UnitPrefix.Nano: return "n";
				case UnitPrefix.Pico: return "p";
				case UnitPrefix.Femto: return "f";
				case UnitPrefix.Atto: return "a";
				// UnitPrefix.None and any other value give an empty name, so UnitName is just the
				// unit.
				default: return "";
			}
		}
		////////////////////////////////////////////////////////////
		public static double GetPrefixValue(UnitPrefix prefix)
		{
			switch(prefix)
			{
				case UnitPrefix.Exa: return 1e+18;
				case UnitPrefix.Peta: return 1e+15;
				case UnitPrefix.Tera: return 1e+12;
				case UnitPrefix.Giga: return 1e+9;
				case UnitPrefix.Mega: return 1e+6;
				case UnitPrefix.Kilo: return 1e+3;
				case UnitPrefix.Hecto: return 1e+2;
				case UnitPrefix.Deca: return 1e+1;
				case UnitPrefix.Deci: return 1e-1;
				case UnitPrefix.Centi: return 1e-2;
				case UnitPrefix.Milli: return 1e-3;
				case UnitPrefix.Micro: return 1e-6;
				case UnitPrefix.Nano: return 1e-9;
				case UnitPrefix.Pico: return 1e-12;
				case UnitPrefix.Femto: return 1e-15;
				case UnitPrefix.Atto: return 1e-18;
				// Unprefixed or unknown prefixes scale by 1.
				default: return 1.0;
			}
		}
		////////////////////////////////////////////////////////////
		public static string GetFullUnit(UnitPrefix prefix, Unit unit)
		{
			string un = GetUnit(unit);
			// The prefix is shown only when the unit has a name, so Unit.None and Unit.Plain give
			// an empty string even if they carry a prefix.
			return (un.Length > 0 ? GetPrefixName(prefix) + un : "");
		}
		////////////////////////////////////////////////////////////
		public static string GetUnit(Unit unit)
		{
			switch(unit)
			{
				case Unit.Metre: return "m";
				case Unit.Inch: return "in";
				case Unit.Degree: return "°";
				case Unit.Millimeter: return "mm";
				case Unit.Gon: return "gon";
				case Unit.Weight: return "g";
				default: return "";
			}
		}
		////////////////////////////////////////////////////////////
		public static double GetUnitValue(Unit unit)
		{
			switch(unit)
			{
				// These factors convert one unit into normalized millimetres. Every other unit,
				// such as degree or gon, has factor 1, so its normalized value is just value times
				// prefix.
				case Unit.Metre: return 1000.0;
				case Unit.Inch: return 25.4;
				default: return 1.0;
			}
		}
	
		////////////////////////////////////////////////////////////
		private UnitPrefix _prefix;
		private Unit _unit;
		private double _value;
	
		////////////////////////////////////////////////////////////
		public Quantity()
		{
			// A null copy resets the quantity to 1 mm, which is the state IsEmpty tests for.
			Set((Quantity)null);
		}
		////////////////////////////////////////////////////////////
		public Quantity(double v, UnitPrefix p, Unit n)
		{
			Set(v,p,n);
		}
		////////////////////////////////////////////////////////////
		public Quantity(Quantity q)
		{
			Set(q);
		}
		
		////////////////////////////////////////////////////////////
		public double Value
		{
			get {return _value;}
			set {_value = value;}
		}
		////////////////////////////////////////////////////////////
		public Unit Unit
		{
			get {return _unit;}
			set {_unit = value;}
		}
		////////////////////////////////////////////////////////////
		public UnitPrefix Prefix
		{
			get {return _prefix;}
			set {_prefix = value;}
		}
		////////////////////////////////////////////////////////////
		public double NormalizedValue
		{
			// For example, 2 km gives 2 × 1e3 × 1000 = 2,000,000, and 3 in gives 3 × 1 × 25.4 =
			// 76.2.
			get {return _value * GetPrefixValue(_prefix) * GetUnitValue(_unit);}
		}
		////////////////////////////////////////////////////////////
		public string UnitName
		{
			get {return GetPrefixName(_prefix) + GetUnit(_unit);}
		}
		////////////////////////////////////////////////////////////
		public bool IsEmpty
		{
			get
			{
				// This is an exact comparison against the default 1 mm produced by the
				// parameterless constructor and by Set(null).
				return (_value == 1.0
					 && _prefix == UnitPrefix.Milli
					 && _unit == Unit.Metre);
			}
		}
		
		////////////////////////////////////////////////////////////
		public void Set(Quantity copy)
		{
			if(copy != null)
			{
				_value = copy.Value;
				_prefix = copy.Prefix;
				_unit = copy.Unit;
			}
			else
			{
				_value = 1.0;
				_prefix = UnitPrefix.Milli;
				_unit = Unit.Metre;
			}
		}
		
		////////////////////////////////////////////////////////////
		public void Set(double v, UnitPrefix p, Unit n)
		{
			_value = v;
			_prefix = p;
			_unit = n;
		}
		
		////////////////////////////////////////////////////////////
		public string Convert(NumberStyle style, int digits)
		{
			string unit = UnitName;
			// A value within epsilon of 1 is written as the bare unit, for example "mm" instead of
			// "1 mm". This matches the value 1 that ParseUnit produces.
			if(Drareno.Util.Math.EqualsEps(_value, 1.0)) return unit;
			else
			{
				string num = NumberAttribBase.Format(_value, style, digits);
				return num + " " + unit;
			}
		}

		////////////////////////////////////////////////////////////	
		public override string ToString()
		{
			// The value is formatted with the General style and 3 digits, then wrapped in
			// brackets.
			return "[" + Convert(NumberStyle.General, 3) + "]";
		}
	}
}
