using System;
using Drareno.Printing;
using Drareno.Printing.Data;
using Drareno.Pages;
using Drareno.Alias;

namespace Drareno.Printing.Layout
{
	// Layouts page break elements.
	class PageBreakLayouter : EntryLayouter
	{
		public PageBreakLayouter(ReportLayouter layouter) : base(layouter, typeof(RPageBreak))
		{
		}

		// Layouts the given entry according to Type.
		public override void Layout(REntry entry)
		{
			RPageBreak elt = entry as RPageBreak;
			// Entries that are not page breaks fall back to the base layout.
			if (elt == null) base.Layout(entry); // Problem
			else LayoutPageBreak(elt);
		}

		// Layouter an inner page break.
		void LayoutPageBreak(RPageBreak item)
		{
			// Each page break starts a new inner page in the owning layouter.
			_layouter.CreateInnerPage();
		}
	}
}
