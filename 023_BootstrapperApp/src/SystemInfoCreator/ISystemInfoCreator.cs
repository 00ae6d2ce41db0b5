using BootstrapperApp.Model;
using System.Collections.ObjectModel;

namespace BootstrapperApp.SystemInfoCreator
{
    /// <summary>
    /// Creates environment capability items
    /// </summary>
    public interface ISystemInfoCreator
    {

        /// <summary>
        /// Get environment capabilities based on required disk space and SQL Server requirements
        /// </summary>
        /// <param name="requiredDiskSpaceInGb">Additional disk space required for current installation</param>
        /// <param name="isSqlServerNeeded">True if SQL Server is required for the installation</param>
        /// <returns>Collection of environment capability items</returns>
        ObservableCollection<EnvironmentCapabilityItem> GetEnvironmentCapabilityItems(
            int requiredDiskSpaceInGb, 
            bool isSqlServerNeeded = false);
    }
}
