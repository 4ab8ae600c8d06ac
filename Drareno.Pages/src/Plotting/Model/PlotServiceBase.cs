/*
 * Resolves textual frame paths into model objects (pages, frames, plots, axes, ticks, curves,
 * point collections and legends) for a derived plot service that stores the pages. Each getter has
 * a string overload that parses into a FramePath and a FramePath overload that does the work.
 * Plain paths are walked from the page returned by PlotService._instance, and each deeper getter
 * builds on the one above it: plot, then axis, then tick; plot, then curve, then points or legend.
 * Reference paths skip the walk and go to ResolveAlias. A failed lookup logs a warning and returns
 * null rather than throwing, and the Format helpers build the bracketed locations used in those
 * warnings.
 */
using System;
using System.Collections;

using Drareno.Util;
using Drareno.Drawing;
using Drareno.Alias;
using Drareno.Pages;
using Drareno.Services;
using Drareno.Services.Common;

namespace Drareno.Plotting.Model
{
#pragma warning disable CS0436

	/// <summary>
	/// Derived classes own page storage and numbering through the abstract members; everything else
	/// here is lookup built on GetPage.
	/// </summary>
	public abstract class PlotServiceBase : PServiceBase
	{
		// Functions
		public abstract void AddPage(int pageNr, IPage page);
		public abstract void DelPage(int pageNr);
		public abstract int GeneratePageNumber();
		protected abstract IPage GetPage(int pageNr);
		protected abstract int GetPageNr(int pageNr);

		// Properties
		protected abstract ICollection Pages
		{
			get;
		}

		/// <summary>
		/// Returns without change when target, the path's alias or its page is null.
		/// </summary>
		protected void UpdateAlias(string path, IAlias target)
		{
			// Find and save the alias
			FramePath fpath = new FramePath(path);
			string alias = fpath.Alias;
			IPage page = PlotService._instance.GetPage(fpath.PageNr);

			if((target == null) || (alias == null) || (page == null))
				return;

			// Only assign alias if it is unique
			IAlias duplicate = AliasUtil.LookupFirst(page, alias);
			if(Logging && (duplicate != null) && (duplicate != target))
			{
				LogDebug("UpdateAlias", "Ambiguous AliasKey: '" + alias + "'");
			}

			target.AliasKey = alias;
		}

		/// <summary>
		/// Looks up fpath.Reference on the page from this instance's GetPage(int) and returns null
		/// when the page is missing. Callers cast with "as", so a match of the wrong type also
		/// comes back as null.
		/// </summary>
		private IAlias ResolveAlias(FramePath fpath)
		{
			IAlias ret = null;

			// Resolve Alias
			IPage page = GetPage(fpath.PageNr);
			if(page != null)
			{
				ret = AliasUtil.LookupFirst(page, fpath.Reference);
				if(Logging) LogDebug("ResolveAlias", "Resolved '" + fpath.Reference + "' to: '" + ret + "'");
			}

			return ret;
		}


		/// <summary>
		/// Access to Controls
		/// </summary>
		protected DrawContext GetPageDrawContext(int pnr)
		{
			IPage page = GetPage(pnr);
			// Null when the page number is unknown.
			return (page != null) ? page.DrawContext : null;
		}

		protected IPage GetPage(string path)
		{
			return GetPage(new FramePath(path));
		}

		/// <summary>
		/// Access to the Model.
		/// </summary>
		protected IPage GetPage(FramePath fpath)
		{
			// Unlike GetPage(int), a miss here is logged as a warning.
			IPage page = PlotService._instance.GetPage(fpath.PageNr);

			if(page == null)
				Logger.LogWarning(this, "GetPage", "Page not found: #" + fpath.PageNr);

			return page;
		}

		protected IFrame GetFrame(string path)
		{
			return GetFrame(new FramePath(path));
		}

		/// <summary>
		/// Access to the Model.
		/// </summary>
		protected IFrame GetFrame(FramePath fpath)
		{
			// Starts at the page and descends one FindFrame per name, stopping once a step returns
			// null. For Frames ["a","b"] this is page.FindFrame("a").FindFrame("b"); an empty list
			// returns the page itself.
			if(!fpath.IsReference)
			{
				IFrame frame = PlotService._instance.GetPage(fpath.PageNr);
				IList list = fpath.Frames;

				for(int i = 0; (frame != null) && (i < list.Count); i++)
					frame = frame.FindFrame((string)list[i]);
		
				if(frame == null)
					Logger.LogWarning(this, "GetFrame", "Frame not found: '" + fpath + "'");

				return frame;
			}

			return ResolveAlias(fpath) as IFrame;
		}


