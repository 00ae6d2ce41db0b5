namespace Pritatro.CommonCPS.ResourceRepository {
    public partial class Resources {

        public static string Error_Information {
            get {
                return ResourceManager.GetString("Error_Information", resourceCulture);
            }
        }
        
        public static string Error_InvalidAllGroupName {
            get {
                return ResourceManager.GetString("Error_InvalidAllGroupName", resourceCulture);
            }
        }

        public static string Error_InvalidArchivePasswordValue {
            get {
                return ResourceManager.GetString("Error_InvalidArchivePasswordValue", resourceCulture);
            }
        }
        
        public static string Error_InvalidAuthenticationKeyValue {
            get {
                return ResourceManager.GetString("Error_InvalidAuthenticationKeyValue", resourceCulture);
            }
        }

        public static string Error_InvalidCAI {
            get {
                return ResourceManager.GetString("Error_InvalidCAI", resourceCulture);
            }
        }
        
        public static string Error_InvalidCallerAlias {
            get {
                return ResourceManager.GetString("Error_InvalidCallerAlias", resourceCulture);
            }
        }
        
        public static string Error_InvalidCurrentArchivePasswordValue {
            get {
                return ResourceManager.GetString("Error_InvalidCurrentArchivePasswordValue", resourceCulture);
            }
        }
        
        public static string Error_InvalidDMR3AuthenticationKeyValue {
            get {
                return ResourceManager.GetString("Error_InvalidDMR3AuthenticationKeyValue", resourceCulture);
            }
        }
        
        public static string Error_InvalidFiveToneId {
            get {
                return ResourceManager.GetString("Error_InvalidFiveToneId", resourceCulture);
            }
        }
        
        public static string Error_InvalidGroupName {
            get {
                return ResourceManager.GetString("Error_InvalidGroupName", resourceCulture);
            }
        }
        
        public static string Error_InvalidIPProgramSystemAlias {
            get {
                return ResourceManager.GetString("Error_InvalidIPProgramSystemAlias", resourceCulture);
            }
        }
        
        public static string Error_InvalidKeyViewPasswordValue {
            get {
                return ResourceManager.GetString("Error_InvalidKeyViewPasswordValue", resourceCulture);
            }
        }
        
        public static string Error_InvalidModelNumber {
            get {
                return ResourceManager.GetString("Error_InvalidModelNumber", resourceCulture);
            }
        }

        public static string Error_InvalidOTAPAuthorizationKeyAlias {
            get {
                return ResourceManager.GetString("Error_InvalidOTAPAuthorizationKeyAlias", resourceCulture);
            }
        }

        public static string Error_InvalidOTAPAuthorizationKeyId {
            get {
                return ResourceManager.GetString("Error_InvalidOTAPAuthorizationKeyId", resourceCulture);
            }
        }

        public static string Error_InvalidOTAPAuthorizationKeyValue {
            get {
                return ResourceManager.GetString("Error_InvalidOTAPAuthorizationKeyValue", resourceCulture);
            }
        }

        public static string Error_InvalidOTAPKeyValueForScheduleJob {
            get {
                return ResourceManager.GetString("Error_InvalidOTAPKeyValueForScheduleJob", resourceCulture);
            }
        }
        
        public static string Error_InvalidOTARId {
            get {
                return ResourceManager.GetString("Error_InvalidOTARId", resourceCulture);
            }
        }
        
        public static string Error_InvalidPassword {
            get {
                return ResourceManager.GetString("Error_InvalidPassword", resourceCulture);
            }
        }
        
        public static string Error_InvalidPCRPassword {
            get {
                return ResourceManager.GetString("Error_InvalidPCRPassword", resourceCulture);
            }
        }
        
        public static string Error_InvalidPCRRadioId {
            get {
                return ResourceManager.GetString("Error_InvalidPCRRadioId", resourceCulture);
            }
        }
        
        public static string Error_InvalidPreSharedKeyAlias {
            get {
                return ResourceManager.GetString("Error_InvalidPreSharedKeyAlias", resourceCulture);
            }
        }
        
        public static string Error_InvalidPreSharedKeyValue {
            get {
                return ResourceManager.GetString("Error_InvalidPreSharedKeyValue", resourceCulture);
            }
        }
        
        public static string Error_InvalidPrivacyKeyAlias {
            get {
                return ResourceManager.GetString("Error_InvalidPrivacyKeyAlias", resourceCulture);
            }
        }
        
        public static string Error_InvalidPrivacyKeyID {
            get {
                return ResourceManager.GetString("Error_InvalidPrivacyKeyID", resourceCulture);
            }
        }
        
        public static string Error_InvalidPrivacyKeyValue {
            get {
                return ResourceManager.GetString("Error_InvalidPrivacyKeyValue", resourceCulture);
            }
        }
        
        public static string Error_InvalidRadioAlias {
            get {
                return ResourceManager.GetString("Error_InvalidRadioAlias", resourceCulture);
            }
        }
        
        public static string Error_InvalidRadioId {
            get {
                return ResourceManager.GetString("Error_InvalidRadioId", resourceCulture);
            }
        }

        public static string Error_InvalidRASKeyValue {
            get {
                return ResourceManager.GetString("Error_InvalidRASKeyValue", resourceCulture);
            }
        }

        public static string Error_InvalidSymmetricKeyAlias {
            get {
                return ResourceManager.GetString("Error_InvalidSymmetricKeyAlias", resourceCulture);
            }
        }
        
        public static string Error_InvalidSymmetricKeyID {
            get {
                return ResourceManager.GetString("Error_InvalidSymmetricKeyID", resourceCulture);
            }
        }
        
        public static string Error_InvalidSymmetricKeyValue {
            get {
                return ResourceManager.GetString("Error_InvalidSymmetricKeyValue", resourceCulture);
            }
        }
        
        public static string Error_Loading_Software {
            get {
                return ResourceManager.GetString("Error_Loading_Software", resourceCulture);
            }
        }

        public static string Error_Loading_SysKey_From_DB {
            get {
                return ResourceManager.GetString("Error_Loading_SysKey_From_DB", resourceCulture);
            }
        }

        public static string Error_Message_InstallTitle {
            get {
                return ResourceManager.GetString("Error_Message_InstallTitle", resourceCulture);
            }
        }

        public static string Error_Name_Resolution_Check {
            get {
                return ResourceManager.GetString("Error_Name_Resolution_Check", resourceCulture);
            }
        }

        public static string Error_NoOTAPAuthorizationKey {
            get {
                return ResourceManager.GetString("Error_NoOTAPAuthorizationKey", resourceCulture);
            }
        }

        public static string Error_OTARID_Empty {
            get {
                return ResourceManager.GetString("Error_OTARID_Empty", resourceCulture);
            }
        }
        
        public static string Error_OTARID_Profiles_Inconsistent {
            get {
                return ResourceManager.GetString("Error_OTARID_Profiles_Inconsistent", resourceCulture);
            }
        }
        
        public static string Error_PrivacyKeyAlias_Whitespace {
            get {
                return ResourceManager.GetString("Error_PrivacyKeyAlias_Whitespace", resourceCulture);
            }
        }
        
        public static string Error_PrivacyKeyAliasNull {
            get {
                return ResourceManager.GetString("Error_PrivacyKeyAliasNull", resourceCulture);
            }
        }
        
        public static string Error_ProvidedInvalidPassword {
            get {
                return ResourceManager.GetString("Error_ProvidedInvalidPassword", resourceCulture);
            }
        }
        
        public static string Error_RadioID_Contain_F {
            get {
                return ResourceManager.GetString("Error_RadioID_Contain_F", resourceCulture);
            }
        }
        
        public static string Error_RadioID_DupWithTgIDs {
            get {
                return ResourceManager.GetString("Error_RadioID_DupWithTgIDs", resourceCulture);
            }
        }
        
        public static string Error_RadioID_Empty {
            get {
                return ResourceManager.GetString("Error_RadioID_Empty", resourceCulture);
            }
        }
        
        public static string Error_RadioID_Equal_DataGroupId {
            get {
                return ResourceManager.GetString("Error_RadioID_Equal_DataGroupId", resourceCulture);
            }
        }
        
        public static string Error_RadioID_Format {
            get {
                return ResourceManager.GetString("Error_RadioID_Format", resourceCulture);
            }
        }

        public static string Error_RASKeyAlias_Whitespace {
            get {
                return ResourceManager.GetString("Error_RASKeyAlias_Whitespace", resourceCulture);
            }
        }

        public static string Error_RASKeyAliasNull {
            get {
                return ResourceManager.GetString("Error_RASKeyAliasNull", resourceCulture);
            }
        }

        public static string Error_Reading_File {
            get {
                return ResourceManager.GetString("Error_Reading_File", resourceCulture);
            }
        }

        public static string Error_Reading_iButton {
            get {
                return ResourceManager.GetString("Error_Reading_iButton", resourceCulture);
            }
        }
        
        public static string Error_Reading_Legacy_Software_System_Key {
            get {
                return ResourceManager.GetString("Error_Reading_Legacy_Software_System_Key", resourceCulture);
            }
        }
        
        public static string Error_Reading_Requested_Syskey {
            get {
                return ResourceManager.GetString("Error_Reading_Requested_Syskey", resourceCulture);
            }
        }
        
        public static string Error_Removing_User_From_Role {
            get {
                return ResourceManager.GetString("Error_Removing_User_From_Role", resourceCulture);
            }
        }
        
        public static string Error_Resetting_Password {
            get {
                return ResourceManager.GetString("Error_Resetting_Password", resourceCulture);
            }
        }
        
        public static string Error_Resetting_Pwd {
            get {
                return ResourceManager.GetString("Error_Resetting_Pwd", resourceCulture);
            }
        }
        
        public static string Error_Resetting_Pwd_ArgExcep {
            get {
                return ResourceManager.GetString("Error_Resetting_Pwd_ArgExcep", resourceCulture);
            }
        }
        
        public static string Error_Resetting_Pwd_ArgNullExcep {
            get {
                return ResourceManager.GetString("Error_Resetting_Pwd_ArgNullExcep", resourceCulture);
            }
        }
        
        public static string Error_Resetting_Pwd_PtfmNtSupp {
            get {
                return ResourceManager.GetString("Error_Resetting_Pwd_PtfmNtSupp", resourceCulture);
            }
        }
        
        public static string Error_Retrieving_AccessLevels {
            get {
                return ResourceManager.GetString("Error_Retrieving_AccessLevels", resourceCulture);
            }
        }
        
        public static string Error_retrieving_Member_Sid {
            get {
                return ResourceManager.GetString("Error_retrieving_Member_Sid", resourceCulture);
            }
        }
        
        public static string Error_Retrieving_SysKey_Perm {
            get {
                return ResourceManager.GetString("Error_Retrieving_SysKey_Perm", resourceCulture);
            }
        }
        
        public static string Error_Retrieving_SysKey_Perms {
            get {
                return ResourceManager.GetString("Error_Retrieving_SysKey_Perms", resourceCulture);
            }
        }
        
        public static string Error_Retrieving_User {
            get {
                return ResourceManager.GetString("Error_Retrieving_User", resourceCulture);
            }
        }
        
        public static string Error_Retrieving_Users_In_Role {
            get {
                return ResourceManager.GetString("Error_Retrieving_Users_In_Role", resourceCulture);
            }
        }
        
        public static string Error_RFGWSITE {
            get {
                return ResourceManager.GetString("Error_RFGWSITE", resourceCulture);
            }
        }
        
        public static string Error_RFSite {
            get {
                return ResourceManager.GetString("Error_RFSite", resourceCulture);
            }
        }
        
        public static string Error_Save_CurrentField_Invalid {
            get {
                return ResourceManager.GetString("Error_Save_CurrentField_Invalid", resourceCulture);
            }
        }
        
        public static string Error_Save_Fields_Invalid {
            get {
                return ResourceManager.GetString("Error_Save_Fields_Invalid", resourceCulture);
            }
        }
        
        public static string Error_saving_access_level {
            get {
                return ResourceManager.GetString("Error_saving_access_level", resourceCulture);
            }
        }
        
        public static string Error_Saving_Langauge_Settings {
            get {
                return ResourceManager.GetString("Error_Saving_Langauge_Settings", resourceCulture);
            }
        }
        
        public static string Error_SetServer_Save {
            get {
                return ResourceManager.GetString("Error_SetServer_Save", resourceCulture);
            }
        }
        
        public static string Error_SymmetricKeyAlias_Whitespace {
            get {
                return ResourceManager.GetString("Error_SymmetricKeyAlias_Whitespace", resourceCulture);
            }
        }
        
        public static string Error_SymmetricKeyAliasNull {
            get {
                return ResourceManager.GetString("Error_SymmetricKeyAliasNull", resourceCulture);
            }
        }
        
        public static string Error_SystemRadioId_Invalid {
            get {
                return ResourceManager.GetString("Error_SystemRadioId_Invalid", resourceCulture);
            }
        }
        
        public static string Error_updating_system_key {
            get {
                return ResourceManager.GetString("Error_updating_system_key", resourceCulture);
            }
        }
        
        public static string Error_updating_system_key_data {
            get {
                return ResourceManager.GetString("Error_updating_system_key_data", resourceCulture);
            }
        }
        
        public static string Error_Updating_User {
            get {
                return ResourceManager.GetString("Error_Updating_User", resourceCulture);
            }
        }
        
        public static string Error_When_Checking_User_In_Role {
            get {
                return ResourceManager.GetString("Error_When_Checking_User_In_Role", resourceCulture);
            }
        }
        
        public static string ErrorOccuredDuringDecryption {
            get {
                return ResourceManager.GetString("ErrorOccuredDuringDecryption", resourceCulture);
            }
        }
        
        public static string es_es {
            get {
                return ResourceManager.GetString("es_es", resourceCulture);
            }
        }
        
        public static string Event_Logger_Not_Enabled {
            get {
                return ResourceManager.GetString("Event_Logger_Not_Enabled", resourceCulture);
            }
        }
        
        public static string Exception_Config_ReadOnly {
            get {
                return ResourceManager.GetString("Exception_Config_ReadOnly", resourceCulture);
            }
        }
        
        public static string Exception_Connect_Server {
            get {
                return ResourceManager.GetString("Exception_Connect_Server", resourceCulture);
            }
        }
        
        public static string Exception_Create_OTAPClient {
            get {
                return ResourceManager.GetString("Exception_Create_OTAPClient", resourceCulture);
            }
        }
        
        public static string Exception_DeviceNotDeleted {
            get {
                return ResourceManager.GetString("Exception_DeviceNotDeleted", resourceCulture);
            }
        }
        
        public static string EXCHANGE_ACKDERAND_ERROR {
            get {
                return ResourceManager.GetString("EXCHANGE_ACKDERAND_ERROR", resourceCulture);
            }
        }
        
        public static string EXCHANGE_ACKPRS_ERROR {
            get {
                return ResourceManager.GetString("EXCHANGE_ACKPRS_ERROR", resourceCulture);
            }
        }
        
        public static string EXCHANGE_COMM_ERROR {
            get {
                return ResourceManager.GetString("EXCHANGE_COMM_ERROR", resourceCulture);
            }
        }
        
        public static string EXCHANGE_COMM_FAILED {
            get {
                return ResourceManager.GetString("EXCHANGE_COMM_FAILED", resourceCulture);
            }
        }
        
        public static string EXCHANGE_COMM_NOT_OPEN {
            get {
                return ResourceManager.GetString("EXCHANGE_COMM_NOT_OPEN", resourceCulture);
            }
        }
        
        public static string EXCHANGE_DCACK_ERROR {
            get {
                return ResourceManager.GetString("EXCHANGE_DCACK_ERROR", resourceCulture);
            }
        }
        
        public static string EXCHANGE_DE_ERROR {
            get {
                return ResourceManager.GetString("EXCHANGE_DE_ERROR", resourceCulture);
            }
        }
        
        public static string EXCHANGE_DEVICE_NOT_SUPPORT {
            get {
                return ResourceManager.GetString("EXCHANGE_DEVICE_NOT_SUPPORT", resourceCulture);
            }
        }
        
        public static string EXCHANGE_DS_COMM_ERROR {
            get {
                return ResourceManager.GetString("EXCHANGE_DS_COMM_ERROR", resourceCulture);
            }
        }
        
        public static string EXCHANGE_DUP_MSG {
            get {
                return ResourceManager.GetString("EXCHANGE_DUP_MSG", resourceCulture);
            }
        }
        
        public static string EXCHANGE_EN_ERROR {
            get {
                return ResourceManager.GetString("EXCHANGE_EN_ERROR", resourceCulture);
            }
        }
        
        public static string EXCHANGE_FCACK_ERROR {
            get {
                return ResourceManager.GetString("EXCHANGE_FCACK_ERROR", resourceCulture);
            }
        }
        
        public static string EXCHANGE_FEATURE_FAILED {
            get {
                return ResourceManager.GetString("EXCHANGE_FEATURE_FAILED", resourceCulture);
            }
        }
        
        public static string EXCHANGE_FEATURE_TIMEOUT {
            get {
                return ResourceManager.GetString("EXCHANGE_FEATURE_TIMEOUT", resourceCulture);
            }
        }
        
        public static string EXCHANGE_FSREQACK_ERROR {
            get {
                return ResourceManager.GetString("EXCHANGE_FSREQACK_ERROR", resourceCulture);
            }
        }
        
        public static string EXCHANGE_INVALID_ARGUMENT {
            get {
                return ResourceManager.GetString("EXCHANGE_INVALID_ARGUMENT", resourceCulture);
            }
        }
        
        public static string EXCHANGE_INVALID_FEATURE {
            get {
                return ResourceManager.GetString("EXCHANGE_INVALID_FEATURE", resourceCulture);
            }
        }
        
        public static string EXCHANGE_INVALID_XML_INPUT {
            get {
                return ResourceManager.GetString("EXCHANGE_INVALID_XML_INPUT", resourceCulture);
            }
        }
        
        public static string EXCHANGE_LULACK_ERROR {
            get {
                return ResourceManager.GetString("EXCHANGE_LULACK_ERROR", resourceCulture);
            }
        }
        
        public static string EXCHANGE_NO_LCNS {
            get {
                return ResourceManager.GetString("EXCHANGE_NO_LCNS", resourceCulture);
            }
        }
        
        public static string EXCHANGE_TOMSG_ERROR {
            get {
                return ResourceManager.GetString("EXCHANGE_TOMSG_ERROR", resourceCulture);
            }
        }

        public static string Exit_ID_UnderScore {
            get {
                return ResourceManager.GetString("Exit_ID_UnderScore", resourceCulture);
            }
        }

        public static string ExitProgramModeFailure {
            get {
                return ResourceManager.GetString("ExitProgramModeFailure", resourceCulture);
            }
        }
        
        public static string Expiration_Date {
            get {
                return ResourceManager.GetString("Expiration_Date", resourceCulture);
            }
        }
        
        public static string Expired_iButton {
            get {
                return ResourceManager.GetString("Expired_iButton", resourceCulture);
            }
        }

        public static string Export_Data_File_IO_Error {
            get {
                return ResourceManager.GetString("Export_Data_File_IO_Error", resourceCulture);
            }
        }

        public static string Export_Data_Internal_Error {
            get {
                return ResourceManager.GetString("Export_Data_Internal_Error", resourceCulture);
            }
        }

        public static string Export_Data_Successful {
            get {
                return ResourceManager.GetString("Export_Data_Successful", resourceCulture);
            }
        }
        
        public static string Export_DVRS_MSU_Data_Failed_DVRS_Disabled {
            get {
                return ResourceManager.GetString("Export_DVRS_MSU_Data_Failed_DVRS_Disabled", resourceCulture);
            }
        }
        
        public static string Export_DVRS_MSU_Data_Failed_Error_Writing_File {
            get {
                return ResourceManager.GetString("Export_DVRS_MSU_Data_Failed_Error_Writing_File", resourceCulture);
            }
        }

        public static string Export_Save_Dialog_Filter_ID {
            get {
                return ResourceManager.GetString("Export_Save_Dialog_Filter_ID", resourceCulture);
            }
        }

        public static string Export_Save_Dialog_Title_ID {
            get {
                return ResourceManager.GetString("Export_Save_Dialog_Title_ID", resourceCulture);
            }
        }

        public static string Export_System_Key {
            get {
                return ResourceManager.GetString("Export_System_Key", resourceCulture);
            }
        }
        
        public static string Export_To_KMF_Cannot_Export_Keys {
            get {
                return ResourceManager.GetString("Export_To_KMF_Cannot_Export_Keys", resourceCulture);
            }
        }

        public static string Export_To_KMF_Device_Missing_Option {
            get {
                return ResourceManager.GetString("Export_To_KMF_Device_Missing_Option", resourceCulture);
            }
        }

        public static string Export_To_KMF_Fail_to_Export_keys {
            get {
                return ResourceManager.GetString("Export_To_KMF_Fail_to_Export_keys", resourceCulture);
            }
        }

        public static string Export_To_KMF_Fail_to_Export_keys_File_Not_Provided {
            get {
                return ResourceManager.GetString("Export_To_KMF_Fail_to_Export_keys_File_Not_Provided", resourceCulture);
            }
        }

        public static string Export_To_KMF_Successful {
            get {
                return ResourceManager.GetString("Export_To_KMF_Successful", resourceCulture);
            }
        }
        
        public static string ExportDevicesAction_Title {
            get {
                return ResourceManager.GetString("ExportDevicesAction_Title", resourceCulture);
            }
        }
        
        public static string ExportDVRS_Filter_APCO {
            get {
                return ResourceManager.GetString("ExportDVRS_Filter_APCO", resourceCulture);
            }
        }
        
        public static string Exported_System_Key_Already_In_Database {
            get {
                return ResourceManager.GetString("Exported_System_Key_Already_In_Database", resourceCulture);
            }
        }
        
        public static string ExportFile_Filter_NoCSV {
            get {
                return ResourceManager.GetString("ExportFile_Filter_NoCSV", resourceCulture);
            }
        }
        
        public static string ExportFile_Filter_WithCSV {
            get {
                return ResourceManager.GetString("ExportFile_Filter_WithCSV", resourceCulture);
            }
        }
        
        public static string ExportKMF_EnterPassword {
            get {
                return ResourceManager.GetString("ExportKMF_EnterPassword", resourceCulture);
            }
        }
        
        public static string ExportKMF_ReenterPassword {
            get {
                return ResourceManager.GetString("ExportKMF_ReenterPassword", resourceCulture);
            }
        }
        
        public static string Extended_Dispatch_Enable {
            get {
                return ResourceManager.GetString("Extended_Dispatch_Enable", resourceCulture);
            }
        }
        
        public static string Extended_Radio_Features {
            get {
                return ResourceManager.GetString("Extended_Radio_Features", resourceCulture);
            }
        }
        
        public static string Extreme_Noise_Reduction {
            get {
                return ResourceManager.GetString("Extreme_Noise_Reduction", resourceCulture);
            }
        }

        public static string FactoryResetFailure {
            get {
                return ResourceManager.GetString("FactoryResetFailure", resourceCulture);
            }
        }

        public static string Fail_Open_Archive_File {
            get {
                return ResourceManager.GetString("Fail_Open_Archive_File", resourceCulture);
            }
        }
        
        public static string FAIL_TO_DECRYPT {
            get {
                return ResourceManager.GetString("FAIL_TO_DECRYPT", resourceCulture);
            }
        }

        public static string FAIL_TO_DECRYPT_DECOMPRESS {
            get {
                return ResourceManager.GetString("FAIL_TO_DECRYPT_DECOMPRESS", resourceCulture);
            }
        }

        public static string FAIL_TO_ENCRYPT_COMPRESS {
            get {
                return ResourceManager.GetString("FAIL_TO_ENCRYPT_COMPRESS", resourceCulture);
            }
        }

        public static string FAIL_TO_SIGN {
            get {
                return ResourceManager.GetString("FAIL_TO_SIGN", resourceCulture);
            }
        }

        public static string FAILED_TO_RETRIEVE_ARCHIVE_INFO {
            get {
                return ResourceManager.GetString("FAILED_TO_RETRIEVE_ARCHIVE_INFO", resourceCulture);
            }
        }

        public static string FailedToApplyTemplate {
            get {
                return ResourceManager.GetString("FailedToApplyTemplate", resourceCulture);
            }
        }

        public static string FailedToExecute {
            get {
                return ResourceManager.GetString("FailedToExecute", resourceCulture);
            }
        }

        public static string FailedToImportRadio {
            get {
                return ResourceManager.GetString("FailedToImportRadio", resourceCulture);
            }
        }

        public static string FailedToInitialize {
            get {
                return ResourceManager.GetString("FailedToInitialize", resourceCulture);
            }
        }

        public static string FailedToSerialize {
            get {
                return ResourceManager.GetString("FailedToSerialize", resourceCulture);
            }
        }

        public static string FailedToWriteFile {
            get {
                return ResourceManager.GetString("FailedToWriteFile", resourceCulture);
            }
        }
        
        public static string Failsoft_700_800 {
            get {
                return ResourceManager.GetString("Failsoft_700_800", resourceCulture);
            }
        }
        
        public static string Failsoft_Id {
            get {
                return ResourceManager.GetString("Failsoft_Id", resourceCulture);
            }
        }
        
        public static string Failsoft_Rx_Frequency {
            get {
                return ResourceManager.GetString("Failsoft_Rx_Frequency", resourceCulture);
            }
        }
        
        public static string Failsoft_Tx_Frequency {
            get {
                return ResourceManager.GetString("Failsoft_Tx_Frequency", resourceCulture);
            }
        }
        
        public static string FCC_Conventional_Front_Panel_Programming {
            get {
                return ResourceManager.GetString("FCC_Conventional_Front_Panel_Programming", resourceCulture);
            }
        }
        
        public static string FdNotCompatibleWithDataModel {
            get {
                return ResourceManager.GetString("FdNotCompatibleWithDataModel", resourceCulture);
            }
        }
        
        public static string FDNY_Emergency_Rx_Tx_Tone_Set {
            get {
                return ResourceManager.GetString("FDNY_Emergency_Rx_Tx_Tone_Set", resourceCulture);
            }
        }
        
        public static string Feature_Radio_Management {
            get {
                return ResourceManager.GetString("Feature_Radio_Management", resourceCulture);
            }
        }
        
        public static string Features_Id {
            get {
                return ResourceManager.GetString("Features_Id", resourceCulture);
            }
        }
        
        public static string Federal_Government_Front_Panel_Programming_Enhancement {
            get {
                return ResourceManager.GetString("Federal_Government_Front_Panel_Programming_Enhancement", resourceCulture);
            }
        }
        
        public static string Field_Chooser {
            get {
                return ResourceManager.GetString("Field_Chooser", resourceCulture);
            }
        }
        
        public static string Field_Data_Range_Deletion_Warning {
            get {
                return ResourceManager.GetString("Field_Data_Range_Deletion_Warning", resourceCulture);
            }
        }
        
        public static string Field_Data_Range_Warning {
            get {
                return ResourceManager.GetString("Field_Data_Range_Warning", resourceCulture);
            }
        }
        
        public static string FIELDMOVEMISSING {
            get {
                return ResourceManager.GetString("FIELDMOVEMISSING", resourceCulture);
            }
        }

        public static string File_Content_Missing_When_Save_Edited_Codeplug {
            get {
                return ResourceManager.GetString("File_Content_Missing_When_Save_Edited_Codeplug", resourceCulture);
            }
        }

        public static string FILE_DOES_NOT_EXSIST {
            get {
                return ResourceManager.GetString("FILE_DOES_NOT_EXSIST", resourceCulture);
            }
        }

        public static string File_ID_UnderScore {
            get {
                return ResourceManager.GetString("File_ID_UnderScore", resourceCulture);
            }
        }

        public static string FILE_INTEGRITY_VALIDATION_FAILED {
            get {
                return ResourceManager.GetString("FILE_INTEGRITY_VALIDATION_FAILED", resourceCulture);
            }
        }

        public static string FILE_IS_READONLY {
            get {
                return ResourceManager.GetString("FILE_IS_READONLY", resourceCulture);
            }
        }

        public static string File_Not_Opened {
            get {
                return ResourceManager.GetString("File_Not_Opened", resourceCulture);
            }
        }

        public static string File_Readonly_overwrite_it {
            get {
                return ResourceManager.GetString("File_Readonly_overwrite_it", resourceCulture);
            }
        }

        public static string FILE_WRITTEN_FAILED {
            get {
                return ResourceManager.GetString("FILE_WRITTEN_FAILED", resourceCulture);
            }
        }

        public static string FileAccessFailure {
            get {
                return ResourceManager.GetString("FileAccessFailure", resourceCulture);
            }
        }

        public static string FileDirectoryListFailure {
            get {
                return ResourceManager.GetString("FileDirectoryListFailure", resourceCulture);
            }
        }

        public static string FileIOAccessError {
            get {
                return ResourceManager.GetString("FileIOAccessError", resourceCulture);
            }
        }

        public static string FileReadFailure {
            get {
                return ResourceManager.GetString("FileReadFailure", resourceCulture);
            }
        }

        public static string FileTransferDataFailure {
            get {
                return ResourceManager.GetString("FileTransferDataFailure", resourceCulture);
            }
        }
        
        public static string Fire_Id {
            get {
                return ResourceManager.GetString("Fire_Id", resourceCulture);
            }
        }

        public static string Five_Tone_Id_Cannot_Empty {
            get {
                return ResourceManager.GetString("Five_Tone_Id_Cannot_Empty", resourceCulture);
            }
        }

        public static string Five_Tone_Id_Format_Error {
            get {
                return ResourceManager.GetString("Five_Tone_Id_Format_Error", resourceCulture);
            }
        }

        public static string FlashFilesToRamFailure {
            get {
                return ResourceManager.GetString("FlashFilesToRamFailure", resourceCulture);
            }
        }
        
        public static string FlashKey_Readeing {
            get {
                return ResourceManager.GetString("FlashKey_Readeing", resourceCulture);
            }
        }
        
        public static string FlashPort_AddTemplate_To_Server {
            get {
                return ResourceManager.GetString("FlashPort_AddTemplate_To_Server", resourceCulture);
            }
        }
        
        public static string FlashPort_AddTemplateFile_Error {
            get {
                return ResourceManager.GetString("FlashPort_AddTemplateFile_Error", resourceCulture);
            }
        }
        
        public static string FlashPort_ApplyCP_To_Radios {
            get {
                return ResourceManager.GetString("FlashPort_ApplyCP_To_Radios", resourceCulture);
            }
        }
        
        public static string FlashPort_Decrease_Key {
            get {
                return ResourceManager.GetString("FlashPort_Decrease_Key", resourceCulture);
            }
        }
        
        public static string FlashPort_DecreaseKeyCount_Error {
            get {
                return ResourceManager.GetString("FlashPort_DecreaseKeyCount_Error", resourceCulture);
            }
        }
        
        public static string FlashPort_Finish {
            get {
                return ResourceManager.GetString("FlashPort_Finish", resourceCulture);
            }
        }
        
        public static string FlashPort_UpgradeCP {
            get {
                return ResourceManager.GetString("FlashPort_UpgradeCP", resourceCulture);
            }
        }
        
        public static string FLASHPortUpgrade {
            get {
                return ResourceManager.GetString("FLASHPortUpgrade", resourceCulture);
            }
        }
        
        public static string FNE_FAILED_DECODE_RESPONSE {
            get {
                return ResourceManager.GetString("FNE_FAILED_DECODE_RESPONSE", resourceCulture);
            }
        }
        
        public static string FNE_FAILED_GET_DEVICES_QUERY {
            get {
                return ResourceManager.GetString("FNE_FAILED_GET_DEVICES_QUERY", resourceCulture);
            }
        }
        
        public static string FNE_FAILED_GET_ENTITLEMENT_DETAILS {
            get {
                return ResourceManager.GetString("FNE_FAILED_GET_ENTITLEMENT_DETAILS", resourceCulture);
            }
        }
        
        public static string FNE_FAILED_GET_FEATURECOLLECTION {
            get {
                return ResourceManager.GetString("FNE_FAILED_GET_FEATURECOLLECTION", resourceCulture);
            }
        }
        
        public static string FNE_FAILED_GETHOSTID {
            get {
                return ResourceManager.GetString("FNE_FAILED_GETHOSTID", resourceCulture);
            }
        }
        
        public static string FNE_FAILED_GETHOSTID_NEED_TO_REHOST {
            get {
                return ResourceManager.GetString("FNE_FAILED_GETHOSTID_NEED_TO_REHOST", resourceCulture);
            }
        }
        
        public static string FNE_FAILED_GETHOSTID_PCR_UNINSTALL {
            get {
                return ResourceManager.GetString("FNE_FAILED_GETHOSTID_PCR_UNINSTALL", resourceCulture);
            }
        }
    }
}
