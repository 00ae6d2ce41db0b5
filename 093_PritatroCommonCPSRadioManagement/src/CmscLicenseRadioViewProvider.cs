/*
 * Supplies per-radio rows of license data. FetchRange reads one page of radio feature summaries
 * from the server, converts each to a radio view row and folds rows that share a serial number
 * into one, counting the features per radio. GetTotalCount returns the server's count for the same
 * group and feature type.
 */
using System;
using System.Collections.Generic;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.ViewCache;
using System.Diagnostics;
using System.Linq;

namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    public class CmscLicenseRadioViewProvider : IItemsProvider<RadioLicenseRadioViewBase>
    {
        private readonly Guid? groupID;
        private readonly int featureType;

        public CmscLicenseRadioViewProvider(Guid? groupUuid, int ftype)
        {
            groupID = groupUuid;
            featureType = ftype;
        }

        public IList<RadioLicenseRadioViewBase> FetchRange(int startIndex, int length, out int milliseconds)
        {
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            var temp = ServerAccessor.GetInstance().ListRadioFeatureSummaryByCMSC(groupID, startIndex, length, featureType);
            var retResult = new List<RadioLicenseRadioViewBase>();
            foreach (var feature in temp)
            {
                var m = ServiceContainer.Instance.RadioLicenseService.ConvertLicenseSummaryToLicenseRadioViewBase(feature);
                if (m != null)
                {
                    // Merging is by SerialNumber within this page only, so the list can be shorter
                    // than length. For example, three summaries for serial S give one row: the
                    // second and third each add one to its FeatureCount, so "1" becomes "3".
                    if (retResult.Where(m1 => m1.SerialNumber == m.SerialNumber).Count() > 0)
                    {
                        // FeatureCount is a string, and int.Parse throws if it does not hold a
                        // whole number.
                        int existFeatrureCount = int.Parse(retResult.Where(m1 => m1.SerialNumber == m.SerialNumber).First().FeatureCount);
                        retResult.Where(m1 => m1.SerialNumber == m.SerialNumber).First().FeatureCount = (existFeatrureCount + 1).ToString();
                    }
                    else
                    {
                        // Only the first row kept for each serial number gets the
                        // CapacityMaxLicense flag; later matches just raise its count.
                        m.CapacityMaxLicense = true;
                        retResult.Add(m);
                    }
                }
            }
            stopWatch.Stop();
            milliseconds = (int)stopWatch.ElapsedMilliseconds;
            return retResult;
        }

        public int GetTotalCount()
        {
            return ServerAccessor.GetInstance().GetRadioFeatureSummaryByCMSCCount(groupID, featureType);
        }

        public void SetValidator(RadioLicenseRadioViewBase item)
        {
            item.Validator = null;
        }
    }
}
