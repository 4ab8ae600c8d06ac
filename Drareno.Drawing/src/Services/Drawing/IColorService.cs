/*
 * Declares a colour store keyed by name and by index on the environment service. It offers fixed
 * colours, an enumeration of the indexed colours, and name conversion both ways.
 */
using System.Drawing;
using System.Collections;

using Drareno.Services;
using Drareno.Services.Serial;

namespace Drareno.Services.Drawing
{
  /// <summary>
  /// Summary description for IColorService.
  /// </summary>
  public interface IColorService : IEnvService
  {
    Color this[string name] { get; set; }
    Color this[int index] { get; set; }

    Color Default { get; }
    Color Empty { get; }
	  Color Orchid { get;	}
	  Color White { get; }
	  Color Black { get; }
	  Color Red { get; }
	  Color Green { get; }
	  Color Blue { get; }
	  Color Yellow { get; }
	  Color Orange { get; }
	  Color GreenYellow { get; }
    Color Cyan { get; }
    int IndexCount { get; }
    IEnumerable IndexedColors { get; }

    /// <summary>
    /// Returns the name for an index, whereas Get(int) returns the Color itself.
    /// </summary>
    string GetByIndex(int index);
    string ToName(Color name);
    Color FromName(string name);
    Color Get(string name);
    Color Get(int index);
    /// <summary>
    /// Registers a name either from a text description or, in the next overload, as an alias for an
    /// existing Color.
    /// </summary>
    void Set(string name, string desc);
    void Set(string name, Color alias);
  }// end IColorService

}//end namespace Drareno.Services.Drawing
