// Stand-in for the client of the software licence server (activation, entitlement and radio
// licence requests). No licence server is part of this build: every request is refused, so no
// licence, activation or feature is ever granted through it. The refusal is the program's licence
// error (License_OtherErrors), which the callers handle.
using System;
using System.Collections.Generic;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.SoftwareLicenseAdapter
{
    public class RadioManagementSoftwareLicenseAdapter
    {
        private const string NoLicenseServer = "No software licence server here: the request is refused.";

        public static RadioManagementSoftwareLicenseAdapter Instance { get; } = new RadioManagementSoftwareLicenseAdapter();

        public SendDeviceRequest CreateActivationRequest(string hostID, string activationID, int count) => throw Refuse();

        public byte[] SubmitAppLicense(SendDeviceRequest request, string hostID, string activationID, out string warning) => throw Refuse();

        public byte[] SubmitAppLicense(SendDeviceRequest request, string hostID, List<string> activationIDs, out string entitlementID) => throw Refuse();

        public byte[] RecoverAppLicense(string hostID, out string warning) => throw Refuse();

        public byte[] SubmitLicense(string radioSerialNumber, List<RadioSoftwareLicense> licenses) => throw Refuse();

        public List<RadioSoftwareLicense> RecoverLicenses(string radioSerialNumber, out byte[] capabilityResponse) => throw Refuse();

        public FeatureList RetrieveLicenses(string deviceID, out byte[] capabilityResponse) => throw Refuse();

        public FeatureList QueryFeaturesFromResponse(byte[] response, string hostID, string modelNumber, string serialNumber, bool isRadio) => throw Refuse();

        public List<RadioEntitledLicense> QueryLicensesFromEntitlementID(string entitlementID) => throw Refuse();

        public EntitlementList QueryAppLicensesFromEntitlementID(string entitlementID) => throw Refuse();

        public string GetAIDFromFeature(FeatureItem feature) => throw Refuse();

        private static Exception Refuse() => new LegacyCommonException(CommonErrorCode.License_OtherErrors, NoLicenseServer);
    }
}
