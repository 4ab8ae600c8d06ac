using System;
using System.ComponentModel;

using Drareno.Drawing;
using Drareno.Alias;

namespace Drareno.Plotting
{
	/// <summary>Unit label with additional positioning parameters.</summary>
	/// <remarks>
	/// <para>The '<see cref="NumberStyle"/>' and the '<see cref="Factor"/>'
	///  attributes are optional. A label must not be set to <see langword="null"/>.
	///  It can be set to <see cref="String.Empty"/>.</para>
	/// </remarks>
	/// <seealso cref="PlotAttrib"/>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class UnitAttrib : AttribBase, IAliasLeaf, INumberFormat
	{
		private NumberRef _numLabel     = null;
		private float _posX             = 0;																	// unit position in world coordinates X
		private float _posY             = 0;																	// unit position in world coordinates Y
		private bool _formatted         = false;																// format label with or without unit specifier
		private bool _metric            = false;																// metric units (mm) otherwise inch
		private NumberFormat _format    = null;																// format intrinsics

		private string   _aliasKey      = null;

		//
		// Constructor
		//
		public UnitAttrib()
		{
			_numLabel                   = new NumberRef();
			_format                     = new NumberFormat();
			Set                         (null);
		}

		//
		// Properties
		//
		[Category("Label")]
		public string Label
		{
			get { return _numLabel.Text; }
			// Null is stored as an empty string, so Label is never null.
			set { _numLabel.Text = (value == null ? "" : TextAttrib.ParseText(value)); }
		}
		[Category("Content")]
		public float Factor {
			get { return (float) _numLabel.Value; }
			set { _numLabel.Value = value; }
		}
		[Browsable(false)]
		public float NormalizedFactor
		{
			// Factor is kept per inch in English mode; dividing by 25.4 gives a per-mm value, so
			// 25.4 becomes 1.
			get { return _metric ? Factor : Factor/25.4F; }
		}
		
		[Category("Position")]
		public float X { get { return _posX; } set { _posX = value; } }
		[Category("Position")]
		public float Y { get { return _posY; } set { _posY = value; } }

		[Category("Format")]
		public NumberStyle NumberStyle {
			get { return _format.NumberStyle; }
			set { _format.NumberStyle = value; }
		}
		[Category("Format")]
		public int FractDigits {
			get { return _format.FractDigits; }
			set { _format.FractDigits = value; }
		}
		[Category("Format")]
		public UnitPrefix Prefix {
			get { return _format.Prefix; }
			set { _format.Prefix = value; }
		}

		[Category("Format")]
		public Unit Unit
		{
			get { return _metric ? Unit.Metre : Unit.Inch; }
			set { _metric = (value != Unit.Inch); }
		}
		[Browsable(false)]
		public bool Metric {
			get { return _metric; }
			set { _metric = value; }
		}
		[Category("Format")]
		public bool FormatText {
			get { return _formatted; }
			set { _formatted = value; }
		}
		/// <summary>
		/// Matches the state Set(null) produces, which is metric, factor 1 and no prefix.
		/// </summary>
		[Browsable(false)]
		public bool IsEmpty
		{
			get
			{
				return ( IsEmptyString (Label) &&
						 IsEmptyString (_aliasKey) &&
						 _posX == 0    &&
						 _posY == 0    &&
						 Factor == 1.0 &&
						 _formatted == false &&
						 _metric == true &&
						 _format.Prefix == UnitPrefix.None );
			}
		}

		//
		// IAliasLeaf
		//
		[Category("Alias")]
		public string AliasId
		{
			get { return "[UnitAttrib]"; }
		}
		[Category("Alias")]
		public string AliasKey
		{
			get { return _aliasKey; }
			set { _aliasKey = value; }
		}

		[Category("Alias")]
		public object AliasValue
		{
			get { return _numLabel; }
			set
			{
				NumberRef data = value as NumberRef;
				if (data != null)
				{
					_numLabel.Set (data);
					// The format is copied only when the incoming reference has one, so the
					// existing format survives otherwise.
					if (data.Format != null) _format.Set (data.Format);
				}
			}
		}

		public void Set (UnitAttrib a)
		{
			if (a != null)
			{
				_aliasKey    = a._aliasKey;
				Label        = a.Label;
				X            = a.X;
				Y            = a.Y;
				Factor       = a.Factor;
				NumberStyle  = a.NumberStyle;
				Metric       = a.Metric;
				Prefix       = a.Prefix;
				FormatText   = a.FormatText;
				FractDigits  = a.FractDigits;
			}
			else
			{
				_aliasKey   = null;
				Label       = "";
				X           = 0;
				Y           = 0;
				Factor      = 1;
				NumberStyle = NumberStyle.General;
				// Reset defaults to metric, which IsEmpty relies on.
				Metric      = true;
				Prefix      = UnitPrefix.None;
				FormatText  = false;
				FractDigits = 1;
			}
		}

		/// <remarks>
		/// Use unformatted unit format in the form of:
		/// <c>  label = 0.5; Factor = 100 [%]</c>
		/// results in
		/// <c>  50 % label </c>
		///
		/// Use formatted style in the form of:
		/// <c>  label = "Force [{0}]"; Factor = 9.80665 [N]</c>
		/// results in
		/// <c>  Force [kg]</c>
		/// </remarks>
		/// <returns><see langword="true"/> if a unit label should be displayed,
		///  <see langword="false"/> otherwise.</returns>
		public bool GetUnitsLabel (ref string label)
		{
			bool display = true;

			if (!_formatted)
			{
				// Unformatted labels show only when the factor differs from 1 or the label has
				// text.
				display = (!Drareno.Util.Math.EqualsEps (Factor, 1.0) || ( Label != null && Label.Length > 0 ));
				// default formatting
				if (display)
				{
					string text = "";
					int fractDigits = Math.Abs (_format.FractDigits);

					if (!Drareno.Util.Math.EqualsEps (Factor, 1.0))
					{
						// The label shows the inverse of the normalized factor: a metric factor of
						// 0.01 gives a prefix of 100.
						double factor = 1.0 / (double) NormalizedFactor;
						text = NumberAttribBase.Format (factor, _format.NumberStyle, _format.FractDigits);
					}
					label = text + Label;
				}
			}
			else
			{
				// The formatted branch always reports display as true, even with an empty label.
				double factor = 1.0 / (double) NormalizedFactor;
				Quantity val = Quantity.FromNormalized (factor, _metric);
				label        = Quantity.Format (Label, val, _format.NumberStyle, _format.FractDigits);
			}
			return display;
		}

		public  void Draw (IGraphics g, System.Drawing.Font font, System.Drawing.Brush brush, System.Drawing.Brush back)
		{
			string label = "";
			if ( GetUnitsLabel (ref label) )
			{
				// determine size
				System.Drawing.SizeF size = g.MeasureString (label, font);
				float width               = size.Width;
				float height              = size.Height;

				// set rectangle
				System.Drawing.RectangleF rect= new System.Drawing.RectangleF (_posX, _posY, width, height);

				// draw rectangle
				if (back != null) g.FillRectangle (back, rect);

				// draw text
				g.DrawString (label, font, brush, rect);
			}
		}
		public override string ToString ()
		{
			string label = "";
			if ( GetUnitsLabel (ref label) )
				return label + "; x=" + Drareno.Util.Strings.Format (_posX) + "; y=" + Drareno.Util.Strings.Format (_posY);
			else
				return Drareno.Util.Strings.Format (Factor) + " " + Label + "; x=" + Drareno.Util.Strings.Format (_posX) + "; y=" + Drareno.Util.Strings.Format (_posY);
		}

		private static System.Globalization.CultureInfo INVARIANT = System.Globalization.CultureInfo.InvariantCulture;
	};

