/*
 * Turns one evaluation record's coded fields into printable aliases and adjusts the matching table
 * row. GetAliases reads filter and tolerance flags from the $Q and $G strings and builds a
 * MeasuredValue from the actual, nominal and tolerance fields. It adds the value aliases only when
 * that value passes the row filter. FormatType sets units and digits on a row's number cells from
 * $G. FilterColumns clears row cells for filtered-out columns through a mapping from alias key to
 * cell index; the keys it clears ("Eva$D", "Eva$A" and so on) are the keys GetAliases builds.
 */
using System;
using System.Collections;


using Drareno.Util;
using Math = System.Math;
using Drareno.Collections;
using Drareno.Drawing;
using Drareno.Alias;


namespace Drareno.Printing.Data
{
	/// <summary>
	/// Summary description for REvaluation.
	/// </summary>
	public class REvaluation : ROrderedData
	{
		/// <summary>
		/// True only when every bit of tag is set in mode.
		/// </summary>
		private static bool HasMode (ColumnFilterMode mode, ColumnFilterMode tag)
		{
			return  (mode & tag) == tag;
		}

		/// <summary>
		/// Fields exported as plain text aliases. Each alias name comes from the field's Comment,
		/// and its key is "Eva" plus the id.
		/// </summary>
		private static string[] STRING_IDS = new string[] {"$K", "$S", "$P", "$Q", "$p", "$f", "$v"};

		/// <summary>
		/// Fields exported as numbers formatted with _format; fields whose DoubleValue is NaN are
		/// skipped.
		/// </summary>
		private static string[] NUM_IDS    = new string[] {"$J", "$L", "$e", "$h", "$i", "$j", "$k"};

		/// <summary>
		/// Number format handed to every NumberRef built here; it stays null unless set through
		/// Format.
		/// </summary>
		private string _format;
	
		public REvaluation ()
		{
			_format = null;
		}

		public REvaluation (REvaluation orig)
			: base (orig)
		{
			_format = orig._format;
		}

		public string Format
		{
			get
			{
				return _format;
			}
			set
			{
				_format = value;
			}
		}

		public override RData Copy ()
		{
			return new REvaluation (this);
		}

