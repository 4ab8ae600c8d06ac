/*
 * Read-only values for auto-scaling, scale factor, rotation, grid settings and a subject name.
 */
using Drareno.Drawing;

namespace Drareno.Controls
{
	public interface IPlotStatusBarSubject
	{
		bool AutoScale { get; }

		double ScaleFactor { get; }

		int Rotation { get; }

		GridInfo GridInfo { get; }

		string SubjectName { get; }
	}
}
