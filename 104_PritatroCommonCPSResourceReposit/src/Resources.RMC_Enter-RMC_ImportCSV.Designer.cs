namespace Pritatro.CommonCPS.ResourceRepository {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Resources {

        public static string RMC_Enter_Credentials {
            get {
                return ResourceManager.GetString("RMC_Enter_Credentials", resourceCulture);
            }
        }
        
        public static string RMC_ExcelFileFilter {
            get {
                return ResourceManager.GetString("RMC_ExcelFileFilter", resourceCulture);
            }
        }
        
        public static string RMC_Exception_ImportCP_ExistedDevice {
            get {
                return ResourceManager.GetString("RMC_Exception_ImportCP_ExistedDevice", resourceCulture);
            }
        }
        
        public static string RMC_ExportCodeplug_Error {
            get {
                return ResourceManager.GetString("RMC_ExportCodeplug_Error", resourceCulture);
            }
        }
        
        public static string RMC_ExportConfiguration_ConfigurationNotFound {
            get {
                return ResourceManager.GetString("RMC_ExportConfiguration_ConfigurationNotFound", resourceCulture);
            }
        }
        
        public static string RMC_ExportConfiguration_CorruptConfiguration {
            get {
                return ResourceManager.GetString("RMC_ExportConfiguration_CorruptConfiguration", resourceCulture);
            }
        }
        
        public static string RMC_ExportConfiguration_Error {
            get {
                return ResourceManager.GetString("RMC_ExportConfiguration_Error", resourceCulture);
            }
        }
        
        public static string RMC_ExportConfiguration_FileExistConflict {
            get {
                return ResourceManager.GetString("RMC_ExportConfiguration_FileExistConflict", resourceCulture);
            }
        }
        
        public static string RMC_ExportConfiguration_HasUnloadSet {
            get {
                return ResourceManager.GetString("RMC_ExportConfiguration_HasUnloadSet", resourceCulture);
            }
        }
        
        public static string RMC_ExportConfiguration_WriteArchiveFailed {
            get {
                return ResourceManager.GetString("RMC_ExportConfiguration_WriteArchiveFailed", resourceCulture);
            }
        }
        
        public static string RMC_ExportFile_Access_Error {
            get {
                return ResourceManager.GetString("RMC_ExportFile_Access_Error", resourceCulture);
            }
        }
        
        public static string RMC_ExportFile_Error {
            get {
                return ResourceManager.GetString("RMC_ExportFile_Error", resourceCulture);
            }
        }
        
        public static string RMC_ExportGrid_Fail {
            get {
                return ResourceManager.GetString("RMC_ExportGrid_Fail", resourceCulture);
            }
        }
        
        public static string RMC_ExportJobFile_Error {
            get {
                return ResourceManager.GetString("RMC_ExportJobFile_Error", resourceCulture);
            }
        }
        
        public static string RMC_ExportMNISXML_Error {
            get {
                return ResourceManager.GetString("RMC_ExportMNISXML_Error", resourceCulture);
            }
        }
        
        public static string RMC_ExportTELTERAHomeSetPackage {
            get {
                return ResourceManager.GetString("RMC_ExportTELTERAHomeSetPackage", resourceCulture);
            }
        }
        
        public static string RMC_ExportRadio_ConfigMismatch {
            get {
                return ResourceManager.GetString("RMC_ExportRadio_ConfigMismatch", resourceCulture);
            }
        }
        
        public static string RMC_ExportRadio_ConvertConfig_Error {
            get {
                return ResourceManager.GetString("RMC_ExportRadio_ConvertConfig_Error", resourceCulture);
            }
        }
        
        public static string RMC_ExportRadio_InvalidFields {
            get {
                return ResourceManager.GetString("RMC_ExportRadio_InvalidFields", resourceCulture);
            }
        }
        
        public static string RMC_FactoryReset_Warning {
            get {
                return ResourceManager.GetString("RMC_FactoryReset_Warning", resourceCulture);
            }
        }
        
        public static string RMC_Fail_Space_NotEnough {
            get {
                return ResourceManager.GetString("RMC_Fail_Space_NotEnough", resourceCulture);
            }
        }
        
        public static string RMC_Failed_schedule_job_not_supported_radio_in_RC {
            get {
                return ResourceManager.GetString("RMC_Failed_schedule_job_not_supported_radio_in_RC", resourceCulture);
            }
        }
        
        public static string RMC_Failed_to_import_not_supported_radio_in_RC {
            get {
                return ResourceManager.GetString("RMC_Failed_to_import_not_supported_radio_in_RC", resourceCulture);
            }
        }
        
        public static string RMC_Failed_To_Switch_Endpoint_Configuration {
            get {
                return ResourceManager.GetString("RMC_Failed_To_Switch_Endpoint_Configuration", resourceCulture);
            }
        }
        
        public static string RMC_Failed_to_upgrade_firmware_codeplug_not_supported {
            get {
                return ResourceManager.GetString("RMC_Failed_to_upgrade_firmware_codeplug_not_supported", resourceCulture);
            }
        }
        
        public static string RMC_FailedToConnectToServer {
            get {
                return ResourceManager.GetString("RMC_FailedToConnectToServer", resourceCulture);
            }
        }
        
        public static string RMC_FailedToConnectToServer_RMVersionError {
            get {
                return ResourceManager.GetString("RMC_FailedToConnectToServer_RMVersionError", resourceCulture);
            }
        }
        
        public static string RMC_FailedToUpgradeFirmware {
            get {
                return ResourceManager.GetString("RMC_FailedToUpgradeFirmware", resourceCulture);
            }
        }
        
        public static string RMC_False {
            get {
                return ResourceManager.GetString("RMC_False", resourceCulture);
            }
        }
        
        public static string RMC_FeatureName {
            get {
                return ResourceManager.GetString("RMC_FeatureName", resourceCulture);
            }
        }
        
        public static string RMC_Field_RadWideGeneralDateFormat_A7802 {
            get {
                return ResourceManager.GetString("RMC_Field_RadWideGeneralDateFormat_A7802", resourceCulture);
            }
        }
        
        public static string RMC_Field_RadWideGeneralLogDisp_A9756 {
            get {
                return ResourceManager.GetString("RMC_Field_RadWideGeneralLogDisp_A9756", resourceCulture);
            }
        }
        
        public static string RMC_Field_RadWideGeneralTimeFormat_A9377 {
            get {
                return ResourceManager.GetString("RMC_Field_RadWideGeneralTimeFormat_A9377", resourceCulture);
            }
        }
        
        public static string RMC_Field_RadWideUserInformationandPasswordsSoftIDUsername_A9169 {
            get {
                return ResourceManager.GetString("RMC_Field_RadWideUserInformationandPasswordsSoftIDUsername_A9169", resourceCulture);
            }
        }
        
        public static string RMC_Field_RadWideUserInformationandPINPassword_41303 {
            get {
                return ResourceManager.GetString("RMC_Field_RadWideUserInformationandPINPassword_41303", resourceCulture);
            }
        }
        
        public static string RMC_File_Already_Exists {
            get {
                return ResourceManager.GetString("RMC_File_Already_Exists", resourceCulture);
            }
        }
        
        public static string RMC_File_colon_Cannot_Open_Old_CP_NonEng {
            get {
                return ResourceManager.GetString("RMC_File_colon_Cannot_Open_Old_CP_NonEng", resourceCulture);
            }
        }
        
        public static string RMC_File_colon_could_not_be_opened {
            get {
                return ResourceManager.GetString("RMC_File_colon_could_not_be_opened", resourceCulture);
            }
        }
        
        public static string RMC_File_Structure_Invalid_Warrning_Question {
            get {
                return ResourceManager.GetString("RMC_File_Structure_Invalid_Warrning_Question", resourceCulture);
            }
        }
        
        public static string RMC_File_Too_Large {
            get {
                return ResourceManager.GetString("RMC_File_Too_Large", resourceCulture);
            }
        }
        
        public static string RMC_File_Type_Is_Not_Supported {
            get {
                return ResourceManager.GetString("RMC_File_Type_Is_Not_Supported", resourceCulture);
            }
        }
        
        public static string RMC_FileContentMissing {
            get {
                return ResourceManager.GetString("RMC_FileContentMissing", resourceCulture);
            }
        }
        
        public static string RMC_FilePathTooLong_Error {
            get {
                return ResourceManager.GetString("RMC_FilePathTooLong_Error", resourceCulture);
            }
        }
        
        public static string RMC_FillDown_FailedReason {
            get {
                return ResourceManager.GetString("RMC_FillDown_FailedReason", resourceCulture);
            }
        }
        
        public static string RMC_FillOperation_Aborted {
            get {
                return ResourceManager.GetString("RMC_FillOperation_Aborted", resourceCulture);
            }
        }
        
        public static string RMC_FillOperation_CommitChanges {
            get {
                return ResourceManager.GetString("RMC_FillOperation_CommitChanges", resourceCulture);
            }
        }
        
        public static string RMC_FillOperation_CopyCells {
            get {
                return ResourceManager.GetString("RMC_FillOperation_CopyCells", resourceCulture);
            }
        }
        
        public static string RMC_FillOperation_FillSeries {
            get {
                return ResourceManager.GetString("RMC_FillOperation_FillSeries", resourceCulture);
            }
        }
        
        public static string RMC_FillOperation_Partially_Successful {
            get {
                return ResourceManager.GetString("RMC_FillOperation_Partially_Successful", resourceCulture);
            }
        }
        
        public static string RMC_FillOperation_Successful {
            get {
                return ResourceManager.GetString("RMC_FillOperation_Successful", resourceCulture);
            }
        }
        
        public static string RMC_FillOperation_Tooltip {
            get {
                return ResourceManager.GetString("RMC_FillOperation_Tooltip", resourceCulture);
            }
        }
        
        public static string RMC_FillOperation_UnknownError {
            get {
                return ResourceManager.GetString("RMC_FillOperation_UnknownError", resourceCulture);
            }
        }
        
        public static string RMC_FillOperation_Unsuccessful {
            get {
                return ResourceManager.GetString("RMC_FillOperation_Unsuccessful", resourceCulture);
            }
        }
        
        public static string RMC_Filter_All {
            get {
                return ResourceManager.GetString("RMC_Filter_All", resourceCulture);
            }
        }
        
        public static string RMC_Filter_ALL_Files_Type {
            get {
                return ResourceManager.GetString("RMC_Filter_ALL_Files_Type", resourceCulture);
            }
        }
        
        public static string RMC_Filter_APNList {
            get {
                return ResourceManager.GetString("RMC_Filter_APNList", resourceCulture);
            }
        }
        
        public static string RMC_Filter_BIN {
            get {
                return ResourceManager.GetString("RMC_Filter_BIN", resourceCulture);
            }
        }
        
        public static string RMC_Filter_Controllers {
            get {
                return ResourceManager.GetString("RMC_Filter_Controllers", resourceCulture);
            }
        }
        
        public static string RMC_Filter_CSV {
            get {
                return ResourceManager.GetString("RMC_Filter_CSV", resourceCulture);
            }
        }
        
        public static string RMC_Filter_CSV_Excel {
            get {
                return ResourceManager.GetString("RMC_Filter_CSV_Excel", resourceCulture);
            }
        }
        
        public static string RMC_Filter_CSV_Excel_ALL {
            get {
                return ResourceManager.GetString("RMC_Filter_CSV_Excel_ALL", resourceCulture);
            }
        }
        
        public static string RMC_Filter_CSV_Excel_XLS {
            get {
                return ResourceManager.GetString("RMC_Filter_CSV_Excel_XLS", resourceCulture);
            }
        }
        
        public static string RMC_Filter_CTB {
            get {
                return ResourceManager.GetString("RMC_Filter_CTB", resourceCulture);
            }
        }
        
        public static string RMC_Filter_DataProfiles {
            get {
                return ResourceManager.GetString("RMC_Filter_DataProfiles", resourceCulture);
            }
        }
        
        public static string RMC_Filter_Features {
            get {
                return ResourceManager.GetString("RMC_Filter_Features", resourceCulture);
            }
        }
        
        public static string RMC_Filter_GWCFG {
            get {
                return ResourceManager.GetString("RMC_Filter_GWCFG", resourceCulture);
            }
        }
        
        public static string RMC_Filter_ImageFile {
            get {
                return ResourceManager.GetString("RMC_Filter_ImageFile", resourceCulture);
            }
        }
        
        public static string RMC_Filter_KML_FILE {
            get {
                return ResourceManager.GetString("RMC_Filter_KML_FILE", resourceCulture);
            }
        }
        
        public static string RMC_Filter_KML_KMZ_FILE {
            get {
                return ResourceManager.GetString("RMC_Filter_KML_KMZ_FILE", resourceCulture);
            }
        }
        
        public static string RMC_Filter_License {
            get {
                return ResourceManager.GetString("RMC_Filter_License", resourceCulture);
            }
        }
        
        public static string RMC_Filter_MC {
            get {
                return ResourceManager.GetString("RMC_Filter_MC", resourceCulture);
            }
        }
        
        public static string RMC_Filter_MC_PBA {
            get {
                return ResourceManager.GetString("RMC_Filter_MC_PBA", resourceCulture);
            }
        }
        
        public static string RMC_Filter_MC_Vertex {
            get {
                return ResourceManager.GetString("RMC_Filter_MC_Vertex", resourceCulture);
            }
        }
        
        public static string RMC_Filter_OtarProfiles {
            get {
                return ResourceManager.GetString("RMC_Filter_OtarProfiles", resourceCulture);
            }
        }
        
        public static string RMC_Filter_PBA {
            get {
                return ResourceManager.GetString("RMC_Filter_PBA", resourceCulture);
            }
        }
        
        public static string RMC_Filter_PBA_XCTB_CTB_XCTB {
            get {
                return ResourceManager.GetString("RMC_Filter_PBA_XCTB_CTB_XCTB", resourceCulture);
            }
        }
        
        public static string RMC_Filter_Radios {
            get {
                return ResourceManager.GetString("RMC_Filter_Radios", resourceCulture);
            }
        }
        
        public static string RMC_Filter_SAC {
            get {
                return ResourceManager.GetString("RMC_Filter_SAC", resourceCulture);
            }
        }
        
        public static string RMC_Filter_SimpleTouch {
            get {
                return ResourceManager.GetString("RMC_Filter_SimpleTouch", resourceCulture);
            }
        }
        
        public static string RMC_Filter_SiSeries {
            get {
                return ResourceManager.GetString("RMC_Filter_SiSeries", resourceCulture);
            }
        }
        
        public static string RMC_Filter_Systems {
            get {
                return ResourceManager.GetString("RMC_Filter_Systems", resourceCulture);
            }
        }
        
        public static string RMC_Filter_TGSA {
            get {
                return ResourceManager.GetString("RMC_Filter_TGSA", resourceCulture);
            }
        }
        
        public static string RMC_Filter_VRCCFG {
            get {
                return ResourceManager.GetString("RMC_Filter_VRCCFG", resourceCulture);
            }
        }
        
        public static string RMC_Filter_WhiteList {
            get {
                return ResourceManager.GetString("RMC_Filter_WhiteList", resourceCulture);
            }
        }
        
        public static string RMC_Filter_XML {
            get {
                return ResourceManager.GetString("RMC_Filter_XML", resourceCulture);
            }
        }
        
        public static string RMC_FilterBy {
            get {
                return ResourceManager.GetString("RMC_FilterBy", resourceCulture);
            }
        }
        
        public static string RMC_FilterTemplate_Error {
            get {
                return ResourceManager.GetString("RMC_FilterTemplate_Error", resourceCulture);
            }
        }
        
        public static string RMC_Firmware {
            get {
                return ResourceManager.GetString("RMC_Firmware", resourceCulture);
            }
        }
        
        public static string RMC_Firmware_Firmware {
            get {
                return ResourceManager.GetString("RMC_Firmware_Firmware", resourceCulture);
            }
        }
        
        public static string RMC_Firmware_ImportFWs {
            get {
                return ResourceManager.GetString("RMC_Firmware_ImportFWs", resourceCulture);
            }
        }
        
        public static string RMC_Firmware_NotExist {
            get {
                return ResourceManager.GetString("RMC_Firmware_NotExist", resourceCulture);
            }
        }
        
        public static string RMC_FirmwareModified {
            get {
                return ResourceManager.GetString("RMC_FirmwareModified", resourceCulture);
            }
        }
        
        public static string RMC_FlashCode {
            get {
                return ResourceManager.GetString("RMC_FlashCode", resourceCulture);
            }
        }
        
        public static string RMC_FLASHcode_Error {
            get {
                return ResourceManager.GetString("RMC_FLASHcode_Error", resourceCulture);
            }
        }
        
        public static string RMC_FlashCodeModified {
            get {
                return ResourceManager.GetString("RMC_FlashCodeModified", resourceCulture);
            }
        }
        
        public static string RMC_FlashKey_NotFound {
            get {
                return ResourceManager.GetString("RMC_FlashKey_NotFound", resourceCulture);
            }
        }
        
        public static string RMC_FlashKey_ValidateFailed {
            get {
                return ResourceManager.GetString("RMC_FlashKey_ValidateFailed", resourceCulture);
            }
        }
        
        public static string RMC_FlashKeyDecraseFailed {
            get {
                return ResourceManager.GetString("RMC_FlashKeyDecraseFailed", resourceCulture);
            }
        }
        
        public static string RMC_FlashKeyReminingCountNotEnough {
            get {
                return ResourceManager.GetString("RMC_FlashKeyReminingCountNotEnough", resourceCulture);
            }
        }
        
        public static string RMC_FormatErrorForDecimal {
            get {
                return ResourceManager.GetString("RMC_FormatErrorForDecimal", resourceCulture);
            }
        }
        
        public static string RMC_FormatErrorForHexadecimalNumber {
            get {
                return ResourceManager.GetString("RMC_FormatErrorForHexadecimalNumber", resourceCulture);
            }
        }
        
        public static string RMC_FormatErrorForInteger {
            get {
                return ResourceManager.GetString("RMC_FormatErrorForInteger", resourceCulture);
            }
        }
        
        public static string RMC_FormatErrorForOctdecimalNumber {
            get {
                return ResourceManager.GetString("RMC_FormatErrorForOctdecimalNumber", resourceCulture);
            }
        }
        
        public static string RMC_General_Actions {
            get {
                return ResourceManager.GetString("RMC_General_Actions", resourceCulture);
            }
        }
        
        public static string RMC_GeneralFaultException {
            get {
                return ResourceManager.GetString("RMC_GeneralFaultException", resourceCulture);
            }
        }
        
        public static string RMC_GeneralLicensing_Error {
            get {
                return ResourceManager.GetString("RMC_GeneralLicensing_Error", resourceCulture);
            }
        }
        
        public static string RMC_Generic_Error {
            get {
                return ResourceManager.GetString("RMC_Generic_Error", resourceCulture);
            }
        }
        
        public static string RMC_GetMVO_Error {
            get {
                return ResourceManager.GetString("RMC_GetMVO_Error", resourceCulture);
            }
        }
        
        public static string RMC_GreySquareIndicates {
            get {
                return ResourceManager.GetString("RMC_GreySquareIndicates", resourceCulture);
            }
        }
        
        public static string RMC_Group_All {
            get {
                return ResourceManager.GetString("RMC_Group_All", resourceCulture);
            }
        }
        
        public static string RMC_Group_EmptyNameError {
            get {
                return ResourceManager.GetString("RMC_Group_EmptyNameError", resourceCulture);
            }
        }
        
        public static string RMC_GroupExist_Error {
            get {
                return ResourceManager.GetString("RMC_GroupExist_Error", resourceCulture);
            }
        }
        
        public static string RMC_GroupNameLength_Error {
            get {
                return ResourceManager.GetString("RMC_GroupNameLength_Error", resourceCulture);
            }
        }
        
        public static string RMC_GroupView_NewGroup {
            get {
                return ResourceManager.GetString("RMC_GroupView_NewGroup", resourceCulture);
            }
        }
        
        public static string RMC_GroupView_Rename {
            get {
                return ResourceManager.GetString("RMC_GroupView_Rename", resourceCulture);
            }
        }
        
        public static string RMC_HasCodeplugOpened {
            get {
                return ResourceManager.GetString("RMC_HasCodeplugOpened", resourceCulture);
            }
        }
        
        public static string RMC_HasCustomViewSelected {
            get {
                return ResourceManager.GetString("RMC_HasCustomViewSelected", resourceCulture);
            }
        }
        
        public static string RMC_Help_Error {
            get {
                return ResourceManager.GetString("RMC_Help_Error", resourceCulture);
            }
        }
        
        public static string RMC_HiddenCapMaxRegisterWarningMessage {
            get {
                return ResourceManager.GetString("RMC_HiddenCapMaxRegisterWarningMessage", resourceCulture);
            }
        }
        
        public static string RMC_HiddenMessage {
            get {
                return ResourceManager.GetString("RMC_HiddenMessage", resourceCulture);
            }
        }
        
        public static string RMC_IDs {
            get {
                return ResourceManager.GetString("RMC_IDs", resourceCulture);
            }
        }
        
        public static string RMC_Import_Filter_CSV_Excel {
            get {
                return ResourceManager.GetString("RMC_Import_Filter_CSV_Excel", resourceCulture);
            }
        }
        
        public static string RMC_Import_Filter_CSV_Excel_ALL {
            get {
                return ResourceManager.GetString("RMC_Import_Filter_CSV_Excel_ALL", resourceCulture);
            }
        }
        
        public static string RMC_Import_Filter_CSV_Excel_XLS {
            get {
                return ResourceManager.GetString("RMC_Import_Filter_CSV_Excel_XLS", resourceCulture);
            }
        }
        
        public static string RMC_Import_From_Console_File_Path {
            get {
                return ResourceManager.GetString("RMC_Import_From_Console_File_Path", resourceCulture);
            }
        }
        
        public static string RMC_Import_From_Console_Note {
            get {
                return ResourceManager.GetString("RMC_Import_From_Console_Note", resourceCulture);
            }
        }
        
        public static string RMC_Import_SiSeries_FailedToReadXML {
            get {
                return ResourceManager.GetString("RMC_Import_SiSeries_FailedToReadXML", resourceCulture);
            }
        }
        
        public static string RMC_Import_SiSeries_InvalidXMLFormat {
            get {
                return ResourceManager.GetString("RMC_Import_SiSeries_InvalidXMLFormat", resourceCulture);
            }
        }
        
        public static string RMC_Import_UpgradePackage_Override {
            get {
                return ResourceManager.GetString("RMC_Import_UpgradePackage_Override", resourceCulture);
            }
        }
        
        public static string RMC_ImportCACertificatesPackage {
            get {
                return ResourceManager.GetString("RMC_ImportCACertificatesPackage", resourceCulture);
            }
        }
        
        public static string RMC_ImportCodeplug_CFS_Dismatch {
            get {
                return ResourceManager.GetString("RMC_ImportCodeplug_CFS_Dismatch", resourceCulture);
            }
        }
        
        public static string RMC_ImportCodeplug_CPVersion_Dismatch {
            get {
                return ResourceManager.GetString("RMC_ImportCodeplug_CPVersion_Dismatch", resourceCulture);
            }
        }
        
        public static string RMC_ImportCodeplug_Error {
            get {
                return ResourceManager.GetString("RMC_ImportCodeplug_Error", resourceCulture);
            }
        }
        
        public static string RMC_ImportCodeplug_Override_Error {
            get {
                return ResourceManager.GetString("RMC_ImportCodeplug_Override_Error", resourceCulture);
            }
        }
        
        public static string RMC_ImportCodeplug_Override_ModelNumber_Error {
            get {
                return ResourceManager.GetString("RMC_ImportCodeplug_Override_ModelNumber_Error", resourceCulture);
            }
        }
        
        public static string RMC_ImportCodeplug_SaveError {
            get {
                return ResourceManager.GetString("RMC_ImportCodeplug_SaveError", resourceCulture);
            }
        }
        
        public static string RMC_ImportCodeplug_Warning_State {
            get {
                return ResourceManager.GetString("RMC_ImportCodeplug_Warning_State", resourceCulture);
            }
        }
        
        public static string RMC_ImportConfiguration_DataModifiedOutsideApplication {
            get {
                return ResourceManager.GetString("RMC_ImportConfiguration_DataModifiedOutsideApplication", resourceCulture);
            }
        }
        
        public static string RMC_ImportConfiguration_Error {
            get {
                return ResourceManager.GetString("RMC_ImportConfiguration_Error", resourceCulture);
            }
        }
        
        public static string RMC_ImportConfiguration_FailUpgradeLegacyConfiguration {
            get {
                return ResourceManager.GetString("RMC_ImportConfiguration_FailUpgradeLegacyConfiguration", resourceCulture);
            }
        }
        
        public static string RMC_ImportConfiguration_IncorrectPAC {
            get {
                return ResourceManager.GetString("RMC_ImportConfiguration_IncorrectPAC", resourceCulture);
            }
        }
        
        public static string RMC_ImportConfiguration_InvaildFileFormat {
            get {
                return ResourceManager.GetString("RMC_ImportConfiguration_InvaildFileFormat", resourceCulture);
            }
        }
        
        public static string RMC_ImportConfiguration_InvaildImportLegacyConfiguration {
            get {
                return ResourceManager.GetString("RMC_ImportConfiguration_InvaildImportLegacyConfiguration", resourceCulture);
            }
        }
        
        public static string RMC_ImportConfiguration_ReadArchiveFailed {
            get {
                return ResourceManager.GetString("RMC_ImportConfiguration_ReadArchiveFailed", resourceCulture);
            }
        }
        
        public static string RMC_ImportConfiguration_Version_NOT_Support_Error {
            get {
                return ResourceManager.GetString("RMC_ImportConfiguration_Version_NOT_Support_Error", resourceCulture);
            }
        }
        
        public static string RMC_ImportConfigurationsView_SuffixforSets {
            get {
                return ResourceManager.GetString("RMC_ImportConfigurationsView_SuffixforSets", resourceCulture);
            }
        }
        
        public static string RMC_ImportCsv_ConfigurationNameLength_Error {
            get {
                return ResourceManager.GetString("RMC_ImportCsv_ConfigurationNameLength_Error", resourceCulture);
            }
        }
        
        public static string RMC_ImportCsv_DupliacteRows {
            get {
                return ResourceManager.GetString("RMC_ImportCsv_DupliacteRows", resourceCulture);
            }
        }
        
        public static string RMC_ImportCSV_Empty {
            get {
                return ResourceManager.GetString("RMC_ImportCSV_Empty", resourceCulture);
            }
        }
        
        public static string RMC_ImportCsv_EmptyValues {
            get {
                return ResourceManager.GetString("RMC_ImportCsv_EmptyValues", resourceCulture);
            }
        }
        
        public static string RMC_ImportCsv_Errors {
            get {
                return ResourceManager.GetString("RMC_ImportCsv_Errors", resourceCulture);
            }
        }
        
        public static string RMC_ImportCsv_ErrorsOccured {
            get {
                return ResourceManager.GetString("RMC_ImportCsv_ErrorsOccured", resourceCulture);
            }
        }
        
        public static string RMC_ImportCsv_FieldCountMismatch {
            get {
                return ResourceManager.GetString("RMC_ImportCsv_FieldCountMismatch", resourceCulture);
            }
        }
        
        public static string RMC_ImportCsv_FileCantBeOpened {
            get {
                return ResourceManager.GetString("RMC_ImportCsv_FileCantBeOpened", resourceCulture);
            }
        }
        
        public static string RMC_ImportCsv_FileDuplicateHeadings {
            get {
                return ResourceManager.GetString("RMC_ImportCsv_FileDuplicateHeadings", resourceCulture);
            }
        }
        
        public static string RMC_ImportCsv_FileMissingHeadings {
            get {
                return ResourceManager.GetString("RMC_ImportCsv_FileMissingHeadings", resourceCulture);
            }
        }
        
        public static string RMC_ImportCsv_IE_CAINotANumber {
            get {
                return ResourceManager.GetString("RMC_ImportCsv_IE_CAINotANumber", resourceCulture);
            }
        }
        
        public static string RMC_ImportCsv_IE_Fail {
            get {
                return ResourceManager.GetString("RMC_ImportCsv_IE_Fail", resourceCulture);
            }
        }
        
        public static string RMC_ImportCsv_IE_InvalidFiveToneId {
            get {
                return ResourceManager.GetString("RMC_ImportCsv_IE_InvalidFiveToneId", resourceCulture);
            }
        }
        
        public static string RMC_ImportCsv_IE_ModelsDoNotMatch {
            get {
                return ResourceManager.GetString("RMC_ImportCsv_IE_ModelsDoNotMatch", resourceCulture);
            }
        }
        
        public static string RMC_ImportCsv_IE_PasswordNotValid {
            get {
                return ResourceManager.GetString("RMC_ImportCsv_IE_PasswordNotValid", resourceCulture);
            }
        }
        
        public static string RMC_ImportCsv_IE_RadioAlreadyExists {
            get {
                return ResourceManager.GetString("RMC_ImportCsv_IE_RadioAlreadyExists", resourceCulture);
            }
        }
        
        public static string RMC_ImportCsv_IE_RadioAlreadyImported {
            get {
                return ResourceManager.GetString("RMC_ImportCsv_IE_RadioAlreadyImported", resourceCulture);
            }
        }
        
        public static string RMC_ImportCsv_IE_RadioIDNotANumber {
            get {
                return ResourceManager.GetString("RMC_ImportCsv_IE_RadioIDNotANumber", resourceCulture);
            }
        }
        
        public static string RMC_ImportCsv_IE_Success {
            get {
                return ResourceManager.GetString("RMC_ImportCsv_IE_Success", resourceCulture);
            }
        }
        
        public static string RMC_ImportCsv_IE_TemplateDoesNotExist {
            get {
                return ResourceManager.GetString("RMC_ImportCsv_IE_TemplateDoesNotExist", resourceCulture);
            }
        }
        
        public static string RMC_ImportCsv_IE_TemplateNameMustNotBeEmpty {
            get {
                return ResourceManager.GetString("RMC_ImportCsv_IE_TemplateNameMustNotBeEmpty", resourceCulture);
            }
        }
        
        public static string RMC_ImportCsv_ImportError {
            get {
                return ResourceManager.GetString("RMC_ImportCsv_ImportError", resourceCulture);
            }
        }
        
        public static string RMC_ImportCsv_ImportFatalError {
            get {
                return ResourceManager.GetString("RMC_ImportCsv_ImportFatalError", resourceCulture);
            }
        }
        
        public static string RMC_ImportCsv_ImportingInProgress {
            get {
                return ResourceManager.GetString("RMC_ImportCsv_ImportingInProgress", resourceCulture);
            }
        }
        
        public static string RMC_ImportCsv_ImportOperationCancelled {
            get {
                return ResourceManager.GetString("RMC_ImportCsv_ImportOperationCancelled", resourceCulture);
            }
        }
        
        public static string RMC_ImportCsv_ImportReport {
            get {
                return ResourceManager.GetString("RMC_ImportCsv_ImportReport", resourceCulture);
            }
        }
        
        public static string RMC_ImportCsv_ImportSuccessful {
            get {
                return ResourceManager.GetString("RMC_ImportCsv_ImportSuccessful", resourceCulture);
            }
        }
        
        public static string RMC_ImportCsv_Invalid_Boolean_Value {
            get {
                return ResourceManager.GetString("RMC_ImportCsv_Invalid_Boolean_Value", resourceCulture);
            }
        }
        
        public static string RMC_ImportCsv_InvalidPermission {
            get {
                return ResourceManager.GetString("RMC_ImportCsv_InvalidPermission", resourceCulture);
            }
        }
        
        public static string RMC_ImportCsv_MalformedHeaders {
            get {
                return ResourceManager.GetString("RMC_ImportCsv_MalformedHeaders", resourceCulture);
            }
        }
        
        public static string RMC_ImportCsv_MissingIdentifier {
            get {
                return ResourceManager.GetString("RMC_ImportCsv_MissingIdentifier", resourceCulture);
            }
        }
        
        public static string RMC_ImportCsv_OneOperation_Fail {
            get {
                return ResourceManager.GetString("RMC_ImportCsv_OneOperation_Fail", resourceCulture);
            }
        }
        
        public static string RMC_ImportCSV_PackageMismatchWithRadio {
            get {
                return ResourceManager.GetString("RMC_ImportCSV_PackageMismatchWithRadio", resourceCulture);
            }
        }
        
        public static string RMC_ImportCsv_ProblemOpeningFiles {
            get {
                return ResourceManager.GetString("RMC_ImportCsv_ProblemOpeningFiles", resourceCulture);
            }
        }
        
        public static string RMC_ImportCSV_QueuePriorityValidValueWarning {
            get {
                return ResourceManager.GetString("RMC_ImportCSV_QueuePriorityValidValueWarning", resourceCulture);
            }
        }
        
        public static string RMC_ImportCSV_RegionMismatch {
            get {
                return ResourceManager.GetString("RMC_ImportCSV_RegionMismatch", resourceCulture);
            }
        }
    }
}
