/*
 * Resolves format attributes (alignment, image, text and number) for drawing a frame. It reads the
 * frame's own attributes and asks the parent context whenever a value is unset. Each public
 * property calls a private Get method, and the constructor also registers the same methods as
 * Evaluator delegates under the property names. GetUnit, GetPrefix and GetFractDigits can read a
 * parent that is not a frame context through that name-keyed indexer or through GetInt. Resolution
 * climbs the nested contexts until a frame sets the value; at the root the unset marker is
 * returned, except that text color ends in black. The class also finds frames by name and converts
 * anchor points between frames.
 */
using System.Drawing;
using System.ComponentModel;
using Drareno.Drawing;

namespace Drareno.Pages
{
	public class FrameDrawContext : DrawContext, IFullAlignable, IImageFormat, ITextFormat, INumberFormat, IFrameResolver
	{
		/// <summary>
		/// Frame whose attributes are read first. Every Get method, FindFrame and ConvertCoord
		/// dereference it.
		/// </summary>
		private IFrame _frame;

        public FrameDrawContext()
            : this(null, null)
        {
        }

		public FrameDrawContext(DrawContext context, IFrame frame)
			: base(false, context)
		{
			_frame = frame;

			// Registers each getter as an Evaluator under the property's name in the DrawContext
			// indexer. GetUnit and GetPrefix of a child context read these names from their
			// parent.
			this["HorAlign"] = new Evaluator(GetHorAlignEval);
			this["VertAlign"] = new Evaluator(GetVertAlignEval);
			this["Align"] = new Evaluator(GetAlignEval);
			this["ImageAlign"] = new Evaluator(GetImageAlignEval);
			this["ImageScale"] = new Evaluator(GetImageScaleEval);
			this["Font"] = new Evaluator(GetFontEval);
			this["TextColor"] = new Evaluator(GetTextColorEval);
			this["TextStyle"] = new Evaluator(GetTextStyleEval);
            this["NumberStyle"] = new Evaluator(GetNumStyleEval);
            this["FractDigits"] = new Evaluator(GetFractDigitsEval);
            this["Unit"] = new Evaluator(GetUnitEval);
            this["Prefix"] = new Evaluator(GetPrefixEval);

		}

		public IFrame Frame
		{
			get { return _frame; }
		}

		[Category("Alignment")]
		public virtual Align Align
		{
			get { return GetAlign(); }
			set { }
		}
		[Category("Alignment")]
		public virtual HorAlign HorAlign
		{
			get { return GetHorAlign(); }
			set { }
		}
		[Category("Alignment")]
		public virtual VertAlign VertAlign
		{
			get { return GetVertAlign(); }
			set { }
		}
		[Category("Image")]
		public virtual ImageAlign ImageAlign
		{
			get { return GetImageAlign(); }
			set { }
		}

		[Category("Image")]
		public virtual float ImageScale
		{
			get { return (float)GetImageScale(); }
			set { }
		}
		[Category("Text")]
		public virtual Font Font
		{
			get { return GetFont(); }
			set { }
		}
		[Category("Text")]
		public virtual Color TextColor
		{
			get { return GetTextColor(); }
			set { }
		}
		[Category("Text")]
		public virtual TextStyle TextStyle
		{
			get { return GetTextStyle(); }
			set { }
		}
        [Category("Number")]
        public virtual NumberStyle NumberStyle
        {
            get { return GetNumStyle(); }
            set { }
        }
        [Category("Number")]
        public virtual int FractDigits
        {
            get { return GetFractDigits(); }
            set { }
        }
        [Category("Number")]
        public virtual Unit Unit
        {
            get { return GetUnit(); }
            set { }
        }
        [Category("Number")]
        public virtual UnitPrefix Prefix
        {
            get { return GetPrefix(); }
            set { }
        }

		public override void Dispose()
		{
			_frame = null;
			base.Dispose ();
		}

		public IFrame FindFrame(string name)
		{
			IFrame frame = null;
			// Searches the frame's own page first, then each parent frame context outward, and
			// returns the first match or null.
			if (_frame.Page != null)
				frame = _frame.Page.FindFrame(name);
			if (frame == null && Parent is FrameDrawContext)
				frame = ((FrameDrawContext)Parent).FindFrame(name);
			return frame;
		}

        public void ConvertCoord(IFrame dest, Align align, out float x, out float y)
        {
            x = 0;
            y = 0;

            float w = dest.Width;
            float h = dest.Height;

            // This computes the anchor point inside dest in its own coordinates. Left and top give
            // 0, center and middle give half the size, and right and bottom give the full size.
            // Example: dest is 200 by 100 and align is center-bottom, giving (100, 100) before
            // conversion.
            switch (AlignedAttrib.ToHorAlign(align))
            {
                case HorAlign.Center: x = w / 2; break;
                case HorAlign.Right: x = w; break;
            }
            switch (AlignedAttrib.ToVertAlign(align))
            {
                case VertAlign.Middle: y = h / 2; break;
                case VertAlign.Bottom: y = h; break;
            }
            // The point is converted to page coordinates through dest and then into the shape
            // coordinates of _frame, so x and y end up relative to this context's frame.
            dest.ToPageCoord(ref x, ref y);
            _frame.ToShapeCoord(ref x, ref y);
        }

