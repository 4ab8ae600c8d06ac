/*
 * Handles plot commands that change only a page's drawing context: reset, design mode, background,
 * PostScript, paper offset, title, watermark, shadow brush, page grid, text style and HPGL
 * options. Each command writes a debug log entry when Logging is on. All except the reset then
 * look up the page's draw context with GetPageDrawContext and pass the arguments unchanged to an
 * inherited overload of the same name that takes the context. The reset instead fetches the page
 * with GetPage and skips the call when no page is found.
 */
using Drareno.Drawing;


namespace Drareno.Plotting.Model
{
	// --- fundamental plot commands that affect the drawing context only ------

	public abstract class ContextAttributeHandler : TableHandler
	{
		public void ResetContextAttribs(int page)
		{
			// The guard means the log string is built only when logging is enabled.
			if (Logging) {
				LogDebug("ResetContextAttributes", "#"+page);
			}

			IPage pg = GetPage(page);

			// A page number with no page makes this call do nothing.
			if (pg != null) {
				pg.DrawContext.Reset();
			}
		}

		public void SetDesignMode(int page, bool mode)
		{
			if (Logging) {
				LogDebug("SetDesignMode", "#"+page+", mode="+mode);
			}
			SetDesignMode(GetPageDrawContext(page), mode);
		}

		public void EnableBackground(int page, bool mode)
		{
			if (Logging) {
				LogDebug("EnableBackground", "#"+page+", mode="+mode);
			}
			EnableBackground(GetPageDrawContext(page), mode);
		}

		public void EnablePostscript(int page, bool mode)
		{
			if (Logging) {
				// The log text marks the request as ignored, but the flag is still passed to the
				// context overload below.
				LogDebug("EnablePostscript", "#"+page+", mode="+mode+": IGNORED!");
			}
			EnablePostscript(GetPageDrawContext(page), mode);
		}

		public void SetPaperOffset(int page, float x, float y)
		{
			if (Logging) {
				LogDebug("SetPaperOffset", "#"+page+", x="+Format(x)+", y="+Format(y));
			}
			SetPaperOffset(GetPageDrawContext(page), x, y);
		}

		public
		void SetTitle(
			int page,
			int flags, float margin,
			string text,
			string font, float fsz, string col, string style, int align
		) {
			if (Logging) {
				LogDebug(
					"SetTitle",
					"#"+page+", flags="+flags.ToString("x")+", margin="+Format(margin)+
						", text="+text+"; "+FormatTextAttrib(font, fsz, col, style, align)
				);
			}
			// The title arguments reach the context overload in the order received; only the page
			// number is turned into a draw context.
			SetTitle(
				GetPageDrawContext(page),
				flags, margin, 
				text,
				font, fsz, col, style, align
			);
		}

		public
		void SetWatermark(
			int page,
			string text,
			string font, float fsz, string col, string style, int align
		) {
			if (Logging) {
				LogDebug(
					"SetWatermark",
					"#"+page+", text="+text+"; "+
					FormatTextAttrib(font, fsz, col, style, align)
				);
			}
			SetWatermark(
				GetPageDrawContext(page),
				text,
				font, fsz, col, style, align
			);
		}

		public void SetShadowBrush(int page, string brush)
		{
			if (Logging) {
				LogDebug("SetShadowBrush", "#"+page+", brush="+brush);
			}
			SetShadowBrush(GetPageDrawContext(page), brush);
		}

		public
		void SetPageGrid(
			int page,
			string pen, float minor, float major, bool metric
		) {
			if (Logging) {
				LogDebug(
					"SetPageGrid",
					"#"+page+", pen="+pen+", minor="+Format(minor)+", major="+
						Format(major)+", metric="+metric
				);
			}
			
			// Minor and major grid spacing are forwarded unchanged, as is the metric flag.
			SetPageGrid(GetPageDrawContext(page), pen, minor, major, metric);
		}

		public
		void SetTextStyleAttribs(
			int   page,
			string hatchStyle, float relOffset, float penWidth
		) {
			if (Logging) {
				LogDebug(
					"SetTextStyleAttribs",
					"#"+page+", hatch="+hatchStyle+", relOffs="+Format(relOffset)+
						", penWidth="+Format(penWidth)
				);
			}

			SetTextStyleAttribs(
				GetPageDrawContext(page),
				hatchStyle, relOffset, penWidth
			);
		}

		public void IgnoreColorsHpgl(int page, bool mode)
		{
			if (Logging) {
				LogDebug("IgnoreColorsHpgl", "#"+page+", mode="+mode);
			}

			// Like the other HPGL option below, this changes only the page's draw context.
			IgnoreColorsHpgl(GetPageDrawContext(page), mode);
		}

		public void AdjustFontHpgl(int page, string name, int relSize)
		{
			if (Logging) {
				LogDebug(
					"AdjustFontHpgl", "#"+page+", fontName="+name+", relSize="+relSize
				);
			}

			AdjustFontHpgl(GetPageDrawContext(page), name, relSize);
		}
	} // class ContextAttributeHandler
} // namespace Drareno.Plotting.Model
