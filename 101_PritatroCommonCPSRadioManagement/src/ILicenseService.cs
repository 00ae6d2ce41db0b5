/*
 * Declares the application and radio licence contract, which extends IService. Region is nullable
 * in some members and not in others: GetAppLicenseNames defaults it to null, FilterLicenseByRegion
 * requires one, and SplitRawLicenseName may hand back a null region. RegionName, List and the
 * UIModels types are sometimes written with their full namespace, which names the same types the
 * using directives import.
 */
using System;
using System.Collections.Generic;
using Pritatro.Common.CustomException;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.Server.EntityModel.GenericModel;
using Pritatro.CommonCPS.Server.RMServerContract;
using EntityModel.GenericModel;
using Configuration = Pritatro.CommonCPS.Server.EntityModel.Configuration;
using Group = Pritatro.CommonCPS.Server.EntityModel.Group;
using ShareableSetPermission = Pritatro.CommonCPS.Server.EntityModel.ShareableSetPermission;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    /// <summary>
    /// The application licence service of a PAC.
    /// </summary>
    public interface ILicenseService : IService
    {
        /// <summary>
        /// capabilityResponse is raw bytes in both EnableFeature methods. The CLL one also needs
        /// the reference request and a host id string, the same type that GenerateHostID returns.
        /// </summary>
        void EnableFeature_CLL(FeatureResponseObject referenceReq, string hostID, byte[] capabilityResponse);
        void EnableFeature_Radio(string radioID, byte[] capabilityResponse);
        bool FilterLicenseByRegion(string licenseName, Pritatro.CommonCPS.Server.CommonDBConstants.RegionName region);
        string GenerateHostID();
        System.Collections.Generic.List<string> GetAppLicenseNames(Pritatro.CommonCPS.Server.CommonDBConstants.RegionName? region = null);
        FeatureList GetAppLicensesFromLicenseServer();
        System.Collections.Generic.List<AppLicenseInfo> GetPCRDefaultAppLicenses();
        System.Collections.Generic.List<AppLicenseInfo> GetRegisteredAppLicenses();
        bool IsAppLicenseSupport_RRP(IList<RegionName?> regionList);
        System.Collections.Generic.List<Pritatro.CommonCPS.RadioManagement.UIModels.EIDInfo> QueryAppEIDInfo(string EID, out string warning);
        /// <summary>
        /// isUpdateToServer defaults to true. The licence comes back as bytes, and warningMsg is
        /// always assigned, as an out parameter must be.
        /// </summary>
        byte[] RecoverAppLicense(out string warningMsg, bool isUpdateToServer = true);
        /// <summary>
        /// Two out values come back next to the bool, and region may be null.
        /// </summary>
        bool SplitRawLicenseName(string rawLicenseName, out string licenseName, out RegionName? region);
        bool SubmitAppLicense(string AID, int count);
        void SubmitAppLicenseFile(byte[] licenseFile);
        bool SubmitRadioLicense(string radioSN, Pritatro.CommonCPS.RadioManagement.UIModels.EIDDetail EID);
        ApplicationFeatureSummary UpdateAppLicense(ApplicationFeatureSummary summary, string comment);
    }
}
