/*
 * Applies remote plot commands to the shapes of a frame found by path: each public method logs its
 * arguments when Logging is on, resolves the frame with GetFrame, and silently returns when no
 * frame exists. The Set* methods only change a shape already found at (x, y). DrawString,
 * DrawExpr, DrawNumber, DrawInfoShape, DrawImage and SendImage reuse a shape of the matching type
 * at the same position and create one only when none is found, while the box, circle, ellipse,
 * polygon, arc, line and marker methods add a new shape on every call. Every method that creates
 * or changes a shape ends with UpdateAlias for that path and shape. Color legends need a call
 * order: DrawColorLegend first replaces whatever shape sits at the position, then
 * AddColorLegendItem appends items to that new legend.
 */
using System;
using System.Collections.Generic;

using Drareno;
using Drareno.Alias;
using Drareno.Drawing;
using Drareno.Services;
using Drareno.Shapes;


namespace Drareno.Plotting.Model
{
	/// <summary>
	/// Base class for plot service handers that deal with plot shapes.
	/// </summary>
	public abstract class ShapeHandler : PlotServiceBase
	{
		// Shape services ------------------------------------------------

		/// <summary>
		/// Set border attributes of a shape.
		/// </summary>
		public void SetShapeBorder(string path, float x, float y, string pen, string style, float rad)
		{
			if (Logging)
				LogDebug("SetShapeBorder", FormatPlot(path, x, y) + ", pen=" + pen + ", style=" + style + ", rad=" + Format(rad));

			// A missing frame ends the call without a warning, while a missing shape below is
			// logged.
			IFrame f = GetFrame(path);
			if (f == null)
				return;

			// The cast means a shape that exists at this position but is not an IBorderRect gets
			// the same warning as no shape at all.
			IBorderRect br = f.Shapes[x, y] as IBorderRect;			
			if (br == null)
			{
				Logger.LogWarning(this, "SetBorder", "BorderRect '" + FormatPlot(path, x, y) + "' not found!");
				return;
			}

			// Stays 0 when the style is not recognised, so unknown names still reset the border
			// style to the enum's zero value rather than leaving it unchanged.
			BorderStyle sty = 0;
			// Null is mapped to an empty string so the switch can run, and lowering makes matching
			// case-insensitive, e.g. "HOR" becomes "hor" and selects Horizontal.
			if (style == null)
				style = "";
			else
				style = style.ToLower();

			switch (style)
			{
				case "horizontal":
				case "hor":
				case "x" :
					sty = BorderStyle.Horizontal;
					break;

				case "vertical":
				case "vert":
				case "y" :
					sty = BorderStyle.Vertical;
					break;

				case "all":
				case "box":
				case "obox":
					sty = BorderStyle.Rectangle;
					break;

				case "note":
					sty = BorderStyle.Note;
					break;
			}

			// All three attributes are assigned even when the style was unrecognised, so pen and
			// radius still take effect.
			br.BorderStyle = sty;
			br.Pen = GetPen(pen);
			br.BorderRadius = rad;

			UpdateAlias(path, br);
		}

		/// <summary>
		/// Sets the brush attribute of a shape.
		/// </summary>
		public void SetShapeBackground(string path, float x, float y, string brush)
		{
			if (Logging)
				LogDebug("SetShapeBackground", FormatPlot(path, x, y) + ", brush=" + brush);

			IFrame f = GetFrame(path);
			if (f == null)
				return;
			
			// Unlike SetShapeBorder, any shape type is accepted here because the brush belongs to
			// the base shape.
			IShape s = f.Shapes[x, y];
			if (s == null)
			{
				Logger.LogWarning(this, "SetBackground", "Shape '" + FormatPlot(path, x, y) + "' not found!");
				return;
			}
			
			// The alias is updated after the brush is set, like the other setters in this class.
			s.Brush = GetBrush(brush);
			UpdateAlias(path, s);
		}

