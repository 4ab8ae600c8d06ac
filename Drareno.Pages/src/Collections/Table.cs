using System;
using System.ComponentModel;

using Drareno.Util;
using Drareno.Drawing;
using Drareno.Shapes;

namespace Drareno.Collections {
	public class Table : TableBase {
		TableAutoLayout _autoLayout;
		bool _absSizes;

		public Table() {
			Init();
		}

		public Table(int rows, int cols) : base(rows, cols) {
			Init();
		}

		private void Init() {
			_autoLayout = TableAutoLayout.None;
			_absSizes = false;
		}

		/// <summary>
		/// Table sizes are in percent (false) or units (true). In the latter case you must take care 
		/// that the size of the table is not to large.
		/// </summary>
		[Category("Layout")]
		public bool AbsoluteSizes { 
			get { return _absSizes; }
			// Only an actual change fires a table event.
			set {
				if(_absSizes != value) {
					lock (this) {
						LockEventLevel();
						_absSizes = value;

						FireTableEvent();
					}
				}
			}
		}

		[Category("Layout")]
		public TableAutoLayout AutoLayout { 
			get { return _autoLayout; }
			set { 
				if(_autoLayout != value) {
					lock (this) {
						LockEventLevel();
						_autoLayout = value;

						FireTableEvent();
					}
				}
			}
		}

		/// <summary>
		/// Default row size: (100 - sum_of_rows_set_to_fixed_values)/(number of rows not set to fixed values)
		/// </summary>
		[Category("Size")]
		public float DefaultRowHeight {
			// Rows below the epsilon count as unset, and the rest are summed as fixed percentages.
			// Rows 30, 0, 0 give (100 - 30) / 2 = 35. Returns 0 when no row is unset or the fixed
			// rows already reach 100.
			get {
				int count = 0;
				float sumsize = 0;
				foreach (Drareno.Collections.Row r in Rows) {
					sumsize += r.Height;
					if (Drareno.Util.Math.LessEps(r.Height)) {
						count++;
					}
				}
				if (count <= 0 || sumsize >= 100)
					return 0f;
				return (100 - sumsize) / count;
			}
		}

		/// <summary>
		/// Default column size: (100 - sum_of_columns_set_to_fixed_values)/(number of columns not set to fixed values)
		/// </summary>
		[Category("Size")]
		public float DefaultColumnWidth {
			// Uses the same rule as DefaultRowHeight, applied to column widths.
			get {
				int count = 0;
				float sumsize = 0;
				foreach (Drareno.Collections.Column c in Columns) {
					sumsize += c.Width;
					if (Drareno.Util.Math.LessEps(c.Width)) {
						count++;
					}
				}
				if (count <= 0 || sumsize >= 100)
					return 0f;
				return (100 - sumsize) / count;
			}
		}

		/// <summary>
		/// Absolute sizes are only kept non-negative; percentages are clamped to 0..100.
		/// </summary>
		public override float NormSize(float v) {
			if(AbsoluteSizes) { 
				return System.Math.Max(v, 0); 
			} else {
				return System.Math.Min(System.Math.Max(v, 0), 100);
			}
		}

		/// <summary>
		/// AutoLayout of rows.
		/// The return value is an array of floats with the sizes of the individual rows.
		/// </summary>
		/// <param name="height"></param>
		/// <remarks>
		/// Autolayout List: The row sizes of all rows not set to fixed values are set to 
		/// (100 - sum_of_rows_set_to_fixed_values)/(number of rows not set to fixed values)
		/// </remarks>
		public override float[] AutoLayoutRows(IGraphics g, object dc, float pady, float height) {
			lock (this) {
				int rowc = RowCount;
				float size;
				float[] result = new float[rowc];

				if (rowc <= 0)
					return result;

				float defsize = DefaultRowHeight;

				// Each entry is the running end position in percent: rows 30, 0, 0 give 30, 65,
				// 100.
				switch (_autoLayout) {
					default:
						size = 0;
						for (int i = 0; i < rowc; i++) {
							float rsize;
							if (_absSizes) {
								// Absolute heights become a percent of height. In this mode unset
								// rows get no default share.
								rsize = (Rows[i].Height * 100) / height;
							} else {
								rsize = Rows[i].Height;

								if (Drareno.Util.Math.LessEps(rsize)) {
									rsize = defsize;
								}
							}
							// Ends are capped at 100, so rows past that point get zero size.
							size = System.Math.Min(size + rsize, 100);
							result[i] = size;
						}
						// The last row takes whatever remains, so the final end is 100.
						result[rowc - 1] += 100 - size;
						break;

					case Drareno.Drawing.TableAutoLayout.Design:
					case TableAutoLayout.List:
						DoListLayout(result, 0, rowc);
						break;

					case TableAutoLayout.ListIgnoreFirst:
						// With two or more rows the first gets zero size and the rest share the
						// space evenly; a single row takes all of it.
						int offs = rowc < 2 ? 0 : 1;
						DoListLayout(result, offs, rowc);
						break;
				}

				return result;
			}
		}

