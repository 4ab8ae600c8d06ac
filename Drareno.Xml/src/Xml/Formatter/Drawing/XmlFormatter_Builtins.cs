/*
 * Converts System.Drawing value types, colors, fonts, pens and brushes to and from XML elements,
 * with one formatter class per type. Each constructor passes its handled type to SetType. Format
 * builds one element named by FormatName and appends it under the given parent node, and Parse
 * rebuilds the value from such an element. Simple structs store their fields as attributes through
 * XmlUtil. Pens and brushes store each property as a named child, written by XmlFormatter.Append
 * and read back by XmlFormatter.Extract, so nested colors, matrices and enums go through the
 * general formatter and its registry.
 */
using System.Xml;
using System.Drawing;

using System;
using System.Drawing.Drawing2D;

using Drareno;
using Drareno.Logging;
using Drareno.Xml;
using Drareno.Services.Xml;

namespace Drareno.Xml.Formatter.Drawing {
	/// <summary>
	///     Xml Formatting Services for <c>System.Drawing.Size</c>
	/// </summary>
	public class SizeFormatter : XmlFormatterAbstr {
		public SizeFormatter() { SetType(typeof(Size)); }

		public override void Format(XmlDocument doc, XmlElement node,
																object obj) {
			// The cast requires a boxed Size; any other object throws InvalidCastException before
			// the element is created.
			Size size = (Size)obj;

			XmlElement n = doc.CreateElement(FormatName);
			n.SetAttribute("Width", XmlUtil.FromInt(size.Width));
			n.SetAttribute("Height", XmlUtil.FromInt(size.Height));
			node.AppendChild(n);
		}

		public override object Parse(XmlElement elt) {
			// Attributes are read by name, so their order in the element does not matter. A
			// missing attribute reaches XmlUtil.ToInt as an empty string, because GetAttribute
			// returns empty rather than null.
			return new Size {
				Width = XmlUtil.ToInt(elt.GetAttribute("Width")),
				Height = XmlUtil.ToInt(elt.GetAttribute("Height"))
			};
		}
	}

	/// <summary>
	///     Xml Formatting Services for <c>System.Drawing.Point</c>
	/// </summary>
	public class PointFormatter : XmlFormatterAbstr {
		public PointFormatter() { SetType(typeof(Point)); }

		public override void Format(XmlDocument doc, XmlElement node,
																object obj) {
			Point pt = (Point)obj;

			XmlElement n = doc.CreateElement(FormatName);
			n.SetAttribute("X", XmlUtil.FromInt(pt.X));
			n.SetAttribute("Y", XmlUtil.FromInt(pt.Y));
			node.AppendChild(n);
		}

		public override object Parse(XmlElement elt) {
			// Mirrors Format, so an element with X="3" Y="-7" gives Point(3, -7).
			return new Point {
				X = XmlUtil.ToInt(elt.GetAttribute("X")),
				Y = XmlUtil.ToInt(elt.GetAttribute("Y"))
			};
		}
	}

		/// <summary>
	///     Xml Formatting Services for <c>System.Drawing.Rectangle</c>
	/// </summary>
	public class RectFormatter : XmlFormatterAbstr {
		public RectFormatter() { SetType(typeof(Rectangle)); }

		public override void Format(XmlDocument doc, XmlElement node, object obj) {
			Rectangle rect = (Rectangle)obj;

			XmlElement n = doc.CreateElement(FormatName);
			// Location and size are kept as four flat attributes rather than as nested Point and
			// Size elements, so Parse reads all four straight from this element.
			n.SetAttribute("X", XmlUtil.FromInt(rect.X));
			n.SetAttribute("Y", XmlUtil.FromInt(rect.Y));
			n.SetAttribute("Width", XmlUtil.FromInt(rect.Width));
			n.SetAttribute("Height", XmlUtil.FromInt(rect.Height));
			node.AppendChild(n);
		}

