/*
 * Edits a DrawContext through a working copy. Assigning DrawContext stores the caller's object,
 * copies its values into a new DrawContext and selects that copy, so edits in the tab change only
 * the copy. OnApply writes the copy back into the stored original. Reset and Clear change the copy
 * in place and select it again. Until DrawContext has been set, Reset and Clear do nothing, and
 * Apply skips the write-back.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;

using Drareno.Drawing;
using Drareno.Controls;

namespace Drareno.Controls.Tab
{
  public class DrawContextTab: PropertyTab
  {
    /// <summary>
    /// The object passed in through DrawContext; only OnApply writes into it.
    /// </summary>
    protected DrawContext _orig;
    /// <summary>
    /// Working copy that the tab selects and edits; the DrawContext getter returns this copy, not
    /// the original.
    /// </summary>
    protected DrawContext _copy;

    Button _reset;
    Button _clear;

    public DrawContextTab()
    {
      _reset = new FlatButton();
      _clear = new FlatButton();

      // Tab order puts Reset (1) and Clear (2) ahead of the inherited apply button (3).
      _apply.TabIndex = 3;

	    _reset.Anchor = AnchorStyles.Left;
      _reset.Location = new Point(16, 8);
      _reset.Size = new Size(96, 24);
      _reset.Name = "resetButton";
      _reset.Text = "Reset";
      _reset.TabIndex = 1;
      _reset.Click += new EventHandler(OnClickReset);
      _panel.Controls.Add(_reset);

	    _clear.Anchor = AnchorStyles.Left;
      _clear.Location = new Point(128, 8);
      _clear.Size = new Size(96, 24);
      _clear.Name = "clearButton";
      _clear.Text = "Clear";
      _clear.TabIndex = 2;
      _clear.Click += new EventHandler(OnClickClear);
      _panel.Controls.Add(_clear);

      this.Name = "drawContextTab";
      this.Text = "Draw Context";

      ShowApply = true;
     }

    protected override void Dispose(bool disposing)
    {
      _orig = null;
      _copy = null;
      if (_reset != null)
      {
          _reset.Click -= new EventHandler(OnClickReset);
          _reset = null;
      }
      if (_clear != null)
      {
          _clear.Click -= new EventHandler(OnClickClear);
          _clear = null;
      }
      base.Dispose(disposing);
    }

    public DrawContext DrawContext
    {
      get { return _copy; }

      // Each assignment builds a new copy, so unapplied edits to the previous copy are dropped.
      set 
      { 
        _orig = value;
        _copy = new DrawContext();

        _copy.Set(value);
        Selected = _copy;
      }
    }

    protected override void OnApply(EventArgs e)
    {
      // With no original there is nothing to write back, but the base apply still runs.
      if(_orig != null)
      {
        _orig.Set(_copy);
      }

      base.OnApply(e);
    }

    void OnClickReset(object sender, EventArgs args)
    {
      if (_copy != null)
      {
        _copy.Reset();
        // Selected again after the change so the selection refers to the updated copy.
        Selected = _copy;
      }
    }

    void OnClickClear(object sender, EventArgs args)
    {
      if (_copy != null)
      {
        _copy.Clear();
        Selected = _copy;
      }
    }
    
  }
}