		private void DoListLayout(float[] result, int offs, int rowc) {
			float size = 0;
			// rowc 4 with offs 1 gives ends 0, 33.3, 66.7, 100. The final adjustment absorbs float
			// rounding.
			float rsize = 100f / (rowc - offs);

			for (int i = 0; i < offs; i++) {
				result[i] = 0;
			}

			for (int i = offs; i < rowc; i++) {
				size += rsize;
				result[i] = size;
			}
			
			result[rowc - 1] += 100 - size;
		}

		/// <summary>
		/// AutoLayout of columns.
		/// The return value is an array of floats with the sizes of the individual columns.
		/// </summary>
		/// <param name="g"></param>
		/// <param name="dc"></param>
		/// <param name="padx"></param>
		/// <param name="width"></param>
		/// <remarks>
		/// Autolayout Grid: size of all columns is 100/(number or columns)
		/// Autolayout Fill: size of all columns is [width of cells]/(size of columns width = 100)
		/// Autolayout LeftToRight: size of all columns is [width of cells]/(size of columns width = 100)
		/// </remarks>
		public override float[] AutoLayoutCols(IGraphics g, object dc, float padx, float width) {
			lock (this) {
				int colc = ColumnCount;
				float size, padsize, ratio;
				float[] result = new float[colc];

				if (colc <= 0)
					return result;

				// The default width for unset columns, used in the same way as defsize in the row
				// layout.
				padsize = DefaultColumnWidth;

				switch (AutoLayout) {
					default:
						size = 0;
						int i = 0;
						foreach (Column c in Columns) {
							float csize;
							if (_absSizes) {
								csize = (c.Width * 100) / width;
							} else {
								csize = c.Width;

								if (Drareno.Util.Math.LessEps(csize)) {
									csize = padsize;
								}
							}
							size = System.Math.Min(size + csize, 100);
							result[i++] = size;
						}
						result[colc - 1] += 100 - size;
						break;

					case TableAutoLayout.Grid:
					case TableAutoLayout.Design:
						size = 0;
						// Equal widths: 4 columns give ends 25, 50, 75, 100.
						ratio = 100.0f / colc;
						for (int i2 = 0; i2 < colc; i2++) {
							size += ratio;
							result[i2] = size;
						}
						result[colc - 1] += 100 - size;
						break;

					case TableAutoLayout.Fill:
						// After GetMiniumWidths, result is read as per-column widths and the
						// return value divides 100. Widths 10 and 30 with a return of 40 give ends
						// 25 and 100.
						ratio = 100.0f / GetMiniumWidths(g, dc, padx, result);
						size = 0;
						for (int i3 = 0; i3 < colc; i3++) {
							float col = result[i3] * ratio;
							size += col;
							result[i3] = size;
						}
						result[colc - 1] += 100 - size;
						break;

					case TableAutoLayout.LeftToRight:
						GetMiniumWidths(g, dc, padx, result);

						// Widths become a percent of width and stack left to right up to 100.
						// Width 200 with widths 50 and 60 gives 25, then 55, which the last column
						// raises to 100.
						ratio = 100.0f / width;
						size = 0;
						for (int i4 = 0; i4 < colc; i4++) {
							float wc = 0;
							if (size < 100) {
								wc = result[i4] * ratio;
								size = System.Math.Min(size + wc, 100);
							}
							result[i4] = size;
						}
						result[colc - 1] += 100 - size;
						break;
				}

				return result;
			}
		}
	}
}
