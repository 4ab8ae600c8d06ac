using System;
using System.Collections;

using Drareno.Alias;
using Drareno.Drawing;

namespace Drareno.Printing.Data
{
	/// <summary>
	/// Ausgabezeile ohne weitere Datenlogik.
	/// </summary>
	public abstract class RLabeledEntry : REntry
	{
		private String _label;

		/// <summary>
		/// Erzeugt eine neue Instanz.
		/// </summary>
		public RLabeledEntry()
		{
			Reset();
		}

		/// <summary>
		/// Erzeugt eine neue Instanz als Kopie der übergebenen.
		/// </summary>
		/// <param name="orig">eine zu kopierende RLabeledEntry-Instanz.</param>
		public RLabeledEntry(RLabeledEntry orig)
			: base(orig)
		{
			SetIntern(orig);
		}

		/// <summary>
		/// Liefert die Bezeichnung dieser Instanz.
		/// </summary>
		public String	Label
		{
			get	{ return _label; }
			set { _label = value; }
		}

		/// <summary>
		/// Liefert die Implementierung für NameAlias.
		/// </summary>
		protected override AliasDummy NameAlias
		{
			// The label is copied into a new reference on each call, so later label changes do not
			// reach aliases that were already created.
			get { return new AliasDummy("Label", "$Name", new StringRef(Label)); }
		}

		/// <summary>
		/// Setzt die Instanz auf ihren Ursprungszustand zurück.
		/// </summary>
		public override void Clear()
		{
			// Changing suppresses nested notifications, so only the outermost call raises one
			// Changed event.
			bool changing	= this.Changing;
			Changing		= true;
			base.Clear();
			Reset();
			if (!changing)
			{
				Changing	= false;
				OnChanged(this);
			}
		}

		void Reset()
		{
			this.Label	= "";
		}

		void SetIntern(RLabeledEntry orig)
		{
			this.Label	= orig.Label;
		}

		/// <summary>
		/// Kopiert den Inhalt der übergebenen Instanz in diese Instanz.
		/// </summary>
		public override void Set(Object orig)
		{
			// Any argument that is not an RLabeledEntry is ignored without notice.
			RLabeledEntry labelEntry	= orig as RLabeledEntry;
			if (labelEntry != null)
			{
				bool changing	= Changing;
				Changing		= true;
				base.Set(orig);
				SetIntern(labelEntry);
				if (!changing)
				{
					Changing	= false;
					OnChanged(this);
				}
			}
		}

		/// <summary>
		/// Liefert die sortierte Liste der auflösenden Alias-Objekte.
		/// </summary>
		public override ICollection	GetAliases()
		{
			IList rc	= CreateAliases();
			// Adds the label a second time under the "Frame$_" key.
			rc.Add(new AliasDummy("Label", "Frame$_", new StringRef(Label)));
			return rc;
		}
	}
}
