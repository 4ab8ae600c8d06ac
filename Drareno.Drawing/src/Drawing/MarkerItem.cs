/*
 * Defines vector shapes for markers. Each concrete subclass of MarkerItem builds a GraphicsPath
 * for one MarkerId, sized from the smaller of the requested width and height and laid out around
 * the origin. A static constructor finds the concrete subclasses in this assembly by reflection,
 * creates one instance of each and registers it by id, so Lookup returns that shared instance. The
 * base also supplies star, asterisk and polygon builders and the offsets TransX and TransY: 0.5
 * for shapes centred on the origin, 0 along an axis where a shape starts at it.
 */
using System;
using System.Collections;
using System.Reflection;

using Drareno.Util;

using System.Drawing.Drawing2D;
using System.Drawing;

using Math = System.Math;

namespace Drareno.Drawing {


   public abstract class MarkerItem {
   
      protected static readonly float ARR_SIZE;
      protected static readonly float TAN_15;
      
      /// <summary>
      /// Only types with a public parameterless constructor are instantiated. If two subclasses
      /// return the same MarkerId, SortedList.Add throws and type initialisation fails.
      /// </summary>
      static MarkerItem() {
         ARR_SIZE = 0.4f;
         TAN_15 = Drareno.Util.Math.TanF( 15 );
         
         _items = new SortedList();
         
         Assembly   asm = typeof(MarkerItem).Assembly;
         
         Type[]     types = asm.GetTypes();
         
         ConstructorInfo   ctor;
         MarkerItem        item;
         
         foreach ( Type t in types ) {
            if ( !t.IsAbstract && typeof(MarkerItem).IsAssignableFrom(t) ) {
               ctor = t.GetConstructor( Type.EmptyTypes );
               if ( ctor != null ) {
                  item = (MarkerItem)ctor.Invoke( Type.EmptyTypes );
                  _items.Add( item.MarkerId, item );
               }
            }
         }
      }
      
      /// <summary>
      /// Returns null for an id that no subclass registered.
      /// </summary>
      public static MarkerItem Lookup( MarkerId id ) {
         return _items[ id ] as MarkerItem;
      }
      
      private static SortedList  _items;
      
      
      protected MarkerItem( MarkerId id ) {
         _id = id;
      }
      
      public MarkerId MarkerId {
         get {
            return _id;
         }
      }
      
      public virtual float TransX {
         get {
            return 0.5f;
         }
      }
      public virtual float TransY {
         get {
            return 0.5f;
         }
      }
      
      /// <summary>
      /// Implementations return a new path on each call, sized from Math.Min(w, h) around the
      /// origin; penWidth and filled matter only to some shapes.
      /// </summary>
      public abstract System.Drawing.Drawing2D.GraphicsPath GetPath( float w, float h, float penWidth, bool filled );
      
      protected void GetAsterisk( System.Drawing.Drawing2D.GraphicsPath path, float m2, int n ) {
         GetAsterisk( path, m2, n, 0 );
      }
      /// <summary>
      /// Draws n spokes as one outline. Each spoke starts on the inner circle of radius m2/5 at
      /// angle phi - PI/n, runs outward by m2 - m3 in direction phi, crosses to the point at phi +
      /// PI/n and returns to the inner circle. The first spoke points to -y, and offset turns all
      /// spokes by that many degrees. Example: m2 = 10 and n = 6 give m3 = 2, spokes every 60
      /// degrees and an outward run of 8.
      /// </summary>
      protected void GetAsterisk( System.Drawing.Drawing2D.GraphicsPath path, float m2, int n, double offset ) {
         float  m1 = m2, m3 = m2/5;   // m2 = äußerer Kreis, m3 innerer Kreis
         
         for ( int i = 0; i < n; ++i ) {
            double  phi = i*2*Math.PI/n - Math.PI/2 + offset*Math.PI/180;
            double  phi1 = phi - Math.PI/n;
            double  phi2 = phi + Math.PI/n;
            float   x = (float)(m3*Math.Cos(phi1));
            float   y = (float)(m3*Math.Sin(phi1));
            float   dx1 = (float)((m2-m3)*Math.Cos(phi));
            float   dy1 = (float)((m2-m3)*Math.Sin(phi));
            float   xx = (float)(m3*Math.Cos(phi2));
            float   yy = (float)(m3*Math.Sin(phi2));
            
            // Consecutive AddLine calls in one figure join to the previous point, so the gaps
            // between spokes on the inner circle become straight connecting edges.
            path.AddLine( x, y, x+dx1, y+dy1 );
            path.AddLine( x+dx1, y+dy1, xx+dx1, yy+dy1 );
            path.AddLine( xx+dx1, yy+dy1, xx, yy );
         }
         path.CloseFigure();
      }
      
