/*
 * Adds plots to plot frames and configures what is drawn inside them: scaled lines, circles, texts
 * and numbers, section markers, axis scaling, and the distance and combined scale bars.
 * Frame-level commands resolve the frame by path and cast it to the interface they need.
 * Plot-level commands pick a plot through GetPlot2D or, for a single axis, GetPlotAxis, passing
 * along the path and the caller's x, y pair. A failed lookup or cast ends a command without
 * effect. The Add and Set commands then pass the path and the object they created or modified to
 * UpdateAlias.
 */
using System;
using System.Drawing;
using Drareno.Drawing;
using Drareno.Shapes;
using Drareno.Util;

namespace Drareno.Plotting.Model
{
	/// <summary>
	/// Plot-level commands layered on the frame commands of FrameHandler.
	/// </summary>
	public abstract class PlotHandler : FrameHandler
	{
		// Create 2D plot
		public void AddLinearPlot(string path, float x, float y, float w, float h, int aln, bool scaleEven, bool clip) 
		{
			RectF rc = new RectF(x, y, w, h);
			Align al = AlignedAttrib.ParseAlign(aln);
			if (Logging) LogDebug("AddLinearPlot", FormatPath(path) + ", rect=" + rc + 
				", aln=" + al + ", scaleEven=" + scaleEven + ", clip=" + clip);
			ILinearPlotFrame llf = GetFrame(path) as ILinearPlotFrame;
			if (llf == null) return;
			SizeF sz = llf.ClientSize;			
			// A width or height within epsilon of zero means the plot extends to the frame's
			// client area: with a client size of 200 x 100, x=20, y=10 and w=h=0, the plot becomes
			// 180 x 90.
			if (Drareno.Util.Math.LessEps(rc.Width)) rc.Width = sz.Width  - rc.X;
			if (Drareno.Util.Math.LessEps(rc.Height)) rc.Height = sz.Height - rc.Y;
			// Plots is indexed by the plot position, so a plot already at (x, y) is reconfigured
			// instead of a second one being created; the size fill-in above leaves X and Y
			// unchanged, so the lookup uses the requested position.
			LinearPlot plot = llf.Plots[rc.X, rc.Y] as LinearPlot;
			if (plot == null) plot = new LinearPlot();
			plot.X = rc.X;
			plot.Y = rc.Y;
			plot.Width = rc.Width;
			plot.Height = rc.Height;
			plot.ScaleEven = scaleEven;
			plot.Align = al;
			plot.Clip = clip;
			llf.Plots.Add(plot);
			// The alias receives the plot itself, not the frame.
			UpdateAlias(path, plot);
		}

		// Add polar diagram
		public void AddPolarPlot(string path, float x, float y, bool clip)
		{
			if (Logging) LogDebug("AddPolarPlot", FormatPlot(path, x, y) + ", clip=" + clip);
			IPolarPlotFrame ppf = GetFrame(path) as IPolarPlotFrame;
			if (ppf == null)  return;
			// As with linear plots, (x, y) selects an existing polar plot to update, and SetRad
			// stores the same pair on the new or reused plot.
			PolarPlot plot = ppf.Plots[x, y] as PolarPlot;
			if (plot == null) plot = new PolarPlot();
			plot.SetRad(x, y);
			plot.Clip = clip;
			ppf.Plots.Add(plot);
			UpdateAlias(path, plot);
		}

		// Set section markers frame
		public void SetFrameSecMark(string path, int begin, int end) 
		{
			if (Logging) LogDebug("SetFrameSecMark", FormatPath(path) + 
				", begin=" + begin + ", end=" + end);
			// Frame-wide markers need a frame that implements IPlotFrame2D; SetSecMark sets
			// markers on a single plot instead.
			IPlotFrame2D lpf = GetFrame(path) as IPlotFrame2D;
			if (lpf != null) 
			{
				lpf.SectionMarkers = new SectionMarkers(begin, end);
				UpdateAlias(path, lpf);
			}
		}

		// Instrumentation
		
