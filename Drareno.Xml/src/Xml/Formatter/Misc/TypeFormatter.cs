/*
 * Holds two formatters for simple values. TypeFormatter records a Type by full name and adds the
 * assembly name only when the type is outside DefaultAssembly and this library, then resolves it
 * from the same places. DateTimeFormatter stores a DateTime as its Ticks count. Type lookups that
 * fail are logged and return null.
 */
using System;
using System.Xml;
using Drareno.Logging;
using Drareno.Xml.Formatter;
using Drareno.Xml;
using System.Reflection;

namespace Drareno.Xml.Formatter.Misc
{
	public class TypeFormatter : XmlFormatterAbstr
	{
		public TypeFormatter() : base(){
			SetType(typeof(Type));
		}
		public override void Format(XmlDocument doc, XmlElement node, object obj){
			XmlElement elt = doc.CreateElement(FormatName); 
			node.AppendChild(elt); 
			Type t = (Type)obj;
			string type = t.FullName;
			elt.SetAttribute("Type", type);
			// DefaultAssembly comes from the base class. When Assembly is absent, Parse searches
			// only this assembly and DefaultAssembly.
			if(DefaultAssembly.GetType(type)==null 
				&& GetType().Assembly.GetType(type)==null){
				elt.SetAttribute("Assembly", t.Assembly.FullName);
			}
		}
		public override object Parse(XmlElement elt){
			string type = elt.GetAttribute("Type");
			string assm = elt.GetAttribute("Assembly");
			Type ret = null;
			try{
				if(type==null || type.Length < 1){
					LogService.LogError(this, "Parse", "Missing Type Information in Node '" + elt.Name + "'", null);	
					return null;
				}	
				if(assm!=null && assm.Length>0){
					// A recorded Assembly is used on its own, with no fallback to the other two
					// places.
					ret = Assembly.Load(assm).GetType(type);
				}else{
					ret = GetType().Assembly.GetType(type);
					if(ret == null){
						ret = DefaultAssembly.GetType(type);
					}
				}
				if(ret == null){
					LogService.LogError(this, "Parse", "Unable to resolve Type: '" + type + "', Assembly: '" + assm + "'", null);
					return null;
				}
			}catch(Exception e){
				LogService.LogError(this, "Parse", "Unable to load Type: '" + type + "', Assembly: '" + assm + "'", e);
			}
			return ret;
		}
	}
	
	public class DateTimeFormatter : XmlFormatterAbstr
	{
		public DateTimeFormatter() : base()
		{
			SetType(typeof(DateTime));
		}
		public override void Format(XmlDocument doc, XmlElement node, object obj){
			DateTime tim = (DateTime)obj;
			XmlElement elt = doc.CreateElement(FormatName);
			// Ticks keep full precision, but Kind is not stored, so a Utc or Local value comes
			// back as Unspecified.
			elt.SetAttribute("Ticks", tim.Ticks.ToString());
			node.AppendChild(elt);
		}
		public override object Parse(XmlElement elt){
			long ticks = long.Parse(elt.GetAttribute("Ticks"));
			return new DateTime(ticks);
		}
	}
}
