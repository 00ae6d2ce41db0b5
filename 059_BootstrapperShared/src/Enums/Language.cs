namespace Bootstrapper.Shared.Enums
{
    /// <summary>
    /// Represents the language in which the application is running.
    /// Order must be as in resources files.
    /// </summary>
    public enum Language
    {
        /// <summary>
        /// The numeric values are used as indexes into the resources, so adding or reordering
        /// entries shifts every language after the change.
        /// </summary>
        English,
        Portuguese, // PT
        Chinese, // ZH
        Russian, // RU
        French, // FR
        SpanishLatinAmerica, // ES-419
        German, // DE
        Spanish, // ES
        Italian, // IT
        Turkish, // TR
        Polish, // PL
        Ukrainian // UK
    }
}
