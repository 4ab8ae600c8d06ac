/*
 * Declares a list whose indexer is typed to RField instead of object.
 */
using System.Collections;

namespace Drareno.Printing.Data
{
    public interface IFieldCollection : IList
    {
        RField this[int index] { get; set; }
    }
}
