using Drareno.Services;
using Drareno.Services.Serial;
using Drareno.Util;

namespace Drareno.Services.Drawing
{
	/// <summary>
	/// Interface ISearchPath
	/// </summary>
  public interface ISearchPathService : IEnvService 
	{
    /// <summary>
    /// Folders searched when resolving file names.
    /// </summary>
    SearchPath SearchPath { get; }
  }//end interface ISearchPathService

}//end namespace 
