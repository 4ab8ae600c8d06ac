/*
 * Declares a callback type that takes a single IPage and returns nothing.
 */
namespace Drareno.PageViewer
{
	using System.Drawing.Imaging;
	using System.Drawing.Printing;
	using System.Windows.Forms;
	using Drareno;
	using Drareno.Controls;
	using Drareno.Drawing;
	using Drareno.Printer;
	using Drareno.Plotting;
	using Drareno.PageViewer.View;

	internal delegate void PageDelegate(IPage p);
}
