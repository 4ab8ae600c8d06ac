/*
 * Shows log messages in a list view tab, either live from the LogView's shared messages or from a
 * fixed list given at construction, which marks the page Static. Each rebuild clears the list and
 * passes every message through the level menu and then the filters. A message takes the colour of
 * the first matching filter, and the list is trimmed to MinLines once it exceeds MaxLines. New
 * live messages arrive through Append, which renders only while the page is visible and online;
 * hidden pages catch up by rebuilding in OnVisibleChanged.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Drareno.Applic;
using Drareno.Services.Log;

namespace Drareno.Logging
{
	class LogListPage : LogTabPage, ILogPage
	{

		private LogView _view;
		private LogListView _listView;
		private ArrayList _filters;
		private ArrayList _messages;
		private LStatus _status;
		private string _name;
		
		internal LogListPage(LogView view, string name) :
			this(view, name, null)
		{
		}
		internal LogListPage(LogView view, string name, ArrayList list)
		{
			_name = name;
			// set members
			_view = view;
			_messages = list;
			// A null list means the page follows the view's live messages and starts Online.
			_status = (list==null ? LStatus.Online : LStatus.Static);
			_filters = new ArrayList();
			
			// init list
			_listView = new LogListView();
			Controls.Add(_listView);
			_listView.ContextMenu = _view.LogMenu.PageMenu;

			if (_messages!=null)
			{
				// Set text
				UpdateView();
				// Static pages are titled with just the file name part of name.
				Text = Path.GetFileName(name);
			}
			else
			{
				Text = name;
			}
		}
		
		public Color TextForeColor
		{
			get { return _listView.ForeColor; }
			set { _listView.ForeColor = value; }
		}

		public Color TextBackColor
		{
			get { return _listView.BackColor; }
			set { _listView.BackColor = value; }
		}

		public Font TextFont
		{
			get { return _listView.Font; }
			set { _listView.Font = value; }
		}

		public LStatus LogStatus
		{
			get
			{
				return _status;
			}
			set
			{
				// Only live pages change status, and Offline is never taken; switching back to
				// Online rebuilds the list so missed messages appear.
				if (_messages==null)
				{
					if (value!=LStatus.Offline && _status!=value)
					{
						_status = value;
						if (_status==LStatus.Online)
						{
							UpdateView();
						}
					}
				}
			}
		}

		public ViewData ViewData
		{
			get
			{
				return new ListViewData(_name, _status, _filters);
			}
		}

		internal IEnumerable LogMessages
		{
			get { return (_messages!=null) ? (IEnumerable)_messages : _view.LogMessages; }
		}

		internal ArrayList Filters
		{
			get 
			{ 
				// Returns copies made by Filter.Copy, so the caller's edits don't affect the page
				// until the list is set back.
				ArrayList copy = new ArrayList();
				foreach (Filter f in _filters)
				{
					copy.Add(f.Copy());
				}
				return copy;
			}
			set 
			{ 
				// The old list is emptied and the given list itself is kept, while a null value
				// leaves no filters. The view is rebuilt either way.
				_filters.Clear();
				if (value!=null)
				{
					_filters = value;
				}
				UpdateView();
			}
		}

		public void Clear()
		{
			_listView.Items.Clear();
		}

		public void CheckMaxLines()
		{
			// Clear excessive lines
			if (_listView.Items.Count > _view.MaxLines)
			{
				_listView.BeginUpdate();
				int count = _listView.Items.Count;
				ArrayList items = new ArrayList();
				// Keeps only the newest MinLines items: with MaxLines 1000, MinLines 500 and 1001
				// items, items 501 to 1000 remain.
				for (int i = Math.Max(0, _listView.Items.Count - _view.MinLines); i < _listView.Items.Count; i++)
				{
						items.Add(_listView.Items[i]);
				}
				ListViewItem[] list = new ListViewItem[items.Count];
				items.CopyTo(list);
				_listView.Items.Clear();
				_listView.Items.AddRange(list);
				_listView.EndUpdate();
			}
		}

		public int Search(string pattern, int offset, bool searchUp, bool ignoreCase)
		{
			// Search not supported
			return -1;
		}

		public Point TranslatePosition(int pos)
		{
			return new Point();
		}

		internal void UpdateSize()
		{
			_listView.UpdateSize(_view.LogMenu);
		}

		internal void UpdateView(Filter f)
		{
			// Single-filter rebuild: messages that fail f are dropped, and the rest take f's
			// colour.
			lock (LogMessages)
			{
				Clear();
				foreach (LogMessage msg in LogMessages)
				{
					if ( _view.LogMenu.IsLogged((LogLevel)msg.ImageIndex) && 
						 f.Match(msg) )
					{
						Add(msg.Item, f.Color);
					}
				}
				CheckMaxLines();
			}
			UpdateSize();
		}

		internal void UpdateView()
		{
			UpdateView(_filters);
		}

		internal void UpdateView(ArrayList flist)
		{
			bool match;
			lock (LogMessages)
			{
				Clear();
				// filter log messages
				foreach (LogMessage msg in LogMessages)
				{
					if ( _view.LogMenu.IsLogged( (LogLevel)msg.ImageIndex) )
					{
						// With filters, a message shows only if one of them matches. Without
						// filters, ImageIndex 0 to 3 map to the Error, Warning, Info and Debug
						// menu flags, and any other index is shown.
						if (flist.Count>0)
						{
							FilterMessage(msg, flist);
						}
						else
						{
							// no filters defined, just output all according to Loglevel menu-selection
							match = true;
							switch (msg.ImageIndex)
							{
								case 0: match = _view.LogMenu.LogError; break;
								case 1: match = _view.LogMenu.LogWarning; break;
								case 2: match = _view.LogMenu.LogInfo; break;
								case 3: match = _view.LogMenu.LogDebug; break;
							}
							if (match)
							{
								Add(msg.Item, TextForeColor);
							}
						}
					}
				}
			}
			CheckMaxLines();
			UpdateSize();
		}

		private void Add(ListViewItem item, Color c)
		{
			item.ForeColor = c;
			_listView.BeginUpdate();
			_listView.Items.Add(item);
			_listView.EndUpdate();
			// Scrolls after each added item, so a rebuild follows the tail as it grows.
			ScrollToEnd();
		}

		internal void Append(LogMessage msg)
		{
			// Skips shutdown and pages that are hidden, offline or not yet created;
			// OnVisibleChanged rebuilds them later.
			if (!_view.Exiting && IsHandleCreated && Visible && _status==LStatus.Online) 
			{
				FilterMessage(msg, _filters);
				CheckMaxLines();
				UpdateSize();
				ScrollToEnd();
			}
		}

		private void FilterMessage(LogMessage msg, ArrayList flist)
		{
			if (flist.Count>0)
			{
				// The first match wins: its colour is used and later filters are not checked.
				foreach (Filter f in flist)
				{
					if (f.Match(msg))
					{
						Add(msg.Item, f.Color);
						break;
					}
				}
			} 
			else
			{
				Add(msg.Item, TextForeColor);
			}
		}

		internal void GetFilterStatus(out bool status, out string result)
		{
			result = "";
			status = false;
			foreach (Filter f in _filters)
			{
				result += f.ToString();
				// Status is true when at least one filter is Active; result joins the text of
				// every filter.
				status |= f.Active;
			}
		}

		protected override void OnVisibleChanged(System.EventArgs e)
		{
			if (Visible)
			{
				// update now
				UpdateView();
			}
			base.OnVisibleChanged(e);
		}

		public void ScrollToEnd()
		{
			// only scroll while online
			if (_status==LStatus.Online && IsSelected && _view.LogMenu.Scrolling && _listView.Items.Count>0)
			{
				// An ArgumentOutOfRangeException from EnsureVisible is caught and ignored, so it
				// never reaches the caller.
				try
				{
					_listView.EnsureVisible(_listView.Items.Count - 1);
				}
				catch (ArgumentOutOfRangeException)
				{
					// Suppress bug
				}
			}
		}
    }
}
