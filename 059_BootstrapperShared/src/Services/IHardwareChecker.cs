using Bootstrapper.Shared.Validation;

namespace Bootstrapper.Shared.Services
{
    /// <summary>
    /// Represents a service that checks the current hardware specs and the software installed.
    /// </summary>
    public interface IHardwareChecker
    {
        /// <summary>
        /// These return display strings used for the capability items.
        /// </summary>
        string GetCpuName();

        string GetSystemName();

        string GetRamSize();

        string GetDiskSpace();

        /// <summary>
        /// Gets the amount of free space available on the volume containing the specified directory.
        /// </summary>
        /// <param name="path">The path on the volume.</param>
        /// <returns>The number of bytes available for use on the volume containing the specified path.</returns>
        long GetAvailableSpaceInPath(string path);

        string GetSqlServerVersion();

        /// <summary>
        /// Determines whether SQL Server instance is going to be upgraded.
        /// </summary>
        /// <returns><see langword="true" /> if SQL Server instance is going to be upgraded; otherwise, <see langword="false" />.</returns>
        bool IsSqlServerGoingToBeUpgraded();

        /// <summary>
        /// Gets the major SQL version.
        /// </summary>
        /// <returns>The major SQL version.</returns>
        int GetSqlMajorVersion();

        ValidationResult ValidateCpu();

        ValidationResult ValidateRam();

        /// <summary>
        /// The parameter is in GB, matching Consts.AutoUpdateAdditionalSpaceNeededGb.
        /// </summary>
        ValidationResult ValidateDiskSpace(double spaceRequiredInGb);

        /// <summary>
        /// Checks for .NET Framework 4.8.1 on the machine.
        /// </summary>
        bool IsNetFramework481Installed();

        ValidationResult ValidateOsVersion();

        /// <summary>
        /// Determines whether the SQL Server major version is the same or newer than a version of the existing SQL Server on the machine.
        /// </summary>
        /// <returns>Returns <see cref="ValidationResult.Success"/> in case if version checws are passed, returns <see cref="ValidationResult.Warning(string)"/> otherwise.</returns>
        ValidationResult ValidateSqlServerVersion();
    }
}
