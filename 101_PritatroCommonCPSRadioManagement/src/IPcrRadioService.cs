/*
 * Declares the PCR-specific operations a device service offers on top of IDeviceService: building
 * sync data for an upgrade, a recovery or a cloud upgrade, running batch upgrades inside a job
 * container, resetting a radio and checking a radio before it is written. Each Get sync-data
 * method returns a radio and its codeplug as one pair. That pair, together with the feature-change
 * list, is what the batch upgrade methods accept as input.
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
    /// The PCR radio service.
    /// </summary>
    public interface IPcrRadioService : IDeviceService
    {
        /// <summary>
        /// cllResponce defaults to null, so callers that have no such response bytes can leave it
        /// out. upgardeRadioPair carries the radio and the codeplug for the upgrade.
        /// </summary>
        CFSUpdateResult CfsUpgradePcrRadioBatch(Guid jobContainerGuid, PCRFirmwareCodeplugPair upgradePackage, MatrixRadio originalRadio, KeyValuePair<Radio, Codeplug> upgardeRadioPair, List<RadioFeatureRequest> featureChanges, byte[] cllResponce = null);
        RadioSummaryDTO CloudUpgradePCRRadioBatch(Guid jobContainerGuid, MatrixRadio originalRadio, KeyValuePair<Radio, Codeplug> upgradeRadioPair, List<RadioFeatureRequest> featureChanges);
        /// <summary>
        /// The radio and codeplug come back as the return value, and the feature changes come back
        /// through the out list, so one call yields both inputs of a batch upgrade.
        /// </summary>
        KeyValuePair<Radio, Codeplug> GetSyncDataForCloudUpgrade(MatrixRadio radio, PCRFirmware firmware, out List<RadioFeatureRequest> cfsChanges);
        KeyValuePair<Radio, Codeplug> GetSyncDataForRecover(MatrixRadio radio, PCRFirmwareCodeplugPairGroup firmware, out List<RadioFeatureRequest> cfsChanges);
        KeyValuePair<Radio, Codeplug> GetSyncDataForUpgrade(MatrixRadio radio, PCRFirmwareCodeplugPairGroup firmware, out List<RadioFeatureRequest> cfsChanges);
        /// <summary>
        /// radioId, cai and linkType are nullable, so a reset can leave any of them unset.
        /// </summary>
        void Reset(PCRRadio radio, int? radioId, int? cai, LinkType? linkType);
        RadioSummaryDTO UpgradePCRRadioBatch(Guid jobContainerGuid, PCRFirmwareCodeplugPairGroup firmwareCodeplugPairGroup, MatrixRadio originalRadio, KeyValuePair<Radio, Codeplug> upgradeRadioPair, List<RadioFeatureRequest> featureChanges);
        void ValidatePCRWriting(Radio d);
        bool ValidatePrivacyTypeNoneOrBasic(Radio d);
        bool ValidateRepeaterRasAuthenticationDisabled(Radio d);
    }
}
