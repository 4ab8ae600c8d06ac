namespace Drareno.Xml.Formatter {
	using System;
	using System.Reflection;
	using System.Xml;
	using Drareno.Logging;
	using Drareno.Services.Xml;

	/// <summary>
	/// Base of the formatters. The default Format appends one element named FormatName, which
	/// subclasses then fill as node.LastChild; the default Parse creates the instance.
	/// </summary>
	public abstract class XmlFormatterAbstr : IXmlFormatter {
		private Type _type;

		/// <summary>
		/// The type this formatter handles; the last SetType call of the constructor chain wins.
		/// </summary>
		public Type FormatType {
			get {
				return _type;
			}
		}

		/// <summary>
		/// Element name written and looked up; the short name of FormatType by default.
		/// </summary>
		public virtual string FormatName {
			get {
				return _type.Name;
			}
		}

		/// <summary>
		/// Assembly in which type names are resolved without an Assembly attribute.
		/// </summary>
		public virtual Assembly DefaultAssembly {
			get {
				return _type.Assembly;
			}
		}

		protected void SetType(Type t) {
			_type = t;
		}

		/// <summary>
		/// Appends the element named FormatName. The Type attribute (and Assembly, when the type
		/// is not found in DefaultAssembly) is written only for an object of a derived type, so
		/// that Parse can create that type again.
		/// </summary>
		public virtual void Format(XmlDocument doc, XmlElement node, object obj) {
			XmlElement elt = doc.CreateElement(FormatName);
			node.AppendChild(elt);
			if (obj != null && obj.GetType() != _type) {
				Type t = obj.GetType();
				elt.SetAttribute("Type", t.FullName);
				if (DefaultAssembly.GetType(t.FullName) == null && Type.GetType(t.FullName) == null) {
					elt.SetAttribute("Assembly", t.Assembly.FullName);
				}
			}
		}

		/// <summary>
		/// Creates an instance of the type named by the Type attribute, else of FormatType.
		/// Non-public default constructors are accepted.
		/// </summary>
		public virtual object Parse(XmlElement elt) {
			Type t = GetElementType(elt);
			if (t == null || t.IsAbstract || t.IsInterface) {
				LogService.LogError(this, "Parse", "Unable to create an instance for Node '" + elt.Name + "'", null);
				return null;
			}
			try {
				return Activator.CreateInstance(t, true);
			} catch (Exception e) {
				LogService.LogError(this, "Parse", "Object instantiation failed! (Type: '" + t.FullName + "')", e);
				return null;
			}
		}

		/// <summary>
		/// Type named by the element's Type/Assembly attributes, if it is a FormatType; else FormatType.
		/// </summary>
		internal Type GetElementType(XmlElement elt) {
			string name = elt.GetAttribute("Type");
			string assm = elt.GetAttribute("Assembly");
			Type t = null;
			if (name.Length > 0) {
				try {
					if (assm.Length > 0) {
						t = Assembly.Load(assm).GetType(name);
					} else {
						t = DefaultAssembly.GetType(name);
						if (t == null) t = Type.GetType(name);
						if (t == null) t = GetType().Assembly.GetType(name);
					}
				} catch (Exception e) {
					LogService.LogError(this, "Parse", "Unable to load Type: '" + name + "', Assembly: '" + assm + "'", e);
				}
			}
			if (t == null || (_type != null && !_type.IsAssignableFrom(t))) {
				t = _type;
			}
			return t;
		}

		/// <summary>
		/// Reads an attribute of the document's Root element, where XmlFacade writes the attribs;
		/// "" when it is missing.
		/// </summary>
		public static string GetRootAttribute(XmlDocument doc, string name) {
			XmlElement root = doc != null ? doc.DocumentElement : null;
			return root != null ? root.GetAttribute(name) : "";
		}

		protected static bool NotEmpty(string s) {
			return s != null && s.Length > 0;
		}
	}
}
