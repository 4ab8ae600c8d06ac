using System;
using System.Drawing;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Drareno.WinShell;

namespace Drareno.Controls
{
  /// <summary>
  /// Specifies the domain of the text. This is used to determine whether the
  /// content becomes invalid.
  /// </summary>
  public enum TextBoxDomain
  {
    Text,
    Numbers,
    PositiveNumbers,
    NonNegativeNumbers,
    Integers,
    PositiveIntegers,
    NonNegativeIntegers
  };

  /// <summary>
  /// An MagicTextBox designed to be like the TextBox object. Changes the
  /// foreground colour of the text based on whether it is in the desired domain.
  /// </summary>
  public class MagicTextBox : TextBox {
    /// <summary>
    /// Windows message id for WM_PAINT, handled in WndProc.
    /// </summary>
    private const int WM_PAINT = 0x000F;

    // Events
    private EventHandler       ContentValidChangedHandler = null;
    // Implementation
    private DrawState     _drawState     = DrawState.Normal;
    private TextBoxDomain _domain        = TextBoxDomain.Text;
    private bool          _valid         = true;
    /// <summary>
    /// -8 means up to eight decimals, with trailing zeros stripped.
    /// </summary>
    private int           _prec          = -8;

    /// <summary>
    /// Construct an <see cref="MagicTextBox"/> with no text and no parent.
    /// </summary>
    public MagicTextBox() {
      BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
    }

    /// <summary>
    /// Get/set the border style. Only Fixed3D is implemented correctly
    /// with this control.
    /// </summary>
    public new BorderStyle BorderStyle {
      get { return base.BorderStyle; }
      set {
        // DrawTextBoxState paints a two-pixel frame over the window border, which matches the size
        // of the Fixed3D border.
        if ( value != BorderStyle.Fixed3D ) {
          string msg = "BorderStyle can only be Fixed3D for this class"; 
          throw new ArgumentException(msg, "BorderStyle");
        }
        base.BorderStyle = value;
      }
    }

    /// <summary>
    /// Get/set the precision of the number in the text box. 
    /// For fractional numbers this is the number digits after the decimal point.
    /// A value of zero means all of the number. A negative value means potentially
    /// stip trailing zeros as well.
    /// </summary>
    public int Precision { 
      get { return _prec; }
      set { _prec = value; }
    }

    /// <summary>
    /// Get/set the <see cref="TextBoxDomain"/> of the control.
    /// </summary>
    public TextBoxDomain Domain {
      get { return _domain; }
      set {
        _domain = value;
        CheckContentValid();
      }
    }

