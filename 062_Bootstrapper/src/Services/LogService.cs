/*
 * Collects today's log files for a prefix, matching "prefix_yyyyMMdd*.log" by local date, and
 * copies them into a new temporary folder. It returns the paths of the copies, not the originals,
 * so the originals are left untouched.
 */
using Bootstrapper.Shared;
using Bootstrapper.Shared.Services;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Bootstrapper.Services;

public class LogService : ILogService
{
    public IEnumerable<string> GetLogFiles(string logsDirectory, string filesPrefix)
    {
        var isoTimeStampSufixWithoutTime = DateTime.Now.ToString("yyyyMMdd");
        var logFiles = Directory.EnumerateFiles(logsDirectory, $"{filesPrefix}_{isoTimeStampSufixWithoutTime}*.log");
        // ToList runs the lazy copy iterator now. That creates the temporary folder even when no
        // file matches.
        var composedLogFiles = CopyFilesToTempFolder(logFiles).ToList();

        if (!composedLogFiles.Any())
        {
            var logFilesNotFound = new List<string>(0);
            return logFilesNotFound;
        }
        return composedLogFiles;

    }

    private IEnumerable<string> CopyFilesToTempFolder(IEnumerable<string> files)
    {
        var temporaryDirectory = GetTemporaryDirectory();
        foreach (var file in files)
        {
            var copiedFile = Path.Combine(temporaryDirectory, Path.GetFileName(file));
            File.Copy(file, copiedFile, true);
            yield return copiedFile;
        }
    }
    private string GetTemporaryDirectory()
    {
        // If a file already occupies the random path, recursion picks another name. An existing
        // directory with that name passes the check and is reused, because CreateDirectory does
        // not fail on it.
        var tempFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        if (File.Exists(tempFolder))
        {
            return GetTemporaryDirectory();
        }

        Directory.CreateDirectory(tempFolder);
        return tempFolder;
    }
    
}
