/*
 * Single entry point that turns an object into an XML document, string, stream or file and back.
 * An optional dictionary is stored as attributes on a wrapping Root element. The static methods
 * forward to the one instance's explicit IXmlService implementation, and shorter overloads fill in
 * null attributes or overwrite = true. Output is a declaration, then Root, then the element
 * XmlFormatter writes for the object. Parsing reverses this.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml;
using Drareno.Services.Xml;
using Drareno.Logging;

namespace Drareno.Xml
{
	public class XmlFacade : IXmlService
	{
		public static void RegisterLogger(object logger) {
			LogService.Init(logger);
		}
		
		public static IXmlService Instance{
			get{
				return _instance;
			}
		}
		
		public static void Format(object obj, out XmlDocument result){
			Instance.Format(obj, null, out result);
		}
		public static void Format(object obj, IDictionary attribs, out XmlDocument result){
			Instance.Format(obj, attribs, out result);
		}

		public static void Format(object obj, out string result){
			Instance.Format(obj, null, out result);
		}
		public static void Format(object obj, IDictionary attribs, out string result){
			Instance.Format(obj, attribs, out result);
		}

		public static void Format(object obj, Stream str){
			Instance.Format(obj, null, str);
		}
		public static void Format(object obj, IDictionary attribs, Stream str){
			Instance.Format(obj, attribs, str);
		}

		public static void Format(object obj, string fileName){
			Format(obj, null, fileName, true);
		}
		public static void Format(object obj, IDictionary attribs, string fileName){
			Format(obj, attribs, fileName, true);
		}
		public static void Format(object obj, IDictionary attribs, string fileName, bool overwrite){
			Instance.Format(obj, attribs, fileName, overwrite);
		}

		public static object Parse(Stream str){
			return Instance.Parse(str);
		}
		public static object Parse(Stream str, out IDictionary attribs){
			return Instance.Parse(str, out attribs);
		}
	
		public static object Parse(TextReader reader){
			return Instance.Parse(reader);
		}
		public static object Parse(TextReader reader, out IDictionary attribs){
			return Instance.Parse(reader, out attribs);
		}
	
		public static object Parse(string fileName){
			return Instance.Parse(fileName);
		}
		public static object Parse(string fileName, out IDictionary attribs){
			return Instance.Parse(fileName, out attribs);
		}	
	
		public static object Copy(object obj){
			return Instance.Copy(obj, null);
		}
		public static object Copy(object obj, IDictionary attribs){
			return Instance.Copy(obj, attribs);
		}
		
		/// <summary>
		/// Created once at type initialization; the private constructor prevents any other
		/// instance.
		/// </summary>
		private static XmlFacade _instance = new XmlFacade();
		
		private XmlFacade(){}
		
		private void CreateDeclaration(XmlDocument doc){
			// The declaration must be the document's first node, so it is added before Root.
			XmlDeclaration decl = doc.CreateXmlDeclaration("1.0", "UTF-8", "");
			doc.AppendChild(decl);
		}
				
		/// <summary>
		/// Keys and values are written with ToString, so a null value throws, and a key that is not
		/// a valid XML name is rejected by SetAttribute.
		/// </summary>
		private XmlElement AppendAttributes(XmlDocument doc, IDictionary attribs){
			XmlElement root;
			root = doc.CreateElement("Root");
			doc.AppendChild(root);
			if(attribs!=null){
				foreach(DictionaryEntry key in attribs){
					root.SetAttribute(key.Key.ToString(), key.Value.ToString());
				}	
			}	
			return root;
		}
				
		void IXmlService.Format(object obj, out XmlDocument result){
			((IXmlService)this).Format(obj, null, out result);
		}
		void IXmlService.Format(object obj, IDictionary attribs, out XmlDocument result){
			result = new XmlDocument();
			CreateDeclaration(result);
			XmlElement root = AppendAttributes(result, attribs);
			XmlFormatter.Format(result, root, obj);
		}
		void IXmlService.Format(object obj, out string result){
			((IXmlService)this).Format(obj, null, out result);
		}
		void IXmlService.Format(object obj, IDictionary attribs, out string result){
			XmlDocument doc = new XmlDocument();
			CreateDeclaration(doc);
			XmlElement root = AppendAttributes(doc, attribs);
			XmlFormatter.Format(doc, root, obj);
			StringWriter writer = new StringWriter();
			doc.Save(writer);
			result = writer.ToString();
		}
		void IXmlService.Format(object obj, Stream str){
			((IXmlService)this).Format(obj, null, str);
		}
		void IXmlService.Format(object obj, IDictionary attribs, Stream str){
			try{
				XmlDocument doc = new XmlDocument();
				CreateDeclaration(doc);
				XmlElement root = AppendAttributes(doc, attribs);
				XmlFormatter.Format(doc, root, obj);
				// Errors while writing to the stream are logged and rethrown, whereas Parse logs
				// errors and returns null.
				doc.Save(str);
			}catch(Exception e){
				LogService.LogError(this, "Format", "Failed to store object to output stream", e);
				throw;
			}
		}	
		void IXmlService.Format(object obj, string fileName){
			((IXmlService)this).Format(obj, null, fileName, true);
		}
		void IXmlService.Format(object obj, IDictionary attribs, string fileName){
			((IXmlService)this).Format(obj, attribs, fileName, true);
		}
		void IXmlService.Format(object obj, IDictionary attribs, string fileName, bool overwrite){
			// With overwrite false, an existing file is moved aside before writing. data.xml
			// becomes data_ plus the local time as yyyyMMddHHmmss, then .xml. A backup with that
			// exact name is deleted first.
			if(File.Exists(fileName) && !overwrite){
				string path = Path.GetDirectoryName(fileName);
				string file = Path.GetFileNameWithoutExtension(fileName);
				file += "_" + DateTime.Now.ToString("yyyyMMddHHmmss");
				file += Path.GetExtension(fileName);
				if(path!=null){
					file = Path.Combine(path, file);
				}
				
				if(File.Exists(file)){
					File.Delete(file);
				}
				
				File.Move(fileName, file);
			}
			
			// FileMode.Create truncates any existing file, so with overwrite true the old content
			// is replaced.
			using(FileStream str = new FileStream(fileName, FileMode.Create, FileAccess.Write)){
				((IXmlService)this).Format(obj, attribs, str);
			}
		}
	
		object IXmlService.Parse(Stream str){
			IDictionary attribs;
			return ((IXmlService)this).Parse(str, out attribs);
		}
		object IXmlService.Parse(Stream str, out IDictionary attribs){
			attribs = null;
			try{
				XmlDocument doc = new XmlDocument();	
				// Clearing XmlResolver stops loading from fetching external DTDs or entities.
				doc.XmlResolver = null;
				doc.Load(str);
				
				return this.Parse(doc, out attribs);
			}catch(Exception e){	
				// Any load or parse error is logged, and Parse returns null with attribs left
				// null. This includes a document with no Root element.
				LogService.LogError(this, "Parse", "Failed to parse object from input stream", e);
			}
			return null;
		}	
		private object Parse(XmlDocument doc, out IDictionary attribs) {
			// Takes the first Root element anywhere in the document. Its first child must be the
			// object's element, as Format writes it.
			XmlNodeList nodes = doc.GetElementsByTagName("Root");
			XmlElement node = (XmlElement)nodes[0];
			attribs = new SortedList();
			// Values come back as strings in a SortedList ordered by name, so non-string attribute
			// values do not keep their type.
			foreach(XmlAttribute attrib in node.Attributes){
				attribs.Add(attrib.Name, attrib.Value);
			}
			return XmlFormatter.Parse((XmlElement)node.FirstChild);
		} 
		
		
		object IXmlService.Parse(TextReader reader){
			IDictionary attribs;
			return ((IXmlService)this).Parse(reader, out attribs);
		}
		object IXmlService.Parse(TextReader reader, out IDictionary attribs){
			attribs = null;
			try{
				XmlDocument doc = new XmlDocument();	
				doc.XmlResolver = null;
				doc.Load(reader);
				
				return this.Parse(doc, out attribs);
			}catch(Exception e){	
				LogService.LogError(this, "Parse", "Failed to parse object from text reader", e);
			}
			return null;
		}
		
		object IXmlService.Parse(string fileName){
			// Opening the file throws if it is missing or unreadable. This happens before the
			// logging Parse, so such errors reach the caller instead of yielding null.
			FileStream str = new FileStream(fileName, FileMode.Open, FileAccess.Read);
			object obj = ((IXmlService)this).Parse(str);
			str.Close();
			return obj;
		}
		object IXmlService.Parse(string fileName, out IDictionary attribs){
			FileStream str = new FileStream(fileName, FileMode.Open, FileAccess.Read);
			object obj = ((IXmlService)this).Parse(str, out attribs);
			str.Close();
			return obj;
		}
		object IXmlService.Copy(object obj){
			return ((IXmlService)this).Copy(obj, null);
		}
		object IXmlService.Copy(object obj, IDictionary attribs){
			// Runs the same format-then-parse path in memory with no declaration or text step. The
			// attributes are written but not returned.
			XmlDocument doc = new XmlDocument();
			XmlElement root = AppendAttributes(doc, attribs);
			
			XmlFormatter.Format(doc, root, obj);
			
			return XmlFormatter.Parse((XmlElement)root.FirstChild);
		}	
	}
}
