/*
 * Declares a callback signature that takes one IReport and returns nothing.
 */
namespace Drareno.PrintViewer
{
	using Drareno.Printing;

	internal delegate void ReportDelegate(IReport r);
}
