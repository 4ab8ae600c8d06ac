/*
 * Provides a fixed-size dialog with two text boxes for the minimum and maximum line thresholds of
 * the log buffer, which default to 500 and 1000. Each keystroke runs a change handler that parses
 * its box into the matching field and colours the text red when the value is invalid. The handler
 * then runs the other handler, because each limit is checked against the other one. OK is enabled
 * only while both values are valid, and two flags stop the handlers from calling each other
 * without end. MinLines, MaxLines and Set clamp or order the values before writing them to the
 * boxes, and that write fires the handlers again.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Drareno.Controls;

namespace Drareno.Logging
{
	/// <summary>
	/// Dialog to adjust the minimum and maximum line thresholds of the log buffer.
	/// </summary>
	internal class SettingsDialog : Form
	{
    int     _minLines   = 500;
    int     _maxLines   = 1000;
    Button  ok;
    TextBox minBox;
    TextBox maxBox;
    bool    _changeMinLines = false;
    bool    _changeMaxLines = false;

    /// <summary>
    /// NumberStyles.Integer allows surrounding whitespace and a leading sign; empty, non-numeric or
    /// overflowing text throws, and the handlers catch the exception.
    /// </summary>
    private static int ParseInt(string s) {
      return Int32.Parse(s, NumberStyles.Integer);
    }

		/// <summary>
		/// Constructor.
		/// </summary>
		public SettingsDialog(LogView view) {
      // Setting the owner lets StartPosition.CenterParent place the dialog over the log view.
      this.Owner                  = view;
      this.SuspendLayout();

      // mininum buffer label
      Label minLabel       = new Label();
      minLabel.Location          = new Point(8, 4);
      minLabel.Size              = new Size(180,24);
      minLabel.Name              = "minLabel";
      minLabel.Text              = "Minimum Lines Threshold:";
      minLabel.TextAlign         = ContentAlignment.MiddleLeft;
      this.Controls.Add(minLabel);
      minBox                     = new FlatTextBox();
      minBox.ForeColor           = Color.Black;
      minBox.Location            = new Point(196, 8);
      minBox.Size                = new Size(64, 24);
      minBox.Text                = _minLines.ToString();
      minBox.TabStop             = true;
      minBox.TextAlign           = HorizontalAlignment.Right;
      // The handler is attached after the initial text is set, so it does not run during
      // construction while ok and maxBox are still null.
      minBox.TextChanged        += new EventHandler(OnMinLinesChanged);
      this.Controls.Add(minBox);

      // max buffer size label
      Label maxLabel       = new Label();
      maxLabel.Location          = new Point(8, 40);
      maxLabel.Size              = new Size(180,24);
      maxLabel.Name              = "maxLabel";
      maxLabel.Text              = "Maximum Lines Threshold:";
      maxLabel.TextAlign         = ContentAlignment.MiddleLeft;
      this.Controls.Add(maxLabel);
      maxBox                     = new FlatTextBox();
      maxBox.ForeColor           = Color.Black;
      maxBox.Location            = new Point(196, 40);
      maxBox.Size                = new Size(64, 24);
      maxBox.Text                = _maxLines.ToString();
      maxBox.TabStop             = true;
      maxBox.TextAlign           = HorizontalAlignment.Right;
      maxBox.TextChanged        += new EventHandler(OnMaxLinesChanged);

      this.Controls.Add(maxBox);

      // OK button
      ok                         = new FlatButton();
      ok.DialogResult            = DialogResult.OK;
      ok.Location                = new Point(40, 80);
      ok.Name                    = "ok";
      ok.Text                    = "OK";
      ok.Size = new Size(80,30);
      this.Controls.Add(ok);

      // cancel button
      Button cancel              = new FlatButton();
      cancel.DialogResult        = DialogResult.Cancel;
      cancel.Location            = new Point(148, 80);
      cancel.Name                = "cancel";
      cancel.Text                = "cancel";
      cancel.Size = new Size(80,30);
      this.Controls.Add(cancel);

      // Dialog
      this.AcceptButton          = ok;
      this.CancelButton          = cancel;
      this.MaximizeBox           = false;
      this.MinimizeBox           = false;
      this.ShowInTaskbar         = false;
      this.ClientSize            = new Size(268, 120);
      this.FormBorderStyle       = FormBorderStyle.FixedToolWindow;
      this.StartPosition         = FormStartPosition.CenterParent;
      this.Name                  = "SettingsDialog";
      this.Text                  = "Adjust Buffer Size...";
      this.ResumeLayout(false);
		}

    public int  MinLines { 
      get { return _minLines; } 
      // Clamps to the range 1 to the current maximum, e.g. with a maximum of 1000, a value of 0
      // becomes 1 and 2000 becomes 1000.
      set { _minLines = Math.Max(1,Math.Min(value, _maxLines)); 
            minBox.Text = _minLines.ToString();
            minBox.SelectAll();
      } 
    }
    public int MaxLines { 
      get { return _maxLines; } 
      // The maximum never drops below the minimum, e.g. 200 with a minimum of 500 becomes 500.
      set { _maxLines = Math.Max(value, _minLines); 
            maxBox.Text = _maxLines.ToString();
            maxBox.SelectAll();
      } 
    }

    public void Set(int minLines, int maxLines) {
      // Orders the pair, so Set(800, 300) gives a minimum of 300 and a maximum of 800. The box
      // assignments below fire the handlers, and after the second one both fields match the box
      // text.
      _minLines = Math.Min(minLines, maxLines);
      _maxLines = Math.Max(minLines, maxLines);
      minBox.Text = _minLines.ToString();
      maxBox.Text = _maxLines.ToString();
      minBox.SelectAll();
    }

    // Implementation

    private void OnMinLinesChanged(object sender, EventArgs e) {
      // The handler is re-entered through OnMaxLinesChanged, and this flag makes the nested call
      // return at once.
      if ( !_changeMinLines ) {
        _changeMinLines = true;
        bool valid = false;
        if ( minBox.Text.Length > 0 ) {
          try {
            // The parsed value is stored before it is checked, so an out-of-range number is kept
            // in the field; when parsing fails, the field keeps its previous value.
            _minLines = ParseInt(minBox.Text);
            // Valid when 1 <= min <= max, e.g. a minimum of 1200 with a maximum of 1000 turns red
            // and disables OK.
            valid = (_minLines >= 1) && !(_minLines > _maxLines);
          }
          catch (Exception) {}
        }
        minBox.ForeColor = valid ? Color.Black : Color.Red;
        ok.Enabled = valid;
        // The maximum's validity depends on the minimum just parsed, so it is checked again here.
        OnMaxLinesChanged(maxBox, e);
        _changeMinLines = false;
      }
    }

    private void OnMaxLinesChanged(object sender, EventArgs e) {
      if ( !_changeMaxLines ) {
        _changeMaxLines = true;
        bool valid = false;
        if ( maxBox.Text.Length > 0 ) {
          try {
            _maxLines = ParseInt(maxBox.Text);
            // The only bound on the maximum is that it must not be below the minimum.
            valid = (_maxLines >= _minLines);
          }
          catch (Exception) {}
        }
        maxBox.ForeColor = valid ? Color.Black : Color.Red;
        // This call sets ok.Enabled from the minimum's validity alone, so the AND on the next line
        // has to come after it to make OK depend on both boxes.
        OnMinLinesChanged(minBox, e);
        ok.Enabled = valid && ok.Enabled;
        _changeMaxLines = false;
      }
    }
	}
}
