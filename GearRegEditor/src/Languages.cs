/*
 * Seven language choices, numbered 0 to 6 in declared order; English is 0.
 */
namespace CytaVik.Gear.RegistryEditor
{
    public enum Languages
    {
        English,
        Chinese,
        German,
        Spanish,
        French,
        Japanese,
        Polish
    }
}
