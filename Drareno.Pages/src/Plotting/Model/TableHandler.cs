using System;
using System.Drawing;
using System.Collections;
using Drareno.Services;
using Drareno.Drawing;
using Drareno.Collections;

namespace Drareno.Plotting.Model
{
	/// <summary>
	/// Abstract command handler for table frames: dimensions, layout,
	/// cell attributes and cell items.
	/// </summary>
	public abstract class TableHandler : AxisHandler
	{
		/// <drareno tag='rsvd.cmd' msg='cmd:SetTblDim' ret='code:{SUCCESS|ERROR}'
		///      argn='path:str|Path of Frame|rows:int|Number of Rows|cols:int|Number of Columns'
		///      desc='Sets Columns and Rows Dimensions of a table .'>
		/// =   SST>SST=SP;SNP1=SP;SNP2=;NNN1=;SNN1=;SEND
		/// </drareno>
		public void SetTblDim ( string path, int rows, int cols )
		{
			// Table sizes are given as width by height, so the column count goes first in the Size
			// below. Example: rows=4, cols=3 gives Size(3, 4).
			if ( Logging ) LogDebug ( "SetTblDim", FormatPath ( path )+", rows="+rows+", cols="+cols );
			ITableFrame frame = GetFrame ( path ) as ITableFrame;
			if ( frame != null )
			{
				// A frame path that does not resolve to a table frame is ignored without a
				// warning, as in all commands here.
				frame.Table.Size = new Size ( cols, rows );
				UpdateAlias ( path, frame );
			}
		}

		/// <drareno tag='rsvd.cmd' msg='cmd:SetTblAutoLayout' ret='code:{SUCCESS|ERROR}'
		///      argn='path:str|Path of Frame|mode:int:drareno.drawing.TableAutoLayout|Layout Mode'
		///      desc='Sets Auto Layout Mode of a Table.'>
		/// =   SLO>SLO=SP;SNP1=SP;SNN1=;SEND
		/// </drareno>
		public void SetTblLayout ( string path, TableAutoLayout mode )
		{
			if ( Logging ) LogDebug ( "SetTblAutoLayout", FormatPath ( path )+", mode="+mode );
			ITableFrame frame = GetFrame ( path ) as ITableFrame;
			if ( frame != null )
			{
				frame.Table.AutoLayout = mode;
				UpdateAlias ( path, frame );
			}
		}

		/// <drareno tag='rsvd.cmd' msg='cmd:SetTblLinHeight' ret='code:{SUCCESS|ERROR}'
		///      argn='path:str|Path of Frame|index:int|Line|val:flt|Height in Percentage'
		///      desc='Sets Height of a table row.'>
		/// =   STH>STH=SP;SNP1=SP;SNN1=;SNN2=;SEND
		/// </drareno>
		public void SetTblLinHeight ( string path, int index, float val )
		{
			if ( Logging ) LogDebug ( "SetTblLinHeight", FormatPath ( path )+", row="+index+": "+Format(val)+" %" );
			ITableFrame frame = GetFrame ( path ) as ITableFrame;
			if ( frame != null )
			{
				// Row and column numbers from the controller are 1-based, while GetRow and
				// GetColumn take 0-based indexes. A null result means the index was out of range,
				// and only that case is logged.
				Row line = frame.Table.GetRow ( index-1 );
				if ( line != null ) 
				{
					// The value is a percentage, as the command declares. No range check is made
					// here.
					line.Height = val;
					UpdateAlias ( path, line );
				}
				else Logger.LogWarning ( this, "SetTblLinHeight", "Invalid Row Index: "+index );
			}
		}

		/// <drareno tag='rsvd.cmd' msg='cmd:SetTblColWidth' ret='code:{SUCCESS|ERROR}'
		///      argn='path:str|Path of Frame|index:int|Column|val:flt|Width in Percentage'
		///      desc='Sets width of a table column.'>
		/// =   STW>STW=SP;SNP1=SP;SNN1=;SNN2=;SEND
		/// </drareno>
		public void SetTblColWidth ( string path, int index, float val )
		{
			if ( Logging ) LogDebug ( "SetTblColWidth", FormatPath ( path )+", col="+index+": "+Format(val)+" %" );
			ITableFrame frame = GetFrame ( path ) as ITableFrame;
			if ( frame != null )
			{
				// The column index is 1-based here as well. For example, col=1 addresses
				// GetColumn(0).
				Column line = frame.Table.GetColumn ( index-1 );
				if ( line != null ) 
				{
					line.Width = val;
					UpdateAlias ( path, line );
				}
				else Logger.LogWarning ( this, "SetTblColWidth", "Invalid Col Index: "+index );
			}
		}

		/// <drareno tag='rsvd.cmd' msg='cmd:AddLinToTbl' ret='code:{SUCCESS|ERROR}'
		///      argn='path:str|Path of Frame|height:flt|Height in Percentage|row:int|Row to copy: -1 = last'
		///      desc='Adds a table row.'>
		/// =  516>516=SP;SNP1=SP;SNN1=;SNN2=;SEND
		/// </drareno>
		public void AddLinToTbl ( string path, float height, int row )
		{
			if ( Logging ) LogDebug ( "AddLinToTbl", FormatPath ( path )+", height="+Format(height) );
			ITableFrame frame = GetFrame ( path ) as ITableFrame;
			if ( frame != null )
			{
				// The row is added first, so RowCount below already includes it. The row to copy
				// is 1-based and must lie before the new last row.
				Row newRow = frame.AddRow ( height );
				// With -1, the row copied is the former last row. Example: a table with 3 rows
				// grows to 4, row becomes 3, and Rows[2] is copied.
				if ( row == -1 ) row = frame.Table.RowCount - 1;
				// A value of 0, or any number that does not name a row before the new one, leaves
				// the new row with its default cells and copies nothing.
				if ( row > 0 && row < frame.Table.RowCount )
				{
					Row copyRow = frame.Table.Rows[row-1];
					// Each cell copies its counterpart's settings through Set, one index at a
					// time, so both rows must have the same cell count.
					for ( int i=0; i < copyRow.Count; i++ ) newRow[i].Set ( copyRow[i] );
				}
				UpdateAlias ( path, newRow );
			}
		}

