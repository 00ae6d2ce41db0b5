/*
 * Handles server-side operations for one radio type: reset, field edits, identity transfer,
 * firmware and CFS upgrades, export and import merge checks. Most methods follow the same path.
 * They collect the radio, codeplug, job or firmware entities into a ValidateEntitySet, package
 * that set with the request data, and pass both to ServerAccessor in one call. Feature checks,
 * file suffixes and MNIS XML export go to the RadioFeatureOperationFactory singleton instead. The
 * upgrade flow has two steps: a GetSyncData* method builds the target radio/codeplug pair and the
 * feature changes, and the caller then passes them to one of the *Batch methods.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using EntityModel.GenericModel;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    /// <summary>
    /// ServerAccessor and TemplateService come from DeviceServiceBase. The class keeps no fields of
    /// its own, so each call builds its validate set and request from its arguments alone.
    /// </summary>
    internal class PcrRadioService : DeviceServiceBase, IPcrRadioService
    {
        #region Constructor

        /// <summary>
        /// All three dependencies go to the base class. The template service given here is the one
        /// CheckValidityForOverrideExistDevice later casts back to IPcrTemplateService.
        /// </summary>
        public PcrRadioService(IServerAccessor serverAccessor, 
            IPcrValidationService pcrValidationService, 
            IPcrTemplateService pcrTemplateService)
            :base(serverAccessor, pcrValidationService, pcrTemplateService)
        {
        }
        #endregion Constructor

        public void Reset(PCRRadio radio, int? radioId, int? cai, LinkType? linkType)
        {
            // JobUuid and WorkingCodeplugUUID are cast from nullable to Guid. A radio missing
            // either one throws InvalidOperationException here, before the server is contacted.
            ValidateEntitySet validateSet = new ValidateEntitySet()
            {
                RelatedObject = radio.DeviceUuid,
                Type = ValidateFieldType.Update,
                ValidateEntityList = new List<ValidatedField>() { 
                    new ValidatedField() { Uuid = radio.DeviceUuid, Type = ValidateFieldType.Update, Timestamp = radio.RadioTimestamp },
                    new ValidatedField() { Uuid = (Guid)radio.JobUuid, Type = ValidateFieldType.JobRadioLink, Timestamp = radio.JobTimestamp },
                    new ValidatedField() { Uuid = (Guid)radio.WorkingCodeplugUUID, Type = ValidateFieldType.Codeplug, Timestamp = radio.CodeplugTimestamp }
                }
            };

            // The fourth argument is always null on this path; only the radio id, CAI and link
            // type are passed through.
            ServerAccessor.Reset(radio.DeviceUuid, radioId, cai, null, linkType, validateSet);
        }
        public void ValidatePCRWriting(Radio d)
        {
            // The as-cast gives null for any Radio that is not a MatrixRadio, and that null is
            // passed to the factory unchanged.
            RadioFeatureOperationFactory.GetInstance().ValidatePCRWriting(d as MatrixRadio);
        }
        public bool ValidateRepeaterRasAuthenticationDisabled(Radio d)
        {
            return RadioFeatureOperationFactory.GetInstance().ValidateRepeaterRasAuthenticationDisabled(d as MatrixRadio);
        }

        public bool ValidatePrivacyTypeNoneOrBasic(Radio d)
        {
            return RadioFeatureOperationFactory.GetInstance().ValidatePrivacyTypeNoneOrBasic(d as MatrixRadio);
        }

        public KeyValuePair<Radio, Codeplug> GetSyncDataForRecover(MatrixRadio radio, PCRFirmwareCodeplugPairGroup firmware, out List<RadioFeatureRequest> cfsChanges)
        {
            // A new FirmwareRecoverImp is created per call. It fills cfsChanges, and the Value of
            // the returned pair is the codeplug that the upgrade batch methods later read.
            FirmwareRecoverImp impl = new FirmwareRecoverImp(ServerAccessor);
            return impl.Update(radio, firmware, out cfsChanges);
        }

        public KeyValuePair<Radio, Codeplug> GetSyncDataForUpgrade(MatrixRadio radio, PCRFirmwareCodeplugPairGroup firmware, out List<RadioFeatureRequest> cfsChanges)
        {
            // Upgrade and cloud upgrade use the same implementation class. Only the firmware
            // argument differs: this method passes a pair group, the cloud variant passes a single
            // PCRFirmware.
            FirmwareUpgradeImp impl = new FirmwareUpgradeImp(ServerAccessor);
            return impl.Update(radio, firmware, out cfsChanges);
        }

        public KeyValuePair<Radio, Codeplug> GetSyncDataForCloudUpgrade(MatrixRadio radio, PCRFirmware firmware, out List<RadioFeatureRequest> cfsChanges)
        {
            FirmwareUpgradeImp impl = new FirmwareUpgradeImp(ServerAccessor);
            return impl.Update(radio, firmware, out cfsChanges);
        }

        public RadioSummaryDTO UpgradePCRRadioBatch(Guid jobContainerGuid, PCRFirmwareCodeplugPairGroup firmwareCodeplugPairGroup, MatrixRadio originalRadio, KeyValuePair<Radio, Codeplug> upgradeRadioPair, List<RadioFeatureRequest> featureChanges)
        {
            // The Key of upgradeRadioPair is not used; only the Value, cast to MatrixCodeplug,
            // goes on to UpgradeRadio.
            return UpgradeRadio(jobContainerGuid, originalRadio, featureChanges, firmwareCodeplugPairGroup, upgradeRadioPair.Value as MatrixCodeplug);
        }

        public RadioSummaryDTO CloudUpgradePCRRadioBatch(Guid jobContainerGuid, MatrixRadio originalRadio, KeyValuePair<Radio, Codeplug> upgradeRadioPair, List<RadioFeatureRequest> featureChanges)
        {
            MatrixCodeplug codeplug = upgradeRadioPair.Value as MatrixCodeplug;
            // If the pair's Value is not a MatrixCodeplug, the method returns null and sends
            // nothing to the server.
            if (codeplug == null)
            {
                return null;
            }
            // Unlike UpgradePCRRadioBatch, the pair group here comes from the codeplug's own
            // firmware/codeplug pair, not from the caller.
            PCRFirmwareCodeplugPairGroup pairGroup = codeplug.PCRFirmwareCodeplugPair.PCRFirmwareCodeplugPairGroup;
            return UpgradeRadio(jobContainerGuid, originalRadio, featureChanges, pairGroup, codeplug);
        }

        private RadioSummaryDTO UpgradeRadio(Guid jobContainerGuid, MatrixRadio originalRadio, List<RadioFeatureRequest> featureChanges, PCRFirmwareCodeplugPairGroup pairGroup, MatrixCodeplug codeplug)
        {
            // Three entities are validated, in this order: the firmware pair group, the radio's
            // current working codeplug, then the radio itself.
            var validateSet = new ValidateEntitySet();
            validateSet.ValidateEntityList.AppendValidatedField(pairGroup);
            validateSet.ValidateEntityList.AppendValidatedField(originalRadio.WorkingCodeplug);
            validateSet.ValidateEntityList.AppendValidatedField(originalRadio);
            // Firmware identity and versions come from pairGroup, configuration data (CFS,
            // codeplug version, device info, extended fields) comes from the new codeplug, and the
            // radio identity comes from the original radio.
            var request = new PCRRadioUpgradeRequest
            {
                Features = featureChanges,
                FWUuid = pairGroup.Uuid,
                CFS = codeplug.CFS,
                FirmwareType = codeplug.FirmwareType,
                CodeplugVersion = codeplug.CodeplugVersion,
                FirmwareVersion = pairGroup.FirmwareVersion,
                SecondaryPackageVersion = pairGroup.SecondaryFirmwareVersion,
                RadioUuid = originalRadio.Uuid,
                ValidateSet = validateSet,
                RadioIdCAIEnable = codeplug.RadioIdCAIEanble,
                DeviceInfoFields = codeplug.DeviceInfoFields,
                ExtendedFields = codeplug.ExtendedFields,
                FirmwareCodeplugPairUuid = codeplug?.PCRFirmwareCodeplugPair.Uuid
            };

            // The serial number is passed separately from the request, alongside the job container
            // id.
            return ServerAccessor.UpgradeRadio(jobContainerGuid, request, originalRadio.SerialNumber);
        }

        public CFSUpdateResult CfsUpgradePcrRadioBatch(Guid jobContainerGuid, PCRFirmwareCodeplugPair upgradePackage, MatrixRadio originalRadio, KeyValuePair<Radio, Codeplug> upgardeRadioPair, List<RadioFeatureRequest> featureChanges, byte[] cllResponce = null)
        {
            // When upgradePackage is null, the ChangeIndicator test below dereferences
            // origCodeplug, so the working codeplug must be a MatrixCodeplug on that path.
            MatrixCodeplug origCodeplug = originalRadio.WorkingCodeplug as MatrixCodeplug;
            var validateSet = new ValidateEntitySet();
            // A null upgradePackage means a configuration-only upgrade. No firmware entity is
            // validated and FWUuid is sent as null.
            if (upgradePackage != null)
            {
                validateSet.ValidateEntityList.AppendValidatedField(upgradePackage);
            }
            validateSet.ValidateEntityList.AppendValidatedField(originalRadio.WorkingCodeplug);
            validateSet.ValidateEntityList.AppendValidatedField(originalRadio);
            var request = new PCRRadioUpgradeRequest
            {
                Features = featureChanges
            };
            if (upgradePackage != null)
            {
                request.FWUuid = upgradePackage.GroupUuid;
                request.FirmwareVersion = upgradePackage.PCRFirmware.PackageVersion;
                request.SecondaryPackageVersion = upgradePackage.PCRFirmware.SecondaryPackageVersion;
            }
            else
            {
                request.FWUuid = null;
            }
            // FirmwareType is sent when there is a package or when bit value 2 of ChangeIndicator
            // is set. For example, ChangeIndicator 3 gives 3 & 2 = 2, so the type is set;
            // ChangeIndicator 1 gives 0, so it keeps its default.
            if (upgradePackage != null || (origCodeplug.ChangeIndicator & 2) != 0)
            {
                request.FirmwareType = (upgardeRadioPair.Value as MatrixCodeplug).FirmwareType;
            }
            // Each of these lines re-casts upgardeRadioPair.Value, so the Value must be a
            // MatrixCodeplug or these property reads throw.
            request.CFS = (upgardeRadioPair.Value as MatrixCodeplug).CFS;
            request.CodeplugVersion = (upgardeRadioPair.Value as MatrixCodeplug).CodeplugVersion;
            request.RadioUuid = originalRadio.Uuid;
            request.ValidateSet = validateSet;
            request.RadioIdCAIEnable = (upgardeRadioPair.Value as MatrixCodeplug).RadioIdCAIEanble;
            request.DeviceInfoFields = (upgardeRadioPair.Value as MatrixCodeplug).DeviceInfoFields;
            request.ExtendedFields = (upgardeRadioPair.Value as MatrixCodeplug).ExtendedFields;

            // The caller's cllResponce is forwarded only when ProductFamily is 8192 or 4. For any
            // other family it is replaced with null, even if bytes were supplied.
            var cfsParam = new CfsUpgradeRadioBatchJobParameter(jobContainerGuid, request)
            {
                CLLresponce = (originalRadio.ProductFamily == 8192
                || originalRadio.ProductFamily == 4)
                ? cllResponce : null,
                JobDescription = originalRadio.SerialNumber
            };
            return ServerAccessor.CfsUpgradeRadio(cfsParam);
        }

        #region Overrides

        public override RadioSummaryDTO UpdateCodeplugPassword(PasswordInfo pwdInfo, ValidateEntitySet set)
        {
            // Passes straight through; the caller builds the validate set.
            return ServerAccessor.UpdateCodeplugPassword(pwdInfo, set);
        }

        /// <summary>
        /// Edit Fields on a particular Radio.
        /// </summary>
        /// <param name="radioFromServer">Original radio instance.</param>
        public override RadioSummaryDTO EditRadioFields(Radio radioFromServer, IList<KeyValuePair<DeviceFieldType, object>> fieldValues)
        {
            // Both arguments are required, and the check runs before any validation entry is
            // built.
            if (radioFromServer == null)
                throw new ArgumentNullException("radioFromServer");

            if (fieldValues == null)
                throw new ArgumentNullException("fieldValues");

            // The list starts empty. The radio is always added; the last job and working codeplug
            // are added only when their Uuid properties are set.
            ValidateEntitySet validateSet = new ValidateEntitySet()
            {
                RelatedObject = radioFromServer.Uuid,
                Type = ValidateFieldType.Update,
                ValidateEntityList = new List<ValidatedField>()
            };
            validateSet.ValidateEntityList.AppendValidatedField(radioFromServer);
            if (radioFromServer.LastJobUuid != null)
            {
                validateSet.ValidateEntityList.AppendValidatedField(radioFromServer.LastJob);
            }

            if (radioFromServer.WorkingCodeplugUuid != null)
            {
                validateSet.ValidateEntityList.AppendValidatedField(radioFromServer.WorkingCodeplug);
            }

            return ServerAccessor.EditRadio(radioFromServer.Uuid, fieldValues, validateSet);
        }

        public override RadioSummaryDTO SubmitTransferRadioIdentity(Radio radio, List<KeyValuePair<Guid, IList<KeyValuePair<int, object>>>> transferRadioIdentityRecords)
        {
            if (radio == null)
                throw new ArgumentNullException("radio");

            if (transferRadioIdentityRecords == null)
                throw new ArgumentNullException("transferRadioIdentityRecords");

            // The radio, its last job and its working codeplug are validated by the same rules as
            // in EditRadioFields.
            ValidateEntitySet validateSet = new ValidateEntitySet()
            {
                RelatedObject = radio.Uuid,
                Type = ValidateFieldType.Update,
                ValidateEntityList = new List<ValidatedField>()
            };
            validateSet.ValidateEntityList.AppendValidatedField(radio);

            if (radio.LastJobUuid != null)
            {
                validateSet.ValidateEntityList.AppendValidatedField(radio.LastJob);
            }

            if (radio.WorkingCodeplugUuid != null)
            {
                validateSet.ValidateEntityList.AppendValidatedField(radio.WorkingCodeplug);
            }

            // For each transfer record, the radio system whose Uuid equals the record key is also
            // validated. Records with no matching system, or a codeplug that is not a
            // MatrixCodeplug, add no entry but are still sent to the server.
            MatrixCodeplug matrixCodeplug = radio.WorkingCodeplug as MatrixCodeplug;
            if (matrixCodeplug != null)
            {
                foreach (KeyValuePair<Guid, IList<KeyValuePair<int, object>>> record in transferRadioIdentityRecords)
                {
                    if (matrixCodeplug.PCRRadioSystems != null)
                    {
                        var radioSystem = matrixCodeplug.PCRRadioSystems.FirstOrDefault(item => item.Uuid == record.Key);
                        if (radioSystem != null)
                        {
                            validateSet.ValidateEntityList.AppendValidatedField(radioSystem);
                        }
                    }
                }
            }

            return ServerAccessor.RadioIdentityTransfer(radio.Uuid, transferRadioIdentityRecords, validateSet);
        }

        public override string AddFileSuffix(string filePath)
        {
            // The whole suffix rule lives in the factory; this override only selects the
            // PCR-specific variant.
            return RadioFeatureOperationFactory.GetInstance().AddFileSuffixForExportPCRRadio(filePath);
        }

        public override void ExportMNISXML(RadioBase selectedRadioModel, string fileName, Radio existingDevice, string fieldError)
        {
            // A missing device throws DeviceNotExist. A device with no current codeplug returns
            // without exporting and without an error.
            if (existingDevice == null)
            {
                throw new LegacyCommonException(CommonErrorCode.DeviceNotExist);
            }

            if (existingDevice.CurrentCodeplug != null)
            {
                // Export is refused when the current codeplug has no file Uuid and the selected
                // model reports mismatch flags. If either condition is false, the export proceeds.
                if (existingDevice.CurrentCodeplug.FileUuid == null && selectedRadioModel.MismatchFlags)
                {
                    throw new LegacyCommonException(CommonErrorCode.ExportCodeplugCheckConfigFile);
                }
                DoExportMNISXML(existingDevice, fileName, fieldError);
            }
        }

        public override void CheckValidityForOverrideExistDevice(Radio curDevice, Radio newDevice)
        {
            // Runs the base checks first. The PCR checks below apply only to devices whose status
            // is not NeverWritten.
            base.CheckValidityForOverrideExistDevice(curDevice, newDevice);

            if (curDevice.RadioStatus != DeviceStatusType.NeverWritten)
            {
                // Codeplug versions are compared without regard to case, so "R01" and "r01" pass,
                // while "R01" and "R02" throw with the current device's serial number.
                if (!string.Equals(curDevice.WorkingCodeplug.CodeplugVersion, newDevice.WorkingCodeplug.CodeplugVersion, StringComparison.OrdinalIgnoreCase))
                    throw new LegacyCommonException(CommonExceptionDataFactory.Create(CommonErrorCode.LoadCodeplug_CodeplugVersionNotMatchWritten, new string[] { curDevice.SerialNumber }));

                IPcrTemplateService templateService = TemplateService as IPcrTemplateService;

                // Both devices are cast to MatrixRadio. The new codeplug's template is then
                // checked against the current codeplug's CFS, and a failed check throws the
                // hardware-configuration mismatch error.
                MatrixCodeplug curCodeplug = (curDevice as MatrixRadio).WorkingCodeplug as MatrixCodeplug;
                MatrixCodeplug newCodeplug = (newDevice as MatrixRadio).WorkingCodeplug as MatrixCodeplug;
                if (!templateService.ValidateCFS(newCodeplug.Template as MatrixTemplate, curCodeplug))
                {
                    throw new LegacyCommonException(CommonExceptionDataFactory.Create(CommonErrorCode.CodePlugFile_HardwareConfigurationNotMatch, new string[] { curDevice.SerialNumber }));
                }
            }
        }

        public override ValidateEntitySet BuildValidateSetForScheduleJob(Radio radio, Codeplug currentCodeplug, Codeplug workingCodeplug)
        {
            // The base class builds the set first, then DeviceOperation extends it in place
            // through the ref parameter, and that same instance is returned.
            ValidateEntitySet req = base.BuildValidateSetForScheduleJob(radio, currentCodeplug, workingCodeplug);
            ServiceContainer.Instance.DeviceOperation.BuildValidateSetForPCRScheduleJob(radio, currentCodeplug, workingCodeplug, ref req);
            return req;
        }

        public override RadioSummaryDTO AddRadio(Radio d)
        {
            // Region reset runs before AddRadio, so the radio passed to the server is the one
            // after ResetRegionWithAppRegion has been applied.
            ServiceContainer.Instance.DeviceOperation.ResetRegionWithAppRegion(d);
            return ServerAccessor.AddRadio(d);
        }

        /// <summary>
        /// Validate the import device can be merged into existing device.
        /// </summary>
        /// <param name="existingDevice">The existing devcie.</param>
        /// <param name="importingDevice">The importing device.</param>
        /// <returns>Whether those two devices has incompitable data.</returns>
        protected override bool ValidateIncompitableData(Radio existingDevice, Radio importingDevice)
        {
            // The PCR checks run only when the base check returns true. When they find a mismatch
            // they throw rather than return false.
            bool result = base.ValidateIncompitableData(existingDevice, importingDevice);
            if (result)
            {
                MatrixRadio existingMatrixRadio = existingDevice as MatrixRadio;
                MatrixRadio importMatrixRadio = importingDevice as MatrixRadio;
                // Region name and product family must match exactly. TanapaNo is compared only
                // when both sides are non-empty; for example, an empty value on the importing
                // device skips that comparison.
                if (existingMatrixRadio.RegionName != importMatrixRadio.RegionName
                    || existingMatrixRadio.ProductFamily != importMatrixRadio.ProductFamily
                    || (!string.IsNullOrEmpty(existingMatrixRadio.TanapaNo) && !string.IsNullOrEmpty(importMatrixRadio.TanapaNo) && existingMatrixRadio.TanapaNo != importMatrixRadio.TanapaNo))
                {
                    throw new LegacyCommonException(CommonExceptionDataFactory.Create(CommonErrorCode.CodePlugFile_HardwareConfigurationNotMatch, new string[] { existingDevice.SerialNumber }));
                }
            }
            return result;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Fails with WriteCodeplug_NoLoadedCodeplug when there is no current codeplug; otherwise
        /// the factory writes the device to filePathName, with fieldError passed along.
        /// </summary>
        private void DoExportMNISXML(Radio existingDevice, string filePathName, string fieldError)
        {
            if (existingDevice.CurrentCodeplug == null)
            {
                throw new LegacyCommonException(CommonErrorCode.WriteCodeplug_NoLoadedCodeplug);
            }

            if (existingDevice.CurrentCodeplug != null)
            {
                RadioFeatureOperationFactory.GetInstance().ExportDeviceToMNISXML(existingDevice, filePathName, fieldError);
            }
            else
            {
                throw new LegacyCommonException(CommonErrorCode.ExportMNISXMLFailure, Resources.RMC_ExportMNISXML_Error, null);
            }
        }
        #endregion
    }
}
