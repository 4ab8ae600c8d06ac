using System;
using System.Collections;
using Drareno.Alias;
using Drareno.Collections;
using Drareno.Drawing;

using Drareno.Printing.Data;
using Drareno.Services;
using Drareno.Xml;

namespace Drareno.Printing.Layout
{
	/// <summary>
	/// Formatiert Einträge des Typs RElement für die Druckausgabe.
	/// </summary>
	internal class ElementLayouter : EntryLayouter
	{
		/// <summary>
		/// Maps an evaluation key to its column in the sorted element frame; only the first column
		/// seen for a key is stored, and FilterColumns reads it.
		/// </summary>
		private SortedList	_columnMapping;

		/// <summary>
		/// Erzeugt eine neue Instanz.
		/// </summary>
		/// <param name="layouter">der ReportLayouter.</param>
		public ElementLayouter(ReportLayouter layouter)
			: base(layouter, typeof(RElement))
		{
			_columnMapping	= new SortedList();
		}

		/// <summary>
		/// Setzt auftragsbezogene Daten auf einen Seitenkörper um.
		/// </summary>
		/// <param name="entry">das umzusetzende Datenobjekt.</param>
		public override void Layout(REntry entry)
		{
			RElement item	= entry as RElement;
			if (item == null)
			{
				base.Layout(entry);
				return;
			}
			LayoutElement(item);
		}

		//---------------------------------------------------------------------
		//	private Methoden
		//---------------------------------------------------------------------

