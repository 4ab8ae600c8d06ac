/*
 * Describes a drawable text element: the string (in a StringRef shared as alias value), colour,
 * font, style, visibility and a GDI+ StringFormat whose flags back Clip, Wrap, Vertical and
 * TrailingSpaces. Text assigned through Text is first decoded by ParseText. Measuring and drawing
 * format the text through FormatText, then resolve font, alignment, colour and style, taking this
 * attribute's own values first and falling back to the ITextAlignable context or to itself. A
 * plain style draws the string directly; any other style builds a glyph path and layers the
 * effects. Fonts scaled for the device are disposed when they are new instances.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Globalization;
using System.Text;

namespace Drareno.Drawing {
	/// <summary>
	/// Zusammenfassung für TextAttrib.
	/// </summary>
	public class TextAttrib : AlignedAlias, ITextAlignable, ITextFormat, ITextFormatable, IScaledDrawable {

		// -----------------------------------------
		// ---------------- Fields -----------------
		// -----------------------------------------

		private StringRef	_text;
		private Color		_color;
		/// <summary>
		/// Owned here: its flags hold the four format switches, GetBounds overwrites its alignment
		/// before each measure, and Dispose releases it.
		/// </summary>
		private StringFormat	_format;
		private Font		_font;
		private TextStyle	_style;
		private bool		_visible;


		// -----------------------------------------
		// --------------- Methods -----------------
		// -----------------------------------------
		
		public static string ParseText (string text) {
			// Decodes "@@" plus four hex digits into one character: "x@@263Ay" yields x, U+263A,
			// y. A single @ before another character stays, so "a@b" is unchanged. If fewer than
			// four characters follow "@@" or they are not hex, "@@" is written and the rest copied
			// normally. Null or empty input gives "".
			StringBuilder sb = new StringBuilder(text != null ? text.Length : 0);

			if (text != null && text.Length > 0) {
				bool at = false;
				int i = 0;
				while (i < text.Length) {
					char c = text[i++];
					if (c == '@') {
						if (at) {
							if (text.Length - i >= 4) {
								try {
									string s = text.Substring(i, 4);
									char cu = (char)int.Parse(s, NumberStyles.HexNumber);
									sb.Append(cu);
									i += 4;
								} catch (FormatException) {
									sb.Append("@@");
								}
							} else {
								sb.Append("@@");
							}
							at = false;
						} else {
							at = true;
						}
					} else {
						if (at) {
							sb.Append('@');
							at = false;
						}
						sb.Append(c);
					}
				}
			}
			return sb.ToString();
		}

		public static TextStyle ParseTextStyle (string str) {
			// Tries an enum name (case-insensitive), then a number cast to the enum, then
			// abbreviated words split on ';', ',' or space. Unknown words are skipped; null, empty
			// or unmatched input gives 0. "sh;o" fails the first two and yields Shadow | Outlined.
			TextStyle res = 0;
			if (str != null && str.Length > 0) {
				try {
					return(TextStyle)Enum.Parse(typeof(TextStyle), str, true);
				} catch (Exception) {
				}
				try {
					return(TextStyle)float.Parse(str, CultureInfo.InvariantCulture);
				} catch (Exception) {
				}
				str = str.ToLower();
				foreach (string s in str.Split(";, ".ToCharArray())) {
					if (s.Length > 0) {
						if (Match(s, "solid", 2)) {
							res |= TextStyle.Solid;
						} else if (Match(s, "shadow", 2)) {
							res |= TextStyle.Shadow;
						} else if (Match(s, "hollow", 2)) {
							res |= TextStyle.Hollow;
						} else if (Match(s, "hatch", 2)) {
							res |= TextStyle.Hatch;
						} else if (Match(s, "outlined", 1)) {
							res |= TextStyle.Outlined;
						} else if (Match(s, "emboss", 2)) {
							res |= TextStyle.Emboss;
						} else if (Match(s, "engrave", 2)) {
							res |= TextStyle.Engrave;
						} else if (Match(s, "block", 1)) {
							res |= TextStyle.Block;
						}
					}
				}
			}
			return res;
		}

		private static bool Match (string text, string pattern, int min) {
			// A word matches when it is a prefix of the pattern and at least min characters long,
			// so "s" matches nothing while "sh" is shadow. No accepted word is a prefix of two
			// patterns, so the test order in ParseTextStyle never decides a match.
			return	pattern.StartsWith(text)
				&& text.Length >= min
				&& text.Substring(0, min) == pattern.Substring(0, min);
		}


		// -----------------------------------------
		// ---------------- C-TORS -----------------
		// -----------------------------------------

	
		public TextAttrib () {
			Init();
			Clear();
		}

		public TextAttrib (string t) {
			Init();
			Clear();
			Text = t;
		}

		
		public TextAttrib (TextAttrib attrib)
		: base(attrib) {
			// Init gives the copy a fresh StringRef and StringFormat, so text and format flags are
			// not shared with the source.
			Init();
			SetAttrib(attrib);
		}


		// -----------------------------------------
		// ------------- Exceptions ----------------
		// -----------------------------------------


		private void Init () {
			_text = new StringRef();
			_format = new StringFormat();
			_color = Color.Empty;
			_font = null;
		}
		
		
		/// <summary>
		/// Releases the owned StringFormat; the font is only dropped, not disposed.
		/// </summary>
		public override void Dispose () {
			if (_text != null) {
				_text.Set(null);
				_text = null;
			}
			if (_format != null) {
				_format.Dispose();
				_format = null; 
			}
			_font = null;	
			base.Dispose();
		}


		// -----------------------------------------
		// --------------- Accessors ---------------
		// -----------------------------------------


		[Category("Drawing")]
		public bool Visible {
			get {
				return _visible;
			}	
			set {
				_visible = value;
			}	
		}

		[Category("Text")]
		public Font Font {
			get {
				return _font;
			}	
			set {
				_font = value;
			}	
		}
		
		[Category("Text")]
		public Color TextColor {
			get {
				return _color;
			}	
			set {
				_color = value;
			}	
		}

		[Category("Text")]
		public TextStyle TextStyle {
			get {
				return _style;
			}	
			set {
				_style = value;
			}	
		}
		
		[Editor(typeof(Drareno.Drawing.Design.TextEditor),
			typeof(System.Drawing.Design.UITypeEditor))]
		[Category("Content")]
		public virtual string Text {
			get {
				return _text.Text;
			}	
			set {
				_text.Text = ParseText(value);
			}	
		}

		/// <summary>
		/// Packs the switches as bits: Clip 1, Wrap 2, Vertical 4, TrailingSpaces 8. For example 3
		/// means clip and wrap, horizontal, trailing spaces not measured.
		/// </summary>
		[Browsable(false)]
		public virtual int Flags {
			get {
				return	(Clip ? 0x1 : 0) +
					(Wrap ? 0x2 : 0) +
					(Vertical ? 0x4 : 0) +
					(TrailingSpaces ? 0x8 : 0);
			}	
			set {
				Clip           =		(value & 0x1) != 0	;
				Wrap           =		(value & 0x2) != 0	;
				Vertical       =		(value & 0x4) != 0	;
				TrailingSpaces =		(value & 0x8) != 0	;
			}	
		}

		/// <summary>
		/// Clip and Wrap are stored inverted as NoClip and NoWrap, so true clears the GDI+ flag and
		/// false sets it.
		/// </summary>
		[Category("Text Format")]
		public bool Clip {
			get {
				return	(_format.FormatFlags & StringFormatFlags.NoClip) == 0;
			}	
			set {
				if (value) {
					_format.FormatFlags &= ~StringFormatFlags.NoClip;
				} else {
					_format.FormatFlags |= StringFormatFlags.NoClip;
				}
			}	
		}

		[Category("Text Format")]
		public bool Wrap {
			get {
				return	(_format.FormatFlags & StringFormatFlags.NoWrap) == 0;
			}	
			set {
				if (value) {
					_format.FormatFlags &= ~StringFormatFlags.NoWrap;
				} else {
					_format.FormatFlags |= StringFormatFlags.NoWrap;
				}
			}	
		}

		[Category("Text Format")]
		public bool Vertical {
			get {
				return	(_format.FormatFlags &
						StringFormatFlags.DirectionVertical) != 0;
			}	
			set {
				if (!value) {
					_format.FormatFlags &= ~StringFormatFlags.DirectionVertical;
				} else {
					_format.FormatFlags |= StringFormatFlags.DirectionVertical;
				}
			}	
		}

		[Category("Text Format")]
		public bool TrailingSpaces {
			get {
				return	(_format.FormatFlags &
						StringFormatFlags.MeasureTrailingSpaces) != 0;
			}	
			set {
				if (!value) {
					_format.FormatFlags &= ~StringFormatFlags.MeasureTrailingSpaces;
				} else {
					_format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
				}
			}	
		}			
		
		public override bool IsEmpty {
			get {
				// Empty means every value is at its Clear default, which includes Visible being
				// true.
				return 	base.IsEmpty &&
						_visible &&
						(_text.Text == null || _text.Text.Length < 1) &&
						_style == TextStyle.None &&
						_font == null &&
						ColorContainer.IsEmpty(TextColor);
			}	
		}

		public override object AliasValue {
			get {
				return _text;
			}	
			set {
				_text.Set(value as StringRef);
			}
		}

		
		// ------------------------------------------
		// ---------------- Set stuff ---------------
		// ------------------------------------------


		private void Clear () {														
			// 1 turns clipping on and wrapping, vertical direction and trailing-space measurement
			// off.
			Flags = 1;
			Text = "";
			TextColor = Color.Empty;
			TextStyle = TextStyle.None;
			Font = null;
			Visible = true;
		}


		private void SetAttrib (TextAttrib attr) {														
			if (attr != null) {
				Flags = attr.Flags;
				Text = attr.Text;
				TextColor = attr.TextColor;
				TextStyle = attr.TextStyle;
				Font = attr.Font;
				Visible = attr.Visible;
			} else {
				Clear();
			}
		}

		
		public override void Set (object orig) {														
			base.Set(orig);
			SetAttrib(orig as TextAttrib);
		}
		
		
		// ------------------------------------------
		// ------------- Optional TEST --------------
		// ------------------------------------------


		public virtual void Init (object context) {														
		}

		
		// ------------------------------------------
		// -------------- Interface IMPL ------------
		// ------------------------------------------

		public override object Copy () {														
			return new TextAttrib(this);
		}

		// ------------------------------------------  
		// --------------  IGraphiObject ------------ 
		// ------------------------------------------


		public virtual string FormatText (DrawContext dc) {
			return (new TextFormatParser(dc, this)).Format(Text);
		}
		
		private RectangleF GetBounds (string text, IGraphics g, Font f, float width, float height, HorAlign hor, VertAlign vert) {
			// Without a font the result is an empty rectangle. A positive width measures within
			// width by height, otherwise unbounded. The origin is then shifted: width 100 and
			// measured width 40 give x 30 for Center, 60 for Right, 0 for Left; height works the
			// same vertically.
			if (f == null) {
				return new RectangleF(0, 0, 0, 0);
			}
			_format.Alignment = AlignedAttrib.ToStringAlign(hor);
			SizeF size = (width > 0) ? g.MeasureString(text, f, new SizeF(width, height), _format) : g.MeasureString(text, f, new PointF(), _format);

			float x = 0;
			float y = 0;

			switch (hor) {
				case HorAlign.Center:
					x = (width - size.Width) / 2;
					break;
				case HorAlign.Right:
					x = width - size.Width;
					break;
			}

			switch (vert) {
				case VertAlign.Middle:
					y = (height - size.Height) / 2;
					break;
				case VertAlign.Bottom:
					y = height - size.Height;
					break;
			}

			return new RectangleF(x, y, size.Width, size.Height);
		}

		public SizeF GetMinimumSize (IGraphics g, object context) {
			return GetMinimumSize(g, FormatText(context as DrawContext), context);
		}
		
		public SizeF GetMinimumSize (IGraphics g, string formatted, object context) {
			ITextAlignable alignable = context as ITextAlignable;
			if (alignable == null) {
				alignable = this;
			}
			// Own font, alignment and style win; the context's values are used only where these
			// are null or None.
			Font f = _font != null ? _font : alignable.Font;
			// GetBounds gets width 0 here, so only the measured size is used, not its position.
			if (f != null) {
				Font tempFont = FontInfo.ScaleFont(g, f);
				HorAlign hor = HorAlign != HorAlign.None ? HorAlign : alignable.HorAlign;
				VertAlign vert = VertAlign != VertAlign.None ? VertAlign : alignable.VertAlign;
				SizeF size = GetBounds(formatted, g, tempFont, 0, 0, hor, vert).Size;
				// ScaleFont may return the font passed in, which must not be disposed here.
				if (tempFont != f) {
					tempFont.Dispose();
				}
				return size;
			}
			return new SizeF();
		}

		
	
		public void DrawBackground (IGraphics g, Brush b, object context) {													
			DrawBackground(g, FormatText(context as DrawContext), b, context);			
		}

		/// <summary>
		/// Nothing is filled without a brush or font. Width and height are 0, so the box is placed
		/// by the alignment offsets relative to the origin.
		/// </summary>
		public void DrawBackground (IGraphics g, string formatted, Brush brush, object context) {													
			ITextAlignable alignable = context as ITextAlignable;
			if (alignable == null) {
				alignable = this;
			}
			Font f = _font != null ? _font : alignable.Font;
			if (brush != null && f != null) {
				Font tempFont = FontInfo.ScaleFont(g, f);
				HorAlign hor = HorAlign != HorAlign.None ? HorAlign : alignable.HorAlign;
				VertAlign vert = VertAlign != VertAlign.None ? VertAlign : alignable.VertAlign;
				RectangleF loc = GetBounds(formatted, g, tempFont, 0, 0, hor, vert);

				g.FillRectangle(brush, loc);
				if (tempFont != f) {
					tempFont.Dispose();
				}
			}
		}


		/// <summary>
		/// The own colour wins; an empty one falls back to the context's TextColor. The caller
		/// disposes the returned brush.
		/// </summary>
		protected virtual Brush GetTextBrush (object context) {
			ITextAlignable alignable = context as ITextAlignable;
			Color color = _color;
			if (ColorContainer.IsEmpty(_color)) {
				color = alignable.TextColor;
			}
			return new SolidBrush(color);
		}

		public void Draw (IGraphics g, float width, float height) {
			Draw(g, width, height, null);
		}

		public void Draw (IGraphics g, float width, float height, object dc) {
			Draw(g, FormatText(dc as DrawContext), width, height, dc);
		}

		public void Draw (IGraphics g, string formatted, float width, float height, object dc) {
			// Nothing is drawn when hidden or when no font resolves. Style, like font and
			// alignment, comes from this attribute unless it is None.
			if (!_visible) {
				return;
			}

			DrawContext context = dc as DrawContext;
			ITextAlignable alignable = dc as ITextAlignable;
			if (alignable == null) {
				alignable = this;
			}
			Brush b = GetTextBrush(alignable);
			Font f = _font != null ? _font : alignable.Font;
			HorAlign hor = HorAlign != HorAlign.None ? HorAlign : alignable.HorAlign;
			VertAlign vert = VertAlign != VertAlign.None ? VertAlign : alignable.VertAlign;
			TextStyle style = TextStyle != TextStyle.None ? TextStyle : alignable.TextStyle;

			if (f == null) {
				return;
			}
			Font tempFont = FontInfo.ScaleFont(g, f);
			RectangleF loc = GetBounds(formatted, g, tempFont, width, height, hor, vert);

			if (style == TextStyle.None) {
				g.DrawString(formatted, tempFont, b, loc, _format);
			} else {
				// Effect distances scale with the em size in page units: 12 points at 96 DPI give
				// 16, so without a DrawContext the offset is 1.6 and the pen width 0.32.
				float textSize = PointsToPageUnits(g, tempFont);
				float offset = context != null ? textSize * (float)context.GetFloat("TextStyle.Offset") : textSize / 10;
				float penWidth = context != null ? textSize * (float)context.GetFloat("TextStyle.PenWidth") : textSize / 50;

				using (GraphicsPath path = new GraphicsPath()) {
					path.AddString(formatted,
						tempFont.FontFamily,
						(int)tempFont.Style,
						textSize,
						loc,
						_format);
					path.CloseFigure();
					bool drawn = false;
					// Hatch swaps the text brush for a hatch brush of the same colour, Trellis
					// unless the context supplies "TextStyle.HatchStyle". The pen is made after
					// this, so outlines are hatched too.
					if ((style & TextStyle.Hatch) != 0) {
						HatchStyle hs = HatchStyle.Trellis;
						if (context != null) {
							object shs = context["TextStyle.HatchStyle"];
							if (shs != null && shs is HatchStyle) {
								hs = (HatchStyle)shs;
							}
						}
						Brush hb = new HatchBrush(hs, ((SolidBrush)b).Color);
						if (b != null) {
							b.Dispose();
						}
						b = hb;
					}
					// Effects are layered in fixed order, each restoring any transform it shifted:
					// shadow, emboss, engrave, block, hollow, outlined, solid. Shadow does not set
					// drawn, so shadow alone still gets the solid fill.
					using (Pen p = new Pen(b, penWidth)) {
						// shadow
						if ((style & TextStyle.Shadow) != 0) {
							Brush sb = context != null ? context.GetBrush("Shadow.Brush") : Brushes.LightGray;
							Matrix saveTransform = g.Transform;
							g.TranslateTransform(offset, offset);
							g.FillPath(sb, path);
							g.Transform = saveTransform;
						}
						// emboss
						if ((style & TextStyle.Emboss) != 0) {
							// Emboss and engrave fill a copy shifted one pen width down-right or
							// up-left in the text colour, then white text at the original place.
							Matrix saveTransform = g.Transform;
							g.TranslateTransform(penWidth, penWidth);
							g.FillPath(b, path);
							g.Transform = saveTransform;
							g.FillPath(Brushes.White, path);
							drawn = true;
						}
						// engrave
						if ((style & TextStyle.Engrave) != 0) {
							Matrix saveTransform = g.Transform;
							g.TranslateTransform(-penWidth, -penWidth);
							g.FillPath(b, path);
							g.Transform = saveTransform;
							g.FillPath(Brushes.White, path);
							drawn = true;
						}
						// block
						if ((style & TextStyle.Block) != 0) {
							Matrix saveTransform = g.Transform;
							g.TranslateTransform(-offset, offset);
							// One black copy per step of i below offset * 8, moving 1/8 unit back
							// toward the text each time: offset 1.6 gives 13 copies, the last at
							// (-0.1, 0.1).
							for (int i = 0; i < offset * 8; i += 1) {
								g.FillPath(Brushes.Black, path);
								g.TranslateTransform(0.125f, -0.125f);
							}
							g.Transform = saveTransform;
							g.FillPath(b, path);
							drawn = true;
						}
						// hollow
						if ((style & TextStyle.Hollow) != 0) {
							g.DrawPath(p, path);
							drawn = true;
						}
						// outlined
						if ((style & TextStyle.Outlined) != 0) {
							g.FillPath(Brushes.White, path);
							g.DrawPath(p, path);
							drawn = true;
						}
						// sonst, solid
						if ((style & TextStyle.Solid) != 0 || !drawn) {
							g.FillPath(b, path);
						}
					}
				}
			}
			if (tempFont != null && f != tempFont) {
				tempFont.Dispose();
			}
			if (b != null) {
				b.Dispose();
			}
		}

		/// <summary>
		/// Converts the point size (1/72 inch) to page units at the horizontal DPI; millimeter
		/// pages use 100 / Scaling.ScreenScale in place of the device DPI.
		/// </summary>
		private float PointsToPageUnits (IGraphics g, Font f) {
			float dpiX = g.DpiX;
			if (g.PageUnit == GraphicsUnit.Millimeter) {
				dpiX = 100 / Scaling.ScreenScale;
			}
			return dpiX * f.SizeInPoints / 72f;
		}

		public override string ToString () {
			// Formats the text without a draw context.
			return FormatText(null);
		}
	}		
}
