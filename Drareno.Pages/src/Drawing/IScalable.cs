/*
 * A settable scale factor. ExpandableObjectConverter lets property grids show it as an expandable
 * node.
 */
using System.ComponentModel;

namespace Drareno.Drawing
{
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public interface IScalable
	{
		double ScaleFactor { get; set; }
	}
}
