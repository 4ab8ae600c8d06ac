/*
 * A list of IScaledDrawable elements with a read-only Description. Its typed indexer hides IList's
 * object indexer, and property grids edit it with TableItemEditor.
 */
using Drareno.Collections.Design;
using Drareno.Drawing;
using System.ComponentModel;
using System.Drawing.Design;

namespace Drareno.Collections
{
	[Editor(typeof(TableItemEditor), typeof(UITypeEditor))]
	public interface ITableElementList : System.Collections.IList
	{
		new IScaledDrawable this[int index] { get; set; }

		string Description { get; }
	}
}
