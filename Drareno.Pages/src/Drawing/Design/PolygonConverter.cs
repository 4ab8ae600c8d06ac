using System;
using System.ComponentModel;
using System.Reflection;
using Drareno.Pages;
using Drareno.Shapes;


namespace Drareno.Drawing.Design
{
	/// <summary>
	/// Type converter showing the points of a polygon in a property grid.
	/// </summary>
	public class PolygonConverter : CollectionConverter
	{
		/// <summary>Constructs the converter.</summary>
		public PolygonConverter()
		{
		}

		/// <summary>Returns true.</summary>
		public override bool GetPropertiesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		/// <summary>Returns a collection holding a single point descriptor.</summary>
		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object val, Attribute[] attributes)
		{
			// Every polygon shows the same single descriptor, whatever its point count.
			PropertyDescriptor[] descriptors = new PropertyDescriptor[1];
			descriptors[0] = new PointDescriptor();
			return new PropertyDescriptorCollection(descriptors);
		}
	}

	/// <summary>
	/// Property descriptor for a point of a polygon.
	/// </summary>
	internal class PointDescriptor : PropertyDescriptor
	{
		/// <summary>
		/// The value is held by the descriptor, not by the component, so it is shared by every
		/// component the descriptor is used for.
		/// </summary>
		private string _value = "";

		/// <summary>Constructs the descriptor.</summary>
		public PointDescriptor() : base("DPoint", null)
		{
		}

		/// <summary>Returns false.</summary>
		public override bool IsReadOnly
		{
			get { return false; }
		}

		/// <summary>Returns the polygon type.</summary>
		public override Type ComponentType
		{
			get { return typeof(DPolygon); }
		}

		/// <summary>Returns the point type.</summary>
		public override Type PropertyType
		{
			get { return typeof(IPoint); }
		}

		/// <summary>Returns an expandable object converter.</summary>
		public override TypeConverter Converter
		{
			get { return new ExpandableObjectConverter(); }
		}

		/// <summary>Returns true.</summary>
		public override bool ShouldSerializeValue(object component)
		{
			return true;
		}

		/// <summary>Returns true.</summary>
		public override bool CanResetValue(object component)
		{
			return true;
		}

		/// <summary>Resets the value to an empty string.</summary>
		public override void ResetValue(object component)
		{
			_value = "";
		}

		/// <summary>Returns the current value.</summary>
		public override object GetValue(object component)
		{
			return _value;
		}

		/// <summary>
		/// Stores the value and, for a shape collection, adds a new shape of the type named by the value.
		/// </summary>
		public override void SetValue(object component, object v)
		{
			// Only a FrameShapeCollection component makes a new shape; for other components only
			// the text is stored.
			FrameShapeCollection shapes = component as FrameShapeCollection;
			string text = v as string;
			if (text != null)
			{
				_value = text;
				if (shapes != null)
				{
					// The value is taken as a full type name in this assembly. The type must have
					// a public parameterless constructor.
					Type type = this.GetType().Assembly.GetType(_value);
					if (type != null)
					{
						ConstructorInfo ctor = type.GetConstructor(Type.EmptyTypes);
						if (ctor != null)
						{
							// An instance that is not an IShape is passed on as null.
							shapes.Add(ctor.Invoke(new object[0]) as IShape);
						}
					}
				}
			}
		}
	}
}
