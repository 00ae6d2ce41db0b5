/*
 * Binds RmWidePermissionViewProvider to the generic ViewCache with an optional filter and the
 * value 500.
 */
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.ViewCache;

namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    public class RmWidePermissionViewCache : ViewCache<RmWidePermission>
    {
        public RmWidePermissionViewCache(IFilter<RmWidePermission> filter = null)
            : base(new RmWidePermissionViewProvider(), filter, 500)
        {
        }
    }
}
