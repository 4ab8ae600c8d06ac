/*
 * Applies configuration commands to cylinder plot frames and to the plots and curves inside them.
 * Most methods resolve a frame from a path with GetFrame, keep it only if it is a CylPlotFrame,
 * register it with UpdateAlias, then write properties on its Views. An integer id picks the
 * target: 0 is the Views container itself or a fan-out to several views, 1 to 4 pick ProjectView,
 * MainAxisView, ExcenterView and BasisView, and other ids are only logged. Plots are addressed by
 * their (x, y) position in frame.Plots and curves by name within a plot, so AddCylPlot must run
 * before the curve methods for the same coordinates.
 */
using System;
using System.Collections;
using System.Drawing;

using Drareno.Pages;
using Drareno.Drawing;
using Drareno.Drawing3D;
using Drareno.Plotting3D;
using Drareno.Plotting3D.Cyl;
using Drareno.Services.Plotting;

namespace Drareno.Plotting.Model {

  /// <summary>
  /// Abstract base that exposes cylinder-plot settings through IPlot3DHandler; frame lookup, alias
  /// tracking, pen, font and color resolution, and logging all come from XmlHandler or derived
  /// classes.
  /// </summary>
  public abstract class Plot3DHandler : XmlHandler, IPlot3DHandler {

    protected Plot3DHandler () {
    }

    /// <summary>
    /// Sets the bounds of a single view, so only ids 1 to 4 are accepted; id 0 has no
    /// container-level bounds here and is logged as invalid.
    /// </summary>
    public void SetPlotViewBounds (string path, int id, float x, float y, float w, float h) {

      if (Logging) {
        LogDebug ("SetPlotViewBounds", FormatPath (path) + ", id=" + id + ", (" + Format (x) + ";" + Format (y) + ";" + Format (w) + ";" + Format (h) +  ")");
      }

      // The as-cast yields null both when the path resolves to nothing and when it resolves to a
      // frame of another type; either way the call is a silent no-op with no log entry.
      CylPlotFrame frame = GetFrame (path) as CylPlotFrame;
      if (frame != null) {

        // UpdateAlias runs before the id is checked, so the frame is registered even when the id
        // turns out to be invalid.
        UpdateAlias (path, frame);
        switch (id) {
          case 1: frame.Views.ProjectView.Set (x, y, w, h);  break;
          case 2: frame.Views.MainAxisView.Set (x, y, w, h); break;
          case 3: frame.Views.ExcenterView.Set (x, y, w, h); break;
          case 4: frame.Views.BasisView.Set (x, y, w, h);    break;
          default:
            if (Logging) {
              LogDebug ("SetPlotViewBounds", "Invalid View Id: " + id);
            }
            break;
        }
      }
    }

    /// <summary>
    /// Unlike bounds, spacing has a container-level target: id 0 writes the spacing of the Views
    /// container, and ids 1 to 4 write the spacing of the matching view.
    /// </summary>
    public void SetPlotViewSpacing (string path, int id, float l, float r, float t, float b) {

      if (Logging) {
        LogDebug ("SetPlotViewSpacing", FormatPath (path) + ", id=" + id + ", (" + Format (l) + ";" + Format (r) + ";" + Format (t) + ";" + Format (b) +  ")");
      }

      CylPlotFrame frame = GetFrame (path) as CylPlotFrame;
      if (frame != null) {

        UpdateAlias (path, frame);
        switch (id) {
          case 0: frame.Views.Spacing.Set          (l, r, t, b);  break;
          case 1: frame.Views.ProjectView.Spacing.Set (l, r, t, b);  break;
          case 2: frame.Views.MainAxisView.Spacing.Set (l, r, t, b); break;
          case 3: frame.Views.ExcenterView.Spacing.Set (l, r, t, b); break;
          case 4: frame.Views.BasisView.Spacing.Set (l, r, t, b);    break;
          default:
            if (Logging) {
              LogDebug ("SetPlotViewSpacing", "Invalid View Id: " + id);
            }
            break;
        }
      }
    }

