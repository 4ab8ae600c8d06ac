using System;
using System.ComponentModel;
using System.Drawing;
using Drareno.Drawing;

namespace Drareno.Shapes
{
    using System.Drawing.Drawing2D;

    /// <summary>
    /// Kreissegment
    /// </summary>
    public class DCircleSegment : DCircle
    {
        /// <summary>
        /// ctor.
        /// </summary>
        public DCircleSegment()
        {
            // The default is a quarter segment turned by 45 degrees.
            Phi = 45;
            SweepAngle = 90;
        }
        
        /// <summary>
        /// ctor.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="rad"></param>
        /// <param name="phi"></param>
        /// <param name="sweep"></param>
        public DCircleSegment(float x, float y, float rad, float phi, float sweep) : base(x, y, rad)
        {
            Phi = phi;
            SweepAngle = sweep;
        }

        /// <summary>
        /// Segment oder nur Bogen (geschlossen)
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="rad"></param>
        /// <param name="phi"></param>
        /// <param name="sweep"></param>
        /// <param name="arc"></param>
        public DCircleSegment(float x, float y, float rad, float phi, float sweep, bool arc) : base(x, y, rad)
        {
            Phi = phi;
            SweepAngle = sweep;
            _arc = arc;
        }
        
        /// <summary>
        /// ctor.
        /// </summary>
        /// <param name="c"></param>
        public DCircleSegment(DCircleSegment c) : base(c) 
		{
            // Phi comes from the base copy; only sweep and the arc flag are copied here.
            SweepAngle = c._sweep;
            _arc = c._arc;
		}
        
        #region member variables

        /// <summary>
        /// Bogen?
        /// </summary>
        [Category("Geometry")]
        public bool IsArc
        {
            get { return _arc; }
            set { _arc = value; }
        }

        /// <summary>
        /// Öffnungswinkel in Grad
        /// Gültiger Bereich: [-360, 360]
        /// </summary>
        [Category("Geometry")]
        public float SweepAngle
        {
            get { return _sweep; }
            set 
            {
                // Clamped to [-360, 360], so 400 becomes 360 and -500 becomes -360.
                _sweep = Math.Min(Math.Max(value, -360), 360);
            }
        }

        /// <summary>
        /// Start point of Arc
        /// </summary>
        [ReadOnly(true)]
        [Category("Geometry")]
        public IPoint StartPoint
        {
            // Start lies on the local x axis at the radius, before rotation.
            get { return new DPoint(Radius, 0f); }
        }

        /// <summary>
        /// End point of Arc
        /// </summary>
        [ReadOnly(true)]
        [Category("Geometry")]
        public IPoint EndPoint
        {
            get
            {
                float rad = AlignedRadius;
                // For example, sweep 90 and radius 10 give (0, -10), since y points down.
                double a = SweepAngle * System.Math.PI / 180;
                float x = (float)(System.Math.Cos(a) * rad);
                float y = (float)(-System.Math.Sin(a) * rad);
                return new DPoint(x, y);
            }
        }
        #endregion
        #region IShape implementation

        /// <summary>
        /// Typename des Shapes (z.B. für IXMLable Operation)
        /// </summary>
        public override string TypeName 
        {
            get { return _arc ? "Arc" : "CircleSegment"; }
        }

        /// <summary>
        /// Shape-Eckpunkte für Selection-Zeichnung
        /// </summary>
        /// <returns></returns>
        protected override RectangleF[] SelectBounds
        {
            get
            {
                // Größe der Anfasser
                float adot = ShapeDrawUtil.DotRadius;
                // A handle is a square twice the dot radius wide.
                float d = adot+adot;
                // Radius des Kreises
                float rad = AlignedRadius;
                // Endkoordinaten des Segments
                double phi = SweepAngle * Math.PI/180;
                float x = (float)(System.Math.Cos(phi)*rad);
                float y = (float)(-System.Math.Sin(phi)*rad);
                // Koordinaten des Mittelpunkts der Anfasser
                phi *= .5;
                float tx = (float)(System.Math.Cos(phi)*rad);
                float ty = (float)(-System.Math.Sin(phi)*rad);
                // Anfasser aufbauen
                RectangleF[] r = new RectangleF[4];
                // Handles in order: centre, start, middle, end.
                r[0] = new RectangleF(-adot, -adot, d, d);
                r[1] = new RectangleF(rad-adot, -adot, d, d);
                r[2] = new RectangleF(tx-adot, ty-adot, d, d);
                r[3] = new RectangleF(x-adot, y-adot, d, d);
                return r;
            }
        }

