/*
 * Reads and writes registry values under one base hive and a fixed subpath chosen by an index. The
 * index picks the hive from REG_KEY and the path prefix from ROOT_KEY, and each call opens the key
 * at prefix plus the given key, reads or writes one named value and closes it again. The typed
 * getters and setters and the indexer all go through GetValue and SetValue.
 */
using Microsoft.Win32;

using Drareno.Services.Log;
using Drareno.Services.Persistence;

namespace Drareno.Persistence
{
  internal class RegKeyService : IRegistryService
  {
    private int index;

    internal RegKeyService (int i)
    {
      index = i;
    }

		public object this[string key, string attr]
		{
			get
			{
				return GetValue ( key, attr);
			}
			set
			{
				SetValue ( key, attr, value);
			}
		}

    public BaseKey BaseKey
    {
      get
      {
        // Casts the index straight to BaseKey, so the enum values must follow the order of
        // REG_KEY.
        return (BaseKey) index;
      }
    }

    public string RootKey
    {
      get
      {
        return ROOT_KEY[index];
      }
    }

    public void SetString (string key, string attr, string val)
    {
      SetValue (key, attr, val);
    }

    public void SetInteger (string key, string attr, int val)
    {
      SetValue (key, attr, val);
    }

    public void SetBytes (string key, string attr, byte[] val)
    {
      SetValue (key, attr, val);
    }

    public void SetValue (string key, string attr, object val)
    {
      // Serializes registry access through this instance.
      lock (this)
      {
        // CreateSubKey creates any missing keys along the path and opens the key for writing.
        RegistryKey RegKey = REG_KEY[index].CreateSubKey(ROOT_KEY[index] + "\\" + key);
        if (RegKey != null) 
        {
          RegKey.SetValue(attr, val);
          RegKey.Close();
        }
      }
    }

    public string GetString (string key, string attr)
    {
      return (GetValue (key, attr) as string);
    }

    public int GetInteger (string key, string attr)
    {
      // Unboxes the stored value, so it must be an int; a missing value gives null and the cast
      // then throws.
      return (int) GetValue (key, attr);
    }

    public byte[] GetBytes (string key, string attr)
    {
      return (GetValue (key, attr) as byte[]);
    }

    public object GetValue (string key, string attr)
    {
      object val = null;
      lock (this)
      {
        // Opens the key read-only; if the key is missing, OpenSubKey gives null and the result
        // stays null.
        RegistryKey RegKey = REG_KEY[index].OpenSubKey(ROOT_KEY[index] + "\\" + key);
        if (RegKey != null) 
        {
          val = RegKey.GetValue(attr);
          RegKey.Close();
        }
      } 
      return val;
    }

    /// <summary>
    /// Indexed in step with REG_KEY; only the CurrentUser and LocalMachine entries carry a path
    /// prefix.
    /// </summary>
    private static string[] ROOT_KEY = {
                                         "",
                                         "Software\\Drareno\\Quindos7",
                                         "Software\\Drareno\\Quindos7",
                                         "",
                                         ""
                                       };

    private static RegistryKey[] REG_KEY = {
                                             Registry.ClassesRoot ,
                                             Registry.CurrentUser ,
                                             Registry.LocalMachine ,
                                             Registry.Users ,
                                             Registry.CurrentConfig 
                                           };
  } 
} 
