/*
 * Presents one PlotAttrib held by a PlotAttribProxy as a property-grid entry named after its key.
 * The descriptor reports itself read-only, is never serialized or reset, and expands through
 * ExpandableObjectConverter. GetValue returns the stored attribute whatever component is passed.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Prop = Drareno.Drawing.PlotAttribProxy;
using Att = Drareno.Drawing.PlotAttrib;

namespace Drareno.Plotting.Design {
	internal class PlotAttribDescriptor : PropertyDescriptor {
		private Prop _proxy;
		private int _key;
		private Att _val;

		public PlotAttribDescriptor (Prop proxy, int key, Att val) : base ("PlotAttrib #" + key, null) { 
			_proxy = proxy;
			_key = key;
			_val = val;
		}

		public override bool IsReadOnly { get { return true; } }

		public override Type ComponentType { get { return typeof (Prop); } }

		public override Type PropertyType { get { return typeof (Att); } }

		public override TypeConverter Converter { get { return new ExpandableObjectConverter (); } }

		/// <summary>
		/// Der Wert soll nicht serialisiert werden.
		/// </summary>
		public override bool ShouldSerializeValue (object component) { return false; }

		/// <summary>
		/// Der Wert kann nicht zurückgesetzt werden.
		/// </summary>
		public override bool CanResetValue (object component) { return false; }

		public override void ResetValue (object component) {
		}

		public override object GetValue (object c) { return _val; }

		/// <summary>
		/// Updates the held attribute in place through its Set instead of replacing _val, so later
		/// GetValue calls return the same object.
		/// </summary>
		public override void SetValue (object c, object v) { _val.Set (v as Att); }
	}
}
