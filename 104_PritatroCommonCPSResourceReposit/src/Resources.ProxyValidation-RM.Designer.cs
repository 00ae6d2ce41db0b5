namespace Pritatro.CommonCPS.ResourceRepository {
    public partial class Resources {

        public static string ProxyValidationDevConfigVerLowerThanSupportedVerInFirmware {
            get {
                return ResourceManager.GetString("ProxyValidationDevConfigVerLowerThanSupportedVerInFirmware", resourceCulture);
            }
        }

        public static string ProxyValidationDigitalFWMismatch {
            get {
                return ResourceManager.GetString("ProxyValidationDigitalFWMismatch", resourceCulture);
            }
        }

        public static string ProxyValidationDTPFwMismatch {
            get {
                return ResourceManager.GetString("ProxyValidationDTPFwMismatch", resourceCulture);
            }
        }

        public static string ProxyValidationFailed {
            get {
                return ResourceManager.GetString("ProxyValidationFailed", resourceCulture);
            }
        }

        public static string ProxyValidationFlashSizeMismatch {
            get {
                return ResourceManager.GetString("ProxyValidationFlashSizeMismatch", resourceCulture);
            }
        }

        public static string ProxyValidationModelNumberFailed {
            get {
                return ResourceManager.GetString("ProxyValidationModelNumberFailed", resourceCulture);
            }
        }

        public static string ProxyValidationNewDevConfigVerLowerThanSupportedVerInFirmware {
            get {
                return ResourceManager.GetString("ProxyValidationNewDevConfigVerLowerThanSupportedVerInFirmware", resourceCulture);
            }
        }

        public static string ProxyValidationRegionFailed {
            get {
                return ResourceManager.GetString("ProxyValidationRegionFailed", resourceCulture);
            }
        }

        public static string ProxyValidationRegionFailedDeviceNotRegionalized {
            get {
                return ResourceManager.GetString("ProxyValidationRegionFailedDeviceNotRegionalized", resourceCulture);
            }
        }

        public static string ProxyValidationSerialNumberFailed {
            get {
                return ResourceManager.GetString("ProxyValidationSerialNumberFailed", resourceCulture);
            }
        }

        public static string ProxyWriteDeviceFailed {
            get {
                return ResourceManager.GetString("ProxyWriteDeviceFailed", resourceCulture);
            }
        }

        public static string PsdtAccessFailure {
            get {
                return ResourceManager.GetString("PsdtAccessFailure", resourceCulture);
            }
        }

        public static string PSDTMISSING {
            get {
                return ResourceManager.GetString("PSDTMISSING", resourceCulture);
            }
        }

        public static string PskFailure {
            get {
                return ResourceManager.GetString("PskFailure", resourceCulture);
            }
        }

        public static string PSLTE_AppCentral_priority {
            get {
                return ResourceManager.GetString("PSLTE_AppCentral_priority", resourceCulture);
            }
        }

        public static string PSLTE_AppCentral_quickaction {
            get {
                return ResourceManager.GetString("PSLTE_AppCentral_quickaction", resourceCulture);
            }
        }

        public static string PSLTE_AppCentral_rrc {
            get {
                return ResourceManager.GetString("PSLTE_AppCentral_rrc", resourceCulture);
            }
        }

        public static string PSLTE_AppCentral_uns_location {
            get {
                return ResourceManager.GetString("PSLTE_AppCentral_uns_location", resourceCulture);
            }
        }

        public static string PSLTE_AppCentral_uns_presence {
            get {
                return ResourceManager.GetString("PSLTE_AppCentral_uns_presence", resourceCulture);
            }
        }

        public static string PSLTE_RMSERVER_RM {
            get {
                return ResourceManager.GetString("PSLTE_RMSERVER_RM", resourceCulture);
            }
        }

        public static string PSLTE_sim_unlock {
            get {
                return ResourceManager.GetString("PSLTE_sim_unlock", resourceCulture);
            }
        }

        public static string pt_pt {
            get {
                return ResourceManager.GetString("pt_pt", resourceCulture);
            }
        }

        public static string QRCode_CountryCode {
            get {
                return ResourceManager.GetString("QRCode_CountryCode", resourceCulture);
            }
        }

        public static string QRCode_Generate {
            get {
                return ResourceManager.GetString("QRCode_Generate", resourceCulture);
            }
        }

        public static string QRCode_Info {
            get {
                return ResourceManager.GetString("QRCode_Info", resourceCulture);
            }
        }

        public static string QRCode_Language {
            get {
                return ResourceManager.GetString("QRCode_Language", resourceCulture);
            }
        }

        public static string QRCode_Saved {
            get {
                return ResourceManager.GetString("QRCode_Saved", resourceCulture);
            }
        }

        public static string QRCode_TimeZone {
            get {
                return ResourceManager.GetString("QRCode_TimeZone", resourceCulture);
            }
        }

        public static string QRCode_Wifi {
            get {
                return ResourceManager.GetString("QRCode_Wifi", resourceCulture);
            }
        }

        public static string Query_Update_Radio {
            get {
                return ResourceManager.GetString("Query_Update_Radio", resourceCulture);
            }
        }

        public static string QueryCodeplugAttributeFailure {
            get {
                return ResourceManager.GetString("QueryCodeplugAttributeFailure", resourceCulture);
            }
        }

        public static string QueryDefaultPrefix {
            get {
                return ResourceManager.GetString("QueryDefaultPrefix", resourceCulture);
            }
        }

        public static string QueryIPAndPortFailure {
            get {
                return ResourceManager.GetString("QueryIPAndPortFailure", resourceCulture);
            }
        }

        public static string QueryPasswordPolicyFailure {
            get {
                return ResourceManager.GetString("QueryPasswordPolicyFailure", resourceCulture);
            }
        }

        public static string QueryRadioModelNumberFailure {
            get {
                return ResourceManager.GetString("QueryRadioModelNumberFailure", resourceCulture);
            }
        }

        public static string QueryRadioPhysicalSerialNumberFailure {
            get {
                return ResourceManager.GetString("QueryRadioPhysicalSerialNumberFailure", resourceCulture);
            }
        }

        public static string QueryRadioSerialNumberFailure {
            get {
                return ResourceManager.GetString("QueryRadioSerialNumberFailure", resourceCulture);
            }
        }

        public static string QueryRadioStatusFailure {
            get {
                return ResourceManager.GetString("QueryRadioStatusFailure", resourceCulture);
            }
        }

        public static string QueryRadioStatusInvalidParameter {
            get {
                return ResourceManager.GetString("QueryRadioStatusInvalidParameter", resourceCulture);
            }
        }

        public static string QueryRadioUUIDFailure {
            get {
                return ResourceManager.GetString("QueryRadioUUIDFailure", resourceCulture);
            }
        }

        public static string QueryVersionInfoFailure {
            get {
                return ResourceManager.GetString("QueryVersionInfoFailure", resourceCulture);
            }
        }

        public static string Radio_Already_Applied_This_Configuration {
            get {
                return ResourceManager.GetString("Radio_Already_Applied_This_Configuration", resourceCulture);
            }
        }

        public static string Radio_Already_Applied_This_Template {
            get {
                return ResourceManager.GetString("Radio_Already_Applied_This_Template", resourceCulture);
            }
        }

        public static string Radio_Details_ManyDevicesSelected {
            get {
                return ResourceManager.GetString("Radio_Details_ManyDevicesSelected", resourceCulture);
            }
        }

        public static string Radio_Details_NoDeviceSelected {
            get {
                return ResourceManager.GetString("Radio_Details_NoDeviceSelected", resourceCulture);
            }
        }

        public static string Radio_Details_Title {
            get {
                return ResourceManager.GetString("Radio_Details_Title", resourceCulture);
            }
        }

        public static string RADIO_EXISTS_IN_ANOTHERGROUP {
            get {
                return ResourceManager.GetString("RADIO_EXISTS_IN_ANOTHERGROUP", resourceCulture);
            }
        }

        public static string Radio_Features {
            get {
                return ResourceManager.GetString("Radio_Features", resourceCulture);
            }
        }

        public static string RADIO_HAS_EXISTS {
            get {
                return ResourceManager.GetString("RADIO_HAS_EXISTS", resourceCulture);
            }
        }

        public static string RADIO_IN_INVALID_STATUS {
            get {
                return ResourceManager.GetString("RADIO_IN_INVALID_STATUS", resourceCulture);
            }
        }

        public static string Radio_View {
            get {
                return ResourceManager.GetString("Radio_View", resourceCulture);
            }
        }

        public static string Radio_Wide_Test {
            get {
                return ResourceManager.GetString("Radio_Wide_Test", resourceCulture);
            }
        }

        public static string Radio_With_Job_Running_Can_Not_Be_Restored {
            get {
                return ResourceManager.GetString("Radio_With_Job_Running_Can_Not_Be_Restored", resourceCulture);
            }
        }

        public static string Radio_Write_Protect_Warning {
            get {
                return ResourceManager.GetString("Radio_Write_Protect_Warning", resourceCulture);
            }
        }

        public static string Radio_Write_Protect_Warning1 {
            get {
                return ResourceManager.GetString("Radio_Write_Protect_Warning1", resourceCulture);
            }
        }

        public static string RadioAvailableAndNotUsed {
            get {
                return ResourceManager.GetString("RadioAvailableAndNotUsed", resourceCulture);
            }
        }

        public static string RadioAvailableAndUsed {
            get {
                return ResourceManager.GetString("RadioAvailableAndUsed", resourceCulture);
            }
        }

        public static string RadioCannotHaveThisFeature {
            get {
                return ResourceManager.GetString("RadioCannotHaveThisFeature", resourceCulture);
            }
        }

        public static string RadioCvt_NotSupportedCFSFieldValue {
            get {
                return ResourceManager.GetString("RadioCvt_NotSupportedCFSFieldValue", resourceCulture);
            }
        }

        public static string RadioDetails_JobHistory {
            get {
                return ResourceManager.GetString("RadioDetails_JobHistory", resourceCulture);
            }
        }

        public static string RadioDetails_LastProgrammedDate {
            get {
                return ResourceManager.GetString("RadioDetails_LastProgrammedDate", resourceCulture);
            }
        }

        public static string RadioDetails_PhysicalSerialNumber {
            get {
                return ResourceManager.GetString("RadioDetails_PhysicalSerialNumber", resourceCulture);
            }
        }

        public static string RadioDetails_RadioName {
            get {
                return ResourceManager.GetString("RadioDetails_RadioName", resourceCulture);
            }
        }

        public static string RadioDetails_Restore {
            get {
                return ResourceManager.GetString("RadioDetails_Restore", resourceCulture);
            }
        }

        public static string RadioDetails_SerialNumber {
            get {
                return ResourceManager.GetString("RadioDetails_SerialNumber", resourceCulture);
            }
        }

        public static string RadioDetails_Title {
            get {
                return ResourceManager.GetString("RadioDetails_Title", resourceCulture);
            }
        }

        public static string RadioFreeAndConfigurationNotUsed {
            get {
                return ResourceManager.GetString("RadioFreeAndConfigurationNotUsed", resourceCulture);
            }
        }

        public static string RadioFreeAndConfigurationUsed {
            get {
                return ResourceManager.GetString("RadioFreeAndConfigurationUsed", resourceCulture);
            }
        }

        public static string RadioID_CAI_IP_Dep_Error {
            get {
                return ResourceManager.GetString("RadioID_CAI_IP_Dep_Error", resourceCulture);
            }
        }

        public static string RadioID_Cannot_Emtpy {
            get {
                return ResourceManager.GetString("RadioID_Cannot_Emtpy", resourceCulture);
            }
        }

        public static string RadioID_FormatError {
            get {
                return ResourceManager.GetString("RadioID_FormatError", resourceCulture);
            }
        }

        public static string RadioID_RangeError {
            get {
                return ResourceManager.GetString("RadioID_RangeError", resourceCulture);
            }
        }

        public static string RadioIP_Cannot_Emtpy {
            get {
                return ResourceManager.GetString("RadioIP_Cannot_Emtpy", resourceCulture);
            }
        }

        public static string RadioIP_Label {
            get {
                return ResourceManager.GetString("RadioIP_Label", resourceCulture);
            }
        }

        public static string RadioMigration {
            get {
                return ResourceManager.GetString("RadioMigration", resourceCulture);
            }
        }

        public static string RadioNotAvailableAndUsed {
            get {
                return ResourceManager.GetString("RadioNotAvailableAndUsed", resourceCulture);
            }
        }

        public static string RadioNotPurchasedAndConfigurationNotUsed {
            get {
                return ResourceManager.GetString("RadioNotPurchasedAndConfigurationNotUsed", resourceCulture);
            }
        }

        public static string RadioPermanentlyEnabled {
            get {
                return ResourceManager.GetString("RadioPermanentlyEnabled", resourceCulture);
            }
        }

        public static string RadioPort_Cannot_Empty {
            get {
                return ResourceManager.GetString("RadioPort_Cannot_Empty", resourceCulture);
            }
        }

        public static string RadioPort_RangeError {
            get {
                return ResourceManager.GetString("RadioPort_RangeError", resourceCulture);
            }
        }

        public static string RadioPrimaryMDCID {
            get {
                return ResourceManager.GetString("RadioPrimaryMDCID", resourceCulture);
            }
        }

        public static string RadioPurchasedAndConfigurationNotUsed {
            get {
                return ResourceManager.GetString("RadioPurchasedAndConfigurationNotUsed", resourceCulture);
            }
        }

        public static string RadioPurchasedAndConfigurationNotUsedButInvalid {
            get {
                return ResourceManager.GetString("RadioPurchasedAndConfigurationNotUsedButInvalid", resourceCulture);
            }
        }

        public static string RadioPurchasedAndConfigurationUsed {
            get {
                return ResourceManager.GetString("RadioPurchasedAndConfigurationUsed", resourceCulture);
            }
        }

        public static string RadioResetFailure {
            get {
                return ResourceManager.GetString("RadioResetFailure", resourceCulture);
            }
        }

        public static string RadioSpecificFieldsShallModifyOnRMC {
            get {
                return ResourceManager.GetString("RadioSpecificFieldsShallModifyOnRMC", resourceCulture);
            }
        }

        public static string RAMDLOADERMISSING {
            get {
                return ResourceManager.GetString("RAMDLOADERMISSING", resourceCulture);
            }
        }

        public static string RamDownloaderExecutionFailure {
            get {
                return ResourceManager.GetString("RamDownloaderExecutionFailure", resourceCulture);
            }
        }

        public static string RamDownloaderWriteFailure {
            get {
                return ResourceManager.GetString("RamDownloaderWriteFailure", resourceCulture);
            }
        }

        public static string Range_entered_overlaps {
            get {
                return ResourceManager.GetString("Range_entered_overlaps", resourceCulture);
            }
        }

        public static string Ranges_are_invalid {
            get {
                return ResourceManager.GetString("Ranges_are_invalid", resourceCulture);
            }
        }

        public static string RAS_Key_Prefix {
            get {
                return ResourceManager.GetString("RAS_Key_Prefix", resourceCulture);
            }
        }

        public static string RCC_Language_changes_will_go_into {
            get {
                return ResourceManager.GetString("RCC_Language_changes_will_go_into", resourceCulture);
            }
        }

        public static string Read_Device_Keys {
            get {
                return ResourceManager.GetString("Read_Device_Keys", resourceCulture);
            }
        }

        public static string Read_iButton_Keys {
            get {
                return ResourceManager.GetString("Read_iButton_Keys", resourceCulture);
            }
        }

        public static string ReadCertificateSupportedIDFailure {
            get {
                return ResourceManager.GetString("ReadCertificateSupportedIDFailure", resourceCulture);
            }
        }

        public static string ReadCMFESNFailure {
            get {
                return ResourceManager.GetString("ReadCMFESNFailure", resourceCulture);
            }
        }

        public static string ReadCMFESNNotSupported {
            get {
                return ResourceManager.GetString("ReadCMFESNNotSupported", resourceCulture);
            }
        }

        public static string ReadIPAndPortFailure {
            get {
                return ResourceManager.GetString("ReadIPAndPortFailure", resourceCulture);
            }
        }

        public static string ReadIshIdSetFailure {
            get {
                return ResourceManager.GetString("ReadIshIdSetFailure", resourceCulture);
            }
        }

        public static string ReadIshItemFailure {
            get {
                return ResourceManager.GetString("ReadIshItemFailure", resourceCulture);
            }
        }

        public static string ReadIshTypeSetFailure {
            get {
                return ResourceManager.GetString("ReadIshTypeSetFailure", resourceCulture);
            }
        }

        public static string ReadLanguagePackInfoFailure {
            get {
                return ResourceManager.GetString("ReadLanguagePackInfoFailure", resourceCulture);
            }
        }

        public static string ReadMemory64KFailure {
            get {
                return ResourceManager.GetString("ReadMemory64KFailure", resourceCulture);
            }
        }

        public static string ReadMemoryBlocksFailure {
            get {
                return ResourceManager.GetString("ReadMemoryBlocksFailure", resourceCulture);
            }
        }

        public static string ReadMemoryFailure {
            get {
                return ResourceManager.GetString("ReadMemoryFailure", resourceCulture);
            }
        }

        public static string ReadMemoryFailureCommunicationPipeError {
            get {
                return ResourceManager.GetString("ReadMemoryFailureCommunicationPipeError", resourceCulture);
            }
        }

        public static string ReadRadio_Password {
            get {
                return ResourceManager.GetString("ReadRadio_Password", resourceCulture);
            }
        }

        public static string ReadRadioKeyFailure {
            get {
                return ResourceManager.GetString("ReadRadioKeyFailure", resourceCulture);
            }
        }

        public static string ReadTTSLanguagePackInfoFailure {
            get {
                return ResourceManager.GetString("ReadTTSLanguagePackInfoFailure", resourceCulture);
            }
        }

        public static string ReadUnkillChallengeValueFailure {
            get {
                return ResourceManager.GetString("ReadUnkillChallengeValueFailure", resourceCulture);
            }
        }

        public static string ReadWritePasswordInvalid {
            get {
                return ResourceManager.GetString("ReadWritePasswordInvalid", resourceCulture);
            }
        }

        public static string RecSetNotFound {
            get {
                return ResourceManager.GetString("RecSetNotFound", resourceCulture);
            }
        }

        public static string RedundancyGroupId_RangeError {
            get {
                return ResourceManager.GetString("RedundancyGroupId_RangeError", resourceCulture);
            }
        }

        public static string REDWALL_IntegrityMonitoring {
            get {
                return ResourceManager.GetString("REDWALL_IntegrityMonitoring", resourceCulture);
            }
        }

        public static string Referenced_By_More_Radio {
            get {
                return ResourceManager.GetString("Referenced_By_More_Radio", resourceCulture);
            }
        }

        public static string Referenced_By_No_Radios {
            get {
                return ResourceManager.GetString("Referenced_By_No_Radios", resourceCulture);
            }
        }

        public static string Referenced_By_One_radio {
            get {
                return ResourceManager.GetString("Referenced_By_One_radio", resourceCulture);
            }
        }

        public static string ReferencedDeviceFirmwareVersionIsNullOrEmpty {
            get {
                return ResourceManager.GetString("ReferencedDeviceFirmwareVersionIsNullOrEmpty", resourceCulture);
            }
        }

        public static string References {
            get {
                return ResourceManager.GetString("References", resourceCulture);
            }
        }

        public static string Region_AS {
            get {
                return ResourceManager.GetString("Region_AS", resourceCulture);
            }
        }

        public static string Region_EMEA {
            get {
                return ResourceManager.GetString("Region_EMEA", resourceCulture);
            }
        }

        public static string Region_LA {
            get {
                return ResourceManager.GetString("Region_LA", resourceCulture);
            }
        }

        public static string Region_NA {
            get {
                return ResourceManager.GetString("Region_NA", resourceCulture);
            }
        }

        public static string RemoteConnectFailure {
            get {
                return ResourceManager.GetString("RemoteConnectFailure", resourceCulture);
            }
        }

        public static string RemoteDeviceDiscoveryFailure {
            get {
                return ResourceManager.GetString("RemoteDeviceDiscoveryFailure", resourceCulture);
            }
        }

        public static string RemoteDisconnectFailure {
            get {
                return ResourceManager.GetString("RemoteDisconnectFailure", resourceCulture);
            }
        }

        public static string RemoteDuplicateSetupFailure {
            get {
                return ResourceManager.GetString("RemoteDuplicateSetupFailure", resourceCulture);
            }
        }

        public static string Remove_All {
            get {
                return ResourceManager.GetString("Remove_All", resourceCulture);
            }
        }

        public static string Remove_ID {
            get {
                return ResourceManager.GetString("Remove_ID", resourceCulture);
            }
        }

        public static string Remove_Tooltip {
            get {
                return ResourceManager.GetString("Remove_Tooltip", resourceCulture);
            }
        }

        public static string RemoveArchivePassword {
            get {
                return ResourceManager.GetString("RemoveArchivePassword", resourceCulture);
            }
        }

        public static string Removed_All_Range_successfully {
            get {
                return ResourceManager.GetString("Removed_All_Range_successfully", resourceCulture);
            }
        }

        public static string Removed_Range_successfully {
            get {
                return ResourceManager.GetString("Removed_Range_successfully", resourceCulture);
            }
        }
        
        public static string RemovePassword {
            get {
                return ResourceManager.GetString("RemovePassword", resourceCulture);
            }
        }

        public static string Rename_Group_Failed {
            get {
                return ResourceManager.GetString("Rename_Group_Failed", resourceCulture);
            }
        }

        public static string RenameCodeplgDlg_Directions {
            get {
                return ResourceManager.GetString("RenameCodeplgDlg_Directions", resourceCulture);
            }
        }

        public static string RenameCodeplgDlg_NameLbl {
            get {
                return ResourceManager.GetString("RenameCodeplgDlg_NameLbl", resourceCulture);
            }
        }

        public static string RenameTemplateConfDialogText {
            get {
                return ResourceManager.GetString("RenameTemplateConfDialogText", resourceCulture);
            }
        }

        public static string RenameTemplateConfDialogTitle {
            get {
                return ResourceManager.GetString("RenameTemplateConfDialogTitle", resourceCulture);
            }
        }

        public static string ResetFpgaFailure {
            get {
                return ResourceManager.GetString("ResetFpgaFailure", resourceCulture);
            }
        }

        public static string ResetLinkType_Master {
            get {
                return ResourceManager.GetString("ResetLinkType_Master", resourceCulture);
            }
        }

        public static string ResetLinkType_None {
            get {
                return ResourceManager.GetString("ResetLinkType_None", resourceCulture);
            }
        }

        public static string ResetLinkType_Peer {
            get {
                return ResourceManager.GetString("ResetLinkType_Peer", resourceCulture);
            }
        }

        public static string ResetRadioFailure {
            get {
                return ResourceManager.GetString("ResetRadioFailure", resourceCulture);
            }
        }

        public static string RestApiConfigPackageStreamEmpty {
            get {
                return ResourceManager.GetString("RestApiConfigPackageStreamEmpty", resourceCulture);
            }
        }

        public static string RestApiConfigPackageUrlEmpty {
            get {
                return ResourceManager.GetString("RestApiConfigPackageUrlEmpty", resourceCulture);
            }
        }

        public static string RestApiDeviceInventoryFailure {
            get {
                return ResourceManager.GetString("RestApiDeviceInventoryFailure", resourceCulture);
            }
        }

        public static string RestApiDeviceUnregionalized {
            get {
                return ResourceManager.GetString("RestApiDeviceUnregionalized", resourceCulture);
            }
        }

        public static string RestApiFileContentEmpty {
            get {
                return ResourceManager.GetString("RestApiFileContentEmpty", resourceCulture);
            }
        }

        public static string RestApiFilePathEmpty {
            get {
                return ResourceManager.GetString("RestApiFilePathEmpty", resourceCulture);
            }
        }

        public static string RestApiFileTransferFailure {
            get {
                return ResourceManager.GetString("RestApiFileTransferFailure", resourceCulture);
            }
        }

        public static string RestApiFileTransferNotFound {
            get {
                return ResourceManager.GetString("RestApiFileTransferNotFound", resourceCulture);
            }
        }

        public static string RestApiFileTransferServiceNotAvailable {
            get {
                return ResourceManager.GetString("RestApiFileTransferServiceNotAvailable", resourceCulture);
            }
        }

        public static string RestApiFileUrlEmpty {
            get {
                return ResourceManager.GetString("RestApiFileUrlEmpty", resourceCulture);
            }
        }

        public static string RestApiJobDescriptorConflict {
            get {
                return ResourceManager.GetString("RestApiJobDescriptorConflict", resourceCulture);
            }
        }

        public static string RestApiJobDescriptorEmpty {
            get {
                return ResourceManager.GetString("RestApiJobDescriptorEmpty", resourceCulture);
            }
        }

        public static string RestApiJobDescriptorFailure {
            get {
                return ResourceManager.GetString("RestApiJobDescriptorFailure", resourceCulture);
            }
        }

        public static string RestApiJobDescriptorNotAcceptable {
            get {
                return ResourceManager.GetString("RestApiJobDescriptorNotAcceptable", resourceCulture);
            }
        }

        public static string RestApiJobDescriptorNotAcceptableDescriptorError {
            get {
                return ResourceManager.GetString("RestApiJobDescriptorNotAcceptableDescriptorError", resourceCulture);
            }
        }

        public static string RestApiJobDescriptorNotAcceptableNone {
            get {
                return ResourceManager.GetString("RestApiJobDescriptorNotAcceptableNone", resourceCulture);
            }
        }

        public static string RestApiJobDescriptorNotAcceptableRadioInhibited {
            get {
                return ResourceManager.GetString("RestApiJobDescriptorNotAcceptableRadioInhibited", resourceCulture);
            }
        }

        public static string RestApiJobDescriptorNotJson {
            get {
                return ResourceManager.GetString("RestApiJobDescriptorNotJson", resourceCulture);
            }
        }

        public static string RestApiReplyBadRequest {
            get {
                return ResourceManager.GetString("RestApiReplyBadRequest", resourceCulture);
            }
        }

        public static string RestApiReplyInternalServerError {
            get {
                return ResourceManager.GetString("RestApiReplyInternalServerError", resourceCulture);
            }
        }

        public static string RestApiReplyUnexpectedStatus {
            get {
                return ResourceManager.GetString("RestApiReplyUnexpectedStatus", resourceCulture);
            }
        }

        public static string Restore_Feature_Fail_OnFlashCodeChange {
            get {
                return ResourceManager.GetString("Restore_Feature_Fail_OnFlashCodeChange", resourceCulture);
            }
        }

        public static string Restore_HistoryJobShallHasPbaObject {
            get {
                return ResourceManager.GetString("Restore_HistoryJobShallHasPbaObject", resourceCulture);
            }
        }

        public static string Restore_License_SelectedRadioNoRead {
            get {
                return ResourceManager.GetString("Restore_License_SelectedRadioNoRead", resourceCulture);
            }
        }

        public static string Restore_ModelNumberShallBeTheSame {
            get {
                return ResourceManager.GetString("Restore_ModelNumberShallBeTheSame", resourceCulture);
            }
        }

        public static string RestoreDevice {
            get {
                return ResourceManager.GetString("RestoreDevice", resourceCulture);
            }
        }

        public static string RestoreJob_CrntCPHasNoXPBA {
            get {
                return ResourceManager.GetString("RestoreJob_CrntCPHasNoXPBA", resourceCulture);
            }
        }

        public static string RestoreJob_GenericError {
            get {
                return ResourceManager.GetString("RestoreJob_GenericError", resourceCulture);
            }
        }

        public static string RestoreJob_NoLpPackage {
            get {
                return ResourceManager.GetString("RestoreJob_NoLpPackage", resourceCulture);
            }
        }

        public static string RETRIEVEUPDATEINFOFAILED {
            get {
                return ResourceManager.GetString("RETRIEVEUPDATEINFOFAILED", resourceCulture);
            }
        }

        public static string ReturnCodeInfoManagerImpl_addReturnCode_1 {
            get {
                return ResourceManager.GetString("ReturnCodeInfoManagerImpl_addReturnCode_1", resourceCulture);
            }
        }

        public static string ReturnCodeInfoManagerImpl_getReturnCode_1 {
            get {
                return ResourceManager.GetString("ReturnCodeInfoManagerImpl_getReturnCode_1", resourceCulture);
            }
        }

        public static string ReturnCodeInfoManagerImpl_modifyReturnCode_1 {
            get {
                return ResourceManager.GetString("ReturnCodeInfoManagerImpl_modifyReturnCode_1", resourceCulture);
            }
        }

        public static string ReturnCodeInfoManagerImpl_removeReturnCode_1 {
            get {
                return ResourceManager.GetString("ReturnCodeInfoManagerImpl_removeReturnCode_1", resourceCulture);
            }
        }

        public static string Revert_Original_Value {
            get {
                return ResourceManager.GetString("Revert_Original_Value", resourceCulture);
            }
        }

        public static string RF_Preamp {
            get {
                return ResourceManager.GetString("RF_Preamp", resourceCulture);
            }
        }

        public static string RFSMISSING {
            get {
                return ResourceManager.GetString("RFSMISSING", resourceCulture);
            }
        }

        public static string Right_Square_Brackets {
            get {
                return ResourceManager.GetString("Right_Square_Brackets", resourceCulture);
            }
        }

        public static string RM_Deferment_Number {
            get {
                return ResourceManager.GetString("RM_Deferment_Number", resourceCulture);
            }
        }

        public static string RM_Deferment_Number_Enable {
            get {
                return ResourceManager.GetString("RM_Deferment_Number_Enable", resourceCulture);
            }
        }

        public static string RM_Deferment_Number_Hint {
            get {
                return ResourceManager.GetString("RM_Deferment_Number_Hint", resourceCulture);
            }
        }

        public static string RM_Delete_ApplicationPackage {
            get {
                return ResourceManager.GetString("RM_Delete_ApplicationPackage", resourceCulture);
            }
        }

        public static string RM_Delete_CACertificates {
            get {
                return ResourceManager.GetString("RM_Delete_CACertificates", resourceCulture);
            }
        }

        public static string RM_Delete_CertificatePackage {
            get {
                return ResourceManager.GetString("RM_Delete_CertificatePackage", resourceCulture);
            }
        }

        public static string RM_Delete_FirmwarePackage {
            get {
                return ResourceManager.GetString("RM_Delete_FirmwarePackage", resourceCulture);
            }
        }

        public static string RM_Delete_HomeSetPackage {
            get {
                return ResourceManager.GetString("RM_Delete_HomeSetPackage", resourceCulture);
            }
        }

        public static string RM_Delete_LanguagePackage {
            get {
                return ResourceManager.GetString("RM_Delete_LanguagePackage", resourceCulture);
            }
        }

        public static string RM_Delete_ProvisioningPackage {
            get {
                return ResourceManager.GetString("RM_Delete_ProvisioningPackage", resourceCulture);
            }
        }

        public static string RM_Delete_TextToSpeech {
            get {
                return ResourceManager.GetString("RM_Delete_TextToSpeech", resourceCulture);
            }
        }

        public static string RM_Delete_VoiceAnnouncement {
            get {
                return ResourceManager.GetString("RM_Delete_VoiceAnnouncement", resourceCulture);
            }
        }

        public static string RM_DP_WiFiConnectionErrorMessage {
            get {
                return ResourceManager.GetString("RM_DP_WiFiConnectionErrorMessage", resourceCulture);
            }
        }

        public static string RM_DP_WiFiConnectionErrorTitle {
            get {
                return ResourceManager.GetString("RM_DP_WiFiConnectionErrorTitle", resourceCulture);
            }
        }

        public static string RM_FieldName {
            get {
                return ResourceManager.GetString("RM_FieldName", resourceCulture);
            }
        }

        public static string RM_Help_Title {
            get {
                return ResourceManager.GetString("RM_Help_Title", resourceCulture);
            }
        }

        public static string RM_Import_CallList_From_Console {
            get {
                return ResourceManager.GetString("RM_Import_CallList_From_Console", resourceCulture);
            }
        }

        public static string RM_Invalid_Deferment_Number {
            get {
                return ResourceManager.GetString("RM_Invalid_Deferment_Number", resourceCulture);
            }
        }
    }
}
