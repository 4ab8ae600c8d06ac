/*
 * Lays out RFrame entries for the report layouter and hands every other entry to the base class. A
 * frame without content first looks for content registered under its Id in the report pages. When
 * content is found there, it is laid out and the frame gets the current page number.
 */
using Drareno.Util;
using Drareno.Drawing;
using Drareno.Alias;
using Drareno.Printing.Data;


namespace Drareno.Printing.Layout
{
	internal class FrameLayouter : FrameBaseLayouter
	{
        public FrameLayouter(ReportLayouter layouter)
            : base(layouter, typeof(RFrame))
        {
        }

        public override void Layout(REntry entry)
        {
            RFrame frm = entry as RFrame;
            if (frm == null)
                base.Layout(entry);
            else
                LayoutFrame(frm);
        }

        #region LayoutFrame
        private void LayoutFrame(RFrame frm)
        {
            bool mustCreate = true;
            IFrame cont = frm.Content;
            if (cont == null) {
                cont = AliasUtil.LookupFirst(_layouter.ReportPages, frm.Id) as IFrame;
                // Nothing registered under the Id, so a new frame is created and stored on the
                // RFrame; mustCreate turns false, and this new frame is not laid out in this call.
                if (cont == null) {
                    float h;
                    cont = CreateFrame(frm, "Frm_", out h);
                    frm.Content = cont;
                    mustCreate = false;
                }
            }
            if (mustCreate) {
                base.LayoutFrame(cont);
                frm.PageNr = _layouter.CurrentPageNr;
            }
        }
        #endregion
	}
}
