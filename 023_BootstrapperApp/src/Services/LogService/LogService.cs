/*
 * Finds today's log files for a prefix, copies them into a newly created temporary folder, and
 * returns the paths of the copies rather than the originals.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BootstrapperApp.Model;

namespace BootstrapperApp.Services.LogService;

internal class LogService : ILogService
{
    public IEnumerable<string> GetLogFiles(string logsDirectory, string filesPrefix)
    {
        var date = System.DateTime.Now.ToString("yyyyMMdd");
        // The pattern is the prefix, an underscore, today's local date as yyyyMMdd, any text, then
        // .log. A missing directory makes EnumerateFiles throw.
        var files = Directory.EnumerateFiles(logsDirectory, filesPrefix + "_" + date + "*" + ".log");
        // ToList runs the iterator, so the temporary folder is created and every copy is made
        // here, even when no file matches.
        var copiedFiles = CopyFilesToTempFolder(files).ToList();
        return copiedFiles.Any() ? copiedFiles : new List<string>(0);
    }

    private IEnumerable<string> CopyFilesToTempFolder(IEnumerable<string> files)
    {
        var tempDirectory = GetTemporaryDirectory();
        foreach (var file in files)
        {
            var tempFile = Path.Combine(tempDirectory, Path.GetFileName(file));
            File.Copy(file, tempFile, true);
            yield return tempFile;
        }
    }

    private string GetTemporaryDirectory()
    {
        // A random name that clashes with an existing file makes the method try again with a new
        // name.
        var tempDirectory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        if (File.Exists(tempDirectory))
        {
            return GetTemporaryDirectory();
        }

        Directory.CreateDirectory(tempDirectory);
        return tempDirectory;
    }
}
