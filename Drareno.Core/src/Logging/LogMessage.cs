/*
 * Holds one log entry as strings plus an optional exception, shortening long text when it is
 * constructed. It exposes the entry through the ILogMessage getters, as a Windows Forms
 * ListViewItem row, and as a one-line key=value summary from ToString.
 */
using System; 
using System.Windows.Forms; 
using Drareno.Services.Log;
using Drareno.Logging; 
 
namespace Drareno.Logging 
{ 
	internal class LogMessage : ILogMessage	//UI 
	{ 
		private int _index; 
		private string _level; 
		private string _time; 
		private string _thread; 
		private string _assembly; 
		private string _namespace; 
		private string _source; 
		private string _text; 
		private Exception _exception; 
 
		public LogMessage(int index, 
						  string level, 
						  string time, 
						  string thread, 
						  string ass, 
						  string nspace, 
						  string source, 
						  string text, 
						  Exception ex
						  ) 
		{ 
			_index = index; 
			_level = level; 
			_time = time; 
			_thread = thread; 
			_assembly = ass; 
			_namespace = nspace; 
			_source = source; 
			// Text over 256 characters keeps its first 256 and gains " (...)", so 300 characters
			// become 262. Null or shorter text is stored as given. Item and ToString both see the
			// shortened form.
			_text = ((text != null) && text.Length > 256) ? 
				text.Substring(0,256) + " (...)" : text; 
			_exception = ex; 
 
		} 
 
		/// <summary>
		/// Returns the index passed to the constructor, which Item also uses as the row's image
		/// index.
		/// </summary>
		internal int ImageIndex 
		{ 
			get { return _index; } 
		} 
 
 
		//ILogMessage  
		public string LogLevel 
		{ get { return _level; } } 
 
		public string TimeStamp 
		{ get { return _time; } } 
 
		public string Thread 
		{ get { return _thread; } } 
 
		public string Assembly 
		{ get { return _assembly; } } 
 
		public string Namespace 
		{ get { return _namespace; } } 
 
		public string Source 
		{ get { return _source; } } 
 
		public string Text 
		{ get { return _text; } } 
 
		public Exception Exception 
		{ get { return _exception; } } 
		//ILogMessage 
 
		//UI  
		public ListViewItem Item 
		{ 
			get 
			{ 
				// The text fields go into the row in this order: level, time, thread, assembly,
				// namespace, source, text. Each call to Item builds a new ListViewItem.
				string[] items = {	_level, 
									  _time, 
									  _thread, 
									  _assembly, 
									  _namespace, 
									  _source, 
									  _text	}; 
 
				return new ListViewItem(items, _index); 
			} 
		} 
		//UI 
 
		public override string ToString() 
		{ 
			System.Text.StringBuilder msg = new System.Text.StringBuilder(256); 
			msg.Append("LogLevel="); 
			msg.Append(_level); 
			msg.Append(", Time="); 
			msg.Append(_time); 
			msg.Append(", Thread="); 
			msg.Append(_thread); 
			msg.Append(", Assembly="); 
			msg.Append(_assembly); 
			msg.Append(", Namespace="); 
			msg.Append(_namespace); 
			msg.Append(", Source="); 
			msg.Append(_source); 
			msg.Append(", Text="); 
			msg.Append(_text); 
 
			// Only the exception's Message is added. A null exception leaves this field out.
			if(_exception!=null) 
			{ 
				msg.Append(", Exception="); 
				msg.Append(_exception.Message); 
			} 
 
			return msg.ToString(); 
		} 
	} 
} 
