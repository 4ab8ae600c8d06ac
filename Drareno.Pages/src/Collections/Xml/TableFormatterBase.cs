/*
 * Writes table cells to XML and reads them back, together with each column's and row's own
 * settings. FormatItem adds one Item element per cell, tagged with Row and Col attributes. Cells
 * in row 0 also carry their column's width and ColAttribs, and cells in column 0 carry their row's
 * height and RowAttribs, so each column and row is stored once; ParseItem applies the same rule
 * when reading. Optional settings are written only when they differ from the default, and parsing
 * leaves a property unchanged when its element is absent.
 */
using System.Xml;
using System.Drawing;
using System.Resources;
using Drareno.Alias;
using Drareno.Util;
using Drareno.Drawing;
using Drareno.Drawing.Xml;
using Drareno.Drawing.Design;
using Drareno.Xml;


namespace Drareno.Collections.Xml
{
	public abstract class TableFormatterBase: FullAlignFormatter
	{
		//---------------------------------------------
		// F O R M A T  M E T H O D S
		//---------------------------------------------
		protected void FormatColumn(XmlDocument doc, XmlElement last, Column col)
		{
			// Width goes on the cell's own element, not inside ColAttribs, so ParseColumn reads it
			// from the item before looking for ColAttribs.
			last.SetAttribute("Width", XmlUtil.FromFloat(col.Width));
			XmlElement colElement = doc.CreateElement("ColAttribs");
			IAlias colAlias = col;
			// A null or empty key writes no attribute; ParseColumn then leaves the column's
			// existing key in place.
			if (colAlias.AliasKey != null && colAlias.AliasKey.Length > 0)
			{
				colElement.SetAttribute("AliasKey", colAlias.AliasKey);
			}
			FormatAlignable(doc, colElement, col);
			PenBrushFormatter.FormatPen(doc, colElement, "HorBorderPen", col.HorBorderPen);
			PenBrushFormatter.FormatPen(doc, colElement, "VertBorderPen", col.VertBorderPen);
			PenBrushFormatter.FormatBrush(doc, colElement, "Brush", col.Brush);
			// Default values are skipped; on parse a missing element leaves whatever value the
			// column already holds.
			if (col.Orientation != ItemOrient.None)
			{
				XmlFormatter.Append(doc, colElement, "Orientation", col.Orientation);
			}
			if (col.ColorTable != null && !col.ColorTable.IsEmpty)
			{
				XmlFormatter.Append(doc, colElement, "ColorTable", col.ColorTable);
			}
			if (col.TolScaleMode != TolScaleMode.None)
			{
				XmlFormatter.Append(doc, colElement, "ScaleMode", col.TolScaleMode);
			}
			// ColAttribs is attached only after all its children are filled in, as the last child
			// of the cell element.
			last.AppendChild(colElement);
		}
		//---------------------------------------------
		protected void FormatRow(XmlDocument doc, XmlElement last, Row row)
		{
			// Height sits on the cell element, matching where ParseRow reads it.
			last.SetAttribute("Height", XmlUtil.FromFloat(row.Height));
			XmlElement rowElement = doc.CreateElement("RowAttribs");
			IAlias rowAlias = row;
			if (rowAlias.AliasKey != null && rowAlias.AliasKey.Length > 0)
			{
				rowElement.SetAttribute("AliasKey", rowAlias.AliasKey);
			}
			FormatAlignable(doc, rowElement, row);
			PenBrushFormatter.FormatPen(doc, rowElement, "HorBorderPen", row.HorBorderPen);
			PenBrushFormatter.FormatPen(doc, rowElement, "VertBorderPen", row.VertBorderPen);
			PenBrushFormatter.FormatBrush(doc, rowElement, "Brush", row.Brush);
			if (row.Orientation != ItemOrient.None)
			{
				XmlFormatter.Append(doc, rowElement, "Orientation", row.Orientation);
			}
			if (row.ColorTable != null && !row.ColorTable.IsEmpty)
			{
				XmlFormatter.Append(doc, rowElement, "ColorTable", row.ColorTable);
			}
			if (row.TolScaleMode != TolScaleMode.None)
			{
				XmlFormatter.Append(doc, rowElement, "ScaleMode", row.TolScaleMode);
			}
			last.AppendChild(rowElement);
		}
		//---------------------------------------------
		protected void FormatItem(XmlDocument doc, XmlElement items, Table table, int i, int j)
		{
			// The element added for the cell is fetched back as LastChild, so it can receive the
			// coordinate attributes below.
			XmlFormatter.Append(doc, items, "Item", table[i][j]);
			XmlElement item = (XmlElement)items.LastChild;
			item.SetAttribute("Row", i.ToString());
			item.SetAttribute("Col", j.ToString());
			// Example in a 3x2 table: cell (0,1) also stores column 1, cell (2,0) stores row 2,
			// and cell (0,0) stores both column 0 and row 0.
			if (i == 0)
			{
				FormatColumn(doc, item, table.GetColumn(j));
			} 
			if (j == 0)
			{
				FormatRow(doc, item, table.GetRow(i));
			}
		}

