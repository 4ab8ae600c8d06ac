using System;
using System.Drawing;
using System.Drawing.Drawing2D;

using Drareno.Drawing;
using Drareno.Shapes;
using Drareno.Util;


namespace Drareno.Pages
{
  /// <summary>
  /// A Utility for drawing frames
  /// </summary>
  internal class FrameDrawUtil
  {
    /// <summary>
    /// The inch value, when we need it
    /// </summary>
    private static readonly float INCH = 25.4F;

    /// <summary>
    /// The string format for page title drawing
    /// </summary>
    private static StringFormat STR_FORM =
      new StringFormat();

    // the brush for selected objects
    public static readonly HatchBrush SelectedBrush = new HatchBrush
      (HatchStyle.LightUpwardDiagonal, Color.LightGray, Color.DimGray);

    // the brush for marked objects
    public static readonly HatchBrush MarkedBrush = new HatchBrush
      (HatchStyle.Trellis, Color.LightYellow, Color.Black);

    // the pen for selected objects
    public static readonly Pen SelectedPen = new Pen(SelectedBrush, 0.25F);

    /// <summary>
    /// Static constructor
    /// </summary>
    static FrameDrawUtil()
    {
      // set alignment
      STR_FORM.Alignment = StringAlignment.Near;
      // Page title text is drawn left-aligned and centred vertically.
      STR_FORM.LineAlignment = StringAlignment.Center;
    }
    #region All drawing, except draw internals!
    /// <summary>
    /// Plot the grid, if required
    /// </summary>
    /// <param name="g">The drawing context</param>
    /// <param name="dc">The draw context</param>
    /// <param name="page">The page</param>
    internal static void DrawPageBackground(IGraphics g, DrawContext dc, IPage page)
    {
      // get the pend to use
      Pen pen = dc.GetPen("Page.Grid.Pen");

      // Without a grid pen nothing is drawn, neither grid nor alignment lines.
      if (pen != null)
      {
        // get base style
        float psize = PenContainer.GetPenWidth(pen);

        // get minor size
        float g0s = dc.GetFloat("Page.Grid.Minor.Size");
        int g0t = dc.GetInt("Page.Grid.Minor.Style");

        float g1s = dc.GetFloat("Page.Grid.Major.Size");
        int g1t = dc.GetInt("Page.Grid.Major.Style");

        // if not metric, the sizes are given in inch
        if (!dc.GetBool("Page.Grid.Metric"))
        {
          // 25.4 mm per inch, e.g. 0.5 inch becomes 12.7 mm.
          g0s *= INCH;
          g1s *= INCH;
        }

        // should we draw additional alignment lines?
        bool drawAlignment = true;

        // A positive size enables that grid; zero or a negative size turns it off.
        if (g0s > 0)
        {
          drawAlignment = false;

          // plot it
          PenContainer.SetPenWidth(pen, psize);
          DrawGrid(g, pen, page, g0s, g0t);
        }

        if (g1s > 0)
        {
          drawAlignment = false;

          // The major grid is drawn with twice the base pen width.
          PenContainer.SetPenWidth(pen, psize + psize);
          DrawGrid(g, pen, page, g1s, g1t);
        }
        // if no grid, check for alignment and overall grid size
        if (drawAlignment && (page.GridInfo != null))
        {
          // ALIGNMENT
          bool showalign = dc.GetBool("Design.ShowAlignGrid", false);
          // Alignment lines appear only when neither grid was drawn and the design option is on.
          float spacing = page.GridInfo.OverallGridSize;

          if (showalign && (spacing > 0))
          {
            // Width 0 draws the thinnest possible line at any scale.
            PenContainer.SetPenWidth(pen, 0.0F);

            for (float y = 0.0F; y <= page.Height; y += spacing)
              g.DrawLine(pen, 0.0F, y, page.Width, y);

            for (float x = 0.0F; x <= page.Width; x += spacing)
              g.DrawLine(pen, x, 0.0F, x, page.Height);
          }
        }

        // restore pen
        PenContainer.SetPenWidth(pen, psize);
      }
    }
    /// <summary>
    /// Draw a grid type
    /// </summary>
    /// <param name="g">The graphics context</param>
    /// <param name="pen">The pen to draw with</param>
    /// <param name="page">The page</param>
    /// <param name="incr">The increment</param>
    /// <param name="style">The style, less than zero means that we want a grid, otherwise
    /// we assume a 'spaced with holes' style, meaning that for every 'style' lines we
    /// assume a hole. For 1, this gives the complete frame, for 2 it's just a cross, 
    /// for 3 it's 5 crossing points, for 4 it's also the complete frame, since we don't
    /// start with a hole</param>
    private static void DrawGrid(IGraphics g, Pen pen, IPage page, float incr, int style)
    {
      // the bounding coordinates
      float right, bottom, left, top;

      // draw a grid
      if (style < 0)
      {
        // The lines are cut at the last whole multiple of incr, so they do not run past the final
        // crossing line.
        right = page.Left + (float)System.Math.Floor((page.Right - page.Left) / incr) * incr;
        bottom = page.Top + (float)System.Math.Floor((page.Bottom - page.Top) / incr) * incr;

        // draw the horizontal lines
        for (top = page.Top; top <= page.Bottom; top += incr)
          g.DrawLine(pen, page.Left, top, right, top);

        // draw the vertical lines
        for (left = page.Left; left <= page.Right; left += incr)
          g.DrawLine(pen, left, page.Top, left, bottom);
      }
      else
      {
        // x and y count columns and rows so that every style-th crossing gets a cross.
        int x = 0, y;
        // draw dot for crossings
        SolidBrush sb = new SolidBrush(pen.Color);

        // walk the columns
        for (left = page.Left; left <= page.Right; left += incr)
        {
          // for every vertical line, restart
          y = 0;
          // horizontal dots
          for (top = page.Top; top <= page.Bottom; top += incr)
          {
            // style and iteratrors
            if ((style > 0) && (x % style == 0) && (y % style == 0))
            {
              // A zero style never draws crosses and gives only dots.
              g.DrawLine(pen, left - 1, top, left + 1, top);
              g.DrawLine(pen, left, top - 1, left, top + 1);
            }
            else
              g.FillEllipse(sb, left - 0.25F, top - 0.25F, 0.5F, 0.5F);
            y++;
          }
          x++;
        }
        // dispose it again
        sb.Dispose();
      }
    }
    /// <summary>
    /// Plot the page. is not clipped.
    /// </summary>
    /// <param name="g">The graphics context</param>
    /// <param name="dc">The graphics context</param>
    /// <param name="page">The page</param>
    internal static void DrawPageForeground(IGraphics g, DrawContext dc, IPage page)
    {
      TextAttrib txt = dc["Page.Watermark"] as TextAttrib;

      // draw water mark
      // get it
      if (txt != null && txt.Text != null && txt.Text.Length > 0)
      {
        // create a shape for this
        RectangleF bnd = page.PaperInfo.OuterBounds;
        // The watermark runs along the page diagonal from the bottom-left corner, with the
        // diagonal's angle and length.
        float tang = (float)Drareno.Util.Math.Atan2(bnd.Height, bnd.Width);
        float dist = (float)System.Math.Sqrt(bnd.Width * bnd.Width + bnd.Height * bnd.Height);

        DTextShape dts = new DTextShape(0, bnd.Height, dist, 0, tang, txt);

        dts.Draw(g, dc);
      }
      // get it
      TextAttrib pg = dc["Page.Title.Attrib"] as TextAttrib;

      // draw page title?
      if (pg != null)
      {
        // The margin is removed from both sides, so the title box is smaller by twice the margin.
        float m = dc.GetFloat("Page.Title.Margin"), m2 = m + m;

        RectangleF bnd = page.PaperInfo.OuterBounds;
        DTextShape dts = new DTextShape(m, m, bnd.Width - m2, bnd.Height - m2, 0.0F, pg);

        string name = page.DefaultFileName;
        string user = page.PageInfo.UserName;
        string mach = page.PageInfo.MachineName;
        string cdat = page.PageInfo.CreationTime;

        // file-name, date, size
        if (dc.GetBool("Page.Title.ShowFileName") && NotEmpty(name))
          dts.Text = Append(dts.Text, "File: \"" + name + "\"");

        if (dc.GetBool("Page.Title.ShowUserName") && NotEmpty(user))
          dts.Text = Append(dts.Text, "User: " + user);

        if (dc.GetBool("Page.Title.ShowMachineName") && NotEmpty(mach))
          dts.Text = Append(dts.Text, "Machine: " + mach);

        if (dc.GetBool("Page.Title.ShowDate") && NotEmpty(cdat))
          dts.Text = Append(dts.Text, "Date: " + cdat);

        dts.Draw(g, dc);
      }
    }
    /// <summary>
    /// Append an entry to the title
    /// </summary>
    /// <param name="t">The title to which we append 'a'</param>
    /// <param name="a">The entry</param>
    /// <returns>The title + the entry</returns>
    private static string Append(string t, string a)
    {
      // Entries are joined with "; ", and the first entry gets no separator. A null title throws
      // here.
      if (t.Length > 0)
        t += "; ";
      return t + a;
    }
    /// <summary>
    /// Check whether the string is not empty
    /// </summary>
    /// <param name="s">The string</param>
    /// <returns>bool indicating that the string is not empty</returns>
    private static bool NotEmpty(string s)
    {
      return s != null && s.Length > 0;
    }
    #endregion
    /// <summary>
    /// The utility class
    /// </summary>
    private FrameDrawUtil()
    {
    }
  }
}
