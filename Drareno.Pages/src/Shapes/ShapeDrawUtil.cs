/*
 * Draws selection marks, resize handles, clipboard highlights and a row of tab buttons on an
 * IGraphics whose transform maps world units to the screen. All methods share static pens,
 * brushes, a font and a string format that are created once and finished by the static
 * constructor. Because of that sharing, SelectionColor and ButtonSpacing change the look of every
 * later call. Dot and handle sizes are in world units. DrawGrab and DrawItem use GetScreenScale to
 * find the size of one device pixel so their frames line up with a shape's outline.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Drawing2D;

using Drareno.Drawing;

namespace Drareno.Shapes
{
    /// <summary>
    /// Klasse mit statischen Methoden zum Zeichnen von Objekten auf dem Screen.
    /// Kann bei Bedarf auch auf Ebene der Shape-Klassen verwendet werden, um
    /// gut anuasehende Objekte auf dem Screen zu zeichnen.
    /// </summary>
    public class ShapeDrawUtil
    {
        #region private fields
        /// <summary>
        /// _dotRadius is used as the diameter of dots, so a dot is 2 units wide. _grabSize is both
        /// the edge length of a handle and the thickness of the hatched frame.
        /// </summary>
        private   static float _dotRadius = 2;
        private   static float _grabSize  = 2;
        private   static float _buttonSpace = 5;

        /// <summary>
        /// Width 0 gives a pen one device pixel wide at any zoom; this pen and _selBrush share the
        /// selection colour.
        /// </summary>
        private   static Pen _selPen = new Pen(Color.Blue, 0);
        private   static SolidBrush _selBrush = new SolidBrush(Color.Blue);
        private   static SolidBrush _actBrush = new SolidBrush(Color.DarkCyan);
        private   static SolidBrush _ubBrush = new SolidBrush(Color.WhiteSmoke);
        private   static SolidBrush _sbBrush = new SolidBrush(Color.Gainsboro);
        /// <summary>
        /// Blue at alpha 72 lets the item underneath show through.
        /// </summary>
        private   static SolidBrush _clpBrush = new SolidBrush(Color.FromArgb(72,Color.Blue));
        private   static Pen _raisedPen = new Pen(Color.DarkGray, 0.2f);
        private   static Pen _sunkenPen = new Pen(Color.DimGray, 0.2f);
        /// <summary>
        /// Tab captions use Arial 1 millimetre high.
        /// </summary>
        private   static Font _font = new Font( "Arial", 1, GraphicsUnit.Millimeter );

        /// <summary>
        /// These three arrays are indexed by the numeric value of SelectionState, clamped to 3.
        /// State 0 draws nothing, and state 1 draws white handles with black outlines in a 25%
        /// hatch frame. State 2 uses the inverse colours with a diagonal hatch, and state 3 draws
        /// only a confetti frame without handles.
        /// </summary>
        private static Pen[] _grabPens = {
                null,
                new Pen(Color.Black, 0),
                new Pen(Color.White, 0),
                null,
        };
        private static Brush[] _grabBrs = {
                null,
                new SolidBrush(Color.White),
                new SolidBrush(Color.Black),
                null
        };
        private static Brush[] _frameBrs = {
                null,
                new HatchBrush(HatchStyle.Percent25, Color.DimGray, Color.White),
                new HatchBrush(HatchStyle.LightUpwardDiagonal, Color.DimGray, Color.White),
                new HatchBrush(HatchStyle.SmallConfetti, Color.White, Color.DimGray)
            };

        private static StringFormat _format = new StringFormat();
        #endregion

		#region construction
        /// <summary>
        /// Centres tab captions in their rectangles and rounds the ends and joins of the bevel
        /// pens.
        /// </summary>
        static ShapeDrawUtil()
        {
            _format.Alignment     = StringAlignment.Center;
            _format.LineAlignment = StringAlignment.Center;

            _raisedPen.LineJoin = LineJoin.Round;
            _raisedPen.StartCap = _raisedPen.EndCap = LineCap.Round;
            _sunkenPen.LineJoin = LineJoin.Round;
            _sunkenPen.StartCap = _sunkenPen.EndCap = LineCap.Round;
        }

        private ShapeDrawUtil()
        {
        }
		#endregion

		#region public properties
        public static float GrabSize { get { return _grabSize; } }
        public static float GrabRadius { get { return _grabSize / 2; } }
        public static float DotRadius { get { return _dotRadius; } }

        public static Pen SelectionPen { get { return _selPen; } }
        public static Brush SelectionBrush { get { return _selBrush; } }
        /// <summary>
        /// Die Farbe, die für alle SelektionPositionen verwendet wird, kann mit der Eigenschaft 
        /// bestimmt werden. Standard ist Blau. Farbe wird sowohl für den SelPen als auch
        /// für den SelBrush benutzt.
        /// </summary>
        public static Color SelectionColor
        {
            get { return _selPen.Color; }
            // Changes the shared pen and brush, so every selection mark drawn afterwards uses the
            // new colour.
            set { _selPen.Color = value; _selBrush.Color = value; }
        }

        public static float ButtonSpacing
        {
            get { return _buttonSpace; }
            set { _buttonSpace = value; }
        }
        #endregion

		#region private properties
        /// <summary>
        /// Returns the length of the transform's first column, that is, how many device pixels one
        /// world unit spans along x, including any rotation. For example, a transform scaled by 4
        /// gives 4, so a quarter unit is one pixel.
        /// </summary>
        private static float GetScreenScale(IGraphics g)
        {
            // liegt zwischen 0 und Unendlich!
            double a = g.Transform.Elements[0];
            double b = g.Transform.Elements[1];
            return(float)Math.Sqrt(a*a + b*b);
        }
		#endregion

		#region public methods
        /// <summary>
        /// Draws a circle of diameter _dotRadius centred on (x, y): an outline when passive, and a
        /// dark cyan fill plus outline when active. Any other state draws nothing.
        /// </summary>
        public static void DrawDot(IGraphics g, SelectionState state, float x, float y)
        {
            float size   = _dotRadius;
            float radius = size * 0.5f;

            switch(state)
            {
                case SelectionState.Passive:
                    g.DrawEllipse(_selPen, x-radius, y-radius, size, size);
                    break;
                case SelectionState.Active:
                    g.FillEllipse(_actBrush, x-radius, y-radius, size, size);
                    g.DrawEllipse(_selPen, x-radius, y-radius, size, size);
                    break;
            }
        }
        /// <summary>
        /// Like DrawDot, with a cross added whose arms reach _dotRadius from the centre in each
        /// direction.
        /// </summary>
        public static void DrawOrigin(IGraphics g, SelectionState state, float x, float y)
        {
            float size   = _dotRadius;
            float radius = size * 0.5f;

            switch(state)
            {
                case SelectionState.Passive:
                    g.DrawLine(_selPen, x-size, y, x+size, y);
                    g.DrawLine(_selPen, x, y-size, x, y+size);
                    g.DrawEllipse(_selPen, x-radius, y-radius, size, size);
                    break;
                case SelectionState.Active:
                    g.FillEllipse(_actBrush, x-radius, y-radius, size, size);
                    g.DrawLine(_selPen, x-size, y, x+size, y);
                    g.DrawLine(_selPen, x, y-size, x, y+size);
                    g.DrawEllipse(_selPen, x-radius, y-radius, size, size);
                    break;
            }
        }
        /// <summary>
        /// Draws a hatched band of width _grabSize outside the rectangle and, when movable, eight
        /// square handles at the corners and edge midpoints. The state picks the pens and brushes
        /// from the arrays above.
        /// </summary>
        public static void DrawGrab(IGraphics g, SelectionState state, float x, float y, float w, float h, bool movable)
        {
            // pixel is one device pixel in world units. For example, at a screen scale of 4 it is
            // 0.25, so x and y move back by 0.125 and w and h grow by 0.25.
            float pixel = 1/GetScreenScale(g);
            float size  = _grabSize;
            float mod   = pixel*0.5f;
            float hsize = size*0.5f;

            // grab-vertices to be drawn ON the path, no 1/2 line-width shifting
            x-=mod; y-=mod;
            w+=pixel; h+=pixel;

            float centerx = x + w * 0.5f;
            float centery = y + h * 0.5f;
            int index     = (int)state;

            // States beyond 3 reuse the last entry.
            index = Math.Min(index,_frameBrs.Length-1);
            Brush backBrush = _grabBrs[index];
            Pen grabPen = _grabPens[index];
            Brush framBrush = _frameBrs[index];

            // The top and bottom bars span the width plus both corners, and the left and right
            // bars span the height plus both corners, so each corner is filled twice.
            if (framBrush != null)
            {
                g.FillRectangle(framBrush, x-size,     y-size,     w+size+size, size);
                g.FillRectangle(framBrush, x-size,     y-size,     size,        h+size+size);
                g.FillRectangle(framBrush, x-size,     y+h,        w+size+size, size);
                g.FillRectangle(framBrush, x+w,        y-size,     size,        h+size+size);
            }
            if (movable)
            {
                if (backBrush != null)
                {
                    // Corner handles sit just outside the rectangle and midpoint handles are
                    // centred on each edge. For example, with x 0, w 10 and size 2, the top
                    // handles start at -2, 4 and 10.
                    g.FillRectangle(backBrush, x-size,     y-size,     size,size);
                    g.FillRectangle(backBrush, centerx-hsize,y-size,   size,size);
                    g.FillRectangle(backBrush, x+w,        y-size,     size,size);
                    g.FillRectangle(backBrush, x-size,     centery-hsize,size,size);
                    g.FillRectangle(backBrush, x+w,        centery-hsize,size,size);
                    g.FillRectangle(backBrush, x-size,     y+h,        size,size);
                    g.FillRectangle(backBrush, centerx-hsize,y+h,      size,size);
                    g.FillRectangle(backBrush, x+w,        y+h,        size,size);
                    
                }
                // Outlines are drawn after the fills so the fills do not cover them.
                if (grabPen != null)
                {
                    g.DrawRectangle(grabPen,x-size,     y-size,     size,size);
                    g.DrawRectangle(grabPen,centerx-hsize,y-size,   size,size);
                    g.DrawRectangle(grabPen,x+w,        y-size,     size,size);
                    g.DrawRectangle(grabPen,x-size,     centery-hsize,size,size);
                    g.DrawRectangle(grabPen,x+w,        centery-hsize,size,size);
                    g.DrawRectangle(grabPen,x-size,     y+h,        size,size);
                    g.DrawRectangle(grabPen,centerx-hsize,y+h,      size,size);
                    g.DrawRectangle(grabPen,x+w,        y+h,        size,size);
                }
            }
        }
        /// <summary>
        /// Chooses between the clipboard highlight and the hatched item frame.
        /// </summary>
        public static void DrawItem(IGraphics g, float x, float y, float w, float h, bool clipBoard)
        {
            if (clipBoard)
                DrawInClipboard(g,x,y,w,h);
            else
                DrawItem(g, x,y,w,h);
        }
        /// <summary>
        /// Draws the same confetti frame as DrawGrab in state 3, without handles.
        /// </summary>
        public static void DrawItem(IGraphics g, float x, float y, float w, float h)
        {
            float pixel = 1/GetScreenScale(g);
            float size  = _grabSize;
            float mod   = pixel*0.5f;

            // grab-vertices to be drawn ON the path, no 1/2 line-width shifting
            x-=mod; y-=mod;
            w+=pixel; h+=pixel;

            Brush backBrush = _frameBrs[3];

            g.FillRectangle(backBrush, x-size,     y-size,     w+size+size, size);
            g.FillRectangle(backBrush, x-size,     y-size,     size,        h+size+size);
            g.FillRectangle(backBrush, x-size,     y+h,        w+size+size, size);
            g.FillRectangle(backBrush, x+w,        y-size,     size,        h+size+size);
        }
        /// <summary>
        /// Covers the rectangle itself, not a band around it, with the translucent blue brush.
        /// </summary>
        public static void DrawInClipboard(IGraphics g, float x, float y, float w, float h)
        {
            g.FillRectangle(_clpBrush, x,y,w,h);
        }
        /// <summary>
        /// Übergebenes Frame ist in der Regel der Document-Frame
        /// </summary>
        public static float DrawTabButtons(IGraphics g, IFrame frame, IFrame selected)
        {
            // Lays out one button per child IFrame of frame in a single row, splitting the client
            // width evenly after the gaps. For example, width 200, three frames and spacing 5 give
            // buttons (200 - 10) / 3 ≈ 63.3 wide. With no child frames the division is by zero: no
            // button is drawn and the returned step is not a finite number.
            float delta = 0;
            
            int cnt = 0;
            foreach(IShape s in frame.Shapes)
                if (s is IFrame) cnt++;

            float space  = ButtonSpacing;
            float w      = (frame.ClientSize.Width-(cnt-1)*space) / cnt;
            int   i      = 0;
            float height = 6;
            // The row's top is at 1 - frame.Top and each button is 6 units high.
            float y      = 1-frame.Top;

            foreach (IShape sh in frame.Shapes)
                if (sh is IFrame)
                {
                    IFrame f = (IFrame)sh;
                    RectangleF rect  = new RectangleF(delta, y, w, height);
                    // Comparing through object uses reference identity rather than any overloaded
                    // ==. The selected button gets the darker fill with the sunken pen on top and
                    // left and the raised pen on bottom and right; the others get the reverse.
                    Brush      brush = (object)f == (object)selected ? _sbBrush : _ubBrush;
                    Pen        top   = (object)f == (object)selected ? _sunkenPen : _raisedPen;
                    Pen        bottom= (object)f != (object)selected ? _sunkenPen : _raisedPen;

                    g.FillRectangle( brush, rect );
                    g.DrawString(f.Name, _font, Brushes.Black, rect, _format);

                    float right = delta+w;
                    g.DrawLine(top, delta, y, right, y);
                    g.DrawLine(top, delta, y, delta, y + height);
                    g.DrawLine(bottom, delta, y+height, right, y+height);
                    g.DrawLine(bottom, right, y, right, y + height);

                    // Advance past this button and its gap.
                    delta += w+space;
                    i++;
                }
            // Returns the distance between the left edges of neighbouring buttons.
            return w+space;
        }
		#endregion
    }
}
