/*
 * Declares a pen store keyed by name and by index on the environment service, with fixed pens
 * including a grid pen.
 */
using System.Drawing;

using Drareno.Services;
using Drareno.Services.Serial;

namespace Drareno.Services.Drawing
{
	/// <summary>
	/// Interface Pen Service
	/// </summary>
	public interface IPenService : IEnvService
	{
		Pen this[string name] { get; set; }
		Pen this[int index] { get; set; }
		int IndexCount { get; }

		Pen Empty { get; }
		Pen Default { get; }
		Pen Orchid { get;	}
		Pen White { get; }
		Pen Black { get;	}
		Pen Red { get; }
		Pen Green { get; }
		Pen Blue { get; }
		Pen Yellow { get; }
		Pen Orange { get; }
		Pen GreenYellow { get; }
		Pen Cyan { get; }
    Pen GridPen { get; }

    string ToName(Pen pen);
		Pen FromName(string name);
		Pen Get(Pen pen);
		Pen Get(string name);
		Pen Get(int index);
		/// <summary>
		/// Only the width is numeric; the colour, dash style and alignment are given as strings.
		/// </summary>
		void Set(string name, string color, float width, string dash, string align);
    void Set(string name, Pen pen);
	}//end IPenService

}//end namespace Drareno.Services.Drawing
