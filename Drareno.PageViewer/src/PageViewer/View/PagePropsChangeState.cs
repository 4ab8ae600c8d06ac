/*
 * Declares the add-page callback signature and the three page-property change states.
 */
namespace Drareno.PageViewer.View
{
	using Drareno.Drawing;
	
	internal delegate void AddPageHandler(IPageRef p, XmlFormatOptions opt, bool dirty);
	
	internal enum PagePropsChangeState
	{
		Unchanged,
		Changed,
		ChangeOnConfirm		
	}
}