		/// <drareno tag='rsvd.cmd' msg='cmd:AddColToTbl' ret='code:{SUCCESS|ERROR}'
		///      argn='path:str|Path of Frame|width:flt|Width in Percentage|col:int|Column to copy: -1 = last'
		///      desc='Adds a table column.'>
		/// =  517>517=SP;SNP1=SP;SNN1=;SNN2=;SEND
		/// </drareno>
		public void AddColToTbl ( string path, float width, int col )
		{
			if ( Logging ) LogDebug ( "AddColToTbl", FormatPath ( path )+", width="+Format(width) );
			ITableFrame frame = GetFrame ( path ) as ITableFrame;
			if ( frame != null )
			{
				Column newCol = frame.AddColumn ( width );
				// This follows the same rule as AddLinToTbl. With -1 the former last column is
				// copied. Example: 5 columns grow to 6, col becomes 5, and Columns[4] is copied.
				if ( col == -1 ) col = frame.Table.ColumnCount - 1;
				if ( col > 0 && col < frame.Table.ColumnCount )
				{
					Column copyCol = frame.Table.Columns[col-1];
					for ( int i=0; i < copyCol.Count; i++ ) newCol[i].Set ( copyCol[i] );
				}
				UpdateAlias ( path, newCol );
			}
		}

		/// <drareno tag='rsvd.cmd' msg='cmd:SetTblBorder' ret='code:{SUCCESS|ERROR}'
		///      argn='path:str|Path of Frame|pen:alt|Pen Alias|
		/// row:int|Row Number (0 = Table)|col:int|Column Number (0 = Table)|
		/// mode:int|0=horz.+vert.,1=horz.only,2=vert.only'
		///      desc='Sets border pens of table, column, row or cell.'>
		/// =  518>518=SP;SNP1=SP;SNN1=;SNN2=;SNN3=;SNN4=;SEND
		/// </drareno>
		public void SetTblBorder ( string path, string pen, int row, int col, int mode )
		{
			// In all scoped commands, row 0 with col 0 addresses the whole table. Row 0 with col n
			// addresses column n, row n with col 0 addresses row n, and any other pair addresses a
			// single cell.
			if ( Logging ) LogDebug ( "SetTblBorder", FormatPath ( path )+", pen="+pen+", row="+row+", col="+col+", mode="+mode );
			ITableFrame frame = GetFrame ( path ) as ITableFrame;
			if ( frame != null )
			{
				// The pen is resolved once and then applied at whichever level the row and column
				// numbers select.
				Pen p = GetPen ( pen );
				if ( row == 0 )
				{
					if ( col == 0 ) 
					{
						// Mode 1 sets horizontal borders only and mode 2 vertical borders only.
						// Any other mode, including 0, sets both.
						if ( mode == 1 ) frame.Table.HorBorderPen = p;
						else if ( mode == 2 ) frame.Table.VertBorderPen = p;
						else frame.Table.BorderPens = p;
						UpdateAlias ( path, frame );
					}
					else 
					{
						Column cellCol = frame.Table.GetColumn ( col-1 );
						if ( cellCol != null )
						{
							if ( mode == 1 ) cellCol.HorBorderPen = p;
							else if ( mode == 2 ) cellCol.VertBorderPen = p;
							else cellCol.HorBorderPen = cellCol.VertBorderPen = p;
							UpdateAlias ( path, cellCol );
						}
					}
				}
				else
				{
					Row cellRow = frame.Table.GetRow ( row-1 );
					if ( cellRow != null )
					{
						if ( col == 0 )
						{
							if ( mode == 1 ) cellRow.HorBorderPen = p;
							else if ( mode == 2 ) cellRow.VertBorderPen = p;
							else cellRow.HorBorderPen = cellRow.VertBorderPen = p;
							UpdateAlias ( path, cellRow );
						}
						else 
						{
							// The cell index is 0-based in the row, so col-1 turns the 1-based
							// column number into that index.
							TableItem cell = cellRow[col-1];
							if ( cell != null )
							{
								if ( mode == 1 ) cell.HorBorderPen = p;
								else if ( mode == 2 ) cell.VertBorderPen = p;
								else cell.BorderPens = p;
								UpdateAlias ( path, cell );
							}
						}
					}
				}
			}
		}

