namespace Drareno.Icons {
	using System;
	using System.Collections;
	using System.Drawing;
	using System.IO;
	using System.Windows.Forms;

	/// <summary>
	/// Loads icons and images embedded as manifest resources next to this type's namespace.
	/// </summary>
	class IconLoader	 {
		/// <summary>
		/// アセンブリから Icon オブジェクトをロードする
		/// </summary>
		/// <param name="name">アイコンのリソース名</param>
		/// <returns>読み込んだ Icon オブジェクト</returns>
		internal static Icon LoadIcon(string name) {
			Icon ret = null;
			Type t = typeof(IconLoader);
			try {
				// The resource name is resolved relative to IconLoader's namespace, so callers
				// pass only the short name.
				Stream srm = t.Module.Assembly.GetManifestResourceStream(t,name);
				if (srm != null) {
					ret = new Icon(srm);
				}
			} catch (Exception) {
			}
			return ret;
		}
		/// <summary>
		/// アセンブリから Image オブジェクトをロードする
		/// </summary>
		/// <param name="name">イメージのリソース名</param>
		/// <returns>読み込んだ Image オブジェクト</returns>
		internal static Image LoadImage(string name) {
			Image ret = null;
			Type t = typeof(IconLoader);
			try {
				Stream srm = t.Module.Assembly.GetManifestResourceStream(t,name);
				if (srm != null) {
					// The Bitmap is created from the resource stream and keeps reading from it, so
					// the stream is not closed here.
					ret = new Bitmap(srm);
				}
			} catch (Exception) {
			}
			return ret;
		}
		/// <summary>
		/// アセンブリのビットマップから ImageList を作る
		/// </summary>
		/// <param name="names">ビットマップのリソース名コレクション</param>
		/// <returns>作成された ImageList</returns>
		internal static ImageList LoadImages(ICollection names) {
			ImageList list = new ImageList();
			// Every entry in names must be a string, or the cast in foreach throws.
			foreach (string ri in names) {
				LoadImage(ri,list);
			}
			return list;
		}
		/// <summary>
		/// アセンブリから Image を取り出し、それを ImageList に追加する
		/// </summary>
		/// <param name="name">リソース名</param>
		/// <param name="list">追加する ImageList</param>
		internal static void LoadImage(string name,ImageList list) {
			Image image = LoadImage(name);
			if (image != null) {
				list.Images.Add(image);
			} else {
				int w = list.ImageSize.Width;
				int h = list.ImageSize.Height;
				image = new Bitmap(w,h);
				Graphics g = Graphics.FromImage(image);
				g.Clear(Color.White);
				// With a 16x16 size the lines run from (0,0) to (15,15) and from (15,0) to (0,15).
				g.DrawLine(Pens.Red,0,0,w - 1,h - 1);
				g.DrawLine(Pens.Red,w - 1,0,0,h - 1);
				list.Images.Add(image);
			}
		}
		/// <summary>
		/// コンストラクタ
		/// </summary>
		private IconLoader() {
		}
	}
}
