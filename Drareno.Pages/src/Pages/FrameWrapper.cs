/*
 * Exposes a frame's Grouped flag as a designer property in the Design category. Setting it also
 * switches whether each child that is a DShape can be selected on its own: grouping a frame makes
 * those children unselectable, and ungrouping makes them selectable again.
 */
using	System.ComponentModel;

using	Drareno.Drawing;
using	Drareno.Shapes;
using	Drareno.Xml;
using  Drareno.Xml.Formatter;
//
using  Drareno.Pages.Hpgl;
//
//
namespace	Drareno.Pages
{
  //---------------------------------------------------------------------
  // Wrapper
  //---------------------------------------------------------------------
  internal class FrameWrapper : ShapeWrapper
  //=====================================================================
  {
    internal FrameWrapper(Frame frame) : base(frame) {}
    //
    private Frame Frame { get { return _shape as Frame; } }
    //
    [Category("Design")]
    public bool Grouped
    {
      get
      {
        return Frame.Grouped;
      }
      set
      {
        // Children are only updated when the value actually changes, so assigning the current
        // value does nothing.
        if (Frame.Grouped != value)
        {
          Frame.Grouped = value;
          foreach(IShape sh in Frame.Shapes)
          {
            DShape ds = sh as DShape;
            if(ds != null)
            {
              ds.Selectable = !value;
            }
          }
        }
      }
    }
  }
}