		/// <drareno tag='rsvd.cmd' msg='cmd:SetTblTextProb' ret='code:{SUCCESS|ERROR}'
		///      argn='path:str|Path of Frame|row:int|Row Number (0 = Table)|col:int|Column Number (0 = Table)|font:alt|Font Alias|size:flt|Font Size|color:alt|Color Alias|style:str|Style String'
		///      desc='Sets text properties of table, column, row or cell.'>
		/// =  519>519=SP;SNP1=SP;SNN1=;SNN2=;SFP2=;SNP3=SP;SSP4=SP;SEND
		/// </drareno>
		public void SetTblTextProp ( string path, int row, int col,
			string font, float fontSize, string color, string style )
		{
			if ( Logging ) LogDebug ( "SetTblTextProb", FormatTable(path,row,col)+", "+FormatTextAttrib(font,fontSize,color,style) );
			// The style string is parsed before the frame lookup, and its result is only used when
			// the style string is not empty.
			TextStyle ts = TextAttrib.ParseTextStyle ( style );
			ITableFrame frame = GetFrame ( path ) as ITableFrame;
			if ( frame != null )
			{
				// Font and colour are resolved even when their aliases are empty. The Length
				// checks below decide whether they are applied.
				Font newfont = GetFont ( font, fontSize );
				Color textcolor = GetColor ( color );
				if ( row == 0 )
				{
					if ( col == 0 ) 
					{
						// An empty alias or style string leaves that attribute unchanged. This
						// lets one command change only the font, only the colour or only the
						// style.
						if ( font.Length > 0 ) frame.Table.Font = newfont;
						if ( color.Length > 0 ) frame.Table.TextColor = textcolor;
						if ( style.Length > 0 ) frame.Table.TextStyle = ts;
						UpdateAlias ( path, frame );
					}
					else 
					{
						Column cellCol = frame.Table.GetColumn ( col-1 );
						if ( cellCol != null )
						{
							if ( font.Length > 0 ) cellCol.Font = newfont;
							if ( color.Length > 0 ) cellCol.TextColor = textcolor;
							if ( style.Length > 0 ) cellCol.TextStyle = ts;
							UpdateAlias ( path, cellCol );
						}
					}
				}
				else
				{
					Row cellRow = frame.Table.GetRow ( row-1 );
					if ( cellRow != null )
					{
						if ( col == 0 )
						{
							if ( font.Length > 0 ) cellRow.Font = newfont;
							if ( color.Length > 0 ) cellRow.TextColor = textcolor;
							if ( style.Length > 0 ) cellRow.TextStyle = ts;
							UpdateAlias ( path, cellRow );
						}
						else 
						{
							TableItem cell = cellRow[col-1];
							if ( cell != null )
							{
								if ( font.Length > 0 ) cell.Font = newfont;
								if ( color.Length > 0 ) cell.TextColor = textcolor;
								if ( style.Length > 0 ) cell.TextStyle = ts;
								UpdateAlias ( path, cell );
							}
						}
					}
				}
			}
		}
		/// <drareno tag='rsvd.cmd' msg='cmd:SetTblNumProb' ret='code:{SUCCESS|ERROR}'
		///      argn='path:str|Path of Frame|row:int|Row Number (0 = Table)|col:int|Column Number (0 = Table)|nstyle:int:drareno.drawing.NumberStyle|Number Style|digit:int|Number of Fractional Decimals|unit:str|Unit String'
		///      desc='Sets number properties of  table, column, row or cell.'>
		/// =  520>520=SP;SNP1=SP;SNN1=;SNN2=;SNN3=;SNN4=;SSP5=SP;SEND
		/// </drareno>
		public void SetTblNumProp ( string path, int row, int col, int nstyle, int digits, string unit )
		{
			// The cast does not validate the value. A negative nstyle is the way to leave the
			// number style unchanged.
			NumberStyle ns = (NumberStyle) nstyle;
			// The unit string is parsed up front. Prefix and unit are only taken from it when the
			// string is not empty.
			Quantity un = Quantity.ParseUnit ( unit );
			if ( Logging ) LogDebug ( "SetTblNumProb", FormatTable(path,row,col)+", "+FormatNumberAttrib(ns,digits,un) );
			ITableFrame frame = GetFrame ( path ) as ITableFrame;
			if ( frame != null )
			{
				if ( row == 0 )
				{
					if ( col == 0 ) 
					{
						// A negative style keeps the current number style, and DONT_CARE for
						// digits keeps the current fraction digit count.
						if ( nstyle >= 0 ) frame.Table.NumberStyle = ns;
						if ( digits != Drareno.Services.Common.PServiceBase.DONT_CARE ) frame.Table.FractDigits = digits;
						// Prefix and unit are set together, so a non-empty unit always replaces
						// both.
						if ( unit.Length > 0 )
						{
							frame.Table.Prefix = un.Prefix;
							frame.Table.Unit = un.Unit;
						}
						UpdateAlias ( path, frame );
					}
					else 
					{
						Column cellCol = frame.Table.GetColumn ( col-1 );
						if ( cellCol != null )
						{
							if ( nstyle >= 0 ) cellCol.NumberStyle = ns;
							if ( digits != Drareno.Services.Common.PServiceBase.DONT_CARE ) cellCol.FractDigits = digits;
							if ( unit.Length > 0 )
							{
								cellCol.Prefix = un.Prefix;
								cellCol.Unit = un.Unit;
							}
							UpdateAlias ( path, cellCol );
						}
					}
				}
				else
				{
					Row cellRow = frame.Table.GetRow ( row-1 );
					if ( cellRow != null )
					{
						if ( col == 0 )
						{
							if ( nstyle >= 0 ) cellRow.NumberStyle = ns;
							if ( digits != Drareno.Services.Common.PServiceBase.DONT_CARE ) cellRow.FractDigits = digits;
							if ( unit.Length > 0 )
							{
								cellRow.Prefix = un.Prefix;
								cellRow.Unit = un.Unit;
							}
							UpdateAlias ( path, cellRow );
						}
						else 
						{
							TableItem cell = cellRow[col-1];
							if ( cell != null )
							{
								if ( nstyle >= 0 ) cell.NumberStyle = ns;
								if ( digits != Drareno.Services.Common.PServiceBase.DONT_CARE ) cell.FractDigits = digits;
								if ( unit.Length > 0 )
								{
									cell.Prefix = un.Prefix;
									cell.Unit = un.Unit;
								}
								UpdateAlias ( path, cell );
							}
						}
					}
				}
			}
		}
		/// <drareno tag='rsvd.cmd' msg='cmd:SetTblImgProb' ret='code:{SUCCESS|ERROR}'
		///      argn='path:str|Path of Frame|row:int|Row Number (0 = Table)|col:int|Column Number (0 = Table)|align:int:drareno.drawing.ImageAlign|Vertical and Horizontal Alignment|scale:flt|Scaling'
		///      desc='Sets attribute of image in table, column, row or cell.'>
		/// =  523>523=SP;SNP1=SP;SNN1=;SNN2=;SNN3=;SNN4=;SSP5=SP;SEND
		/// </drareno>
		public void SetTblImgProp ( string path, int row, int col, int align,float scale )
		{
			// The cast does not validate the value. A negative value is only filtered by the
			// checks below.
			ImageAlign ia = (ImageAlign) align;		// Negative Alignment means: ignore/don't change this attribute
			if ( Logging ) LogDebug ( "SetTblImgProb", FormatTable(path,row,col)+", ialign="+ia+", iscale="+Format(scale) );
			ITableFrame frame = GetFrame ( path ) as ITableFrame;
			if ( frame != null )
			{
				if ( row == 0 )
				{
					if ( col == 0 ) 
					{
						if ( align >= 0 ) frame.Table.ImageAlign = ia;
						// A scale of zero or less keeps the current scale.
						if ( scale > 0 ) frame.Table.ImageScale = scale;
						UpdateAlias ( path, frame );
					}
					else 
					{
						Column cellCol = frame.Table.GetColumn ( col-1 );
						if ( cellCol != null )
						{
							if ( align >= 0 ) cellCol.ImageAlign = ia;
							if ( scale > 0 ) cellCol.ImageScale = scale;
							UpdateAlias ( path, cellCol );
						}
					}
				}
				else
				{
					Row cellRow = frame.Table.GetRow ( row-1 );
					if ( cellRow != null )
					{
						if ( col == 0 )
						{
							if ( align >= 0 ) cellRow.ImageAlign = ia;
							if ( scale > 0 ) cellRow.ImageScale = scale;
							UpdateAlias ( path, cellRow );
						}
						else 
						{
							TableItem cell = cellRow[col-1];
							if ( cell != null )
							{
								if ( (int) ia >= 0 ) cell.ImageAlign = ia;
								if ( scale > 0 ) cell.ImageScale = scale;
								UpdateAlias ( path, cell );
							}
						}
					}
				}
			}
		}

