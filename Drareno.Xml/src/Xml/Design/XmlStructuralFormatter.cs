using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using System.ComponentModel.Design;

using System.Collections;
using System.Globalization;
using System.Xml;

using Drareno.Logging;

namespace Drareno.Xml.Design
{
	/// <summary>
	/// Summary description for XmlNodeWrapperConverter.
	/// </summary>
	public class XmlNodeWrapperConverter : TypeConverter
	{
		/// <summary>
		/// Constructor;
		/// </summary>
		public XmlNodeWrapperConverter()
		{
		}

		/// <summary>
		/// Gets whether this object supports properties.
		/// </summary>
		/// <param name="context">An ITypeDescriptorContext that provides
		/// a format context.</param>
		public override bool GetPropertiesSupported(System.ComponentModel.ITypeDescriptorContext context)
		{
			return true;
		}

		/// <summary>
		/// Returns whether this converter can convert an object of the given
		/// type to the type of this converter.
		/// </summary>
		/// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
		/// <param name="srcType">A Type that represents the type you want to convert from.</param>
		/// <returns>True on success, otherwise false.</returns>
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type srcType)
		{
			return srcType == typeof(string) || base.CanConvertFrom(context, srcType);
		}

		/// <summary>
		/// Gets a collection of property descriptors for the object's properties.
		/// </summary>
		/// <param name="context">An ITypeDescriptorContext that provides
		/// a format context.</param>
		/// <param name="attributes">This parameter is not currently used.</param>
		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object val, Attribute[] attributes)
		{
			XmlNodeWrapper node = val as XmlNodeWrapper;
			// val must be an XmlNodeWrapper; any other value makes node null and throws here.
			XmlNode xn = node.Node;
			ArrayList arr = this.GetProps(xn);
	
			if (arr.Count > 0) {
				PropertyDescriptor[] pdArr = new PropertyDescriptor[arr.Count];
				arr.CopyTo(pdArr);
				return new PropertyDescriptorCollection(pdArr);
			} else {
				// With no attributes or children, null is returned, so the node shows no
				// expandable properties.
				return null;
			}
		}

		private ArrayList GetProps(XmlNode node)
		{
			ArrayList arr = new ArrayList();
			try {
				// Attributes can be null, for example on text or comment nodes, so it is checked
				// before enumerating.
				if (node.Attributes != null && node.Attributes.Count > 0) {
					foreach (XmlAttribute atr in node.Attributes) {
						arr.Add(new AttributeDescriptor(atr));
					}
				}
				if (node.ChildNodes != null && node.ChildNodes.Count > 0) {
					XmlNodeDescriptor xnd;
					foreach (XmlNode child in node.ChildNodes) {
						// An XmlText in the middle of an XmlElement is
						//  whitespace.
						if (!(child is XmlText)) {
							xnd = new XmlNodeDescriptor(new XmlNodeWrapper(child));
							arr.Add(xnd);
						}
					}
				}
			} catch (Exception e) {
				LogService.LogError(this, "GetProps", "", e);
			}
			return arr;
		}

		/// <summary>
		/// Converts the given value object to the specified type, using the specified context
		/// and culture information.
		/// </summary>
		/// <param name="context">The formatting context.</param>
		/// <param name="culture">The current culture.</param>
		/// <param name="value">The value to be converted.</param>
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			if (value is string) {
				return value;
			} else {
				return base.ConvertFrom(context, culture, value);
			}
		}

		/// <summary>
		/// Converts the given value object to the specified type, using the specified context and
		/// culture information.
		/// </summary>
		/// <param name="context">An object that provides a format context.</param>
		/// <param name="culture">A CultureInfo.</param>
		/// <param name="value">The value to be converted.</param>
		/// <param name="dest">The Type to convert the value parameter to.</param>
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type dest)
		{
			if (dest == typeof(string)) {
				return value.ToString();
			} else {
				return base.ConvertTo(context, culture, value, dest);
			}
		}
	}

	/// <summary>
	/// Summary of XmlNodeWrapper.
	/// </summary>
	[TypeConverter(typeof(XmlNodeWrapperConverter))]
	[PropertyTab(typeof(XmlPropertyTab), PropertyTabScope.Component)]
	public class XmlNodeWrapper
	{
		private XmlNode _node;
		private XmlType _type;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="n">The XML node to wrap.</param>
		public XmlNodeWrapper(XmlNode n)
		{
			_node = n;
			this.Update();
		}

		/// <summary>
		/// The XML Node being edited.
		/// </summary>
		public XmlNode Node
		{
			get { return _node; }
		}

		internal XmlType XmlType
		{
			get { return _type; }
		}

		internal bool ReadOnly
		{
			// Declarations are always read-only; elements are editable only when they are leaves.
			get { return (_type == XmlType.Declaration || (_type == XmlType.Element && !this.IsLeaf)); }
		}

		internal bool IsLeaf
		{
			// A leaf is an element with no children, or one whose only child is a text node.
			get { return (_type == XmlType.Element && _node.ChildNodes.Count <= 1 && (_node.ChildNodes.Count != 1 || _node.ChildNodes[0] is XmlText)); }
		}

		internal string Name
		{
			get
			{
				// Takes the fourth character of the runtime class name; this depends on the node
				// classes carrying a three-character "Xml" prefix.
				string s = _node.GetType().Name[3].ToString();
				// Set the string to the name of the node, short version.
				return (_type == XmlType.Comment) ? s :
					s + " \"" + _node.Name + "\"";
			}
		}

		internal string Value
		{
			get {
				if (_type == XmlType.Comment) {
					return _node.Value;
				} else {
					return this.ToString();
				}
			}
			set {
				if (_type == XmlType.Comment) {
					_node.Value = value;
				} else if (this.IsLeaf) {
					// An empty leaf gets a new text node; the owner document is used unless the
					// node is itself the document.
					if (_node.ChildNodes.Count == 0) {
						XmlDocument doc = _node as XmlDocument;
						if (doc == null) {
							doc = _node.OwnerDocument;
						}
						XmlText t = doc.CreateTextNode(value);
						_node.AppendChild(t);
					} else {
						// A leaf with one child updates that text node in place; non-leaf elements
						// and declarations ignore the value.
						_node.ChildNodes[0].Value = value;
					}
				}
			}
		}

		/// <summary>
		/// Updates the XmlNodeWrapper.XmlType property to the current value of
		/// XmlNodeWrapper.Node.
		/// </summary>
		public void Update()
		{
			if (_node is XmlComment) {
				_type = XmlType.Comment;
			} else if (_node is XmlElement) {
				_type = XmlType.Element;
			} else {	// everything else is a declaration for this purpose.
				_type = XmlType.Declaration;
			}
		}

		/// <summary>
		/// Returns a string representing this class.  For an element this is its inner
		/// XML if it is a leaf, otherwise empty; for any other node it is the inner text.
		/// </summary>
		public override string ToString()
		{
			return (_type == XmlType.Element) ?	(this.IsLeaf ? _node.InnerXml : "") : _node.InnerText;
		}
	}
}
