/*
 * Keeps every appended log string in a StringCollection and mirrors it into a read-only
 * RichTextBox, writing to the box directly only while the page is visible. When the page becomes
 * visible, or after old entries are trimmed, the text is rebuilt from the collection. Search,
 * TranslatePosition and ScrollToEnd all work on the text box contents, so they see only what has
 * been displayed.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Specialized;

namespace Drareno.Logging
{
	/// <summary>
	/// Log page showing the log as plain text.
	/// </summary>
	internal class LogTextPage : LogTabPage, ILogPage
	{
		#region Construction

		internal LogTextPage(LogView view, ContextMenu menu)
		{
			_view    = view;
			// Reused by UpdateFromBuffer to join the entries. The capacity only presizes it and
			// does not limit the text.
			_builder = new StringBuilder(65536);
			_buffer  = new StringCollection();
			_textbox = new RichTextBox();
			_textbox.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			_textbox.BackColor = System.Drawing.SystemColors.Window;
			_textbox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			_textbox.Dock = System.Windows.Forms.DockStyle.Fill;
			_textbox.Font = new System.Drawing.Font("Courier New", 9F);
			_textbox.ReadOnly = true;
			_textbox.Size = new System.Drawing.Size(832, 89);
			_textbox.Text = "";
			_textbox.WordWrap = false;
			_textbox.HideSelection = false;
			_textbox.ContextMenu = menu;

			Name = "pageTextView";
			Text = "File View";

			Controls.Add(_textbox);
		}
		#endregion

		#region ILogPage implementation

		public Color TextForeColor
		{
			get { return _textbox.ForeColor; }
			set { _textbox.ForeColor = value; }
		}
		public Color TextBackColor
		{
			get { return _textbox.BackColor; }
			set { _textbox.BackColor = value; }
		}
		public Font TextFont
		{
			get { return _textbox.Font; }
			set { _textbox.Font = value; }
		}
		/// <summary>
		/// Each read returns a new FileViewData; nothing from this page is put into it here.
		/// </summary>
		public ViewData ViewData
		{
			get { return new FileViewData(); }
		}
		public void Clear ()
		{
			_buffer.Clear();
			_textbox.Clear();
		}
		
		#endregion
		/// <summary>
		/// Counts Append calls, not newline characters. Trimming starts only once the count passes
		/// MaxLines and then goes down to MinLines, so the full rebuild does not happen on every
		/// append. For example, with MaxLines 1000 and MinLines 800, the 1001st entry drops the
		/// oldest 201.
		/// </summary>
		public void CheckMaxLines()
		{
			//
			// Check the number of lines to restrict
			//
			if (_buffer.Count > _view.MaxLines)
			{
				while (_buffer.Count > _view.MinLines)
				{
					_buffer.RemoveAt(0);
				}
				UpdateFromBuffer();
			}
		}

		/// <summary>
		/// Returns the index of the match and selects it in the box, or -1 when there is no match
		/// or the pattern is invalid.
		/// </summary>
		public int Search (string pattern, int offset, bool searchUp, bool ignoreCase)
		{
			string text   = _textbox.Text;

			// Configure search
			System.Text.RegularExpressions.RegexOptions options = System.Text.RegularExpressions.RegexOptions.None;
			if (ignoreCase)
			{
				options |= System.Text.RegularExpressions.RegexOptions.IgnoreCase;
			}
			if (searchUp)
			{
				options |= System.Text.RegularExpressions.RegexOptions.RightToLeft;
				// With RightToLeft the regex scans leftward from offset, so an offset of 0 would
				// find nothing. In that case the search starts from the end of the text instead.
				if (offset == 0) offset = text.Length;
			}

			// Execute search
			try 
			{
				System.Text.RegularExpressions.Regex expr = new System.Text.RegularExpressions.Regex (pattern, options);
				System.Text.RegularExpressions.Match match = expr.Match(text, offset);

				if (match != null && match.Success)
				{
					// Select text
					_textbox.Select (match.Index, match.Length);
					_textbox.ScrollToCaret();
					return match.Index;
				}
			}
			catch (Exception ex)
			{
				// An invalid pattern makes the Regex constructor throw. The error is logged and
				// the method falls through to return -1.
				LogService.LogError(this, "Search", "Invalid Regular Expression", ex);
			}
			return -1;
		}

		/// <summary>
		/// Returns X as the 1-based column and Y as the 1-based line, skipping '\r'. For example,
		/// in "ab\r\ncd" position 5 ('d') gives (2,2). A negative pos gives (0,0).
		/// </summary>
		public Point TranslatePosition (int pos)
		{
			int r = 0;
			int l = 0;
			if (pos >= 0)
			{
				if (_textbox != null)
				{
					string s = _textbox.Text;
					int    i = 0;
					while (i < s.Length && i < pos)
					{
						char c = s[i];
						if (c == '\n')
						{
							l ++;
							r = 0;
						} 
						else if (c != '\r')
						{
							r ++;
						}
						i ++;
					}
					l ++;
					r ++;
				}
			}
			return new Point(r,l);
		}

		#region "public section"
		/// <summary>
		/// Forces the text box handle to be created, even before the page is shown.
		/// </summary>
		internal void Init()
		{
			_textbox.CreateControl();
		}

		public void ScrollToEnd ()
		{

			// Scrolls only when log scrolling is on and this page is the selected tab.
			if (_view.LogMenu.Scrolling && IsSelected && _textbox.Text.Length > 1)
			{
				_textbox.Focus();
				_textbox.Select(_textbox.Text.Length, 0);
				_textbox.ScrollToCaret();
			}
		}				

		/// <summary>
		/// Entries are always buffered. While the page is hidden, the text box is left stale until
		/// OnVisibleChanged rebuilds it.
		/// </summary>
		internal void Append (string s)
		{
			_buffer.Add(s);
			if (Visible)
			{
				_textbox.AppendText(s);
			}
			CheckMaxLines();
			ScrollToEnd();
		}	
		#endregion
		#region "private section"
		private void UpdateFromBuffer ()
		{
			// The builder is emptied before and after use, so its capacity is kept without holding
			// a copy of the log.
			_builder.Length = 0;
			foreach (string l in _buffer)
				_builder.Append (l);
			
			_textbox.Text = _builder.ToString();
			_builder.Length = 0;
			ScrollToEnd();
		}
		
		protected override void OnVisibleChanged (EventArgs e)
		{
			// Brings in anything appended while the page was hidden.
			if (Visible)
				UpdateFromBuffer();
			
			base.OnVisibleChanged (e);
		}
		#endregion
		#region "data"
		private LogView _view;
		private RichTextBox _textbox;
		private StringBuilder _builder;
		private StringCollection _buffer;
		#endregion
	}

}
