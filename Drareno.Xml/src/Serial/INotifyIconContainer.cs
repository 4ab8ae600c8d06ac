/*
 * Exposes a single Windows Forms NotifyIcon held by an implementer.
 */
using System.Windows.Forms;

namespace Drareno.Serial
{
	public interface INotifyIconContainer
	{
		NotifyIcon  NotifyIcon { get; }
	}
}
