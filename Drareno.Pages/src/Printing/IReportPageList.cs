/*
 * Declares an aliasable page list with a typed read-only indexer and a Set method that takes
 * another list.
 */
using System.Collections;
using Drareno.Alias;
using Drareno.Drawing;

namespace Drareno.Printing
{
    public interface IReportPageList : IList, IAliasCollection
    {
        IPage this[int index] { get; }
        void Set(IReportPageList list);
    }
}
