using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.ViewCache;

namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    /// <summary>
    /// The application licenses of the product line, as the local service lists them
    /// (ListAppLicenses).
    /// </summary>
    public class AppLicenseViewCache : ViewCache<FeatureInfo>
    {
        public AppLicenseViewCache() : base(new AppLicenseViewProvider(), null)
        {
        }

        private class AppLicenseViewProvider : IItemsProvider<FeatureInfo>
        {
            private static List<FeatureInfo> Licenses => LocalServiceProxy.GetInstance().LocalService.ListAppLicenses();

            public IList<FeatureInfo> FetchRange(int startIndex, int length, out int milliseconds)
            {
                Stopwatch sw = Stopwatch.StartNew();
                var licenses = Licenses.Skip(startIndex).Take(length).ToList();
                sw.Stop();
                milliseconds = (int)sw.ElapsedMilliseconds;
                return licenses;
            }

            public int GetTotalCount()
            {
                return Licenses.Count;
            }

            /// <summary>
            /// The licenses are only shown, so they get no validator.
            /// </summary>
            public void SetValidator(FeatureInfo item)
            {
            }
        }
    }
}