        /// <summary>
        /// Duplizieren des Shapes
        /// </summary>
        /// <returns></returns>
        public override IShape Copy() 
        {
            return new DCircleSegment(this);
        }

        /// <summary>
        /// Ändern der Größe des Shapes (Versphiebung des Anfassers)
        /// </summary>
        /// <param name="dx">x-Verschiebung des Anfassers</param>
        /// <param name="dy">y-Verschiebung des Anfassers</param>
        /// <param name="arg">Zusatzinfo über den Anfasser (z.B. welcher?)</param>
        public override void Resize(float dx, float dy, SelectionArgument arg)
        {
            
            // Index des geschobenen Anfassers
            int index = arg.Index;
            // Handle 1 sits in the middle of the arc, so the drag is mapped in a frame turned by
            // half the sweep, and the new radius is its local x.
            if(index == 1)
            {
                // Größe des Kreises ändern
                float x = Radius;
                float y = 0;
                // da phi verändert wird muss es konstant bleiben
                float phi0 = Phi;
                // nach 'oben' schauend
                Phi += SweepAngle/2;
                ToPageCoord(ref x, ref y);
                x += dx;
                y += dy;
                ToShapeCoord(ref x, ref y);
                // phi zurücksetzen
                Phi = phi0;
                // neuen radius zuweisen
                Radius = x;
            }
            else if(index == 2)
            {
                // ende soll der maus folgen; phi ändert sich also nicht
                double gphi = _parent != null ? ShapeUtil.GetTotalPhi(_parent) : 0;
                float x = 0;
                float y = 0;
                ToPageCoord(ref x, ref y);
                // Angle from the centre to the mouse, minus own and parent rotation, gives the new
                // sweep, moved into [0, 360).
                double sgn = Math.Atan2(dy-y, x-dx) * 180/ Math.PI + 180 - Phi - gphi;
                if(sgn < 0)
                    sgn += 360;
                SweepAngle = (float)sgn;
            }
            else
            {
                // beginn soll der maus folgen; sweep muss variiert werden, 
                // so daß das ende nicht bewegt wird.
                double gphi = _parent != null ? ShapeUtil.GetTotalPhi(_parent) : 0;
                float x = 0;
                float y = 0;
                ToPageCoord(ref x, ref y);
                // neuer phi winkel (bezogen auf p)
                double p = Math.Atan2(dy-y, x-dx) * 180/ Math.PI + 180 - gphi;
                if(p < 0)
                    p += 360;
                // da phi verändert wird muss es konstant bleiben
                float ph = Phi;
                Phi = (float)p;
                // For example, sweep 90, old phi 10, new phi 30 gives (90 + 10 - 30 + 360) % 360 =
                // 70.
                SweepAngle = (SweepAngle+ph-Phi+360)%360;
            }
        }
        
        /// <summary>
        /// Testen ob der Punkt (x, y) im Shape liegt
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="arg"></param>
        /// <returns></returns>
        public override bool IsInside(float x, float y, SelectionArgument arg)
        {
            // Größe der Anfasser
            float adot = ShapeDrawUtil.DotRadius;
            // Radius des Kreises
            float r = AlignedRadius;
            ToShapeCoord(ref x, ref y);

            // Origin
            if(Math.Abs(x) < adot && Math.Abs(y) <= adot)
            {
                if(arg != null)
                    arg.Detail = SelectionDetail.Origin;
                return true;
            }

            // Abstand des punktes vom mittelpunkt
            double d = Math.Sqrt(x*x + y*y);
            // ist der punkt ueberhaupt innerhalb des segments
            bool inside = true;
            // An arc has no filled area, so anything within the handle distance of the radius
            // counts; a segment takes the whole disc plus that distance.
            if(_arc)
                inside = Math.Abs(d-r) <= adot;
            else
                inside = d <= r+adot;
            if(inside)
            {
                // winkel durch punkt in grad
                double phi = -Math.Atan2(y, x) * 180 / Math.PI;
                // Allows 5 degrees slack at both ends; angles are taken clockwise within one turn
                // starting 5 degrees before the lower end of the segment.
                double lo = Math.Min(0, SweepAngle) - 5;
                phi = lo + ((phi - lo) % 360 + 360) % 360;
                inside = lo <= phi && phi <= Math.Max(0, SweepAngle) + 5;
                if(arg != null && Math.Abs(d-r) <= adot)
                {
                    // ein anfasser ist sicher im spiel
                    arg.Detail = SelectionDetail.Segment;
                    // Handle numbers match the Resize cases: 0 start, 1 middle, 2 end.
                    if(Math.Abs(phi) < 5)
                    {
                        arg.Detail = SelectionDetail.Dot;
                        arg.Index = 0;
                    }
                    else if(Math.Abs(phi - SweepAngle/2) < 5)
                    {
                        arg.Detail = SelectionDetail.Dot;
                        arg.Index = 1;
                    }
                    else if(Math.Abs(phi - SweepAngle) < 5)
                    {
                        arg.Detail = SelectionDetail.Dot;
                        arg.Index = 2;
                    }
                }
            }
            return inside;
        }

