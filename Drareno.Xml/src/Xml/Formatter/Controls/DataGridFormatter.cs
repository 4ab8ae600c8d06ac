/*
 * Converts a DataGrid's grid-specific properties to and from XML. Format lets the base formatter
 * write the shared element, then adds one child per grid property under it. Parse lets the base
 * formatter build the DataGrid, then walks that element's children and assigns each one whose name
 * it knows. The names given to XmlFormatter.Append in Format are the same strings the switch in
 * Parse matches, and each value is read back through XmlFormatter.Extract with the property's own
 * type.
 */
using System;
using System.Xml;
using System.Windows.Forms;

namespace Drareno.Xml.Formatter.Controls
{
	/// <summary>
	/// Writes and reads the DataGrid properties listed below. The base formatter handles the shared
	/// control properties.
	/// </summary>
	public class DataGridFormatter : ControlFormatter
	{
		/// <summary>
		/// Passes typeof(DataGrid) to the inherited SetType. The casts in Format and Parse assume
		/// the objects handled here are DataGrids.
		/// </summary>
		public DataGridFormatter()
		{
			this.SetType( typeof(DataGrid) );
		}
		/// <summary>
		/// Writes the grid properties after the base formatter has written the shared control
		/// properties, so both sets end up under one element.
		/// </summary>
		public override void Format( XmlDocument doc, XmlElement node, object obj )
		{
			// The base call must append the control's element as the node's last child. The
			// properties below are written under that element.
			base.Format(doc, node, obj);
			// This cast fails if the base leaves a non-element node last.
			XmlElement elt = (XmlElement)node.LastChild;
			// Throws InvalidCastException if obj is not a DataGrid; nothing grid-specific has been
			// written yet at that point, but the base output is already in the document.
			DataGrid dg = (DataGrid)obj;
			// Each name string must match a case label in Parse exactly. If one side is renamed
			// alone, that property is written but silently skipped when read back.
			XmlFormatter.Append( doc, elt,  "AllowNavigation", dg.AllowNavigation );
			XmlFormatter.Append( doc, elt,  "AllowSorting", dg.AllowSorting );
			XmlFormatter.Append( doc, elt,  "AlternatingBackColor", dg.AlternatingBackColor );
			XmlFormatter.Append( doc, elt,  "BackgroundColor", dg.BackgroundColor );
			XmlFormatter.Append( doc, elt,  "BorderStyle", dg.BorderStyle );
			XmlFormatter.Append( doc, elt,  "CaptionBackColor", dg.CaptionBackColor );
			XmlFormatter.Append( doc, elt,  "CaptionFont", dg.CaptionFont );
			XmlFormatter.Append( doc, elt,  "CaptionForeColor", dg.CaptionForeColor );
			XmlFormatter.Append( doc, elt,  "CaptionText", dg.CaptionText );
			XmlFormatter.Append( doc, elt,  "CaptionVisible", dg.CaptionVisible );
			XmlFormatter.Append( doc, elt,  "ColumnHeadersVisible", dg.ColumnHeadersVisible );
			// Property order here is also the order in which Parse applies them, when the document
			// keeps it.
			XmlFormatter.Append( doc, elt,  "CurrentCell", dg.CurrentCell );
			// CurrentRowIndex is written in place like the rest, but Parse only records it during
			// the loop and assigns it at the end.
			XmlFormatter.Append( doc, elt,  "CurrentRowIndex", dg.CurrentRowIndex );
			XmlFormatter.Append( doc, elt,  "DataMember", dg.DataMember );
			XmlFormatter.Append( doc, elt,  "DataSource", dg.DataSource );
			XmlFormatter.Append( doc, elt,  "FlatMode", dg.FlatMode );
			XmlFormatter.Append( doc, elt,  "GridLineColor", dg.GridLineColor );
			XmlFormatter.Append( doc, elt,  "GridLineStyle", dg.GridLineStyle );
			XmlFormatter.Append( doc, elt,  "HeaderBackColor", dg.HeaderBackColor );
			XmlFormatter.Append( doc, elt,  "HeaderFont", dg.HeaderFont );
			XmlFormatter.Append( doc, elt,  "HeaderForeColor", dg.HeaderForeColor );
			XmlFormatter.Append( doc, elt,  "LinkColor", dg.LinkColor );
			XmlFormatter.Append( doc, elt,  "LinkHoverColor", dg.LinkHoverColor );
			XmlFormatter.Append( doc, elt,  "ParentRowsBackColor", dg.ParentRowsBackColor );
			XmlFormatter.Append( doc, elt,  "ParentRowsForeColor", dg.ParentRowsForeColor );
			XmlFormatter.Append( doc, elt,  "ParentRowsLabelStyle", dg.ParentRowsLabelStyle );
			XmlFormatter.Append( doc, elt,  "ParentRowsVisible", dg.ParentRowsVisible );
			XmlFormatter.Append( doc, elt,  "PreferredColumnWidth", dg.PreferredColumnWidth );
			XmlFormatter.Append( doc, elt,  "PreferredRowHeight", dg.PreferredRowHeight );
			XmlFormatter.Append( doc, elt,  "ReadOnly", dg.ReadOnly );
			XmlFormatter.Append( doc, elt,  "RowHeadersVisible", dg.RowHeadersVisible );
			XmlFormatter.Append( doc, elt,  "RowHeaderWidth", dg.RowHeaderWidth );
			XmlFormatter.Append( doc, elt,  "SelectionBackColor", dg.SelectionBackColor );
			XmlFormatter.Append( doc, elt,  "SelectionForeColor", dg.SelectionForeColor );
		}
		/// <summary>
		/// Returns the DataGrid built by the base formatter, with every recognised child element
		/// applied on top of it.
		/// </summary>
		public override object Parse(XmlElement elt)
		{
			// The base formatter's own children sit under the same element, so the loop below also
			// visits them; they match no case here and fall through.
			DataGrid dg = (DataGrid)base.Parse( elt );
			// The current row needs a bound data source, so it is applied after the loop.
			object currentRowIndex = null;
			// Every child must be an element. A comment or text child makes this foreach cast
			// throw.
			foreach( XmlElement child in elt.ChildNodes ) {
				// Unknown names are ignored. A repeated name is applied again, so the last one
				// wins.
				switch( child.Name ) {
					case "AllowNavigation": 
						// The (bool) cast unboxes the result of Extract, so a null result throws
						// NullReferenceException and a boxed value of another type throws
						// InvalidCastException. The same holds for every value-type cast in this
						// switch.
						dg.AllowNavigation = (bool)XmlFormatter.Extract( child, typeof(bool) );
						break;
					case "AllowSorting": 
						dg.AllowSorting = (bool)XmlFormatter.Extract( child, typeof(bool) );
						break;
					case "AlternatingBackColor": 
						dg.AlternatingBackColor = (System.Drawing.Color)XmlFormatter.Extract( child, typeof(System.Drawing.Color) );
						break;
					case "BackgroundColor": 
						dg.BackgroundColor = (System.Drawing.Color)XmlFormatter.Extract( child, typeof(System.Drawing.Color) );
						break;
					case "BorderStyle": 
						dg.BorderStyle = (System.Windows.Forms.BorderStyle)XmlFormatter.Extract( child, typeof(System.Windows.Forms.BorderStyle) );
						break;
					case "CaptionBackColor": 
						dg.CaptionBackColor = (System.Drawing.Color)XmlFormatter.Extract( child, typeof(System.Drawing.Color) );
						break;
					case "CaptionFont": 
						// A reference-type cast such as this one lets a null result from Extract
						// through to the property setter unchanged.
						dg.CaptionFont = (System.Drawing.Font)XmlFormatter.Extract( child, typeof(System.Drawing.Font) );
						break;
					case "CaptionForeColor": 
						dg.CaptionForeColor = (System.Drawing.Color)XmlFormatter.Extract( child, typeof(System.Drawing.Color) );
						break;
					case "CaptionText": 
						dg.CaptionText = (String)XmlFormatter.Extract( child, typeof(String) );
						break;
					case "CaptionVisible": 
						dg.CaptionVisible = (bool)XmlFormatter.Extract( child, typeof(bool) );
						break;
					case "ColumnHeadersVisible": 
						dg.ColumnHeadersVisible = (bool)XmlFormatter.Extract( child, typeof(bool) );
						break;
					case "CurrentCell": 
						dg.CurrentCell = (DataGridCell)XmlFormatter.Extract( child, typeof(DataGridCell) );
						break;
					case "CurrentRowIndex": 
						// Stores the boxed result from Extract without casting it. A bad value
						// therefore only fails later, in the cast after the loop.
						currentRowIndex = XmlFormatter.Extract( child, typeof(int) );
						break;
					case "DataMember": 
						// Format writes DataMember before DataSource, so on a round trip that
						// keeps document order, DataMember is assigned first and DataSource
						// second.
						dg.DataMember = (String)XmlFormatter.Extract( child, typeof(String) );
						break;
					case "DataSource": 
						// Restores whatever object Extract builds for the stored DataSource.
						// Binding then depends on DataMember being valid for it.
						dg.DataSource = XmlFormatter.Extract( child, typeof(Object) );
						break;
					case "FlatMode": 
						dg.FlatMode = (bool)XmlFormatter.Extract( child, typeof(bool) );
						break;
					case "GridLineColor": 
						dg.GridLineColor = (System.Drawing.Color)XmlFormatter.Extract( child, typeof(System.Drawing.Color) );
						break;
					case "GridLineStyle": 
						dg.GridLineStyle = (DataGridLineStyle)XmlFormatter.Extract( child, typeof(DataGridLineStyle) );
						break;
					case "HeaderBackColor": 
						dg.HeaderBackColor = (System.Drawing.Color)XmlFormatter.Extract( child, typeof(System.Drawing.Color) );
						break;
					case "HeaderFont": 
						dg.HeaderFont = (System.Drawing.Font)XmlFormatter.Extract( child, typeof(System.Drawing.Font) );
						break;
					case "HeaderForeColor": 
						dg.HeaderForeColor = (System.Drawing.Color)XmlFormatter.Extract( child, typeof(System.Drawing.Color) );
						break;
					case "LinkColor": 
						dg.LinkColor = (System.Drawing.Color)XmlFormatter.Extract( child, typeof(System.Drawing.Color) );
						break;
					case "LinkHoverColor": 
						dg.LinkHoverColor = (System.Drawing.Color)XmlFormatter.Extract( child, typeof(System.Drawing.Color) );
						break;
					case "ParentRowsBackColor": 
						dg.ParentRowsBackColor = (System.Drawing.Color)XmlFormatter.Extract( child, typeof(System.Drawing.Color) );
						break;
					case "ParentRowsForeColor": 
						dg.ParentRowsForeColor = (System.Drawing.Color)XmlFormatter.Extract( child, typeof(System.Drawing.Color) );
						break;
					case "ParentRowsLabelStyle": 
						dg.ParentRowsLabelStyle = (DataGridParentRowsLabelStyle)XmlFormatter.Extract( child, typeof(DataGridParentRowsLabelStyle) );
						break;
					case "ParentRowsVisible": 
						dg.ParentRowsVisible = (bool)XmlFormatter.Extract( child, typeof(bool) );
						break;
					case "PreferredColumnWidth": 
						// These int values go straight to the setter, so any range checks are left
						// to the DataGrid property itself.
						dg.PreferredColumnWidth = (int)XmlFormatter.Extract( child, typeof(int) );
						break;
					case "PreferredRowHeight": 
						dg.PreferredRowHeight = (int)XmlFormatter.Extract( child, typeof(int) );
						break;
					case "ReadOnly": 
						dg.ReadOnly = (bool)XmlFormatter.Extract( child, typeof(bool) );
						break;
					case "RowHeadersVisible": 
						dg.RowHeadersVisible = (bool)XmlFormatter.Extract( child, typeof(bool) );
						break;
					case "RowHeaderWidth": 
						dg.RowHeaderWidth = (int)XmlFormatter.Extract( child, typeof(int) );
						break;
					case "SelectionBackColor": 
						dg.SelectionBackColor = (System.Drawing.Color)XmlFormatter.Extract( child, typeof(System.Drawing.Color) );
						break;
					case "SelectionForeColor": 
						dg.SelectionForeColor = (System.Drawing.Color)XmlFormatter.Extract( child, typeof(System.Drawing.Color) );
						break;
				}
			}
			// If the document has no CurrentRowIndex child, the variable stays null and the grid
			// keeps whatever row the base build and binding left. With a child holding 3, the
			// boxed 3 is unboxed here and assigned as row 3.
			if( currentRowIndex != null ) {
				dg.CurrentRowIndex = (int)currentRowIndex;
			}
			// Unknown or missing children leave the grid's existing values in place, so a partial
			// document still yields a usable grid.
			return dg;
		}
	}
}
