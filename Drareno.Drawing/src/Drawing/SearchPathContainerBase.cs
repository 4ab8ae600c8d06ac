/*
 * Base for named-item registries whose items are loaded from files found through a SearchPath. The
 * inherited _list caches items by name. GetIntern serves a cached item, or resolves the name
 * through the search path, loads it with the subclass's CreateItem and caches it; SetIntern
 * replaces or removes entries. ToNameIntern and ToFullNameIntern map a cached item back to its
 * name and file path. Only the search path is written to and read from XML; the cached items are
 * not.
 */
using System;
using System.IO;
using System.Text;

using System.Windows.Forms;

using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

using Drareno.Services;
using Drareno.Services.Drawing;
using Drareno.Util;
using Drareno.Collections;

using Drareno.Xml;

using Persistence = Drareno.Services.Persistence;

namespace Drareno.Drawing {
   public abstract class SearchPathContainerBase
      : ContainerBase, ISearchPathService {
      
      private static readonly string  SEP = Path.DirectorySeparatorChar.ToString();
      private static readonly string  ALT_SEP = Path.AltDirectorySeparatorChar.ToString();
      
      protected abstract object CreateItem( string fileName );
      
      
      private SearchPath _path;
      
      
      protected SearchPathContainerBase() {
         _path = new SearchPath();
      }
      
      public SearchPath SearchPath {
         get {
            return _path;
         }
      }
      
      #region ISearchPathService Members
      public void Clear() {
         CreateDefaultProfile();
      }
      
      /// <summary>
      /// A new shortcut evicts any item cached under that name, so the next GetIntern loads it
      /// again through the new mapping.
      /// </summary>
      public bool AddShortcut( string name, string file ) {
         bool RET = _path.AddShortcut( name, file );
         
         if ( RET && _list.Contains(name) ) {
            _list.Remove(name);
         }
         
         return RET;
      }
      
      /// <summary>
      /// Adds InstDir from the local-machine registry plus "DrareNoCommon" and sub as a search
      /// folder, e.g. "C:\App" and "Logos" give "C:\App\DrareNoCommon\Logos". If any service or
      /// the value is missing, nothing is added.
      /// </summary>
      protected void AddInstDir( string sub ) {
         IServiceRegistry            reg   = ServiceRegistry.GetInstance();
         Persistence.IRegistryServiceFactory fact  = null;
         Persistence.IRegistryService        serv  = null;
         string                      s     = null;
         
         if ( reg != null ) {
            fact = reg.GetService(typeof(Persistence.IRegistryServiceFactory)) as Persistence.IRegistryServiceFactory;
         }
         if ( fact != null ) {
            serv = fact.CreateRegistryService(Persistence.BaseKey.LocalMachine);
         }
         if ( serv != null ) {
            s = serv.GetString("", "InstDir");
         }
         if ( s != null ) {
            // A separator is added only when missing, so "C:\App\" and "C:\App" give the same
            // folder.
            if ( !s.EndsWith(SEP) && !s.EndsWith(ALT_SEP) ) {
               s += SEP;
            }
            s += "DrareNoCommon" + SEP + sub;
            _path.Folders.Add(s);
         }
      }
      #endregion
      
      #region XML-Serialization
      public class Data
         : ContainerData {
      
         public SearchPath   Path;
      
      }
      public override void ExportToXml( Stream stream ) {
         Data sp = new Data();
         
         sp.Path  = _path;
         
         XmlFacade.Format(sp,stream);
      }
      
      public override void ImportFromXml( Stream stream ) {
         Data  sp = (Data)XmlFacade.Parse(stream);
         
         // Import replaces the whole SearchPath object, so folders and extensions added before the
         // import are discarded.
         _path = sp.Path;
      }
      #endregion   
   
      protected string ToNameIntern( object item ) {
         // IndexOfValue finds the first matching entry in key order, so one object stored under
         // "A" and "B" yields "A"; an item that is not cached yields null.
         int   i = _list.IndexOfValue(item);
         
         return ( i >= 0 ) ? _list.GetKey(i) as string : null;
      }

      protected string ToFullNameIntern( object item ) {
         string   name = ToNameIntern(item);

         return ( name != null ) ? _path.Lookup(name) : null;
      }

      protected object FromNameIntern( string name ) {
         return _list.Contains(name) ? _list[name] : null;
      }
      
      protected object GetIntern( string name ) {
         // nicht vorhanden:
         // über search path laden
         // und hinzufügen
         // wenn nicht vorhanden: null
         object   item = null;
         
         // Only successful loads are cached. A missing file or a failed load is logged and returns
         // null, and the next call for that name searches and loads again.
         if ( _list.Contains(name) )
         {
            item = _list[name];
         }
         else
         {
            string   file = _path.Lookup( name );
            
            if ( StringNotEmpty(file) )
            {
               if ( File.Exists(file) )
               {
                  // Exceptions from CreateItem, such as an unreadable image file, are logged
                  // rather than thrown, so callers only see null.
                  try {
                     item = CreateItem( file );
                     
                     if ( item != null )
                     {
                        _list.Add( name, item );
                     }
                     else
                     {
                        Logger.LogError( this,
                           "Get",
                           "Unable to load item: name=" + name + ", file=" + file,
                           null );
                     }
                  }
                  catch ( Exception e ) {
                     Logger.LogError( this,
                        "Get",
                        "Unable to load item: name=" + name + ", file=" + file,
                        e );
                  }
               }
               else
               {
                  Logger.LogError( this,
                     "Get",
                     "File not found: name=" + name + ", file=" + file,
                     null );
               }
            }
         }
         
         return item;
      }

      /// <summary>
      /// The file string is itself used as a name, so a successful load caches the item under both
      /// the file and the name; a failed load passes null, which removes the name.
      /// </summary>
      public void Set( string name, string file ) {
         SetIntern( name, GetIntern(file) );
      }
      
      protected void SetIntern( string name, object item ) {
         // Null or empty names are ignored; an existing entry is removed first, and a null item
         // leaves the name unset.
         if ( name != null && name.Length > 0 )
         {
            if ( _list.Contains(name) )
            {
               _list.Remove( name );
            }
            if ( item != null )
            {
               _list.Add( name, item );
            }
         }
      }
   }
}