		// Returns the parent frame of the last element in path 
		protected IFrame GetParentFrame(string path, out string last)
		{
			return GetParentFrame(new FramePath(path), out last);
		}

		/// <summary>
		/// Returns the frame that should hold the last path element and passes that element's name
		/// out through last.
		/// </summary>
		protected IFrame GetParentFrame(FramePath fpath, out string last)
		{
			if(!fpath.IsReference)
			{
				IFrame frame = PlotService._instance.GetPage(fpath.PageNr);
				IList list = fpath.Frames;

				if(list.Count > 0)
				{
					// Walks every name except the last. For Frames ["a","b"] it returns frame "a"
					// with last = "b"; no warning is logged here if the walk fails.
					for(int i = 0; (frame != null) && (i < list.Count - 1); i++)
						frame = frame.FindFrame((string)list[i]);
					
					last = (string)list[list.Count - 1];
				}
				else
				{
					// With no frame names, the page acts as the parent and its own name is passed
					// out.
					if(frame != null)
						last = frame.Name;
					else
					{
						last = null;
						Logger.LogWarning(this, "GetParentFrame", "Parent Frame not found: '" + fpath + "'");
					}
				}

				return frame;
			}
			else
			{
				IFrame frame = ResolveAlias(fpath) as IFrame;

				// For a reference, the resolved alias is the parent and the first frame name is
				// the child, so at least one name must follow the reference.
				if((frame != null) && (fpath.Frames.Count > 0))
				{
					last = (string)fpath.Frames[0];
				}
				else
				{
					Logger.LogWarning(this, "GetParentFrame", "Missing Child Name: '" + fpath + "'");
					last = null;
					frame = null;
				}

				return frame;
			}
		}

		protected Plot2D GetPlot2D(string path, float x, float y)
		{
			return GetPlot2D(new FramePath(path), x, y);
		}

		protected Plot2D GetPlot2D(FramePath fpath, float x, float y)
		{
			// Find Plot2D
			if(!fpath.IsReference)
			{
				PlotFrame pf = GetFrame(fpath) as PlotFrame;
				Plot2D p = null;
				// Plots are indexed by the x and y coordinates of the plot within the frame.
				if(pf != null)
					p = pf.Plots[x, y] as Plot2D;

				if(p == null)
					Logger.LogWarning(this, "GetPlot2D", "Plot not found: " + FormatPlot(fpath.Token, x, y));

				return p;
			}

			return ResolveAlias(fpath) as Plot2D;
		}


		protected PlotAxis GetPlotAxis(string path, float x, float y, bool axis)
		{
			return GetPlotAxis(new FramePath(path), x, y, axis);
		}

		protected PlotAxis GetPlotAxis(FramePath fpath, float x, float y, bool axis)
		{
			// Find Axis
			if(!fpath.IsReference)
			{
				Plot2D plot = GetPlot2D(fpath, x, y);
				if(plot == null)
					return null;
	
				// true selects the Y axis and false the X axis, matching FormatAxis.
				return axis ? plot.YAxis : plot.XAxis;
			}

			return ResolveAlias(fpath) as PlotAxis;
		}

		protected Tick GetTick(string path, float x, float y, bool axis, int ord)
		{
			return GetTick(new FramePath(path), x, y, axis, ord);
		}

		protected Tick GetTick(FramePath fpath, float x, float y, bool axis, int ord)
		{
			// Find tick
			if(!fpath.IsReference)
			{
				PlotAxis a = GetPlotAxis(fpath, x, y, axis);
				if(a == null)
					return null;

				// Maps ord 1..3 to slots 0..2 and wraps 4 back to 0. Because C# % keeps the sign
				// of the dividend, an ord of 0 or less gives a negative index.
				int index = (ord - 1) % 3;

				// Creates the tick on first access, so this path returns a tick whenever the axis
				// exists and also fills that axis slot as a side effect.
				if(a.Ticks[index] == null)
				{
					a.Ticks[index] = new Tick();
				}

				return a.Ticks[index];
			}

			return ResolveAlias(fpath) as Tick;
		}

		protected PlotCurve GetPlotCurve2D(string path, float x, float y, string name)
		{
			return GetPlotCurve2D(new FramePath(path), x, y, name);
		}

