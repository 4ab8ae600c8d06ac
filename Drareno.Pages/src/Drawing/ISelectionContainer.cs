/*
 * Operations on the current selection: copy it out as an object, paste an object back, delete,
 * insert, select inside a rectangle and handle a key. All but CopySelected return bool.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Drareno.Drawing
{
	public interface ISelectionContainer
    {
        object CopySelected();

        bool PasteSelected(object selected);

        bool DeleteSelected(bool shift);

        bool InsertSelected();

        bool HandleSelectInRect(RectangleF rect);

        bool HandleKey(Keys key);
    }
}
