using System;
using System.Windows.Forms;
using System.Drawing;
using System.Text;
using Drareno.Applic;
using System.Text.RegularExpressions;

namespace Drareno.Logging
{
	/// <summary>
	/// A filter for messages
	/// </summary>
	class Filter : ServiceProperties
	{
		/// <summary>
		/// A null or wildcard value ("Any", "*", ".*") turns off that field's test. Level is
		/// matched as a substring, Thread, Assembly and Namespace exactly, and Source and Message
		/// as regular expressions.
		/// </summary>
		public string       Level, Thread, Assembly, Namespace, Source, Message;
		public Color        Color;
		// handles an Any/* comparison
		private static bool Any( string s )
		{
			// The comparison is case-sensitive, so "any" is a real value and not a wildcard.
			return s == null || s.Equals("Any") || s.Equals("*") || s.Equals(".*");
		}
		/// <summary>
		/// Constructs a filter with no descrimination (everything is filtered)
		/// </summary>
		public Filter() { 	Namespace = Assembly = Thread = Level = "Any"; Source = Message = "*"; Color = Color.Black; }
		/// <summary>
		/// Constructs a filter with specific matching descrimination
		/// </summary>
		/// <param name="level">level to filter</param>
		/// <param name="thread">thread to filter</param>
		/// <param name="assembly">assembly to filter</param>
		/// <param name="nspace">namespace to filter</param>
		/// <param name="source">source to filter</param>
		/// <param name="message">message to filter</param>
		/// <param name="col">color of item matching the filter</param>
		internal Filter( string level, string thread, string assembly, string nspace, string source, string message, Color col )
		{
			Level = level;
			Thread = thread;
			Assembly = assembly;
			Namespace = nspace;
			Source = source;
			Message = message;
			Color = col;
		}
		/// <summary>
		/// Gets a value indicating whether the filter does any filtering
		/// </summary>
		public bool Active { get { return !( Any(Level) && Any(Thread) && Any(Assembly) && Any(Namespace) && Any(Source) ) || !Any(Message); } }
		/// <summary>
		/// Copies the value of this filter
		/// </summary>
		/// <returns>a copy of the filter</returns>
		public Filter Copy() { return new Filter( Level, Thread, Assembly, Namespace, Source, Message, Color); }
		/// <summary>
		/// checks if the log message matches the filter (and thus should be highlighted)
		/// </summary>
		/// <param name="item">message to check filter against</param>
		/// <returns>true if it does, else false</returns>
		public bool Match(LogMessage item)
		{
			// This is a substring test, so a Level of "ERR" also matches a level of "ERROR".
			if( !Any(Level) && item.LogLevel.IndexOf(Level) < 0 ) return false;
			if( !Any(Thread) && !item.Thread.Equals(Thread) ) return false;
			if( !Any(Assembly) && !item.Assembly.Equals(Assembly) ) return false;
			if( !Any(Namespace) && !item.Namespace.Equals(Namespace) ) return false;
			else
			{
				if( !Any(Source) )
				{
					// A malformed pattern makes the message fail to match here, while the
					// ListViewItem overload logs the error and lets the item match.
					try { if( !Regex.Match(item.Source, Source).Success ) return false; }
					catch( Exception ) { return false; }
				}
				if( !Any(Message) )
				{
					try { if( !Regex.Match(item.Text, Message).Success ) return false; }
					catch( Exception ) { return false; }
				}
			}
			return true;
		}
		/// <summary>
		/// checks if the list view item matches the filter (and thus should be highlighted)
		/// </summary>
		/// <param name="item">list view item to check filter against</param>
		/// <returns>true if it does, else false</returns>
		public bool Match(System.Windows.Forms.ListViewItem item)
		{
			// Columns are read by position: 0 level, 2 thread, 3 assembly, 4 namespace, 5 source,
			// 6 text. Column 1 is never tested.
			if( !Any(Level) && item.SubItems[0].Text.IndexOf(Level) < 0 ) return false;
			if( !Any(Thread) && !item.SubItems[2].Text.Equals(Thread) ) return false;
			if( !Any(Assembly) && !item.SubItems[3].Text.Equals(Assembly) ) return false;
			if( !Any(Namespace) && !item.SubItems[4].Text.Equals(Namespace) ) return false;
			else
			{
				if( !Any(Source) )
				{
					// A malformed pattern is logged on every call and does not reject the item.
					try { if( !Regex.Match(item.SubItems[5].Text, Source).Success ) return false; }
					catch( Exception ex ) { LogService.LogError( this, "Match", "Malformed Regular Expression: "+Source, ex ); }
				}
				if( !Any(Message) )
				{
					try { if( !Regex.Match(item.SubItems[6].Text, Message).Success ) return false; }
					catch( Exception ex ) { LogService.LogError( this, "Match", "Malformed Regular Expression: "+Message, ex ); }
				}
			}
			return true;
		}
		/// <summary>
		/// Writes the filter into a human readable lambda-esque string form
		/// </summary>
		/// <returns>string form of filter</returns>
		public override string ToString()
		{
			// When every field is a wildcard, the filter prints as {*.*}.
			if( !Active )
			{
				return "{*.*}";
			}
			else
			{
				StringBuilder buffer = new StringBuilder();
				buffer.Append('{');
				bool first = true;
				// Only non-wildcard fields appear, in a fixed order. For example, Level "ERROR"
				// and Message "timeout" give {L="ERROR", M="timeout"}.
				if( !Any(Level) ) Append( buffer, ref first, "L", Level );
				if( !Any(Thread) ) Append( buffer, ref first, "T", Thread );
				if( !Any(Assembly) ) Append( buffer, ref first, "A", Assembly );
				if( !Any(Namespace) ) Append( buffer, ref first, "N", Namespace );
				if( !Any(Source) ) Append( buffer, ref first, "S", Source );
				if( !Any(Message) ) Append( buffer, ref first, "M", Message );
				buffer.Append('}');
				return buffer.ToString();
			}
		}
		private void Append( StringBuilder b, ref bool first, string pref, string suff )
		{
			// The separator goes before every entry except the first.
			if( !first ) b.Append(", ");
			b.Append( pref );
			b.Append("=\"");
			b.Append( suff );
			b.Append('"');
			first = false;
		}
	}
}
