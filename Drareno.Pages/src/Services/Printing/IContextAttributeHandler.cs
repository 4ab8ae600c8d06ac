/*
 * Sets per-handle context attributes for printing, such as title, watermark, page grid, shadow and
 * mode switches, plus a reset and a debug log level.
 */
namespace Drareno.Services.Printing {
	//	============================================================================

	public interface IContextAttributeHandler {
    	/// <summary>
    	/// Takes only a handle, so a reset applies to one context.
    	/// </summary>
    	void ResetContextAttribs(string handle);

		/// <summary>
		/// The only member without a handle, so the log level is not tied to any one context.
		/// </summary>
		void LogDebug(int logLevel);

		void SetDesignMode(string handle, bool mode);
		void EnableBackground(string handle, bool mode);
		void EnablePostscript(string handle, bool mode);

		void SetPaperOffset(string handle, float x, float y);
    
		void SetTitle(string handle, int flags, float margin, string text, 
                      string font, float fsz, string col, string style, int align);

		void SetWatermark(string handle, string text, string font, float fsz, string col, string style, int align);

		void SetShadowBrush(string handle, string brush);

		/// <summary>
		/// Minor and major spacings are floats, and the metric flag is passed alongside them.
		/// </summary>
		void SetPageGrid(string handle, string pen, float minor, float major, bool metric);

		void SetTextStyleAttribs(string handle, string hatchStyle, float relOffset, float penWidth);
	}
}
