/*
 * Declares a list whose indexer is typed to REvaluation instead of object.
 */
using System.Collections;

namespace Drareno.Printing.Data
{
    public interface IEvaluationCollection : IList
    {
        REvaluation this[int index] { get; set; }
    }
}
