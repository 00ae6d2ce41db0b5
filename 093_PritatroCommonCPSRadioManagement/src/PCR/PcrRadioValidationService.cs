/*
 * Validates whether a programming, writing or other job can run on a PCR radio, and rejects any
 * unsupported combination by throwing LegacyCommonException with a CommonErrorCode. The public
 * ValidateDevice overloads run family-specific checks first, then hand off to
 * RadioValidationService. This class overrides its hooks for writing, for any job, for required
 * config, for extra per-transport checks and for change indicators. For the combined WiredOrOTA
 * preference, ValidateAnyJob tries OTA, RRP and Wired in turn and ORs each passing transport into
 * a connection mask. The outer ValidateDevice uses that mask to turn a PROGRAMMING job into a
 * WRITE job when it has no OTAP bit. Key checks run only in hosted deployments; otherwise the keys
 * are only serialized into the SecurityFieldRequest.
 */
using BL.Core.Interface;
using Pritatro.Common.LegacyCustomException;
using Pritatro.CommonCPS.CommonContract;
using Pritatro.CommonCPS.RadioManagement.CommonBase;
using Pritatro.CommonCPS.RadioManagement.ConvertorExtensions;
using Pritatro.CommonCPS.RadioManagement.Global;
using Pritatro.CommonCPS.RadioManagement.LocalService.Validation.Radio.PCR;
using Pritatro.CommonCPS.RadioManagement.SharedServices;
using Pritatro.CommonCPS.Server.CommonDBConstants;
using Pritatro.CommonCPS.Server.EntityModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pritatro.CommonCPS.RadioManagement.LocalService.PCR
{
    /// <summary>
    /// PCR variant of RadioValidationService; it keeps no state of its own and works only through
    /// the base's _serviceContainer and _serverAccessorProvider.
    /// </summary>
    public class PcrRadioValidationService : RadioValidationService
    {
        public PcrRadioValidationService(IServiceContainer serviceContainer, IServerAccessorProvider serverAccessorProvider)
            : base(serviceContainer, serverAccessorProvider)
        {            
        }
        
        /// <summary>
        /// Same checks as the nine-argument overload, plus a corrected job type worked out from the
        /// connection mask that overload returns.
        /// </summary>
        public override void ValidateDevice(Radio radio, JobType type, bool isRestoreJob, bool restoreJob_PbaCanNotBeDirectlyModified, TransportPreference transport, bool isWriteProtected, bool isGeneratingConfig, out SecurityFieldRequest updatedCP, out int supportedConnections, out JobType correctedJobType)
        {
            //There might be exception thrown for unsupported transport. If so, directly throw exception.
            ValidateDevice(radio, type, isRestoreJob, restoreJob_PbaCanNotBeDirectlyModified, transport, isWriteProtected, isGeneratingConfig, out updatedCP, out supportedConnections);

            correctedJobType = type;
            //Check whether the OTAP job can be downgraded to Writing Job
            if ((transport.Equals(TransportPreference.WiredOrOTA)) && correctedJobType == JobType.PROGRAMMING &&  (!IsOtapInMethods(supportedConnections)))
            {
                correctedJobType = JobType.WRITE;
            }
        }

        private bool IsOtapInMethods(int supportedConnections)
        {
            // Tests only the bit with value 2 in the mask; 3 gives true, 1 gives false, and 0
            // gives false.
            return (2 & supportedConnections) > 0;
        }        

        /// <summary>
        /// Runs the PCR family rules before base.ValidateDevice, so these errors win over any error
        /// the base would raise.
        /// </summary>
        public override void ValidateDevice(Radio radio, JobType type, bool isRestoreJob, bool restoreJob_PbaCanNotBeDirectlyModified, TransportPreference transport, bool isWriteProtected, bool isGeneratingConfig, out SecurityFieldRequest updatedCP, out int supportedConnections)
        {
            if(radio.ProductFamily.HasValue)
            {
                // These two families are rejected for every job type, before any other check.
                if(((int )ProductFamily.NB_Enterprise )==radio.ProductFamily.Value || ((int)ProductFamily.NB_AVI) == radio.ProductFamily.Value)
                throw new LegacyCommonException(CommonErrorCode.PCR_UnSupported_Repeater2_OperationDueToCFS);
            }

            if(radio.ProductFamily.HasValue)
            {
               // Write and programming jobs on the listed families need a working codeplug id and
               // a generated configuration id. The ConfigurationUuid check is reached only when
               // WorkingCodeplugUuid has a value.
               if(type == JobType.WRITE || type == JobType.PROGRAMMING)
               {
                   if (((int)ProductFamily.PCR400_LE) == radio.ProductFamily.Value || ((int)ProductFamily.NB_Enterprise) == radio.ProductFamily.Value || ((int)ProductFamily.NB_AVI) == radio.ProductFamily.Value)
                   {
                       if (!radio.WorkingCodeplugUuid.HasValue || !radio.WorkingCodeplug.ConfigurationUuid.HasValue)
                       {
                           throw new LegacyCommonException(CommonErrorCode.NoGeneratedConfigForRepeaterJobs);
                       }
                   }                   
               }
           }

            // PCR400_LE cannot be validated while generating a configuration, whatever the job
            // type.
            if (radio.ProductFamily.HasValue &&  ((int)ProductFamily.PCR400_LE == radio.ProductFamily.Value) && isGeneratingConfig)
            {
                throw new LegacyCommonException(CommonErrorCode.PCR400LE_NotSupported_GeneratingConfiguration);
            }
            base.ValidateDevice(radio, type, isRestoreJob, restoreJob_PbaCanNotBeDirectlyModified, transport, isWriteProtected, isGeneratingConfig, out updatedCP, out supportedConnections);
        }
        /// <summary>
        /// make sure codeplug belonging to the device is valid for this device
        /// </summary>
        /// <param name="type"></param>
        /// <param name="transport"></param>
        /// <param name="radio"></param>
        /// <returns></returns>
        protected override void ValidateWritingJob(Radio radio, TransportPreference transport, bool isRestoreJob, bool restoreJob_PbaCanNotBeDirectlyModified, bool isWriteProtected, out SecurityFieldRequest updatedCP)
        {
            // PCR writing never asks for security field updates; the writing checks are left
            // entirely to the PCR radio service.
            updatedCP = null;

            (_serviceContainer.RadioService as IPcrRadioService).ValidatePCRWriting(radio);
        }
        /// <summary>
        /// Only WiredOrOTA gets special handling here; any single transport goes straight to the
        /// base implementation.
        /// </summary>
        protected override void ValidateAnyJob(Radio radio, JobType type, TransportPreference transport, bool isRestoreJob, bool restoreJob_PbaCanNotBeDirectlyModified, bool isWriteProtected, out SecurityFieldRequest fieldsShallBeUpdated, out int supportedConnections)
        {
            if (transport == TransportPreference.WiredOrOTA)
            {
                // The mask starts at zero so the catch block can tell whether any transport has
                // passed so far.
                supportedConnections = 0; 
                fieldsShallBeUpdated = null;
                // Order matters: Wired is last, so its failure is the only one that can be
                // rethrown.
                TransportPreference[] transports = new TransportPreference[] { TransportPreference.OTA, TransportPreference.RRP, TransportPreference.Wired };
                for (int i = 0; i < transports.Count(); i++)
                {
                    
                    try
                    {
                        // The status check passes false for isWriteProtected on every attempt, not
                        // the caller's value. Each attempt overwrites fieldsShallBeUpdated, so no
                        // values are merged across transports.
                        ValidateStatus(radio, type, isRestoreJob, restoreJob_PbaCanNotBeDirectlyModified, transports[i], false, out fieldsShallBeUpdated);
                        // ExtraValidation writes keys into this object, so it is created when the
                        // status check left it null.
                        if (fieldsShallBeUpdated == null) fieldsShallBeUpdated = new SecurityFieldRequest();
                        ExtraValidation(radio, type, transports[i], fieldsShallBeUpdated);
                        // The change-indicator check runs per transport, because OTA and non-OTA
                        // rules differ.
                        ValidateChangeIndicator(radio, type, transports[i], isRestoreJob);
                        
                        //Save the supported connections 
                        supportedConnections = supportedConnections | Enum2Enum.ConvertTransportToConnectionMethod(transports[i], radio);
                    }catch(Pritatro.Common.CustomException.CommonException)
                    {
                        // Failures of earlier transports are swallowed. An exception escapes only
                        // when Wired, the last transport, fails and neither OTA nor RRP passed. If
                        // any transport passed, the method returns normally with that partial
                        // mask.
                        if (supportedConnections == 0 && i == (transports.Count() - 1))
                        {
                            //No transport is supported, throw out the exception
                            throw;
                        }
                    }
                }
                return;
            }
            base.ValidateAnyJob(radio, type, transport, isRestoreJob, restoreJob_PbaCanNotBeDirectlyModified, isWriteProtected, out fieldsShallBeUpdated, out supportedConnections);
        }

        /// <summary>
        /// A write job counts as configured when it has either a configuration id or a template id;
        /// with neither it returns false.
        /// </summary>
        protected override bool HasRequiredConfig_For_WriteJob(Radio radio)
        {
            if(!radio.WorkingCodeplug.ConfigurationUuid.HasValue  )
            {
                return radio.WorkingCodeplug.TemplateUuid.HasValue ; //Template is compatible configuration 
            }
            return true;
        }

        protected override void ExtraValidation(Radio radio, JobType type, TransportPreference transport, SecurityFieldRequest fieldsShallBeUpdated)
        {
            // The same radio object is viewed as MatrixRadio to reach PCR-specific fields such as
            // IPProgramSystem.
            MatrixRadio pcrRadio = radio as MatrixRadio;

            // Runs the transport-specific family and data checks. Transports other than the three
            // listed add no check here.
            switch (transport)
            {
                case TransportPreference.OTA:
                    ValidateOta(radio, pcrRadio);
                    break;
                case TransportPreference.RRP:
                    ValidateRrp(type, pcrRadio);
                    break;
                case TransportPreference.Wired:
                    //PCR repeater can directly go to USB transport 
                    ValidateTransport(pcrRadio);
                    break;
            }

            // In hosted mode the keys are validated as well as filled. Otherwise they are only
            // fetched and serialized, without validation.
            if (RuntimeInfo.IsHostedDeployment)
            {
                //keys are synced in CFS not in rm hosted
                ValidatePcrKeys(radio, type, transport, fieldsShallBeUpdated, pcrRadio);
            }
            else
            {
                if (ShouldValidatePCRKeys(type, pcrRadio))
                {
                    FillPCRKeysIdAndValue(fieldsShallBeUpdated, _serviceContainer.DeviceOperation.GetPCRKeys(radio));
                }
            }
        }

        /// <summary>
        /// OTA needs a non-repeater family plus a radio id and a CAI on the current codeplug. A
        /// missing current codeplug is reported as a missing radio id.
        /// </summary>
        private static void ValidateOta(Radio radio, MatrixRadio pcrRadio)
        {
            if (pcrRadio.ProductFamily.HasValue)
            {
                switch ((ProductFamily)pcrRadio.ProductFamily.Value)
                {
                    case ProductFamily.PCR400_Repeater:
                    case ProductFamily.Repeater2:
                    case ProductFamily.PCR400_LE:
                    case ProductFamily.NB_AVI:
                    case ProductFamily.NB_Enterprise:
                        throw new LegacyCommonException(CommonErrorCode.UnSupportedOTAPUsingProductFamily);
                }
            }
            // pcrRadio and radio are the same object, so both lookups read the same current
            // codeplug.
            int? radioId = pcrRadio.CurrentCodeplug == null
                ? null
                : (pcrRadio.CurrentCodeplug as MatrixCodeplug).RadioId;
            if ((radioId == null)||
                   (String.IsNullOrEmpty(radioId.ToString())))
            {
                throw new LegacyCommonException(CommonErrorCode.NoRadioIDForOTAP);
            }
            int? cai = radio.CurrentCodeplug == null
                ? null
                : (radio.CurrentCodeplug as MatrixCodeplug).CAI;
            if ((cai == null)||(String.IsNullOrEmpty(cai.ToString())))
            {
                throw new LegacyCommonException(CommonErrorCode.NoCAIForOTAP);
            }
        }

        /// <summary>
        /// RRP first checks that the family is allowed and then checks further per IP program
        /// system type. A radio with no family skips the family check.
        /// </summary>
        private static void ValidateRrp(JobType type, MatrixRadio pcrRadio)
        {
            if (pcrRadio.ProductFamily.HasValue)
            {
                switch ((ProductFamily)pcrRadio.ProductFamily.Value)
                {
                    case ProductFamily.RepeaterUnknown:
                    case ProductFamily.PCR400_Repeater:
                    case ProductFamily.Repeater2:
                    case ProductFamily.PCR400_LE:
                    case ProductFamily.NB_Enterprise:
                    case ProductFamily.NB_AVI:
                    // Any family outside this list, including plain radios, is rejected for RRP.
                    case ProductFamily.All:
                        break;
                    default:
                        throw new LegacyCommonException(CommonErrorCode.UnSupportedRRUsingProductFamily);
                }
            }

            if (pcrRadio.IPProgramSystem == null)
            {
                throw new LegacyCommonException(CommonErrorCode.IP_Program_System_Unknown);
            }

            IPProgramSystemLE ipleSystem = pcrRadio.IPProgramSystem as IPProgramSystemLE;
            IPProgramSystemOther ipOtherSystem = pcrRadio.IPProgramSystem as IPProgramSystemOther;

            // Dispatch goes by the concrete IP program system type; a subtype not listed throws
            // NotImplementedException rather than a LegacyCommonException.
            if (pcrRadio.IPProgramSystem is IPProgramSystemDMR3)
            {
                ValidateRrpDmr3System(pcrRadio);
            }
            else if (ipleSystem != null)
            {
                ValidateRrpLeSystem(type, pcrRadio);
            }
            else if (ipOtherSystem != null)
            {
                ValidateRrpOtherSystem(pcrRadio);
            }
            else
            {
                throw new NotImplementedException("Provided IP program system is not implemented.");
            }
        }

        /// <summary>
        /// DMR3 RRP accepts the five repeater families listed; a radio with no family passes.
        /// </summary>
        private static void ValidateRrpDmr3System(MatrixRadio pcrRadio)
        {
            if (pcrRadio.ProductFamily.HasValue)
            {
                switch ((ProductFamily)pcrRadio.ProductFamily.Value)
                {
                    case ProductFamily.PCR400_Repeater:
                    case ProductFamily.Repeater2:
                    case ProductFamily.PCR400_LE:
                    case ProductFamily.NB_AVI:
                    case ProductFamily.NB_Enterprise:
                        break;
                    default:
                        throw new LegacyCommonException(CommonErrorCode.PCR_DMR3SystemRRPNotSupporedForProductFamily);
                }
            }
        }

        /// <summary>
        /// LE RRP is limited to PCR400_Repeater and Repeater2. It also needs a radio id, and a link
        /// type for any job other than NUL.
        /// </summary>
        private static void ValidateRrpLeSystem(JobType type, MatrixRadio pcrRadio)
        {
            if (pcrRadio.ProductFamily.HasValue)
            {
                switch ((ProductFamily)pcrRadio.ProductFamily.Value)
                {
                    case ProductFamily.PCR400_Repeater:
                    case ProductFamily.Repeater2:
                        break;
                    default:
                        throw new LegacyCommonException(CommonErrorCode.PCR_RepeaterOperationsWithLESystemAreSupportedOnlyOnQuantar);
                }
            }

            // A null or non-Matrix current codeplug leaves cp null, which makes radioId null and
            // throws before cp is dereferenced below.
            var cp = pcrRadio.CurrentCodeplug != null ? pcrRadio.CurrentCodeplug as MatrixCodeplug : null;
            int? radioId = cp?.RadioId;
            if ((radioId == null) ||
               (String.IsNullOrEmpty(radioId.ToString())))
            {
                throw new LegacyCommonException(CommonErrorCode.NoRadioIDForRRP);
            }
            // cp is non-null here, because a null cp would already have thrown NoRadioIDForRRP.
            if (type != JobType.NUL &&
                (cp.LinkType == LinkType.None || cp.LinkType == null))
            {
                // Not allow RRP of security job when check box "Do Not Change Radio-to-IP Link" 'checked' at the same time
                // otherwise can't read out radio status.
                throw new LegacyCommonException(CommonErrorCode.NoLinkTypeForRRP);
            }
        }

        /// <summary>
        /// Unlike its sibling checks, a radio with no family fails here, so Other-system RRP needs
        /// a known PCR400_LE, NB_Enterprise or NB_AVI family.
        /// </summary>
        private static void ValidateRrpOtherSystem(MatrixRadio pcrRadio)
        {
            if (pcrRadio.ProductFamily.HasValue)
            {
                switch ((ProductFamily)pcrRadio.ProductFamily.Value)
                {
                    case ProductFamily.PCR400_LE:
                    case ProductFamily.NB_Enterprise:
                    case ProductFamily.NB_AVI:
                        break;
                    default:
                        throw new LegacyCommonException(CommonErrorCode.PCR_MOTOTRBO_Repeater_OperationsWithOtherSystemAreSupportedOnlyOnDMR);
                }
            }
            else
            {
                throw new LegacyCommonException(CommonErrorCode.PCR_MOTOTRBO_Repeater_OperationsWithOtherSystemAreSupportedOnlyOnDMR);
            }
        }

        /// <summary>
        /// Wired is rejected for PCR400_LE and the NB families. All other families, and radios with
        /// no family, pass.
        /// </summary>
        private static void ValidateTransport(MatrixRadio pcrRadio)
        {
            if (pcrRadio.ProductFamily.HasValue)
            {
                switch ((ProductFamily)pcrRadio.ProductFamily.Value)
                {
                    case ProductFamily.PCR400_LE:
                    case ProductFamily.NB_Enterprise:
                    case ProductFamily.NB_AVI:
                        throw new LegacyCommonException(CommonErrorCode.PCR_NothingToDoAsNeitherOTAP_RRPTransportsApplicable);
                }
            }
        }

        /// <summary>
        /// Order: the OTAP authorization key is checked first, for OTA only, then privacy, RAS and
        /// symmetric keys. The first invalid set throws, and keys are serialized only after all
        /// checks pass.
        /// </summary>
        private void ValidatePcrKeys(Radio radio, JobType type, TransportPreference transport, SecurityFieldRequest fieldsShallBeUpdated, MatrixRadio pcrRadio)
        {
            ValidateOTAPKey(transport);
            if (ShouldValidatePCRKeys(type, pcrRadio))
            {
                IKeyValidationService keyValidationService = _serviceContainer.ValidationService as IKeyValidationService;
                PCRKeyData keys = _serviceContainer.DeviceOperation.GetPCRKeys(radio);

                // Check RAS flag of repeater radio
                bool repeaterRasAuthenticationDisabled = (_serviceContainer.RadioService as IPcrRadioService).ValidateRepeaterRasAuthenticationDisabled(radio);

                // Check DigitalCFS flag
                bool isDigitalCfsActive = IsFeatureActive(radio.RadioFeatures, PCR_CFSFeatureCode.DigitalCFS);
                // Blank privacy values are allowed only from codeplug version 23.00.00 and with
                // privacy type None or Basic. Example: version 22.10.00 gives false, and the
                // privacy type call is skipped by short-circuit.
                bool isBlankValueValid = new BLVersion(radio.WorkingCodeplug?.CodeplugVersion) >= new BLVersion("23.00.00") &&
                    (_serviceContainer.RadioService as IPcrRadioService).ValidatePrivacyTypeNoneOrBasic(radio);
                ValidatePrivacyKey(keys.PrivacyKeys, keyValidationService, isBlankValueValid);
                // A radio with no family is checked as ProductFamily.All, which is not a repeater,
                // so its RAS keys always go to the service.
                ValidateRASKey(keys.RASKeys, keyValidationService, pcrRadio.ProductFamily.HasValue ? (ProductFamily)pcrRadio.ProductFamily.Value : ProductFamily.All, repeaterRasAuthenticationDisabled, isDigitalCfsActive);
                ValidateSymmetricKey(keys.SymmetricKeys, keyValidationService);

                FillPCRKeysIdAndValue(fieldsShallBeUpdated, keys);
            }
        }
        /// <summary>
        /// Returns false for a null or empty list, or when no feature matches the code. Only the
        /// first match is used, and it counts as active when its status is above NotPaid.
        /// </summary>
        public bool IsFeatureActive(List<RadioFeature> radioFeatures, PCR_CFSFeatureCode cfsFeatureCode)
        {
            if (radioFeatures == null || radioFeatures.Count == 0)
                return false;

            RadioFeature feature = radioFeatures.FirstOrDefault(a => a.FeatureName.Equals((int)cfsFeatureCode));

            // When no feature matched, the lifted comparison against null yields false.
            return feature?.CurrentStatus > (int)RadioFeatureStatus.NotPaid;
        }

        /// <summary>
        /// Restore jobs skip all change-indicator checks. Only write and programming jobs with a
        /// non-null indicator are checked, in the order firmware, files, license.
        /// </summary>
        protected override void ValidateChangeIndicator(Radio radio, JobType type, TransportPreference transport, bool isRestoreJob)
        {
            if (isRestoreJob)
            {
                return;
            }

            var radioCodeplug = radio.WorkingCodeplug as MatrixCodeplug;

            if ((type == JobType.WRITE || type == JobType.PROGRAMMING) &&
                radioCodeplug.ChangeIndicator != null)
            {
                ValidateChangeIndicatorFw(radio, transport, radioCodeplug);
                ValidateChangeIndicatorFiles(radio, transport, radioCodeplug);
                ValidateChangeIndicatorLicense(transport, radioCodeplug);
            }
        }

        /// <summary>
        /// Keys are skipped for NUL jobs and for PCR400_LE and the NB families. A radio with no
        /// family is still checked.
        /// </summary>
        private bool ShouldValidatePCRKeys(JobType type, MatrixRadio pcrRadio)
        {
            return type != JobType.NUL &&
                (!pcrRadio.ProductFamily.HasValue ||
                ((int)ProductFamily.PCR400_LE != pcrRadio.ProductFamily.Value &&
                (int)ProductFamily.NB_Enterprise != pcrRadio.ProductFamily.Value &&
                (int)ProductFamily.NB_AVI != pcrRadio.ProductFamily.Value));
        }

        /// <summary>
        /// The whole key set is stored as one XML string; a null request object is silently left
        /// alone.
        /// </summary>
        private static void FillPCRKeysIdAndValue(SecurityFieldRequest fieldsShallBeUpdated, PCRKeyData keys)
        {
            if (fieldsShallBeUpdated != null)
            {
                fieldsShallBeUpdated.PCRKeysIdAndValue = Serializer.Serialize_ToXMLString(keys);
            }
        }

        /// <summary>
        /// A firmware indicator is refused for OTA. Otherwise it is refused only when the transport
        /// is neither RRP nor Wired and ProductFamily equals 0x10.
        /// </summary>
        private void ValidateChangeIndicatorFw(Radio radio, TransportPreference transport, MatrixCodeplug workingCp)
        {
            if (IsChangeIndicatorOn(workingCp, ChangeIndicator.GENERATE_FW))
            {
                if (transport == TransportPreference.OTA)
                {
                    //"Firmware Upgrade-OTAP is not supported in cloning, OTAP or RRP."
                    throw new LegacyCommonException(CommonErrorCode.PCR_CPSUpgradeIndicator_AreNotSupportedForOTAP); // 2265
                }
                else if (transport != TransportPreference.RRP && radio.ProductFamily == 0x10 && transport != TransportPreference.Wired)
                {
                    //"Firmware Upgrade-OTAP for PCR400 Repeater product family supports over OTAP transport only."
                    throw new LegacyCommonException(CommonErrorCode.PCR_CPSUpgradeIndicator_AreNotSupportedForRepeaterByNoneOTAP); // 2308
                }
            }
        }

        /// <summary>
        /// OTA and non-OTA follow separate rules: OTA refuses file indicators outright, while other
        /// transports check that the files exist.
        /// </summary>
        private void ValidateChangeIndicatorFiles(Radio radio, TransportPreference transport, MatrixCodeplug workingCp)
        {
            if (transport == TransportPreference.OTA)
            {
                ValidateChangeIndicatorOta(workingCp);
            }
            else
            {
                ValidateChangeIndicatorNonOta(radio, workingCp);
            }
        }

        /// <summary>
        /// Throws if any one of the four file bits is set. Example: an indicator holding LPCM and
        /// LICENSE overlaps on LPCM, so it throws.
        /// </summary>
        private void ValidateChangeIndicatorOta(MatrixCodeplug workingCp)
        {
            ChangeIndicator ciForOta = ChangeIndicator.GENERATE_LPCM | ChangeIndicator.GENERATE_VOICE_ANNOUNCEMENT
                | ChangeIndicator.GENERATE_TEXT_TO_SPEECH | ChangeIndicator.GENERATE_PCR_BLUETOOTH_SENSOR_FILE;
            if (IsAnyChangeIndicatorOn(workingCp, ciForOta))
            {
                // @see CPSUpgradeIndicator_AreNotSupportedForOTAP
                throw new LegacyCommonException(CommonErrorCode.PCR_CPSUpgradeIndicatorsAreNotSupportedForOTAP); // 2621
            }
        }

        private void ValidateChangeIndicatorNonOta(Radio radio, MatrixCodeplug workingCp)
        {
            if (IsChangeIndicatorOn(workingCp, ChangeIndicator.GENERATE_FW))
            {
                // The factory picks a firmware validator for this codeplug and radio; any error
                // comes from its Validate call.
                PcrFirmwareValidatorFactory.BuildValidator(_serverAccessorProvider, workingCp, radio).Validate();
            }

            // If there is no file ID for this radio's CP (the CPSVersion may be wrong), we just think
            // the CPSUpgradeIndicator is on to check all required files.
            bool validateAll = !radio.WorkingCodeplug.FileUuid.HasValue && radio.WorkMode == (WorkMode.DIRECTED_VIA_FILE);

            // The call forwards to the three-argument overload, which does the per-file-type
            // checks.
            ValidateChangeIndicatorNonOta(radio, workingCp, validateAll);
        }

        /// <summary>
        /// Unlike the single-bit test, this returns true when any bit of the mask is set; a null
        /// indicator gives false.
        /// </summary>
        private static bool IsAnyChangeIndicatorOn(Codeplug codeplug, ChangeIndicator changeBit)
        {
            return codeplug.ChangeIndicator != null && (((int)codeplug.ChangeIndicator & (int)changeBit) > 0);
        }

        /// <summary>
        /// Each enabled category is checked in turn, and the first failure stops everything. When
        /// validateAll is true, every category is checked whatever the indicator bits say.
        /// </summary>
        private void ValidateChangeIndicatorNonOta(Radio radio, MatrixCodeplug workingCp, bool validateAll)
        {
            // please refer to the change indicator document when modify this method.
            if (validateAll || IsChangeIndicatorOn(workingCp, ChangeIndicator.GENERATE_LPCM))
            {
                // If the working codeplug is not a MatrixCodeplug, the null-conditional gives a
                // null list, which raises the category's empty-list error.
                ValidateList((radio.WorkingCodeplug as MatrixCodeplug)?.PCRLanguagePacks.Cast<PCRPackage>().ToList(),
                             CommonErrorCode.EmtpyPCRLanguagePack,
                             CommonErrorCode.PCRLanguagePackItemIsNull,
                             CommonErrorCode.PCRLanguagePackFileNotFound);
            }
            if (validateAll || IsChangeIndicatorOn(workingCp, ChangeIndicator.GENERATE_VOICE_ANNOUNCEMENT))
            {
                ValidateList((radio.WorkingCodeplug as MatrixCodeplug)?.PCRVoiceAnnouncements.Cast<PCRPackage>().ToList(),
                             CommonErrorCode.EmtpyPCRVoiceAnnouncement,
                             CommonErrorCode.PCRVoiceAnnouncementItemIsNull,
                             CommonErrorCode.PCRVoiceAnnouncementFileNotFound);
            }
            if (validateAll || IsChangeIndicatorOn(workingCp, ChangeIndicator.GENERATE_TEXT_TO_SPEECH))
            {
                ValidateList((radio.WorkingCodeplug as MatrixCodeplug)?.PCRTextToSpeechs.Cast<PCRPackage>().ToList(),
                             CommonErrorCode.EmtpyPCRTextToSpeech,
                             CommonErrorCode.PCRTextToSpeechItemIsNull,
                             CommonErrorCode.PCRTextToSpeechFileNotFound);
            }
            if (validateAll || IsChangeIndicatorOn(workingCp, ChangeIndicator.GENERATE_PCR_BLUETOOTH_SENSOR_FILE))
            {
                ValidateList((radio.WorkingCodeplug as MatrixCodeplug)?.PCRBluetoothSensorFiles,
                             CommonErrorCode.EmptyPCRBluetoothSensorFile,
                             CommonErrorCode.PCRBluetoothSensorFileItemIsNull,
                             CommonErrorCode.PCRBluetoothSensorFileNotFound);
            }
            if (validateAll || IsChangeIndicatorOn(workingCp, ChangeIndicator.GENERATE_PCR_CFS_CONFIG_FILE))
            {
                //for PCR400_LE \NB  
                ValidateList((radio.WorkingCodeplug as MatrixCodeplug)?.WoCConfigFiles,
                             CommonErrorCode.PCR_EmptyWoCConfigFile,
                             CommonErrorCode.PCR_WoCConfigFileItemIsNull,
                             CommonErrorCode.PCR_WoCConfigFileNotFound);
            }
        }

        /// <summary>
        /// License changes are allowed only over Wired and RRP; any other transport with
        /// GENERATE_LICENSE set throws.
        /// </summary>
        private void ValidateChangeIndicatorLicense(TransportPreference transport, MatrixCodeplug workingCp)
        {
            if (transport != TransportPreference.Wired
                && transport != TransportPreference.RRP
                && IsChangeIndicatorOn(workingCp, ChangeIndicator.GENERATE_LICENSE))
            {
                //"Feature License are not supported in cloning, OTAP."
                throw new LegacyCommonException(CommonErrorCode.FeatureLicenseIndicator_AreNotSupportedForAllRadios); //2277 
            }
        }

        /// <summary>
        /// A null list throws listNull, but an empty list passes because the loop has nothing to
        /// check. The first null item or missing file throws its own error.
        /// </summary>
        public void ValidateList(IEnumerable<PCRPackage> list, CommonErrorCode listNull, CommonErrorCode itemNull, CommonErrorCode fileNotExists)
        {
            if (list == null)
            {
                throw new LegacyCommonException(listNull);
            }
            foreach (PCRPackage pkg in list)
            {
                if (pkg == null)
                {
                    // PCRPackages could contain null item, this is just to avoid crash in case data is not sync up.
                    throw new LegacyCommonException(itemNull);
                }
                // Existence is looked up by the package's FileUuid through a fresh server accessor
                // instance on each item.
                if (!ServiceUtility.FileExist(_serverAccessorProvider.GetInstance(), pkg.FileUuid))
                {
                    throw new LegacyCommonException(fileNotExists);
                }
            }
        }
        #region PCR Keys
        /// <summary>
        /// Has effect only for OTA. A non-empty service message gives a generic invalid-key error
        /// labelled OTAPKey, and an empty one gives the specific OTAP key error.
        /// </summary>
        private void ValidateOTAPKey(TransportPreference transport)
        {
            string message;
            IKeyValidationService validationService = _serviceContainer.ValidationService as IKeyValidationService;
            if (transport == TransportPreference.OTA)
            {
                //validate OTAP key
                if (!validationService.ValidateAllOTAPAuthorizationKeys(out message))
                {
                    if (!string.IsNullOrEmpty(message))
                    {
                        throw new LegacyCommonException(CommonExceptionDataFactory.Create(CommonErrorCode.PCR_InvalidPCRKey, "OTAPKey"));
                    }
                    else
                    {
                        throw new LegacyCommonException(CommonErrorCode.PCR_CPSValueForOTAPAuthenticationKeyOrKeyIndexIsInvalid);
                    }
                }
            }
        }

        /// <summary>
        /// The service decides validity, including whether blank values count; this method only
        /// supplies a fallback message.
        /// </summary>
        private static void ValidatePrivacyKey(IList<MatrixPrivacyKey> keys, IKeyValidationService service,
                                               bool isBlankValueValid = false)
        {
            string message;
            if (!service.ValidatePrivacyKeys(keys, out message, isBlankValueValid))
            {
                if (string.IsNullOrEmpty(message))
                {
                    message = "Invalid Privacy Key.";
                }
                throw new LegacyCommonException(CommonExceptionDataFactory.Create(CommonErrorCode.PCR_InvalidPCRKey, message));
            }
        }

        /// <summary>
        /// RAS failures throw only when DigitalCFS is active; otherwise any failure is ignored.
        /// Example: Repeater2 with no keys and RAS disabled gives keysOk false with the resource
        /// message, and throws only if CFS is active.
        /// </summary>
        private static void ValidateRASKey(IList<MatrixRASKey> keys, IKeyValidationService service, ProductFamily productFamily, bool rasDisabled, bool isDigitalCfsActive)
        {
            string message = String.Empty;
            bool keysOk = true;

            // For PCR400_Repeater and Repeater2, a null or empty key list fails before the service
            // is asked.
            if (productFamily == ProductFamily.PCR400_Repeater || productFamily == ProductFamily.Repeater2)
            {
                keysOk = (keys != null) && keys.Any();
                if (!keysOk)
                {
                    message = PacResourceFactory.Instance().GetStringByErrorAndResourceID(CPSErrorCodes.PCR_AnyRASKeyInvalid.ToString(), null);
                }
            }
            
            // Equivalent to "not a repeater, or RAS not disabled"; a repeater with RAS disabled
            // skips the service check.
            if ((IsProductFamilyRepeater(productFamily) && !rasDisabled)
                    || (!IsProductFamilyRepeater(productFamily)))
            {
                // Short-circuit skips the service when keys already failed, which keeps the
                // resource message; otherwise the service's message replaces it.
                keysOk = keysOk && service.ValidateRASKeys(keys, out message);
            }

            if (isDigitalCfsActive && !keysOk)
            {
                if (string.IsNullOrEmpty(message))
                {
                    message = "Invalid RAS Key.";
                }
                throw new LegacyCommonException(CommonExceptionDataFactory.Create(CommonErrorCode.PCR_InvalidPCRKey, message));
            }
        }

        /// <summary>
        /// Only these two families count as repeaters for the RAS rules; LE and the NB families do
        /// not.
        /// </summary>
        private static bool IsProductFamilyRepeater(ProductFamily family)
        {
            return (family == ProductFamily.PCR400_Repeater || family == ProductFamily.Repeater2);
        }
        /// <summary>
        /// Fails with the service's message, or a default text when the service gives none.
        /// </summary>
        private static void ValidateSymmetricKey(IList<MatrixSymmetricKey> keys, IKeyValidationService service)
        {
            string message;
            if (!service.ValidateSymmetricKeys(keys, out message))
            {
                if (string.IsNullOrEmpty(message))
                {
                    message = "Invalid Symmetric Key.";
                }
                throw new LegacyCommonException(CommonExceptionDataFactory.Create(CommonErrorCode.PCR_InvalidPCRKey, message));
            }
        }
        #endregion 

    }
}