        /// <summary>
        /// Setzt die Parameter des Kreissegments
        /// </summary>
        /// <param name="x">x-Postion des Kreismittelpunktes</param>
        /// <param name="y">y-Postion des Kreismittelpunktes</param>
        /// <param name="rad">Radius des Kreises</param>
        /// <param name="phi">Drehwinkel in Grad der Sweep-Kante</param>
        /// <param name="sweep">Gesamte Ausdehnung des Output in Graden </param> 
        public void Set(float x, float y, float rad, float phi, float sweep)
        {
            // Writes the fields directly, so no property setters for position or radius run here.
            _x = x;
            _y = y;
            _rad = rad;
            Phi = phi;
            SweepAngle = sweep;
        }

        /// <summary>
        /// GraphicsPath des Kreises / -segmentes aufbauen
        /// </summary>
        /// <returns></returns>
        protected override GraphicsPath GetPath()
        {
            GraphicsPath p = new GraphicsPath();
            float rad = AlignedRadius;
            float r = Math.Abs(rad);
            if(Util.Math.GreaterEps(r))
            {
                float d = r+r;
                // A negative radius is drawn from the opposite side by starting at 180 degrees.
                float b = (rad >= 0) ? 0 : 180;
                if(IsArc)
                    p.AddArc(-r, -r, d, d, b, -_sweep);
                else
                    p.AddPie(-r, -r, d, d, b, -_sweep);
            }
            return p;
        }

        /// <summary>
        /// Zeichnen der Füllung des Shapes
        /// </summary>
        /// <param name="g">Graphics-Target</param>
        /// <param name="dc">Device spezifischer Context (Page oder sonstwas</param>
        protected override void DrawBackground(IGraphics g, object dc)
        {
            // wenn es ein Kreis ist -> DCircle render
            if(!IsArc)
                base.DrawBackground(g, dc);
            // sonst -> extra arc des segments
            else if(_pen != null && Drareno.Util.Math.GreaterEps(_offset) && Drareno.Util.Math.GreaterEps(_rad))
            {
                DrawContext dcx = dc as DrawContext;
                if(dcx != null)
                {
                    SolidBrush sb = dcx.GetBrush("Shadow.Brush") as SolidBrush;
                    if(sb != null)
                    {
                        using(Pen p = (Pen)_pen.Clone())
                        {
                            p.Color = sb.Color;
                            // The transform is saved and restored so the shift and turn do not
                            // leak into later drawing.
                            Matrix m = g.Transform;
                            // Hintergrund malen - dazu kurz hintergrundfärbe
                            PointF ap = AlignedPosition;
                            g.TranslateTransform(ap.X+_offset, ap.Y+_offset);
                            g.RotateTransform(-Phi);
                            float r = AlignedRadius;
                            float dim = r+r;
                            g.DrawArc(p, -r, -r, dim, dim, 0, -_sweep);
                            g.Transform = m;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Zeichnen der Zusatzmarkierungen für selektierte Shapes (mit Anfasser)
        /// </summary>
        /// <param name="g">Graphics-Target</param>
        /// <param name="dc">Device spezifischer Context (Page oder sonstwas</param>
        protected override void DrawSelected(IGraphics g, object dc)
        {
            // radius
            float r = AlignedRadius;
            // mittepunkt
            ShapeDrawUtil.DrawOrigin(g, SelectionState, 0, 0);
            // achte nach aussen
            Matrix m = g.Transform;
            
            // Two turns by half the sweep put the dots at the start, middle and end of the arc.
            float ang = -_sweep*.5f;
            ShapeDrawUtil.DrawDot(g, SelectionState, r, 0);
            g.RotateTransform(ang);
            ShapeDrawUtil.DrawDot(g, SelectionState, r, 0);
            g.RotateTransform(ang);
            ShapeDrawUtil.DrawDot(g, SelectionState, r, 0);
            
            g.Transform = m;
        }
        #endregion

        /// <summary>
        /// textuelle darstellung
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return base.ToString() + Util.Strings.FormatPhi(Phi) + "; sweep=" + Util.Strings.Format(_sweep);
        }

        // member variables
		private float _sweep;
		private bool _arc;
	}
}
