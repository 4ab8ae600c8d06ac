/*
 * Serializes any Image as an element naming its runtime type, with a Size child and a Data child
 * holding the encoded pixels. Format redraws the picture onto a 24-bit RGB bitmap, so alpha is
 * lost. Parse decodes the Data bytes and calls the recorded type's Stream constructor. Any failure
 * yields a placeholder of the recorded size instead of null.
 */
using System;
using System.Drawing;
using System.IO;
using System.Xml;
using Drareno.Logging;
using Drareno.Xml.Formatter;
using Drareno.Xml;
using System.Reflection;
using System.Drawing.Imaging;

namespace Drareno.Xml.Formatter.Drawing
{
	public class ImageFormatter : XmlFormatterAbstr
	{
		public ImageFormatter() : base(){
			SetType(typeof(Image));
		}
		
		/// <summary>
		/// Builds the placeholder: a bitmap of the stored Width and Height with a 2-pixel red
		/// border and both diagonals drawn. Requires a Size element under elt.
		/// </summary>
		internal static Bitmap GetNotFoundImage(XmlElement elt){
			XmlElement size = elt["Size"];
			int w = XmlUtil.ToInt(size.GetAttribute("Width"));
			int h = XmlUtil.ToInt(size.GetAttribute("Height"));
			
			Bitmap ret = new Bitmap(w, h);
			Graphics g = Graphics.FromImage(ret);
			Pen pen = (Pen)Pens.Red.Clone();
			pen.Width = 2;
			g.DrawRectangle(pen, 0, 0, w, h);
			g.DrawLine(pen, 0, 0, w, h);
			g.DrawLine(pen, w, 0, 0, h);
			return ret;
		}
		
		private XmlElement CreateImageRoot(XmlDocument doc, XmlElement node, Image image){
			XmlElement root = doc.CreateElement(FormatName);
			node.AppendChild(root);
			string t = image.GetType().FullName;
			root.SetAttribute("Type",  t);
			// Assembly is written only when the type is found neither by name alone nor in the
			// System.Drawing assembly. Bitmap therefore carries just Type.
			if(Type.GetType(t)==null && typeof(Image).Assembly.GetType(t)==null){
				root.SetAttribute("Assembly", image.GetType().Assembly.FullName);
			}
			return root;
		}
		
		internal static XmlElement AppendSizeAndData(XmlElement root, int w, int h){
			XmlDocument doc = root.OwnerDocument;
			
			XmlElement size = doc.CreateElement("Size"); 
			root.AppendChild(size);
			size.SetAttribute("Width", XmlUtil.FromInt(w));
			size.SetAttribute("Height", XmlUtil.FromInt(h));

			XmlElement data = doc.CreateElement("Data"); 
			root.AppendChild(data);
			
			return data;
		}
		
		internal static Stream ParseData(XmlElement elt){
			XmlElement data = elt["Data"];
			return XmlBinaryFormatter.ParseToStream(data);
		}	
		
		/// <summary>
		/// Gives the image its own seekable copy at position 0, which stays open after Parse closes
		/// the decoded source stream.
		/// </summary>
		private static MemoryStream CopyToMemory(Stream src){
			MemoryStream ms = new MemoryStream();
			src.CopyTo(ms);
			ms.Position = 0;
			return ms;
		}
		
		private Image CreateImage(XmlElement elt, Stream stream){
			string t = elt.GetAttribute("Type");
			string a = elt.GetAttribute("Assembly");
			Type type = null;
			if(t==null|| t.Length<1){
				LogService.LogError(this, "CreateImage", "Missing Type Information in Node '" + elt.Name + "'", null);	
				return null;
			}
			// The System.Drawing assembly is searched first. The recorded Assembly is loaded only
			// if that search fails.
			type = typeof(Image).Assembly.GetType(t);
			if(type == null && a!=null && a.Length>0){
				type = Assembly.Load(a).GetType(t);
			}
			if(type == null){
				LogService.LogError(this, "CreateImage", "Unable to resolve Type: '" + t + "', Assembly: '" + a + "'", null);
				return null;
			}
			if(!typeof(Image).IsAssignableFrom(type) || type.IsAbstract){
				LogService.LogError(this, "CreateImage", "Type is not an Image: '" + type.FullName + "', Assembly: '" + type.Assembly.FullName + "'", null);
				return null;
			}
			// The type needs a public constructor taking a Stream, as Bitmap has. A type without
			// one yields null, and Parse then returns the placeholder.
			ConstructorInfo con = type.GetConstructor(new Type[]{typeof(Stream)});
			if(con==null){
				LogService.LogError(this, "CreateImage", "Missing default Constructor! (Type: '" + type.FullName + "', Assembly: '" + type.Assembly.FullName + "')", null);
				return null;
			}	
			try{
				return (Image)con.Invoke(new object[]{stream});
			}catch(Exception e){
				LogService.LogError(this, "CreateInstance", "Object instantiation failed! (Type: '" + type.FullName + "', Assembly: '" + type.Assembly.FullName + "')", e);
				throw e;
			}
		}
		
		public override void Format(XmlDocument doc, XmlElement node, object obj){
			Image img = (Image)obj;
			XmlElement root = CreateImageRoot(doc, node, img);
			XmlElement data = AppendSizeAndData(root, img.Width, img.Height);
			
			lock(img){
				using(MemoryStream stream = new MemoryStream(32768)){
					try{
						using(Bitmap tmp = new Bitmap(img.Width, img.Height, PixelFormat.Format24bppRgb)){
							tmp.SetResolution(img.HorizontalResolution, img.VerticalResolution);
							using(Graphics g = Graphics.FromImage(tmp)){
								g.DrawImage(img, 0, 0);
							}
							try{
								// RawFormat is the format the source was decoded from. If saving
								// in that format fails, JPEG is written instead.
								tmp.Save(stream, img.RawFormat);
							}catch(Exception){
								LogService.LogWarning(this, "Format", "Image serialization to native format failed - using JPEG");
								tmp.Save(stream, System.Drawing.Imaging.ImageFormat.Jpeg);
							}
						}	
						
						XmlBinaryFormatter.FormatToStream(data, stream);
					}catch(Exception e){
						LogService.LogError(this, "Format", "Unable to serialize an Image", e);
					}	
				}	
			}
		}
		public override object Parse(XmlElement elt){
			Image img = null;
			using(Stream stream = ParseData(elt)){
				if(stream!=null){
					try{
						img = CreateImage(elt, CopyToMemory(stream));
					}catch(Exception e){
						LogService.LogError(this, "Parse", "Unable to deserialize an Image", e);
					}	
					finally{
						if(stream!=null){
							stream.Close();
						}	
					}	
				}	
			}	
			// Every failure path leaves img null, so Parse returns the placeholder rather than
			// null.
			if(img==null){
				img = GetNotFoundImage(elt);
			}	
			return img;
		}
	}
}