      /// <summary>
      /// Alternates inner points at radius 0.38*m2 with n outer tips. With sep, each tip's leading
      /// half is closed into its own triangle through the origin, so the star is drawn as separate
      /// segments.
      /// </summary>
      protected void GetStar( System.Drawing.Drawing2D.GraphicsPath path, float m2, int n, bool sep ) {
         float m1 = m2, m3 = m2*0.38f;   // m2 = äußerer Kreis, m3 innerer Kreis
         
         for ( int i = 0; i < n; ++i ) {
            double  phi = i*2*Math.PI/n - Math.PI/2;
            double  phi1 = phi - Math.PI/n;
            double  phi2 = phi + Math.PI/n;
            float   x = (float)(m3*Math.Cos(phi1));
            float   y = (float)(m3*Math.Sin(phi1));
            float   dx1 = (float)(m2*Math.Cos(phi));
            float   dy1 = (float)(m2*Math.Sin(phi));
            float   xx = (float)(m3*Math.Cos(phi2));
            float   yy = (float)(m3*Math.Sin(phi2));
            
            path.AddLine( x, y, dx1, dy1 );
            if ( sep ) {
               path.AddLine( dx1, dy1, 0, 0 );
               path.AddLine( 0, 0, x, y );
               path.CloseFigure();
            }
            path.AddLine( dx1, dy1, xx, yy );
         }
         path.CloseFigure();
      }
      protected void GetPolygon( System.Drawing.Drawing2D.GraphicsPath path, float m2, int n ) {
         PointF[] ptfPolygon = new PointF[n];
         
         // m1 = m2/cos(PI/n), so m2 is the distance from the centre to each edge, and the vertices
         // sit at odd multiples of PI/n. Example: n = 4 gives m1 = m2*1.414 and vertices at 45
         // degrees, i.e. an axis-aligned square with half-side m2.
         float m1 = (float)(m2*Math.Sqrt(1 + Math.Tan(Math.PI/n)*Math.Tan(Math.PI/n)));
         
         for(int i=0;i<n;++i) {
            double dAngle = (2*i+1)*Math.PI/n;
            
            ptfPolygon[i].X = (float)(m1*Math.Sin(dAngle));
            ptfPolygon[i].Y = (float)(-m1*Math.Cos(dAngle));
         }
         path.AddPolygon(ptfPolygon);
         path.CloseFigure();
      }

      public override string ToString() {
         return _id.ToString();
      }
      
      private MarkerId  _id;
   }
   
   class NoMarkerItem : MarkerItem {
      public NoMarkerItem() : base( MarkerId.NoMrk ) {
      }
      
      /// <summary>
      /// An empty path, so nothing is drawn for this id.
      /// </summary>
      public override GraphicsPath GetPath( float w, float h, float penWidth, bool filled ) {
         return new GraphicsPath();
      }
   }


   class CrossHairMarkerItem : MarkerItem {
      public CrossHairMarkerItem() : base( MarkerId.Csh ) {
      }
      
