using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;

using Drareno.Alias;
using Drareno.Drawing;
using Drareno.Drawing.Design;
using Drareno.Xml;

namespace Drareno.Printing
{
	/// <summary>
	/// Standardimplementierung für IReportPageList.
	/// </summary>
	internal class ReportPageList : ArrayList, IReportPageList
	{
		/// <summary>
		/// Erzeugt eine neue Instanz.
		/// </summary>
		public ReportPageList()
		{
			// empty
		}

		/// <summary>
		/// Erzeugt eine neue Instanz als Kopie der übergebenen.
		/// </summary>
		/// <param name="list">eine zu kopierende ReportPageList-Instanz.</param>
		public ReportPageList(IReportPageList list)
		{
			// Set clears first, so the copy holds exactly the pages of the given list.
			Set(list);
		}

		/// <summary>
		/// Der Index operator für type-save Kapselung von ArrayList.
		/// </summary>
		/// <param name="index">der Index</param>
		/// <returns>die zugehörige ReportPage</returns>
		public new IPage this[int index]
		{
			// A stored object that is not an IPage comes back as null instead of throwing.
			get { return base[index] as IPage; }
		}

		/// <summary>
		/// Ersetzt die aktuellen Seiten durch die Seiten der übergebenen IReportPageList-Instanz.
		/// </summary>
		/// <param name="list">eine IReportPageList </param>
		public void Set(IReportPageList list)
		{
			this.Clear();
			AddRange(list);
		}

		#region Implementierung von IAlias

		/// <summary>
		/// Die Möglichkeit, innerhalb einer Resource ein IAlias zu lokalisieren.
		/// </summary>
		[
		Editor(typeof (CollectionEditor), typeof (UITypeEditor)),
		Category("Alias")
		]
		public ICollection AliasElements
		{
			// The list itself is exposed, so alias lookups walk the pages directly.
			get { return this; }
		}

		/// <summary>
		/// Liefert eine IAlias-Identifikation.
		/// </summary>
		public string AliasId
		{
			get { return GetType().Name; }
		}

		/// <summary>
		/// Liefert/setzt den Bezeichner des Alias.
		/// </summary>
		/// <remarks>Ein Alias ist erst nach der Zuweisung eines Schlüsselwertes aufrufbar.</remarks>
		public string AliasKey
		{
			// The key is always null and assignments are ignored, so this list can never be
			// located by key.
			get { return null; }
			set { }
		}

		#endregion
	}
}
