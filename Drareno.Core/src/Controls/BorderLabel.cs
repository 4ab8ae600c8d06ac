using System.Drawing;
using System.Windows.Forms;

namespace Drareno.Controls
{
  /// <summary>
  /// A Label class with a 3D border.
  /// </summary>
  public class BorderLabel : Label {
    /// <summary>
    /// Defaults to Etched in the constructor.
    /// </summary>
    Border3DStyle _bstyle;

    /// <summary>
    /// Constructor.
    /// </summary>
    public BorderLabel() { 
      _bstyle = Border3DStyle.Etched;
    }

    /// <summary>
    /// Get/set the 3D border style of the control.
    /// </summary>
    public Border3DStyle BorderStyle {
      get { return _bstyle;  }
      set { 
        _bstyle = value; 
        // Invalidate so the new border shows at once.
        Invalidate();
      }
    }
    
    /// <summary>
    /// Draw the control.
    /// </summary>
    protected override void OnPaint(PaintEventArgs e) {
      Graphics g = e.Graphics;
      // The base paints first, so the border ends up on top of the text and background.
      base.OnPaint(e);
      ControlPaint.DrawBorder3D(g, ClientRectangle, _bstyle);
    }
  }
}
