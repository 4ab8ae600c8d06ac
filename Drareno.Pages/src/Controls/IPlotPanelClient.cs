/*
 * A contract for reading and setting double buffering and for receiving the zoom scale and mouse
 * coordinates with a blocking flag.
 */
namespace Drareno.Controls
{
	public interface IPlotPanelClient
	{
		bool DoubleBuffer { get; }

		void SetDoubleBuffer(bool value);

		void UpdateZoomStatus(double scale);

		void UpdateMouseStatus(double x, double y, bool blocking);
	}
}
