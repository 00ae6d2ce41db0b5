/*
 * Keeps a paged cache of license rows filled by CapacityMaxLicenseAllViewProvider for one radio
 * group. Its ItemChanged passes a license change on to the base cache only when the change is not
 * tagged with a different group; a null group makes the cache accept every change.
 */
using System;
using System.Data.Linq;
using System.Collections.Generic;
using Pritatro.CommonCPS.RadioManagement.ViewCache;
using Pritatro.CommonCPS.RadioManagement.UIModels;

namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    internal class CapacityMaxLicenseAllViewCache : ViewCache<RadioLicenseBase>
    {
        private readonly Guid? _curGroupId;
        public CapacityMaxLicenseAllViewCache(Guid? groupUuid, int featureType = 0) : base(new CapacityMaxLicenseAllViewProvider(groupUuid, featureType), null)
        {
            _curGroupId = groupUuid;
        }

        public override void ItemChanged<TV>(ChangeAction operationType, List<TV> changedItem, List<Guid> legacyGuidList = null, params object[] otherParameters)
        {
            if (typeof(TV) != typeof(RadioLicenseBase))
                return;
            var nullToRefresh = true;
            if (otherParameters != null && otherParameters.Length != 0)
            {
                var changedRadioGroupId = otherParameters[0] as Guid?;
                // The first extra parameter is read as the changed group, and a value that is not
                // a Guid becomes null, which never equals a set group. For example, in a cache for
                // group A, a change for group B is dropped, while a change with no extra
                // parameters passes.
                if (_curGroupId != null && changedRadioGroupId != _curGroupId)
                    nullToRefresh = false;
            }
            // Extra parameters are not passed on to the base.
            if (nullToRefresh)
                base.ItemChanged(operationType, changedItem, legacyGuidList);
        }
    }
}