		/// <summary>
		/// Sets the shadow attributes of a shape.
		/// </summary>
		public void SetShapeShadow(string path, float x, float y, float offset)
		{
			if (Logging)
				LogDebug("SetShapeShadow", FormatPlot(path, x, y) + ", offset=" + Format(offset));

			IFrame f = GetFrame(path);
			if (f == null)
				return;

			IShape s = f.Shapes[x, y];
			if (s == null)
			{
				Logger.LogWarning(this, "SetShadow", "Shape '" + FormatPlot(path, x, y) + "' not found!");
				return;
			}
			s.ShadowOffset = offset;
			UpdateAlias(path, s);
		}

		/// <summary>
		/// Sets the alignment of a shape.
		/// </summary>
		public void SetShapeAlign(string path, float x, float y, int align)
		{
			// Parsed before the frame lookup so the log can show both the parsed value and the raw
			// integer.
			Align a = AlignedAttrib.ParseAlign(align);
			if (Logging)
				LogDebug("SetShapeAlign", FormatPath(path, x, y) + ", align=" + a + " (" + align + ")");

			IFrame f = GetFrame(path);
			if (f == null)
				return;

			// A missing or non-alignable shape is ignored without any warning.
			IAlignable ia = f.Shapes[x, y] as IAlignable;
			if (ia != null)
			{
				ia.Align = a;
				// The cast to IAlias yields null for an alignable shape that does not implement
				// IAlias.
				UpdateAlias(path, ia as IAlias);
			}
		}

		/// <summary>
		/// Set text attributes of a text shape.
		/// </summary>
		public void SetTextShapeProp(string path, float x, float y, string font, float fsz, string col, string style, int flags)
		{
			if (Logging)
				LogDebug("SetTextShapeProp", FormatPath(path, x, y) + "; " + FormatTextAttrib(font, fsz, col, style) 
					+ "; flags=" + flags);

			IFrame f = GetFrame(path);
			if (f == null)
				return;

			// The type argument restricts the lookup to a text shape at this position.
			ITextShape ts = f.Shapes[x, y, typeof(ITextShape)] as ITextShape;
			if (ts != null)
			{
				ts.Font = GetFont(font, fsz);
				ts.TextColor = GetColor(col);
				ts.TextStyle = TextAttrib.ParseTextStyle(style);
				// Flags are stored as the raw integer, without parsing or validation.
				ts.Flags = flags;

				UpdateAlias(path, ts);
			}
		}


		/// <summary>
		/// Set number attributes of a number shape.
		/// </summary>
		public void SetNumShapeProp(string path, float x, float y, int style, int digits, string unit)
		{
			// The integer is cast directly; an enum cast does not check range, so undefined values
			// are kept as they are.
			NumberStyle s = (NumberStyle)style;
			// One unit string yields both the unit and its prefix, which are assigned separately
			// below.
			Quantity q = Quantity.ParseUnit(unit);
			if (Logging)
				LogDebug("SetNumShapeProp", FormatPath(path, x, y) + "; " + FormatNumberAttrib(s, digits, q));

			IFrame f = GetFrame(path);
			if (f == null)
				return;

			INumberAlignable ns = f.Shapes[x, y] as INumberAlignable;
			if (ns != null)
			{
				ns.NumberStyle = s;
				ns.FractDigits = digits;
				ns.Unit = q.Unit;
				ns.Prefix = q.Prefix;

				UpdateAlias(path, ns as IAlias);
			}
		}

		/// <summary>
		/// Set image attributes of an image shape.
		/// </summary>
		public void SetImgShapeProp(string path, float x, float y, int align, float scale)
		{
			// As in SetNumShapeProp, the integer is cast to the enum without a range check.
			ImageAlign ia = (ImageAlign)align;
			if (Logging)
				LogDebug("SetImgShapeProp", FormatPath(path, x, y) + ", imAlign=" + ia + " (" + align + "), imScale=" + Format(scale));

			IFrame f = GetFrame(path);
			if (f == null)
				return;

			IImageShape s = f.Shapes[x, y, typeof(IImageShape)] as IImageShape;
			if (s != null)
			{
				s.ImageAlign = ia;
				s.ImageScale = scale;
				UpdateAlias(path, s);
			}
		}

