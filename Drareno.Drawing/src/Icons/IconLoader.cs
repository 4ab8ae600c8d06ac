/*
 * Loads icons and bitmaps embedded as resources in this assembly, returning null when one is
 * missing or fails to load. LoadImages builds an ImageList from a collection of names, adding a
 * red-crossed placeholder for each failure so image indices match name order.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace Drareno.Icons {

	internal class IconLoader {

		private IconLoader() {
		}

		internal static Icon LoadIcon(string name) {
			Icon icon = null;
			Type type = typeof(IconLoader);
			try {
				// The name is looked up relative to the namespace of IconLoader, so resources must
				// be embedded under that prefix.
				Stream stream = type.Module.Assembly.GetManifestResourceStream(type, name);
				if (stream != null) {
					icon = new Icon(stream);
				}
			 }
			 catch (Exception) {}
			return icon;
		}

		internal static Image LoadImage(string name) {
			Image image = null;
			Type type = typeof(IconLoader);
			try {
				Stream stream = type.Module.Assembly.GetManifestResourceStream(type, name);
				if (stream != null) {
					image = new Bitmap(stream);
				}
			 }
			 catch (Exception) {}
			return image;
		}

		/// <summary>
		/// For a given list of icon names,
		/// load the icons and return them in a basic ImageList
		/// </summary>
		internal static ImageList LoadImages(System.Collections.ICollection names) {
			ImageList list = new ImageList();
			foreach(string fileName in names)  {
				LoadImage(fileName, list);
			}
			return list;
		}

		/// <summary>
		/// Load the givenicon and add it to the given list
		/// </summary>
		internal static void LoadImage(string name, ImageList list) {
			Image image = LoadImage(name);
			if (image != null) {
				list.Images.Add(image);
			}
			else {
				// The placeholder takes the list's ImageSize, e.g. 16 by 16 by default, so its
				// diagonals run corner to corner from 0 to 15.
				int width = list.ImageSize.Width;
				int height = list.ImageSize.Height;
				image = new Bitmap(width, height);
				Graphics gr = Graphics.FromImage(image);
				gr.Clear(Color.White);
				gr.DrawLine(Pens.Red, 0, 0, width - 1, height - 1);
				gr.DrawLine(Pens.Red, width - 1, 0, 0, height - 1);
				list.Images.Add(image);
			}
		}
	}
}
