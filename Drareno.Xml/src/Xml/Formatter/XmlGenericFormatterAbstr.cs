/*
 * Base for formatters that let XmlGenericFormatter write and read an object's members.
 * XmlFormatterAbstr creates the element or object, and GetDefaultMembers picks which members are
 * written. Subclasses may override GetDefaultMembers to change that list.
 */
namespace Drareno.Xml.Formatter {
	using System;
	using System.Reflection;
	using System.Xml;

	/// <summary>
	/// ジェネリックフォーマッタを使用する抽象クラス
	/// </summary>
	public abstract class XmlGenericFormatterAbstr : XmlFormatterAbstr {
		/// <summary>
		/// デフォルトメンバを返す。
		/// デフォルトでは、 XmlGenericFormatter の対応するメソッドを使用する
		/// </summary>
		/// <param name="t">デフォルトメンバをもつオブジェクトのタイプ</param>
		/// <returns>デフォルトメンバを返す</returns>
		public virtual string[] GetDefaultMembers(Type t) {
			return XmlGenericFormatter.GetDefaultMembers(t);
		}
		public override void Format(XmlDocument doc,XmlElement node,object obj) {
			// A null object writes nothing at all, not even an empty element.
			if (obj == null) return;
			base.Format(doc,node,obj);
			XmlElement root = (XmlElement)node.LastChild;
			XmlGenericFormatter.FormatGeneric(doc,root,obj,GetDefaultMembers(obj.GetType()));
		}
		public override object Parse(XmlElement elt) {
			object ret = base.Parse(elt);
			// Members are set on the instance that base.Parse created, and that same instance is
			// returned.
			XmlGenericFormatter.ParseGeneric(elt,ret);
			return ret;
		}
	}
}
