/*
 * Implements the license workflows for one radio family: it turns entitled licenses into
 * selectable EID details, registers chosen licenses on a radio, restores earlier features, and
 * recovers features from a capacity response. Submission and restore each have two paths. The
 * template path upgrades the radio's template through GenerateTemplateForSubmission, uploads it
 * once per original-template and CFS pair using the caller's newTemplateDic, and applies it
 * through the server accessor. The batch path skips templates and sends a CFS upgrade through the
 * PCR radio service, adding a firmware/codeplug package when GetFwCpPair finds a feature that
 * needs one. License names pass through PCRConvertLicenceNameToCFS before any feature matching,
 * and failures reach callers as LegacyCommonException with localized text.
 */
using ASK.Interface;
using Pritatro.Common.CustomException;
using Pritatro.Common.LegacyCustomException;
using Pritatro.Common.LogUtility;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using Pritatro.CommonCPS.RadioManagement.SoftwareLicenseAdapter;
using Pritatro.CommonCPS.RadioManagement.UIModels;
using Pritatro.CommonCPS.ResourceRepository;
using PCR.SpecialFeatures;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Pritatro.CommonCPS.Common.CommonUtility;
using TALVINOR.ModelTiering.Special;
using Pritatro.CommonCPS.RadioManagement.Global;

namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    using EntityModel.GenericModel;

    internal class PcrManageRadioLicenseService : ManageRadioLicenseServiceBase
    {
        public const string SUB_PA_SUFFIX = "_SUB_PA";

        /// <summary>
        /// Fixes the PAC identifier handed to the base as PCR; the other collaborators are passed
        /// through unchanged.
        /// </summary>
        public PcrManageRadioLicenseService(IServerAccessor serverAccessor, IPcrValidationService pcrValidationService,
            IRadioLicenseService radioLicenseService) : base(PACIdentifier.PCR, serverAccessor, pcrValidationService, radioLicenseService)
        {

        }

        /// <summary>
        /// Builds the filter only from each detail's FeatureNameTag, so every entry must be a
        /// PCREIDDetail or the lambda throws NullReferenceException. The second argument is null
        /// and the extra-features output is discarded.
        /// </summary>
        public override RadioFeatureFilter PrepareLicenseFilter(List<EIDDetail> selectedEIDDetails)
        {
            var selLicenses = selectedEIDDetails.Select(e => (e as PCREIDDetail).FeatureNameTag).ToList();
            IList<string> extraFeatures;
            var filter = RadioFeatureOperationFactory.GetInstance().GenerateLicenseFilter(selLicenses, null, out extraFeatures);
            return filter;
        }

        /// <summary>
        /// Rewrites Name in place on a NameStyleRadioSoftwareLicense, using its Notice as the
        /// second input; any other license type is left untouched. Callers run this before
        /// ApplyRadioWithFeatures or PCRFilterLicenseList, so matching sees the converted names.
        /// </summary>
        private void PCRConvertLicenceNameToCFS(RadioSoftwareLicense licenseIn)
        {
            var nsLicenseIn = licenseIn as NameStyleRadioSoftwareLicense;
            if (nsLicenseIn != null)
            {
                nsLicenseIn.Name = ConvertLicenseName(nsLicenseIn.Name, nsLicenseIn.Notice);
            }
        }
        /// <summary>
        /// Converts the names, lets the factory filter and summarize the licenses, then builds one
        /// PCREIDDetail per summary with a display name from the resource cache. Each detail
        /// inherits EID data from the input license with the same AID.
        /// </summary>
        public override List<EIDDetail> ConstructEIDDetailList(List<RadioEntitledLicense> licenseList)
        {

            // The conversion mutates the caller's license objects, so the input list stays
            // converted after this method returns.
            foreach (var license in licenseList)
            {
                PCRConvertLicenceNameToCFS(license.License);
            }

            List<PcrRadioEntitledLicenseSummary> rlicenseList = RadioFeatureOperationFactory.GetInstance().PCRFilterLicenseList(licenseList);

            List<PCREIDDetail> detailLicenseList = new List<PCREIDDetail>();
            foreach (var entitledLicense in rlicenseList)
            {
                var featureNotice = ((entitledLicense.EntitledLicense.License as NameStyleRadioSoftwareLicense).Notice);
                var featureName = (entitledLicense.EntitledLicense.License as NameStyleRadioSoftwareLicense).Name;
                var pcrLicense = new PCREIDDetail()
                {                    
                    FeatureCode = entitledLicense.FeatureCode,
                    FeatureDisplayName = CommonBase.Utility.FeatureNameResourceCache.GetPcrLicenseDisplayName(entitledLicense.FeatureCode,
                            featureName, featureNotice),
                    FeatureNameTag = featureName,                    
                    ActivationID = (entitledLicense.EntitledLicense.License as NameStyleRadioSoftwareLicense).AID,
                    FeatureNotice = featureNotice,
                    Region=entitledLicense.Region
                };
                // Takes the first input license whose AID equals the detail's ActivationID; First
                // throws InvalidOperationException if the filtered summaries carry an AID missing
                // from the input.
                CopyEIDInfo(pcrLicense, licenseList.First(e => (e.License as NameStyleRadioSoftwareLicense).AID == pcrLicense.ActivationID));
                detailLicenseList.Add(pcrLicense);
            }

            return detailLicenseList.Select(lic => (EIDDetail)lic).ToList();
        }

        /// <summary>
        /// De-duplicates by name. A new license is created and true returned only when no license
        /// in licenseList already has the detail's FeatureNameTag; otherwise license stays null and
        /// the result is false. Example: tags A, A, B checked against a list that grows after each
        /// true give true, false, true.
        /// </summary>
        public override bool ConstructSoftwareLicense(EIDDetail theEIDDetail,
           IList<RadioSoftwareLicense> licenseList,
           out RadioSoftwareLicense license)
        {
            bool newLicense = false;
            license = null;
            var pcrLicense = theEIDDetail as PCREIDDetail;
            if (licenseList.FirstOrDefault(d => (d as NameStyleRadioSoftwareLicense).Name == pcrLicense.FeatureNameTag) == null)
            {
                license = new NameStyleRadioSoftwareLicense()
                {
                    AID = theEIDDetail.ActivationID,
                    Name = pcrLicense.FeatureNameTag
                };
                newLicense = true;
            }

            return newLicense;
        }
        /// <summary>
        /// Produces the upgraded template bytes and the feature requests used to build them.
        /// Temporary files for the source and upgraded templates exist only for the duration of the
        /// call. When firmware must change, syncData is filled with the chosen package for the
        /// later apply step.
        /// </summary>
        public override List<RadioFeatureRequest> GenerateTemplateForSubmission(Radio radio, string targetFlashcode/*not used*/,
            List<RadioSoftwareLicense> swLicenseList, List<RadioFeatureRequest> requestList,
            out byte[] newTemplateContent, Dictionary<string, object> syncData, ISystemKeyData SelectedSystemID=null)
        {
            // With no request list, requests are derived from the software licenses; RestoreDevice
            // passes its own list and bypasses this.
            if (requestList == null)
            {
                bool hasRemoved;
                bool hasOrdered;
                string warning;
                requestList = ((ITemplateOperation)RadioFeatureOperationFactory.GetInstance()).ApplyRadioWithFeatures(radio, swLicenseList, out hasOrdered,
                    out hasRemoved, out warning);
                // The call is rejected if applying the licenses would remove another feature, or
                // if it yields no request at all.
                if (hasRemoved)
                {
                    throw new LegacyCommonException(CommonErrorCode.ERR_RMC_CANT_CHANGE_OTHER_FEATURE);
                }

                if (requestList == null || !requestList.Any()) // no license required
                {
                    throw new LegacyCommonException(CommonErrorCode.ERR_RMC_CANT_FIND_MATCHED_LICENSE);
                }
            }

            
            string newFileName = null;
            string templatePath = null;
            try
            {
                // The template is loaded lazily and stored back on the working codeplug;
                // SubmitLicenseAssignment and RestoreDevice read it from there as currentTemplate
                // afterwards.
                var template = radio.WorkingCodeplug.Template;
                if (template == null)
                {
                    template = this.ServerAccessor.GetTemplate((Guid)radio.WorkingCodeplug.TemplateUuid, true);
                    radio.WorkingCodeplug.Template = template;
                }
                template.RMFile = this.ServerAccessor.GetFile((Guid)template.FileUuid);
                var fileContent = this.ServerAccessor.GetFileContent((Guid)template.FileUuid);
                // RMFile.Url is pointed at a temporary copy of the stored content before the
                // upgrade call. The finally block deletes that copy, and callers replace RMFile
                // when they upload the result.
                radio.WorkingCodeplug.Template.RMFile.Url = templatePath = WriteFile(fileContent);

                var apxRadio = radio as MatrixRadio;
                
                var newTemplate = ((ITemplateOperation)RadioFeatureOperationFactory.GetInstance()).UpgradeTemplateByFeatures(
                    radio.WorkingCodeplug.Template, ((MatrixCodeplug)radio.WorkingCodeplug).CFS,
                    requestList, out var canUpgrade);
                // Packages are looked up for the upgraded template's codeplug and firmware
                // versions plus the radio's model, TanapaNo and region, so the radio must be a
                // MatrixRadio here.
                var availDowngradlePackageList = this.ServerAccessor.FindPCRUpgradePackagesForVersion(
                    newTemplate.CodeplugVersion, newTemplate.FirmwareVersion,
                    radio.ModelNumber, apxRadio.TanapaNo, (int)apxRadio.RegionName);
                newTemplate = this.UpgradeFeaturesForPcrRadio(radio, newTemplate, canUpgrade,
                    availDowngradlePackageList, syncData);
                newFileName = newTemplate.RMFile.Url;
                // The upgraded template's bytes are read into memory before the finally block
                // deletes its file.
                newTemplateContent = File.ReadAllBytes(newTemplate.RMFile.Url);
                return requestList;
            }
            finally
            {
                // Both paths are deleted whether the upgrade succeeds or throws. TryDeleteFile
                // skips null, so a failure before a path is assigned deletes nothing.
                TryDeleteFile(templatePath);
                TryDeleteFile(newFileName);
            }
        }

        /// <summary>
        /// Template-based registration. It picks the usable details and builds the upgraded
        /// template. It then registers the licenses to get a capacity package, uploads or reuses
        /// the template, and applies it to the radio. The order matters: template generation runs
        /// before registration, so a template failure consumes no licenses.
        /// </summary>
        public override CFSUpdateResult SubmitLicenseAssignment(List<EIDDetail> EIDDetailList, RadioBase device,
            Dictionary<Guid, Dictionary<string, Guid>> newTemplateDic, Guid JobContainerGuid,
            ISystemKeyData SelectedSystemID)
        {
            var emRadio = CheckRadio(device.ID.Value, device);
            var syncData = new Dictionary<string, object>();
            List<RadioFeatureRequest> swLicenseRequestList = null;
            byte[] templateContent = null;
            var radioLicenseList = new List<RadioSoftwareLicense>();
            var detailLicenseList = new List<EIDDetail>();
            // A detail is submitted only if AvailableCount is positive and its tag is not already
            // in radioLicenseList; detailLicenseList records exactly those details for the later
            // count decrement.
            for (int i = 0; i < EIDDetailList.Count; i++)
            {
                var license = EIDDetailList[i];
                RadioSoftwareLicense radioSoftwareLicense;
                if (license.AvailableCount > 0 && this.ConstructSoftwareLicense(license, radioLicenseList, out radioSoftwareLicense))
                {
                    detailLicenseList.Add(license);
                    radioLicenseList.Add(radioSoftwareLicense);
                }
            }

            // A CommonException passes through unchanged; any other failure becomes a
            // template-generation error naming the radio's serial number.
            try
            {
                swLicenseRequestList = this.GenerateTemplateForSubmission(emRadio, string.Empty, radioLicenseList,
                    swLicenseRequestList, out templateContent, syncData,null);
            }
            catch (CommonException)
            {
                throw;
            }
            catch
            {
                throw new LegacyCommonException(string.Format(CultureInfo.CurrentCulture, Resources.Licenses_Submit_Err_Generate_Template, emRadio.SerialNumber));
            }

            byte[] capacityPackage = null;
            try
            {
                // AvailableCount is decremented only after RegisterLicense returns, so a failed
                // registration leaves every count as it was.
                capacityPackage = RegisterLicense(emRadio.DeviceID, radioLicenseList);
                foreach (var pdLicense in detailLicenseList)
                {
                    pdLicense.AvailableCount--;
                }
            }
            catch (CommonException e)
            {
                string exceptionString = null;
                // An already-registered error gets a message with the serial number; any other
                // CommonException is translated from its ErrorId through the resource wrapper.
                if (e.ErrorCode == (int)CommonErrorCode.ERR_RMC_LICENSE_ERROR_ALREADY_REGISTERED)
                {
                    exceptionString = string.Format(CultureInfo.CurrentCulture, Resources.RMC_License_Error_Already_Registered, emRadio.SerialNumber);
                }
                else
                {
                    exceptionString = Pritatro.CommonCPS.Common.CommonUtility.ResourcesWrapper.GetResourceValue(e.ErrorId, null);
                }
                throw new LegacyCommonException(exceptionString);
            }
            // Only CommonException is remapped to the update-template error below; other exception
            // types propagate as thrown.
            try
            {
                var codeplug = emRadio.WorkingCodeplug;
                var currentTemplate = codeplug.Template;
                var newTemplateUuid = Guid.Empty;
                string flashcode = string.Empty;
                flashcode = (codeplug as MatrixCodeplug).CFS;
                // newTemplateDic is owned by the caller and maps original template uuid to CFS to
                // uploaded template uuid. Radios that share both values reuse one upload: a second
                // radio with template T and CFS C finds the uuid stored for the first and skips
                // AddFileContent.
                if (newTemplateDic.ContainsKey((Guid)codeplug.TemplateUuid))
                {
                    if (newTemplateDic[(Guid)codeplug.TemplateUuid].ContainsKey(flashcode))
                    {
                        newTemplateUuid = newTemplateDic[(Guid)codeplug.TemplateUuid][flashcode];
                    }
                }
                // On a cache miss, the generated bytes become a new file and the template is saved
                // under a default save-as name. The new uuid is then recorded for later calls.
                if (newTemplateUuid == Guid.Empty)
                {
                    var newFile = this.ServerAccessor.AddFileContent(templateContent);
                    currentTemplate.FileUuid = newFile.Uuid;
                    currentTemplate.RMFile = newFile;
                    currentTemplate.Name = global::CommonUtility.NameUtility.GetDefaultSaveAsName(currentTemplate.Name,
                        true);
                    newTemplateUuid = this.ServerAccessor.SaveNewTemplateForUpgrade(currentTemplate);
                    if (!newTemplateDic.ContainsKey((Guid)codeplug.TemplateUuid))
                    {
                        newTemplateDic.Add((Guid)codeplug.TemplateUuid, new Dictionary<string, Guid>());
                    }
                    newTemplateDic[(Guid)codeplug.TemplateUuid].Add(flashcode, newTemplateUuid);
                }

                // Each request becomes a RadioFeature carrying the request's status as an int.
                var radioFeatures = new List<RadioFeature>();
                foreach (var request in swLicenseRequestList)
                {
                    var radioFeature = new RadioFeature()
                    {
                        FeatureName = request.FeatureName,
                        LicenseName = request.LicenseName,
                        CurrentStatus = (int)request.Status
                    };
                    radioFeatures.Add(radioFeature);
                }
                var validateCollection = CreateValidateSetForRestoreAndRegisterCFS(emRadio);
                var result = this.ServerAccessor.ApplyUpdatedTemplateToRadio(emRadio.Uuid, newTemplateUuid, radioFeatures,
                    capacityPackage, JobContainerGuid, validateCollection, syncData);
                return result;
            }
            catch (CommonException)
            {
                throw new LegacyCommonException(string.Format(CultureInfo.CurrentCulture, Resources.Licenses_Submit_Err_Update_Template, emRadio.SerialNumber));
            }
        }

        /// <summary>
        /// Batch registration without templates. It checks the radio's configuration, decides on a
        /// firmware/codeplug package, and registers the licenses. It then marks the features
        /// SELECTED and sends a CFS upgrade job through the PCR radio service with the capacity
        /// package.
        /// </summary>
        public override CFSUpdateResult SubmitLicenseAssignment(List<EIDDetail> EIDDetailList, RadioBase device,
            Guid JobContainerGuid, ISystemKeyData SelectedSystemID)
        {
            var emRadio = CheckRadio(device.ID.Value, device);
            CheckRadioHaveConfiguraion(emRadio);
            var pair = new KeyValuePair<Radio, Codeplug>(emRadio, emRadio.WorkingCodeplug);
            PCRFirmwareCodeplugPair fwPair;
            // fwPair is set only when some detail needs a firmware check; otherwise it stays null
            // and is still passed to the upgrade calls.
            CommonErrorCode code = GetFwCpPair(pair, EIDDetailList, out fwPair);
            if (code != CommonErrorCode.NO_ERROR)
            {
                throw new LegacyCommonException(code);
            }
            byte[] capacityPackage = null;
            try
            {
                // Registration happens before any request or job is built, so a registration error
                // aborts with nothing sent to the radio service.
                capacityPackage = RegisterLicense(EIDDetailList, emRadio.DeviceID, true);
            }
            catch (CommonException e)
            {
                string exceptionString = null;
                if (e.ErrorCode == (int)CommonErrorCode.ERR_RMC_LICENSE_ERROR_ALREADY_REGISTERED)
                {
                    exceptionString = string.Format(CultureInfo.CurrentCulture, Resources.RMC_License_Error_Already_Registered, emRadio.DeviceID);
                }
                else
                {
                    exceptionString = Pritatro.CommonCPS.Common.CommonUtility.ResourcesWrapper.GetResourceValue(e.ErrorId, null);
                }
                throw new LegacyCommonException(exceptionString);
            }

            // Every detail becomes a SELECTED request keyed by its FeatureCode, with its tag as
            // license name and its notice kept.
            List<RadioFeatureRequest> radioFeatures = EIDDetailList.Select(license => license as PCREIDDetail).Select(license =>
                new RadioFeatureRequest(license.FeatureCode,
                        FeatureStatus.SELECTED, license.FeatureNameTag, null, license.FeatureNotice)).ToList();

            // Visible is overwritten only when GetFeatureVisibleForRegister returns a value; null
            // keeps the request's existing setting.
            foreach (var f in radioFeatures)
            {
                var isVisible = this.GetFeatureVisibleForRegister(f.FeatureName);
                if (isVisible.HasValue)
                {
                    f.Visible = (bool)isVisible;
                }
            }

            RadioFeatureRequestProcessor processor = new RadioFeatureRequestProcessor(emRadio,
                RadioFeatureRequestProcessor.Operation.Register);
            processor.Process(radioFeatures);

            // The upgrade configuration is computed from the feature codes of all details together
            // with the firmware pair found above.
            var pcrUpgradeConfiguration = PCRSpecialFeatures.Instance.CfsUpgradeRadio(pair, EIDDetailList.Select(option => (option as PCREIDDetail).FeatureCode).ToList(), fwPair);

            var serviceContainer = (ServiceContainer.Instance.RadioService as IPcrRadioService);
            var result = serviceContainer.CfsUpgradePcrRadioBatch(JobContainerGuid,
                fwPair, emRadio as MatrixRadio, pcrUpgradeConfiguration, radioFeatures, capacityPackage);
            return result;
        }

        /// <summary>
        /// Template-based restore. The selected licenses are turned directly into SELECTED
        /// requests, a template is generated from them, and it is applied with no capacity package.
        /// Error handling mirrors SubmitLicenseAssignment, with a restore-specific message.
        /// </summary>
        public override CFSUpdateResult RestoreDevice(List<RadioLicenseBase> selectedList, Dictionary<Guid, Dictionary<string, Guid>> newTemplateDic, Guid JobContainerGuid,
            ISystemKeyData SelectedSystemID = null)
        {
            // An empty selection returns null rather than a result object.
            if (!selectedList.Any())
            {
                return null;
            }
            // The radio is resolved from the first entry only; every entry is treated as belonging
            // to that device.
            var emRadio = this.CheckRadio((Guid)selectedList[0].DeviceUuid, null);

            var syncData = new Dictionary<string, object>();
            List<RadioFeatureRequest> swLicenseRequestList = selectedList.Select(license => new RadioFeatureRequest(
                license.RawData.FeatureName, Pritatro.CommonCPS.Server.CommonDBConstants.FeatureStatus.SELECTED,
               null, null, license.RawData.FeatureNotice)).ToList();

            
            byte[] templateContent = null;
            try
            {
                // Passing null licenses with a ready request list skips the ApplyRadioWithFeatures
                // branch inside GenerateTemplateForSubmission.
                swLicenseRequestList = this.GenerateTemplateForSubmission(emRadio, string.Empty, null, swLicenseRequestList, out templateContent, syncData, null);
            }
            catch (CommonException)
            {
                throw;
            }
            catch
            {
                throw new LegacyCommonException(string.Format(CultureInfo.CurrentCulture, Resources.Licenses_Submit_Err_Generate_Template, emRadio.SerialNumber));
            }
            
            try
            {
                // generate CPS DB changes to be written to radio
                var codeplug = emRadio.WorkingCodeplug;
                var currentTemplate = codeplug.Template;
                var newTemplateUuid = Guid.Empty;
                string flashcode = string.Empty;
                // The cache key depends on the runtime PAC. PSR decodes AstroPurchasedFlashCode as
                // UTF-16 through Encoding.Unicode, PCR uses the CFS string, and any other
                // identifier keeps the empty string as the key.
                if (PACIdentifier.PSR == RuntimeInfo.PACIdentifier)
                {
                    flashcode = Encoding.Unicode.GetString((codeplug as APXCodeplug).AstroPurchasedFlashCode);
                }
                else if (PACIdentifier.PCR == RuntimeInfo.PACIdentifier)
                {
                    flashcode = (codeplug as MatrixCodeplug).CFS;
                }
                if (newTemplateDic.ContainsKey((Guid)codeplug.TemplateUuid))
                {
                    if (newTemplateDic[(Guid)codeplug.TemplateUuid].ContainsKey(flashcode))
                    {
                        newTemplateUuid = newTemplateDic[(Guid)codeplug.TemplateUuid][flashcode];
                    }
                }
                if (newTemplateUuid == Guid.Empty)
                {
                    var newFile = this.ServerAccessor.AddFileContent(templateContent);
                    currentTemplate.FileUuid = newFile.Uuid;
                    currentTemplate.RMFile = newFile;
                    currentTemplate.Name = global::CommonUtility.NameUtility.GetDefaultSaveAsName(currentTemplate.Name,
                        true);
                    newTemplateUuid = this.ServerAccessor.SaveNewTemplateForUpgrade(currentTemplate);
                    if (!newTemplateDic.ContainsKey((Guid)codeplug.TemplateUuid))
                    {
                        newTemplateDic.Add((Guid)codeplug.TemplateUuid, new Dictionary<string, Guid>());
                    }
                    newTemplateDic[(Guid)codeplug.TemplateUuid].Add(flashcode, newTemplateUuid);
                }

                var radioFeatures = new List<RadioFeature>();
                foreach (var request in swLicenseRequestList)
                {
                    var radioFeature = new RadioFeature()
                    {
                        FeatureName = request.FeatureName,
                        LicenseName = request.LicenseName,
                        CurrentStatus = (int)request.Status
                    };
                    radioFeatures.Add(radioFeature);
                }
                var validateCollection = CreateValidateSetForRestoreAndRegisterCFS(emRadio);
                // Restore sends null where registration sends a capacity package.
                var result = this.ServerAccessor.ApplyUpdatedTemplateToRadio(emRadio.Uuid,
                    newTemplateUuid, radioFeatures, null, JobContainerGuid, validateCollection, syncData);
                return result;
            }
            catch (CommonException)
            {
                throw new LegacyCommonException(string.Format(CultureInfo.CurrentCulture,
                    Resources.RMC_RestoreDevices_Error, emRadio.SerialNumber));
            }
        }

        /// <summary>
        /// Batch restore. For some devices the selection is widened with features already
        /// operating. It then checks names and dependencies, finds a firmware pair, and sends a CFS
        /// upgrade job with SELECTED requests and no capacity package.
        /// </summary>
        public override CFSUpdateResult RestoreDevice(List<RadioLicenseBase> selectedList, Guid jobContainerGuid,
            ISystemKeyData SelectedSystemID)
        {
            if (!selectedList.Any())
            {
                return null;
            }
            var emRadio = this.CheckRadio((Guid)selectedList[0].DeviceUuid, null);
            CheckRadioHaveConfiguraion(emRadio);
            // May append entries to selectedList in place, so every following step, including the
            // dependency check, also covers the added features.
            UpdateSelectedFeaturesForMackenzieOrCllCapableRadio(emRadio as MatrixRadio, selectedList);
            var featuresForSelectedState = selectedList.Select(ls => ls.RawData.LicenseName).ToList();

            // Any entry with a null or empty LicenseName stops the restore before dependencies are
            // evaluated.
            foreach (var feature in featuresForSelectedState)
            {
                if (String.IsNullOrEmpty(feature))
                {
                    throw new LegacyCommonException(CommonErrorCode.ERR_PCR_FEATURE_NAME_NULL);
                }
            }

            // Precondition features already on the radio are accepted when their WorkingStatus
            // shares at least one bit with this combined set.
            var futureState = FeatureStatus.SELECTED | FeatureStatus.ACTIVE | FeatureStatus.MANDATORY | FeatureStatus.INACTIVE;
            if (!CheckDependencyFeatureForPCRRadio(featuresForSelectedState, emRadio as MatrixRadio, futureState))
            {
                throw new LegacyCommonException(CommonErrorCode.ERR_RMC_CANT_GET_ALL_PRECONDITION_FEATURES);
            }

            var pair = new KeyValuePair<Radio, Codeplug>(emRadio, emRadio.WorkingCodeplug);
            CommonErrorCode code = GetFwCpPair(pair, selectedList, out var fwPair);
            if (code != CommonErrorCode.NO_ERROR)
            {
                throw new LegacyCommonException(code);
            }

            // The upgrade configuration here uses RawData.FeatureName values, which play the role
            // the feature codes play in batch registration.
            var pcrUpgradeConfiguration =PCRSpecialFeatures.Instance.CfsUpgradeRadio(pair, selectedList.Select(option => option.RawData.FeatureName).ToList(), fwPair);

            var radioFeatures = selectedList.Select(license => new RadioFeatureRequest(
                license.RawData.FeatureName, Pritatro.CommonCPS.Server.CommonDBConstants.FeatureStatus.SELECTED,
                null, null, license.RawData.FeatureNotice)).ToList();

            RadioFeatureRequestProcessor processor = new RadioFeatureRequestProcessor(emRadio, RadioFeatureRequestProcessor.Operation.Restore);
            processor.Process(radioFeatures);
            return ((ServiceContainer.Instance.RadioService as IPcrRadioService).CfsUpgradePcrRadioBatch(jobContainerGuid,
                fwPair, emRadio as MatrixRadio, pcrUpgradeConfiguration, radioFeatures, null));
        }

        /// <summary>
        /// For a ProductFamily 8192 or CLL-capable radio, adds every operating, unmodified
        /// registered feature the selection lacks, so the restore keeps it. Any other radio, or a
        /// null argument, leaves the list unchanged.
        /// </summary>
        private void UpdateSelectedFeaturesForMackenzieOrCllCapableRadio(MatrixRadio matrixRadio, List<RadioLicenseBase> selectedFeatures)
        {
            if (matrixRadio == null || selectedFeatures == null)
            {
                return;
            }

            if (!IsMackenzieOrCllCapableDevice(matrixRadio))
            {
                return;
            }

            List<RadioLicenseBase> uiFeaturesToBeAdded = new List<RadioLicenseBase>();
            // Candidates are features whose DisplayStatus is OPERATING and whose Modified flag is
            // false; extra SMA-range entries are then pruned.
            var registeredFeaturesToBeAdded = matrixRadio.RadioFeatures.Where(f => f.DisplayStatus == (int)FeatureStatus.OPERATING && f.Modified == false).ToList();
            RemoveObsoleteSmaFeatures(registeredFeaturesToBeAdded);

            foreach (var feature in registeredFeaturesToBeAdded)
            {
                // Presence is judged by comparing RawData.FeatureName with the registered
                // FeatureName; matching entries are not added twice.
                if (!selectedFeatures.Any(f => f.RawData.FeatureName == feature.FeatureName))
                {
                    // A registered feature becomes a summary and then a UI license through the
                    // license service, so it looks like a user selection.
                    var radioFeatureSummary = Populate2RadioFeatureSummary(matrixRadio, feature);
                    RadioLicenseBase uiFeatureToBeAdded = ServiceContainer.Instance.RadioLicenseService.ConvertLicenseSummaryToLicense(radioFeatureSummary);
                    uiFeaturesToBeAdded.Add(uiFeatureToBeAdded);
                }
            }
            selectedFeatures.AddRange(uiFeaturesToBeAdded);
        }

        /// <summary>
        /// Keeps only the highest-numbered feature in the SMA range and removes the rest from the
        /// list in place.
        /// </summary>
        private void RemoveObsoleteSmaFeatures(List<RadioFeature> registeredFeatures)
        {
            var smaFeaturesToBeRemoved = registeredFeatures
                .Where(f => IsSmaFeature(f.FeatureName))
                .Select(f => f.FeatureName)
                .OrderByDescending(f => f)
                .ToList();

            // Example: names 1005, 1020 and 1010 sort to 1020, 1010, 1005. Removing index 0 keeps
            // 1020 off the removal list, so 1010 and 1005 are deleted. With zero or one SMA
            // feature nothing changes.
            if (smaFeaturesToBeRemoved?.Count > 1)
            {
                smaFeaturesToBeRemoved.RemoveAt(0);
                registeredFeatures.RemoveAll(item => smaFeaturesToBeRemoved.Contains(item.FeatureName));

            }
        }

        /// <summary>
        /// Inclusive range: 1000 and 1080 count, 999 and 1081 do not.
        /// </summary>
        private bool IsSmaFeature(int featureName)
        {
            return (((featureName >= 1000) && (featureName <= 1080)));
        }

        /// <summary>
        /// Copies a registered feature and its radio's identity into a summary; the alias comes
        /// from the working codeplug and is null when there is none.
        /// </summary>
        private static RadioFeatureSummary Populate2RadioFeatureSummary(MatrixRadio radio, RadioFeature ls)
        {
            var radioLicenseSummary = new RadioFeatureSummary();
            radioLicenseSummary.RadioFeatureUuid = ls.Uuid;
            radioLicenseSummary.DeviceUuid = ls.RadioUuid;
            radioLicenseSummary.FeatureName = ls.FeatureName;
            radioLicenseSummary.FeatureStatus = ls.DisplayStatus;
            radioLicenseSummary.DeviceUuid = radio.Uuid;
            radioLicenseSummary.ModelNumber = radio.ModelNumber;
            radioLicenseSummary.SerialNumber = radio.SerialNumber;
            radioLicenseSummary.LicenseName = ls.LicenseName;
            radioLicenseSummary.IsVisible = ls.IsVisible;
            radioLicenseSummary.RadioAlias = radio.WorkingCodeplug?.RadioAlias;
            radioLicenseSummary.RegionName = radio.RegionName;
            radioLicenseSummary.FeatureNotice = ls.FeatureNotice;
            return radioLicenseSummary;
        }

        /// <summary>
        /// Returns false if any name maps to no feature detail, if a detail's SupportedModelType
        /// bits miss the radio's CfsModelType, or if a detail is tied to another region. The last
        /// step judges preconditions against the selection and the radio's current features.
        /// </summary>
        public bool CheckDependencyFeatureForPCRRadio(IList<string> selectedLicenseNames, MatrixRadio pcrRadio, FeatureStatus matchedStatus)
        {
            var selectedLicenses = selectedLicenseNames.Select(x => PCRSpecialFeatures.Instance.GetPcrFeatureDetail(x)).ToList();

            //One of Feature code is not in the list
            if (selectedLicenses.Any(x => x == null))
            {
                return false;
            }

            //Selected license is not valid for this radio 
            if (selectedLicenses.Any(x => ((int)x.SupportedModelType & pcrRadio.CfsModelType) == 0))
            {
                return false;
            }

            //Selected license is not valid for this regions
            if (selectedLicenses.Any(x => x.Region != null && x.Region != pcrRadio.RegionName))
            {
                return false;
            }

            //Remained license could not be met preconditions
            if (!selectedLicenses.Any(x => ValidatePreconditionFeatures(x, selectedLicenses, ((Pritatro.CommonCPS.Server.EntityModel.Radio)pcrRadio).RadioFeatures, matchedStatus)))
            {
                return false;
            }
            return true;

        }

        /// <summary>
        /// Converts each license name, logs and rethrows any conversion failure, then computes the
        /// requests the licenses would produce. It always returns true; the outcome reaches the
        /// caller through warning.
        /// </summary>
        public override bool CheckFeatureCompatibilityForRecover(Radio radio, List<RadioSoftwareLicense> softwareLicenseList, out string warning)
        {

            foreach (var license in softwareLicenseList)
            {
                try
                {
                    // warning is reset for each license so it is assigned even if conversion
                    // throws, which the out parameter requires.
                    warning = string.Empty;
                    PCRConvertLicenceNameToCFS(license);
                }
                catch (Exception e)
                {
                    string message = string.Empty;
                    CommonException cEx = e as CommonException;
                    if (cEx != null)
                    {
                        string exceptionHandlerErrorMessage = string.Empty;
                        // The exception text is appended only when it differs from the ErrorId, so
                        // an id is not logged twice.
                        if (!cEx.Message.Equals(cEx.ErrorId))
                        {
                            exceptionHandlerErrorMessage = "Exception Message: " + cEx.Message + " ";
                        }

                        message = "Error ID: " + (uint)cEx.ErrorCode + " Code: " + cEx.ErrorCode + " " + Pritatro.CommonCPS.Common.CommonUtility.ResourcesWrapper.GetResourceValue(cEx.ErrorId, null) + " " + exceptionHandlerErrorMessage;
                    }
                    else
                    {
                        message = e.Message;
                    }
                    message = message + " " + string.Format("Radio Serial Number: {0}", radio.SerialNumber);
                    LogManager.GetLogger(LoggerName.RMCLoggerName).Error(e, "CheckFeatureCompatibilityForRecover", message);
                    // A bare throw rethrows the original exception with its stack after the log
                    // entry is written.
                    throw;
                }
            }

            var radioLicenseRequestList = RadioFeatureOperationFactory.GetInstance().ApplyRadioWithFeatures(radio, softwareLicenseList, out var hasOrder, out var hasRemove, out warning);
            if (radioLicenseRequestList == null || !radioLicenseRequestList.Any())
            {
                // If no request results and the apply step gave no warning, a fixed no-changes
                // message is returned instead.
                if (string.IsNullOrEmpty(warning))
                {
                    warning = Resources.RMC_NO_Changed_Features;
                }
            }

            return true;
        }

        /// <summary>
        /// Converts license names, computes the feature requests and, if there are any, marks
        /// visibility and processes them as a recovery. It then sends them to the server with the
        /// capacity response. Returns null when no request results.
        /// </summary>
        public override CFSUpdateResult DoRecover(Radio radio, List<RadioSoftwareLicense> radioSoftwareLicense, byte[] capacityResponse)
        {
            CFSUpdateResult result = null;

            foreach (var license in radioSoftwareLicense)
            {
                PCRConvertLicenceNameToCFS(license);
            }
           
            var radioLicenseRequestList = RadioFeatureOperationFactory.GetInstance().ApplyRadioWithFeatures(radio, radioSoftwareLicense, out var hasOrder, out var hasRemove, out var warning);
            // Diagnostics are written at Error level, so they appear even when lower levels are
            // filtered out.
            LogManager.GetLogger(LoggerName.RMCLoggerName).Error("DoRecover", FormattableString.Invariant($"{nameof(DoRecover)}: radioLicenseRequestList null is {radioLicenseRequestList==null}"));
            if (radioLicenseRequestList != null && radioLicenseRequestList.Any())
            {   
                LogManager.GetLogger(LoggerName.RMCLoggerName).Error("DoRecover", FormattableString.Invariant($"{nameof(DoRecover)}: radioLicenseRequestList count - {radioLicenseRequestList.Count}"));
                foreach (var request in radioLicenseRequestList)
                {
                    var isVisible = this.GetFeatureVisibleForRegister(request.FeatureName);
                    if (isVisible.HasValue)
                    {
                        request.Visible = (bool)isVisible;
                    }
                }
                RadioFeatureRequestProcessor processor = new RadioFeatureRequestProcessor(radio,
                            RadioFeatureRequestProcessor.Operation.Recover);
                processor.Process(radioLicenseRequestList);
                // Unlike registration, recovery goes straight to RecoverRadioFeatures, with no
                // template or batch job.
                result = this.ServerAccessor.RecoverRadioFeatures(radio.Uuid, radioLicenseRequestList, null, capacityResponse);

                if (result == null || result.RadioFeatureObjs == null)
                {
                    LogManager.GetLogger(LoggerName.RMCLoggerName).Error($"{nameof(DoRecover)}: updated or RadioFeatureObjs is null");
                }
                else if(result.RadioFeatureObjs.UpdatedList==null)
                {
                    LogManager.GetLogger(LoggerName.RMCLoggerName).Error($"{nameof(DoRecover)}: updated.RadioFeatureObjs.UpdatedList is null");
                }
                else
                {
                    LogManager.GetLogger(LoggerName.RMCLoggerName).Error("DoRecover", FormattableString.Invariant($"{nameof(DoRecover)}: updated.RadioFeatureObjs.UpdatedList count - {result.RadioFeatureObjs.UpdatedList.Count}"));
                }
            }

            return result;
        }

        #region private used methods

        /// <summary>
        /// Scans the details in order and stops at the first one that needs a firmware check,
        /// returning CheckFWpackage's code and package. If none needs it, or the list is empty, the
        /// result is NO_ERROR with pair null. Every entry must be a PCREIDDetail or the foreach
        /// cast throws.
        /// </summary>
        protected CommonErrorCode GetFwCpPair(KeyValuePair<Radio, Codeplug> emRadio, List<EIDDetail> EIDDetailList,
            out PCRFirmwareCodeplugPair pair)
        {
            CommonErrorCode resultCode = CommonErrorCode.NO_ERROR;
            pair = null;
            foreach (PCREIDDetail pDetail in EIDDetailList)
            {
                // A check is needed for code 0 on an FWTYPE_ANALOG firmware. It is also needed for
                // code 8 or 41 on ProductFamily 32 when FirmwareDTPEnable is not WITHFWDTP.
                // Example: code 8, family 32 and WITHFWDTP is skipped.
                if ((pDetail.FeatureCode != 0 || !((MatrixCodeplug)emRadio.Value).FirmwareType.Equals("FWTYPE_ANALOG")) &&
                    (pDetail.FeatureCode != 8 || emRadio.Key.ProductFamily != 32 ||
                    ((MatrixCodeplug)emRadio.Value).FirmwareDTPEnable.Equals("WITHFWDTP")) &&
                    ((pDetail.FeatureCode != 41) || (emRadio.Key.ProductFamily != 32) ||
                    ((MatrixCodeplug)emRadio.Value).FirmwareDTPEnable.Equals("WITHFWDTP")))
                {
                    continue; // we need to skip FW upgrade
                }
                else
                {
                    resultCode = CheckFWpackage(emRadio.Key, out pair);
                    break; // no need to check further
                }
            }
            return resultCode;
        }

        /// <summary>
        /// Same scan for restore entries, keyed by RawData.FeatureName. Name 0 on FWTYPE_ANALOG
        /// firmware, or name 8 on ProductFamily 32, triggers the check. FirmwareDTPEnable is not
        /// consulted here.
        /// </summary>
        protected CommonErrorCode GetFwCpPair(KeyValuePair<Radio, Codeplug> emRadio, List<RadioLicenseBase> licenseList, out PCRFirmwareCodeplugPair pair)
        {
            CommonErrorCode resultCode = CommonErrorCode.NO_ERROR;
            pair = null;
            foreach (var license in licenseList)
            {
                if (((license.RawData.FeatureName != 0) || !((MatrixCodeplug)emRadio.Value).FirmwareType.Equals("FWTYPE_ANALOG")) && ((license.RawData.FeatureName != 8) || (emRadio.Key.ProductFamily != 32)))
                {
                    continue; // we need to skip FW upgrade
                }
                else
                {
                    resultCode = CheckFWpackage(emRadio.Key, out pair);
                    break; // no need to check further
                }
            }
            return resultCode;
        }

        /// <summary>
        /// Acts only when the template upgrade reported that firmware must change. It returns the
        /// template unchanged, picks a package, and records it in syncData for
        /// ApplyUpdatedTemplateToRadio.
        /// </summary>
        private Template UpgradeFeaturesForPcrRadio(Radio radio, Template newTemplate, bool needUpgradeFirmware,
            List<PCRFirmwareCodeplugPair> upgradePackages, Dictionary<string, object> syncData)
        {
            if (needUpgradeFirmware)
            {
                var changeIndicator = radio.WorkingCodeplug.ChangeIndicator;
                // Example: ChangeIndicator 3 gives 3 & 2 = 2, so no package is chosen;
                // ChangeIndicator 1 gives 0 and the checks continue.
                if (changeIndicator.HasValue && (changeIndicator.Value & 2) != 0)
                {
                    return newTemplate;
                }

                // The current codeplug's UpgradeAbility must be exactly true; null or false
                // throws.
                if (((MatrixCodeplug)radio.CurrentCodeplug).UpgradeAbility != true)
                {
                    throw new LegacyCommonException(CommonErrorCode.ERR_RMC_FW_UPGRADE_NOT_SUPPORTED);
                }

                PCRFirmwareCodeplugPair package = null;
                // A package whose firmware version matches the upgraded template, compared
                // case-insensitively, is preferred; otherwise the first package returned is used.
                if (!upgradePackages.Any())
                {
                    throw new LegacyCommonException(CommonErrorCode.ERR_RMC_CAN_NOT_FIND_UPGRADE_PACKAGE);
                }
                else
                {
                    package = upgradePackages.FirstOrDefault(x => string.Equals(x.PCRFirmware.PackageVersion, newTemplate.FirmwareVersion, StringComparison.OrdinalIgnoreCase));
                    if (package == null)
                    {
                        package = upgradePackages[0];
                    }
                }

                // Dictionary.Add throws on an existing key, so syncData must not already hold
                // these keys; each caller creates a fresh dictionary per call.
                syncData.Add("PCRFirmwareCodeplugPair", package);
                syncData.Add("FirmwareCodeplugPairUuid", package.Uuid);
                syncData.Add("FirmwareVersion", package.PCRFirmware.PackageVersion);
                syncData.Add("CodeplugVersion", package.PCRCodeplug.PackageVersion);
            }
            return newTemplate;
        }


        /// <summary>
        /// Writes the bytes to a uniquely named file in the temp directory and returns its full
        /// path. The name is tmp, then a GUID without hyphens, then .tmp.
        /// </summary>
        private string WriteFile(byte[] fileContents)
        {
            var token = "tmp" + Guid.NewGuid().ToString().Replace("-", "") + ".tmp";
            var fileName = Path.Combine(Path.GetTempPath(), token);
            using (FileStream xmlFile = new FileStream(fileName,
                FileMode.OpenOrCreate))
            {
                xmlFile.Write(fileContents, 0, fileContents.Length);
                xmlFile.Flush();
                xmlFile.Close();
            }
            return fileName;
        }

        /// <summary>
        /// Deletes a file if a path is given and swallows any failure, so cleanup in a finally
        /// block cannot replace an earlier exception.
        /// </summary>
        private void TryDeleteFile(string path)
        {
            if (!string.IsNullOrEmpty(path))
            {
                try
                {
                    File.Delete(path);
                }
                catch
                {
                    //do nothing
                }
            }
        }

        /// <summary>
        /// Checks each precondition code of one license. Codes also in the selection pass.
        /// Otherwise the radio must hold a feature with that name whose DisplayStatus is not
        /// OPERATING and whose WorkingStatus shares a bit with matchedStatus. The first unmet
        /// precondition returns false.
        /// </summary>
        private bool ValidatePreconditionFeatures(PcrFeatureDetail validateLicense,
            List<PcrFeatureDetail> selectedLicenses, List<RadioFeature> radioFeatures, FeatureStatus matchedStatus)
        {
            foreach (var precondition in validateLicense.PreconditionFeatures)
            {
                if (!selectedLicenses.Any(x => x.FeatureCode == precondition))
                {
                    var feature = radioFeatures.FirstOrDefault(x => x.FeatureName == (int)precondition);
                    if (feature == null)
                        return false;
                    else if (feature.DisplayStatus == (int)FeatureStatus.OPERATING)
                        return false;
                    //Radio had the precondition feature but not matched state
                    else if (((int)matchedStatus & feature.WorkingStatus) == 0)
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Code-returning counterpart of UpgradeFeaturesForPcrRadio for the batch paths. It looks
        /// up packages for the working codeplug's own versions and prefers one whose codeplug
        /// version matches. If bit 2 of ChangeIndicator is set, it returns NO_ERROR with package
        /// null.
        /// </summary>
        private CommonErrorCode CheckFWpackage(Radio radio, out PCRFirmwareCodeplugPair package)
        {
            package = null;
            var changeIndicator = radio.WorkingCodeplug.ChangeIndicator;
            if (changeIndicator.HasValue && (changeIndicator.Value & 2) != 0)
            {
                return CommonErrorCode.NO_ERROR;
            }
            if (((MatrixCodeplug)radio.CurrentCodeplug).UpgradeAbility != true)
            {
                return CommonErrorCode.ERR_RMC_FW_UPGRADE_NOT_SUPPORTED;
            }
            var apxRadio = radio as MatrixRadio;
            var upgradePackages = this.ServerAccessor.FindPCRUpgradePackagesForVersion(
                radio.WorkingCodeplug.CodeplugVersion, radio.WorkingCodeplug.FirmwareVersion,
                radio.ModelNumber, apxRadio.TanapaNo, (int)((Radio)apxRadio).RegionName);
            // No package is an error code, not an exception; callers throw it as
            // LegacyCommonException.
            if (!upgradePackages.Any())
            {
                return CommonErrorCode.ERR_RMC_CAN_NOT_FIND_UPGRADE_PACKAGE;
            }
            else
            {
                package = upgradePackages.FirstOrDefault(x => string.Equals(x.PCRCodeplug.PackageVersion, radio.WorkingCodeplug.CodeplugVersion, StringComparison.OrdinalIgnoreCase));
                if (package == null)
                {
                    package = upgradePackages[0];
                }
            }
            return CommonErrorCode.NO_ERROR;
        }

        /// <summary>
        /// Returns true for features flagged by FeatureSpecial.ShallHiddenWhenDisable and null for
        /// all others; callers change Visible only on a non-null result.
        /// </summary>
        private bool? GetFeatureVisibleForRegister(int featureName)
        {
            if (FeatureSpecial.ShallHiddenWhenDisable(featureName))
            {
                return true;
            }
            return null;//don't change the original settings
        }

        /// <summary>
        /// A null radio counts as not capable; otherwise ProductFamily 8192 or the IsCLLCapable
        /// flag qualifies it.
        /// </summary>
        private bool IsMackenzieOrCllCapableDevice(MatrixRadio radio)
        {
            return radio != null && ((radio.ProductFamily == 8192) || radio.IsCLLCapable);
        }

        #endregion
    }
}
