/*
 * Base for tables of named values kept in a SortedList, with optional persistence of the table as
 * a per-user XML profile. A derived class calls Init, which either restores the profile or builds
 * defaults through CreateDefaultProfile and then stores them when the container is persistent. A
 * persistent container also stores its profile when RegistryEvents.Shutdown fires. All containers
 * share one static monitor, reached through LockGdi/UnlockGdi, Lock/Unlock and SyncRoot.
 */
#region using

using System;
using System.IO;
using System.Collections;
using System.Text;
using System.Threading;

using Drareno.Collections;
using Drareno.Xml;
using Drareno.Services;
using Drareno.Services.Drawing;
using Drareno.Services.Serial;
using Drareno.Services.Persistence;

#endregion

namespace Drareno.Drawing
{
	public abstract class ContainerBase : IEnvService, Services.Serial.IXmlSerializable, ISynchronizable, IEnumerable
   {
      #region Static members

      /// <summary>
      /// There is one monitor for every container and every caller of LockGdi, so holding the lock
      /// through one container blocks all of them.
      /// </summary>
      static readonly object _syncRoot = new object ();
      static readonly string _emptyKey = "";
      static readonly DictionaryEntry _emptyEntry = new DictionaryEntry (_emptyKey, new object ());
      static IFileServiceFactory _factory = null;

      public static object GdiSyncRoot
      {
         get { return _syncRoot; }
      }
      public static DictionaryEntry EmptyEntry
      {
         get { return _emptyEntry; }
      }

      public static void LockGdi ()
      {
         // Monitor.Enter is re-entrant; each Enter needs a matching UnlockGdi on the same thread,
         // or Monitor.Exit throws SynchronizationLockException.
         Monitor.Enter (_syncRoot);
      }
      public static void UnlockGdi ()
      {
         Monitor.Exit (_syncRoot);
      }

      public static bool StringNotEmpty (string n)
      {
         return n != null && n.Length > 0;
      }
      public static bool IsEmptyEntry (DictionaryEntry entry)
      {
         // The key is cast to string, so a non-string key throws InvalidCastException, while a
         // null key returns false.
         return (string) entry.Key == _emptyKey;
      }
      public static bool IsIndex(string n)
      {
         // True only for a single digit character, e.g. "7" but not "12"; a null argument throws
         // NullReferenceException.
         return n.Length == 1 && Char.IsDigit(n[0]);
      }
      #endregion

      protected SortedList _list;

      #region Constructors & abstract functions.
      public ContainerBase ()
      {
         // The static event keeps this instance reachable until shutdown, when OnShutdown detaches
         // it.
         Drareno.Services.RegistryEvents.Shutdown += new EventHandler (OnShutdown);
         _list = new SortedList ();
      }

      private void OnShutdown(object sender, System.EventArgs e)
      {
         // Detaches first, so the handler runs at most once per subscription.
         RegistryEvents.Shutdown -= new EventHandler (OnShutdown);
         if (IsPersistent)
            StoreDefaultProfile ();
      }
      #endregion

      #region IEnvService
      public object SyncRoot
      {
         get { return GdiSyncRoot; }
      }
      #endregion

      #region Persistence
      protected virtual bool IsPersistent
      {
         get { return false; }
      }

      string DefaultProfile
      {
         // The profile file is the runtime type name plus .xml, e.g. "ColorContainer.xml".
         get { return GetType ().Name + ".xml"; }
      }

      /// <summary>
      /// Makes the virtual calls CreateDefaultProfile and ImportFromXml, so a derived class must
      /// have its state ready before calling this; ColorContainer calls it from its constructor.
      /// </summary>
      protected void Init ()
      {
         if (IsPersistent)
         {
            if (!RestoreDefaultProfile ())
            {
               CreateDefaultProfile ();
               // The defaults are written back right away so the next start finds a profile.
               StoreDefaultProfile ();
            }
         }
         else
         {
            CreateDefaultProfile ();
         }
      }

      protected abstract void CreateDefaultProfile ();

