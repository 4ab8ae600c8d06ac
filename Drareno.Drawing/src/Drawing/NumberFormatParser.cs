/*
 * Field formatters for TextAssembler. NumberFormatParser computes the display string once in its
 * constructor and serves it from GetValue, GetUnit and FormatEmpty; ExprFormatParser adds the
 * attribute's expression. Settings left unset on the attribute fall back to the draw context when
 * that context implements INumberAlignable.
 */
using System.Text;
using Drareno.Util;
namespace Drareno.Drawing {
    /// <summary>Formatts Number fields, used by <see cref="TextAssembler"/>.
    /// </summary>
    public class NumberFormatParser : TextFormatParser {
        private NumberAttribBase _attrib;
        private Unit _unit;
        private UnitPrefix _prefix;
        private bool _showUnit;
        private string _val;
        /// <summary>Creates a formatter.</summary>
        /// <param name="dc">Draw context.</param>
        /// <param name="attrib">Number attribute.</param>
        public NumberFormatParser(DrawContext dc, NumberAttribBase attrib)
            : base(dc, attrib) {
            _attrib = attrib;
            _unit = attrib.Unit;
            _prefix = attrib.Prefix;
            // Without a draw context, the unit is shown by default.
            _showUnit = dc != null ? dc.GetBool("ShowUnit") : true;
            int digits = attrib.FractDigits;
            NumberStyle style = attrib.NumberStyle;
            INumberAlignable format = dc as INumberAlignable;
            if (format != null) {
                // Each unset setting is filled separately. The prefix is taken from the context
                // only when the unit also came from it, so an attribute with its own unit keeps
                // its own prefix.
                if (digits == NumberFormat.UnusedFractDigits)
                    digits = format.FractDigits;
                if (style == NumberStyle.None)
                    style = format.NumberStyle;
                if (_unit == Unit.None) {
                    _unit = format.Unit;
                    if (_prefix == UnitPrefix.None)
                        _prefix = format.Prefix;
                }
            }
            // The value is transformed to the resolved unit and prefix, then formatted with the
            // resolved style and digits. The string is cached here, so later changes to the
            // attribute are not reflected.
            _val = NumberAttribBase.Format(attrib.GetTransformedValue(_unit, _prefix, dc),
                style, digits);
        }        
        protected override string GetValue() {
            return _val;
        } 
        protected override string GetUnit() {
            return Quantity.GetFullUnit(_prefix, _unit);
        }
        protected override void FormatEmpty(StringBuilder b) {
            b.Append(_val);
            if (_showUnit) {
                string unit = Quantity.GetFullUnit(_prefix, _unit);
                // Adds no trailing space when the unit text is empty.
                if(unit.Length > 0) {
                    b.Append(' ');
                    b.Append(unit);
                }
            }
        }
    }
    /// <summary>Formats expression fields, used by <see cref="TextAssembler"/>.
    /// </summary>
    public class ExprFormatParser : NumberFormatParser {
        private ExprAttrib _attrib;

        /// <summary>Creates a formatter.</summary>
        /// <param name="dc">Draw context.</param>
        /// <param name="attrib">Expression attribute.</param>
        public ExprFormatParser(DrawContext dc, ExprAttrib attrib)
            : base(dc, attrib) {
            _attrib = attrib;
        }
        protected override string GetExpression() {
            return _attrib.Expression;
        }
    }
}
