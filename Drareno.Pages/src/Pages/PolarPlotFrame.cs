/*
 * Polar plot frame that, once the base hit test succeeds, marks the plot whose ring holds the
 * point as active, and in edit mode 2 draws the selected plot's outer and inner ring bounds as
 * squares.
 */
using System;
using Drareno.Shapes;
using Drareno.Drawing;
using Drareno.Plotting;

namespace Drareno.Pages
{
  public class PolarPlotFrame:PlotFrame2D,IPolarPlotFrame
  {
    public PolarPlotFrame () {}
    public PolarPlotFrame (string name):base (name) {}
    public PolarPlotFrame (string name,float x,float y,float w,float h,float phi):base (name,x,y,w,h,phi) {}
    public PolarPlotFrame (string name,RectF r):base (name,r) {}

    public override bool IsInside (float x,float y,SelectionArgument arg)
    {
      bool is_in=base.IsInside (x,y,arg);
      if (is_in) {
        ToShapeCoord (ref x,ref y);
        // Search starts just after the selected plot and wraps modulo the count, so overlapping
        // rings are tried in turn; with _selPlot at -1 it starts at 0.
        for (int k,n=Plots.Count,i=0; i<n; i++) {
          k=(_selPlot+1+i)%n;
          PolarPlot plot=Plots[k] as PolarPlot;
          float x_2=plot.XAxis.PMid;
          float y_2=plot.YAxis.PMid;
          float r=((PolarPlotYAxis)plot.YAxis).PRight;
          // X and Y are percentages cut from radius r: r=50, X=20, Y=60 gives r1=40 and r2=20.
          float r1=(100.0f-plot.X)/100.0f*r;
          float r2=(100.0f-plot.Y)/100.0f*r;
          // Hit means inside the square of half-width r1 but outside the square of half-width r2.
          if (x_2-r1<=x && x<=x_2+r1 && y_2-r1<=y && y<=y_2+r1 &&
            (x_2-r2>x || x>x_2+r2 || y_2-r2>y || y>y_2+r2)) {
            _actPlot=k;
            break;
          }
        }
      }
      return is_in;
    }
    protected override void DrawSelected (IGraphics g,object dc)
    {
      base.DrawSelected (g,dc);
      if (_editMode==2 && _selPlot>=0) {
        PolarPlot plot=Plots[_selPlot] as PolarPlot;
        float x=plot.XAxis.PMid;
        float y=plot.YAxis.PMid;
        float r=((PolarPlotYAxis)plot.YAxis).PRight;
        float r1=(100.0f-plot.X)/100.0f*r;
        float r2=(100.0f-plot.Y)/100.0f*r;
        ShapeDrawUtil.DrawItem (g,x-r1,y-r1,r1+r1,r1+r1);
        ShapeDrawUtil.DrawItem (g,x-r2,y-r2,r2+r2,r2+r2);
      }
    }
    protected override PlotArea CreateArea () { return new PolarPlotArea (); }
  }
}
