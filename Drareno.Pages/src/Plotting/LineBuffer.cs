/*
 * Collects consecutive line segments into one GraphicsPath and draws them with a single DrawPath
 * call when the pen changes or Close is called. Each Add joins the new point to the previous one,
 * and every call locks the instance.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

using Drareno.Drawing;
using Drareno.Services;

namespace Drareno.Plotting
{
  /// <summary>
  /// Der LineBuffer macht das Zeichnen von Strichen fester Dicke etwas schneller.
  /// </summary>
  internal class LineBuffer : IDisposable
  {
    private IGraphics _gc;
    private GraphicsPath _path;
    private Pen _pen;
    private PointF _last;

    internal LineBuffer(IGraphics g)
    {
      _gc = g;
      _path = new GraphicsPath();
      _pen = PenContainer.Instance.Empty;
      // A NaN X means there is no previous point, so the next Add starts a new stroke.
      _last = new PointF(float.NaN, float.NaN);
    }

    public void Dispose()
    {
      if (_path != null) {
        _path.Dispose();
	_path = null;
      }
      _gc = null;
      _pen = null;
    }

    internal void Add(Pen p, float x, float y)
    {
      lock(this){
        if (PenContainer.IsEmpty(p)) {
	  Close();
	}
	else if (!p.Equals(_pen)) {
          _gc.DrawPath(_pen, _path);
          _path.Reset();
	  _pen = p;
        }
	// The first point of a stroke gives a zero-length segment from the point to itself.
	if (float.IsNaN(_last.X)) {
	  _last.X = x; _last.Y = y;
	}
	_path.AddLine(_last.X, _last.Y, x, y);
	_last.X = x;
	_last.Y = y;
      }
    }

    internal void Close()
    {
      lock(this) {
        // Drawing errors are logged, not thrown, and the path is still reset so the buffer stays
        // usable.
        try {
          _gc.DrawPath(_pen, _path);
	}
	catch (Exception e) {
          Logger.LogError(this, "Close", "", e);
	}
        _path.Reset();
        // Resetting X alone is enough because Add checks only X.
        _last.X = Single.NaN;
      }
    }
  }
}
