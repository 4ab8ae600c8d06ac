/*
 * Stores the contents of a stream in an element's text as quoted Base64 lines, indented to the
 * element's depth, and reads them back into a MemoryStream.
 */
namespace Drareno.Xml {
	using System;
	using System.IO;
	using System.Text;
	using System.Xml;

	/// <summary>
	/// バイナリ用の XML フォーマッタを提供する
	/// Base64 文字列への変換を行う。
	/// </summary>
	public class XmlBinaryFormatter {
		internal static readonly int BUFFER_SIZE = 512;
		private static XmlBinaryFormatter inst = new XmlBinaryFormatter();
		/// <summary>
		/// ストリームの内容を XML エレメントに設定する
		/// </summary>
		/// <param name="elt">値を設定する XML のエレメント</param>
		/// <param name="stream">値となるストリーム</param>
		public static void FormatToStream(XmlElement elt,Stream stream) {
			stream.Position = 0;
			BinaryReader reader = new BinaryReader(stream);
			byte[] buf = new byte[BUFFER_SIZE];
			StringBuilder sb = new StringBuilder(BUFFER_SIZE);

			XmlNode parent = elt.ParentNode;
			string prefix = "";
			// Adds two spaces for each ancestor above elt's parent, so elt must have a parent. For
			// an element directly under the document element this loop runs once, and its lines
			// start with four spaces.
			while (parent.ParentNode != null) {
				prefix += "  ";
				parent = parent.ParentNode;
			}
			string start = "\n  " + prefix + "\"";
			string end = "\"";
			try {
				int count = 0;
				// Each 512-byte read becomes its own quoted Base64 line, and a short read ends the
				// loop. For 1200 bytes that gives lines for 512, 512 and 176 bytes; for exactly
				// 1024 bytes, a third, empty pair of quotes is written.
				do {
					count = reader.Read(buf,0,BUFFER_SIZE);
					sb.Append(start);
					sb.Append(Convert.ToBase64String(buf,0,count));
					sb.Append(end);
				} while (count >= BUFFER_SIZE);
			} catch (EndOfStreamException) {
				// たまにおこるので、この例外は破棄
			}
			// Closing the BinaryReader also closes the stream passed in.
			reader.Close();
			sb.Append("\n");
			sb.Append(prefix);
			elt.InnerText = sb.ToString();
		}

		/// <summary>
		/// XML の値からストリームを取り出す
		/// 基本的に XmlFormatter の使用を想定しており、一般のフォーマッタは使用できない。
		/// </summary>
		/// <param name="elt">値を持っている XmlElement</param>
		/// <returns>取り出した値</returns>
		public static Stream ParseToStream(XmlElement elt) {
			string text = elt.InnerText;
			if (text != null && text.Length > 0) {
				Stream stream = new MemoryStream(32768);
				int start = 0;
				int end = 0;
				while(true) {
					// Each quoted chunk is decoded on its own because each was encoded separately
					// with its own padding. Indentation and newlines outside the quotes are
					// skipped.
					start = text.IndexOf('"',start);
					end = text.IndexOf('"',start + 1);
					if (start < 0 || end < 0) break;
					string buf = text.Substring(start + 1,end - start - 1);
					byte[] g = Convert.FromBase64String(buf);
					stream.Write(g,0,g.Length);
					start = end + 1;
				}
				// Rewound so the caller reads from the first byte. Text without a quote pair gives
				// an empty stream, while empty text returns null.
				stream.Position = 0;
				return stream;
			}
			return null;
		}
		/// <summary>
		/// コンストラクタ
		/// </summary>
		private XmlBinaryFormatter() {
		}
	}
}
