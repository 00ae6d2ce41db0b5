/*
 * Caches radio license views for a group, with paging done by the server. The first constructor
 * builds the nested provider from the group ID and feature type, while the second accepts any
 * provider. The nested provider passes the group, range and feature type to the server, converts
 * each summary through the radio license service, and counts with the same group and feature type.
 */
using System.Collections.Generic;

namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    using System; 
    using System.Diagnostics; 
    using ViewCache;
    using Pritatro.CommonCPS.RadioManagement.SharedServices;
    using Pritatro.CommonCPS.RadioManagement.UIModels;

    public class RadioLicenseRadioViewCache : ViewCache<RadioLicenseRadioViewBase>
    {
        public RadioLicenseRadioViewCache(Guid? groupUuid, int featureType = 0)
            : base(new RadioLicenseRadioViewProvider(groupUuid, featureType), null, 500)
        {
            
        }

        /// <summary>
        /// groupUuid and featureType are not used here, so the given provider alone decides what is
        /// fetched.
        /// </summary>
        public RadioLicenseRadioViewCache(Guid? groupUuid, int featureType, IItemsProvider<RadioLicenseRadioViewBase> provider)
            : base(provider, null, 500)
        {
        }

        public class RadioLicenseRadioViewProvider : IItemsProvider<RadioLicenseRadioViewBase>
        {
            readonly Guid? groupID;
            readonly int featureType;
            /// <summary>
            /// A null group ID is passed to both the page and count queries as it is.
            /// </summary>
            public RadioLicenseRadioViewProvider(Guid? groupUuid, int ftype)
            {
                groupID = groupUuid;
                featureType = ftype;
            }

            public IList<RadioLicenseRadioViewBase> FetchRange(int startIndex, int length, out int milliseconds)
            {
                var stopwatch = new Stopwatch(); 
                stopwatch.Start(); 

                var result = ServerAccessor.GetInstance(true, false).ListRadioFeatureSummaryByRadio(groupID, startIndex, length, featureType);

                var radiosView = new List<RadioLicenseRadioViewBase>();
                foreach (var row in result)
                {
                    var RadioLicenseRadioView = ServiceContainer.Instance.RadioLicenseService.ConvertLicenseSummaryToLicenseRadioViewBase(row);
                    // Summaries that convert to null are dropped, so a page can hold fewer than
                    // length items.
                    if (RadioLicenseRadioView != null)
                        radiosView.Add(RadioLicenseRadioView);
                }
                stopwatch.Stop();
                milliseconds = (int)stopwatch.ElapsedMilliseconds;

                return radiosView;
            }

            public int GetTotalCount()
            {
                return ServerAccessor.GetInstance(true, false).GetRadioFeatureSummaryByRadioCount(groupID, featureType);
            }

            public void SetValidator(RadioLicenseRadioViewBase item)
            {
                // License views carry no validator.
                item.Validator = null;
            }
        }
    }
}
