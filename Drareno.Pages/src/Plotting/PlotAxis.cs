/*
 * Abstract base for a plot axis that keeps a measured-value range (_m1.._m2) and a pixel range
 * (_p1.._p2), a direction sign, up to three tick levels, grid settings and owned attribute
 * objects. Subclasses supply the actual value-to-pixel mapping and all drawing, while this class
 * manages the ranges those mappings read. The pixel range is set through SetP, and the measured
 * range through SetM, GetScale or SetPaperSizeScale. SetPaperSizeScale reads PDiff, so it gives
 * useful results only after the pixel range is set. DrawGrid combines GetGrid, the first tick
 * level and the subclass's P and DrawGridLine to draw evenly spaced grid lines.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Collections;
using Drareno.Util;
using Drareno.Drawing;
using Drareno.Drawing.Design;
using Drareno.Alias;

namespace Drareno.Plotting
{
    [TypeConverter( typeof( ExpandableObjectConverter ) )]
    public abstract class PlotAxis: IPlotAxis, IAssignable, IAliasCollection, IAlias
    {
        // **********************************
        // Constants and static members

        protected static StringFormat SF_CENTER;
        protected static StringFormat SF_FAR;

        /// <summary>
        /// The two string formats are built once and shared by every axis instance; subclasses can
        /// use them for centered or far-aligned text.
        /// </summary>
        static PlotAxis() {
            SF_CENTER = new StringFormat();
            SF_CENTER.Alignment = StringAlignment.Center;
            SF_FAR = new StringFormat();
            SF_FAR.Alignment = StringAlignment.Far;
        }

        /// <summary>
        /// Falls back to the FontContainer default when either the tick or its Font is null, so
        /// callers always get a font back.
        /// </summary>
        protected static Font GetDefaultTickFont( Tick tic )
        {
            Font f = tic != null ? tic.Font : null;
            if ( f == null )
            {
                f = FontContainer.Instance.DefaultFont;
            }
            return f;
        }

        

        // **********************************
        // Data members

        private string _key;
        private ScaleMode _scale = ScaleMode.Lin;
        private Pen _pen = null;
        private float _gridDist;
        private Pen _gridPen;
        private bool _gridLines = true;

        /// <summary>
        /// Three tick levels; slot 0 is the primary level used by the grid, and any slot may be
        /// null.
        /// </summary>
        protected Tick[] _tics = new Tick[3];

        // Achse besitzt auch eine willkürliche Richtung
        // _Rev ist der Inkrement je nach Scalenrichtung m oder p
        private bool _AllowRev = true;
        /// <summary>
        /// Holds only +1 or -1: +1 when the axis runs from a smaller to a larger value, -1 when _m1
        /// is larger than _m2.
        /// </summary>
        private int _Rev = 1;

        protected float _m1 = 0f, _m2 = 0f; // Grenzen der Achse in Meßgröße
        protected float _p1 = 0f, _p2 = 0f; // an den Grenzen in Pixel

        /// <summary>
        /// Used only by GetScale: ShrinkVal scales the span added or removed, and ShrinkRef splits
        /// that amount between the min end and the max end.
        /// </summary>
        private float _ShrinkRef = 0;
        private float _ShrinkVal = 0;

        private float _position;
        private bool _autoScale = false;
        private bool _fixedScale = false;

        /// <summary>
        /// These attribute objects are owned by the axis; the property setters copy into them with
        /// Set instead of replacing them, so references handed out earlier stay attached to this
        /// axis.
        /// </summary>
        private PaperScaleAttrib _pscale = new PaperScaleAttrib();
        private MarkerAttrib _marker = new MarkerAttrib();
        private CombiBar _exBar = new CombiBar();
        private BarAttrib _bar = new BarAttrib();
        private UnitAttrib _unit = new UnitAttrib();
		
		public abstract float P( float m );
		public abstract float PDis( float dr );
		public abstract void DrawBar( IGraphics gc, float x, float y );
		public abstract void DrawAxis( IGraphics gc, float yr );

		protected abstract bool IsVertical { get; }
		protected abstract float GetGridDelta( Tick tic, float delta );
        protected abstract void DrawGridLine( IGraphics gc, float c0, PlotAxis ax );

        // **********************************
        // Properties

        [Category("Ticks")]
        public Tick[] Ticks { get { return _tics; } }

        [Category("Position")]
        public float Position { get { return _position; } set { _position = value; } }
        
        [Category("Scale")]
        public bool AutoScale { get { return _autoScale; } set { _autoScale = value; } }
        /// <summary>
        /// When true, GetScale leaves the measured range untouched even if AutoScale is on.
        /// </summary>
        internal bool FixedScale { get { return _fixedScale; } set { _fixedScale = value; } }

        [Category("Scale")]
        public PaperScaleAttrib PScale { 
            get {  return _pscale;  } 
            set {  _pscale.Set( value );  }
        }

        [Category( "Scale" )]
        public ScaleMode ScaleMode { get { return _scale; } set { _scale = value; } }
        
        [Category("Drawing")]
        [Editor(typeof(PenEditor), typeof(UITypeEditor))]
        [TypeConverter( typeof( PenConverter ) )]
        public Pen Pen { get { return _pen; } set { _pen = value; } }

        [Category( "Grid" )]
        public float GridDistance { get { return _gridDist; } set { _gridDist = value; } }

        [Category( "Grid" )]
        [TypeConverter( typeof( PenConverter ) )]
        [Editor( typeof( PenEditor ), typeof( UITypeEditor ) )]
        public Pen GridPen { get { return _gridPen; } set { _gridPen = value; } }

        [Category( "Grid" )]
        public bool DrawGridLines { get { return _gridLines; } set { _gridLines = value; } }

        [Category("Scale")]
        public float M1 { get { return _m1; } set { SetM( value, _m2 ); } }

        [Category("Scale")]
        public float M2 { get { return _m2; } set { SetM(_m1, value); } }

        [Category("Scale")]
        public float MMid { get { return (_m1+_m2)/2; } }

        [Category("Scale")]
        public float MDiff { get { return _m2-_m1; } }

        [Category("Scale")]
        public float MDelta { get { return System.Math.Abs(_m2 - _m1); } }
        
        [Category("Scale")]
        public float P1 { get { return _p1; } }

        [Category("Scale")]
        public float P2 { get { return _p2; } }
        
        
        [Category("Scale")]
        public float PMid { get { return (_p1+_p2)/2; } }
        
        [Category("Scale")]
        public virtual float PDiff { get { return _p2-_p1; } }

        [Category("Scale")]
        public float PDelta { get { return System.Math.Abs(_p2 - _p1); } }

        [Category("Scale")]
        public bool IsPScaleOk { get { return Math.GreaterDelta( PDelta ); } }

        [Category("Scale")]
        public bool IsMScaleOk { get { return Math.GreaterDelta( MDelta ); } }

        [Category("Scale")]
        public bool IsScaleOk { get { return IsPScaleOk && IsMScaleOk; } }

        [Category("Reversed")]
        public bool IsReversed { get { return _Rev<0; } }

        /// <summary>
        /// Any negative value becomes -1 and anything else becomes 1; _m1 and _m2 are not swapped
        /// to match.
        /// </summary>
        [Category("Reversed")]
        public int Rev { get { return _Rev; } set { _Rev = value < 0 ? -1 : 1; } }

        [Category("Reversed")]
        public bool AllowRev { 
            get { return _AllowRev; } 
            // Reapplies SetM on the current bounds so that turning reversal off immediately sorts
            // them ascending and resets _Rev to 1.
            set { if ( _AllowRev!=value ) { _AllowRev = value; SetM( _m1, _m2 ); } } 
        }

        [Category("Shrinkage")]
        public float ShrinkRef { get { return _ShrinkRef; } set { _ShrinkRef = value; } }

        [Category("Shrinkage")]
        public float ShrinkValue { get { return _ShrinkVal; } set { _ShrinkVal = value; } }

        [Category("Shrinkage")]
        public bool Shrink { get { return Math.AbsGreaterDelta( _ShrinkVal ); } }

        [Category("Attributes")]
        public UnitAttrib Unit { get { return _unit; } set { _unit.Set(value); } }

        [Category("Attributes")]
        public MarkerAttrib Marker { get { return _marker; } set { _marker.Set(value); } }

        [Category("Attributes")]
        public BarAttrib Bar { get { return _bar; } set { _bar.Set(value); } }

        [Category("Attributes")]
        public CombiBar CombiBar { get { return _exBar; } set { _exBar.Set(value); } }

        // **********************************
        // Public interface

        public PlotAxis()
        {
            _autoScale = false;
            _fixedScale = false;
        }

        /// <summary>
        /// Any argument that is not a PlotAxis is ignored. Tick and Pen references are shared with
        /// the source, but the five attribute objects are copied into this axis's own instances
        /// through their Set methods.
        /// </summary>
        public virtual void Set( object orig )
        {
            PlotAxis o = orig as PlotAxis;
            if ( o != null )
            {
                for ( int i = 0; i<_tics.Length; i++ )
                {
                    _tics[i] = o._tics[i];
                }
                _key = o._key;
                _scale = o._scale;
                _autoScale = o._autoScale;
                _fixedScale = o._fixedScale;
                _position = o._position;
                _pen = o._pen;
                _p1 = o._p1; _p2 = o._p2;
                _m1 = o._m1; _m2 = o._m2;
                _AllowRev = o._AllowRev;
                _Rev = o._Rev;
                _gridDist = o._gridDist;
                _gridPen = o._gridPen;
                _gridLines = o._gridLines;
                _ShrinkRef = o._ShrinkRef;
                _ShrinkVal = o._ShrinkVal;
                
                _pscale.Set( o._pscale );
                _marker.Set( o._marker );
                _unit.Set( o._unit );
                _bar.Set( o._bar );
                _exBar.Set( o._exBar );
            }
        }

        /// <summary>
        /// Checks only the first ord tick levels and stops at the first empty slot, so a null level
        /// hides the levels after it.
        /// </summary>
        protected bool OnRaster( int ord, float m )
        {
            for ( int i=0; i<ord && _tics[i]!=null; i++ )
            {
                if ( _tics[i].OnRaster( m ) ) return true;
            }
            return false;
        }

        /// <summary>
        /// Rejects a pixel range that fails Math.AbsGreaterDelta, keeping the old bounds and
        /// returning false.
        /// </summary>
        internal bool SetP( float p1, float p2 )
        {
            bool ok = Math.AbsGreaterDelta( p1-p2 );
            if ( ok )
            {
                _p1 = p1;
                _p2 = p2;
            }
            return ok;
        }

        public bool SetM( float m1, float m2 )
        {
            // float.MaxValue for m1 or float.MinValue for m2 marks an unset bound; in that case
            // nothing changes and false is returned.
            bool ok = m1!=float.MaxValue && m2 !=float.MinValue;
            if ( ok )
            {
                // A degenerate range is widened by Math.DELTA on each side so the axis never has
                // zero length; with m1 = m2 = 5 it becomes 5 - DELTA .. 5 + DELTA.
                if ( !Math.AbsGreaterDelta( m2 - m1 ) )
                {
                    m1 -= Math.DELTA;
                    m2 += Math.DELTA;
                }
                // When reversal is allowed, the given order is kept and sets the direction, so
                // SetM(10, 0) stores _m1 = 10, _m2 = 0 and _Rev = -1; otherwise the bounds are
                // sorted and _Rev is 1.
                if ( _AllowRev )
                {
                    _m1 = m1;
                    _m2 = m2;
                    _Rev = m2 > m1 ? 1 : -1;
                }
                else
                {
                    _m1 = global::System.Math.Min( m1, m2 );
                    _m2 = global::System.Math.Max( m1, m2 );
                    _Rev = 1;
                }
            }
            return ok;
        }

        /// <summary>
        /// With reversal allowed, mr = 1 forces ascending order and mr = 2 forces descending order;
        /// any other mr leaves the bounds and _Rev unchanged. With reversal off, the bounds are
        /// sorted and _Rev is set to 1.
        /// </summary>
        public void SetRev( bool allowRev, int mr )
        {
            _AllowRev = allowRev;
            if ( _AllowRev )
            {
                float t;
                switch ( mr )
                {
                    case 1:
                        if ( _m1 > _m2 )
                        {
                            // swap m
                            t = _m1; _m1 = _m2; _m2 = t;
                            _Rev = 1;
                        }
                        break;
                    
                    case 2:
                        if ( _m1 < _m2 )
                        {
                            // swap m
                            t = _m1; _m1 = _m2; _m2 = t;
                            _Rev = -1;
                        }
                        break;
                }
            }
            else
            {
                if ( _m1 > _m2 )
                {
                    // swap m
                    float t = _m1; _m1 = _m2; _m2 = t;
                }
                _Rev = 1;
            }
        }

        // gibt true zurueck falls m innerhalb von [m1,m2]
        public bool IsInMScale( float m )
        {
            // removes strange behaviour when m1,m2 very small and relational accuracy heavily reduced
            //              if (m-m1) is used, when both values nearly eaqual m
            //              due to rounding errors we will never sit between [m1,m2]
            return _Rev<0 ? m>=_m2 && m<=_m1 : m>=_m1 && m<=_m2;
        }

        public void SetPaperSizeScale( PaperScaleAttrib inh )
        {
            // The axis's own paper scale takes precedence; the inherited one is used only when the
            // own scale is zero. A negative effective scale changes nothing.
            if ( inh.Scale!=0 || _pscale.Scale!=0 )
            {
                float scale = _pscale.Scale;
                float pos = _pscale.Position;
                float refn = _pscale.Ref;
                if ( scale==0 )
                {
                    scale = inh.Scale;
                    pos = inh.Position;
                    refn = inh.Ref;
                }
                if ( scale>0 )
                {
                    float m1 = _m1, m2 = _m2;
                    float diff = global::System.Math.Abs( PDiff ); // Pixelbereich der Achse
                    // Desired range
                    float desiredRange = scale * diff / 10f;
					// A negative position keeps the current midpoint. With midpoint 50 and range
					// 100, the result is 0..100.
					if (pos < 0) {
						// --> Pos=-1 => mittig ausgerichtet
						float m = (m1+m2)/2f;
						desiredRange *= 0.5f;
						m1 = m - desiredRange;
						m2 = m + desiredRange;
					} else {
						// --> Pos=0 => links ausgerichtet
						m1 = refn- 0.01f*pos*desiredRange;
						m2 = m1+desiredRange;
					}
					// The bounds are written directly rather than through SetM, so the existing
					// direction is restored by swapping and _Rev stays as it was.
					if ( _Rev<0 ) {
						float t;
						t = m1; m1 = m2; m2 = t;
					}
					
                    _m1 = m1; _m2 = m2; 
                }
            }
        }

        // ******* Methods ********

        private static int Digits( double val, int nk ) 
        {
            double v = System.Math.Abs( val );
            // Counts the digits of the integer part, with at least one, plus one for a minus sign,
            // plus the decimal point and nk fraction digits. For -123.4 with nk = 2 this gives 3 +
            // 1 + 3 = 7.
            int nd = v > 1 ? 1 + (int) System.Math.Log10( v ) : 1;
			if (val<0) nd ++;
            if ( nk > 0 ) nd += nk + 1;
            return nd;
        }
        
        /// <summary>
        /// The width is estimated by measuring a string of n '5' characters, where n covers the
        /// wider bound label using the largest fraction-digit count of any present tick level under
        /// the unit's normalized factor.
        /// </summary>
        public SizeF GetMaxLabelSize( IGraphics g, Font font ) 
        {
            // find number of fractional digits
            int nk = 0;
            float f = _unit.NormalizedFactor;
            if ( _tics[0]!=null ) nk = _tics[0].GetFractDigits(f); 
            if ( _tics[1]!=null ) nk = System.Math.Max( nk, _tics[1].GetFractDigits(f) ); 
            if ( _tics[2]!=null ) nk = System.Math.Max( nk, _tics[2].GetFractDigits(f) ); 
                
            int n = System.Math.Max( Digits(_m2, nk), Digits(_m1, nk ) );
            return g.MeasureString( new string( '5', n ), font );
        }
        
        public void GetScale( ref float min, ref float max )
        {
            // Both min and max are passed by ref, so the caller receives the swapped and shrunk
            // values that are also stored through SetM.
            if ( AutoScale && !FixedScale )
            {
                // Richtung beachten
                if ( IsReversed ) { float t = min; min = max; max = t; }

                // Skala verkürzen
                if ( Shrink )
                {
                    // With min 0, max 100, _Rev 1, ShrinkValue 0.1 and ShrinkRef 0.5: d = -10 and
                    // d1 = -5, so min becomes -5 and max becomes 105. A positive ShrinkValue
                    // therefore widens the range, split by ShrinkRef.
                    float d = -_Rev * _ShrinkVal * global::System.Math.Abs(max - min);
                    float d1 = d * ShrinkRef; min = min + d1; d -= d1;
                    max = max - d;
                }

                SetM( min, max );
            }
        }

        /// <summary>
        /// Runs only with a grid pen, a primary tick level and a grid distance passing
        /// Math.AbsGreaterDelta. GetGrid is therefore never reached here with a zero distance.
        /// </summary>
        protected void DrawGrid( IGraphics gc, PlotAxis ax )
        {
            if ( GridPen!=null && _tics[0]!=null && Math.AbsGreaterDelta( GridDistance ) ) 
            {
                float delta;
                int lines;
                GetGrid( out lines, out delta );
                // The first line sits at the pixel of the first primary tick inside M1..M2, and
                // each later line is delta pixels further along.
                float m = _tics[0].GetFirstM( M1, M2 );
                float c0 = P( m );
                for ( int li = 1; li <= lines; li++ ) {
                    DrawGridLine( gc, c0, ax );
                    c0 += delta;
                }
            }
        }

        internal void GetGrid( out int lines, out float delta )
        {
            delta = System.Math.Abs( GridDistance );
            // A positive distance is in measured units: lines is MDelta divided by the distance,
            // rounded, so MDelta 100 with distance 20 gives 5 lines; the subclass then converts
            // the step to pixels. A negative distance is a pixel step: PDelta 420 with distance
            // -50 gives 8 lines.
            if ( GridDistance > 0 ) {
                lines = (int) ( MDelta / delta + 0.5f );
                delta = GetGridDelta( _tics[0], delta );
            } else {
                lines = (int) ( PDelta / delta );
            }
            // The pixel step is negated when the pixel range runs backwards, and negated again for
            // vertical axes.
            if ( P1 > P2 ) delta = -delta;
            if ( IsVertical ) delta = -delta;
        }

        // ********************************************
        // IAliasCollection Implementierung
        
        public override string ToString()
        {
            // Produces the runtime type name in brackets, which also serves as AliasId.
            return "[" + GetType().Name + "]";
        }

        [Category("Alias")]
        public string AliasId
        {
            get { return ToString(); }
        }
        
        [Category("Alias")]
        public string AliasKey
        {
            get { return _key; }
            set { _key = value; }
        }

        [Category("Alias")]
        public ICollection AliasElements
        {
            get 
            { 
                // A new list is built on each call, containing the unit, bar and combi bar
                // attributes followed by whichever tick levels are non-null.
                ArrayList da = new ArrayList();
                da.Add( _unit );
                da.Add( _bar ); 
                da.Add( _exBar ); 
                if ( _tics[0] != null ) {
                    da.Add( _tics[0] );
                }
                if ( _tics[1] != null ) {
                    da.Add( _tics[1] );
                }
                if ( _tics[2] != null ) {
                    da.Add( _tics[2] );
                }
                
                return da;
            }
        }
    }
}
