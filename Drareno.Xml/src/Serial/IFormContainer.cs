/*
 * Exposes the Windows Forms forms an implementer holds, as an array.
 */
using System.Windows.Forms;

namespace Drareno.Serial
{
	public interface IFormContainer
	{
		Form[] Forms { get; }
	}
}
