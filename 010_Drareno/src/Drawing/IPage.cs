using Drareno.Serialization;
using System.Drawing.Drawing2D;

namespace Drareno.Drawing
{
	/// <summary>
	/// Frame carrying paper, page and grid settings.
	/// </summary>
	public interface IPage : IFrame
	{
		PaperInfo PaperInfo { get; set; }

		PageInfo PageInfo { get; set; }

		GridInfo GridInfo { get; }

		IGridInfoProvider GridInfoProvider { get; set; }
	}
}
