/*
 * Tags a value's type as String, Int32 or Double; Unknown is 0.
 */
namespace Drareno.Printing.Data
{
    public enum RTypeTag
    {
        Unknown = 0,
        String  = 1,
        Int32   = 2,
        Double  = 3
    }
}
