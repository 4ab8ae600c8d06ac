using System.Drawing;
using System.Windows.Forms;

namespace Drareno.Services
{
	/// <summary>
	/// A service with a window of its own.
	/// </summary>
	public interface IApplication : IService, IBrowsableService
	{
		Form View { get; }
		ViewState ViewState { get; set; }
		Image LoadImage();
	}
}