    /// <summary>
    /// The container's Clip is tri-state while each view's Clip is a plain bool.
    /// </summary>
    public void SetPlotViewClip (string path, int id, bool clip) {

      if (Logging) {
        LogDebug ("SetPlotViewClip", FormatPath (path) + ", id=" + id + ", clip=" + clip);
      }

      CylPlotFrame frame = GetFrame (path) as CylPlotFrame;
      if (frame != null) {

        UpdateAlias (path, frame);
        switch (id) {
          // The bool is mapped onto True or False only, so this method can set the container to
          // either of those two states but never to the third.
          case 0: frame.Views.Clip          = clip ? CylPlotViews.TriState.True : CylPlotViews.TriState.False;  break;
          case 1: frame.Views.ProjectView.Clip  = clip;  break;
          case 2: frame.Views.MainAxisView.Clip = clip; break;
          case 3: frame.Views.ExcenterView.Clip = clip; break;
          case 4: frame.Views.BasisView.Clip    = clip;    break;
          default:
            if (Logging) {
              LogDebug ("SetPlotViewClip", "Invalid View Id: " + id);
            }
            break;
        }
      }
    }

    /// <summary>
    /// Sets pen, border style and corner radius together for the container (id 0) or one view (ids
    /// 1 to 4).
    /// </summary>
    public void SetPlotViewBorder (string path, int id, string pen, Drareno.Drawing.BorderStyle style, float radius) {

      if (Logging) {
        LogDebug ("SetPlotViewBorder", FormatPath (path) + ", id=" + id + ", pen=" + pen + ", style=" + style + ", rad=" + Format (radius));
      }

      CylPlotFrame frame = GetFrame (path) as CylPlotFrame;
      if (frame != null) {

        UpdateAlias (path, frame);
        // The pen is resolved once before the switch, so the target receives this single Pen
        // object even when the id is invalid and nothing is assigned.
        Pen p = GetPen (pen);
        switch (id) {
          case 0:
            frame.Views.Pen = p;
            frame.Views.BorderStyle = style;
            frame.Views.BorderRadius = radius; 
            break;
          case 1:
            frame.Views.ProjectView.Pen = p;
            frame.Views.ProjectView.BorderStyle = style; 
            frame.Views.ProjectView.BorderRadius = radius;
            break;
          case 2:
            frame.Views.MainAxisView.Pen = p;
            frame.Views.MainAxisView.BorderStyle = style; 
            frame.Views.MainAxisView.BorderRadius = radius;
            break;
          case 3:
            frame.Views.ExcenterView.Pen = p;
            frame.Views.ExcenterView.BorderStyle = style; 
            frame.Views.ExcenterView.BorderRadius = radius;
            break;
          case 4:
            frame.Views.BasisView.Pen = p;
            frame.Views.BasisView.BorderStyle = style; 
            frame.Views.BasisView.BorderRadius = radius;
            break;
          default:
            if (Logging) {
              LogDebug ("SetPlotViewBorder", "Invalid View Id: " + id);
            }
            break;
        }
      }
    }

    /// <summary>
    /// Configures automatic placement of the views and switches it on; both alignment strings
    /// accept an enum name and also fall back to short codes when the name does not parse.
    /// </summary>
    public void SetCylPlotFldAutoLayout (string path, float lColW, float rColW, float tRowH, string hAln, string vAln) {

      if (Logging) {
        LogDebug ("SetCylPlotFldAutoLayout", FormatPath (path) + ", lcw=" + Format (lColW) + ", rcw=" + Format (rColW) + ", trh=" + Format (tRowH) + ", hAln= " + hAln + ", vAln=" + vAln);
      }

      CylPlotFrame frame = GetFrame (path) as CylPlotFrame;
      if (frame != null) {

        CylHorAlign hA = CylHorAlign.ProAxisExc;
        try {
          // Enum.Parse ignores case here and also accepts a numeric string, which is cast directly
          // to CylHorAlign.
          hA = (CylHorAlign) Enum.Parse (typeof (CylHorAlign), hAln, true);
        }
        catch (Exception) {
          // Fallback: each three-letter code sits at an offset that is a multiple of 4, and offset
          // / 4 becomes the enum ordinal. For "ape", IndexOf returns 8, 8 % 4 is 0, and the value
          // is (CylHorAlign)2. A match that straddles two codes, such as "ae" at index 1, fails
          // the modulo test and leaves the default in place. A prefix of a code also matches, so
          // "ep" returns index 12 and gives ordinal 3.
          int i = ("pae pea ape aep epa eap").IndexOf (hAln.ToLower ());
          if (i >= 0 && i % 4 == 0) {
            hA = (CylHorAlign)(i / 4);
          }
          else if (Logging) {
            LogDebug ("SetCylPlotFldAutoLayout", "Ignore unknown HorAlign: " + hAln);
          }
        }

        // CylVertAlign is decided by the first character alone: 'b' selects BasProj. Any other
        // input keeps ProBas, and a value starting with 'p' or an empty string keeps it without a
        // log entry.
        CylVertAlign vA = CylVertAlign.ProBas;
        try {
          vA = (CylVertAlign) Enum.Parse (typeof (CylVertAlign), vAln, true);
        }
        catch (Exception) {
          if (vAln.Length > 0 && Char.ToLower (vAln [0]) == 'b') {
            vA = CylVertAlign.BasProj;
          }
          else if (Logging && vAln.Length > 0 && Char.ToLower (vAln [0]) != 'p') {
            LogDebug ("SetCylPlotFldAutoLayout", "Ignore unknown VertAlign: " + vAln);
          }
        }

        // The parsed or default alignments and the three sizes are stored, then Enabled is set so
        // the layout takes effect; the alias is updated only after all of these are written.
        frame.Views.AutoLayout.HorAlign = hA;
        frame.Views.AutoLayout.VertAlign = vA;
        frame.Views.AutoLayout.LeftColumnWidth = lColW;
        frame.Views.AutoLayout.RightColumnWidth = rColW;
        frame.Views.AutoLayout.TopRowHeight = tRowH;
        frame.Views.AutoLayout.Enabled = true;
        UpdateAlias (path, frame);
     }
    }

