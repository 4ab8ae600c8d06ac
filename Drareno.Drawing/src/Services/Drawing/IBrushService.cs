/*
 * Declares a brush store keyed by name and by index on top of the environment key/value service.
 * It exposes a set of fixed named brushes, converts between brushes and names, and builds solid,
 * hatch, gradient or texture brushes from string descriptions.
 */
using System.Drawing;

using Drareno.Services;
using Drareno.Services.Serial;

namespace Drareno.Services.Drawing
{
	/// <summary>
	/// Interface Brush Service
	/// </summary>
	public interface IBrushService : IEnvService
	{
		/// <summary>
		/// IndexCount gives the number of entries reachable through this integer indexer.
		/// </summary>
		Brush this[int index] { get; set; }
		Brush this[string name] { get; set; }
		int IndexCount { get; }

		Brush Empty { get; }
		Brush Orchid { get;	}
		Brush White { get; }
		Brush Black { get;	}
		Brush Red { get; }
		Brush Green { get; }
		Brush Blue { get; }
		Brush Yellow { get; }
		Brush Orange { get; }
		Brush GreenYellow { get; }
		Brush Cyan { get; }
		Brush Hill { get; }
		Brush Valley { get; }
    Brush Gradient { get; }

    string ToName(Brush b);
		Brush FromName(string name);
		Brush Get(Brush brush);
		Brush Get(string name);
		Brush Get(int index);
		void Set(string name, Brush brush);

		/// <summary>
		/// These setters take colours, styles and wrap modes as strings and store the built brush
		/// under the given name.
		/// </summary>
		void SetSolid(string name, string col);
		void SetHatch( string name, string style, string fore, string back);
		void SetGradient( string name, RectangleF bounds, string start, string end, float angle, string wrap);
		void SetTexture( string name, string texture, float scale, string wrap);

	}//end IBrushService

}//end namespace Drareno.Services.Drawing
