/*
 * Exposes path-addressed commands that create, select, delete and configure frames in a frame
 * tree. Each command first logs the request when Logging is on, then resolves its target with
 * GetFrame or GetParentFrame. A target that does not resolve makes the command return without
 * changing anything, and only UseFrame warns about it. After a change, every command except
 * RemoveFrame passes the path and the touched frame to UpdateAlias. The Dfn methods all go through
 * CreateFrame, each with a concrete frame class.
 */
using System;
using System.Drawing;
using System.Reflection;
using Drareno.Drawing;
using Drareno.Pages;
using Drareno.Services;
using Drareno.Services.Common;
using Drareno.Util;

namespace Drareno.Plotting.Model
{
	/// <summary>
	/// Base for the plotting command handlers; PlotHandler adds the plot-level commands on top of
	/// these frame commands.
	/// </summary>
	public abstract class FrameHandler : ShapeHandler
	{
		/// <summary>
		/// Constructor signature that CreateFrame looks for: a frame class needs a public
		/// constructor taking one string, and that string receives the new frame's name.
		/// </summary>
		private static readonly Type[] CTOR_PARAM = new Type[] { typeof(string) };

		// Use existing frame by name
		public void UseFrame(string path)
		{
			// Changes nothing on the frame; it only hands an existing frame to UpdateAlias, and
			// logs a warning instead when the path does not resolve.
			if (Logging) LogDebug("UseFrame", FormatPath(path));
			IFrame f = GetFrame(path);
			if (f != null) UpdateAlias(path, f);
			else Logger.LogWarning(this, "UseFrame", "Frame not found: " + path);
		}

		// Create frame of the given class, if path does not exist
		protected void CreateFrame(string path, Type type)
		{
			if (Logging) LogDebug("CreateFrame", FormatPath(path) + ", type=" + type);
			string name;
			// GetParentFrame yields the containing frame and, through name, the name the new frame
			// gets inside it; without a parent the call returns quietly.
			IFrame parent = GetParentFrame(path, out name);
			if (parent == null) return;

			// An existing child with that name is left untouched, so creating the same path twice
			// keeps the first frame and its settings and only logs a warning.
			IFrame f = parent.FindFrame(name);
			if (f == null) 
			{
				ConstructorInfo ci = type.GetConstructor(CTOR_PARAM);
				if (ci == null) 
				{
					Logger.LogWarning(this, "CreateFrame", "Missing Constructor!");
					return;
				}
				// The cast throws InvalidCastException if type does not implement IFrame.
				f = (IFrame)ci.Invoke(new object[] {name});
				// New frames start with a plain rectangular border, which SetBorder can later
				// change.
				f.BorderStyle = Drareno.Drawing.BorderStyle.Rectangle;
				f.BorderMode = BorderMode.Border;
				parent.Shapes.Add(f);
				UpdateAlias(path, f);
			}
			else
			{
				Logger.LogWarning(this, "CreateFrame", "Frame of name '" + name + "' already exists - command ignored.");
			}
		}



		// Define new frame field
		public void DfnFrame(string path)
		{
			// Generic frame; the other Dfn methods differ only in the frame class passed to
			// CreateFrame.
			CreateFrame(path, typeof(Frame));			
		}

		// Delete frame
		public void RemoveFrame(string path) 
		{
			if (Logging) LogDebug("RemoveFrame", FormatPath(path));
			IFrame f = GetFrame(path);
			// A frame without a Parent is not removed, and no alias update follows a removal.
			if ((f != null) && (f.Parent != null))
			{
				f.Parent.Shapes.Remove(f);
			}
		}

		// Table
		public void DfnTable(string path) 
		{
			CreateFrame(path, typeof(TableFrame));
		}

		// Field with L2 plot
		public void DfnLinearPlotFld(string path) 
		{
			CreateFrame(path, typeof(LinearPlotFrame));
		}

		// Field for polar diagram
		public void DfnPolarPlotFld(string path) 
		{
			CreateFrame(path, typeof(PolarPlotFrame));
		}