    /// <summary>
    /// Validates the array before it is logged; at least six values are required, and values past
    /// index 5 are ignored.
    /// </summary>
    public void SetCylPlotProjection (string path, float [] project) {

      if (project == null || project.Length < 6) {
        if (Logging) {
          LogDebug ("SetCylPlotProjection", "Invalid Projection Array!");
        }
        return;
      }

      if (Logging) {
        LogDebug ("SetCylPlotFldProjection", FormatPath (path) + ", proj=" + Format (project));
      }

      CylPlotFrame frame = GetFrame (path) as CylPlotFrame;
      if (frame != null) {

        // The projection object is taken from the frame before UpdateAlias and then locked, so any
        // code that locks the same object sees all six values change as one unit.
        IParallelProjection p = frame.Views.Projection;
        UpdateAlias (path, frame);
        lock (p) {
          // Fixed layout: indexes 0 to 2 are rotations about X, Y and Z, and indexes 3 to 5 are
          // the scales for X, Y and Z.
          p.RotateX = project [0];
          p.RotateY = project [1];
          p.RotateZ = project [2];
          p.ScaleX = project [3];
          p.ScaleY = project [4];
          p.ScaleZ = project [5];
        }
      }
    }

    /// <summary>
    /// Builds one BarAttrib from pen, position, value and tick length. MainAxisView receives only
    /// the tick length; the bar object goes to ProjectView and ExcenterView.
    /// </summary>
    public void SetCylPlotViewBar (string path, int id, float x, float y, float val, string pen, float tickLen) {

      if (Logging) {
        LogDebug ("SetCylPlotViewBar", FormatPath(path) + ", id=" + id + ", x=" + Format (x) + ", y=" + Format (y) + ", val=" + Format (val) + ", pen= " + pen + ", tickLen=" + Format (tickLen));
      }

      CylPlotFrame frame = GetFrame (path) as CylPlotFrame;
      if (frame != null) {

        UpdateAlias (path, frame);
        Pen p = GetPen (pen);
        BarAttrib line = new BarAttrib (p, x, y, val, tickLen);
        switch (id) {
          // Id 0 fans out to the first three views; BasisView has no bar, so id 4 is logged as
          // invalid.
          case 0:
            frame.Views.ProjectView.Bar = line;
            frame.Views.MainAxisView.TickLength = tickLen;
            frame.Views.ExcenterView.Bar = line;
            break;
          case 1:
            frame.Views.ProjectView.Bar = line;
            break;
          case 2:
            frame.Views.MainAxisView.TickLength = tickLen;
            break;
          case 3:
            frame.Views.ExcenterView.Bar = line;
            break;
          default:
            if (Logging) {
              LogDebug ("SetCylPlotViewBar", "Invalid View Id: " + id);
            }
            break;
        }
      }
    }

    /// <summary>
    /// Sets the unit scaling factor; id 0 writes the same value to ProjectView, MainAxisView and
    /// ExcenterView, and BasisView (id 4) is not supported.
    /// </summary>
    public void SetCylPlotViewFactor (string path, int id, float factor) {

      if (Logging) {
        LogDebug ("SetCylPlotViewFactor", FormatPath(path) + ", id=" + id + ", factor=" + Format (factor));
      }

      CylPlotFrame frame = GetFrame (path) as CylPlotFrame;
      if (frame != null) {

        UpdateAlias (path, frame);
        switch (id) {
          case 0:
            frame.Views.ProjectView.Unit.Factor
              = frame.Views.MainAxisView.Unit.Factor
              = frame.Views.ExcenterView.Unit.Factor = factor;
            break;
          case 1:
            frame.Views.ProjectView.Unit.Factor = factor;
            break;
          case 2:
            frame.Views.MainAxisView.Unit.Factor = factor;
            break;
          case 3:
            frame.Views.ExcenterView.Unit.Factor = factor;
            break;
          default:
            if (Logging) {
              LogDebug ("SetCylPlotViewFactor", "Invalid View Id: " + id);
            }
            break;
        }
      }
    }