		/// <summary>
		/// Returns a SortedList keyed by alias key, so aliases come out in key order. AddAlias uses
		/// Add, which throws on a repeated key, so each key below is added at most once.
		/// </summary>
		public IDictionary GetAliases (int nr, LayoutAttributes attr)
		{
			double tol = attr.WarnColors.Threshold;
			RowFilterMode data = attr.DataFilterMode;
			RowFilterMode txt = attr.TextFilterMode;

			bool emptyIsAlways = false;

			SortedList aliases = new SortedList ();

			char ctype = '?';
			RField field = LookupField ("$Q");
			if (field != null)
			{
				string val = field.Value;
				// FilterIndex is 1-based: with FilterIndex 2 and $Q "x+…", ctype is '+', which
				// maps to InsideTolerance below. An index past the string's end leaves ctype '?',
				// which maps to Always when the data mode is unset.
				int n = attr.FilterIndex - 1;
				if (n >= 0 && val.Length > n)
				{
					ctype = val[n];
				}
				if (val.Length >= 8)
				{
					// A '$' at $Q position 7 makes the text filter follow the data filter when no
					// text filter mode is set.
					emptyIsAlways = val[7] == '$';
				}
			}

			// filter character from $Q:
			//	* -> data = never
			//	? -> data = always
			//	+ -> data = inside tol
			//	! -> data = outOf tol
			//	^ -> data = overflow
			//	& -> data = underflow
			//	> -> data = outof warn tol

			if (data == RowFilterMode.None)
			{
				// An explicit DataFilterMode wins; the $Q character applies only when the mode is
				// None, and an unknown character leaves it None.
				switch (ctype)
				{
					case '*':
						data = RowFilterMode.Never;
						break;
					case '?':
						data = RowFilterMode.Always;
						break;
					case '+':
						data = RowFilterMode.InsideTolerance;
						break;
					case '!':
						data = RowFilterMode.OutOfTolerance;
						break;
					case '^':
						data = RowFilterMode.Overflow;
						break;
					case '&':
						data = RowFilterMode.UnderFlow;
						break;
					case '>':
						data = RowFilterMode.OutOfWarnThreshold;
						break;
				}
			}
			if (txt == RowFilterMode.None && emptyIsAlways)
			{
				txt = data;
			}

			bool emptyTol = false;
			ToleranceType tolType = ToleranceType.Normal;
			// fieldQ holds the "$G" field. Its character 2 picks the tolerance type (F Form, C
			// Centered, anything else Normal), and a 'Y' at character 3 sets emptyTol for
			// MeasuredValue.
			RField fieldQ = LookupField ("$G");
			if (fieldQ != null)
			{
				string value = fieldQ.Value;
				if (value.Length >= 3)
				{
					switch (value[2])
					{
						case 'F':
							tolType = ToleranceType.Form;
							break;
						case 'C':
							tolType = ToleranceType.Centered;
							break;
						case 'N':
							break;
					}
					if (value.Length >= 4)
					{
						emptyTol = value[3] == 'Y';
					}
				}
			}

			AddAlias (aliases, "Nr", "Eva$Nr", new StringRef (nr.ToString ()));
			if (Parent != null)
			{
				RField fieldULZ = Parent.LookupField ("$_");
				if (fieldULZ != null)
				{
					AddAlias (aliases, "EltName", "Eva$_",
						new StringRef (fieldULZ.Value));
				}
			}

			foreach (string ident in STRING_IDS)
			{
				RField field1 = LookupField (ident);
				if (field1 != null)
				{
					AddAlias (aliases, field1.Comment, "Eva" + ident,
						new StringRef (field1.Value));
				}
			}

			foreach (string ident in NUM_IDS)
			{
				RField field1 = LookupField (ident);
				if (field1 != null && !Double.IsNaN (field1.DoubleValue))
				{
					AddAlias (aliases, field1.Comment, "Eva" + ident,
						new NumberRef (field1.DoubleValue, _format));
				}
			}

			RField field2 = LookupField ("$E");
			if (field2 != null)
			{
				double val = Strings.ParseDouble (field2.Value);
				AddAlias (aliases, "TolAus", "Eva$E", new NumberRef (val, _format));
			}

			MeasuredValue mval = null;
			RField fieldD  = LookupField ("$D");
			RField fieldA  = LookupField ("$A");
			RField fieldb  = LookupField ("$b");
			RField fieldB  = LookupField ("$B");
			RField fieldC  = LookupField ("$C");
			// The upper tolerance comes from $b when present and falls back to $B.
			if (fieldb == null) fieldb = fieldB;

			if (fieldD != null && fieldA != null &&
				fieldb != null && fieldC != null)
			{
				double r_D = Strings.ParseDouble (fieldD.Value);
				double r_A = Strings.ParseDouble (fieldA.Value);
				double r_b = Strings.ParseDouble (fieldb.Value);
				double r_C = Strings.ParseDouble (fieldC.Value);
				// The arguments are the parsed actual ($D), nominal ($A), upper ($b) and lower
				// ($C) values.
				mval = new MeasuredValue (r_D, r_A, r_b, r_C, emptyTol, tolType);
				
				// The measured-value aliases, including the raw $B, are added only when the value
				// passes the data filter at threshold tol. If it fails, mval stays set and still
				// drives the text filter and the marker below.
				if (mval.Match (data, tol))
				{
					AddAlias (aliases, "Value", "Eva$GR", mval);
					AddAlias (aliases, "ActVal", "Eva$D",
						new NumberRef (r_D, _format));
					AddAlias (aliases, "NomVal", "Eva$A",
						new NumberRef (r_A, _format));
					AddAlias (aliases, "UpTol", "Eva$b",
						new NumberRef (r_b, _format));
					AddAlias (aliases, "LowTol", "Eva$C",
						new NumberRef (r_C, _format));
					AddAlias (aliases, "Diff", "Eva$DA",
						new NumberRef (mval.Difference, _format));
					AddAlias (aliases, "Dev", "Eva$Dev",
						new NumberRef (mval.Deviation, _format));

					if (fieldB != null)
					{
						double r_B = Strings.ParseDouble (fieldB.Value);
						AddAlias (aliases, "UpTolRaw", "Eva$B",
							new NumberRef (r_B, _format));
					}
				}
			}

			// "Text 2" is added when there is no measured value or the value passes the text
			// filter, and only if $X is non-empty.
			if (mval == null || mval.Match (txt, tol))
			{
				string val = LookupToString ("$X").Text;
				if (val.Length > 0)
				{
					AddAlias (aliases, "Text 2", "Eva$X", LookupToString ("$X"));
				}
			}

			// The marker alias is always added; it keeps the zero value unless utilisation lies
			// outside -100..100.
			MarkerId marker = 0;
			if (fieldQ != null)
			{
				string value = fieldQ.Value;
				// overflow/underflow marker
				if (mval != null && (mval.Utilisation < -100 || mval.Utilisation > 100))
				{
					// Underflow (utilisation below -100) reads $G character 6 and overflow reads
					// character 7. A $G too short leaves ' ', which gives the Arrow marker. For
					// example, utilisation 130 with $G[7] 'I' gives Plus.
					char type = ' ';
					if (mval.Utilisation < -100 && value.Length >= 7)
					{
						type = value[6];
					}
					else if (mval.Utilisation > 100 && value.Length >= 8)
					{
						type = value[7];
					}
					switch (type)
					{
						case 'F': marker = MarkerId.Minus;      break;
						case 'S': marker = MarkerId.DoubleCurve;break;
						case 'W': marker = MarkerId.DoubleArrow;break;
						case 'I': marker = MarkerId.Plus;       break;
						case 'N':
						default:
							marker = MarkerId.Arrow;
							break;
					}
				}
			}
			// if no $G field, use the arrow marker
			else if (mval != null && (mval.Utilisation < -100 || mval.Utilisation > 100))
			{
				marker = MarkerId.Arrow;
			}
			AddAlias (aliases, "Marker", "Eva$Mrk",
				new MarkerRef (marker));

			return aliases;
		}

