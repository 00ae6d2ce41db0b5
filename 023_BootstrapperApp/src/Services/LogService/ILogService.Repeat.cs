/*
 * Declares listing the log files in a directory that match a filename prefix.
 */
using System.Collections.Generic;

namespace BootstrapperApp.Services.LogService;

internal interface ILogService
{
    IEnumerable<string> GetLogFiles(string logsDirectory, string filesPrefix);
}
