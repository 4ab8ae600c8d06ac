using System.ComponentModel;
using Drareno.Alias;
using Drareno.Drawing;


namespace Drareno.Shapes
{
	/// <summary>
	/// A shape drawing a number with a border decoration.
	/// </summary>
	public class DNumberShape : DNumberShapeBase, ITextShape, INumberShape
	{
		/// <summary>Constructs an empty main title object. Calls the base class method.</summary>
		public DNumberShape() : base()
		{
		}

		/// <summary>Constructs an empty main title object. Calls the base class method.</summary>
		/// <param name="x">X-coordinate of the grip point.</param>
		/// <param name="y">Y-coordinate of the grip point.</param>
		/// <param name="phi">Orientation of the object.</param>
		public DNumberShape(float x, float y, float phi) : base (x, y, phi)
		{
		}

		/// <summary>Constructs an empty main title object. Calls the base class method.</summary>
		/// <param name="x">X-coordinate of the grip point.</param>
		/// <param name="y">Y-coordinate of the grip point.</param>
		/// <param name="w">Width of the (virtual) drawing area.</param>
		/// <param name="h">Height of the (virtual) drawing area.</param>
		public DNumberShape(float x, float y, float w, float h) : base (x, y, w, h)
		{
		}

		/// <summary>Constructs an empty main title object. Calls the base class method.</summary>
		/// <param name="x">X-coordinate of the grip point.</param>
		/// <param name="y">Y-coordinate of the grip point.</param>
		/// <param name="w">Width of the (virtual) drawing area.</param>
		/// <param name="h">Height of the (virtual) drawing area.</param>
		/// <param name="phi">Orientation of the object.</param>
		public DNumberShape(float x, float y, float w, float h, float phi)
			: base (x, y, w, h, phi)
		{
		}

		/// <summary>Constructs an empty main title object. Calls the base class method.</summary>
		/// <param name="r">A float rectangle object.</param>
		public DNumberShape(RectF r) : base (r)
		{
		}

		/// <summary>Copy constructor. Calls the base class method.</summary>
		/// <param name="t">A source shape.</param>
		public DNumberShape(DNumberShape t) : base (t)
		{
		}

		/// <summary>
		/// Null if TextAttrib is not a NumberAttrib. The value accessors below would then throw.
		/// </summary>
		private NumberAttrib NumberAttrib
		{
			get { return TextAttrib as NumberAttrib; }
		}

		/// <summary>
		/// IDrawable.Copy implementation. Calls the copy constructor.
		/// </summary>
		/// <returns>A copy of this object.</returns>
		public override IShape Copy()
		{
			return new DNumberShape(this);
		}


		#region Initialization
		/// <summary>
		/// Initializes the text alignment values.
		/// </summary>
		protected override TextAttrib InitAttrib()
		{
			// Supplies a NumberAttrib so the NumberAttrib property's cast succeeds and Value has
			// its storage.
			return new NumberAttrib();
		}

		#endregion
		#region INumberParameter Implementation

		/// <summary>
		/// Text alignment from value to phi
		/// </summary>
		[Category("Content")]
		public double Value 
		{
			// The value lives in the text attributes and is not a field of the shape, so copies
			// and serialization follow TextAttrib.
			get { return NumberAttrib.Value; }
			set { NumberAttrib.Value = value; }
		}

		#endregion
	}
}
