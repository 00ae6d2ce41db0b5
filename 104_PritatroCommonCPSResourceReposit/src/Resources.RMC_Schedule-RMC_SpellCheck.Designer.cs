namespace Pritatro.CommonCPS.ResourceRepository {
    
    public partial class Resources {
        
        public static string RMC_Schedule_Read_For_Provisioned_Radio_Failed {
            get {
                return ResourceManager.GetString("RMC_Schedule_Read_For_Provisioned_Radio_Failed", resourceCulture);
            }
        }
        
        public static string RMC_ScheduleIntervalRule {
            get {
                return ResourceManager.GetString("RMC_ScheduleIntervalRule", resourceCulture);
            }
        }
        
        public static string RMC_ScheduleJob_ApplyToRadio {
            get {
                return ResourceManager.GetString("RMC_ScheduleJob_ApplyToRadio", resourceCulture);
            }
        }
        
        public static string RMC_ScheduleJob_AppOptionMismatch_25KHZ {
            get {
                return ResourceManager.GetString("RMC_ScheduleJob_AppOptionMismatch_25KHZ", resourceCulture);
            }
        }
        
        public static string RMC_ScheduleJob_AppOptionMismatch_NonKoreaAnalogChan {
            get {
                return ResourceManager.GetString("RMC_ScheduleJob_AppOptionMismatch_NonKoreaAnalogChan", resourceCulture);
            }
        }
        
        public static string RMC_ScheduleJob_AppOptionMismatch_NonSpainFreq {
            get {
                return ResourceManager.GetString("RMC_ScheduleJob_AppOptionMismatch_NonSpainFreq", resourceCulture);
            }
        }
        
        public static string RMC_ScheduleJob_AppOptionMismatch_NPSPAC {
            get {
                return ResourceManager.GetString("RMC_ScheduleJob_AppOptionMismatch_NPSPAC", resourceCulture);
            }
        }
        
        public static string RMC_ScheduleJob_AppOptionMismatch_RRP {
            get {
                return ResourceManager.GetString("RMC_ScheduleJob_AppOptionMismatch_RRP", resourceCulture);
            }
        }
        
        public static string RMC_ScheduleJob_AppOptionMismatch_SpainFreq {
            get {
                return ResourceManager.GetString("RMC_ScheduleJob_AppOptionMismatch_SpainFreq", resourceCulture);
            }
        }
        
        public static string RMC_ScheduleJob_ConnectionMethod {
            get {
                return ResourceManager.GetString("RMC_ScheduleJob_ConnectionMethod", resourceCulture);
            }
        }
        
        public static string RMC_ScheduleJob_DeviceLinkedFwFileNotExsitOnServer {
            get {
                return ResourceManager.GetString("RMC_ScheduleJob_DeviceLinkedFwFileNotExsitOnServer", resourceCulture);
            }
        }
        
        public static string RMC_ScheduleJob_DeviceLinkedFwPackNotExsitOnServer {
            get {
                return ResourceManager.GetString("RMC_ScheduleJob_DeviceLinkedFwPackNotExsitOnServer", resourceCulture);
            }
        }
        
        public static string RMC_ScheduleJob_DeviceLinkedLpFileNotExsitOnServer {
            get {
                return ResourceManager.GetString("RMC_ScheduleJob_DeviceLinkedLpFileNotExsitOnServer", resourceCulture);
            }
        }
        
        public static string RMC_ScheduleJob_DeviceLinkedLpPackNotExsitOnServer {
            get {
                return ResourceManager.GetString("RMC_ScheduleJob_DeviceLinkedLpPackNotExsitOnServer", resourceCulture);
            }
        }
        
        public static string RMC_ScheduleJob_DeviceLinkedVaFileNotExsitOnServer {
            get {
                return ResourceManager.GetString("RMC_ScheduleJob_DeviceLinkedVaFileNotExsitOnServer", resourceCulture);
            }
        }
        
        public static string RMC_ScheduleJob_DeviceNotExist {
            get {
                return ResourceManager.GetString("RMC_ScheduleJob_DeviceNotExist", resourceCulture);
            }
        }
        
        public static string RMC_ScheduleJob_DisableAll {
            get {
                return ResourceManager.GetString("RMC_ScheduleJob_DisableAll", resourceCulture);
            }
        }
        
        public static string RMC_ScheduleJob_EnableAll {
            get {
                return ResourceManager.GetString("RMC_ScheduleJob_EnableAll", resourceCulture);
            }
        }
        
        public static string RMC_ScheduleJob_EndBefore {
            get {
                return ResourceManager.GetString("RMC_ScheduleJob_EndBefore", resourceCulture);
            }
        }
        
        public static string RMC_ScheduleJob_Error {
            get {
                return ResourceManager.GetString("RMC_ScheduleJob_Error", resourceCulture);
            }
        }
        
        public static string RMC_ScheduleJob_FactoryReset_Warning {
            get {
                return ResourceManager.GetString("RMC_ScheduleJob_FactoryReset_Warning", resourceCulture);
            }
        }
        
        public static string RMC_ScheduleJob_GenerateConfiguration {
            get {
                return ResourceManager.GetString("RMC_ScheduleJob_GenerateConfiguration", resourceCulture);
            }
        }
        
        public static string RMC_ScheduleJob_IsDMR3Job {
            get {
                return ResourceManager.GetString("RMC_ScheduleJob_IsDMR3Job", resourceCulture);
            }
        }
        
        public static string RMC_ScheduleJob_JobType {
            get {
                return ResourceManager.GetString("RMC_ScheduleJob_JobType", resourceCulture);
            }
        }
        
        public static string RMC_ScheduleJob_LimitOTAPforAstroFwLp {
            get {
                return ResourceManager.GetString("RMC_ScheduleJob_LimitOTAPforAstroFwLp", resourceCulture);
            }
        }
        
        public static string RMC_ScheduleJob_LimitOTAPforAstroLicense {
            get {
                return ResourceManager.GetString("RMC_ScheduleJob_LimitOTAPforAstroLicense", resourceCulture);
            }
        }
        
        public static string RMC_ScheduleJob_LimitOTAPforAstroLPnoFW {
            get {
                return ResourceManager.GetString("RMC_ScheduleJob_LimitOTAPforAstroLPnoFW", resourceCulture);
            }
        }
        
        public static string RMC_ScheduleJob_LimitOTAPForFileTransfer {
            get {
                return ResourceManager.GetString("RMC_ScheduleJob_LimitOTAPForFileTransfer", resourceCulture);
            }
        }
        
        public static string RMC_ScheduleJob_LimitOTAPforPCRLicense {
            get {
                return ResourceManager.GetString("RMC_ScheduleJob_LimitOTAPforPCRLicense", resourceCulture);
            }
        }
        
        public static string RMC_ScheduleJob_NotSupportedOptionsForOTAPforAstroFwLp {
            get {
                return ResourceManager.GetString("RMC_ScheduleJob_NotSupportedOptionsForOTAPforAstroFwLp", resourceCulture);
            }
        }
        
        public static string RMC_ScheduleJob_OnlyAllowRRPAndUSBForMatrixRepeaterFWUpgrade {
            get {
                return ResourceManager.GetString("RMC_ScheduleJob_OnlyAllowRRPAndUSBForMatrixRepeaterFWUpgrade", resourceCulture);
            }
        }
        
        public static string RMC_ScheduleJob_PossibleSoftwareUpgrade_Warning {
            get {
                return ResourceManager.GetString("RMC_ScheduleJob_PossibleSoftwareUpgrade_Warning", resourceCulture);
            }
        }
        
        public static string RMC_ScheduleJob_RepeaterIPProgram {
            get {
                return ResourceManager.GetString("RMC_ScheduleJob_RepeaterIPProgram", resourceCulture);
            }
        }
        
        public static string RMC_ScheduleJob_RetrieveLogFiles {
            get {
                return ResourceManager.GetString("RMC_ScheduleJob_RetrieveLogFiles", resourceCulture);
            }
        }
        
        public static string RMC_ScheduleJob_StartAfter {
            get {
                return ResourceManager.GetString("RMC_ScheduleJob_StartAfter", resourceCulture);
            }
        }
        
        public static string RMC_ScheduleJob_SuppressARSAfterSwitchover {
            get {
                return ResourceManager.GetString("RMC_ScheduleJob_SuppressARSAfterSwitchover", resourceCulture);
            }
        }
        
        public static string RMC_ScheduleJob_SystemCertificates {
            get {
                return ResourceManager.GetString("RMC_ScheduleJob_SystemCertificates", resourceCulture);
            }
        }
        
        public static string RMC_ScheduleJob_UninstallAll {
            get {
                return ResourceManager.GetString("RMC_ScheduleJob_UninstallAll", resourceCulture);
            }
        }
        
        public static string RMC_ScheduleJob_UnprovisionedDevices_Warning {
            get {
                return ResourceManager.GetString("RMC_ScheduleJob_UnprovisionedDevices_Warning", resourceCulture);
            }
        }
        
        public static string RMC_ScheduleJob_UnsupportedModelForRRP {
            get {
                return ResourceManager.GetString("RMC_ScheduleJob_UnsupportedModelForRRP", resourceCulture);
            }
        }
        
        public static string RMC_ScheduleJob_UserCertificates {
            get {
                return ResourceManager.GetString("RMC_ScheduleJob_UserCertificates", resourceCulture);
            }
        }
        
        public static string RMC_ScheduleJob_WriteProtected {
            get {
                return ResourceManager.GetString("RMC_ScheduleJob_WriteProtected", resourceCulture);
            }
        }
        
        public static string RMC_SearchInputTip {
            get {
                return ResourceManager.GetString("RMC_SearchInputTip", resourceCulture);
            }
        }
        
        public static string RMC_Select_Agency {
            get {
                return ResourceManager.GetString("RMC_Select_Agency", resourceCulture);
            }
        }
        
        public static string RMC_Select_Agency_Label {
            get {
                return ResourceManager.GetString("RMC_Select_Agency_Label", resourceCulture);
            }
        }
        
        public static string RMC_Select_Radio_To_Convert {
            get {
                return ResourceManager.GetString("RMC_Select_Radio_To_Convert", resourceCulture);
            }
        }
        
        public static string RMC_Select_Template_To_Convert {
            get {
                return ResourceManager.GetString("RMC_Select_Template_To_Convert", resourceCulture);
            }
        }
        
        public static string RMC_SelectASKView_RedordingSite {
            get {
                return ResourceManager.GetString("RMC_SelectASKView_RedordingSite", resourceCulture);
            }
        }
        
        public static string RMC_SelectASKView_ASKKey {
            get {
                return ResourceManager.GetString("RMC_SelectASKView_ASKKey", resourceCulture);
            }
        }
        
        public static string RMC_SelectConfig_Band_MismatchedWithRadio {
            get {
                return ResourceManager.GetString("RMC_SelectConfig_Band_MismatchedWithRadio", resourceCulture);
            }
        }
        
        public static string RMC_SelectConfig_Multi_Mobile_Band {
            get {
                return ResourceManager.GetString("RMC_SelectConfig_Multi_Mobile_Band", resourceCulture);
            }
        }
        
        public static string RMC_SelectConfig_Multi_Mobile_ModelGroup {
            get {
                return ResourceManager.GetString("RMC_SelectConfig_Multi_Mobile_ModelGroup", resourceCulture);
            }
        }
        
        public static string RMC_SelectConfig_Multi_Mobile_PowerLevel {
            get {
                return ResourceManager.GetString("RMC_SelectConfig_Multi_Mobile_PowerLevel", resourceCulture);
            }
        }
        
        public static string RMC_SelectConfig_Multi_Portable {
            get {
                return ResourceManager.GetString("RMC_SelectConfig_Multi_Portable", resourceCulture);
            }
        }
        
        public static string RMC_SelectConfig_Multi_ProductLine {
            get {
                return ResourceManager.GetString("RMC_SelectConfig_Multi_ProductLine", resourceCulture);
            }
        }
        
        public static string RMC_SelectConfig_PCI_Compatibility_Error_APX6000_P25_Radio {
            get {
                return ResourceManager.GetString("RMC_SelectConfig_PCI_Compatibility_Error_APX6000_P25_Radio", resourceCulture);
            }
        }
        
        public static string RMC_SelectConfig_PCI_Compatibility_Error_Disable_Encryption {
            get {
                return ResourceManager.GetString("RMC_SelectConfig_PCI_Compatibility_Error_Disable_Encryption", resourceCulture);
            }
        }
        
        public static string RMC_SelectConfig_PCI_Compatibility_Error_Extended_UHF_R1_Capable {
            get {
                return ResourceManager.GetString("RMC_SelectConfig_PCI_Compatibility_Error_Extended_UHF_R1_Capable", resourceCulture);
            }
        }
        
        public static string RMC_SelectConfig_PCI_Compatibility_Error_ID_Mari_Time_Radio_Software {
            get {
                return ResourceManager.GetString("RMC_SelectConfig_PCI_Compatibility_Error_ID_Mari_Time_Radio_Software", resourceCulture);
            }
        }
        
        public static string RMC_SelectConfig_PCI_Compatibility_Error_SoldierMAC_FCC_And_RTTE {
            get {
                return ResourceManager.GetString("RMC_SelectConfig_PCI_Compatibility_Error_SoldierMAC_FCC_And_RTTE", resourceCulture);
            }
        }
        
        public static string RMC_SelectConfig_PCI_Compatibility_Error_Ultra_Low_Power_Capable {
            get {
                return ResourceManager.GetString("RMC_SelectConfig_PCI_Compatibility_Error_Ultra_Low_Power_Capable", resourceCulture);
            }
        }
        
        public static string RMC_SelectConfig_PCI_Compatibility_Error_WWP_2_Knobs_Capable {
            get {
                return ResourceManager.GetString("RMC_SelectConfig_PCI_Compatibility_Error_WWP_2_Knobs_Capable", resourceCulture);
            }
        }
        
        public static string RMC_SelectConfig_Unable_to_Apply_due_to_ASK_incompatibility {
            get {
                return ResourceManager.GetString("RMC_SelectConfig_Unable_to_Apply_due_to_ASK_incompatibility", resourceCulture);
            }
        }
        
        public static string RMC_SelectConfig_Unable_to_Apply_due_to_G857_incompatibility {
            get {
                return ResourceManager.GetString("RMC_SelectConfig_Unable_to_Apply_due_to_G857_incompatibility", resourceCulture);
            }
        }
        
        public static string RMC_SelectConfig_Unable_to_Apply_from_a_model_3_5 {
            get {
                return ResourceManager.GetString("RMC_SelectConfig_Unable_to_Apply_from_a_model_3_5", resourceCulture);
            }
        }
        
        public static string RMC_SelectConfig_Unable_to_Apply_from_a_Motorcycle_radio {
            get {
                return ResourceManager.GetString("RMC_SelectConfig_Unable_to_Apply_from_a_Motorcycle_radio", resourceCulture);
            }
        }
        
        public static string RMC_SelectConfig_Unable_To_Apply_From_APX6000_To_APX6000XE_And_Viceversa {
            get {
                return ResourceManager.GetString("RMC_SelectConfig_Unable_To_Apply_From_APX6000_To_APX6000XE_And_Viceversa", resourceCulture);
            }
        }
        
        public static string RMC_SelectConfig_Unable_to_Apply_from_non_APX_Lite_model_to_APX_Lite_model {
            get {
                return ResourceManager.GetString("RMC_SelectConfig_Unable_to_Apply_from_non_APX_Lite_model_to_APX_Lite_model", resourceCulture);
            }
        }
        
        public static string RMC_SelectConfig_Unable_to_Apply_from_non_P25_Common_Air_radio_to_P25_Common_Air_radio {
            get {
                return ResourceManager.GetString("RMC_SelectConfig_Unable_to_Apply_from_non_P25_Common_Air_radio_to_P25_Common_Air_radio", resourceCulture);
            }
        }
        
        public static string RMC_SelectConfig_Unable_to_Apply_from_Trunking {
            get {
                return ResourceManager.GetString("RMC_SelectConfig_Unable_to_Apply_from_Trunking", resourceCulture);
            }
        }
        
        public static string RMC_SelectConfig_Unable_to_Apply_from_Trunking_SmartZone {
            get {
                return ResourceManager.GetString("RMC_SelectConfig_Unable_to_Apply_from_Trunking_SmartZone", resourceCulture);
            }
        }
        
        public static string RMC_SelectConfiguration_CorruptedConfiguration {
            get {
                return ResourceManager.GetString("RMC_SelectConfiguration_CorruptedConfiguration", resourceCulture);
            }
        }
        
        public static string RMC_Selected {
            get {
                return ResourceManager.GetString("RMC_Selected", resourceCulture);
            }
        }
        
        public static string RMC_SelectedApp {
            get {
                return ResourceManager.GetString("RMC_SelectedApp", resourceCulture);
            }
        }
        
        public static string RMC_SelectedCertificate {
            get {
                return ResourceManager.GetString("RMC_SelectedCertificate", resourceCulture);
            }
        }
        
        public static string RMC_SelectedSet_Set_Name {
            get {
                return ResourceManager.GetString("RMC_SelectedSet_Set_Name", resourceCulture);
            }
        }
        
        public static string RMC_SelectFirmwareView_FirmwareVersion {
            get {
                return ResourceManager.GetString("RMC_SelectFirmwareView_FirmwareVersion", resourceCulture);
            }
        }
        
        public static string RMC_SelectFirmwareView_CodeplugVersion {
            get {
                return ResourceManager.GetString("RMC_SelectFirmwareView_CodeplugVersion", resourceCulture);
            }
        }
        
        public static string RMC_SelectFirmwareView_OwnerSystemID {
            get {
                return ResourceManager.GetString("RMC_SelectFirmwareView_OwnerSystemID", resourceCulture);
            }
        }
        
        public static string RMC_SelectMcFile {
            get {
                return ResourceManager.GetString("RMC_SelectMcFile", resourceCulture);
            }
        }
        
        public static string RMC_SelectMVOView_Radio {
            get {
                return ResourceManager.GetString("RMC_SelectMVOView_Radio", resourceCulture);
            }
        }
        
        public static string RMC_SelectMVOView_MVO {
            get {
                return ResourceManager.GetString("RMC_SelectMVOView_MVO", resourceCulture);
            }
        }
        
        public static string RMC_SelectMVOView_Options {
            get {
                return ResourceManager.GetString("RMC_SelectMVOView_Options", resourceCulture);
            }
        }
        
        public static string RMC_SelectTELTERAProvisioningPackageView_Package {
            get {
                return ResourceManager.GetString("RMC_SelectTELTERAProvisioningPackageView_Package", resourceCulture);
            }
        }
        
        public static string RMC_SelectRunningRadios_Radios {
            get {
                return ResourceManager.GetString("RMC_SelectRunningRadios_Radios", resourceCulture);
            }
        }
        
        public static string RMC_SelectSet_Error {
            get {
                return ResourceManager.GetString("RMC_SelectSet_Error", resourceCulture);
            }
        }
        
        public static string RMC_SelectSet_SystemKeyNotLoaded {
            get {
                return ResourceManager.GetString("RMC_SelectSet_SystemKeyNotLoaded", resourceCulture);
            }
        }
        
        public static string RMC_SelectTargetDevice {
            get {
                return ResourceManager.GetString("RMC_SelectTargetDevice", resourceCulture);
            }
        }
        
        public static string RMC_SerialNumber_Length_Error {
            get {
                return ResourceManager.GetString("RMC_SerialNumber_Length_Error", resourceCulture);
            }
        }
        
        public static string RMC_ServerCertificateNotFound {
            get {
                return ResourceManager.GetString("RMC_ServerCertificateNotFound", resourceCulture);
            }
        }
        
        public static string RMC_ServerFirmwarePackageNotFound_Error {
            get {
                return ResourceManager.GetString("RMC_ServerFirmwarePackageNotFound_Error", resourceCulture);
            }
        }
        
        public static string RMC_ServerModeChangedNeedRestart {
            get {
                return ResourceManager.GetString("RMC_ServerModeChangedNeedRestart", resourceCulture);
            }
        }
        
        public static string RMC_ServerPackageNotFound_Error {
            get {
                return ResourceManager.GetString("RMC_ServerPackageNotFound_Error", resourceCulture);
            }
        }
        
        public static string RMC_Set_SimpleTouch_ShortcutCount {
            get {
                return ResourceManager.GetString("RMC_Set_SimpleTouch_ShortcutCount", resourceCulture);
            }
        }
        
        public static string RMC_SetCategories_Assign {
            get {
                return ResourceManager.GetString("RMC_SetCategories_Assign", resourceCulture);
            }
        }
        
        public static string RMC_SetCategories_CloseSet {
            get {
                return ResourceManager.GetString("RMC_SetCategories_CloseSet", resourceCulture);
            }
        }
        
        public static string RMC_SetCategories_CopySetsFromConfig {
            get {
                return ResourceManager.GetString("RMC_SetCategories_CopySetsFromConfig", resourceCulture);
            }
        }
        
        public static string RMC_SetCategories_CreateNewSet {
            get {
                return ResourceManager.GetString("RMC_SetCategories_CreateNewSet", resourceCulture);
            }
        }
        
        public static string RMC_SetCategories_DiscardChanges {
            get {
                return ResourceManager.GetString("RMC_SetCategories_DiscardChanges", resourceCulture);
            }
        }
        
        public static string RMC_SetCategories_DiscardSetChanges {
            get {
                return ResourceManager.GetString("RMC_SetCategories_DiscardSetChanges", resourceCulture);
            }
        }
        
        public static string RMC_SetCategories_New {
            get {
                return ResourceManager.GetString("RMC_SetCategories_New", resourceCulture);
            }
        }
        
        public static string RMC_SetCategories_SaveSet {
            get {
                return ResourceManager.GetString("RMC_SetCategories_SaveSet", resourceCulture);
            }
        }
        
        public static string RMC_SetCategories_SaveSetAs {
            get {
                return ResourceManager.GetString("RMC_SetCategories_SaveSetAs", resourceCulture);
            }
        }
        
        public static string RMC_SetCategories_SelectExistingSet {
            get {
                return ResourceManager.GetString("RMC_SetCategories_SelectExistingSet", resourceCulture);
            }
        }
        
        public static string RMC_SetCategories_ShowRelatedConfigurations {
            get {
                return ResourceManager.GetString("RMC_SetCategories_ShowRelatedConfigurations", resourceCulture);
            }
        }
        
        public static string RMC_SetCategories_ShowRelatedSets {
            get {
                return ResourceManager.GetString("RMC_SetCategories_ShowRelatedSets", resourceCulture);
            }
        }
        
        public static string RMC_SetDelayTimer {
            get {
                return ResourceManager.GetString("RMC_SetDelayTimer", resourceCulture);
            }
        }
        
        public static string RMC_SetEditor_NoneGuiField {
            get {
                return ResourceManager.GetString("RMC_SetEditor_NoneGuiField", resourceCulture);
            }
        }
        
        public static string RMC_SetEditor_NoneGuiSetCategory {
            get {
                return ResourceManager.GetString("RMC_SetEditor_NoneGuiSetCategory", resourceCulture);
            }
        }
        
        public static string RMC_SetEditor_Welcome_Image_Inalid {
            get {
                return ResourceManager.GetString("RMC_SetEditor_Welcome_Image_Inalid", resourceCulture);
            }
        }
        
        public static string RMC_SetEditorLocation_Error {
            get {
                return ResourceManager.GetString("RMC_SetEditorLocation_Error", resourceCulture);
            }
        }
        
        public static string RMC_SetSave_Error {
            get {
                return ResourceManager.GetString("RMC_SetSave_Error", resourceCulture);
            }
        }
        
        public static string RMC_SetSaveAs_Error {
            get {
                return ResourceManager.GetString("RMC_SetSaveAs_Error", resourceCulture);
            }
        }
        
        public static string RMC_SetSaveAs_MaxSetCountReached {
            get {
                return ResourceManager.GetString("RMC_SetSaveAs_MaxSetCountReached", resourceCulture);
            }
        }
        
        public static string RMC_SetSaveAs_NotOnlyCurrentSetChanged {
            get {
                return ResourceManager.GetString("RMC_SetSaveAs_NotOnlyCurrentSetChanged", resourceCulture);
            }
        }
        
        public static string RMC_SetServer_Error {
            get {
                return ResourceManager.GetString("RMC_SetServer_Error", resourceCulture);
            }
        }
        
        public static string RMC_SetSize {
            get {
                return ResourceManager.GetString("RMC_SetSize", resourceCulture);
            }
        }
        
        public static string RMC_SetTimesBothOrNot {
            get {
                return ResourceManager.GetString("RMC_SetTimesBothOrNot", resourceCulture);
            }
        }
        
        public static string RMC_Setting_Connect {
            get {
                return ResourceManager.GetString("RMC_Setting_Connect", resourceCulture);
            }
        }
        
        public static string RMC_Setting_Hide {
            get {
                return ResourceManager.GetString("RMC_Setting_Hide", resourceCulture);
            }
        }
        
        public static string RMC_Setting_Save {
            get {
                return ResourceManager.GetString("RMC_Setting_Save", resourceCulture);
            }
        }
        
        public static string RMC_Settings_Licenses_RecoverApplicationLicenses {
            get {
                return ResourceManager.GetString("RMC_Settings_Licenses_RecoverApplicationLicenses", resourceCulture);
            }
        }
        
        public static string RMC_Settings_Licenses_RecoverCMSCLicenses {
            get {
                return ResourceManager.GetString("RMC_Settings_Licenses_RecoverCMSCLicenses", resourceCulture);
            }
        }
        
        public static string RMC_Settings_Licenses_RecoverLicenses {
            get {
                return ResourceManager.GetString("RMC_Settings_Licenses_RecoverLicenses", resourceCulture);
            }
        }
        
        public static string RMC_Settings_Licenses_RecoverTELTERALicenses {
            get {
                return ResourceManager.GetString("RMC_Settings_Licenses_RecoverTELTERALicenses", resourceCulture);
            }
        }
        
        public static string RMC_Settings_Licenses_RecoverRadioLicenses {
            get {
                return ResourceManager.GetString("RMC_Settings_Licenses_RecoverRadioLicenses", resourceCulture);
            }
        }
        
        public static string RMC_Settings_Licenses_RecoverRadioTELTERALicenses {
            get {
                return ResourceManager.GetString("RMC_Settings_Licenses_RecoverRadioTELTERALicenses", resourceCulture);
            }
        }
        
        public static string RMC_SettingTitle {
            get {
                return ResourceManager.GetString("RMC_SettingTitle", resourceCulture);
            }
        }
        
        public static string RMC_Sfc_No_Features_On_Server {
            get {
                return ResourceManager.GetString("RMC_Sfc_No_Features_On_Server", resourceCulture);
            }
        }
        
        public static string RMC_ShareableSetPermission_SetCategory {
            get {
                return ResourceManager.GetString("RMC_ShareableSetPermission_SetCategory", resourceCulture);
            }
        }
        
        public static string RMC_ShareableSetPermission_SetName {
            get {
                return ResourceManager.GetString("RMC_ShareableSetPermission_SetName", resourceCulture);
            }
        }
        
        public static string RMC_ShareableSetPermissionViewAdd_Content {
            get {
                return ResourceManager.GetString("RMC_ShareableSetPermissionViewAdd_Content", resourceCulture);
            }
        }
        
        public static string RMC_ShareableSetPermissionViewAdd_Title {
            get {
                return ResourceManager.GetString("RMC_ShareableSetPermissionViewAdd_Title", resourceCulture);
            }
        }
        
        public static string RMC_Shortcut_ClassNameNotExist {
            get {
                return ResourceManager.GetString("RMC_Shortcut_ClassNameNotExist", resourceCulture);
            }
        }
        
        public static string RMC_Shortcut_Comments {
            get {
                return ResourceManager.GetString("RMC_Shortcut_Comments", resourceCulture);
            }
        }
        
        public static string RMC_Shortcut_Comments_ImportFromSimpleTouch {
            get {
                return ResourceManager.GetString("RMC_Shortcut_Comments_ImportFromSimpleTouch", resourceCulture);
            }
        }
        
        public static string RMC_Shortcut_PackageNameNotExist {
            get {
                return ResourceManager.GetString("RMC_Shortcut_PackageNameNotExist", resourceCulture);
            }
        }
        
        public static string RMC_ShowRelatedRadiosView_Configuration {
            get {
                return ResourceManager.GetString("RMC_ShowRelatedRadiosView_Configuration", resourceCulture);
            }
        }
        
        public static string RMC_ShowRelatedSetsView_Set {
            get {
                return ResourceManager.GetString("RMC_ShowRelatedSetsView_Set", resourceCulture);
            }
        }
        
        public static string RMC_SimpleTouch_ExceedMaxRows {
            get {
                return ResourceManager.GetString("RMC_SimpleTouch_ExceedMaxRows", resourceCulture);
            }
        }
        
        public static string RMC_SimpleTouch_FailedToReadXML {
            get {
                return ResourceManager.GetString("RMC_SimpleTouch_FailedToReadXML", resourceCulture);
            }
        }
        
        public static string RMC_SimpleTouch_InvalidAppLink {
            get {
                return ResourceManager.GetString("RMC_SimpleTouch_InvalidAppLink", resourceCulture);
            }
        }
        
        public static string RMC_SimpleTouch_InvalidXMLAttribute {
            get {
                return ResourceManager.GetString("RMC_SimpleTouch_InvalidXMLAttribute", resourceCulture);
            }
        }
        
        public static string RMC_SimpleTouch_InvalidXMLFormat {
            get {
                return ResourceManager.GetString("RMC_SimpleTouch_InvalidXMLFormat", resourceCulture);
            }
        }
        
        public static string RMC_SiteSelection_CannotModifyAllSites {
            get {
                return ResourceManager.GetString("RMC_SiteSelection_CannotModifyAllSites", resourceCulture);
            }
        }
        
        public static string RMC_SiteSelection_SiteSelectionNameLengthValidation {
            get {
                return ResourceManager.GetString("RMC_SiteSelection_SiteSelectionNameLengthValidation", resourceCulture);
            }
        }
        
        public static string RMC_SiteSelection_SiteSelectionNameValidation {
            get {
                return ResourceManager.GetString("RMC_SiteSelection_SiteSelectionNameValidation", resourceCulture);
            }
        }
        
        public static string RMC_SiteSelection_SiteSelectionSelectedSitesValidation {
            get {
                return ResourceManager.GetString("RMC_SiteSelection_SiteSelectionSelectedSitesValidation", resourceCulture);
            }
        }
        
        public static string RMC_SiteSelection_TGSASiteSelectionNeedOneSiteAtLeast {
            get {
                return ResourceManager.GetString("RMC_SiteSelection_TGSASiteSelectionNeedOneSiteAtLeast", resourceCulture);
            }
        }
        
        public static string RMC_SkipCopiedRadio_Warning_For_ImportCSV {
            get {
                return ResourceManager.GetString("RMC_SkipCopiedRadio_Warning_For_ImportCSV", resourceCulture);
            }
        }
        
        public static string RMC_Special_Display_Msg {
            get {
                return ResourceManager.GetString("RMC_Special_Display_Msg", resourceCulture);
            }
        }
        
        public static string RMC_SpellCheck_AnotherTaskIsRunning {
            get {
                return ResourceManager.GetString("RMC_SpellCheck_AnotherTaskIsRunning", resourceCulture);
            }
        }
        
        public static string RMC_SpellCheck_ConfigurationIsNotCompatibled {
            get {
                return ResourceManager.GetString("RMC_SpellCheck_ConfigurationIsNotCompatibled", resourceCulture);
            }
        }
        
        public static string RMC_SpellCheck_Count {
            get {
                return ResourceManager.GetString("RMC_SpellCheck_Count", resourceCulture);
            }
        }
        
        public static string RMC_SpellCheck_Error {
            get {
                return ResourceManager.GetString("RMC_SpellCheck_Error", resourceCulture);
            }
        }
        
        public static string RMC_SpellCheck_Error_CurrentConfigIsNotApplicable {
            get {
                return ResourceManager.GetString("RMC_SpellCheck_Error_CurrentConfigIsNotApplicable", resourceCulture);
            }
        }
        
        public static string RMC_SpellCheck_Error_FailedToGetCodeplug {
            get {
                return ResourceManager.GetString("RMC_SpellCheck_Error_FailedToGetCodeplug", resourceCulture);
            }
        }
        
        public static string RMC_SpellCheck_Error_FailedToGetConfiguration {
            get {
                return ResourceManager.GetString("RMC_SpellCheck_Error_FailedToGetConfiguration", resourceCulture);
            }
        }
        
        public static string RMC_SpellCheck_Error_FailedToGetRadio {
            get {
                return ResourceManager.GetString("RMC_SpellCheck_Error_FailedToGetRadio", resourceCulture);
            }
        }
        
        public static string RMC_SpellCheck_Error_FailedToResetAllFields {
            get {
                return ResourceManager.GetString("RMC_SpellCheck_Error_FailedToResetAllFields", resourceCulture);
            }
        }
    }
}
