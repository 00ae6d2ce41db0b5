/*
 * Contract for listing log files in a directory by file-name prefix.
 */
using System.Collections.Generic;

namespace Bootstrapper.Shared.Services
{
    public interface ILogService
    {
        IEnumerable<string> GetLogFiles(
            string logsDirectory,
            string filesPrefix);
    }
}