	/// <summary>Scaling attributes of a plot.</summary>
	/// <remarks>
	/// An empty instance of class <see cref="PaperScaleAttrib"/> is defined in a way
	/// that the attribs IsEmpty property is <see langword="true"/>. That means the
	/// attribs does not change a plots appearence on drawing.
	/// </remarks>
	/// <seealso cref="PlotAttrib"/>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class PaperScaleAttrib : AttribBase
	{
		/// <summary>
		/// All three values zero mark the attribute as empty, which is also the state Set(null)
		/// gives.
		/// </summary>
		private float _scale;
		private float _pos;
		private float _ref;

		//
		// Constructor
		//
		public PaperScaleAttrib() : base() {}
		public PaperScaleAttrib(float s, float p, float r) : base()
		{
			_scale = s;
			_pos   = p;
			_ref   = r;
		}

		//
		// Properties
		//
		[Category("Scale")]
		public float Scale
		{
			get { return _scale; }
			set { _scale = value; }
		}

		[Category("Scale")]
		public float Position
		{
			get { return _pos; }
			set { _pos = value; }
		}

		[Category("Scale")]
		public float Ref
		{
			get { return _ref; }
			set { _ref = value; }
		}

		/// <value><see langword="true"/> if the <see cref="PaperScaleAttrib"/> is
		///  obsolete, <see langword="false"/> otherwise.</value>
		[Browsable(false)]
		public bool IsEmpty { get { return (_scale == 0 && _pos == 0 && _ref == 0); } }

		//
		// Methods
		//
		/// <summary>Copies specified attributes. If <paramref name="a"/>
		///  is <see langword="null"/> the attributes of <c>this</c> object are set to 0.</summary>
		/// <param name="a">Object to copy.</param>
		public void Set (PaperScaleAttrib a)
		{
			if (a != null)
			{
				_scale = a._scale;
				_pos   = a._pos;
				_ref   = a._ref;
			}
			else
			{
				_scale = _pos = _ref = 0;
			}
		}

		public override string ToString ()
		{
			return "scale=" + Format (Scale) + "; pos=" + Format (Position) + "; ref=" + Format (Ref);
		}
	};
}
