using System;
using System.Drawing;
using System.Windows.Forms;

namespace Drareno.Controls
{
	/// <summary>
	/// This class implements a tabbed panel with one tab visible at any one time.
	/// </summary>
	public class TabHostPanel : Panel {

    /// <summary>
    /// Constructor
    /// </summary>
		public TabHostPanel() {
      // Setup control style
      SetStyle(ControlStyles.DoubleBuffer,              true);
      // Together with DoubleBuffer, painting only in WM_PAINT skips the separate background erase,
      // which reduces flicker.
      SetStyle(ControlStyles.AllPaintingInWmPaint,      true);
      SetStyle(ControlStyles.UserPaint,                 true);
		}

    /// <summary>
    /// Hook to get notified when control is resized
    /// </summary>
    /// <param name="e"></param>
    protected override void OnResize(EventArgs e) {
      // Every child gets the panel's full size, so whichever tab is visible covers the whole
      // panel.
      foreach (Control c in Controls) {
        c.Size = this.Size;
      }
      base.OnResize(e);
    }
  }
}