		// Field with cylindrical diagram
		public void DfnCylPlotFld(string path) 
		{
			CreateFrame(path, typeof(CylPlotFrame));
		}

		// Setting field attributes

		// set clipping(frame)
		public void SetClip(string path, bool clip) 
		{
			if (Logging) LogDebug("SetClip", FormatPath(path) + ", clip=" + clip);
			IFrame f = GetFrame(path);
			if (f != null) 
			{
				f.Clip = clip;
				UpdateAlias(path, f);
			}
		}

		// Frame with borders
		public void SetBorder(string path, string pen, string style, float rad) 
		{
			if (Logging) LogDebug("SetBorder", FormatPath(path) + ", pen=" + pen + 
				", style=" + style + ", rad=" + Format((double)rad));
			IFrame f = GetFrame(path);
			if (f == null) return;
			UpdateAlias(path, f);
			Pen p = GetPen(pen);
			// A null or unknown style still resolves the frame, updates the alias and resolves the
			// pen, but changes no attribute.
			if (style == null) style = "";
			// Style names match case-insensitively through ToUpper. ALL sets the outer border and,
			// for table frames, every inner table pen as well.
			if (style.ToUpper() == "ALL")
			{
				f.BorderStyle = BorderStyle.Rectangle;
				f.Pen         = p;
				f.BorderMode  = BorderMode.ClearBorder;
				f.BorderRadius = rad;
				if (f is ITableFrame) 
					((ITableFrame)f).Table.BorderPens = p;
			}
			else
		    if (style.ToUpper() == "BOX")
			{
				// BorderMode is chosen from the pen the frame had before this call, so this line
				// must stay ahead of the Pen assignment: a frame with no pen yet gets Border, one
				// that already had a pen gets ClearBorder.
				f.BorderMode = ((f.Pen == null) ? BorderMode.Border : BorderMode.ClearBorder);
				f.Pen        = p;
				f.BorderRadius = rad;
			}
			else
		    if (style.ToUpper() == "OBOX")
			{
				// Same rule as BOX, except that a frame with no previous pen gets Fill instead of
				// Border.
				f.BorderMode = ((f.Pen == null) ? BorderMode.Fill : BorderMode.ClearBorder);
				f.Pen        = p;
				f.BorderRadius = rad;
			}
			else
			if ((style.ToUpper() == "HORIZONTAL") || (style.ToUpper() == "HOR") || (style.ToUpper() == "X") )
			{
				// HOR/X and VERT/Y only change the inner table lines; frames that are not
				// ITableFrame ignore them.
				if (f is ITableFrame) 
					((ITableFrame)f).Table.HorBorderPen = p;
			}
			else
			if ((style.ToUpper() == "VERTICAL") || (style.ToUpper() == "VERT") || (style.ToUpper() == "Y") )
			{
				if (f is ITableFrame) 
					((ITableFrame)f).Table.VertBorderPen = p;
			}		
		}

		// Frame with shadow-fade
		public void SetShadow(string path, float offset) 
		{
			if (Logging) LogDebug("SetShadow", FormatPath(path) + ", offset=" + Format((double)offset));
			IFrame f = GetFrame(path);			
			if (f != null)
			{
				f.ShadowOffset = offset;
				UpdateAlias(path, f);
			}
		}

		// Frame with background
		public void SetBackground(string path, string brush) 
		{
			if (Logging) LogDebug("SetBackground", FormatPath(path) + ", brush=" + brush);
			IFrame f = GetFrame(path);			
			if (f != null)
			{
				// The result of GetBrush is assigned as is, with no empty-string skip like the one
				// in SetTextFldProp.
				f.Brush = GetBrush(brush);
				UpdateAlias(path, f);
			}
		}

		// Frame rectangle
		public void SetBox(string path, float x, float y, float w, float h, float phi) 
		{
			if (Logging) LogDebug("SetBox", FormatPath(path) + ", " + new RectF(x, y, w, h, phi));
			IFrame f = GetFrame(path);			
			if (f != null) 
			{
				f.Set(x, y, w, h, phi);
				UpdateAlias(path, f);
			}
		}

