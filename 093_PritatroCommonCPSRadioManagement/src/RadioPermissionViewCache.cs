/*
 * Binds RadioPermissionViewProvider to the generic ViewCache with an optional filter and the value
 * 500.
 */
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.ViewCache;

namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    public class RadioPermissionViewCache : ViewCache<RadioPermission>
    {
        public RadioPermissionViewCache(IFilter<RadioPermission> filter = null)
            : base(new RadioPermissionViewProvider(), filter, 500)
        {
        }
    }
}
