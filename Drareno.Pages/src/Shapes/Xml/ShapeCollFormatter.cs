/*
 * Registers FrameShapeCollection with the list XML handling inherited from IListFormatter, adding
 * no formatting of its own.
 */
using Drareno.Xml;
using Drareno.Xml.Formatter.Collections;
using Drareno.Pages;

namespace Drareno.Shapes.Xml {


	/// <summary>
	/// Summary description for ShapeCollectionFormatter.
	/// </summary>
	public class ShapeCollFormatter : IListFormatter {

		public ShapeCollFormatter() {
			this.SetType(typeof(FrameShapeCollection));
		}
	}
}
