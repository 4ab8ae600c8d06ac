using System;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Windows.Forms.Design;
using System.Windows.Forms;

using System.ComponentModel;
using System.ComponentModel.Design;

using System.Xml;


using Drareno.Icons;

namespace Drareno.Xml.Design
{
	/// <summary>
	/// Summary description for XmlPropertyTab.
	/// </summary>
	public class XmlPropertyTab : PropertyTab
	{
		/// <summary>
		/// The icon is loaded once and shared by every tab instance.
		/// </summary>
		private static Bitmap _image	= new Bitmap(IconLoader.LoadImage("Xml.ico"));

		/// <summary>
		/// Constructor
		/// </summary>
		public XmlPropertyTab()
		{
		}

		/// <summary>
		/// Sets or retrieves the image for this tab.
		/// </summary>
		public override System.Drawing.Bitmap Bitmap {
			get {
				return _image;
			}
		}

		/// <summary>
		/// Retrieves the text of the tooltip to display for this tab.
		/// </summary>
		public override string TabName {
			get {
				return "Listing";
			}
		}

		/// <summary>
		/// Gets properties for the specified component that match the filter
		/// defined by the attributes, typically empty.
		/// </summary>
		/// <param name="comp">The component.</param>
		/// <param name="attrib">The supplied attributes.</param>
		public override PropertyDescriptorCollection GetProperties(object comp, Attribute[] attrib)
		{
			XmlNodeWrapper wrapper = comp as XmlNodeWrapper;
			// Only a wrapper around a whole XmlDocument gets a listing; for anything else this
			// returns null.
			XmlDocument doc = (wrapper != null) ? (wrapper.Node) as XmlDocument : null;

			if (doc != null) {
				StringWriter sw = new StringWriter();
				doc.Save(sw);
				string result = sw.ToString();
				// The saved text is split on '\n'; the trailing '\r' of Windows line endings is
				// trimmed from each line below.
				string[] arr = result.Split(new char[]{'\n'});
				
				PropertyDescriptor[] pds = new PropertyDescriptor[arr.Length];
				int i = 0;
				foreach(string s in arr) {
					// Each line becomes its own read-only row.
					pds[i] = new XmlListingDescriptor(i, s.TrimEnd(new char[]{' ', '\t', '\r'}));
					i++;
				}
				return new PropertyDescriptorCollection(pds);
			}
			return null;
		}
	}

	internal class XmlListingDescriptor : PropertyDescriptor
	{
		private string _line;

		/// <summary>
		/// The zero-padded index, e.g. 7 becomes "00007", is the property name, so sorting by name
		/// keeps the lines in document order for up to 99999 lines.
		/// </summary>
		public XmlListingDescriptor(int i, string line) : base(i.ToString("d5"), null)
		{
			_line = line;
		}

		#region Implementation of PropertyDescriptor

		public override string Category
		{
			get { return "Xml"; }
		}

		public override Type ComponentType
		{
			get { return typeof(XmlNodeWrapper); }
		}

		public override System.Type PropertyType
		{
			get { return typeof(string); }
		}

		public override bool IsReadOnly
		{
			get { return true; }
		}

		public override bool ShouldSerializeValue(object comp)
		{
			return false;
		}

		public override bool CanResetValue(object comp)
		{
			return false;
		}

		public override object GetValue(object comp)
		{
			return _line;
		}

		public override void SetValue(object comp, object value)
		{
		}

		public override void ResetValue(object comp)
		{
		}
		#endregion
	}
}