		public override object Parse(XmlElement elt) {
			return new Rectangle {
				X = XmlUtil.ToInt(elt.GetAttribute("X")),
				Y = XmlUtil.ToInt(elt.GetAttribute("Y")),
				Width = XmlUtil.ToInt(elt.GetAttribute("Width")),
				Height = XmlUtil.ToInt(elt.GetAttribute("Height"))
			};
		}
	}

	/// <summary>
	///     Xml Formatting Services for <c>System.Drawing.SizeF</c>
	/// </summary>
	public class SizefFormatter : XmlFormatterAbstr {
		public SizefFormatter() { SetType(typeof(SizeF)); }

		public override void Format(XmlDocument doc, XmlElement node, object obj) {
			SizeF size = (SizeF)obj;

			XmlElement n = doc.CreateElement(FormatName);
			// Floating-point fields go through the XmlUtil.FromFloat and ToFloat pair rather than
			// ToString, so the text is written and read by matching helpers.
			n.SetAttribute("Width", XmlUtil.FromFloat(size.Width));
			n.SetAttribute("Height", XmlUtil.FromFloat(size.Height));
			node.AppendChild(n);
		}

		public override object Parse(XmlElement elt) {
			return new SizeF {
				Width = XmlUtil.ToFloat(elt.GetAttribute("Width")),
				Height = XmlUtil.ToFloat(elt.GetAttribute("Height"))
			};
		}
	}

	/// <summary>
	///     Xml Formatting Services for <c>System.Drawing.PointF</c>
	/// </summary>
	public class PointfFormatter : XmlFormatterAbstr {
		public PointfFormatter() { SetType(typeof(PointF)); }

		public override void Format(XmlDocument doc, XmlElement node, object obj) {
			PointF pt = (PointF)obj;

			XmlElement n = doc.CreateElement(FormatName);
			n.SetAttribute("X", XmlUtil.FromFloat(pt.X));
			n.SetAttribute("Y", XmlUtil.FromFloat(pt.Y));
			node.AppendChild(n);
		}

		public override object Parse(XmlElement elt) {
			return new PointF {
				X = XmlUtil.ToFloat(elt.GetAttribute("X")),
				Y = XmlUtil.ToFloat(elt.GetAttribute("Y"))
			};
		}
	}

	/// <summary>
	///     Xml Formatting Services for <c>System.Drawing.RectangleF</c>
	/// </summary>
	public class RectfFormatter : XmlFormatterAbstr {
		public RectfFormatter() { SetType(typeof(RectangleF)); }

		public override void Format(XmlDocument doc, XmlElement node, object obj) {
			RectangleF rect = (RectangleF)obj;

			XmlElement n = doc.CreateElement(FormatName);
			n.SetAttribute("X", XmlUtil.FromFloat(rect.X));
			n.SetAttribute("Y", XmlUtil.FromFloat(rect.Y));
			n.SetAttribute("Width", XmlUtil.FromFloat(rect.Width));
			n.SetAttribute("Height", XmlUtil.FromFloat(rect.Height));
			node.AppendChild(n);
		}

		public override object Parse(XmlElement elt) {
			return new RectangleF {
				X = XmlUtil.ToFloat(elt.GetAttribute("X")),
				Y = XmlUtil.ToFloat(elt.GetAttribute("Y")),
				Width = XmlUtil.ToFloat(elt.GetAttribute("Width")),
				Height = XmlUtil.ToFloat(elt.GetAttribute("Height"))
			};
		}
	}


	/// <summary>
	///     Xml Formatting Services for <c>System.Drawing.Color</c>
	/// </summary>
	public class ColorFormatter : XmlFormatterAbstr {
		public ColorFormatter() { SetType(typeof(Color)); }

		public override void Format(XmlDocument doc, XmlElement node, object obj) {
			Color color = (Color)obj;

			XmlElement n = doc.CreateElement(FormatName);
			// Known colors are stored by name only and lose their numeric channels: Color.Red
			// becomes Name="Red", and Parse gives Color.FromName("Red"). Other colors, such as
			// FromArgb(128, 255, 0, 0), store A="128" R="255" G="0" B="0".
			if(color.IsKnownColor) {
				n.SetAttribute("Name", color.Name);
			} else {
				n.SetAttribute("A", XmlUtil.FromInt(color.A));
				n.SetAttribute("R", XmlUtil.FromInt(color.R));
				n.SetAttribute("G", XmlUtil.FromInt(color.G));
				n.SetAttribute("B", XmlUtil.FromInt(color.B));
			}
			node.AppendChild(n);
		}

