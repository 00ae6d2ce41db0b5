namespace Bootstrapper.Shared.Services
{
    /// <summary>
    /// Represents a file handler that provides methods for reading file content.
    /// </summary>
    public interface IFileHandler
    {
        /// <summary>
        /// Reads the content of an RTF file.
        /// </summary>
        /// <param name="path">The path of the file.</param>
        /// <returns>The content of the file.</returns>
        string ReadRtfFile(string path);
    }
}
