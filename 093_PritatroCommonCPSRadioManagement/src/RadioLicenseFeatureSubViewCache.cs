/*
 * Caches license rows for one feature within one radio group, filled by
 * RadioLicenseFeatureSubViewProvider, and decides per change type whether a notification reaches
 * the base cache. Updates and deletes pass through as they are. Inserts must name this cache's
 * group and include at least one license for its feature.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.ViewCache;

namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    public class RadioLicenseFeatureSubViewCache : ViewCache<RadioLicenseBase>
    {
        private readonly Guid? groupUuid;
        private readonly int _featureID;
        public RadioLicenseFeatureSubViewCache(Guid? groupID, int featureID, int featureType) : base(new RadioLicenseFeatureSubViewProvider(groupID, featureID,featureType), null)
        {
            groupUuid = groupID;
            _featureID = featureID;
        }

        public override void ItemChanged<TV>(ChangeAction operationType, List<TV> changedItem, List<Guid> legacyGuidList = null, params object[] otherParameters)
        {
            if (!IsTypeMatchViewCache(typeof(TV)))
                return;
            // Change kinds other than these three fall through the switch and are ignored.
            switch (operationType)
            {
                case ChangeAction.Delete:
                case ChangeAction.Update:
                    base.ItemChanged(operationType, changedItem as List<RadioLicenseBase>, legacyGuidList);
                    break;
                case ChangeAction.Insert:
                    if (otherParameters.Length == 0)
                    {
                        throw new LegacyCommonException("RadioLicenseFeatureSubViewCache not get radio group infor");
                    }
                    var parameterGroup = otherParameters[0] as Guid?;
                    // Comparing Guid? values treats two nulls as equal, so a cache with no group
                    // accepts inserts whose group parameter is null or not a Guid.
                    if (parameterGroup != groupUuid)
                        return;
                    // An insert with no license whose RawData.FeatureName equals this feature is
                    // dropped. Otherwise the whole list, not just the matching licenses, is
                    // forwarded with no legacy ids.
                    if ((changedItem as List<RadioLicenseBase>)?.Where(lic => lic.RawData.FeatureName == _featureID).ToList().Count == 0)
                        return;
                    base.ItemChanged(operationType, changedItem as List<RadioLicenseBase>, null);
                    break;
            }
        }
    }
}
