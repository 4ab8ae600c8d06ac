using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using Drareno.Drawing;

namespace Drareno.Shapes
{
	/// <summary>
	/// Base of the text shapes: a rectangle whose text and text settings live in a TextAttrib.
	/// The concrete shape chooses the kind of attribute through InitAttrib.
	/// </summary>
	public abstract class DTextShapeBase : DRect, ITextShape
	{
		private TextAttrib _attrib;

		public DTextShapeBase()
		{
			_attrib = InitAttrib();
		}

		public DTextShapeBase(float x, float y, float phi) : base(x, y, phi)
		{
			_attrib = InitAttrib();
		}

		public DTextShapeBase(float x, float y, float w, float h) : base(x, y, w, h)
		{
			_attrib = InitAttrib();
		}

		public DTextShapeBase(float x, float y, float w, float h, float phi) : base(x, y, w, h, phi)
		{
			_attrib = InitAttrib();
		}

		public DTextShapeBase(RectF r) : base(r)
		{
			_attrib = InitAttrib();
		}

		/// <summary>Copy constructor; the copy gets its own attribute with the same settings.</summary>
		public DTextShapeBase(DTextShapeBase t) : base(t)
		{
			_attrib = InitAttrib();
			_attrib.Set(t._attrib);
		}

		/// <summary>
		/// Creates the attribute of this shape type.
		/// </summary>
		protected abstract TextAttrib InitAttrib();

		public override void Dispose()
		{
			if (_attrib != null)
			{
				_attrib.Dispose();
				_attrib = null;
			}
			base.Dispose();
		}

		/// <summary>
		/// The text attribute; setting copies the given settings into the shape's own attribute.
		/// </summary>
		[Browsable(false)]
		public TextAttrib TextAttrib
		{
			get { return _attrib; }
			set
			{
				if (value != null)
				{
					_attrib.Set(value);
				}
			}
		}

		// --- Content: ---

		[Category("Content"),
			Editor(typeof(Drareno.Drawing.Design.TextEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string Text
		{
			get { return _attrib.Text; }
			set { _attrib.Text = value; }
		}

		// --- Text format: ---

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

		[Category("Text")]
		public bool Clip
		{
			get { return _attrib.Clip; }
			set { _attrib.Clip = value; }
		}

		[Category("Text")]
		public bool Wrap
		{
			get { return _attrib.Wrap; }
			set { _attrib.Wrap = value; }
		}

		[Category("Text")]
		public bool Vertical
		{
			get { return _attrib.Vertical; }
			set { _attrib.Vertical = value; }
		}

		[Category("Text")]
		public bool TrailingSpaces
		{
			get { return _attrib.TrailingSpaces; }
			set { _attrib.TrailingSpaces = value; }
		}

		[Browsable(false)]
		public int Flags
		{
			get { return _attrib.Flags; }
			set { _attrib.Flags = value; }
		}

		// --- Alignment: ---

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

		// --- Alias: ---

		/// <summary>
		/// The text attribute is the shape's alias leaf.
		/// </summary>
		public override ICollection AliasElements
		{
			get { return new object[] { _attrib }; }
		}

		// --- shape virtuals: ---

		/// <summary>
		/// Draws the text into the clipped foreground; the draw context gives the defaults for
		/// font, colour and alignment where the attribute has none.
		/// </summary>
		protected override void DrawForeground(IGraphics g, object dc)
		{
			if (_attrib != null)
			{
				Matrix matr = this.Transform(g);
				Region reg = g.Clip;
				SizeF c = ClipForeground(g);

				_attrib.Draw(g, c.Width, c.Height, dc);
				g.Clip = reg;
				g.Transform = matr;
			}
		}

		public override string ToString()
		{
			string t = Text;
			if (t != null && t.Length > 0)
			{
				return base.ToString() + "; \"" + t + "\"";
			}
			return base.ToString();
		}
	}
}
