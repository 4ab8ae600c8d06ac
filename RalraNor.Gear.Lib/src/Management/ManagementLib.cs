/*
 * Keeps a list of named gear shortcuts and saves it to, or loads it from, a binary file.
 * GearContainer wraps an ArrayList of GearShortcut entries with lookup by index and by name.
 * Serialize writes the whole container with BinaryFormatter. Deserialize reads it back through
 * GearContainerBinder, which resolves only the types a container is made of. Load failures of any
 * kind come back as null rather than as exceptions.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Collections;
using System.IO;

namespace RalraNor.Gear.Management
{
    [Serializable]
    public class GearShortcut
    {
        private string _name = "";
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        private string _location = "";
        public string Location
        {
            get { return _location; }
            set { _location = value; }
        }

        private string _description = "";
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        private string creationTime = "";
        public string CreationTime
        {
            get { return creationTime; }
            set { creationTime = value; }
        }

        private int gearType = 0;
        public int GearType
        {
            get { return gearType; }
            set { gearType = value; }
        }

        public GearShortcut()
        {
        }
        /// <summary>
        /// Sets only the name and location; the other text fields stay empty and GearType stays 0.
        /// </summary>
        public GearShortcut(string name, string location)
        {
            _name = name;
            _location = location;
        }
    }

    /// <summary>
    /// Restricts deserialization of a gear container file to the types it is made of.
    /// </summary>
    internal sealed class GearContainerBinder : SerializationBinder
    {
        private static readonly Type[] allowedTypes =
        {
            typeof(GearContainer),
            typeof(GearShortcut),
            typeof(ArrayList),
            typeof(object[])
        };

        /// <summary>
        /// Matches on the full type name alone and ignores the assembly name. Any type not in the
        /// list throws, and Deserialize turns that into a null result. If a field of a new type is
        /// added to GearShortcut or GearContainer, that type must be added to the list here too.
        /// </summary>
        public override Type BindToType(string assemblyName, string typeName)
        {
            foreach (Type allowed in allowedTypes)
            {
                if (allowed.FullName == typeName)
                {
                    return allowed;
                }
            }
            throw new SerializationException("Unexpected type in gear container: " + typeName);
        }
    }

	[Serializable]
	public class GearContainer
	{
		private ArrayList _gearCollection = new ArrayList();

		private string _filename = "";
        public string FileName
        {
            get { return _filename; }
            set { _filename = value; }
        }

        public int Count
        {
            get	{	return _gearCollection.Count; }
        }

        /// <summary>
        /// Throws ArgumentOutOfRangeException for an index outside 0 to Count-1, and
        /// InvalidCastException if the entry is not a GearShortcut.
        /// </summary>
        public GearShortcut Item(int index)
		{
            return (GearShortcut)_gearCollection[index];
		}

		/// <summary>
		/// Returns the first entry whose Name matches, or null when none matches.
		/// </summary>
		public GearShortcut Item(string name)
		{
			GearShortcut shortcut = null;
			for(int i=0;i<_gearCollection.Count;i++)
			{
                shortcut = (GearShortcut)_gearCollection[i];
				// Uses a case-sensitive ordinal comparison. With duplicate names only the first
				// match is returned, so Remove(name) also removes only that first entry.
				if(shortcut.Name==name)
				{
					return shortcut;
				}
			}
			return null;
		}

		public void Clear()
		{
			_gearCollection.Clear();
		}

		public void Add(GearShortcut shortcut)
		{
			_gearCollection.Add(shortcut);
		}

		public void RemoveAt(int index)
		{
			_gearCollection.RemoveAt(index);
		}

		public void Remove(string name)
		{
			// Item(name) gives null when none matches; then nothing is removed.
			GearShortcut shortcut = Item(name);
			if(shortcut != null)
				_gearCollection.Remove(shortcut);
		}

        //--- class GearContainer ---//
		public static bool Serialize(GearContainer container, string file)
		{
			IFormatter formatter = new BinaryFormatter();
			// FileMode.Create replaces any existing file. Exceptions from opening or writing reach
			// the caller, so a true result means the write completed.
			Stream serializationStream = new FileStream(file, FileMode.Create, FileAccess.Write, FileShare.Read);
			formatter.Serialize(serializationStream, container);
			serializationStream.Close();
			return true;
		}

		public static GearContainer Deserialize(string file)
		{
			GearContainer container = new GearContainer();
			// A missing file and any exception while reading both give null, so callers must check
			// for null rather than for an empty container.
			if(System.IO.File.Exists(file))
			{
				try
				{
					IFormatter formatter = new BinaryFormatter();
					formatter.Binder = new GearContainerBinder();
					Stream serializationStream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read);
					container = (GearContainer) formatter.Deserialize(serializationStream);
					serializationStream.Close();
					return container;
				}
				catch(Exception)
				{
					return null;
				}
			}
			else
			{
				return null;
			}
		}
        
        public GearContainer()
		{
		}

    }
}