		public override object Parse(XmlElement elt) {

			// The presence of Name alone decides the branch, so an element holding both Name and
			// channel attributes is read by name and its channels are ignored.
			if(elt.HasAttribute("Name")) {			
				string colorName = elt.GetAttribute("Name");
				return Color.FromName(colorName);
			} else {
				int A = XmlUtil.ToInt(elt.GetAttribute("A"));
				int R = XmlUtil.ToInt(elt.GetAttribute("R"));
				int G = XmlUtil.ToInt(elt.GetAttribute("G"));
				int B = XmlUtil.ToInt(elt.GetAttribute("B"));
				// FromArgb takes alpha first, matching the attributes Format writes. A channel
				// outside 0 to 255 makes it throw ArgumentException.
				return Color.FromArgb(A, R, G, B);
			}
		}
	}

	/// <summary>
	///     Xml Formatting Services for <c>System.Drawing.Font</c>
	/// </summary>
	public class FontFormatter : XmlFormatterAbstr {
		public FontFormatter() { SetType(typeof(Font)); }

		public override void Format(XmlDocument doc, XmlElement node, object obj) {
			Font font = (Font)obj;
			
			XmlElement n = doc.CreateElement(FormatName);
			// An empty name is written when reading font.Name throws NullReferenceException; the
			// remaining attributes are still written.
			string font_name = "";
			try {
				font_name = font.Name;
			} catch(NullReferenceException) { }
			n.SetAttribute("Name", font_name);
			// Style is left out for Regular, and Parse starts from FontStyle.Regular when the
			// attribute is absent, so both cases read back the same.
			if(font.Style != FontStyle.Regular)
				n.SetAttribute("Style", font.Style.ToString());
			n.SetAttribute("Size", XmlUtil.FromFloat(font.Size));
			// Unit is written as its enum name, such as "Point" or "Pixel", which Enum.Parse in
			// Parse turns back into a GraphicsUnit.
			n.SetAttribute("Unit", font.Unit.ToString());
			node.AppendChild(n);
		}

		public override object Parse(XmlElement elt) {
			string name = elt.GetAttribute("Name");
			float size = XmlUtil.ToFloat(elt.GetAttribute("Size"));
			string style = elt.GetAttribute("Style");
			string unit = elt.GetAttribute("Unit");

			// These defaults apply when Style or Unit is missing or cannot be parsed.
			FontStyle fs = FontStyle.Regular;
			GraphicsUnit gu = GraphicsUnit.Point;
			if(style.Length > 0) {
				try {
					// Style.ToString() writes combined flags as "Bold, Italic", which Enum.Parse
					// accepts directly.
					fs = (FontStyle) Enum.Parse(typeof(FontStyle), style);
				} catch(Exception e) {
					// This fallback handles space-separated names: "Bold Italic" splits into two
					// words, each parsed and ORed into fs, giving Bold | Italic. A single
					// unparseable word leaves fs at Regular and is only logged.
					string[] styles = style.Split(' ');
					if(styles != null && styles.Length > 1) {
						foreach(string s in styles) {
							try {
								// A word that fails is logged and skipped while the others still
								// apply, so "Bold Foo" still yields Bold.
								fs |= (FontStyle) Enum.Parse(typeof(FontStyle), s);
							} catch(Exception e2) {
								LogService.LogError(this, "Parse",
									"Unable to parse FontStyle '" + s + "'", e2);
							}
						}
					} else {
						LogService.LogError(this, "Parse",
							"Unable to parse FontStyle '" + style + "'", e);
					}
				}
			}
			if(unit.Length > 0) {
				try {
					// A bad Unit value is logged, and the font falls back to GraphicsUnit.Point.
					gu = (GraphicsUnit) Enum.Parse(typeof(GraphicsUnit), unit);
				} catch(Exception e) {
					LogService.LogError(this, "Parse",
						"Unable to parse GraphicsUnit '" + unit + "'", e);
				}
			}

			// Up to three attempts are made, each returning null instead of throwing: the
			// requested style, then Regular in the same family, then a fixed fallback family at
			// Regular. Size and unit are kept in all three. The third attempt logs an unknown
			// font, the second an unsupported style.
			Font f = CreateFont(name, size, fs, gu);
			if(f == null) {
				f = CreateFont(name, size, FontStyle.Regular, gu);
				if(f == null) {
					f = CreateFont("Microsoft Sans Serif", size, FontStyle.Regular, gu);
					LogService.LogWarning(this, "Parse",
						"Replaced unknown Font: " + name + " " + fs + " " + XmlUtil.FromFloat(size) + " " + gu);
				} else {
					LogService.LogWarning(this, "Parse",
						"Replaced unsupported FontStyle: " + name + " " + fs + " " + XmlUtil.FromFloat(size) + " " + gu);
				}
			}

			// f is still null if even the fallback family could not be created, and callers
			// receive that null.
			return f;
		}

