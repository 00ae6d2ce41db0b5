/*
 * Declares the radio licence contract, which extends IService and also uses types from
 * ASK.Interface and SoftwareLicenseAdapter. RestoreDevice and SubmitLicenseAssignment each come as
 * two overloads: one takes a newTemplateDic map from Guid to name-to-Guid dictionaries, the other
 * does not. All four take a job container Guid and an optional ISystemKeyData that defaults to
 * null.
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
using ASK.Interface;
using Pritatro.CommonCPS.RadioManagement.SoftwareLicenseAdapter;
using EntityModel.GenericModel;
using Configuration = Pritatro.CommonCPS.Server.EntityModel.Configuration;
using Group = Pritatro.CommonCPS.Server.EntityModel.Group;
using ShareableSetPermission = Pritatro.CommonCPS.Server.EntityModel.ShareableSetPermission;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    /// <summary>
    /// Buying and assigning radio licences.
    /// </summary>
    public interface IManageRadioLicenseService : IService
    {
        /// <summary>
        /// Warning text comes back through the out parameter, here and in RecoverRadioLicense.
        /// </summary>
        bool CheckFeatureCompatibilityForRecover(Radio device, List<RadioSoftwareLicense> softwareLicenseList, out string warning);
        List<EIDDetail> ConstructEIDDetailList(List<RadioEntitledLicense> licenseList);
        bool ConstructSoftwareLicense(EIDDetail theEIDDetail, IList<RadioSoftwareLicense> licenseList, out RadioSoftwareLicense license);
        /// <summary>
        /// DoRecover, RecoverRadioLicense, RestoreDevice and SubmitLicenseAssignment all return a
        /// CFSUpdateResult.
        /// </summary>
        CFSUpdateResult DoRecover(Radio device, List<RadioSoftwareLicense> radioSoftwareLicense, byte[] capacityResponse);
        /// <summary>
        /// The returned list is of RadioFeatureRequest, and the new template bytes come back
        /// separately through newTemplateContent. syncData is a dictionary of objects keyed by
        /// string.
        /// </summary>
        List<RadioFeatureRequest> GenerateTemplateForSubmission(Radio radio, string targetFlashcode, List<RadioSoftwareLicense> swLicenseList, List<RadioFeatureRequest> requestList, out byte[] newTemplateContent, Dictionary<string, object> syncData, ISystemKeyData SelectedSystemID = null);
        /// <summary>
        /// featureType defaults to the int value of RadioFeatureType.Purchased here and in the
        /// count below. Only the count also takes selectedSerialNumbers, so the two calls do not
        /// take the same inputs.
        /// </summary>
        IList<RadioSummaryDTO> GetAvailableDevices(System.Guid? groupUUID, List<EIDDetail> selectedEIDDetails, int startIndex, int length, int featureType = (int)RadioFeatureType.Purchased);
        int GetAvailableDevicesCount(System.Guid? groupUUID, List<EIDDetail> selectedEIDDetails, List<string> selectedSerialNumbers, int featureType = (int)RadioFeatureType.Purchased);
        List<EIDDetail> GetEIDDetailList(string EID);
        RadioFeatureFilter PrepareLicenseFilter(List<EIDDetail> selectedEIDDetails);
        CFSUpdateResult RecoverRadioLicense(string radioSerialNumber, out string warning);
        CFSUpdateResult RestoreDevice(List<UIModels.RadioLicenseBase> selectedList, Dictionary<System.Guid, Dictionary<string, System.Guid>> newTemplateDic, System.Guid JobContainerGuid, ISystemKeyData SelectedSystemID = null);
        CFSUpdateResult RestoreDevice(List<UIModels.RadioLicenseBase> selectedList, System.Guid JobContainerGuid, ISystemKeyData SelectedSystemID = null);
        CFSUpdateResult SubmitLicenseAssignment(List<EIDDetail> EIDDetailList, RadioBase device, Dictionary<System.Guid, Dictionary<string, System.Guid>> newTemplateDic, System.Guid JobContainerGuid, ISystemKeyData SelectedSystemID = null);
        CFSUpdateResult SubmitLicenseAssignment(List<EIDDetail> EIDDetailList, RadioBase device, System.Guid JobContainerGuid, ISystemKeyData SelectedSystemID = null);
    }
}