		private void LayoutElement(RElement item)
		{
			IFrame body	= _layouter.GetBodyFrame();
			if (body == null)
			{
				return;
			}

			IReportTemplate tmpl		= _layouter.Template;
			LayoutAttributes pattrib	= _layouter.LayoutAttributes;

			// Bereits sortiertes Element-Frame
			ITableFrame eleframe		= AliasUtil.LookupFirst(tmpl, "Sorted.Element") as ITableFrame;
			// The column order is rebuilt when no sorted frame exists yet or when this instance
			// has no mapping, so a sorted frame from an earlier layouter is not reused without its
			// mapping.
			if (eleframe == null || this._columnMapping.Count < 1)
			{
				// Noch nicht gemappt
				eleframe				= AliasUtil.LookupFirst(tmpl, "Element") as ITableFrame;
				if (eleframe != null)
				{
					// Element-Frame soll genügend Kommastellen ausgeben
					eleframe.Attributes.FractDigits	= NumberFormat.UnusedFractDigits;

					// Front.Header-Frame
					ITableFrame headerframe	= AliasUtil.LookupFirst(_layouter.Template, "Front.Header") as ITableFrame;
					if (headerframe != null)
					{
						ITableFrame sorted	= XmlFacade.Copy(eleframe) as ITableFrame;

						// über die Header-Namen-Spalten-Folge iterieren
						Row firstRow	= headerframe.Table[0];
						for (int col = 0; col < firstRow.Count; col++)
						{
							// ist die Lokalisierung für die Könnte Rubrik erfolgreich, dann
							// ist definiert, welche Evä$ die Zeile aus dem Element-Frame liefert

							// Frame enthält jede Evä-Bezeichnung 4mal untereinander
							foreach (IAlias foundAlias in firstRow[col])
							{
								// Drops the first three characters of the header alias key; the
								// remainder is matched against "Eva"-prefixed keys in the element
								// rows.
								string genKey	= foundAlias.AliasKey.Substring(3); // ohne Evä, nur Namensteil
								string eleKey	= "Eva" + genKey;
								// Rows 1 to 3 of the element frame hold the per-type cell
								// templates that are reordered column by column.
								for (int row = 1; row <= 3; row++)
								{
									Row erow			= eleframe.Table[row];
									IScaledDrawable opt	= AliasUtil.LookupFirst(erow, eleKey) as IScaledDrawable;
									// Two-character names fall back to their lower-case form;
									// four-character names fall back to "Eva$GR".
									if (opt == null && genKey.Length == 2)
									{
										eleKey			= "Eva" + genKey.ToLower();
										opt				= AliasUtil.LookupFirst(erow, eleKey) as IScaledDrawable;
									}
									if (opt == null && genKey.Length == 4)
									{
										opt				= AliasUtil.LookupFirst(erow, "Eva$GR") as IScaledDrawable;
									}
									// Cells that cannot be matched stay empty, so the sorted frame
									// never keeps a cell from the original order.
									sorted.Table[row][col].Clear();
									if (opt != null)
									{
										sorted.Table[row][col].Items.Add(opt.Copy());
									}
									else
									{
										Logger.LogWarning(this, "LayoutElement", "Sorting of columns failed - unable to localize alias for '" + eleKey + "' (Row=" + row + ", Col=" + col + ")");
									}
								}

								// Mapping in Element-Frame nur einmal speichern
								if (_columnMapping[eleKey] == null)
								{
									_columnMapping[eleKey]	= col;
								}
							}
						}

						// Neuen Frame am Elementframe-Parent anhängen
						sorted.AliasKey	= "Sorted.Element";
						// The sorted frame is attached to the template, so later entries find it
						// under "Sorted.Element".
						eleframe.Parent.Shapes.Add(sorted);

						// innerhalb dieses Layouters mit dem neuen Frame arbeiten
						eleframe	= sorted;

					}
				}
			}

			if (eleframe == null)
			{
				Logger.LogWarning(this, "LayoutElement", "'Element'-Frame not found in Template");
				return;
			}


			// Datenobjekt -> haliaswerte
			eleframe.Attributes.FractDigits	= NumberFormat.UnusedFractDigits;

			// Frame-Klon merken
			ITableFrame master			= XmlFacade.Copy(eleframe) as ITableFrame;
			// The master keeps only the header row; data rows are added to the work copy per
			// evaluation.
			master.Table.RowCount		= 1 /* head */;
			master.Table.AutoLayout		= TableAutoLayout.List;

			// Work-Klon immer identisch zum Master nach jedem Copy()
			ITableFrame work			= XmlFacade.Copy(master) as ITableFrame;

			// Row 0 is the header, so rows counts the header as well; a value of 1 means no data
			// row was added.
			int rows					= 1;
			if (item.Evals.Count >= 1)
			{
				foreach (REvaluation eval in item.Evals)
				{
					IDictionary aliases		= eval.GetAliases(rows, pattrib);

					// Testing - hat die Evaluation einen erwandelten Text (nur noch ascii z.B.)
					AliasDummy tname		= aliases["Eva$X"] as AliasDummy;
					if (tname != null)
					{
						StringRef eva		= tname.AliasValue as StringRef;
						String oldtext		= eva.Text;
						String[] lines		= Drareno.Util.Strings.SplitLines(oldtext);
						for (int l = 0; l < lines.Length; l++)
						{
							String newline	= lines[l];
							// Text lines use template row 4, and the last line uses template row
							// 5.
							int tpl			= l != lines.Length - 1 ? 4 : 5;
							work.Table.AddRow(0);
							Row workrow		= work.Table[rows];
							workrow.Set(eleframe.Table[tpl]);
							// The shared text reference is switched to one line at a time while
							// aliases are inserted, then restored afterwards.
							eva.Text		= newline; 
							AliasUtil.InsertAliases(workrow, aliases.Values);
							rows++;
						}
						eva.Text			= oldtext; 
					}

					// Testing - ist ein Winkelbezug vorhanden
					tname					= aliases["Eva$GR"] as AliasDummy;
					if (tname != null)
					{
						MeasuredValue eva	= tname.AliasValue as MeasuredValue;
						int tpl				= 1;
						// Template 1 shows the deviation; graphic-only mode or a zero deviation
						// uses template 3 for ASCII graphics or template 2 otherwise.
						if (pattrib.GraphicOnly || eva.Deviation == 0)
						{
							tpl				= pattrib.AsciiGraphic ? 3 : 2;
						}
						work.Table.AddRow(0);
						Row workrow			= work.Table[rows];
						workrow.Set(eleframe.Table[tpl]);

						eval.FormatType(workrow, pattrib.AngleFormat);

						ColumnFilterMode fm
							= eval.FilterColumns(workrow, eva, pattrib.ColumnFilterMode, this._columnMapping);
						// When columns were filtered the marker is reset to 0; this assumes the
						// "Eva$Mrk" alias exists.
						if (fm != ColumnFilterMode.None)
						{
							IAliasLeaf algr	= aliases["Eva$Mrk"] as IAliasLeaf;
							MarkerRef mr	= algr.AliasValue as MarkerRef;
							if (mr != null)
							{
								mr.MarkerId	= 0;
							}
						}
						// number format of element frame should apply
						AliasUtil.InsertAliases(workrow, aliases.Values);
						rows++;
					}
				}
			}

			// Empty elements are still printed, as a header-only table, unless IgnoreEmpty is set.
			if (rows > 1 || !_layouter.LayoutAttributes.IgnoreEmpty)
			{
				float yoffset		= _layouter.GetBottomOffset(body);
				work.X				= 0;
				work.Y				= yoffset;
				work.Width			= Math.Min(body.ClientSize.Width, work.Width);
				// Height is LineHeight times the row count including the header; hiding the header
				// subtracts one line.
				work.Height			= pattrib.LineHeight * rows;
				work.Name			= "Ele_" + _layouter.Workpiece.GetEntryIndex(item);
				work.Table.ColorTable	= pattrib.WarnColors.ColorTable;
				if (!pattrib.ShowTableHeader)
				{
					work.Table.AutoLayout	= TableAutoLayout.ListIgnoreFirst;
					work.Height				-= pattrib.LineHeight;
				}

				// The whole table fits under the current content, so it is placed in one piece
				// with the current page number.
				if ((yoffset + work.Height) <= body.Height)
				{
					// etwas Platz gefunden - Tabellenzeilen reinkopieren
					body.Shapes.Add(work);

					item.PageNr		= _layouter.CurrentPageNr;
					AliasUtil.InsertAliases(work.Table[0], item.GetAliases(true, true));
					return;
				}

				// das Element ist größer als der freie Anteil der Body-Page
				item.PageNr	= 0;

				// in die einzelnen Zeilen der Work-Instanz auf Teilinstanzen für Body-Pages verteilen
				int mainRow	= 1;
				bool isSplit		= false;
				while (mainRow < work.Table.RowCount)
				{
					// noch PlatzZeilen auf dieser Seite?
					if (pattrib.SplitTables || yoffset == 0)
					{
						// Example: 100 free units at a LineHeight of 12 gives 8 rows, header
						// included, so 7 data rows fit.
						int pageRowCount	= (int)((body.Height - yoffset) / pattrib.LineHeight);
						pageRowCount		= Math.Max(pageRowCount, 1);
						// A part with only the header is placed only on an empty page; otherwise a
						// new page is requested.
						if (pageRowCount > 1 || yoffset == 0)
						{
							ITableFrame workpart	= XmlFacade.Copy(master) as ITableFrame;

							// Zeilen auf Work-Page portionieren
							workpart.Table.RowCount	= pageRowCount;
							int subRow			= 1;
							while (subRow < pageRowCount && mainRow < work.Table.RowCount)
							{
								workpart.Table[subRow++].Set(work.Table[mainRow++]);
							}

							// die tatsächlichen Zeilen reduzieren
							workpart.Table.RowCount	= subRow;
							
							// Positionierung der Work-Page
							workpart.X			= 0;
							workpart.Y			= yoffset;
							workpart.Height		= pattrib.LineHeight * subRow;
							workpart.Name		= "Ele_" + _layouter.Workpiece.GetEntryIndex(item);
							workpart.Table.ColorTable	= pattrib.WarnColors.ColorTable;
							// Follow-up parts drop the header unless RepeatTableHeader is set.
							if (!pattrib.ShowTableHeader || (!pattrib.RepeatTableHeader && isSplit))
							{
								workpart.Table.AutoLayout	= TableAutoLayout.ListIgnoreFirst;
								workpart.Height				-= pattrib.LineHeight;
							}

							// Work-Page auf Body-Page kopieren
							body.Shapes.Add(workpart);
							if (item.PageNr == 0)
							{
								item.PageNr		= _layouter.CurrentPageNr;
							}

							// With MarkSplits the entry name appears only on the first part, and
							// the explanation only on parts that have a continuation.
							bool hideEntry		= pattrib.MarkSplits && isSplit;
							bool showExplain	= pattrib.MarkSplits && mainRow < work.Table.RowCount;
							AliasUtil.InsertAliases(workpart.Table[0], item.GetAliases(!hideEntry, !showExplain));

							// wenn noch Restzeilen verbleiben...
							if (mainRow < work.Table.RowCount)
							{
								// ...verweigere Kopfzeile
								isSplit		= true;
							}
							else
							{
								break;
							}
						}
					}

					// neue Body-Page anfordern
					_layouter.CreateInnerPage();
					body	= _layouter.GetBodyFrame();
					// Without a new body frame the remaining rows are dropped.
					if (body == null)
					{
						break;
					}
					yoffset	= _layouter.GetBottomOffset(body);
				}
			}
		}
	}
}