		/// <summary>
		/// Wraps the Font constructor so any exception it throws is logged and turned into a null
		/// result, which Parse uses to choose its next attempt.
		/// </summary>
		private Font CreateFont(string name, float size, FontStyle style,
															GraphicsUnit unit) {
			Font f = null;
			try {
				f = new Font(name, size, style, unit);
			} catch(Exception e) {
				LogService.LogError(this, "CreateFont",
					"Unable to create Font " + name + " (" + style + ")", e);
			}
			return f;
		}
	}

	/// <summary>
	///     Xml Formatting Services for <c>System.Drawing.Pen</c>
	/// </summary>
	public class PenFormatter : XmlFormatterAbstr {
		public PenFormatter() { SetType(typeof(Pen)); }

		public override void Format(XmlDocument doc, XmlElement node, object obj) {
			// The element is appended before its children are added, so it is already in the
			// document even if a later Append throws.
			XmlElement n = doc.CreateElement(FormatName);
			node.AppendChild(n);

			/* Clone to avoid any synchronization issues */
			Pen pen;
			// Locks on the caller's pen only while cloning; every later property read uses the
			// private clone. Code that changes the same pen inside lock(pen) cannot interleave
			// with the clone.
			lock(obj) {
				pen = (Pen)((Pen)obj).Clone();
			}

			// Color and Width are always written, and Parse returns null when Color is missing.
			// The checks below skip each property that still has the value a new Pen starts with,
			// so leaving it unset in Parse gives the same pen.
			XmlFormatter.Append(doc, n, "Color", pen.Color);
			XmlFormatter.Append(doc, n, "Width", pen.Width);
			
			if(pen.Alignment != PenAlignment.Center)
				XmlFormatter.Append(doc, n, "Alignment", pen.Alignment);

			float[] compArr = pen.CompoundArray;
			if(compArr != null && compArr.Length > 0)					
				XmlFormatter.Append(doc, n, "CompoundArray", compArr);

			if(pen.Transform != null && !pen.Transform.IsIdentity)
				XmlFormatter.Append(doc, n, "Transform", pen.Transform);

			if(pen.DashCap != DashCap.Flat)
				XmlFormatter.Append(doc, n, "DashCap", pen.DashCap);

			if(pen.DashOffset != 0)
				XmlFormatter.Append(doc, n, "DashOffset", pen.DashOffset);

			if(pen.DashStyle != DashStyle.Solid)
				XmlFormatter.Append(doc, n, "DashStyle", pen.DashStyle);

			if(pen.EndCap != LineCap.Flat)
				XmlFormatter.Append(doc, n, "EndCap", pen.EndCap);

			if(pen.StartCap != LineCap.Flat)
				XmlFormatter.Append(doc, n, "StartCap", pen.StartCap);

			if(pen.LineJoin != LineJoin.Miter)
				XmlFormatter.Append(doc, n, "LineJoin", pen.LineJoin);

			// 10 is the miter limit a new Pen starts with, so only other values are written.
			if(pen.MiterLimit != 10)
				XmlFormatter.Append(doc, n, "MiterLimit", pen.MiterLimit);
		}

