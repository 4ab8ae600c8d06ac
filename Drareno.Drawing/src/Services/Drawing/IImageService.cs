/*
 * Declares a named image store built on the search path service, so images can be registered from
 * file names as well as from Image objects.
 */
using System.Drawing;

using Drareno.Services;
using Drareno.Services.Serial;

namespace Drareno.Services.Drawing
{
  /// <summary>
  /// Summary description for IImageService.
  /// </summary>
  public interface IImageService : ISearchPathService
  {
    Image this[string name] { get; set; }
    Image Default { get; }
    Image Empty { get; }
    Image CompanyLogo { get; }
    Image BadPicture { get; }
    Image NotFound { get; }

    void Clear();
    /// <summary>
    /// Maps a name to a file and returns a bool result.
    /// </summary>
    bool AddShortcut(string name, string file);
    string ToName(Image im);
    string ToFullName(Image im);
    Image FromName(string name);
    Image Get(string name);
    void Set(string name, string fileName);
    void Set(string name, Image image);
  }// end IImageService

}// end namespace Drareno.Services.Drawing
