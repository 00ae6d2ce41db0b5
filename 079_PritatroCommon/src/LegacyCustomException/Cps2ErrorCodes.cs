/*
 * Defines the numeric codes of two CPS2 error families and the family selector that goes with
 * them. Both code enums give every member an explicit value starting at 1, so the same number
 * recurs in each and only the family tells two codes apart. Since the values are written out,
 * reordering or sorting those members changes no code. ErrorCodeType has implicit values instead,
 * so its member order is part of its meaning.
 */
namespace Pritatro.Common.LegacyCustomException
{
    /// <summary>
    /// The CPS2 error codes. Cps2Exception shifts them by the Cps2AllPacs offset and uses the
    /// member name as the resource id.
    /// </summary>
    public enum Cps2ErrorCodes
    {
        /// <summary>
        /// No member is 0, so default(Cps2ErrorCodes) matches no named code and prints as the
        /// number 0.
        /// </summary>
        ANDROIDTEXTPATCH_IMPORT_FAILED = 1,
        ANDROIDTEXTPATCH_IMPORT_UNSUPPORTEDOPERATION = 2,
        ArchiveExtensionInvalid = 3,
        ArchiveGuidFail = 4,
        CANNOT_DOWNGRADE_PACKAGE = 5,
        CodeplugUpdateFailed = 6,
        CommonCpsError = 7,
        configMismatchArchiveType = 8,
        CPS2_RADIO_NOT_READ_BEFORE = 9,
        CPS2_RADIO_VALIDATION_INVALID_FEATURES_DETECTED = 10,
        Cps2ServiceInvokeExcepion = 11,
        CPS2WOCConfigurationDeleteErrorCode = 12,
        CPS2WOCConfigurationImportErrorCode = 13,
        CpsConfigFileNotExist = 14,
        CpsConnToFileToPhyChMatchCodeplugVersion = 15,
        CpsConnToFileToPhyChMatchRadioModel = 16,
        CpsConnToFileToPhyChMatchRadioRegion = 17,
        CpsConnToFileToPhyChMatchRadioSn = 18,
        CpsConnToFileToPhyChNotMatchCodeplugVersion = 19,
        CpsConnToFileToPhyChNotMatchRadioSn = 20,
        CpsConnToFileToPhyChNotMatchSupportedModel = 21,
        DEVICE_NOT_MATCHED = 22,
        DeviceCloneProductNotSupported = 23,
        DeviceDisconnected = 24,
        DeviceOpenSessionFailed = 25,
        DuplicateSerialNumber = 26,
        ERR_CFSEXPORTFAILED = 27,
        ERR_CPS2_CFSGENERICFAILURE = 28,
        ERR_CPS2_CFSINVALIDIMPORT = 29,
        ERR_CPS2_CFSMISMATCHIMPORT = 30,
        ERR_OPERATIONCANCELED = 31,
        GENERIC_ERROR = 32,
        InputParameterError = 33,
        InvalidSettings = 34,
        LanguagePackSize = 35,
        MVLpkResolveFail = 36,
        OpenArchiveUnknownError = 37,
        PCR_CPS2_DEVICE_INFO_VERIFICATION_FAILED = 38,
        ProgramFail = 39,
        RadioBoardSNBlank = 40,
        ReadDeviceFailed_Common = 41,
        ReadFail = 42,
        SaveArchiveUnknownError = 43,
        SaveFail = 44,
        SaveXpaPathEmpty = 45,
        SelectedPackageRequiresBLVersionButDeviceDoNotSupport = 46,
        SerialNumberInvalidFormat = 47,
        SERVER_DATA_FORMAT_ERROR = 48,
        UnableToRead = 49,
        /// <summary>
        /// Renaming a member such as this one changes the resource id it resolves to, while its
        /// number stays the same.
        /// </summary>
        Unknown = 50,
        UpdateNoAttachedDevice = 51,
        /// <summary>
        /// From here on the members are no longer in alphabetical order. Only the explicit numbers
        /// fix each value, so a new member can go anywhere in the list as long as it takes an
        /// unused number.
        /// </summary>
        InvalidParameters = 52,
        ProgramRadioException = 53,
        CloningSourceRadioIsZeroId = 54,
        /// <summary>
        /// This value stands outside the run from 1 to 54. A member appended after it without a
        /// value would get 2008, so a new code needs an explicit number such as 55.
        /// </summary>
        RM_ERROR_2007_NO_DEVICE_CONNECTED = 2007,
    }

