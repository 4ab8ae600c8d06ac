/*
 * Places each RRecord entry of a report on the current body frame as a filled-in copy of a
 * template frame, and hands other entry types to the base layouter. The record's ^Z field names
 * the template frame. The record's aliases are inserted into the copy, which is stacked below the
 * body's existing content.
 */
using Drareno.Services;
using Drareno.Xml;
using Drareno.Drawing;
using Drareno.Pages;

using Drareno.Printing;
using Drareno.Printing.Data;

using Drareno.Alias;

namespace Drareno.Printing.Layout {
	/// <summary>
	/// Summary description for RecordLayouter.
	/// </summary>
	internal class RecordLayouter : EntryLayouter {

		public RecordLayouter(ReportLayouter layouter) : base(layouter, typeof(RRecord)) {  
		}

		public override void Layout(REntry entry) {
			

			RRecord record = entry as RRecord;
			if (record==null) {
				base.Layout(entry);
			}
			else {
				LayoutRecord(record);
			}
			
		}

		private void LayoutRecord(RRecord item) {

			IFrame body = _layouter.GetBodyFrame();
			// Without a body frame the record is dropped silently; a missing ^Z field or template
			// frame drops it with a warning.
			if (body==null) return;
		
			IReportTemplate template = _layouter.Template;
			LayoutAttributes lAttrib = _layouter.LayoutAttributes;
			RField  framename  = item.LookupField("^Z");
			if (framename == null) {

				Logger.LogWarning(this, "LayoutRecord",
					"Field \"^Z\" (Frame Name) not found in Record");
						return;
			}
			IFrame frmpat = AliasUtil.LookupFirst(template, framename.Value) as IFrame;
			if (frmpat == null) {
				Logger.LogWarning(this, "LayoutRecord",
					"'" + framename.Value + "'-Frame not found in Template");
				return;
			}
		
			// Aliases go into the object returned by Copy, and only that object is added to the
			// body, never frmpat itself.
			IFrame frame = (IFrame)Drareno.Xml.XmlFacade.Copy(frmpat);
			AliasUtil.InsertAliases(frame, item.GetAliases());

			// Placed under the body's content, on a new inner page when it does not fit.
			float y = _layouter.GetBottomOffset(body);
			// Example: body height 270, bottom offset 250 and frame height 30 give 280 > 270, so a
			// new page is made and y is read again there; no second fit check follows.
			if (y + frame.Height > body.Height) {
				_layouter.CreateInnerPage();
				body = _layouter.GetBodyFrame();
				if (body == null) return;
				y = _layouter.GetBottomOffset(body);
			}
			frame.X = 0;
			frame.Y = y;
			body.Shapes.Add(frame);
			// PageNr is read after any page break, so it names the page the frame was added to.
			item.PageNr = _layouter.CurrentPageNr;
		}
	}
}
