/*
 * Holds a page viewer's settings as public fields set to defaults, such as a top-docked tool bar,
 * automatic scaling, double buffering, five recent files and a repaint timeout of 250; each
 * instance gets its own layout, draw context and ruler objects.
 */
using System.Windows.Forms;
using Drareno.Applic;
using Drareno.Controls;
using Drareno.Drawing;


namespace Drareno.Services.Common
{
	/// <summary>
	/// Settings of a page viewer.
	/// </summary>
	public abstract class PViewerProperties : ViewProperties
	{
		public SourceLayoutProperties Layout = new SourceLayoutProperties();
		public XmlFormatOptions Options = XmlFormatOptions.Default;
		public DrawContext DrawContext = new DrawContext(true, null);
		public RulerInfo RulerInfo = new RulerInfo();
		public System.Drawing.Rectangle DialogBounds = System.Drawing.Rectangle.Empty;
		public System.Drawing.Rectangle AliasBounds = System.Drawing.Rectangle.Empty;
		/// <summary>
		/// The list fields start as empty arrays rather than null, so code reading them can loop
		/// without a null check.
		/// </summary>
		public string[] AliasFilters = new string[0];
		public string AliasDir = "";
		public int[] ToolBarStatus = new int[0];
		public DockStyle ToolBarDock = DockStyle.Top;
		public ScaleMode ScaleMode = ScaleMode.AutoScale;
		public bool AlwaysOnTop = false;
		public bool DoubleBuffer = true;
		public int OpenFilter = 0;
		public string PageDir = "";
		public int MruLength = 5;
		public int MenuLength = 25;
		public int RepaintTimeout = 250;
		public string[] RecentFiles = new string[0];
		public string PrinterName = "";

		/// <summary>Constructs the default settings.</summary>
		public PViewerProperties()
		{
		}
	}
}
