/*
 * Provides a process-wide image registry on top of the search-path container. Named images are
 * cached in memory; names not yet cached are resolved to files through the search path and loaded
 * as Bitmap objects by CreateItem. The default profile registers the accepted file extensions, an
 * installation logos folder and a few built-in images. The public IImageService members only
 * forward to the base helpers and cast the result to Image.
 */
using System;



using System.Windows.Forms;

using System.Drawing;

using Drareno.Services;
using Drareno.Services.Drawing;
using Drareno.Util;
using Math = System.Math;

using Drareno.Icons;

namespace Drareno.Drawing {
   public class ImageContainer
      : SearchPathContainerBase, IImageService {
      
      private static ImageContainer _instance = null;
      public static IImageService Instance
      {
         get {
         
            lock ( typeof(ImageContainer) ) {
               if ( _instance == null ) {
                  new ImageContainer();
               }
               return _instance;
            }
         }
      }
      
      /// <summary>
      /// The bitmap is at least 32 by 32 pixels; it is filled white, outlined and crossed corner to
      /// corner. For example, 64 by 64 gives a border from 0 to 63 and two diagonals.
      /// </summary>
      public static Bitmap CreateNotFoundImage( int w, int h ) {
         Bitmap   RET = new Bitmap( Math.Max(w,32), Math.Max(h,32) );
         Pen   pen = PenContainer.Instance["P306"];
         Graphics g = Graphics.FromImage(RET);
         
         g.FillRectangle( Brushes.White, 0, 0, w, h );
         g.DrawRectangle( pen, 0, 0, w-1, h-1 );
         g.DrawLine(pen,0,0,w,h);
         g.DrawLine(pen,0,h,w,0);
         
         return RET;
      }
      
      private ImageContainer() {
         if ( _instance == null ) {
            _instance = this;
            Init();
         }
      }
      
      public Image this[string name] {
         get {
            return Get(name);
         }
         set {
            Set(name,value);
         }
      }
      
      public Image Default   { get { return Get("Default");    } }
      public Image Empty     { get { return Get("Empty");      } }
      public Image CompanyLogo { get { return Get("CompanyLogo");} }
      public Image BadPicture{ get { return Get("BadPicture"); } }
      public Image NotFound  { get { return Get("NotFound");   } }
      
      protected override void CreateDefaultProfile() {
         SearchPath  sp = SearchPath;
         
         sp.Extensions.Add( ".gif" );
         sp.Extensions.Add( ".jpg" );
         sp.Extensions.Add( ".jpeg" );
         sp.Extensions.Add( ".jfif" );
         sp.Extensions.Add( ".tif" );
         sp.Extensions.Add( ".tiff" );
         sp.Extensions.Add( ".png" );
         sp.Extensions.Add( ".ico" );
         sp.Extensions.Add( ".bmp" );
         sp.Extensions.Add( ".dib" );
         sp.Extensions.Add( ".rle" );

         AddInstDir("Logos");

         // Default and CompanyLogo each get their own loaded copy, so the two entries are distinct
         // objects even though they come from one file.
         Set( "Default", IconLoader.LoadImage("Company.gif") );
         Set( "CompanyLogo", IconLoader.LoadImage("Company.gif") );
         Set( "BadPicture", IconLoader.LoadImage("BadPict.gif") );
         Set( "NotFound", CreateNotFoundImage(64,64) );
         Set( "Empty", new Bitmap(1,1) );
      }
      
      #region IImageService Members
      public string ToName( Image im ) {
         return ToNameIntern(im);
      }
      
      public string ToFullName( Image im ) {
         return ToFullNameIntern(im);
      }

      public Image FromName( string name ) {
         // FromName only reads the cache and never touches the disk, unlike Get; a cached item
         // that is not an Image comes back as null.
         return FromNameIntern(name) as Image;
      }

      public Image Get( string name ) {
         return GetIntern(name) as Image;
      }
      
      protected override object CreateItem( string fileName ) {
         return new Bitmap( fileName );
      }
      
      public void Set( string name, Image image ) {
         SetIntern( name, image );
      }
      #endregion
   }
}
