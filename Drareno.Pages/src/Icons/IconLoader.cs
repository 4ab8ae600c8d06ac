using System;
using System.Reflection;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;  // ImageList
using System.IO;   // Stream

using Drareno.Services;

namespace Drareno.Icons {
  /// <summary>
  /// Returns an Icon or an Image from a set of *known* Icons or Images.
  /// <para>
  /// The icons and images have to be embedded as resources in this assembly.
  /// </para>
  /// </summary>
  internal class IconLoader {
    /// <summary>Loads the Icon that is embedded in this assembly.</summary>
    internal static Icon LoadIcon(string name) {
      Icon icon = null;
      Type type = typeof(IconLoader);
      try {
        // The resource name is resolved relative to the namespace of IconLoader.
        Stream stream = type.Assembly.GetManifestResourceStream(type, name);
        if (stream != null) {
          icon = new Icon(stream);
        }
      } catch (Exception) {
      }
      return icon;
    }
    /// <summary>Loads the Image that is embedded in this assembly.</summary>
    internal static Image LoadImage(string name) {
      Image image = null;
      Type type = typeof(IconLoader);
      try {
        Stream stream = type.Assembly.GetManifestResourceStream(type, name);
        if (stream != null) {
          image = new Bitmap(stream);
        }
      } catch (Exception) {
      }
      return image;
    }
    /// <summary>Returns a new ImageList that contains the given images.</summary>
    internal static ImageList LoadImages(ICollection names) {
      ImageList imageList = new ImageList();
      foreach (string name in names) {
        LoadImage(name, imageList);
      }
      return imageList;
    }
    /// <summary>Loads the Image that is embedded in this assembly, and appends it to an ImageList.</summary>
    internal static void LoadImage(string name, ImageList list) {
      Image image = LoadImage(name);
      if (image != null) {
        list.Images.Add(image);
      } else {
        int w = list.ImageSize.Width;
        int h = list.ImageSize.Height;
        image = new Bitmap(w, h);
        Graphics g = Graphics.FromImage(image);
        g.Clear(Color.White);
        g.DrawLine(Pens.Red, 0,0, w-1,h-1);
        g.DrawLine(Pens.Red, w-1,0, 0,h-1);
        list.Images.Add(image);
      }
    }

    public static ImageList LoadBitmapStrip(string imageName, Size size, Point transpPixel) {
      ImageList imagelist = new ImageList();
      imagelist.ImageSize = size;
      Type type = typeof(IconLoader);
      try {
        // The name here is fully qualified by hand, unlike the type-relative lookup above.
        Stream stream = type.Assembly.GetManifestResourceStream("Drareno.Icons." + imageName);
        Bitmap bitmap = new Bitmap(stream);
        // The colour of the given pixel becomes transparent across the whole strip.
        Color transp = bitmap.GetPixel(transpPixel.X, transpPixel.Y);
        bitmap.MakeTransparent(transp);
        // AddStrip splits the bitmap into cells of ImageSize width.
        imagelist.Images.AddStrip(bitmap);
      } catch (Exception e) {
        Logger.LogError(null, "IconLoader.LoadBitmapStrip", "name=" + imageName, e);
      }
      return imagelist;
    }

    private IconLoader() {}
  }
}
