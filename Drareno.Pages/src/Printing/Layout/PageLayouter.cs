/*
 * Lays out RPage entries and passes any other entry to the base layouter. Each page gets a new
 * container page that holds its content in slot 0, and the page also gets the layouter's current
 * page number and its aliases.
 */
using Drareno.Drawing;
using Drareno.Printing.Data;
using Drareno.Alias;

namespace Drareno.Printing.Layout
{
  internal class PageLayouter : EntryLayouter
  {
    public PageLayouter(ReportLayouter layouter) : base(layouter, typeof(RPage))
    {
    }
    public override void Layout(REntry entry)
    {
      RPage rpage = entry as RPage;

      if (rpage == null) {
        base.Layout(entry);
        return;
      }
      LayoutPage(rpage);
    }
    private void LayoutPage(RPage page)
    {
      IContainerPage outPage = _layouter.CreateContainerPage();

      outPage[0] = page.Content;
      page.PageNr = _layouter.CurrentPageNr;
      AliasUtil.InsertAliases(outPage, page.GetAliases());
    }
  }
}