		/// <summary>
		/// Draws a formatted string to a plot.
		/// </summary>
		public void DrawString(string path, string text, float x, float y, float w, float h, float phi, bool merge)
		{
			// The rectangle's X and Y serve as the lookup key for an existing text shape, so a
			// second call at the same position updates instead of duplicating.
			RectF rect = new RectF(x, y, w, h, phi);
			if (Logging)
				LogDebug("DrawText", FormatPath(path) + ", text='" + text + "', " + rect);

			IFrame f = GetFrame(path);
			if (f == null)
				return;

			ITextShape ts = f.Shapes[rect.X, rect.Y, typeof(ITextShape)] as ITextShape;
			if (ts == null)
			{
				// A new shape gets the text as passed; the merge flag only matters when a shape
				// already exists.
				ts = new DTextShape(rect, text);
				f.Shapes.Add(ts);
			}
			else
			{
				// With merge set, text is appended, e.g. existing "Ab" plus "c" gives "Abc";
				// otherwise it replaces.
				if (merge)
					ts.Text += text;
				else
					ts.Text = text;
				// Position is left as is because the shape was found at this very position; only
				// size and angle are refreshed.
				ts.Width = rect.Width;
				ts.Height = rect.Height;
				ts.Phi = rect.Phi;
			}
			UpdateAlias(path, ts);
		}

		/// <summary>
		/// Draws a formatted expression shape to a plot.
		/// </summary>
		public void DrawExpr(string path, string text, string expr, float x, float y, float w, float h, float phi)
		{
			RectF rect = new RectF(x, y, w, h, phi);
			if (Logging)
				LogDebug("DrawExpr", FormatPath(path) + ", " + rect + ", text='" 
					+ text + "', expr='" + expr + "'");

			IFrame f = GetFrame(path);
			if (f == null)
				return;

			IExprShape es = f.Shapes[rect.X, rect.Y, typeof(IExprShape)] as IExprShape;
			if (es == null)
			{
				es = new DExprShape(rect);
				f.Shapes.Add(es);
			}
			else
			{
				es.Width = rect.Width;
				es.Height = rect.Height;
				es.Phi = rect.Phi;
			}
			// Text and expression are set after the branch so both new and reused shapes get them.
			es.Text = text;
			es.Expression = expr;

			UpdateAlias(path, es);
		}

		/// <summary>
		/// Draws a formatted number shape to a plot.
		/// </summary>
		public void DrawNumber(string path, string text, double num, float x, float y, float w, float h, float phi)
		{
			RectF rect = new RectF(x, y, w, h, phi);
			if (Logging)
				LogDebug("DrawNumber", FormatPath(path, x, y) + ", " + rect + ", text='"
					+ text + "', val='" + Format(num) + "'");

			IFrame f = GetFrame(path);
			if (f == null)
				return;

			INumberShape ns = f.Shapes[rect.X, rect.Y, typeof(INumberShape)] as INumberShape;
			if (ns == null)
			{
				ns = new DNumberShape(rect);
				f.Shapes.Add(ns);
			}
			else
			{
				ns.Width = rect.Width;
				ns.Height = rect.Height;
				ns.Phi = rect.Phi;
			}
			// Value and text are assigned in both cases because the new shape is built from the
			// rectangle alone.
			ns.Value = num;
			ns.Text = text;
			UpdateAlias(path, ns);
		}

		/// <summary>
		/// Draws a page info shape to a plot.
		/// </summary>
		public void DrawInfoShape(string path, string text, string field, float x, float y, float w, float h, float phi)
		{
			RectF rect = new RectF(x, y, w, h, phi);
			// The field name is parsed before the frame lookup so the log can show the parsed
			// field next to the raw string.
			PageInfoField pf = PageInfoAttrib.ParsePageInfoField(field);
			if (Logging)
				LogDebug("DrawInfoItem", FormatPath(path) + ", " + rect + ", text='" + text + "', field=" + pf + "(" + field + ")");

			IFrame f = GetFrame(path);
			if (f == null)
				return;

			IPageInfoShape ii = f.Shapes[rect.X, rect.Y, typeof(IPageInfoShape)] as IPageInfoShape;
			if (ii == null)
			{
				ii = new DPageInfoShape(rect, text, pf);
				f.Shapes.Add(ii);
			}
			else
			{
				ii.Text = text;
				ii.Field = pf;
				ii.Width = rect.Width;
				ii.Height = rect.Height;
				ii.Phi = rect.Phi;
			}
			UpdateAlias(path, ii);
		}

