/*
 * Wraps the items from PrepareEnvironmentCapabilityItems in a new ObservableCollection so views
 * can bind to them; the injected hardware checker is kept for that preparation.
 */
using System.Collections.ObjectModel;
using BootstrapperApp.Model;
using HardwareInfo;

namespace BootstrapperApp.SystemInfoCreator
{
    public partial class SystemInfoCreator : ISystemInfoCreator
    {
        private readonly IHardwareChecker _hardwareChecker;
         public SystemInfoCreator(IHardwareChecker hardwareChecker)
        {
            _hardwareChecker = hardwareChecker;
        }

        /// <summary>
        /// The SQL Server check is left out unless the caller passes true.
        /// </summary>
        public ObservableCollection<EnvironmentCapabilityItem> GetEnvironmentCapabilityItems(int requiredDiskSpaceInGb, bool isSqlServerNeeded = false)
        {
            return new ObservableCollection<EnvironmentCapabilityItem>(
                PrepareEnvironmentCapabilityItems(requiredDiskSpaceInGb, isSqlServerNeeded)
            );
        }
    }
}