    /// <summary>
    /// Fired whenever the text changes and the new content is either valid or
    /// invalid.
    /// </summary>
    public event EventHandler ContentValidChanged {
      // Synchronized locks on the instance while a handler is added or removed.
      [MethodImpl(MethodImplOptions.Synchronized)]
      add {
        ContentValidChangedHandler += value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove {
        ContentValidChangedHandler -= value;
      }
    }

    /// <summary>
    /// <para>Determine if the text belongs to the required domain.</para>
    /// </summary>
    public bool ContentValid { get { return _valid; } }

    /// <summary>
    /// The actual determination of whether the text belongs to the required
    /// domain.
    /// </summary>
    protected virtual bool Valid {
      get {
        bool valid = true;
        string s = Text;
        switch ( _domain ) {
          case TextBoxDomain.Numbers:
            // Number returns NaN for text it cannot parse.
            valid = !double.IsNaN(Number);
            break;
          case TextBoxDomain.PositiveNumbers: {
            double r = Number;
            valid = !double.IsNaN(r) && r > 0.0;
            break;
          }
          case TextBoxDomain.NonNegativeNumbers: {
            double r = Number;
            valid = !double.IsNaN(r) && r >= 0.0;
            break;
          }
          case TextBoxDomain.Integers:
            // Integer returns int.MinValue for unparsable text, so the text of int.MinValue itself
            // also counts as invalid.
            valid = Integer > int.MinValue;
            break;
          case TextBoxDomain.PositiveIntegers:
            // The failure value is negative, so unparsable text also fails this check and the next
            // one.
            valid = Integer > 0;
            break;
          case TextBoxDomain.NonNegativeIntegers:
            valid = Integer >= 0;
            break;
        }
        return valid;
      }
    }

    /// <summary>
    /// Get/set the contents as a fractional number.
    /// </summary>
    public double Number {
      get {
        try {
          string s = Text;
          // A comma is read as a decimal point, so "1,5" parses as 1.5. Text with thousands
          // separators, such as "1,000.5", becomes "1.000.5" and gives NaN.
          s = s.Replace(',', '.');
          return double.Parse(s, CultureInfo.InvariantCulture);
        }
        catch ( Exception ) {}
        return double.NaN;
      }
      set { 
        string s;
        // Example with precision -3: 2.5 becomes "2.500", which is trimmed to "2.5". The value 2
        // becomes "2.000", then "2.", then "2.0".
        s = String.Format(CultureInfo.InvariantCulture, "{0:F" + Math.Abs(_prec) + "}", value);
        if (_prec < 0) {
          string st = s.TrimEnd('0');
          // Text without a point, such as for NaN or infinity, is left unchanged.
          if (st.EndsWith(".")) 
            s = st + "0";
          else if (st.IndexOf('.') >= 0) 
            s = st;
        }
        Text = s;
      }
    }

    /// <summary>
    /// <para>Get/set the text as an integer number.</para>
    /// <para>Returns <see cref="Int32.MinValue"/> if the text does not look like
    /// an integer number</para>
    /// </summary>
    public int Integer {
      get { 
        int  ret  = Int32.MinValue;
        string s  = Text;
        if ( s != null && s.Length > 0 ) {
          try {
            // Dropping ".0" lets text written by Number, such as "5.0", read back as 5. Overflow
            // or other text yields int.MinValue.
            if ( s.EndsWith(".0") ) {
              s = s.Substring(0,s.Length-2);
            }
            ret = Int32.Parse(s, CultureInfo.InvariantCulture);
          }
          catch ( Exception ) {}
        }
        return ret;
      }
      set { Text = value.ToString(CultureInfo.InvariantCulture); }
    }

    // Implementation
    // ==============
    private void CheckContentValid() {
      bool old = _valid;
      _valid = Valid;
      ForeColor = _valid ? NetColors.ValidText : NetColors.InvalidText;
      // Fires only when validity flips, not on every edit.
      if ( old != _valid && ContentValidChangedHandler != null )
        ContentValidChangedHandler(this, EventArgs.Empty);
    }

    protected override void OnTextChanged(EventArgs e) {
      // Validity is updated before the base raises TextChanged, so TextChanged handlers already
      // see the new ContentValid.
      CheckContentValid();
      base.OnTextChanged(e);
    }

    protected override void OnMouseEnter(EventArgs e) {
      base.OnMouseEnter(e);
      _drawState = DrawState.Hot;
      Invalidate();
    }
    
    protected override void OnMouseLeave(EventArgs e) {
      base.OnMouseLeave(e);
      // A focused box stays highlighted when the mouse leaves.
      if ( !ContainsFocus) {
        _drawState = DrawState.Normal;
        Invalidate();
      }
    }

    protected override void OnGotFocus(EventArgs e) {
      base.OnGotFocus (e);
      _drawState = DrawState.Hot;
      Invalidate();
    }
    
    protected override void OnLostFocus(EventArgs e) {
      base.OnLostFocus (e);
      _drawState = DrawState.Normal;
      Invalidate();
    }

    private void DrawTextBoxState(DrawState drawState) {
      RECT r = default(RECT);
      // The window rectangle includes the border, so cr covers the whole window, starting at 0,0.
      WindowsAPI.GetWindowRect(Handle, ref r);
      Rectangle cr = new Rectangle(0,0,r.right-r.left,r.bottom-r.top);
      // GetWindowDC covers the border area that the client DC cannot reach. It is released after
      // the Graphics is disposed.
      IntPtr dc = WindowsAPI.GetWindowDC(Handle);
      using ( Graphics g = Graphics.FromHdc(dc) ) {
        using ( Pen p = new Pen(SystemBrushes.Window) ) {
          // The inner ring is always painted in the window colour. The outer ring is window colour
          // when normal and highlight colour when hot, which replaces the 3D border with a flat
          // one.
          g.DrawRectangle(p, cr.Left + 1,cr.Top + 1,cr.Width - 3, cr.Height - 3);
          if ( drawState == DrawState.Normal ) {
            g.DrawRectangle(p, cr.Left, cr.Top, cr.Width - 1, cr.Height - 1);
          }
          else if ( drawState == DrawState.Hot ) {
            g.DrawRectangle(SystemPens.Highlight, cr.Left, cr.Top, cr.Width - 1, cr.Height -
              1);
          }
          else if ( drawState == DrawState.Disable ) {
            // When disabled, the whole window is filled and the text redrawn in ControlDark,
            // vertically centred.
            g.FillRectangle(SystemBrushes.Window, cr);
            Size textSize = MagicHelper.GetTextSize(g, Text, Font);
            Point op = new Point(cr.Left + 1, cr.Top + (cr.Height - textSize.Height)/2);
            g.DrawString(Text, Font, SystemBrushes.ControlDark, op);
          }
        }
      }
      WindowsAPI.ReleaseDC(Handle, dc);          
    }

    protected override void WndProc(ref Message m) {
      // The base paints first, so the frame drawn afterwards stays on top.
      base.WndProc(ref m);
      
      if ( m.Msg == WM_PAINT ) {
        DrawTextBoxState(Enabled ? _drawState : DrawState.Disable);
      }
    }
  }
}
