namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    using System.Collections.Generic;
    using System.Linq;
    using ASK.Interface;
    using Pritatro.Common.LegacyCustomException;
    using Pritatro.CommonCPS.RadioManagement.Global;
    using Pritatro.CommonCPS.RadioManagement.SoftwareLicenseAdapter;
    using Pritatro.CommonCPS.RadioManagement.UIModels;
    using Pritatro.CommonCPS.ResourceRepository;
    using Server.CommonDBConstants;
    using Server.EntityModel;
    using Server.RMServerContract;
    using EntityModel.GenericModel;
    using RadioFeatureState = SoftwareLicenseAdapter.RadioFeatureState;

    /// <summary>
    /// represents Flow container in the context of feature management.
    /// e.g. user clicks 'Add/Remove License', then it will create a feature management flow job. flow container holds the operator's intent.
    /// </summary>
    internal abstract class ManageRadioLicenseServiceBase : ServiceBase, IManageRadioLicenseService
    {
        /// <summary>
        /// PAC identifier
        /// </summary>
        public PACIdentifier PacIdentifier { get; }

        /// <summary>
        /// Both values are kept exactly as passed. PacIdentifier has no setter, so it stays fixed
        /// for the life of the instance.
        /// </summary>
        protected ManageRadioLicenseServiceBase(PACIdentifier pacIdentifier, IServerAccessor serverAccessor, IValidationServiceBase validationServiceBase, IRadioLicenseService radioLicenseService) :
            base(serverAccessor, validationServiceBase)
        {
            this.RadioLicenseService = radioLicenseService;
            this.PacIdentifier = pacIdentifier;
        }

        /// <summary>
        /// Gets or sets radio license service
        /// </summary>
        protected IRadioLicenseService RadioLicenseService { get; set; }

        #region IManageRadioLicenseService
        /// <summary>
        /// The filter comes from the derived PrepareLicenseFilter. startIndex and length go to the
        /// server unchanged, and featureType defaults to Purchased.
        /// </summary>
        public virtual IList<RadioSummaryDTO> GetAvailableDevices(System.Guid? groupUUID, List<EIDDetail> selectedEIDDetails, int startIndex, int length, int featureType = (int)RadioFeatureType.Purchased)
        {
            RadioFeatureFilter filter = this.PrepareLicenseFilter(selectedEIDDetails);
            return this.ServerAccessor.ListAvailableRadioForPurchase(groupUUID, filter, startIndex, length, featureType);
        }

        /// <summary>
        /// The filter is built the same way as in GetAvailableDevices, so with the same group,
        /// details and feature type the count covers the same radios that are listed.
        /// selectedSerialNumbers is passed only to this count call.
        /// </summary>
        public virtual int GetAvailableDevicesCount(System.Guid? groupUUID, List<EIDDetail> selectedEIDDetails, List<string> selectedSerialNumbers, int featureType = (int)RadioFeatureType.Purchased)
        {
            RadioFeatureFilter filter = this.PrepareLicenseFilter(selectedEIDDetails);
            return this.ServerAccessor.GetAvailableRadioForPurchaseCount(groupUUID, filter, selectedSerialNumbers, featureType);
        }

        /// <summary>
        /// Generate EIDDetail List
        /// </summary>
        /// <param name="EID">global entitlement ID/entitlement key</param>
        public List<EIDDetail> GetEIDDetailList(string EID)
        {
            // Licenses for the entitlement are passed through FilterLicenseList first, so only
            // those that pass it become EID details.
            List<RadioEntitledLicense> entitledLicenses = RadioManagementSoftwareLicenseAdapter.Instance.QueryLicensesFromEntitlementID(EID);
            List<RadioEntitledLicense> filteredLicenses = RadioFeatureOperationFactory.GetInstance().FilterLicenseList(entitledLicenses);

            List<EIDDetail> list = this.ConstructEIDDetailList(filteredLicenses);
            // The derived ConstructEIDDetailList may return null. Callers still always get a list,
            // which is empty when nothing matched.
            if (list == null || !list.Any())
            {
                return new List<EIDDetail>();
            }

            return list;
        }

        public virtual List<RadioFeatureRequest> GenerateTemplateForSubmission(Radio radio, string targetFlashcode, List<RadioSoftwareLicense> swLicenseList, List<RadioFeatureRequest> requestList, out byte[] newTemplateContent, Dictionary<string, object> syncData, ISystemKeyData SelectedSystemID = null)
        {
            // To modify the template content in device file system, such as template.bin, but it not used in resouce file system
            // So this function is not implemented here;
            newTemplateContent = null;
            return null;
        }

        /// <summary>
        /// Recover license for the radio.
        /// </summary>
        /// <param name="radioSerialNumber">radio serial number</param>
        /// <param name="warning">warning message to UI. e.g. change license features due to upgrade</param>
        /// <returns>CFS version change</returns>
        public virtual CFSUpdateResult RecoverRadioLicense(string radioSerialNumber, out string warning)
        {
            // Throws if the radio is unknown or disabled, or if its last job is Error, Pending,
            // FlowPending or UserCancel. In those cases the license server is never asked to
            // recover anything.
            Radio radio = this.CheckRadio(radioSerialNumber);
            byte[] capacityResponse;
            // The capability response filled here is handed to DoRecover unchanged.
            List<RadioSoftwareLicense> featureList = this.GetFlexServerRadioFeatureList(radioSerialNumber, out capacityResponse);

            // An empty or null recovered list is reported as an error, not treated as nothing to
            // do.
            if (featureList == null || !featureList.Any())
            {
                throw new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.NoLicensesRecovered);
            }

            // The derived check can set warning even when it returns true, and the next step reads
            // it.
            if (!this.CheckFeatureCompatibilityForRecover(radio, featureList, out warning))
            {
                throw new LegacyCommonException(CommonExceptionDataFactory.Create(Pritatro.Common.LegacyCustomException.CommonErrorCode.RadioSerialNumberNoCompatibleLicenseRecover, radio.SerialNumber));
            }

            // feature list may not change, no need to call recover service.
            if (!string.IsNullOrEmpty(warning) && string.CompareOrdinal(warning, Resources.RMC_NO_Changed_Features) == 0)
            {
                // Callers must treat a null return as "features unchanged". The exception below
                // covers a different case: recovery ran but produced no updated or created
                // features.
                return null;
            }

            CFSUpdateResult cfsUpdateResult = this.DoRecover(radio, featureList, capacityResponse);
            // A null result is treated the same as a result whose UpdatedList and CreatedList are
            // both empty.
            if (cfsUpdateResult == null || (!cfsUpdateResult.RadioFeatureObjs.UpdatedList.Any() && cfsUpdateResult.RadioFeatureObjs.CreatedList.Count == 0))
            {
                throw new LegacyCommonException(string.Format(System.Globalization.CultureInfo.CurrentCulture, Resources.Licenses_Recover_LicenseUpdateToDate, radioSerialNumber));
            }

            return cfsUpdateResult;
        }

        /// <summary>
        /// submit license assignment implementation
        /// </summary>
        /// <param name="EIDDetailList">EID dictioanry, key is the entitlementID and value is EID</param>
        /// <param name="device">device</param>
        /// <param name="JobContainerGuid">flow container GUID, represent the operator's intent.</param>
        public abstract CFSUpdateResult SubmitLicenseAssignment(List<EIDDetail> EIDDetailList, RadioBase device, Dictionary<System.Guid, Dictionary<string, System.Guid>> newTemplateDic, System.Guid JobContainerGuid, ISystemKeyData SelectedSystemID);

        /// <summary>
        /// submit license assignment implementation
        /// </summary>
        /// <param name="EIDDetailList">EID dictioanry, key is the entitlementID and value is EID</param>
        /// <param name="device">device</param>
        /// <param name="JobContainerGuid">flow container GUID, represent the operator's intent.</param>
        public abstract CFSUpdateResult SubmitLicenseAssignment(List<EIDDetail> EIDDetailList, RadioBase device, System.Guid JobContainerGuid, ISystemKeyData SelectedSystemID);

        /// <summary>
        /// restore license
        /// </summary>
        public abstract CFSUpdateResult RestoreDevice(List<UIModels.RadioLicenseBase> selectedList, Dictionary<System.Guid, Dictionary<string, System.Guid>> newTemplateDic, System.Guid JobContainerGuid, ISystemKeyData SelectedSystemID = null);

        /// <summary>
        /// restore license
        /// </summary>
        public abstract CFSUpdateResult RestoreDevice(List<UIModels.RadioLicenseBase> selectedList, System.Guid JobContainerGuid, ISystemKeyData SelectedSystemID);

        #endregion

        #region concreate service implementation
        /// <summary>
        /// Prepare the radio feature filter from the selected EID details
        /// </summary>
        /// <param name="selectedEIDDetails">selected EIDDetail List, if this list is empty, then query all of the related radios</param>
        /// <returns>radio feature filter</returns>
        public abstract RadioFeatureFilter PrepareLicenseFilter(List<EIDDetail> selectedEIDDetails);

        /// <summary>
        /// Construct EIDDetail List
        /// </summary>
        public abstract List<EIDDetail> ConstructEIDDetailList(List<RadioEntitledLicense> licenseList);

        /// <summary>
        /// Construct soft ware license
        /// </summary>
        /// <param name="theEIDDetail">theEIDDetail</param>
        /// <param name="licenseList">license list</param>
        /// <param name="license">return value</param>
        public abstract bool ConstructSoftwareLicense(EIDDetail theEIDDetail, IList<RadioSoftwareLicense> licenseList, out RadioSoftwareLicense license);

        /// <summary>
        /// Submit capability response to KCure or FNE/Flex server, it is service bus scenario
        /// 1) for BL 1.0, upgrade to service bus, submit response to FNE server
        /// 2) for BL 2.0, upgrade to service bus, submit response to kcure server
        /// </summary>
        /// <param name="device">device</param>
        /// <param name="radioSoftwareLicense">license</param>
        /// <param name="capacityResponse">capacity response</param>
        public abstract CFSUpdateResult DoRecover(Radio device, List<RadioSoftwareLicense> radioSoftwareLicense, byte[] capacityResponse);

        /// <summary>
        /// Check radio and license feature for recover scenario
        /// </summary>
        /// <param name="device">device</param>
        /// <param name="softwareLicenseList">license list</param>
        public abstract bool CheckFeatureCompatibilityForRecover(Radio device, List<RadioSoftwareLicense> softwareLicenseList, out string warning);
        #endregion

        /// <summary>
        ///  restore EIDDetail Information
        /// </summary>
        /// <param name="detail">UI model </param>
        /// <param name="license">retrieve from flex server.</param>
        protected void CopyEIDInfo(EIDDetail detail, RadioEntitledLicense license)
        {
            // Clears per-session state (selection and capability response), then copies the counts
            // and activation ID from the server license. license.License must not be null.
            detail.IsSelected = false;
            detail.EntitlementID = license.EID;
            detail.CapabilityResponse = null;

            detail.PurchasedCount = license.TotalLicenseCount;
            detail.AvailableCount = license.AvailableLicenseCount;
            detail.ActivationID = license.License.AID;

            // when restore feature, should set this count as 0.
            detail.RegistrationQuantity = 0;
        }

        /// <summary>
        /// Filter unsupported license type
        /// </summary>
        /// <param name="licenseList">license list</param>
        /// <returns>filter license list</returns>
        protected virtual List<RadioEntitledLicense> FilterNotSupportedLicenses(List<RadioEntitledLicense> licenseList)
        {
            // The base returns the same list instance unchanged. Derived types override this to
            // drop license types.
            return licenseList;
        }

        /// <summary>
        /// Register license
        /// </summary>
        /// <param name="radioSerialNumber">radio serial number</param>
        /// <param name="licenseList">Generate CPS Feature Item list</param>
        protected byte[] RegisterLicense(string radioSerialNumber, List<RadioSoftwareLicense> licenseList)
        {
            // Returns the capability response that the adapter produces for the submitted batch.
            return RadioManagementSoftwareLicenseAdapter.Instance.SubmitLicense(radioSerialNumber, licenseList);
        }

        /// <summary>
        /// Check radio
        /// </summary>
        /// <param name="deviceId">device Id</param>
        /// <param name="device">device UI data model</param>
        /// <returns>Radio entity</returns>
        protected virtual Radio CheckRadio(System.Guid deviceId, RadioBase device)
        {
            // Looks the radio up by device UUID. The UI model checks below only run when a model
            // is passed.
            Radio assignedDevice = null;
            assignedDevice = this.ServerAccessor.GetRadioByDeviceUuid(deviceId, true);
            if (assignedDevice == null)
            {
                throw new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.DeviceInformationDoesNotExist, Resources.RMC_DeviceNoExistForEditTemplate, null);
            }

            //It might be related to ZeroTouchMode. If it's ZeroTouchMode, the device is a fake temp device that there's no exist correct .
            //So it's impossible or meaningless to compare the time stamp. just ignore it.
            if (device != null)
            {
                if (assignedDevice.Uuid != device.DeviceUuid)
                {
                    throw new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.DeviceInformationDoesNotExist, Resources.RMC_DeviceNoExistForEditTemplate, null);
                }

                // If CompareTimeStamp returns false, the operation is rejected with a
                // timestamp-conflict error instead of acting on a radio whose stored state differs
                // from what the UI holds.
                if (!Pritatro.CommonCPS.RadioManagement.CommonBase.Utility.Utility.CompareTimeStamp(assignedDevice.Timestamp, device.RadioTimestamp))
                {
                    throw new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.FeatureOperationByRadioTimestampConflict);
                }
            }

            // Blocks the same four job states as CheckRadioStatus, but with a different message.
            // This overload does not check RadioStatus.
            if (assignedDevice.LastJob != null)
            {
                if ((assignedDevice.LastJob.JobStatus == JobStatus.Error) || (assignedDevice.LastJob.JobStatus == JobStatus.Pending)
                    || (assignedDevice.LastJob.JobStatus == JobStatus.FlowPending) || (assignedDevice.LastJob.JobStatus == JobStatus.UserCancel))
                {
                    throw new LegacyCommonException(
                        string.Format(
                            System.Globalization.CultureInfo.CurrentCulture,
                            Resources.Licenses_Submit_SelectedRadioHasActiveJob,
                            assignedDevice.SerialNumber));
                }
            }

            return assignedDevice;
        }

        /// <summary>
        /// Check radio
        /// </summary>
        /// <param name="radioSerialNumber">radio serial number</param>
        /// <returns>Radio entity</returns>
        protected virtual Radio CheckRadio(string radioSerialNumber)
        {
            // Looks the radio up by serial number, then applies the disabled and last-job checks.
            Radio radio = this.ServerAccessor.GetRadioByDeviceID(radioSerialNumber, true);
            if (radio == null)
            {
                throw new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.DeviceInformationDoesNotExist, Resources.RMC_DeviceNoExistForEditTemplate, null);
            }

            CheckRadioStatus(radio);

            return radio;
        }

        /// <summary>
        /// whether the configuration uuid is null
        ///     if not, throw exception that can't add fpu
        /// </summary>
        /// <param name="device">radio</param>
        protected void CheckRadioHaveConfiguraion(Radio device)
        {
            // WorkingCodeplug is read directly, so callers must pass a radio that has one. Only a
            // missing ConfigurationUuid is reported as an error.
            if (!device.WorkingCodeplug.ConfigurationUuid.HasValue)
            {
                throw new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.CannotUpdateFPUWithoutConfig);
            }
        }

        /// <summary>
        /// Register License
        /// </summary>
        /// <param name="EIDDetailList"> EIDDetail List</param>
        /// <param name="registerRadioIdentifier">radio identifier</param>
        /// <param name="reduceAvailableCount">If reduce the available count of EIDDetail</param>
        /// <returns>capability response</returns>
        protected byte[] RegisterLicense(List<EIDDetail> EIDDetailList, string registerRadioIdentifier, bool reduceAvailableCount)
        {
            // Builds one batch from all eligible details and registers it with a single server
            // call.
            var allLicenses = new List<RadioSoftwareLicense>();
            var hasRegiserCountEIDDetails = new List<EIDDetail>();
            for (int i = 0; i < EIDDetailList.Count; i++)
            {
                var detail = EIDDetailList[i];
                RadioSoftwareLicense registeredLicense;
                // Details with no available count are skipped. ConstructSoftwareLicense receives
                // the licenses collected so far and may decline a detail. A declined detail is
                // neither registered nor decremented.
                if (detail.AvailableCount > 0 && this.ConstructSoftwareLicense(detail, allLicenses, out registeredLicense))
                {
                    hasRegiserCountEIDDetails.Add(detail);
                    allLicenses.Add(registeredLicense);
                }
            }

            // This call runs even when no detail qualified, in which case the list is empty.
            var capabilityResponse = this.RegisterLicense(registerRadioIdentifier, allLicenses);
            // Counts are reduced only after the submit returns, so if it throws, AvailableCount
            // stays as it was. Example: three details with counts 3, 0 and 1, where both non-zero
            // ones are accepted, end at 2, 0 and 0.
            if (reduceAvailableCount)
            {
                foreach (var detail in hasRegiserCountEIDDetails)
                {
                    // Each accepted detail loses exactly one, whatever its RegistrationQuantity.
                    detail.AvailableCount--;
                }
            }

            return capabilityResponse;
        }

        /// <summary>
        /// Check if the device has any pending feature license
        /// </summary>
        /// <param name="radioFeatures">Radio Features</param>
        /// <returns>If the device has any pending feature license</returns>
        protected virtual bool CheckPendingLicenseForRecover(List<RadioFeature> radioFeatures)
        {
            // Returns true at the first feature in Active_PendingRevoke or Pending_PendingRevoke.
            // An empty list returns false.
            foreach (var itr in radioFeatures)
            {
                if ((itr.DisplayStatus == (long)RadioFeatureState.Active_PendingRevoke) || (itr.DisplayStatus == (long)RadioFeatureState.Pending_PendingRevoke))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Retrieve license from Flex server with capablity response
        /// </summary>
        /// <param name="radioSerialNumber">device/Radio serial number</param>
        /// <param name="capabilityResponse">capability response</param>
        /// <returns>radio license list</returns>
        protected virtual List<RadioSoftwareLicense> GetFlexServerRadioFeatureList(string radioSerialNumber, out byte[] capabilityResponse)
        {
            // The adapter returns the license list and also fills capabilityResponse through the
            // out parameter.
            return
                RadioManagementSoftwareLicenseAdapter.Instance.RecoverLicenses(radioSerialNumber, out capabilityResponse);
        }

        /// <summary>
        /// Retrieve license from Flex server with capability response
        /// </summary>
        /// <param name="deviceID">device ID</param>
        /// <param name="capabilityResponse">capability response</param>
        /// <returns>radio license list</returns>
        protected virtual FeatureList GetFlexServerDeviceFeatureList(string deviceID, out byte[] capabilityResponse)
        {
            // Unlike the radio variant, this uses RetrieveLicenses keyed by device ID and returns
            // a FeatureList.
            return
                RadioManagementSoftwareLicenseAdapter.Instance.RetrieveLicenses(deviceID, out capabilityResponse);
        }

        /// <summary>
        /// create validate entity for restore/register CFS
        /// </summary>
        /// <param name="existingDevice">existing device</param>
        /// <returns>ValidateEntitySet</returns>
        protected ValidateEntitySet CreateValidateSetForRestoreAndRegisterCFS(Radio existingDevice)
        {
            // The set is tied to the radio UUID and is given an empty field list, which the steps
            // below fill.
            ValidateEntitySet set = new ValidateEntitySet()
            {
                RelatedObject = existingDevice.Uuid,
                Type = ValidateFieldType.Radio,
                ValidateEntityList = new List<ValidatedField>()
            };

            // The radio's own field is always required. A null field throws instead of adding a
            // null entry.
            ValidatedField field = Pritatro.CommonCPS.RadioManagement.CommonBase.Utility.Utility.GetValidatedField(existingDevice);
            if (field == null)
            {
                throw new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.ParameterCanNotBeNull, "field");
            }

            set.ValidateEntityList.Add(field);

            // The codeplug field is added only when the radio has a working codeplug, so the set
            // holds one or two entries.
            if (existingDevice.WorkingCodeplug != null)
            {
                field = Pritatro.CommonCPS.RadioManagement.CommonBase.Utility.Utility.GetValidatedField(existingDevice.WorkingCodeplug);
                if (field == null)
                {
                    throw new LegacyCommonException(Pritatro.Common.LegacyCustomException.CommonErrorCode.ParameterCanNotBeNull, "field");
                }

                set.ValidateEntityList.Add(field);
            }

            return set;
        }

        /// <summary>
        /// check radio status
        /// </summary>
        /// <param name="radio">radio object</param>
        private void CheckRadioStatus(Radio radio)
        {
            // Disabled is checked before the job state, so a disabled radio reports as disabled
            // even when its last job is also blocked.
            if (radio.RadioStatus == (int)RadioStatus.Disabled)
            {
                throw new LegacyCommonException(CommonExceptionDataFactory.Create(Pritatro.Common.LegacyCustomException.CommonErrorCode.RadioSerialNumberDisabled, radio.SerialNumber));
            }

            if (radio.LastJob != null)
            {
                // Only these four states block the operation. Any other state, or no last job at
                // all, passes.
                if ((radio.LastJob.JobStatus == JobStatus.Error) || (radio.LastJob.JobStatus == JobStatus.Pending)
                    || (radio.LastJob.JobStatus == JobStatus.FlowPending) || (radio.LastJob.JobStatus == JobStatus.UserCancel))
                {
                    throw new LegacyCommonException(CommonExceptionDataFactory.Create(Pritatro.Common.LegacyCustomException.CommonErrorCode.RadioSerialNumberHaveActiveJobList, radio.SerialNumber));
                }
            }
        }
    }
}
