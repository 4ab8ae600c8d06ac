/*
 * A page that additionally carries settable layout attributes.
 */
using Drareno.Drawing;
using System.Drawing.Design;

namespace Drareno.Drawing
{
	public interface IReportTemplate : IPage
	{
		LayoutAttributes LayoutAttributes { get; set; }
	}
}