		protected PlotCurve GetPlotCurve2D(FramePath fpath, float x, float y, string name)
		{
			// Find Curve
			if(!fpath.IsReference)
			{
				Plot2D plot = GetPlot2D(fpath, x, y);
				if(plot == null)
					return null;


				// No warning is logged here; the point and legend getters log a missing curve
				// themselves.
				return plot.Curves[name];
			}

			return ResolveAlias(fpath) as PlotCurve;
		}

		protected PlotPointCollection GetPlotPointCollection(string path, float x, float y, string name)
		{
			return GetPlotPointCollection(new FramePath(path), x, y, name);
		}

		protected PlotPointCollection GetPlotPointCollection(FramePath fpath, float x, float y, string name)
		{
			// Find PointCollection
			if(!fpath.IsReference)
			{
				PlotCurve pc = GetPlotCurve2D(fpath, x, y, name);

				if(pc == null)
				{
					Logger.LogWarning(this, "GetPlotPointCollection", "Curve not found: " + FormatCurve(fpath.Token, x, y, name));
				}

				return (pc != null) ? pc.Points : null;
			}

			return ResolveAlias(fpath) as PlotPointCollection;
		}

		protected PlotShiftedCurve GetShiftedCurve2D(string path, float x, float y, string name)
		{
			return GetShiftedCurve2D(new FramePath(path), x, y, name);
		}

		protected PlotShiftedCurve GetShiftedCurve2D(FramePath fpath, float x, float y, string name)
		{
			// Find Curve
			if(!fpath.IsReference)
			{
				Plot2D plot = GetPlot2D(fpath, x, y);
				if(plot == null)
					return null;


				return plot.ShiftedCurves[name];
			}

			return ResolveAlias(fpath) as PlotShiftedCurve;
		}

		protected Legend GetLegend(string path, float x, float y, string name, float lgd)
		{
			return GetLegend(new FramePath(path), x, y, name, lgd);
		}

		protected Legend GetLegend(FramePath fpath, float x, float y, string name, float lgd)
		{
			// Find Legend
			if(!fpath.IsReference)
			{
				PlotCurve pc = GetPlotCurve2D(fpath, x, y, name);
				if(pc == null)
				{
					Logger.LogWarning(this, "GetLegend", "Curve not found: " + FormatCurve(fpath.Token, x, y, name));
					return null;
				}

				// Legends on a curve are indexed by a float key.
				Legend l = pc.Legends[lgd];
				if(l == null)
				{
					Logger.LogWarning(this, "GetLegend", "Legend not found: " + FormatLegend(fpath.Token, x, y, name, lgd));
				}

				return l;
			}

			return ResolveAlias(fpath) as Legend;
		}

		protected string FormatTable(string path, int row, int col)
		{
			// The @-strings keep "\r" as a literal backslash and letter, so path "p", row 2, col 3
			// gives "[p\r=2;c=3]".
			return "[" + path.ToString() + @"\r=" + row + @";c=" + col + "]";
		}


		protected string FormatPlot(string path, float x, float y)
		{
			return "[" + path.ToString() + @"\x=" + Format(x) + @";y=" + Format(y) + "]";
		}

		protected string FormatAxis(string path, float x, float y, bool ax)
		{
			return "[" + path.ToString() + @"\x=" + Format(x) + @";y=" + Format(y) + (ax ? @"\Y-Axis" : @"\X-Axis") + "]";
		}

		protected string FormatTick(string path, float x, float y, bool ax, int ord)
		{
			// Example: ax = true, ord = 2 appends "\Y-Axis\ord=2" after the coordinates.
			return "[" + path.ToString() + @"\x=" + Format(x) + @";y=" + Format(y) + 
				(ax ? @"\Y-Axis" : @"\X-Axis") + @"\ord=" + ord + "]";
		}

		protected string FormatCurve(string path, float x, float y, string name)
		{
			return "[" + path.ToString() + @"\x=" + Format(x) + @";y=" + Format(y) + @"\crv=" + name + "]";
		}

		protected string FormatLegend(string path, float x, float y, string name, float lgd)
		{
			return "[" + path.ToString() + @"\x=" + Format(x) + @";y=" + Format(y) + @"\crv=" + name + @"\lgd=" + Format(lgd) + "]";
		}


		/// <summary>
		/// Uses the derived GetPage(int) and does nothing, without logging, when the page is
		/// missing.
		/// </summary>
		protected void SyncPage(int pageNr)
		{
			IPage page = GetPage(pageNr);

			if(page != null)
				page.Sync();
		}
	}
#pragma warning restore CS0436
}
