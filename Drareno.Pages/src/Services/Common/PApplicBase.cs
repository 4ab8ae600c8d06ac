using System;

using Drareno.Applic;
using Drareno.Xml;

using Drareno.Util;

namespace Drareno.Services.Common
{
	/// <summary>
	/// Applic-Basisklasse für Programme mit Druckerunterstützung.
	/// </summary>
	/// <remarks>
	/// Die Klasse kapselt den Druckaspekt, um möglichst in vorhandene
	/// Applics integriert werden zu können.
	/// </remarks>
	public abstract class PApplicBase : ApplicationBase
	{
		/// <summary>
		/// Der Name des Druckers (ist z.B. nach einer Initialisierung VOR Ablauf des ApplicHandlers noch nicht gesetzt).
		/// </summary>
		public string	PrinterName
		{
			// Null while no printer client is available, e.g. before the application handler has
			// run.
			get
			{
				IPrinterClient pci	= PrintClient;
				return pci != null ? pci.PrinterName : null;
			}
		}

		/// <summary>
		/// Der PrinterClient
		/// </summary>
		protected abstract IPrinterClient	PrintClient { get; }

		/// <summary>
		/// Kapselt IPrinterClient.UsePrinter.
		/// </summary>
		/// <param name="name">der Name des zu bedienenden Druckers</param>
		public void UsePrinter(string name)
		{
			// Failures are logged and swallowed, so callers never see an exception; a missing
			// client or a false result from the client only logs a warning.
			try
			{
				Logger.LogDebug(this, "UsePrinter", "PrinterName='" + name + "'");
				IPrinterClient pci	= PrintClient;
				bool done			= false;
				if (pci != null)
				{
					done	= pci.UsePrinter(name);
				}
				if (!done)
				{
					Logger.LogWarning(this, "UsePrinter", "View was not initialized");
				}
			}
			catch (Exception exc)
			{
				Logger.LogError(this, "UsePrinter", "", exc);
			}
		}

		private PrinterDelegate	_printerChanged;

		/// <summary>
		/// Event, das den Wechsel des Druckers modelliert.
		/// </summary>
		public event PrinterDelegate	PrinterChanged
		{
			add { _printerChanged += value; }
			remove { _printerChanged -= value; }
		}

		/// <summary>
		/// Raises PrinterChanged synchronously; without subscribers only the debug log is written.
		/// </summary>
		public void	OnPrinterChanged(string name)
		{
			Logger.LogDebug(this, "OnPrinterChanged", "PrinterName='" + name + "'");
			if (_printerChanged != null)
			{
				_printerChanged(name);
			}
		}
	}
}
