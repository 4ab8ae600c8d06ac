								 //
									using	System;
									using	System.Drawing;
									using	System.Text;
									using	System.Globalization;
									//
									using	Drareno.Services;
									//
									//
									namespace	 Drareno.Pages.Hpgl
									{
										//---------------------------------------------------------------------
										internal class Scanner
										//=====================================================================
										{
											private static readonly CultureInfo INVARIANT = CultureInfo.InvariantCulture;
											private static readonly char NUL	= '\0';
											/// <summary>
											/// ETX closes the text read by NextLabel, and ESC
											/// starts a device-control prefix that NextMnemonic
											/// skips up to the next COLON.
											/// </summary>
											private static readonly char ETX	= (char)0x03;
											internal static readonly char ESC	= (char)0x1B;
											/// <summary>
											/// TERM ends an instruction, while SEP and SPACE are
											/// skipped between arguments and mnemonic letters.
											/// </summary>
											private static readonly char TERM	= ';';
											internal static readonly char COLON	= ':';
											private static readonly char SEP	= ',';
											private static readonly char SPACE	= ' ';
											//
											private static readonly string DIGITS	= "+-0123456789.";
											//
											private string	_buffer;
											/// <summary>
											/// _pos is the read cursor into _buffer. _current holds
											/// the index where the last mnemonic began, and
											/// CurrentToken uses it only to build diagnostic text.
											/// </summary>
											private int			_pos;
											private int			_current;
											//
											public	Scanner(string buffer)
											{
												_buffer	= buffer;
												_pos		= 0;
												_current	= 0;
											}
											//		
											public int CurrentPosition
											{
												get { return _pos; }
											}
											//		
											public string CurrentToken
											{
												get
												{
													// Shows the text from the last mnemonic to the
													// cursor inside <|...|>, then up to eight characters
													// still ahead; e.g. buffer "PA1x2;" after reading PA
													// and 1 gives "<|PA1|>x2;".
													StringBuilder sb = new StringBuilder();
													sb.Append('<');
													sb.Append('|');
													sb.Append(_buffer.Substring(_current, _pos - _current));
													sb.Append('|');
													sb.Append('>');
													sb.Append(_buffer.Substring(_pos, Math.Min(_buffer.Length - _pos, 8)));
													return sb.ToString();
												}
											}
											//		
											public bool HasMoreTokens
											{
												get
												{
													// Skipping separators is a side effect, so just
													// checking this property moves the cursor past any
													// spaces and commas.
													SkipSep();
													return _pos < _buffer.Length;
												}
											}
											//		
											public bool HasMoreArgs
											{
												get
												{
													SkipSep();
													bool v = false;
													if(_pos < _buffer.Length)
													{
														char c = _buffer[_pos];
														// An argument follows unless the next character is a
														// letter (the start of the next mnemonic) or a ';'
														// terminator.
														v = !(Char.IsLetter(c) || (c == TERM));
													}
													return v;
												}
											}
											//
											private char NextChar
											{
												get
												{
													// Separators are skipped first, so spaces or commas
													// between the two mnemonic letters are ignored; NUL
													// is returned as the end-of-input marker.
													SkipSep();
													char c = NUL;
													if(_pos < _buffer.Length)
													{
														c = _buffer[_pos++];
													}
													return c;
												}
											}
											//
											public string NextMnemonic
											{
												get
												{
													//
													// ( ESC ':' any ':' ) * message-unit-designator { message-unit }
													// The message-unit-designator is an ESC (1/11) followed by one
													// of ABCDEGHLMNO (4/1-4/15).
													//
													SkipTerm();
													// Leading ';' terminators are dropped, then each ESC
													// prefix is consumed up to and including its ':'
													// before the two mnemonic letters are taken.
													char c = NextChar;
													while(c == ESC)
													{
														// An ESC without a following ':' consumes the rest
														// of the buffer, so the next NextChar returns NUL
														// and the result is null.
														while(_pos < _buffer.Length)
														{
															char e = _buffer[_pos++];
															if(e == COLON)
															{
																break;
															}
														}
														c = NextChar;
													}
													//
													_current = Math.Max(_pos - 1, 0);
													// _current points at the first letter, one before
													// the cursor; e.g. ";;IN;" skips ";;", sets _current
													// to 2 and returns "IN". If either letter is
													// missing, null is returned as end of input.
													char d = NextChar;
													string mnemonic = null;
													if((c != NUL) && (d != NUL))
													{
														mnemonic = new string(new char[] { c, d });
													}
													return mnemonic;
												}
											}
											//		
											public float NextReal
											{
												get
												{
													//
													// Since no numeric format structure exists, each logical value within a parameter
													// must be separated by a separator or terminator.
													// Integer values must be separated by a separator.
													//
													SkipSep();
													// Takes the longest run of sign, digit and '.'
													// characters without checking its layout, so a run
													// such as "1-2" reaches Single.Parse and fails
													// there.
													int start = _pos;
													while(_pos < _buffer.Length)
													{
														char d = _buffer[_pos];
														if(DIGITS.IndexOf(d) >= 0)
														{
															_pos++;
														}
														else
														{
															break;
														}
													}
													//
													float v = Single.MinValue;
													// When parsing fails, including for an empty run, a
													// warning with CurrentToken is logged and
													// Single.MinValue is returned; the cursor stays past
													// the characters already consumed.
													try
													{
														v = Single.Parse(_buffer.Substring(start, _pos - start), INVARIANT);
													}
													catch(Exception)
													{
														Logger.LogWarning(this, "NextReal", "Invalid Number='" + this.CurrentToken + "'");
													}
													return v;
												}
											}
											//
											public PointF NextPoint
											{
												get
												{
													// The order matters because each NextReal advances
													// the cursor, so x is always the first of the two
													// numbers.
													float x = NextReal;
													float y = NextReal;
													return new PointF(x, y);
												}
											}
											//		
											public string NextLabel
											{
												get
												{
													//
													// Within a LB portion of an instruction, all characters between ETX delimiters are
													// interpreted as graphic characters.
													//
													int start = _pos;
													// Characters are read raw, without skipping
													// separators, up to and including ETX; the ETX is
													// consumed but left out of the result.
													while(_pos < _buffer.Length)
													{
														char d = _buffer[_pos++];
														if(d == ETX)
														{
															break;
														}
													}
													// At the end of the buffer nothing is read, so an
													// empty label is returned.
													string v = "";
													if (_pos > start)
													{
														v = _buffer.Substring(start, _pos - start - 1);
														// Every 'Ì' in the label text is replaced with 'µ'.
														v = v.Replace('Ì', 'µ');
													}
													return v;
												}
											}
											//
											private void	SkipSep()
											{
												// Only space and comma count as separators here, so
												// other whitespace stops the skip.
												while(_pos < _buffer.Length)
												{
													char c = _buffer[_pos];
													if((c == SPACE) || (c == SEP))
													{
														_pos++;
													}
													else
													{
														break;
													}
												}
											}
											//
											private void	SkipTerm()
											{
												while(_pos < _buffer.Length)
												{
													char c = _buffer[_pos];
													if(c == TERM)
													{
														_pos++;
													}
													else
													{
														break;
													}
												}
											}
											//
											public void SkipCommand()
											{
												// Moves past the rest of an instruction, stopping in
												// front of a letter without consuming it, or just
												// after a ';'; e.g. "12,3;PA" stops after ';' and
												// "12PA" stops at 'P'.
												while(_pos < _buffer.Length)
												{
													char c = _buffer[_pos];
													if(Char.IsLetter(c))
													{
														break;
													}
													else
													{
														_pos++;
														if(c == TERM)
														{
															break;
														}
													}
												}
											}
										}
									}
