/*
 * Supplies pages of radio license rows to RadioLicenseAllViewCache. FetchRange gets a slice of
 * radio features from the server for the group and feature type, converts each through the license
 * service and times the work. GetTotalCount gives the server's total under the same filter. Unlike
 * the CMSC providers, it does not set CapacityMaxLicense on its rows.
 */
using System;
using System.Collections.Generic;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.ViewCache;
using System.Diagnostics;

namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    public class RadioLicenseAllViewProvider : IItemsProvider<RadioLicenseBase>
    {
        private readonly Guid? groupID;
        private readonly int featureType;

        public RadioLicenseAllViewProvider(Guid? groupUuid, int featureTp = 0)
        {
             groupID = groupUuid;
             featureType = featureTp;
        }

        public IList<RadioLicenseBase> FetchRange(int startIndex, int length, out int milliseconds)
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();

            // featureType narrows the page; GetTotalCount applies the same filter.
            var temp = ServerAccessor.GetInstance().GetRadioFeatures(groupID, startIndex, length, featureType);

            var retResult = new List<RadioLicenseBase>();
            foreach (var t in temp)
            {
                var m = ServiceContainer.Instance.RadioLicenseService
                    .ConvertLicenseSummaryToLicense(t);
                // Null conversion results are skipped, so a page may hold fewer than length rows.
                if (m != null)
                    retResult.Add(m);
            }
            stopWatch.Stop();
            milliseconds = (int)stopWatch.ElapsedMilliseconds;
            return retResult;
        }

        public int GetTotalCount()
        {
            return ServerAccessor.GetInstance().GetRadioFeatureCount(groupID, featureType);
        }

        public void SetValidator(RadioLicenseBase item)
        {
            // Rows from this provider get no validator.
            item.Validator = null;
        }
    }
}
