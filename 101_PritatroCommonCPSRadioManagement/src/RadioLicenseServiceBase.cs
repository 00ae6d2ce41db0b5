namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    using System;
    using System.Collections.Generic;
    using Pritatro.CommonCPS.RadioManagement.SoftwareLicenseAdapter;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using Server.CommonDBConstants;
    using Server.EntityModel;
    using Server.RMServerContract;
    using Pritatro.CommonCPS.RadioManagement.Global;
    using Pritatro.Common.LogUtility.PerformanceMeasurement;

    /// <summary>
    /// Radio license concreate service
    /// </summary>
    internal abstract class RadioLicenseServiceBase : ServiceBase, IRadioLicenseService
    {
        /// <summary>
        /// Readonly and set once in the constructor, so an instance serves a single PAC identifier
        /// for its lifetime.
        /// </summary>
        private readonly PACIdentifier pacIdentifier;

        /// <summary>
        /// constructor of RadioLicenseServiceBase
        /// </summary>
        /// <param name="pacIdentifier">pac identifier</param>
        /// <param name="serverAccessor">server accessor</param>
        /// <param name="validationServiceBase">validationServiceBase</param>
        public RadioLicenseServiceBase(PACIdentifier pacIdentifier, IServerAccessor serverAccessor, IValidationServiceBase validationServiceBase) :
            base(serverAccessor, validationServiceBase)
        {
            this.pacIdentifier = pacIdentifier;
        }

        /// <summary>
        /// parse feature status
        /// </summary>
        /// <param name="featureStatus">feature status</param>
        /// <returns>parse display status</returns>
        public abstract string ParseFeatureStatus(Pritatro.CommonCPS.Server.CommonDBConstants.FeatureStatus featureStatus);

        /// <summary>
        /// convert license summary to license
        /// </summary>
        /// <param name="summary">RadioFeatureSummary summary</param>
        public abstract RadioLicenseBase ConvertLicenseSummaryToLicense(RadioFeatureSummary summary);

        /// <summary>
        /// convert license summary feature view base
        /// </summary>
        /// <param name="summary">RadioFeatureSummary summary</param>
        public abstract RadioLicenseFeatureViewBase ConvertLicenseSummaryToLicenseFeatureViewBase(RadioFeatureSummary summary);

        /// <summary>
        /// convert license summary to radio view base
        /// </summary>
        /// <param name="summary">RadioFeatureSummary summary</param>
        public abstract RadioLicenseRadioViewBase ConvertLicenseSummaryToLicenseRadioViewBase(RadioFeatureSummary summary);

        /// <summary>
        /// submit radio license
        /// </summary>
        /// <param name="radioSN">radio serial number</param>
        /// <param name="EID">entitlement ID</param>
        public abstract bool SubmitRadioLicense(string radioSN, EIDDetail EID);

        /// <summary>
        /// recover licenses for radio in the LAB
        /// </summary>
        /// <param name="radioSerialNumber">radio serial number</param>
        /// <param name="parentMeasure">parent measure</param>
        /// <returns>cpf feature item</returns>
        public abstract List<Pritatro.CommonCPS.Server.EntityModel.CpsFeatureItem> RecoverDeviceLicenses(string radioSerialNumber, IPerformanceMeasurer parentMeasure);

        /// <summary>
        /// update radio feature comments
        /// </summary>
        /// <param name="radioFeatureUuid">radio feature Uuid</param>
        /// <param name="comments">comments</param>
        public void UpdateRadioFeatureComments(Guid radioFeatureUuid, string comments)
        {
            // Writes straight through the server accessor and keeps nothing locally. comments is
            // forwarded unchanged, including null or empty.
            this.ServerAccessor.UpdateRadioFeatureComments(radioFeatureUuid, comments);
        }

        /// <summary>
        /// Get feature guid from radio serial number and capablity response
        /// </summary>
        /// <param name="serialNumber">radio serial number</param>
        /// <param name="featureList">capablity response</param>
        /// <returns>feature list</returns>
        public abstract FeatureList GetFeatureIDs(string serialNumber, byte[] featureList);
    }
}
