/*
 * Holds defaults for an application bar view: image-left layout, floating edge, horizontal
 * orientation and not kept on top.
 */
using System.Windows.Forms;
using Drareno.Forms;
using Drareno.Controls;

namespace Drareno.Applic {
	internal class ApplicBarProperties : ViewProperties {
		public LayoutStyle Style = LayoutStyle.ImageLeft;
		public AppBarEdges Edge = AppBarEdges.Float;
		public bool Horizontal = true;
		public bool OnTop = false;
	}
}
