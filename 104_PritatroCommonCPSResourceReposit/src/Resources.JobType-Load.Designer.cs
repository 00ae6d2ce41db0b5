namespace Pritatro.CommonCPS.ResourceRepository {
    public partial class Resources {
        
        public static string JobType_SelectTemplate {
            get {
                return ResourceManager.GetString("JobType_SelectTemplate", resourceCulture);
            }
        }
        
        public static string JobType_Set_Lang_Bundle {
            get {
                return ResourceManager.GetString("JobType_Set_Lang_Bundle", resourceCulture);
            }
        }
        
        public static string JobType_Special_CWG {
            get {
                return ResourceManager.GetString("JobType_Special_CWG", resourceCulture);
            }
        }
        
        public static string JobType_Special_Parameters {
            get {
                return ResourceManager.GetString("JobType_Special_Parameters", resourceCulture);
            }
        }
        
        public static string JobType_SubmitAppLicense {
            get {
                return ResourceManager.GetString("JobType_SubmitAppLicense", resourceCulture);
            }
        }
        
        public static string JobType_SubmitAppLicenseFile {
            get {
                return ResourceManager.GetString("JobType_SubmitAppLicenseFile", resourceCulture);
            }
        }
        
        public static string JobType_SubmitLicenseAssignment {
            get {
                return ResourceManager.GetString("JobType_SubmitLicenseAssignment", resourceCulture);
            }
        }
        
        public static string JobType_Switchover {
            get {
                return ResourceManager.GetString("JobType_Switchover", resourceCulture);
            }
        }
        
        public static string JobType_SyncRead {
            get {
                return ResourceManager.GetString("JobType_SyncRead", resourceCulture);
            }
        }
        
        public static string JobType_Template_Conversion {
            get {
                return ResourceManager.GetString("JobType_Template_Conversion", resourceCulture);
            }
        }
        
        public static string JobType_UnAssigned {
            get {
                return ResourceManager.GetString("JobType_UnAssigned", resourceCulture);
            }
        }
        
        public static string JobType_UpdateHomeSet {
            get {
                return ResourceManager.GetString("JobType_UpdateHomeSet", resourceCulture);
            }
        }
        
        public static string JobType_UpdateRadio {
            get {
                return ResourceManager.GetString("JobType_UpdateRadio", resourceCulture);
            }
        }
        
        public static string JobType_Upgrade {
            get {
                return ResourceManager.GetString("JobType_Upgrade", resourceCulture);
            }
        }
        
        public static string JobType_Upgrade_CH {
            get {
                return ResourceManager.GetString("JobType_Upgrade_CH", resourceCulture);
            }
        }
        
        public static string JobType_UpgradeCodeplugVersion {
            get {
                return ResourceManager.GetString("JobType_UpgradeCodeplugVersion", resourceCulture);
            }
        }
        
        public static string JobType_UpgradeFirmware {
            get {
                return ResourceManager.GetString("JobType_UpgradeFirmware", resourceCulture);
            }
        }
        
        public static string JobType_UpgradeLanguagePack {
            get {
                return ResourceManager.GetString("JobType_UpgradeLanguagePack", resourceCulture);
            }
        }
        
        public static string JobType_UpgradeRadio {
            get {
                return ResourceManager.GetString("JobType_UpgradeRadio", resourceCulture);
            }
        }
        
        public static string JobType_Write {
            get {
                return ResourceManager.GetString("JobType_Write", resourceCulture);
            }
        }
        
        public static string JobType_WriteAndSwitchover {
            get {
                return ResourceManager.GetString("JobType_WriteAndSwitchover", resourceCulture);
            }
        }
        
        public static string JobType_WriteNoSwitchover {
            get {
                return ResourceManager.GetString("JobType_WriteNoSwitchover", resourceCulture);
            }
        }
        
        public static string KeepPassword {
            get {
                return ResourceManager.GetString("KeepPassword", resourceCulture);
            }
        }
        
        public static string KERNELMISSING {
            get {
                return ResourceManager.GetString("KERNELMISSING", resourceCulture);
            }
        }
        
        public static string Key_Alias {
            get {
                return ResourceManager.GetString("Key_Alias", resourceCulture);
            }
        }
        
        public static string Key_Data_Validation_Fail {
            get {
                return ResourceManager.GetString("Key_Data_Validation_Fail", resourceCulture);
            }
        }
        
        public static string key_files_Filter {
            get {
                return ResourceManager.GetString("key_files_Filter", resourceCulture);
            }
        }
        
        public static string Key_Id {
            get {
                return ResourceManager.GetString("Key_Id", resourceCulture);
            }
        }
        
        public static string Key_ID_ID {
            get {
                return ResourceManager.GetString("Key_ID_ID", resourceCulture);
            }
        }
        
        public static string Key_ID1 {
            get {
                return ResourceManager.GetString("Key_ID1", resourceCulture);
            }
        }
        
        public static string Key_no_longer_exist {
            get {
                return ResourceManager.GetString("Key_no_longer_exist", resourceCulture);
            }
        }
        
        public static string Key_Not_Found {
            get {
                return ResourceManager.GetString("Key_Not_Found", resourceCulture);
            }
        }
        
        public static string Key_Source {
            get {
                return ResourceManager.GetString("Key_Source", resourceCulture);
            }
        }
        
        public static string Key_Type {
            get {
                return ResourceManager.GetString("Key_Type", resourceCulture);
            }
        }
        
        public static string Key_Type_ID {
            get {
                return ResourceManager.GetString("Key_Type_ID", resourceCulture);
            }
        }
        
        public static string Key_Value {
            get {
                return ResourceManager.GetString("Key_Value", resourceCulture);
            }
        }
        
        public static string KeyAlias_ZeroLength {
            get {
                return ResourceManager.GetString("KeyAlias_ZeroLength", resourceCulture);
            }
        }
        
        public static string KeyNotFoundException {
            get {
                return ResourceManager.GetString("KeyNotFoundException", resourceCulture);
            }
        }
        
        public static string KeyViewPasswordImmutable {
            get {
                return ResourceManager.GetString("KeyViewPasswordImmutable", resourceCulture);
            }
        }
        
        public static string L3BOOTLOADERMISSING {
            get {
                return ResourceManager.GetString("L3BOOTLOADERMISSING", resourceCulture);
            }
        }
        
        public static string Langauge_Settings_Will_Take_Effect {
            get {
                return ResourceManager.GetString("Langauge_Settings_Will_Take_Effect", resourceCulture);
            }
        }
        
        public static string Language_Selection {
            get {
                return ResourceManager.GetString("Language_Selection", resourceCulture);
            }
        }
        
        public static string LanguagePack_Astro_Cannot_be_changed_via_POP25 {
            get {
                return ResourceManager.GetString("LanguagePack_Astro_Cannot_be_changed_via_POP25", resourceCulture);
            }
        }
        
        public static string LanguagePack_Astro_InvalidData {
            get {
                return ResourceManager.GetString("LanguagePack_Astro_InvalidData", resourceCulture);
            }
        }
        
        public static string LanguagePack_Astro_LPK_update_is_not_support_via_POP25 {
            get {
                return ResourceManager.GetString("LanguagePack_Astro_LPK_update_is_not_support_via_POP25", resourceCulture);
            }
        }
        
        public static string LanguagePack_Astro_Missing_one_or_more_files_to_support_radio_language {
            get {
                return ResourceManager.GetString("LanguagePack_Astro_Missing_one_or_more_files_to_support_radio_language", resourceCulture);
            }
        }
        
        public static string LanguagePack_Astro_One_or_more_files_in_the_RadioLanguagePacks_is_missing {
            get {
                return ResourceManager.GetString("LanguagePack_Astro_One_or_more_files_in_the_RadioLanguagePacks_is_missing", resourceCulture);
            }
        }
        
        public static string LanguagePack_Astro_Radio_does_not_have_enough_free_space {
            get {
                return ResourceManager.GetString("LanguagePack_Astro_Radio_does_not_have_enough_free_space", resourceCulture);
            }
        }
        
        public static string LanguagePack_Astro_Recommended_radio_language_is_available {
            get {
                return ResourceManager.GetString("LanguagePack_Astro_Recommended_radio_language_is_available", resourceCulture);
            }
        }
        
        public static string LanguagePack_Astro_Write_LangManifestFile_Failed {
            get {
                return ResourceManager.GetString("LanguagePack_Astro_Write_LangManifestFile_Failed", resourceCulture);
            }
        }
        
        public static string LanguagePack_PCR_Radio_does_not_have_enough_free_space {
            get {
                return ResourceManager.GetString("LanguagePack_PCR_Radio_does_not_have_enough_free_space", resourceCulture);
            }
        }
        
        public static string LanguagePackFamily_Malta {
            get {
                return ResourceManager.GetString("LanguagePackFamily_Malta", resourceCulture);
            }
        }
        
        public static string LanguagePackFamily_Paradise {
            get {
                return ResourceManager.GetString("LanguagePackFamily_Paradise", resourceCulture);
            }
        }
        
        public static string LanguagePackFamily_Trbo {
            get {
                return ResourceManager.GetString("LanguagePackFamily_Trbo", resourceCulture);
            }
        }
        
        public static string LDT_TELTERA_Duplicate_HomeSetName {
            get {
                return ResourceManager.GetString("LDT_TELTERA_Duplicate_HomeSetName", resourceCulture);
            }
        }
        
        public static string Left_Square_Brackets {
            get {
                return ResourceManager.GetString("Left_Square_Brackets", resourceCulture);
            }
        }
        
        public static string Legacy_Software_Key {
            get {
                return ResourceManager.GetString("Legacy_Software_Key", resourceCulture);
            }
        }
        
        public static string Legacy_SW_System_Key_Enable {
            get {
                return ResourceManager.GetString("Legacy_SW_System_Key_Enable", resourceCulture);
            }
        }
        
        public static string License_Open_Submission_Result_File {
            get {
                return ResourceManager.GetString("License_Open_Submission_Result_File", resourceCulture);
            }
        }
        
        public static string License_Recover_Abort_Error {
            get {
                return ResourceManager.GetString("License_Recover_Abort_Error", resourceCulture);
            }
        }
        
        public static string License_Recover_CheckRadioStatus {
            get {
                return ResourceManager.GetString("License_Recover_CheckRadioStatus", resourceCulture);
            }
        }
        
        public static string License_Recover_DoRecover {
            get {
                return ResourceManager.GetString("License_Recover_DoRecover", resourceCulture);
            }
        }
        
        public static string License_Recover_DoRecover_Error {
            get {
                return ResourceManager.GetString("License_Recover_DoRecover_Error", resourceCulture);
            }
        }
        
        public static string License_Recover_DoRecover_NewStatusRadio {
            get {
                return ResourceManager.GetString("License_Recover_DoRecover_NewStatusRadio", resourceCulture);
            }
        }
        
        public static string License_Recover_Error {
            get {
                return ResourceManager.GetString("License_Recover_Error", resourceCulture);
            }
        }
        
        public static string License_Restore_CheckRadioStatus {
            get {
                return ResourceManager.GetString("License_Restore_CheckRadioStatus", resourceCulture);
            }
        }
        
        public static string License_Restore_Completed {
            get {
                return ResourceManager.GetString("License_Restore_Completed", resourceCulture);
            }
        }
        
        public static string License_Restore_Done {
            get {
                return ResourceManager.GetString("License_Restore_Done", resourceCulture);
            }
        }
        
        public static string License_Restore_Error {
            get {
                return ResourceManager.GetString("License_Restore_Error", resourceCulture);
            }
        }
        
        public static string License_Restore_FeatureCampatibility {
            get {
                return ResourceManager.GetString("License_Restore_FeatureCampatibility", resourceCulture);
            }
        }
        
        public static string License_Restore_Processing {
            get {
                return ResourceManager.GetString("License_Restore_Processing", resourceCulture);
            }
        }
        
        public static string License_Status_Astro_Active {
            get {
                return ResourceManager.GetString("License_Status_Astro_Active", resourceCulture);
            }
        }
        
        public static string License_Status_PCR_Active {
            get {
                return ResourceManager.GetString("License_Status_PCR_Active", resourceCulture);
            }
        }
        
        public static string License_Status_PCR_Disabled {
            get {
                return ResourceManager.GetString("License_Status_PCR_Disabled", resourceCulture);
            }
        }
        
        public static string License_Status_PCR_Free {
            get {
                return ResourceManager.GetString("License_Status_PCR_Free", resourceCulture);
            }
        }
        
        public static string License_Status_PendingActive {
            get {
                return ResourceManager.GetString("License_Status_PendingActive", resourceCulture);
            }
        }
        
        public static string License_Status_Registered {
            get {
                return ResourceManager.GetString("License_Status_Registered", resourceCulture);
            }
        }
        
        public static string License_Status_ScheduledActivation {
            get {
                return ResourceManager.GetString("License_Status_ScheduledActivation", resourceCulture);
            }
        }
        
        public static string License_Submission_Report {
            get {
                return ResourceManager.GetString("License_Submission_Report", resourceCulture);
            }
        }
        
        public static string LicensedFeatures {
            get {
                return ResourceManager.GetString("LicensedFeatures", resourceCulture);
            }
        }
        
        public static string Licenses_Add_All {
            get {
                return ResourceManager.GetString("Licenses_Add_All", resourceCulture);
            }
        }
        
        public static string Licenses_Add_Device {
            get {
                return ResourceManager.GetString("Licenses_Add_Device", resourceCulture);
            }
        }
        
        public static string Licenses_Adding_Radio {
            get {
                return ResourceManager.GetString("Licenses_Adding_Radio", resourceCulture);
            }
        }
        
        public static string Licenses_AddLicense {
            get {
                return ResourceManager.GetString("Licenses_AddLicense", resourceCulture);
            }
        }
        
        public static string Licenses_AddLicenseEID {
            get {
                return ResourceManager.GetString("Licenses_AddLicenseEID", resourceCulture);
            }
        }
        
        public static string Licenses_AddLicensesFromEID {
            get {
                return ResourceManager.GetString("Licenses_AddLicensesFromEID", resourceCulture);
            }
        }
        
        public static string Licenses_AddLicensesFromFile {
            get {
                return ResourceManager.GetString("Licenses_AddLicensesFromFile", resourceCulture);
            }
        }
        
        public static string Licenses_Attempted_Submission {
            get {
                return ResourceManager.GetString("Licenses_Attempted_Submission", resourceCulture);
            }
        }
        
        public static string Licenses_AvailableRadios {
            get {
                return ResourceManager.GetString("Licenses_AvailableRadios", resourceCulture);
            }
        }
        
        public static string Licenses_Cancelled_Submission {
            get {
                return ResourceManager.GetString("Licenses_Cancelled_Submission", resourceCulture);
            }
        }
        
        public static string Licenses_Capacity {
            get {
                return ResourceManager.GetString("Licenses_Capacity", resourceCulture);
            }
        }
        
        public static string Licenses_ClearAll {
            get {
                return ResourceManager.GetString("Licenses_ClearAll", resourceCulture);
            }
        }
        
        public static string Licenses_ClearForm {
            get {
                return ResourceManager.GetString("Licenses_ClearForm", resourceCulture);
            }
        }
        
        public static string Licenses_EnterEntitlementID {
            get {
                return ResourceManager.GetString("Licenses_EnterEntitlementID", resourceCulture);
            }
        }
        
        public static string Licenses_EnterQuantity {
            get {
                return ResourceManager.GetString("Licenses_EnterQuantity", resourceCulture);
            }
        }
        
        public static string Licenses_Entitlement {
            get {
                return ResourceManager.GetString("Licenses_Entitlement", resourceCulture);
            }
        }
        
        public static string Licenses_Err_Invalid_EID {
            get {
                return ResourceManager.GetString("Licenses_Err_Invalid_EID", resourceCulture);
            }
        }
        
        public static string Licenses_Error_Info {
            get {
                return ResourceManager.GetString("Licenses_Error_Info", resourceCulture);
            }
        }
        
        public static string Licenses_Error_No_FW {
            get {
                return ResourceManager.GetString("Licenses_Error_No_FW", resourceCulture);
            }
        }
        
        public static string Licenses_Error_Open_ResultFile {
            get {
                return ResourceManager.GetString("Licenses_Error_Open_ResultFile", resourceCulture);
            }
        }
        
        public static string Licenses_Failed_Submission {
            get {
                return ResourceManager.GetString("Licenses_Failed_Submission", resourceCulture);
            }
        }
        
        public static string Licenses_FeatureName {
            get {
                return ResourceManager.GetString("Licenses_FeatureName", resourceCulture);
            }
        }
        
        public static string Licenses_Features_To_Add {
            get {
                return ResourceManager.GetString("Licenses_Features_To_Add", resourceCulture);
            }
        }
        
        public static string Licenses_File {
            get {
                return ResourceManager.GetString("Licenses_File", resourceCulture);
            }
        }
        
        public static string Licenses_FileBrowse {
            get {
                return ResourceManager.GetString("Licenses_FileBrowse", resourceCulture);
            }
        }
        
        public static string Licenses_FileFormat {
            get {
                return ResourceManager.GetString("Licenses_FileFormat", resourceCulture);
            }
        }
        
        public static string Licenses_FileInUse {
            get {
                return ResourceManager.GetString("Licenses_FileInUse", resourceCulture);
            }
        }
        
        public static string Licenses_FileNotFound {
            get {
                return ResourceManager.GetString("Licenses_FileNotFound", resourceCulture);
            }
        }
        
        public static string Licenses_FileOpenError {
            get {
                return ResourceManager.GetString("Licenses_FileOpenError", resourceCulture);
            }
        }
        
        public static string Licenses_FlashCode {
            get {
                return ResourceManager.GetString("Licenses_FlashCode", resourceCulture);
            }
        }
        
        public static string Licenses_Free {
            get {
                return ResourceManager.GetString("Licenses_Free", resourceCulture);
            }
        }
        
        public static string Licenses_GetHostID {
            get {
                return ResourceManager.GetString("Licenses_GetHostID", resourceCulture);
            }
        }
        
        public static string Licenses_Invalid_EID_ForotherRegOrRepeater {
            get {
                return ResourceManager.GetString("Licenses_Invalid_EID_ForotherRegOrRepeater", resourceCulture);
            }
        }
        
        public static string Licenses_No_Available_Radio {
            get {
                return ResourceManager.GetString("Licenses_No_Available_Radio", resourceCulture);
            }
        }
        
        public static string Licenses_No_Features_To_Add {
            get {
                return ResourceManager.GetString("Licenses_No_Features_To_Add", resourceCulture);
            }
        }
        
        public static string Licenses_OfflineLicFilePath {
            get {
                return ResourceManager.GetString("Licenses_OfflineLicFilePath", resourceCulture);
            }
        }
        
        public static string Licenses_Quantity {
            get {
                return ResourceManager.GetString("Licenses_Quantity", resourceCulture);
            }
        }
        
        public static string Licenses_QuantityAvailable {
            get {
                return ResourceManager.GetString("Licenses_QuantityAvailable", resourceCulture);
            }
        }
        
        public static string Licenses_QuantityPurchased {
            get {
                return ResourceManager.GetString("Licenses_QuantityPurchased", resourceCulture);
            }
        }
        
        public static string Licenses_Query {
            get {
                return ResourceManager.GetString("Licenses_Query", resourceCulture);
            }
        }
        
        public static string Licenses_RadioCountExceedsAvailable {
            get {
                return ResourceManager.GetString("Licenses_RadioCountExceedsAvailable", resourceCulture);
            }
        }
        
        public static string Licenses_RadioCountZero {
            get {
                return ResourceManager.GetString("Licenses_RadioCountZero", resourceCulture);
            }
        }
        
        public static string Licenses_RadioLicenseManagement {
            get {
                return ResourceManager.GetString("Licenses_RadioLicenseManagement", resourceCulture);
            }
        }
        
        public static string Licenses_Recover_AstroExistPendingFeature_Error {
            get {
                return ResourceManager.GetString("Licenses_Recover_AstroExistPendingFeature_Error", resourceCulture);
            }
        }
        
        public static string Licenses_Recover_Com_BackOfficeServer {
            get {
                return ResourceManager.GetString("Licenses_Recover_Com_BackOfficeServer", resourceCulture);
            }
        }
        
        public static string Licenses_Recover_Com_BackOfficeServer_NullError {
            get {
                return ResourceManager.GetString("Licenses_Recover_Com_BackOfficeServer_NullError", resourceCulture);
            }
        }
        
        public static string Licenses_Recover_Com_BackOfficeServer_Success {
            get {
                return ResourceManager.GetString("Licenses_Recover_Com_BackOfficeServer_Success", resourceCulture);
            }
        }
        
        public static string Licenses_Recover_DoRecover_Success {
            get {
                return ResourceManager.GetString("Licenses_Recover_DoRecover_Success", resourceCulture);
            }
        }
        
        public static string Licenses_Recover_Err_Commu_RMServer {
            get {
                return ResourceManager.GetString("Licenses_Recover_Err_Commu_RMServer", resourceCulture);
            }
        }
        
        public static string Licenses_Recover_ExistPendingFeature_Warning {
            get {
                return ResourceManager.GetString("Licenses_Recover_ExistPendingFeature_Warning", resourceCulture);
            }
        }
        
        public static string Licenses_Recover_LicenseFeatureCompatibility_Error {
            get {
                return ResourceManager.GetString("Licenses_Recover_LicenseFeatureCompatibility_Error", resourceCulture);
            }
        }
        
        public static string Licenses_Recover_LicenseFeatureCompatibility_PACType {
            get {
                return ResourceManager.GetString("Licenses_Recover_LicenseFeatureCompatibility_PACType", resourceCulture);
            }
        }
        
        public static string Licenses_Recover_LicenseUpdateToDate {
            get {
                return ResourceManager.GetString("Licenses_Recover_LicenseUpdateToDate", resourceCulture);
            }
        }
        
        public static string Licenses_Recover_Processing {
            get {
                return ResourceManager.GetString("Licenses_Recover_Processing", resourceCulture);
            }
        }
        
        public static string Licenses_Recover_RM_Server {
            get {
                return ResourceManager.GetString("Licenses_Recover_RM_Server", resourceCulture);
            }
        }
        
        public static string Licenses_RecoverAll {
            get {
                return ResourceManager.GetString("Licenses_RecoverAll", resourceCulture);
            }
        }
        
        public static string Licenses_RecoverAppLicensesCompleted {
            get {
                return ResourceManager.GetString("Licenses_RecoverAppLicensesCompleted", resourceCulture);
            }
        }
        
        public static string Licenses_RecoverLicenses {
            get {
                return ResourceManager.GetString("Licenses_RecoverLicenses", resourceCulture);
            }
        }
        
        public static string Licenses_RecoverProcess_Start {
            get {
                return ResourceManager.GetString("Licenses_RecoverProcess_Start", resourceCulture);
            }
        }
        
        public static string Licenses_RecoverRadioCompleted {
            get {
                return ResourceManager.GetString("Licenses_RecoverRadioCompleted", resourceCulture);
            }
        }
        
        public static string Licenses_RecoverRadioNotExisted {
            get {
                return ResourceManager.GetString("Licenses_RecoverRadioNotExisted", resourceCulture);
            }
        }
        
        public static string Licenses_RecoverSuccess {
            get {
                return ResourceManager.GetString("Licenses_RecoverSuccess", resourceCulture);
            }
        }
        
        public static string Licenses_RecoverUpToDate {
            get {
                return ResourceManager.GetString("Licenses_RecoverUpToDate", resourceCulture);
            }
        }
        
        public static string Licenses_Remove_All {
            get {
                return ResourceManager.GetString("Licenses_Remove_All", resourceCulture);
            }
        }
        
        public static string Licenses_Remove_Device {
            get {
                return ResourceManager.GetString("Licenses_Remove_Device", resourceCulture);
            }
        }
        
        public static string Licenses_ReplaceEID {
            get {
                return ResourceManager.GetString("Licenses_ReplaceEID", resourceCulture);
            }
        }
        
        public static string Licenses_Restore_Err_Generate_Template {
            get {
                return ResourceManager.GetString("Licenses_Restore_Err_Generate_Template", resourceCulture);
            }
        }
        
        public static string Licenses_RestoreProcess_Start {
            get {
                return ResourceManager.GetString("Licenses_RestoreProcess_Start", resourceCulture);
            }
        }
        
        public static string Licenses_RMLicenseSummary {
            get {
                return ResourceManager.GetString("Licenses_RMLicenseSummary", resourceCulture);
            }
        }
        
        public static string Licenses_SaveResults_Title {
            get {
                return ResourceManager.GetString("Licenses_SaveResults_Title", resourceCulture);
            }
        }
        
        public static string Licenses_SelectedRadios {
            get {
                return ResourceManager.GetString("Licenses_SelectedRadios", resourceCulture);
            }
        }
        
        public static string Licenses_Source_FlashCode {
            get {
                return ResourceManager.GetString("Licenses_Source_FlashCode", resourceCulture);
            }
        }
        
        public static string Licenses_Submission_Complete {
            get {
                return ResourceManager.GetString("Licenses_Submission_Complete", resourceCulture);
            }
        }
        
        public static string Licenses_Submission_Time {
            get {
                return ResourceManager.GetString("Licenses_Submission_Time", resourceCulture);
            }
        }
        
        public static string Licenses_SubmissionSuccess {
            get {
                return ResourceManager.GetString("Licenses_SubmissionSuccess", resourceCulture);
            }
        }
        
        public static string Licenses_Submit {
            get {
                return ResourceManager.GetString("Licenses_Submit", resourceCulture);
            }
        }
        
        public static string Licenses_Submit_Err_Commu_RMServer {
            get {
                return ResourceManager.GetString("Licenses_Submit_Err_Commu_RMServer", resourceCulture);
            }
        }
        
        public static string Licenses_Submit_Err_Feature_Incompatible {
            get {
                return ResourceManager.GetString("Licenses_Submit_Err_Feature_Incompatible", resourceCulture);
            }
        }
        
        public static string Licenses_Submit_Err_Generate_Template {
            get {
                return ResourceManager.GetString("Licenses_Submit_Err_Generate_Template", resourceCulture);
            }
        }
        
        public static string Licenses_Submit_Err_Update_Template {
            get {
                return ResourceManager.GetString("Licenses_Submit_Err_Update_Template", resourceCulture);
            }
        }
        
        public static string Licenses_Submit_Fail_OnFlashCodeChange {
            get {
                return ResourceManager.GetString("Licenses_Submit_Fail_OnFlashCodeChange", resourceCulture);
            }
        }
        
        public static string Licenses_Submit_Msg_Commu_Back_Office_Server {
            get {
                return ResourceManager.GetString("Licenses_Submit_Msg_Commu_Back_Office_Server", resourceCulture);
            }
        }
        
        public static string Licenses_Submit_Msg_Processing_Capability_Response {
            get {
                return ResourceManager.GetString("Licenses_Submit_Msg_Processing_Capability_Response", resourceCulture);
            }
        }
        
        public static string Licenses_Submit_Msg_Submit_RM_Server {
            get {
                return ResourceManager.GetString("Licenses_Submit_Msg_Submit_RM_Server", resourceCulture);
            }
        }
        
        public static string Licenses_Submit_Msg_Update_Template_To_Server {
            get {
                return ResourceManager.GetString("Licenses_Submit_Msg_Update_Template_To_Server", resourceCulture);
            }
        }
        
        public static string Licenses_Submit_SelectedRadioHasActiveJob {
            get {
                return ResourceManager.GetString("Licenses_Submit_SelectedRadioHasActiveJob", resourceCulture);
            }
        }
        
        public static string Licenses_Submit_SelectedRadioNoRead {
            get {
                return ResourceManager.GetString("Licenses_Submit_SelectedRadioNoRead", resourceCulture);
            }
        }
        
        public static string Licenses_Submit_Summary_Title {
            get {
                return ResourceManager.GetString("Licenses_Submit_Summary_Title", resourceCulture);
            }
        }
        
        public static string Licenses_Successful_Submission {
            get {
                return ResourceManager.GetString("Licenses_Successful_Submission", resourceCulture);
            }
        }
        
        public static string Licenses_Target_FlashCode {
            get {
                return ResourceManager.GetString("Licenses_Target_FlashCode", resourceCulture);
            }
        }
        
        public static string Licenses_Used {
            get {
                return ResourceManager.GetString("Licenses_Used", resourceCulture);
            }
        }
        
        public static string Licenses_Warning_ClearAll {
            get {
                return ResourceManager.GetString("Licenses_Warning_ClearAll", resourceCulture);
            }
        }
        
        public static string Licenses_Warning_Continue_Navigation {
            get {
                return ResourceManager.GetString("Licenses_Warning_Continue_Navigation", resourceCulture);
            }
        }
        
        public static string Licenses_Warning_Count_Exceed_Upper_Limit {
            get {
                return ResourceManager.GetString("Licenses_Warning_Count_Exceed_Upper_Limit", resourceCulture);
            }
        }
        
        public static string Licenses_Warning_Discard_Device {
            get {
                return ResourceManager.GetString("Licenses_Warning_Discard_Device", resourceCulture);
            }
        }
        
        public static string Licenses_Warning_Duplicate_EID {
            get {
                return ResourceManager.GetString("Licenses_Warning_Duplicate_EID", resourceCulture);
            }
        }
        
        public static string Licenses_Warning_Radio_Feature_Mismatch {
            get {
                return ResourceManager.GetString("Licenses_Warning_Radio_Feature_Mismatch", resourceCulture);
            }
        }
        
        public static string Licenses_Warning_Remove_All {
            get {
                return ResourceManager.GetString("Licenses_Warning_Remove_All", resourceCulture);
            }
        }
        
        public static string Limited_Access_ID {
            get {
                return ResourceManager.GetString("Limited_Access_ID", resourceCulture);
            }
        }
        
        public static string LinkType_Cannot_Empty {
            get {
                return ResourceManager.GetString("LinkType_Cannot_Empty", resourceCulture);
            }
        }
        
        public static string Load_Data_Profile_Failed_when_Auto_Refresh {
            get {
                return ResourceManager.GetString("Load_Data_Profile_Failed_when_Auto_Refresh", resourceCulture);
            }
        }
        
        public static string Load_DataProfile_Failed {
            get {
                return ResourceManager.GetString("Load_DataProfile_Failed", resourceCulture);
            }
        }
        
        public static string Load_Device_Data_From_Server_Failed {
            get {
                return ResourceManager.GetString("Load_Device_Data_From_Server_Failed", resourceCulture);
            }
        }
        
        public static string Load_Device_Data_From_Server_Failed_When_Auto_Refresh {
            get {
                return ResourceManager.GetString("Load_Device_Data_From_Server_Failed_When_Auto_Refresh", resourceCulture);
            }
        }
        
        public static string Load_Group_Failed {
            get {
                return ResourceManager.GetString("Load_Group_Failed", resourceCulture);
            }
        }
        
        public static string Load_Group_Failed_When_Auto_Refresh {
            get {
                return ResourceManager.GetString("Load_Group_Failed_When_Auto_Refresh", resourceCulture);
            }
        }
        
        public static string Load_Job_Failed {
            get {
                return ResourceManager.GetString("Load_Job_Failed", resourceCulture);
            }
        }
        
        public static string Load_Jobs_Failed_when_Auto_Refresh {
            get {
                return ResourceManager.GetString("Load_Jobs_Failed_when_Auto_Refresh", resourceCulture);
            }
        }
        
        public static string Load_Master_Key {
            get {
                return ResourceManager.GetString("Load_Master_Key", resourceCulture);
            }
        }
        
        public static string Load_Master_Keys {
            get {
                return ResourceManager.GetString("Load_Master_Keys", resourceCulture);
            }
        }
        
        public static string Load_OTAP_Key_Data_From_Server_Failed {
            get {
                return ResourceManager.GetString("Load_OTAP_Key_Data_From_Server_Failed", resourceCulture);
            }
        }
        
        public static string Load_Privacy_key_Data_From_Server_Failed {
            get {
                return ResourceManager.GetString("Load_Privacy_key_Data_From_Server_Failed", resourceCulture);
            }
        }
        
        public static string Load_Radio_License_Data_From_Server_Failed {
            get {
                return ResourceManager.GetString("Load_Radio_License_Data_From_Server_Failed", resourceCulture);
            }
        }
        
        public static string Load_RAS_Key_Data_From_Server_Failed {
            get {
                return ResourceManager.GetString("Load_RAS_Key_Data_From_Server_Failed", resourceCulture);
            }
        }
        
        public static string Load_Symmetric_key_Data_From_Server_Failed {
            get {
                return ResourceManager.GetString("Load_Symmetric_key_Data_From_Server_Failed", resourceCulture);
            }
        }
        
        public static string Load_Systems_failed {
            get {
                return ResourceManager.GetString("Load_Systems_failed", resourceCulture);
            }
        }
        
        public static string Load_Systems_Failed_when_Auto_Refresh {
            get {
                return ResourceManager.GetString("Load_Systems_Failed_when_Auto_Refresh", resourceCulture);
            }
        }
        
        public static string Load_Template_Data_From_Server_Failed {
            get {
                return ResourceManager.GetString("Load_Template_Data_From_Server_Failed", resourceCulture);
            }
        }
    }
}
