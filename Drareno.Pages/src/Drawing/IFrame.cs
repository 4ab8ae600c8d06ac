/*
 * A bordered rectangle that belongs to a page and holds a typed shape collection. It raises change
 * and dispose events, carries Name, QdsName and a read-only FullName, and offers locking,
 * clipping, padding, spacing, edge coordinates and client size. Sync, and FindFrame for a path
 * string, complete the contract.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace Drareno.Drawing
{
	public interface IFrame : IBorderRect, IPageRef
	{
		event FrameEventHandler Changed;

		event FrameEventHandler Disposed;

		string Name { get; set; }

		string QdsName { get; set; }

		string FullName { get; }

		bool IsDisposed { get; }

		bool Locked { get; set; }

		bool Clip { get; set; }
		
		bool Grouped { get; }

		BorderMode BorderMode { get; set; }

		Padding Padding { get; }

		Spacing Spacing { get; }

		float Left { get; }

		float Right { get; }

		float Top { get; }

		float Bottom { get; }

		SizeF ClientSize { get; }

		new IShapeCollection Shapes { get; }

		IFullAlignable Attributes { get; set; }

		void Sync();

		IFrame FindFrame(string path);
	}
}
