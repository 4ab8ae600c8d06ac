namespace Drareno.Printing.Data {
	using System;
	using System.Collections;
	using Drareno.Alias;
	
	/// <summary>
	/// A RecordData stores a specifif data from a specific record.
	/// </summary>
	public class RRecord : REntry {
		/// <summary>
		/// Create a new RREcord
		/// </summary>
		public RRecord() {
		}
		/// <summary>
		/// Create a new REcord as a copy of another one.
		/// </summary>
		public RRecord(RRecord orig) :base(orig) {
		}
		///<summary>A special value for the name.</summary>
		protected override AliasDummy NameAlias {
			get { 
					// A new alias is built on every read, so it always reflects the current Name.
					return new AliasDummy("Name", "$Name", new Drareno.Drawing.StringRef(Name));
			}
		}
		/// <summary>
		/// Create a copy of this record.
		/// </summary>
		public override RData Copy() {
			return new RRecord(this);
		}
		/// <summary>
		/// @see Drareno.Alias.IAlias 
		/// </summary>
		public override ICollection GetAliases() { 
			ArrayList aliases = new ArrayList();
			double num;
			foreach(RField field in Fields) {		
				if(field.Value!=null) {
					// Every field with a value yields a string alias under its plain descriptor.
					aliases.Add(new AliasDummy("String", field.Descriptor, new Drareno.Drawing.StringRef(field.Value)));
					// A second alias prefixed with "#" is added only when the value reads as a
					// number, so non-numeric fields get one alias, numeric ones two.
					num=field.DoubleValue;
					if(!Double.IsNaN(num)) {
						aliases.Add(new AliasDummy("Number", "#"+field.Descriptor, new Drareno.Drawing.NumberRef(num)));
					}	
				}
			}
			return aliases;
		}
		public override String ToString() {
			return "[Record] "+Name;
		}
	}
}
