/*
 * Narrows IList with an indexer typed as ColorLegendItem, so callers reading by index get typed
 * items.
 */
using System.Collections;
using Drareno.Drawing;

namespace Drareno.Shapes {
	//	============================================================================

	public interface IColorLegendItemList : IList {
		ColorLegendItem this [int i] { get; set; }
	}
}
