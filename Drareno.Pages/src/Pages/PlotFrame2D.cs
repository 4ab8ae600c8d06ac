using System;
using System.Drawing;
using System.ComponentModel;
using Drareno.Util;
using Drareno.Xml;
using Drareno.Drawing;
using Drareno.Plotting;
using Drareno.Services.Design;

namespace Drareno.Pages {
   /// <summary>
   /// Abstraktion eines Plot-Feldes.
   /// </summary>
   /// <remarks>Dieser Rahmen zeigt ein Plot-Diagramm an. Dazu enthält er einen
   /// Verweis auf die Plots (<see cref="Plots"/>). Implizit hat er zwei Achsen {X, Y}.</remarks> 
   public abstract class PlotFrame2D : PlotFrame, IPlotFrame2D {

      /// <summary>
      /// The dialog helper keeps one open item dialog; the _exec fields record which edit mode,
      /// plot or legend it was opened for, so UpdateState can tell when the selection has moved on.
      /// </summary>
      private DialogViewerUtil  _dialogUtil;
      private int               _execPlot=-1;
      protected int             _actPlot=-1, _selPlot=-1;
      private int               _execEditMode;
      private Legend            _selLgd, _execLgd;
      protected PlotArea        _area;

      /// <summary>Konstruktionsfunktion für gebundenen PlotArea.</summary>
      /// <remarks>Damit die Abhängigkeiten richtig aufgelöst werden,
      /// wird der PlotArea über diese Funktion erzeugt. Die Funktion wird genau
      /// ein Mal aufgerufen.</remarks>
      protected abstract PlotArea CreateArea();

      /// <summary>Erzeugt einen <see cref="PlotFrame2D"/>.</summary>
      public PlotFrame2D() {
         Init();
      }

      /// <summary>Erzeugt einen <see cref="PlotFrame2D"/> mit Namen.</summary>
      public PlotFrame2D(string name) : base(name) {
         Init();
      }

      /// <summary>Erzeugt einen <see cref="PlotFrame2D"/> mit Namen und Koordinaten.</summary>
      public PlotFrame2D(string name, float x, float y, float w, float h, float phi) : base(name, x, y, w, h, phi) {
         Init();
      }

      /// <summary>Erzeugt einen <see cref="PlotFrame2D"/> mit Namen und Rechteck.</summary>
      public PlotFrame2D(string name, RectF r) : base(name, r) {
         Init();
      }

      private void Init() {
         _dialogUtil = new DialogViewerUtil();
         // CreateArea is abstract and called here from the base constructors, so an override runs
         // before the derived constructor body and must not rely on derived fields.
         _area       = CreateArea();
         // Any change to the plot collection is forwarded as a frame change so views redraw.
         _area.Plots.Changed += new Drareno.Collections.CollectionEvent(OnPlotsChanged);
      }

      public override void Dispose() {
         _dialogUtil = null;
         _selLgd     = null;
         _execLgd    = null;
         if (_area!=null) {
            // The handler is removed before the area is disposed and the reference cleared;
            // Dispose can run twice because _area is checked for null.
            _area.Plots.Changed -= new Drareno.Collections.CollectionEvent(OnPlotsChanged);
            _area.Dispose();
            _area = null;
         }
         base.Dispose();
      }

      /// <summary>Verweis auf die Plot-Sammlung.</summary>
      /// <remarks>Anstelle eines zweiten Verweises <b>_plots</b> wird hier auf den
      /// <b>_plots</b> des <see cref="PlotArea"/> zurückgegriffen.</remarks>
      public override PlotCollection Plots {
         get { return _area.Plots; }
      }

      /// <summary>Liefert das <see cref="PlotAttribProxy"/>-Attribut dieses <see cref="PlotFrame2D"/>.</summary>
      [TypeConverter(typeof(Drareno.Plotting.Design.PlotAttribProxyConverter)),Category("Content")]
      public PlotAttribProxy PlotAttribs {
         get { return _area.PlotAttribs; }
      }

      /// <summary>Enthält die Konfiguration der Annotationen an den Sektoren (mit Ticks).</summary>
      /// <remarks>Die Konfiguration ist im <see cref="SectionMarkers"/>-Objekt enthalten.</remarks>
      [Category("Content")]
      public SectionMarkers SectionMarkers {
         get { return _area.SectionMarkers; }
         set { _area.SectionMarkers.Set(value); }
      }

      /// <summary>Liefert die Y-Achse des Blattes als physikalische Größe bzgl. Millimeter.</summary>
      [Category("Scale")]
      public PaperScaleAttrib YPScale {
         get { return _area.YPScale; }
         set { _area.YPScale.Set(value); }
      }