		/// <drareno tag='rsvd.cmd' msg='cmd:SetTblAlign' ret='code:{SUCCESS|ERROR}'
		///      argn='path:str|Path of Frame|row:int|Row Number (0 = Table)|col:int|Column Number (0 = Table)|align:int:drareno.drawing.Align|Alignment Parameter'
		///      desc='Sets adjustment options in table, column, row or cell.'>
		/// =  524>524=SP;SNP1=SP;SNN1=;SNN2=;SNN3=;SNN4=;SBP5=SP;SEND
		/// </drareno>
		public void SetTblAlign ( string path, int row, int col, int align )
		{
			// The integer is turned into an Align value by ParseAlign rather than by a plain cast.
			Align a = AlignedAttrib.ParseAlign ( align );	// Shorten constant
			if ( Logging ) LogDebug ( "SetTblAlign", FormatTable(path,row,col)+", align="+a );
			ITableFrame frame = GetFrame ( path ) as ITableFrame;
			if ( frame != null )
			{
				if ( row == 0 )
				{
					if ( col == 0 ) 
					{
						// Alignment and orientation have no "keep" value, so these commands always
						// overwrite the target's setting.
						frame.Table.Align = a;
						UpdateAlias ( path, frame );
					}
					else 
					{
						Column cellCol = frame.Table.GetColumn ( col-1 );
						if ( cellCol != null )
						{
							cellCol.Align = a;
							UpdateAlias ( path, cellCol );
						}
					}
				}
				else
				{
					Row cellRow = frame.Table.GetRow ( row-1 );
					if ( cellRow != null )
					{
						if ( col == 0 )
						{
							cellRow.Align = a;
							UpdateAlias ( path, cellRow );
						}
						else 
						{
							TableItem cell = cellRow[col-1];
							if ( cell != null )
							{
								cell.Align = a;
								UpdateAlias ( path, cell );
							}
						}
					}
				}
			}
		}

