using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using Drareno.Drawing;

namespace Drareno.Shapes
{
	/// <summary>
	/// A rectangle showing a measured value against its tolerance through a ToleranceAttrib.
	/// </summary>
	public class DToleranceShape : DRect
	{
		private ToleranceAttrib _attrib = new ToleranceAttrib();

		public DToleranceShape()
		{
		}

		public DToleranceShape(float x, float y, float w, float h, float phi) : base(x, y, w, h, phi)
		{
		}

		public DToleranceShape(RectF r) : base(r)
		{
		}

		/// <summary>Copy constructor; the copy gets its own attribute.</summary>
		public DToleranceShape(DToleranceShape t) : base(t)
		{
			_attrib.Set(t._attrib);
		}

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
		/// The tolerance attribute; setting copies the given settings.
		/// </summary>
		[Category("Content")]
		public ToleranceAttrib TolAttrib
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

		/// <summary>
		/// The tolerance attribute is the shape's alias leaf.
		/// </summary>
		public override ICollection AliasElements
		{
			get { return new object[] { _attrib }; }
		}

		public override IShape Copy()
		{
			return new DToleranceShape(this);
		}

		protected override void DrawForeground(IGraphics g, object dc)
		{
			Matrix matr = this.Transform(g);
			Region reg = g.Clip;
			SizeF c = ClipForeground(g);

			_attrib.Draw(g, c.Width, c.Height, dc);
			g.Clip = reg;
			g.Transform = matr;
		}
	}
}
