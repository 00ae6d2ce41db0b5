/*
 * Caches the license rows of one radio, identified by its device id and filled by
 * RadioLicenseRadioSubViewProvider. It forwards a change only when the changed licenses belong to
 * that radio.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.ViewCache;

namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    public class RadioLicenseRadioSubViewCache : ViewCache<RadioLicenseBase>
    {
        private readonly Guid radioID;
        public RadioLicenseRadioSubViewCache(Guid radioUuid, int featureType = 0) : base(new RadioLicenseRadioSubViewProvider(radioUuid, featureType), null, 500)
        {
            radioID = radioUuid;
        }

        public override void ItemChanged<TV>(ChangeAction operationType, List<TV> changedItem, List<Guid> legacyGuidList = null, params object[] otherParameters)
        {
            if (!IsTypeMatchViewCache(typeof(TV)))
                return;

            // All changed licenses must share one DeviceUuid: more than one distinct id, or a null
            // id, throws. For example, licenses for radios R and Q throw, while licenses only for
            // another radio are ignored.
            var temp = (changedItem as List<RadioLicenseBase>)?.Select(lic => lic.DeviceUuid).Distinct().ToList();
            if (temp.Count > 1)
            {
                throw new Exception("RadioLicenseRadioViewCache more than one radio license updated");
            }
            if (!temp[0].HasValue)
            {
                throw new Exception("RadioLicenseRadioViewCache radio uuid is null");
            }
            if (temp[0].Value != radioID)
            {
                return;
            }
            // Unlike the group-filtered caches, this one forwards the extra parameters to the
            // base.
            base.ItemChanged(operationType, changedItem as List<RadioLicenseBase>, legacyGuidList, otherParameters);
        }
    }
}
