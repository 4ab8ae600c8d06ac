using Drareno.Controls.Design;
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Drareno.Drawing
{
	/// <summary>
	/// The ColumnFilterMode enum controls which information are displayed in columns.
	/// </summary>
	[Editor(typeof(ColumnFilterModeEditor), typeof(UITypeEditor))]
	[Flags]
	public enum  ColumnFilterMode
	{
		/// <summary>
		/// No CONTENT (only border)
		/// </summary>
		None				= 0x0000,

		/// <summary>
		/// Show only text
		/// </summary>
		Text				= 0x0001,

		/// <summary>
		/// Show evaluation symbol
		/// </summary>
		EvalSym				= 0x0002,

		/// <summary>
		/// Show actual value
		/// </summary>
		ActValue			= 0x0004,

		/// <summary>
		/// Show nominal value (if not null)
		/// </summary>
		NomValue			= 0x0008,

		/// <summary>
		/// Show nominal value, even if null
		/// </summary>
		EmptyNomValue		= 0x0010,

		/// <summary>
		/// Show upper tolerance
		/// </summary>
		UpperTolerance		= 0x0020,

		/// <summary>
		/// Show lower tolerance
		/// </summary>
		LowerTolerance		= 0x0400,

		/// <summary>
		/// Show upper tolerance and lower tolerance
		/// </summary>
		TolUtil				= 0x0200,

		/// <summary>
		/// Show tolerances (if not null)
		/// </summary>
		Tolerances			= TolUtil | LowerTolerance | UpperTolerance,

		/// <summary>
		/// Show tolerances, even if null
		/// </summary>
		EmptyTolerances		= 0x0040,

		/// <summary>
		/// Show actual minus nominal value
		/// </summary>
		ActMinusNom			= 0x0080,

		/// <summary>
		/// Graphical display (graphical coding is added to other filter modes)
		/// </summary>
		Graphic				= 0x0100,

		/// <summary>
		/// Shortcut for "NomValue | Tolerances | ActMinusNom | Graphic"
		/// </summary>
		Filter1				= NomValue | Tolerances | ActMinusNom | Graphic,

		/// <summary>
		/// Shortcut for "EmptyNomValue | EmptyTolerances | ActMinusNom | Graphic"
		/// </summary>
		Filter2				= EmptyNomValue | EmptyTolerances | ActMinusNom | Graphic,

		/// <summary>
		/// Shortcut for "Text, EvalSym, ActValue, NomValue, Tolerances, ActMinusNom, Graphic"
		/// </summary>
		All					= Text | EvalSym | ActValue | NomValue | Tolerances | ActMinusNom | Graphic
	}
}
