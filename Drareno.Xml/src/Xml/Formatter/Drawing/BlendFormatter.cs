/*
 * Serializes Blend objects through the reflection-based generic formatter, adding only the type
 * registration and the assembly that defines Blend.
 */
namespace Drareno.Xml.Formatter.Drawing {
	using System.Drawing.Drawing2D;
	using System.Reflection;
	using System.Xml;
	using Drareno.Xml.Formatter;	
	public class BlendFormatter : XmlGenericFormatterAbstr {
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public BlendFormatter() : base() {
			SetType(typeof(Blend));
		}
		/// <summary>
		/// サポートするアセンブリを返す
		/// </summary>
		public override Assembly DefaultAssembly {
			get {
				return typeof(Blend).Assembly;
			}
		}
	}
}