      /// <summary>Liefert die Y-Achse.</summary>
      [Category("Scale")]
      public ScaleAttrib YScale {
         get { return _area.YScale; }
         set { _area.YScale.Set(value); }
      }

      public override object EditableObject {
         // In edit mode 2 the selected plot is edited instead of the frame; SetEditMode only
         // allows mode 2 when _selPlot is at least 0.
         get { return _editMode==2 ? Plots[_selPlot] : base.EditableObject; }
      }

      public override string EditModeDescriptor {
         get { return _editMode==2 ? Plots[_selPlot].Description : base.EditModeDescriptor; }
      }

      public override bool IsInside(float x, float y, SelectionArgument arg) {
         bool s = base.IsInside(x, y, arg);
         // Annotationsobjekt gefunden?
         _selLgd = null;
         if (s && SelectionState==Drawing.SelectionState.Active) {
            ToShapeCoord(ref x, ref y); // Weltkoordinaten in Shape-Koordinaten transformieren
            foreach (Plot2D plot in Plots) {
               foreach (PlotCurve curve in plot.Curves) {
                  foreach (Legend lgd in curve.Legends) {
                     // Select returns -1 for a hit on the legend as a whole and an index of at
                     // least 0 for a hit on one of its points; anything below -1 is a miss.
                     int i = lgd.Select(x, y);
                     // The first legend hit wins; the search order is plot, then curve, then
                     // legend.
                     if (i>=-1) {
                        _selLgd = lgd;
                        if (arg!=null && i>=0) {
                           arg.Detail = SelectionDetail.Dot;
                           arg.Index  = i;
                        }
                        return true;
                     }
                  }
               }
            }
         }
         return s;
      }

      /// <summary>
      /// A drag on a legend point moves only that point and leaves the frame geometry as it is.
      /// </summary>
      public override void Resize(float dx, float dy, SelectionArgument arg) {
         if (arg.Detail!=SelectionDetail.Dot) {
            base.Resize(dx, dy, arg);
         }
         // Punkt einer etwaigen Beschriftung verändern?
         int i = arg.Index-1;
         if (_selLgd!=null && i>=0 && i<_selLgd.Points.Count) {
            PointF pt = _selLgd.Points[i];
            pt.X += dx;
            pt.Y += dy;
            _selLgd.Points[i] = pt;
            // The following point is moved back by the same amount, so it stays where it was while
            // the segment between the two bends. Example: with dx=3, Points[i].X grows by 3 and
            // Points[i+1].X shrinks by 3.
            if (i<_selLgd.Points.Count-1) {
               pt = _selLgd.Points[i+1];
               pt.X -= dx;
               pt.Y -= dy;
               _selLgd.Points[i+1] = pt;
            }
         }
      }

      public override void Execute(IDialogViewer viewer) {
         if (SelectionState==Drawing.SelectionState.Active) {
            // A plot dialog is preferred over a legend dialog; the _exec fields are filled
            // afterwards so UpdateState can compare them against the selection.
            if (_editMode==2 && _selPlot>=0) {
               Plot plot = Plots[_selPlot];
               _dialogUtil.ShowItemDialog(viewer, typeof(Drareno.Controls.Design.PlotDialogPanel), plot.Description, plot);
               _execEditMode = _editMode;
               _execPlot     = _selPlot;
               _execLgd      = null;
            }
            else if (_selLgd!=null) {
               _dialogUtil.ShowItemDialog(viewer, typeof(Drareno.Controls.Design.DialogPanel), _selLgd.Description, _selLgd);
               _execEditMode = _editMode;
               _execPlot     = -1;
               _execLgd      = _selLgd;
            }
         }
      }

      protected override void SetEditMode(int mode) {
         _selPlot = _actPlot;
         if (_selPlot>=0) {
            // modulo 3 (normal, transform, plot)
            _editMode = mode%3;
         }
         else {
            _editMode = mode%2;
         }
      }

      public override void UpdateState() {
         if (_dialogUtil.IsDialogOpen) {
            if (SelectionState!=SelectionState.Active) {
               _dialogUtil.CloseItemDialog();
            }
            else if (_editMode!=_execEditMode || (_execPlot!=-1 && _execPlot!=_selPlot) || (_execLgd!=null && _execLgd!=_selLgd)) {
               Execute(_dialogUtil.DialogViewer);
            }
         }
      }

      private void OnPlotsChanged(object source, Drareno.Collections.CollectionEventArgs args) {
         // Signalisiere Frame-Änderung
         FireFrameChangedEvent(this);
      }

      protected override void DrawForeground(IGraphics g, object context) {
         DrawContext drawContext = context as DrawContext;
         // Für das Zeichnen des Plotbereichs ist ein spezieller Kontext notwendig.
         _area.Draw(g, ClientWidth, ClientHeight, new FrameDrawContext(drawContext, this));
      }

   }

}
