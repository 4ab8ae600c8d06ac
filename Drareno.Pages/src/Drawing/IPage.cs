using System.Drawing.Drawing2D;

namespace Drareno.Drawing
{
	/// <summary>
	/// Frame carrying paper, page and grid settings; every page is also stored as a file or an
	/// archive entry.
	/// </summary>
	public interface IPage : IFrame, IStorable, IStorableRef
	{
		PaperInfo PaperInfo { get; set; }

		PageInfo PageInfo { get; set; }

		GridInfo GridInfo { get; }

		IGridInfoProvider GridInfoProvider { get; set; }
	}
}
