/*
 * Declares a delegate with no parameters and no return value.
 */
namespace Drareno.Services.Common
{
    public delegate void VoidDelegate();
}
