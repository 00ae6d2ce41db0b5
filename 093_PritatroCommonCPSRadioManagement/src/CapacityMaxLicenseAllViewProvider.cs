/*
 * Supplies pages of license rows to a view cache. FetchRange asks the server accessor for a slice
 * of CMSC features by group and feature type, converts each summary through the license service
 * and reports the elapsed time through its out parameter. GetTotalCount returns the matching total
 * from the server, so the cache can size its list.
 */
using System;
using System.Collections.Generic;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.ViewCache;
using System.Diagnostics;

namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    public class CapacityMaxLicenseAllViewProvider : IItemsProvider<RadioLicenseBase>
    {
        private readonly Guid? groupID;
        private readonly int featureType;

        public CapacityMaxLicenseAllViewProvider(Guid? groupUuid, int featureTp = 0)
        {
             groupID = groupUuid;
             featureType = featureTp;
        }

        public IList<RadioLicenseBase> FetchRange(int startIndex, int length, out int milliseconds)
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();

            // The group may be null; featureType narrows the page and the total count below.
            var temp = ServerAccessor.GetInstance().GetCMSCFeatures(groupID, startIndex, length, featureType);

            var retResult = new List<RadioLicenseBase>();
            foreach (var t in temp)
            {
                var m = ServiceContainer.Instance.RadioLicenseService
                    .ConvertLicenseSummaryToLicense(t);
                // Null results from the conversion are dropped, so a page can hold fewer than
                // length rows. Every kept row is flagged with CapacityMaxLicense.
                if (m != null)
                {
                    m.CapacityMaxLicense = true;
                    retResult.Add(m);
                }
            }
            stopWatch.Stop();
            milliseconds = (int)stopWatch.ElapsedMilliseconds;
            return retResult;
        }

        public int GetTotalCount()
        {
            return ServerAccessor.GetInstance().GetCMSCRadioFeatureCount(groupID, featureType);
        }

        public void SetValidator(RadioLicenseBase item)
        {
            item.Validator = null;
        }
    }
}
