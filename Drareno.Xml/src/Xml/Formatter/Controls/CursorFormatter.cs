/*
 * Writes a Cursor as its numeric handle in a Handle attribute and, on parse, wraps that number in
 * a new Cursor. Only the handle number is stored, not the cursor image.
 */
namespace Drareno.Xml.Formatter.Controls {
	using System;
	using System.Windows.Forms;
	using System.Xml;
	using Drareno.Xml;
	using Drareno.Xml.Formatter;

	public class CursorFormatter : XmlFormatterAbstr {
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public CursorFormatter() : base() {
			SetType(typeof(Cursor));	
		}

		public override void Format(XmlDocument doc,XmlElement node,object obj) {
			Cursor cursor = (Cursor)obj;
			XmlElement elt = doc.CreateElement(FormatName);
			elt.SetAttribute("Handle",XmlUtil.FromInt(cursor.Handle.ToInt32()));
			node.AppendChild(elt);
		}
		public override object Parse(XmlElement elt) {
			return new Cursor(new IntPtr(XmlUtil.ToInt(elt.GetAttribute("Handle"))));
		}
	}
}
