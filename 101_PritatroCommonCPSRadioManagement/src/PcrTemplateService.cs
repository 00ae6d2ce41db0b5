/*
 * Assigns matrix templates to PCR radios, checks whether a radio may be cloned from a template,
 * rebuilds a template against a matched firmware/codeplug pair and sends radio upgrade requests.
 * PrepareUploadTemplateAndRadio and CloneCheck share one compatibility rule. The template must
 * match the radio's model number and the first four codeplug-version digits of a reference
 * codeplug. That reference is the working codeplug when its change-indicator flag with value 2 is
 * set, and the current codeplug otherwise. After that, ValidateCFS must pass. The upgrade path
 * calls GetSyncDataForUpgrade once to produce and import an upgraded template, then
 * UpgradePCRRadioBatch per radio to point its working codeplug at that template and submit the
 * job. Temporary files written along the way are deleted afterwards, and delete failures are
 * swallowed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Enums;
using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
using Pritatro.CommonCPS.RadioManagement.Events;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.ResourceRepository;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    /// <summary>
    /// Relies on TemplateServiceBase for ServerAccessor and for the string-level CFS comparison
    /// used by ValidateCFS.
    /// </summary>
    public class PcrTemplateService : TemplateServiceBase, IPcrTemplateService
    {
        public PcrTemplateService(IServerAccessor serverAccessor, IPcrValidationService pcrValidationService) : base(serverAccessor,pcrValidationService)
        {
        }

        /// <summary>
        /// Returns license requests only when the working codeplug had no template before this
        /// call; if it already had one, or already holds this template's Uuid, the result is null.
        /// Throws InternalError for an incompatible template and CFSOperationError when CFS
        /// validation fails.
        /// </summary>
        public override List<RadioFeatureRequest> PrepareUploadTemplateAndRadio(Template source, Radio targetDevice, bool isApply = true)
        {
            var cfsvalidated = true;
            var isChangeTemplate = false;
            List<RadioFeatureRequest> licenseRequests = null;
            MatrixTemplate sourceTemplate = source as MatrixTemplate;
            MatrixRadio targetRadio = targetDevice as MatrixRadio;
            // A freshly created codeplug has no template, so the code below treats this call as a
            // first assignment.
            if (targetRadio.WorkingCodeplug == null)
            {
                var device = new MatrixCodeplug();
                device.RadioUuid = targetRadio.Uuid;
                targetRadio.WorkingCodeplug = device;
            }
            if (targetRadio.WorkingCodeplug.Template == null || !targetRadio.WorkingCodeplug.Template.Uuid.Equals(source.Uuid))
            {
                string error;
                // ChangeIndicator is nullable: a null value makes the masked result null, which ??
                // turns into 0, so it counts as the flag being clear. A reference codeplug without
                // a TemplateUuid is never checked for compatibility.
                if (((targetRadio.WorkingCodeplug.ChangeIndicator & 2) ?? 0) != 0)
                {
                    if (targetRadio.WorkingCodeplug != null && targetRadio.WorkingCodeplug.TemplateUuid != null &&
                        !IsCompatibleTemplate(sourceTemplate, targetRadio.WorkingCodeplug, targetRadio.ModelNumber,
                            out error))
                    {
                        throw new LegacyCommonException(CommonErrorCode.InternalError, error);
                    }
                }
                else if (targetRadio.CurrentCodeplug != null)
                {
                    if(targetRadio.CurrentCodeplug.TemplateUuid != null
                        && !IsCompatibleTemplate(sourceTemplate, targetRadio.CurrentCodeplug, targetRadio.ModelNumber, out error))
                    {
                        throw new LegacyCommonException(CommonErrorCode.InternalError, error);
                    }
                }

                // With no template yet, versions, CFS and the Bluetooth setting are copied from
                // the template and CFS validation is skipped. With an existing template, the new
                // one must pass ValidateCFS against the working codeplug.
                if (targetRadio.WorkingCodeplug.Template == null)
                {
                    targetRadio.WorkingCodeplug.CodeplugVersion = source.CodeplugVersion;
                    targetRadio.WorkingCodeplug.FirmwareVersion = source.FirmwareVersion;
                    targetRadio.WorkingCodeplug.CFS = ((MatrixTemplate) source).CFS;
                    ((MatrixCodeplug) targetRadio.WorkingCodeplug).BluetoothEnable =
                        ((MatrixTemplate) source).BluetoothEnable;
                    cfsvalidated = true;
                    isChangeTemplate = true;
                }
                else
                {
                    cfsvalidated = ValidateCFS(sourceTemplate, targetRadio.WorkingCodeplug as MatrixCodeplug);
                }

                if (cfsvalidated)
                {
                    // The template has been validated, so assign it to the radio
                    var templateGuid = source.Uuid;
                    targetRadio.WorkingCodeplug.TemplateUuid = source.Uuid;
                    targetRadio.WorkingCodeplug.Template = source;

                    // Only on a first assignment are the radio's identity fields overwritten from
                    // the template. GetFeatureLicenseRequests reads RadioFeatures right after
                    // PopulateRadioFeaturesFromCodeplug runs, so it has to come before
                    // RadioFeatures.Clear().
                    if (isChangeTemplate)
                    {
                        targetRadio.ModelNumber = source.ModelNumber;
                        targetRadio.ProductFamily = source.ProductFamily;
                        targetRadio.RegionName = ((MatrixTemplate) source).RegionName;
                        targetRadio.TanapaNo = ((MatrixTemplate) source).TanapaNo;
                        targetRadio.HardwareUuid = ((MatrixTemplate) source).HardwareUuid;
                        var cfsType = 0;
                        RadioFeatureOperationFactory.GetInstance().PopulateRadioFeaturesFromCodeplug(targetRadio,
                            source,
                            out int changeIndicator);
                        targetRadio.CfsModelType = cfsType;
                        licenseRequests = GetFeatureLicenseRequests(targetRadio);
                        targetRadio.RadioFeatures.Clear();
                    }
                }
                else
                {
                    // CFS does not match
                    throw new LegacyCommonException(CommonErrorCode.CFSOperationError);
                }
            }

            return licenseRequests;
        }

        /// <summary>
        /// Yields null rather than an empty list when the radio has no features, and
        /// PrepareUploadTemplateAndRadio returns that null unchanged.
        /// </summary>
        private List<RadioFeatureRequest> GetFeatureLicenseRequests(Radio device)
        {
            // 如果device中的功能不为空，并且包含功能，新建变量来储存所有功能需求
            if (device.RadioFeatures != null && device.RadioFeatures.Any())
            {
                var listRes = new List<RadioFeatureRequest>();
                foreach (var feature in device.RadioFeatures)
                {
                    // 将设备中的每个功能（device.RadioFeatures）转化为功能需求（RadioFeatureRequest），并添加到功能需求列表中
                    var ret = new RadioFeatureRequest(feature.FeatureName, (FeatureStatus) feature.CurrentStatus, null,
                        null, feature.FeatureNotice, true);
                    listRes.Add(ret);
                }

                return listRes;
            }

            return null;
        }

        /// <summary>
        /// Throws ArgumentNullException when the template or codeplug is missing. Otherwise it
        /// compares the model numbers exactly (ordinal), then strips the dots from both codeplug
        /// versions and compares the first four characters. Example: "01.02.05" gives "010205" and
        /// "0102.07" gives "010207", so both yield "0102" and they are compatible. A version with
        /// fewer than four characters left after stripping makes Substring throw.
        /// </summary>
        private bool IsCompatibleTemplate(Template template, Codeplug cp, string radioModelNumber, out string error)
        {
            if (template == null || cp == null)
                throw new ArgumentNullException();
            // The out parameter must be assigned on the success path too, so it starts as an empty
            // string.
            error = string.Empty;
            if (string.Equals(template.ModelNumber, radioModelNumber, StringComparison.Ordinal)
                && template.CodeplugVersion.Replace(".", string.Empty).Substring(0, 4)
                    .Equals(cp.CodeplugVersion.Replace(".", string.Empty).Substring(0, 4), StringComparison.Ordinal))
                return true;

            error = Resources.SelectTemplate_Dismatch_Error;
            return false;
        }

        /// <summary>
        /// Since &amp;&amp; binds tighter than ||, the early true covers a source with no CFS whose
        /// target has no template, or whose target template also has no CFS. Otherwise a null
        /// source CFS is replaced by an empty string on the source object itself. The base
        /// comparison then checks it against the target codeplug's CFS.
        /// </summary>
        public bool ValidateCFS(MatrixTemplate source, MatrixCodeplug target)
        {
            var sourceCFSVersion = source.CodeplugVersion;
            var targetCFSVersion = target.CodeplugVersion;

            if (source.CFS == null && target.Template == null ||
                source.CFS == null && (target.Template as MatrixTemplate).CFS == null)
                return true;

            if (source.CFS == null)
                source.CFS = string.Empty;

            var currentCFS = target.CFS;
            return base.ValidateCFS(source.CFS, currentCFS);
        }

        /// <summary>
        /// A RadioStatus of 0 passes at once. A radio whose working codeplug already references the
        /// source template throws. A null working codeplug skips every check and returns false. Any
        /// other case either throws or returns true.
        /// </summary>
        public override bool CloneCheck(Template source, Radio targetDevice, CommandType? cmdType = null)
        {
            if (targetDevice.RadioStatus == 0)
                return true;
            var cfsvalidated = false;
            MatrixTemplate sourceTemplate = source as MatrixTemplate;
            MatrixRadio targetRadio = targetDevice as MatrixRadio;

            // A device cannot be cloned from the template that is already assigned to it.
            if (targetDevice.WorkingCodeplug != null && targetDevice.WorkingCodeplug.TemplateUuid == source.Uuid)
                throw new LegacyCommonException(CommonErrorCode.CloneFromSourceTemplateToCompatibleDeviceNotSupported);

            if (targetDevice.WorkingCodeplug != null && targetDevice.WorkingCodeplug.TemplateUuid != source.Uuid)
            {
                string error;
                // Check that the source template is compatible with the template already assigned to the radio.

                if (((targetRadio.WorkingCodeplug.ChangeIndicator & 2) ?? 0) != 0)
                {
                    if (targetRadio.WorkingCodeplug != null &&
                        targetRadio.WorkingCodeplug.TemplateUuid != null &&
                        !IsCompatibleTemplate(sourceTemplate, targetRadio.WorkingCodeplug, targetRadio.ModelNumber,
                            out error))
                    {
                        throw new LegacyCommonException(CommonErrorCode.InternalError, error);
                    }
                }
                else if (targetRadio.CurrentCodeplug != null)
                {
                    if (targetRadio.CurrentCodeplug.TemplateUuid != null &&
                        !IsCompatibleTemplate(sourceTemplate, targetRadio.CurrentCodeplug, targetRadio.ModelNumber,
                            out error))
                    {
                        throw new LegacyCommonException(CommonErrorCode.InternalError, error);
                    }
                }


                // Only do the CFS validation if a template is associated with the working codeplug
                if (targetRadio.WorkingCodeplug != null && targetRadio.WorkingCodeplug.Template != null)
                {
                    cfsvalidated =
                        ValidateCFS(sourceTemplate, targetRadio.WorkingCodeplug as MatrixCodeplug);
                }
                else
                {
                    cfsvalidated = true;
                }

                if (!cfsvalidated)
                {
                    // CFS does not match
                    throw new LegacyCommonException(CommonErrorCode.CFSOperationError);
                }
            }

            return cfsvalidated;
        }

        /// <summary>
        /// Writes the bytes to the system temp folder under "tmp" plus a dash-free Guid and ".tmp",
        /// and returns the full path. The fresh Guid means OpenOrCreate always creates a new file,
        /// and the caller is responsible for deleting it.
        /// </summary>
        private string WriteFile(byte[] fileContents)
        {
            var tempFileName = $"tmp{Guid.NewGuid().ToString().Replace("-", "")}.tmp";
            var tempPath = Path.Combine(Path.GetTempPath(), tempFileName);
            using (var fs = new FileStream(tempPath, FileMode.OpenOrCreate))
            {
                fs.Write(fileContents, 0, fileContents.Length);
                fs.Flush();
                fs.Close();
            }

            return tempPath;
        }

        /// <summary>
        /// Builds a stand-alone Radio for the template update. Its working codeplug carries the
        /// template, whose RMFile now points at the temp file. The empty PCRFirmwareCodeplugPair is
        /// replaced in GetSyncDataForUpgrade before the update runs.
        /// </summary>
        private Radio PrepareUpgradeData(MatrixTemplate matrixTemplate, string matrixTemplatFilePath)
        {
            var rmFile = new RMFile
            {
                Url = matrixTemplatFilePath
            };
            matrixTemplate.RMFile = rmFile;
            var workingCodeplug = new MatrixCodeplug
            {
                Template = matrixTemplate,
                PCRFirmwareCodeplugPair = new PCRFirmwareCodeplugPair()
            };
            var radio = new Radio {WorkingCodeplug = workingCodeplug};
            return radio;
        }

        /// <summary>
        /// Reads the whole file at the template's RMFile Url and uploads it through
        /// ServerAccessor.AddFileContent. Any read error becomes FileOperationError. The finally
        /// block deletes the file whether or not the read succeeded, resetting its attributes first
        /// so read-only files can be removed, and ignores delete errors.
        /// </summary>
        private RMFile AddNewTemplateFileContent(MatrixTemplate matrixTemplate)
        {
            byte[] fileContents = null;
            try
            {
                using (var fs = new FileStream(matrixTemplate.RMFile.Url, FileMode.Open, FileAccess.Read))
                {
                    using (BinaryReader binaryReader = new BinaryReader(fs))
                    {
                        fileContents = binaryReader.ReadBytes((int) fs.Length);
                    }
                }
            }
            catch (Exception)
            {
                throw new LegacyCommonException(CommonErrorCode.FileOperationError, Resources.Fail_Open_Archive_File);
            }
            finally
            {
                try
                {
                    File.SetAttributes(matrixTemplate.RMFile.Url, FileAttributes.Normal);
                    File.Delete(matrixTemplate.RMFile.Url);
                }
                catch
                {
                }
            }

            if (fileContents != null)
            {
                return ServerAccessor.AddFileContent(fileContents);
            }

            return null;
        }

        /// <summary>
        /// Throws ArgumentNullException when either argument is null. The steps must run in order:
        /// the temp file feeds PrepareUpgradeData, and PCRUpdateTemplate needs the matched pair
        /// attached to the radio.
        /// </summary>
        public void GetSyncDataForUpgrade(MatrixTemplate matrixTemplate,
            PCRFirmwareCodeplugPairGroup firmware,
            out MatrixTemplate upgradedTemplate)
        {
            if (matrixTemplate == null || firmware == null)
            {
                throw new ArgumentNullException();
            }

            // Saved before the update because matrixTemplate is later reassigned to the template
            // object left on the radio.
            var originalTemplateName = matrixTemplate.TemplateBaseName;

            // step 1: Get template file content and write it into a temp file.
            var fileContents = ServerAccessor.GetFileContent(matrixTemplate.FileUuid.Value);
            var matrixTemplatFilePath = WriteFile(fileContents);

            // step 2: upgraded template and radio.
            var radio = PrepareUpgradeData(matrixTemplate, matrixTemplatFilePath);

            // The pair is chosen by firmware group Uuid, model number and TanapaNo. Only the
            // codeplug package is downloaded, and the first returned path becomes its RMFile Url;
            // the firmware package is fetched as metadata only.
            var pcrFirmwareCodeplugPair = this.ServerAccessor.GetMatchedPCRFirmwareCodeplugPair(
                firmware.Uuid, matrixTemplate.ModelNumber, matrixTemplate.TanapaNo);

            var pcrCPPackage = ServerAccessor.GetPackage(pcrFirmwareCodeplugPair.CodeplugUuid.Value) as PCRCodeplug;
            var pcrFWPackage = ServerAccessor.GetPackage(pcrFirmwareCodeplugPair.FirmwareUuid.Value) as PCRFirmware;

            pcrCPPackage.RMFile.Url =
                this.ServerAccessor.DownloadPCRPackage(new List<Guid> {pcrCPPackage.Uuid})[0];

            pcrFirmwareCodeplugPair.PCRCodeplug = pcrCPPackage;
            pcrFirmwareCodeplugPair.PCRFirmware = pcrFWPackage;

            (radio.WorkingCodeplug as MatrixCodeplug).PCRFirmwareCodeplugPair = pcrFirmwareCodeplugPair;

            // Both the codeplug and firmware packages must be attached before the template update
            // is allowed to run.
            if ((radio.WorkingCodeplug as MatrixCodeplug).PCRFirmwareCodeplugPair.PCRCodeplug == null ||
                (radio.WorkingCodeplug as MatrixCodeplug).PCRFirmwareCodeplugPair.PCRFirmware == null)
            {
                throw new LegacyCommonException(CommonErrorCode.PCROnlyCodeplugWithoutPCRCodeplugOrFirmware);
            }

            ((ITemplateOperation) RadioFeatureOperationFactory.GetInstance()).PCRUpdateTemplate(radio);

            // step 3: clear temp files
            try
            {
                // Removes the temp template file and the downloaded codeplug package; errors are
                // ignored so cleanup never aborts the upgrade.
                File.Delete(matrixTemplatFilePath);
                File.Delete((radio.WorkingCodeplug as MatrixCodeplug).PCRFirmwareCodeplugPair.PCRCodeplug.RMFile.Url);
            }
            catch
            {
            }

            // step 4: the template content after upgrading with/without feature resizing
            matrixTemplate = radio.WorkingCodeplug.Template as MatrixTemplate;
            // The upgraded template's file is uploaded as new content, and its Uuid becomes the
            // template's FileUuid before the import.
            var tempFile = AddNewTemplateFileContent(matrixTemplate);
            matrixTemplate.RMFile = tempFile;
            matrixTemplate.FileUuid = tempFile.Uuid;

            //Make it a new template after upgrade
            matrixTemplate.Name = null;
            matrixTemplate.TemplateBaseName = originalTemplateName;
            matrixTemplate.Uuid = Guid.Empty;
            // The caller receives the object returned by ImportTemplate, not the local one, so
            // later steps use the server-assigned Uuid.
            var newTemplate = this.ServerAccessor.ImportTemplate(matrixTemplate) as MatrixTemplate;
            upgradedTemplate = newTemplate;
        }

        /// <summary>
        /// Rewrites the radio's working codeplug to reference the upgraded template and its
        /// versions first, because RadioCfsChangesInUpgrade reads the codeplug and template from
        /// the radio. The firmware, template and radio are then bundled into the validation set and
        /// sent with the request.
        /// </summary>
        public RadioSummaryDTO UpgradePCRRadioBatch(Guid jobContainerGuid, PCRFirmwareCodeplugPairGroup firmware,
            MatrixRadio radio, MatrixTemplate upgradedTemplate)
        {
            var codeplug = (radio.WorkingCodeplug as MatrixCodeplug) as Codeplug;
            codeplug.TemplateUuid = upgradedTemplate.Uuid;
            codeplug.Template = upgradedTemplate;
            codeplug.FirmwareVersion = upgradedTemplate.FirmwareVersion;
            codeplug.CodeplugVersion = upgradedTemplate.CodeplugVersion;

            var features = RmcExportInterface.GetInstance()
                .RadioCfsChangesInUpgrade(radio, radio.WorkingCodeplug, radio.WorkingCodeplug.Template);
            var validateEntitySet = new ValidateEntitySet();
            validateEntitySet.ValidateEntityList.AppendValidatedField(firmware);
            validateEntitySet.ValidateEntityList.AppendValidatedField(upgradedTemplate);
            validateEntitySet.ValidateEntityList.AppendValidatedField(radio);

            var request = new PCRRadioUpgradeRequest()
            {
                Features = features,
                FWUuid = firmware.Uuid,
                CFS = (radio.WorkingCodeplug as MatrixCodeplug).CFS,
                FirmwareType = upgradedTemplate.FirmwareType == 0x01
                    ? "FWTYPE_ANALOG_AND_DIGITAL"
                    : "FWTYPE_ANALOG",
                RadioUuid = radio.Uuid,
                TemplateUuid = upgradedTemplate.Uuid,
                ValidateSet = validateEntitySet
            };

            return ServerAccessor.UpgradeRadio(jobContainerGuid, request, radio.SerialNumber);
        }

        /// <summary>
        /// Archive files handled by this service use the ".ctb" extension.
        /// </summary>
        public override string GetArchieveFileTypeOfPAC()
        {
            return ".ctb";
        }
    }
}
