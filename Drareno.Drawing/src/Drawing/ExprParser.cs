using System;
using System.Globalization;
using Drareno.Alias;
using Drareno.Services;

namespace Drareno.Drawing {
	/// <summary>
	/// Evaluates the arithmetic expression of an <see cref="ExprAttrib"/> over alias values.
	/// <para/>
	/// Grammar (blanks between the items are ignored):
	/// <code>
	/// expr    := term { ('+' | '-') term }
	/// term    := unary { ('*' | '/') unary }
	/// unary   := ('+' | '-') unary | power
	/// power   := primary [ '^' unary ]
	/// primary := number | alias | '(' expr ')'
	/// number  := digits [ '.' digits ] [ ('e' | 'E') [ '+' | '-' ] digits ]
	/// alias   := '%(' key ')' | name
	/// name    := ( letter | '_' | '$' | '#' ) { letter | digit | '_' | '$' | '#' | '.' }
	/// </code>
	/// An alias is the first leaf with that key below the root (<see cref="AliasUtil.LookupFirst"/>),
	/// the same lookup as "%(key)" in a text. Its value is that of an evaluable leaf (a number or
	/// another expression), else its AliasValue: a NumberRef, QuantityRef or FloatRef number, or
	/// the text of a StringRef read as a number. E.g. "(Max - Min) / 2" or "%(Ele$X) * 25.4".
	/// </summary>
	public class ExprParser {

		private string _text;
		private int _pos;
		private IAlias _root;
		private object _context;

		private ExprParser(string text, IAlias root, object context) {
			_text = text;
			_pos = 0;
			_root = root;
			_context = context;
		}

		/// <summary>
		/// Returns the value of expression, or NaN when it is empty, malformed or names an alias
		/// that is missing or holds no number.
		/// </summary>
		public static double Parse(string expression, IAlias root, object context) {
			if (expression == null || expression.Trim().Length == 0) {
				return double.NaN;
			}
			ExprParser p = new ExprParser(expression, root, context);
			try {
				double val = p.ParseExpr();
				p.SkipBlanks();
				if (p._pos < p._text.Length) {
					throw new FormatException("Unexpected '" + p._text[p._pos] + "' at " + p._pos);
				}
				return val;
			} catch (FormatException e) {
				Logger.LogWarning(null, "ExprParser.Parse", "Expression '" + expression + "': " + e.Message);
				return double.NaN;
			}
		}

		private double ParseExpr() {
			double val = ParseTerm();
			while (true) {
				if (Take('+')) val += ParseTerm();
				else if (Take('-')) val -= ParseTerm();
				else return val;
			}
		}

		private double ParseTerm() {
			double val = ParseUnary();
			while (true) {
				if (Take('*')) val *= ParseUnary();
				else if (Take('/')) val /= ParseUnary();
				else return val;
			}
		}

		private double ParseUnary() {
			if (Take('-')) return -ParseUnary();
			if (Take('+')) return ParseUnary();
			double val = ParsePrimary();
			// '^' binds right: 2^3^2 is 2^9.
			if (Take('^')) val = Math.Pow(val, ParseUnary());
			return val;
		}

		private double ParsePrimary() {
			SkipBlanks();
			if (_pos >= _text.Length) {
				throw new FormatException("Unexpected end");
			}
			char c = _text[_pos];
			if (Take('(')) {
				double val = ParseExpr();
				if (!Take(')')) throw new FormatException("Missing ')' at " + _pos);
				return val;
			}
			if (c == '%' && _pos + 1 < _text.Length && _text[_pos + 1] == '(') {
				int end = _text.IndexOf(')', _pos + 2);
				if (end < 0) throw new FormatException("Missing ')' of alias at " + _pos);
				string key = _text.Substring(_pos + 2, end - _pos - 2);
				_pos = end + 1;
				return GetAliasValue(key);
			}
			if (Char.IsDigit(c) || c == '.') {
				return ParseNumber();
			}
			if (IsNameStart(c)) {
				int start = _pos;
				while (_pos < _text.Length && IsNamePart(_text[_pos])) _pos++;
				return GetAliasValue(_text.Substring(start, _pos - start));
			}
			throw new FormatException("Unexpected '" + c + "' at " + _pos);
		}

		private double ParseNumber() {
			int start = _pos;
			while (_pos < _text.Length && Char.IsDigit(_text[_pos])) _pos++;
			if (_pos < _text.Length && _text[_pos] == '.') {
				_pos++;
				while (_pos < _text.Length && Char.IsDigit(_text[_pos])) _pos++;
			}
			if (_pos < _text.Length && (_text[_pos] == 'e' || _text[_pos] == 'E')) {
				int exp = _pos + 1;
				if (exp < _text.Length && (_text[exp] == '+' || _text[exp] == '-')) exp++;
				if (exp < _text.Length && Char.IsDigit(_text[exp])) {
					_pos = exp;
					while (_pos < _text.Length && Char.IsDigit(_text[_pos])) _pos++;
				}
			}
			string s = _text.Substring(start, _pos - start);
			double val;
			if (!double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out val)) {
				throw new FormatException("Bad number '" + s + "' at " + start);
			}
			return val;
		}

		/// <summary>
		/// NaN for a missing leaf or a value that is no number.
		/// </summary>
		private double GetAliasValue(string key) {
			IAliasLeaf leaf = AliasUtil.LookupFirst(_root, key) as IAliasLeaf;
			if (leaf == null) {
				Logger.LogWarning(null, "ExprParser.Parse", "Unknown alias '" + key + "'");
				return double.NaN;
			}
			IEvaluable ev = leaf as IEvaluable;
			if (ev != null) {
				return ev.GetValue(_context);
			}
			object val = leaf.AliasValue;
			if (val is NumberRef) return ((NumberRef) val).Value;
			if (val is QuantityRef) return ((QuantityRef) val).Value.Value;
			if (val is FloatRef) return ((FloatRef) val).Value;
			if (val is StringRef) return Drareno.Util.Strings.ParseDouble(((StringRef) val).Text, false);
			if (val is string) return Drareno.Util.Strings.ParseDouble((string) val, false);
			try {
				if (val is IConvertible) return Convert.ToDouble(val, CultureInfo.InvariantCulture);
			} catch (Exception) {
			}
			return double.NaN;
		}

		private bool Take(char c) {
			SkipBlanks();
			if (_pos < _text.Length && _text[_pos] == c) {
				_pos++;
				return true;
			}
			return false;
		}

		private void SkipBlanks() {
			while (_pos < _text.Length && Char.IsWhiteSpace(_text[_pos])) _pos++;
		}

		private static bool IsNameStart(char c) {
			return Char.IsLetter(c) || c == '_' || c == '$' || c == '#';
		}

		private static bool IsNamePart(char c) {
			return IsNameStart(c) || Char.IsDigit(c) || c == '.';
		}
	}
}
