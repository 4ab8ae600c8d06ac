/*
 * Defines a printer options service with a Ready event and an IsReady flag, which expose readiness
 * to callers. Alongside it are two enums that reserve -1 as Unknown.
 */
using System;

namespace Drareno.Services.PrinterOptions {
	//	============================================================================

	public interface IPrinterOptionsService : IService {
		//	==== EVENTS ===========================================================

		event EventHandler Ready;

		//	==== PROPERTIES =======================================================

		bool        IsReady { get; }
		/// <summary>
		/// Read-only values reported by the implementation, including a description of any error.
		/// </summary>
		string      PrinterName { get; }
		string      ErrorDescription { get; }

    	bool        ShowOptionsDialog { get; set; }
		Options     Options { get; set; }
	}

	//	============================================================================

	public enum Tristate {
		/// <summary>
		/// Unknown sits at -1 so that False and True keep the integer values 0 and 1.
		/// </summary>
		Unknown = -1,
		False = 0,
		True = 1,
	}

	public enum OutputFormat {
		/// <summary>
		/// Formats are numbered contiguously from 0 to 7, and -1 is kept for Unknown.
		/// </summary>
		Unknown = -1,
		PDF  = 0,
		PNG  = 1, 
		JPEG = 2, 
		BMP  = 3,
		PCX  = 4, 
		TIFF = 5, 
		PS   = 6, 
		EPS  = 7,
	};
}
