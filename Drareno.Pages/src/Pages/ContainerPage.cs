/*
 * Arranges up to nine pages as tiles in a grid on one container page, scaling each to fit its cell
 * and turning it a quarter turn when that fits it larger. Pages sit in a fixed array of slots and
 * enter or leave through the indexer, Add or Remove, which link each child's draw context and
 * change event to the container. UpdateLayout picks rows and columns from PageCount in design
 * mode, or from the highest filled slot in add mode, and from the paper orientation. GetScale,
 * GetRotationAngle, AppendTransform, GetLayoutArea and DrawForeground each recompute the same cell
 * geometry and fit choice, so they must be changed together. A selection request stored by
 * SetSelectionHandler is acted on during the next DrawForeground.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

using Drareno.Pages.Design;
using Drareno.Drawing;
using Drareno.Alias;

namespace Drareno.Pages
{
  /// <summary>
  /// Tile several pages into one container page.
  /// </summary>
  [DefaultProperty("Pages")]
  public class ContainerPage : PageBase, IContainerPage
  {
    /// <summary>
    /// Slots in row-major grid order (row = index / cols, col = index % cols); a null entry is an
    /// empty slot.
    /// </summary>
    private PageWrapper[]         _pages;
    /// <summary>
    /// Pending selection set by SetSelectionHandler and read while drawing; null when there is
    /// none.
    /// </summary>
    private SelectionContext      _selected;
    /// <summary>
    /// Design-mode page count, clamped to 0..9; zero means add mode, where the layout follows the
    /// filled slots.
    /// </summary>
    private int       _count;
    /// <summary>
    /// Grid size written only by UpdateLayout and used as the divisor for cell width and height
    /// everywhere.
    /// </summary>
    private int       _rows, _cols;
    /// <summary>
    /// When a page is turned, true gives -90 degrees and false gives +90.
    /// </summary>
    private bool      _rotate;

    // Don't ever change this value. The design has only 'expanded' buttons for 9.
    public static readonly int MaxPageCount = 9;

    public ContainerPage ()
      : base ()
    {
      Init ();
    }

    public ContainerPage (int pnr)
      : base (pnr)
    {
      Init ();
    }

    public ContainerPage (int pnr, PaperInfo paper)
      : base (pnr, paper)
    {
      Init ();
    }

    private void Init ()
    {
      _pages = new PageWrapper[MaxPageCount];
      _count = 0;
      _rotate = true;
      PaperInfo.AllMargins = 0;
      PageCount = 0; // nr #pages in add mode.
    }

    /// <summary>
    /// The index wraps modulo 9, so -1 addresses slot 8 and 10 addresses slot 1; the setter
    /// detaches any old occupant first, and assigning null just empties the slot.
    /// </summary>
    public IPage this[int index] {
      get {
        return _pages[NormIndex (index)]?.Page;
      }
      set {
        int n = NormIndex (index);
        RemovePage (n);
        AddPage (n, value);
      }
    }

    [Browsable(false)]
    public IPage[] PageArray {
      get {
        // A new array of all nine slots, with null for empty ones, so callers cannot alter the
        // slots through it.
        IPage[] p = new IPage[_pages.Length];
        for (int i = 0; i < _pages.Length; i++) {
          PageWrapper pw = _pages[i];
          p[i] = pw != null ? pw.Page : null;
        }
        return p;
      }
    }

    internal string[] PageNames {
      get {
        // Empty slots give an empty string, so the result always has nine entries.
        string[] p = new string[_pages.Length];
        for (int i = 0; i < _pages.Length; i++) {
          PageWrapper pw = _pages[i];
          p[i] = (pw != null) ? pw.Page.DefaultFileName : "";
        }
        return p;
      }
    }

    [Category("Pages"),
     TypeConverter (typeof (PageWrapperArrayConverter))]
    public PageWrapper[] Pages {
      get { return _pages; }
    }

    [Category("Pages")]
    public int PageCount {
      get { return _count; }
      set {
        // For example 12 becomes 9 and -3 becomes 0; the layout is rebuilt and listeners are told
        // only when the clamped value really differs.
        int v = Math.Max (Math.Min (value, MaxPageCount), 0);
        if (_count != v) {
          _count = v;
          InvalidateLayout ();
        }
      }
    }

    [Category("Pages")]
    public bool RotateLeft {
      get { return _rotate; }
      set {
        if (_rotate != value) {
          _rotate = value;
          // The direction only affects transforms, not the grid, so no relayout is needed.
          FireFrameChangedEvent (FrameEventOpCode.FrameChanged, this);
        }
      }
    }

    internal Size LayoutSize {
      // Width carries the column count and height the row count.
      get { return new Size (_cols, _rows); }
    }

    public override void ClearSelectionState ()
    {
      base.ClearSelectionState();
      foreach (PageWrapper page in _pages) {
        if (page != null)
          page.Page.ClearSelectionState ();
      }
    }

    private int NormIndex (int index)
    {
      // C# remainder keeps the sign, so -1 % 9 is -1, and adding 9 gives slot 8.
      int n = index % MaxPageCount;
      if (n < 0)
        n += MaxPageCount;
      return n;
    }

    private void AddPage (int index, IPage page)
    {
      // The child's draw context is cleared and chained to the container's, and its Changed event
      // is forwarded; in add mode the grid is rebuilt afterwards, since the highest filled slot
      // may have moved.
      if (page != null) {
        page.DrawContext.Clear ();
        page.DrawContext.Parent = DrawContext;
        page.Changed += OnContainedPageChanged;
        page.Parent = this;
      }
      // An empty slot stays null, so it doesn't count in the add-mode grid.
      _pages[index] = page != null ? new PageWrapper (page) : null;
      // nr #pages in Add mode.
      if (PageCount < 1)
        InvalidateLayout ();
    }

    private void RemovePage (int index)
    {
      // Undoes each link AddPage made, so a removed page no longer reports to or draws through
      // this container.
      PageWrapper pw = _pages[index];
      if (pw != null) {
        IPage page = pw.Page;
        if (page != null) {
          page.DrawContext.Reset ();
          page.DrawContext.Parent = null;
          page.Changed -= OnContainedPageChanged;
          page.Parent = null;
        }
      }
      _pages[index] = null;
      // nr #pages in Add mode.
      if (PageCount < 1)
        InvalidateLayout ();
    }

    // Add Mode

    public bool Add (IPage page)
    {
      // Fills the first empty slot; a null page or a full array returns false without changing
      // anything.
      for (int i = 0; i < _pages.Length && page != null; i++) {
        if (_pages[i] == null) {
          AddPage (i, page);
          return true;
        }
      }
      return false;
    }

    public bool Remove (IPage page)
    {
      // Matches by reference and removes only the first slot holding that page.
      for (int i = 0; i < _pages.Length && page != null; i++) {
        if (_pages[i] != null && _pages[i].Page == page) {
          RemovePage (i);
          return true;
        }
      }
      return false;
    }

    private void OnContainedPageChanged (object source, FrameEventArgs args)
    {
      // Raises the container's FrameChanged with the child as the source, or null if the sender
      // isn't an IFrame.
      FireFrameChangedEvent (FrameEventOpCode.FrameChanged, source as IFrame);
    }

    protected override void OnPaperInfoChanged ()
    {
      // The grid is rebuilt before the base handler runs, since orientation decides rows versus
      // columns.
      InvalidateLayout ();
      base.OnPaperInfoChanged ();
    }

    private void InvalidateLayout ()
    {
      UpdateLayout ();
      FireFrameChangedEvent (FrameEventOpCode.FrameChanged, this);
    }

    internal void UpdateLayout ()
    {
      // to handle deserialization...
      if (_pages == null)
        return;
      // find out rows and cloumns.

      int cnt = _count; // #pages in Design mode.
      // Add mode counts up to the highest filled slot, not the number filled: with slots 0 and 5
      // filled, cnt is 6, giving a 2x3 grid in portrait so slot 5 still gets a cell.
      if (cnt < 1) {    // #pages in Add mode.
        for (int i = 0; i < _pages.Length; i++) {
          if (_pages[i] != null)
            cnt = (i+1);
        }
      }
      // Portrait paper stacks cells vertically and landscape horizontally; 5 and 6 share a 2x3
      // grid and 7 and 8 a 2x4, leaving cells empty, and 0 or 1 gives a single cell.
      switch (cnt) {
        case 2:
          if (PaperInfo.Portrait) {
            _cols = 1;
            _rows = 2;
          } else {
            _cols = 2;
            _rows = 1;
          }
          break;
        case 3:
          if (PaperInfo.Portrait) {
            _cols = 1;
            _rows = 3;
          } else {
            _cols = 3;
            _rows = 1;
          }
          break;
        case 4:
          _cols = 2;
          _rows = 2;
          break;
        case 5:
        case 6:
          if (PaperInfo.Portrait) {
            _cols = 2;
            _rows = 3;
          } else {
            _cols = 3;
            _rows = 2;
          }
          break;
        case 7:
        case 8:
          if (PaperInfo.Portrait) {
            _cols = 2;
            _rows = 4;
          } else {
            _cols = 4;
            _rows = 2;
          }
          break;
        case 9:
          _cols = 3;
          _rows = 3;
          break;
        default:
          _rows = _cols = 1;
          break;
      }
    }

    // Called from ControlObject at runtime.
    public float GetScale (IPage page) 
    {
      // A page not in any slot gets 1. Otherwise sF is the fit upright and sF1 the fit with width
      // and height swapped; the larger wins. Example: a 200x100 cell and a 100x200 page give sF =
      // min(2, 0.5) = 0.5 and sF1 = min(1, 1) = 1, so the scale is 1.
      float scale = 1f;
      int index = -1;

      for (int i = 0; index < 0 && i < _pages.Length; i++) {
        if (_pages[i] != null && _pages[i].Page == page)
          index = i;
      }

      if (index >= 0) {
        float w = this.ClientWidth  / _cols;
        float h = this.ClientHeight / _rows;

        float px = this.Padding.X;
        float py = this.Padding.Y;
        float portW = w - px;
        float portH = h - py;

        float sX = portW / page.Width;
        float sY = portH / page.Height;
        float sF = Math.Min (sX, sY);

        float sX1 = portW / page.Height;
        float sY1 = portH / page.Width;
        float sF1 = Math.Min (sX1, sY1);

        if (sF > sF1)
          scale = sF;
        else
          scale = sF1;
      }
      return scale;
    }

    // Called from ControlObject at runtime.
    public float GetRotationAngle (IPage page) 
    {
      // Makes the same choice as GetScale: 0 when the upright fit is strictly larger, otherwise
      // -90 or 90 depending on RotateLeft; a tie picks rotation.
      float angle = 0f;
      int index = -1;

      if (page != null) {
        for (int i = 0; index < 0 && i < _pages.Length; i++) {
          if (_pages[i] != null && _pages[i].Page == page)
            index = i;
        }
      }
      if (index >= 0) {
        float w = this.ClientWidth  / _cols;
        float h = this.ClientHeight / _rows;

        float px = this.Padding.X;
        float py = this.Padding.Y;

        // With 3 columns, index 4 gives row 1, col 1, so the cell starts at x = w + px/2,
        // y = h + py/2.
        int row = (index / _cols);
        int col = (index % _cols);

        float x = col * w + px / 2f;
        float y = row * h + py / 2f;

        float portW = w - px;
        float portH = h - py;

        float sX = portW / page.Width;
        float sY = portH / page.Height;
        float sF = Math.Min (sX, sY);

        float sX1 = portW / page.Height;
        float sY1 = portH / page.Width;
        float sF1 = Math.Min (sX1, sY1);

        if (sF > sF1) {
          // no rotation. Though the angle is zero, there could be extra translation.
        } else {
          if (_rotate)
            angle = -90;
          else
            angle = 90;
        }
      }
      return angle;
    }
    public void AppendTransform (IShape shape, Matrix m) 
    {
      // Matrix operations default to prepend order, so page points are scaled first, then shifted
      // for centering, then rotated, and finally moved to the cell origin, matching
      // DrawForeground.
      int index = -1;
      IPage page = shape as IPage;

      if (page != null) {
        for (int i = 0; index < 0 && i < _pages.Length; i++) {
          if (_pages[i] != null && _pages[i].Page == page)
            index = i;
        }
      }
      if (index >= 0) {
        float w = this.ClientWidth  / _cols;
        float h = this.ClientHeight / _rows;

        float px = this.Padding.X;
        float py = this.Padding.Y;

        int row = (index / _cols);
        int col = (index % _cols);

        float x = col * w + px / 2f;
        float y = row * h + py / 2f;

        float portW = w - px;
        float portH = h - py;

        // position (0,0)  -> (x,y)
        m.Translate (x, y);

        // portW / portH hold for all cases.
        // <portW,0.0> == w - padding
        // <0,portH>   == h - padding

        float sX = portW / page.Width;
        float sY = portH / page.Height;
        float sF = Math.Min(sX,sY);

        float sX1 = portW / page.Height;
        float sY1 = portH / page.Width;
        float sF1 = Math.Min(sX1,sY1);

        if (sF > sF1) {
          // No rotation, but this time use sF for both axises.
          // Use the pictures width & height
          m.Translate (page.Width * (sX-sF)/2, page.Height * (sY-sF)/2);
          m.Scale (sF, sF);
        } else {
          // After a quarter turn the page's width runs along the cell's height, so the centering
          // uses the swapped ratios sY1 and sX1.
          if (_rotate) {
            // rotate counter-clockwise
            m.Rotate(-90);
            // translate: 
            // sX1, sY1 are used for both axises to scale.
            // use the picture and portrait sizes.
            m.Translate (page.Width * (sY1-sF1)/2, page.Height * (sX1-sF1)/2);
            // simulate x = portW - imageH, y = 0; then rotate
            m.Translate (-portH, 0f);
            m.Scale (sF1, sF1);
          } else {
            // rotate clockwise
            m.Rotate(90);
            // translate: 
            // sX1, sY1 are used for both axises to scale.
            // use the picture and portrait sizes.
            m.Translate (page.Width * (sY1-sF1)/2, page.Height * (sX1-sF1)/2);
            // simulate x = 0, y = portH - imageW; then rotate;
            m.Translate (0f, -portW);
            m.Scale (sF1, sF1);
          }
        }
      }
    }

    /// <summary>
    /// Returns the cell rectangle in client coordinates, with half the padding on each side; in a
    /// 2x2 grid, pageNr 3 is row 1, column 1.
    /// </summary>
    public RectangleF GetLayoutArea (int pageNr)
    {
      // pageNr is the slot index; the grid's cells (in add mode laid out by the occupied slots)
      // are the valid ones.
      if (pageNr < 0 || pageNr >= _cols * _rows)
        return RectangleF.Empty;

      float w = ClientWidth  / _cols;
      float h = ClientHeight / _rows;

      float px = Padding.X;
      float py = Padding.Y;

      int row = (pageNr / _cols);
      int col = (pageNr % _cols);

      float x = col * w + px / 2f;
      float y = row * h + py / 2f;

      float portW = w - px;
      float portH = h - py;
      return new RectangleF (x, y, portW, portH);
    }
    protected override void DrawForeground (IGraphics g, object context)
    {
      DrawContext c = context as DrawContext;
      Pen cp = null;
      // Design mode is read from the draw context; only then are cell outlines and page names
      // drawn.
      bool designMode = ((c != null) && c.GetBool("Design.DesignMode"));
      if (designMode)
        cp = c.GetPen("Design.ClipPen");

      float w = ClientWidth  / _cols;
      float h = ClientHeight / _rows;

      float px = Padding.X;
      float py = Padding.Y;

      // Slots are walked in the same row-major order that the row and column formulas use
      // elsewhere.
      int i = 0;
      for (int row = 0; row < _rows; row++) {
        for (int col = 0; col < _cols; col++) {
          PageWrapper pw = _pages[i++];
          IPage ip = (pw != null) ? pw.Page : null;

          float x = col * w + px / 2f;
          float y = row * h + py / 2f;

          float portW = w - px;
          float portH = h - py;

          if (cp != null) {
            g.DrawRectangle (cp, x, y, portW, portH);
            if (ip != null) {
              Brush tb = c.GetBrush("Design.TextBrush");
              Font  tf = c.GetFont("Design.TextFont");
              // ScaleFont may return a new font, which is disposed only when it isn't the
              // context's own font.
              Font  bf = FontInfo.ScaleFont(g, tf);

              g.DrawString (ip.DefaultFileName, bf, tb, x, y);
              if (tf != bf) bf.Dispose();
            }
          }

          if (ip != null) {
            // Save and Restore keep each cell's transform from leaking into the next cell or the
            // selection drawing.
            GraphicsState s = g.Save();

            g.TranslateTransform(x, y);
            // portW / portH hold for all cases.
            // <portW,0.0> == w - padding
            // <0,portH>   == h - padding

            float sX = portW / ip.Width;
            float sY = portH / ip.Height;
            float sF = Math.Min(sX,sY);

            float sX1 = portW / ip.Height;
            float sY1 = portH / ip.Width;
            float sF1 = Math.Min(sX1,sY1);

            // Graphics transform calls also prepend by default, so this repeats the
            // AppendTransform sequence step for step.
            if (sF > sF1) {
              // No rotation, but this time use sF for both axises.
              g.TranslateTransform (ip.Width * (sX-sF)/2, ip.Height * (sY-sF)/2);
              g.ScaleTransform(sF, sF);
            } else {
              if (_rotate) {
                g.RotateTransform(-90);
                // sX1, sY1 are used for both axises to scale.
                g.TranslateTransform(ip.Width * (sY1-sF1)/2, ip.Height * (sX1-sF1)/2);
                g.TranslateTransform (-portH, 0f);
                g.ScaleTransform (sF1,sF1);
              } else {
                // rotate clockwise
                g.RotateTransform(90);
                // sX1, sY1 are used for both axises to scale.
                g.TranslateTransform(ip.Width * (sY1-sF1)/2, ip.Height * (sX1-sF1)/2);
                g.TranslateTransform (0f, -portW);
                g.ScaleTransform (sF1,sF1);
              }
            }

            ip.Draw(g, ip.DrawContext);
            g.Restore(s);

            // The stored position is already relative to the container, matching the cell
            // rectangle. The selection persists until ClearSelectionHandler, so each repaint
            // repeats the highlight and the handler call.
            if (_selected != null) {
              RectangleF rr = new RectangleF (x, y, portW, portH);
              if (rr.Contains(_selected.MousePosition) && _selected.State == 2) {
                // M11 of the current transform; dividing by it keeps the ring about 8 device units
                // wide at any zoom.
                float sc = g.Transform.Elements[0];
                using (GraphicsPath gp = new GraphicsPath ()) {
                  gp.AddRectangle(rr);
                  rr.Inflate (8f/sc, 8f/sc);
                  // Two nested rectangles under the default alternate fill mode fill only the ring
                  // between them.
                  gp.AddRectangle(rr);
                  g.FillPath (FrameDrawUtil.SelectedBrush, gp);
                }
                _selected.Handler.Invoke (ip, null);
              }
            }
          }
        }
      }
    }

    internal void ClearSelectionHandler ()
    {
      _selected = null;
    }

    internal void SetSelectionHandler (EventHandler hnd, int state, PointF pos)
    {
      // Converts the position to container-relative coordinates before it is stored.
      pos.X -= Left;
      pos.Y -= Top;
      _selected = new SelectionContext (hnd, state, pos);
    }

    public override void Dispose ()
    {
      // With _pages null, UpdateLayout returns at once; the selection drops its handler reference.
      _pages = null;
      if (_selected != null) {
        _selected.Clear();
        _selected = null;
      }
      base.Dispose ();
    }

    /// <summary>
    /// Snapshot of the handler, state and position for one selection; only Clear changes it
    /// afterwards.
    /// </summary>
    private class SelectionContext {
      private PointF _mousePos;
      private EventHandler _handler;
      private int _state;

      internal SelectionContext (EventHandler hnd, int state, PointF pos)
      {
        _handler = hnd;
        _state = state;
        _mousePos = pos;
      }

      internal PointF MousePosition {
        get { return _mousePos; }
      }

      internal int State {
        get { return _state; }
      }

      internal EventHandler Handler {
        get { return _handler; }
      }

      internal void Clear() {
        _handler = null;
      }
    }
  }
}
