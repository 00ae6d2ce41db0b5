/*
 * Contract for building an observable list of environment capability items.
 */
using System.Collections.ObjectModel;
using Bootstrapper.Shared.Models;

namespace Bootstrapper.Shared.Services.Abstractions
{
    public interface ISystemInfoCreator
    {
        /// <summary>
        /// isSqlServerNeeded defaults to false when callers omit it.
        /// </summary>
        ObservableCollection<EnvironmentCapabilityItem> GetEnvironmentCapabilityItems(
            double requiredDiskSpaceInGb,
            bool isSqlServerNeeded = false);
    }
}
