/*
 * Exposes the Windows Forms controls an implementer holds, as an array.
 */
using System.Windows.Forms;

namespace Drareno.Serial
{
	public interface IControlContainer
	{
		Control[] ContainedControls { get; }
	}
}
