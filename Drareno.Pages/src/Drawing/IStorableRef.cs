
/*
 * Exposes the IStorable an object refers to, as a read-only property.
 */
namespace Drareno.Drawing
{
    public interface IStorableRef
    {
        IStorable Storable { get; }
    }
}
