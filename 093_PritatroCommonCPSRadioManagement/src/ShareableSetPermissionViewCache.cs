/*
 * Binds ShareableSetPermissionViewProvider to the generic ViewCache, passing an optional filter
 * and the value 500 to the base constructor.
 */
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.ViewCache;

namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    public class ShareableSetPermissionViewCache : ViewCache<ShareableSetPermission>
    {
        public ShareableSetPermissionViewCache(IFilter<ShareableSetPermission> filter = null)
            : base(new ShareableSetPermissionViewProvider(), filter, 500)
        {
        }
    }
}
