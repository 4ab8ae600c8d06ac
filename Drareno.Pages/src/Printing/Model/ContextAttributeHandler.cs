using System.Windows.Forms;
using Drareno.Services;
using Drareno.Printing.Data;
using Drareno.Printing;
using Drareno.Drawing;
using Drareno.Alias;
using Drareno.Pages;
using Drareno.Util;

namespace Drareno.Printing.Model
{
	/// <summary>
	/// Provides API functions to control drawing contexts.
	/// </summary>
	public abstract class ContextAttributeHandler : PrintServiceBase
	{
		public void ResetContextAttribs(string handle)
		{
			// Unknown handles are ignored silently here.
			if (Logging)
				LogDebug("ResetContextAttribs", "handle="+handle);

			IReport r = GetReport(handle);
			if (r != null)
				r.DrawContext.Reset();
		}

		/// <summary>
		/// Sets design mode of report identified by handle to given mode.
		/// </summary>
		public void SetDesignMode(string handle, bool mode)
		{
			if (Logging)
				LogDebug("SetDesignMode", "handle="+handle+"; mode="+mode);

			// The handle is resolved per call; a missing report gives a null context to the
			// overload.
			SetDesignMode(GetReportDrawContext(handle), mode);
		}

		/// <summary>
		/// Sets background enable flag of report identified by handle
		/// to given mode.
		/// </summary>
		public void EnableBackground(string handle, bool mode)
		{
			if (Logging)
				LogDebug("EnableBackground", "handle="+handle+"; mode="+mode);

			EnableBackground(GetReportDrawContext(handle), mode);
		}

		/// <summary>
		/// Sets postscript enable flag of report identified by handle
		/// to given mode.
		/// </summary>
		public void EnablePostscript(string handle, bool mode)
		{
			if (Logging)
				LogDebug("EnablePostscript", "handle="+handle+"; mode="+mode+": IGNORED!");

			EnablePostscript(GetReportDrawContext(handle), mode);
		}

		/// <summary>
		/// Sets x- and y-offset to given value.
		/// </summary>
		public void SetPaperOffset(string handle, float x, float y)
		{
			if (Logging)
				LogDebug("SetPaperOffset", "handle="+handle+"; x="+Format(x)+"; y="+Format(y));

			SetPaperOffset(GetReportDrawContext(handle), x, y);
		}

		/// <summary>
		/// Set title text parameters.
		/// </summary>
		public void SetTitle(string handle, int flags, float margin,
			string text, string font, float fsz, string col, string style, int align)
		{
			if (Logging)
				LogDebug("SetTitle", "handle="+handle+"; flags=0x"+flags.ToString("x")+
					"; margin="+Format(margin)+"; text="+text+"; "+
					FormatTextAttrib(font, fsz, col, style, align));

			SetTitle(GetReportDrawContext(handle), flags, margin,
				text, font, fsz, col, style, align);
		}

		/// <summary>
		/// Sets watermark text parameters.
		/// </summary>
		public void SetWatermark(string handle, string text,
			string font, float fsz, string col, string style, int align)
		{
			if (Logging)
				LogDebug("SetWatermark", "handle="+handle+"; text="+text+"; "+
					FormatTextAttrib(font, fsz, col, style, align));

			SetWatermark(GetReportDrawContext(handle), text,
				font, fsz, col, style, align);
		}

		/// <summary>
		/// Selects background shadow brush and parameters in given report.
		/// Uses brush resource named by setting brush.
		/// </summary>
		public void SetShadowBrush(string handle, string brush)
		{
			if (Logging)
				LogDebug("SetShadowBrush", "handle="+handle+"; brush="+brush);

			SetShadowBrush(GetReportDrawContext(handle), brush);
		}

		/// <summary>
		/// Configures the page grid of report identified by handle.
		/// </summary>
		public void SetPageGrid(string handle, string pen, float minor, float major, bool metric)
		{
			if (Logging)
				LogDebug("SetPageGrid", "handle="+handle+"; pen="+pen+"; minor="+Format(minor)+
					"; major="+Format(major)+"; metric="+metric);

			SetPageGrid(GetReportDrawContext(handle), pen, minor, major, metric);
		}

		/// <summary>
		/// Sets the textual attribute of report identified by handle to given parameters.
		/// </summary>
		public void SetTextStyleAttribs(string handle,
			string hatchStyle, float relOffset, float penWidth)
		{
			if (Logging)
				LogDebug("SetTextStyleAttribs", "handle="+handle+"; style="+hatchStyle+
					"; offset="+Format(relOffset)+"; penWidth="+Format(penWidth));

			SetTextStyleAttribs(GetReportDrawContext(handle),
				hatchStyle, relOffset, penWidth);
		}
	}
}
