namespace SyvaTro.Properties
{
    /// <summary>
    /// The project's resources. The key data behind AcpcryptoDef is not in the sources; it stays a
    /// placeholder like the other secrets of this part.
    /// </summary>
    internal static class Resources
    {
        internal static string AcpcryptoDef => "<KEY_DATA_PLACEHOLDER>";
    }
}
