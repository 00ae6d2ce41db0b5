namespace Pritatro.CommonCPS.ResourceRepository {
    /// <summary>
    ///   一个强类型的资源类，用于查找本地化的字符串等。
    /// </summary>
    // 此类是由 StronglyTypedResourceBuilder
    // 类通过类似于 ResGen 或 Visual Studio 的工具自动生成的。
    // 若要添加或移除成员，请编辑 .ResX 文件，然后重新运行 ResGen
    // (以 /str 作为命令选项)，或重新生成 VS 项目。
    public partial class Resources {
        
        public static string DEPOT_SVC_ERR_FW_UPLOAD_FAILED {
            get {
                return ResourceManager.GetString("DEPOT_SVC_ERR_FW_UPLOAD_FAILED", resourceCulture);
            }
        }
        
        public static string DEPOT_SVC_ERR_GET_MSG_ERROR {
            get {
                return ResourceManager.GetString("DEPOT_SVC_ERR_GET_MSG_ERROR", resourceCulture);
            }
        }
        
        public static string DEPOT_SVC_ERR_GET_NEXT_LOG_TOKEN_FAILED {
            get {
                return ResourceManager.GetString("DEPOT_SVC_ERR_GET_NEXT_LOG_TOKEN_FAILED", resourceCulture);
            }
        }
        
        public static string DEPOT_SVC_ERR_INVALID_FLASHCODE {
            get {
                return ResourceManager.GetString("DEPOT_SVC_ERR_INVALID_FLASHCODE", resourceCulture);
            }
        }
        
        public static string DEPOT_SVC_ERR_INVALID_HTTP_STATUS_RESPONSE {
            get {
                return ResourceManager.GetString("DEPOT_SVC_ERR_INVALID_HTTP_STATUS_RESPONSE", resourceCulture);
            }
        }
        
        public static string DEPOT_SVC_ERR_INVALID_PARAMETERS {
            get {
                return ResourceManager.GetString("DEPOT_SVC_ERR_INVALID_PARAMETERS", resourceCulture);
            }
        }
        
        public static string DEPOT_SVC_ERR_INVALID_VALUE {
            get {
                return ResourceManager.GetString("DEPOT_SVC_ERR_INVALID_VALUE", resourceCulture);
            }
        }
        
        public static string DEPOT_SVC_ERR_INVALID_XPBA_DATA {
            get {
                return ResourceManager.GetString("DEPOT_SVC_ERR_INVALID_XPBA_DATA", resourceCulture);
            }
        }
        
        public static string DEPOT_SVC_ERR_JOB_PROCESSING_ERROR {
            get {
                return ResourceManager.GetString("DEPOT_SVC_ERR_JOB_PROCESSING_ERROR", resourceCulture);
            }
        }
        
        public static string DEPOT_SVC_ERR_JOB_UPLOAD_FAILED {
            get {
                return ResourceManager.GetString("DEPOT_SVC_ERR_JOB_UPLOAD_FAILED", resourceCulture);
            }
        }
        
        public static string DEPOT_SVC_ERR_NO_BLLVERSION_MATCHED {
            get {
                return ResourceManager.GetString("DEPOT_SVC_ERR_NO_BLLVERSION_MATCHED", resourceCulture);
            }
        }
        
        public static string DEPOT_SVC_ERR_NO_RADIOIMG_CREATED {
            get {
                return ResourceManager.GetString("DEPOT_SVC_ERR_NO_RADIOIMG_CREATED", resourceCulture);
            }
        }
        
        public static string DEPOT_SVC_ERR_NO_XPBA_PROVIDED {
            get {
                return ResourceManager.GetString("DEPOT_SVC_ERR_NO_XPBA_PROVIDED", resourceCulture);
            }
        }
        
        public static string DEPOT_SVC_ERR_PROCESS_MSG_ERROR {
            get {
                return ResourceManager.GetString("DEPOT_SVC_ERR_PROCESS_MSG_ERROR", resourceCulture);
            }
        }
        
        public static string DEPOT_SVC_ERR_REPORT_JOB_FAILED {
            get {
                return ResourceManager.GetString("DEPOT_SVC_ERR_REPORT_JOB_FAILED", resourceCulture);
            }
        }
        
        public static string DEPOT_SVC_ERR_SWAP_RADIO_JOB {
            get {
                return ResourceManager.GetString("DEPOT_SVC_ERR_SWAP_RADIO_JOB", resourceCulture);
            }
        }
        
        public static string DEPOT_SVC_ERR_TACTICAL_INHIBIT_HOPTION_NOT_ENABLED {
            get {
                return ResourceManager.GetString("DEPOT_SVC_ERR_TACTICAL_INHIBIT_HOPTION_NOT_ENABLED", resourceCulture);
            }
        }
        
        public static string DEPOT_SVC_ERR_UNABLE_GET_SERIALNUMBER {
            get {
                return ResourceManager.GetString("DEPOT_SVC_ERR_UNABLE_GET_SERIALNUMBER", resourceCulture);
            }
        }
        
        public static string DEPOT_SVC_ERR_UNABLE_PARSE_XPBA {
            get {
                return ResourceManager.GetString("DEPOT_SVC_ERR_UNABLE_PARSE_XPBA", resourceCulture);
            }
        }
        
        public static string DEPOT_SVC_ERR_UNEXPECTED_ERROR {
            get {
                return ResourceManager.GetString("DEPOT_SVC_ERR_UNEXPECTED_ERROR", resourceCulture);
            }
        }
        
        public static string DEPOT_SVC_ERR_UNKILL_RADIO_JOB {
            get {
                return ResourceManager.GetString("DEPOT_SVC_ERR_UNKILL_RADIO_JOB", resourceCulture);
            }
        }
        
        public static string DEPOT_SVC_ERR_UNSUPPORTED_OPERATION {
            get {
                return ResourceManager.GetString("DEPOT_SVC_ERR_UNSUPPORTED_OPERATION", resourceCulture);
            }
        }
        
        public static string DEPOT_SVC_ERR_UNSUPPORTED_VERSION {
            get {
                return ResourceManager.GetString("DEPOT_SVC_ERR_UNSUPPORTED_VERSION", resourceCulture);
            }
        }
        
        public static string DEPOT_SVC_ERR_UPDATE_FIRMWARE {
            get {
                return ResourceManager.GetString("DEPOT_SVC_ERR_UPDATE_FIRMWARE", resourceCulture);
            }
        }
        
        public static string DEPOT_SVC_ERR_UPLOAD_FAILED {
            get {
                return ResourceManager.GetString("DEPOT_SVC_ERR_UPLOAD_FAILED", resourceCulture);
            }
        }
        
        public static string DEPOT_SVC_ERR_WIFI_CERTIFICATE_JOB {
            get {
                return ResourceManager.GetString("DEPOT_SVC_ERR_WIFI_CERTIFICATE_JOB", resourceCulture);
            }
        }
        
        public static string DEPOT_SVC_ERR_WIFI_CERTIFICATE_JOB_NOT_SUPPORTED {
            get {
                return ResourceManager.GetString("DEPOT_SVC_ERR_WIFI_CERTIFICATE_JOB_NOT_SUPPORTED", resourceCulture);
            }
        }
        
        public static string DEPOT_SVC_MAHALO_FIRMWARE_TOO_LOW {
            get {
                return ResourceManager.GetString("DEPOT_SVC_MAHALO_FIRMWARE_TOO_LOW", resourceCulture);
            }
        }
        
        public static string DEPOT_SVC_MULESOFT_INTERFACE_ERROR {
            get {
                return ResourceManager.GetString("DEPOT_SVC_MULESOFT_INTERFACE_ERROR", resourceCulture);
            }
        }
        
        public static string DEPOT_SVC_SPELLCHECK_FORMAT_RESULT_STR {
            get {
                return ResourceManager.GetString("DEPOT_SVC_SPELLCHECK_FORMAT_RESULT_STR", resourceCulture);
            }
        }
        
        public static string DEPOT_SVC_SPELLCHECK_FORMAT_STR {
            get {
                return ResourceManager.GetString("DEPOT_SVC_SPELLCHECK_FORMAT_STR", resourceCulture);
            }
        }
        
        public static string DEPOT_SVC_USED_MAHALO_SPECIFIC_FIRMWARE {
            get {
                return ResourceManager.GetString("DEPOT_SVC_USED_MAHALO_SPECIFIC_FIRMWARE", resourceCulture);
            }
        }
        
        public static string Device_Access_Password_Abort {
            get {
                return ResourceManager.GetString("Device_Access_Password_Abort", resourceCulture);
            }
        }
        
        public static string Device_already_formatted {
            get {
                return ResourceManager.GetString("Device_already_formatted", resourceCulture);
            }
        }
        
        public static string Device_cannot_be_formatted {
            get {
                return ResourceManager.GetString("Device_cannot_be_formatted", resourceCulture);
            }
        }
        
        public static string Device_Corrupted {
            get {
                return ResourceManager.GetString("Device_Corrupted", resourceCulture);
            }
        }
        
        public static string Device_Deleted_By_Other_User {
            get {
                return ResourceManager.GetString("Device_Deleted_By_Other_User", resourceCulture);
            }
        }
        
        public static string Device_Deleted_By_Other_User_During_Radio_Move_Operation {
            get {
                return ResourceManager.GetString("Device_Deleted_By_Other_User_During_Radio_Move_Operation", resourceCulture);
            }
        }
        
        public static string Device_Deleted_By_Other_User_Refresh_Try_Again {
            get {
                return ResourceManager.GetString("Device_Deleted_By_Other_User_Refresh_Try_Again", resourceCulture);
            }
        }
        
        public static string Device_duplicated {
            get {
                return ResourceManager.GetString("Device_duplicated", resourceCulture);
            }
        }
        
        public static string Device_Has_Been_Scheduled_Job_By_Other_User_During_Radio_Move_Operation {
            get {
                return ResourceManager.GetString("Device_Has_Been_Scheduled_Job_By_Other_User_During_Radio_Move_Operation", resourceCulture);
            }
        }
        
        public static string Device_Incompatible_Version {
            get {
                return ResourceManager.GetString("Device_Incompatible_Version", resourceCulture);
            }
        }
        
        public static string Device_is_expired {
            get {
                return ResourceManager.GetString("Device_is_expired", resourceCulture);
            }
        }
        
        public static string Device_not_found {
            get {
                return ResourceManager.GetString("Device_not_found", resourceCulture);
            }
        }
        
        public static string Device_not_reformatted {
            get {
                return ResourceManager.GetString("Device_not_reformatted", resourceCulture);
            }
        }
        
        public static string Device_Password_Setup {
            get {
                return ResourceManager.GetString("Device_Password_Setup", resourceCulture);
            }
        }
        
        public static string Device_Selected_ContainerUpdated_By_Another_User {
            get {
                return ResourceManager.GetString("Device_Selected_ContainerUpdated_By_Another_User", resourceCulture);
            }
        }
        
        public static string Device_Selected_Updated_By_Another_User {
            get {
                return ResourceManager.GetString("Device_Selected_Updated_By_Another_User", resourceCulture);
            }
        }
        
        public static string Device_View {
            get {
                return ResourceManager.GetString("Device_View", resourceCulture);
            }
        }
        
        public static string Device_write_Abort {
            get {
                return ResourceManager.GetString("Device_write_Abort", resourceCulture);
            }
        }
        
        public static string DeviceCapabilityMigration {
            get {
                return ResourceManager.GetString("DeviceCapabilityMigration", resourceCulture);
            }
        }
        
        public static string DeviceLinkedBluetoothSensorFilesNotExistOnServer {
            get {
                return ResourceManager.GetString("DeviceLinkedBluetoothSensorFilesNotExistOnServer", resourceCulture);
            }
        }
        
        public static string DeviceLinkedBluetoothSensorPackagesIsNull {
            get {
                return ResourceManager.GetString("DeviceLinkedBluetoothSensorPackagesIsNull", resourceCulture);
            }
        }
        
        public static string DeviceLinkedBluetoothSensorPackagesNotExistOnServer {
            get {
                return ResourceManager.GetString("DeviceLinkedBluetoothSensorPackagesNotExistOnServer", resourceCulture);
            }
        }
        
        public static string DeviceLinkedCACertificateFilesNotExistOnServer {
            get {
                return ResourceManager.GetString("DeviceLinkedCACertificateFilesNotExistOnServer", resourceCulture);
            }
        }
        
        public static string DeviceLinkedFirmwareFilesNotExistOnServer {
            get {
                return ResourceManager.GetString("DeviceLinkedFirmwareFilesNotExistOnServer", resourceCulture);
            }
        }
        
        public static string DeviceLinkedFirmwarePackageNotExistOnServer {
            get {
                return ResourceManager.GetString("DeviceLinkedFirmwarePackageNotExistOnServer", resourceCulture);
            }
        }
        
        public static string DeviceLinkedLanguageFilesNotExistOnServer {
            get {
                return ResourceManager.GetString("DeviceLinkedLanguageFilesNotExistOnServer", resourceCulture);
            }
        }
        
        public static string DeviceLinkedLanguagePackagesIsNull {
            get {
                return ResourceManager.GetString("DeviceLinkedLanguagePackagesIsNull", resourceCulture);
            }
        }
        
        public static string DeviceLinkedLanguagePackagesNotExistOnServer {
            get {
                return ResourceManager.GetString("DeviceLinkedLanguagePackagesNotExistOnServer", resourceCulture);
            }
        }
        
        public static string DeviceLinkedTTSFilesNotExistOnServer {
            get {
                return ResourceManager.GetString("DeviceLinkedTTSFilesNotExistOnServer", resourceCulture);
            }
        }
        
        public static string DeviceLinkedTTSPackagesIsNull {
            get {
                return ResourceManager.GetString("DeviceLinkedTTSPackagesIsNull", resourceCulture);
            }
        }
        
        public static string DeviceLinkedTTSPackagesNotExistOnServer {
            get {
                return ResourceManager.GetString("DeviceLinkedTTSPackagesNotExistOnServer", resourceCulture);
            }
        }
        
        public static string DeviceLinkedTTSVoiceAnnouncementFilesNotExistOnServer {
            get {
                return ResourceManager.GetString("DeviceLinkedTTSVoiceAnnouncementFilesNotExistOnServer", resourceCulture);
            }
        }
        
        public static string DeviceLinkedVoiceFilesNotExistOnServer {
            get {
                return ResourceManager.GetString("DeviceLinkedVoiceFilesNotExistOnServer", resourceCulture);
            }
        }
        
        public static string DeviceLinkedVoicePackagesNotExistOnServer {
            get {
                return ResourceManager.GetString("DeviceLinkedVoicePackagesNotExistOnServer", resourceCulture);
            }
        }
        
        public static string DeviceLinkedVoicesPackagesIsNull {
            get {
                return ResourceManager.GetString("DeviceLinkedVoicesPackagesIsNull", resourceCulture);
            }
        }
        
        public static string DeviceManagerImpl_addDevice_1 {
            get {
                return ResourceManager.GetString("DeviceManagerImpl_addDevice_1", resourceCulture);
            }
        }
        
        public static string DeviceManagerImpl_addDevice_2 {
            get {
                return ResourceManager.GetString("DeviceManagerImpl_addDevice_2", resourceCulture);
            }
        }
        
        public static string DeviceManagerImpl_addDevice_3 {
            get {
                return ResourceManager.GetString("DeviceManagerImpl_addDevice_3", resourceCulture);
            }
        }
        
        public static string DeviceManagerImpl_addDevice_4 {
            get {
                return ResourceManager.GetString("DeviceManagerImpl_addDevice_4", resourceCulture);
            }
        }
        
        public static string DeviceManagerImpl_addDevice_5 {
            get {
                return ResourceManager.GetString("DeviceManagerImpl_addDevice_5", resourceCulture);
            }
        }
        
        public static string DeviceManagerImpl_addDevice_6 {
            get {
                return ResourceManager.GetString("DeviceManagerImpl_addDevice_6", resourceCulture);
            }
        }
        
        public static string DeviceManagerImpl_removeDevice_1 {
            get {
                return ResourceManager.GetString("DeviceManagerImpl_removeDevice_1", resourceCulture);
            }
        }
        
        public static string DeviceManagerImpl_removeDevice_2 {
            get {
                return ResourceManager.GetString("DeviceManagerImpl_removeDevice_2", resourceCulture);
            }
        }
        
        public static string DeviceManagerImpl_removeDevice_3 {
            get {
                return ResourceManager.GetString("DeviceManagerImpl_removeDevice_3", resourceCulture);
            }
        }
        
        public static string DeviceManagerImpl_removeDevice_4 {
            get {
                return ResourceManager.GetString("DeviceManagerImpl_removeDevice_4", resourceCulture);
            }
        }
        
        public static string DeviceManagerImpl_updateDevice_1 {
            get {
                return ResourceManager.GetString("DeviceManagerImpl_updateDevice_1", resourceCulture);
            }
        }
        
        public static string DeviceManagerImpl_updateDevice_2 {
            get {
                return ResourceManager.GetString("DeviceManagerImpl_updateDevice_2", resourceCulture);
            }
        }
        
        public static string DeviceNotExist {
            get {
                return ResourceManager.GetString("DeviceNotExist", resourceCulture);
            }
        }
        
        public static string DeviceServiceImpl_updateDevice {
            get {
                return ResourceManager.GetString("DeviceServiceImpl_updateDevice", resourceCulture);
            }
        }
        
        public static string DeviceTypeManagerImpl_addDeviceType_1 {
            get {
                return ResourceManager.GetString("DeviceTypeManagerImpl_addDeviceType_1", resourceCulture);
            }
        }
        
        public static string DeviceTypeManagerImpl_addDeviceType_2 {
            get {
                return ResourceManager.GetString("DeviceTypeManagerImpl_addDeviceType_2", resourceCulture);
            }
        }
        
        public static string DeviceTypeManagerImpl_removeDeviceType_1 {
            get {
                return ResourceManager.GetString("DeviceTypeManagerImpl_removeDeviceType_1", resourceCulture);
            }
        }
        
        public static string DeviceTypeManagerImpl_removeDeviceType_2 {
            get {
                return ResourceManager.GetString("DeviceTypeManagerImpl_removeDeviceType_2", resourceCulture);
            }
        }
        
        public static string DeviceTypeManagerImpl_removeDeviceType_3 {
            get {
                return ResourceManager.GetString("DeviceTypeManagerImpl_removeDeviceType_3", resourceCulture);
            }
        }
        
        public static string DIFFERENTSERIAL {
            get {
                return ResourceManager.GetString("DIFFERENTSERIAL", resourceCulture);
            }
        }
        
        public static string Disable_Password {
            get {
                return ResourceManager.GetString("Disable_Password", resourceCulture);
            }
        }
        
        public static string Discard_ID {
            get {
                return ResourceManager.GetString("Discard_ID", resourceCulture);
            }
        }
        
        public static string DiscardCodeplugChanges {
            get {
                return ResourceManager.GetString("DiscardCodeplugChanges", resourceCulture);
            }
        }
        
        public static string Discarding_Changes {
            get {
                return ResourceManager.GetString("Discarding_Changes", resourceCulture);
            }
        }
        
        public static string DISCOVERY_LOGIN_FAILED {
            get {
                return ResourceManager.GetString("DISCOVERY_LOGIN_FAILED", resourceCulture);
            }
        }
        
        public static string DISCOVERYCLIENT_SETTING_IS_INCORRECT {
            get {
                return ResourceManager.GetString("DISCOVERYCLIENT_SETTING_IS_INCORRECT", resourceCulture);
            }
        }
        
        public static string DISPLAY_STRING_COMPLETE {
            get {
                return ResourceManager.GetString("DISPLAY_STRING_COMPLETE", resourceCulture);
            }
        }
        
        public static string DISPLAY_STRING_ERROR {
            get {
                return ResourceManager.GetString("DISPLAY_STRING_ERROR", resourceCulture);
            }
        }
        
        public static string DISPLAY_STRING_RUNNING {
            get {
                return ResourceManager.GetString("DISPLAY_STRING_RUNNING", resourceCulture);
            }
        }
        
        public static string DISPLAY_STRING_TIME_LEFT {
            get {
                return ResourceManager.GetString("DISPLAY_STRING_TIME_LEFT", resourceCulture);
            }
        }
        
        public static string DMR3Controller_Config_Generation_Not_Allowed {
            get {
                return ResourceManager.GetString("DMR3Controller_Config_Generation_Not_Allowed", resourceCulture);
            }
        }
        
        public static string DMR3ControllerIP_Cannot_Empty {
            get {
                return ResourceManager.GetString("DMR3ControllerIP_Cannot_Empty", resourceCulture);
            }
        }
        
        public static string DMR3ControllerIP_Error {
            get {
                return ResourceManager.GetString("DMR3ControllerIP_Error", resourceCulture);
            }
        }
        
        public static string DMR3ControllerUDPPort_Cannot_Empty {
            get {
                return ResourceManager.GetString("DMR3ControllerUDPPort_Cannot_Empty", resourceCulture);
            }
        }
        
        public static string DMR3ControllerUDPPort_RangeError {
            get {
                return ResourceManager.GetString("DMR3ControllerUDPPort_RangeError", resourceCulture);
            }
        }
        
        public static string DMR3NetworkID_Error {
            get {
                return ResourceManager.GetString("DMR3NetworkID_Error", resourceCulture);
            }
        }
        
        public static string Do_you_want_to_reformat_device {
            get {
                return ResourceManager.GetString("Do_you_want_to_reformat_device", resourceCulture);
            }
        }
        
        public static string Do_you_want_to_reformat_expired_device {
            get {
                return ResourceManager.GetString("Do_you_want_to_reformat_expired_device", resourceCulture);
            }
        }
        
        public static string DockPanelTabItemToolTip {
            get {
                return ResourceManager.GetString("DockPanelTabItemToolTip", resourceCulture);
            }
        }
        
        public static string DoNotAllowOTAPIfFwChanged {
            get {
                return ResourceManager.GetString("DoNotAllowOTAPIfFwChanged", resourceCulture);
            }
        }
        
        public static string DoNotAllowOTAPIfFwLpVaChanged {
            get {
                return ResourceManager.GetString("DoNotAllowOTAPIfFwLpVaChanged", resourceCulture);
            }
        }
        
        public static string DOWNLOAD_CODEPLUG_FAILED {
            get {
                return ResourceManager.GetString("DOWNLOAD_CODEPLUG_FAILED", resourceCulture);
            }
        }
        
        public static string Downloading_Title {
            get {
                return ResourceManager.GetString("Downloading_Title", resourceCulture);
            }
        }
        
        public static string DP_Failed_To_Read_Device_Info {
            get {
                return ResourceManager.GetString("DP_Failed_To_Read_Device_Info", resourceCulture);
            }
        }
        
        public static string Drag_To_Resize_ID {
            get {
                return ResourceManager.GetString("Drag_To_Resize_ID", resourceCulture);
            }
        }
        
        public static string DTPFILEITEMMISSING {
            get {
                return ResourceManager.GetString("DTPFILEITEMMISSING", resourceCulture);
            }
        }
        
        public static string Dual_Radio_Operation {
            get {
                return ResourceManager.GetString("Dual_Radio_Operation", resourceCulture);
            }
        }
        
        public static string DualBoardImageMissing {
            get {
                return ResourceManager.GetString("DualBoardImageMissing", resourceCulture);
            }
        }
        
        public static string Dup_Access_Level_can_not_be_saved {
            get {
                return ResourceManager.GetString("Dup_Access_Level_can_not_be_saved", resourceCulture);
            }
        }
        
        public static string Dup_Access_Level_name_can_not_be_saved {
            get {
                return ResourceManager.GetString("Dup_Access_Level_name_can_not_be_saved", resourceCulture);
            }
        }
        
        public static string DVRS_MSU_Operation {
            get {
                return ResourceManager.GetString("DVRS_MSU_Operation", resourceCulture);
            }
        }
        
        public static string DVRS_PSU_Activation {
            get {
                return ResourceManager.GetString("DVRS_PSU_Activation", resourceCulture);
            }
        }
        
        public static string Edit_One_System_Key {
            get {
                return ResourceManager.GetString("Edit_One_System_Key", resourceCulture);
            }
        }
        
        public static string Edit_OTAP_Key {
            get {
                return ResourceManager.GetString("Edit_OTAP_Key", resourceCulture);
            }
        }
        
        public static string Edit_PreShared_Key {
            get {
                return ResourceManager.GetString("Edit_PreShared_Key", resourceCulture);
            }
        }
        
        public static string Edit_Privacy_Key {
            get {
                return ResourceManager.GetString("Edit_Privacy_Key", resourceCulture);
            }
        }
        
        public static string Edit_RAS_Key {
            get {
                return ResourceManager.GetString("Edit_RAS_Key", resourceCulture);
            }
        }
        
        public static string Edit_SAC_SiteSelection {
            get {
                return ResourceManager.GetString("Edit_SAC_SiteSelection", resourceCulture);
            }
        }
        
        public static string Edit_Symmetric_Key {
            get {
                return ResourceManager.GetString("Edit_Symmetric_Key", resourceCulture);
            }
        }
        
        public static string Edit_System_Key {
            get {
                return ResourceManager.GetString("Edit_System_Key", resourceCulture);
            }
        }
        
        public static string Edit_System_Key_Master_Key_Required {
            get {
                return ResourceManager.GetString("Edit_System_Key_Master_Key_Required", resourceCulture);
            }
        }
        
        public static string Edit_System_Key_Permissions {
            get {
                return ResourceManager.GetString("Edit_System_Key_Permissions", resourceCulture);
            }
        }
        
        public static string Edit_Template_Failed {
            get {
                return ResourceManager.GetString("Edit_Template_Failed", resourceCulture);
            }
        }
        
        public static string Edit_TGSA_SiteSelection {
            get {
                return ResourceManager.GetString("Edit_TGSA_SiteSelection", resourceCulture);
            }
        }
        
        public static string EditCodeplug_ApplyAllDevices {
            get {
                return ResourceManager.GetString("EditCodeplug_ApplyAllDevices", resourceCulture);
            }
        }
        
        public static string EditCodeplug_ApplyAllDevices_Msg {
            get {
                return ResourceManager.GetString("EditCodeplug_ApplyAllDevices_Msg", resourceCulture);
            }
        }
        
        public static string EditSameTemplate_DiscardTemplate {
            get {
                return ResourceManager.GetString("EditSameTemplate_DiscardTemplate", resourceCulture);
            }
        }
        
        public static string Emergency_Revert {
            get {
                return ResourceManager.GetString("Emergency_Revert", resourceCulture);
            }
        }
        
        public static string Enable_Dual_Band_Operation {
            get {
                return ResourceManager.GetString("Enable_Dual_Band_Operation", resourceCulture);
            }
        }
        
        public static string Encrypted_Tactical_Inhibit {
            get {
                return ResourceManager.GetString("Encrypted_Tactical_Inhibit", resourceCulture);
            }
        }
        
        public static string Encrypted_VPN_Gateway {
            get {
                return ResourceManager.GetString("Encrypted_VPN_Gateway", resourceCulture);
            }
        }
        
        public static string EndBeforeDateError {
            get {
                return ResourceManager.GetString("EndBeforeDateError", resourceCulture);
            }
        }
        
        public static string EndBeforeTimeError {
            get {
                return ResourceManager.GetString("EndBeforeTimeError", resourceCulture);
            }
        }
        
        public static string English_Language_ID {
            get {
                return ResourceManager.GetString("English_Language_ID", resourceCulture);
            }
        }
        
        public static string Enhanced_Data_Operation {
            get {
                return ResourceManager.GetString("Enhanced_Data_Operation", resourceCulture);
            }
        }
        
        public static string Enhanced_Zone_Bank {
            get {
                return ResourceManager.GetString("Enhanced_Zone_Bank", resourceCulture);
            }
        }
        
        public static string Enhancement_Level_1 {
            get {
                return ResourceManager.GetString("Enhancement_Level_1", resourceCulture);
            }
        }
        
        public static string Enhancement_Level_2 {
            get {
                return ResourceManager.GetString("Enhancement_Level_2", resourceCulture);
            }
        }
        
        public static string EnrollCertificateFailure {
            get {
                return ResourceManager.GetString("EnrollCertificateFailure", resourceCulture);
            }
        }
        
        public static string EnrollmentBroadcastTimeOutCommunication {
            get {
                return ResourceManager.GetString("EnrollmentBroadcastTimeOutCommunication", resourceCulture);
            }
        }
        
        public static string Enter_Access_Level {
            get {
                return ResourceManager.GetString("Enter_Access_Level", resourceCulture);
            }
        }
        
        public static string Enter_Access_Password {
            get {
                return ResourceManager.GetString("Enter_Access_Password", resourceCulture);
            }
        }
        
        public static string Enter_SysID_And_SysType {
            get {
                return ResourceManager.GetString("Enter_SysID_And_SysType", resourceCulture);
            }
        }
        
        public static string Enter_SysKey_Name {
            get {
                return ResourceManager.GetString("Enter_SysKey_Name", resourceCulture);
            }
        }
        
        public static string Enter_System_ID {
            get {
                return ResourceManager.GetString("Enter_System_ID", resourceCulture);
            }
        }
        
        public static string Enter_System_Key_Name {
            get {
                return ResourceManager.GetString("Enter_System_Key_Name", resourceCulture);
            }
        }
        
        public static string EnterBootModeFailure {
            get {
                return ResourceManager.GetString("EnterBootModeFailure", resourceCulture);
            }
        }
        
        public static string EnterProgramModeFailure {
            get {
                return ResourceManager.GetString("EnterProgramModeFailure", resourceCulture);
            }
        }
        
        public static string EnterTestModeFailure {
            get {
                return ResourceManager.GetString("EnterTestModeFailure", resourceCulture);
            }
        }
        
        public static string EraseCertificateCNFailure {
            get {
                return ResourceManager.GetString("EraseCertificateCNFailure", resourceCulture);
            }
        }
        
        public static string EraseFlashFailure {
            get {
                return ResourceManager.GetString("EraseFlashFailure", resourceCulture);
            }
        }
        
        public static string EraseFpgaFailure {
            get {
                return ResourceManager.GetString("EraseFpgaFailure", resourceCulture);
            }
        }
        
        public static string Error_access_level_sys_id_not_checked {
            get {
                return ResourceManager.GetString("Error_access_level_sys_id_not_checked", resourceCulture);
            }
        }
        
        public static string Error_Accessing_Attached_iButton {
            get {
                return ResourceManager.GetString("Error_Accessing_Attached_iButton", resourceCulture);
            }
        }
        
        public static string Error_adding_system_key_to_database {
            get {
                return ResourceManager.GetString("Error_adding_system_key_to_database", resourceCulture);
            }
        }
        
        public static string Error_Adding_User_To_Database {
            get {
                return ResourceManager.GetString("Error_Adding_User_To_Database", resourceCulture);
            }
        }
        
        public static string Error_Adding_User_To_Role {
            get {
                return ResourceManager.GetString("Error_Adding_User_To_Role", resourceCulture);
            }
        }
        
        public static string Error_Cannot_Remove_Last_Admin {
            get {
                return ResourceManager.GetString("Error_Cannot_Remove_Last_Admin", resourceCulture);
            }
        }
        
        public static string Error_Creating_User_With_Status {
            get {
                return ResourceManager.GetString("Error_Creating_User_With_Status", resourceCulture);
            }
        }
        
        public static string Error_deleting_access_record {
            get {
                return ResourceManager.GetString("Error_deleting_access_record", resourceCulture);
            }
        }
        
        public static string Error_DMR3AuthenticationKey_Format {
            get {
                return ResourceManager.GetString("Error_DMR3AuthenticationKey_Format", resourceCulture);
            }
        }
        
        public static string Error_DMR3System_ViewPreferredSites_Count {
            get {
                return ResourceManager.GetString("Error_DMR3System_ViewPreferredSites_Count", resourceCulture);
            }
        }
        
        public static string Error_DMR3System_ViewSelectedSites_Count {
            get {
                return ResourceManager.GetString("Error_DMR3System_ViewSelectedSites_Count", resourceCulture);
            }
        }
        
        public static string Error_DMR3System_ViewSelectedSites_Format {
            get {
                return ResourceManager.GetString("Error_DMR3System_ViewSelectedSites_Format", resourceCulture);
            }
        }
        
        public static string Error_DuplicateKeyAlias {
            get {
                return ResourceManager.GetString("Error_DuplicateKeyAlias", resourceCulture);
            }
        }
        
        public static string Error_DuplicatePrivacyKeyID {
            get {
                return ResourceManager.GetString("Error_DuplicatePrivacyKeyID", resourceCulture);
            }
        }
        
        public static string Error_DuplicateSymmetricKeyID {
            get {
                return ResourceManager.GetString("Error_DuplicateSymmetricKeyID", resourceCulture);
            }
        }
        
        public static string Error_EmptyRadioAlias {
            get {
                return ResourceManager.GetString("Error_EmptyRadioAlias", resourceCulture);
            }
        }
        
        public static string Error_Exporting_SystemKey {
            get {
                return ResourceManager.GetString("Error_Exporting_SystemKey", resourceCulture);
            }
        }
        
        public static string Error_GWSITE {
            get {
                return ResourceManager.GetString("Error_GWSITE", resourceCulture);
            }
        }
        
        public static string Error_ID_Format {
            get {
                return ResourceManager.GetString("Error_ID_Format", resourceCulture);
            }
        }
    }
}
