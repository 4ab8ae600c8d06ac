/*
 * Writes a FileArchive to XML as one element carrying only its Name attribute, and reads such an
 * element back by passing that name to FileArchive.Create.
 */
using Drareno.Xml.Formatter;
using X = System.Xml;

namespace Drareno.Util.Xml
{
	public class FileArchiveFormatter : XmlFormatterAbstr {

// ------------- Construction/destruction: -----------------
		
		public FileArchiveFormatter()
		{
			// Registers FileArchive as the type this formatter handles.
			SetType(typeof(FileArchive));
		}

// ------------- Format: -----------------
		
		public override
		void Format(X.XmlDocument doc, X.XmlElement node, object obj)
		{
			X.XmlElement elt = doc.CreateElement(FormatName);
			node.AppendChild(elt);
			
			FileArchive arch = (FileArchive) obj;
			elt.SetAttribute("Name", arch.Name);
		}

// ------------- Parse: --------------------------------

		public override
		object Parse(X.XmlElement elt)
		{
			string name = elt.GetAttribute("Name");
			if(name == null) name = "";
			return FileArchive.Create(name);
		}

	}  // end of public class FileArchiveFormatter
}
