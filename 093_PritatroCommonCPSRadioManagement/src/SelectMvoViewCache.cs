/*
 * Caches candidate MVO radios from SelectMvoViewProvider and applies change notifications to them.
 * Inserts are added as given, and new-style updates with no legacy GUID list are modified or
 * added, with no filtering. Other actions and legacy updates go to the base ViewCache, and
 * notifications for other item types are ignored.
 */
using System; 
using System.Collections.Generic; 
using System.Data.Linq; 
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.ViewCache;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    public class SelectMvoViewCache : ViewCache<RadioBase>
    {
        public SelectMvoViewCache()
            : base(new SelectMvoViewProvider(), null, 500)
        {
        }

        public override void ItemChanged<TV>(ChangeAction operationType, List<TV> changedItem, List<Guid> legacyGuidList = null, params object[] otherParameters)
        {
            if (!IsTypeMatchViewCache(typeof(TV)))
                return;

            if (operationType == ChangeAction.Insert)
            {
                // The as cast turns items that are not RadioBase into null entries.
                var radioBases = changedItem.Select(rc => rc as Pritatro.CommonCPS.RadioManagement.UIModels.RadioBase).ToList();
                NotifyAddItems(radioBases);
            }
            else if (operationType == ChangeAction.Update && legacyGuidList == null) // New UI Update
            {
                var radioBases = changedItem.Select(rc => rc as Pritatro.CommonCPS.RadioManagement.UIModels.RadioBase).ToList();
                NotifyModifyOrAddItems(radioBases);
            }
            else
            {
                base.ItemChanged(operationType, changedItem, legacyGuidList, otherParameters);
            }
        }
    }
}
