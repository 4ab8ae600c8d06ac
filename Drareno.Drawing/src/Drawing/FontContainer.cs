/*
 * Keeps a process-wide registry that maps names to FontInfo values (family plus style) and
 * converts between names and fonts. A name either matches a registered entry or is read as a
 * descriptor of the form Family&Style1&Style2. ToName produces the same descriptor form for
 * unregistered fonts, so the two directions round-trip. Get caches what it resolves under the
 * requested name, and the Set overloads all end in the family-and-style overload. The list and the
 * default font are exported to and imported from XML together as one Data object.
 */
using System;
using System.Collections;
using System.IO;

using Drareno.Services;
using Drareno.Services.Drawing;
using Drareno.Services.Serial;
using Drareno.Util;

using Drareno.Xml;

namespace Drareno.Drawing {

   
   public class FontContainer
      : ContainerBase, IFontService {
      
      #region Instance + Ctor
      private static FontContainer _instance = null;
      public static IFontService Instance
      {
         get {
            
            // The lock keeps two threads from constructing at once; the constructor itself stores
            // into _instance, so the result of new is not needed.
            lock ( typeof(FontContainer) ) {
               if ( _instance == null ) {
                  new FontContainer();
               }
               return _instance;
            }
         }
      }

      public class Data : ContainerData {
      
         public SortedList   List;
         public System.Drawing.Font DefaultFont;
         
      }
      
      /// <summary>
      /// Example: "Bold&amp;italic" yields Bold|Italic, since matching ignores case; unknown or
      /// empty tokens are skipped, so "" or "Foo" yields Regular.
      /// </summary>
      private static System.Drawing.FontStyle ParseFontStyle( string styles ) {
         System.Drawing.FontStyle   RET = System.Drawing.FontStyle.Regular;
         string[] A = styles.Split( '&' );
         
         foreach ( string S in A ) {
            if ( S.Length > 0 ) {
               try {
                  RET |= (System.Drawing.FontStyle)Enum.Parse( typeof(System.Drawing.FontStyle), S, true );
               }
               catch ( ArgumentException ) {
               }
            }
         }
         
         return RET;
      }
      
      private System.Drawing.Font   _defaultFont;
      
      private FontContainer() {
         if ( _instance == null ) {
            _instance = this;
            Init();
         }
      }
      #endregion
      
      public FontInfo this[string name] {
         get {
            return Get(name);
         }
         set {
            Set(name,value);
         }
      }
      
      public System.Drawing.Font DefaultFont { get { return _defaultFont; } }
      public FontInfo Default       { get { return Get("Default");   } }
      public FontInfo A             { get { return Get("A");         } }
      public FontInfo B             { get { return Get("B");         } }
      public FontInfo T             { get { return Get("T");         } }
      
      protected override void CreateDefaultProfile() {
         Set( "A",      "Arial"      );
         Set( "B",      "Courier New"      );
         Set( "T",      "Times New Roman"  );
         Set( "Default", "Courier New"     );
         
         // The fallback font is 3 millimetres high, a fixed physical size rather than points or
         // pixels.
         _defaultFont = new System.Drawing.Font( "Courier New", 3f,
            System.Drawing.FontStyle.Regular,
            System.Drawing.GraphicsUnit.Millimeter );
      }
      
      #region XML-Serialization
      public override void ExportToXml( Stream stream ) {
         Data  data = new Data();
         
         data.List = _list;
         data.DefaultFont = _defaultFont;

         XmlFacade.Format( data, stream );
      }
      
      public override void ImportFromXml( Stream stream ) {
         Data  data = (Data)XmlFacade.Parse( stream );
         
         // Import replaces the list and the default font wholesale; a stream holding anything but
         // a Data object makes the cast throw.
         _list = data.List;
         _defaultFont = data.DefaultFont;
      }
      #endregion
      
      #region IFontProvider Members
      public FontInfo FromName( string name ) {
         // falls vorhanden: nimm das
         // sonst: versuche aus name herzustellen
         // falls nicht: null
         FontInfo  info = null;
         
         if ( StringNotEmpty(name) ) {
            info = (FontInfo)_list[name];
            
            if ( info == null ) {
               // interpretiere den namen als name und style-vollbeschreibung:
               // Name&Style1&Style2&..&StyleN
               int   n = name.IndexOf( '&' );
               
               string   name1 = n >= 0 ? name.Substring(0,n)   : name;
               string   name2 = n >= 0 ? name.Substring(n+1)   : "";
               
               info = new FontInfo( name1, ParseFontStyle(name2) );
            }
         }
         return info;
      }
      
      public string ToName( FontInfo info ) {
         // falls schon vorhanden, also benannt, dann nimm das:
         // ansonsten immer aus den daten, also name und style heraus
         // die Descriptor-syntax zuordnen
         if ( info != null ) {
            lock ( _list ) {
               // Returns the first registered name whose family and style both match, so a named
               // entry wins over the descriptor form.
               foreach ( DictionaryEntry entry in _list ) {
                  string   name = entry.Key as string;
                  FontInfo fi   = entry.Value as FontInfo;
                  
                  if ( fi.Name==info.Name && fi.Style==info.Style ) {
                     return name;
                  }
               }
            }

            // FontStyle.ToString lists flags as "Bold, Italic", so replacing the separator gives
            // "Arial&Bold&Italic", which FromName parses back.
            return info.Style==System.Drawing.FontStyle.Regular
               ? info.Name
               : info.Name + "&" + info.Style.ToString().Replace( ", ", "&" );
         }
         return null;
      }
      
      public string ToName( System.Drawing.Font font ) {
         return font!=null ? ToName(new FontInfo(font.Name, font.Style)) : null;
      }

      public FontInfo Get( string name ) {
         FontInfo  info   = null;
         
         if ( StringNotEmpty(name) ) {
            lock ( _list ) {
               // Removing and re-adding stores the resolved info under the requested key, so a
               // descriptor looked up once stays cached under its descriptor string.
               info = FromName(name);
               if ( _list[name] != null ) {
                  _list.Remove( name );
               }
               if ( info != null ) {
                  _list.Add( name, info );
               }
            }
         }
         return info;
      }
      
      public void Set( string name, string desc ) {
         // If the descriptor is null or empty, FromName returns null, and the FontInfo overload
         // then leaves any existing entry untouched.
         Set( name, FromName(desc) );
      }

      public void Set( string name, System.Drawing.Font font ) {
         if ( font != null ) {
            Set( name, font.Name, font.Style );
         }
      }

      public void Set( string name, FontInfo info ) {
         if ( info != null ) {
            Set( name, info.Name, info.Style );
         }
      }

      public void Set( string name, string family,
         System.Drawing.FontStyle style
      ) {
         if ( StringNotEmpty(name) ) {
            lock ( _list ) {
               if ( _list.Contains(name) ) {
                  _list.Remove( name );
               }
               // An existing entry is always removed first, so a null family deletes the name
               // without replacing it.
               if ( family != null ) {
                  FontInfo  info = new FontInfo(family,style);
                  
                  _list.Add( name, info );
               }
            }
         }
      }
      #endregion
      
      public override string ToString() {
         return "[FontContainer] " + base.ToString();
      }
   }
}
