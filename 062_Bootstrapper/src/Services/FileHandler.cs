/*
 * Reads a whole file as text, returning an empty string if the path is empty, the file is missing
 * or reading throws.
 */
using System.IO;
using Bootstrapper.Shared.Services;

namespace Bootstrapper.Services;

public class FileHandler : IFileHandler
{
    public string ReadRtfFile(string path)
    {
        if (string.IsNullOrEmpty(path) || !File.Exists(path)) return string.Empty;
        try
        {
            return File.ReadAllText(path);
        }
        catch
        {
            return string.Empty;
        }
    }
}
