namespace Drareno.Controls.Design
{
	/// <summary>
	/// Panel for editing IPoint collection.
	/// </summary>
	internal class PointCollectionPanel : ShapeCollectionPanelBase
	{
		/// <summary>
		/// Offers the point types.
		/// </summary>
		protected override ShapeComboBase CreateCombo() {
			return new PointCombo();
		}
	}
}
