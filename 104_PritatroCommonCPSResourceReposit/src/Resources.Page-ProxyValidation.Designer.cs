namespace Pritatro.CommonCPS.ResourceRepository {
    public partial class Resources {
        
        public static string Page_Navigation_Failed {
            get {
                return ResourceManager.GetString("Page_Navigation_Failed", resourceCulture);
            }
        }
        
        public static string PAK_FILE_CORRUPTED {
            get {
                return ResourceManager.GetString("PAK_FILE_CORRUPTED", resourceCulture);
            }
        }
        
        public static string PAKFILEMISSING {
            get {
                return ResourceManager.GetString("PAKFILEMISSING", resourceCulture);
            }
        }
        
        public static string PartitionAddressRetrievalFailure {
            get {
                return ResourceManager.GetString("PartitionAddressRetrievalFailure", resourceCulture);
            }
        }
        
        public static string PARTITIONTABLEMISSING {
            get {
                return ResourceManager.GetString("PARTITIONTABLEMISSING", resourceCulture);
            }
        }
        
        public static string Password_Cancel {
            get {
                return ResourceManager.GetString("Password_Cancel", resourceCulture);
            }
        }
        
        public static string PASSWORD_CHANGE_FAILED {
            get {
                return ResourceManager.GetString("PASSWORD_CHANGE_FAILED", resourceCulture);
            }
        }
        
        public static string PASSWORD_CHANGE_NOT_SUPPORTED_FOR_USER {
            get {
                return ResourceManager.GetString("PASSWORD_CHANGE_NOT_SUPPORTED_FOR_USER", resourceCulture);
            }
        }
        
        public static string Password_Id {
            get {
                return ResourceManager.GetString("Password_Id", resourceCulture);
            }
        }
        
        public static string Password_Invalid {
            get {
                return ResourceManager.GetString("Password_Invalid", resourceCulture);
            }
        }
        
        public static string Password_Invalid_Characters {
            get {
                return ResourceManager.GetString("Password_Invalid_Characters", resourceCulture);
            }
        }
        
        public static string Password_Mismatch {
            get {
                return ResourceManager.GetString("Password_Mismatch", resourceCulture);
            }
        }
        
        public static string Password_Not_For_Master_Keys {
            get {
                return ResourceManager.GetString("Password_Not_For_Master_Keys", resourceCulture);
            }
        }
        
        public static string Password_Serial_Number_Mismatch {
            get {
                return ResourceManager.GetString("Password_Serial_Number_Mismatch", resourceCulture);
            }
        }
        
        public static string Password_Update_Error {
            get {
                return ResourceManager.GetString("Password_Update_Error", resourceCulture);
            }
        }
        
        public static string Password_Update_Success {
            get {
                return ResourceManager.GetString("Password_Update_Success", resourceCulture);
            }
        }
        
        public static string Password_Update_To_Latest_Version {
            get {
                return ResourceManager.GetString("Password_Update_To_Latest_Version", resourceCulture);
            }
        }
        
        public static string Password_Update_Warning {
            get {
                return ResourceManager.GetString("Password_Update_Warning", resourceCulture);
            }
        }
        
        public static string PasswordCantBeEmpty {
            get {
                return ResourceManager.GetString("PasswordCantBeEmpty", resourceCulture);
            }
        }
        
        public static string PasswordConfirmNew_Is_Empty {
            get {
                return ResourceManager.GetString("PasswordConfirmNew_Is_Empty", resourceCulture);
            }
        }
        
        public static string PasswordConfirmNew_Too_Long {
            get {
                return ResourceManager.GetString("PasswordConfirmNew_Too_Long", resourceCulture);
            }
        }
        
        public static string PasswordConfirmNew_Too_Short {
            get {
                return ResourceManager.GetString("PasswordConfirmNew_Too_Short", resourceCulture);
            }
        }
        
        public static string PasswordMismatch {
            get {
                return ResourceManager.GetString("PasswordMismatch", resourceCulture);
            }
        }
        
        public static string PasswordNew_Is_Empty {
            get {
                return ResourceManager.GetString("PasswordNew_Is_Empty", resourceCulture);
            }
        }
        
        public static string PasswordNew_Is_Old {
            get {
                return ResourceManager.GetString("PasswordNew_Is_Old", resourceCulture);
            }
        }
        
        public static string PasswordNew_Too_Long {
            get {
                return ResourceManager.GetString("PasswordNew_Too_Long", resourceCulture);
            }
        }
        
        public static string PasswordNew_Too_Short {
            get {
                return ResourceManager.GetString("PasswordNew_Too_Short", resourceCulture);
            }
        }
        
        public static string PasswordOld_Incorrect {
            get {
                return ResourceManager.GetString("PasswordOld_Incorrect", resourceCulture);
            }
        }
        
        public static string PasswordOld_Is_Empty {
            get {
                return ResourceManager.GetString("PasswordOld_Is_Empty", resourceCulture);
            }
        }
        
        public static string PasswordOld_Too_Long {
            get {
                return ResourceManager.GetString("PasswordOld_Too_Long", resourceCulture);
            }
        }
        
        public static string PasswordOld_Too_Short {
            get {
                return ResourceManager.GetString("PasswordOld_Too_Short", resourceCulture);
            }
        }
        
        public static string PasswordValidationFails {
            get {
                return ResourceManager.GetString("PasswordValidationFails", resourceCulture);
            }
        }
        
        public static string PbaObjectIsIncomplete {
            get {
                return ResourceManager.GetString("PbaObjectIsIncomplete", resourceCulture);
            }
        }
        
        public static string PCR_Invalid_Package_Version {
            get {
                return ResourceManager.GetString("PCR_Invalid_Package_Version", resourceCulture);
            }
        }
        
        public static string PCR_Radio_ID {
            get {
                return ResourceManager.GetString("PCR_Radio_ID", resourceCulture);
            }
        }
        
        public static string PCR_Restore_CodeplugVersion_ShallEqual {
            get {
                return ResourceManager.GetString("PCR_Restore_CodeplugVersion_ShallEqual", resourceCulture);
            }
        }
        
        public static string PCR_Restore_FlashCode_invalid {
            get {
                return ResourceManager.GetString("PCR_Restore_FlashCode_invalid", resourceCulture);
            }
        }
        
        public static string PCR_RP_LE_CLOSE_FAILED {
            get {
                return ResourceManager.GetString("PCR_RP_LE_CLOSE_FAILED", resourceCulture);
            }
        }
        
        public static string PCR_RP_LE_DEREGISTRATION_FAILED {
            get {
                return ResourceManager.GetString("PCR_RP_LE_DEREGISTRATION_FAILED", resourceCulture);
            }
        }
        
        public static string PCR_RP_LE_GET_PEER_MAP_FAILED {
            get {
                return ResourceManager.GetString("PCR_RP_LE_GET_PEER_MAP_FAILED", resourceCulture);
            }
        }
        
        public static string PCR_RP_LE_ISNOT_OPEN {
            get {
                return ResourceManager.GetString("PCR_RP_LE_ISNOT_OPEN", resourceCulture);
            }
        }
        
        public static string PCR_RP_LE_OPEN_FAILED {
            get {
                return ResourceManager.GetString("PCR_RP_LE_OPEN_FAILED", resourceCulture);
            }
        }
        
        public static string PCR_RP_LE_SEND_PROXY_CONNECTION_REQUEST_FAILED {
            get {
                return ResourceManager.GetString("PCR_RP_LE_SEND_PROXY_CONNECTION_REQUEST_FAILED", resourceCulture);
            }
        }
        
        public static string PCR_RP_READ_MOMEORY_FAILED {
            get {
                return ResourceManager.GetString("PCR_RP_READ_MOMEORY_FAILED", resourceCulture);
            }
        }
        
        public static string PCR_RP_REMOTE_COMMAND_NOT_SUPPORTED {
            get {
                return ResourceManager.GetString("PCR_RP_REMOTE_COMMAND_NOT_SUPPORTED", resourceCulture);
            }
        }
        
        public static string PCR_RP_REMOTE_CONNECTION_FAILED {
            get {
                return ResourceManager.GetString("PCR_RP_REMOTE_CONNECTION_FAILED", resourceCulture);
            }
        }
        
        public static string PCR_RP_REMOTE_OPERATION_BUSY {
            get {
                return ResourceManager.GetString("PCR_RP_REMOTE_OPERATION_BUSY", resourceCulture);
            }
        }
        
        public static string PCR_RP_REMOTE_OPERATION_DISABLED {
            get {
                return ResourceManager.GetString("PCR_RP_REMOTE_OPERATION_DISABLED", resourceCulture);
            }
        }
        
        public static string PCR_RP_REMOTE_SERVICE_NOT_SUPPORTED {
            get {
                return ResourceManager.GetString("PCR_RP_REMOTE_SERVICE_NOT_SUPPORTED", resourceCulture);
            }
        }
        
        public static string PCR_RP_SEND_CONNECT_REQUEST_TO_MASTER_FAILED {
            get {
                return ResourceManager.GetString("PCR_RP_SEND_CONNECT_REQUEST_TO_MASTER_FAILED", resourceCulture);
            }
        }
        
        public static string PCR_RP_WRITE_MOMEORY_FAILED {
            get {
                return ResourceManager.GetString("PCR_RP_WRITE_MOMEORY_FAILED", resourceCulture);
            }
        }
        
        public static string PcrCpsGetRegionFailed {
            get {
                return ResourceManager.GetString("PcrCpsGetRegionFailed", resourceCulture);
            }
        }
        
        public static string PcrCpsParseCFSFailed {
            get {
                return ResourceManager.GetString("PcrCpsParseCFSFailed", resourceCulture);
            }
        }
        
        public static string PcrLicensedFeaturesError {
            get {
                return ResourceManager.GetString("PcrLicensedFeaturesError", resourceCulture);
            }
        }
        
        public static string PCRManageSystem_SiteSelection_Field_EDIT {
            get {
                return ResourceManager.GetString("PCRManageSystem_SiteSelection_Field_EDIT", resourceCulture);
            }
        }
        
        public static string PCRradioNotPurchasedAndConfigurationUsed {
            get {
                return ResourceManager.GetString("PCRradioNotPurchasedAndConfigurationUsed", resourceCulture);
            }
        }
        
        public static string PCRSubScriberIP_NotProperFormat {
            get {
                return ResourceManager.GetString("PCRSubScriberIP_NotProperFormat", resourceCulture);
            }
        }
        
        public static string PCRTTSMigration {
            get {
                return ResourceManager.GetString("PCRTTSMigration", resourceCulture);
            }
        }
        
        public static string PeepIP_OutOfRange {
            get {
                return ResourceManager.GetString("PeepIP_OutOfRange", resourceCulture);
            }
        }
        
        public static string PeerIP_Can_Not_Match_SubIP {
            get {
                return ResourceManager.GetString("PeerIP_Can_Not_Match_SubIP", resourceCulture);
            }
        }
        
        public static string PeerIP_Incompatible_SubIP {
            get {
                return ResourceManager.GetString("PeerIP_Incompatible_SubIP", resourceCulture);
            }
        }
        
        public static string PeerIP_Missing {
            get {
                return ResourceManager.GetString("PeerIP_Missing", resourceCulture);
            }
        }
        
        public static string PeerIP_NoSame_AirInterfaceIP {
            get {
                return ResourceManager.GetString("PeerIP_NoSame_AirInterfaceIP", resourceCulture);
            }
        }
        
        public static string PeerIP_NoSame_BluetoothPANNetworkBaseAddress {
            get {
                return ResourceManager.GetString("PeerIP_NoSame_BluetoothPANNetworkBaseAddress", resourceCulture);
            }
        }
        
        public static string PeerIP_NoStartZero {
            get {
                return ResourceManager.GetString("PeerIP_NoStartZero", resourceCulture);
            }
        }
        
        public static string PeerIP_NoStartZero1 {
            get {
                return ResourceManager.GetString("PeerIP_NoStartZero1", resourceCulture);
            }
        }
        
        public static string PeerIP_NotProperFormat {
            get {
                return ResourceManager.GetString("PeerIP_NotProperFormat", resourceCulture);
            }
        }
        
        public static string Pending_Changes_Yes_No {
            get {
                return ResourceManager.GetString("Pending_Changes_Yes_No", resourceCulture);
            }
        }
        
        public static string Percentage {
            get {
                return ResourceManager.GetString("Percentage", resourceCulture);
            }
        }
        
        public static string Permission_Denied_ASK_Loaded_OTAP_Enabled {
            get {
                return ResourceManager.GetString("Permission_Denied_ASK_Loaded_OTAP_Enabled", resourceCulture);
            }
        }
        
        public static string Permission_Denied_ASK_OTAP_Enabled {
            get {
                return ResourceManager.GetString("Permission_Denied_ASK_OTAP_Enabled", resourceCulture);
            }
        }
        
        public static string Permission_Denied_Attach_FTR_DEPOT_Key {
            get {
                return ResourceManager.GetString("Permission_Denied_Attach_FTR_DEPOT_Key", resourceCulture);
            }
        }
        
        public static string Permission_Denied_Incompatible_RaCp_SK_Protection {
            get {
                return ResourceManager.GetString("Permission_Denied_Incompatible_RaCp_SK_Protection", resourceCulture);
            }
        }
        
        public static string Permission_Denied_SK_For_Trunking_Loaded {
            get {
                return ResourceManager.GetString("Permission_Denied_SK_For_Trunking_Loaded", resourceCulture);
            }
        }
        
        public static string Permission_Denied_Write_Without_ASK {
            get {
                return ResourceManager.GetString("Permission_Denied_Write_Without_ASK", resourceCulture);
            }
        }
        
        public static string Permissions_Id {
            get {
                return ResourceManager.GetString("Permissions_Id", resourceCulture);
            }
        }
        
        public static string Personnel_Accountability_Software {
            get {
                return ResourceManager.GetString("Personnel_Accountability_Software", resourceCulture);
            }
        }
        
        public static string PhysicalSerialNumber {
            get {
                return ResourceManager.GetString("PhysicalSerialNumber", resourceCulture);
            }
        }
        
        public static string Please_Load_Master_Keys {
            get {
                return ResourceManager.GetString("Please_Load_Master_Keys", resourceCulture);
            }
        }
        
        public static string PM_Did_Not_Respond {
            get {
                return ResourceManager.GetString("PM_Did_Not_Respond", resourceCulture);
            }
        }
        
        public static string PM_HttpResponse_Error_Info {
            get {
                return ResourceManager.GetString("PM_HttpResponse_Error_Info", resourceCulture);
            }
        }
        
        public static string PM_ProcessingError {
            get {
                return ResourceManager.GetString("PM_ProcessingError", resourceCulture);
            }
        }
        
        public static string PM_ReplyContentMismatch {
            get {
                return ResourceManager.GetString("PM_ReplyContentMismatch", resourceCulture);
            }
        }
        
        public static string PM_ReplyErrorJobNotPending {
            get {
                return ResourceManager.GetString("PM_ReplyErrorJobNotPending", resourceCulture);
            }
        }
        
        public static string PM_RequestReponse_Error {
            get {
                return ResourceManager.GetString("PM_RequestReponse_Error", resourceCulture);
            }
        }
        
        public static string Police_Id {
            get {
                return ResourceManager.GetString("Police_Id", resourceCulture);
            }
        }
        
        public static string POP25_Enable {
            get {
                return ResourceManager.GetString("POP25_Enable", resourceCulture);
            }
        }
        
        public static string Portable {
            get {
                return ResourceManager.GetString("Portable", resourceCulture);
            }
        }
        
        public static string Portuguese_Language_ID {
            get {
                return ResourceManager.GetString("Portuguese_Language_ID", resourceCulture);
            }
        }
        
        public static string Preferences_Id {
            get {
                return ResourceManager.GetString("Preferences_Id", resourceCulture);
            }
        }
        
        public static string PRESERVECODEPLUGFAILED {
            get {
                return ResourceManager.GetString("PRESERVECODEPLUGFAILED", resourceCulture);
            }
        }
        
        public static string PRESERVEPARTITIONFAILED {
            get {
                return ResourceManager.GetString("PRESERVEPARTITIONFAILED", resourceCulture);
            }
        }
        
        public static string PreShared_Key_Prefix {
            get {
                return ResourceManager.GetString("PreShared_Key_Prefix", resourceCulture);
            }
        }
        
        public static string Print {
            get {
                return ResourceManager.GetString("Print", resourceCulture);
            }
        }
        
        public static string Print_Confirm_Warning {
            get {
                return ResourceManager.GetString("Print_Confirm_Warning", resourceCulture);
            }
        }
        
        public static string Print_Confirm_Window {
            get {
                return ResourceManager.GetString("Print_Confirm_Window", resourceCulture);
            }
        }
        
        public static string PrintPreviewWindow_Name {
            get {
                return ResourceManager.GetString("PrintPreviewWindow_Name", resourceCulture);
            }
        }
        
        public static string ProfileBluetoothDUNPeerIP_IP_NotProperFormat {
            get {
                return ResourceManager.GetString("ProfileBluetoothDUNPeerIP_IP_NotProperFormat", resourceCulture);
            }
        }
        
        public static string ProfileBluetoothDUNPeerIP_NoSame_BluetoothPANNetworkBaseAddress {
            get {
                return ResourceManager.GetString("ProfileBluetoothDUNPeerIP_NoSame_BluetoothPANNetworkBaseAddress", resourceCulture);
            }
        }
        
        public static string ProfileBluetoothDUNPeerIP_NoSame_ProfilePeerIP {
            get {
                return ResourceManager.GetString("ProfileBluetoothDUNPeerIP_NoSame_ProfilePeerIP", resourceCulture);
            }
        }
        
        public static string ProfileBluetoothDUNPeerIP_NoSame_ProfileSubIP {
            get {
                return ResourceManager.GetString("ProfileBluetoothDUNPeerIP_NoSame_ProfileSubIP", resourceCulture);
            }
        }
        
        public static string ProfileBluetoothDUNPeerIP_Same_DataWideBluetoothDUNPeerIP {
            get {
                return ResourceManager.GetString("ProfileBluetoothDUNPeerIP_Same_DataWideBluetoothDUNPeerIP", resourceCulture);
            }
        }
        
        public static string ProfileBluetoothDUNSubIP_NoSame_BluetoothPANNetworkBaseAddress {
            get {
                return ResourceManager.GetString("ProfileBluetoothDUNSubIP_NoSame_BluetoothPANNetworkBaseAddress", resourceCulture);
            }
        }
        
        public static string ProfileBlueToothDunSubIP_NoSame_LocationServerIPAddress {
            get {
                return ResourceManager.GetString("ProfileBlueToothDunSubIP_NoSame_LocationServerIPAddress", resourceCulture);
            }
        }
        
        public static string ProfileBluetoothDUNSubIP_NoSame_ProfileBDUNPeerIP {
            get {
                return ResourceManager.GetString("ProfileBluetoothDUNSubIP_NoSame_ProfileBDUNPeerIP", resourceCulture);
            }
        }
        
        public static string ProfileBluetoothDUNSubIP_NoSame_ProfilePeerIP {
            get {
                return ResourceManager.GetString("ProfileBluetoothDUNSubIP_NoSame_ProfilePeerIP", resourceCulture);
            }
        }
        
        public static string ProfileBluetoothDUNSubIP_NoSame_ProfileSubIP {
            get {
                return ResourceManager.GetString("ProfileBluetoothDUNSubIP_NoSame_ProfileSubIP", resourceCulture);
            }
        }
        
        public static string ProfileBluetoothDUNSubIP_Same_DataWideBluetoothDUNSubIP {
            get {
                return ResourceManager.GetString("ProfileBluetoothDUNSubIP_Same_DataWideBluetoothDUNSubIP", resourceCulture);
            }
        }
        
        public static string ProfileBluetoothDUNSubscriberIP_IP_NotProperFormat {
            get {
                return ResourceManager.GetString("ProfileBluetoothDUNSubscriberIP_IP_NotProperFormat", resourceCulture);
            }
        }
        
        public static string ProfilePeerIP_NoSame_AirInterfaceIP {
            get {
                return ResourceManager.GetString("ProfilePeerIP_NoSame_AirInterfaceIP", resourceCulture);
            }
        }
        
        public static string ProfilePeerIP_NoSame_BluetoothPANNetworkBaseAddress {
            get {
                return ResourceManager.GetString("ProfilePeerIP_NoSame_BluetoothPANNetworkBaseAddress", resourceCulture);
            }
        }
        
        public static string ProfilePeerIP_NotProperFormat {
            get {
                return ResourceManager.GetString("ProfilePeerIP_NotProperFormat", resourceCulture);
            }
        }
        
        public static string ProfilePeerIP_Same_DataWidePeerIP {
            get {
                return ResourceManager.GetString("ProfilePeerIP_Same_DataWidePeerIP", resourceCulture);
            }
        }
        
        public static string ProfileSubIP_NoSame_AirInterfaceIP {
            get {
                return ResourceManager.GetString("ProfileSubIP_NoSame_AirInterfaceIP", resourceCulture);
            }
        }
        
        public static string ProfileSubIP_NoSame_AutomaticRegistrationServerAddressIP {
            get {
                return ResourceManager.GetString("ProfileSubIP_NoSame_AutomaticRegistrationServerAddressIP", resourceCulture);
            }
        }
        
        public static string ProfileSubIP_NoSame_BluetoothPANNetworkBaseAddress {
            get {
                return ResourceManager.GetString("ProfileSubIP_NoSame_BluetoothPANNetworkBaseAddress", resourceCulture);
            }
        }
        
        public static string ProfileSubIP_NoSame_LocationServerIPAddress {
            get {
                return ResourceManager.GetString("ProfileSubIP_NoSame_LocationServerIPAddress", resourceCulture);
            }
        }
        
        public static string ProfileSubIP_NoSame_ProfilePeerIP {
            get {
                return ResourceManager.GetString("ProfileSubIP_NoSame_ProfilePeerIP", resourceCulture);
            }
        }
        
        public static string ProfileSubIP_NotProperFormat {
            get {
                return ResourceManager.GetString("ProfileSubIP_NotProperFormat", resourceCulture);
            }
        }
        
        public static string ProfileSubIP_Same_DataWideSubIP {
            get {
                return ResourceManager.GetString("ProfileSubIP_Same_DataWideSubIP", resourceCulture);
            }
        }
        
        public static string Progress_Window {
            get {
                return ResourceManager.GetString("Progress_Window", resourceCulture);
            }
        }
        
        public static string ProgressStatus_ReadingCP {
            get {
                return ResourceManager.GetString("ProgressStatus_ReadingCP", resourceCulture);
            }
        }
        
        public static string ProgressStatus_WaitingForDeviceReady {
            get {
                return ResourceManager.GetString("ProgressStatus_WaitingForDeviceReady", resourceCulture);
            }
        }
        
        public static string ProgressStatus_WriteImage {
            get {
                return ResourceManager.GetString("ProgressStatus_WriteImage", resourceCulture);
            }
        }
        
        public static string ProgressStatus_WritingCP {
            get {
                return ResourceManager.GetString("ProgressStatus_WritingCP", resourceCulture);
            }
        }
        
        public static string ProgressStatus_WritingLP {
            get {
                return ResourceManager.GetString("ProgressStatus_WritingLP", resourceCulture);
            }
        }
        
        public static string ProgressStatus_WritingSensorSettings {
            get {
                return ResourceManager.GetString("ProgressStatus_WritingSensorSettings", resourceCulture);
            }
        }
        
        public static string ProgressStatus_WritingTTS {
            get {
                return ResourceManager.GetString("ProgressStatus_WritingTTS", resourceCulture);
            }
        }
        
        public static string ProgressStatus_WritingVA {
            get {
                return ResourceManager.GetString("ProgressStatus_WritingVA", resourceCulture);
            }
        }
        
        public static string ProtectArchive_ModifyArchivePassword {
            get {
                return ResourceManager.GetString("ProtectArchive_ModifyArchivePassword", resourceCulture);
            }
        }
        
        public static string ProtectArchive_SetArchivePassword {
            get {
                return ResourceManager.GetString("ProtectArchive_SetArchivePassword", resourceCulture);
            }
        }
        
        public static string Proxy_LanguagePack_Astro_InvalidData {
            get {
                return ResourceManager.GetString("Proxy_LanguagePack_Astro_InvalidData", resourceCulture);
            }
        }
        
        public static string Proxy_LanguagePack_Astro_One_or_more_files_in_the_RadioLanguagePacks_is_missing {
            get {
                return ResourceManager.GetString("Proxy_LanguagePack_Astro_One_or_more_files_in_the_RadioLanguagePacks_is_missing", resourceCulture);
            }
        }
        
        public static string ProxyCantConnect2Server {
            get {
                return ResourceManager.GetString("ProxyCantConnect2Server", resourceCulture);
            }
        }
        
        public static string ProxyCantUpdateStatus2Server {
            get {
                return ResourceManager.GetString("ProxyCantUpdateStatus2Server", resourceCulture);
            }
        }
        
        public static string ProxyDecryptPackagesFailed {
            get {
                return ResourceManager.GetString("ProxyDecryptPackagesFailed", resourceCulture);
            }
        }
        
        public static string ProxyDeviceFirmwareUpdateFailed {
            get {
                return ResourceManager.GetString("ProxyDeviceFirmwareUpdateFailed", resourceCulture);
            }
        }
        
        public static string ProxyDeviceNotFound {
            get {
                return ResourceManager.GetString("ProxyDeviceNotFound", resourceCulture);
            }
        }
        
        public static string ProxyDeviceOutOfSync {
            get {
                return ResourceManager.GetString("ProxyDeviceOutOfSync", resourceCulture);
            }
        }
        
        public static string ProxyDownloadPackagesFailed {
            get {
                return ResourceManager.GetString("ProxyDownloadPackagesFailed", resourceCulture);
            }
        }
        
        public static string ProxyFailed2EnableCFSFeatures {
            get {
                return ResourceManager.GetString("ProxyFailed2EnableCFSFeatures", resourceCulture);
            }
        }
        
        public static string ProxyFailed2JobHasBeenCanceled {
            get {
                return ResourceManager.GetString("ProxyFailed2JobHasBeenCanceled", resourceCulture);
            }
        }
        
        public static string ProxyFailedFwdlUpdateRejectedByRadioUser {
            get {
                return ResourceManager.GetString("ProxyFailedFwdlUpdateRejectedByRadioUser", resourceCulture);
            }
        }
        
        public static string ProxyFailedPreUpgradePreparation {
            get {
                return ResourceManager.GetString("ProxyFailedPreUpgradePreparation", resourceCulture);
            }
        }
        
        public static string ProxyFailedToAddRadioToGdsJobNoAvailableTG {
            get {
                return ResourceManager.GetString("ProxyFailedToAddRadioToGdsJobNoAvailableTG", resourceCulture);
            }
        }
        
        public static string ProxyFailedToAssociateRadioWithTalkgroupIDInPM {
            get {
                return ResourceManager.GetString("ProxyFailedToAssociateRadioWithTalkgroupIDInPM", resourceCulture);
            }
        }
        
        public static string ProxyFailedToConnectToIMW {
            get {
                return ResourceManager.GetString("ProxyFailedToConnectToIMW", resourceCulture);
            }
        }
        
        public static string ProxyFailedToCreateApplicationGroupForPresenceNotifications {
            get {
                return ResourceManager.GetString("ProxyFailedToCreateApplicationGroupForPresenceNotifications", resourceCulture);
            }
        }
        
        public static string ProxyFailedToGetTalkgroupFromPM {
            get {
                return ResourceManager.GetString("ProxyFailedToGetTalkgroupFromPM", resourceCulture);
            }
        }
        
        public static string ProxyFailedToMoveRunningOtapDpJobToPending {
            get {
                return ResourceManager.GetString("ProxyFailedToMoveRunningOtapDpJobToPending", resourceCulture);
            }
        }
        
        public static string ProxyFailedToRestartGdsJob {
            get {
                return ResourceManager.GetString("ProxyFailedToRestartGdsJob", resourceCulture);
            }
        }
        
        public static string ProxyFailedToSetupRadioForPresenceNotifications {
            get {
                return ResourceManager.GetString("ProxyFailedToSetupRadioForPresenceNotifications", resourceCulture);
            }
        }
        
        public static string ProxyFailedtoUpdateProgrammingStatus {
            get {
                return ResourceManager.GetString("ProxyFailedtoUpdateProgrammingStatus", resourceCulture);
            }
        }
        
        public static string ProxyFailedToUpdateServerWithTalkgroupID {
            get {
                return ResourceManager.GetString("ProxyFailedToUpdateServerWithTalkgroupID", resourceCulture);
            }
        }
        
        public static string ProxyFailToCreateGdsJob {
            get {
                return ResourceManager.GetString("ProxyFailToCreateGdsJob", resourceCulture);
            }
        }
        
        public static string ProxyFailToGetDeviceProgressStatus {
            get {
                return ResourceManager.GetString("ProxyFailToGetDeviceProgressStatus", resourceCulture);
            }
        }
        
        public static string ProxyFailToStartGdsJob {
            get {
                return ResourceManager.GetString("ProxyFailToStartGdsJob", resourceCulture);
            }
        }
        
        public static string ProxyFRUUnresponsiveUpgradeTimeout {
            get {
                return ResourceManager.GetString("ProxyFRUUnresponsiveUpgradeTimeout", resourceCulture);
            }
        }
        
        public static string ProxyJobIsLockedByOtherDP {
            get {
                return ResourceManager.GetString("ProxyJobIsLockedByOtherDP", resourceCulture);
            }
        }
        
        public static string ProxyManagerImpl_addProxy_1 {
            get {
                return ResourceManager.GetString("ProxyManagerImpl_addProxy_1", resourceCulture);
            }
        }
        
        public static string ProxyManagerImpl_addProxy_2 {
            get {
                return ResourceManager.GetString("ProxyManagerImpl_addProxy_2", resourceCulture);
            }
        }
        
        public static string ProxyManagerImpl_removeProxy_1 {
            get {
                return ResourceManager.GetString("ProxyManagerImpl_removeProxy_1", resourceCulture);
            }
        }
        
        public static string ProxyManagerImpl_removeProxy_2 {
            get {
                return ResourceManager.GetString("ProxyManagerImpl_removeProxy_2", resourceCulture);
            }
        }
        
        public static string ProxyOTAPRadioNotPresent {
            get {
                return ResourceManager.GetString("ProxyOTAPRadioNotPresent", resourceCulture);
            }
        }
        
        public static string ProxyPartialEnabledCFSFeatures {
            get {
                return ResourceManager.GetString("ProxyPartialEnabledCFSFeatures", resourceCulture);
            }
        }
        
        public static string ProxyPresenceNotifierNotPresent {
            get {
                return ResourceManager.GetString("ProxyPresenceNotifierNotPresent", resourceCulture);
            }
        }
        
        public static string ProxyReadDeviceFailed {
            get {
                return ResourceManager.GetString("ProxyReadDeviceFailed", resourceCulture);
            }
        }
        
        public static string ProxyReadExtendInfoFailed {
            get {
                return ResourceManager.GetString("ProxyReadExtendInfoFailed", resourceCulture);
            }
        }
        
        public static string ProxyRegisterRadioFailed {
            get {
                return ResourceManager.GetString("ProxyRegisterRadioFailed", resourceCulture);
            }
        }
        
        public static string ProxyResetDeviceException {
            get {
                return ResourceManager.GetString("ProxyResetDeviceException", resourceCulture);
            }
        }
        
        public static string ProxyResetDeviceTimeout {
            get {
                return ResourceManager.GetString("ProxyResetDeviceTimeout", resourceCulture);
            }
        }
        
        public static string ProxySwitchoverFailed {
            get {
                return ResourceManager.GetString("ProxySwitchoverFailed", resourceCulture);
            }
        }
        
        public static string ProxyUnableToProcessGDSRequests {
            get {
                return ResourceManager.GetString("ProxyUnableToProcessGDSRequests", resourceCulture);
            }
        }
        
        public static string ProxyUnknownException {
            get {
                return ResourceManager.GetString("ProxyUnknownException", resourceCulture);
            }
        }
        
        public static string ProxyUnsupportConnectionInfo {
            get {
                return ResourceManager.GetString("ProxyUnsupportConnectionInfo", resourceCulture);
            }
        }
        
        public static string ProxyUnsupporttedPac {
            get {
                return ResourceManager.GetString("ProxyUnsupporttedPac", resourceCulture);
            }
        }
        
        public static string ProxyValidationDevConfigVerLowerThanFirmwareVer {
            get {
                return ResourceManager.GetString("ProxyValidationDevConfigVerLowerThanFirmwareVer", resourceCulture);
            }
        }
        
        public static string ProxyValidationDevConfigVerLowerThanSupportedVer {
            get {
                return ResourceManager.GetString("ProxyValidationDevConfigVerLowerThanSupportedVer", resourceCulture);
            }
        }
    }
}
