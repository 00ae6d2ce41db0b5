/*
 * Shows a feature-grouped license view that reuses RadioLicenseFeatureViewCache's change handling.
 * It fetches through CmscLicenseFeatureViewProvider and ignores changes reported for another radio
 * group.
 */
using System;
using System.Data.Linq;
using System.Collections.Generic;
using Pritatro.CommonCPS.RadioManagement.ViewCache;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    public class CmscLicenseFeatureViewCache : RadioLicenseFeatureViewCache
    {
        private readonly Guid? curGroupId;
        public CmscLicenseFeatureViewCache(Guid? groupUuid, int featureType = 0) : base(groupUuid, featureType, new CmscLicenseFeatureViewProvider(groupUuid, featureType))
        {
            curGroupId = groupUuid;
        }

        public override void ItemChanged<TV>(ChangeAction operationType, List<TV> changedItem, List<Guid> legacyGuidList = null, params object[] otherParameters)
        {
            if (typeof(TV) != typeof(RadioLicenseBase))
                return;
            var nullToRefresh = true;
            if (otherParameters != null && otherParameters.Length != 0)
            {
                var changedRadioGroupId = otherParameters[0] as Guid?;
                // A change is dropped only when this cache has a group and the first extra
                // parameter names another group or is not a Guid. Otherwise it reaches the base,
                // which reloads fully on insert or delete.
                if (curGroupId != null && changedRadioGroupId != curGroupId)
                    nullToRefresh = false;
            }
            if (nullToRefresh)
                base.ItemChanged(operationType, changedItem, legacyGuidList);
        } 
    }
}
