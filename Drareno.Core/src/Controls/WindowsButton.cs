/*
 * Defines flat-style buttons and check boxes, a self-painted check button, and a check box and
 * radio button with a 3D border. CheckButton draws its whole face in OnPaint: a button frame whose
 * state depends on the checked flag and on whether it and its ancestors are enabled, then a
 * centred image, then aligned text, then a focus rectangle. BorderCheckBox and BorderRadioButton
 * paint the base control 4 pixels to the right and fill the left strip with the back colour. They
 * then draw the 3D border over the client rectangle, and changing their border style invalidates
 * the control so it repaints.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Drareno.Controls
{
  /// <summary>
  /// A button with flat style.
  /// </summary>
  public class FlatButton : Button {
    public FlatButton() {
      FlatStyle = FlatStyle.Flat;
    }
  }

  /// <summary>
  /// A button that remembers if it is up or down.
  /// </summary>
  public class CheckButton : FlatButton {
    /// <summary>
    /// When true, the button frame is drawn pushed; OnPaint reads this field on each paint.
    /// </summary>
    bool _checked = false;

    /// <summary>
    /// Create a check button.
    /// </summary>
    public CheckButton() {
      // With UserPaint and AllPaintingInWmPaint, OnPaint below is responsible for the entire face,
      // frame included.
      SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
    }

    public bool Checked {
      get { return _checked; }
      set { _checked = value; }
    }

    protected override void OnPaint(PaintEventArgs e) {
      // Starts as Pushed and is lowered to Inactive when disabled or to Normal when unchecked, so
      // only an enabled, checked button is drawn pushed.
      ButtonState bstate = ButtonState.Pushed;
      bool enabled = Enabled;
      Control c = Parent;
      // Walks up the parent chain and stops at the first disabled ancestor, so the image and text
      // are drawn disabled inside a disabled container.
      while ( enabled && c != null ) {
        enabled = c.Enabled;
        c = c.Parent;
      }
      if ( !enabled ) {
        bstate = ButtonState.Inactive; 
      }
      else if ( !_checked ) {
        bstate = ButtonState.Normal;
      }
      
      ControlPaint.DrawButton(e.Graphics, 0, 0, Width, Height, bstate);
      Image image = Image;
      if ( image != null ) {
        // Centres the image, e.g. width 40 and image width 16 give x = 12; an image larger than
        // the button gets a negative offset and is clipped evenly.
        int x = (Width - image.Width)/2;
        int y = (Height - image.Height)/2;
        if ( enabled )
          e.Graphics.DrawImage(Image, x, y);
        else
          ControlPaint.DrawImageDisabled(e.Graphics, image, x, y, BackColor);
      }
      string text = Text;
      Font font = Font;
      if ( text != null && text.Length > 0 && font != null ) {
        using ( StringFormat format = new StringFormat() ) {
          // Maps each of the nine ContentAlignment values to a horizontal Alignment and a vertical
          // LineAlignment, where Near is left or top and Far is right or bottom.
          switch ( TextAlign ) {
            case ContentAlignment.TopLeft: {
              format.Alignment     = StringAlignment.Near;
              format.LineAlignment = StringAlignment.Near;
              break;
            }
            case ContentAlignment.TopCenter: {
              format.Alignment     = StringAlignment.Center;
              format.LineAlignment = StringAlignment.Near;
              break;
            }
            case ContentAlignment.TopRight: {
              format.Alignment     = StringAlignment.Far;
              format.LineAlignment = StringAlignment.Near;
              break;
            }
            case ContentAlignment.MiddleLeft: {
              format.Alignment     = StringAlignment.Near;
              format.LineAlignment = StringAlignment.Center;
              break;
            }
            case ContentAlignment.MiddleCenter: {
              format.Alignment     = StringAlignment.Center;
              format.LineAlignment = StringAlignment.Center;
              break;
            }
            case ContentAlignment.MiddleRight: {
              format.Alignment     = StringAlignment.Far;
              format.LineAlignment = StringAlignment.Center;
              break;
            }
            case ContentAlignment.BottomLeft: {
              format.Alignment     = StringAlignment.Near;
              format.LineAlignment = StringAlignment.Far;
              break;
            }
            case ContentAlignment.BottomCenter: {
              format.Alignment     = StringAlignment.Center;
              format.LineAlignment = StringAlignment.Far;
              break;
            }
            case ContentAlignment.BottomRight: {
              format.Alignment     = StringAlignment.Far;
              format.LineAlignment = StringAlignment.Far;
              break;
            }
          }
          // The brush is used only on the enabled path, because disabled text is drawn by
          // ControlPaint from ForeColor; the finally block disposes it either way.
          Brush brush = new SolidBrush(ForeColor);
          try {
            RectangleF rect = new RectangleF(0,0,Width,Height);
            if (enabled)
              e.Graphics.DrawString(text, font, brush, rect, format);
            else
              ControlPaint.DrawStringDisabled(e.Graphics, text, font, ForeColor, rect, format);
          }
          finally {
            if ( brush != null )
              brush.Dispose();
          }
        }
      }
			if ( Focused ) {
				// Inset 4 pixels on each side, e.g. an 80x30 button gets a 72x22 rectangle at
				// (4,4).
				ControlPaint.DrawFocusRectangle(e.Graphics, new Rectangle(4, 4, Width - 8, Height - 8));
			}
    }
  }

  /// <summary>
  /// A check box with flat style.
  /// </summary>
  public class FlatCheckBox : CheckBox {
    public FlatCheckBox() {
      FlatStyle = FlatStyle.Flat;
    }
  }

  /// <summary>
  /// A flat check box with a 3D border.
  /// </summary>
  public class BorderCheckBox : FlatCheckBox {
    Border3DStyle     _bstyle;

    public BorderCheckBox() {
      _bstyle = Border3DStyle.Etched;
    }
    public Border3DStyle BorderStyle {
      get { return _bstyle;  }
      set { 
        _bstyle = value; 
        Invalidate();
      }
    }
    
    protected override void OnPaint(PaintEventArgs e) {
      Graphics g = e.Graphics;
    
      // Saves the transform so that only the base painting is shifted 4 pixels right, and the
      // erase and border that follow use the untranslated coordinates.
      Matrix m = g.Transform;
      g.TranslateTransform(4,0);
      base.OnPaint(e);
      g.Transform = m;
      
      // erase the left
      using ( Brush b = new SolidBrush(BackColor) ) {
        // Fills the 4-pixel strip on the left that the shifted base painting does not cover.
        g.FillRectangle(b, 0, 0, 4, Height);
      }
      // Drawn last so the border sits on top of everything the base control painted.
      ControlPaint.DrawBorder3D(g, ClientRectangle, _bstyle);
    }
  }

  /// <summary>
  /// A radio button with a 3D border.
  /// </summary>
  public class BorderRadioButton : RadioButton {
    Border3DStyle     _bstyle;

    public BorderRadioButton() {
      _bstyle = Border3DStyle.Etched;
    }
    public Border3DStyle BorderStyle {
      get { return _bstyle;  }
      set { 
        _bstyle = value; 
        Invalidate();
      }
    }
    
    protected override void OnPaint(PaintEventArgs e) {
      Graphics g = e.Graphics;
      
      // Same shift, restore and erase sequence as BorderCheckBox.
      Matrix m = g.Transform;
      g.TranslateTransform(4,0);
      base.OnPaint(e);
      g.Transform = m;
      
      // erase the left
      using ( Brush b = new SolidBrush(BackColor) ) {
        g.FillRectangle(b, 0, 0, 4, Height);
      }
      ControlPaint.DrawBorder3D(g, ClientRectangle, _bstyle);
    }
  }
}
