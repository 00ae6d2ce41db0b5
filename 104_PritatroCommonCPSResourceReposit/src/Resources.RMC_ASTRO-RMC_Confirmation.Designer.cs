namespace Pritatro.CommonCPS.ResourceRepository {
    public partial class Resources {
        
        public static string RMC_ASTROInvalidVAFile_FileNameOutOfRange {
            get {
                return ResourceManager.GetString("RMC_ASTROInvalidVAFile_FileNameOutOfRange", resourceCulture);
            }
        }
        
        public static string RMC_AstroLanguagePackMismatch {
            get {
                return ResourceManager.GetString("RMC_AstroLanguagePackMismatch", resourceCulture);
            }
        }
        
        public static string RMC_Authentication_Provider_Error {
            get {
                return ResourceManager.GetString("RMC_Authentication_Provider_Error", resourceCulture);
            }
        }
        
        public static string RMC_AvailableApp {
            get {
                return ResourceManager.GetString("RMC_AvailableApp", resourceCulture);
            }
        }
        
        public static string RMC_AvailableCertificate {
            get {
                return ResourceManager.GetString("RMC_AvailableCertificate", resourceCulture);
            }
        }
        
        public static string RMC_BatchAddSets_MaximumSetsAreReached {
            get {
                return ResourceManager.GetString("RMC_BatchAddSets_MaximumSetsAreReached", resourceCulture);
            }
        }
        
        public static string RMC_Bluetooth {
            get {
                return ResourceManager.GetString("RMC_Bluetooth", resourceCulture);
            }
        }
        
        public static string RMC_BluetoothDUNPeerIP {
            get {
                return ResourceManager.GetString("RMC_BluetoothDUNPeerIP", resourceCulture);
            }
        }
        
        public static string RMC_BluetoothDUNSubscriberIP {
            get {
                return ResourceManager.GetString("RMC_BluetoothDUNSubscriberIP", resourceCulture);
            }
        }
        
        public static string RMC_Button_Close {
            get {
                return ResourceManager.GetString("RMC_Button_Close", resourceCulture);
            }
        }
        
        public static string RMC_Button_DataProfiles {
            get {
                return ResourceManager.GetString("RMC_Button_DataProfiles", resourceCulture);
            }
        }
        
        public static string RMC_Button_Discard {
            get {
                return ResourceManager.GetString("RMC_Button_Discard", resourceCulture);
            }
        }
        
        public static string RMC_Button_Jobs {
            get {
                return ResourceManager.GetString("RMC_Button_Jobs", resourceCulture);
            }
        }
        
        public static string RMC_Button_Radios {
            get {
                return ResourceManager.GetString("RMC_Button_Radios", resourceCulture);
            }
        }
        
        public static string RMC_Button_Save {
            get {
                return ResourceManager.GetString("RMC_Button_Save", resourceCulture);
            }
        }
        
        public static string RMC_Button_SaveAs {
            get {
                return ResourceManager.GetString("RMC_Button_SaveAs", resourceCulture);
            }
        }
        
        public static string RMC_Button_Systems {
            get {
                return ResourceManager.GetString("RMC_Button_Systems", resourceCulture);
            }
        }
        
        public static string RMC_ButtonBarMode_IconAndTextMode {
            get {
                return ResourceManager.GetString("RMC_ButtonBarMode_IconAndTextMode", resourceCulture);
            }
        }
        
        public static string RMC_ButtonBarMode_IconMode {
            get {
                return ResourceManager.GetString("RMC_ButtonBarMode_IconMode", resourceCulture);
            }
        }
        
        public static string RMC_ButtonBarMode_TextMode {
            get {
                return ResourceManager.GetString("RMC_ButtonBarMode_TextMode", resourceCulture);
            }
        }
        
        public static string RMC_CA_Certificates {
            get {
                return ResourceManager.GetString("RMC_CA_Certificates", resourceCulture);
            }
        }
        
        public static string RMC_CallServiceError {
            get {
                return ResourceManager.GetString("RMC_CallServiceError", resourceCulture);
            }
        }
        
        public static string RMC_CancelJob_Error {
            get {
                return ResourceManager.GetString("RMC_CancelJob_Error", resourceCulture);
            }
        }
        
        public static string RMC_CancelJobForDevice_Error {
            get {
                return ResourceManager.GetString("RMC_CancelJobForDevice_Error", resourceCulture);
            }
        }
        
        public static string RMC_Cannot_access_clipboard {
            get {
                return ResourceManager.GetString("RMC_Cannot_access_clipboard", resourceCulture);
            }
        }
        
        public static string RMC_CANNOT_CONNECT_DPSERVICE {
            get {
                return ResourceManager.GetString("RMC_CANNOT_CONNECT_DPSERVICE", resourceCulture);
            }
        }
        
        public static string RMC_Cannot_Connect_Server {
            get {
                return ResourceManager.GetString("RMC_Cannot_Connect_Server", resourceCulture);
            }
        }
        
        public static string RMC_Cannot_Import_FieldInvalidValue {
            get {
                return ResourceManager.GetString("RMC_Cannot_Import_FieldInvalidValue", resourceCulture);
            }
        }
        
        public static string RMC_Cannot_Import_FieldNotFound {
            get {
                return ResourceManager.GetString("RMC_Cannot_Import_FieldNotFound", resourceCulture);
            }
        }
        
        public static string RMC_Cannot_Import_FieldOutOfRange {
            get {
                return ResourceManager.GetString("RMC_Cannot_Import_FieldOutOfRange", resourceCulture);
            }
        }
        
        public static string RMC_Cannot_ImportSet_Into {
            get {
                return ResourceManager.GetString("RMC_Cannot_ImportSet_Into", resourceCulture);
            }
        }
        
        public static string RMC_Cannot_paste_field_not_found {
            get {
                return ResourceManager.GetString("RMC_Cannot_paste_field_not_found", resourceCulture);
            }
        }
        
        public static string RMC_Cannot_paste_invlid_value {
            get {
                return ResourceManager.GetString("RMC_Cannot_paste_invlid_value", resourceCulture);
            }
        }
        
        public static string RMC_Cannot_paste_invlid_xml {
            get {
                return ResourceManager.GetString("RMC_Cannot_paste_invlid_xml", resourceCulture);
            }
        }
        
        public static string RMC_Cannot_paste_set {
            get {
                return ResourceManager.GetString("RMC_Cannot_paste_set", resourceCulture);
            }
        }
        
        public static string RMC_Cannot_paste_set_max_limit_reached {
            get {
                return ResourceManager.GetString("RMC_Cannot_paste_set_max_limit_reached", resourceCulture);
            }
        }
        
        public static string RMC_Cannot_paste_set_min_limit_reached {
            get {
                return ResourceManager.GetString("RMC_Cannot_paste_set_min_limit_reached", resourceCulture);
            }
        }
        
        public static string RMC_CannotApplyTemplateWithLP_To_ImcompatibleDevice {
            get {
                return ResourceManager.GetString("RMC_CannotApplyTemplateWithLP_To_ImcompatibleDevice", resourceCulture);
            }
        }
        
        public static string RMC_CannotGetFileContentWhenSelectTemplate {
            get {
                return ResourceManager.GetString("RMC_CannotGetFileContentWhenSelectTemplate", resourceCulture);
            }
        }
        
        public static string RMC_CannotImportRepeater {
            get {
                return ResourceManager.GetString("RMC_CannotImportRepeater", resourceCulture);
            }
        }
        
        public static string RMC_CantConnectWebService {
            get {
                return ResourceManager.GetString("RMC_CantConnectWebService", resourceCulture);
            }
        }
        
        public static string RMC_CapacityMaxBridge_Enabled_IsNotPurchased {
            get {
                return ResourceManager.GetString("RMC_CapacityMaxBridge_Enabled_IsNotPurchased", resourceCulture);
            }
        }
        
        public static string RMC_CapacityMaxLicence_MaxFeatureCountReached {
            get {
                return ResourceManager.GetString("RMC_CapacityMaxLicence_MaxFeatureCountReached", resourceCulture);
            }
        }
        
        public static string RMC_CapMaxRegisterWarningMessage {
            get {
                return ResourceManager.GetString("RMC_CapMaxRegisterWarningMessage", resourceCulture);
            }
        }
        
        public static string RMC_Caption_ASTROImportRadios_Options {
            get {
                return ResourceManager.GetString("RMC_Caption_ASTROImportRadios_Options", resourceCulture);
            }
        }
        
        public static string RMC_Caption_ASTROImportRadios_Passwords {
            get {
                return ResourceManager.GetString("RMC_Caption_ASTROImportRadios_Passwords", resourceCulture);
            }
        }
        
        public static string RMC_Caption_ASTROImportTemplates_Passwords {
            get {
                return ResourceManager.GetString("RMC_Caption_ASTROImportTemplates_Passwords", resourceCulture);
            }
        }
        
        public static string RMC_Certificate_Error_Importing {
            get {
                return ResourceManager.GetString("RMC_Certificate_Error_Importing", resourceCulture);
            }
        }
        
        public static string RMC_Certificate_Files {
            get {
                return ResourceManager.GetString("RMC_Certificate_Files", resourceCulture);
            }
        }
        
        public static string RMC_Certificate_Invalid_Chain {
            get {
                return ResourceManager.GetString("RMC_Certificate_Invalid_Chain", resourceCulture);
            }
        }
        
        public static string RMC_Certificate_Invalid_Format {
            get {
                return ResourceManager.GetString("RMC_Certificate_Invalid_Format", resourceCulture);
            }
        }
        
        public static string RMC_Certificate_Invalid_Size {
            get {
                return ResourceManager.GetString("RMC_Certificate_Invalid_Size", resourceCulture);
            }
        }
        
        public static string RMC_CertificateModified {
            get {
                return ResourceManager.GetString("RMC_CertificateModified", resourceCulture);
            }
        }
        
        public static string RMC_CFS_License_OutofDate {
            get {
                return ResourceManager.GetString("RMC_CFS_License_OutofDate", resourceCulture);
            }
        }
        
        public static string RMC_CFS_Not_Register_DependencyLicense {
            get {
                return ResourceManager.GetString("RMC_CFS_Not_Register_DependencyLicense", resourceCulture);
            }
        }
        
        public static string RMC_CFS_SMA_Already_Pending_activation {
            get {
                return ResourceManager.GetString("RMC_CFS_SMA_Already_Pending_activation", resourceCulture);
            }
        }
        
        public static string RMC_CFS_SMA_Cannot_Activate_Older_License {
            get {
                return ResourceManager.GetString("RMC_CFS_SMA_Cannot_Activate_Older_License", resourceCulture);
            }
        }
        
        public static string RMC_CFS_SMA_Invalid_License {
            get {
                return ResourceManager.GetString("RMC_CFS_SMA_Invalid_License", resourceCulture);
            }
        }
        
        public static string RMC_CFS_SMA_Invalid_Notice {
            get {
                return ResourceManager.GetString("RMC_CFS_SMA_Invalid_Notice", resourceCulture);
            }
        }
        
        public static string RMC_CFS_SMA_Multiple_License_Activation {
            get {
                return ResourceManager.GetString("RMC_CFS_SMA_Multiple_License_Activation", resourceCulture);
            }
        }
        
        public static string RMC_Change_ButtonBarMode {
            get {
                return ResourceManager.GetString("RMC_Change_ButtonBarMode", resourceCulture);
            }
        }
        
        public static string RMC_Change_Language {
            get {
                return ResourceManager.GetString("RMC_Change_Language", resourceCulture);
            }
        }
        
        public static string RMC_Change_Password {
            get {
                return ResourceManager.GetString("RMC_Change_Password", resourceCulture);
            }
        }
        
        public static string RMC_ChangeIndicator_Unknown {
            get {
                return ResourceManager.GetString("RMC_ChangeIndicator_Unknown", resourceCulture);
            }
        }
        
        public static string RMC_ChangeOTAPKey_Error {
            get {
                return ResourceManager.GetString("RMC_ChangeOTAPKey_Error", resourceCulture);
            }
        }
        
        public static string RMC_ChangePasswordTitle {
            get {
                return ResourceManager.GetString("RMC_ChangePasswordTitle", resourceCulture);
            }
        }
        
        public static string RMC_ChangeRMUserPassword_ChangePasswordFailed {
            get {
                return ResourceManager.GetString("RMC_ChangeRMUserPassword_ChangePasswordFailed", resourceCulture);
            }
        }
        
        public static string RMC_ChangeRMUserPassword_ConnectionToDiscoveryFailed {
            get {
                return ResourceManager.GetString("RMC_ChangeRMUserPassword_ConnectionToDiscoveryFailed", resourceCulture);
            }
        }
        
        public static string RMC_ChangeRMUserPassword_PasswordNotSame {
            get {
                return ResourceManager.GetString("RMC_ChangeRMUserPassword_PasswordNotSame", resourceCulture);
            }
        }
        
        public static string RMC_ChoosePerTypesView_PerTypeChannel01 {
            get {
                return ResourceManager.GetString("RMC_ChoosePerTypesView_PerTypeChannel01", resourceCulture);
            }
        }
        
        public static string RMC_ChoosePerTypesView_PerTypeChannel02 {
            get {
                return ResourceManager.GetString("RMC_ChoosePerTypesView_PerTypeChannel02", resourceCulture);
            }
        }
        
        public static string RMC_ChoosePerTypesView_PerTypeChannel03 {
            get {
                return ResourceManager.GetString("RMC_ChoosePerTypesView_PerTypeChannel03", resourceCulture);
            }
        }
        
        public static string RMC_ChoosePerTypesView_PerTypeChannel04 {
            get {
                return ResourceManager.GetString("RMC_ChoosePerTypesView_PerTypeChannel04", resourceCulture);
            }
        }
        
        public static string RMC_ChoosePerTypesView_PerTypeChannel05 {
            get {
                return ResourceManager.GetString("RMC_ChoosePerTypesView_PerTypeChannel05", resourceCulture);
            }
        }
        
        public static string RMC_ChoosePerTypesView_PerTypeChannel06 {
            get {
                return ResourceManager.GetString("RMC_ChoosePerTypesView_PerTypeChannel06", resourceCulture);
            }
        }
        
        public static string RMC_ChoosePerTypesView_PerTypeChannel07 {
            get {
                return ResourceManager.GetString("RMC_ChoosePerTypesView_PerTypeChannel07", resourceCulture);
            }
        }
        
        public static string RMC_ChoosePerTypesView_PerTypeChannel08 {
            get {
                return ResourceManager.GetString("RMC_ChoosePerTypesView_PerTypeChannel08", resourceCulture);
            }
        }
        
        public static string RMC_ChoosePerTypesView_PerTypeChannel09 {
            get {
                return ResourceManager.GetString("RMC_ChoosePerTypesView_PerTypeChannel09", resourceCulture);
            }
        }
        
        public static string RMC_ChoosePerTypesView_PerTypeChannel10 {
            get {
                return ResourceManager.GetString("RMC_ChoosePerTypesView_PerTypeChannel10", resourceCulture);
            }
        }
        
        public static string RMC_ChoosePerTypesView_PerTypeChannel11 {
            get {
                return ResourceManager.GetString("RMC_ChoosePerTypesView_PerTypeChannel11", resourceCulture);
            }
        }
        
        public static string RMC_ChoosePerTypesView_PerTypeChannel12 {
            get {
                return ResourceManager.GetString("RMC_ChoosePerTypesView_PerTypeChannel12", resourceCulture);
            }
        }
        
        public static string RMC_ChoosePerTypesView_PerTypeChannel13 {
            get {
                return ResourceManager.GetString("RMC_ChoosePerTypesView_PerTypeChannel13", resourceCulture);
            }
        }
        
        public static string RMC_ChoosePerTypesView_PerTypeChannel14 {
            get {
                return ResourceManager.GetString("RMC_ChoosePerTypesView_PerTypeChannel14", resourceCulture);
            }
        }
        
        public static string RMC_ChoosePerTypesView_PerTypeChannel15 {
            get {
                return ResourceManager.GetString("RMC_ChoosePerTypesView_PerTypeChannel15", resourceCulture);
            }
        }
        
        public static string RMC_ChoosePerTypesView_PerTypeChannel16 {
            get {
                return ResourceManager.GetString("RMC_ChoosePerTypesView_PerTypeChannel16", resourceCulture);
            }
        }
        
        public static string RMC_CLEAR_OLD_DATA {
            get {
                return ResourceManager.GetString("RMC_CLEAR_OLD_DATA", resourceCulture);
            }
        }
        
        public static string RMC_ClientCertificateNotFound {
            get {
                return ResourceManager.GetString("RMC_ClientCertificateNotFound", resourceCulture);
            }
        }
        
        public static string RMC_Cnv_check_for_owner_system_ID {
            get {
                return ResourceManager.GetString("RMC_Cnv_check_for_owner_system_ID", resourceCulture);
            }
        }
        
        public static string RMC_Codeplug {
            get {
                return ResourceManager.GetString("RMC_Codeplug", resourceCulture);
            }
        }
        
        public static string RMC_Codeplug_Migration {
            get {
                return ResourceManager.GetString("RMC_Codeplug_Migration", resourceCulture);
            }
        }
        
        public static string RMC_CodeplugModified {
            get {
                return ResourceManager.GetString("RMC_CodeplugModified", resourceCulture);
            }
        }
        
        public static string RMC_CodeplugNotExist {
            get {
                return ResourceManager.GetString("RMC_CodeplugNotExist", resourceCulture);
            }
        }
        
        public static string RMC_CODEPLUGPASSWORD_GUID_IS_NULL {
            get {
                return ResourceManager.GetString("RMC_CODEPLUGPASSWORD_GUID_IS_NULL", resourceCulture);
            }
        }
        
        public static string RMC_CODEPLUGPASSWORD_RECORD_IS_NOT_EXIST {
            get {
                return ResourceManager.GetString("RMC_CODEPLUGPASSWORD_RECORD_IS_NOT_EXIST", resourceCulture);
            }
        }
        
        public static string RMC_Command_ArgumentError {
            get {
                return ResourceManager.GetString("RMC_Command_ArgumentError", resourceCulture);
            }
        }
        
        public static string RMC_CommentLength_Warning_For_ImportCSV {
            get {
                return ResourceManager.GetString("RMC_CommentLength_Warning_For_ImportCSV", resourceCulture);
            }
        }
        
        public static string RMC_Common_Bool_False {
            get {
                return ResourceManager.GetString("RMC_Common_Bool_False", resourceCulture);
            }
        }
        
        public static string RMC_Common_Bool_True {
            get {
                return ResourceManager.GetString("RMC_Common_Bool_True", resourceCulture);
            }
        }
        
        public static string RMC_Common_ButtonbarMode {
            get {
                return ResourceManager.GetString("RMC_Common_ButtonbarMode", resourceCulture);
            }
        }
        
        public static string RMC_Common_Connection {
            get {
                return ResourceManager.GetString("RMC_Common_Connection", resourceCulture);
            }
        }
        
        public static string RMC_Common_DealerInfo {
            get {
                return ResourceManager.GetString("RMC_Common_DealerInfo", resourceCulture);
            }
        }
        
        public static string RMC_Common_Display {
            get {
                return ResourceManager.GetString("RMC_Common_Display", resourceCulture);
            }
        }
        
        public static string RMC_Common_Language {
            get {
                return ResourceManager.GetString("RMC_Common_Language", resourceCulture);
            }
        }
        
        public static string RMC_Common_Licenses {
            get {
                return ResourceManager.GetString("RMC_Common_Licenses", resourceCulture);
            }
        }
        
        public static string RMC_Common_Optional {
            get {
                return ResourceManager.GetString("RMC_Common_Optional", resourceCulture);
            }
        }
        
        public static string RMC_Common_Settings_SkipServerSettingsOnStartup {
            get {
                return ResourceManager.GetString("RMC_Common_Settings_SkipServerSettingsOnStartup", resourceCulture);
            }
        }
        
        public static string RMC_Common_User {
            get {
                return ResourceManager.GetString("RMC_Common_User", resourceCulture);
            }
        }
        
        public static string RMC_CommonPermission_Entity {
            get {
                return ResourceManager.GetString("RMC_CommonPermission_Entity", resourceCulture);
            }
        }
        
        public static string RMC_CommonPermission_Permission {
            get {
                return ResourceManager.GetString("RMC_CommonPermission_Permission", resourceCulture);
            }
        }
        
        public static string RMC_CommunicationServerCommunicationError {
            get {
                return ResourceManager.GetString("RMC_CommunicationServerCommunicationError", resourceCulture);
            }
        }
        
        public static string RMC_CommunicationServerNotAvailabe {
            get {
                return ResourceManager.GetString("RMC_CommunicationServerNotAvailabe", resourceCulture);
            }
        }
        
        public static string RMC_CommunicationServerNotAvailabe_RN {
            get {
                return ResourceManager.GetString("RMC_CommunicationServerNotAvailabe_RN", resourceCulture);
            }
        }
        
        public static string RMC_CommunicationServerTimeout {
            get {
                return ResourceManager.GetString("RMC_CommunicationServerTimeout", resourceCulture);
            }
        }
        
        public static string RMC_CompareResult_All {
            get {
                return ResourceManager.GetString("RMC_CompareResult_All", resourceCulture);
            }
        }
        
        public static string RMC_CompareResult_BinaryData {
            get {
                return ResourceManager.GetString("RMC_CompareResult_BinaryData", resourceCulture);
            }
        }
        
        public static string RMC_CompareResult_Configuration {
            get {
                return ResourceManager.GetString("RMC_CompareResult_Configuration", resourceCulture);
            }
        }
        
        public static string RMC_CompareResult_DataField {
            get {
                return ResourceManager.GetString("RMC_CompareResult_DataField", resourceCulture);
            }
        }
        
        public static string RMC_CompareResult_Different {
            get {
                return ResourceManager.GetString("RMC_CompareResult_Different", resourceCulture);
            }
        }
        
        public static string RMC_CompareResult_Empty {
            get {
                return ResourceManager.GetString("RMC_CompareResult_Empty", resourceCulture);
            }
        }
        
        public static string RMC_CompareResult_Exist {
            get {
                return ResourceManager.GetString("RMC_CompareResult_Exist", resourceCulture);
            }
        }
        
        public static string RMC_CompareResult_Missing {
            get {
                return ResourceManager.GetString("RMC_CompareResult_Missing", resourceCulture);
            }
        }
        
        public static string RMC_CompareResult_MVO {
            get {
                return ResourceManager.GetString("RMC_CompareResult_MVO", resourceCulture);
            }
        }
        
        public static string RMC_CompareResult_NA {
            get {
                return ResourceManager.GetString("RMC_CompareResult_NA", resourceCulture);
            }
        }
        
        public static string RMC_CompleteJob_Error {
            get {
                return ResourceManager.GetString("RMC_CompleteJob_Error", resourceCulture);
            }
        }
        
        public static string RMC_Config_Editor_Operation_Cause_Mismatch {
            get {
                return ResourceManager.GetString("RMC_Config_Editor_Operation_Cause_Mismatch", resourceCulture);
            }
        }
        
        public static string RMC_ConfigCompare_DataProfileViewDifference {
            get {
                return ResourceManager.GetString("RMC_ConfigCompare_DataProfileViewDifference", resourceCulture);
            }
        }
        
        public static string RMC_ConfigCompare_HistoryJobData {
            get {
                return ResourceManager.GetString("RMC_ConfigCompare_HistoryJobData", resourceCulture);
            }
        }
        
        public static string RMC_ConfigCompare_NoDifference {
            get {
                return ResourceManager.GetString("RMC_ConfigCompare_NoDifference", resourceCulture);
            }
        }
        
        public static string RMC_ConfigCompare_NonAccessibleFields {
            get {
                return ResourceManager.GetString("RMC_ConfigCompare_NonAccessibleFields", resourceCulture);
            }
        }
        
        public static string RMC_ConfigCompare_NonAccessibleSets {
            get {
                return ResourceManager.GetString("RMC_ConfigCompare_NonAccessibleSets", resourceCulture);
            }
        }
        
        public static string RMC_ConfigCompare_NonAccessibleSetsAndFields {
            get {
                return ResourceManager.GetString("RMC_ConfigCompare_NonAccessibleSetsAndFields", resourceCulture);
            }
        }
        
        public static string RMC_ConfigCompare_RadioViewDifference {
            get {
                return ResourceManager.GetString("RMC_ConfigCompare_RadioViewDifference", resourceCulture);
            }
        }
        
        public static string RMC_ConfigCompare_SystemViewDifference {
            get {
                return ResourceManager.GetString("RMC_ConfigCompare_SystemViewDifference", resourceCulture);
            }
        }
        
        public static string RMC_ConfigNotExist_Warning_For_ImportCSV {
            get {
                return ResourceManager.GetString("RMC_ConfigNotExist_Warning_For_ImportCSV", resourceCulture);
            }
        }
        
        public static string RMC_CONFIGURATION_CANNOT_DB_MIGRATION {
            get {
                return ResourceManager.GetString("RMC_CONFIGURATION_CANNOT_DB_MIGRATION", resourceCulture);
            }
        }
        
        public static string RMC_Configuration_Columns {
            get {
                return ResourceManager.GetString("RMC_Configuration_Columns", resourceCulture);
            }
        }
        
        public static string RMC_Configuration_LastModifiedDate {
            get {
                return ResourceManager.GetString("RMC_Configuration_LastModifiedDate", resourceCulture);
            }
        }
        
        public static string RMC_Configuration_Name {
            get {
                return ResourceManager.GetString("RMC_Configuration_Name", resourceCulture);
            }
        }
        
        public static string RMC_Configuration_OriginalRadioInfo {
            get {
                return ResourceManager.GetString("RMC_Configuration_OriginalRadioInfo", resourceCulture);
            }
        }
        
        public static string RMC_Configuration_OriginalRadioInfo_CodeplugVersion {
            get {
                return ResourceManager.GetString("RMC_Configuration_OriginalRadioInfo_CodeplugVersion", resourceCulture);
            }
        }
        
        public static string RMC_Configuration_OriginalRadioInfo_FirmwareVersion {
            get {
                return ResourceManager.GetString("RMC_Configuration_OriginalRadioInfo_FirmwareVersion", resourceCulture);
            }
        }
        
        public static string RMC_Configuration_OriginalRadioInfo_ModelNumber {
            get {
                return ResourceManager.GetString("RMC_Configuration_OriginalRadioInfo_ModelNumber", resourceCulture);
            }
        }
        
        public static string RMC_Configuration_OriginalRadioInfo_SerialNumber {
            get {
                return ResourceManager.GetString("RMC_Configuration_OriginalRadioInfo_SerialNumber", resourceCulture);
            }
        }
        
        public static string RMC_Configuration_RadioCount {
            get {
                return ResourceManager.GetString("RMC_Configuration_RadioCount", resourceCulture);
            }
        }
        
        public static string RMC_ConfigurationNotExist {
            get {
                return ResourceManager.GetString("RMC_ConfigurationNotExist", resourceCulture);
            }
        }
        
        public static string RMC_ConfigurationPermission_ConfigurationName {
            get {
                return ResourceManager.GetString("RMC_ConfigurationPermission_ConfigurationName", resourceCulture);
            }
        }
        
        public static string RMC_ConfigurationPermissionViewAdd_Content {
            get {
                return ResourceManager.GetString("RMC_ConfigurationPermissionViewAdd_Content", resourceCulture);
            }
        }
        
        public static string RMC_ConfigurationPermissionViewAdd_Title {
            get {
                return ResourceManager.GetString("RMC_ConfigurationPermissionViewAdd_Title", resourceCulture);
            }
        }
        
        public static string RMC_Confirmation {
            get {
                return ResourceManager.GetString("RMC_Confirmation", resourceCulture);
            }
        }
        
        public static string RMC_Confirmation_CloneSACRecords {
            get {
                return ResourceManager.GetString("RMC_Confirmation_CloneSACRecords", resourceCulture);
            }
        }
        
        public static string RMC_Confirmation_CloneTGSARecords {
            get {
                return ResourceManager.GetString("RMC_Confirmation_CloneTGSARecords", resourceCulture);
            }
        }
        
        public static string RMC_Confirmation_CompleteJob_1 {
            get {
                return ResourceManager.GetString("RMC_Confirmation_CompleteJob_1", resourceCulture);
            }
        }
        
        public static string RMC_Confirmation_CompleteJob_2 {
            get {
                return ResourceManager.GetString("RMC_Confirmation_CompleteJob_2", resourceCulture);
            }
        }
        
        public static string RMC_Confirmation_DeleteCertificates_With_Amount {
            get {
                return ResourceManager.GetString("RMC_Confirmation_DeleteCertificates_With_Amount", resourceCulture);
            }
        }
        
        public static string RMC_Confirmation_DeleteCommonPermissions_With_Amount {
            get {
                return ResourceManager.GetString("RMC_Confirmation_DeleteCommonPermissions_With_Amount", resourceCulture);
            }
        }
        
        public static string RMC_Confirmation_DeleteConfigurations_With_Amount {
            get {
                return ResourceManager.GetString("RMC_Confirmation_DeleteConfigurations_With_Amount", resourceCulture);
            }
        }
        
        public static string RMC_Confirmation_DeleteHomeSets_With_Amount {
            get {
                return ResourceManager.GetString("RMC_Confirmation_DeleteHomeSets_With_Amount", resourceCulture);
            }
        }
        
        public static string RMC_Confirmation_DeleteIPProgramSystems_With_Amount {
            get {
                return ResourceManager.GetString("RMC_Confirmation_DeleteIPProgramSystems_With_Amount", resourceCulture);
            }
        }
        
        public static string RMC_Confirmation_DeleteKeys_With_Amount {
            get {
                return ResourceManager.GetString("RMC_Confirmation_DeleteKeys_With_Amount", resourceCulture);
            }
        }
        
        public static string RMC_Confirmation_DeletePackages_With_Amount {
            get {
                return ResourceManager.GetString("RMC_Confirmation_DeletePackages_With_Amount", resourceCulture);
            }
        }
        
        public static string RMC_Confirmation_DeleteTELTERAPassword_With_Amount {
            get {
                return ResourceManager.GetString("RMC_Confirmation_DeleteTELTERAPassword_With_Amount", resourceCulture);
            }
        }
        
        public static string RMC_Confirmation_DeleteQueries_With_Amount {
            get {
                return ResourceManager.GetString("RMC_Confirmation_DeleteQueries_With_Amount", resourceCulture);
            }
        }
        
        public static string RMC_Confirmation_DeleteRadios_With_Amount {
            get {
                return ResourceManager.GetString("RMC_Confirmation_DeleteRadios_With_Amount", resourceCulture);
            }
        }
        
        public static string RMC_Confirmation_DeleteSACRecords {
            get {
                return ResourceManager.GetString("RMC_Confirmation_DeleteSACRecords", resourceCulture);
            }
        }
        
        public static string RMC_Confirmation_DeleteSACRecords_With_Amount {
            get {
                return ResourceManager.GetString("RMC_Confirmation_DeleteSACRecords_With_Amount", resourceCulture);
            }
        }
        
        public static string RMC_Confirmation_DeleteSets_With_Amount {
            get {
                return ResourceManager.GetString("RMC_Confirmation_DeleteSets_With_Amount", resourceCulture);
            }
        }
        
        public static string RMC_Confirmation_DeleteShortcut_With_Amount {
            get {
                return ResourceManager.GetString("RMC_Confirmation_DeleteShortcut_With_Amount", resourceCulture);
            }
        }
        
        public static string RMC_Confirmation_DeleteTemplates_With_Amount {
            get {
                return ResourceManager.GetString("RMC_Confirmation_DeleteTemplates_With_Amount", resourceCulture);
            }
        }
        
        public static string RMC_Confirmation_DeleteTGSARecords_With_Amount {
            get {
                return ResourceManager.GetString("RMC_Confirmation_DeleteTGSARecords_With_Amount", resourceCulture);
            }
        }
        
        public static string RMC_Confirmation_DeleteWidgets_With_Amount {
            get {
                return ResourceManager.GetString("RMC_Confirmation_DeleteWidgets_With_Amount", resourceCulture);
            }
        }
        
        public static string RMC_Confirmation_DiscardHomeSetEditorChangeds {
            get {
                return ResourceManager.GetString("RMC_Confirmation_DiscardHomeSetEditorChangeds", resourceCulture);
            }
        }
        
        public static string RMC_Confirmation_DiscardSetChangeds {
            get {
                return ResourceManager.GetString("RMC_Confirmation_DiscardSetChangeds", resourceCulture);
            }
        }
        
        public static string RMC_Confirmation_DiscardTasks {
            get {
                return ResourceManager.GetString("RMC_Confirmation_DiscardTasks", resourceCulture);
            }
        }
        
        public static string RMC_Confirmation_LeaveQuery {
            get {
                return ResourceManager.GetString("RMC_Confirmation_LeaveQuery", resourceCulture);
            }
        }
        
        public static string RMC_Confirmation_LeaveSet {
            get {
                return ResourceManager.GetString("RMC_Confirmation_LeaveSet", resourceCulture);
            }
        }
    }
}
