/*
 * Stores an Icon as a Size element plus a Data element holding its saved bytes, using the layout
 * helpers shared with ImageFormatter. Parse rebuilds the icon from a Bitmap handle. If the data is
 * missing or unreadable, it returns a red crossed placeholder of the stored size instead.
 */
using System;
using System.Drawing;
using System.IO;
using System.Xml;
using Drareno.Logging;
using Drareno.Xml.Formatter;
using Drareno.Xml;

namespace Drareno.Xml.Formatter.Drawing
{
	public class IconFormatter : XmlFormatterAbstr
	{
		public IconFormatter() : base(){
			SetType(typeof(Icon));
		}
		public override void Format(XmlDocument doc, XmlElement node, object obj){
			XmlElement root = doc.CreateElement(FormatName);
			node.AppendChild(root);
			Icon icon = (Icon)obj;
			XmlElement data = ImageFormatter.AppendSizeAndData(root, icon.Width, icon.Height);
			try{
				using(MemoryStream stream = new MemoryStream()){
					// Saving runs under a lock on the icon instance, so other code locking the
					// same icon waits.
					lock(icon){
						icon.Save(stream);
					}	
					XmlBinaryFormatter.FormatToStream(data, stream);
				}	
			}catch(Exception e){
				LogService.LogError(this, "Format", "Unable to serialize an Icon", e);
			}	
		}
		public override object Parse(XmlElement elt){
			try{
				using(Stream stream = ImageFormatter.ParseData(elt)){
					if(stream!=null){
						return Icon.FromHandle(new Bitmap(stream).GetHicon());
					}
				}
			}catch(Exception e){
				LogService.LogError(this, "Parse", "Unable to restore an Icon", e);
			}
			return Icon.FromHandle(ImageFormatter.GetNotFoundImage(elt).GetHicon());
		}
	}
}
