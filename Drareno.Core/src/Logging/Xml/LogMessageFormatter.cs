using System;
using System.Xml;
using Drareno.Xml;
using Drareno.Xml.Formatter;

namespace Drareno.Logging.Xml
{
	/// <summary>
	/// Writes a logged message with all its columns, so an exported log can be opened again as an
	/// offline view. Of an exception only the message is kept.
	/// </summary>
	public class LogMessageFormatter : XmlFormatterAbstr
	{
		public LogMessageFormatter()
		{
			SetType(typeof(LogMessage));
		}

		public override void Format(XmlDocument doc, XmlElement node, object obj)
		{
			base.Format(doc, node, obj);
			// The base formatter appended this message's element last.
			XmlElement elt = (XmlElement)node.LastChild;
			LogMessage msg = (LogMessage)obj;
			XmlFormatter.Append(doc, elt, "ImageIndex", msg.ImageIndex);
			XmlFormatter.Append(doc, elt, "LogLevel", msg.LogLevel);
			XmlFormatter.Append(doc, elt, "TimeStamp", msg.TimeStamp);
			XmlFormatter.Append(doc, elt, "Thread", msg.Thread);
			XmlFormatter.Append(doc, elt, "Assembly", msg.Assembly);
			XmlFormatter.Append(doc, elt, "Namespace", msg.Namespace);
			XmlFormatter.Append(doc, elt, "Source", msg.Source);
			XmlFormatter.Append(doc, elt, "Text", msg.Text);
			if (msg.Exception != null)
			{
				XmlFormatter.Append(doc, elt, "Exception", msg.Exception.Message);
			}
		}

		/// <summary>
		/// LogMessage has no default constructor, so the message is built from its parts.
		/// </summary>
		public override object Parse(XmlElement elt)
		{
			XmlElement index = elt["ImageIndex"];
			string exception = GetString(elt, "Exception");
			return new LogMessage(
				index != null ? (int)XmlFormatter.Extract(index, typeof(int)) : 0,
				GetString(elt, "LogLevel"),
				GetString(elt, "TimeStamp"),
				GetString(elt, "Thread"),
				GetString(elt, "Assembly"),
				GetString(elt, "Namespace"),
				GetString(elt, "Source"),
				GetString(elt, "Text"),
				exception != null ? new Exception(exception) : null);
		}

		private static string GetString(XmlElement elt, string name)
		{
			XmlElement child = elt[name];
			return child != null ? (string)XmlFormatter.Extract(child, typeof(string)) : null;
		}
	}
}