		/// <summary>
		/// Draws a rectangle shape to a plot.
		/// </summary>
		public void DrawBox(string path, string pen, float x, float y, float w, float h, float phi, float rad)
		{
			RectF rect = new RectF(x, y, w, h, phi);
			if (Logging)
				LogDebug("DrawBox", FormatPath(path) + ", pen=" + pen + ", " + rect + ", rad=" + Format(rad));

			IFrame f = GetFrame(path);
			if (f == null)
				return;

			// A new rectangle is added on each call, even if one already exists at this position.
			DRect r = new DRect(rect);
			r.BorderRadius = rad;
			r.BorderStyle = BorderStyle.Rectangle;
			r.Pen = GetPen(pen);

			f.Shapes.Add(r);
			UpdateAlias(path, r);
		}

		/// <summary>
		/// Draws a circle to a plot.
		/// </summary>
		public void DrawCircle(string path, string pen, float x, float y, float rad)
		{
			if (Logging)
				LogDebug("DrawCircle", FormatPath(path) + ", pen=" + pen
					+ ", x=" + Format(x) + ", y=" + Format(y) + ", rad=" + Format(rad));

			IFrame f = GetFrame(path);
			if (f == null)
				return;

			DCircle c = new DCircle(x, y, rad);
			c.Pen = GetPen(pen);
			f.Shapes.Add(c);
			UpdateAlias(path, c);
		}


		/// <summary>
		/// Draws an ellipse to a plot.
		/// </summary>
		public void DrawEllipse(string path, string pen, float x, float y, float w, float h, float phi)
		{
			RectF rect = new RectF(x, y, w, h, phi);
			if (Logging)
				LogDebug("DrawEllipse", FormatPath(path) + ", pen=" + pen
					+ ", " + rect);

			IFrame f = GetFrame(path);
			if (f == null)
				return;

			DEllipse e = new DEllipse(rect);
			e.Pen = GetPen(pen);
			f.Shapes.Add(e);
			UpdateAlias(path, e);
		}

		/// <summary>
		/// Draws a polygon to a plot.
		/// </summary>
		public void DrawPolygon(string path, string pen, float x, float y, float phi, bool closed, bool spline, 
			System.Collections.IEnumerable points)
		{
			if (Logging)
				LogDebug("DrawPolygon", FormatPath(path) + ", pen=" + pen
					+ ", x=" + Format(x) + ", y=" + Format(y) + ", phi=" + Format(phi) 
					+ ", closed=" + closed + ", spline=" + spline);

			IFrame f = GetFrame(path);
			if (f == null)
				return;

			DPolygon pl = new DPolygon(x, y, phi, points);
			pl.IsClosed = closed;
			pl.IsSpline = spline;
			pl.Pen = GetPen(pen);
			f.Shapes.Add(pl);
			UpdateAlias(path, pl);
		}

		/// <summary>
		/// Draws a circle segment to a plot.
		/// </summary>
		public void DrawArc(string path, string pen, float x, float y, float dia, float start, float end, bool closed)
		{
			if (Logging)
				LogDebug("DrawArc", FormatPath(path) + ", pen=" + pen + ", ctr=" + new System.Drawing.PointF(x, y)
					+ ", dia=" + Format(dia) + ", start=" + Format(start) + ", end=" + Format(end) + ", closed=" + closed);

			IFrame f = GetFrame(path);
			if (f == null)
				return;

			// The diameter is halved into a radius, e.g. dia 10 gives radius 5.
			DCircleSegment a = new DCircleSegment(x, y, dia / 2, start, end);
			// A closed segment is drawn as a non-arc shape, so closed=true sets IsArc to false.
			a.IsArc = !closed;
			a.Pen = GetPen(pen);
			f.Shapes.Add(a);
			UpdateAlias(path, a);
		}

