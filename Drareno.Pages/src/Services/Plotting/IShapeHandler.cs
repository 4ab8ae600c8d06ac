/*
 * Declares the two callback contracts for building plotted output, one for free shapes and one for
 * tables. Shape calls take a path plus x and y, with setters, draw methods and RemoveShape sharing
 * that leading triple. Table calls take a path, and per-cell calls add row and column indices.
 * Neither interface fixes a required call order.
 */
using System.Collections;
using Drareno.Drawing;

namespace Drareno.Services.Plotting {
	//	============================================================================

	public interface IShapeHandler {
		//	==== SETTERS ==========================================================

		void SetShapeBorder(string path, float x, float y, string pen, string style, float rad);

		/// <summary>
		/// Same path, x and y arguments as the Draw methods, with a brush name as a string rather
		/// than an object.
		/// </summary>
		void SetShapeBackground(string path, float x, float y, string brush);

		void SetShapeShadow(string path, float x, float y, float offset);

		/// <summary>
		/// Alignment is a plain int, so the accepted codes are not constrained by the signature.
		/// </summary>
		void SetShapeAlign(string path, float x, float y, int align);

		/// <summary>
		/// The flags int is opaque here, so its meaning is left to the implementation.
		/// </summary>
		void SetTextShapeProp(string path, float x, float y, string font, float fsz, string col, string style, int flags);

		/// <summary>
		/// Number formatting is an int style plus a digit count and a unit string.
		/// </summary>
		void SetNumShapeProp(string path, float x, float y, int style, int digits, string unit);

		void SetImgShapeProp(string path, float x, float y, int align, float scale);

		//	==== GEOMETRY SHAPES ==================================================

		void DrawBox(string path, string pen, float x, float y, float w, float h, float phi, float rad);

		/// <summary>
		/// Start and end markers are MarkerId values, and sz and br are passed alongside the two
		/// endpoints.
		/// </summary>
		void DrawLine(string path, string pen, float x1, float y1, float x2, float y2, MarkerId bgn, MarkerId end, float sz, string br);
		
		void DrawCircle(string path, string pen, float x, float y, float rad);
		void DrawEllipse(string path, string pen, float x, float y, float w, float h, float phi);

		/// <summary>
		/// Points arrive as a non-generic IEnumerable, so the compiler does not check the element
		/// type and the implementation must cast each item.
		/// </summary>
		void DrawPolygon(string path, string pen, float x, float y, float phi, bool closed, bool spline, IEnumerable points);

		/// <summary>
		/// Takes a single dia value rather than separate width and height, with start and end given
		/// as floats.
		/// </summary>
		void DrawArc(string path, string pen, float x, float y, float dia, float start, float end, bool closed);
	
		//	==== SPECIFIC SHAPES ==================================================

		void DrawString (string path, string text, float x, float y, float w, float h, float phi, bool merge);
		/// <summary>
		/// Takes both a display text and a separate expr string.
		/// </summary>
		void DrawExpr   (string path, string text, string expr, float x, float y, float w, float h, float phi);
		/// <summary>
		/// The number travels as a double beside its text, unlike the float coordinates.
		/// </summary>
		void DrawNumber (string path, string text, double num, float x, float y, float w, float h, float phi);

		void DrawInfoShape(string path, string text, string field,
						   float x, float y, float w, float h, float phi);

		void DrawImage(string path, string image, float x, float y, float w, float h, float phi);
		/// <summary>
		/// Counterpart to DrawImage that passes raw image bytes plus a zipped flag instead of an
		/// image name.
		/// </summary>
		void SendImage(string path, float x, float y, float w, float h, float phi, byte[] buffer, bool zipped);

		void DrawMarker(string path, string pen, string brush, MarkerId id, 
			            float x, float y, float size, float phi, bool fill);

		/// <summary>
		/// Removal uses the same path, x and y triple that the setters receive.
		/// </summary>
		void RemoveShape(string path, float x, float y);

		void DrawColorLegend (string path, float x, float y, float w, float h, int lgdFlags, float maxLabelWidth);
		/// <summary>
		/// Adds one entry with a double value, a label and two System.Drawing.Color bounds, lower
		/// and upper.
		/// </summary>
		void AddColorLegendItem(string path, float x, float y, double value, string label, 
								System.Drawing.Color lower, System.Drawing.Color upper);
	}

	//	============================================================================

	public interface ITableHandler {
		/// <summary>
		/// Takes only a path, which every other table call also takes as its first argument.
		/// </summary>
		void DfnTable(string path);

		void SetTblDim(string path, int rows, int cols);

		void SetTblLayout(string path, TableAutoLayout mode);

		void SetTblLinHeight (string path, int row, float val);
		void SetTblColWidth (string path, int col, float val);

		/// <summary>
		/// AddLinToTbl takes height before row, while AddColToTbl takes width before col.
		/// </summary>
		void AddLinToTbl (string path, float height, int row);
		void AddColToTbl (string path, float width,  int col);

		void SetTblBorder (string path, string pen, int row, int col, int mode);
		
		void SetTblAlign(string path, int row, int col, int align);
		void SetTblOrient(string path, int row, int col, int orient);

		void SetTblBackground(string path, int row, int col, string brush);
		
		/// <summary>
		/// Range is a non-generic IDictionary, so its key and value types are unchecked at compile
		/// time.
		/// </summary>
		void SetTblColors(string path, int row, int col, int mode, string min, string max, IDictionary range);

		void SetTblCellSize(string path, int row, int col, int width, int height);

		void SetTblTextProp(string path, int row, int col, string font, float fontSize, string color, string style);
		void SetTblNumProp(string path, int row, int col, int style, int digits, string unit);
		void SetTblImgProp(string path, int row, int col, int align, float scale);

		/// <summary>
		/// AddTbl*Item calls put content into the cell given by row and col, and SetTbl*Prop calls
		/// carry the matching formatting.
		/// </summary>
		void AddTblTextItem(string path, int row, int col, string text, int flags);
		void AddTblNumItem(string path, int row, int col, string text, double val, int flags);
		void AddTblExprItem(string path, int row, int col, string text, string expr, int flags);
		void AddTblImgItem(string path, int row, int col, string image);
		/// <summary>
		/// Byte-buffer counterpart of AddTblImgItem, passing bytes plus a zipped flag instead of an
		/// image name.
		/// </summary>
		void SendTblImgItem(string path, int row, int col, byte[] buffer, bool zipped);

		void AddTblMrkItem (string path, int row, int col, string marker, bool filled, string pen, string brush);
		void AddTblBorderItem (string path, int row, int col, string pen, string style, float rad, float padx, float pady);
		void AddTblFillItem (string path, int row, int col, float width);

		void AddTblInfoItem(string path, int row, int col, string text, string field, int flags);
	}
}
