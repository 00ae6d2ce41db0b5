using System.Collections.Generic;
using Bootstrapper.Shared.Consts;
using Bootstrapper.Shared.Models;

namespace Bootstrapper.Services;

public partial class SystemInfoCreator
{
    /// <summary>
    /// One item per check: operating system, CPU, memory, and free disk space against the required
    /// space; SQL Server only when it is needed. Each item runs its check as it is built. The
    /// resource ids name the labels the view shows; SQL Server has no label of its own.
    /// </summary>
    private IEnumerable<EnvironmentCapabilityItem> PrepareEnvironmentCapabilityItems(double requiredDiskSpaceInGb, bool isSqlServerNeeded)
    {
        var items = new List<EnvironmentCapabilityItem>
        {
            new("Operating system", _hardwareChecker.GetSystemName(), Consts.OperatingSystemResourceId, _hardwareChecker.ValidateOsVersion),
            new("CPU", _hardwareChecker.GetCpuName(), Consts.CpuResourceId, _hardwareChecker.ValidateCpu),
            new("Memory", _hardwareChecker.GetRamSize(), Consts.MemoryResourceId, _hardwareChecker.ValidateRam),
            new("Disk space", _hardwareChecker.GetDiskSpace(), Consts.DiskSpaceResourceId, () => _hardwareChecker.ValidateDiskSpace(requiredDiskSpaceInGb))
        };

        if (isSqlServerNeeded)
        {
            items.Add(new(Consts.SqlServerName, _hardwareChecker.GetSqlServerVersion(), Consts.SqlServerName, _hardwareChecker.ValidateSqlServerVersion));
        }

        return items;
    }
}
