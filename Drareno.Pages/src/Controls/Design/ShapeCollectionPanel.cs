namespace Drareno.Controls.Design
{
	/// <summary>
	/// Panel for editing IDrawable collection.
	/// </summary>
	internal class ShapeCollectionPanel : ShapeCollectionPanelBase
	{
		/// <summary>
		/// Offers the drawable shape types.
		/// </summary>
		protected override ShapeComboBase CreateCombo() {
			return new ShapeCombo();
		}
	}
}
