/*
 * Binds ConfigurationPermissionViewProvider to the generic ViewCache, passing an optional filter
 * and the value 500 to the base constructor.
 */
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.ViewCache;

namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    public class ConfigurationPermissionViewCache : ViewCache<ConfigurationPermission>
    {
        public ConfigurationPermissionViewCache(IFilter<ConfigurationPermission> filter = null)
            : base(new ConfigurationPermissionViewProvider(), filter, 500)
        {
        }
    }
}
