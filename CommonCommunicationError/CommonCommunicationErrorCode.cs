/*
 * Defines the error codes for device communication as one enum, grouped by comments into
 * compression, language pack, HTTP service, sequence, TLS and program-mode failures. Only the
 * first member has a set value, so each code depends on its position.
 */
namespace CommonCommunicationError
{
    /// <summary>
    /// Errors of the device communication. The member name is the error id. Nothing shows their
    /// numbers, so they are numbered in order, from 1
    /// (0 means no error in the tables that 035 looks these codes up in).
    /// </summary>
    public enum CommonCommunicationErrorCode
    {
        // 063 compression
        CompessionError = 1,
        /// <summary>
        /// DeompessionError is 2 because every member after CompessionError takes the previous
        /// value plus one. Inserting or moving a member anywhere above the end shifts every later
        /// code.
        /// </summary>
        DeompessionError,

        // 036 language packs
        ManifestFileMissingNewOTAMessage,
        InfoNoFullUpdateOverOTAP,
        NoUpdateBecauseWarningOTAP,
        InfoFullUpdateBecauseCriticalUpdateFlag,
        FlashMemoryFull,
        CannotUpdateLanguagePack,

        // 028 HTTP services
        HTTP_SERVICE_POST_FILE_REQUEST_FAILURE,
        /// <summary>
        /// The HTTP service group runs from 9, for the post file request failure just above, to 20,
        /// for the resource not found member that ends the group.
        /// </summary>
        HTTP_SERVICE_POST_JOB_DESCRIPTOR_REQUEST_FAILURE,
        HTTP_SERVICE_JOB_CONFLICT,
        HTTP_SERVICE_JOB_NOT_ACCEPTABLE_JOB_DESCRIPTOR,
        HTTP_SERVICE_RADIO_IS_INHIBITED,
        HTTP_SERVICE_NOT_ACCEPTABLE,
        HTTP_SERVICE_UNEXPECTED_STATUS_REASON,
        HTTP_SERVICE_DEVICE_INVENTORY_REQUEST_FAILURE,
        HTTP_SERVICE_INTERNAL_SERVER_ERROR,
        HTTP_SERVICE_UNEXPECTED_STATUS_CODE,
        HTTP_SERVICE_BAD_REQUEST,
        /// <summary>
        /// The member name is the error id, so names keep their spellings as they stand. Renaming a
        /// member changes its id even though its number stays the same.
        /// </summary>
        HTTP_SERIVCE_RESOURCE_NOT_FOUND,

        // 030 ASTRO sequences
        GdlVersionNumberWrongLength,
        /// <summary>
        /// The sequence group starts at 21 with the wrong-length member above, so this member is
        /// 22. The group ends at 51 with LanguagePackWriteFailed.
        /// </summary>
        CannotUnlockRadioForWrite,
        UnlockRadioRequestSendBufferInsufficient,
        RadioIdentifyFailed,
        PsdtVersionUnknown,
        RadioUuidUnsupported,
        BeforeWriteUpdateWiFiFailed,
        AfterReadUpdateWiFiFailed,
        BeforeWriteUpdateEDMPasswordFailed,
        AfterReadUpdateEDMPasswordFailed,
        UploadOlderCpsFileInNewCpsNotAllowed,
        RCMPEraseFlashFailed,
        RCMPWriteMemoryFailed,
        EraseFlashTimeout,
        EraseFlashFailed,
        ActivePartitionFailure,
        CodeplugRegionUpdateNotsupported,
        CodeplugRegionUpdatefailed,
        SET_FIRMWAREDONWLOAD_CONFIG_ERROR,
        LANGUAGEPACK_NOT_EXISTS,
        RMOPERATION_NOT_SUPPORTED,
        FW_FLASHING_NOT_SUPPORTED,
        DEVICE_INFORMATION_NOT_SET,
        LANGUAGEPACK_FILE_LOAD_ERROR,
        IsesultCommunicationTimeout,
        RadioSessionTerminated,
        InvalidFlashComponentFilePath,
        CopyActiveToInactive,
        InvalidApplyUpdateResult,
        FileOperationError,
        LanguagePackWriteFailed,

        // 125 TLS
        CONNECTION_ERROR,
        /// <summary>
        /// The TLS group takes 52 to 68, starting with CONNECTION_ERROR above at 52, so SEND_ERROR
        /// is 53.
        /// </summary>
        SEND_ERROR,
        RECEIVE_ERROR,
        DISCONNECT_ERROR,
        PSK_MISSING,
        PSK_ERROR,
        UNDEFINED_ERR,
        HANDSHAKE_FAILURE,
        INVALID_DEVICE_ID,
        INVALID_KEY_ID,
        COMMUNICATION_CONNECTION_FAILURE,
        COMMUNICATION_SEND_ERROR,
        COMMUNICATION_RECEIVE_ERROR,
        COMMUNICATION_READ_FAILURE,
        COMMUNICATION_RESOURCE_TEMPORARILY_UNAVAILABLE,
        COMMUNICATION_SECURITY_TEAR_DOWN_FAIL,
        COMMUNICATION_SECURE_CONNECTION_FAILURE,

        // 030 program mode and codeplug items
        ProgramModeFailed,
        /// <summary>
        /// The last group takes 69 to 72, so WriteValidationFailed is the highest code. A member
        /// appended after it gets 73 and leaves every existing code unchanged.
        /// </summary>
        IshReadFailed,
        IshWriteFailed,
        WriteValidationFailed,
    }
}
