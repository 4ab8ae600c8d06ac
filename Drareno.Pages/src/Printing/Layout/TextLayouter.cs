/*
 * Lays out RText entries by calling the inherited CreateFrame with the Txt_ prefix and filling the
 * frame it returns with one text shape; other entries go to the base layouter.
 */
using Drareno.Xml;
using Drareno.Xml.Formatter;
using Drareno.Xml.Formatter.Collections;
using Drareno.Alias;

using Drareno.Drawing;
using Drareno.Shapes;
using Drareno.Pages;

using Drareno.Printing.Data;
using Drareno.Plotting.Xml;
using Drareno.Services;

namespace Drareno.Printing.Layout {
	/// <summary>
	/// Summary description for TextLayout.
	/// </summary>
	internal class TextLayouter : FrameBaseLayouter {
		
		public TextLayouter(ReportLayouter layouter) : base(layouter, typeof(RText)) {
		}

		public override void Layout(REntry entry) {

			RText text = entry as RText;
			if (text == null) {
				base.Layout(entry);
			}
			else {
				LayoutText(text);
			}
		}

		private void LayoutText(RText item) {

			float descent;
			IFrame f = CreateFrame(item, "Txt_", out descent);
			
			if (f!=null) {
				// The shape starts at the frame's origin and stops the descent above its bottom;
				// for example, height 14 and descent 3 give a shape 11 high.
				DTextShape s = new DTextShape(0, 0, f.Width, f.Height-descent, item.Content);
				f.Shapes.Add(s);
			}
		}
	}
}