      public override GraphicsPath GetPath( float w, float h, float penWidth, bool filled ) {
         GraphicsPath   path = new GraphicsPath();
         float          m1 = Math.Min(w,h);
         
         float m2 = m1/2;
         
         path.AddLine( -m2,0,+m2,0 );
         // Closing the figure between the strokes keeps the horizontal and vertical lines as
         // separate figures instead of joined segments.
         path.CloseFigure();
         path.AddLine( 0,-m2,0,+m2 );
         
         return path;
      }
   }
   
   class ArwMarkerItem : MarkerItem {
      public ArwMarkerItem() : base( MarkerId.Arw ) {
      }
      
      public override float TransX {
         get {
            return 0;
         }
      }
      
      public override GraphicsPath GetPath( float w, float h, float penWidth, bool filled ) {
         GraphicsPath   path = new GraphicsPath();
         float  W2   = w/2;
         float  H2   = h/2;
         float  MIN  = Math.Min(w,h);
         float  MIN2 = MIN/2;
         float  B    = 2*penWidth;
         // The head length is capped at 3 units. Example: w = 10, h = 4 and penWidth = 0.1 give
         // MIN = 4, S = min(1.6, 3) = 1.6, and a tip B = 0.2 to the right of the origin.
         float  S    = (float)Math.Min( ARR_SIZE*MIN, 3 );
         float  H    = S*TAN_15;
            
         // When filled, both barbs stay in one figure, which CloseFigure turns into a triangle;
         // otherwise the first barb is closed on its own, leaving two open strokes.
         if ( filled ) {
            path.AddLine(S,H, B,0);
            path.AddLine( B,0,S,-H );
         }
         else {
            path.AddLine( S,H,B,0 );
            path.CloseFigure();
            path.AddLine( B,0,S,-H );
         }
         path.CloseFigure();
         
         path.AddLine( 0,0, w,0 );
         
         return path;
      }
   }
   class ArrowMarkerItem : MarkerItem {
      public ArrowMarkerItem() : base( MarkerId.Arrow ) {
      }
      
      public override float TransX {
         get {
            return 0;
         }
      }
      
      public override GraphicsPath GetPath( float w, float h, float penWidth, bool filled ) {
         GraphicsPath   path = new GraphicsPath();
         float          MIN  = Math.Min(w,h);
         float          B    = 2*penWidth;
         // Builds a block arrow: the head runs from the tip at B back to x = 2S, and a shaft of
         // half-thickness S/3 continues to x = w. Example: w = 20 and h = 4 give S = min(2, 4.5) =
         // 2, SS = 4 and H = 0.67. Since MIN <= w, w/4 - MIN/8 is at least w/8, so S stays
         // positive for any positive w.
         float          S    = Math.Min( MIN/2, w/4 - MIN/8 );
         float          SS   = S+S;
         float          H    = S/3;
            
         path.AddLine(B,0, SS,-S);
         path.AddLine(SS,-S, SS,-H);
         path.AddLine(SS,-H, w,-H);
         
         path.AddLine(w,-H, w,H);
         path.AddLine(w,H, SS,H);
         path.AddLine(SS,H, SS,S);

         path.AddLine(SS,S, B,0);
         path.CloseFigure();
         
         return path;
      }
   }
   
   class CircleMarkerItem : MarkerItem {
      public CircleMarkerItem() : base( MarkerId.Cir ) {
      }
      
      public override GraphicsPath GetPath( float w, float h, float penWidth, bool filled ) {
         GraphicsPath   path = new GraphicsPath();
         float          MIN  = Math.Min(w,h);
         float          MIN2 = MIN/2;
         
         // A circle with diameter Math.Min(w, h), centred on the origin.
         path.AddEllipse( -MIN2,-MIN2, MIN,MIN ); 
         
         return path;
      }
   }
   class BoxMarkerItem : MarkerItem {
      public BoxMarkerItem() : base( MarkerId.Box ) {
      }
      
