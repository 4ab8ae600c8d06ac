using System.Collections;

using Drareno.Services;
using Drareno.Services.Serial;

namespace Drareno.Services.Drawing
{
  /// <summary>
  /// Interface IEnvService
  /// </summary>
  public interface IEnvService : IService, ISynchronizable, IXmlSerializable, IEnumerable
  {
    /// <summary>
    /// Get key by value.
    /// </summary>
    /// <param name="val">input value</param>
    /// <returns>key mapped in the env</returns>
    string GetKey(object val);
    /// <summary>
    /// Get value by key.
    /// </summary>
    /// <param name="key">input key</param>
    /// <returns>value mapped in the env</returns>
    object GetValue(object key);
    /// <summary>
    /// Get key list stored in env
    /// </summary>
    /// <returns>key list</returns>
    IEnumerable GetKeyList();
    /// <summary>
    /// Gets value list stored in the env.
    /// </summary>
    /// <returns>value list</returns>
    IEnumerable GetValueList();
  }
}
