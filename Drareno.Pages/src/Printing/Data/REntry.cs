using System.Collections;

using Drareno.Alias;
using Drareno.Drawing;

namespace Drareno.Printing.Data
{
	/// <summary>
	/// Oberklasse für Reporting-Datenobjekte mit Zuordnung zu Seitennummern.
	/// </summary>
	public abstract class REntry : ROrderedData
	{
		/// <summary>
		/// Held by reference so the "$PageNr" alias shows a page number that is set after the
		/// aliases were created.
		/// </summary>
		private NumberRef		_pnr	= new NumberRef(0);

		/// <summary>
		/// Erzeugt eine neue Instanz.
		/// </summary>
		public REntry()
		{
			// empty
		}

		/// <summary>
		/// Erzeugt eine neue Instanz als Kopie der übergebenen.
		/// </summary>
		/// <param name="orig">eine zu kopierende REntry-Instanz.</param>
		public REntry(REntry orig)
			: base(orig)
		{
			// empty
		}

		/// <summary>
		/// Liefert die aktuelle Seitennummer.
		/// </summary>
		public int	PageNr
		{
			// Setting 0 marks the entry as not placed yet; the element layouter relies on that.
			get { return (int)_pnr.Value; }
			set { _pnr.Value = value; }
		}

		/// <summary>
		/// true, falls der Entry im Inhaltsverzeichnis gelistet wird, sonst false
		/// </summary>
		public virtual bool IncludeInToc
		{
			get { return true;}
		}

		/// <summary>
		/// Liefert die in der abgeleiteten Klasse die Implementierung für NameAlias.
		/// </summary>
		protected abstract AliasDummy	NameAlias { get; }

		/// <summary>
		/// Erzeugt einen Satz Alias-Referenzen.
		/// </summary>
		/// <returns>ein IList Objekt mit Alias-Referenzen</returns>
		protected IList	CreateAliases()
		{
			// The page alias comes first, then the name alias of the subclass.
			ArrayList rc	= new ArrayList();
			rc.Add(new AliasDummy("PageNr", "$PageNr", _pnr));
			rc.Add(NameAlias);
			return rc;
		}

		/// <summary>
		/// Liefert die sortierte Liste der auflösenden Alias-Objekte.
		/// </summary>
		public abstract ICollection	GetAliases();
	}
}
