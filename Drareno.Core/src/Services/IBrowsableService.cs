using System.Drawing;

namespace Drareno.Services
{
	/// <summary>
	/// A service that shows itself with a name and an image.
	/// </summary>
	public interface IBrowsableService
	{
		string Name { get; }
		Image Image { get; }
	}
}
