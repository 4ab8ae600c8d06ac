using System;
using System.IO;
using System.Drawing;
using System.Collections;
using Drareno.Drawing;
using Drareno.Services;
using Drareno.Util;
using Drareno.Xml;

namespace Drareno.Printer
{
	/// <summary>
	/// Represents a container of known printers.
	/// </summary>
	public class PrinterOffsets:
		 ContainerBase
	{
		private static PrinterOffsets _instance;

		#region Singleton

		/// <summary>
		/// Creates the shared instance if not yet done.
		/// </summary>
		public static void Initialize()
		{
			// This is not thread-safe; concurrent first calls can create two instances.
			if (_instance == null) _instance = new PrinterOffsets();
		}

		/// <summary>
		/// Gets the shared instance.
		/// </summary>
		public static PrinterOffsets Instance
		{
			get {
				Initialize();
				return _instance;
			}
		}

		#endregion

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the PrinterOffsets class and 
		/// loads the last settings.
		/// </summary>
		public PrinterOffsets()
		{
			// load profile
			RestoreDefaultProfile();
		}

		#endregion

		#region Indexer

		/// <summary>
		/// Gets or sets an offset by the specified name.
		/// </summary>
		public PointF this[string name]
		{
			// An unknown printer yields PointF.Empty, a zero offset.
			get {return (_list.Contains(name)) ? (PointF)_list[name] : PointF.Empty;}
			set {
				if (name != null) {
					if (_list.Contains(name)) _list.Remove(name);
					// An empty offset is removed rather than stored, so zero offsets never
					// persist, and every change is saved immediately.
					if (!value.IsEmpty) _list[name] = value;
					StoreDefaultProfile();
				}
			}
		}
		
		#endregion

		#region ContainerBase overrides

		/// <summary>
		/// Returns whether this container is saved persistent or temporarily.
		/// </summary>
		protected override bool IsPersistent
		{
			get {return true;}
		}

		/// <summary>
		/// Lists the items of this container.
		/// </summary>
		public void List()
		{
			if (_list.Count > 0) {
				Logger.LogDebug(this, "List", "List of Printer Offsets:");
				string key;
				PointF val;
				foreach (DictionaryEntry item in _list) {
					key = item.Key as string;
					val = (PointF)item.Value;
					Logger.LogDebug(this, "List", key + ": (x=" + Strings.Format(val.X) + ", y=" + Strings.Format(val.Y) + ")");
				}
			} else {
				Logger.LogDebug(this, "List", "List of Printer Offsets is empty");
			}
		}
	
		/// <summary>
		/// Restores the default settings.
		/// </summary>
		protected override void CreateDefaultProfile()
		{
			_list.Clear();
		}

		/// <summary>
		/// Writes the list of printer offsets to the specified XML stream.
		/// </summary>
		public override void ExportToXml(Stream stream)
		{
			XmlFacade.Format(_list, stream);
		}

		/// <summary>
		/// Imports printer offsets from the specified XML stream and updates this instance.
		/// </summary>
		public override void ImportFromXml(Stream stream)
		{
			SortedList list = (SortedList)(XmlFacade.Parse(stream));
			// An import that yields null keeps the current list; a non-SortedList result throws an
			// InvalidCastException.
			if (list != null) _list = list;
		}

		#endregion
	}
}
