namespace Drareno.PrintViewer.View
{
	using Drareno.Drawing;
	using Drareno.Printing;

	internal delegate void AddReportHandler(IReport r, XmlFormatOptions opt, bool dirty);

	/// <summary>
	/// Whether report properties changed, and if so whether saving waits for confirmation.
	/// </summary>
	internal enum PropsChangeState
	{
		Unchanged,
		Changed,
		ChangeOnConfirm
	}
}
