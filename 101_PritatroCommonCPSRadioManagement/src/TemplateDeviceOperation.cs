namespace Pritatro.CommonCPS.RadioManagement.SharedServices
{
    using Pritatro.CommonCPS.Common.CommonUtility;
    using Pritatro.CommonCPS.RadioManagement.CommonBase.Enums;
    using Pritatro.CommonCPS.RadioManagement.CommonBase.Utility;
    using Pritatro.CommonCPS.Server.CommonDBConstants;
    using Pritatro.CommonCPS.Server.EntityModel;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using Pritatro.Common.CustomException;
    using Pritatro.Common.LegacyCustomException;
    using Pritatro.CommonCPS.ResourceRepository;
    using SharedUtility.Arguments;
    using Utility = Pritatro.CommonCPS.RadioManagement.CommonBase.Utility.Utility;

    /// <summary>
    /// It's responsible for the codeplug for Template
    /// </summary>
    internal class TemplateDeviceOperation : DeviceOperation, ITemplateDeviceOperation
    {
        /// <summary>
        /// Template Pre-Import process
        /// </summary>
        /// <param name="filePath">Local file path of the Template file</param>
        /// <param name="template">the template golde file</param>
        /// <returns>The updated Template went through pre-import process and ready to import to server</returns>
        public Template PreImportTemplateToServer(string filePath, Template template)
        {
            if (!string.IsNullOrEmpty(filePath))
            {
                // The file is uploaded first, and its server UUID is linked to the template before
                // the name is derived from the file name.
                RMFile rmFile = ServerAccessor.GetInstance(true, false).AddFile(filePath, FileType.Template);
                template.RMFile = rmFile;
                template.FileUuid = rmFile.Uuid;
                // The base name taken from the file path is limited to 320 characters by the
                // utility.
                string templateBaseName = ServiceUtility.GetFileBaseName(filePath, 320);
                template.TemplateBaseName = templateBaseName;
                //// template name is based on file basename during pre-import to server; We don't use actual name fro template
                template.Name = null;              
            }

            return template;
        }

        /// <summary>
        /// Build the ValidateEntitySet for scheduler job operation(Scheduler also need to schedule Special Feature Info and OTAP key info(for template)
        /// </summary>
        /// <param name="radio">the source radio object</param>
        /// <param name="currentCodpelug">the current codeplug object</param>
        /// <param name="workingCodeplug">the working codeplug object</param>
        /// <param name="set">the ValidateEntitySet object to fill</param>
        public override void BuildValidateSetForPCRScheduleJob(Radio radio, Codeplug currentCodpelug, Codeplug workingCodeplug, ref ValidateEntitySet set)
        {
            if (workingCodeplug != null && workingCodeplug.Template != null)
            {
                // The template is cast with as and then dereferenced without a check, so a
                // template that is not a MatrixTemplate causes a NullReferenceException here.
                MatrixTemplate mt = workingCodeplug.Template as MatrixTemplate;
                Utility.AppendValidatedField(set.ValidateEntityList, mt);
                // The OTAP key is added based on its UUID, not on whether the navigation property
                // is loaded, so a null key object can be appended.
                if (mt.MatrixOTAPKeyUuid != null)
                {
                    Utility.AppendValidatedField(set.ValidateEntityList, mt.MatrixOTAPKey);
                }
                if (mt.MatrixPrivacyKeys != null)
                {
                    foreach (var key in mt.MatrixPrivacyKeys)
                    {
                        Utility.AppendValidatedField(set.ValidateEntityList, key);
                    }
                }
                if (mt.MatrixRASKeys != null)
                {
                    foreach (var key in mt.MatrixRASKeys)
                    {
                        Utility.AppendValidatedField(set.ValidateEntityList, key);
                    }
                }
                if (mt.MatrixSymmetricKeys != null)
                {
                    foreach (var key in mt.MatrixSymmetricKeys)
                    {
                        Utility.AppendValidatedField(set.ValidateEntityList, key);
                    }
                }
            }
        }

        /// <summary>
        /// Get PCR Keys
        /// </summary>
        /// <param name="device">a radio object</param>
        /// <returns>the PCR Key data got from device codeplug</returns>
        public override PCRKeyData GetPCRKeys(Radio device)
        {
            PCRKeyData keys = new PCRKeyData();
            if (device != null)
            {
                // Each getter replaces a list in keys only when the template has one. Otherwise
                // the default lists of a new PCRKeyData are left in place, and the ForEach calls
                // below rely on them not being null.
                GetOTAPKey(device, keys);
                GetPrivacyKey(device, keys);
                GetRASKey(device, keys);
                GetSymmetricKey(device, keys);
                // The back-references from keys to templates are cleared, probably to break cycles
                // before the keys are returned. These are the same key objects the template holds,
                // so the template's own keys are changed too.
                keys.OTAPKeys.ForEach(k => k.MatrixTemplates = null);
                keys.PrivacyKeys.ForEach(k => k.MatrixTemplates = null);
                keys.RASKeys.ForEach(k => k.MatrixTemplates = null);
                keys.SymmetricKeys.ForEach(k => k.MatrixTemplates = null);
            }

            return keys;
        }

        /// <summary>
        /// run the override status
        /// </summary>
        /// <param name="filePath">the file path for import</param>
        /// <param name="deviceToImport">the radio to import</param>
        /// <param name="option">the part need to run</param>
        public override void PreImportRadioToServer(string filePath, Radio deviceToImport, Pritatro.CommonCPS.Server.CommonDBConstants.ImportOption option)
        {
            // With ImportOption.None nothing is uploaded. This method also assumes the working
            // codeplug is not null.
            if (ImportOption.None == option)
            {
                return;
            }

            if (deviceToImport.WorkingCodeplug.Template != null)
            {
                this.PreImportTemplateToServer(filePath, deviceToImport.WorkingCodeplug.Template);
            }
        }

        /// <summary>
        /// Get the job type
        /// </summary>
        /// <param name="generateTemplateOrConfig">whether generate template or not</param>
        /// <param name="applyToRadio">whether apply to radio or not</param>
        /// <returns>the job type</returns>
        public override ImportOption GetServerReadyJobtOption(bool generateTemplateOrConfig, bool applyToRadio)
        {
            return ImportOption.NewTemplate;
        }

        /// <summary>
        /// The implementaiton of Import CSV for Template
        /// </summary>
        /// <param name="existedRadio">the existed radio</param>
        /// <param name="templateName">The template name</param>
        /// <param name="configName">The configuration name</param>
        /// <param name="copiedRadioSN">the copied radio serial</param>
        /// <param name="radioRq">the radio request prepared</param>
        /// <returns>the radio request</returns>
        public override ImportRadioFromCSVRequest HandleTemplateAndConfigForImportCSV(Radio existedRadio, string templateName, string configName, string copiedRadioSN, ImportRadioFromCSVRequest radioRq, ImportCsvCache cache, ref List<string> warningList)
        {
            ITemplateService templateService = ServiceContainer.Instance.TemplateService;
            Template template = null;

            // A blank template name, or the delete marker, clears the template on the request
            // instead of leaving the previous value.
            if (string.IsNullOrEmpty(templateName) || Utility.IsDeleteChar(templateName))
            {
                radioRq.TemplateUuid = null;
            }
            else
            {
                // Templates are cached by name across rows of one import, so each name is looked
                // up on the server at most once. A name that is not found is not cached, so it is
                // queried again on every row that uses it.
                if (cache.TemplateCahce.ContainsKey(templateName))
                {
                    template = cache.TemplateCahce[templateName];
                }
                else
                {
                    template = templateService.GetTemplateByName(templateName);
                }

                // An unknown template name does not stop the row. The template is cleared and a
                // warning is added.
                if (template == null)
                {
                    radioRq.TemplateUuid = null;
                    warningList.Add(WarningMessageConverter.OriginalToSource(PropertyHelper.GetPropertyName(() => Resources.RMC_TemplateNotExist_Warning_For_ImportCSV), 0));
                }
                else
                {
                    if (!cache.TemplateCahce.ContainsKey(templateName))
                    {
                        cache.TemplateCahce.Add(templateName, template);
                    }

                    radioRq.TemplateUuid = template.Uuid;
                }
            }

            // A clone check is run only when an existing radio's working codeplug would move to a
            // different template. Either a failed check or a CommonException from the service is
            // reported as the same model-mismatch error.
            if (template != null && existedRadio != null && existedRadio.WorkingCodeplug != null && template.Uuid != existedRadio.WorkingCodeplug.TemplateUuid)
            {
                bool validateResult = false;
                try
                {
                    validateResult = templateService.CloneCheck(template, existedRadio, CommandType.Import);
                }
                catch (CommonException)
                {
                    throw new LegacyCommonException(CommonErrorCode.TempPlateModelMissMatch);
                }

                if (!validateResult)
                {
                    throw new LegacyCommonException(CommonErrorCode.TempPlateModelMissMatch);
                }
            }

            // License features are fetched only for radios that are new or have no status. A
            // temporary radio carrying only the serial number is passed for the lookup. The CFS
            // model type is kept only on Matrix requests.
            if (existedRadio == null || existedRadio.RadioStatus == (int)RadioStatus.None)
            {
                if (template != null)
                {
                    Radio radio = new Radio() { SerialNumber = radioRq.SerialNumber };
                    int cfsModelType;
                    radioRq.FeaturesList = templateService.GetRadioLicenseFeatures(radio, template, out cfsModelType).ToList();
                    if (radioRq is ImportMatrixRadioFromCSVRequest)
                    {
                        (radioRq as ImportMatrixRadioFromCSVRequest).CfsModelType = cfsModelType;
                    }
                }
            }
           
            return radioRq;
        }

        /// <summary>
        /// check validation
        /// </summary>
        /// <param name="rd">the radio</param>
        /// <param name="rq">the radio request</param>
        /// <returns>is it qualified</returns>
        public override bool IsQualifiedRadio(Radio rd, ImportRadioFromCSVRequest rq)
        {
            if (rd == null)
            {
                return false;
            }

            // A radio qualifies only when its working codeplug has a template assigned.
            return (rd.WorkingCodeplug?.TemplateUuid) != null;
        }

        /// <summary>
        /// Get the default region for import 
        /// </summary>
        /// <returns>return default region for template</returns>
        public override RegionName? GetDefaultRegion()
        {
            return null;
        }

        /// <summary>
        /// get registered App Licenses info
        /// </summary>
        /// <returns>the current application licenses info</returns>
        public override List<AppLicenseInfo> GetRegisteredAppLicenses()
        {
            return null;
        }

        /// <summary>
        /// Get the name list of PCR applications.
        /// </summary>
        /// <returns>the list of PCR applications</returns>
        public override List<string> GetPCRAppLicenseNames()
        {
            return new List<string>();
        }

        /// <summary>
        /// Get PCR D$ Application name list that need to be selected by default.
        /// </summary>
        /// <returns>the default selected app license list</returns>
        public override List<string> GetPCRDefaultAppLicenseNames()
        {
            return new List<string>();
        }

        /// <summary>
        /// Get PCR D$ Application list that need to be selected by default.
        /// </summary>
        /// <returns>the default selected app license list</returns>
        public override List<AppLicenseInfo> GetPCRDefaultAppLicenses()
        {
            return new List<AppLicenseInfo>();
        }

        /// <summary>
        /// whether app license support RRP special feature
        /// </summary>
        /// <param name="regionList">the region list of current template</param>
        /// <returns>return true or false to indicate whether app license support RRP special feature</returns>
        public override bool IsAppLicenseSupport_RRP(IList<RegionName?> regionList)
        {
            return false;
        }

        /// <summary>
        /// Functions that handle on validate CFS codeplug for PCR
        /// </summary>
        /// <param name="sourceCFS">the source CFD string</param>
        /// <param name="targetCFS">the target CFS string</param>
        /// <returns>Any conflict in these 2 CFS strings?</returns>
        public override bool ValidatePCRCFS_Equal(string sourceCFS, string targetCFS)
        {
            bool result = true;

            // If either string is null or empty, no comparison is made and the result stays true,
            // meaning no conflict is reported.
            if (sourceCFS != null && sourceCFS.Length > 0 && targetCFS != null && targetCFS.Length > 0)
            {
                System.Xml.XmlNode sourceLtdRoot;
                System.Xml.XmlNode targetLtdRoot;
                PrepareCFSList(sourceCFS, targetCFS, out sourceLtdRoot, out targetLtdRoot);

                // The lists must hold the same number of features before any values are compared.
                // Differing counts fail at once.
                if (sourceLtdRoot.ChildNodes.Count != targetLtdRoot.ChildNodes.Count)
                {
                    result = false;
                }
                else
                {
                    foreach (System.Xml.XmlNode targetEle in targetLtdRoot.ChildNodes)
                    {
                        // The indexer returns the first child element with that name. A feature
                        // present in the target but absent from the source is not treated as a
                        // difference here; only the count check above can catch it.
                        System.Xml.XmlElement sourceEle = sourceLtdRoot[targetEle.Name];
                        if (sourceEle != null && sourceEle.InnerText != targetEle.InnerText)
                        {
                            result = false;
                            break;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Functions that handle on validate CFS codeplug for PCR
        /// </summary>
        /// <param name="sourceCFS">the source CFD string</param>
        /// <param name="targetCFS">the target CFS string</param>
        /// <returns>Any conflict in these 2 CFS strings?</returns>
        public override bool ValidatePCRCFS(string sourceCFS, string targetCFS)
        {
            bool result = true;

            // Empty or null inputs skip the check and return true.
            if (sourceCFS != null && sourceCFS.Length > 0 && targetCFS != null && targetCFS.Length > 0)
            {
                System.Xml.XmlNode sourceLtdRoot;
                System.Xml.XmlNode targetLtdRoot;
                PrepareCFSList(sourceCFS, targetCFS, out sourceLtdRoot, out targetLtdRoot);
                // Only target features marked CFS_DISABLED matter here. The check fails when the
                // source has that same feature as CFS_ENABLED or FREE, that is, when the source
                // has a feature the target lacks. Features missing from the source, and every
                // other state, are ignored.
                for (int i = 0; i < targetLtdRoot.ChildNodes.Count; i++)
                {
                    if (targetLtdRoot.ChildNodes[i].InnerText.Equals("CFS_DISABLED"))
                    {
                        if (sourceLtdRoot[targetLtdRoot.ChildNodes[i].Name] != null)
                        {
                            if (sourceLtdRoot[targetLtdRoot.ChildNodes[i].Name].InnerText.Equals("CFS_ENABLED") || sourceLtdRoot[targetLtdRoot.ChildNodes[i].Name].InnerText.Equals("FREE"))
                            {
                                result = false;
                                break;
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Get the name of exported codeplug file
        /// </summary>
        /// <param name="serialNumber">the serial number of radio</param>
        /// <param name="templateName">the template name of radio</param>
        /// <param name="configName">the config name of radio</param>
        /// <param name="hasPBA">has PBA or not</param>
        /// <returns>the name of exported codeplug file</returns>
        public override string GetFileNameForExportCodeplug(string serialNumber, string templateName, string configName, bool? hasPBA)
        {
            // The template name takes priority. The serial number is used only when no template
            // name is given.
            if (!string.IsNullOrEmpty(templateName))
            {
                return templateName;
            }
            else
            {
                return serialNumber;
            }
        }

        /// <summary>
        /// Gets the import option.
        /// </summary>
        /// <param name="isCreateRadio">if set to <c>true</c> [is create radio].</param>
        /// <param name="isCreateTemplate">if set to <c>true</c> [is create template].</param>
        /// <param name="isCreateConfig">if set to <c>true</c> [is create configuration].</param>
        /// <param name="isApply">if set to <c>true</c> [is apply].</param>
        /// <returns>Import option</returns>
        public override ImportOption GetImportOption(bool isCreateRadio, bool isCreateTemplate, bool isCreateConfig, bool isApply)
        {
            // Only template creation counts for the import option; the other flags have no effect
            // on it.
            return isCreateTemplate ? ImportOption.NewTemplate : ImportOption.None;
        }

        /// <summary>
        /// According to Template type to judge if Radio can import or not.
        /// </summary>
        /// <param name="isCreateRadio">the create radio option</param>
        /// <param name="isCreateConfig">the create configuration option</param>
        /// <returns>true means can import in Template type,otherwise false.</returns>
        public override bool CanImportRadio(bool isCreateRadio, bool isCreateConfig)
        {
            return true;
        }

        /// <summary>
        /// Determines whether this instance is initialize import radio.
        /// </summary>
        /// <param name="canOverride">if set to <c>true</c> [can override].</param>
        /// <returns>Yes/No</returns>
        public override bool IsInitializeImportRadio(out bool canOverride)
        {
            canOverride = true;
            return true;
        }

        /// <summary>
        /// validate the application info is valid，not the d$ application
        /// </summary>
        /// <param name="licenseName">the application license name</param>
        /// <returns>若是ARS_APPLICATION、DVRS_APPLICATION、ARS,DVRS则返回 true，其他返回false</returns>
        public override bool IsValidAppLicense(string licenseName)
        {
            return Utility.IsAppLicense_RadioManagement(licenseName);
        }

        /// <summary>
        /// Determines export codeplugs or not.
        /// </summary>
        /// <param name="radioStatus">The radio status.</param>
        /// <param name="hasPBA">Whether the radio is exported with PBA.</param>
        /// <returns>Yes/No</returns>
        public override bool CanExportCodeplug(RadioStatus radioStatus, bool? hasPBA)
        {
            // Export is refused only for radios whose status is None. The PBA flag has no effect
            // on the result.
            return RadioStatus.None != radioStatus;
        }

        /// <summary>
        /// Validate Codeplug Version
        /// </summary>
        /// <param name="radio">the radio</param>
        public override void ValidateCodeplugVersion(Radio radio)
        {
        }

        /// <summary>
        /// To Validate IP Addresses conflict with LocalServerIPAddress
        /// </summary>
        /// <param name="arge">the radio constraint model</param>
        /// <param name="locationEnable">whether Location is enabled</param>
        /// <param name="p25LocationReporting">the P25 Location Reporting is enabled</param>
        /// <param name="arsMode">the ARS Mode</param>
        /// <param name="directLocationRegistration">the DirectLocationRegistration</param>
        /// <param name="locationServerIPAddress">the IP Address of location server</param>
        /// <param name="error">the error to output</param>
        /// <returns>true-validate successfully;otherwise false</returns>
        public override bool ValidateIPConflictWithLocalServerIPAddress(Apx_ArgumentOfSharedConstraint arge, bool? locationEnable, bool? p25LocationReporting, int? arsMode, bool? directLocationRegistration, string locationServerIPAddress, out CommonErrorCode error)
        {
            error = CommonErrorCode.Noerror;
            // This branch applies only when there are no data profiles. The location server
            // address supplied by the caller is compared against each subscriber-side address in
            // turn. The first match decides the error code and ends the check.
            if (arge.APXDataProfile == null && locationEnable == true && p25LocationReporting == true && arsMode != (int)APXARSMode.Disable && directLocationRegistration == true)
            {
                //check if Bluetooth DUN Server Config -> Subscriber Unit to Comp IP Address has conflict with LocationServerIPAddress
                if (!string.IsNullOrEmpty(arge.BluetoothDUNSubscriberIP) && arge.BluetoothDUNSubscriberIP.Equals(locationServerIPAddress))
                {
                    error = CommonErrorCode.ApxCPS_LocationServerIpAddressConflictWithDDMSPeerIPAddress;
                    return false;
                }

                //check if DCM(DDMS) -> Subscriber Unit to Comp IP Address has conflict with LocationServerIPAddress
                if (!string.IsNullOrEmpty(arge.DeviceSubscriberIP) && arge.DeviceSubscriberIP.Equals(locationServerIPAddress))
                {
                    error = CommonErrorCode.ApxCPS_LocationServerIpAddressConflictWithDDMSPeerIPAddress;
                    return false;
                }

                //check if DataProfile -> Comp IP Address has conflict with LocationServerIPAddress
                if (!string.IsNullOrEmpty(arge.DataProfileSubscriberIP) && arge.DataProfileSubscriberIP.Equals(locationServerIPAddress))
                {
                    error = CommonErrorCode.ApxCPS_LocationServerIpAddressConflictWithDataProfileCompSubscriberIPAddress;
                    return false;
                }

                //check if DataProfile -> Air Interface IP Address has conflict with LocationServerIPAddress
                if (!string.IsNullOrEmpty(arge.DataProfileAirInterfaceIP) && arge.DataProfileAirInterfaceIP.Equals(locationServerIPAddress))
                {
                    error = CommonErrorCode.ApxCPS_LocationServerIPAddressConflictWithDataProfileAirInterfaceIPAddress;
                    return false;
                }

                if (!string.IsNullOrEmpty(arge.DeviceBluetoothDUNSubscriberIP) && arge.DeviceBluetoothDUNSubscriberIP.Equals(locationServerIPAddress))
                {
                    error = CommonErrorCode.ApxCPS_LocationServerIpAddressConflictWithWanIpAddressBluetoothDunSubscriberUnitToCompIPAddress;
                    return false;
                }
            }
            else if (arge.APXDataProfile != null)
            {
                foreach (APXDataProfile dp in arge.APXDataProfile)
                {
                    // This test does not depend on the profile, yet it is evaluated for every
                    // profile. When either flag is not true, no profile is checked.
                    if ((locationEnable == true) && (p25LocationReporting == true))
                    {
                        if (dp.ArsMode != (int)APXARSMode.Disable && dp.DirectLocationRegistration == true)
                        {
                            if (!string.IsNullOrEmpty(arge.DeviceSubscriberIP) && arge.DeviceSubscriberIP.Equals(dp.LocationServerIPAddress))
                            {
                                error = CommonErrorCode.ApxCPS_DataProfileLocationServerIpAddressConflictWithDDMSPeerIPAddress;
                                return false;
                            }

                            if (!string.IsNullOrEmpty(arge.BluetoothDUNSubscriberIP) && arge.BluetoothDUNSubscriberIP.Equals(dp.LocationServerIPAddress))
                            {
                                error = CommonErrorCode.ApxCPS_LocationServerIpAddressConflictWithWanIpAddressBluetoothDunSubscriberUnitToCompIPAddress;
                                return false;
                            }
                            if (!string.IsNullOrEmpty(arge.DeviceBluetoothDUNSubscriberIP) && arge.DeviceBluetoothDUNSubscriberIP.Equals(dp.LocationServerIPAddress))
                            {
                                error = CommonErrorCode.ApxCPS_LocationServerIpAddressConflictWithWanIpAddressBluetoothDunSubscriberUnitToCompIPAddress;
                                return false;
                            }
                            if (!string.IsNullOrEmpty(arge.DataProfileSubscriberIP) && arge.DataProfileSubscriberIP.Equals(dp.LocationServerIPAddress))
                            {
                                error = CommonErrorCode.ApxCPS_LocationServerIpAddressConflictWithDataProfileCompSubscriberIPAddress;
                                return false;
                            }
                            if (!string.IsNullOrEmpty(arge.DataProfileAirInterfaceIP) && arge.DataProfileAirInterfaceIP.Equals(dp.LocationServerIPAddress))
                            {
                                error = CommonErrorCode.ApxCPS_LocationServerIPAddressConflictWithDataProfileAirInterfaceIPAddress;
                                return false;
                            }
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// To Validate IP Addresses conflict with BluetoothPANNetworkBaseAddress
        /// </summary>
        /// <param name="arge">the radio constraint model</param>
        /// <param name="bluetoothPANNetworkBaseAddress">the BluetoothPANNetworkBaseAddress</param>
        /// <param name="error">the error to output</param>
        /// <returns>true-validate successfully;otherwise false</returns>
        public override bool ValidataIPConflictWithBluetoothPANNetworkBaseAddress(Apx_ArgumentOfSharedConstraint arge, string bluetoothPANNetworkBaseAddress, out CommonErrorCode error)
        {
            error = CommonErrorCode.Noerror;
            // Each configured address is tested against the eleven-address pool built from the
            // base address. Empty addresses are skipped. The first conflict found determines the
            // error code returned.
            if (!string.IsNullOrEmpty(arge.DeviceSubscriberIP))
            {
                // validate SubscriberUnitToCompIPAddress
                if (ValidateBluetoothPANNetworkBaseAddressPoolWithOtherAddress(bluetoothPANNetworkBaseAddress, arge.DeviceSubscriberIP))
                {
                    error = CommonErrorCode.ApxCPS_BluetoothPANNetworkBaseAddressPoolConflictWithDeviceSubscriberIPAddress;
                    return false;
                }
            }

            if (!string.IsNullOrEmpty(arge.DevicePeerIP))
            {
                // validate PeerIPAddress
                if (ValidateBluetoothPANNetworkBaseAddressPoolWithOtherAddress(bluetoothPANNetworkBaseAddress, arge.DevicePeerIP))
                {
                    error = CommonErrorCode.ApxCPS_BluetoothPANNetworkBaseAddressPoolConflictWithDevicePeerIPAddress;
                    return false;
                }
            }

            if (!string.IsNullOrEmpty(arge.DeviceBluetoothDUNSubscriberIP))
            {
                // validate SubscriberUnitToCompIPAddress
                if (ValidateBluetoothPANNetworkBaseAddressPoolWithOtherAddress(bluetoothPANNetworkBaseAddress, arge.DeviceBluetoothDUNSubscriberIP))
                {
                    error = CommonErrorCode.ApxCPS_BluetoothPANNetworkBaseAddressPoolConflictWithDeviceBluetoothDUNSubscriberIPAddress;
                    return false;
                }
            }

            if (!string.IsNullOrEmpty(arge.DeviceBluetoothDUNPeerIP))
            {
                // validate PeerIPAddress
                if (ValidateBluetoothPANNetworkBaseAddressPoolWithOtherAddress(bluetoothPANNetworkBaseAddress, arge.DeviceBluetoothDUNPeerIP))
                {
                    error = CommonErrorCode.ApxCPS_BluetoothPANNetworkBaseAddressPoolConflictWithDeviceBluetoothDUNPeerIPAddress;
                    return false;
                }
            }

            if (!string.IsNullOrEmpty(arge.BluetoothDUNSubscriberIP))
            {
                // validate SubscriberUnitToCompIPAddress
                if (ValidateBluetoothPANNetworkBaseAddressPoolWithOtherAddress(bluetoothPANNetworkBaseAddress, arge.BluetoothDUNSubscriberIP))
                {
                    error = CommonErrorCode.ApxCPS_BluetoothPANNetworkBaseAddressPoolConflictWithBluetoothDUNSubscriberIPAddress;
                    return false;
                }
            }

            if (!string.IsNullOrEmpty(arge.DataProfileSubscriberIP))
            {
                // validate SubscriberUnitToCompIPAddress
                if (ValidateBluetoothPANNetworkBaseAddressPoolWithOtherAddress(bluetoothPANNetworkBaseAddress, arge.DataProfileSubscriberIP))
                {
                    error = CommonErrorCode.ApxCPS_BluetoothPANNetworkBaseAddressPoolConflictWithDataProfileCompSubscriberIPAddress;
                    return false;
                }
            }

            if (!string.IsNullOrEmpty(arge.DataProfileAirInterfaceIP))
            {
                // validate PeerIPAddress
                if (ValidateBluetoothPANNetworkBaseAddressPoolWithOtherAddress(bluetoothPANNetworkBaseAddress, arge.DataProfileAirInterfaceIP))
                {
                    error = CommonErrorCode.ApxCPS_BluetoothPANNetworkBaseAddressPoolConflictWithDataProfileAirInterfaceIPAddress;
                    return false;
                }
            }

            if (!string.IsNullOrEmpty(arge.BluetoothDUNPeerIP))
            {
                // validate PeerIPAddress
                if (ValidateBluetoothPANNetworkBaseAddressPoolWithOtherAddress(bluetoothPANNetworkBaseAddress, arge.BluetoothDUNPeerIP))
                {
                    error = CommonErrorCode.ApxCPS_BluetoothPANNetworkBaseAddressPoolConflictWithBluetoothDUNPeerIPAddress;
                    return false;
                }
            }

            if (!string.IsNullOrEmpty(arge.DataProfilePeerIP))
            {
                // validate PeerIPAddress
                if (ValidateBluetoothPANNetworkBaseAddressPoolWithOtherAddress(bluetoothPANNetworkBaseAddress, arge.DataProfilePeerIP))
                {
                    error = CommonErrorCode.ApxCPS_BluetoothPANNetworkBaseAddressPoolConflictWithDataProfileCompPeerIPAddress;
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// To Validate IP Addresses Conflict For LINK2
        /// </summary>
        /// <param name="arge">the radio constraint model</param>
        /// <param name="IsDVRSMSUOperation">whether the radio is DVRS MSU Operation</param>
        /// <param name="PeerIP_Link2">the PeerIPAddress for LINK2</param>
        /// <param name="SubscriberIP_Link2">the SubscriberIP for LINK2</param>
        /// <param name="error">the error to output</param>
        /// <returns>true-validate successfully;otherwise false</returns>
        public override bool ValidataIPConflictLink2IPs(Apx_ArgumentOfSharedConstraint arge, bool IsDVRSMSUOperation, string PeerIP_Link2, string SubscriberIP_Link2, out CommonErrorCode error)
        {
            error = CommonErrorCode.Noerror;
            bool result = true;
            // Checking error here makes the subscriber block below run only if the peer block
            // found no conflict. Inside each block, a later match overwrites an earlier one, so
            // the subscriber-IP comparison wins when both match.
            if ((IsDVRSMSUOperation) && (PeerIP_Link2 != null) && (error == CommonErrorCode.Noerror))
            {
                // validate PeerIPAddress_Link2 in LINK2 configuration
                if (!string.IsNullOrEmpty(arge.DevicePeerIP) && (PeerIP_Link2.Trim().Equals(arge.DevicePeerIP.Trim())))
                {
                    error = CommonErrorCode.ApxCPS_LAN1PeerIPAndLAN2PeerIPMustBeDifferentOnDeviceTab;
                }

                if (!string.IsNullOrEmpty(arge.DeviceSubscriberIP) && (PeerIP_Link2.Trim().Equals(arge.DeviceSubscriberIP.Trim())))
                {
                    error = CommonErrorCode.ApxCPS_LAN1SubscriberIPAndLAN2PeerIPMustBeDifferentOnDeviceTab;
                }
            }

            if ((IsDVRSMSUOperation) && (SubscriberIP_Link2 != null) && (error == CommonErrorCode.Noerror))
            {
                // validate SubscriberIP_Link2 in LINK2 configuration
                if (!string.IsNullOrEmpty(arge.DevicePeerIP) && (SubscriberIP_Link2.Trim().Equals(arge.DevicePeerIP.Trim())))
                {
                    error = CommonErrorCode.ApxCPS_LAN1PeerIPAndLAN2SubscriberIPMustBeDifferentOnDeviceTab;
                }

                if (!string.IsNullOrEmpty(arge.DeviceSubscriberIP) && (SubscriberIP_Link2.Trim().Equals(arge.DeviceSubscriberIP.Trim())))
                {
                    error = CommonErrorCode.ApxCPS_LAN1SubscriberIPAndLAN2SubscriberIPMustBeDifferentOnDeviceTab;
                }
            }

            if (error != CommonErrorCode.Noerror)
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Validate and Reset Region With DAppRegion
        /// </summary>
        /// <param name="d">the radio </param>
        public override void ResetRegionWithAppRegion(Radio d)
        {
            // The radio's region is overwritten only when the application has a default region.
            // Otherwise the existing region is kept.
            RegionName? appRegion = RegistryAndSettingProxy.GetInstance().RegistryAndSetting.GetDefaultRegion();

            if (appRegion.HasValue)
            {
                d.RegionName = appRegion;
            }
        }

        /// <summary>
        /// Get OTAPKey keys of PCR for Template operation
        /// </summary>
        /// <param name="rd">the radio</param>
        /// <param name="keys">the key data to return</param>
        private static void GetOTAPKey(Radio rd, PCRKeyData keys)
        {
            if (rd.WorkingCodeplug != null && rd.WorkingCodeplug.Template != null)
            {
                // As above, a non-Matrix template gives null from the cast and throws here.
                MatrixOTAPKey key = (rd.WorkingCodeplug.Template as MatrixTemplate).MatrixOTAPKey;
                if (key != null)
                {
                    // The list is cleared first so that it holds exactly the template's single
                    // OTAP key.
                    keys.OTAPKeys.Clear();
                    keys.OTAPKeys.Add(key);
                }
            }
        }

        /// <summary>
        /// Get Privacy keys of PCR for Template operation
        /// </summary>
        /// <param name="rd">the radio</param>
        /// <param name="keys">the key data to return</param>
        private static void GetPrivacyKey(Radio rd, PCRKeyData keys)
        {
            if (rd.WorkingCodeplug != null && rd.WorkingCodeplug.Template != null)
            {
                List<MatrixPrivacyKey> keyList = (rd.WorkingCodeplug.Template as MatrixTemplate).MatrixPrivacyKeys;
                if (keyList != null)
                {
                    // The template's own list instance is assigned, not a copy, so later changes
                    // to keys.PrivacyKeys affect the template.
                    keys.PrivacyKeys = keyList;
                }
            }
        }

        /// <summary>
        /// Get RAS keys of PCR for Template operation
        /// </summary>
        /// <param name="rd">the radio</param>
        /// <param name="keys">the key data to return</param>
        private static void GetRASKey(Radio rd, PCRKeyData keys)
        {
            if (rd.WorkingCodeplug != null && rd.WorkingCodeplug.Template != null)
            {
                List<MatrixRASKey> keyList = (rd.WorkingCodeplug.Template as MatrixTemplate).MatrixRASKeys;
                if (keyList != null)
                {
                    keys.RASKeys = keyList;
                }
            }
        }

        /// <summary>
        /// Get SymmetricS keys of PCR for Template operation
        /// </summary>
        /// <param name="rd">the radio</param>
        /// <param name="keys">the key data to return</param>
        private static void GetSymmetricKey(Radio rd, PCRKeyData keys)
        {
            if (rd.WorkingCodeplug != null && rd.WorkingCodeplug.Template != null)
            {
                List<MatrixSymmetricKey> keyList = (rd.WorkingCodeplug.Template as MatrixTemplate).MatrixSymmetricKeys;
                if (keyList != null)
                {
                    keys.SymmetricKeys = keyList;
                }
            }
        }

        private static void PrepareCFSList(string sourceCFS, string targetCFS, out System.Xml.XmlNode sourceLtdRoot, out System.Xml.XmlNode targetLtdRoot)
        {
            // XmlResolver is set to null so that loading the feature strings does not resolve
            // external entities or DTDs.
            System.Xml.XmlDocument sourceLtdCfsinfo = new System.Xml.XmlDocument() { XmlResolver = null };
            System.Xml.XmlDocument targetLtdCfsinfo = new System.Xml.XmlDocument() { XmlResolver = null };
            // A string without an LTD_CFS_LIST element is treated as a bare list of feature
            // elements and wrapped in one, so both forms parse to the same root. Checking with
            // Contains means any occurrence of the text, even inside a value, selects the
            // already-wrapped path.
            if (sourceCFS.Contains("LTD_CFS_LIST"))
            {
                sourceLtdCfsinfo.LoadXml(sourceCFS);
            }
            else
            {
                string str = "<LTD_CFS_LIST>" + sourceCFS + "</LTD_CFS_LIST>";
                sourceLtdCfsinfo.LoadXml(str);
            }

            if (targetCFS.Contains("LTD_CFS_LIST"))
            {
                targetLtdCfsinfo.LoadXml(targetCFS);
            }
            else
            {
                string str = "<LTD_CFS_LIST>" + targetCFS + "</LTD_CFS_LIST>";
                targetLtdCfsinfo.LoadXml(str);
            }

            sourceLtdRoot = sourceLtdCfsinfo.DocumentElement;

            // When the list is nested inside another document root, it is located anywhere below
            // that root. If no such element exists, the out value becomes null and the callers
            // dereference it.
            if (!sourceLtdRoot.Name.Equals("LTD_CFS_LIST"))
            {
                sourceLtdRoot = sourceLtdRoot.SelectSingleNode("//LTD_CFS_LIST");
            }

            targetLtdRoot = targetLtdCfsinfo.DocumentElement;
            if (!targetLtdRoot.Name.Equals("LTD_CFS_LIST"))
            {
                targetLtdRoot = targetLtdRoot.SelectSingleNode("//LTD_CFS_LIST");
            }
        }

        /// <summary>
        /// To validate the BluetoothPANNetworkBaseAddress Pool conflicts with other IP address
        /// </summary>
        /// <param name="bluetoothPANNetworkBaseAddress">the BluetoothPANNetworkBaseAddress</param>
        /// <param name="address">the address</param>
        /// <returns>true-conflict otherwise false</returns>
        private static bool ValidateBluetoothPANNetworkBaseAddressPoolWithOtherAddress(string bluetoothPANNetworkBaseAddress, string address)
        {
            // A null base address or a null address counts as no conflict. An empty base address
            // is different: it reaches the split and the catch, and so is reported as a conflict.
            if (bluetoothPANNetworkBaseAddress == null || address == null)
            {
                return false;
            }

            // Any parse failure is reported as a conflict, not as a pass. This covers a base with
            // fewer than four dot-separated parts or a non-numeric last octet. A malformed base
            // address therefore makes every non-empty address being checked fail validation.
            try
            {
                string[] ips = bluetoothPANNetworkBaseAddress.Split(new char[] { '.' });
                // The bound is inclusive, so i takes the values 0 to 10. That makes eleven
                // candidates, not ten.
                for (int i = 0; i <= 10; i++)
                {
                    string bpanNetWorkAdress = ips[0] + "." + ips[1] + "." + ips[2] + "." + (Convert.ToInt32(ips[3], CultureInfo.CurrentCulture) + i).ToString(CultureInfo.CurrentCulture);
                    if (address.Trim().Equals(bpanNetWorkAdress.Trim()))
                    {
                        return true;
                    }
                }
            }
            catch
            {
                return true;
            }

            return false;
        }
    }
}
