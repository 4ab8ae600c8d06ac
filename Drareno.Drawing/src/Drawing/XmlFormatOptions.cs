/*
 * Flag set choosing which resource groups XML output includes; the flags combine with bitwise OR.
 */
using System;
using Drareno.Controls.Design;
using System.Drawing.Design;

namespace Drareno.Drawing
{
  /// <summary>
  /// Enum FormatOptions
  /// </summary>
  [Flags]
	[System.ComponentModel.Editor(typeof(Drareno.Controls.Design.XmlOptionsEditor),
		typeof(System.Drawing.Design.UITypeEditor))]
	public enum XmlFormatOptions
	{
		None = 0,
    
    IncludePens       = 0x00000001,
    IncludeBrushes    = 0x00000002,
    IncludeImages     = 0x00000004,
    IncludePlotAttribs = 0x00000008,
    IncludeDrawContext = 0x00000010,
    IncludePages       = 0x00000020,
    IncludeTemplate   = 0x00000040,

    /// <summary>
    /// 0x7f is the OR of all seven Include flags, 0x01 through 0x40.
    /// </summary>
    IncludeAll        = 0x0000007f,
    /// <summary>
    /// 0x01|0x02|0x08 = 0x0b: pens, brushes and plot attributes, but not images, draw context,
    /// pages or template.
    /// </summary>
    Default           = IncludePens | IncludeBrushes | IncludePlotAttribs
	}// end enum FormatOptions

}// end namespace Drareno.Drawing
