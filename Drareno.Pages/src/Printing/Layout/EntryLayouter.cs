using System;

using Drareno.Printing.Data;
using Drareno.Services;

namespace Drareno.Printing.Layout
{
	/// <summary>
	/// Abstrakte Oberklasse für Layoutalgorithmen.
	/// </summary>
	internal abstract class EntryLayouter
	{
		/// <summary>
		/// Die Referenz auf einen ReportLayouter.
		/// </summary>
		protected ReportLayouter	_layouter;
		/// <summary>
		/// The REntry type this layouter accepts; CanFormat also accepts subclasses of it.
		/// </summary>
		Type						_type;

		/// <summary>
		/// Erzeugt eine neue Instanz.
		/// </summary>
		/// <param name="layouter">der ReportLayouter.</param>
		/// <param name="formatted">der REntry-Typ, den dieser Formatter umsetzen kann.</param>
		protected EntryLayouter(ReportLayouter layouter, Type formatted)
		{
			_layouter	= layouter;
			_type		= formatted;
		}

		/// <summary>
		/// Prüft, ob die übergebene REntry-Instanz von diesem Layouter umgesetzt werden kann.
		/// </summary>
		public bool CanFormat(REntry entry)
		{
			// Throws on a null entry, because GetType is called on it.
			return _type.IsAssignableFrom(entry.GetType());
		}

		/// <summary>
		/// Die Aktion des Layouters.
		/// </summary>
		public virtual void Layout(REntry entry)
		{
			if (entry != null)
			{
				Logger.LogError(this, "Layout", "Invalid Argument Type: " + entry.GetType() + " (expected: " + _type.Name + ")", null);
			}
			else
			{
				Logger.LogError(this, "Layout", "Argument is null", null);
			}
		}
	}
}