		/// <summary>
		/// Draws a line or an arrow to a plot.
		/// </summary>
		public void DrawLine(string path, string pen, float x1, float y1, float x2, float y2,
			MarkerId bgn, MarkerId end, float sz, string br)
		{
			if (Logging)
				LogDebug("DrawLine", FormatPath(path) + ", pen=" + pen + ", " +
					new System.Drawing.PointF(x1, y1) + " -> " + new System.Drawing.PointF(x2, y2) +
					", bgn=" + bgn + ", end=" + end + ", size=" + Format(sz) + ", brush=" + br);

			IFrame f = GetFrame(path);
			if (f == null)
				return;

			DLine l = new DLine();
			// Both end points are set in one call; markers and their size are applied afterwards.
			l.Set(new DPoint(x1, y1), new DPoint(x2, y2));
			l.Pen = GetPen(pen);
			l.BeginMarker = bgn;
			l.EndMarker = end;
			l.MarkerSize = sz;
			l.Brush = GetBrush(br);
			f.Shapes.Add(l);
			UpdateAlias(path, l);
		}

		/// <summary>
		/// Draws an image to a plot.
		/// </summary>
		public void DrawImage(string path, string image, float x, float y, float w, float h, float phi)
		{
			RectF rect = new RectF(x, y, w, h, phi);
			if (Logging)
				LogDebug("DrawImage", FormatPath(path) + ", image='" + image + "', " + rect);

			IFrame f = GetFrame(path);
			if (f == null)
				return;

			IImageShape s = f.Shapes[rect.X, rect.Y, typeof(IImageShape)] as IImageShape;
			if (s == null)
			{
				// GetImage receives the target width and height along with the image name.
				s = new DImageShape(rect, GetImage(image, rect.Width, rect.Height));
				f.Shapes.Add(s);
			}
			else
				s.Image = GetImage(image, rect.Width, rect.Height);
			UpdateAlias(path, s);
		}

		/// <summary>
		/// Extracts an image from a (possibly zipped) buffer.
		/// </summary>
		/// <param name="buffer">The image data.</param>
		/// <param name="zipped">True if the data is zipped.</param>
		/// <returns>A 32 bit ARGB copy of the image, or null on failure.</returns>
		protected System.Drawing.Image ExtractImage(byte[] buffer, bool zipped)
		{
			// A failed unzip is logged and ends the method with null before any decoding.
			if (zipped)
			{
				try
				{
					buffer = DrareNo.Zip.ZipUtil.UnzipToBytes(buffer);
				}
				catch (Exception ex)
				{
                    Logger.LogError(this, "ExtractImage", "Unable to unzip image", ex);
					return null;
				}
			}

			// Remains null if decoding or copying throws, so callers must check for null.
			System.Drawing.Bitmap bmp = null;
			using (System.IO.MemoryStream stream = new System.IO.MemoryStream(buffer))
			{
				try
				{
					// GDI+ needs the source stream to stay open for as long as an Image created
					// with FromStream lives, so the pixels are copied into an independent bitmap
					// and the decoded image and stream can be released.
					using (System.Drawing.Image img = System.Drawing.Image.FromStream(stream))
					{
						System.Drawing.Bitmap copy = new System.Drawing.Bitmap(
							img.Width, img.Height, 
							System.Drawing.Imaging.PixelFormat.Format32bppArgb);

						// Copying the resolution keeps the physical size the same, so DrawImage at
						// 0,0 maps pixels one to one instead of rescaling.
						copy.SetResolution(img.HorizontalResolution, img.VerticalResolution);
						using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(copy))
						{
							g.DrawImage(img, 0, 0);
						}
						bmp = copy;
					}
				}
				catch (Exception ex)
				{
					Logger.LogError(this, "ExtractImage", "Unable to extract image", ex);
				}
				finally
				{
					stream.Close();
				}
			}
			return bmp;
		}

