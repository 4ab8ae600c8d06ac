/*
 * Abstract frame that holds a collection of plots and reports them as alias elements next to those
 * of its base frame, with derived frames supplying the concrete plot collection.
 */
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using Drareno.Alias;
using Drareno.Drawing;
using Drareno.Drawing.Design;
using Drareno.Shapes;
using Drareno.Plotting;
using Drareno.Collections;


namespace Drareno.Pages
{
  public abstract class PlotFrame:Frame,IPlotFrame
  {
    [Category("Content")]
    public abstract PlotCollection Plots { get; }

    public PlotFrame () {}
    public PlotFrame (string name):base (name) {}
    public PlotFrame (string name,float x,float y,float w,float h,float phi):base (name,x,y,w,h,phi) {}
    public PlotFrame (string name,RectF r):base (name,r) {}

    [Editor (typeof (Drareno.Drawing.Design.CollectionEditor),typeof (System.Drawing.Design.UITypeEditor))]
    public override ICollection AliasElements
    {
      get
      {
        // A new ArrayList leaves the base collection untouched; base elements come first, then
        // plots in collection order.
        ArrayList items=new ArrayList (base.AliasElements);
        items.AddRange (Plots);
        return items;
      }
    }
  }
}
