/*
 * Declares a list of entries with a typed indexer, a maximum order and lookup by an id string.
 */
using System.Collections;

namespace Drareno.Printing.Data
{
    public interface IEntryCollection : IList
    {
        REntry this[int index] { get; set; }
        int    MaxOrder { get; }
        REntry LookupById(string id);
    }
}