    public void SetCylPlotViewUnit (string path, int id, float x, float y, string label, int style, int fractDigits, bool formatText, string unit) {

      // The style is folded into the range 0 to 3 with Abs and then modulo 4; for example, -6
      // gives 6 % 4 = 2. A value of 5 wraps to 1.
      NumberStyle numStyle = (NumberStyle)(Math.Abs (style) % 4);
      // The unit string is parsed before the frame lookup, so parsing also runs when the path has
      // no cylinder frame; the result is split into Unit and Prefix below.
      Quantity q = Quantity.ParseUnit (unit);

      if (Logging) {
        LogDebug ("SetCylPlotViewUnit", FormatPath (path) + ", id=" + id + ", x=" + Format (x) + ", y=" + Format (y) + ", lab=" + label + ", style= " + numStyle + "(" + style + "), fdig=" + fractDigits + ", fmt=" + formatText + ", unit=" + unit + "(" + q + ")");
      }

      CylPlotFrame frame = GetFrame (path) as CylPlotFrame;
      if (frame != null) {

        UpdateAlias (path, frame);
        switch (id) {
          // Id 0 copies all eight unit settings to the three measuring views through chained
          // assignments; BasisView is not included, and id 4 falls through to the invalid-id log.
          case 0:
            frame.Views.ProjectView.Unit.Label
              = frame.Views.MainAxisView.Unit.Label
              = frame.Views.ExcenterView.Unit.Label = label;
            frame.Views.ProjectView.Unit.X
              = frame.Views.MainAxisView.Unit.X
              = frame.Views.ExcenterView.Unit.X = x;
            frame.Views.ProjectView.Unit.Y
              = frame.Views.MainAxisView.Unit.Y
              = frame.Views.ExcenterView.Unit.Y = y;
            frame.Views.ProjectView.Unit.NumberStyle
              = frame.Views.MainAxisView.Unit.NumberStyle
              = frame.Views.ExcenterView.Unit.NumberStyle = numStyle;
            frame.Views.ProjectView.Unit.FractDigits
              = frame.Views.MainAxisView.Unit.FractDigits
              = frame.Views.ExcenterView.Unit.FractDigits = fractDigits;
            frame.Views.ProjectView.Unit.FormatText
              = frame.Views.MainAxisView.Unit.FormatText
              = frame.Views.ExcenterView.Unit.FormatText = formatText;
            frame.Views.ProjectView.Unit.Unit
              = frame.Views.MainAxisView.Unit.Unit
              = frame.Views.ExcenterView.Unit.Unit = q.Unit;
            frame.Views.ProjectView.Unit.Prefix
              = frame.Views.MainAxisView.Unit.Prefix
              = frame.Views.ExcenterView.Unit.Prefix = q.Prefix;
            break;
          case 1:
            frame.Views.ProjectView.Unit.Label = label;
            frame.Views.ProjectView.Unit.X = x;
            frame.Views.ProjectView.Unit.Y = y;
            frame.Views.ProjectView.Unit.NumberStyle = numStyle;
            frame.Views.ProjectView.Unit.FractDigits = fractDigits;
            frame.Views.ProjectView.Unit.FormatText = formatText;
            frame.Views.ProjectView.Unit.Unit = q.Unit;
            frame.Views.ProjectView.Unit.Prefix = q.Prefix;
            break;
          case 2:
            frame.Views.MainAxisView.Unit.Label = label;
            frame.Views.MainAxisView.Unit.X = x;
            frame.Views.MainAxisView.Unit.Y = y;
            frame.Views.MainAxisView.Unit.NumberStyle = numStyle;
            frame.Views.MainAxisView.Unit.FractDigits = fractDigits;
            frame.Views.MainAxisView.Unit.FormatText = formatText;
            frame.Views.MainAxisView.Unit.Unit = q.Unit;
            frame.Views.MainAxisView.Unit.Prefix = q.Prefix;
            break;
          case 3:
            frame.Views.ExcenterView.Unit.Label = label;
            frame.Views.ExcenterView.Unit.X = x;
            frame.Views.ExcenterView.Unit.Y = y;
            frame.Views.ExcenterView.Unit.NumberStyle = numStyle;
            frame.Views.ExcenterView.Unit.FractDigits = fractDigits;
            frame.Views.ExcenterView.Unit.FormatText = formatText;
            frame.Views.ExcenterView.Unit.Unit = q.Unit;
            frame.Views.ExcenterView.Unit.Prefix = q.Prefix;
            break;
          default:
            if (Logging) {
              LogDebug ("SetCylPlotViewBar", "Invalid View Id: " + id);
            }
            break;
        }
      }
    }

