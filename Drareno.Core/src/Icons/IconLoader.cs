/*
 * Loads images embedded in this assembly. The name-based methods return null when a resource is
 * missing or unreadable, and LoadImage with a list adds a red-X placeholder in that case, so the
 * list's indices stay aligned with the names passed in. LoadBitmapStrip instead uses a fully
 * qualified resource name, logs failures and returns the list, which is empty if loading failed.
 * The private constructor leaves only the static members.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Drareno.Logging;

namespace Drareno.Icons {
	/// <summary>
	/// Summary description for IconLoader.
	/// </summary>
	internal class IconLoader {
		#region static methods from ColorLoader

		internal static Icon LoadIcon(string name) {
			Icon icon = null;

			Type type = typeof(IconLoader);
			try {
				// The Type overload scopes name to IconLoader's namespace, and any exception is
				// swallowed, leaving null.
				Stream s = type.Assembly.GetManifestResourceStream(type, name);
				if(s != null) {
					icon = new Icon(s);
				}
			} catch (Exception )  {
			}
			return icon;
		}

		internal static Image LoadImage(string name) {
			Image image = null;

			Type type = typeof(IconLoader);
			try {
				Stream s = type.Assembly.GetManifestResourceStream(type, name);
				if(s != null) {
					image = new Bitmap(s);
				}
			} catch(Exception) {
			}
			return image;
		}

		internal static ImageList LoadImages(System.Collections.ICollection names) {
			ImageList list = new ImageList();

			foreach(string s in names) {
				LoadImage(s, list);
			}

			return list;
		}

		internal static void LoadImage(string name, ImageList list) {
			Image image = LoadImage(name);
			if(image != null) {
				list.Images.Add(image);
			} else {
				// create an X with Red outline and White fill
				int cx = list.ImageSize.Width;
				int cy = list.ImageSize.Height;

				image = new Bitmap(cx, cy);
				Graphics g = Graphics.FromImage(image);
				g.Clear(Color.White);
				g.DrawLine(Pens.Red, 0, 0, cx-1, cy-1);
				g.DrawLine(Pens.Red, cx-1, 0, 0, cy-1);

				list.Images.Add(image);
			}
		}

		#endregion
		
		public static ImageList LoadBitmapStrip(string imageName, Size size, Point transpPixel) {
			ImageList images = new ImageList();
			images.ImageSize = size;

			Type type = typeof(IconLoader);
			try {
				Stream s = type.Assembly.GetManifestResourceStream("Drareno.Icons." + imageName);
				Bitmap b = new Bitmap( s );
				// The colour at transpPixel becomes transparent everywhere in the bitmap, for
				// example the top-left background.
				Color c = b.GetPixel(transpPixel.X, transpPixel.Y);
				b.MakeTransparent( c );
				// AddStrip cuts the bitmap into size-wide images from left to right.
				images.Images.AddStrip(b);
			} catch (Exception e) {
				Drareno.Logging.LogService.LogError(null, "IconLoader.LoadBitmapStrip", "name=" + imageName, e);
			}

			return images;
		}

		private IconLoader() {
		}
	}
}
