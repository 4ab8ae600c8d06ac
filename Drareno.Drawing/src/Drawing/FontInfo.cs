using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using Drareno.Util;
using Math = System.Math;

namespace Drareno.Drawing
{
	/// <summary>
	/// Font properties.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class FontInfo : IComparable
	{
		/// <summary>
		/// Equality check
		/// </summary>
		/// <param name="f1">The Font instance to compare to</param>
		/// <param name="f2">The Font instance to compare with</param>
		/// <returns>Whether both are equal</returns>
		public static bool FontEqual(Font f1, Font f2)
		{
			// Two null fonts are equal, and one null font never equals a non-null font.
			return ((f1 != null && f2 != null) ? f1.Equals(f2) : f1 == f2);
		}

		/// <summary>
		/// Compare two FontInfo instances
		/// </summary>
		/// <param name="a">One</param>
		/// <param name="b">Other</param>
		/// <returns>int</returns>
		public static int Compare(FontInfo a, FontInfo b)
		{
			// A null a only matches a null b. CompareTo throws when b is null.
			if (a == null)
			{
				if (b == null) return 0;
				throw new ArgumentException("Can't compare object to null");
			}

			return a.CompareTo(b);
		}

		/// <summary>
		/// Scale font to internal rendering size
		/// </summary>
		/// <param name="g">The Graphics instance to set</param>
		/// <param name="font">Font to scale</param>
		/// <returns>scaled font</returns>
		public static Font ScaleFont(IGraphics g, Font font)
		{
			// Only pixel-based page units are rescaled, and g must be non-null. For other units
			// the font is returned unchanged.
			if (font != null && (g.PageUnit == GraphicsUnit.Display || g.PageUnit == GraphicsUnit.Pixel))
			{
				// Scale to match internally used font scaling
				float dpiunit = 100.0f / g.DpiX;
				float scale = Scaling.ScreenScale / g.PageScale * dpiunit;
				// A difference of up to 1% keeps the original font, which avoids creating a new
				// instance.
				bool doit = (font != null) && (Math.Abs(scale - 1.0f) > 0.01f);
				if (doit)
				{
					// The size is rescaled by the ratio of the font's nominal height to its height
					// measured on g. The result may be null if CreateFont fails.
					scale = font.GetHeight() / g.GetFontHeight(font) / Scaling.ScreenScale * dpiunit;
					float size = Math.Max(font.Size * scale, 0.1f);		// avoid 0
					font = CreateFont(font.FontFamily.Name, size, font.Style, font.Unit);
				}
			}

			return font;
		}

		/// <summary>
		/// Creates a font instance, falls back to regular
		/// </summary>
		private static Font CreateFont(string family, float emSize, FontStyle style, GraphicsUnit unit)
		{
			// The Font constructor throws when the family lacks the requested style. Each fallback
			// then tries a single style, skipping the one already tried.
			try
			{
				return new Font(family, emSize, style, unit);
			}
			catch (Exception)
			{
			}

			if (style != FontStyle.Regular)
			{
				try
				{
					return new Font(family, emSize, FontStyle.Regular, unit);
				}
				catch (Exception)
				{
				}
			}

			if (style != FontStyle.Italic)
			{
				try
				{
					return new Font(family, emSize, FontStyle.Italic, unit);
				}
				catch (Exception)
				{
				}
			}

			if (style != FontStyle.Bold)
			{
				try
				{
					return new Font(family, emSize, FontStyle.Bold, unit);
				}
				catch (Exception)
				{
				}
			}

			// Callers must handle null once every style has failed.
			Services.Logger.LogError(null, "FontInfo.CreateFont", "Can't create font '" + family + "' (" + style + ")", null);
			return null;
		}

		/// <summary>
		/// Format a font reference for logging
		/// </summary>
		public static string FormatFont(Font f)
		{
			if (f == null) return "<No Font>";

			StringBuilder buf = new StringBuilder(64);

			buf.Append('(');										// (

			buf.Append(f.Name);										// (Consolas

			if (f.Style != FontStyle.Regular)
			{
				buf.Append(", ");									// (Consolas, 
				buf.Append(f.Style);								// (Consolas, Bold
			}

			buf.Append(", ");										// (Consolas, Bold, 
			buf.Append(Strings.Format(f.Size));						// (Consolas, Bold, 8
			buf.Append(' ');										// (Consolas, Bold, 8 
			buf.Append(f.Unit);										// (Consolas, Bold, 8 Point

			buf.Append(')');										// (Consolas, Bold, 8 Point)

			return buf.ToString();
		}

		private string _name;
		private FontStyle _style;

		public FontInfo(string name)
		{
			_name = name;
			_style = FontStyle.Regular;
		}

		public FontInfo(string name, FontStyle style)
		{
			_name = name;
			_style = style;
		}

		public string Name
		{
			get  { return _name; }
		}

		public FontStyle Style
		{
			get  { return _style; }
		}

		public Font ToFont(float size)
		{
			return ToFont(size, GraphicsUnit.Millimeter);
		}

		public Font ToFont(float size, GraphicsUnit unit)
		{
			// This clamp keeps the size positive, since Font rejects a size of zero or less.
			size = Math.Max(size, 0.001f);
			return CreateFont(_name, size, _style, unit);
		}

		/// <summary>
		/// IComparable interface
		/// </summary>
		public int CompareTo(object obj)
		{
			if (obj == null)
			{
				throw new ArgumentException("Can't compare object to null");
			}
			// Only the exact same type is comparable, so a subclass never compares with FontInfo.
			if (obj.GetType() != GetType())
			{
				throw new ArgumentException("Can't compare different types");
			}

			FontInfo other = obj as FontInfo;
			// The name is compared first, using a culture-sensitive, case-sensitive comparison.
			// The style then breaks ties by its enum value.
			int compare = string.Compare(this._name, other._name);
			if (compare != 0) return compare;
			if (this._style == other._style) return 0;

			return (this._style > other._style) ? 1 : -1;
		}

		/// <summary>
		/// Convert FontInfo to string
		/// </summary>
		public override string ToString()
		{
			return string.Format("'{0}' ({1})", _name, _style);
		}
	}
}
