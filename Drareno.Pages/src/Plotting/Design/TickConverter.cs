/*
 * Lets a design-time property grid turn a string back into a Tick. Any non-empty string yields a
 * new Tick from the parameterless constructor, whatever its text, and an empty string yields null.
 * Other source types go to the expandable-object base converter.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Globalization;

namespace Drareno.Plotting.Design
{
        public class TickConverter: ExpandableObjectConverter
        {
			public TickConverter()
				{
				}
			
			public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) {
				return (sourceType == typeof(string)) || base.CanConvertFrom(context, sourceType);
			}

			public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo info, object val) {
				object o = null;
				if (val is string) {
					if (((string)val).Length > 0) {
						o = new Tick();
					}
				} else {
					o = base.ConvertFrom(context, info, val);
				}
				return o;
			}
			}
}
