using System.IO;
using System.Windows;
using System.Windows.Documents;

namespace BootstrapperApp.Handlers.FileHandler;

public static class FileHandler
{
    /// <summary>
    /// A missing file yields an empty string. The file is parsed as RTF first, so malformed content
    /// throws a wrapped exception. The raw file text is then returned.
    /// </summary>
    public static string ReadRtfFile(string path)
    {
        if (!File.Exists(path))
        {
            return string.Empty;
        }

        try
        {
            // Create the read-only stream
            using (var fileStream = File.Open(path, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                // Load the RTF content into a FlowDocument
                var document = new FlowDocument();
                var range = new TextRange(document.ContentStart, document.ContentEnd);
                range.Load(fileStream, DataFormats.Rtf);  // Load with DataFormats.Rtf
            }
        }
        catch (Exception ex)
        {
            throw new Exception("Error reading RTF file", ex);
        }

        // Return the RTF as a string for further processing if needed
        return File.ReadAllText(path);
    }
}
