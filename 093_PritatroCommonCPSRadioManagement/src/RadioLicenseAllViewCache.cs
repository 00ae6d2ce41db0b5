/*
 * Keeps a paged cache of all radio license rows for a group, filled by
 * RadioLicenseAllViewProvider. Its ItemChanged lets through only license changes that are not
 * tagged with another group.
 */
using System;
using System.Data.Linq;
using System.Collections.Generic;
using Pritatro.CommonCPS.RadioManagement.ViewCache;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    public class RadioLicenseAllViewCache : ViewCache<RadioLicenseBase>
    {
        private readonly Guid? curGroupId;
        public RadioLicenseAllViewCache(Guid? groupUuid, int featureType = 0) : base(new RadioLicenseAllViewProvider(groupUuid, featureType), null)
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
                // With no extra parameters, or with a null cache group, every license change is
                // forwarded. Otherwise the first parameter must equal the cache's group, and the
                // extra parameters are not passed on.
                if (curGroupId != null && changedRadioGroupId != curGroupId)
                    nullToRefresh = false;
            }
            if (nullToRefresh)
                base.ItemChanged(operationType, changedItem, legacyGuidList);
        }
    }
}
