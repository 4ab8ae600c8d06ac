/*
 * Extends the rectangle shape DRect with an image: the image content and its layout settings live
 * in one ImageAttrib, and the shape's image and alignment properties just read and write it.
 * Constructors that take an ImageAttrib, and the copy constructor used by Copy, take its settings
 * over through Set into the shape's own instance. Drawing hands the clipped foreground size to the
 * attribute, and Dispose releases the attribute before the base shape.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.ComponentModel.Design;

using Drareno.Alias;
using Drareno.Drawing;
using Drareno.Drawing.Design;

namespace Drareno.Shapes
{
    /// <summary>
    /// Class DImageShape - equal to shape 'DRect' with an image attribute.
    /// </summary>
	public class DImageShape : DRect, IImageShape, IAliasLeaf
	{
		/// <summary>
		/// Created with the field, so every constructor starts from default image settings before
		/// Image or Set adjusts them.
		/// </summary>
		private ImageAttrib		_attrib		= new ImageAttrib();



		public DImageShape() : base()
		{
		}


		public DImageShape(float x, float y, float phi) : base(x, y, phi)
		{
		}


		public DImageShape(float x, float y, float w, float h, float phi)
			: base(x, y, w, h, phi)
		{
		}


		public DImageShape(RectF r) : base(r)
		{
		}


		public DImageShape(float x, float y, float phi, Image im)
			: base(x, y, phi)
		{
			Image = im;
		}


		public DImageShape(float x, float y, float w, float h, float phi, Image im)
			: base(x, y, w, h, phi)
		{
			Image = im;
		}


		public DImageShape(RectF r, Image im)
			: base(r)
		{
			Image = im;
		}


		public DImageShape(float x, float y, float phi, ImageAttrib attrib)
			: base(x, y, phi)
		{
			// Settings are taken over through Set into this shape's own ImageAttrib; the given
			// object is not kept.
			_attrib.Set(attrib);
		}


		public DImageShape(float x, float y, float w, float h, float phi, ImageAttrib attrib)
			: base(x, y, w, h, phi)
		{
			_attrib.Set(attrib);
		}


		public DImageShape(RectF r, ImageAttrib attrib)
			: base(r)
		{
			_attrib.Set(attrib);
		}


		/// <summary>Copy constructor.</summary>
		public DImageShape(DImageShape t) : base(t)
		{
			_attrib.Set(t._attrib);
		}


		private void Init()
		{
            _attrib = new ImageAttrib();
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


		// --- Alias: ---

		[Category("Alias")]
		public object AliasValue
		{
			get { return _attrib.AliasValue; }
			set { _attrib.AliasValue = value; }
		}



		// --- Design: ---

        /// <summary>
        /// Get or Set Image Attribute
        /// </summary>
        internal ImageAttrib ImageAttrib
        {
            get { return _attrib; }
            // Unlike the constructors, this setter replaces the instance itself, so the shape then
            // shares that object with the caller.
            set { _attrib = value; }
        }


        /// <summary>
        /// Image path name.
        /// </summary>
        [Category("Content"),
            TypeConverter(typeof(Drareno.Drawing.Design.ImageConverter))]
		public string ImageName
		{
			get { return _attrib.ImageName; }
			set { _attrib.ImageName = value; }
		}


        /// <summary>
        /// Image content is a loaded image.
        /// </summary>
        [Category("Content")]
		public Image Image
		{
			get { return _attrib.Image; }
			set { _attrib.Image = value; }
		}


		/// <summary>Scale image.</summary>
		[Category("Image")]
		public float ImageScale
		{
			get { return _attrib.ImageScale; }
			set { _attrib.ImageScale = value; }
		}


		/// <summary>Image alignment.</summary>
		[Category("Image")]
		public ImageAlign ImageAlign
		{
			get { return _attrib.ImageAlign; }
			set { _attrib.ImageAlign = value; }
		}


		/// <summary>Align image at this label.</summary>
		[Category("Alignment")]
		public Align Align
		{
			get { return _attrib.Align; }
			set { _attrib.Align = value; }
		}


		/// <summary>Horizontal alignment.</summary>
		[Category("Alignment")]
		public HorAlign HorAlign
		{
			get { return _attrib.HorAlign; }
			set { _attrib.HorAlign = value; }
		}


		/// <summary>Vertical alignment.</summary>
		[Category("Alignment")]
		public VertAlign VertAlign
		{
			get { return _attrib.VertAlign; }
			set { _attrib.VertAlign = value; }
		}


		// --- shape virtuals: ---

		public override IShape Copy()
		{
			// Goes through the copy constructor, so the new shape gets its own ImageAttrib filled
			// by Set.
			return new DImageShape(this);
		}


		protected override void DrawForeground(IGraphics g, object dc)
		{
			if (Image != null)
			{
				// The matrix from Transform and the current clip are kept and put back on g after
				// drawing; ClipForeground supplies the width and height the image is laid out in,
				// and dc serves as alignment source only if it implements IImageAlignable,
				// otherwise null is passed.
				Matrix matr = this.Transform(g);
				Region reg  = g.Clip;
				SizeF      c    = ClipForeground(g);

				_attrib.Draw(g, c.Width, c.Height, dc as IImageAlignable);
				g.Clip = reg;
				g.Transform = matr;
			}
		}


		/// <returns>Descriptive string.</returns>
		public override string ToString()
		{
			string t = "";

			// Only alignments that differ from the defaults are listed: with Align Center and
			// ImageAlign None the base string comes back unchanged; with both changed the suffix
			// reads "; align=(<Align>; <ImageAlign>)".
			if (_attrib.Align != Align.Center)
			{
				t = _attrib.Align.ToString();
			}
			if (_attrib.ImageAlign != ImageAlign.None)
			{
				if (t.Length > 0)
					t = t + "; " + _attrib.ImageAlign.ToString();
				else
					t = _attrib.ImageAlign.ToString();
			}
			if (t.Length > 0)
			{
				return base.ToString() + "; align=(" + t + ")";
			}
			else
			{
				return base.ToString();
			}
		}
	}
}
