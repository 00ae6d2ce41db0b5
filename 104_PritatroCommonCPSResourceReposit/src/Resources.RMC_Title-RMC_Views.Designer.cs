namespace Pritatro.CommonCPS.ResourceRepository {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Resources {
        
        public static string RMC_Title_Set_Name {
            get {
                return ResourceManager.GetString("RMC_Title_Set_Name", resourceCulture);
            }
        }
        
        public static string RMC_Title_SetAffiliation {
            get {
                return ResourceManager.GetString("RMC_Title_SetAffiliation", resourceCulture);
            }
        }
        
        public static string RMC_Title_SetPermanent {
            get {
                return ResourceManager.GetString("RMC_Title_SetPermanent", resourceCulture);
            }
        }
        
        public static string RMC_Title_ShowApkApplication {
            get {
                return ResourceManager.GetString("RMC_Title_ShowApkApplication", resourceCulture);
            }
        }
        
        public static string RMC_Title_ShowCACertificateDetails {
            get {
                return ResourceManager.GetString("RMC_Title_ShowCACertificateDetails", resourceCulture);
            }
        }
        
        public static string RMC_Title_ShowCertificate {
            get {
                return ResourceManager.GetString("RMC_Title_ShowCertificate", resourceCulture);
            }
        }
        
        public static string RMC_Title_ShowFeatureSets {
            get {
                return ResourceManager.GetString("RMC_Title_ShowFeatureSets", resourceCulture);
            }
        }
        
        public static string RMC_Title_ShowLPDetails {
            get {
                return ResourceManager.GetString("RMC_Title_ShowLPDetails", resourceCulture);
            }
        }
        
        public static string RMC_Title_ShowVADetails {
            get {
                return ResourceManager.GetString("RMC_Title_ShowVADetails", resourceCulture);
            }
        }
        
        public static string RMC_Title_SpellCheck {
            get {
                return ResourceManager.GetString("RMC_Title_SpellCheck", resourceCulture);
            }
        }
        
        public static string RMC_Title_SRO_CloneStatus {
            get {
                return ResourceManager.GetString("RMC_Title_SRO_CloneStatus", resourceCulture);
            }
        }
        
        public static string RMC_Title_SRO_ConnectedDevices {
            get {
                return ResourceManager.GetString("RMC_Title_SRO_ConnectedDevices", resourceCulture);
            }
        }
        
        public static string RMC_Title_SRO_ConnectionType {
            get {
                return ResourceManager.GetString("RMC_Title_SRO_ConnectionType", resourceCulture);
            }
        }
        
        public static string RMC_Title_SRO_DeviceSerialNumber {
            get {
                return ResourceManager.GetString("RMC_Title_SRO_DeviceSerialNumber", resourceCulture);
            }
        }
        
        public static string RMC_Title_SRO_ErrorMessage {
            get {
                return ResourceManager.GetString("RMC_Title_SRO_ErrorMessage", resourceCulture);
            }
        }
        
        public static string RMC_Title_SRO_IPAddress {
            get {
                return ResourceManager.GetString("RMC_Title_SRO_IPAddress", resourceCulture);
            }
        }
        
        public static string RMC_Title_SRO_LicenseStatus {
            get {
                return ResourceManager.GetString("RMC_Title_SRO_LicenseStatus", resourceCulture);
            }
        }
        
        public static string RMC_Title_SRO_ReadStatus {
            get {
                return ResourceManager.GetString("RMC_Title_SRO_ReadStatus", resourceCulture);
            }
        }
        
        public static string RMC_Title_SRO_RecoverStatus {
            get {
                return ResourceManager.GetString("RMC_Title_SRO_RecoverStatus", resourceCulture);
            }
        }
        
        public static string RMC_Title_SRO_UpgradeStatus {
            get {
                return ResourceManager.GetString("RMC_Title_SRO_UpgradeStatus", resourceCulture);
            }
        }
        
        public static string RMC_Title_SRO_Write {
            get {
                return ResourceManager.GetString("RMC_Title_SRO_Write", resourceCulture);
            }
        }
        
        public static string RMC_Title_SRORegisterLicense {
            get {
                return ResourceManager.GetString("RMC_Title_SRORegisterLicense", resourceCulture);
            }
        }
        
        public static string RMC_Title_TemplateRadioConversionConfirmation {
            get {
                return ResourceManager.GetString("RMC_Title_TemplateRadioConversionConfirmation", resourceCulture);
            }
        }
        
        public static string RMC_Title_UpdateRadio {
            get {
                return ResourceManager.GetString("RMC_Title_UpdateRadio", resourceCulture);
            }
        }
        
        public static string RMC_Title_UpdateSetName {
            get {
                return ResourceManager.GetString("RMC_Title_UpdateSetName", resourceCulture);
            }
        }
        
        public static string RMC_Title_Upgrade {
            get {
                return ResourceManager.GetString("RMC_Title_Upgrade", resourceCulture);
            }
        }
        
        public static string RMC_Title_ViewFlexibleChannelPlan {
            get {
                return ResourceManager.GetString("RMC_Title_ViewFlexibleChannelPlan", resourceCulture);
            }
        }
        
        public static string RMC_Title_ViewRadioDetails {
            get {
                return ResourceManager.GetString("RMC_Title_ViewRadioDetails", resourceCulture);
            }
        }
        
        public static string RMC_Title_ViewSiteListPlan {
            get {
                return ResourceManager.GetString("RMC_Title_ViewSiteListPlan", resourceCulture);
            }
        }
        
        public static string RMC_Title_ViewTasks {
            get {
                return ResourceManager.GetString("RMC_Title_ViewTasks", resourceCulture);
            }
        }
        
        public static string RMC_Title_Warning {
            get {
                return ResourceManager.GetString("RMC_Title_Warning", resourceCulture);
            }
        }
        
        public static string RMC_ToolTip_Actions {
            get {
                return ResourceManager.GetString("RMC_ToolTip_Actions", resourceCulture);
            }
        }
        
        public static string RMC_ToolTip_Clone {
            get {
                return ResourceManager.GetString("RMC_ToolTip_Clone", resourceCulture);
            }
        }
        
        public static string RMC_ToolTip_CompareResults {
            get {
                return ResourceManager.GetString("RMC_ToolTip_CompareResults", resourceCulture);
            }
        }
        
        public static string RMC_ToolTip_Data_Profiles {
            get {
                return ResourceManager.GetString("RMC_ToolTip_Data_Profiles", resourceCulture);
            }
        }
        
        public static string RMC_ToolTip_DMR3Systems {
            get {
                return ResourceManager.GetString("RMC_ToolTip_DMR3Systems", resourceCulture);
            }
        }
        
        public static string RMC_ToolTip_Grid_Add {
            get {
                return ResourceManager.GetString("RMC_ToolTip_Grid_Add", resourceCulture);
            }
        }
        
        public static string RMC_ToolTip_Grid_AddAndEdit {
            get {
                return ResourceManager.GetString("RMC_ToolTip_Grid_AddAndEdit", resourceCulture);
            }
        }
        
        public static string RMC_ToolTip_Grid_Delete {
            get {
                return ResourceManager.GetString("RMC_ToolTip_Grid_Delete", resourceCulture);
            }
        }
        
        public static string RMC_ToolTip_Grid_Edit {
            get {
                return ResourceManager.GetString("RMC_ToolTip_Grid_Edit", resourceCulture);
            }
        }
        
        public static string RMC_ToolTip_Grid_Export {
            get {
                return ResourceManager.GetString("RMC_ToolTip_Grid_Export", resourceCulture);
            }
        }
        
        public static string RMC_ToolTip_Grid_EyeToggle {
            get {
                return ResourceManager.GetString("RMC_ToolTip_Grid_EyeToggle", resourceCulture);
            }
        }
        
        public static string RMC_ToolTip_Grid_Import {
            get {
                return ResourceManager.GetString("RMC_ToolTip_Grid_Import", resourceCulture);
            }
        }
        
        public static string RMC_ToolTip_Grid_MoveDown {
            get {
                return ResourceManager.GetString("RMC_ToolTip_Grid_MoveDown", resourceCulture);
            }
        }
        
        public static string RMC_ToolTip_Grid_MoveUp {
            get {
                return ResourceManager.GetString("RMC_ToolTip_Grid_MoveUp", resourceCulture);
            }
        }
        
        public static string RMC_ToolTip_Grid_USB {
            get {
                return ResourceManager.GetString("RMC_ToolTip_Grid_USB", resourceCulture);
            }
        }
        
        public static string RMC_ToolTip_Groups {
            get {
                return ResourceManager.GetString("RMC_ToolTip_Groups", resourceCulture);
            }
        }
        
        public static string RMC_ToolTip_HideDetails {
            get {
                return ResourceManager.GetString("RMC_ToolTip_HideDetails", resourceCulture);
            }
        }
        
        public static string RMC_ToolTip_HideFields {
            get {
                return ResourceManager.GetString("RMC_ToolTip_HideFields", resourceCulture);
            }
        }
        
        public static string RMC_Tooltip_InvalidSet {
            get {
                return ResourceManager.GetString("RMC_Tooltip_InvalidSet", resourceCulture);
            }
        }
        
        public static string RMC_ToolTip_Jobs {
            get {
                return ResourceManager.GetString("RMC_ToolTip_Jobs", resourceCulture);
            }
        }
        
        public static string RMC_ToolTip_License {
            get {
                return ResourceManager.GetString("RMC_ToolTip_License", resourceCulture);
            }
        }
        
        public static string RMC_Tooltip_MVOdefaultvalueAssigned {
            get {
                return ResourceManager.GetString("RMC_Tooltip_MVOdefaultvalueAssigned", resourceCulture);
            }
        }
        
        public static string RMC_Tooltip_NotApplicable {
            get {
                return ResourceManager.GetString("RMC_Tooltip_NotApplicable", resourceCulture);
            }
        }
        
        public static string RMC_ToolTip_Open {
            get {
                return ResourceManager.GetString("RMC_ToolTip_Open", resourceCulture);
            }
        }
        
        public static string RMC_ToolTip_Otar_Profiles {
            get {
                return ResourceManager.GetString("RMC_ToolTip_Otar_Profiles", resourceCulture);
            }
        }
        
        public static string RMC_ToolTip_Radios {
            get {
                return ResourceManager.GetString("RMC_ToolTip_Radios", resourceCulture);
            }
        }
        
        public static string RMC_ToolTip_Read {
            get {
                return ResourceManager.GetString("RMC_ToolTip_Read", resourceCulture);
            }
        }
        
        public static string RMC_ToolTip_Recover {
            get {
                return ResourceManager.GetString("RMC_ToolTip_Recover", resourceCulture);
            }
        }
        
        public static string RMC_ToolTip_Save {
            get {
                return ResourceManager.GetString("RMC_ToolTip_Save", resourceCulture);
            }
        }
        
        public static string RMC_ToolTip_Scheduler {
            get {
                return ResourceManager.GetString("RMC_ToolTip_Scheduler", resourceCulture);
            }
        }
        
        public static string RMC_ToolTip_SetTypes {
            get {
                return ResourceManager.GetString("RMC_ToolTip_SetTypes", resourceCulture);
            }
        }
        
        public static string RMC_ToolTip_ShowDetails {
            get {
                return ResourceManager.GetString("RMC_ToolTip_ShowDetails", resourceCulture);
            }
        }
        
        public static string RMC_ToolTip_SpellcheckResults {
            get {
                return ResourceManager.GetString("RMC_ToolTip_SpellcheckResults", resourceCulture);
            }
        }
        
        public static string RMC_ToolTip_Systems {
            get {
                return ResourceManager.GetString("RMC_ToolTip_Systems", resourceCulture);
            }
        }
        
        public static string RMC_ToolTip_Upgrade {
            get {
                return ResourceManager.GetString("RMC_ToolTip_Upgrade", resourceCulture);
            }
        }
        
        public static string RMC_ToolTip_Write {
            get {
                return ResourceManager.GetString("RMC_ToolTip_Write", resourceCulture);
            }
        }
        
        public static string RMC_Tooltips_Import {
            get {
                return ResourceManager.GetString("RMC_Tooltips_Import", resourceCulture);
            }
        }
        
        public static string RMC_Tootip_ResetValue {
            get {
                return ResourceManager.GetString("RMC_Tootip_ResetValue", resourceCulture);
            }
        }
        
        public static string RMC_TopSetEditing_Edit {
            get {
                return ResourceManager.GetString("RMC_TopSetEditing_Edit", resourceCulture);
            }
        }
        
        public static string RMC_TOTAL_ReferenceCount {
            get {
                return ResourceManager.GetString("RMC_TOTAL_ReferenceCount", resourceCulture);
            }
        }
        
        public static string RMC_True {
            get {
                return ResourceManager.GetString("RMC_True", resourceCulture);
            }
        }
        
        public static string RMC_Try_Windows_Again {
            get {
                return ResourceManager.GetString("RMC_Try_Windows_Again", resourceCulture);
            }
        }
        
        public static string RMC_TTS_Convert_Error {
            get {
                return ResourceManager.GetString("RMC_TTS_Convert_Error", resourceCulture);
            }
        }
        
        public static string RMC_TTS_Error_Creating_Package {
            get {
                return ResourceManager.GetString("RMC_TTS_Error_Creating_Package", resourceCulture);
            }
        }
        
        public static string RMC_TTSPackageModified {
            get {
                return ResourceManager.GetString("RMC_TTSPackageModified", resourceCulture);
            }
        }
        
        public static string RMC_UnableToCloseRMCWithArchivesOpened {
            get {
                return ResourceManager.GetString("RMC_UnableToCloseRMCWithArchivesOpened", resourceCulture);
            }
        }
        
        public static string RMC_UnableToConvertVAFileToMVAFormat {
            get {
                return ResourceManager.GetString("RMC_UnableToConvertVAFileToMVAFormat", resourceCulture);
            }
        }
        
        public static string RMC_UnableToExportMapFile {
            get {
                return ResourceManager.GetString("RMC_UnableToExportMapFile", resourceCulture);
            }
        }
        
        public static string RMC_UnableToFindVAFile {
            get {
                return ResourceManager.GetString("RMC_UnableToFindVAFile", resourceCulture);
            }
        }
        
        public static string RMC_UnableToImportMapFile {
            get {
                return ResourceManager.GetString("RMC_UnableToImportMapFile", resourceCulture);
            }
        }
        
        public static string RMC_UnableToInitializeRMC {
            get {
                return ResourceManager.GetString("RMC_UnableToInitializeRMC", resourceCulture);
            }
        }
        
        public static string RMC_UnableToParseFWFile {
            get {
                return ResourceManager.GetString("RMC_UnableToParseFWFile", resourceCulture);
            }
        }
        
        public static string RMC_UnableToReadTheFollowingArchive {
            get {
                return ResourceManager.GetString("RMC_UnableToReadTheFollowingArchive", resourceCulture);
            }
        }
        
        public static string RMC_UnableToRecordToCSV {
            get {
                return ResourceManager.GetString("RMC_UnableToRecordToCSV", resourceCulture);
            }
        }
        
        public static string RMC_UnableToWriteTheFollowingArchive {
            get {
                return ResourceManager.GetString("RMC_UnableToWriteTheFollowingArchive", resourceCulture);
            }
        }
        
        public static string RMC_Unavailable {
            get {
                return ResourceManager.GetString("RMC_Unavailable", resourceCulture);
            }
        }
        
        public static string RMC_Unknown_User {
            get {
                return ResourceManager.GetString("RMC_Unknown_User", resourceCulture);
            }
        }
        
        public static string RMC_Unlimited_key_check_for_radio_owner_system_ID {
            get {
                return ResourceManager.GetString("RMC_Unlimited_key_check_for_radio_owner_system_ID", resourceCulture);
            }
        }
        
        public static string RMC_UpdateRadioDataView_General {
            get {
                return ResourceManager.GetString("RMC_UpdateRadioDataView_General", resourceCulture);
            }
        }
        
        public static string RMC_UpdateRadioDataView_KeyType {
            get {
                return ResourceManager.GetString("RMC_UpdateRadioDataView_KeyType", resourceCulture);
            }
        }
        
        public static string RMC_UpdateRadioDataView_OwnerSystemID {
            get {
                return ResourceManager.GetString("RMC_UpdateRadioDataView_OwnerSystemID", resourceCulture);
            }
        }
        
        public static string RMC_UpdateRadioDataView_WriteProtect {
            get {
                return ResourceManager.GetString("RMC_UpdateRadioDataView_WriteProtect", resourceCulture);
            }
        }
        
        public static string RMC_UpdateSetName_Error {
            get {
                return ResourceManager.GetString("RMC_UpdateSetName_Error", resourceCulture);
            }
        }
        
        public static string RMC_Upgrade_UpdatedByOtherClient {
            get {
                return ResourceManager.GetString("RMC_Upgrade_UpdatedByOtherClient", resourceCulture);
            }
        }
        
        public static string RMC_UpgradeCodeplugVersion_NoVersionToUpgrade {
            get {
                return ResourceManager.GetString("RMC_UpgradeCodeplugVersion_NoVersionToUpgrade", resourceCulture);
            }
        }
        
        public static string RMC_UpgradeTemplate_Error {
            get {
                return ResourceManager.GetString("RMC_UpgradeTemplate_Error", resourceCulture);
            }
        }
        
        public static string RMC_UpgradeTemplateDidNotApply {
            get {
                return ResourceManager.GetString("RMC_UpgradeTemplateDidNotApply", resourceCulture);
            }
        }
        
        public static string RMC_Upload_ASK {
            get {
                return ResourceManager.GetString("RMC_Upload_ASK", resourceCulture);
            }
        }
        
        public static string RMC_UploadFrom {
            get {
                return ResourceManager.GetString("RMC_UploadFrom", resourceCulture);
            }
        }
        
        public static string RMC_USB {
            get {
                return ResourceManager.GetString("RMC_USB", resourceCulture);
            }
        }
        
        public static string RMC_USBWIFI {
            get {
                return ResourceManager.GetString("RMC_USBWIFI", resourceCulture);
            }
        }
        
        public static string RMC_User_Agencies_Retriever_Error {
            get {
                return ResourceManager.GetString("RMC_User_Agencies_Retriever_Error", resourceCulture);
            }
        }
        
        public static string RMC_User_ChangePassword {
            get {
                return ResourceManager.GetString("RMC_User_ChangePassword", resourceCulture);
            }
        }
        
        public static string RMC_User_Name {
            get {
                return ResourceManager.GetString("RMC_User_Name", resourceCulture);
            }
        }
        
        public static string RMC_UserLoginTitle {
            get {
                return ResourceManager.GetString("RMC_UserLoginTitle", resourceCulture);
            }
        }
        
        public static string RMC_USERNAME_PASSWORD_NOT_MATCH {
            get {
                return ResourceManager.GetString("RMC_USERNAME_PASSWORD_NOT_MATCH", resourceCulture);
            }
        }
        
        public static string RMC_UserNameLoginFailed_Retry {
            get {
                return ResourceManager.GetString("RMC_UserNameLoginFailed_Retry", resourceCulture);
            }
        }
        
        public static string RMC_VA_Duration_Out_Of_Range {
            get {
                return ResourceManager.GetString("RMC_VA_Duration_Out_Of_Range", resourceCulture);
            }
        }
        
        public static string RMC_VA_Files {
            get {
                return ResourceManager.GetString("RMC_VA_Files", resourceCulture);
            }
        }
        
        public static string RMC_ValidateAstroCompatibility_Error {
            get {
                return ResourceManager.GetString("RMC_ValidateAstroCompatibility_Error", resourceCulture);
            }
        }
        
        public static string RMC_ValidateCFSFailed {
            get {
                return ResourceManager.GetString("RMC_ValidateCFSFailed", resourceCulture);
            }
        }
        
        public static string RMC_ValueShouldBeInterger {
            get {
                return ResourceManager.GetString("RMC_ValueShouldBeInterger", resourceCulture);
            }
        }
        
        public static string RMC_ValueShouldBeItem {
            get {
                return ResourceManager.GetString("RMC_ValueShouldBeItem", resourceCulture);
            }
        }
        
        public static string RMC_ValueShouldBeNumeric {
            get {
                return ResourceManager.GetString("RMC_ValueShouldBeNumeric", resourceCulture);
            }
        }
        
        public static string RMC_Version {
            get {
                return ResourceManager.GetString("RMC_Version", resourceCulture);
            }
        }
        
        public static string RMC_View_AddTELTERAPassword_ConfirmPassword {
            get {
                return ResourceManager.GetString("RMC_View_AddTELTERAPassword_ConfirmPassword", resourceCulture);
            }
        }
        
        public static string RMC_View_AddTELTERAPassword_PasswordAlias {
            get {
                return ResourceManager.GetString("RMC_View_AddTELTERAPassword_PasswordAlias", resourceCulture);
            }
        }
        
        public static string RMC_View_AddTELTERAPassword_PasswordID {
            get {
                return ResourceManager.GetString("RMC_View_AddTELTERAPassword_PasswordID", resourceCulture);
            }
        }
        
        public static string RMC_View_AddTELTERAPassword_PasswordValue {
            get {
                return ResourceManager.GetString("RMC_View_AddTELTERAPassword_PasswordValue", resourceCulture);
            }
        }
        
        public static string RMC_View_AddTELTERAPassword_PasswordValueLength {
            get {
                return ResourceManager.GetString("RMC_View_AddTELTERAPassword_PasswordValueLength", resourceCulture);
            }
        }
        
        public static string RMC_View_AddTELTERAPassword_PasswordValueLower {
            get {
                return ResourceManager.GetString("RMC_View_AddTELTERAPassword_PasswordValueLower", resourceCulture);
            }
        }
        
        public static string RMC_View_AddTELTERAPassword_PasswordValueSpecail {
            get {
                return ResourceManager.GetString("RMC_View_AddTELTERAPassword_PasswordValueSpecail", resourceCulture);
            }
        }
        
        public static string RMC_View_AddTELTERAPassword_PasswordValueUpper {
            get {
                return ResourceManager.GetString("RMC_View_AddTELTERAPassword_PasswordValueUpper", resourceCulture);
            }
        }
        
        public static string RMC_View_AddTELTERAPassword_ValueRules {
            get {
                return ResourceManager.GetString("RMC_View_AddTELTERAPassword_ValueRules", resourceCulture);
            }
        }
        
        public static string RMC_View_KMFExport_PassphraseLength {
            get {
                return ResourceManager.GetString("RMC_View_KMFExport_PassphraseLength", resourceCulture);
            }
        }
        
        public static string RMC_View_KMFExport_PassphraseRecommendation {
            get {
                return ResourceManager.GetString("RMC_View_KMFExport_PassphraseRecommendation", resourceCulture);
            }
        }
        
        public static string RMC_View_KMFExport_PassphraseRules {
            get {
                return ResourceManager.GetString("RMC_View_KMFExport_PassphraseRules", resourceCulture);
            }
        }
        
        public static string RMC_View_TELTERAPassword_NewPasswordValue {
            get {
                return ResourceManager.GetString("RMC_View_TELTERAPassword_NewPasswordValue", resourceCulture);
            }
        }
        
        public static string RMC_View_TELTERAPassword_OldPasswordValue {
            get {
                return ResourceManager.GetString("RMC_View_TELTERAPassword_OldPasswordValue", resourceCulture);
            }
        }
        
        public static string RMC_View_TELTERAPassword_PasswordAlias {
            get {
                return ResourceManager.GetString("RMC_View_TELTERAPassword_PasswordAlias", resourceCulture);
            }
        }
        
        public static string RMC_View_TELTERAPassword_PasswordID {
            get {
                return ResourceManager.GetString("RMC_View_TELTERAPassword_PasswordID", resourceCulture);
            }
        }
        
        public static string RMC_View_TELTERAPassword_PasswordValue {
            get {
                return ResourceManager.GetString("RMC_View_TELTERAPassword_PasswordValue", resourceCulture);
            }
        }
        
        public static string RMC_ViewBy {
            get {
                return ResourceManager.GetString("RMC_ViewBy", resourceCulture);
            }
        }
        
        public static string RMC_ViewRadioLicense {
            get {
                return ResourceManager.GetString("RMC_ViewRadioLicense", resourceCulture);
            }
        }
        
        public static string RMC_Views_AddMultipleSetsView_NumberOfSets {
            get {
                return ResourceManager.GetString("RMC_Views_AddMultipleSetsView_NumberOfSets", resourceCulture);
            }
        }
        
        public static string RMC_Views_AddSetCopies_NumberOfCopies {
            get {
                return ResourceManager.GetString("RMC_Views_AddSetCopies_NumberOfCopies", resourceCulture);
            }
        }
        
        public static string RMC_Views_App {
            get {
                return ResourceManager.GetString("RMC_Views_App", resourceCulture);
            }
        }
        
        public static string RMC_Views_ApplicationLicence {
            get {
                return ResourceManager.GetString("RMC_Views_ApplicationLicence", resourceCulture);
            }
        }
        
        public static string RMC_Views_ApplicationShortcut {
            get {
                return ResourceManager.GetString("RMC_Views_ApplicationShortcut", resourceCulture);
            }
        }
        
        public static string RMC_Views_ASTRODataProfile {
            get {
                return ResourceManager.GetString("RMC_Views_ASTRODataProfile", resourceCulture);
            }
        }
        
        public static string RMC_Views_ASTRODataProfile_DataProfileDetails {
            get {
                return ResourceManager.GetString("RMC_Views_ASTRODataProfile_DataProfileDetails", resourceCulture);
            }
        }
        
        public static string RMC_Views_ASTRODataProfile_DataProfiles {
            get {
                return ResourceManager.GetString("RMC_Views_ASTRODataProfile_DataProfiles", resourceCulture);
            }
        }
        
        public static string RMC_Views_ASTRODataProfile_RadioDetails {
            get {
                return ResourceManager.GetString("RMC_Views_ASTRODataProfile_RadioDetails", resourceCulture);
            }
        }
        
        public static string RMC_Views_ASTRODataProfile_Radios {
            get {
                return ResourceManager.GetString("RMC_Views_ASTRODataProfile_Radios", resourceCulture);
            }
        }
        
        public static string RMC_Views_ASTROOtarProfile {
            get {
                return ResourceManager.GetString("RMC_Views_ASTROOtarProfile", resourceCulture);
            }
        }
        
        public static string RMC_Views_ASTROOtarProfile_OtarProfileDetails {
            get {
                return ResourceManager.GetString("RMC_Views_ASTROOtarProfile_OtarProfileDetails", resourceCulture);
            }
        }
        
        public static string RMC_Views_ASTROOtarProfile_OtarProfiles {
            get {
                return ResourceManager.GetString("RMC_Views_ASTROOtarProfile_OtarProfiles", resourceCulture);
            }
        }
        
        public static string RMC_Views_ASTROOtarProfile_RadioDetails {
            get {
                return ResourceManager.GetString("RMC_Views_ASTROOtarProfile_RadioDetails", resourceCulture);
            }
        }
        
        public static string RMC_Views_ASTROOtarProfile_Radios {
            get {
                return ResourceManager.GetString("RMC_Views_ASTROOtarProfile_Radios", resourceCulture);
            }
        }
        
        public static string RMC_Views_ASTROSystem {
            get {
                return ResourceManager.GetString("RMC_Views_ASTROSystem", resourceCulture);
            }
        }
        
        public static string RMC_Views_ASTROSystem_PeudoSerialNumber {
            get {
                return ResourceManager.GetString("RMC_Views_ASTROSystem_PeudoSerialNumber", resourceCulture);
            }
        }
        
        public static string RMC_Views_ASTROSystem_PeudoSystemName {
            get {
                return ResourceManager.GetString("RMC_Views_ASTROSystem_PeudoSystemName", resourceCulture);
            }
        }
        
        public static string RMC_Views_ASTROSystem_RadioDetails {
            get {
                return ResourceManager.GetString("RMC_Views_ASTROSystem_RadioDetails", resourceCulture);
            }
        }
        
        public static string RMC_Views_ASTROSystem_Radios {
            get {
                return ResourceManager.GetString("RMC_Views_ASTROSystem_Radios", resourceCulture);
            }
        }
        
        public static string RMC_Views_ASTROSystem_SystemDetails {
            get {
                return ResourceManager.GetString("RMC_Views_ASTROSystem_SystemDetails", resourceCulture);
            }
        }
        
        public static string RMC_Views_ASTROSystem_Systems {
            get {
                return ResourceManager.GetString("RMC_Views_ASTROSystem_Systems", resourceCulture);
            }
        }
        
        public static string RMC_Views_CapacityMax_System_SAC {
            get {
                return ResourceManager.GetString("RMC_Views_CapacityMax_System_SAC", resourceCulture);
            }
        }
        
        public static string RMC_Views_CapacityMax_System_TGSA {
            get {
                return ResourceManager.GetString("RMC_Views_CapacityMax_System_TGSA", resourceCulture);
            }
        }
        
        public static string RMC_Views_CapacityMaxLicense {
            get {
                return ResourceManager.GetString("RMC_Views_CapacityMaxLicense", resourceCulture);
            }
        }
        
        public static string RMC_Views_CapacityMaxLicense_Controllers {
            get {
                return ResourceManager.GetString("RMC_Views_CapacityMaxLicense_Controllers", resourceCulture);
            }
        }
        
        public static string RMC_Views_CapacityMaxLicense_ControllersDetails {
            get {
                return ResourceManager.GetString("RMC_Views_CapacityMaxLicense_ControllersDetails", resourceCulture);
            }
        }
        
        public static string RMC_Views_CapacityMaxLicense_Features {
            get {
                return ResourceManager.GetString("RMC_Views_CapacityMaxLicense_Features", resourceCulture);
            }
        }
        
        public static string RMC_Views_CapacityMaxLicense_FeaturesDetails {
            get {
                return ResourceManager.GetString("RMC_Views_CapacityMaxLicense_FeaturesDetails", resourceCulture);
            }
        }
        
        public static string RMC_Views_Configuraion {
            get {
                return ResourceManager.GetString("RMC_Views_Configuraion", resourceCulture);
            }
        }
        
        public static string RMC_Views_ConfiguraionEditor {
            get {
                return ResourceManager.GetString("RMC_Views_ConfiguraionEditor", resourceCulture);
            }
        }
        
        public static string RMC_Views_ConfiguraionPermission {
            get {
                return ResourceManager.GetString("RMC_Views_ConfiguraionPermission", resourceCulture);
            }
        }
        
        public static string RMC_Views_DataMining {
            get {
                return ResourceManager.GetString("RMC_Views_DataMining", resourceCulture);
            }
        }
        
        public static string RMC_Views_DataProfile_PeudoDataProfileName {
            get {
                return ResourceManager.GetString("RMC_Views_DataProfile_PeudoDataProfileName", resourceCulture);
            }
        }
        
        public static string RMC_Views_DataProfile_PeudoSerialNumber {
            get {
                return ResourceManager.GetString("RMC_Views_DataProfile_PeudoSerialNumber", resourceCulture);
            }
        }
        
        public static string RMC_Views_DeleteReferredSet_Reminder {
            get {
                return ResourceManager.GetString("RMC_Views_DeleteReferredSet_Reminder", resourceCulture);
            }
        }
        
        public static string RMC_Views_HomeSet {
            get {
                return ResourceManager.GetString("RMC_Views_HomeSet", resourceCulture);
            }
        }
        
        public static string RMC_Views_HomeSetEditor {
            get {
                return ResourceManager.GetString("RMC_Views_HomeSetEditor", resourceCulture);
            }
        }
        
        public static string RMC_Views_Job {
            get {
                return ResourceManager.GetString("RMC_Views_Job", resourceCulture);
            }
        }
        
        public static string RMC_Views_Job_Details {
            get {
                return ResourceManager.GetString("RMC_Views_Job_Details", resourceCulture);
            }
        }
        
        public static string RMC_Views_Job_Operational {
            get {
                return ResourceManager.GetString("RMC_Views_Job_Operational", resourceCulture);
            }
        }
        
        public static string RMC_Views_Job_Programming {
            get {
                return ResourceManager.GetString("RMC_Views_Job_Programming", resourceCulture);
            }
        }
        
        public static string RMC_Views_JobDetails_CreatedDate {
            get {
                return ResourceManager.GetString("RMC_Views_JobDetails_CreatedDate", resourceCulture);
            }
        }
        
        public static string RMC_Views_JobDetails_EndDate {
            get {
                return ResourceManager.GetString("RMC_Views_JobDetails_EndDate", resourceCulture);
            }
        }
        
        public static string RMC_Views_JobDetails_JobName {
            get {
                return ResourceManager.GetString("RMC_Views_JobDetails_JobName", resourceCulture);
            }
        }
        
        public static string RMC_Views_JobDetails_JobStatus {
            get {
                return ResourceManager.GetString("RMC_Views_JobDetails_JobStatus", resourceCulture);
            }
        }
        
        public static string RMC_Views_JobDetails_JobType {
            get {
                return ResourceManager.GetString("RMC_Views_JobDetails_JobType", resourceCulture);
            }
        }
        
        public static string RMC_Views_JobDetails_StartDate {
            get {
                return ResourceManager.GetString("RMC_Views_JobDetails_StartDate", resourceCulture);
            }
        }
    }
}