    /// <summary>
    /// Resolves font, color and text style once, then assigns them to the container (id 0) or a
    /// single view (ids 1 to 4).
    /// </summary>
    public void SetCylPlotViewTextAtt (string path, int id, string font, float fsz, string col, string style) {

      if (Logging) {
        LogDebug ("SetCylPlotViewTextAtt", FormatPath (path) + ", id=" + id + ", font=" + font + " (" + Format (fsz) + "), col=" + col + ", style=" + style);
      }

      CylPlotFrame frame = GetFrame (path) as CylPlotFrame;
      if (frame != null) {

        UpdateAlias (path, frame);
        // The font is looked up from a name and a size, and the style string is parsed by
        // TextAttrib.
        Font fnt = GetFont (font, fsz);
        Color color = GetColor (col);
        TextStyle tStyle = TextAttrib.ParseTextStyle (style);
        switch (id) {
          case 0:
            frame.Views.Font = fnt;
            frame.Views.TextColor = color;
            frame.Views.TextStyle = tStyle;
            break;
          case 1:
            frame.Views.ProjectView.Font = fnt;
            frame.Views.ProjectView.TextColor = color;
            frame.Views.ProjectView.TextStyle = tStyle;
            break;
          case 2:
            frame.Views.MainAxisView.Font = fnt;
            frame.Views.MainAxisView.TextColor = color;
            frame.Views.MainAxisView.TextStyle = tStyle;
            break;
          case 3:
            frame.Views.ExcenterView.Font = fnt;
            frame.Views.ExcenterView.TextColor = color;
            frame.Views.ExcenterView.TextStyle = tStyle;
            break;
          case 4:
            frame.Views.BasisView.Font = fnt;
            frame.Views.BasisView.TextColor = color;
            frame.Views.BasisView.TextStyle = tStyle;
            break;
          default:
            if (Logging) {
              LogDebug ("SetCylPlotViewTextAtt", "Invalid View Id: " + id);
            }
            break;
        }
      }
    }

    /// <summary>
    /// Axis settings differ per view: only ProjectView takes length and position, only ProjectView
    /// and BasisView take the axis set, and the measuring views take only a pen.
    /// </summary>
    public void SetCylPlotViewAxisAtt (string path, int id, string axes, string axPen, float axLen, IPoint3D axPos) {

      if (Logging) {
        LogDebug ("SetCylPlotViewAxisAtt", FormatPath (path) + ", id=" + id + ", axes=" + axes + ", pen=" + axPen + ", len=" + Format (axLen) + ", pos=" + axPos);
      }

      CylPlotFrame frame = GetFrame (path) as CylPlotFrame;
      if (frame != null) {

        UpdateAlias (path, frame);
        // XYZ is the fallback when the axis-set name does not parse; the name is matched without
        // regard to case.
        AxisSet3D axSet = AxisSet3D.XYZ;
        try {
          axSet = (AxisSet3D) Enum.Parse (typeof (AxisSet3D), axes, true);
        }
        catch (Exception) {
          LogDebug ("SetCylPlotViewAxisAtt", "Ignore Invalid AxisSet: " + axes);
        }
        Pen p = GetPen (axPen);
        switch (id) {
          // Id 0 puts the pen on the container rather than on each view, while the axis set,
          // length and position still go straight to the views.
          case 0:
            frame.Views.AxisPen = p;
            frame.Views.ProjectView.Axes = axSet;
            frame.Views.ProjectView.AxesLength = axLen;
            frame.Views.ProjectView.AxesPosition = axPos;
            frame.Views.BasisView.Axes = axSet;
            break;
          case 1:
            frame.Views.ProjectView.Axes = axSet;
            frame.Views.ProjectView.AxisPen = p;
            frame.Views.ProjectView.AxesLength = axLen;
            frame.Views.ProjectView.AxesPosition = axPos;
            break;
          case 2:
            frame.Views.MainAxisView.AxisPen = p;
            break;
          case 3:
            frame.Views.ExcenterView.AxisPen = p;
            break;
          case 4:
            frame.Views.BasisView.AxisPen = p;
            frame.Views.BasisView.Axes = axSet;
            break;
          default:
            if (Logging) {
              LogDebug ("SetCylPlotViewAxisAtt", "Invalid View Id: " + id);
            }
            break;
        }
      }
    }

