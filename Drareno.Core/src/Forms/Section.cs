using System.Drawing;
using System.Windows.Forms;

namespace Drareno.Forms
{
	/// <summary>
	/// Which side of a split the secondary section takes: Near is top or left, Far bottom or
	/// right.
	/// </summary>
	public enum SecAlign
	{
		Near,
		Far
	}

	/// <summary>
	/// Persisted state of a section (marker).
	/// </summary>
	public interface SectionProps
	{
	}

	/// <summary>
	/// A node of the dockable layout tree: a split of two sections or a leaf holding one pane.
	/// </summary>
	public interface Section
	{
		ScrollableControl.DockPaddingEdges DockPadding { get; }
		bool Visible { get; set; }
		Size ClientSize { get; set; }
		bool VisibleInParent { get; }
		bool EnableDocking { set; }
		SectionProps SectionProps { get; set; }
		DockStyle Dock { get; set; }
		void UpdateSize(SizeF size);
		void Init();
	}
}
