/*
 * Draws a horizontal or vertical ruler beside a page view, marking page units either metrically or
 * in sixteenths of an inch. The caller passes the page's on-screen rectangle, the page and a
 * rotation angle to Repaint, which copies the page's edges and size into fields and forces an
 * immediate redraw. All painting happens in OnPaintBackground, which picks the horizontal or
 * vertical path from the flag given at construction. Each path clears the panel, shades a strip
 * slightly wider than the page, and lightens the part between the page's scaled edges. It then
 * calls a metric or imperial tick drawer, chosen by RulerInfo.Metric, that reads the same fields.
 * The page fields start at zero, so EmptyPage holds and nothing is drawn until Repaint supplies a
 * page.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

using Drareno.Drawing;

namespace Drareno.Controls
{
    /// <summary>
    /// Beschreibt die horizontalen und vertikalen Lineale in der Anwendung.
    /// </summary>
    public class RulerPanel : Panel
    {
        #region construction and destruction
        /// <summary>
        /// Stores the RulerInfo and the orientation flag. The page fields start at zero, so the
        /// ruler paints nothing until Repaint supplies a page. The far-aligned StringFormat is used
        /// for the rotated labels of the vertical ruler.
        /// </summary>
        public RulerPanel(RulerInfo info, int size, bool hor)
        {
            _info = info;
            _hor = hor;

            _angle = 0;
            _bounds = new RectangleF();
            _pLeft = _pRight = _pTop = _pBottom = _pWidth = _pHeight = 0;
            _vStrFormat = new StringFormat();
            _vStrFormat.Alignment = StringAlignment.Far;

            // User painting with double buffering, and all painting done during WM_PAINT, lets
            // OnPaintBackground draw the whole ruler without a separate erase step.
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
        }

        /// <summary>
        /// The null check and reset make a second Dispose call harmless for the StringFormat, and
        /// the RulerInfo reference is dropped as well.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            _info = null;

            if (_vStrFormat != null)
            {
                _vStrFormat.Dispose();
                _vStrFormat = null;
            }

            base.Dispose(disposing);
        }
        #endregion

        #region private properties
        /// <summary>
        /// True when no page height is known or the bottom coordinate is zero. That covers a null
        /// page passed to Repaint and the time before the first Repaint. Both paint handlers then
        /// skip drawing entirely.
        /// </summary>
        private bool EmptyPage
        {
            get
            {
                return _pBottom == 0 || _pHeight == 0;
            }
        }
        /// <summary>
        /// Returns a new brush on every read, and callers wrap it in using so it is disposed after
        /// the fill.
        /// </summary>
        private Brush Background
        {
            get
            {
                return new SolidBrush(_info.Background);
            }
        }
        private Brush ShadedBackground
        {
            get
            {
                Color clr = _info.Background;
                // Darkens each channel of the ruler background by 32, clamped at 0, and makes it
                // partly transparent with alpha 200; for example (255, 255, 240) becomes (223,
                // 223, 208).
                Color shaded = Color.FromArgb(200, Math.Max(clr.R - 32, 0), Math.Max(clr.G - 32, 0), Math.Max(clr.B - 32, 0));
                return new SolidBrush(shaded);
            }
        }

        /// <summary>
        /// Width of the page as it appears on screen: at 90 or 270 degrees the stored height lies
        /// along the horizontal axis.
        /// </summary>
        private float PageWidth
        {
            get
            {
                return (_angle == 90 || _angle == 270) ? _pHeight : _pWidth;
            }
        }
        private float PageHeight
        {
            get
            {
                return (_angle == 90 || _angle == 270) ? _pWidth : _pHeight;
            }
        }
        /// <summary>
        /// Names which stored page edge appears on the screen's left after rotating by _angle in
        /// steps of 90. Any quotient other than 1, 2 or 3 uses the unrotated mapping, and
        /// PageRight, PageTop and PageBottom follow the same rotation.
        /// </summary>
        private float PageLeft
        {
            get
            {
                switch (_angle / 90)
                {
                    case 1: return _pTop;
                    case 2: return _pRight;
                    case 3: return _pBottom;
                    default:return _pLeft;
                }
            }
        }
        private float PageRight
        {
            get
            {
                switch (_angle / 90)
                {
                    case 1: return _pBottom;
                    case 2: return _pLeft;
                    case 3: return _pTop;
                    default:return _pRight;
                }
            }
        }
        private float PageTop
        {
            get
            {
                switch (_angle / 90)
                {
                    case 1: return _pRight;
                    case 2: return _pBottom;
                    case 3: return _pLeft;
                    default:return _pTop;
                }
            }
        }
        private float PageBottom
        {
            get
            {
                switch (_angle / 90)
                {
                    case 1: return _pLeft;
                    case 2: return _pTop;
                    case 3: return _pRight;
                    default:return _pBottom;
                }
            }
        }

        /// <summary>
        /// Screen x of the inner area's displayed left edge: page units times scale (pixels per
        /// unit), offset by _bounds.X and truncated to int. At 180 and 270 degrees the edge is
        /// mirrored by subtracting the opposite edge from the full size. For example, _pWidth 210
        /// and _pRight 200 at 180 degrees give 10 units, so _bounds.X 50 and scale 2 yield 70.
        /// </summary>
        private int ScaledLeft
        {
            get
            {
                float scale = _bounds.Width / PageWidth;
                float left;

                switch (_angle / 90)
                {
                    case 1: left = _pTop; break;
                    case 2: left = _pWidth - _pRight; break;
                    case 3: left = _pHeight - _pBottom; break;
                    default:left = _pLeft; break;
                }
                return (int)(_bounds.X + scale * left);
            }
        }
        /// <summary>
        /// Matching right edge; together with ScaledLeft it bounds the lighter area that
        /// OnHorRulerPaint fills.
        /// </summary>
        private int ScaledRight
        {
            get
            {
                float scale = _bounds.Width / PageWidth;
                float right;

                switch (_angle / 90)
                {
                    case 1: right = _pBottom; break;
                    case 2: right = _pWidth - _pLeft; break;
                    case 3: right = _pHeight - _pTop; break;
                    default:right = _pRight; break;
                }
                return (int)(_bounds.X + scale * right);
            }
        }
        /// <summary>
        /// Vertical counterparts that use _bounds.Height over PageHeight; ScaledTop and
        /// ScaledBottom bound the lighter area of the vertical ruler.
        /// </summary>
        private int ScaledTop
        {
            get
            {
                float scale = _bounds.Height / PageHeight;
                float top;

                switch (_angle / 90)
                {
                    case 1: top = _pWidth - _pRight; break;
                    case 2: top = _pHeight - _pBottom; break;
                    case 3: top = _pLeft; break;
                    default:top = _pTop; break;
                }
                return (int)(_bounds.Y + scale * top);
            }
        }
        
        private int ScaledBottom
        {
            get
            {
                float scale = _bounds.Height / PageHeight;
                float bottom;

                switch (_angle / 90)
                {
                    case 1: bottom = _pWidth - _pLeft; break;
                    case 2: bottom = _pHeight - _pTop; break;
                    case 3: bottom = _pRight; break;
                    default:bottom = _pBottom; break;
                }
                return (int)(_bounds.Y + scale * bottom);
            }
        }
        #endregion

        #region public methods
        /// <summary>
        /// Copies the page's edges and size into fields, so later painting never touches the page
        /// object. A null page zeroes only width and height, which is enough for EmptyPage to stop
        /// all drawing. Invalidate followed by Update makes the repaint happen before this call
        /// returns.
        /// </summary>
        public void Repaint(RectangleF bounds, IPageRef page, int angle)
        {
            _bounds = bounds;

            if (page != null)
            {
                _pLeft = page.Page.Left;
                _pRight = page.Page.Right;
                _pTop = page.Page.Top;
                _pBottom = page.Page.Bottom;
                _pWidth = page.Page.Width;
                _pHeight= page.Page.Height;
            }
            else
                _pWidth = _pHeight = 0;

            // Every property and drawer reads this rotation, but only 0, 90, 180 and 270 are
            // matched explicitly.
            _angle = angle;

            Invalidate(false);
            Update();
        }
        #endregion

        #region private methods
        /// <summary>
        /// Routes to the horizontal or vertical painter, so the whole ruler is drawn here rather
        /// than in OnPaint.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (_hor)
                OnHorRulerPaint(this, e);
            else
                OnVertRulerPaint(this, e);
        }

        /// <summary>
        /// Draws frame lines on the top, right and bottom, then the shaded strip, the lighter inner
        /// area, ticks and labels, and finally a sunken border around the strip. When EmptyPage
        /// holds, not even the clear happens. When _bounds is empty, only the frame is drawn.
        /// </summary>
        internal void OnHorRulerPaint(object sender, PaintEventArgs e)
        {
            if (!EmptyPage)
            {
                Graphics g = e.Graphics;
                Panel p = sender as Panel;
                int contWidth = p.Width - 1;
                int contHeight= p.Height - 1;

                g.Clear(SystemColors.Control);
                g.DrawLine(SystemPens.ControlDarkDark, 0, 0, contWidth, 0);
                g.DrawLine(SystemPens.ControlDarkDark,contWidth, 0, contWidth, contHeight);
                g.DrawLine(SystemPens.ControlDarkDark, 0, contHeight, contWidth, contHeight);

                if (_bounds.IsEmpty == false)
                {
                    // The shaded strip extends the page by a twentieth of its width on each side,
                    // rounded by adding 0.5 before truncating. For example, _bounds.X 100 and
                    // width 400 give delta 20, so the strip starts at 80 and is 440 wide.
                    float delta   = _bounds.Width/20;
                    int   area    = (int)(_bounds.X-delta+0.5);
                    int   areaW   = (int)(_bounds.Width+delta+delta+0.5);

                    using (Brush shadedBackgr = ShadedBackground)
                        g.FillRectangle(shadedBackgr, area, 0, areaW, contHeight);
                    // The inner area is filled after the strip so it covers the strip between the
                    // scaled edges.
                    using (Brush backgr = Background)
                        g.FillRectangle(backgr, ScaledLeft, 0, ScaledRight-ScaledLeft, contHeight);

                    if (_info.Metric)
                        DrawMetricHorRuler(g, p);
                    else
                        DrawImperialHorRuler(g, p);

                    // The border is drawn last so no fill or tick covers it, and H_SIDES leaves
                    // its bottom side open.
                    ControlPaint.DrawBorder3D(g, area, 0, areaW, contHeight-1, Border3DStyle.Sunken, H_SIDES);
                }
            }
        }

        /// <summary>
        /// Draws one tick per page unit, longer every 5 units and longest every 10. Numbering
        /// counts from the page's inner left edge, which is tick 0, and positions left of it are
        /// negative.
        /// </summary>
        private void DrawMetricHorRuler(Graphics g, Panel p)
        {
            using (Pen linePen = new Pen(_info.Foreground))
            using (Brush brush = new SolidBrush(_info.LabelColor))
            {
                int   contWidth = p.Width - 1;
                int   contHeight= p.Height - 1;
                // scale is screen pixels per page unit; for example, a page 420 pixels wide and
                // 210 units wide gives 2.
                float scale     = _bounds.Width / PageWidth;
                float height1   = contHeight * 0.8f;
                float height2   = contHeight * 0.6f;
                float height3   = contHeight * 0.4f;

                // When ticks crowd together, the tick lengths shift down. Below 1 pixel per unit
                // only tens keep a long tick (40%) and all others are 1 pixel. Below 3 pixels per
                // unit, tens get 60%, fives 40% and single units 1 pixel.
                if (scale < 1)
                {
                    height1 = height3;
                    height2 = height3 = 1;
                }
                else if (scale < 3)
                {
                    height1 = height2;
                    height2 = height3;
                    height3 = 1;
                }

                // Label density comes from the width of a three-digit sample. Level 2 labels every
                // 5 units if the sample fits in 4 units of screen, level 1 labels only tens if it
                // fits in 8, and 0 draws no labels. For example, a sample 20 pixels wide at scale
                // 6 (24 pixels per 4 units) gives 2.
                int checkLabels = 0;

                if (_info.Font != null)
                {
                    SizeF size  = g.MeasureString("222", _info.Font);
                    checkLabels = size.Width < scale * 4 ? 2 : size.Width < scale * 8 ? 1 : 0;
                }

                // The leading margin is the stored left, or the stored top at 90 and 270 degrees,
                // since that edge then lies along the horizontal axis.
                float left    = (_angle == 90 || _angle == 270) ? _pTop : _pLeft;
                float start   = _bounds.X + scale * left;
                int   cnt     = (int)-left;
                // Starting cnt at minus the truncated margin puts the first tick near the page's
                // outer edge. For example, margin 20, scale 2 and _bounds.X 50 give start 90 and a
                // first position of 49, while tick 0 lands at 89.
                float pos     = 0;
                float maxPos  = _bounds.X + _bounds.Width;
                    
                do
                {
                    // Math.Abs keeps negative counts left of tick 0 on the same 10/5 pattern as
                    // positive ones.
                    int   mod = Math.Abs(cnt) % 10;
                    float height;

                    pos = cnt * scale + start - 1;

                    // The loop has no other exit: it stops only once a position passes the far
                    // edge of the page rectangle.
                    if (pos > maxPos)
                        break;

                    // At 180 and 270 degrees positions are mirrored across the page rectangle, so
                    // counting runs from right to left.
                    if (_angle >= 180)
                        pos = maxPos - pos + _bounds.X;

                    switch (mod)
                    {
                        case  0:
                            height = height1;
                            break;
                        case  5:
                            height = height2;
                            break;
                        default:
                            height = height3;
                            break;
                    }
                    g.DrawLine(linePen, pos, contHeight-height, pos, contHeight - 1);

                    // Labels sit 2 pixels right of their tick, at the top of the panel.
                    if (mod == 0 && checkLabels > 0 ||
                       (mod == 5 && checkLabels > 1))
                        g.DrawString(cnt.ToString(), _info.Font, brush,
                            pos + 2, 1);
                    cnt++;
                } 
                while (true);
            }
        }
        /// <summary>
        /// Imperial version of the horizontal ruler, with one tick per sixteenth of an inch and
        /// 25.4 page units to the inch. Tick lengths step down for inch, half, quarter, eighth and
        /// sixteenth marks.
        /// </summary>
        private void DrawImperialHorRuler(Graphics g, Panel p)
        {
            using (Pen linePen = new Pen(_info.Foreground))
            using (Brush brush = new SolidBrush(_info.LabelColor))
            {
                int   contWidth = p.Width - 1;
                int   contHeight= p.Height - 1;
                float scale     = _bounds.Width / PageWidth;
                float height1   = contHeight * 0.8f;
                float height2   = contHeight * 0.65f;
                float height3   = contHeight * 0.5f;
                float height4   = contHeight * 0.45f;
                float height5   = contHeight * 0.3f;

                // The thresholds are 25.4/64, 25.4/32, 25.4/16 and 25.4/8 pixels per unit. Each
                // lower band drops the finest remaining level to 1 pixel and moves the others down
                // one length. For example, scale 1.0 falls below 1.5875, so inches get 50%, halves
                // 45%, quarters 30%, and eighths and sixteenths 1 pixel.
                if (scale < 0.396875f)
                {
                    height1 = height5;
                    height2 = height5 = height4 = height3 = height2 = 1;
                }
                else if (scale < 0.79375f)
                {
                    height1 = height4;
                    height2 = height5;
                    height3 = height4 = height5 = 1;
                }
                else if (scale < 1.5875f)
                {
                    height1 = height3;
                    height2 = height4;
                    height3 = height5;
                    height4 = height5 = 1;
                }
                else if (scale < 3.175f)
                {
                    height1 = height2;
                    height2 = height3;
                    height3 = height4;
                    height4 = height5;
                    height5 = 1;
                }

                // Level 3 adds quarter-inch labels if the sample fits in a sixth of an inch of
                // screen. Level 2 labels halves if it fits in half an inch, and level 1 labels
                // whole inches if it fits in an inch.
                int checkLabels = 0;
                
                if (_info.Font != null)
                {
                    SizeF size  = g.MeasureString("222", _info.Font);
                    checkLabels = size.Width < scale * 25.4f/6 ? 3 : size.Width < scale * 25.4f/2 ? 2  : size.Width < scale * 25.4f ? 1 : 0;
                }

                float left      = (_angle == 90 || _angle == 270) ? _pTop : _pLeft;
                float start     = _bounds.X + scale * left;
                // The margin is converted to sixteenths of an inch and truncated, so counting
                // starts near the outer edge with 0 at the inner edge; for example, a margin of
                // 25.4 gives cnt -16.
                int   cnt       = (int)-(left * 16 / 25.4f);
                float pos       = 0;
                float maxPos    = _bounds.X + _bounds.Width;
                    
                do
                {
                    int   mod   = cnt % 16;
                    float height;
                        
                    // Each count step is 25.4/16 = 1.5875 page units.
                    pos = cnt * 25.4f/16 * scale + start - 1;

                    if (pos > maxPos)
                        break;

                    if (_angle >= 180)
                        pos = maxPos - pos + _bounds.X;

                    switch (mod)
                    {
                        case  0:
                            height = height1;
                            break;
                        case  8:
                            height = height2;
                            break;
                        default:
                            if (mod % 4 == 0)
                                height = height3;
                            else if (mod % 2 == 0)
                                height = height4;
                            else
                                height = height5;
                            break;
                    }
                    g.DrawLine(linePen, pos, contHeight-height, pos, contHeight - 1);

                    // Labels show inches, so for example cnt 24 prints 1.5, and the invariant
                    // culture keeps a dot as the separator.
                    if ((mod == 0 && checkLabels > 0) ||
                        (mod == 8 && checkLabels > 1) ||
                        (mod % 4 == 0 && checkLabels > 2))
                        g.DrawString((cnt/16.0f).ToString(INVARIANT),
                                     _info.Font, brush, pos + 2, 1);
                    cnt++;
                }
                while(true);
            }
        }

        //--------------------------------- vertical ---------------------------------

        internal void OnVertRulerPaint(object sender, PaintEventArgs e)
        {
            // Vertical counterpart: the frame runs on the left, bottom and right. The strip
            // extends a twentieth of the page height above and below, and the inner area spans
            // ScaledTop to ScaledBottom.
            if (!EmptyPage)
            {
                Graphics g = e.Graphics;
                Panel p = sender as Panel;
                int contWidth = p.Width - 1;
                int contHeight= p.Height - 1;

                g.Clear( SystemColors.Control );
                g.DrawLine(SystemPens.ControlDarkDark, 0, 0, 0, contHeight);
                g.DrawLine(SystemPens.ControlDarkDark, 0, contHeight, contWidth, contHeight);
                g.DrawLine(SystemPens.ControlDarkDark, contWidth, 0, contWidth, contHeight);

                if (_bounds.IsEmpty == false)
                {
                    float delta   = _bounds.Height/20;
                    int   area    = (int)(_bounds.Y-delta+0.5);
                    int   areaH   = (int)(_bounds.Height+delta+delta+0.5);

                    using (Brush shadedBackgr = ShadedBackground)
                        g.FillRectangle(shadedBackgr, 0, area, contWidth-1, areaH);
                    using (Brush backgr = Background)
                        g.FillRectangle(backgr, 0,ScaledTop, contWidth-1, ScaledBottom-ScaledTop);

                    if (_info.Metric)
                        DrawMetricVertRuler(g, p);
                    else
                        DrawImperialVertRuler(g, p);

                    // V_SIDES leaves the right side of the sunken border open.
                    ControlPaint.DrawBorder3D(g, 0, area, contWidth, areaH, Border3DStyle.Sunken, V_SIDES);
                }
            }
        }

        /// <summary>
        /// Same metric scheme along y: ticks grow leftward from the panel's right edge, and scale
        /// is pixels per unit of the displayed page height.
        /// </summary>
        private void DrawMetricVertRuler(Graphics g, Panel p)
        {
            using (Pen linePen = new Pen(_info.Foreground))
            using (Brush brush = new SolidBrush(_info.LabelColor))
            {
                int   contWidth = p.Width - 1;
                int   contHeight= p.Height - 1;
                float scale     = _bounds.Height / PageHeight;
                float width1    = contWidth * 0.8f;
                float width2    = contWidth * 0.6f;
                float width3    = contWidth * 0.4f;

                if (scale < 1)
                {
                    width1 = width3;
                    width2 = width3 = 1;
                }
                else if (scale < 3)
                {
                    width1 = width2;
                    width2 = width3;
                    width3 = 1;
                }

                int checkLabels = 0;

                if (_info.Font != null)
                {
                    SizeF size  = g.MeasureString("222", _info.Font);
                    checkLabels = size.Width < scale * 4 ? 2 : size.Width < scale * 8 ? 1 : 0;
                }

                // The leading margin is the stored top, or the stored left at 90 and 270 degrees.
                float left      =  (_angle == 90 || _angle == 270) ? _pLeft : _pTop;
                float start     = _bounds.Y + scale * left;
                int   cnt       = (int)-left;
                float pos       = 0;
                float maxPos    = _bounds.Y+_bounds.Height;
                    
                do
                {
                    int   mod = Math.Abs(cnt) % 10;
                    float width;
                        
                    pos = cnt * scale + start - 1;

                    if (pos > maxPos)
                        break;

                    // Positions are mirrored at 90 and 180 degrees, whereas the horizontal ruler
                    // mirrors at 180 and 270.
                    if (_angle == 90 || _angle == 180)
                        pos = maxPos - pos + _bounds.Y;

                    switch (mod)
                    {
                        case  0:
                            width = width1;
                            break;
                        case  5:
                            width = width2;
                            break;
                        default:
                            width = width3;
                            break;
                    }
                    g.DrawLine(linePen, contWidth-width, pos, contWidth - 1, pos);

                    if ((mod == 0 && checkLabels > 0) ||
                       (mod == 5 && checkLabels > 1))
                    {
                        // Labels are rotated a quarter turn counter-clockwise about a point 2
                        // pixels below the tick. With far alignment the text ends at that point,
                        // so it extends downward and reads bottom to top. The previous transform
                        // is restored so later ticks are not rotated.
                        Matrix old = g.Transform;
                        g.TranslateTransform(1, pos+2);
                        g.RotateTransform(-90);
                        g.DrawString(cnt.ToString(), _info.Font, brush, 0, 0, _vStrFormat);
                        g.Transform = old;
                    }
                    cnt++;
                }
                while(true);
            }
        }
        /// <summary>
        /// Imperial vertical ruler, following DrawImperialHorRuler along y with rotated labels.
        /// </summary>
        private void DrawImperialVertRuler(Graphics g, Panel p)
        {
            using (Pen linePen = new Pen(_info.Foreground))
            using (Brush brush = new SolidBrush(_info.LabelColor))
            {
                int   contWidth = p.Width - 1;
                int   contHeight= p.Height - 1;
                float scale     = _bounds.Height / PageHeight;
                float width1    = contWidth * 0.8f;
                float width2    = contWidth * 0.65f;
                float width3    = contWidth * 0.5f;
                float width4    = contWidth * 0.45f;
                float width5    = contWidth * 0.3f;
                
                // Uses the same thresholds as the horizontal imperial ruler. Here the dropped
                // levels get width 0 in the two lowest bands and 1 in the others.
                if (scale < 0.396875f)
                {
                    width1 = width5;
                    width2 = width5 = width4 = width3 = width2 = 0;
                }
                else if (scale < 0.79375f)
                {
                    width1 = width4;
                    width2 = width5;
                    width3 = width4 = width5 = 0;
                }
                else if (scale < 1.5875f)
                {
                    width1 = width3;
                    width2 = width4;
                    width3 = width5;
                    width4 = width5 = 1;
                }
                else if (scale < 3.175f)
                {
                    width1 = width2;
                    width2 = width3;
                    width3 = width4;
                    width4 = width5;
                    width5 = 1;
                }

                int checkLabels = 0;

                if (_info.Font != null)
                {
                    SizeF size  = g.MeasureString("222", _info.Font);
                    checkLabels = size.Width < scale * 25.4f/6 ? 3 : size.Width < scale * 25.4f/2 ? 2  : size.Width < scale * 25.4f ? 1 : 0;
                }

                float left      =  (_angle == 90 || _angle == 270) ? _pLeft : _pTop;
                float start     = _bounds.Y + scale * left;
                // Counting starts at minus the top margin in sixteenths of an inch, as in the
                // horizontal version.
                int   cnt       = (int)-(left * 16 / 25.4f);
                float pos       = 0;
                float maxPos    = _bounds.Y+_bounds.Height;
                    
                do
                {
                    int   mod   = cnt % 16;
                    float width;
                        
                    pos = cnt * 25.4f/16 * scale + start - 1;

                    if (pos > maxPos)
                        break;

                    if (_angle == 90 || _angle == 180)
                        pos = maxPos - pos + _bounds.Y;

                    switch (mod)
                    {
                        case  0:
                            width = width1;
                            break;
                        case  8:
                            width = width2;
                            break;
                        default:
                            if (mod % 4 == 0)
                                width = width3;
                            else if (mod % 2 == 0)
                                width = width4;
                            else
                                width = width5;
                            break;
                    }
                    g.DrawLine(linePen, contWidth-width, pos, contWidth - 1, pos);

                    if ((mod == 0 && checkLabels > 0) ||
                        (mod == 8 && checkLabels > 1) ||
                        (mod % 4 == 0 && checkLabels > 2))
                    {
                        // Labels are rotated as in the metric vertical ruler and show inches
                        // formatted with the invariant culture.
                        Matrix old = g.Transform;
                        g.TranslateTransform(1, pos+2);
                        g.RotateTransform(-90);
                        g.DrawString((cnt/16.0f).ToString(INVARIANT),_info.Font,brush,0,0,_vStrFormat);
                        g.Transform = old;
                    }
                    cnt++;
                }
                while(true);
            }
        }
        #endregion

        #region private fields
        /// <summary>
        /// Colors, font and unit system of the ruler; dropped on dispose.
        /// </summary>
        private RulerInfo _info;
        /// <summary>
        /// Fixed at construction; selects the horizontal or vertical painter.
        /// </summary>
        private bool _hor;
        /// <summary>
        /// The page's rectangle in this panel's pixel coordinates; the horizontal ruler uses its X
        /// and Width, the vertical one its Y and Height.
        /// </summary>
        private RectangleF _bounds;

        /// <summary>
        /// Page edges and size in page units, copied by Repaint. The edges are positions from the
        /// page origin, which is why ScaledLeft mirrors them by subtracting from the width or
        /// height.
        /// </summary>
        private float _pLeft, _pRight, _pTop, _pBottom, _pWidth, _pHeight;
        /// <summary>
        /// Rotation of the displayed page in degrees.
        /// </summary>
        private int   _angle;

        private StringFormat _vStrFormat;
        private static readonly System.Globalization.CultureInfo INVARIANT = System.Globalization.CultureInfo.InvariantCulture;
        /// <summary>
        /// Sides of the sunken border; the horizontal strip's bottom and the vertical strip's right
        /// stay open.
        /// </summary>
        private static readonly Border3DSide H_SIDES = (Border3DSide)(Border3DSide.Left | Border3DSide.Top | Border3DSide.Right );
        private static readonly Border3DSide V_SIDES = (Border3DSide)(Border3DSide.Left | Border3DSide.Top | Border3DSide.Bottom);
        #endregion
    }
}