    /// <summary>
    /// Arrow settings exist only for ProjectView and BasisView, so ids 2 and 3 are logged as
    /// invalid; ArrowGrid applies to ProjectView alone.
    /// </summary>
    public void SetCylPlotViewArrowAtt (string path, int id, float arrLen, int arrGrid) {

      if (Logging) {
        LogDebug ("SetCylPlotViewArrowAtt", FormatPath (path) + ", id=" + id + ", len=" + Format (arrLen) + ", grid=" + arrGrid);
      }

      CylPlotFrame frame = GetFrame (path) as CylPlotFrame;
      if (frame != null) {

        UpdateAlias (path, frame);
        switch (id) {
          case 0:
            frame.Views.ProjectView.ArrowLength = arrLen;
            frame.Views.ProjectView.ArrowGrid = arrGrid;
            frame.Views.BasisView.ArrowLength = arrLen;
            break;
          case 1:
            frame.Views.ProjectView.ArrowLength = arrLen;
            frame.Views.ProjectView.ArrowGrid = arrGrid;
            break;
          case 4:
            frame.Views.BasisView.ArrowLength = arrLen;
            break;
          default:
            if (Logging) {
              LogDebug ("SetCylPlotViewArrowAtt", "Invalid View Id: " + id);
            }
            break;
        }
      }
    }

    /// <summary>
    /// Bar and label alignment, label offset and fraction digits apply only to MainAxisView and
    /// ExcenterView (ids 2 and 3, or both with 0).
    /// </summary>
    public void SetCylPlotViewLabelAtt (string path, int id, int barAln, int labAln, float labOffs, int digits) {

      if (Logging) {
        // The log casts the raw ints to HorAlign, so undefined values show up as plain numbers.
        LogDebug ("SetCylPlotViewLabelAtt", FormatPath (path) + ", id=" + id + ", barAln=" + (HorAlign) barAln + ", labAln=" + (HorAlign) labAln + ", labOffs=" + Format (labOffs) + ", digits=" + digits);
      }

      CylPlotFrame frame = GetFrame (path) as CylPlotFrame;
      if (frame != null) {

        UpdateAlias (path, frame);
        switch (id) {
          case 0:
            // The ints are cast to HorAlign with no range check, so an undefined value is stored
            // as is.
            frame.Views.MainAxisView.BarAlign = (HorAlign) barAln;
            frame.Views.MainAxisView.LabelOffset = labOffs;
            frame.Views.MainAxisView.LabelAlign = (HorAlign) labAln;
            frame.Views.MainAxisView.FractDigits = digits;	
            frame.Views.ExcenterView.BarAlign = (HorAlign) barAln;
            frame.Views.ExcenterView.LabelOffset = labOffs;
            frame.Views.ExcenterView.LabelAlign = (HorAlign) labAln;
            frame.Views.ExcenterView.FractDigits = digits;
            break;
          case 2:
            frame.Views.MainAxisView.BarAlign = (HorAlign) barAln;
            frame.Views.MainAxisView.LabelOffset = labOffs;
            frame.Views.MainAxisView.LabelAlign = (HorAlign) labAln;
            frame.Views.MainAxisView.FractDigits = digits;	
            break;
          case 3:
            frame.Views.ExcenterView.BarAlign = (HorAlign) barAln;
            frame.Views.ExcenterView.LabelOffset = labOffs;
            frame.Views.ExcenterView.LabelAlign = (HorAlign) labAln;
            frame.Views.ExcenterView.FractDigits = digits;
            break;
          default:
            if (Logging) {
              LogDebug ("SetCylPlotViewLabelAtt", "Invalid View Id: " + id);
            }
            break;
        }
      }
    }

    /// <summary>
    /// Takes no id: the deviation pen, the draw styles parsed by ExcenterView.Parse, and the dot
    /// size always go to ExcenterView.
    /// </summary>
    public void SetCylPlotViewExcAtt (string path, string excPen, string excDrawStyles, float dotSize) {

      if (Logging) {
        LogDebug ("SetCylPlotViewExcAtt", FormatPath (path) + ", pen=" + excPen + ", styles=" + excDrawStyles + ", dotSize=" + Format (dotSize));
      }

      CylPlotFrame frame = GetFrame (path) as CylPlotFrame;
      if (frame != null) {

        UpdateAlias (path, frame);
        frame.Views.ExcenterView.DevPen = GetPen (excPen);
        frame.Views.ExcenterView.DrawStyles = ExcenterView.Parse (excDrawStyles);
        frame.Views.ExcenterView.DotSize = dotSize;
      }
    }

