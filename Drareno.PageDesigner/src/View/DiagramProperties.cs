/*
 * Holds the settings for one diagram view: the view, a scale factor and XML format options. Set
 * copies them from another instance, and both Page and Storable come from the view's page.
 */
using Drareno.Drawing;
using Drareno.Pages.Design;

namespace Drareno.PageDesign.View {
	public class DiagramProperties : IPageRef, IStorableRef {
		public DPageControl View;
		public double       ScaleFactor;
		internal XmlFormatOptions FormatOptions = XmlFormatOptions.None;
		public DiagramProperties() {
			Set(null);
		}
		public IPage Page {
			get {
				// View must be assigned before this is read, because the constructor leaves it
				// null.
				return View.Page;
			}
		}
		public IStorable Storable {
			get {
				return View.Page;
			}
		}
		/// <summary>
		/// A null argument resets to defaults: no view, scale 1.0, and brief XML format.
		/// </summary>
		public void Set(DiagramProperties props) {
			if(props != null) {
				View          = props.View;
				ScaleFactor   = props.ScaleFactor;
				FormatOptions = props.FormatOptions;
			} else {
				View          = null;
				ScaleFactor   = 1.0;
				FormatOptions = XmlFormatOptions.None;
			}
		}
	}
}
