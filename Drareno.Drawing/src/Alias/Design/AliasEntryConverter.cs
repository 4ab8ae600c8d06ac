using System;
using System.Collections;
using System.ComponentModel;

namespace Drareno.Alias.Design {

	/// <summary>
	/// A ExpandableObjectConverter for alias entries.
	/// <para/>
	/// Addittional to ExpandableObjectConverter this class sorts properties
	/// to display highest priority properties first. To archieve this, each
	/// property Category is used.
	/// <seealso cref="System.ComponentModel.ExpandableObjectConverter"/>
	/// </summary>
	///
	public class AliasEntryConverter : ExpandableObjectConverter {
	
		// --- public constructors ---

		/// <summary>
		/// The constructor.
		/// </summary>
		///
		public AliasEntryConverter() : base() {}
		

		// --- public instance methods ---

		public override bool GetPropertiesSupported(ITypeDescriptorContext context) {
			return true;
		}
		
		override public PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object val, Attribute[] attributes) {
			AliasEntry    o   = val as AliasEntry ;
			ArrayList list = new ArrayList();
			PropertyDescriptorCollection cols = base.GetProperties(context, val, attributes);
			// Properties are emitted in order of Category "1", "2", ... up to the property count.
			// A property whose Category is not such a number is left out, so categories "2", "1",
			// "x" yield only the "1" then the "2" property.
			for(int i=1; i <= cols.Count; ++i) {
				foreach(PropertyDescriptor pd in cols) {
					if(pd.Category == i.ToString()) {
						list.Add(pd);
					}
				}
			}
			PropertyDescriptor[] _cols = new PropertyDescriptor[list.Count];
			list.CopyTo(_cols, 0);
			return new PropertyDescriptorCollection(_cols);
		}
	}
}
