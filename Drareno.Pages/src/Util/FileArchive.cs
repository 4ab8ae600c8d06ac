/*
 * Keeps one shared FileArchive per case-insensitive name in a static sorted list that maps each
 * instance to itself. Create returns the registered instance, and Rename renames that same object
 * in place.
 */
#region Using directives

using System;
using System.Collections;

#endregion

namespace Drareno.Util {
	public class FileArchive : IComparable {
		#region Properties

		public string Name {
			get { return _name; }
			set { _name = value; }
		}

		#endregion

		#region Methods

		public static FileArchive Create(string name) {
			if (name == null) {
				return null;
			}

			FileArchive fa = new FileArchive(name);
			// A temporary instance acts as the lookup key; CompareTo lets "Docs" match a stored
			// "docs".
			FileArchive ret = _archives[fa] as FileArchive;
			if (ret == null) {
				_archives.Add(fa, fa);
				ret = fa;
			}
			return ret;
		}

		public static bool Rename(string oldName, string newName) {
			if (oldName == null || newName == null) {
				return false;
			}
			// A change of case alone reports success without touching the list, even for an
			// unregistered name.
			if (oldName.ToLower() == newName.ToLower()) {
				return true;
			}

			FileArchive oldFa = _archives[new FileArchive(oldName)] as FileArchive;
			FileArchive newFa = _archives[new FileArchive(newName)] as FileArchive;
			if (oldFa != null && newFa == null) {
				// The entry must leave the list before its name changes, because its sorted
				// position depends on the name.
				_archives.Remove(oldFa);
				oldFa.Name = newName;
				_archives.Add(oldFa, oldFa);
				return true;
			}

			return false;
		}

		public override string ToString() {
			return _name;
		}

		#endregion

		#region Private Constructors

		private FileArchive(string name) {
			_name = name;
		}

		#endregion

		#region IComparable Members

		public int CompareTo(object obj) {
			FileArchive fa = obj as FileArchive;
			if (fa == null) {
				throw new ArgumentException("Can't compare different types");
			}

			return Name.ToLower().CompareTo(fa.Name.ToLower());
		}

		#endregion

		#region Fields

		private string _name;

		#endregion

		#region Static Fields

		/// <summary>
		/// Holds every instance Create registered, ordered by lowercase name.
		/// </summary>
		private static SortedList _archives = new SortedList(10);

		#endregion
	}
}