		// Set section markers
		public void SetSecMark(string path, float x, float y, int begin, int end) 
		{
			if (Logging) LogDebug("SetSecMark", FormatPlot(path, x, y) + 
				", begin=" + begin + ", end=" + end);
			Plot2D plot = GetPlot2D(path, x, y);
			if (plot != null) 
			{
				plot.SectionMarkers = new SectionMarkers(begin, end);
				UpdateAlias(path, plot);
			}
		}

		
		// Add scaled line
		public void AddSLine(string path, float x, float y, string name, string pen, float x1, float y1, float x2, float y2) 
		{
			if (Logging) LogDebug("AddSLine", FormatCurve(path, x, y, name) + ", pen=" + pen + ", " + 
				FormatPoint(x1, y1) + " -> " + FormatPoint(x2, y2));
			Plot2D plot = GetPlot2D(path, x, y);
			if (plot != null) 
			{
				// The two end points build a DLine, which is stored under name in ScaledLines; the
				// alias then receives the line rather than the plot.
				DLine line = new DLine(new DPoint(x1, y1), new DPoint(x2, y2));
				line.Pen = GetPen(pen);
				plot.ScaledLines.Add(name, line);
				UpdateAlias(path, line);
			}
		}

		// Delete scaled line
		public void DelSLine(string path, float x, float y, string name) 
		{
			if (Logging) LogDebug("DelSLine", FormatCurve(path, x, y, name));
			Plot2D plot = GetPlot2D(path, x, y);
			if (plot != null)
			{
				// Deletion is by name only and does not update the alias; the same holds for the
				// other Del methods.
				plot.ScaledLines.Remove(name);
			}
		}

		// Add scaled circle
		public void AddSCircle(string path, float x, float y, string name, string pen, float x0, float y0, float rad) 
		{
			if (Logging) LogDebug("AddSCircle", FormatCurve(path, x, y, name) + ", pen=" + pen +
				 ", ctr=" + FormatPoint(x0, y0) + ", rad=" + Format((double)rad));
			Plot2D plot = GetPlot2D(path, x, y);
			if (plot != null) 
			{
				// The circle is defined by its centre (x0, y0) and radius rad, and is stored under
				// name in ScaledCircles.
				DCircle cc = new DCircle(x0, y0, rad);
				cc.Pen = GetPen(pen);
				plot.ScaledCircles.Add(name, cc);
				UpdateAlias(path, cc);
			}
		}

		// Delete scaled circle
		public void DelSCircle(string path, float x, float y, string name) 
		{
			if (Logging) LogDebug("DelSCircle", FormatCurve(path, x, y, name));
			Plot2D plot = GetPlot2D(path, x, y);
			if (plot != null) 
			{
				plot.ScaledCircles.Remove(name);
			}
		}

		// Add scaled text
		public void AddSText(string path, float x, float y, string name, 
			string text, float x0, float y0, float w0, float h0, float phi0, 
			string fnt, float fsz, string color, string style, int align) 
		{
			// Text goes into the rectangle x0, y0, w0, h0 rotated by phi0, with font, colour,
			// style and alignment parsed from their codes. Unlike in SetTextFldProp, empty strings
			// are passed on to the parsers and are not skipped.
			Align al = AlignedAttrib.ParseAlign(align);
			if (Logging) LogDebug("AddSText", FormatCurve(path, x, y, name) + ", txt=" + text +
				", rect=" + new RectF(x0, y0, w0, h0, phi0) + FormatTextAttrib(fnt, fsz, color, style, al)); 
			Plot2D plot = GetPlot2D(path, x, y);
			if (plot != null) 
			{
				DTextShape tt = new DTextShape(x0, y0, w0, h0, phi0, text);
				tt.Font      = GetFont(fnt, fsz);
				tt.TextColor = GetColor(color);
				tt.TextStyle = TextAttrib.ParseTextStyle(style);
				tt.Align     = al;			
				plot.ScaledLabels.Add(name, tt);
				UpdateAlias(path, tt);
			}
		}
		
		// Delete scaled text
		public void DelSText(string path, float x, float y, string name) 
		{
			if (Logging) LogDebug("DelSText", FormatCurve(path, x, y, name));
			Plot2D plot = GetPlot2D(path, x, y);
			if (plot != null) 
			{
				plot.ScaledLabels.Remove(name);
			}
			
		}