		/// <summary>
		/// Applies $G character 2 to every NumberAttrib in the row. 'A' switches to gon with a
		/// digit count, 'I' to millimetres with no fraction digits, and 'N' to millimetres only;
		/// other codes change nothing.
		/// </summary>
		public void FormatType (Row row, AngleFormat format)
		{
			RField fQ = LookupField ("$G");
			if (fQ != null)
			{
				string val = fQ.Value;
				if (val.Length >= 3)
				{
					switch (val[2])
					{
						case 'A':
							// The digit count defaults to the AngleFormat value, at least 1. When
							// $Q has at least 16 characters, its character 15 replaces it: '1',
							// '3' and '4' as given, anything else 2.
							int nk = Math.Max (1, (int)format);

							RField fR = LookupField ("$Q");
							if (fR != null)
							{
								string qval = fR.Value;
								if (qval.Length >= 16)
								{
									nk = qval[15] == '1' ? 1 :
											qval[15] == '3' ? 3 :
												qval[15] == '4' ? 4 : 2;
								}
							}

							foreach (TableItem item in row)
							{
								foreach (IScaledDrawable drw in item)
								{
									NumberAttrib attrib = drw as NumberAttrib;
									if (attrib != null)
									{
										attrib.Unit = Unit.Gon;
										if (nk == 1)
										{
											attrib.NumberStyle = NumberStyle.Float1;
										}
										else
										{
											attrib.NumberStyle = NumberStyle.ForceFract;
											// FractDigits is nk minus 5; for example, nk 3 gives
											// -2.
											attrib.FractDigits = -5 + nk;
										}
									}
								}
							}
							break;
						case 'D': // Nicht auf Nahtstellen tolerieren
						case 'V': // Nicht auf Nahtstellen tolerieren
						case 'E': // Nur einseitig tolerieren
						case 'F': // Nur einseitig tolerieren
							break;
						case 'I': // Intern
							foreach (TableItem item in row)
							{
								foreach (IScaledDrawable drw in item)
								{
									NumberAttrib attrib = drw as NumberAttrib;
									if (attrib != null)
									{
										attrib.Unit = Unit.Millimeter;
										attrib.FractDigits = 0;
									}
								}
							}
							break;
						case 'N':
							foreach (TableItem item in row)
							{
								foreach (IScaledDrawable drw in item)
								{
									NumberAttrib attrib = drw as NumberAttrib;
									if (attrib != null)
									{
										attrib.Unit = Unit.Millimeter;
									}
								}
							}
							break;
						default:
							break;
					}
				}
			}
		}

