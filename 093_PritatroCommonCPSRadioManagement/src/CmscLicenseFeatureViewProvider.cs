/*
 * Feeds CmscLicenseFeatureViewCache with per-feature summary rows. FetchRange pulls one page from
 * the server by group and feature type and turns each summary into a feature view row.
 * GetTotalCount asks the server for the count under the same group and type, both fixed at
 * construction.
 */
using System;
using System.Collections.Generic;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.ViewCache;
using System.Diagnostics;

namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    public class CmscLicenseFeatureViewProvider : IItemsProvider<RadioLicenseFeatureViewBase>
    {
        private readonly Guid? groupID;
        private readonly int featurType;

        public CmscLicenseFeatureViewProvider(Guid? groupUuid, int ftype = 0)
        {
             groupID = groupUuid;
             featurType = ftype;
        }

        public IList<RadioLicenseFeatureViewBase> FetchRange(int startIndex, int length, out int milliseconds)
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();

            var temp = ServerAccessor.GetInstance().ListRadioFeatureSummaryByCMSCFeature(groupID, startIndex, length, featurType);

            var retResult = new List<RadioLicenseFeatureViewBase>();
            foreach (var feature in temp)
            {
                var m = ServiceContainer.Instance.RadioLicenseService.ConvertLicenseSummaryToLicenseFeatureViewBase(feature);
                // Null conversions are skipped, so fewer than length rows may come back. Every
                // kept row is marked with CapacityMaxLicense.
                if (m != null)
                {
                    m.CapacityMaxLicense = true;
                    retResult.Add(m);
                }
            }
            stopWatch.Stop();
            // The reported time covers both the server call and the conversion loop.
            milliseconds = (int) stopWatch.ElapsedMilliseconds;
            return retResult;
        }

        public int GetTotalCount()
        {
            return ServerAccessor.GetInstance().GetRadioFeatureSummaryByCMSCFeatureCount(groupID, featurType);
        }

        public void SetValidator(RadioLicenseFeatureViewBase item)
        {
            item.Validator = null;
        }
    }
}