		public override object Parse(XmlElement elt) {
			XmlElement e_color = elt["Color"];
			if(e_color == null)
				return null;

			// The Color child holds a nested Color element; Extract passes that first child to
			// XmlFormatter.Parse, which picks the formatter by its tag.
			Color color = (Color)XmlFormatter.Extract(e_color, typeof(Color));
			Pen pen = new Pen(color);
			// Children are applied in document order. Color is not in the switch because the
			// constructor already used it, unknown names are ignored, and a repeated name
			// overwrites the earlier value.
			foreach(XmlElement child in elt.ChildNodes) {
				switch(child.Name) {
					case "Alignment":
						pen.Alignment = (PenAlignment)XmlFormatter.Extract(child,
							typeof(PenAlignment));
						break;
					case "Width":
						// Width was written as a primitive with a Value attribute, so Extract with
						// typeof(float) reads it without any type information in the XML.
						pen.Width = (float)XmlFormatter.Extract(child, typeof(float));
						break;
					case "CompoundArray":
						pen.CompoundArray = (float[])XmlFormatter.Extract(child,
							typeof(float[]));
						break;
					case "Transform":
						pen.Transform = (Matrix)XmlFormatter.Extract(child,
							typeof(Matrix));
						break;
					case "DashCap":
						pen.DashCap = (DashCap)XmlFormatter.Extract(child,
							typeof(DashCap));
						break;
					case "DashOffset":
						pen.DashOffset = (float)XmlFormatter.Extract(child,
							typeof(float));
						break;
					case "DashStyle":
						pen.DashStyle = (DashStyle)XmlFormatter.Extract(child,
							typeof(DashStyle));
						break;
					case "EndCap":
						pen.EndCap = (LineCap)XmlFormatter.Extract(child,
							typeof(LineCap));
						break;
					case "StartCap":
						pen.StartCap = (LineCap)XmlFormatter.Extract(child,
							typeof(LineCap));
						break;
					case "LineJoin":
						pen.LineJoin = (LineJoin)XmlFormatter.Extract(child,
							typeof(LineJoin));
						break;
					case "MiterLimit":
						pen.MiterLimit = (float)XmlFormatter.Extract(child,
							typeof(float));
						break;
				}
			}
			return pen;
		}
	}

	/// <summary>
	///     Xml Formatting Services for <c>System.Drawing.SolidBrush</c>
	/// </summary>
	public class SolidBrushFormatter : XmlFormatterAbstr {
		public SolidBrushFormatter() { SetType(typeof(SolidBrush)); }

		public override void Format(XmlDocument doc, XmlElement node, object obj) {
			XmlElement n = doc.CreateElement(FormatName);
			node.AppendChild(n);

			SolidBrush b = (SolidBrush)obj;
			XmlFormatter.Append(doc, n, "Color", b.Color);
		}

		public override object Parse(XmlElement elt) {			
			// A brush element without a Color child yields null instead of a brush.
			XmlElement e_color = elt["Color"];
			if(e_color == null)
				return null;

			Color color = (Color)XmlFormatter.Extract(e_color, typeof(Color));
			return new SolidBrush(color);
		}
	}

	/// <summary>
	///     Xml Formatting Services for <c>System.Drawing.Drawing2D.HatchBrush</c>
	/// </summary>
	public class HatchBrushFormatter : XmlFormatterAbstr {
		public HatchBrushFormatter() { SetType(typeof(HatchBrush)); }

		public override void Format(XmlDocument doc, XmlElement node, object obj) {
			XmlElement n = doc.CreateElement(FormatName);
			node.AppendChild(n);

			HatchBrush b = (HatchBrush)obj;
			XmlFormatter.Append(doc, n, "BackgroundColor", b.BackgroundColor);
			XmlFormatter.Append(doc, n, "ForegroundColor", b.ForegroundColor);
			XmlFormatter.Append(doc, n, "HatchStyle", b.HatchStyle);
		}

