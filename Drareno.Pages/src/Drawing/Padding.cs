using System;
using System.ComponentModel;

namespace Drareno.Drawing {

   /// <summary>
   /// Innenabstand in X- und Y-Richtung.
   /// </summary>
   /// <remarks>Negative Werte werden auf 0 begrenzt, NaN wird ignoriert.</remarks>
   [TypeConverter(typeof(ExpandableObjectConverter))]
   public class Padding {

      private float _x;
      private float _y;

      /// <summary>Erzeugt ein leeres <see cref="Padding"/>.</summary>
      public Padding() {}

      /// <summary>Erzeugt ein <see cref="Padding"/> mit Abständen.</summary>
      public Padding(float x, float y) {
         // The constructor stores the values directly, so NaN or negative values are not clamped
         // here, unlike the setters.
         _x = x;
         _y = y;
      }

      /// <summary>Liefert, ob beide Abstände 0 sind.</summary>
      [Browsable(false)]
      public bool IsEmpty {
         // The comparison uses a tolerance, so tiny non-zero distances also count as empty.
         get { return Util.Math.EqualsEps(_x, 0d) && Util.Math.EqualsEps(_y, 0d); }
      }

      /// <summary>Liefert und setzt den Abstand in X-Richtung.</summary>
      public float X {
         get { return _x; }
         set {
            // NaN is ignored and leaves the old value. Negative values become 0; for example -2
            // stores 0.
            if (!float.IsNaN(value)) {
               _x = System.Math.Max(0f, value);
            }
         }
      }

      /// <summary>Liefert und setzt den Abstand in Y-Richtung.</summary>
      public float Y {
         get { return _y; }
         set {
            if (!float.IsNaN(value)) {
               _y = System.Math.Max(0f, value);
            }
         }
      }

      /// <summary>Liefert den gemeinsamen Abstand (NaN, falls verschieden) und setzt beide Abstände.</summary>
      public float All {
         // NaN signals different distances, which is why the setter ignores NaN.
         get { return _x==_y ? _x : float.NaN; }
         set {
            if (!float.IsNaN(value)) {
               _x = _y = System.Math.Max(0f, value);
            }
         }
      }

      /// <summary>Übernimmt die Abstände eines anderen <see cref="Padding"/>.</summary>
      public void Set(Padding p) {
         // A null Padding resets both distances to 0.
         if (p!=null) {
            X = p.X;
            Y = p.Y;
         }
         else {
            X = 0f;
            Y = 0f;
         }
      }

      /// <summary>Setzt beide Abstände.</summary>
      public void Set(float x, float y) {
         X = x;
         Y = y;
      }

      public override string ToString() {
         return "x=" + Util.Strings.Format(_x) + "; y=" + Util.Strings.Format(_y);
      }

   }

}
