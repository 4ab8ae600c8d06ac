/*
 * Declares a list whose indexer is typed to string instead of object.
 */
using System.Collections;

namespace Drareno.Printing.Data
{
    public interface ILineCollection : IList
    {
        string this[int index] { get; set; }
    }
}
