/*
 * Languages the installer offers. Member order sets each underlying integer, starting at zero.
 */
namespace BootstrapperApp.Model
{
    public enum Language
    {
        English,
        Portuguese,
        Chinese,
        Russian,
        French,
        SpanishLatinAmerica,
        German,
        Spanish,
        Italian,
        Turkish,
        Polish,
        Ukrainian
    }
}