		/// <summary>
		/// Works out which columns to blank, clears them in row, and returns the mode used. Without
		/// a non-empty $Z, the first 'Y' among $o characters 0, 1 and 2 picks Filter1, Filter2 or
		/// Graphic; otherwise the passed filterMode stands.
		/// </summary>
		public ColumnFilterMode FilterColumns (Row row, MeasuredValue mval,
			ColumnFilterMode filterMode, IDictionary mapping)
		{
			RField fieldZ = LookupField ("$Z");
			if (fieldZ == null || fieldZ.Value == null || fieldZ.Value.Length < 1)
			{
				RField fieldUP = LookupField ("$o");
				if (fieldUP != null)
				{
					string val = fieldUP.Value;
					if (val.Length > 0 && val[0] == 'Y')
					{
						filterMode = ColumnFilterMode.Filter1;
					}
					else if (val.Length > 1 && val[1] == 'Y')
					{
						filterMode = ColumnFilterMode.Filter2;
					}
					else if (val.Length > 2 && val[2] == 'Y')
					{
						filterMode = ColumnFilterMode.Graphic;
					}
				}
			}
			else
			{
				// With $Z, every column starts filtered and each listed letter keeps one column
				// visible. For example, $Z "DA" leaves the ActValue and NomValue cells intact
				// while the other flags in All still clear their columns; G to J and unknown
				// letters change nothing.
				filterMode = ColumnFilterMode.All;
				string val = fieldZ.Value;
				for (int i = 0; i < val.Length; i++)
				{
					switch (val[i])
					{
						case 'K':
							filterMode &= ~ColumnFilterMode.Text;
							break;
						case 'S':
							filterMode &= ~ColumnFilterMode.EvalSym;
							break;
						case 'D':
							filterMode &= ~ColumnFilterMode.ActValue;
							break;
						case 'A':
							filterMode &= ~ColumnFilterMode.NomValue;
							break;
						case 'B':
							filterMode &= ~ColumnFilterMode.UpperTolerance;
							break;
						case 'C':
							filterMode &= ~ColumnFilterMode.LowerTolerance;
							break;
						case 'R':
							filterMode &= ~ColumnFilterMode.ActMinusNom;
							break;
						case 'F':
							filterMode &= ~ColumnFilterMode.Graphic;
							break;
						case 'E':
							filterMode &= ~ColumnFilterMode.TolUtil;
							break;
						case 'G':
						case 'H':
						case 'I':
						case 'J':
							break;
					}
				}
			}
			if (filterMode != ColumnFilterMode.None)
			{
				if (HasMode (filterMode, ColumnFilterMode.Text))
				{
					ClearColumn (row, mapping, "Eva$K");
				}
				if (HasMode (filterMode, ColumnFilterMode.EvalSym))
				{
					ClearColumn (row, mapping, "Eva$S");
				}
				if (HasMode (filterMode, ColumnFilterMode.ActValue))
				{
					ClearColumn (row, mapping, "Eva$D");
				}
				// mval is read only when an Empty… flag is set and the plain flag is not, so
				// callers passing those flags must supply a non-null mval. A zero nominal or
				// tolerance then clears its cell.
				if (HasMode (filterMode, ColumnFilterMode.NomValue) ||
					(HasMode (filterMode, ColumnFilterMode.EmptyNomValue) && mval.NomValue == 0))
				{
					ClearColumn (row, mapping, "Eva$A");
				}
				if (HasMode (filterMode, ColumnFilterMode.UpperTolerance) ||
					(HasMode (filterMode, ColumnFilterMode.EmptyTolerances) && mval.UpperTol == 0))
				{
					ClearColumn (row, mapping, "Eva$b");
				}
				if (HasMode (filterMode, ColumnFilterMode.LowerTolerance) ||
					(HasMode (filterMode, ColumnFilterMode.EmptyTolerances) && mval.LowerTol == 0))
				{
					ClearColumn (row, mapping, "Eva$C");
				}
				if (HasMode (filterMode, ColumnFilterMode.ActMinusNom))
				{
					ClearColumn (row, mapping, "Eva$DA");
				}
				if (HasMode (filterMode, ColumnFilterMode.Graphic))
				{
					ClearColumn (row, mapping, "Eva$Dev");
				}
				if (HasMode (filterMode, ColumnFilterMode.TolUtil))
				{
					ClearColumn (row, mapping, "Eva$E");
				}	
			}
			return filterMode;
		}

		private void AddAlias (IDictionary aliases, string id, string key, object val)
		{
			AliasDummy alias = new AliasDummy (id, key, val);
			aliases.Add (key, alias);
		}

		/// <summary>
		/// mapping gives the cell index for an alias key; a key with no entry or an index outside
		/// the row is skipped.
		/// </summary>
		private void ClearColumn (Row row, IDictionary mapping, string key)
		{
			if (mapping[key] != null)
			{
				int index = (int) mapping[key];
				if (index >= 0 && index < row.Count)
				{
					row[index].Clear ();
				}
			}
		}

		public override string ToString ()
		{
			return "[Eval]";
		}
	}
}
