/*
 * Loads icons and bitmaps embedded as manifest resources of this assembly and builds ImageLists
 * from lists of resource names. Any missing resource or load exception yields null. When an image
 * is missing, LoadImage with an ImageList adds a placeholder instead, so each name still takes one
 * slot in the list.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Drareno.Icons
{
	class IconLoader
	{
		internal static Icon LoadIcon(string name)
		{
			Icon icon = null;
			Type type = typeof(IconLoader);
			try
			{
				// The Type overload prefixes name with IconLoader's namespace, so "x.ico" is
				// looked up as Drareno.Icons.x.ico.
				Stream stream = type.Module.Assembly.GetManifestResourceStream(type, name);
				if ( stream != null )
				{
					icon = new Icon(stream);
				}
			}
			catch(Exception)
			{
			}
			return icon;
		}
					
		internal static Image LoadImage(string name)
		{
			Image im = null;
			Type type = typeof(IconLoader);
			try
			{
				Stream stream = type.Module.Assembly.GetManifestResourceStream(type, name);
				if ( stream != null )
				{
					im = new Bitmap(stream);
				}
			}
			catch(Exception)
			{
			}

			return im;
		}
		
		internal static ImageList LoadImages(ICollection names)
		{
			ImageList list = new ImageList();
			foreach(string name in names)
			{
				LoadImage(name, list);
			}
			return list;
		}

		internal static void LoadImage(string name, ImageList list)
		{
			Image im = LoadImage(name);
			if ( im != null )
			{
				list.Images.Add(im);
			}
			else
			{
				// A missing image becomes a white square of the list's ImageSize crossed by two
				// red diagonals, so list indices stay in step with the names.
				int w = list.ImageSize.Width;
				int h = list.ImageSize.Height;
				im = new Bitmap(w, h);
				Graphics graphics = Graphics.FromImage(im);
				graphics.Clear(Color.White);
				graphics.DrawLine(Pens.Red, 0, 0, w-1, h-1);
				graphics.DrawLine(Pens.Red, w-1, 0, 0, h-1);
				list.Images.Add(im);
			}
		}

		private IconLoader()
		{
		}
	}
}
