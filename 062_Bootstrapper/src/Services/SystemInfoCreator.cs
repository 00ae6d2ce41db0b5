/*
 * Wraps the capability items from PrepareEnvironmentCapabilityItems in an ObservableCollection. It
 * passes along the required disk space in gigabytes and whether SQL Server applies.
 */
using Bootstrapper.Shared;
using Bootstrapper.Shared.Enums;
using Bootstrapper.Shared.Models;
using Bootstrapper.Shared.Services;
using Bootstrapper.Shared.Services.Abstractions;
using System.Collections.ObjectModel;

namespace Bootstrapper.Services;

public partial class SystemInfoCreator : ISystemInfoCreator
{
    private readonly IHardwareChecker _hardwareChecker;

    public SystemInfoCreator(IHardwareChecker hardwareChecker)
    {
        _hardwareChecker = hardwareChecker;
    }

    /// <summary>
    /// isSqlServerNeeded defaults to false. Each call builds a new collection, so changes to one
    /// result do not affect later calls.
    /// </summary>
    public ObservableCollection<EnvironmentCapabilityItem> GetEnvironmentCapabilityItems(double requiredDiskSpaceInGb, bool isSqlServerNeeded = false)
    {
        var environmentCapabilityItems = new ObservableCollection<EnvironmentCapabilityItem>(PrepareEnvironmentCapabilityItems(requiredDiskSpaceInGb, isSqlServerNeeded));
        return environmentCapabilityItems;
    }
}