		// Add scaled number
		public void AddSNumber(string path, float x, float y, string name, 
			string text, float val,
			float x0, float y0, float w0, float h0, float phi0, 
			string fnt, float fsz, string color, string tstyle, int align,
			int nstyle, int digits, string unit) 
		{
			Align  al = AlignedAttrib.ParseAlign(align);
			NumberStyle nStyle  = (NumberStyle)nstyle;
			Quantity    unt = Quantity.ParseUnit(unit);
			if (Logging) LogDebug("AddSNumber", FormatCurve(path, x, y, name) + ", val=" + val + 						
				", rect=" + new RectF(x0, y0, w0, h0, phi0) + FormatTextAttrib(fnt, fsz, color, tstyle, al) +
				", " + FormatNumberAttrib(nStyle, digits, unt)); 
			Plot2D plot = GetPlot2D(path, x, y);
			if (plot == null) return;
			// Every number attribute is applied as given, with no DONT_CARE or negative-value
			// skipping as in SetNumFldProp. The shape joins ScaledLabels, the same collection that
			// AddSText uses.
			DNumberShape nn = new DNumberShape(x0, y0, w0, h0, phi0);
			nn.Text      = text;
			nn.Value     = val;
			nn.Font      = GetFont(fnt, fsz);
			nn.TextColor = GetColor(color);
			nn.TextStyle = TextAttrib.ParseTextStyle(tstyle);
			nn.Align     = al;			
			nn.NumberStyle = nStyle;
			nn.FractDigits = digits;
			nn.Unit        = unt.Unit;
			nn.Prefix      = unt.Prefix;
			UpdateAlias(path, nn);
			plot.ScaledLabels.Add(name, nn);
		}
		
		// Delete scaled number
		public void DelSNumber(string path, float x, float y, string name) 
		{
			// Numbers are kept in ScaledLabels next to texts, so removing one by name is the same
			// operation as removing a text.
			DelSText(path, x, y, name);
		}	

		// Set linear scale
		public void SetScale(string path, float x, float y, bool axis, 
			float m1, float m2, int mode) 
		{
			if (Logging) LogDebug("SetScale", FormatAxis(path, x, y, axis) + ", m1=" + m1 +
				", m2=" + m2 + ", mode=" + mode); 
			// axis selects which axis of the plot GetPlotAxis returns; mode is cast to ScaleMode
			// without a range check.
			PlotAxis plot = GetPlotAxis(path, x, y, axis);
			if (plot != null) 
			{
				plot.SetM(m1, m2);
				plot.ScaleMode = (ScaleMode)mode;
				UpdateAlias(path, plot);
			}
		}

		// Setting paper scaling of frame
		public void SetFramePaperScale(string path, bool axis, float pscale, 
			float mp, float mr) 
		{
			if (Logging) LogDebug("SetFramePaperScale", FormatPath(path) + 
				", axis=" + axis + ", pscale= " + pscale +
				", mp=" + mp + ", mr=" + mr); 
			// axis true targets the Y paper scale, which every IPlotFrame2D has. axis false
			// targets X, which only ILinearPlotFrame has, so for any other IPlotFrame2D a false
			// axis does nothing.
			IPlotFrame2D ipf = GetFrame(path) as IPlotFrame2D;
			if (ipf != null) 
			{
				// The attribute is built once, before the branch, so either axis receives the same
				// values.
				PaperScaleAttrib attrib = new PaperScaleAttrib(pscale, mp, mr);
				if (axis) 
				{
					ipf.YPScale = attrib;
					UpdateAlias(path, ipf);
				} 
				else 
				{
					ILinearPlotFrame lf = ipf as ILinearPlotFrame;
					if (lf != null)
					{
						lf.XPScale = attrib;
						UpdateAlias(path, lf);
					}
				}
			}
		}

		// Setting paper scaling of plot
		public void SetPaperScale(string path, float x, float y, bool axis, 
			float pscale, float mp, float mr) 
		{
			if (Logging) LogDebug("SetPaperScale", FormatAxis(path, x, y, axis) + ", pscale= " + pscale +
				", mp=" + mp + ", mr=" + mr); 
			PlotAxis plot = GetPlotAxis(path, x, y, axis);
			if (plot != null) 
			{
				// Same settings as SetFramePaperScale, but applied to one plot axis rather than to
				// the whole frame.
				plot.PScale = new PaperScaleAttrib(pscale, mp, mr);
				UpdateAlias(path, plot);
			}
		}

		// Create common frame scaling
		public void SetUnifyScale(string path, bool axis, 
			bool unify, float pos) 
		{
			if (Logging) LogDebug("SetUnifyScale", FormatPath(path) + 
				", axis=" + axis + ", unify= " + unify + ", pos=" + pos); 
			IPlotFrame2D ipf = GetFrame(path) as IPlotFrame2D;
			if (ipf != null) 
			{

				// Same axis rule as SetFramePaperScale: true sets YScale, and false sets XScale
				// only on linear plot frames, each time with a new ScaleAttrib holding unify and
				// pos.
				if (axis) 
				{
					ipf.YScale = new ScaleAttrib(unify, pos);
					UpdateAlias(path, ipf);
				}
				else 
				{
					ILinearPlotFrame lf = ipf as ILinearPlotFrame;
					if (lf != null)
					{
						lf.XScale = new ScaleAttrib(unify, pos);
						UpdateAlias(path, lf);
					}
				}
			}
		}

