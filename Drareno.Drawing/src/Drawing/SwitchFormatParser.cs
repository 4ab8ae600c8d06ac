/*
 * Formats switch fields for TextAssembler from a SwitchAttrib. It exposes the attribute's key as
 * the field, its expression, and its value run through the base Format.
 */
using System.Text;
using Drareno.Util;
namespace Drareno.Drawing {
    /// <summary>Formats switch fields, used by <see cref="TextAssembler"/>.
    /// </summary>
    public class SwitchFormatParser : TextFormatParser {
        private SwitchAttrib _attrib;
        
        /// <summary>Creates a formatter.</summary>
        /// <param name="dc">Draw context.</param>
        /// <param name="attrib">Switch attribute.</param>
        public SwitchFormatParser(DrawContext dc, SwitchAttrib attrib)
            : base(dc, attrib) {
            _attrib = attrib;
        }
        protected override string GetValue() {
            string s = _attrib.Value;
            // Null or empty values are returned unchanged without calling Format.
            if(s != null && s.Length > 0) {
                s = Format(s);
            }
            return s;
        } 
        protected override string GetExpression() {
            return _attrib.Expression;
        }
        protected override string GetField() {
            return _attrib.Key;
        }
        protected override void FormatEmpty(StringBuilder b) {
            // Uses the same formatted value as GetValue; a null value appends nothing.
            b.Append(GetValue());
        }
    }    
}