		/// <drareno tag='rsvd.cmd' msg='cmd:SetTblOrient' ret='code:{SUCCESS|ERROR}'
		///      argn='path:str|Path of Frame|row:int|Row Number (0 = Table)|col:int|Column Number (0 = Table)|orient:int:drareno.collections.ItemOrient|Orientation'
		///      desc='Sets vertical or horizontal orientation in the table, column or row or cell.'>
		/// =  527>527=SP;SNP1=SP;NNN1=;SNN2=;NNN3=;SNN4=;SSP5=SP;SEND
		/// </drareno>
		public void SetTblOrient ( string path, int row, int col, int orient )
		{
			// The orientation is cast without validation, so the controller must send a defined
			// ItemOrient value.
			ItemOrient io = (ItemOrient) orient;	// Shorten constant
			if ( Logging ) LogDebug ( "SetTblOrient", FormatTable(path,row,col)+", orient="+io );
			ITableFrame frame = GetFrame ( path ) as ITableFrame;
			if ( frame != null )
			{
				if ( row == 0 )
				{
					if ( col == 0 ) 
					{
						frame.Table.Orientation = io;
						UpdateAlias ( path, frame );
					}
					else 
					{
						Column cellCol = frame.Table.GetColumn ( col-1 );
						if ( cellCol != null )
						{
							cellCol.Orientation = io;
							UpdateAlias ( path, cellCol );
						}
					}
				}
				else
				{
					Row cellRow = frame.Table.GetRow ( row-1 );
					if ( cellRow != null )
					{
						if ( col == 0 )
						{
							cellRow.Orientation = io;
							UpdateAlias ( path, cellRow );
						}
						else 
						{
							TableItem cell = cellRow[col-1];
							if ( cell != null )
							{
								cell.Orientation = io;
								UpdateAlias ( path, cell );
							}
						}
					}
				}
			}
		}

		/// <drareno tag='rsvd.cmd' msg='cmd:SetTblBackground' ret='code:{SUCCESS|ERROR}'
		///      argn='path:str|Path of Frame|row:int|Row Number (0 = Table)|col:int|Column Number (0 = Table)|brush:alt|Brush Alias'
		///      desc='Sets background fill of table, column, row or cell.'>
		/// =  528>528=SP;SNP1=SP;SNN1=;SNN2=;SNN3=;SNN4=;SBP5=SP;SEND
		/// </drareno>
		public void SetTblBackground ( string path, int row, int col, string brush )
		{
			if ( Logging ) LogDebug ( "SetTblBackground", FormatTable(path,row,col)+", brush="+brush );
			ITableFrame frame = GetFrame ( path ) as ITableFrame;
			// The brush is resolved before the frame is checked. An unknown brush alias aborts the
			// whole command with a warning, and nothing is changed at any level.
			Brush b = GetBrush ( brush );
			if ( b == null ) Logger.LogWarning ( this, "SetTblBackground", "Brush not found: "+brush );
			else if ( frame != null )
			{
				if ( row == 0 )
				{
					if ( col == 0 ) 
					{
						frame.Table.Brush = b;
						UpdateAlias ( path, frame );
					}
					else 
					{
						Column cellCol = frame.Table.GetColumn ( col-1 );
						if ( cellCol != null )
						{
							cellCol.Brush = b;
							UpdateAlias ( path, cellCol );
						}
					}
				}
				else
				{
					Row cellRow = frame.Table.GetRow ( row-1 );
					if ( cellRow != null )
					{
						if ( col == 0 )
						{
							cellRow.Brush = b;
							UpdateAlias ( path, cellRow );
						}
						else 
						{
							TableItem cell = cellRow[col-1];
							if ( cell != null )
							{
								cell.Brush = b;
								UpdateAlias ( path, cell );
							}
						}
					}
				}
			}
		}

		/// <drareno tag='rsvd.cmd' msg='cmd:SetTblColors' ret='code:{SUCCESS|ERROR}'
		///      argn='path:str|Path of Frame|row:int|Row Number (0 = Table)|col:int|Column Number (0 = Table)|mode:int:drareno.drawing.ColorTable.MapMode|Mapping Mode|min:alt|Color Alias for Minimum|max:alt|Color Alias for Maximum|range:map..Key:flt..Value:alt|Value-Color Pairs'
		///      desc='Sets color table for table , column, row or cell.'>
		/// =  529>529=SP;SNP1=SP;SNN1=;SNN2=;SNN3=;SNN4=;SSP5=SP;SSP6=SP;SSP7=SP;SSP8=SP;SEND
		/// </drareno>
		public void SetTblColors ( string path, int row, int col, int mode, string min, string max, IDictionary range )
		{
			// The mode is folded into the three mapping modes by the remainder. Example: mode 4
			// gives mode 1, and mode 5 gives mode 2.
			ColorTable.MapMode mm = (ColorTable.MapMode) (mode%3);	// Shorten constant
			if ( Logging ) LogDebug ( "SetTblColors", FormatTable(path,row,col)+", mode="+mm+", min="+min+", max="+max+", range.Count="+range.Count );
			// A new colour table is built for every call, so it replaces the whole previous table
			// at the target instead of merging with it.
			ColorTable ct = new ColorTable();
			ct.Mode = mm;
			ct.MinColor = GetColor ( min );
			ct.MaxColor = GetColor ( max );
			// Each pair must hold a double key and a string colour alias. A pair that fails is
			// logged and skipped, and the remaining pairs are still added.
			foreach ( DictionaryEntry one in range ) 
			{
				try
				{
					double value = (double) one.Key;
					Color color = GetColor((string) one.Value);
					ct.Add ( value, color );
				}
				catch ( Exception e ) 
				{
					Logger.LogError ( this, "SetTblColors", "Unable to extract key-value pairs", e );
				}
			}
			// The table is built before the frame lookup, so if the path is not a table frame, it
			// is simply discarded.
			ITableFrame frame = GetFrame ( path ) as ITableFrame;
			if ( frame != null )
			{
				if ( row == 0 )
				{
					if ( col == 0 ) 
					{
						frame.Table.ColorTable = ct;
						UpdateAlias ( path, frame );
					}
					else 
					{
						Column cellCol = frame.Table.GetColumn ( col-1 );
						if ( cellCol != null )
						{
							cellCol.ColorTable = ct;
							UpdateAlias ( path, cellCol );
						}
					}
				}
				else
				{
					Row cellRow = frame.Table.GetRow ( row-1 );
					if ( cellRow != null )
					{
						if ( col == 0 )
						{
							cellRow.ColorTable = ct;
							UpdateAlias ( path, cellRow );
						}
						else 
						{
							TableItem cell = cellRow[col-1];
							if ( cell != null )
							{
								cell.ColorTable = ct;
								UpdateAlias ( path, cell );
							}
						}
					}
				}
			}
		}

