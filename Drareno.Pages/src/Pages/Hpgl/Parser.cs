/*
 * Turns an HP-GL command string into drawing calls on an IGraphics surface in two passes, and can
 * also cut a stream of commands into pages. The constructor that takes a PaperInfo normalizes the
 * text, resets the drawing state and runs Format, which walks the scanner mnemonic by mnemonic.
 * Format passes each looked-up Token the parser and paper info, and keeps a copy of the token.
 * Draw later resets the state, applies options from a DrawContext and replays those copies in
 * order against the graphics surface. Between calls the parser carries the current position, pen,
 * brush, dash, font settings and a pending GraphicsPath, which the public drawing methods below
 * read and change. Split instead reads a stream, scans it once and cuts substrings wherever a
 * token's Split returns true.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Text;
using System.ComponentModel;

using Drareno.Services;
using Drareno.Util;
using Drareno.Drawing;

using Math = System.Math;

namespace Drareno.Pages.Hpgl
{
    /// <summary>
    /// ExpandableObjectConverter lets a property grid show the parser's public members as an
    /// expandable node.
    /// </summary>
    [ TypeConverter( typeof(ExpandableObjectConverter) ) ]
    internal class Parser
    {
        // --- Static fields ---------------------------------

        private static readonly int      MIN_LENGTH;

        /// <summary>
        /// Fixed text-layout factors: FONT_SCALE multiplies the CharSize arguments, FONT_HEIGHT is
        /// the fraction of the font height a label is lifted by, and FONT_WIDTH is one factor of
        /// the horizontal stretch in DrawLabel.
        /// </summary>
        private static readonly float    FONT_SCALE;
        private static readonly float    FONT_HEIGHT;
        private static readonly float    FONT_WIDTH;

        /// <summary>
        /// Dash patterns indexed by line type 1..6, with index 0 null for solid; DASH_PS holds the
        /// raw values used when drawing with a DrawContext, and DASH holds the same values scaled
        /// down in the static constructor.
        /// </summary>
        private static readonly float[][] DASH_PS;
        private static readonly float[][] DASH;
        /// <summary>
        /// PEN_WIDTH is the width UpdatePen gives each selected pen; INITIAL_WIDTH is the width the
        /// pens are created with and the divisor when scaling DASH.
        /// </summary>
        private static readonly float     PEN_WIDTH;
        private static readonly float     INITIAL_WIDTH;

        /// <summary>
        /// Indexed by pen number, with entries 1 to 8 used for drawing; pen 0 is null and brush 0
        /// is white, which UpdateBrush uses when colors are ignored. The Pen objects are static, so
        /// dash and width changes made on them are seen by every parser instance.
        /// </summary>
        private static readonly Pen[]     PENS;
        private static readonly Brush[]   BRUSHES;

        /// <summary>
        /// Sixteen marker outlines around the origin, indexed by the ExtraSymbol argument 0..15.
        /// </summary>
        private static readonly GraphicsPath[] SYMBOLS;

        // --- Fields ----------------------------------------

        private int           _pnr;
        /// <summary>
        /// Holds an entry of PENS chosen by UpdatePen, not a private copy.
        /// </summary>
        private Pen           _pen;
        private Brush         _brush;
        /// <summary>
        /// Current pattern from DASH or DASH_PS, or null for solid; UpdatePen writes it onto each
        /// newly selected pen.
        /// </summary>
        private float[]       _dash;
        /// <summary>
        /// Fill type 1..6 set by FillType; it picks solid or hatched brushes in UpdateBrush.
        /// </summary>
        private int           _fill;
        /// <summary>
        /// While false, moves only update _px/_py and add nothing to _path.
        /// </summary>
        private bool          _down;
        private bool          _relative;
        /// <summary>
        /// The two ignore flags are set from the DrawContext in Draw; _postScript is set true only
        /// there and makes LineType use the unscaled DASH_PS patterns.
        /// </summary>
        private bool          _ignoreCol;
        private bool          _ignoreSym;
        private bool          _postScript;

        private float         _px;                    // > Position x,
        private float         _py;                    // y
        private float         _dir;                   // > Direction angle
        private float         _slant;                 // > Char slant

        /// <summary>
        /// _fontWidth and _fontHeight hold the CharSize arguments already multiplied by FONT_SCALE.
        /// </summary>
        private string        _fontName;
        private float         _fontWidth;
        private float         _fontHeight;

        /// <summary>
        /// _fontScale and _fontRatio can be overridden by DrawContext options in Draw; _esWidth
        /// adds to the horizontal stretch of labels.
        /// </summary>
        private float         _fontScale;
        private float         _fontRatio;
        private float         _esWidth;
        private float         _esHeight;

        /// <summary>
        /// Created over _cmds by SplitIntern or Format; the public Read methods consume its
        /// arguments while a token is being formatted.
        /// </summary>
        private Scanner       _scanner;
        private string        _cmds;

        /// <summary>
        /// Token copies filled by Format and replayed in order by Draw; stays null until Format
        /// runs.
        /// </summary>
        private ArrayList     _tokens;

        /// <summary>
        /// Collects pen-down line segments until FlushPath draws and clears it.
        /// </summary>
        private GraphicsPath  _path;
        /// <summary>
        /// Alternates with each pen-down point; InsertInPath and FlushPath depend on it together.
        /// </summary>
        private bool          _addFlag;

        // --- Constructors ----------------------------------

        static Parser()
        {
            // A split page must be longer than this many characters; shorter pieces are dropped in
            // SplitIntern.
            MIN_LENGTH = 128;

            FONT_SCALE  = 16.0f;
            FONT_HEIGHT =  0.75f;
            FONT_WIDTH  =  1.45f;

            DASH_PS = new float[][]
            {
                null,
                new float[] { 1,   5   },   // 150 micron dot
                new float[] { 3,   3   },   // 113 micron dash medium
                new float[] { 9,   4.5f},   // 238 micron dash
                new float[] { 9,   2,  0.5f, 2                 },   // dash + dot medium
                new float[] { 9,   1.5f,  1.5f, 1.5f           },   // dash + dot + dot
                new float[] { 7.5f,1.5f,  1.5f, 1.5f, 1.5f,1.5f}
            };

            // One slot per DASH_PS entry; slot 0 stays null for solid.
            DASH = new float[DASH_PS.Length][];

            PEN_WIDTH     = 0.175f;
            INITIAL_WIDTH = 5.0f;

            PENS = new Pen[]
            {
                /* 0 */ null,
                /* 1 */ new Pen( Color.Black,  INITIAL_WIDTH ),
                /* 2 */ new Pen( Color.Black,  INITIAL_WIDTH ),
                /* 3 */ new Pen( Color.Red,    INITIAL_WIDTH ),
                /* 4 */ new Pen( Color.Green,  INITIAL_WIDTH ),
                /* 5 */ new Pen( Color.Blue,   INITIAL_WIDTH ),
                /* 6 */ new Pen( Color.Yellow, INITIAL_WIDTH ),
                /* 7 */ new Pen( Color.Orange, INITIAL_WIDTH ),
                /* 8 */ new Pen( Color.Violet, INITIAL_WIDTH )
            };

            BRUSHES = new Brush[]
            {
                /* 0 */ Brushes.White,
                /* 1 */ Brushes.Black,
                /* 2 */ Brushes.Black,
                /* 3 */ Brushes.Red,
                /* 4 */ Brushes.Green,
                /* 5 */ Brushes.Blue,
                /* 6 */ Brushes.Yellow,
                /* 7 */ Brushes.Orange,
                /* 8 */ Brushes.Violet
            };

            SYMBOLS = new GraphicsPath[16];

            for ( int n = 0; n < DASH_PS.Length; n++ )
            {
                if ( DASH_PS[n] != null )
                {
                    DASH[n] = new float[DASH_PS[n].Length];

                    for ( int j = 0; j < DASH_PS[n].Length; j++ )
                    {
                        // Each length is multiplied by PEN_WIDTH / INITIAL_WIDTH = 0.035, so the
                        // dot { 1, 5 } becomes { 0.035, 0.175 }.
                        DASH[n][j] = DASH_PS[n][j] * PEN_WIDTH / INITIAL_WIDTH;
                    }
                }
            }

            // Every coordinate below is built from d = 0.5, e = 0.25, ee = 0.125 or 0, so each
            // shape fits the square from -0.5 to 0.5 before ExtraSymbol scales it.
            float HEIGHT = 0.5f;
            float d = HEIGHT;
            float e = d / 2;
            float ee = d / 4;

            for ( int n = 0; n < SYMBOLS.Length; n++ )
            {
                GraphicsPath sym = new GraphicsPath();

                switch ( n )
                {
                    case 0: // Diswitch select
                        // CloseFigure after a line ends that figure, so the next AddLine starts a
                        // new one instead of being joined to the previous end point.
                        sym.AddLine( -e, -d,  e, -d );
                        sym.CloseFigure();
                        sym.AddLine(  e, -d,  e,  d );
                        sym.CloseFigure();
                        sym.AddLine(  e,  d, -e,  d );
                        sym.CloseFigure();
                        sym.AddLine(  0,  0,  e,  0 );
                        break;
                    case  1: // Circle
                        sym.AddEllipse( -e, -e, d, d );
                        break;
                    case  2: // Triangle
                        sym.AddLine( 0, 0, 0, -d );
                        sym.CloseFigure();
                        sym.AddLine( 0, -d, e, d );
                        sym.CloseFigure();
                        sym.AddLine( e, d, -e, d );
                        sym.CloseFigure();
                        sym.AddLine( -e, d, 0, -d );
                        break;
                    case  3: // Cross (+)
                        sym.AddLine(  0, -d,  0, d );
                        sym.CloseFigure();
                        sym.AddLine( -d,  0,  d, 0 );
                        break;
                    case  4: // Cross (X)
                        sym.AddLine( -d, -d,  d, d );
                        sym.CloseFigure();
                        sym.AddLine( -d,  d,  d, -d );
                        break;
                    case  5: // Diamond
                        sym.AddLine( 0, -d, d,  0 );
                        sym.CloseFigure();
                        sym.AddLine( d,  0, 0,  d );
                        sym.CloseFigure();
                        sym.AddLine( 0,  d, -d, 0 );
                        sym.CloseFigure();
                        sym.AddLine( -d, 0, 0, -d );
                        break;
                    case  6: // Triangle Down
                        sym.AddLine( 0,  d, 0, -d );
                        sym.CloseFigure();
                        sym.AddLine( 0, -d, e,  0 );
                        sym.CloseFigure();
                        sym.AddLine( e,  0, -e, 0 );
                        sym.CloseFigure();
                        sym.AddLine(-e,  0, 0, -d );
                        break;
                    case  7: // Big X
                        sym.AddLine( -d,  d, d, -d );
                        sym.CloseFigure();
                        sym.AddLine(  d, -d, -d, -d );
                        sym.CloseFigure();
                        sym.AddLine( -d, -d, d,  d );
                        break;
                    case  8: // Bowtie
                        sym.AddLine( -e, d, e, d );
                        sym.CloseFigure();
                        sym.AddLine( e, -d, -e, d );
                        sym.CloseFigure();
                        sym.AddLine( -e, -d, e, -d );
                        sym.CloseFigure();
                        sym.AddLine(-ee,  0, ee, 0 );
                        break;
                    case  9: // Fat Down Arrow
                        sym.AddLine( -d, -d,  0, 0 );
                        sym.CloseFigure();
                        sym.AddLine(  d, -d,  0, 0 );
                        sym.CloseFigure();
                        sym.AddLine(  0,  0,  0, d );
                        break;
                    case 10: // Circle with cross
                        sym.AddLine( -d, -d, d, d );
                        sym.CloseFigure();
                        sym.AddLine( -d,  d, d, -d );
                        sym.CloseFigure();
                        sym.AddEllipse( -ee, -ee, e, e );
                        break;
                    case 11: // Quad-Cross
                        sym.AddLine( -d, -d, d, d );
                        sym.CloseFigure();
                        sym.AddLine( -d,  0, d, 0 );
                        sym.CloseFigure();
                        sym.AddLine( -d,  d, d, -d );
                        sym.CloseFigure();
                        sym.AddLine(  0, -d, 0, d );
                        break;
                    case 12: // Big X with outline
                        sym.AddLine( -d,  d, d, -d );
                        sym.CloseFigure();
                        sym.AddLine(  d, -d, -d, -d );
                        sym.CloseFigure();
                        sym.AddLine( -d, -d, d,  d );
                        sym.CloseFigure();
                        sym.AddLine(  d,  d, -d, d );
                        break;
                    case 13: // Cross with hole, non-rotatable
                        sym.AddLine( 0, d, 0, -d );
                        break;
                    case 14: // Triforce 4:1
                        sym.AddLine( -d, -e, d, -e );
                        sym.CloseFigure();
                        sym.AddLine(  d, -e, 0,  d );
                        sym.CloseFigure();
                        sym.AddLine(  0,  d, -d, -e );
                        sym.CloseFigure();
                        sym.AddLine( -d,  e, d,  e );
                        sym.CloseFigure();
                        sym.AddLine(  d,  e, 0, -d );
                        sym.CloseFigure();
                        sym.AddLine(  0, -d, -d,  e );
                        break;
                    case 15: // Short -
                        sym.AddLine( -d, 0, d, 0 );
                        break;
                }

                SYMBOLS[n] = sym;
            }
        }

        // --- Private ---------------------------------------

        private static String FD( double d )
        {
            // Delegates number-to-text formatting to Strings.Format.
            return Strings.Format( d );
        }

        // --- Static methods --------------------------------

        internal static String NormBuffer( String cmds )
        {
            // Returns null for null input; otherwise drops CR and LF and every escape sequence
            // from Scanner.ESC up to and including the next Scanner.COLON. Example: "PU;", CR LF,
            // an escape sequence ending in a colon, then "PD;" become "PU;PD;". An ESC with no
            // later colon drops the rest of the text.
            if ( cmds != null )
            {
                StringBuilder str = new StringBuilder( cmds.Length );
                bool esc = false;

                foreach ( char c in cmds )
                {
                    if ( !esc )
                    {
                        if ( c == Scanner.ESC )
                        {
                            esc = true;
                        }
                        else if ( c != '\n' && c != '\r' )
                        {
                            str.Append( c );
                        }
                    }
                    else
                    {
                        if ( c == Scanner.COLON )
                        {
                            esc = false;
                        }
                    }
                }

                return str.ToString();
            }

            return null;
        }

        /// <summary>
        /// Reads the whole stream as text and returns the pages SplitIntern cuts from it; if
        /// reading throws, the error is logged and null is returned.
        /// </summary>
        internal static HpglPage[] Split( Stream str )
        {
            String s = null;
            StreamReader r = null;

            try
            {
                r = new StreamReader( str );
                s = r.ReadToEnd();
            }
            catch ( Exception ex )
            {
                Logger.LogError( null, "Parser.CreateFromStream", "", ex );
            }

            return s != null ? new Parser( s ).SplitIntern() : null;
        }

        // --- Constructors ----------------------------------

        private Parser( String cmds ) : this( cmds, null )
        {
        }

        /// <summary>
        /// Only when info is given is the token list built; the private one-argument constructor
        /// passes null, so instances made for splitting never run Format.
        /// </summary>
        internal Parser( String cmds, PaperInfo info )
        {
            _cmds   = NormBuffer( cmds );
            _tokens = null;
            _path   = new GraphicsPath();

            Reset();

            if ( info != null )
            {
                Format( info );
            }
        }

        // --- Properties ------------------------------------

        public String Commands
        {
            get { return _cmds; }
        }

        private Pen Pen
        {
            get { return _pen; }
        }

        private Brush FillBrush
        {
            get { return _brush; }
        }

        private Brush TextBrush
        {
            // With colors ignored, pen 1's brush is used; UpdatePen and Reset keep _pnr within
            // 1..8, so the index is in range.
            get { return _ignoreCol ? BRUSHES[1] : BRUSHES[_pnr]; }
        }

        // --- Methods ---------------------------------------

        private void FlushPath( IGraphics g )
        {
            // When _addFlag is false, the last pen-down point is only in _px/_py, not yet in the
            // path; this zero-length line at that point makes GDI+ join the previous segment's end
            // to it. Example: points A, B, C give AddLine(A,B) and leave C pending, so this call
            // adds the segment B to C.
            if ( !_addFlag )
            {
                _path.AddLine( _px, _py, _px, _py );
            }

            // The whole collected path is drawn once with the current pen, so SelectPen and
            // LineType flush before changing the pen.
            g.DrawPath( Pen, _path );

            _path.Reset();
            _addFlag = false;
        }

        private void InsertInPath( float x, float y )
        {
            if ( _down )
            {
                // A line is added only on every other pen-down point, relying on GraphicsPath
                // joining lines in an open figure: AddLine(A,B) and, two points later,
                // AddLine(C,D) also draw B to C. A trailing point that is still pending is
                // completed by FlushPath.
                if ( !_addFlag )
                {
                    _path.AddLine( _px, _py, x, y );
                }

                _addFlag = !_addFlag;
            }

            _px = x;
            _py = y;
        }

        private void UpdatePen()
        {
            // Pen numbers outside 1..8, including 0, fall back to pen 1.
            if ( _pnr < 1 || _pnr > 8 )
                _pnr = 1;

            // With colors ignored, every pen number draws with pen 1.
            _pen = _ignoreCol ? PENS[1] : PENS[_pnr];

            // The current dash or solid style is written onto the chosen pen because the shared
            // pen may still carry a style from an earlier selection.
            if ( _dash != null )
            {
                _pen.DashStyle   = DashStyle.Custom;
                _pen.DashPattern = _dash;
            }
            else
            {
                _pen.DashStyle   = DashStyle.Solid;
            }

            // The width is set last, to PEN_WIDTH, through PenContainer.SetPenWidth.
            PenContainer.SetPenWidth( _pen, PEN_WIDTH );
        }

        private void UpdateBrush()
        {
            // With colors ignored, every fill uses the white brush.
            if ( _ignoreCol )
            {
                _brush = BRUSHES[0];
            }
            else
            {
                // Fill types 3, 4 and 5..6 give horizontal, cross and diagonal hatches in the
                // pen's color on white; types 1 and 2 fill solid with the pen's brush. The hatch
                // color comes from _pen, so UpdatePen must run first.
                if ( _fill == 3 )
                {
                    _brush = new HatchBrush( HatchStyle.Horizontal,
                                             Color.White, _pen.Color );
                }
                else if ( _fill == 4 )
                {
                    _brush = new HatchBrush( HatchStyle.Cross,
                                             Color.White, _pen.Color );
                }
                else if ( _fill > 4 )
                {
                    _brush = new HatchBrush( HatchStyle.ForwardDiagonal,
                                             Color.White, _pen.Color );
                }
                else
                {
                    _brush = BRUSHES[_pnr];
                }
            }
        }

        private void Reset()
        {
            // Restores pen 1, solid lines, pen up, absolute plotting, position (0,0), direction 0
            // and a 3 by 3 font, and clears the pending path; _addFlag and the ignore flags are
            // left as they are.
            _pnr       = 1;
            _pen       = PENS[1];
            _brush     = BRUSHES[1];

            _dash      = null;
            _fill      = 1;
            _down      = false;
            _relative  = false;

            _px        = 0;
            _py        = 0;
            _dir       = 0;
            _slant     = 0;

            _esWidth   = 0;
            _esHeight  = 0;
            _fontName  = "Courier New";
            _fontWidth = 3;
            _fontHeight= 3;
            _fontScale = 1;
            _fontRatio = 1.09f;

            _postScript= false;

            _path.Reset();
        }

        private HpglPage[] SplitIntern()
        {
            // start marks the first character of the current page; posto is read after
            // SkipCommand, so the substring runs up to the scanner position reached past the
            // triggering command. A piece is kept only if it is longer than MIN_LENGTH both by
            // scanner positions and by page.CommandsLength.
            _scanner = new Scanner( _cmds );

            Int32 start = 0;
            ArrayList l = new ArrayList();

            while ( _scanner.HasMoreTokens )
            {
                Token t = Token.Lookup( _scanner.NextMnemonic );
                // A label's text runs to ETX; read as mnemonics, its letters could hold a "PG".
                if ( t is StringToken ) ReadLabel();
                _scanner.SkipCommand();
                int posto = _scanner.CurrentPosition;

                // Unknown mnemonics give a null token and never cause a split.
                if ( t != null && t.Split( this ) )
                {
                    // Example: a split found at position 100 with start 0 gives 100, not above
                    // 128, so no page is made; start still moves past the split, and those
                    // characters go into no page.
                    if ( posto - start > MIN_LENGTH )
                    {
                        HpglPage page = new HpglPage();
                        page.Commands = _cmds.Substring( start, posto-start );

                        if ( page.CommandsLength > MIN_LENGTH )
                        {
                            l.Add( page );
                        }
                    }

                    // One more skip happens before start is reset, so the next page begins at the
                    // position after that skip.
                    _scanner.SkipCommand();
                    start = _scanner.CurrentPosition;
                }
                else
                {
                    _scanner.SkipCommand();
                }
            }

            // Text after the last split becomes the final page under the same length rule; with no
            // split at all, the whole buffer is one page when longer than 128 characters.
            if ( _scanner.CurrentPosition - start > MIN_LENGTH )
            {
                HpglPage page = new HpglPage();
                page.Commands = _cmds.Substring( start );

                if ( page.CommandsLength > MIN_LENGTH )
                {
                    l.Add( page );
                }
            }

            return (HpglPage[])l.ToArray( typeof(HpglPage) );
        }

        private void Format( PaperInfo info )
        {
            // Builds _tokens in one pass: each mnemonic is looked up, formatted against info, and
            // stored as a copy when Copy returns one. The position starts at Single.MinValue, the
            // value this class treats as missing.
            _scanner = new Scanner( _cmds );
            _tokens  = new ArrayList( 50000 );
            _px      = Single.MinValue;
            _py      = Single.MinValue;

            while ( _scanner.HasMoreTokens )
            {
                int start = _scanner.CurrentPosition;
                string mnem = _scanner.NextMnemonic;
                Token t = Token.Lookup( mnem );

                if ( t != null )
                {
                    t.Format( this, info );
                    Token copy = t.Copy();

                    if ( copy != null )
                    {
                        _tokens.Add( copy );
                    }
                }
                else
                {
                    // Unknown mnemonics are only logged; SkipCommand below still moves past them.
                    Logger.LogWarning( this, "Format", "Ignoring unknown token: " + mnem );
                }

                _scanner.SkipCommand();
            }
        }

        public void InputPoints( PaperInfo info )
        {
            if ( !_scanner.HasMoreArgs )
                return;

            // Reads up to two points and divides each coordinate by 40, converting plotter units
            // to millimetres; a first point with a missing coordinate ends the read.
            PointF ptp1 = _scanner.NextPoint;

            if ( ptp1.X > Single.MinValue && ptp1.Y > Single.MinValue )
            {
                ptp1.X /= 40;
                ptp1.Y /= 40;

                float x1 = ptp1.X;
                float y1 = ptp1.Y;

                if ( !_scanner.HasMoreArgs )
                    return;

                PointF ptp2 = _scanner.NextPoint;

                if ( ptp2.X > Single.MinValue && ptp2.Y > Single.MinValue )
                {
                    ptp2.X /= 40;
                    ptp2.Y /= 40;
                }
            }
        }

        public void Scale( PaperInfo info )
        {
            if ( !_scanner.HasMoreArgs )
                return;

            // Reads the extents in the order x1, x2, y1, y2, then an optional type; all four must
            // be present and the type 0..2, otherwise only a warning is logged and info is left
            // unchanged.
            float x1 = _scanner.NextReal;
            float x2 = _scanner.NextReal;
            float y1 = _scanner.NextReal;
            float y2 = _scanner.NextReal;

            int type = 0;

            if ( _scanner.HasMoreArgs )
            {
                type = (int) _scanner.NextReal;// 0 .. isotropic with respect to point 1
            }                                  // 1 .. isotropic with respect to points 1 & 2
                                               // 2 .. anisotropic, no adjustments

            if ( x1 > Single.MinValue && x2 > Single.MinValue &&
                 y1 > Single.MinValue && y2 > Single.MinValue && type >= 0 && type <= 2 )
            {
                // For type 1, two further values are read so the scanner moves past them.
                if ( type == 1 && _scanner.HasMoreArgs )
                {
                    float p1 = _scanner.NextReal;
                    float p2 = _scanner.NextReal;
                }

                // Landscape is set when x2 > y2, and PlotFormat.Lookup maps the extent's width and
                // height to a paper format.
                info.Landscape    = x2 > y2;
                info.PaperFormat  = PlotFormat.Lookup( (x2-x1), (y2-y1) );

                // Only a user-defined format takes its size from the extent.
                if ( info.PaperFormat == PaperFormat.Userdef )
                {
                    info.Width  = x2 - x1;
                    info.Height = y2 - y1;
                }

                // The leftover space is split evenly: with info.Width 297 and x2 - x1 = 277, left
                // and right margins are 10 each.
                float dx = (info.Width-(x2-x1)) / 2;
                float dy = (info.Height-(y2-y1)) / 2;

                info.RightMargin  = info.LeftMargin = dx;
                info.BottomMargin = info.TopMargin  = dy;
            }
            else
            {
                Logger.LogWarning( this, "Scale", "Invalid Arguments: " + _scanner.CurrentToken );
            }
        }

        public void Rotate( PaperInfo info )
        {
        }

        /// <summary>
        /// Collects each remaining argument pair as a point, dropping pairs with a missing
        /// coordinate. Returns an ArrayList for two or more points, a single boxed PointF for one,
        /// and null for none; the drawing-side ReadPoints accepts each of these shapes.
        /// </summary>
        public object ReadPoints()
        {
            ArrayList l = new ArrayList();

            while ( _scanner.HasMoreArgs )
            {
                PointF pt = _scanner.NextPoint;

                if ( pt.X > Single.MinValue && pt.Y > Single.MinValue  )
                {
                    l.Add( pt );
                }
            }

            return l.Count > 1 ? l : l.Count > 0 ? l[0] : null;
        }

        public object ReadPoint()
        {
            if ( _scanner.HasMoreArgs )
            {
                PointF pt = _scanner.NextPoint;

                if ( pt.X > Single.MinValue && pt.Y > Single.MinValue )
                {
                    return pt;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns def only when no argument remains.
        /// </summary>
        public float ReadReal( float def )
        {
            return _scanner.HasMoreArgs ? _scanner.NextReal : def;
        }

        /// <summary>
        /// SplitIntern calls this to move past label text.
        /// </summary>
        public String ReadLabel()
        {
            return _scanner.NextLabel;
        }

        public void Draw( IGraphics g, object context )
        {
            // Reset clears the position and path left by Format or an earlier Draw; the lines
            // after it set the per-draw defaults, including _addFlag, which Reset leaves alone.
            Reset();

            _ignoreCol = false;
            _fontScale = 1;    // defaults
            _fontName  = "Courier New";
            _fontRatio = 1.09f;
            _addFlag   = false;

            // Options apply only when context is a DrawContext; any other object, or null, leaves
            // colors on and the default font settings.
            DrawContext drawContext = context as DrawContext;

            if ( drawContext != null )
            {
                _ignoreCol  = drawContext.GetBool( "Page.Hpgl.IgnoreColors" );
                _ignoreSym  = drawContext.GetBool( "Page.Hpgl.IgnoreSymbols" );
                // Any DrawContext switches LineType to the unscaled DASH_PS patterns.
                _postScript = true;

                int pct = drawContext.GetInt( "Page.Hpgl.Font.Scale" );

                // Font.Scale may hold an integer percentage: 150 gives 1.5, and that float is
                // written back under the same key. A non-positive integer falls back to reading
                // the key as a float scale.
                if ( pct > 0 )
                {
                    _fontScale = pct / 100f;
                    drawContext[ "Page.Hpgl.Font.Scale" ] = _fontScale;
                }
                else
                {
                    float scale = drawContext.GetFloat( "Page.Hpgl.Font.Scale" );

                    if ( scale > 0 )
                    {
                        _fontScale = scale;
                    }
                }

                // The ratio and the font name replace the defaults only when positive or
                // non-empty.
                float ratio = drawContext.GetFloat( "Page.Hpgl.Font.Ratio" );

                if ( ratio > 0 )
                {
                    _fontRatio = ratio;
                }

                String font = drawContext.GetString( "Page.Hpgl.Font.Name" );

                if ( font != null && font.Length > 0 )
                {
                    _fontName = font;
                }
            }

            // Tokens are replayed in scan order, each acting on the state this parser carries
            // between calls.
            foreach ( Token t in _tokens )
            {
                t.Draw( this, g );
            }
        }

        public void Default()
        {
            Reset();
        }

        public void Init()
        {
        }

        /// <summary>
        /// The pen goes down before the move, so the given points become line segments.
        /// </summary>
        public void PenDown( IGraphics g, object points )
        {
            _down = true;
            ReadPoints( g, points );
        }

        /// <summary>
        /// The pending path is drawn before lifting, so the moves below add nothing to it.
        /// </summary>
        public void PenUp( IGraphics g, object points )
        {
            FlushPath( g );
            _down = false;
            ReadPoints( g, points );
        }

        /// <summary>
        /// The chosen mode also holds for later points until PlotAbs or PlotRel is called again.
        /// </summary>
        public void PlotAbs( IGraphics g, object points )
        {
            _relative = false;
            ReadPoints( g, points );
        }

        public void PlotRel( IGraphics g, object points )
        {
            _relative = true;
            ReadPoints( g, points );
        }

        /// <summary>
        /// Converts each point to page coordinates and feeds it to InsertInPath. Y is negated to
        /// turn the HP-GL upward axis into the downward screen axis, and relative points are
        /// offsets from the current position. Example: at (10, -20), relative (5, 5) goes to (15,
        /// -25), and absolute (5, 5) goes to (5, -5).
        /// </summary>
        private void ReadPoints( IGraphics g, object points )
        {
            if ( points != null )
            {
                ICollection l = points as ICollection;

                if ( l != null )
                {
                    foreach ( object pt in l )
                    {
                        // Items are cast to PointF; ReadPoint and ReadPoints only produce those.
                        PointF p = (PointF) pt;

                        float x = _relative ? _px + p.X : p.X;
                        float y = _relative ? _py - p.Y : 0 - p.Y;

                        InsertInPath( x, y );
                    }
                }
                else
                {
                    PointF p = (PointF)points;

                    float x = _relative ? _px + p.X : p.X;
                    float y = _relative ? _py - p.Y : 0 - p.Y;

                    InsertInPath( x, y );
                }
            }
        }

        public void RectAbs( IGraphics g, object point )
        {
            // Outlines the rectangle between the current position and pt as the opposite corner;
            // zero-size rectangles are skipped, and the current position does not move.
            if ( point != null )
            {
                PointF pt = (PointF)point;

                if ( pt.X > Single.MinValue && pt.Y > Single.MinValue )
                {
                    RectangleF rct = ToRectAbs( pt );

                    if ( rct.Width > 0 && rct.Height > 0 )
                    {
                        g.DrawRectangle( Pen, rct.X, rct.Y, rct.Width, rct.Height );
                    }
                }
            }
        }

        public void RectRel( IGraphics g, object point )
        {
            if ( point != null )
            {
                PointF pt = (PointF)point;

                if ( pt.X > Single.MinValue && pt.Y > Single.MinValue )
                {
                    RectangleF rct = ToRectRel( pt );

                    if ( rct.Width > 0 && rct.Height > 0 )
                    {
                        g.DrawRectangle( Pen, rct.X, rct.Y, rct.Width, rct.Height );
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same corners as RectAbs but fills them with the brush from UpdateBrush.
        /// </summary>
        public void FillRectAbs( IGraphics g, Object point )
        {
            if ( point != null )
            {
                PointF pt = (PointF)point;

                if ( pt.X > Single.MinValue && pt.Y > Single.MinValue )
                {
                    RectangleF rct = ToRectAbs( pt );

                    if ( rct.Width > 0 && rct.Height > 0 )
                    {
                        g.FillRectangle( FillBrush, rct );
                    }
                }
            }
        }

        public void FillRectRel( IGraphics g, object point )
        {
            if ( point != null )
            {
                PointF pt = (PointF)point;

                if ( pt.X > Single.MinValue && pt.Y > Single.MinValue )
                {
                    RectangleF rct = ToRectRel( pt );

                    if ( rct.Width > 0 && rct.Height > 0 )
                    {
                        g.FillRectangle( FillBrush, rct );
                    }
                }
            }
        }

        /// <summary>
        /// pt is in HP-GL orientation, so its y is negated to meet _py. Example: _px = 10, _py =
        /// -20, pt = (4, 30) gives x 4, y -30, width 6, height 10.
        /// </summary>
        private RectangleF ToRectAbs( PointF pt )
        {
            float x = Math.Min( _px, pt.X );
            float y = Math.Min( _py, 0-pt.Y );
            float w = Math.Abs( _px-pt.X );
            float h = Math.Abs( _py+pt.Y );

            return new RectangleF( x, y, w, h );
        }

        /// <summary>
        /// pt is an offset; example: _px = 10, _py = -20, pt = (-4, 6) gives x 6, y -26, width 4,
        /// height 6.
        /// </summary>
        private RectangleF ToRectRel( PointF pt )
        {
            float x = Math.Min( _px, _px + pt.X );
            float y = Math.Min( _py, _py - pt.Y );
            float w = Math.Abs( pt.X );
            float h = Math.Abs( pt.Y );

            return new RectangleF( x, y, w, h );
        }

        /// <summary>
        /// Draws with the font name chosen in Draw.
        /// </summary>
        public void Label( IGraphics g, String str )
        {
            DrawLabel( g, _fontName, str );
        }

        private void DrawLabel( IGraphics g, String font, String str )
        {
            // The caller's transform is restored after the try/catch, so a failed label still
            // leaves the graphics transform as it was.
            Matrix transform = g.Transform;

            try
            {
                // The font size in millimetres is the scaled character height; any positive slant
                // selects italic.
                float fontp = _fontHeight * _fontScale;
                FontStyle fontstyle = _slant > 0 ? FontStyle.Italic
                                                 : FontStyle.Regular;

                Font f = new Font( font, fontp, fontstyle,
                                   GraphicsUnit.Millimeter );
                // ScaleFont may return f itself or a new font; the dispose code below handles both
                // cases.
                Font ff = FontInfo.ScaleFont( g , f );

                // The origin moves to the current position and turns by -_dir, the sign matching
                // the negated y axis; the text is then lifted by 0.75 of the font height, so
                // DrawString's top-left origin puts the letters above the current position.
                g.TranslateTransform( _px, _py );
                 g.RotateTransform( -_dir );
                 g.TranslateTransform( 0, -g.GetFontHeight( ff ) * FONT_HEIGHT );

                // With the Reset values (_esWidth 0, ratio 1.09, width and height 3), w = 1.09 * 3
                // * 1.45 / 3 = 1.5805; after CharSize, the width to height ratio sets the stretch.
                float w = (_esWidth + _fontRatio) * _fontWidth * FONT_WIDTH / _fontHeight;
                g.ScaleTransform( w, 1 );
                 g.DrawString( str, ff, TextBrush, 0, 0 );

                // Only _px advances, by the width MeasureString reports for ff.
                SizeF sz = g.MeasureString( str, ff );
                _px += sz.Width;

                // f is disposed separately only when ScaleFont returned a different font.
                if ( f != ff )
                {
                    f.Dispose();
                }

                ff.Dispose();
            }
            catch ( Exception ex )
            {
                Logger.LogError( this, "DrawLabel",  "Unable to draw Label '"
                                 + str + "', fontHeight=" + _fontHeight
                                 + ", fontScale=" + _fontScale, ex );
            }

            g.Transform = transform;
        }

        public void CharSlant( float slant )
        {
            _slant = slant;
        }

        public void SelectPen( IGraphics g, int pnr )
        {
            _pnr = pnr;

            // The pending path is drawn with the old pen before the new one is chosen; UpdateBrush
            // follows UpdatePen because hatch colors come from the new pen.
            FlushPath( g );
            UpdatePen();
            UpdateBrush();
        }

        public void LineType( IGraphics g, int line )
        {
            // The pending path is drawn in the old style before the dash changes.
            FlushPath( g );

            _dash = null;
            // Line types -6..-1 and 1..6 use pattern |line|, so -3 uses pattern 3; any other value
            // stays solid.
            _pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;

            if ( line > -10 )
            {
                line = Math.Abs( line );

                if ( line > 0 && line <= 6 )
                {
                    // The pattern is written onto the pen directly and kept in _dash, so UpdatePen
                    // reapplies it when another pen is selected.
                    _dash = _postScript ? DASH_PS[line] : DASH[line];
                    _pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
                    _pen.DashPattern = _dash;
                }
            }
        }

        /// <summary>
        /// Out-of-range fill types fall back to 1, and the brush is rebuilt at once from the
        /// current pen's color.
        /// </summary>
        public void FillType( int fill )
        {
            _fill = 1;     // default fill type

            if ( fill > 0 && fill <= 6 )
            {
                _fill = fill;
            }

            UpdateBrush();
        }

        /// <summary>
        /// Each missing argument (Single.MinValue) defaults to the current font width or height;
        /// _esWidth then widens labels in DrawLabel.
        /// </summary>
        public void ExtraSpace( float n, float m )
        {
            _esWidth  = _fontWidth;
            _esHeight = _fontHeight;

            if ( n > Single.MinValue )
            {
                _esWidth = n;
            }

            if ( m > Single.MinValue )
            {
                _esHeight = m;
            }
        }

        /// <summary>
        /// Missing components leave the direction at 0; otherwise Atan2 gives degrees. Example: (1,
        /// 1) gives 45, which DrawLabel and ExtraSymbol apply as a -45 degree rotation.
        /// </summary>
        public void DirectionAbs( float dx, float dy )
        {
            _dir = 0;

            if ( dx > Single.MinValue && dy > Single.MinValue )
            {
                _dir = (float) ( Drareno.Util.Math.RAD2DEG * Math.Atan2( dy, dx ) );
            }
        }

        /// <summary>
        /// Sizes below 0.01 are raised to 0.01, then multiplied by FONT_SCALE: CharSize(0.19, 0.27)
        /// gives width 3.04 and height 4.32.
        /// </summary>
        public void CharSize( float n, float m )
        {
            n = Math.Max( n, 0.01f );
            m = Math.Max( m, 0.01f );

            _fontWidth  = FONT_SCALE * n;
            _fontHeight = FONT_SCALE * m;
        }

        /// <summary>
        /// Both moves scale by the character height: with height 3, CharPlot(2, 1) adds 6 to _px
        /// and subtracts 3 from _py; a missing argument leaves that axis unchanged.
        /// </summary>
        public void CharPlot( float spc, float lin )
        {
            if ( spc > Single.MinValue )
            {
                _px += _fontHeight * spc;
            }

            if ( lin > Single.MinValue )
            {
                _py -= _fontHeight * lin;
            }
        }

        public void SelectAltChars()
        {
            // Reads and logs up to two arguments so the scanner moves past them; the selection has
            // no effect on drawing, and the next three methods work the same way.
            int slot = -1;
            int set = 0;

            if ( _scanner.HasMoreArgs )
            {
                slot = (int)_scanner.NextReal;

                if ( _scanner.HasMoreArgs )
                {
                    set = (int)_scanner.NextReal;
                    Logger.LogDebug( this, "SelectAltChars", "(ignore) slot="
                                     + slot + ", set=" + set );
                }
                else
                {
                    Logger.LogDebug( this, "SelectAltChars", "(ignore) slot=" + slot );
                }
            }
            else
            {
                Logger.LogDebug( this, "SelectAltChars", "(ignore) no args" );
            }
        }

        public void SelectStdChars()
        {
            int slot = -1;
            int set = 0;

            if ( _scanner.HasMoreArgs )
            {
                slot = (int)_scanner.NextReal;

                if ( _scanner.HasMoreArgs )
                {
                    set = (int)_scanner.NextReal;
                    Logger.LogDebug( this, "SelectStdChars", "(ignore) slot="
                                     + slot + ", set=" + set );
                }
                else
                {
                    Logger.LogDebug( this, "SelectStdChars", "(ignore) slot=" + slot );
                }
            }
            else
            {
                Logger.LogDebug( this, "SelectStdChars", "(ignore) no args" );
            }
        }

        public void DesignateAltChars()
        {
            int set = 0;

            if ( _scanner.HasMoreArgs )
            {
               set = (int)_scanner.NextReal;
               Logger.LogDebug( this, "DesignateAltChars", "(ignore) set=" + set );
            }
            else
            {
                Logger.LogDebug( this, "DesignateAltChars", "(ignore) no args" );
            }
        }

        public void DesignateStdChars()
        {
            int set = 0;

            if ( _scanner.HasMoreArgs )
            {
               set = (int)_scanner.NextReal;
               Logger.LogDebug( this, "DesignateStdChars", "(ignore) set=" + set );
            }
            else
            {
                Logger.LogDebug( this, "DesignateStdChars", "(ignore) no args" );
            }
        }

        public void InputWindow()
        {
        }

        public void ExtraSymbol( IGraphics gc, int arg )
        {
            // Negative arguments draw nothing.
            if ( arg < 0 )          // Align char
            {

            }
            else if ( arg > 15 )      // SCII code
            {
                // Codes 128..151 map to Latin letters drawn in the Symbol font, which shows them
                // as Greek letters; any other code above 15 draws a space.
                char  chr = ' ';
                String font = "Symbol";

                switch ( arg )
                {
                    case 128: chr = 'a'; break;
                    case 129: chr = 'b'; break;
                    case 130: chr = 'g'; break;
                    case 131: chr = 'd'; break;
                    case 132: chr = 'e'; break;
                    case 133: chr = 'z'; break;
                    case 134: chr = 'h'; break;
                    case 135: chr = 'q'; break;
                    case 136: chr = 'i'; break;
                    case 137: chr = 'k'; break;
                    case 138: chr = 'l'; break;
                    case 139: chr = 'm'; break;
                    case 140: chr = 'n'; break;
                    case 141: chr = 'x'; break;
                    case 142: chr = 'o'; break;
                    case 143: chr = 'p'; break;
                    case 144: chr = 'r'; break;
                    case 145: chr = 's'; break;
                    case 146: chr = 's'; break;
                    case 147: chr = 't'; break;
                    case 148: chr = 'j'; break;
                    case 149: chr = 'c'; break;
                    case 150: chr = 'y'; break;
                    case 151: chr = 'w'; break;
                }

                // DrawLabel advances _px, so these characters move the position like text.
                DrawLabel( gc, font, chr.ToString() );
            }
            else if ( !_ignoreSym  )   // Drareno symbol table
            {
                // Markers 0..15 are scaled by 0.6 of the character height: with height 3 the
                // factor is 1.8, so the ±0.5 outline spans ±0.9. They are drawn with the current
                // pen at the current position, which does not move, and are skipped when symbols
                // are ignored.
                float w = _fontHeight * 0.6f;
                Matrix transform = gc.Transform;

                gc.TranslateTransform( _px, _py );
                gc.RotateTransform( -_dir );
                gc.ScaleTransform( w, w );
                gc.DrawPath( Pen, SYMBOLS[arg] );

                gc.Transform = transform;
            }
        }
    }
}
