namespace Pritatro.CommonCPS.ResourceRepository {
    public partial class Resources {
        public static string Validator_InvalidProductIdentifier {
            get {
                return ResourceManager.GetString("Validator_InvalidProductIdentifier", resourceCulture);
            }
        }
        public static string Validator_InvalidSerialNumberLength {
            get {
                return ResourceManager.GetString("Validator_InvalidSerialNumberLength", resourceCulture);
            }
        }
        public static string Validator_MessageBox_Caption {
            get {
                return ResourceManager.GetString("Validator_MessageBox_Caption", resourceCulture);
            }
        }
        public static string Validator_ProductIdentifierMissed {
            get {
                return ResourceManager.GetString("Validator_ProductIdentifierMissed", resourceCulture);
            }
        }
        public static string Validator_SelectAtLeastOneRecord {
            get {
                return ResourceManager.GetString("Validator_SelectAtLeastOneRecord", resourceCulture);
            }
        }
        public static string Validator_SerialNumber_AlreadyExists {
            get {
                return ResourceManager.GetString("Validator_SerialNumber_AlreadyExists", resourceCulture);
            }
        }
        public static string Validator_SerialNumber_Missing {
            get {
                return ResourceManager.GetString("Validator_SerialNumber_Missing", resourceCulture);
            }
        }
        public static string Validator_SerialNumberBlank {
            get {
                return ResourceManager.GetString("Validator_SerialNumberBlank", resourceCulture);
            }
        }
        public static string Validator_SerialNumberLength {
            get {
                return ResourceManager.GetString("Validator_SerialNumberLength", resourceCulture);
            }
        }
        public static string Validator_TEI_DefaultValueNotAllowed {
            get {
                return ResourceManager.GetString("Validator_TEI_DefaultValueNotAllowed", resourceCulture);
            }
        }
        public static string Validator_TEI_notExist {
            get {
                return ResourceManager.GetString("Validator_TEI_notExist", resourceCulture);
            }
        }
        public static string Validator_TEI_ValueAlreadyExist {
            get {
                return ResourceManager.GetString("Validator_TEI_ValueAlreadyExist", resourceCulture);
            }
        }
        public static string Validator_UserLoginUnitID_Exceed_User_Login_UnitID_Text_Size {
            get {
                return ResourceManager.GetString("Validator_UserLoginUnitID_Exceed_User_Login_UnitID_Text_Size", resourceCulture);
            }
        }
        public static string Validator_UserName_InvalidChars {
            get {
                return ResourceManager.GetString("Validator_UserName_InvalidChars", resourceCulture);
            }
        }
        public static string Validator_UserName_OverChars {
            get {
                return ResourceManager.GetString("Validator_UserName_OverChars", resourceCulture);
            }
        }
        public static string ValueConflict {
            get {
                return ResourceManager.GetString("ValueConflict", resourceCulture);
            }
        }
        public static string VAMigration {
            get {
                return ResourceManager.GetString("VAMigration", resourceCulture);
            }
        }
        public static string VHF_HP_Primary_Band {
            get {
                return ResourceManager.GetString("VHF_HP_Primary_Band", resourceCulture);
            }
        }
        public static string VHF_HP_Secondary_Band {
            get {
                return ResourceManager.GetString("VHF_HP_Secondary_Band", resourceCulture);
            }
        }
        public static string VHF_MP_Primary_Band {
            get {
                return ResourceManager.GetString("VHF_MP_Primary_Band", resourceCulture);
            }
        }
        public static string VHF_MPZ_Secondary_Band {
            get {
                return ResourceManager.GetString("VHF_MPZ_Secondary_Band", resourceCulture);
            }
        }
        public static string VHF_Primary_Band {
            get {
                return ResourceManager.GetString("VHF_Primary_Band", resourceCulture);
            }
        }
        public static string VHF_Secondary_Band {
            get {
                return ResourceManager.GetString("VHF_Secondary_Band", resourceCulture);
            }
        }
        public static string View_Device_Parameters {
            get {
                return ResourceManager.GetString("View_Device_Parameters", resourceCulture);
            }
        }
        public static string View_Help {
            get {
                return ResourceManager.GetString("View_Help", resourceCulture);
            }
        }
        public static string View_iButton_Parameters {
            get {
                return ResourceManager.GetString("View_iButton_Parameters", resourceCulture);
            }
        }
        public static string View_Parameters_1_Day_Expire {
            get {
                return ResourceManager.GetString("View_Parameters_1_Day_Expire", resourceCulture);
            }
        }
        public static string View_Parameters_Days_Expire {
            get {
                return ResourceManager.GetString("View_Parameters_Days_Expire", resourceCulture);
            }
        }
        public static string View_Parameters_Expired_ID {
            get {
                return ResourceManager.GetString("View_Parameters_Expired_ID", resourceCulture);
            }
        }
        public static string View_Parameters_Expiring_Today {
            get {
                return ResourceManager.GetString("View_Parameters_Expiring_Today", resourceCulture);
            }
        }
        public static string View_Parameters_Legacy_1963_Keys {
            get {
                return ResourceManager.GetString("View_Parameters_Legacy_1963_Keys", resourceCulture);
            }
        }
        public static string View_Parameters_Master_Keys {
            get {
                return ResourceManager.GetString("View_Parameters_Master_Keys", resourceCulture);
            }
        }
        public static string View_Parameters_Not_Formatted_ID {
            get {
                return ResourceManager.GetString("View_Parameters_Not_Formatted_ID", resourceCulture);
            }
        }
        public static string ViewJob_OverrideCodeplug {
            get {
                return ResourceManager.GetString("ViewJob_OverrideCodeplug", resourceCulture);
            }
        }
        public static string ViewJob_ProgramRadio {
            get {
                return ResourceManager.GetString("ViewJob_ProgramRadio", resourceCulture);
            }
        }
        public static string ViewJob_SwitchoverCodeplug {
            get {
                return ResourceManager.GetString("ViewJob_SwitchoverCodeplug", resourceCulture);
            }
        }
        public static string ViewJob_UploadCodeplug {
            get {
                return ResourceManager.GetString("ViewJob_UploadCodeplug", resourceCulture);
            }
        }
        public static string Voice_Control_Speaker {
            get {
                return ResourceManager.GetString("Voice_Control_Speaker", resourceCulture);
            }
        }
        public static string Waring_NoCompatiblePackage {
            get {
                return ResourceManager.GetString("Waring_NoCompatiblePackage", resourceCulture);
            }
        }
        public static string Warn_EditTemplate_SelectOne {
            get {
                return ResourceManager.GetString("Warn_EditTemplate_SelectOne", resourceCulture);
            }
        }
        public static string Warning_FileExists {
            get {
                return ResourceManager.GetString("Warning_FileExists", resourceCulture);
            }
        }
        public static string Warning_Id {
            get {
                return ResourceManager.GetString("Warning_Id", resourceCulture);
            }
        }
        public static string Warning_ImportCodeplug {
            get {
                return ResourceManager.GetString("Warning_ImportCodeplug", resourceCulture);
            }
        }
        public static string Warning_ImportCP_Override {
            get {
                return ResourceManager.GetString("Warning_ImportCP_Override", resourceCulture);
            }
        }
        public static string Warning_ImportCP_RemovedDevice {
            get {
                return ResourceManager.GetString("Warning_ImportCP_RemovedDevice", resourceCulture);
            }
        }
        public static string Warning_ImportCP_Title {
            get {
                return ResourceManager.GetString("Warning_ImportCP_Title", resourceCulture);
            }
        }
        public static string Warning_InstallSameNameApp {
            get {
                return ResourceManager.GetString("Warning_InstallSameNameApp", resourceCulture);
            }
        }
        public static string Warning_ServerData_Changed {
            get {
                return ResourceManager.GetString("Warning_ServerData_Changed", resourceCulture);
            }
        }
        public static string Warning_This_Computer {
            get {
                return ResourceManager.GetString("Warning_This_Computer", resourceCulture);
            }
        }
        public static string Warning_This_computer_program_is_protected_by_copyright {
            get {
                return ResourceManager.GetString("Warning_This_computer_program_is_protected_by_copyright", resourceCulture);
            }
        }
        public static string Warning_You_are_about_to_write_protect_the_attached_radio {
            get {
                return ResourceManager.GetString("Warning_You_are_about_to_write_protect_the_attached_radio", resourceCulture);
            }
        }
        public static string Warning_You_are_about_to_write_protect_the_attached_radio1 {
            get {
                return ResourceManager.GetString("Warning_You_are_about_to_write_protect_the_attached_radio1", resourceCulture);
            }
        }
        public static string WiFi_Clone_Warning {
            get {
                return ResourceManager.GetString("WiFi_Clone_Warning", resourceCulture);
            }
        }
        public static string WiFi_Encrypted_Network_Password {
            get {
                return ResourceManager.GetString("WiFi_Encrypted_Network_Password", resourceCulture);
            }
        }
        public static string WiFi_Network_SSID {
            get {
                return ResourceManager.GetString("WiFi_Network_SSID", resourceCulture);
            }
        }
        public static string WiFi_Password_Validation {
            get {
                return ResourceManager.GetString("WiFi_Password_Validation", resourceCulture);
            }
        }
        public static string WiFi_Password_Validation_Description {
            get {
                return ResourceManager.GetString("WiFi_Password_Validation_Description", resourceCulture);
            }
        }
        public static string WiFiEncryptionMode_None {
            get {
                return ResourceManager.GetString("WiFiEncryptionMode_None", resourceCulture);
            }
        }
        public static string WiFiEncryptionMode_WEP {
            get {
                return ResourceManager.GetString("WiFiEncryptionMode_WEP", resourceCulture);
            }
        }
        public static string WiFiEncryptionMode_WPA_WPA2 {
            get {
                return ResourceManager.GetString("WiFiEncryptionMode_WPA_WPA2", resourceCulture);
            }
        }
        public static string WifiGeneralError {
            get {
                return ResourceManager.GetString("WifiGeneralError", resourceCulture);
            }
        }
        public static string WiFiJob_ProxyValidationSerialNumberFailed {
            get {
                return ResourceManager.GetString("WiFiJob_ProxyValidationSerialNumberFailed", resourceCulture);
            }
        }
        public static string Window_AuthenticationMethod {
            get {
                return ResourceManager.GetString("Window_AuthenticationMethod", resourceCulture);
            }
        }
        public static string Window_AuthenticationMethodType {
            get {
                return ResourceManager.GetString("Window_AuthenticationMethodType", resourceCulture);
            }
        }
        public static string Window_ChangeOTAPKey_Title {
            get {
                return ResourceManager.GetString("Window_ChangeOTAPKey_Title", resourceCulture);
            }
        }
        public static string Window_Field_Optional {
            get {
                return ResourceManager.GetString("Window_Field_Optional", resourceCulture);
            }
        }
        public static string Window_Field_OptionalNoParentheses {
            get {
                return ResourceManager.GetString("Window_Field_OptionalNoParentheses", resourceCulture);
            }
        }
        public static string Window_Field_Required {
            get {
                return ResourceManager.GetString("Window_Field_Required", resourceCulture);
            }
        }
        public static string Window_Help_Title {
            get {
                return ResourceManager.GetString("Window_Help_Title", resourceCulture);
            }
        }
        public static string Window_NewRadio_AccessoryIP {
            get {
                return ResourceManager.GetString("Window_NewRadio_AccessoryIP", resourceCulture);
            }
        }
        public static string Window_NewRadio_BluetoothDUNPeerIP {
            get {
                return ResourceManager.GetString("Window_NewRadio_BluetoothDUNPeerIP", resourceCulture);
            }
        }
        public static string Window_NewRadio_BluetoothDUNSubscriberIP {
            get {
                return ResourceManager.GetString("Window_NewRadio_BluetoothDUNSubscriberIP", resourceCulture);
            }
        }
        public static string Window_NewRadio_BluetoothFriendlyName {
            get {
                return ResourceManager.GetString("Window_NewRadio_BluetoothFriendlyName", resourceCulture);
            }
        }
        public static string Window_NewRadio_CAI {
            get {
                return ResourceManager.GetString("Window_NewRadio_CAI", resourceCulture);
            }
        }
        public static string Window_NewRadio_CodeplugPassword {
            get {
                return ResourceManager.GetString("Window_NewRadio_CodeplugPassword", resourceCulture);
            }
        }
        public static string Window_NewRadio_ForeignIP {
            get {
                return ResourceManager.GetString("Window_NewRadio_ForeignIP", resourceCulture);
            }
        }
        public static string Window_NewRadio_MaxRadiosSupported {
            get {
                return ResourceManager.GetString("Window_NewRadio_MaxRadiosSupported", resourceCulture);
            }
        }
        public static string Window_NewRadio_ModelNumber {
            get {
                return ResourceManager.GetString("Window_NewRadio_ModelNumber", resourceCulture);
            }
        }
        public static string Window_NewRadio_OTAPAuthorizationKeyAlias {
            get {
                return ResourceManager.GetString("Window_NewRadio_OTAPAuthorizationKeyAlias", resourceCulture);
            }
        }
        public static string Window_NewRadio_OTAPAuthorizationKeyValue {
            get {
                return ResourceManager.GetString("Window_NewRadio_OTAPAuthorizationKeyValue", resourceCulture);
            }
        }
        public static string Window_NewRadio_OTARID {
            get {
                return ResourceManager.GetString("Window_NewRadio_OTARID", resourceCulture);
            }
        }
        public static string Window_NewRadio_Password {
            get {
                return ResourceManager.GetString("Window_NewRadio_Password", resourceCulture);
            }
        }
        public static string Window_NewRadio_PeerIP {
            get {
                return ResourceManager.GetString("Window_NewRadio_PeerIP", resourceCulture);
            }
        }
        public static string Window_NewRadio_Radio_Type {
            get {
                return ResourceManager.GetString("Window_NewRadio_Radio_Type", resourceCulture);
            }
        }
        public static string Window_NewRadio_RadioAlias {
            get {
                return ResourceManager.GetString("Window_NewRadio_RadioAlias", resourceCulture);
            }
        }
        public static string Window_NewRadio_RadioId {
            get {
                return ResourceManager.GetString("Window_NewRadio_RadioId", resourceCulture);
            }
        }
        public static string Window_NewRadio_Serial_Number {
            get {
                return ResourceManager.GetString("Window_NewRadio_Serial_Number", resourceCulture);
            }
        }
        public static string Window_NewRadio_SubscriberIP {
            get {
                return ResourceManager.GetString("Window_NewRadio_SubscriberIP", resourceCulture);
            }
        }
        public static string Window_NewRadio_TemplateName {
            get {
                return ResourceManager.GetString("Window_NewRadio_TemplateName", resourceCulture);
            }
        }
        public static string Window_NewRadio_Title {
            get {
                return ResourceManager.GetString("Window_NewRadio_Title", resourceCulture);
            }
        }
        public static string Window_NewRadio_UserLoginUnitID {
            get {
                return ResourceManager.GetString("Window_NewRadio_UserLoginUnitID", resourceCulture);
            }
        }
        public static string Window_NewRadio_UserName {
            get {
                return ResourceManager.GetString("Window_NewRadio_UserName", resourceCulture);
            }
        }
        public static string Window_NewRadio_UserPIN {
            get {
                return ResourceManager.GetString("Window_NewRadio_UserPIN", resourceCulture);
            }
        }
        public static string Window_OneOrMoreDeletedRadios {
            get {
                return ResourceManager.GetString("Window_OneOrMoreDeletedRadios", resourceCulture);
            }
        }
        public static string Window_OneOrMoreDeletedRadiosAbortOperation {
            get {
                return ResourceManager.GetString("Window_OneOrMoreDeletedRadiosAbortOperation", resourceCulture);
            }
        }
        public static string Window_OneTimePassword {
            get {
                return ResourceManager.GetString("Window_OneTimePassword", resourceCulture);
            }
        }
        public static string Window_RecoverLicense_Title {
            get {
                return ResourceManager.GetString("Window_RecoverLicense_Title", resourceCulture);
            }
        }
        public static string Window_ResetIdentifiers_Title {
            get {
                return ResourceManager.GetString("Window_ResetIdentifiers_Title", resourceCulture);
            }
        }
        public static string Window_SelectTemplate_CannotApplyTemplate {
            get {
                return ResourceManager.GetString("Window_SelectTemplate_CannotApplyTemplate", resourceCulture);
            }
        }
        public static string Window_ServerSettings_Title {
            get {
                return ResourceManager.GetString("Window_ServerSettings_Title", resourceCulture);
            }
        }
        public static string Window_SetIdentityServer_Address {
            get {
                return ResourceManager.GetString("Window_SetIdentityServer_Address", resourceCulture);
            }
        }
        public static string Window_SetIdentityServer_ServerGroup {
            get {
                return ResourceManager.GetString("Window_SetIdentityServer_ServerGroup", resourceCulture);
            }
        }
        public static string Window_SetServer_Address {
            get {
                return ResourceManager.GetString("Window_SetServer_Address", resourceCulture);
            }
        }
        public static string Window_SetServer_Port {
            get {
                return ResourceManager.GetString("Window_SetServer_Port", resourceCulture);
            }
        }
        public static string Window_SetServer_ServerGroup {
            get {
                return ResourceManager.GetString("Window_SetServer_ServerGroup", resourceCulture);
            }
        }
        public static string Window_SetServer_State_Connected {
            get {
                return ResourceManager.GetString("Window_SetServer_State_Connected", resourceCulture);
            }
        }
        public static string Window_SetServer_SwitchoverTimer {
            get {
                return ResourceManager.GetString("Window_SetServer_SwitchoverTimer", resourceCulture);
            }
        }
        public static string Window_SetServer_Title {
            get {
                return ResourceManager.GetString("Window_SetServer_Title", resourceCulture);
            }
        }
        public static string Window_SetServer_Waiting {
            get {
                return ResourceManager.GetString("Window_SetServer_Waiting", resourceCulture);
            }
        }
        public static string Windows_Event_Log {
            get {
                return ResourceManager.GetString("Windows_Event_Log", resourceCulture);
            }
        }
        public static string Windows_Event_Log_Source {
            get {
                return ResourceManager.GetString("Windows_Event_Log_Source", resourceCulture);
            }
        }
        public static string Windows_RecoverButton {
            get {
                return ResourceManager.GetString("Windows_RecoverButton", resourceCulture);
            }
        }
        public static string Wizard_IntervalEndDate {
            get {
                return ResourceManager.GetString("Wizard_IntervalEndDate", resourceCulture);
            }
        }
        public static string Wizard_IntervalStartDate {
            get {
                return ResourceManager.GetString("Wizard_IntervalStartDate", resourceCulture);
            }
        }
        public static string Wizard_SelectDate {
            get {
                return ResourceManager.GetString("Wizard_SelectDate", resourceCulture);
            }
        }
        public static string Wizard_TimeZone {
            get {
                return ResourceManager.GetString("Wizard_TimeZone", resourceCulture);
            }
        }
        public static string Wizard_WAP {
            get {
                return ResourceManager.GetString("Wizard_WAP", resourceCulture);
            }
        }
        public static string Wizard_Warning_Pin {
            get {
                return ResourceManager.GetString("Wizard_Warning_Pin", resourceCulture);
            }
        }
        public static string Wizard_Warning_PinFormatError {
            get {
                return ResourceManager.GetString("Wizard_Warning_PinFormatError", resourceCulture);
            }
        }
        public static string Wizard_Warning_UserLoginUnitID {
            get {
                return ResourceManager.GetString("Wizard_Warning_UserLoginUnitID", resourceCulture);
            }
        }
        public static string Wizard_Warning_UserLoginUnitID_CannotAllWhiteSpace {
            get {
                return ResourceManager.GetString("Wizard_Warning_UserLoginUnitID_CannotAllWhiteSpace", resourceCulture);
            }
        }
        public static string Would_you_like_swap_values {
            get {
                return ResourceManager.GetString("Would_you_like_swap_values", resourceCulture);
            }
        }
        public static string Would_you_like_to_merge {
            get {
                return ResourceManager.GetString("Would_you_like_to_merge", resourceCulture);
            }
        }
        public static string Write_Ids_to_Device {
            get {
                return ResourceManager.GetString("Write_Ids_to_Device", resourceCulture);
            }
        }
        public static string Write_Ids_to_Device_No_Acc {
            get {
                return ResourceManager.GetString("Write_Ids_to_Device_No_Acc", resourceCulture);
            }
        }
        public static string Write_Radio_Operation_Aborted_WP_Canceled_by_User {
            get {
                return ResourceManager.GetString("Write_Radio_Operation_Aborted_WP_Canceled_by_User", resourceCulture);
            }
        }
        public static string Write_Unsuccessful_Access_Level_Not_Set {
            get {
                return ResourceManager.GetString("Write_Unsuccessful_Access_Level_Not_Set", resourceCulture);
            }
        }
        public static string WriteFailureCommunicationPipeError {
            get {
                return ResourceManager.GetString("WriteFailureCommunicationPipeError", resourceCulture);
            }
        }
        public static string WriteMemory64KFailure {
            get {
                return ResourceManager.GetString("WriteMemory64KFailure", resourceCulture);
            }
        }
        public static string WriteMemoryBlocksFailure {
            get {
                return ResourceManager.GetString("WriteMemoryBlocksFailure", resourceCulture);
            }
        }
        public static string WriteRadio_Password {
            get {
                return ResourceManager.GetString("WriteRadio_Password", resourceCulture);
            }
        }
        public static string WriteRamDownloaderFailure {
            get {
                return ResourceManager.GetString("WriteRamDownloaderFailure", resourceCulture);
            }
        }
        public static string WRITEVALIDATION_FAILED_IN_COMPILE {
            get {
                return ResourceManager.GetString("WRITEVALIDATION_FAILED_IN_COMPILE", resourceCulture);
            }
        }
        public static string WRITEXMLTOISHFAILED {
            get {
                return ResourceManager.GetString("WRITEXMLTOISHFAILED", resourceCulture);
            }
        }
        public static string Writing_failed_ISR_Keys {
            get {
                return ResourceManager.GetString("Writing_failed_ISR_Keys", resourceCulture);
            }
        }
        public static string Writing_failed_Master_Keys {
            get {
                return ResourceManager.GetString("Writing_failed_Master_Keys", resourceCulture);
            }
        }
        public static string X509ClientCertificateNameNotMatch {
            get {
                return ResourceManager.GetString("X509ClientCertificateNameNotMatch", resourceCulture);
            }
        }
        public static string X509ClientCertificateNotInstalled {
            get {
                return ResourceManager.GetString("X509ClientCertificateNotInstalled", resourceCulture);
            }
        }
        public static string X509ClientCertificatePathNotFound {
            get {
                return ResourceManager.GetString("X509ClientCertificatePathNotFound", resourceCulture);
            }
        }
        public static string X509ServiceCertificateNotInstalled {
            get {
                return ResourceManager.GetString("X509ServiceCertificateNotInstalled", resourceCulture);
            }
        }
        public static string XMLDeSerialize_Error {
            get {
                return ResourceManager.GetString("XMLDeSerialize_Error", resourceCulture);
            }
        }
        public static string XMLSerialize_Error {
            get {
                return ResourceManager.GetString("XMLSerialize_Error", resourceCulture);
            }
        }
        public static string XTS_XTL_Family_Of {
            get {
                return ResourceManager.GetString("XTS_XTL_Family_Of", resourceCulture);
            }
        }
        public static string You_do_not_have_Network {
            get {
                return ResourceManager.GetString("You_do_not_have_Network", resourceCulture);
            }
        }
        public static string You_must_select_a_range {
            get {
                return ResourceManager.GetString("You_must_select_a_range", resourceCulture);
            }
        }
        public static string You_must_select_an_expiration_date {
            get {
                return ResourceManager.GetString("You_must_select_an_expiration_date", resourceCulture);
            }
        }
        public static string zh_tw {
            get {
                return ResourceManager.GetString("zh_tw", resourceCulture);
            }
        }
    }
}
