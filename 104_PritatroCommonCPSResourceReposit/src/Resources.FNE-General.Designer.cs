namespace Pritatro.CommonCPS.ResourceRepository
{
    public partial class Resources {
        
        public static string FNE_FAILED_GETHOSTID_RM_SERVER_UNINSTALL {
            get {
                return ResourceManager.GetString("FNE_FAILED_GETHOSTID_RM_SERVER_UNINSTALL", resourceCulture);
            }
        }
        
        public static string FNE_FAILED_HOST_ID_MISMATCH {
            get {
                return ResourceManager.GetString("FNE_FAILED_HOST_ID_MISMATCH", resourceCulture);
            }
        }
        
        public static string FNE_FAILED_INITIALIZE_LICENSING {
            get {
                return ResourceManager.GetString("FNE_FAILED_INITIALIZE_LICENSING", resourceCulture);
            }
        }
        
        public static string FNE_FAILED_LICENSE_MISMATCH {
            get {
                return ResourceManager.GetString("FNE_FAILED_LICENSE_MISMATCH", resourceCulture);
            }
        }
        
        public static string FNE_FAILED_NOREQUEST {
            get {
                return ResourceManager.GetString("FNE_FAILED_NOREQUEST", resourceCulture);
            }
        }
        
        public static string FNE_FAILED_SEND_ACTIVATION_REQUEST {
            get {
                return ResourceManager.GetString("FNE_FAILED_SEND_ACTIVATION_REQUEST", resourceCulture);
            }
        }
        
        public static string FNE_FAILED_SEND_RECOVER_REQUEST {
            get {
                return ResourceManager.GetString("FNE_FAILED_SEND_RECOVER_REQUEST", resourceCulture);
            }
        }
        
        public static string FNE_FAILED_TOCREATE_ERROR {
            get {
                return ResourceManager.GetString("FNE_FAILED_TOCREATE_ERROR", resourceCulture);
            }
        }
        
        public static string FNE_FAILED_UPDATE_FEATURECOLLECTION {
            get {
                return ResourceManager.GetString("FNE_FAILED_UPDATE_FEATURECOLLECTION", resourceCulture);
            }
        }
        
        public static string FNE_FLXERR_BAD_CALLOUT_ERROR_CODE {
            get {
                return ResourceManager.GetString("FNE_FLXERR_BAD_CALLOUT_ERROR_CODE", resourceCulture);
            }
        }
        
        public static string FNE_FLXERR_BAD_CALLOUT_UNIT_IDENTIFIER {
            get {
                return ResourceManager.GetString("FNE_FLXERR_BAD_CALLOUT_UNIT_IDENTIFIER", resourceCulture);
            }
        }
        
        public static string FNE_FLXERR_BAD_PARAM {
            get {
                return ResourceManager.GetString("FNE_FLXERR_BAD_PARAM", resourceCulture);
            }
        }
        
        public static string FNE_FLXERR_BAD_TOLERANCE_SPECIFIER_RATIO {
            get {
                return ResourceManager.GetString("FNE_FLXERR_BAD_TOLERANCE_SPECIFIER_RATIO", resourceCulture);
            }
        }
        
        public static string FNE_FLXERR_BADLY_FORMED_TOLERANCE_SPECIFIER {
            get {
                return ResourceManager.GetString("FNE_FLXERR_BADLY_FORMED_TOLERANCE_SPECIFIER", resourceCulture);
            }
        }
        
        public static string FNE_FLXERR_BUFFER_SIZE_INSUFFICIENT {
            get {
                return ResourceManager.GetString("FNE_FLXERR_BUFFER_SIZE_INSUFFICIENT", resourceCulture);
            }
        }
        
        public static string FNE_FLXERR_CALLOUT_ERROR_DATA_MISSING {
            get {
                return ResourceManager.GetString("FNE_FLXERR_CALLOUT_ERROR_DATA_MISSING", resourceCulture);
            }
        }
        
        public static string FNE_FLXERR_CAPABILITY_RESPONSE_DATA_MISSING {
            get {
                return ResourceManager.GetString("FNE_FLXERR_CAPABILITY_RESPONSE_DATA_MISSING", resourceCulture);
            }
        }
        
        public static string FNE_FLXERR_DATA_CORRUPTED {
            get {
                return ResourceManager.GetString("FNE_FLXERR_DATA_CORRUPTED", resourceCulture);
            }
        }
        
        public static string FNE_FLXERR_DATA_EXCEEDS_MAX_SIZE {
            get {
                return ResourceManager.GetString("FNE_FLXERR_DATA_EXCEEDS_MAX_SIZE", resourceCulture);
            }
        }
        
        public static string FNE_FLXERR_DATA_INSUFFICIENT {
            get {
                return ResourceManager.GetString("FNE_FLXERR_DATA_INSUFFICIENT", resourceCulture);
            }
        }
        
        public static string FNE_FLXERR_DATA_UNSUPPORTED_VERSION {
            get {
                return ResourceManager.GetString("FNE_FLXERR_DATA_UNSUPPORTED_VERSION", resourceCulture);
            }
        }
        
        public static string FNE_FLXERR_DATE_INVALID {
            get {
                return ResourceManager.GetString("FNE_FLXERR_DATE_INVALID", resourceCulture);
            }
        }
        
        public static string FNE_FLXERR_DICTIONARY_READ_ONLY {
            get {
                return ResourceManager.GetString("FNE_FLXERR_DICTIONARY_READ_ONLY", resourceCulture);
            }
        }
        
        public static string FNE_FLXERR_FEATURE_EXPIRED {
            get {
                return ResourceManager.GetString("FNE_FLXERR_FEATURE_EXPIRED", resourceCulture);
            }
        }
        
        public static string FNE_FLXERR_FEATURE_HOST_ID_MISMATCH {
            get {
                return ResourceManager.GetString("FNE_FLXERR_FEATURE_HOST_ID_MISMATCH", resourceCulture);
            }
        }
        
        public static string FNE_FLXERR_FEATURE_INSUFFICIENT_COUNT {
            get {
                return ResourceManager.GetString("FNE_FLXERR_FEATURE_INSUFFICIENT_COUNT", resourceCulture);
            }
        }
        
        public static string FNE_FLXERR_FEATURE_NOT_FOUND {
            get {
                return ResourceManager.GetString("FNE_FLXERR_FEATURE_NOT_FOUND", resourceCulture);
            }
        }
        
        public static string FNE_FLXERR_FEATURE_NOT_STARTED {
            get {
                return ResourceManager.GetString("FNE_FLXERR_FEATURE_NOT_STARTED", resourceCulture);
            }
        }
        
        public static string FNE_FLXERR_FEATURE_SERVER_DUPLICATE {
            get {
                return ResourceManager.GetString("FNE_FLXERR_FEATURE_SERVER_DUPLICATE", resourceCulture);
            }
        }
        
        public static string FNE_FLXERR_FEATURE_SERVER_HOST_ID_MISMATCH {
            get {
                return ResourceManager.GetString("FNE_FLXERR_FEATURE_SERVER_HOST_ID_MISMATCH", resourceCulture);
            }
        }
        
        public static string FNE_FLXERR_FEATURE_SERVER_NODE_LOCKED {
            get {
                return ResourceManager.GetString("FNE_FLXERR_FEATURE_SERVER_NODE_LOCKED", resourceCulture);
            }
        }
        
        public static string FNE_FLXERR_FEATURE_VENDOR_NAME_INVALID {
            get {
                return ResourceManager.GetString("FNE_FLXERR_FEATURE_VENDOR_NAME_INVALID", resourceCulture);
            }
        }
        
        public static string FNE_FLXERR_FEATURE_VERSION_NOT_FOUND {
            get {
                return ResourceManager.GetString("FNE_FLXERR_FEATURE_VERSION_NOT_FOUND", resourceCulture);
            }
        }
        
        public static string FNE_FLXERR_HOST_ID_UNSUPPORTED {
            get {
                return ResourceManager.GetString("FNE_FLXERR_HOST_ID_UNSUPPORTED", resourceCulture);
            }
        }
        
        public static string FNE_FLXERR_IDENTITY_MISMATCH {
            get {
                return ResourceManager.GetString("FNE_FLXERR_IDENTITY_MISMATCH", resourceCulture);
            }
        }
        
        public static string FNE_FLXERR_IDENTITY_TYPE_INCORRECT {
            get {
                return ResourceManager.GetString("FNE_FLXERR_IDENTITY_TYPE_INCORRECT", resourceCulture);
            }
        }
        
        public static string FNE_FLXERR_IDENTITY_UNSUPPORTED_VERSION {
            get {
                return ResourceManager.GetString("FNE_FLXERR_IDENTITY_UNSUPPORTED_VERSION", resourceCulture);
            }
        }

        public static string FNE_FLXERR_INDEX_OUT_OF_BOUND {
            get {
                return ResourceManager.GetString("FNE_FLXERR_INDEX_OUT_OF_BOUND", resourceCulture);
            }
        }
        
        public static string FNE_FLXERR_INFORMATION_MESSAGE_USAGE_TYPE_CONFLICT {
            get {
                return ResourceManager.GetString("FNE_FLXERR_INFORMATION_MESSAGE_USAGE_TYPE_CONFLICT", resourceCulture);
            }
        }
        
        public static string FNE_FLXERR_INPUT_TYPE_MISMATCH {
            get {
                return ResourceManager.GetString("FNE_FLXERR_INPUT_TYPE_MISMATCH", resourceCulture);
            }
        }
        
        public static string FNE_FLXERR_ITEM_ALREADY_EXISTS {
            get {
                return ResourceManager.GetString("FNE_FLXERR_ITEM_ALREADY_EXISTS", resourceCulture);
            }
        }
        
        public static string FNE_FLXERR_ITEM_NOT_FOUND {
            get {
                return ResourceManager.GetString("FNE_FLXERR_ITEM_NOT_FOUND", resourceCulture);
            }
        }
        
        public static string FNE_FLXERR_ITEM_TYPE_MISMATCH {
            get {
                return ResourceManager.GetString("FNE_FLXERR_ITEM_TYPE_MISMATCH", resourceCulture);
            }
        }
        
        public static string FNE_FLXERR_KEY_ALREADY_EXISTS {
            get {
                return ResourceManager.GetString("FNE_FLXERR_KEY_ALREADY_EXISTS", resourceCulture);
            }
        }
        
        public static string FNE_FLXERR_KEY_NOT_FOUND {
            get {
                return ResourceManager.GetString("FNE_FLXERR_KEY_NOT_FOUND", resourceCulture);
            }
        }
        
        public static string FNE_FLXERR_KEY_REVISION_UNAVAILABLE {
            get {
                return ResourceManager.GetString("FNE_FLXERR_KEY_REVISION_UNAVAILABLE", resourceCulture);
            }
        }
        
        public static string FNE_FLXERR_LICENSE_NOT_FOUND {
            get {
                return ResourceManager.GetString("FNE_FLXERR_LICENSE_NOT_FOUND", resourceCulture);
            }
        }
        
        public static string FNE_FLXERR_LICENSE_SOURCE_TYPE_INVALID {
            get {
                return ResourceManager.GetString("FNE_FLXERR_LICENSE_SOURCE_TYPE_INVALID", resourceCulture);
            }
        }
        
        public static string FNE_FLXERR_MACHINE_TYPE_MISMATCH {
            get {
                return ResourceManager.GetString("FNE_FLXERR_MACHINE_TYPE_MISMATCH", resourceCulture);
            }
        }
        
        public static string FNE_FLXERR_NO_NEW_SERVER_RESPONDED {
            get {
                return ResourceManager.GetString("FNE_FLXERR_NO_NEW_SERVER_RESPONDED", resourceCulture);
            }
        }
        
        public static string FNE_FLXERR_NO_SERVER_DATA_FOUND {
            get {
                return ResourceManager.GetString("FNE_FLXERR_NO_SERVER_DATA_FOUND", resourceCulture);
            }
        }
        
        public static string FNE_FLXERR_NO_SERVER_RESPONDED {
            get {
                return ResourceManager.GetString("FNE_FLXERR_NO_SERVER_RESPONDED", resourceCulture);
            }
        }
        
        public static string FNE_FLXERR_NO_SERVER_UPDATE_NEEDED {
            get {
                return ResourceManager.GetString("FNE_FLXERR_NO_SERVER_UPDATE_NEEDED", resourceCulture);
            }
        }
        
        public static string FNE_FLXERR_NO_UUID_FOUND {
            get {
                return ResourceManager.GetString("FNE_FLXERR_NO_UUID_FOUND", resourceCulture);
            }
        }
        
        public static string FNE_FLXERR_NON_CLIENT_TOLERANCE_SPECIFIER {
            get {
                return ResourceManager.GetString("FNE_FLXERR_NON_CLIENT_TOLERANCE_SPECIFIER", resourceCulture);
            }
        }
        
        public static string FNE_FLXERR_OBJECT_READ_ONLY {
            get {
                return ResourceManager.GetString("FNE_FLXERR_OBJECT_READ_ONLY", resourceCulture);
            }
        }
        
        public static string FNE_FLXERR_PRODUCT_TYPE_INVALID {
            get {
                return ResourceManager.GetString("FNE_FLXERR_PRODUCT_TYPE_INVALID", resourceCulture);
            }
        }
        
        public static string FNE_FLXERR_RESPONSE_EXPIRED {
            get {
                return ResourceManager.GetString("FNE_FLXERR_RESPONSE_EXPIRED", resourceCulture);
            }
        }
        
        public static string FNE_FLXERR_RESPONSE_HOST_ID_MISMATCH {
            get {
                return ResourceManager.GetString("FNE_FLXERR_RESPONSE_HOST_ID_MISMATCH", resourceCulture);
            }
        }
        
        public static string FNE_FLXERR_RESPONSE_SERVER_ERROR {
            get {
                return ResourceManager.GetString("FNE_FLXERR_RESPONSE_SERVER_ERROR", resourceCulture);
            }
        }
        
        public static string FNE_FLXERR_RESPONSE_STALE {
            get {
                return ResourceManager.GetString("FNE_FLXERR_RESPONSE_STALE", resourceCulture);
            }
        }
        
        public static string FNE_FLXERR_SIGNATURE_INVALID {
            get {
                return ResourceManager.GetString("FNE_FLXERR_SIGNATURE_INVALID", resourceCulture);
            }
        }
        
        public static string FNE_FLXERR_SIGNATURE_TYPE_MISMATCH {
            get {
                return ResourceManager.GetString("FNE_FLXERR_SIGNATURE_TYPE_MISMATCH", resourceCulture);
            }
        }
        
        public static string FNE_FLXERR_STORAGE_CLASS_INCOMPLETE {
            get {
                return ResourceManager.GetString("FNE_FLXERR_STORAGE_CLASS_INCOMPLETE", resourceCulture);
            }
        }
        
        public static string FNE_FLXERR_SYNC_FROM_FNO_INCOMPLETE {
            get {
                return ResourceManager.GetString("FNE_FLXERR_SYNC_FROM_FNO_INCOMPLETE", resourceCulture);
            }
        }
        
        public static string FNE_FLXERR_TOLERANCE_SPECIFIER_REJECTED {
            get {
                return ResourceManager.GetString("FNE_FLXERR_TOLERANCE_SPECIFIER_REJECTED", resourceCulture);
            }
        }
        
        public static string FNE_FLXERR_TRIAL_ALREADY_LOADED {
            get {
                return ResourceManager.GetString("FNE_FLXERR_TRIAL_ALREADY_LOADED", resourceCulture);
            }
        }
        
        public static string FNE_FLXERR_TRIAL_EXPIRED {
            get {
                return ResourceManager.GetString("FNE_FLXERR_TRIAL_EXPIRED", resourceCulture);
            }
        }
        
        public static string FNE_FLXERR_TRIAL_INVALID_ID {
            get {
                return ResourceManager.GetString("FNE_FLXERR_TRIAL_INVALID_ID", resourceCulture);
            }
        }
        
        public static string FNE_FLXERR_TS_ANCHOR_BREAK {
            get {
                return ResourceManager.GetString("FNE_FLXERR_TS_ANCHOR_BREAK", resourceCulture);
            }
        }
        
        public static string FNE_FLXERR_TS_BINDING_BREAK {
            get {
                return ResourceManager.GetString("FNE_FLXERR_TS_BINDING_BREAK", resourceCulture);
            }
        }
        
        public static string FNE_FLXERR_TS_CORRUPTED {
            get {
                return ResourceManager.GetString("FNE_FLXERR_TS_CORRUPTED", resourceCulture);
            }
        }
        
        public static string FNE_FLXERR_TS_INCONSISTENT_DATA {
            get {
                return ResourceManager.GetString("FNE_FLXERR_TS_INCONSISTENT_DATA", resourceCulture);
            }
        }
        
        public static string FNE_FLXERR_TS_UNSUPPORTED_VERSION {
            get {
                return ResourceManager.GetString("FNE_FLXERR_TS_UNSUPPORTED_VERSION", resourceCulture);
            }
        }
        
        public static string FNE_FLXERR_UNSUPPORTED_TOLERANCE_SPECIFIER_TYPE {
            get {
                return ResourceManager.GetString("FNE_FLXERR_UNSUPPORTED_TOLERANCE_SPECIFIER_TYPE", resourceCulture);
            }
        }
        
        public static string FNE_FLXERR_UNSUPPORTED_TOLERANCE_SPECIFIER_VERSION {
            get {
                return ResourceManager.GetString("FNE_FLXERR_UNSUPPORTED_TOLERANCE_SPECIFIER_VERSION", resourceCulture);
            }
        }

        public static string FNE_FLXERR_VENDOR_KEYS_EXPIRED {
            get {
                return ResourceManager.GetString("FNE_FLXERR_VENDOR_KEYS_EXPIRED", resourceCulture);
            }
        }
        
        public static string FNE_FLXERR_VENDOR_KEYS_INVALID {
            get {
                return ResourceManager.GetString("FNE_FLXERR_VENDOR_KEYS_INVALID", resourceCulture);
            }
        }
        
        public static string FNE_FLXERR_VENDOR_KEYS_NOT_ENABLED {
            get {
                return ResourceManager.GetString("FNE_FLXERR_VENDOR_KEYS_NOT_ENABLED", resourceCulture);
            }
        }
        
        public static string FNE_FLXERR_VERSION_STRING_INVALID {
            get {
                return ResourceManager.GetString("FNE_FLXERR_VERSION_STRING_INVALID", resourceCulture);
            }
        }
        
        public static string FNE_FLXERR_WINDBACK_DETECTED {
            get {
                return ResourceManager.GetString("FNE_FLXERR_WINDBACK_DETECTED", resourceCulture);
            }
        }
        
        public static string FNE_FLXERR_WINDBACK_NOT_ENABLED {
            get {
                return ResourceManager.GetString("FNE_FLXERR_WINDBACK_NOT_ENABLED", resourceCulture);
            }
        }
        
        public static string FNE_LICENSING_NOT_INITIALIZED {
            get {
                return ResourceManager.GetString("FNE_LICENSING_NOT_INITIALIZED", resourceCulture);
            }
        }
        
        public static string Force_Immediate_Update {
            get {
                return ResourceManager.GetString("Force_Immediate_Update", resourceCulture);
            }
        }
        
        public static string Force_Immediate_Update_Warning_Content {
            get {
                return ResourceManager.GetString("Force_Immediate_Update_Warning_Content", resourceCulture);
            }
        }
        
        public static string Force_Immediate_Update_Warning_Title {
            get {
                return ResourceManager.GetString("Force_Immediate_Update_Warning_Title", resourceCulture);
            }
        }
        
        public static string ForeignIP_NotProperFormat {
            get {
                return ResourceManager.GetString("ForeignIP_NotProperFormat", resourceCulture);
            }
        }
        
        public static string Format {
            get {
                return ResourceManager.GetString("Format", resourceCulture);
            }
        }
        
        public static string Format_Device_Before_Writting_Question {
            get {
                return ResourceManager.GetString("Format_Device_Before_Writting_Question", resourceCulture);
            }
        }
        
        public static string Format_Device_ID {
            get {
                return ResourceManager.GetString("Format_Device_ID", resourceCulture);
            }
        }
        
        public static string Format_iButton {
            get {
                return ResourceManager.GetString("Format_iButton", resourceCulture);
            }
        }
        
        public static string Formatting_device_completed_successfully {
            get {
                return ResourceManager.GetString("Formatting_device_completed_successfully", resourceCulture);
            }
        }
        
        public static string fr_ca {
            get {
                return ResourceManager.GetString("fr_ca", resourceCulture);
            }
        }
        
        public static string French_Language_ID {
            get {
                return ResourceManager.GetString("French_Language_ID", resourceCulture);
            }
        }
        
        public static string Frequency_Id {
            get {
                return ResourceManager.GetString("Frequency_Id", resourceCulture);
            }
        }
        
        public static string Front_Display_and_Full_Keypad {
            get {
                return ResourceManager.GetString("Front_Display_and_Full_Keypad", resourceCulture);
            }
        }
        
        public static string Full_Color {
            get {
                return ResourceManager.GetString("Full_Color", resourceCulture);
            }
        }
        
        public static string FWFILEMISSING {
            get {
                return ResourceManager.GetString("FWFILEMISSING", resourceCulture);
            }
        }
        
        public static string FWMigration {
            get {
                return ResourceManager.GetString("FWMigration", resourceCulture);
            }
        }
        
        public static string FZI_FZAP_OPCODE_NOT_SUPPORTED {
            get {
                return ResourceManager.GetString("FZI_FZAP_OPCODE_NOT_SUPPORTED", resourceCulture);
            }
        }
        
        public static string GDG_Did_Not_Respond {
            get {
                return ResourceManager.GetString("GDG_Did_Not_Respond", resourceCulture);
            }
        }
        
        public static string GDG_HttpResponse_Error_Info {
            get {
                return ResourceManager.GetString("GDG_HttpResponse_Error_Info", resourceCulture);
            }
        }
        
        public static string Gdg_ProcessingError {
            get {
                return ResourceManager.GetString("Gdg_ProcessingError", resourceCulture);
            }
        }
        
        public static string GDG_ReplyContentMismatch {
            get {
                return ResourceManager.GetString("GDG_ReplyContentMismatch", resourceCulture);
            }
        }
        
        public static string GDG_ReplyErrorJobNotPending {
            get {
                return ResourceManager.GetString("GDG_ReplyErrorJobNotPending", resourceCulture);
            }
        }
        
        public static string GDG_RequestReponse_Error {
            get {
                return ResourceManager.GetString("GDG_RequestReponse_Error", resourceCulture);
            }
        }
        
        public static string GdgDidNotRespondToFwdlRequest {
            get {
                return ResourceManager.GetString("GdgDidNotRespondToFwdlRequest", resourceCulture);
            }
        }
        
        public static string Genenal_Group_Data_Job_ID {
            get {
                return ResourceManager.GetString("Genenal_Group_Data_Job_ID", resourceCulture);
            }
        }
        
        public static string General_AccessoryIP {
            get {
                return ResourceManager.GetString("General_AccessoryIP", resourceCulture);
            }
        }
        
        public static string General_Actions {
            get {
                return ResourceManager.GetString("General_Actions", resourceCulture);
            }
        }
        
        public static string General_AddGroup {
            get {
                return ResourceManager.GetString("General_AddGroup", resourceCulture);
            }
        }
        
        public static string General_AddRadio {
            get {
                return ResourceManager.GetString("General_AddRadio", resourceCulture);
            }
        }
        
        public static string General_Application {
            get {
                return ResourceManager.GetString("General_Application", resourceCulture);
            }
        }
        
        public static string General_ApplicationShortcut {
            get {
                return ResourceManager.GetString("General_ApplicationShortcut", resourceCulture);
            }
        }
        
        public static string General_ASKRequired {
            get {
                return ResourceManager.GetString("General_ASKRequired", resourceCulture);
            }
        }
        
        public static string General_AutoGenerateIPs {
            get {
                return ResourceManager.GetString("General_AutoGenerateIPs", resourceCulture);
            }
        }
        
        public static string General_BatchJobName {
            get {
                return ResourceManager.GetString("General_BatchJobName", resourceCulture);
            }
        }
        
        public static string General_BluetoothDUNPeerIP {
            get {
                return ResourceManager.GetString("General_BluetoothDUNPeerIP", resourceCulture);
            }
        }
        
        public static string General_BluetoothDUNSubscriberIP {
            get {
                return ResourceManager.GetString("General_BluetoothDUNSubscriberIP", resourceCulture);
            }
        }
        
        public static string General_BluetoothFriendlyName {
            get {
                return ResourceManager.GetString("General_BluetoothFriendlyName", resourceCulture);
            }
        }
        
        public static string General_BootloaderVersion {
            get {
                return ResourceManager.GetString("General_BootloaderVersion", resourceCulture);
            }
        }
        
        public static string General_CACertificates {
            get {
                return ResourceManager.GetString("General_CACertificates", resourceCulture);
            }
        }
        
        public static string General_CAI {
            get {
                return ResourceManager.GetString("General_CAI", resourceCulture);
            }
        }
        
        public static string General_Cancel {
            get {
                return ResourceManager.GetString("General_Cancel", resourceCulture);
            }
        }
        
        public static string General_CancelJob {
            get {
                return ResourceManager.GetString("General_CancelJob", resourceCulture);
            }
        }
        
        public static string General_CancelJobTitle {
            get {
                return ResourceManager.GetString("General_CancelJobTitle", resourceCulture);
            }
        }
        
        public static string General_Certificates {
            get {
                return ResourceManager.GetString("General_Certificates", resourceCulture);
            }
        }
        
        public static string General_Change_OTAPKey {
            get {
                return ResourceManager.GetString("General_Change_OTAPKey", resourceCulture);
            }
        }
        
        public static string General_Clear {
            get {
                return ResourceManager.GetString("General_Clear", resourceCulture);
            }
        }
        
        public static string General_Close {
            get {
                return ResourceManager.GetString("General_Close", resourceCulture);
            }
        }
        
        public static string General_CnvGrpSysNumber {
            get {
                return ResourceManager.GetString("General_CnvGrpSysNumber", resourceCulture);
            }
        }
        
        public static string General_Codeplug_Name {
            get {
                return ResourceManager.GetString("General_Codeplug_Name", resourceCulture);
            }
        }
        
        public static string General_Codeplug_Structure_Version {
            get {
                return ResourceManager.GetString("General_Codeplug_Structure_Version", resourceCulture);
            }
        }
        
        public static string General_Colon {
            get {
                return ResourceManager.GetString("General_Colon", resourceCulture);
            }
        }
        
        public static string General_CommentField {
            get {
                return ResourceManager.GetString("General_CommentField", resourceCulture);
            }
        }
        
        public static string General_Comments {
            get {
                return ResourceManager.GetString("General_Comments", resourceCulture);
            }
        }
        
        public static string General_ConfirmCancelJob {
            get {
                return ResourceManager.GetString("General_ConfirmCancelJob", resourceCulture);
            }
        }
        
        public static string General_Connect {
            get {
                return ResourceManager.GetString("General_Connect", resourceCulture);
            }
        }
        
        public static string General_Continue {
            get {
                return ResourceManager.GetString("General_Continue", resourceCulture);
            }
        }
        
        public static string General_Count {
            get {
                return ResourceManager.GetString("General_Count", resourceCulture);
            }
        }
        
        public static string General_CPSCodeplugVersion {
            get {
                return ResourceManager.GetString("General_CPSCodeplugVersion", resourceCulture);
            }
        }
        
        public static string General_Current_Codeplug_Version {
            get {
                return ResourceManager.GetString("General_Current_Codeplug_Version", resourceCulture);
            }
        }
        
        public static string General_CurrentPassword {
            get {
                return ResourceManager.GetString("General_CurrentPassword", resourceCulture);
            }
        }
        
        public static string General_DataProfiles {
            get {
                return ResourceManager.GetString("General_DataProfiles", resourceCulture);
            }
        }
        
        public static string General_DataProfilesView {
            get {
                return ResourceManager.GetString("General_DataProfilesView", resourceCulture);
            }
        }
        
        public static string General_Delete {
            get {
                return ResourceManager.GetString("General_Delete", resourceCulture);
            }
        }
        
        public static string General_DeleteGroup {
            get {
                return ResourceManager.GetString("General_DeleteGroup", resourceCulture);
            }
        }
        
        public static string General_DeleteRadio {
            get {
                return ResourceManager.GetString("General_DeleteRadio", resourceCulture);
            }
        }
        
        public static string General_DeleteTemplate {
            get {
                return ResourceManager.GetString("General_DeleteTemplate", resourceCulture);
            }
        }
        
        public static string General_Detailed_Info {
            get {
                return ResourceManager.GetString("General_Detailed_Info", resourceCulture);
            }
        }
        
        public static string General_Details {
            get {
                return ResourceManager.GetString("General_Details", resourceCulture);
            }
        }
        
        public static string General_DiscardCodeplugChanges {
            get {
                return ResourceManager.GetString("General_DiscardCodeplugChanges", resourceCulture);
            }
        }
        
        public static string General_DSPVersion {
            get {
                return ResourceManager.GetString("General_DSPVersion", resourceCulture);
            }
        }
        
        public static string General_EditCodeplug {
            get {
                return ResourceManager.GetString("General_EditCodeplug", resourceCulture);
            }
        }
        
        public static string General_EditTemplate {
            get {
                return ResourceManager.GetString("General_EditTemplate", resourceCulture);
            }
        }
        
        public static string General_EndDate {
            get {
                return ResourceManager.GetString("General_EndDate", resourceCulture);
            }
        }
        
        public static string General_Error {
            get {
                return ResourceManager.GetString("General_Error", resourceCulture);
            }
        }
        
        public static string General_ExportCodeplug {
            get {
                return ResourceManager.GetString("General_ExportCodeplug", resourceCulture);
            }
        }
        
        public static string General_ExportCodeplug_Title {
            get {
                return ResourceManager.GetString("General_ExportCodeplug_Title", resourceCulture);
            }
        }
        
        public static string General_ExportDevicePublicKeys {
            get {
                return ResourceManager.GetString("General_ExportDevicePublicKeys", resourceCulture);
            }
        }
        
        public static string General_ExportDVRS {
            get {
                return ResourceManager.GetString("General_ExportDVRS", resourceCulture);
            }
        }
        
        public static string General_ExportRadio {
            get {
                return ResourceManager.GetString("General_ExportRadio", resourceCulture);
            }
        }
        
        public static string General_ExportToFile {
            get {
                return ResourceManager.GetString("General_ExportToFile", resourceCulture);
            }
        }
        
        public static string General_ExportToFile_Title {
            get {
                return ResourceManager.GetString("General_ExportToFile_Title", resourceCulture);
            }
        }
        
        public static string General_Feature {
            get {
                return ResourceManager.GetString("General_Feature", resourceCulture);
            }
        }
        
        public static string General_FeatureCounts {
            get {
                return ResourceManager.GetString("General_FeatureCounts", resourceCulture);
            }
        }
        
        public static string General_Firmware {
            get {
                return ResourceManager.GetString("General_Firmware", resourceCulture);
            }
        }
        
        public static string General_Firmware_Version {
            get {
                return ResourceManager.GetString("General_Firmware_Version", resourceCulture);
            }
        }
        
        public static string General_FiveToneId {
            get {
                return ResourceManager.GetString("General_FiveToneId", resourceCulture);
            }
        }
        
        public static string General_ForeignIP {
            get {
                return ResourceManager.GetString("General_ForeignIP", resourceCulture);
            }
        }
        
        public static string General_ForwardSlash {
            get {
                return ResourceManager.GetString("General_ForwardSlash", resourceCulture);
            }
        }
        
        public static string General_General {
            get {
                return ResourceManager.GetString("General_General", resourceCulture);
            }
        }
        
        public static string General_Group {
            get {
                return ResourceManager.GetString("General_Group", resourceCulture);
            }
        }
        
        public static string General_Groups {
            get {
                return ResourceManager.GetString("General_Groups", resourceCulture);
            }
        }
        
        public static string General_Help {
            get {
                return ResourceManager.GetString("General_Help", resourceCulture);
            }
        }
        
        public static string General_History {
            get {
                return ResourceManager.GetString("General_History", resourceCulture);
            }
        }
        
        public static string General_HomeModeDisplayText {
            get {
                return ResourceManager.GetString("General_HomeModeDisplayText", resourceCulture);
            }
        }
        
        public static string General_HomeSet {
            get {
                return ResourceManager.GetString("General_HomeSet", resourceCulture);
            }
        }
        
        public static string General_HomeSetEditor {
            get {
                return ResourceManager.GetString("General_HomeSetEditor", resourceCulture);
            }
        }
        
        public static string General_HomeSets {
            get {
                return ResourceManager.GetString("General_HomeSets", resourceCulture);
            }
        }
        
        public static string General_Hour {
            get {
                return ResourceManager.GetString("General_Hour", resourceCulture);
            }
        }
        
        public static string General_Id {
            get {
                return ResourceManager.GetString("General_Id", resourceCulture);
            }
        }
    }
}
