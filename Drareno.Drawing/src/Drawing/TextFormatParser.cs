using System;
using System.Text;

using Drareno.Alias;

namespace Drareno.Drawing {
    /// <summary>
    /// Format parser based on a TextAttrib
    /// </summary>
    public class TextFormatParser {

        private DrawContext _dc;
        private IAlias _root;
        private string _key;

        public TextFormatParser(DrawContext dc, TextAttrib attrib ) {
            _dc = dc;
            // Without a draw context no alias tree is available, and every %(key) stays as literal
            // text.
            _root = dc!=null ? dc["Root.Alias"] as IAlias : null;
            // The attrib argument must not be null; its alias key is captured once, at
            // construction.
            _key = attrib.AliasKey;
        }

        /// <summary>
        /// Method for formatting %v, may be overridden in a subclass. The default is "%v"
        /// </summary>
        /// <returns> As a data value "%v" Returns.</returns>
        protected virtual string GetValue() { return "%v"; }

        /// <summary>
        /// Method for formatting %u, may be overridden in a subclass. The default is "%u"
        /// </summary>
        /// <returns> As a data value "%u" Returns.</returns>
        protected virtual string GetUnit() { return "%u"; }

        /// <summary>
        /// Method for formatting %t, may be overridden in a subclass. The default is "%t"
        /// </summary>
        /// <returns> As a data value "%t" Returns.</returns>
        protected virtual string GetField() { return "%t"; }

        /// <summary>
        /// Method for formatting %e, may be overridden in a subclass. The default is "%e"
        /// </summary>
        /// <returns> As a data value "%e" Returns.</returns>
        protected virtual string GetExpression() { return "%e"; }
                
        /// <summary>
        /// If the empty string is given, this method is supplemented. The default does not do anything.
        /// </summary>
        /// <param name="b">Output buffer.</param>
        protected virtual void FormatEmpty(StringBuilder b) { }

        /// <summary>
        /// Format the string.
        /// </summary>
        /// <param name="text">Format characters.</param>
        /// <returns>Format results.</returns>
        public string Format(string text) {
            StringBuilder b = new StringBuilder();
            // A null or empty text skips parsing and lets the subclass decide the output through
            // FormatEmpty.
            if (text != null && text.Length > 0) {
                // % Buffer for item characters
                StringBuilder df = new StringBuilder();
                // state
                // 0: Normal
                // 1: "%" waiting for item
                // 2: inside "%<key>"
                // 3: inside "%(key)"
                int state=0;
                foreach (char c in text) {
                    switch (state) {
                        case 0:
                            if (c == '%') {
                                // Use the following control characters
                                state = 1;
                            } else {
                                // Just output
                                b.Append(c);
                            }
                            break;
                        case 1:
                            // Return to normal status
                            state = 0;
                            // Only the character right after the percent sign is examined; for
                            // example "%x" is output as "%x" unchanged, and "%%" gives a single
                            // "%".
                            if (c == 'k') {
                                // Attribute key.
                                b.Append(_key);
                            } else if (c == 'u') {
                                // Append the "%u" format to the string builder.
                                b.Append(GetUnit());
                            } else if (c == 'v') {
                                // Append the "%v" format to the string builder.
                                b.Append(GetValue());
                            } else if (c == 'e') {
                                // Append "%e" format to the String Builder.
                                b.Append(GetExpression());
                            } else if (c == 't') {
                                // Append the "%t" format to the string builder.
                                b.Append(GetField());
                            } else if (c == '<') {
                                // Wait for "%<key>" entry
                                df.Length = 0;
                                // The key buffer is reset so that a previous key does not leak
                                // into this one.
                                state = 2;
                            } else if (c == '(') {
                                // Wait for "%(key)" entry
                                df.Length = 0;
                                state = 3;
                            } else if (c == '%') {
                                // Append "%" to the String Builder.
                                b.Append('%');
                            } else {
                                // Output "%" as a character.
                                b.Append('%');
                                b.Append(c);
                            }
                            break;
                        case 2:
                            if (c == '>') {
                                // Append the contents of "%<key>" format.
                                string k = df.ToString();
                                // _dc is not checked here, so "%<key>" requires a draw context
                                // even though "%(key)" tolerates its absence.
                                object o = _dc[k];
                                // An unresolved key is written back as "%<key>" so that the
                                // missing value stays visible in the label.
                                if (o != null) {
                                    // Appending the result of ToString.
                                    b.Append(o);
                                } else {
                                    // Appending key as a string
                                    b.Append("%<");
                                    b.Append(k);
                                    b.Append('>');
                                }
                                // Back to normal status
                                state = 0;
                            } else {
                                // key format
                                df.Append(c);
                            }
                            break;
                        case 3:
                            if (c == ')') {
                                // Append as a result of "%(key)" format.
                                string k = df.ToString();
                                object o = null;  // Formatted character string
                                // If the alias tree is null, nothing will be done
                                if (_root != null) {
                                    // Search the alias tree
                                    IAliasLeaf leaf = AliasUtil.LookupFirst(_root, k) as IAliasLeaf;
                                    if (leaf != null) {
                                        // Format the leaves if supported
                                        ITextFormatable ft = leaf as ITextFormatable;
                                        if (ft != null) {
                                            o = ft.FormatText(_dc);
                                        } else {
                                            // Otherwise the value is used as it is
                                            o = leaf.AliasValue;
                                        }
                                    }
                                }
                                // A null result, from a missing tree, a missing leaf or a null
                                // value, is written back as "%(key)".
                                if (o != null) {
                                    b.Append(o);
                                } else {
                                    // Append the key as text
                                    b.Append("%(");
                                    b.Append(k);
                                    b.Append(')');
                                }
                                // Back to normal status
                                state = 0;
                            } else {
                                // key format
                                df.Append(c);
                            }
                            break;
                        default:
                            break;
                    }
                }
                // A text ending right after "%" or inside a key puts the percent sign back; for
                // example "abc%" gives "abc%".
                if (state >= 1) {
                    // If the series ends in the middle, "%" is added.
                    b.Append('%');
                }
                // For an unclosed "%<ab" the output is "%<ab". An unclosed "%(ab" only outputs
                // "%", and its key text is lost.
                if (state == 2) {
                    // If the "%<key" series ends in the middle, add "<" and the key.
                    b.Append('<');
                    b.Append(df.ToString());
                }
            } else {
                FormatEmpty(b);
            }
            return b.ToString();
        }
    }
}
