using System;
using Drareno.Alias;
using Drareno.Drawing;
using Drareno.Printing.Data;
using Drareno.Services;
using Drareno.Xml;

namespace Drareno.Printing.Layout
{
    using Drareno.Collections;

    /// <summary>
    /// Layout für RComments. Bricht auch lange RComments an Rahmenenden um,
    /// wenn das entsprechende Verhalten eingestellt ist.
    /// Erzeugt neue Seiten, soweit notwendig.
    /// </summary>
    internal class CommentLayouter : EntryLayouter
    {
        /// <summary>
        /// ctor.
        /// </summary>
        /// <param name="layouter"></param>
        public CommentLayouter(ReportLayouter layouter) : base(layouter, typeof(RComment))
        {
        }

        /// <summary>
        /// Konkret auf sub class umwandeln, da es mehrere comment typen geben kann (RComment, RCommentUnformatted)
        /// </summary>
        /// <param name="entry"></param>
        public override void Layout(REntry entry)
        {
            RComment item = entry as RComment;
            if(item == null)
                base.Layout(entry);
            else
                LayoutComment(item);
        }

        private void LayoutComment(RComment item)
        {
            IFrame frame = _layouter.GetBodyFrame();
            // Nothing is laid out when there is no body frame.
            if(frame == null)
                return;
            IReportTemplate template = _layouter.Template;
            LayoutAttributes lat = _layouter.LayoutAttributes;
            IFrame cmtFrame = AliasUtil.LookupFirst(template, "Comment") as IFrame;
            if(cmtFrame != null)
            {
                // copy der table
                ITableFrame table = (ITableFrame)XmlFacade.Copy(cmtFrame);
                // Anzahl der Reihen im Comment-Frame festlegen
                table.Table.RowCount = item.Lines.Count;
                for(int i=0; i<item.Lines.Count; i++)
                {
                    // Later rows take the first row's formatting before their own aliases are
                    // inserted.
                    if(i > 0)
                        table.Table[i].Set(table.Table[0]);
                    AliasUtil.InsertAliases(table.Table[i], item.GetAliases(i));
                }

                // Position auf aktuelle Position im Frame (Body) stellen
                float yoff = _layouter.GetBottomOffset(frame);
                table.X = 0;
                table.Y = yoff;
                // Breite = Breite des Body-Frames
                table.Width = Math.Min(frame.ClientSize.Width, table.Width);
                // Höhe (entspricht den Zuständen im LayoutAttributes)
                table.Height = lat.LineHeight * table.Table.RowCount;
                table.Name = "Cmt_" + _layouter.Workpiece.GetEntryIndex(item);
                // jetzt noch in die richtige seite stecken / teilen, falls es reinpasst
                if(yoff + table.Height <= frame.Height)
                    frame.Shapes.Add(table);
                else
                {
                    int rows = 0;
                    while(rows < table.Table.RowCount)
                    {
                        // Splitting is done only when it is enabled or the page is fresh;
                        // otherwise the whole comment moves to a new page.
                        if((lat.SplitTables || yoff == 0))
                        {
                            // nun passt es rein
                            int can = (int)((frame.Height - yoff) / lat.LineHeight);
                            // At least one row per piece, so a fresh page always makes progress.
                            can = Math.Max(can, 1);
                            // wenn 1, dann nur zeilen abschlagen, wenn ein ordentlicher (>1) neuer frame entsteht
                            // oder eine neue seite genommen wird
                            if(can > 1 || yoff == 0)
                            {
                                ITableFrame ntb = (ITableFrame)XmlFacade.Copy(cmtFrame);
                                ntb.Table.RowCount = can;
                                int to = 0;
                                while(to < can && rows < table.Table.RowCount)
                                    ntb.Table[to++].Set(table.Table[rows++]);
                                // Trimmed to the rows actually copied when the last piece is
                                // short.
                                ntb.Table.RowCount = to;
                                ntb.X = 0;
                                ntb.Y = yoff;
                                ntb.Height = lat.LineHeight * to;
                                ntb.Name = "Txt_" + _layouter.Workpiece.GetEntryIndex(item);
                                frame.Shapes.Add(ntb);
                                // restliche reihen: sind keine mehr übrig -> raus hier
                                if(rows >= table.Table.RowCount)
                                    break;
                            }
                        }
                        // Each pass that does not finish opens a new page and starts at its bottom
                        // offset.
                        _layouter.CreateInnerPage();
                        frame = _layouter.GetBodyFrame();
                        if(frame == null)
                            return;
                        yoff = _layouter.GetBottomOffset(frame);
                    }
                }
            }
            else
                Logger.LogWarning(this, "LayoutComment", "'Comment'-Frame not found in Template");
        }
    }
}
