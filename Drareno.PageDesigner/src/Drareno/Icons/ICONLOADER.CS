using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using System.Reflection;
using System.Collections;

namespace Drareno.Icons {
  /// <summary>
  /// A static icon loader
  /// </summary>
  /// <remarks>
  /// The files must be in the same namespace as this file and 
  /// must be declared as an embedded ressource.
  /// </remarks>
  //======================================================================
  internal class IconLoader {

    /// <summary>
    /// Loads the icon with the given file name.
    /// </summary>
    internal static Icon LoadIcon(string name) {
      Icon icon = null;

      Type t = typeof(IconLoader);
      try {
        Stream s = t.Module.Assembly.GetManifestResourceStream(t, name);
        if ( s != null ) {
          icon = new Icon(s);
        }
      }
      catch( System.Exception ) {
      }

      return icon;
    }

    /// <summary>
    /// Loads the image with the given file name.
    /// </summary>
    internal static Image LoadImage(string name) {
      Image image = null;

      Type t = typeof(IconLoader);
      try {
        Stream s = t.Module.Assembly.GetManifestResourceStream(t, name);
        if ( s != null ) {
          image = new Bitmap(s);
        }
      }
      catch( System.Exception ) {
      }

      return image;
    }

    /// <summary>
    /// Loads images with the given file names and returns a image list component.
    /// </summary>
    internal static ImageList LoadImages(ICollection names) {
      ImageList images = new ImageList();
      foreach( string name in names) {
        LoadImage(name, images);
      }
      return images;
    }

    /// <summary>
    /// Loads image with given name and add it to given image list.
    /// </summary>
    internal static void LoadImage(string name, ImageList list) {
      Image image = LoadImage(name);
      if ( image != null ) {
        list.Images.Add(image);
      }
      else {
        /// fill with error marker
        int w = list.ImageSize.Width;
        int h = list.ImageSize.Height;
        image = new Bitmap(w, h);
        Graphics g = Graphics.FromImage(image);
        g.Clear(Color.White);
        g.DrawLine(Pens.Red, 0, 0, w-1, h-1);
        g.DrawLine(Pens.Red, w-1, 0, 0, h-1);
        list.Images.Add(image);
      }
    }

    /// <summary>
    /// Privat constructor without use.
    /// </summary>
    private IconLoader() { }
  }
}
