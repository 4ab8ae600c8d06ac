
/*
 * Extends a text shape with an expression string and a key string.
 */
namespace Drareno.Drawing
{
    public interface ISwitchShape : ITextShape
    {
        string Expression { get; set; }
        string Key { get; set; }
    }
}
