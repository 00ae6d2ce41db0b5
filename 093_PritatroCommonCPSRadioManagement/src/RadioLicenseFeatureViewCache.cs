/*
 * Shows licenses grouped by feature. The cache holds feature view rows fetched through a provider,
 * by default the nested RadioLicenseFeatureViewProvider, and it reacts to license changes by
 * reloading the whole view. Subclasses such as CmscLicenseFeatureViewCache use the second
 * constructor to plug in their own provider while keeping this change handling.
 */
using System;
using System.Data.Linq;
using System.Collections.Generic;
using Pritatro.CommonCPS.RadioManagement.ViewCache;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.SharedServices;

namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    public class RadioLicenseFeatureViewCache : ViewCache<RadioLicenseFeatureViewBase>
    {
        public RadioLicenseFeatureViewCache(Guid? groupUuid, int featureType = 0) : base(new RadioLicenseFeatureViewProvider(groupUuid, featureType), null)
        {
        }

        /// <summary>
        /// The given provider alone decides which rows are fetched and counted.
        /// </summary>
        public RadioLicenseFeatureViewCache(Guid? groupUuid, int featureType, IItemsProvider<RadioLicenseFeatureViewBase> provider) : base(provider, null)
        {
        }

        public override void ItemChanged<TV>(ChangeAction operationType, List<TV> changedItem, List<Guid> legacyGuidList = null, params object[] otherParameters)
        {
            // Changes arrive as RadioLicenseBase lists, not as feature view rows. An insert or
            // delete triggers NotifyRefreshAll instead of patching rows, and updates are ignored.
            // Extra parameters, such as a group id, are not examined.
            if (typeof(TV) != typeof(RadioLicenseBase))
                return;
            if (operationType == ChangeAction.Delete || operationType == ChangeAction.Insert)
                NotifyRefreshAll();
        }

        /// <summary>
        /// The default provider fetches pages of feature summaries from the server by group and
        /// feature type and converts each to a feature view row. It drops null results and reports
        /// the fetch time.
        /// </summary>
        public class RadioLicenseFeatureViewProvider : IItemsProvider<RadioLicenseFeatureViewBase>
        {
            private readonly Guid? groupID;
            private readonly int featurType;

            public RadioLicenseFeatureViewProvider(Guid? groupUuid, int ftype = 0)
            {
                 groupID = groupUuid;
                 featurType = ftype;
            }

            public IList<RadioLicenseFeatureViewBase> FetchRange(int startIndex, int length, out int milliseconds)
            {
                System.Diagnostics.Stopwatch stopWatch = new System.Diagnostics.Stopwatch();
                stopWatch.Start();

                var temp = ServerAccessor.GetInstance().ListRadioFeatureSummaryByFeature(groupID, startIndex, length, featurType);

                var retResult = new List<RadioLicenseFeatureViewBase>();
                foreach (var feature in temp)
                {
                    var m = ServiceContainer.Instance.RadioLicenseService.ConvertLicenseSummaryToLicenseFeatureViewBase(feature);
                    if (m != null)
                        retResult.Add(m);
                }
                stopWatch.Stop();
                milliseconds = (int)stopWatch.ElapsedMilliseconds;
                return retResult;
            }

            public int GetTotalCount()
            {
                return ServerAccessor.GetInstance().ListRadioFeatureSummaryByRadio(groupID, featurType);
            }

            public void SetValidator(RadioLicenseFeatureViewBase item)
            {
                item.Validator = null;
            }
        }
    }
}
