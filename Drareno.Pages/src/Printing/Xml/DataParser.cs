/*
 * Reads a print-data XML file into a flat list of report objects. Parse(string) loads the file and
 * hands it to Parse(XmlDocument), which sends each element under Root to a Parse* method by its
 * name. Nested parsers reuse shared helpers for names, ids and order, and frame types add sizes
 * and content through the project XML formatter. Missing names and orders are filled from static
 * counters that every parse in the process shares and that are never reset.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Xml;

using Drareno.Drawing;
using Drareno.Printing.Data;
using Drareno.Services;
using Drareno.Services.Drawing;

namespace Drareno.Printing.Xml
{
	public class DataParser
	{
		///  Predefined Entities in XML 1.0

		private static string[] ENTITIES = new string[] {
															"&amp;",
															"&lt;",
															"&gt;",
															"&apos;",
															"&quot;"
														};

		/// <summary>
		/// Index-aligned with ENTITIES: each entity becomes the text at the same position.
		/// </summary>
		private static string[] REPLACEMENTS = new string[] {
																"&",
																"<",
																">",
																"'",
																"\""
															};


		/// <summary>
		/// _counter numbers default names; _ordCount is the next default order, starting at 99 and
		/// pushed past any explicit order seen.
		/// </summary>
		private static int  _counter           = 0;
		private static int  _ordCount          = 99;

		private static int GetDefaultOrder()
		{
			return _ordCount ++;
		}

		private static void SetDefaultOrder(int ord)
		{
			_ordCount = ord + 1;
		}

		private static string GetDefaultName(object obj)
		{
			string s;
			// The lock keeps the read and the increment of _counter together, so concurrent
			// callers get distinct numbers, such as RField_0 then RField_1.
			lock(typeof(DataParser))
			{
				s =  obj.GetType().Name + "_" + _counter;
				_counter ++;
			}
			return s;
		}

		private static Random _rand = new Random();

		private static IImageService _images = ImageContainer.Instance;

		private DataParser() {}

		public static ArrayList Parse(string file)
		{
			try
			{
				// A null or missing path gives null, as does an IOException while loading, which
				// is logged. Other exceptions, such as those from malformed XML, propagate.
				if(file != null && System.IO.File.Exists(file))
				{
					XmlDocument doc = new XmlDocument();
					// With no resolver, external DTDs and entities that the file references are
					// not fetched.
					doc.XmlResolver = null;
					doc.Load(file);
					return Parse(doc);
				}
			}
			catch(System.IO.IOException e)
			{
				Logger.LogError(null, "DataParser.Parse", "file="+file, e);
			}
			return null;
		}

		public static ArrayList Parse(XmlDocument doc)
		{
			ArrayList list = new ArrayList();
			// Only the element children of a top-level Root element are read. A document without
			// Root yields an empty list, and unknown element names are skipped.
			XmlElement elt = doc["Root"];
			if(elt != null)
			{
				foreach(XmlNode node in elt.ChildNodes)
				{
					XmlElement child = node as XmlElement;
					if(child != null)
					{
						object obj = null;
						switch(child.Name)
						{
							case "WkP" :
							case "HRc" :
							case "NPt" :
							case "APt" : obj = ParseWorkpiece(child); break;
							case "Ele" : obj = ParseElement(child);   break;
							case "Eva" : obj = ParseEval(child);      break;
							case "UvS" :
							case "VFr" : obj = ParseRecord(child);    break;
							case "Cmt" : obj = ParseComment(child);   break;
							case "Frame": obj = ParseFrame(child);    break;
							case "Page" : obj = ParsePage(child);     break;
							case "Text" : obj = ParseText(child);     break;
							case "Image": obj = ParseImage(child);    break;
							case "PB"   : obj = ParsePageBreak(child);break;
						}
						if(obj != null)
						{
							list.Add(obj);
						}
					}
				}
			}
			return list;
		}

		private static RWorkpiece ParseWorkpiece(XmlNode node)
		{
			RWorkpiece wp = new RWorkpiece();
			XmlAttribute att = node.Attributes["QdsName"];
			if(att != null)
			{
				wp.Name = att.Value;
			}
			else
			{
				wp.Name = GetDefaultName(wp);
			}
			// Fields and entries go to separate collections; children with other names are
			// ignored.
			foreach(XmlNode child in node.ChildNodes)
			{
				XmlElement elt = child as XmlElement;
				if(elt != null)
				{
					switch(elt.Name)
					{
						case "Field" : wp.AddField(ParseField(elt));           break;
						case "Ele"   : wp.AddEntry(ParseElement(elt));         break;
						case "Cmt"   : wp.AddEntry(ParseComment(elt));         break;
						case "Page"  : wp.AddEntry(ParsePage(elt));            break;
						case "Frame" : wp.AddEntry(ParseFrame(elt));           break;
						case "Text"  : wp.AddEntry(ParseText(elt));            break;
						case "Image" : wp.AddEntry(ParseImage(elt));           break;
						case "PB"    : wp.AddEntry(ParsePageBreak(elt));       break;
					}
				}
			}
			return wp;
		}

		private static void ParseOrderedData(XmlNode node, ROrderedData result)
		{
			XmlAttribute att = node.Attributes["QdsName"];
			if(att != null)
			{
				result.Name = att.Value;
			}
			else
			{
				result.Name = GetDefaultName(result);
			}
			
			// Without a Hash attribute, the id is a dollar sign followed by eight hex digits from
			// a random number, so it differs between loads.
			att = node.Attributes["Hash"];
			if(att != null)
			{
				result.Id = att.Value;
			}
			else
			{
				result.Id = "$"+_rand.Next(int.MaxValue).ToString("X8");
			}

			att = node.Attributes["OrderBy"];
			if(att != null)
			{
				result.Order = Drareno.Xml.XmlUtil.ToInt(att.Value);
			}

			// An absent or zero OrderBy draws the next default order, and an explicit one moves
			// the default past it. For example, OrderBy 5 followed by an entry without it gives 5
			// and then 6.
			if(result.Order == 0)
			{
				result.Order = GetDefaultOrder();
			}
			else
			{
				SetDefaultOrder(result.Order);
			}
		}

		private static RElement ParseElement(XmlNode node)
		{
			RElement elt = new RElement();
			ParseOrderedData(node, elt);

			foreach(XmlNode child in node.ChildNodes)
			{
				XmlElement childElt = child as XmlElement;
				if(childElt != null)
				{
					switch(childElt.Name)
					{
						case "Field": elt.AddField(ParseField(childElt)); break;
						case "Eva"  : elt.AddEval (ParseEval (childElt)); break;
					}
				}
			}
			return elt;
		}


		private static REvaluation ParseEval(XmlNode node)
		{
			REvaluation eval = new REvaluation();
			ParseOrderedData(node, eval);

			XmlAttribute xaFormat;
			xaFormat = node.Attributes["Format"];
			if(xaFormat != null)
			{
				Logger.LogDebug(null, "DataParser.ParseEval",
					"Read Format Attribute: '" + xaFormat.Value + "'");
				eval.Format = xaFormat.Value;
			}

			foreach(XmlNode child in node.ChildNodes)
			{
				XmlElement childElt = child as XmlElement;
				if(childElt != null && childElt.Name == "Field")
				{
					eval.AddField(ParseField(childElt));
				}
			}
			return eval;
		}


		private static RField ParseField(XmlNode node)
		{
			RField field = new RField();
			XmlAttribute att;
			att = node.Attributes["Dsc"];
			if(att != null)
			{
				field.Descriptor = att.Value;
			}
			else
			{
				field.Descriptor = GetDefaultName(field);
			}
			foreach(XmlNode child in node.ChildNodes)
			{
				XmlElement childElt = child as XmlElement;

				if(childElt != null)
				{
					switch(childElt.Name)
					{

	                    case "Comment": field.Comment =
						 	             ParseInnerText(childElt.InnerText); break;
						case "Type"   : field.Type    =
						 	             RField.ParseTag(childElt.InnerText); break;
						case "Value"  : field.Value   = 
						 	             ParseInnerText(childElt.InnerText); break;
					}
				}
			}
			return field;
		}


		/// <summary>
		/// Records, like workpieces, take only a name, not an id or an order.
		/// </summary>
		private static RRecord ParseRecord(XmlNode node)
		{
			RRecord record = new RRecord();
			XmlAttribute att;
			att = node.Attributes["QdsName"];
			if(att != null)
			{
				record.Name = att.Value;
			}
			else
			{
				record.Name = GetDefaultName(record);
			}

			foreach(XmlNode child in node.ChildNodes)
			{
				XmlElement childElt = child as XmlElement;
				if(childElt != null && childElt.Name == "Field")
				{
					record.AddField(ParseField(childElt));
				}
			}
			return record;
		}


		private static RComment ParseComment(XmlNode node)
		{
			RComment comment = new RComment();
			ParseOrderedData(node, comment);
			// InnerXml keeps entities escaped. Each non-empty line, split on CR or LF, is decoded
			// separately, so CRLF yields no blank lines.
			string content = node.InnerXml;
			string[] lines = content.Split(new char[] { '\n', '\r' });
			foreach(string s in lines)
			{
				if(s.Length > 0)
					comment.AddLine(ParseInnerText(s));
			}

			return comment;
		}


		private static void ParseLabeledEntry(XmlNode node, RLabeledEntry result)
		{
			ParseOrderedData(node, result);
			XmlElement label = node["Label"];
			if(label != null)
			{
				result.Label = ParseInnerText(label.InnerText);
			}
		}


		/// <summary>
		/// Chains the shared parsing: ordered data, then Label, then Width and Height, each left
		/// unchanged when its element is absent.
		/// </summary>
		private static void ParseFrameBase(XmlNode node, RFrameBase result)
		{
			ParseLabeledEntry(node, result);
			XmlElement width = node["Width"];
			if(width != null)
			{
				result.Width = (float) Drareno.Xml.XmlUtil.ToFloat(width.InnerText);
			}

			XmlElement height = node["Height"];
			if(height != null)
			{
				result.Height = (float) Drareno.Xml.XmlUtil.ToFloat(height.InnerText);
			}
		}


		private static RFrame ParseFrame(XmlNode node)
		{
			RFrame frame = new RFrame();
			ParseFrameBase(node, frame);

			// The Content element is handed to the project XML formatter, whose result must be an
			// IFrame.
			XmlElement content = node["Content"];
			if(content != null)
			{
				frame.Content = (IFrame)Drareno.Xml.XmlFormatter.Extract(content, typeof(IFrame));
			}

			return frame;
		}


		/// <summary>
		/// Pages get a label but no Width or Height.
		/// </summary>
		private static RPage ParsePage(XmlNode node)
		{
			RPage page = new RPage();
			ParseLabeledEntry(node, page);

			XmlElement content = node["Content"];
			if(content != null)
			{
				page.Content = (IPage)Drareno.Xml.XmlFormatter.Extract(content, typeof(IPage));
			}

			return page;
		}


		private static RText ParseText(XmlNode node)
		{
			RText text = new RText();
			ParseFrameBase(node, text);

			XmlElement content = node["Content"];
			if(content != null)
			{
				text.Content = ParseInnerText(content.InnerText);
			}

			return text;
		}


		private static RImage ParseImage(XmlNode node)
		{
			RImage image = new RImage();
			ParseFrameBase(node, image);


			// Embedded Data wins over a Name, which is looked up in the shared image service. With
			// neither, the content is left unset.
			XmlElement data = node["Data"];
			if(data != null)
			{
				image.Content = (Image)Drareno.Xml.XmlFormatter.Extract(data, typeof(Image));
			}
			else
			{
				data = node["Name"];
				if(data != null)
				{
					image.Content = _images.Get(data.InnerText);
				}
			}


			return image;
		}


		/// <summary>
		/// A page break carries only the ordered-data name, id and order.
		/// </summary>
		private static RPageBreak ParsePageBreak(XmlNode node)
		{
			RPageBreak bk = new RPageBreak();
			ParseOrderedData(node, bk);
			return bk;
		}

		/// <summary>
		/// Checks the five entities in array order and replaces every occurrence of each.
		/// </summary>
		private static string ParseInnerText(string text)
		{
			for(int i=0; i<ENTITIES.Length; i++)
			{
				string s = ENTITIES[i];
				if(text.IndexOf(s) >= 0)
				{
					text = text.Replace(s, REPLACEMENTS[i]);
				}
			}
			return text;
		}
	}

}
