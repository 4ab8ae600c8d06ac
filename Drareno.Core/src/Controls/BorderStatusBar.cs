/*
 * Owner-draws each status bar panel: first a 3D border in the chosen style, then the panel's icon
 * centred vertically, then its text, single-line and trimmed, in the width that is left. An
 * ApplicationBusyPanel supplies its own icon from the draw arguments. Setting BorderStyle repaints
 * the bar.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Drareno.Controls {
/// <summary>
/// Behaves equal as the .Net StatusBar; but supports different borders
/// around the panels.
/// </summary>
public class BorderStatusBar : System.Windows.Forms.StatusBar {

  /// <summary>
  /// Shared by all instances: no wrapping, overlong text ends in a path ellipsis, and text is
  /// centred vertically in the panel rectangle.
  /// </summary>
  private static StringFormat _sf;

  static BorderStatusBar() {
    _sf = new StringFormat(StringFormatFlags.NoWrap);
    _sf.Trimming = StringTrimming.EllipsisPath;
    _sf.LineAlignment = StringAlignment.Center;
  }

  public BorderStatusBar() {
    _bstyle = Border3DStyle.Flat;
    this.Height += 2;
  }

  private Border3DStyle _bstyle;

  /// <summary>
  /// Specifies the border around the panels.
  /// </summary>
  public Border3DStyle BorderStyle {
    get { return _bstyle; }
    set {
      _bstyle = value;
      this.Invalidate();
    }
  }

  private Icon GetIcon(StatusBarDrawItemEventArgs ev) {
    ApplicationBusyPanel busy = ev.Panel as ApplicationBusyPanel;
    return (busy != null) ? busy.GetIcon(ev) : ev.Panel.Icon;
  }

  protected override void OnDrawItem(StatusBarDrawItemEventArgs ev) {
    // relative width:
    Rectangle r = ev.Bounds;
    r.Width -= 1;

    // is last panel ?
    int index = -1;
    // The loop only counts, so index ends as the last panel's index, for example 4 with five
    // panels, or -1 with none.
    foreach (StatusBarPanel panel in this.Panels)
      index++;
    // When a sizing grip is shown, the last panel loses 3 more pixels on its right side.
    if (SizingGrip && ev.Index == index) {
      r.Width -= 3;
    }

    // border:
    ControlPaint.DrawBorder3D(ev.Graphics, r, _bstyle);
    // Content is inset 2 pixels from the left and 1 from the top and bottom, so the icon and text
    // stay inside the border.
    r.X += 2;
    r.Width -= 2;
    r.Y += 1;
    r.Height -= 2;

    // icon:
    Icon icon = GetIcon(ev);
    if (icon != null) {
      // For example, with r.Height 18 and a 16-pixel icon, the icon is drawn at r.Y + 1.
      int y = r.Y + (r.Height - icon.Height) / 2;
      ev.Graphics.DrawIcon(icon, r.X, y);
      // The text starts 2 pixels to the right of the icon.
      int w = 2 + icon.Width;
      r.X += w;
      r.Width -= w;
    }

    // text:
    if (ev.Panel.Text != null) {
      using (Brush brush = new SolidBrush(ev.ForeColor)) {
        ev.Graphics.DrawString(ev.Panel.Text, ev.Font, brush, r, _sf);
      }
    }
    // The base call comes after the custom drawing, so DrawItem handlers paint over it.
    base.OnDrawItem(ev);
  }

}

}
