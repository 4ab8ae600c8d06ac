using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using Drareno.Services.Drawing;

namespace Drareno.Drawing.Design
{
	/// <summary>
	/// Shows a container item (pen, brush, ...) by its name in the container and turns a typed
	/// name back into the item; the drop-down lists the container's names. When exclusive, only
	/// those names may be chosen.
	/// </summary>
	public abstract class ContainerConverter : TypeConverter
	{
		private IEnvService _container;
		private bool _exclusive;

		protected ContainerConverter(IEnvService container, bool exclusive)
		{
			_container = container;
			_exclusive = exclusive;
		}

		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
		}

		/// <summary>
		/// An empty name gives null; any other name is resolved (and created) by the container.
		/// </summary>
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo info, object val)
		{
			string name = val as string;
			if (name != null)
			{
				name = name.Trim();
				return name.Length > 0 ? _container.GetValue(name) : null;
			}
			return base.ConvertFrom(context, info, val);
		}

		/// <summary>
		/// null gives "", a name is shown as it is, an item by its container name (pens and
		/// brushes outside the list by the name the container makes for them).
		/// </summary>
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo info, object val, Type destType)
		{
			if (destType == typeof(string))
			{
				if (val == null)
					return "";
				if (val is string)
					return val;
				string name = _container.GetKey(val);
				if (name == null && val is Pen && _container is IPenService)
					name = ((IPenService)_container).ToName((Pen)val);
				if (name == null && val is Brush && _container is IBrushService)
					name = ((IBrushService)_container).ToName((Brush)val);
				if (name != null)
					return name;
			}
			return base.ConvertTo(context, info, val, destType);
		}

		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			return _exclusive;
		}

		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			System.Collections.ArrayList list = new System.Collections.ArrayList();
			foreach (object key in _container.GetKeyList())
			{
				list.Add(_container.GetValue(key));
			}
			return new StandardValuesCollection(list);
		}
	}
}