      public override GraphicsPath GetPath( float w, float h, float penWidth, bool filled ) {
         GraphicsPath   path = new GraphicsPath();
         float          MIN  = Math.Min(w,h);
         float          MIN2 = MIN/2;
         
         path.AddRectangle( new RectangleF(-MIN2,-MIN2, MIN,MIN) ); 
         
         return path;
      }
   }
   
   class AstMarkerItem : MarkerItem {
      public AstMarkerItem() : base( MarkerId.Ast ) {
      }
      
      public override GraphicsPath GetPath( float w, float h, float penWidth, bool filled ) {
         GraphicsPath   path = new GraphicsPath();
         float  MIN2 = Math.Min(w,h)/2;
         
         // Six lines through the origin at 30-degree steps, each its own figure, give twelve rays.
         for ( int n=0;n<6;++n ) {
            float  x1 = (float)(Math.Sin(n*Math.PI/6)*MIN2);
            float  y1 = (float)(Math.Cos(n*Math.PI/6)*MIN2);
         
            path.AddLine( -x1,-y1,x1,y1 );
            path.CloseFigure();
         }
         
         return path;
      }
   }
   class AsteriskMarkerItem : MarkerItem {
      public AsteriskMarkerItem() : base( MarkerId.Asterisk ) {
      }
      
      public override GraphicsPath GetPath( float w, float h, float penWidth, bool filled ) {
         GraphicsPath   path = new GraphicsPath();
         float          MIN  = Math.Min(w,h);
         float          MIN2 = MIN/2;
      
         GetAsterisk( path, MIN2, 6 );
         
         return path;
      }
   }
   class DoubleAsteriskMarkerItem : MarkerItem {
      public DoubleAsteriskMarkerItem() : base( MarkerId.DoubleAsterisk ) {
      }
      
      public override GraphicsPath GetPath( float w, float h, float penWidth, bool filled ) {
         GraphicsPath   path = new GraphicsPath();
         float  W2   = w/2;
         float  H2   = h/2;
         float  MIN  = Math.Min(w,h);
         float  MIN2 = MIN/2;
         float  B    = 2*penWidth;
            
         GetAsterisk( path, MIN2, 12 );
         
         return path;
      }
   }

   class CaretMarkerItem : MarkerItem {
      public CaretMarkerItem() : base( MarkerId.Crt ) {
      }
      
      public override GraphicsPath GetPath( float w, float h, float penWidth, bool filled ) {
         GraphicsPath   path = new GraphicsPath();
         float          MIN2 = Math.Min(w,h)/2;
         // A diamond whose horizontal half-width is three quarters of its vertical half-height;
         // e.g. MIN2 = 4 gives D = 3.
         float          D    = 3*MIN2/4;
         
         path.AddLine(D,0, 0,MIN2);
         path.AddLine(0,MIN2, -D,0);
         path.AddLine(-D,0, 0,-MIN2);

         path.AddLine(0,-MIN2, D,0);
         path.CloseFigure();
         
         return path;
      }
   }
   class YLinMarkerItem : MarkerItem {
      public YLinMarkerItem() : base( MarkerId.YLin ) {
      }
      
      public override GraphicsPath GetPath( float w, float h, float penWidth, bool filled ) {
         GraphicsPath   path = new GraphicsPath();
         float          H2   = Math.Min(w,h)/2;
            
         // A vertical bar of length Math.Min(w, h) centred on the origin; RLin builds the
         // identical path.
         path.AddLine( 0,-H2, 0,H2 );
         path.CloseFigure();
         
         return path;
      }
   }
   class RLinMarkerItem : MarkerItem {
      public RLinMarkerItem() : base( MarkerId.RLin ) {
      }
      
      public override GraphicsPath GetPath( float w, float h, float penWidth, bool filled ) {
         GraphicsPath   path = new GraphicsPath();
         float          H2   = Math.Min(w,h)/2;
         
         path.AddLine( 0,-H2, 0,H2 );
         path.CloseFigure();
         
         return path;
      }
   }
   
