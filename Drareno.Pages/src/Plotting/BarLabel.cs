/*
 * Holds the position, rotation angle, optional background brush and number-formatting settings for
 * one text label and draws a formatted quantity with them. The text, alignment and number settings
 * live in one owned NumberAttrib that the wrapper properties read and write, while position, angle
 * and brush are kept here. Draw shifts and rotates the graphics transform to the label position,
 * formats the value, paints an optional background and the text at the new origin, then restores
 * the transform.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;

using Drareno.Drawing;
using Drareno.Drawing.Design;
using Drareno.Util;


namespace Drareno.Plotting
{
	[
		TypeConverter(typeof(ExpandableObjectConverter))
	]
	public class BarLabel : AttribBase, IAlignable, ITextFormat, INumberFormat
	{
		/// <summary>
		/// Created once in the constructor and never replaced; the Attrib setter and Set pass
		/// values into this instance instead.
		/// </summary>
		private NumberAttrib _attrib;
		private	Brush        _brush;
		private float        _posX, _posY, _phi;

		public BarLabel()
		{
			// Must exist before Set(null) runs, because Set calls Attrib.Set and would otherwise
			// hit a null reference.
			_attrib = new NumberAttrib();

			Set(null);
		}

		//=== Properties ========================================================

		internal NumberAttrib Attrib
		{
			get { return _attrib; }
			// Hands the value to the owned instance's Set, so the reference held in _attrib stays
			// the same.
			set { _attrib.Set(value); }
		}

		// --- Position --------

		[Category("Position")]
		public float X
		{
			get { return _posX; }
			set { _posX = value; }
		}

		[Category("Position")]
		public float Y
		{
			get { return _posY; }
			set { _posY = value; }
		}

		[Category("Position")]
		public float Phi
		{
			get { return _phi; }
			// The angle is stored only after passing through NormAngle, so reading Phi can return
			// a different number than was assigned.
			set { _phi = (float)Drareno.Util.Math.NormAngle(value); }
		}

		// --- Drawing attributes --------

		[
			Category("Drawing"),
			TypeConverter(typeof(BrushConverter)),
			Editor(typeof(BrushEditor), typeof(UITypeEditor))
		]
		public Brush Brush
		{
			get { return _brush; }
			set { _brush = value; }
		}

		// --- Alignment --------

		[Category("Alignment")]
		public Align Align
		{
			get { return _attrib.Align; }
			set { _attrib.Align = value; }
		}

		[Category("Alignment")]
		public HorAlign HorAlign
		{
			get { return _attrib.HorAlign; }
			set { _attrib.HorAlign = value; }
		}

		[Category("Alignment")]
		public VertAlign VertAlign
		{
			get { return _attrib.VertAlign; }
			set { _attrib.VertAlign = value; }
		}

		[Category("Text")]
		public Font Font
		{
			get { return _attrib.Font; }
			set { _attrib.Font = value; }
		}

		[Category("Text")]
		public Color TextColor
		{
			get { return _attrib.TextColor; }
			set { _attrib.TextColor = value; }
		}

		[Category("Text")]
		public TextStyle TextStyle
		{
			get { return _attrib.TextStyle; }
			set { _attrib.TextStyle = value; }
		}

		public Unit Unit
		{
			get { return _attrib.Unit; }
			set { _attrib.Unit = value; }
		}

		public UnitPrefix Prefix
		{
			get { return _attrib.Prefix; }
			set { _attrib.Prefix = value; }
		}

		[Category("Number")]
		public NumberStyle NumberStyle
		{
			get { return _attrib.NumberStyle; }
			set { _attrib.NumberStyle = value; }
		}

		[Category("Number")]
		public int FractDigits
		{
			get { return _attrib.FractDigits; }
			set { _attrib.FractDigits = value; }
		}

		//=== Functionality =====================================================

		[Browsable(false)]
		public bool IsEmpty
		{
			// True only when each field holds the value Set(null) gives it here and the nested
			// attribute also reports itself empty.
			get {
				return
					_posX == 0 && _posY == 0 && _phi == 0 && _brush == null &&
						_attrib.IsEmpty;
			}
		}

		/// <summary>
		/// A null argument resets to defaults: zero position and angle, no brush, and a reset
		/// nested attribute.
		/// </summary>
		public void Set(BarLabel a)
		{
			if (a != null) {
				X     = a.X;
				Y     = a.Y;
				Phi   = a.Phi;
				Brush = a.Brush;
				Attrib.Set(a.Attrib);
			} else {
				// Chained assignment gives all three the literal 0; Phi still goes through its
				// normalising setter.
				X = Y = Phi = 0;
				Brush = null;
				Attrib.Set(null);
			}
		}

		public void Draw(IGraphics g, QuantityRef val)
		{
			// Kept so the translation and rotation below can be undone once the label is drawn.
			Matrix m = g.Transform;

			g.TranslateTransform(_posX, _posY);
			// Rotates by the negated angle, so a positive Phi turns the label the opposite way
			// from the graphics rotation direction.
			g.RotateTransform(-_phi);

			string s = Quantity.Format(
				val.Text, val.Value, _attrib.NumberStyle, _attrib.FractDigits
			);

			// Without a brush no background is painted and only the text appears.
			if (_brush != null) {
				_attrib.DrawBackground(g, s, _brush, null);
			}
			// Draws at 0,0 because the translation above has already moved the origin to the label
			// position.
			_attrib.Draw(g, s, 0, 0, null);

			// Reassigns the transform read on entry, so later drawing on the same graphics is not
			// shifted or rotated by this label.
			g.Transform = m;
		}

		//=== Overrides =========================================================

		public override string ToString()
		{
			// Shows only position and angle; the brush and text settings are left out.
			return "x="+Format(_posX)+"; y="+Format(_posY)+"; phi="+Format(_phi);
		}
	} // class BarLabel
} // namespace Drareno.Plotting