		//---------------------------------------------
		// P A R S E   M E T H O D S
		//---------------------------------------------
		protected void ParseColumn(XmlElement item, Column col)
		{
			col.Width = XmlUtil.ToFloat(item.GetAttribute("Width"));
			XmlElement colAttribs = item["ColAttribs"];
			if (colAttribs != null)
			{
				// GetAttribute returns an empty string when the attribute is missing, so the
				// length check covers an absent key.
				string colAliasKey = colAttribs.GetAttribute("AliasKey"); 
				if (colAliasKey != null && colAliasKey.Length > 0)
				{
					((IAlias)col).AliasKey = colAliasKey;
				}

				ParseAlignable(colAttribs, col);
				// An inline pen is extracted and then replaced by the instance that _pens.Get
				// returns for it.
				XmlElement e = colAttribs["VertBorderPen"];
				if (e != null)
				{
					col.VertBorderPen = (Pen)XmlFormatter.Extract(e, typeof(Pen));
					col.VertBorderPen = PenBrushFormatter._pens.Get(col.VertBorderPen);
				}
				// The reference element is read after the inline one, so if both are present the
				// referenced pen wins.
				XmlElement refElem = colAttribs["VertBorderPenRef"];
				if (refElem != null)
				{
					col.VertBorderPen = PenBrushFormatter.ExtractPenRef(refElem);
				}
				e = colAttribs["HorBorderPen"];
				if (e != null)
				{
					col.HorBorderPen = (Pen)XmlFormatter.Extract(e, typeof(Pen));
					col.HorBorderPen = PenBrushFormatter._pens.Get(col.HorBorderPen);
				}
				refElem = colAttribs["HorBorderPenRef"];
				if (refElem != null)
				{
					col.HorBorderPen = PenBrushFormatter.ExtractPenRef(refElem);
				}
				// Brushes go through BrushContainer.Instance rather than the pen container, with
				// the same inline-then-reference order.
				e = colAttribs["Brush"];
				if (e != null)
				{
					col.Brush = (Brush)XmlFormatter.Extract(e, typeof(Brush));
					col.Brush = BrushContainer.Instance.Get(col.Brush);
				}
				refElem = colAttribs["BrushRef"];
				if (refElem != null)
				{
					col.Brush = PenBrushFormatter.ExtractBrushRef(refElem);
				}
				XmlElement colOrient = colAttribs["Orientation"];
				if (colOrient != null)
				{
					col.Orientation = (ItemOrient)XmlFormatter.Extract(colOrient, typeof(ItemOrient));
				}
				XmlElement colored = colAttribs["ColorTable"];
				if (colored != null)
				{
					col.ColorTable = (ColorTable)XmlFormatter.Extract(colored, typeof(ColorTable));
				}
				XmlElement colTolScale = colAttribs["ScaleMode"];
				if (colTolScale != null)
				{
					col.TolScaleMode = (TolScaleMode)XmlFormatter.Extract(colTolScale, typeof(TolScaleMode));
				}

			}
		}
		//---------------------------------------------
		protected void ParseRow(XmlElement item, Row row)
		{
			// Mirrors ParseColumn with Height and RowAttribs; the same rule applies that a
			// reference element overrides an inline pen or brush.
			row.Height = XmlUtil.ToFloat(item.GetAttribute("Height"));
			XmlElement rowAttribs = item["RowAttribs"];
			if (rowAttribs != null)
			{
				string rowAliasKey = rowAttribs.GetAttribute("AliasKey"); 
				if (rowAliasKey != null && rowAliasKey.Length > 0)
				{
					((IAlias)row).AliasKey = rowAliasKey;
				}

				ParseAlignable(rowAttribs, row);
				XmlElement e = rowAttribs["VertBorderPen"];
				if (e != null)
				{
					row.VertBorderPen = (Pen)XmlFormatter.Extract(e, typeof(Pen));
					row.VertBorderPen = PenBrushFormatter._pens.Get(row.VertBorderPen);
				}
				// Read second, so a VertBorderPenRef takes precedence over an inline
				// VertBorderPen.
				XmlElement refElem = rowAttribs["VertBorderPenRef"];
				if (refElem != null)
				{
					row.VertBorderPen = PenBrushFormatter.ExtractPenRef(refElem);
				}
				e = rowAttribs["HorBorderPen"];
				if (e != null)
				{
					row.HorBorderPen = (Pen)XmlFormatter.Extract(e, typeof(Pen));
					row.HorBorderPen = PenBrushFormatter._pens.Get(row.HorBorderPen);
				}
				refElem = rowAttribs["HorBorderPenRef"];
				if (refElem != null)
				{
					row.HorBorderPen = PenBrushFormatter.ExtractPenRef(refElem);
				}
				e = rowAttribs["Brush"];
				if (e != null)
				{
					row.Brush = (Brush)XmlFormatter.Extract(e, typeof(Brush));
					row.Brush = BrushContainer.Instance.Get(row.Brush);
				}
				refElem = rowAttribs["BrushRef"];
				if (refElem != null)
				{
					row.Brush = PenBrushFormatter.ExtractBrushRef(refElem);
				}
				XmlElement colOrient = rowAttribs["Orientation"];
				if (colOrient != null)
				{
					row.Orientation = (ItemOrient)XmlFormatter.Extract(colOrient, typeof(ItemOrient));
				}
				XmlElement colored = rowAttribs["ColorTable"];
				if (colored != null)
				{
					row.ColorTable = (ColorTable)XmlFormatter.Extract(colored, typeof(ColorTable));
				}
				XmlElement colTolScale = rowAttribs["ScaleMode"];
				if (colTolScale != null)
				{
					row.TolScaleMode = (TolScaleMode)XmlFormatter.Extract(colTolScale, typeof(TolScaleMode));
				}

			}
		}
		//---------------------------------------------
		protected void ParseItem(XmlElement item, Table result)
		{
			// The coordinates come from the Row and Col attributes that FormatItem writes.
			int row = XmlUtil.ToInt(item.GetAttribute("Row"));
			int col = XmlUtil.ToInt(item.GetAttribute("Col"));
			TableItem t = (TableItem)XmlFormatter.Extract(item, typeof(TableItem));
			// The item gets its table and position before it is stored in the cell.
			t.SetContext(result, row, col);
			result[row][col] = t;
			// Same rule as FormatItem: only row 0 cells restore column settings and only column 0
			// cells restore row settings.
			if (row == 0)
			{
				ParseColumn(item, result.GetColumn(col));
			}
			if (col == 0)
			{
				ParseRow(item, result.GetRow(row));
			}
		}
	}
}
