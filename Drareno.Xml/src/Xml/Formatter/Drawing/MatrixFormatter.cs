/*
 * Writes a Matrix as six float attributes and rebuilds it from them with the six-argument Matrix
 * constructor.
 */
namespace Drareno.Xml.Formatter.Drawing {
	using System.Drawing.Drawing2D;
	using System.Xml;
	public class MatrixFormatter : XmlFormatterAbstr {
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public MatrixFormatter() : base() {
			SetType(typeof(Matrix));	
		}
		public override void Format(XmlDocument doc,XmlElement node,object obj) {
			Matrix m = (Matrix)obj;
			XmlElement elt = doc.CreateElement(FormatName);
			// Elements returns the six values in the order M11, M12, M21, M22, OffsetX, OffsetY.
			// For example, a translation by (10, 20) gives 1, 0, 0, 1, 10, 20, which are written
			// as M11 through DY.
			float[] fs = m.Elements;
			elt.SetAttribute("M11",XmlUtil.FromFloat(fs[0]));
			elt.SetAttribute("M12",XmlUtil.FromFloat(fs[1]));
			elt.SetAttribute("M21",XmlUtil.FromFloat(fs[2]));
			elt.SetAttribute("M22",XmlUtil.FromFloat(fs[3]));
			elt.SetAttribute("DX",XmlUtil.FromFloat(fs[4]));
			elt.SetAttribute("DY",XmlUtil.FromFloat(fs[5]));
			node.AppendChild(elt);
		}
		public override object Parse(XmlElement elt) {
			float m11 = XmlUtil.ToFloat(elt.GetAttribute("M11"));
			float m12 = XmlUtil.ToFloat(elt.GetAttribute("M12"));
			float m21 = XmlUtil.ToFloat(elt.GetAttribute("M21"));
			float m22 = XmlUtil.ToFloat(elt.GetAttribute("M22"));
			float dx = XmlUtil.ToFloat(elt.GetAttribute("DX"));
			float dy = XmlUtil.ToFloat(elt.GetAttribute("DY"));

			// The argument order matches the attribute order, so the parsed matrix has the same
			// six elements as the one formatted.
			return new Matrix(m11,m12,m21,m22,dx,dy);
		}
	}
}