		// Set distance scale arrow
		public void SetScaleBar(string path, float x, float y, bool axis, 
			string pen, float atx, float aty, float val, float len) 
		{
			if (Logging) LogDebug("SetScaleBar", FormatAxis(path, x, y, axis) + ", pen= " + pen + 
				", at=(" + Format((double)atx) + ";" + Format((double)aty) + "), val=" + Format((double)val) +
				", len=" + Format((double)len));
			PlotAxis plot = GetPlotAxis(path, x, y, axis);
			if (plot != null) 
			{
				// The settings go onto the axis' Bar: val becomes Factor and len becomes
				// TickLength.
				BarAttrib bar = plot.Bar;
				bar.Pen = GetPen(pen);
				bar.X   = atx;
				bar.Y   = aty;
				bar.Factor = val;
				bar.TickLength = len;
				UpdateAlias(path, plot);
			}
		}
		
		// Set grouped arrow parameters
		public void SetCombiBar(string path, float x, float y, bool axis, 
			string pen, float atx, float aty, bool pscale, float factor,
			string unit, string text, float tickLen, int arrowMode) 
		{
			// factor and unit are combined into one Quantity up front, so the log and the bar show
			// the same parsed value.
			Quantity fact = Quantity.ParseUnit((double)factor, unit);
			
			if (Logging) LogDebug("SetCombiBar", FormatAxis(path, x, y, axis) + ", pen= " + pen + 
				", at=(" + Format((double)atx) + ";" + Format((double)aty) + "), pscale=" + pscale +
				", factor=" + fact + ", tickLen=" + Format((double)tickLen) +
				", arrow=" + (ArrowMode)arrowMode);
			PlotAxis plot = GetPlotAxis(path, x, y, axis);
			if (plot != null) 
			{
				// Here pscale is a flag stored as PaperScale, not the numeric paper scale of the
				// paper-scale commands; arrowMode is cast to ArrowMode without a check.
				CombiBar bar = plot.CombiBar;
				bar.Pen = GetPen(pen);
				bar.X   = atx;
				bar.Y   = aty;
				bar.PaperScale = pscale;
				bar.Factor = fact;
				bar.Text   = text;
				bar.TickLength = tickLen;
				bar.ArrowMode = (ArrowMode)arrowMode;
				UpdateAlias(path, plot);
			}			
		}
		
		// Set the inscription grouped arrow
		public void SetCombiLabel(string path, float x, float y, bool axis, 
			float atx, float aty, float phi, int align, string brush) 
		{
			Align  al = AlignedAttrib.ParseAlign(align);
			if (Logging) LogDebug("SetCombiLabel", FormatAxis(path, x, y, axis) + ", at=(" + Format((double)atx) 
				+ ";" + Format((double)aty) + "), phi=" + Format((double)phi) + ", aln=" + al + ", brush=" + brush); 
			PlotAxis plot = GetPlotAxis(path, x, y, axis);
			if (plot != null) 
			{
				// This changes the label that belongs to CombiBar.
				BarLabel label = plot.CombiBar.Label;
				// Only placement, rotation, alignment and background brush change here; the
				// label's font and number format are set by SetCombiProp.
				label.X = atx;
				label.Y = aty;
				label.Phi = phi;
				label.Align = al;
				label.Brush    = GetBrush(brush);
				UpdateAlias(path, plot);
			}			
		}		

		// Set the combined bar layout
		public void SetCombiProp(string path, float x, float y, bool axis, 
			string font, float fsz, string col, string tStyle, int nStyle, int digits) 
		{
			TextStyle txStyle = TextAttrib.ParseTextStyle(tStyle);
			if (Logging) LogDebug("SetCombiLabel", FormatAxis(path, x, y, axis) + ", text=(" + 
				font + ";" + Format((double)fsz) + "; " + col + "; " + txStyle +
				"), num=(" + (NumberStyle)nStyle + "; " + digits + ")"); 
			PlotAxis plot = GetPlotAxis(path, x, y, axis);
			if (plot != null) 
			{
				// Writes the text and number format of the same CombiBar label that SetCombiLabel
				// positions. Unlike SetNumFldProp, every value, digits included, is written
				// without skip checks.
				BarLabel label = plot.CombiBar.Label;
				label.Font        = GetFont(font, fsz);
				label.TextColor   = GetColor(col);
				label.TextStyle   = txStyle;
				label.NumberStyle = (NumberStyle)nStyle;
				label.FractDigits = digits;
				UpdateAlias(path, plot);
			}			
		}				
	}
}
