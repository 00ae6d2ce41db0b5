/*
 * Supplies license detail rows for one feature in a radio group. FetchRange asks the server for a
 * page of details filtered by group, feature id and feature type, converts each through the
 * license service and reports the elapsed time. GetTotalCount asks for the count with the same
 * three filters.
 */
using System;
using System.Collections.Generic;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.ViewCache;
using System.Diagnostics;

namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    public class RadioLicenseFeatureSubViewProvider : IItemsProvider<RadioLicenseBase>
    {
        private readonly Guid? groupUuid;
        private readonly int featureID;
        private readonly int featureType;

        public RadioLicenseFeatureSubViewProvider(Guid? groupID, int fid, int ftype = 0)
        {
            groupUuid = groupID;
            featureID = fid;
            featureType = ftype;
        }

        public IList<RadioLicenseBase> FetchRange(int startIndex, int length, out int milliseconds)
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();

            var temp = ServerAccessor.GetInstance().GetRadioFeatureDetailsByFeature(groupUuid, startIndex, length, featureID, featureType);

            var retResult = new List<RadioLicenseBase>();
            foreach (var item in temp)
            {
                var m = ServiceContainer.Instance.RadioLicenseService.ConvertLicenseSummaryToLicense(item);
                // Null conversion results are left out, so the page may be shorter than length.
                // Rows are not flagged with CapacityMaxLicense here.
                if (m != null)
                    retResult.Add(m);
            }
            stopWatch.Stop();
            milliseconds = (int)stopWatch.ElapsedMilliseconds;
            return retResult;
        }

        public int GetTotalCount()
        {
            return ServerAccessor.GetInstance().GetRadioFeatureDetailsByFeatureCount(groupUuid, featureID, featureType);
        }

        public void SetValidator(RadioLicenseBase item)
        {
            item.Validator = null;
        }
    }
}
