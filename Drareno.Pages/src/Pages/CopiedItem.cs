/*
 * Keeps the result of XmlFacade.Copy on a table item, taken once at construction and then only
 * read.
 */
using Drareno.Xml;

namespace Drareno.Pages
{
	class CopiedItem
	{
		Drareno.Collections.TableItem _item;

		public CopiedItem(Drareno.Collections.TableItem item)
		{
			// The as cast leaves _item null when Copy returns something that is not a TableItem.
			_item = XmlFacade.Copy(item) as Drareno.Collections.TableItem;
		}
		public Drareno.Collections.TableItem Item { get {return _item; } }
	}
}