    /// <summary>
    /// Mixes three scopes: grid resolution and interpolation mode go to the frame, curve and fill
    /// style plus deviation scaling go to ProjectView, and the six pens and Centered go to settings
    /// shared by the whole Views container.
    /// </summary>
    public void SetCylPlotViewProjAtt (string path, int grid, InterpolationMode mode, CurveStyle3D draw, 
                                       FillStyle3D fill, string origins, string edges, string curve,
                                       string dev, string peak, string tol, bool centered, bool useDev, float posDev) {

      if (Logging) {
        LogDebug ("SetCylPlotViewProjAtt", FormatPath(path) + ", grid=" + grid + ", ipol=" + mode + ", draw=" + draw + ", fill=" + fill + ", origins=" + origins + ", edges=" + 
                  edges + ", curve=" + curve + ", dev=" + dev + ", peak=" + peak + ", tol=" + tol + ", centered=" + centered + ", useDev=" + useDev + ", posDev=" + Format (posDev));
      }

      CylPlotFrame frame = GetFrame (path) as CylPlotFrame;
      if (frame != null) {

        UpdateAlias (path, frame);
        // SetGrid receives the grid count and interpolation mode together, so both are applied in
        // a single call.
        frame.SetGrid (grid, mode);
        frame.Views.ProjectView.CurveStyle = draw;
        frame.Views.ProjectView.FillStyle = fill;
        frame.Views.ProjectView.UseDevForScaling = useDev;
        frame.Views.ProjectView.PosDeviation = posDev;
        frame.Views.Attributes.OriginPen = GetPen (origins);
        frame.Views.Attributes.EdgePen = GetPen (edges);
        frame.Views.Attributes.CurvePen = GetPen (curve);
        frame.Views.Attributes.DeviationPen = GetPen (dev);
        frame.Views.Attributes.PeakPen = GetPen (peak);
        frame.Views.Attributes.TolerancePen = GetPen (tol);
        frame.Views.Centered = centered;
      }
    }

    /// <summary>
    /// Sets the three fill colors and the light direction, given as latitude and longitude, that
    /// are shared by all views of the frame.
    /// </summary>
    public void SetCylPlotViewDrawAtt (string path, string basec, string bright, string dark, float lightLat, float lightLon) {

      if (Logging) {
        LogDebug ("SetCylPlotViewDrawAtt", FormatPath (path) + ", base=" + basec + ", bright=" + bright + ", dark=" + dark + ", light=(" + Format (lightLat) + ";" + Format (lightLon) + ")");
      }

      CylPlotFrame frame = GetFrame (path) as CylPlotFrame;
      if (frame != null) {

        UpdateAlias (path, frame);
        frame.Views.Attributes.FillColors.Base = GetColor (basec);
        frame.Views.Attributes.FillColors.Bright = GetColor (bright);
        frame.Views.Attributes.FillColors.Dark = GetColor (dark);
        frame.Views.Attributes.LightSource.Lat = lightLat;
        frame.Views.Attributes.LightSource.Lon = lightLon;
      }
    }

    /// <summary>
    /// Creates the plot at (x, y) and replaces any plot already there. The transform must contain
    /// exactly six values; otherwise the call only logs and returns.
    /// </summary>
    public void AddCylPlot (string path, float x, float y, float diameter, float tolLow, float tolUp, double[] transform) {

      if (Logging) {
        LogDebug ("AddCylPlot", FormatPlot (path, x, y) + ", dia=" + Format (diameter) + ", tol=(" + Format (tolLow) + ".." + Format (tolUp) + "), transf=" + transform);
      }

      CylPlotFrame frame = GetFrame (path) as CylPlotFrame;
      if (frame != null && transform != null && transform.Length == 6) {

        // The Plots indexer finds an existing plot by position; removing it first keeps at most
        // one plot per coordinate pair.
        CylPlot plot = frame.Plots[x, y] as CylPlot;
        if (plot != null) {
          frame.Plots.Remove (plot);
        }

        // The replacement is a fresh object, so nothing is copied over from the plot it replaces;
        // curves and curve settings must be added again.
        plot = new CylPlot ();
        plot.X = x;
        plot.Y = y;
        plot.Diameter = diameter;
        plot.Transform = Transform3D.CreateFromEuler (transform);
        plot.Tolerance.Set (tolLow, tolUp);
        frame.Plots.Add (plot);
        // Here the alias is registered with the new plot instead of the frame.
        UpdateAlias (path, plot);
      }
    }

