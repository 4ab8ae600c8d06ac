/*
 * Two concrete dialogs that differ only in the panel they create for the shared base dialog to
 * host: shapes for one, points for the other.
 */
using System.Windows.Forms;
using Drareno.Applic;
using Drareno.Drawing;

namespace Drareno.Controls.Design
{
	class ShapeCollectionDialog : ShapeCollectionDialogBase
	{
		protected override ShapeCollectionPanelBase CreatePanel ()
		{
			return new ShapeCollectionPanel ();
		}
	}
	
	class PointCollectionDialog : ShapeCollectionDialogBase
	{
		protected override ShapeCollectionPanelBase CreatePanel ()
		{
			return new PointCollectionPanel ();
			
		}
	}
}