		private object GetHorAlignEval()
		{
			return GetHorAlign();
		}
		private object GetVertAlignEval()
		{
			return GetVertAlign();
		}
		private object GetAlignEval()
		{
			return GetAlign();
		}
		private object GetImageAlignEval()
		{
			return GetImageAlign();
		}
		private object GetImageScaleEval()
		{
			return GetImageScale();
		}
		private object GetFontEval()
		{
			return GetFont();
		}
		private object GetTextColorEval()
		{
			return GetTextColor();
		}
		private object GetTextStyleEval()
		{
			return GetTextStyle();
		}
        private object GetNumStyleEval()
        {
            return GetNumStyle();
        }
        private object GetFractDigitsEval()
        {
            return GetFractDigits();
        }
        private object GetUnitEval()
        {
            return GetUnit();
        }
        private object GetPrefixEval()
        {
            return GetPrefix();
        }

		private HorAlign GetHorAlign()
		{
			// None means unset, so the parent FrameDrawContext is asked recursively. The value
			// comes from the nearest frame up the chain that sets it, or None at the root; the
			// getters below follow the same pattern.
			HorAlign align = _frame.Attributes.HorAlign;
			if (align == HorAlign.None)
			{
				FrameDrawContext fdc = Parent as FrameDrawContext;
				if (fdc != null)
					align = fdc.GetHorAlign();
			}
			return align;
		}
		private VertAlign GetVertAlign()
		{
			VertAlign align = _frame.Attributes.VertAlign;
			if (align == VertAlign.None)
			{
				FrameDrawContext fdc = Parent as FrameDrawContext;
				if (fdc != null)
					align = fdc.GetVertAlign();
			}
			return align;
		}
		private Align GetAlign()
		{
			Align align = _frame.Attributes.Align;
			if (align == Align.None)
			{
				FrameDrawContext fdc = Parent as FrameDrawContext;
				if (fdc != null)
					align = fdc.GetAlign();
			}
			return align;
		}
		private ImageAlign GetImageAlign()
		{
			ImageAlign align = _frame.Attributes.ImageAlign;
			if (align == ImageAlign.None)
			{
				FrameDrawContext fdc = Parent as FrameDrawContext;
				if (fdc != null)
					align = fdc.GetImageAlign();
			}
			return align;
		}
		private float GetImageScale()
		{
			// NaN marks an unset scale.
			float scale = _frame.Attributes.ImageScale;
			if (float.IsNaN(scale))
			{
				FrameDrawContext fdc = Parent as FrameDrawContext;
				if (fdc != null)
					scale = fdc.GetImageScale();
			}
			return scale;
		}
		private Font GetFont()
		{
			Font font = _frame.Attributes.Font;
			if (font == null)
			{
				FrameDrawContext fdc = Parent as FrameDrawContext;
				if (fdc != null)
					font = fdc.GetFont();
			}
			return font;
		}

		private Color GetTextColor()
		{
			Color color = _frame.Attributes.TextColor;
			// Unlike the other getters, the root of the chain supplies a default: black when no
			// frame up the chain sets a color.
			if (ColorContainer.IsEmpty(color))
			{
				FrameDrawContext fdc = Parent as FrameDrawContext;
				if (fdc != null)
					color = fdc.GetTextColor();
				else
					color = ColorContainer.Instance.Black;
			}
			return color;
		}

		private TextStyle GetTextStyle()
		{
			TextStyle style = _frame.Attributes.TextStyle;
			if (style == TextStyle.None)
			{
				FrameDrawContext fdc = Parent as FrameDrawContext;
				if (fdc != null)
					style = fdc.GetTextStyle();
			}
			return style;
		}


		private Unit GetUnit()
		{
			Unit unit = _frame.Attributes.Unit;
			if (unit == Unit.None)
			{
				// Unit reads the parent by name through the indexer, so it also inherits from a
				// parent that is a DrawContext but not a FrameDrawContext. A value of any other
				// type is ignored and None is kept.
				if (Parent != null)
				{
					object value = Parent["Unit"];
					if (value != null && value is Unit)
						unit = (Unit)value;
				}
			}
			return unit;
		}

		private UnitPrefix GetPrefix()
		{
			UnitPrefix prefix = _frame.Attributes.Prefix;
			Unit unit = _frame.Attributes.Unit;
			// The prefix is inherited only when this frame has no unit, which keeps prefix and
			// unit from the same level. A frame with a unit but no prefix keeps its own None.
			if (unit == Unit.None)
			{
				if (Parent != null)
				{
					object value = Parent["Prefix"];
					if (value != null && value is UnitPrefix)
						prefix = (UnitPrefix)value;
				}
			}
			return prefix;
		}

		private NumberStyle GetNumStyle()
		{
			NumberStyle style = _frame.Attributes.NumberStyle;
			if (style == NumberStyle.None)
			{
				FrameDrawContext fdc = Parent as FrameDrawContext;
				if (fdc != null)
					style = fdc.GetNumStyle();
			}
			return style;
		}
        private int GetFractDigits()
        {
            int digits = _frame.Attributes.FractDigits;
            // A FrameDrawContext parent is resolved recursively. Any other parent is read with
            // GetInt, defaulting to the unused marker.
            if (digits == NumberFormat.UnusedFractDigits)
            {
                FrameDrawContext fdc = Parent as FrameDrawContext;
                if (fdc != null)
                    digits = fdc.GetFractDigits();
                else if (Parent != null)
                    digits = Parent.GetInt("FractDigits", NumberFormat.UnusedFractDigits);
            }
            return digits;
        }

    }
}