		public override object Parse(XmlElement elt) {			
			// Defaults for any child missing from the element: black on white with
			// BackwardDiagonal hatching.
			Color fg = Color.Black;
			Color bg = Color.White;
			HatchStyle hs = HatchStyle.BackwardDiagonal;

			foreach(XmlElement child in elt.ChildNodes) {
				switch(child.Name) {
					case "BackgroundColor":
						bg = (Color)XmlFormatter.Extract(child, typeof(Color));
						break;
					case "ForegroundColor":
						fg = (Color)XmlFormatter.Extract(child, typeof(Color));
						break;
					case "HatchStyle":
						hs = (HatchStyle)XmlFormatter.Extract(child, typeof(HatchStyle));
						break;
				}
			}

			// The HatchBrush constructor takes the style first, then foreground, then background,
			// which is not the order Format writes the children.
			return new HatchBrush(hs, fg, bg);
		}
	}

	/// <summary>
	///     Xml Formatting Services for <c>System.Drawing.Drawing2D.LinearGradientBrush</c>
	/// </summary>
	public class LinearBrushFormatter : XmlFormatterAbstr {
		public LinearBrushFormatter() { SetType(typeof(LinearGradientBrush)); }

		public override void Format(XmlDocument doc, XmlElement node, object obj) {
			XmlElement n = doc.CreateElement(FormatName);
			node.AppendChild(n);

			LinearGradientBrush b = (LinearGradientBrush)obj;
			// Rectangle is a RectangleF and LinearColors a Color array, each nested under its
			// named child. Transform is written only when it is not the identity.
			XmlFormatter.Append(doc, n, "Blend", b.Blend);
			XmlFormatter.Append(doc, n, "GammaCorrection", b.GammaCorrection);
			XmlFormatter.Append(doc, n, "LinearColors", b.LinearColors);
			XmlFormatter.Append(doc, n, "Rectangle", b.Rectangle);
			XmlFormatter.Append(doc, n, "WrapMode", b.WrapMode);
			if(b.Transform != null && !b.Transform.IsIdentity)
				XmlFormatter.Append(doc, n, "Transform", b.Transform);
		}

		public override object Parse(XmlElement elt) {
			Color c1 = Color.Black;
			Color c2 = Color.White;
			RectangleF rect = RectangleF.Empty;
			
			// Initialize brush w/ rectangle & colors		
			foreach(XmlElement child in elt.ChildNodes) {
				switch(child.Name) {
					case "Rectangle":
						rect = (RectangleF) XmlFormatter.Extract(child, typeof(RectangleF));
						break;
					case "LinearColors": {
						Color[] colors = (Color[]) XmlFormatter.Extract(child, typeof(Color[]));
						// The first color becomes the start of the gradient and the second the
						// end, in the order LinearColors was written.
						c1 = colors[0];
						c2 = colors[1];
						break;
					}
				}
			}
			// A fixed angle of 0 is passed; the rest of the saved state is applied to the brush in
			// the second pass.
			LinearGradientBrush b = new LinearGradientBrush(rect, c1, c2, 0f);
			
			/* Order of initialization must match old serialization unfortunately */
			foreach(XmlElement child in elt.ChildNodes) {
				switch(child.Name) {
					case "Blend":
						b.Blend = (Blend) XmlFormatter.Extract(child, typeof(Blend));
						break;
					case "GammaCorrection":
						b.GammaCorrection = (bool) XmlFormatter.Extract(child, typeof(bool));
						break;
					case "WrapMode":
						b.WrapMode = (WrapMode) XmlFormatter.Extract(child, typeof(WrapMode));
						break;
					case "Transform":
						// Transform is absent from the XML when it was the identity, which leaves
						// the new brush's own transform in place.
						b.Transform = (Matrix) XmlFormatter.Extract(child, typeof(Matrix));
						break;
				}
			}

			return b;
		}
	}
}
