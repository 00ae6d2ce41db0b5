/*
 * Supplies all license features of one radio as a single page. The constructor loads the feature
 * list once to fix the total count. FetchRange serves only the first page: it reloads the list,
 * converts each row, and returns an empty list for any later start index. Items get no validator.
 */
namespace Pritatro.CommonCPS.RadioManagement.LocalService
{
    using System; 
    using System.Collections.Generic; 
    using System.Diagnostics; 
    using ViewCache;
    # region Solution Specific
    using Pritatro.CommonCPS.RadioManagement.SharedServices;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using Pritatro.Common.LegacyCustomException;
    # endregion

    public class RadioLicenseRadioSubViewProvider : IItemsProvider<RadioLicenseBase>
    {
        readonly Guid radioID;
        /// <summary>
        /// Loaded once in the constructor and used only for the count, so GetTotalCount does not
        /// see features added later.
        /// </summary>
        readonly IList<Server.EntityModel.RadioFeatureSummary> result;
        private readonly int featureType;

        public RadioLicenseRadioSubViewProvider(Guid radioUuid, int fType = 0)
        {
            radioID = radioUuid;
            // The chosen feature type is used here, so the count covers the same features the page
            // returns.
            result = ServerAccessor.GetInstance(true, false).GetRadioFeatureDetailsByRadio(radioID, fType);
            featureType = fType;
        }

        public IList<RadioLicenseBase> FetchRange(int startIndex, int length, out int milliseconds)
        {
            milliseconds = 0;
            if (startIndex == 0)
            {
                // The caller's page must hold every feature. With 12 features, a request for (0,
                // 500) returns all of them, while (0, 10) throws.
                if (length < GetTotalCount())
                    throw new LegacyCommonException("RadioLicenseRadioSubViewProvider, length < radio feature count");
                var stopwatch = new Stopwatch();
                stopwatch.Start();

                // Fetched again with the chosen feature type, the same type used for the total
                // count.
                var subResult = ServerAccessor.GetInstance(true, false).GetRadioFeatureDetailsByRadio(radioID, featureType);

                var radiosView = new List<RadioLicenseBase>();
                foreach (var row in subResult)
                {
                    var RadioLicense = ServiceContainer.Instance.RadioLicenseService.ConvertLicenseSummaryToLicense(row);
                    // Rows that convert to null are skipped, so the page can be shorter than
                    // GetTotalCount.
                    if (RadioLicense != null)
                        radiosView.Add(RadioLicense);
                }
                stopwatch.Stop();
                milliseconds = (int)stopwatch.ElapsedMilliseconds;

                return radiosView;
            }

            // Any start index other than 0, such as 500, yields an empty list and a time of 0 ms.
            return new List<RadioLicenseBase>();
        }

        public int GetTotalCount()
        {
            return result.Count;
        }

        public void SetValidator(RadioLicenseBase item)
        {
            item.Validator = null;
        }
    }
}