		/// <drareno tag='rsvd.cmd' msg='cmd:SetTblCellSize' ret='code:{SUCCESS|ERROR}'
		///      argn='path:str|Path of Frame|row:int|Row Number (0 = Table)|col:int|Column Number (0 = Table)|width:int|Width|height:int|Height'
		///      desc='Sets size of cell.'>
		/// =  530>530=SP;SNP1=SP;SNN1=;SNN2=;SNN3=;SNN4=;SSP5=SP;SEND
		/// </drareno>
		public void SetTblCellSize ( string path, int row, int col, int width, int height )
		{
			if ( Logging ) LogDebug ( "SetTblCellSize", FormatTable(path,row,col)+", width="+width+", height="+height );
			ITableFrame frame = GetFrame ( path ) as ITableFrame;
			if ( frame != null )
			{
				// These cell commands have no table or row level. Row and column must both name a
				// real cell, with 1-based numbers.
				Row cellRow = frame.Table.GetRow ( row-1 );
				if ( cellRow != null )
				{
					TableItem cell = cellRow[col-1];
					if ( cell != null )
					{
						// Width and height are applied together, so both must be sent even when
						// only one changes.
						cell.CellWidth = width;
						cell.CellHeight = height;
						UpdateAlias ( path, cell );
					}
				}
			}
		}

		/// <drareno tag='rsvd.cmd' msg='cmd:AddTblTextItem' ret='code:{SUCCESS|ERROR}'
		///      argn='path:str|Path of Frame|row:int|Row Number|col:int|Column Number|text:str|Text|flags:int|Flags (-1=Default flags)'
		///      desc='Adds a formatted text into a table cell. Resets attributes as: number style, font and fill.'>
		/// =  531>531=SP;SNP1=SP;SNN1=;SNN2=;SSP3=SP;SNP4=SP;SEND
		/// </drareno>
		public void AddTblTextItem ( string path, int row, int col, string text, int flags )
		{
			if ( Logging ) LogDebug ( "AddTblTextItem", FormatTable(path,row,col)+", text='"+text+"', flags="+flags );
			ITableFrame frame = GetFrame ( path ) as ITableFrame;
			if ( frame != null )
			{
				Row cellRow = frame.Table.GetRow ( row-1 );
				if ( cellRow != null )
				{
					TableItem cell = cellRow[col-1];
					if ( cell != null )
					{
						// A negative flags value keeps the attribute's default flags.
						TextAttrib ta = new TextAttrib ( text );
						if ( flags >= 0 ) ta.Flags = flags;
						// Clear runs before Add, so this item replaces all existing cell content,
						// including borders and fill items.
						cell.Clear();
						cell.Add ( ta );
						UpdateAlias ( path, ta );
					}
				}
			}
		}

		/// <drareno tag='rsvd.cmd' msg='cmd:AddTblExprItem' ret='code:{SUCCESS|ERROR}'
		///      argn='path:str|Path of Frame|row:int|Row Number|col:int|Column Number|text:str|Replacement Text if evaluation fails|expr:str|Expression String|flags:int|Flags (-1=Default flags)'
		///      desc='Adds an expression of formatted text into a table cell.'>
		/// =  532>532=SP;SNP1=SP;SNN1=;SNN2=;SSP3=SP;SSP4=SP;SNP5=SP;SEND
		/// </drareno>
		public void AddTblExprItem ( string path, int row, int col, string text, string expr, int flags )
		{
			if ( Logging ) LogDebug ( "AddTblExprItem", FormatTable(path,row,col)+", text='"+text+"', expr='"+expr+"', flags="+flags );
			ITableFrame frame = GetFrame ( path ) as ITableFrame;
			if ( frame != null )
			{
				Row cellRow = frame.Table.GetRow ( row-1 );
				if ( cellRow != null )
				{
					TableItem cell = cellRow[col-1];
					if ( cell != null )
					{
						// The text is kept as a replacement for the expression and shown when the
						// expression cannot be evaluated.
						ExprAttrib ea = new ExprAttrib ( expr );
						ea.Text = text;
						if ( flags >= 0 ) ea.Flags = flags;
						cell.Clear();
						cell.Add ( ea );
						UpdateAlias ( path, ea );
					}
				}
			}
		}

