/*
 * Turns stored radio feature summaries into PCR-specific license objects and view rows for the UI,
 * maps feature status values to localized text, and moves licenses between radios and the server
 * through the software license adapter singleton. The license converters first let
 * RadioFeatureOperationFactory parse the summary into a PCRRadioLicense and then copy summary
 * fields onto it. Submitting and recovering both end by handing the adapter's returned license
 * package to ServerAccessor.EnableFeature_Radio. Recovery also converts downloaded names, looks up
 * PCR feature details and filters them into CPS feature items, timing each stage under the
 * caller's performance measurer.
 */
using Pritatro.Common.LogUtility.PerformanceMeasurement;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.SoftwareLicenseAdapter;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using System.Diagnostics.CodeAnalysis;
using PCR.SpecialFeatures;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    internal class PcrRadioLicenseService : RadioLicenseServiceBase
    {
        /// <summary>
        /// Fixes the product identifier passed to the base class to PCR.
        /// </summary>
        public PcrRadioLicenseService(IServerAccessor serverAccessor, IPcrValidationService pcrValidationService) : base(PACIdentifier.PCR, serverAccessor, pcrValidationService) { }

        /// <summary>
        /// Convert from RadioFeatureSummary to UI LicenseBase
        /// </summary>
        /// <param name="summary"></param>
        /// <returns></returns>
        public override RadioLicenseBase ConvertLicenseSummaryToLicense(RadioFeatureSummary summary)
        {
            // Any exception during parsing or copying is swallowed and null is returned, so
            // callers must check for null rather than catch.
            try
            {
                var license = new PCRRadioLicense();

                // Parsing runs first, so the fields assigned afterwards take precedence over any
                // the parser filled on the same license.
                RadioFeatureOperationFactory.GetInstance().ParseRadioFeature(summary, license);
                // The quantity goes through the adjustment helper below and is stored as text
                // formatted with the current culture.
                license.Quantity = GetRadioLicenceQuantity(summary).ToString(CultureInfo.CurrentCulture);

                license.RawData = summary;
                license.ModelNumber = summary.ModelNumber;
                license.SerialNumber = summary.SerialNumber;
                license.RadioAlias = summary.RadioAlias;
                license.DeviceUuid = summary.DeviceUuid;
                license.RadioLicenseUuid = summary.RadioFeatureUuid;

                // The stored numeric status is cast to the FeatureStatus enum and turned into
                // display text; a value without a matching case becomes an empty string.
                license.FeatureStatus = ParseFeatureStatus((FeatureStatus)summary.FeatureStatus);
                license.Comments = summary.Comments;
                license.Region = summary.RegionName;
                license.SystemName = summary.CMSCDMR3SystemAlias;
                license.FeatureNotice = summary.FeatureNotice;

                return license;
            }
            catch
            {
                return null;
            }
        }

        // GP400 published the wrong number for DigitalOnly licenses. They will, eventually publish the correct quantity. Until then, this is a workaround
        private static int GetRadioLicenceQuantity(RadioFeatureSummary summary)
        {
            // Example: feature 2000 with register quantity 5 gives 1, while feature 2000 with
            // quantity 1 or 0, and every other feature, return the stored quantity unchanged.
            if (summary.FeatureName == 2000 && summary.CMSCRegisterQuantity > 1) return 1;   // Digital Only 
            return summary.CMSCRegisterQuantity;
        }

        /// <summary>
        /// Convert from RadioFeatureSummary to UI LicenseSummary
        /// </summary>
        /// <param name="summary"></param>
        /// <returns></returns>
        public override RadioLicenseFeatureViewBase ConvertLicenseSummaryToLicenseFeatureViewBase(RadioFeatureSummary summary)
        {
            // As with the license converter, any failure yields null instead of an exception.
            try
            {
                var viewBase = new RadioLicenseFeatureViewBase();
                var license = new PCRRadioLicense();

                // The PCRRadioLicense is parsed only to obtain the display feature name; FeatureID
                // instead keeps the raw numeric feature name as text.
                RadioFeatureOperationFactory.GetInstance().ParseRadioFeature(summary, license);
                viewBase.FeatureID = summary.FeatureName.ToString(CultureInfo.CurrentCulture);
                viewBase.FeatureName = license.FeatureName;
                viewBase.FeatureNotice = summary.FeatureNotice;
                viewBase.RadioCount = summary.ReferenceCount.ToString(CultureInfo.CurrentCulture);

                return viewBase;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Convert from RadioFeatureSummary to UI LicenseRadioView
        /// </summary>
        /// <param name="summary"></param>
        /// <returns></returns>
        public override RadioLicenseRadioViewBase ConvertLicenseSummaryToLicenseRadioViewBase(RadioFeatureSummary summary)
        {
            // This converter has no catch, so a failure here reaches the caller; Quantity is the
            // raw CMSCRegisterQuantity, without the adjustment used for licenses.
            var view = new PCRRadioLicenseRadioView();
            view.FeatureCount = summary.ReferenceCount.ToString(CultureInfo.CurrentCulture);
            view.ModelNumber = summary.ModelNumber;
            view.RadioAlias = summary.RadioAlias;
            view.SerialNumber = summary.SerialNumber;
            view.RadioGUID = summary.DeviceUuid;
            view.Region = summary.RegionName;
            view.SystemName = summary.CMSCDMR3SystemAlias;
            view.Quantity = summary.CMSCRegisterQuantity;
            return view;
        }

        /// <summary>
        /// Parse the feature status, 
        /// </summary>
        /// <param name="featureStatus"></param>
        /// <returns></returns>
        public override string ParseFeatureStatus(Pritatro.CommonCPS.Server.CommonDBConstants.FeatureStatus featureStatus)
        {
            // Starting empty makes every status not listed below display as an empty string.
            var result = string.Empty;
            switch (featureStatus)
            {
                case FeatureStatus.Disabled:
                    result = Pritatro.CommonCPS.ResourceRepository.Resources.License_Status_PCR_Disabled;
                    break;
                case FeatureStatus.Inventory:
                    result = Pritatro.CommonCPS.ResourceRepository.Resources.License_Status_PCR_Free;
                    break;
                case FeatureStatus.Active:
                    result = Pritatro.CommonCPS.ResourceRepository.Resources.License_Status_PCR_Active;
                    break;
                case FeatureStatus.Registered:
                    result = Pritatro.CommonCPS.ResourceRepository.Resources.License_Status_Registered;
                    break;
                case FeatureStatus.PendingActive:
                    result = Pritatro.CommonCPS.ResourceRepository.Resources.License_Status_PendingActive;
                    break;
                case FeatureStatus.ScheduledActive:
                    result = Pritatro.CommonCPS.ResourceRepository.Resources.License_Status_ScheduledActivation;
                    break;
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// Submit one license to radio
        /// </summary>
        /// <param name="radioSN">Serial Number of radio</param>
        /// <param name="EID">Activation ID detail</param>
        /// <returns></returns>
        public override bool SubmitRadioLicense(string radioSN, EIDDetail EID)
        {
            // The detail must be a PCREIDDetail, because FeatureNameTag is read from the as-cast
            // result without a null check.
            var pcrEID = EID as PCREIDDetail;
            var licenses = new List<RadioSoftwareLicense>();
            // A single name-style license is built from the activation ID and feature tag and
            // submitted as a one-item list.
            RadioSoftwareLicense license = new NameStyleRadioSoftwareLicense { AID = EID.ActivationID, Name = pcrEID.FeatureNameTag };

            licenses.Add(license);

            var returnedLicense = RadioManagementSoftwareLicenseAdapter.Instance.SubmitLicense(radioSN, licenses);
            // The package the adapter returns is recorded on the server before success is
            // reported; the method returns true whenever nothing throws, so failures reach callers
            // only as exceptions.
            ServerAccessor.EnableFeature_Radio(radioSN, returnedLicense);

            return true;
        }

        public override FeatureList GetFeatureIDs(string serialNumber, byte[] featureList)
        {
            // Decodes the raw feature bytes for this serial number through the adapter, passing
            // two empty strings and false for the remaining arguments.
            return RadioManagementSoftwareLicenseAdapter.Instance.QueryFeaturesFromResponse(featureList, serialNumber, string.Empty, string.Empty, false);
        }

        public override List<CpsFeatureItem> RecoverDeviceLicenses(string radioSerialNumber, IPerformanceMeasurer parentMeasure)
        {
            byte[] returnLicensePackage = null;
            // Each stage is timed as a blocking sub-operation of the caller's measurer, labelled
            // with the serial number.
            var downloadLicenseMeasurer = parentMeasure.StartSubMeasurer(new OperationInfo(OperationType.Blocking, $"Download License: {radioSerialNumber}"));

            var downloadedLicenses = RadioManagementSoftwareLicenseAdapter.Instance.RecoverLicenses(radioSerialNumber, out returnLicensePackage);
            downloadLicenseMeasurer.Stop();

            // An empty download, or one whose first entry is a flashcode license, returns an empty
            // list early, and then the server is not updated with the returned package.
            if (!downloadedLicenses.Any() || downloadedLicenses[0] is FlashcodeRadioSoftwareLicense)
            {
                return new List<CpsFeatureItem>();
            }

            var getDetailsMeasurer = parentMeasure.StartSubMeasurer(new OperationInfo(OperationType.Blocking, $"Get Details: {radioSerialNumber}"));
            // The query is deferred, so the renaming and detail lookups actually run at
            // licenses.ToList() inside the Extract Name timing rather than here; every entry is
            // assumed to be a NameStyleRadioSoftwareLicense.
            var licenses = from lic in downloadedLicenses
                           let nameStyleLicense = lic as NameStyleRadioSoftwareLicense
                           let _ = nameStyleLicense.Name = ConvertLicenseName(nameStyleLicense.Name, nameStyleLicense.Notice)
                           let license = PCRSpecialFeatures.Instance.GetPcrFeatureDetail(nameStyleLicense.Name)
                           let notice = nameStyleLicense.Notice
                           select new Func<PcrFeatureDetail>(() =>
                           {
                                // The radio's notice replaces the detail's notice only when it is
                                // non-empty and a detail was found; a missing detail stays null
                                // and is passed on to the filter.
                                if(!string.IsNullOrEmpty(notice) && license != null)
                                {
                                    license.Notice = notice;
                                }
                               return license;
                           })() ;
            getDetailsMeasurer.Stop();

            var filterMeasurer = parentMeasure.StartSubMeasurer(new OperationInfo(OperationType.Blocking, $"Extract Name: {radioSerialNumber}"));
            // Materializing the query here runs all the lookups, after which the factory filters
            // the PCR details into CPS feature items.
            var cpsLicenses = RadioFeatureOperationFactory.GetInstance().CpsPcrFilterLicenseList(licenses.ToList());
            filterMeasurer.Stop();

            // The full license package returned by the download is stored on the server for this
            // serial number after filtering.
            ServerAccessor.EnableFeature_Radio(radioSerialNumber, returnLicensePackage);
            return cpsLicenses.ToList();
        }
    }
}
