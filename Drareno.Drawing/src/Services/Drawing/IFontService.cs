/*
 * Declares a named font store that returns FontInfo entries and exposes a plain default Font. Its
 * setters register a font from a text description, a Font, a FontInfo, or a family plus style.
 */
using System.Drawing;

using Drareno.Drawing;

namespace Drareno.Services.Drawing
{
  /// <summary>
  /// Summary description for IFontService.
  /// </summary>
  public interface IFontService : IEnvService
  {
    FontInfo this[string name] { get; set; }
    Font DefaultFont { get; }
    FontInfo Default { get; }
    FontInfo A { get; }
    FontInfo B { get; }
    FontInfo T { get; }
    FontInfo FromName(string name);
    string ToName(FontInfo info);
    string ToName(Font font);
    FontInfo Get(string name);
    void Set(string name, string desc);
    void Set(string name, Font font);
    void Set(string name, FontInfo info);
    void Set(string name, string family, FontStyle style);
  }// end IFontService
}// end namespace Drareno.Services.Drawing