		/// <summary>
		/// Sends an image to be drawn on a plot.
		/// </summary>
		public void SendImage(string path, float x, float y, float w, float h, float phi, byte[] buffer, bool zipped)
		{
            RectF rect = new RectF(x, y, w, h, phi);
			if (Logging)
				LogDebug("SendImage", FormatPath(path) + ", " + rect
                    + ", #buffer=" + buffer.Length + ", zipped=" + zipped);

			IFrame f = GetFrame(path);
			if (f == null)
				return;

			// Decoding happens only after a frame is found, so no image work is done for unknown
			// paths.
			System.Drawing.Image img = ExtractImage(buffer, zipped);
			if (img != null)
			{
				// As in DrawImage, an existing image shape at this position is reused and only its
				// image is replaced.
				IImageShape s = f.Shapes[rect.X, rect.Y, typeof(IImageShape)] as IImageShape;
				if (s == null)
				{
					s = new DImageShape(rect, img);
					f.Shapes.Add(s);
				}
				else
					s.Image = img;
				UpdateAlias(path, s);
			}
			else
				Logger.LogError(this, "SendImage", "Image == null (?)", null);
		}

		/// <summary>
		/// Draws a marker shape.
		/// </summary>
		public void DrawMarker(string path, string pen, string brush, MarkerId id, float x, float y, float size, float phi,
			bool fill)
		{
			if (Logging)
				LogDebug("DrawMarker", FormatPath(path) + ", id=" + id + ", " + new RectF(x, y, size, size, phi)
					+ ", fill=" + fill);

			IFrame f = GetFrame(path);
			if (f == null)
				return;

			// The single size is used for both width and height, so markers always have a square
			// extent.
			DMarkerShape m = new DMarkerShape(x, y, size, size, phi, id);
			m.Brush = GetBrush(brush);
			m.Pen = GetPen(pen);
			m.Filled = fill;
			f.Shapes.Add(m);
			UpdateAlias(path, m);
		}

		/// <summary>
		/// Removes a shape from a plot.
		/// </summary>
		public void RemoveShape(string path, float x, float y)
		{
			if (Logging)
				LogDebug("RemoveShape", FormatPath(path, x, y));

			IFrame f = GetFrame(path);
			if (f == null)
				return;

			// Only the one shape found at the position is removed, and nothing is logged when none
			// is found.
			IShape s = f.Shapes[x, y];
			if (s != null)
				f.Shapes.Remove(s);
		}


		// Color legend services

		/// <summary>
		/// Sets the attributes (extents & flags) of a color legend shape.
		/// </summary>
		public void DrawColorLegend(string path, float x, float y, 
			float w, float h, 
			int lgdFlags, float maxLabelWidth)
		{
			if (Logging)
				LogDebug("DrawColorLegend", FormatPath(path, x, y) + ", flags=" + lgdFlags + ", maxLabelWidth=" + Format(maxLabelWidth));
			IFrame f = GetFrame(path);
			if (f == null)
				return;

			// remove an existing shape and create a new one:
			IShape ash = f.Shapes[x, y];
			if (ash != null)
				f.Shapes.Remove(ash);

			DColorLegendShape ch = new DColorLegendShape(x, y, w, h);
			ch.LegendFlags = lgdFlags;
			// A negative width leaves the legend's own default, e.g. passing -1 skips the
			// assignment.
			if (maxLabelWidth >= 0)
				ch.MaxLabelWidth = maxLabelWidth;
			f.Shapes.Add(ch);

			UpdateAlias(path, ch);
		}

		/// <summary>
		/// Adds an item to a color legend of a plot.
		/// </summary>
		public void AddColorLegendItem(string path, float x, float y,
			double value, string label, System.Drawing.Color lower, System.Drawing.Color upper)
		{
			if (Logging)
				LogDebug("AddColorLegendItem", FormatPath(path, x, y) 
					+ ", val=" + Format(value) + ", label=" + label + ", lower=" + lower.ToString()
					+ ", upper=" + upper.ToString());
			IFrame f = GetFrame(path);
			if (f == null)
				return;

			// add a new item (if the shape is still available):
			DColorLegendShape ch = f.Shapes[x, y] as DColorLegendShape;
			if (ch != null)
			{
				// Items are appended in call order, so the sequence of AddColorLegendItem calls
				// decides the legend order.
				ch.AddItem(new ColorLegendItem(value, label, lower, upper));
				UpdateAlias(path, ch);
			}
			else
                Logger.LogError(this, "AddColorLegendItem", "Shape not found: " + FormatPath(path, x, y), null);
		}


	}
}
