/*
 * Lists three filter modes; None is 0, the default value of any unset field.
 */
namespace Drareno.Drawing.Design
{
    public enum FilterMode
    {
        None     = 0,
        Positive = 1,
        Negative = 2
    }
}