    /// <summary>
    /// Adds or replaces the named curve on the plot at (x, y), which AddCylPlot must have created
    /// first. As with plots, the transform must contain exactly six values.
    /// </summary>
    public void AddCylPlotCurve (string path, float x, float y, string crv, double[] transform, IEnumerable points) {

      if (Logging) {
        LogDebug ("AddCylPlotCurve", FormatPlot (path, x, y) + ", crv=" + crv + ", transf=" + transform);
      }

      CylPlotFrame frame = GetFrame (path) as CylPlotFrame;
      if (frame != null && transform != null && transform.Length == 6) {

        // get/create the Curve 
        CylPlot plot = frame.Plots[x, y] as CylPlot;
        if (plot != null) {

          // A curve with the same name is removed so that Add can insert the new one under that
          // name.
          PlotCurve3D curve = plot.Curves [crv];
          if (curve != null) {
            plot.Curves.Remove (crv);
          }

          curve = new PlotCurve3D ();
          curve.Transform	= Transform3D.CreateFromEuler (transform);
          plot.Curves.Add (crv, curve);

          if (points != null) {
            // Each element is cast to PlotPoint by the foreach, so an element of another type
            // throws InvalidCastException partway through the list.
            foreach (PlotPoint p in points) {
              curve.Points.Add (p);
            }
            // When points are supplied the curve is marked closed and then converted from polar to
            // linear coordinates; with null points it stays empty and neither step runs.
            curve.Points.Closed	= true;
            curve.ConvertPolarToLinear ();
          }
          // The curve, not the plot, is registered as the alias, and only when the plot was found.
          UpdateAlias (path, curve);
        }
        else if (Logging) {
          LogDebug ("SetCylPlotCurve", "Error: Plot[" + Format (x) + ";" + Format (y) + "] not found!");
        }
      }
    }

    /// <summary>
    /// Sets pens, peak length and closed state on an existing curve; it must run after
    /// AddCylPlotCurve, and its closed flag overrides the true that AddCylPlotCurve set.
    /// </summary>
    public void SetCylPlotCurveAtt (string path, float x, float y, string crv, string crvPen, string devPen,
                                                string peakPen, float peakLen, bool closed) {

      if (Logging) {
        LogDebug ("SetCylPlotAtt", FormatPlot (path, x, y) + ", crv=" + crv + ", crvPen=" + crvPen + ", devPen=" + devPen + ", peakPen=" + peakPen + ", peakLen=" + Format (peakLen));
      }

      CylPlotFrame frame = GetFrame (path) as CylPlotFrame;
      if (frame != null) {

        CylPlot plot = frame.Plots[x, y] as CylPlot;
        if (plot != null) {

          PlotCurve3D curve = plot.Curves [crv];
          if (curve != null) {
            curve.CurvePen     = GetPen (crvPen);
            curve.DeviationPen = GetPen (devPen);
            curve.PeakPen      = GetPen (peakPen);
            curve.PeakLen      = peakLen;
            curve.Points.Closed = closed;
            UpdateAlias (path, curve);
          }
          else if (Logging) {
            LogDebug ("SetCylPlotCurveAtt", "Error: Curve '" + crv + "' not found!");
          }
        }
        else if (Logging) {
          LogDebug ("SetCylPlotCurveAtt", "Error: Plot[" + Format (x) + ";" + Format (y) + "] not found!");
        }
      }
    }

    /// <summary>
    /// Casts the int straight to the curve sort order with no range check; the log shows both the
    /// number and the enum name.
    /// </summary>
    public void SetCylPlotSortOrder (string path, float x, float y, int order) {

      if (Logging) {
        LogDebug ("SetCylPlotSortOrder", FormatPlot (path, x, y) + ", order= #" + order + " - " + (PlotCurves3D.SortOrder) order);
      }

      CylPlotFrame frame = GetFrame (path) as CylPlotFrame;
      if (frame != null) {

        CylPlot plot = frame.Plots[x, y] as CylPlot;
        if (plot != null) {
          plot.Curves.Order = (PlotCurves3D.SortOrder) order;
          UpdateAlias (path, plot);
        }
        else if (Logging) {
          LogDebug ("SetCylPlotCurveAtt", "Error: Plot[" + Format (x) + ";" + Format (y) + "] not found!");
        }
      }
    }
  }
}