		/// <drareno tag='rsvd.cmd' msg='cmd:AddTblNumItem' ret='code:{SUCCESS|ERROR}'
		///      argn='path:str|Path of Frame|row:int|Row Number|col:int|Column Number|text:str|Text if val < Null|val:flt|Value|flags:int|Flags (-1=Default flags)'
		///      desc='Adds a formatted number into a table cell. Resets attributes number style as well as font and fill attributes.'>
		/// =  533>533=SP;SNP1=SP;SNN1=;SNN2=;SSP3=SP;SSP4=SP;SNP5=SP;SEND
		/// </drareno>
		public void AddTblNumItem ( string path, int row, int col, string text, double val, int flags )
		{
			if ( Logging ) LogDebug ( "AddTblNumItem", FormatTable(path,row,col)+", text='"+text+"', val="+Format(val)+", flags="+flags );
			ITableFrame frame = GetFrame ( path ) as ITableFrame;
			if ( frame != null )
			{
				Row cellRow = frame.Table.GetRow ( row-1 );
				if ( cellRow != null )
				{
					TableItem cell = cellRow[col-1];
					if ( cell != null )
					{
						NumberAttrib na = new NumberAttrib ( val );
						// The text goes with the number as its alternative display, as the command
						// declares.
						na.Text = text;
						if ( flags >= 0 ) na.Flags = flags;
						cell.Clear();
						cell.Add ( na );
						UpdateAlias ( path, na );
					}
				}
			}
		}

		/// <drareno tag='rsvd.cmd' msg='cmd:AddTblImgItem' ret='code:{SUCCESS|ERROR}'
		///      argn='path:str|Path of Frame|row:int|Row Number|col:int|Column Number|image:str|Image Alias'
		///      desc='Adds an image to a table cell using a resource image.'>
		/// =  534>534=SP;SNP1=SP;SNN1=;SNN2=;SSP3=SP;SNP4=SP;SEND
		/// </drareno>
		public void AddTblImgItem ( string path, int row, int col, string image )
		{
			if ( Logging ) LogDebug ( "AddTblImgItem", FormatTable(path,row,col)+", image='"+image+"'" );
			ITableFrame frame = GetFrame ( path ) as ITableFrame;
			if ( frame != null )
			{
				Row cellRow = frame.Table.GetRow ( row-1 );
				if ( cellRow != null )
				{
					TableItem cell = cellRow[col-1];
					if ( cell != null )
					{
						// Image aliases are resolved from resources with the fixed size arguments
						// shown here.
						ImageAttrib ia = new ImageAttrib ( GetImage(image,64,64) );
						cell.Clear();
						cell.Add ( ia );
						UpdateAlias ( path, ia );
					}
				}
			}
		}

		/// <drareno tag='rsvd.cmd' msg='cmd:SendTblImgItem' ret='code:{SUCCESS|ERROR}'
		///      argn='path:str|Path of Frame|row:int|Row Number|col:int|Column Number|buffer:buf|Image Buffer|zipped:bool|Zipping Flag.'
		///      desc='Adds an image to a table cell sending data via the control.'>
		///		<remark>May be omitted if Graph is only created as EMF.</remark>
		/// =  535>535=SP;SNP1=SP;SNN1=;SNN2=;SBP3=SP;SBP4=SP;SEND
		/// </drareno>
		public void SendTblImgItem ( string path, int row, int col, byte[] buffer, bool zipped )
		{
			// The buffer is read for the log before anything else, so a null buffer fails at this
			// point.
			if ( Logging ) LogDebug ( "SendImageItem", FormatTable(path,row,col)+", #buffer="+buffer.Length+", zipped="+zipped );
			// The image is decoded before the frame is looked up. A buffer that cannot be decoded
			// is logged, and the cell keeps its content.
			Image img = ExtractImage ( buffer, zipped );
			if ( img != null )
			{
				ITableFrame frame = GetFrame ( path ) as ITableFrame;
				if ( frame != null )
				{
					Row cellRow = frame.Table.GetRow ( row-1 );
					if ( cellRow != null )
					{
						TableItem cell = cellRow[col-1];
						if ( cell != null )
						{
							ImageAttrib ia = new ImageAttrib ( img );
							cell.Clear();
							cell.Add ( ia );
							UpdateAlias ( path, ia );
						}
					}
					else Logger.LogError ( this, "SendImageItem", "Row not found:"+row, null );
				}
				else Logger.LogError ( this, "SendImageItem", "TableFrame not found:"+path, null );
			}
			else Logger.LogError ( this, "SendImageItem", "Image == null (?)", null );
		}

		/// <drareno tag='rsvd.cmd' msg='cmd:AddTblMrkItem' ret='code:{SUCCESS|ERROR}'
		///      argn='path:str|Path of Frame|row:int|Row Number|col:int|Column Number|marker:str:drareno.drawing.MarkerId|Marker Symbol|filled:bool|Fill Flag|pen:alt|Pen|brush:alt|Brush'
		///      desc='Adds a marker symbol into a cell.'>
		/// =  536>536=SP;SNP1=SP;SNN1=;SNN2=;SSP3=SP;SNP4=SP;SEND
		/// </drareno>
		public void AddTblMrkItem ( string path, int row, int col, string marker, bool filled, string pen, string brush )
		{
			// The marker name is parsed before the frame lookup, so the log shows the parsed
			// marker id.
			MarkerId mi = Drareno.Drawing.MarkerAttrib.ParseMarkerId ( marker );
			if ( Logging ) LogDebug ( "AddTblMrkItem", FormatTable(path,row,col)+", mrk="+mi+", fill="+filled+", pen="+pen+", brush="+brush );
			ITableFrame frame = GetFrame ( path ) as ITableFrame;
			if ( frame != null )
			{
				Row cellRow = frame.Table.GetRow ( row-1 );
				if ( cellRow != null )
				{
					TableItem cell = cellRow[col-1];
					if ( cell != null )
					{
						Drareno.Drawing.MarkerAttrib ma = new Drareno.Drawing.MarkerAttrib ( mi );
						// The pen and brush aliases are resolved as given. Filled decides whether
						// the brush is used for the marker.
						ma.Pen = GetPen ( pen );
						ma.Brush = GetBrush ( brush );
						ma.Filled = filled;
						cell.Clear();
						cell.Add ( ma );
						UpdateAlias ( path, ma );
					}
				}
			}
		}

