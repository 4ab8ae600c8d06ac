/*
 * Hosts the log service window: it formats log messages, writes them to an optional UTF-8 log file
 * and to the console, and keeps an in-memory message buffer shown in a tab control. Log may be
 * called from any thread; file and console output happen on the calling thread, while the buffer
 * and the view are updated by LogCore, posted to the UI thread with BeginInvoke when needed. The
 * constructor builds the controls, forces the window handle into existence and calls Start, which
 * restores saved settings and logs a start line; StopLogging logs closing lines, closes the file
 * and stops the service. ViewProperties moves settings between a LogServiceProperties object and
 * the menu, tab, toolbar and fields.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using Drareno.Applic;
using Drareno.Controls;
using Drareno.Serial;
using Drareno.Services.Log;
using Drareno.Xml;

namespace Drareno.Logging
{
	internal class LogView : ServiceView, IMessageBoxContainer, IFormContainer, IResourceContainer
	{
		private IconMenuToolBar toolBar;
		private LogTabControl tab;
		private LogStatusBar statusBar;
		private LogMenu menu;

		private string _logFile;
		private string _currentLogFile;
		private TextWriter _logWriter;
		/// <summary>
		/// Created in Start and cleared in StopLogging; Log hands it to BeginInvoke to reach
		/// LogCore on the UI thread.
		/// </summary>
		private LogCoreDelegate _logDelegate;
		private SortedList _resources;
		private ArrayList _messages;
		/// <summary>
		/// Once the buffer holds more than _maxLines messages, CheckMaxLines drops the oldest down
		/// to _minLines.
		/// </summary>
		private int _maxLines;
		private int _minLines;
		/// <summary>
		/// Number of names OpenLogFile tries before giving up.
		/// </summary>
		private int _maxRetries;

		internal LogView ()
		{
			// Unhandled exceptions on the UI thread are only written to the console.
			Application.ThreadException += new ThreadExceptionEventHandler ( OnThreadException);

			_logFile = "";
			_currentLogFile = "";
			_logWriter = null;
			_messages = new ArrayList ();
			_maxLines = 1000;
			_minLines = 500;
			_maxRetries = 10;

      _resources = new SortedList ();

      statusBar = new LogStatusBar ( this);
      menu = new LogMenu ( this);
      toolBar = new IconMenuToolBar ( menu);
      tab = new LogTabControl ( this);
      toolBar.ContextMenu = menu.ToolBarMenu;

      SuspendLayout ();

			Controls.Add ( toolBar);
			Controls.Add ( statusBar);

      ContextMenu = menu.TabMenu;
      Icon = statusBar.NotifyIcon;
      Menu = menu;
      Name = "LogView";
      Text = "Quindos Log Service";

			ResumeLayout (false);

			// Reading Handle creates the window handle now, so IsHandleCreated holds and Log can
			// post to the UI thread with BeginInvoke before the form is ever shown.
			IntPtr forceCreationOfTheApplicationForm = this.Handle;

			// Runs last because restoring the properties writes into the menu, tab and toolbar
			// built above.
			Start ();
    }

    protected override void OnVisibleChanged ( EventArgs args)
    {
      if (Visible)
      {
        RestoreClientSize ();
        tab.UpdateSize ();
      }
      base.OnVisibleChanged (args);
    }

    protected override void OnSizeChanged ( EventArgs args)
    {
      // Stores the size only while ViewVisible holds, so resizing a hidden view does not overwrite
      // the saved size.
      if (ViewVisible)
      {
        StoreClientSize ();
        tab.UpdateSize ();
      }
      base.OnSizeChanged (args);
    }

    private void OnThreadException ( object source, ThreadExceptionEventArgs args)
    {
      Console.WriteLine ( "[LogView.OnThreadException] caught " + args);
    }

		protected override ArrayList FormsList
		{
			get
			{
				ArrayList list = base.FormsList;
				list.AddRange ( menu.Forms);
				list.Add ( toolBar.ConfigDialog);
				return list;
			}
		}

		protected override ArrayList MessageBoxList
		{
			get
			{
				ArrayList list = base.MessageBoxList;
				list.AddRange ( menu.MessageBoxes);
				return list;
			}
		}

		public IDictionary Resources
		{
			get
			{
				return _resources;
			}
		}

		protected override string ServiceName
		{
			get
			{
				return "LogViewer";
			}
		}
		protected override ViewProperties ViewProperties
		{
			get
			{
				// Fills the properties object taken from the base with the current state of the
				// tab, menu, toolbar and fields before handing it out.
				LogServiceProperties props = base.ViewProperties as LogServiceProperties;
				props.ForeColor   	= tab.TextForeColor;
				props.BackColor   	= tab.TextBackColor;
				props.Font     			= tab.TextFont;
				props.MaxLines		 	= _maxLines;
				props.MinLines		 	= _minLines;
				props.MaxRetries		= _maxRetries;
				props.LogErrors 		= menu.LogError;
        props.LogWarnings 	= menu.LogWarning;
				props.LogInfo   		= menu.LogInfo;
				props.LogDebug  		= menu.LogDebug;
				props.LogStackTrace = menu.LogStackTrace;
				props.LogTimeStamp	= menu.LogTimeStamp;
				props.LogContext		= menu.LogContext;
				props.LogAssembly		= menu.LogAssembly;
				props.LogNamespace 	= menu.LogNamespace;
				props.LogFile			 	= _logFile;
				props.LogToFile			= menu.LogToFile;
				props.LogToConsole	= menu.LogToConsole;
				props.ClearFile			= menu.ClearFileOnStartup;
				props.ToolBarStatus = toolBar.Status;
				props.ToolBarDock		= toolBar.Dock;
				props.ViewData			= tab.ViewData;
				return props;
			}
			set
			{
				LogServiceProperties props = value as LogServiceProperties;
				// A null value or one of another type falls back to the defaults of a new
				// LogServiceProperties.
				if ( props == null)
				{
					props = new LogServiceProperties ();
				}
        tab.TextForeColor 	= props.ForeColor;
        tab.TextBackColor 	= props.BackColor;
        tab.TextFont 		    = props.Font;
				// Goes through the properties rather than the fields so the buffer is trimmed and
				// the status bar refreshed; MinLines comes first so the trim in MaxLines already
				// uses the new lower bound.
				MinLines		 				= props.MinLines;
				MaxLines		 				= props.MaxLines;
				_maxRetries					= props.MaxRetries;
				menu.LogError 			= props.LogErrors;
        menu.LogWarning 		= props.LogWarnings;
				menu.LogInfo   			= props.LogInfo;
				menu.LogDebug  			= props.LogDebug;
				menu.LogStackTrace 	= props.LogStackTrace;
				menu.LogTimeStamp		= props.LogTimeStamp;
				menu.LogContext			= props.LogContext;
				menu.LogAssembly		= props.LogAssembly;
				menu.LogNamespace 	= props.LogNamespace;
				// Both the configured and the currently open file names restart from the saved
				// name.
				_currentLogFile =
				_logFile						= props.LogFile;
				menu.ClearFileOnStartup	= props.ClearFile;
				// Appends unless ClearFile is set, in which case numbered side files are deleted
				// and the file is truncated; the menu then shows whether a writer really opened,
				// not just what was requested.
				menu.LogToFile	 		= SetFileLogging ( props.LogToFile, !props.ClearFile);
				menu.LogToConsole 	= props.LogToConsole;
				tab.ViewData				= props.ViewData;
				toolBar.Status			= props.ToolBarStatus;
				toolBar.Dock				= props.ToolBarDock;
				base.ViewProperties = value;
			}
		}

		internal string LogFile
		{
			get
			{
				return FileService.GetPath ( _logFile);
			}
			set
			{
				// Keeps only the file name. "C:\\logs\\q.log" gives "q.log", and a bare name is kept
				// whole.
				string file = System.IO.Path.GetFileName ( value);
				// Reopens only when the name changes; OpenLogFile(false) truncates the new file.
				if ( file != _logFile)
				{
					_logFile = file;
					OpenLogFile ( false);
				}
				UpdateResources ();
			}
		}

		internal LogTabControl Tab
		{
			get
			{
				return tab;
			}
		}

		internal LogMenu LogMenu
		{
			get
			{
				return menu;
			}
		}

		internal LogStatusBar StatusBar
		{
			get
			{
				return statusBar;
			}
		}

		internal int MaxLines
		{
			get
			{
				return _maxLines;
			}
			set
			{
				_maxLines	= value;
				CheckMaxLines ();
				statusBar.UpdateResources ();
			}
		}

		internal int MinLines
		{
			get
			{
				return _minLines;
			}
			set
			{
				_minLines = value;
				statusBar.UpdateResources ();
			}
		}

		internal IEnumerable LogMessages
		{
			get
			{
				return _messages;
			}
		}

		internal string LogDirectory
		{
			get
			{
				return FileService.RootDirectory;
			}
		}
		
		// IResourceContainer
		public void UpdateResources ()
		{
			statusBar.UpdateResources ();
			// Shows _currentLogFile, which after failed attempts is a numbered fallback name
			// rather than _logFile.
			statusBar.SetLogFileStatus ( _logWriter != null, _currentLogFile);
			// The menu check follows whether a writer is open, so it clears itself when opening
			// failed.
			menu.LogToFile = _logWriter != null;
		}

    protected override void OnLanguageChanged ()
    {
      toolBar.UpdateText ();
      base.OnLanguageChanged ();
    }

    protected override ViewProperties CreateViewProperties ()
    {
      return new LogServiceProperties ();
    }

    internal void ClearBuffer ()
		{
			lock ( _messages)
			{
				_messages.Clear ();
			}
			statusBar.LineCount	= 0;
		}
		
		/// <summary>
		/// Reopening without append empties the file; when file logging is off the writer is closed
		/// again, leaving an empty file behind.
		/// </summary>
		internal void ClearFile ()
		{
			OpenLogFile ( false);
			if ( !menu.LogToFile)
			{
				CloseLogFile ();
			}
		}
		
		private void CheckMaxLines ()
		{
			// With 1000 and 500 as limits and 1001 messages, count is 501 and the oldest 501 are
			// removed, leaving 500; the count > 0 test keeps RemoveRange from getting a negative
			// count when _minLines exceeds the buffer size.
			int count = _messages.Count - _minLines;
			if ( _messages.Count > _maxLines && count > 0)
			{
				lock ( _messages)
				{
           _messages.RemoveRange ( 0, count);
					statusBar.LineCount = _messages.Count;
				}
			}
			// The tab trims its own display on every call, whether or not the buffer was trimmed.
			tab.CheckMaxLines ();
		}
		
		internal bool SetFileLogging ( bool state, bool append)
		{
			// When not appending, numbered side files from earlier fallbacks are deleted first:
			// for "q.log" every "q_*.log" in the log directory; files that cannot be deleted are
			// left in place.
			if ( !append)
			{
				string rootDir = System.IO.Path.GetDirectoryName ( FileService.GetPath ( _logFile));
				if ( System.IO.Directory.Exists ( rootDir))
				{
					string pattern  = System.IO.Path.GetFileNameWithoutExtension ( _logFile);
					string ext 			= System.IO.Path.GetExtension ( _logFile);
					string [] files	= System.IO.Directory.GetFiles ( rootDir, pattern + "_*" + ext);
					foreach ( String file in files)
					{
						try
						{
							System.IO.File.Delete ( file);
						}
						catch ( Exception) {}
					}
				}
			}

			if ( state)
			{
				OpenLogFile ( append);
			}
			else
			{
				CloseLogFile ();
			}
			UpdateResources ();
			// Reports whether a writer is open after the call, which can differ from state when
			// opening fails.
			return ( _logWriter != null);
		}
		
		private void OpenLogFile ( bool append)
		{
			// With no file name set, nothing is closed or opened and the current writer stays as
			// it is.
			if ( _logFile != null && _logFile.Length > 0)
			{
				CloseLogFile ();
				lock ( this)
				{
					_currentLogFile	= _logFile;
					string pattern 	= System.IO.Path.GetFileNameWithoutExtension ( _logFile);
					string ext 			= System.IO.Path.GetExtension ( _logFile);

					int index = 0;
					// The first attempt uses _logFile; each IOException moves to the next numbered
					// name, so "q.log" is followed by "q_00.log", "q_01.log" and so on, up to
					// _maxRetries attempts in all. Only the first failure logs a warning; if every
					// attempt fails an error is logged and _logWriter stays null.
					for ( int n = 0; n < _maxRetries; ++n)
					{
						try
						{
							System.IO.Stream stream = FileService.GetOutputStream ( _currentLogFile, append);	
							// Synchronized wraps the writer so lines written from several threads
							// in Log do not interleave.
							_logWriter = TextWriter.Synchronized ( new System.IO.StreamWriter ( stream, System.Text.Encoding.UTF8));
							return;
						}
						catch ( System.IO.IOException ex)
						{
							if ( n == 0)
							{
								Log ( LogLevel.Warning, this, "OpenLogFile", "Opening the LogFile '" + _currentLogFile + "' failed", ex);
							}
							_currentLogFile = pattern + "_" + ( index++).ToString ( "D2") + ext;
						}
					}
					Log ( LogLevel.Error, this, "OpenLogFile", "Unable to open LogFile '" + _logFile + "' - maximum number of retries exceeded!", null);
				}
			}
		}
		
    internal void ConfigureToolBar ()
    {
      toolBar.Configure ();
    }

		private void CloseLogFile ()
		{
			lock ( this)
			{
				if ( _logWriter != null)
				{
					_logWriter.Flush ();
					_logWriter.Close ();
					_logWriter = null;
				}
			}
		}
			
		private string GetContext ()
		{
			// Gives the managed thread id as four hex digits, as in "[001A]", followed by the
			// thread name when it has one.
			string context = String.Format ( "[{0:X4}]", Thread.CurrentThread.ManagedThreadId);
			Thread thread = Thread.CurrentThread;
			if ( thread.Name != null && thread.Name.Length > 0)
			{
				context = context + " " + thread.Name;
			}
			return context;
		}
		
		private void Start ()
		{
			lock ( this)
			{
				tab.Init ();

				// Must exist before the first Log call below, which may post to LogCore through
				// it.
				_logDelegate = new LogCoreDelegate ( LogCore);

        RestoreProperties ();
        RegisterInBar ();

				Log ( LogLevel.Info, this, "Start", "Quindos LogService started at " + DateTime.Now, null);
			}
		}
		
		internal void StopLogging ()
		{
			lock ( this)
			{
				if ( _logDelegate != null)
				{
					Log ( LogLevel.Info, this, "Stop", "Quindos LogService stopped at " + DateTime.Now, null);
					// LogLevel.None falls to the default case, so this writes a line without type,
					// time or context as the last output before the file is closed.
					Log ( LogLevel.None, null, "", "", null);
					_logDelegate = null;
					CloseLogFile ();
					Stop ();
				}
			}
		}

		/// <summary>
		/// Returns a new list of the matching messages taken under the buffer lock, so the caller
		/// can walk it while logging goes on.
		/// </summary>
		internal IList FilterMessages ( ILogFilter filter)
		{
			lock ( this)
			{
				ArrayList filteredMsgs = new ArrayList ();
				lock ( _messages)
				{
					foreach ( LogMessage msg in _messages)
					{
						if ( filter.Match ( msg))
						{
							filteredMsgs.Add ( msg);
						}
					}
				}
				return filteredMsgs;
			}
		}
		
		delegate void LogCoreDelegate ( LogMessage msg, string buf);

		internal void Log ( LogLevel level, object sender, string method, string message, Exception exception)
		{
			// After termination messages reach only the console.
			if ( Exiting)
			{
				string context = sender != null  ?  sender.GetType().Name + "." + method  :  method;
				Console.WriteLine ( "[LogView.Log] LogService was terminated, Message ignored: [" + context + "] " + message);
			}
			else
			{
				bool show = true;
				bool long_type = true;
				// Each known level is shown only when its menu option is on; any other level is
				// always shown, without type, time or context.
				switch ( level)
				{
					case LogLevel.Error:
						show = menu.LogError;
						break;
					case LogLevel.Warning:
						show = menu.LogWarning;
						break;
					case LogLevel.Info:
						show = menu.LogInfo;
						break;
					case LogLevel.Debug:
						show = menu.LogDebug;
						break;
					default:
						long_type = false;
						break;
				}

				System.Text.StringBuilder buf = new System.Text.StringBuilder ( 256);
				
				string type = long_type  ?  " " + level.ToString ()  :  "";
				string time = long_type  ?  DateTime.Now.ToString ()  :  "";
				string context = long_type  ?  GetContext ()  :  "";
				
				string source, assembly, nspace;
				if ( sender != null)
				{
					Type s = sender.GetType ();
					// An assembly full name has the form "Name, Version=…, Culture=…", so
					// splitting on ',' and '=' puts the simple name at [0] and the version at [2],
					// giving "Name [version]".
					String[] sdata = s.Assembly.FullName.Split ( new char[]{',', '='});
					source = s.Name + "." + ( method  ??  "");
					assembly = sdata[0] + " [" + sdata[2] + "]";
					nspace = s.Namespace;
				}
				else
				{
					source = method  ??  "";
					assembly = "";
					nspace = "";
				}
				
				// The header is built in the order time, {context}, assembly, [namespace.source],
				// type and a colon, each part only when its menu option or long_type asks for it.
				if ( show)
				{
					if ( menu.LogTimeStamp)
					{
						buf.Append ( time);
						buf.Append ( ' ');
					}
					if ( menu.LogContext)
					{
						buf.Append ( '{');
						buf.Append ( context);
						buf.Append ( "} ");
					}
					if ( menu.LogAssembly)
					{
						buf.Append ( assembly);
						buf.Append ( " ");
					}
					if ( long_type)
					{
						buf.Append ( '[');
					}
					if ( menu.LogNamespace)
					{
						buf.Append ( nspace);
						buf.Append ( '.');
					}
					buf.Append ( source);
					if ( long_type)
					{
						buf.Append ( ']');
					}
					buf.Append ( type);
					if ( long_type)
					{
						buf.Append ( ':');
					}
				}

				// Check exception
				System.Text.StringBuilder body = new System.Text.StringBuilder ( 128);
				if ( message != null)
				{
					buf.Append ( ' ');
					body.Append ( message);
				}
				if ( exception != null)
				{
					// The ": " separator appears only when a non-empty message comes before the
					// exception text.
					if ( message != null && message.Length > 0)
					{
						body.Append ( ": ");
					}
					body.Append ( "caught '");
					body.Append ( exception.GetType ());
					body.Append ( '(');
					body.Append ( exception.Message);
					if ( exception.InnerException != null)
					{
						body.Append ( ", caused by: ");
						body.Append ( exception.InnerException.Message);
					}
					body.Append ( ")'");
				}
				// The body without header or stack trace goes into the LogMessage, while buf holds
				// the full line used for file, console and view.
				String main = body.ToString ();
				buf.Append ( main);
				if ( exception != null && menu.LogStackTrace)
				{
					buf.Append ( '\n');
					buf.Append ( exception.StackTrace);
				}
				
				// Do the message handling
				LogMessage msg = new LogMessage ( (int) level, type, time, context, assembly, nspace, source, main, exception);
				if ( show)
				{
					try
					{
						// Write file directly, other output needs cross thread invokation...
						string text = buf.ToString ();
						// File and console are written on the calling thread; only the buffer and
						// the view go through LogCore.
						if ( _logWriter != null)
						{
							_logWriter.WriteLine ( text);
						}
						if ( menu.LogToConsole)
						{
							Console.WriteLine ( text);
						}
						// The view is reached only once the handle exists; from other threads
						// BeginInvoke posts the call and returns at once.
						if ( this.IsHandleCreated)
						{
							if ( InvokeRequired)
							{
								BeginInvoke ( _logDelegate, new Object [] {msg, text});
							}
							else
							{
								LogCore ( msg, text);
							}
						}
					}
					catch ( Exception ex)
					{
						Console.WriteLine ( "[LogView.Log] <<<Panic>>> caught: " + ex);
					}
				}
			}
		}
		
		/// <summary>
		/// Runs on the UI thread. It trims before adding, so the buffer can hold one message more
		/// than _maxLines until the next call.
		/// </summary>
		private void LogCore ( LogMessage m, string s)
		{
			if (! Exiting)
			{
				lock (_messages)
				{
					// CheckMaxLines locks _messages again, which is allowed because Monitor locks
					// can be re-entered by the same thread.
					CheckMaxLines ();
					_messages.Add ( m);
					statusBar.LineCount = _messages.Count;
				}
					
				try
				{
					if ( tab.LogToView)
					{
						tab.LogToFileView ( s);
					}
					tab.Append ( m);		
				}
				catch ( Exception e)
				{
					Console.WriteLine ( "[LogView.LogCore] <<<Panic>>> caught: " + e);
				}
			}
		}
	}
}
