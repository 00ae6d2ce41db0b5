namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using ASK.Interface;
    using CommonBase.Utility;
    using EntityModel.GenericModel;
    using Global;
    using Pritatro.Common.CustomException;
    using Pritatro.Common.LegacyCustomException;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using Pritatro.CommonCPS.Server.EntityModel;
    using Pritatro.CommonCPS.Server.EntityModel;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using Pritatro.CommonCPS.ResourceRepository;
    using RadioManagement.SoftwareLicenseAdapter;
    using RadioManagement.CommonBase;
    using ActivationInformation = Pritatro.CommonCPS.Server.EntityModel.SendDeviceRequest.ActivationInformation;
    using FlexResponse = Pritatro.CommonCPS.Server.EntityModel.FeatureList;
    using LegacyCommonErrorCode = Pritatro.Common.LegacyCustomException.CommonErrorCode;

    /// <summary>
    /// PCR CMSC Radio service.
    /// </summary>
    internal class PcrManageCmscLicenseService : ManageRadioLicenseServiceBase
    {
        /// <summary>
        /// List of available PCR CFS features
        /// </summary>
        private readonly List<PcrFeatureDetail> pcrCfsFeatues = new List<PcrFeatureDetail>();

        /// <summary>
        /// Initializes a new instance of the <see cref="PcrManageCmscLicenseService"/> class.
        /// </summary>
        /// <param name="serverAccessor">The server accessor.</param>
        /// <param name="pcrValidationService">The pcr validation service.</param>
        /// <param name="radioLicenseService">RadioLicense Service</param>
        public PcrManageCmscLicenseService(
            IServerAccessor serverAccessor,
            IPcrValidationService pcrValidationService,
            IRadioLicenseService radioLicenseService)
            : base(PACIdentifier.PCR, serverAccessor, pcrValidationService, radioLicenseService)
        {
            // Initialize PCR CFS features
            PcrFeatureDetail globalDMR3SysController = new PcrFeatureDetail("GLOBAL_DMR3_SYS_CONTROLLER", null, PCR_CFSFeatureCode.GLOBAL_DMR3_SYS_CONTROLLER, MatrixCfsModelType.GLOBAL_DMR3);
            // The Name strings here must match the license names the licensing server returns
            // exactly, because every lookup in this class matches on Name. All entries share a
            // null region and the GLOBAL_DMR3 model type.
            this.pcrCfsFeatues.Add(globalDMR3SysController);
            PcrFeatureDetail globalDMR3SiteController = new PcrFeatureDetail("GLOBAL_DMR3_SITE", null, PCR_CFSFeatureCode.GLOBAL_DMR3_SITE_CONTROLLER, MatrixCfsModelType.GLOBAL_DMR3);  
            this.pcrCfsFeatues.Add(globalDMR3SiteController);
            PcrFeatureDetail globalDMR3SysAdvisor = new PcrFeatureDetail("GLOBAL_DMR3_SYS_ADVISOR", null, PCR_CFSFeatureCode.GLOBAL_DMR3_SYS_ADVISOR, MatrixCfsModelType.GLOBAL_DMR3);  
            this.pcrCfsFeatues.Add(globalDMR3SysAdvisor);
            PcrFeatureDetail globalDMR3SysAdvisorNBI = new PcrFeatureDetail("GLOBAL_DMR3_SYS_ADVISOR_NBI", null, PCR_CFSFeatureCode.GLOBAL_DMR3_SYS_ADVISOR_NBI, MatrixCfsModelType.GLOBAL_DMR3);  
            this.pcrCfsFeatues.Add(globalDMR3SysAdvisorNBI);
            PcrFeatureDetail globalDMR3VoiceGateway = new PcrFeatureDetail("GLOBAL_DMR3_VOICE_GATEWAY", null, PCR_CFSFeatureCode.GLOBAL_DMR3_VOICE_GATEWAY, MatrixCfsModelType.GLOBAL_DMR3);  
            this.pcrCfsFeatues.Add(globalDMR3VoiceGateway);
            PcrFeatureDetail globalDMR3VoiceTalkpath = new PcrFeatureDetail("GLOBAL_DMR3_VOICE_TALKPATH", null, PCR_CFSFeatureCode.GLOBAL_DMR3_VOICE_TALKPATH, MatrixCfsModelType.GLOBAL_DMR3);  
            this.pcrCfsFeatues.Add(globalDMR3VoiceTalkpath);
            PcrFeatureDetail globalDMR3DataGateway = new PcrFeatureDetail("GLOBAL_DMR3_DATA_GATEWAY", null, PCR_CFSFeatureCode.GLOBAL_DMR3_DATA_GATEWAY, MatrixCfsModelType.GLOBAL_DMR3);  
            this.pcrCfsFeatues.Add(globalDMR3DataGateway);
            PcrFeatureDetail globalDMR3SSSysCNTRL = new PcrFeatureDetail("GLOBAL_DMR3_SS_SYS_CNTRL", null, PCR_CFSFeatureCode.GLOBAL_DMR3_SS_SYS_CNTRL, MatrixCfsModelType.GLOBAL_DMR3);  
            this.pcrCfsFeatues.Add(globalDMR3SSSysCNTRL);
            PcrFeatureDetail globalDMR3SSToMsSysCntrl = new PcrFeatureDetail("GLOBAL_DMR3_SS_TO_MS_SYS_CNTRL", null, PCR_CFSFeatureCode.GLOBAL_DMR3_SS_TO_MS_SYS_CNTRL, MatrixCfsModelType.GLOBAL_DMR3);  
            this.pcrCfsFeatues.Add(globalDMR3SSToMsSysCntrl);
            PcrFeatureDetail globalDMR3BridgeDisabled = new PcrFeatureDetail("GLOBAL_DMR3_BRIDGE_DISABLED", null, PCR_CFSFeatureCode.GLOBAL_DMR3_BRIDGE_DISABLED, MatrixCfsModelType.GLOBAL_DMR3);  
            this.pcrCfsFeatues.Add(globalDMR3BridgeDisabled);
            PcrFeatureDetail globalDMR3BridgeEnabled = new PcrFeatureDetail("GLOBAL_DMR3_BRIDGE_ENABLED", null, PCR_CFSFeatureCode.GLOBAL_DMR3_BRIDGE_ENABLED, MatrixCfsModelType.GLOBAL_DMR3);  
            this.pcrCfsFeatues.Add(globalDMR3BridgeEnabled);
            PcrFeatureDetail globalDMR3Dgna = new PcrFeatureDetail("GLOBAL_DMR3_DGNA", null, PCR_CFSFeatureCode.GLOBAL_DMR3_DGNA, MatrixCfsModelType.GLOBAL_DMR3);  
            this.pcrCfsFeatues.Add(globalDMR3Dgna);
            PcrFeatureDetail globalDMR3Sma = new PcrFeatureDetail("GLOBAL_DMR3_SMA", null, PCR_CFSFeatureCode.GLOBAL_DMR3_SMA, MatrixCfsModelType.GLOBAL_DMR3);  
            this.pcrCfsFeatues.Add(globalDMR3Sma);
            PcrFeatureDetail globalSvcToolkitCMSS = new PcrFeatureDetail("GLOBAL_SVC_TOOLKIT_CMSS", null, PCR_CFSFeatureCode.GLOBAL_SVC_TOOLKIT_CMSS, MatrixCfsModelType.GLOBAL_DMR3);  
            this.pcrCfsFeatues.Add(globalSvcToolkitCMSS);
        }

        /// <summary>
        /// Should initialize the filter.
        /// </summary>
        /// <param name="selectedEIDDetails">The EIDs.</param>
        /// <returns>
        /// radio feature filter.
        /// </returns>
        public override RadioFeatureFilter PrepareLicenseFilter(List<EIDDetail> selectedEIDDetails)
        {
            // Each selected detail is expected to be a PCREIDDetail; any other type yields null
            // from the "as" cast and throws when FeatureNameTag is read.
            List<string> selectedlicenseGroup =
                selectedEIDDetails.Select(e => (e as PCREIDDetail).FeatureNameTag).ToList();

            // The list of features to unselect is not used by callers here; the out value is
            // discarded.
            IList<string> toUnselectedlicenseGroup;
            return this.GenerateLicenseFilter(selectedlicenseGroup, out toUnselectedlicenseGroup);
        }

        /// <summary>
        /// Should construct EIDDetail list.
        /// </summary>
        /// <param name="licenseList">The constructed license list</param>
        /// <returns>The generated EIDDetail list.</returns>
        public override List<EIDDetail> ConstructEIDDetailList(List<RadioEntitledLicense> licenseList)
        {
            // Only licenses whose Name is in the known feature list survive this filter, so every
            // detail below corresponds to a known feature.
            List<PcrRadioEntitledLicenseSummary> filteredLicenseList = this.PCRFilterLicenseListOfCMSC(licenseList);
            List<PCREIDDetail> eidDetailList = new List<PCREIDDetail>();
            foreach (var license in filteredLicenseList)
            {
                var featureNotice = ((license.EntitledLicense.License as NameStyleRadioSoftwareLicense).Notice);
                var featureName = ((license.EntitledLicense.License as NameStyleRadioSoftwareLicense).Name);
                var eidDetail = new PCREIDDetail()
                {
                    FeatureCode = license.FeatureCode,
                    FeatureDisplayName = FeatureNameResourceCache.GetPcrLicenseDisplayName(license.FeatureCode, license.DisplayName, featureNotice),
                    FeatureNameTag = featureName,
                    Region = license.Region,
                    ActivationID = (license.EntitledLicense.License as NameStyleRadioSoftwareLicense).AID,
                    FeatureNotice = featureNotice,
                };

                // First throws if no entry has this AID. A match is expected because each filtered
                // summary wraps an entry taken from this same list.
                var fullLicenseItem = licenseList.First(e => (e.License as NameStyleRadioSoftwareLicense).AID == eidDetail.ActivationID);
                CopyEIDInfo(eidDetail, fullLicenseItem);
                eidDetailList.Add(eidDetail);
            }

            // The PCREIDDetail list is converted element by element into the base type the
            // override must return.
            return eidDetailList.Select(lic => lic as EIDDetail).ToList();
        }

        /// <summary>
        /// Should construct software license.
        /// </summary>
        /// <param name="theEIDDetail">the EIDDetail is to generate 'Activation ID'</param>
        /// <param name="licenseList">The license list</param>
        /// <param name="license">the generate license</param>
        /// <returns>
        /// True: if the license is constructed or false if not.
        /// </returns>
        public override bool ConstructSoftwareLicense(EIDDetail theEIDDetail, IList<RadioSoftwareLicense> licenseList, out RadioSoftwareLicense license)
        {
            // Construction here never fails: the license is rebuilt from the detail's AID and name
            // tag, and the incoming list is not consulted.
            license = null;
            PCREIDDetail theItem = theEIDDetail as PCREIDDetail;
            NameStyleRadioSoftwareLicense fullLicense = new NameStyleRadioSoftwareLicense();
            fullLicense.AID = theItem.ActivationID;
            fullLicense.Name = theItem.FeatureNameTag;
            license = fullLicense;
            return true;
        }

        /// <summary>
        /// Should check compatibility of license filter and radio capacity.
        /// </summary>
        /// <param name="radio">the radio</param>
        /// <param name="softwareLicenseList">license filter</param>
        /// <param name="warning">out parameter for warning</param>
        /// <returns>
        /// True if compatible or false otherwise.
        /// </returns>
        public override bool CheckFeatureCompatibilityForRecover(Radio radio, List<RadioSoftwareLicense> softwareLicenseList, out string warning)
        {
            // Every device is treated as compatible for recovery, with no warning.
            warning = string.Empty;
            return true;
        }

        /// <summary>
        /// Should generate template for submission
        /// </summary>
        /// <param name="radio">the target radio</param>
        /// <param name="targetFlashcode">the flashcode</param>
        /// <param name="swLicenseList">the license list</param>
        /// <param name="requestList">the request list</param>
        /// <param name="newTemplateContent">out for the template Content</param>
        /// <param name="syncData">extra sync data</param>
        /// <param name="SelectedSystemID">out for the selectedsystemid</param>
        /// <returns>always null</returns>
        public override List<RadioFeatureRequest> GenerateTemplateForSubmission(Radio radio, string targetFlashcode, List<RadioSoftwareLicense> swLicenseList, List<RadioFeatureRequest> requestList, out byte[] newTemplateContent, Dictionary<string, object> syncData, ASK.Interface.ISystemKeyData SelectedSystemID = null)
        {
            // This service builds no template content for submission, so both the output and the
            // return value are null.
            newTemplateContent = null;
            return null;
        }

        /// <summary>
        /// Should submit license assignment.
        /// </summary>
        /// <param name="EIDDetailList">The eid list.</param>
        /// <param name="device">The device.</param>
        /// <param name="newTemplateDic">new template list</param>
        /// <param name="JobContainerGuid">JobContainerGuid</param>
        /// <param name="SelectedSystemID">SelectedSystemID</param>
        /// <returns>always null</returns>
        public override CFSUpdateResult SubmitLicenseAssignment(List<EIDDetail> EIDDetailList, RadioBase device, Dictionary<Guid, Dictionary<string, Guid>> newTemplateDic, Guid JobContainerGuid, ISystemKeyData SelectedSystemID)
        {
            // This overload does nothing; registration goes through the overload without the
            // template dictionary.
            return null;
        }

        /// <summary>
        /// Should submit license assignment.
        /// </summary>
        /// <param name="EIDDetailList">The eid list.</param>
        /// <param name="device">The device.</param>
        /// <param name="JobContainerGuid">JobContainerGuid</param>
        /// <param name="SelectedSystemID">SelectedSystemID</param>
        /// <returns>CFSUpdateResult</returns>   
        public override CFSUpdateResult SubmitLicenseAssignment(List<EIDDetail> EIDDetailList, RadioBase device, Guid JobContainerGuid, ISystemKeyData SelectedSystemID)
        {
            // The device is validated, and its codeplug timestamp compared, before any licensing
            // server call, so a stale device never consumes license count.
            Radio radio = this.CheckRadio(device.ID.Value, device);
            // Registration is refused if the device has no feature records or if any record
            // already shows as registered.
            this.CheckCMSCFeatureStatusForReg(radio);

            // The host ID is the device's hardware ID. An empty, whitespace or "0" ID throws
            // "device unlicensed" before any submission.
            string hostID = this.ControllerHostID(new Guid(device.ID.ToString()));
            byte[] updatedResponse = null;
            List<string> targetactivationIDs = new List<string>();

            try
            {
                // Features that allow only one registration and are already activated on this host
                // are dropped here.
                List<EIDDetail> featuresToRegister = this.UpdateFeaturesToBeRegistered(EIDDetailList, hostID);
                // If every requested feature was dropped, nothing is left to register, and this is
                // reported as the maximum limit being reached.
                if (!featuresToRegister.Any())
                {
                    throw new LegacyCommonException(CommonExceptionDataFactory.Create(
                                LegacyCommonErrorCode.RMC_CMSCLicenseMaxLimitReached));
                }

                string entitlementID = string.Empty;
                List<ActivationInformation> activationInfos = new List<ActivationInformation>();
                foreach (EIDDetail detail in featuresToRegister)
                {
                    ActivationInformation actInfo = new ActivationInformation { ID = detail.ActivationID };
                    // The server takes the total count for the host, not an increment. For
                    // example, 3 already activated plus 2 requested sends a count of 5.
                    actInfo.Count = detail.AlreadyActivatedCount + detail.RegistrationQuantity;

                    activationInfos.Add(actInfo);
                    targetactivationIDs.Add(detail.ActivationID);
                }

                SendDeviceRequest sendDeviceRequest = new SendDeviceRequest(activationInfos, hostID);
                // A single request carries every activation, so all features succeed or fail
                // together.
                updatedResponse = RadioManagementSoftwareLicenseAdapter.Instance.SubmitAppLicense(sendDeviceRequest, hostID, targetactivationIDs, out entitlementID);
            }
            catch (Pritatro.Common.CustomException.CommonException ex)
            {
                string exMessage = null;
                // The licensing server's error codes are mapped as follows: 2217 gives an "already
                // registered" message naming the device, 2315 gives the max-limit error, and any
                // other code gives a generic submit error.
                if (ex.ErrorCode == 2217)
                {
                    exMessage = string.Format(CultureInfo.CurrentCulture, Resources.RMC_License_Error_Already_Registered, radio.DeviceID);
                }
                else if (ex.ErrorCode == 2315)
                {
                    throw new LegacyCommonException(CommonExceptionDataFactory.Create(
                                LegacyCommonErrorCode.RMC_CMSCLicenseMaxLimitReached));
                }
                else
                {
                    throw new LegacyCommonException(CommonExceptionDataFactory.Create(
                                               LegacyCommonErrorCode.RMC_Error_LicenseErrorDuringSubmit));
                }

                // Only the 2217 branch reaches this throw; the other branches have already thrown.
                throw new LegacyCommonException(exMessage);
            }
            
            List<RadioFeature> radioFeatures = new List<RadioFeature>();

            // after success call api submitAppLicense get features list to submit to server
            FlexResponse fr = RadioManagementSoftwareLicenseAdapter.Instance.QueryFeaturesFromResponse(updatedResponse, hostID, string.Empty, string.Empty, false);
            List<FeatureItem> featureList = fr.features;
            foreach (FeatureItem feature in featureList)
            {
                // Entries with the same license name and notice are merged into one record by
                // adding their counts. For example, two entries of 2 and 3 give one record with
                // quantity 5.
                RadioFeature filteredFeature = radioFeatures.FirstOrDefault(x =>
                    x.LicenseName == feature.featureName && x.FeatureNotice == feature.notice);
                if (filteredFeature != null)
                {
                    filteredFeature.CMSCRegisterQuantity += feature.featureCount;
                }
                else
                {
                    RadioFeature radioFeature = new RadioFeature()
                    {
                        CMSCHostID = hostID,
                        CMSCRegisterQuantity = feature.featureCount,
                        FeatureName = (int)this.pcrCfsFeatues.FirstOrDefault(cmssFeature => cmssFeature.Name == feature.featureName).FeatureCode,
                        LicenseName = feature.featureName,
                        FeatureNotice = feature.notice,
                        CurrentStatus = (int)FeatureStatus.Feature_Upgrade_Pending
                    };
                    radioFeatures.Add(radioFeature);
                }
            }

            // The raw server response goes along with the features so the management server keeps
            // the data that was actually returned.
            return this.ServerAccessor.RegisterLicenseToCMSC(radio.Uuid, radioFeatures, true, updatedResponse, JobContainerGuid);
        }

        /// <summary>
        /// Should recover radio license status.
        /// </summary>
        /// <param name="radioSerialNumber">serial number of the radio</param>
        /// <param name="warning">out for warning</param>
        /// <returns>
        /// True: if successfully or false if not.
        /// </returns>
        public override CFSUpdateResult RecoverRadioLicense(string radioSerialNumber, out string warning)
        {
            // The warning is always empty; failures are reported by throwing.
            warning = string.Empty;
            Radio radio = this.CheckRadio(radioSerialNumber);

            // Obtain SWLicence from device HW info
            string hostID = this.ControllerHostID(new Guid(radio.Uuid.ToString()));
            byte[] capacityResponse;
            // An empty or null feature list from the licensing server is treated as a query
            // failure, not as "nothing to recover".
            List<RadioSoftwareLicense> theRadioSoftwareLicense = this.GetFlexServerRadioFeatureList(hostID, out capacityResponse);
            if (theRadioSoftwareLicense == null || !theRadioSoftwareLicense.Any())
            {
                throw new LegacyCommonException(LegacyCommonErrorCode.RMC_LicenseErrorDuringQueryFeatures);
            }

            // do recover
            CFSUpdateResult result = this.DoRecover(radio, theRadioSoftwareLicense, hostID, capacityResponse);
            // Because && binds tighter than ||, this throws "already up to date" when the result
            // is null or when it has neither updated nor created features.
            if (result == null || !result.RadioFeatureObjs.UpdatedList.Any() && !result.RadioFeatureObjs.CreatedList.Any())
            {
                throw new LegacyCommonException(string.Format(CultureInfo.CurrentCulture, Resources.Licenses_Recover_LicenseUpdateToDate, radioSerialNumber));
            }

            return result;
        }

        /// <summary>
        /// Should restore device.
        /// </summary>
        /// <param name="selectedList">the selected radio license list</param>       
        /// <param name="newTemplateDic">new template list</param>        
        /// <param name="JobContainerGuid">JobContainerGuid</param>
        /// <returns>if succeeded</returns>
        public override CFSUpdateResult RestoreDevice(List<RadioLicenseBase> selectedList, Dictionary<Guid, Dictionary<string, Guid>> newTemplateDic, Guid JobContainerGuid, ISystemKeyData SelectedSystemID = null)
        {
            return null;
        }

        /// <summary>
        /// Should restore device.
        /// </summary>
        /// <param name="selectedList">the selected radio license list</param>       
        /// <param name="JobContainerGuid">JobContainerGuid</param>
        /// <param name="SelectedSystemID">SelectedSystemID</param>
        /// <returns>if succeeded</returns>
        public override CFSUpdateResult RestoreDevice(List<RadioLicenseBase> selectedList, Guid JobContainerGuid, ISystemKeyData SelectedSystemID)
        {
            // An empty selection returns null before any device lookup.
            if (!selectedList.Any())
            {
                return null;
            }

            // get selected device and check if the device is valid and available
            Radio radio = this.CheckRadio(selectedList[0].DeviceUuid.Value, null);

            // check features to restore and generate all to register by restore
            this.CheckCMSCFeatureStatus(radio, selectedList);
            // The returned host ID is discarded; the call is made so that a device with no valid
            // hardware ID throws before the restore.
            this.ControllerHostID(new Guid(selectedList[0].DeviceUuid.ToString()));

            // update radio feature candidate to be submitted to Server
            List<RadioFeature> radioFeatures = new List<RadioFeature>();
            foreach (RadioLicenseBase selFeature in selectedList)
            {
                RadioFeature radioFeature = new RadioFeature()
                {
                    CMSCHostID = selFeature.RawData.CMSCHostID,
                    CMSCRegisterQuantity = selFeature.RawData.CMSCRegisterQuantity,
                    FeatureName = selFeature.RawData.FeatureName
                };
                // The license name is recovered by mapping the stored feature code back to the
                // known list; a code not in the list makes FirstOrDefault return null and throws.
                radioFeature.LicenseName = this.pcrCfsFeatues.FirstOrDefault(feature => (int)feature.FeatureCode == radioFeature.FeatureName).Name;
                // Restored features are marked pending so that the management server applies them
                // again.
                radioFeature.CurrentStatus = (int)FeatureStatus.Feature_Upgrade_Pending;
                radioFeature.FeatureNotice = selFeature.RawData.FeatureNotice;

                radioFeatures.Add(radioFeature);
            }

            return this.ServerAccessor.RestoreCMSCFeatures(radio.Uuid, radioFeatures, true, null, JobContainerGuid);
        }

        /// <summary>
        /// Do recover
        /// </summary>
        /// <param name="radio">target radio</param>
        /// <param name="radioSoftwareLicense">radio features</param>
        /// <param name="capacityResponse">CFS query capacity response data</param>
        /// <returns>CFSUpdateResult</returns>
        public override CFSUpdateResult DoRecover(Radio radio, List<RadioSoftwareLicense> radioSoftwareLicense, byte[] capacityResponse)
        {
            // This overload returns null; recovery goes through the overload that takes the host
            // ID.
            return null;
        }

        /// <summary>
        /// Do recover
        /// </summary>
        /// <param name="radio">target radio</param>
        /// <param name="radioSoftwareLicense">radio features</param>
        /// <param name="hostID">host ID</param>
        /// <param name="capacityResponse">CFS query capacity response data</param>
        /// <returns>CFSUpdateResult</returns>
        public CFSUpdateResult DoRecover(Radio radio, List<RadioSoftwareLicense> radioSoftwareLicense, string hostID, byte[] capacityResponse)
        {
            List<RadioFeatureRequest> licensesToRecover = new List<RadioFeatureRequest>();
            // The request list is always empty, so the management server works from the host ID
            // and the capacity response.
            return this.ServerAccessor.RecoverCMSCFeatures(radio.Uuid, licensesToRecover, hostID, null, capacityResponse);
        }

        /// <summary>
        /// Should get available devices.
        /// </summary>
        /// <param name="groupUUID">the optional group uuid</param>
        /// <param name="selectedEIDDetails">list of selected EIDs</param>        
        /// <param name="startIndex">start index</param>
        /// <param name="length">length</param>
        /// <param name="featureType">feature type, 0 for none multi-pac, 1 for multi-pac</param>
        /// <returns>Available Radio List</returns>
        public override IList<RadioSummaryDTO> GetAvailableDevices(Guid? groupUUID, List<EIDDetail> selectedEIDDetails, int startIndex, int length, int featureType = 0)
        {
            // The same filter is used for both the device list and the device count, so paging
            // totals stay consistent with the listed devices.
            RadioFeatureFilter filter = this.PrepareLicenseFilter(selectedEIDDetails);
            return this.ServerAccessor.ListAvailableCMSCForPurchase(groupUUID, filter, startIndex, length, featureType);
        }

        /// <summary>
        /// Should get count of available devices.
        /// </summary>
        /// <param name="groupUUID">the optional group uuid</param>
        /// <param name="selectedEIDDetails">list of selected EIDs</param>        
        /// <param name="selectedSerialNumbers">selected serial numbers.</param>
        /// <param name="featureType">feature type, 0 for none multi-pac, 1 for multi-pac</param>
        /// <returns>count of available radios.</returns>
        public override int GetAvailableDevicesCount(Guid? groupUUID, List<EIDDetail> selectedEIDDetails, List<string> selectedSerialNumbers, int featureType = 0)
        {
            RadioFeatureFilter filter = this.PrepareLicenseFilter(selectedEIDDetails);
            return this.ServerAccessor.GetAvailableCMSCForPurchaseCount(groupUUID, filter, selectedSerialNumbers, featureType);
        }

        /// <summary>
        /// Should check radio validation.
        /// </summary>
        /// <param name="deviceId">device uuid</param>
        /// <param name="device">device</param>
        /// <returns>the related radio</returns>
        protected override Radio CheckRadio(Guid deviceId, RadioBase device)
        {
            Radio radio = null;

            // get target radio
            radio = this.ServerAccessor.GetRadioByDeviceUuid(deviceId, true);
            if (radio == null)
            {
                throw new LegacyCommonException(LegacyCommonErrorCode.RMC_CUPSVerifyRadio, Resources.RMC_DeviceNoExistForEditTemplate);
            }

            // to make sure the radio has not been modified after UpdateRadios.
            if (device != null)
            {
                // A device ID that now resolves to a different UUID is reported as a missing
                // device.
                if (radio.Uuid != device.DeviceUuid)
                {
                    throw new LegacyCommonException(LegacyCommonErrorCode.RMC_CUPSVerifyRadio, Resources.RMC_DeviceNoExistForEditTemplate);
                }

                // A codeplug timestamp that differs from the caller's copy means the device
                // changed after it was listed, so the operation is stopped.
                if (!Utility.CompareTimeStamp(radio.WorkingCodeplug.Timestamp, device.CodeplugTimestamp))
                {
                    throw new LegacyCommonException(LegacyCommonErrorCode.RMC_UIValidateRadioModified);
                }
            }

            // check active job
            if (radio.LastJob != null)
            {
                // A device whose last job has none of these four statuses is rejected with the
                // "active job" message; a device with no last job passes.
                if (!(radio.LastJob.JobStatus == JobStatus.Finished || radio.LastJob.JobStatus == JobStatus.Archived ||
                    radio.LastJob.JobStatus == JobStatus.Canceled || radio.LastJob.JobStatus == JobStatus.Failed))
                {
                    throw new LegacyCommonException(string.Format(CultureInfo.CurrentCulture, Resources.Licenses_Submit_SelectedRadioHasActiveJob, radio.SerialNumber));
                }
            }

            return radio;
        }

        /// <summary>
        /// Generates the license filter.
        /// </summary>
        /// <param name="selectedlicenseGroup">The selected license group.</param>
        /// <param name="toUnselectedLicenseGroup">the feature/options candidates to unselected because of unretrieving dependency</param>
        /// <returns>user license operation model filter</returns>
        private RadioFeatureFilter GenerateLicenseFilter(IList<string> selectedlicenseGroup, out IList<string> toUnselectedLicenseGroup)
        {
            // The out list is always null; no features are chosen for unselection.
            toUnselectedLicenseGroup = null;
            // A filter is built only when the runtime identifier is PCR; otherwise null is
            // returned.
            if (RuntimeInfo.PACIdentifier == PACIdentifier.PCR)
            {
                MatrixRadioFeatureFilter filter = new MatrixRadioFeatureFilter() { FeatureRequest = new List<RadioFeatureRequest>() };
                IList<PcrFeatureDetail> featureNodesPreconditionsCache = new List<PcrFeatureDetail>();
                // Raw features have to be collected first, because the dependency step walks the
                // cache this call fills.
                MatrixCfsModelType highestSupportedModelType = this.GenerateLicenseFilterRawFeatures(selectedlicenseGroup, filter, featureNodesPreconditionsCache);
               
                // generate the candidate license vector of dependency to be added and necessary features to be unretrieved.
                this.GenerateLicenseFilterFeatureDependencies(filter, featureNodesPreconditionsCache);
               
                // at least one it should be AND compression
                // NOTE: don't sort it since it describes the AND or OR relationship by the sequence
                filter.CfsModelType = (int)highestSupportedModelType;
                return filter;
            }

            return null;
        }

        /// <summary>
        /// collect the raw features and the supported model types and filter features
        /// </summary>
        /// <param name="selectedlicenseGroup">selected license group</param>
        /// <param name="filter">filter to populate</param>
        /// <param name="featureNodesPreconditionsCache">features to define to-be-used dependency</param>
        /// <returns>highest supported model type among all selected components</returns>
        private MatrixCfsModelType GenerateLicenseFilterRawFeatures(IList<string> selectedlicenseGroup, MatrixRadioFeatureFilter filter, IList<PcrFeatureDetail> featureNodesPreconditionsCache)
        {
            // the highest supported model type among all selected components
            MatrixCfsModelType highestSupportedModelType = (MatrixCfsModelType)0xFFFFFFFF;
            foreach (string groupName in selectedlicenseGroup)
            {
                // An unknown group name fails the whole filter instead of being skipped.
                PcrFeatureDetail details = this.pcrCfsFeatues.FirstOrDefault(feature => feature.Name == groupName);
                    if (details == null)
                    {
                        throw new LegacyCommonException(LegacyCommonErrorCode.RFInvalidInput, RFResourceRepository.RFResources.INVALID_FEATURE_GRP);
                    }
                    
                // merge the preconditions features
                PcrFeatureDetail cacheFeature = null;
                if (featureNodesPreconditionsCache.Any())
                {
                    // Features count as the same when both feature code and region are equal.
                    cacheFeature = featureNodesPreconditionsCache.Where(
                    fn => this.IsEqualFeature((int)fn.FeatureCode, fn.Region, (int)details.FeatureCode, details.Region)).FirstOrDefault();
                }    

                if (cacheFeature != null)
                {
                    bool featureIsSame = true;
                    if (details.PreconditionFeatures.Count != cacheFeature.PreconditionFeatures.Count)
                    {
                        featureIsSame = false;
                    }
                    else
                    {
                        // both precondition lists are sorted on ascend
                        details.PreconditionFeatures.Sort();
                        cacheFeature.PreconditionFeatures.Sort();

                        featureIsSame = details.PreconditionFeatures.SequenceEqual(cacheFeature.PreconditionFeatures);
                    }

                    // update the feature status
                    this.UpdateFeatureStatus(filter, details, featureIsSame);
                }
                else
                {
                    // Only the first occurrence of a feature is cached and requested as enabled.
                    featureNodesPreconditionsCache.Add(details);
                    RadioFeatureRequest featureReq = new RadioFeatureRequest((int)details.FeatureCode, FeatureStatus.Feature_Enabled, null, details.Region, string.Empty, true);

                    // add to filter
                    filter.FeatureRequest.Add(featureReq);
                }

                // logical AND
                highestSupportedModelType &= details.SupportedModelType;
            }

            return highestSupportedModelType;
        }

        private void UpdateFeatureStatus(MatrixRadioFeatureFilter filter, PcrFeatureDetail details, bool featureIsSame)
        {
            if (!featureIsSame)
            {
                RadioFeatureRequest existFeature = filter.FeatureRequest.FirstOrDefault(
                    x => this.IsEqualFeature(x.FeatureName, x.RegionName, (int)details.FeatureCode, details.Region));
                if (existFeature != null)
                {
                    // Status None removes the enabled requirement from this request while leaving
                    // it in the filter.
                    existFeature.Status = FeatureStatus.None;
                }
            }
        }

        /// <summary>
        /// the license filter for defining dependency since CMSC is partially retrieved.
        /// </summary>        
        /// <param name="filter">filter to view</param>      
        /// <param name="featureNodesPreconditionsCache">all features involved by the query</param>
        private void GenerateLicenseFilterFeatureDependencies(MatrixRadioFeatureFilter filter, IList<PcrFeatureDetail> featureNodesPreconditionsCache)
        {
            // 1. traverse all the features to be unretrieved 
            // and define the features to be included explicitly such that the server can be exactly matched
            foreach (PcrFeatureDetail details in featureNodesPreconditionsCache)
            {
                // Each precondition is requested in the region of the feature that needs it.
                foreach (PCR_CFSFeatureCode precondition in details.PreconditionFeatures)
                {
                    // A precondition already in the filter, either as a selected feature or as an
                    // earlier dependency, is not added again, so selected features keep their
                    // enabled status.
                    if (!filter.FeatureRequest.Any(x =>
                        this.IsEqualFeature(x.FeatureName, x.RegionName, (int)precondition, details.Region)))
                        {
                            RadioFeatureRequest featureReq = new RadioFeatureRequest(
                            (int)precondition,
                            FeatureStatus.Feature_Option_Pending,
                            null,
                            details.Region,
                            string.Empty,
                            true);

                            // add to filter
                            filter.FeatureRequest.Add(featureReq);
                        }
                }
            }
        }

        /// <summary>
        /// Equals features.
        /// </summary>
        /// <param name="first_FeatureCode">first feature code.</param>
        /// <param name="first_Region">first region.</param>
        /// <param name="sec_FeatureCode">second feature code.</param>
        /// <param name="sec_Region">second region.</param>
        /// <returns>if first is equal to second.</returns>
        private bool IsEqualFeature(int first_FeatureCode, RegionName? first_Region, int sec_FeatureCode, RegionName? sec_Region)
        {
            // The regions are nullable; two null regions compare equal, while a null region and a
            // set region do not.
            if (first_FeatureCode == sec_FeatureCode && first_Region == sec_Region)
            {
                return true;
            }

            return false;
        }

        private List<PcrRadioEntitledLicenseSummary> PCRFilterLicenseListOfCMSC(List<RadioEntitledLicense> licenseList)
        {
            List<PcrRadioEntitledLicenseSummary> cfsList = new List<PcrRadioEntitledLicenseSummary>();
            foreach (RadioEntitledLicense rel in licenseList)
            {
                RadioSoftwareLicense license = rel.License;
                NameStyleRadioSoftwareLicense featureInfo = license as NameStyleRadioSoftwareLicense;
                if (featureInfo != null)
                {
                    // identify whether it is CFS license
                    PcrFeatureDetail cfsFeature = this.pcrCfsFeatues.FirstOrDefault(feature => feature.Name == featureInfo.Name);
                    if (cfsFeature != null)
                    {
                        PcrRadioEntitledLicenseSummary pcrCfsFeature = new PcrRadioEntitledLicenseSummary()
                        {
                            EntitledLicense = rel,
                            DisplayName = FeatureNameResourceCache.GetFeatureNameByFeatureName("CFS_" + featureInfo.Name.Substring(featureInfo.Name.IndexOf("_", StringComparison.CurrentCulture) + 1)),
                            FeatureCode = (int)cfsFeature.FeatureCode,
                            Region = cfsFeature.Region
                        };

                        cfsList.Add(pcrCfsFeature);
                    }
                }
            }

            return cfsList;
        }

        private string ControllerHostID(Guid radioId)
        {
            MatrixRadioSummaryDTO radioSummary = this.ServerAccessor.GetRadioSummary(radioId) as MatrixRadioSummaryDTO;
            // A hardware ID of "0" is treated the same as a missing one. The cast result is
            // dereferenced directly, so the summary must be a MatrixRadioSummaryDTO.
            if (string.IsNullOrWhiteSpace(radioSummary.CFSHardwareID) || string.Equals(radioSummary.CFSHardwareID, "0", StringComparison.Ordinal))
            {
                throw new LegacyCommonException(LegacyCommonErrorCode.RMC_DeviceUnlicensed);
            }

            return radioSummary.CFSHardwareID;
        }

        private RadioFeature GetRadioFeatureByRadioSoftwareLicense(string eID, RadioSoftwareLicense swLicenseList)
        {
            NameStyleRadioSoftwareLicense radioFeature = swLicenseList as NameStyleRadioSoftwareLicense;
            List<RadioEntitledLicense> entitledLicenseList = RadioManagementSoftwareLicenseAdapter.Instance.QueryLicensesFromEntitlementID(eID);
            List<PcrRadioEntitledLicenseSummary> cmsasList = PCRFilterLicenseListOfCMSC(entitledLicenseList);
            if (cmsasList == null)
            {
                return null;
            }

            for (int licenseIndex = 0; licenseIndex < cmsasList.Count; licenseIndex++)
            {
                // Only the name is compared, so the first entitled license with a matching name
                // wins, whatever its notice.
                if ((cmsasList[licenseIndex].EntitledLicense.License as NameStyleRadioSoftwareLicense).Name.Equals(radioFeature.Name))
                {
                    RadioFeature feature = new RadioFeature
                    {
                        FeatureName = cmsasList[licenseIndex].FeatureCode,
                        LicenseName = radioFeature.Name,
                        FeatureNotice = radioFeature.Notice,
                        CurrentStatus = (int)FeatureStatus.Feature_Upgrade_Pending
                    };
                    return feature;
                }
            }

            return null;
        }

        private List<EIDDetail> UpdateFeaturesToBeRegistered(List<EIDDetail> requestedFeatures, string cmssHostID)
        {
            Dictionary<string, FeatureItem> activatedLicenseList = new Dictionary<string, FeatureItem>();
            Dictionary<string, FeatureItem> singleRegistrationActivatedLicenses = new Dictionary<string, FeatureItem>();
            List<EIDDetail> featuresToRegister = new List<EIDDetail>();

            byte[] capacityResponse;
            List<FeatureItem> activatedFeatures = RadioManagementSoftwareLicenseAdapter.Instance.RetrieveLicenses(cmssHostID, out capacityResponse).features;
            foreach (FeatureItem licenseFeature in activatedFeatures)
            {
                // Single-registration features are recorded once by name; any later request for
                // the same name is skipped.
                if (licenseFeature.featureName.IsSingleRegistrationFeature() && !singleRegistrationActivatedLicenses.ContainsKey(licenseFeature.featureName))
                {
                    singleRegistrationActivatedLicenses.Add(licenseFeature.featureName, licenseFeature);
                }

                // unique indentify, use AID
                string activateID = RadioManagementSoftwareLicenseAdapter.Instance.GetAIDFromFeature(licenseFeature);
                // Dictionary.Add throws ArgumentException if two activated features give the same
                // AID.
                activatedLicenseList.Add(activateID, licenseFeature);
            }

            foreach (EIDDetail eid in requestedFeatures)
            {
                PCREIDDetail item = eid as PCREIDDetail;
                // A single-registration feature that is already activated on this host is left
                // out, which can empty the list and trigger the max-limit error.
                if (singleRegistrationActivatedLicenses.ContainsKey(item.FeatureNameTag))
                {
                    // single feature already registered
                    continue;
                }

                // fulfillment limit at ServerCFS
                eid.AlreadyActivatedCount = 0;
                if (activatedLicenseList.ContainsKey(eid.ActivationID))
                {
                    FeatureItem featureItem;
                    activatedLicenseList.TryGetValue(eid.ActivationID, out featureItem);
                    // The already-activated count comes from the server for this host and AID, and
                    // is zero when the AID is not yet activated here.
                    eid.AlreadyActivatedCount = featureItem.featureCount;
                }

                featuresToRegister.Add(eid);
            }

            return featuresToRegister;
        }

        private void CheckCMSCFeatureStatus(Radio radio, List<RadioLicenseBase> selectedList)
        {
            // A device with no feature list at all is treated as failing verification.
            List<RadioFeature> cmscFeatures = radio.RadioFeatures;

            // check selected feature to restore matches cmsc list on server and status
            if (cmscFeatures == null)
            {
                throw new LegacyCommonException(LegacyCommonErrorCode.RMC_CUPSVerifyRadio);
            }

            foreach (RadioLicenseBase selFeature in selectedList)
            {
                // Matching is by feature code only; region and notice are not compared.
                RadioFeature feature = cmscFeatures.FirstOrDefault(s => s.FeatureName == selFeature.RawData.FeatureName);
                if (feature == null || feature.DisplayStatus != (int)FeatureDisplayStatus.FeatureDisplayStatus_Registered)
                {
                    throw new LegacyCommonException(LegacyCommonErrorCode.RMC_UIValidateRadioModified);
                }
            }
        }

        private void CheckCMSCFeatureStatusForReg(Radio radio)
        {
            List<RadioFeature> cmscFeatures = radio.RadioFeatures;

            // check device has license features on server.
            if (cmscFeatures == null)
            {
                throw new LegacyCommonException(LegacyCommonErrorCode.RMC_CUPSVerifyRadio);
            }

            foreach (RadioFeature feature in cmscFeatures)
            {
                // that is, unless the device has records for FEATURES on server side, 
                // license acquisition before registration should be skipped.
                if (feature == null || feature.DisplayStatus == (int)FeatureDisplayStatus.FeatureDisplayStatus_Registered)
                {
                    throw new LegacyCommonException(LegacyCommonErrorCode.RMC_UIValidateRadioModified);
                }
            }
        }
    }
}
