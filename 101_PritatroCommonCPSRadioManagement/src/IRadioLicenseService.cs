using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;

using Pritatro.CommonCPS.RadioManagement.SoftwareLicenseAdapter;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.Common.LogUtility.PerformanceMeasurement;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    /// <summary>
    /// RadioLicenseService contract
    /// </summary>
    [ServiceContract(ConfigurationName = "RadioLicenseService")]
    public interface IRadioLicenseService : IService
    {
        /// <summary>
        /// This function is used for converting summary to license
        /// </summary>
        /// <param name="summary">feature summary</param>
        /// <returns>radio license</returns>
        RadioLicenseBase ConvertLicenseSummaryToLicense(RadioFeatureSummary summary);

        /// <summary>
        /// This function is used for converting summary to license feature view
        /// </summary>
        /// <param name="summary">feature summary</param>
        /// <returns>radio liense featureview</returns>
        RadioLicenseFeatureViewBase ConvertLicenseSummaryToLicenseFeatureViewBase(RadioFeatureSummary summary);

        /// <summary>
        /// Function used for converting summary to device license view
        /// </summary>
        /// <param name="summary">feature summary</param>
        /// <returns>radio license radio view</returns>
        RadioLicenseRadioViewBase ConvertLicenseSummaryToLicenseRadioViewBase(RadioFeatureSummary summary);
        
        /// <summary>
        /// This function is used for update radio feature comments
        /// </summary>
        /// <param name="radioFeatureUuid">radio feature UUID</param>
        /// <param name="comments">comments</param>
        void UpdateRadioFeatureComments(Guid radioFeatureUuid, string comments);
        
        /// <summary>
        /// This function is used for parsing string of the feature status
        /// </summary>
        /// <param name="featureStatus">feature status</param>
        /// <returns>string</returns>
        String ParseFeatureStatus(FeatureStatus featureStatus);

        /// <summary>
        /// Submits the EID for the radio with this serial number; the boolean reports the outcome.
        /// </summary>
        bool SubmitRadioLicense(String radioSN, EIDDetail EID);

        /// <summary>
        /// Decodes the raw feature list bytes of the radio with this serial number.
        /// </summary>
        FeatureList GetFeatureIDs(string serialNumber, byte[] featureList);
        // This function receive PCR radio's serial number, get it's correspond EID and Service URL from proxy,
        // Then asking radio's feature list through RM Client - Service chanel.
        // This function return license of each EID. if there's no, return an empty list.
        List<CpsFeatureItem> RecoverDeviceLicenses(string radioSerialNumber, IPerformanceMeasurer parentMeasure);
    }
}
