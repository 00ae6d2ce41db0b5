/*
 * Writes the given files into a new zip archive at pathToZip, each stored under its bare file name
 * with optimal compression. It reports success as a bool rather than throwing.
 */
using System;
using System.IO;
using System.IO.Compression;
using Bootstrapper.Shared.Services;

namespace Bootstrapper.Services;

public class ZipService : IZipService
{
    public bool ZipFiles(string[] filesList, string pathToZip)
    {
        try
        {
            RemoveIfFileExists(pathToZip);

            using (var fileStreamZip = new FileStream(pathToZip, FileMode.Create, FileAccess.Write))
            {
                using (var archive = new ZipArchive(fileStreamZip, ZipArchiveMode.Create))
                {
                    // An empty list still produces a valid archive with no entries and returns
                    // true.
                    foreach (var file in filesList)
                    {
                        const CompressionLevel compressionLevel = CompressionLevel.Optimal;
                        using var entry = archive.CreateEntry(Path.GetFileName(file), compressionLevel).Open();
                        // FileShare.ReadWrite lets the copy read files that another process still
                        // holds open for writing.
                        using var inputStream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                        inputStream.CopyTo(entry);
                    }

                    return true;
                }
            }
        }
        catch (Exception)
        {
            // Any exception, whether from deleting, creating or copying, gives false.
            return false;
        }
    }

    private static void RemoveIfFileExists(string path)
    {
        if (File.Exists(path))
        {
            File.Delete(path);
        }
    }
}
