/*
 * Holds the display settings for a source text view (font, colours, tag highlighting, line
 * numbers, word wrap and tab size) and tells subscribers through Changed when any of them changes,
 * flagging whether layout is affected. Setters compare before assigning, so rewriting an unchanged
 * value raises nothing. Set copies another instance or restores defaults and raises at most one
 * event. Format renders plain text as an RTF string according to the current settings, numbering
 * lines through the shared _currentLine field, which each call resets.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using Drareno.Applic;

namespace Drareno.Controls
{
	/// <summary>
	/// layoutChanged is true for tag highlighting, line number, word wrap or tab size changes, and
	/// false when only the font or colours changed.
	/// </summary>
	public delegate void SourceLayoutPropertiesChanged(SourceLayoutProperties sender, bool layoutChanged);

	/// <summary>
	/// Serializable props for a SourceLayoutPanel
	/// </summary>
	public class SourceLayoutProperties : ServiceProperties, IDisposable
	{
		private Color		_fore,_back;
		private Font		_font;

		private bool _highlightTags, _showLineNumbers, _wordWrap;
		private int	_tabSize;

		private SourceLayoutPropertiesChanged	_changed;

		public SourceLayoutProperties()
		{
			Set( null );
		}

		public SourceLayoutProperties( SourceLayoutProperties props )
		{
			Set( props );
		}

		public event SourceLayoutPropertiesChanged Changed
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add		{_changed += value;}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove	{_changed -= value;}
		}

		/// <summary>
		/// Only the four layout fields are compared with the defaults that Set(null) applies, so a
		/// non-default font or colour still counts as default.
		/// </summary>
		public bool IsDefault 
		{
			get
			{
				return !_highlightTags && !_showLineNumbers && !_wordWrap && _tabSize == 2;
			}
		}

		public Font Font
		{
			get {return _font;}
			set
			{
				if ( _font != value )
				{
					_font = value;
					FireChangedEvent( false );
				}
			}
		}

		public Color ForeColor
		{
			get {return _fore;}
			set
			{
				if ( _fore != value )
				{
					_fore = value;
					FireChangedEvent( false );
				}

			}
		}

		public Color BackColor
		{
			get {return _back;}
			set
			{
				if ( _back != value )
				{
					_back = value;
					FireChangedEvent( false );
				}

			}
		}

		public bool HighlightTags
		{
			get {return _highlightTags;}
			set 
			{
				if ( _highlightTags != value )
				{
					_highlightTags = value;
					FireChangedEvent( true );
				}
			}
		}

		public bool ShowLineNumbers
		{
			get {return _showLineNumbers;}
			set 
			{
				if ( _showLineNumbers != value )
				{
					_showLineNumbers = value;
					FireChangedEvent( true );
				}
			}
		}

		public bool WordWrap
		{
			get {return _wordWrap;}
			set 
			{
				if ( _wordWrap != value )
				{
					_wordWrap = value;
					FireChangedEvent( true );
				}
			}
		}

		public int TabSize
		{
			get {return _tabSize;}
			set
			{
				if ( _tabSize != value )
				{
					_tabSize = value;
					FireChangedEvent( true );
				}
			}
		}

		/// <summary>
		/// Only the handler list is cleared; the Font is not disposed, since Set copies Font
		/// references between instances.
		/// </summary>
		public void Dispose()
		{
			if ( _changed != null )
				_changed = null;	// kill handlers
		}

		private void FireChangedEvent( bool layoutChanged )
		{
			if ( _changed != null )
				_changed( this, layoutChanged );
		}

		public bool Equals( SourceLayoutProperties props )
		{
			// EqualsLayout returns false for a null argument first, so the short-circuit keeps
			// props from being dereferenced.
			bool	ret = EqualsLayout( props )					&&
						  props.ForeColor.Equals( ForeColor )	&&
						  props.BackColor.Equals( BackColor )	&&
						  props.Font.Equals( Font );
			return ret;
		}

		public bool EqualsLayout( SourceLayoutProperties props )
		{
			bool	ret = props!=null							&&
						  props.HighlightTags == HighlightTags	&&
						  props.ShowLineNumbers == ShowLineNumbers	&&
						  props.WordWrap == WordWrap			&&
						  props.TabSize == TabSize;
			return ret;
		}

		public void Set( SourceLayoutProperties props )
		{
			bool sendEventLayout;
			// In the constructors Equals compares against still-unset fields, and nobody is
			// subscribed yet. Set(null) always fires with layoutChanged true, because Equals(null)
			// is false.
			bool sendEvent = !Equals( props );
			if ( sendEvent )
				sendEventLayout = !EqualsLayout( props );
			else
				sendEventLayout = false;

			if ( props != null )
			{
				_font = props.Font;
				_fore = props.ForeColor;
				_back = props.BackColor;
				_highlightTags		= props.HighlightTags;
				_showLineNumbers	= props.ShowLineNumbers;
				_wordWrap			= props.WordWrap;
				_tabSize			= props.TabSize;
			}
			else
			{
				_font = Control.DefaultFont;
				_fore = Color.Black;
				_back = Color.White;
				_highlightTags		= false;
				_showLineNumbers	= false;
				_wordWrap			= false;
				_tabSize			= 2;
			}

			if ( sendEvent )
				FireChangedEvent( sendEventLayout );
		}

		public string Format( string text )
		{
			// The extra 500 characters leave room for the RTF control words and escapes.
			StringBuilder buf = new StringBuilder( text.Length + 500 );
			buf.Append( "{\\rtf1\\ansi\\b0 " );

            // some hackery - 'cause RichTextBox is friggin' rinky-dink
            if ( TabSize != 2 )
            {
                // Every non-overlapping pair of spaces becomes TabSize spaces, by way of an
                // intermediate run of uncommonChar. With TabSize 4, four spaces become 8 and three
                // spaces become 4+1=5.
                const char uncommonChar = (char)0x882A;
                string find = new string( ' ', 2 );
                string repl = new string( uncommonChar, TabSize );
                string repl2 = new string( ' ', TabSize );
                text = text.Replace( find, repl );
                text = text.Replace( repl, repl2 );
            }

			// Resetting here makes each call number its output from 00001.
			_currentLine = 0;
			int state;
			AddLineNumber( buf );
			if ( HighlightTags )
			{
				// States: 0 plain text, 1 bold tag name, 2 underlined attribute name, 3 quoted
				// attribute value, 4 inside a <! construct until its closing >.
				state = 0;
				foreach( char c in text )
				{
					switch ( state )
					{
						case 0:
							if ( c == '<' )
							{
								buf.Append( "\\b<" );
								state = 1;
							}
							else AppendNewline( buf, c );
							break;
							
						case 1:
							if ( c == ' ' )
							{
								// A space ends the bold name and starts underlining the next
								// attribute name.
								buf.Append( "\\b0  \\ul " );
								state = 2;
							}
							else if ( c == '>' )
							{
								buf.Append( ">\\b0" );
								state = 0;
							}
							else if ( c=='/' || c=='?' )
							{
								// Clears underline and re-enables bold, so a '/' or '?' reached
								// from state 2 is shown like the tag name.
								buf.Append( "\\ul0\\b " );
								buf.Append( c );
							}
							else if ( c=='!' )
							{
								buf.Append( c );
								// A '!' leaves the rest of the construct bold until the next '>',
								// whatever quotes or spaces it holds.
								state = 4;
							}
							else 
								AppendNewline( buf, c );
							break;

						case 2:
							if ( c=='/' || c=='?' )
							{
								buf.Append( "\\ul0\\b " );
								buf.Append( c );
								state = 1;
							}
							else if ( c == '=' )
							{
								// The state stays at 2, so the quote that follows opens the value.
								buf.Append( "\\ul0=" );
							}
							else if ( c == '"' )
							{
								buf.Append( c );
								state = 3;
							}
							else 
								AppendNewline( buf, c );
							break;

						case 3:
							if ( c == '"' )
							{
								buf.Append( c );
								// Bold resumes after the value; back in state 1, a space starts
								// another attribute and '>' closes the tag.
								buf.Append( "\\b " );
								state = 1;
							}
							else 
								AppendNewline( buf, c );
							break;

                        case 4:
                            if ( c=='>' )
                            {
                                buf.Append( c );
                                buf.Append( "\\b0 " );
                                state = 0;
                            }
                            else 
                                AppendNewline( buf, c );
                            break;
                    }
				}
				// Clears both styles in case the text ended inside a tag.
				buf.Append( "\\ul0\\b0 " );
			}
			else
			{
				foreach( char c in text )
				{
					AppendNewline( buf, c );
				}
			}
			
			// END doc
			buf.Append( "}" );

			return buf.ToString();
		}

		/// <summary>
		/// A \n becomes \par followed by the next line number, and \r is dropped, so CRLF yields a
		/// single paragraph break. Backslash and braces are escaped because RTF treats them as
		/// syntax.
		/// </summary>
		private void AppendNewline( StringBuilder b, char c )
		{
			if ( c == '\n' )
			{
				b.Append( "\\par " );
				AddLineNumber( b );
			}
			else if ( c != '\r' )
			{
				if ( c == '\\' || c == '{' || c == '}' )
					b.Append( '\\' );
				b.Append( c );
			}
		}

		private void AddLineNumber( StringBuilder b )
		{
			if ( ShowLineNumbers )
			{
				_currentLine++;
				b.Append( _currentLine.ToString( "d5" ) );
				b.Append( " " );
			}
		}

		int		_currentLine;
	}
}
