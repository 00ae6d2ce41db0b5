/*
 * Gathers machine facts through injected registry, system-info, file-system and WMI services and
 * turns them into display strings or ValidationResult values that carry resource keys. Memory and
 * disk byte counts are divided by 1024 three times to give GB. Disk checks use the ready fixed
 * drive with the most free space. SQL Server checks read an instance id from the Instance Names
 * registry key and then that instance's PatchLevel, taking its leading number as the major
 * version.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Bootstrapper.Services.Abstractions;
using Bootstrapper.Shared.Services;
using Bootstrapper.Shared.Validation;

namespace Bootstrapper.Services;

public class HardwareChecker(
    IRegistryService registryService,
    ISystemInfoService systemInfoService,
    IFileSystemService fileSystemService,
    IWmiService wmiService) : IHardwareChecker
{
    /// <summary>
    /// Maps a SQL Server major version to a display name; GetSqlServerVersion uses the entry for 16
    /// when a major is not found.
    /// </summary>
    public static readonly IReadOnlyDictionary<int, string> SqlServerVersions = new Dictionary<int, string>
    {
        { 17, "SQL Server 2025" },
        { 16, "SQL Server 2022" },
        { 15, "SQL Server 2019" },
        { 14, "SQL Server 2017" },
        { 13, "SQL Server 2016" },
        { 12, "SQL Server 2014" }
    };

    private const int SqlServer2025MajorVersion = 17;
    private const int SqlServer2022MajorVersion = 16;
    private const int SqlServer2019MajorVersion = 15;
    private const int SqlServer2017MajorVersion = 14;
    private const int SqlServer2016MajorVersion = 13;
    private const int SqlServer2014MajorVersion = 12;

    private const int NetFramework481ReleaseKey = 533320;
    public const string SqlRegistryPath = @"SOFTWARE\Microsoft\Microsoft SQL Server";

    public string GetCpuName()
    {
        return systemInfoService.GetCpuName();
    }

    public string GetSystemName()
    {
        return wmiService.GetOperatingSystem();
    }

    public string GetRamSize()
    {
        // Bytes to GB, shown with one decimal: 17,179,869,184 gives "16.0".
        var ramSize = wmiService.GetTotalPhysicalMemory() / 1024d / 1024d / 1024d;
        return $"{ramSize:0.0}";
    }

    public string GetDiskSpace()
    {
        var spaceInGb = GetSpaceOfPartitionSpaceWithMostFreeSpace();
        // -1 means no ready fixed drive was found.
        return spaceInGb >= 0 ? $"{spaceInGb:0.0}" : "Unknown.";
    }

    public long GetAvailableSpaceInPath(string path)
    {
        var driveInfo = fileSystemService.GetDriveInfo(path);
        // Only a ready fixed drive is measured; anything else returns -1.
        if (driveInfo is { IsReady: true, DriveType: DriveType.Fixed })
        {
            // The cast truncates to whole GB, e.g. 53.7 becomes 53.
            return (long)(driveInfo.TotalFreeSpace / 1024d / 1024d / 1024d);
        }

        return -1;
    }

    public int GetSqlMajorVersion()
    {
        var instanceId = registryService.GetRegistryKeyValue(@"SOFTWARE\Microsoft\Microsoft SQL Server\Instance Names\SQL", "MOTORMSVR2");
        // -1 means the instance name is absent; an unparsable PatchLevel instead leaves
        // majorVersion at 0.
        if (string.IsNullOrEmpty(instanceId)) return -1;

        var patchLevel = registryService.GetRegistryKeyValue($@"SOFTWARE\Microsoft\Microsoft SQL Server\{instanceId}\Setup", "PatchLevel");
        // Takes the text before the first dot, e.g. "15.0.2000.5" gives 15.
        int.TryParse(patchLevel.Split('.')[0], out var majorVersion);

        return majorVersion;
    }

    public string GetSqlServerVersion()
    {
        var instanceId = registryService.GetRegistryKeyValue(@"SOFTWARE\Microsoft\Microsoft SQL Server\Instance Names\SQL", "MOTORMSVR2");
        if (string.IsNullOrEmpty(instanceId)) return "Not installed.";

        var patchLevel = registryService.GetRegistryKeyValue($@"SOFTWARE\Microsoft\Microsoft SQL Server\{instanceId}\Setup", "PatchLevel");
        int.TryParse(patchLevel.Split('.')[0], out var majorVersion);

        SqlServerVersions.TryGetValue(majorVersion, out var versionName);
        // A major that is not in the map, such as 0 from an unparsable PatchLevel, shows the SQL
        // Server 2022 name.
        return string.IsNullOrEmpty(versionName) ? SqlServerVersions[SqlServer2022MajorVersion] : versionName;
    }

    public ValidationResult ValidateCpu()
    {
        var cpuCount = systemInfoService.GetProcessorCount();
        // Fewer than 6 processors only warns and never fails.
        return cpuCount < 6 ? ValidationResult.Warning("IDS_POOR_CPU") : ValidationResult.Success();
    }

    public ValidationResult ValidateRam()
    {
        var ramSize = wmiService.GetTotalPhysicalMemory() / 1024d / 1024d / 1024d;
        // Anything below 4 GB warns, e.g. 3.9.
        return ramSize < 4 ? ValidationResult.Warning("IDS_LOW_SYSTEM_MEMORY") : ValidationResult.Success();
    }

    /// <summary>
    /// Checks disk space against a given requirement.
    /// </summary>
    /// <param name="spaceRequiredInGb">The space required in GB.</param>
    /// <returns>An appropriate ValidationResult.</returns>
    public ValidationResult ValidateDiskSpace(double spaceRequiredInGb)
    {
        // Compares against the one drive with the most free space; with no ready fixed drive this
        // is -1, so any non-negative requirement fails. E.g. with 5 required, 4 free fails, 12
        // warns (below 15) and 20 succeeds.
        var availableSpace = GetSpaceOfPartitionSpaceWithMostFreeSpace();
        if (availableSpace < spaceRequiredInGb)
        {
            return ValidationResult.Failed("IDS_NOT_ENOUGH_SPACE");
        }
        
        // Warn if space will be low after install
        if (availableSpace < spaceRequiredInGb + 10) // Arbitrary 10GB buffer
        {
            return ValidationResult.Warning("IDS_LOW_SPACE_LEFT");
        }

        return ValidationResult.Success();
    }

    public bool IsNetFramework481Installed()
    {
        var netFrameworkVersion = registryService.GetRegistryKeyValue(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full", "Release");
        // A missing or non-numeric Release value counts as not installed.
        return int.TryParse(netFrameworkVersion, out var releaseKey) && releaseKey >= NetFramework481ReleaseKey;
    }

    /// <summary>
    /// Checks the system's OS and .NET Framework, returning a validation result.
    /// </summary>
    /// <returns>An appropriate ValidationResult.</returns>
    public ValidationResult ValidateOsVersion()
    {
        // The checks run in order, so an old OS fails before .NET is checked, and missing .NET
        // fails before the Windows 10 warning is reached.
        var os = systemInfoService.GetOperatingSystemVersion();
        // Block if the system is Win8 or older
        if (os.Version.Major < 10) 
        {
            return ValidationResult.Failed("IDS_OUTDATED_SYSTEM");
        }
        
        // Block if .NET Framework 4.8.1 is not installed
        if (!IsNetFramework481Installed())
        {
            return ValidationResult.Failed("IDS_NET_FRAMEWORK_481_NOT_INSTALLED");
        }

        // Warn if the system is Windows 10
        if (os.Version is { Major: 10, Build: < 20000 })
        {
            return ValidationResult.Warning("IDS_W11_RECOMMENDED");
        }

        return ValidationResult.Success();
    }

    /// <summary>
    /// Checks the installed SQL Server version and returns a validation result.
    /// </summary>
    /// <returns>An appropriate ValidationResult.</returns>
    public ValidationResult ValidateSqlServerVersion()
    {
        // Outcomes by major version: -1 succeeds, 12 or lower fails as older (this includes 0 from
        // an unparsable PatchLevel), 17 or higher fails as newer, and 13 to 16 succeed.
        var sqlVersion = GetSqlMajorVersion();
        if (sqlVersion == -1) // Not installed
            return ValidationResult.Success();
        
        // Block installation on outdated versions (pre-2016)
        if (sqlVersion <= SqlServer2014MajorVersion) 
        { 
            return ValidationResult.Failed("IDS_OLDER_SQL_SERVER_INSTALLED");
        }
        
        if (sqlVersion > SqlServer2022MajorVersion)
        {
            return ValidationResult.Failed("IDS_HIGHER_SQL_SERVER_INSTALLED");
        }

        return ValidationResult.Success();
    }
    
    /// <summary>
    /// Checks if the installed SQL Server version is going to be upgraded.
    /// </summary>
    public bool IsSqlServerGoingToBeUpgraded()
    {
        // True for majors 1 to 15, so -1 (not installed) and 0 are excluded; among majors that
        // pass ValidateSqlServerVersion this means 13, 14 or 15. Each of the two calls reads the
        // registry again.
        return GetSqlMajorVersion() > 0 && GetSqlMajorVersion() < SqlServer2022MajorVersion;
    }

    private double GetSpaceOfPartitionSpaceWithMostFreeSpace()
    {
        // Starting at -1 means an empty drive list, or one with no ready fixed drive, returns -1.
        double maxSpace = -1;
        var drives = fileSystemService.GetDrives().Where(a => a is { IsReady: true, DriveType: DriveType.Fixed });
        foreach (var drive in drives)
        {
            var freeSpace = drive.TotalFreeSpace / 1024d / 1024d / 1024d;
            if (freeSpace > maxSpace) { maxSpace = freeSpace; }
        }
        return maxSpace;
    }
}