      // pre: FileServiceFactory registered
      protected bool RestoreDefaultProfile ()
      {
         try
         {
            // The factory is looked up once and cached in a static shared by all containers.
            // StoreDefaultProfile relies on this cache, so it can only write after some
            // RestoreDefaultProfile call has found the factory.
            if (_factory == null)
            {
               IServiceRegistry sr = ServiceRegistry.GetInstance ();
               _factory = sr.GetService (typeof (IFileServiceFactory)) as IFileServiceFactory;
            }
            if (_factory != null)
            {
               if (_fileService == null)
                  _fileService = _factory.CreateUserFileService (this);
               if (_fileService.FileExists (DefaultProfile))
               {
                  using (Stream s = _fileService.GetInputStream (DefaultProfile))
                  {
                     ImportFromXml (s);
                     // Returns true only after a full import; a missing file, a missing factory or
                     // any exception returns false, which makes Init fall back to the defaults.
                     return true;
                  }
               }
               else
                  Logger.LogWarning (this, "RestoreDefaultProfile", "Failed to restore profile: File not found");
            }
            else
               Logger.LogWarning (this, "RestoreDefaultProfile", "Failed to restore profile: FileServiceFactory not created");
         }
         catch (Exception e)
         {
            Logger.LogError (this, "RestoreDefaultProfile", "Failed to restore profile", e);
         }

         return false;
      }

      protected void StoreDefaultProfile()
      {
         try
         {
            // Does not look up the factory itself and depends on RestoreDefaultProfile having
            // cached it.
            if (_factory != null)
            {
               if (_fileService == null)
                  _fileService = _factory.CreateUserFileService (this);
               using (Stream s = _fileService.GetOutputStream (DefaultProfile))
               {
                  ExportToXml (s);
               }
            }
            else
               Logger.LogWarning (this, "StoreDefaultProfile", "Failed to store profile: FileServiceFactory not created");
         }
         catch (Exception e)
         {
            // Errors are logged and swallowed, so a failed store never reaches the caller.
            Logger.LogError (this, "StoreDefaultProfile", "Failed to store profile", e);
         }
      }

      IFileService _fileService;
      #endregion

      #region IXmlSerializable
      public void ExportToXml(string file)
      {
         // FileMode.Create overwrites any existing file.
         using (Stream st = new FileStream (file, FileMode.Create))
            ExportToXml (st);
      }

      public void ImportFromXml(string file)
      {
         // FileMode.Open throws FileNotFoundException when the file is absent.
         using (Stream st = new FileStream (file, FileMode.Open))
            ImportFromXml (st);
      }

      public abstract void ExportToXml(Stream stream);
      public abstract void ImportFromXml(Stream stream);
      #endregion

      #region ISynchronizable
      public void Lock ()
      {
         LockGdi ();
      }

      public void Unlock ()
      {
         UnlockGdi ();
      }
      #endregion
      #region IEnumerable
      public IEnumerator GetEnumerator ()
      {
         return new SortedListEnumerator (_list.GetEnumerator ());
      }
      #endregion
      public string GetKey(object val)
      {
         // Searches linearly using Equals and returns the first matching key, or null when nothing
         // matches or the key is not a string.
         int ix = _list.IndexOfValue (val);
         return ix >= 0 ? _list.GetKey (ix) as string : null;
      }

      public virtual object GetValue(object key)
      {
         // SortedList returns null for a missing key and throws ArgumentNullException for a null
         // key.
         return _list[key];
      }

      public IEnumerable GetKeyList()
      {
         return _list.GetKeyList();
      }

      public IEnumerable GetValueList()
      {
         return _list.GetValueList();
      }

      #region ToString
      public override string ToString ()
      {
         return ToString (' ');
      }

      /// <summary>
      /// Joins the keys in sorted order inside parentheses, e.g. the keys Black and Red with sep '
      /// ' give "(Black, Red)"; an empty table gives "()".
      /// </summary>
      public virtual string ToString (char sep)
      {
         StringBuilder sb = new StringBuilder ();
         sb.Append ('(');
         bool first = true;
         foreach (object o in GetKeyList ())
         {
            if (!first)
            {
               sb.Append(',');
               sb.Append(sep);
            }                              
            first = false;
            sb.Append (o.ToString ());
         }
         sb.Append(')');
         return sb.ToString();
      }
      #endregion
	}
}