		/// <drareno tag='rsvd.cmd' msg='cmd:AddTblBorderItem' ret='code:{SUCCESS|ERROR}'
		///      argn='path:str|Path of Frame|row:int|Row Number|col:int|Column Number|pen:alt|Pen|style:str:drareno.drawing.BorderStyle|Border Style|rad:flt|Radius Factor|padx:flt|X-Padding|pady:flt|Y-Padding'
		///      desc='Adds a border around cell content.'>
		/// =  537>537=SP;SNP1=SP;SNN1=;SNN2=;SSP3=SP;SSP4=SP;SNP5=SP;SNP6=SP;SNP7=SP;SEND
		/// </drareno>
		public void AddTblBorderItem ( string path, int row, int col, string pen, string style, float rad, float padx, float pady ) 
		{
			BorderStyle bs = BorderAttrib.ParseBorderStyle(style);
			if ( Logging ) LogDebug ( "AddTblBorderItem", FormatTable(path,row,col)+", pen="+pen+", style="+bs+", rad="+Format(rad)+", px="+Format(padx)+", py="+Format(pady) );
			ITableFrame frame = GetFrame ( path ) as ITableFrame;
			if ( frame != null )
			{
				Row cellRow = frame.Table.GetRow ( row-1 );
				if ( cellRow != null )
				{
					TableItem cell = cellRow[col-1];
					if ( cell != null )
					{
						// This command does not clear the cell. The border is added after the
						// existing content, so it should follow the item it surrounds.
						BorderAttrib ba = new BorderAttrib();
						ba.Pen = GetPen ( pen );
						ba.BorderStyle = bs;
						// The radius and padding values are stored as given, with no range check.
						ba.BorderRadius = rad;
						ba.PadX = padx;
						ba.PadY = pady;
						cell.Add ( ba );
					}
				}
			}
		}

		/// <drareno tag='rsvd.cmd' msg='cmd:AddTblFillItem' ret='code:{SUCCESS|ERROR}'
		///      argn='path:str|Path of Frame|row:int|Row Number|col:int|Column Number|width:flt|Width in Percentage of Cell Size'
		///      desc='Adds blank space into cell.'>
		/// =  538>538=SP;SNP1=SP;SNN1=;SNN2=;SSP3=SP;SNN4=;SEND
		/// </drareno>
		public void AddTblFillItem ( string path, int row, int col, float width )
		{
			if ( Logging ) LogDebug ( "AddTblFillItem", FormatTable(path,row,col)+", width="+Format(width) );
			ITableFrame frame = GetFrame ( path ) as ITableFrame;
			if ( frame != null )
			{
				Row cellRow = frame.Table.GetRow ( row-1 );
				if ( cellRow != null )
				{
					TableItem cell = cellRow[col-1];
					if ( cell != null )
					{
						// Remove existing Fill Items
						for ( int i = cell.Items.Count - 1; i >= 0; i-- ) 
						{
							FillAttrib old = cell.Items[i] as FillAttrib;
							if ( old != null ) cell.Items.RemoveAt ( i );
						}
						// The width is a percentage of the cell size. Each cell keeps at most one
						// fill item, because earlier ones are removed above.
						FillAttrib fa = new FillAttrib ( width );
						cell.Add ( fa );
						UpdateAlias ( path, cell );
					}
				}
			}
		}		

		/// <drareno tag='rsvd.cmd' msg='cmd:AddTblInfoItem' ret='code:{SUCCESS|ERROR}'
		///      argn='path:str|Path of Frame|row:int|Row Number|col:int|Column Number|text:str|Replacement Text|field:str:drareno.drawing.PageInfoField.Value|Predefined Fields|flags:int|Flags (-1 = Default)'
		///      desc='Adds an information string from the printing environment.'>
		/// =  540>540=SP;SNP1=SP;SNN1=;SNN2=;SSP3=SP;SSP4=SP;SNP5=SP;SEND
		/// </drareno>
		public void AddTblInfoItem ( string path, int row, int col, string text, string field, int flags )
		{
			// The field name is parsed up front, and the log shows both the parsed value and the
			// raw string.
			PageInfoField pif = PageInfoAttrib.ParsePageInfoField ( field );
			if ( Logging ) LogDebug ( "AddTblInfoItem", FormatTable(path,row,col)+", text="+text+", field="+pif+"("+field+"), flags="+flags );
			ITableFrame frame = GetFrame ( path ) as ITableFrame;
			if ( frame != null )
			{
				Row cellRow = frame.Table.GetRow ( row-1 );
				if ( cellRow != null )
				{
					TableItem cell = cellRow[col-1];
					if ( cell != null )
					{
						PageInfoAttrib pia = new PageInfoAttrib ();
						// The text is the replacement shown in place of the page information
						// field.
						pia.Text = text;
						pia.Field = pif;
						if ( flags >= 0 ) pia.Flags = flags;
						// As with the other item commands, the info item replaces all existing
						// cell content.
						cell.Clear();
						cell.Add ( pia );
						UpdateAlias ( path, pia );
					}
				}
			}
		}
	}
}