   class SecMarkerItem : MarkerItem {
      public SecMarkerItem() : base( MarkerId.Sec ) {
      }
      
      public override float TransX {
         get {
            return 0;
         }
      }
      
      public override GraphicsPath GetPath( float w, float h, float penWidth, bool filled ) {
         // zwei Teile:
         //    mittige Doppelline
         //    einseitiger Markierungs-Pfeil
         GraphicsPath   path = new GraphicsPath();
         float  W2   = w/2;
         float  H2   = h/2;
         float  MIN  = Math.Min(w,h);
         float  MIN2 = MIN/2;
         float  B    = 2*penWidth;
         // Unlike Arw, the head length is not capped, so it grows with MIN.
         float  S    = ARR_SIZE*MIN;
         float  H    = S*TAN_15;
         
         PointF[]   ptfArrow = new PointF[3];
         
         ptfArrow[ 0 ].X = B;  ptfArrow[ 0 ].Y = 0;
         ptfArrow[ 1 ].X = S;  ptfArrow[ 1 ].Y = H;
         ptfArrow[ 2 ].X = S;  ptfArrow[ 2 ].Y = -H;
         // The head is added as a closed polygon with its tip at B, followed by a separate
         // vertical bar through the origin.
         path.AddPolygon( ptfArrow );
         path.CloseFigure();

         path.AddLine( 0,-MIN2, 0,MIN2 );
         path.CloseFigure();
   
         path.AddLine( B,0, w,0 );
         
         return path;
      }
   }
   class SectionMarkerItem : MarkerItem {
      public SectionMarkerItem() : base( MarkerId.Section ) {
      }
      
      public override float TransX {
         get {
            return 0;
         }
      }
      
      public override GraphicsPath GetPath( float w, float h, float penWidth, bool filled ) {
         // zwei Teile:
         //    mittige doppelline
         //    einseitiger Markierungs-Pfeil
         GraphicsPath   path = new GraphicsPath();
         float  W2   = w/2;
         float  H2   = h/2;
         float  MIN  = Math.Min(w,h);
         float  MIN2 = MIN/2;
         float  B    = 2*penWidth;
         float  S    = ARR_SIZE*MIN;
         float  H    = S*TAN_15;
         
         PointF[]   ptfArrow = new PointF[3];
         
         ptfArrow[ 0 ].X = B;  ptfArrow[ 0 ].Y = 0;
         ptfArrow[ 1 ].X = S;  ptfArrow[ 1 ].Y = H;
         ptfArrow[ 2 ].X = S;  ptfArrow[ 2 ].Y = -H;
         path.AddPolygon(ptfArrow);
         path.CloseFigure();
         
         path.AddLine( 0,-MIN2, 0,MIN2 );
         path.CloseFigure();
         // Unlike Sec, the shaft starts at the head's base S, so it does not run through the
         // arrowhead.
         path.AddLine( S,0, w,0 );
         
         return path;
      }
   }
   
   class TriangleMarkerItem : MarkerItem {
      public TriangleMarkerItem() : base( MarkerId.Tri ) {
      }
      
      /// <summary>
      /// The triangle hangs from its apex at the origin down to y = MIN, so it is not centred
      /// vertically.
      /// </summary>
      public override float TransY {
         get {
            return 0;
         }
      }
      
      public override GraphicsPath GetPath( float w, float h, float penWidth, bool filled ) {
         GraphicsPath   path = new GraphicsPath();
         float  MIN  = Math.Min(w,h);
         
         // The base width is 2S = 0.6*MIN; e.g. MIN = 10 gives a base from -3 to 3 at y = 10.
         float S = 0.3f*MIN;
         
         path.AddLine( 0,0, S,MIN );
         path.AddLine( S,MIN, -S,MIN );
         path.AddLine( -S,MIN, 0,0 );
         path.CloseFigure();
         
         return path;
      }
   }
}
