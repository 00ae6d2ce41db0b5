/*
 * Shows a radio-grouped license view that fetches through CmscLicenseRadioViewProvider. It
 * forwards a change to RadioLicenseRadioViewCache only when the change is not marked as belonging
 * to a different radio group.
 */
using System;
using System.Data.Linq;
using System.Collections.Generic;
using Pritatro.CommonCPS.RadioManagement.ViewCache;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    public class CmscLicenseRadioViewCache : RadioLicenseRadioViewCache
    {
        private readonly Guid? curGroupId;
        public CmscLicenseRadioViewCache(Guid? groupUuid, int featureType = 0) : base(groupUuid, featureType, new CmscLicenseRadioViewProvider(groupUuid, featureType))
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
                // A first extra parameter that is not a Guid counts as null, which never equals a
                // set group, so such changes are dropped. The extra parameters themselves are not
                // passed to the base.
                if (curGroupId != null && changedRadioGroupId != curGroupId)
                    nullToRefresh = false;
            }
            if (nullToRefresh)
                base.ItemChanged(operationType, changedItem, legacyGuidList);
        } 
    }
}
