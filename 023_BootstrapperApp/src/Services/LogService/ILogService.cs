namespace BootstrapperApp.Services.LogService
{

    /// <summary>
    /// Discovers and filters bootstrapper log files
    /// </summary>
    public interface ILogService
    {
        /// <summary>
        /// Retrieves log files from the specified directory that match the given filename pattern.
        /// </summary>
        /// <param name="logsDirectory">Directory containing the log files.</param>
        /// <param name="filesPrefix">Filename prefix of the log files.</param>
        /// <returns>Enumeration of log files.</returns>
        IEnumerable<string> GetLogFiles(string logsDirectory, string filesPrefix);

    }
}