		// Frame padding
		public void SetPadd(string path, float x, float y) 
		{
			if (Logging) LogDebug("SetPadd", FormatPath(path) + ", " + new Padding(x, y));
			IFrame f = GetFrame(path);			
			if (f != null) 
			{
				f.Padding.Set(x, y);
				UpdateAlias(path, f);
			}
		}

		// Frame spacing
		public void SetSpace(string path, float left, float right, float top, float bottom) 
		{
			if (Logging) LogDebug("SetSpace", FormatPath(path) + ", " + new Spacing(left, right, top, bottom));
			IFrame f = GetFrame(path);			
			if (f != null) 
			{
				f.Spacing.Set(left, right, top, bottom);
				UpdateAlias(path, f);
			}
		}
		
		// Frame alignment
		public void SetAlign(string path, int align) 
		{
			// The integer code is parsed into an Align before logging, so the log shows the parsed
			// value.
			Align a = AlignedAttrib.ParseAlign(align);
			if (Logging) LogDebug("SetAlign", FormatPath(path) + ", align=" + a);
			IFrame f = GetFrame(path);			
			if (f != null) 
			{
				f.Attributes.Align = a;
				UpdateAlias(path, f);
			}
		}

		// Set frame text-attributes
		public void SetTextFldProp(string path, string font, float fsz, string color, string style) 
		{
			if (Logging) LogDebug("SetTextFldProp", FormatPath(path) + ", " + FormatTextAttrib(font, fsz, color, style));
			IFrame f = GetFrame(path);			
			if (f != null) 
			{
				// An empty string leaves the matching attribute unchanged, and fsz is used only
				// together with a non-empty font. The strings must be non-null because their
				// Length is read.
				if (font.Length > 0) f.Attributes.Font = GetFont(font, fsz);
				if (color.Length > 0) f.Attributes.TextColor = GetColor(color);
				if (style.Length > 0) f.Attributes.TextStyle = TextAttrib.ParseTextStyle(style);
				UpdateAlias(path, f);
			}
		}
		
		// Set number field attributes
		public void SetNumFldProp(string path, int style, int digits, string unit) 
		{		
			// The raw code is cast before it is checked, so the log also shows negative codes; a
			// negative style, digits equal to PServiceBase.DONT_CARE or an empty unit keep the
			// frame's current value.
			NumberStyle nStyle  = (NumberStyle)style;
			Quantity unt = Quantity.ParseUnit(unit);
			if (Logging) LogDebug("SetNumFldProp", FormatPath(path) + ", " + FormatNumberAttrib(nStyle, digits, unt));
			IFrame f = GetFrame(path);			
			if (f != null) 
			{
				if (style >= 0) f.Attributes.NumberStyle  = nStyle;
				if (digits != PServiceBase.DONT_CARE) f.Attributes.FractDigits  = digits;
				if (unit.Length > 0) 
				{
					// Unit and prefix both come from the same parsed Quantity, so they are
					// replaced as a pair.
					f.Attributes.Unit         = unt.Unit;
					f.Attributes.Prefix       = unt.Prefix;
				}
				UpdateAlias(path, f);
			}
		}

		// Set image attributes
		public void SetImgFldProp(string path, int align, float scale) 
		{
			ImageAlign iAlign = (ImageAlign)align;
			if (Logging) LogDebug("SetImgFldProp", FormatPath(path) + 
				", align=" + iAlign + " (" + align + "), scale=" + Format((double)scale));
			IFrame f = GetFrame(path);
			if (f != null) 
			{
				// A negative align code or a scale of zero or below keeps the current value, so a
				// caller can change one setting and leave the other.
				if (iAlign >= 0) f.Attributes.ImageAlign = iAlign;
				if (scale > 0) f.Attributes.ImageScale  = scale;
				UpdateAlias(path, f);
			}		
		}

	}
}