    /// <summary>
    /// The PCR CPS2 error codes. Cps2Exception shifts them by the Pcr offset and uses the member
    /// name as the resource id.
    /// </summary>
    public enum PcrCps2ErrorCodes
    {
        /// <summary>
        /// The numbering restarts at 1, so values overlap with Cps2ErrorCodes: this member and
        /// ANDROIDTEXTPATCH_IMPORT_UNSUPPORTEDOPERATION are both 2.
        /// </summary>
        APPLICABLE_FEATURE_NOT_AVAILABLE = 1,
        CodeplugFirmwareVersionMismatch = 2,
        CodeplugLicenseMigrationVersionMismatch = 3,
        CodeplugMigrationLibraryMismatch = 4,
        CPS2_RADIO_VALIDATION_LICENSE_AND_FW_NOT_SUPPORT_MESSAGE = 5,
        CPS_OTHER = 6,
        CpsActivateKeyFwVersionNotMatched = 7,
        CpsActivateKeyValidationFailed = 8,
        CpsCheckIfDataContainsBluetoothSensor = 9,
        CpsCheckIfDataContainsCapMax = 10,
        CpsCheckIfDataContainsWpaEnterprise = 11,
        CpsOperationProductFamilyDP4000NotSupportedForOperation = 12,
        CpsOperationProductFamilyNotSupported = 13,
        DEVICE_TYPE_NOT_SUPPORTED = 14,
        DigitalFWExistLicenseNotExist = 15,
        DigitalLicenseAndFWMismatch = 16,
        DigitalLicenseAndFWMismatchForActivation = 17,
        DigitalLicenseExistFWNotExist = 18,
        DPPFWExistLicenseNotExist = 19,
        DPPLicenseAndFWMismatch = 20,
        DPPLicenseAndFWMismatchForActivation = 21,
        DPPLicenseExistFWNotExist = 22,
        ERR_CFS_UNSUPPORTED_OPTION = 23,
        GET_MULTIPLE_EIDS_FAILED = 24,
        IndividualVoiceFileExceedsAudioDurationLimit = 25,
        LicenseFirmwareMismatch = 26,
        LicenseFwModelMismatch = 27,
        LicenseUuidTargetUuidMismatch = 28,
        NotSupportRegion = 29,
        PasswordProtectedConfigNotAllowedAsAConfigForCPSLite = 30,
        PCR_CPS2_CPS2_DEVICE_LIST_INVALID = 31,
        RADIO_FEATURE_HAS_PRECONDITIONS = 32,
        VoiceFileTotalAudioDurationExceedAudioDurationLimit = 33,
        PCR_CHECK_DEVICE_CONN_AND_TYPE_TYPE_ERR_BULK_NOT_ALLOW = 34,
        PCR_CHECK_DEVICE_CONN_AND_TYPE_TYPE_ERR_BULK_NOT_SUPPORT_DIGITAL = 35,
    }

    /// <summary>
    /// The error code families of Cps2Exception. Common, Cps2AllPacs, Pcr and Astro have an
    /// offset there; the other families add none.
    /// </summary>
    public enum ErrorCodeType
    {
        /// <summary>
        /// Common is 0 and each later member counts up by one, up to MOTOERR at 6. Inserting a
        /// member in the middle shifts every value after it.
        /// </summary>
        Common,
        Cps2AllPacs,
        Pcr,
        Astro,
        Configuration,
        Cps2Exception,
        MOTOERR,
    }
}
