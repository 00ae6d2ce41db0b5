#pragma warning disable 1591

namespace Pritatro.CommonCPS.ResourceRepository {
    
    public partial class Resources {
        
        public static string RMC_SpellCheck_Error_FailedToResetField {
            get {
                return ResourceManager.GetString("RMC_SpellCheck_Error_FailedToResetField", resourceCulture);
            }
        }
        
        public static string RMC_SpellCheck_Error_FailedToResetFieldDependOnOtherField {
            get {
                return ResourceManager.GetString("RMC_SpellCheck_Error_FailedToResetFieldDependOnOtherField", resourceCulture);
            }
        }
        
        public static string RMC_SpellCheck_Error_NotSupportRadioSpecific {
            get {
                return ResourceManager.GetString("RMC_SpellCheck_Error_NotSupportRadioSpecific", resourceCulture);
            }
        }
        
        public static string RMC_SpellCheck_Error_OutOfDate {
            get {
                return ResourceManager.GetString("RMC_SpellCheck_Error_OutOfDate", resourceCulture);
            }
        }
        
        public static string RMC_SpellCheck_Error_SaveSetBeforeRunning {
            get {
                return ResourceManager.GetString("RMC_SpellCheck_Error_SaveSetBeforeRunning", resourceCulture);
            }
        }
        
        public static string RMC_SpellCheck_IsRunning {
            get {
                return ResourceManager.GetString("RMC_SpellCheck_IsRunning", resourceCulture);
            }
        }
        
        public static string RMC_SpellCheck_NavigateToConfigurationEditorNotification {
            get {
                return ResourceManager.GetString("RMC_SpellCheck_NavigateToConfigurationEditorNotification", resourceCulture);
            }
        }
        
        public static string RMC_SpellCheck_NavigateToFieldConfirmation {
            get {
                return ResourceManager.GetString("RMC_SpellCheck_NavigateToFieldConfirmation", resourceCulture);
            }
        }
        
        public static string RMC_SpellCheck_NavigateToSetEditorNotification {
            get {
                return ResourceManager.GetString("RMC_SpellCheck_NavigateToSetEditorNotification", resourceCulture);
            }
        }
        
        public static string RMC_SpellCheck_ResetAllConfirmation {
            get {
                return ResourceManager.GetString("RMC_SpellCheck_ResetAllConfirmation", resourceCulture);
            }
        }
        
        public static string RMC_SpellCheckResult_All {
            get {
                return ResourceManager.GetString("RMC_SpellCheckResult_All", resourceCulture);
            }
        }
        
        public static string RMC_SpellCheckResult_Errors {
            get {
                return ResourceManager.GetString("RMC_SpellCheckResult_Errors", resourceCulture);
            }
        }
        
        public static string RMC_SpellCheckResult_Warnings {
            get {
                return ResourceManager.GetString("RMC_SpellCheckResult_Warnings", resourceCulture);
            }
        }
        
        public static string RMC_SplashVersion {
            get {
                return ResourceManager.GetString("RMC_SplashVersion", resourceCulture);
            }
        }
        
        public static string RMC_SRO_Completed_Operation {
            get {
                return ResourceManager.GetString("RMC_SRO_Completed_Operation", resourceCulture);
            }
        }
        
        public static string RMC_SRO_Error_FailedToCloneDevice {
            get {
                return ResourceManager.GetString("RMC_SRO_Error_FailedToCloneDevice", resourceCulture);
            }
        }
        
        public static string RMC_SRO_Error_FailedToCorrectRadioIdentity {
            get {
                return ResourceManager.GetString("RMC_SRO_Error_FailedToCorrectRadioIdentity", resourceCulture);
            }
        }
        
        public static string RMC_SRO_Error_FailedToGetOpenedConfiguration {
            get {
                return ResourceManager.GetString("RMC_SRO_Error_FailedToGetOpenedConfiguration", resourceCulture);
            }
        }
        
        public static string RMC_SRO_Error_FailedToLicenseDevice {
            get {
                return ResourceManager.GetString("RMC_SRO_Error_FailedToLicenseDevice", resourceCulture);
            }
        }
        
        public static string RMC_SRO_Error_FailedToReadDevice {
            get {
                return ResourceManager.GetString("RMC_SRO_Error_FailedToReadDevice", resourceCulture);
            }
        }
        
        public static string RMC_SRO_Error_FailedToReadRadioIDs {
            get {
                return ResourceManager.GetString("RMC_SRO_Error_FailedToReadRadioIDs", resourceCulture);
            }
        }
        
        public static string RMC_SRO_Error_FailedToRecoverDevice {
            get {
                return ResourceManager.GetString("RMC_SRO_Error_FailedToRecoverDevice", resourceCulture);
            }
        }
        
        public static string RMC_SRO_Error_FailedToUpgradeDevice {
            get {
                return ResourceManager.GetString("RMC_SRO_Error_FailedToUpgradeDevice", resourceCulture);
            }
        }
        
        public static string RMC_SRO_Error_FailedToWriteDevice {
            get {
                return ResourceManager.GetString("RMC_SRO_Error_FailedToWriteDevice", resourceCulture);
            }
        }
        
        public static string RMC_SRO_Error_NoAvailableDevice {
            get {
                return ResourceManager.GetString("RMC_SRO_Error_NoAvailableDevice", resourceCulture);
            }
        }
        
        public static string RMC_SRO_Error_SaveChangesBeforeRunning {
            get {
                return ResourceManager.GetString("RMC_SRO_Error_SaveChangesBeforeRunning", resourceCulture);
            }
        }
        
        public static string RMC_SRO_GeneralError_ErrorID {
            get {
                return ResourceManager.GetString("RMC_SRO_GeneralError_ErrorID", resourceCulture);
            }
        }
        
        public static string RMC_SRO_Radio_Not_Support_Register_License {
            get {
                return ResourceManager.GetString("RMC_SRO_Radio_Not_Support_Register_License", resourceCulture);
            }
        }
        
        public static string RMC_SRO_RecoverDevice {
            get {
                return ResourceManager.GetString("RMC_SRO_RecoverDevice", resourceCulture);
            }
        }
        
        public static string RMC_SRO_The_BT_Connection_Only_Can_Write_CP_Data {
            get {
                return ResourceManager.GetString("RMC_SRO_The_BT_Connection_Only_Can_Write_CP_Data", resourceCulture);
            }
        }
        
        public static string RMC_SRO_Write {
            get {
                return ResourceManager.GetString("RMC_SRO_Write", resourceCulture);
            }
        }
        
        public static string RMC_SRO_Write_Bluetooth {
            get {
                return ResourceManager.GetString("RMC_SRO_Write_Bluetooth", resourceCulture);
            }
        }
        
        public static string RMC_SRO_Write_DataProfile {
            get {
                return ResourceManager.GetString("RMC_SRO_Write_DataProfile", resourceCulture);
            }
        }
        
        public static string RMC_SRO_Write_DataWide {
            get {
                return ResourceManager.GetString("RMC_SRO_Write_DataWide", resourceCulture);
            }
        }
        
        public static string RMC_SRO_Write_ReadRadioIds {
            get {
                return ResourceManager.GetString("RMC_SRO_Write_ReadRadioIds", resourceCulture);
            }
        }
        
        public static string RMC_SRO_Write_System_IDs {
            get {
                return ResourceManager.GetString("RMC_SRO_Write_System_IDs", resourceCulture);
            }
        }
        
        public static string RMC_SRO_Write_User_Info {
            get {
                return ResourceManager.GetString("RMC_SRO_Write_User_Info", resourceCulture);
            }
        }
        
        public static string RMC_SROUpgrade_DoNotSupportEqualFirmwareUpgrade {
            get {
                return ResourceManager.GetString("RMC_SROUpgrade_DoNotSupportEqualFirmwareUpgrade", resourceCulture);
            }
        }
        
        public static string RMC_SSID {
            get {
                return ResourceManager.GetString("RMC_SSID", resourceCulture);
            }
        }
        
        public static string RMC_StartDateTimePassed {
            get {
                return ResourceManager.GetString("RMC_StartDateTimePassed", resourceCulture);
            }
        }
        
        public static string RMC_StartTimePassed {
            get {
                return ResourceManager.GetString("RMC_StartTimePassed", resourceCulture);
            }
        }
        
        public static string RMC_Status_Agency {
            get {
                return ResourceManager.GetString("RMC_Status_Agency", resourceCulture);
            }
        }
        
        public static string RMC_Status_ConfigrationCount {
            get {
                return ResourceManager.GetString("RMC_Status_ConfigrationCount", resourceCulture);
            }
        }
        
        public static string RMC_Status_Connection {
            get {
                return ResourceManager.GetString("RMC_Status_Connection", resourceCulture);
            }
        }
        
        public static string RMC_Status_Disconnection {
            get {
                return ResourceManager.GetString("RMC_Status_Disconnection", resourceCulture);
            }
        }
        
        public static string RMC_Status_RadioCount {
            get {
                return ResourceManager.GetString("RMC_Status_RadioCount", resourceCulture);
            }
        }
        
        public static string RMC_SubscriberIP {
            get {
                return ResourceManager.GetString("RMC_SubscriberIP", resourceCulture);
            }
        }
        
        public static string RMC_System_Columns {
            get {
                return ResourceManager.GetString("RMC_System_Columns", resourceCulture);
            }
        }
        
        public static string RMC_SystemServer_Error_GetHostID {
            get {
                return ResourceManager.GetString("RMC_SystemServer_Error_GetHostID", resourceCulture);
            }
        }
        
        public static string RMC_Tasks_Summary {
            get {
                return ResourceManager.GetString("RMC_Tasks_Summary", resourceCulture);
            }
        }
        
        public static string RMC_TaskView_Progress {
            get {
                return ResourceManager.GetString("RMC_TaskView_Progress", resourceCulture);
            }
        }
        
        public static string RMC_Template_APPFeatureInfo_SpainFreq_Error {
            get {
                return ResourceManager.GetString("RMC_Template_APPFeatureInfo_SpainFreq_Error", resourceCulture);
            }
        }
        
        public static string RMC_Template_Conversion {
            get {
                return ResourceManager.GetString("RMC_Template_Conversion", resourceCulture);
            }
        }
        
        public static string RMC_Template_Deleted_Error {
            get {
                return ResourceManager.GetString("RMC_Template_Deleted_Error", resourceCulture);
            }
        }
        
        public static string RMC_Template_FWVersion {
            get {
                return ResourceManager.GetString("RMC_Template_FWVersion", resourceCulture);
            }
        }
        
        public static string RMC_TemplateHasChangedFromWhenEditing {
            get {
                return ResourceManager.GetString("RMC_TemplateHasChangedFromWhenEditing", resourceCulture);
            }
        }
        
        public static string RMC_TemplateNameNoExist {
            get {
                return ResourceManager.GetString("RMC_TemplateNameNoExist", resourceCulture);
            }
        }
        
        public static string RMC_TemplateNotExist {
            get {
                return ResourceManager.GetString("RMC_TemplateNotExist", resourceCulture);
            }
        }
        
        public static string RMC_TemplateNotExist_Warning_For_ImportCSV {
            get {
                return ResourceManager.GetString("RMC_TemplateNotExist_Warning_For_ImportCSV", resourceCulture);
            }
        }
        
        public static string RMC_TGASiteSelectionView_AddListToolTip {
            get {
                return ResourceManager.GetString("RMC_TGASiteSelectionView_AddListToolTip", resourceCulture);
            }
        }
        
        public static string RMC_The_codeplug_contains_invalid_fields {
            get {
                return ResourceManager.GetString("RMC_The_codeplug_contains_invalid_fields", resourceCulture);
            }
        }
        
        public static string RMC_Tip_Ranges {
            get {
                return ResourceManager.GetString("RMC_Tip_Ranges", resourceCulture);
            }
        }
        
        public static string RMC_Tip_Step {
            get {
                return ResourceManager.GetString("RMC_Tip_Step", resourceCulture);
            }
        }
        
        public static string RMC_Title_Add {
            get {
                return ResourceManager.GetString("RMC_Title_Add", resourceCulture);
            }
        }
        
        public static string RMC_Title_AddAPKApps {
            get {
                return ResourceManager.GetString("RMC_Title_AddAPKApps", resourceCulture);
            }
        }
        
        public static string RMC_Title_AddCACertificates {
            get {
                return ResourceManager.GetString("RMC_Title_AddCACertificates", resourceCulture);
            }
        }
        
        public static string RMC_Title_AddCACertificatesContext {
            get {
                return ResourceManager.GetString("RMC_Title_AddCACertificatesContext", resourceCulture);
            }
        }
        
        public static string RMC_Title_AddConfiguration {
            get {
                return ResourceManager.GetString("RMC_Title_AddConfiguration", resourceCulture);
            }
        }
        
        public static string RMC_Title_AddConfigurationPermissions {
            get {
                return ResourceManager.GetString("RMC_Title_AddConfigurationPermissions", resourceCulture);
            }
        }
        
        public static string RMC_Title_AddCopies {
            get {
                return ResourceManager.GetString("RMC_Title_AddCopies", resourceCulture);
            }
        }
        
        public static string RMC_Title_AddKeys {
            get {
                return ResourceManager.GetString("RMC_Title_AddKeys", resourceCulture);
            }
        }
        
        public static string RMC_Title_AddKeyViewPassword {
            get {
                return ResourceManager.GetString("RMC_Title_AddKeyViewPassword", resourceCulture);
            }
        }
        
        public static string RMC_Title_AddLPs {
            get {
                return ResourceManager.GetString("RMC_Title_AddLPs", resourceCulture);
            }
        }
        
        public static string RMC_Title_AddPassword {
            get {
                return ResourceManager.GetString("RMC_Title_AddPassword", resourceCulture);
            }
        }
        
        public static string RMC_Title_AddRadioPermissions {
            get {
                return ResourceManager.GetString("RMC_Title_AddRadioPermissions", resourceCulture);
            }
        }
        
        public static string RMC_Title_AddSet {
            get {
                return ResourceManager.GetString("RMC_Title_AddSet", resourceCulture);
            }
        }
        
        public static string RMC_Title_AddSets {
            get {
                return ResourceManager.GetString("RMC_Title_AddSets", resourceCulture);
            }
        }
        
        public static string RMC_Title_AddSetWithRef {
            get {
                return ResourceManager.GetString("RMC_Title_AddSetWithRef", resourceCulture);
            }
        }
        
        public static string RMC_Title_AddShareableSetPermissions {
            get {
                return ResourceManager.GetString("RMC_Title_AddShareableSetPermissions", resourceCulture);
            }
        }
        
        public static string RMC_Title_AddVAs {
            get {
                return ResourceManager.GetString("RMC_Title_AddVAs", resourceCulture);
            }
        }
        
        public static string RMC_Title_AssignSets {
            get {
                return ResourceManager.GetString("RMC_Title_AssignSets", resourceCulture);
            }
        }
        
        public static string RMC_Title_ChangeKeyViewPassword {
            get {
                return ResourceManager.GetString("RMC_Title_ChangeKeyViewPassword", resourceCulture);
            }
        }
        
        public static string RMC_Title_ChangeTELTERAPasswordID {
            get {
                return ResourceManager.GetString("RMC_Title_ChangeTELTERAPasswordID", resourceCulture);
            }
        }
        
        public static string RMC_Title_ChangeTELTERAPasswordValue {
            get {
                return ResourceManager.GetString("RMC_Title_ChangeTELTERAPasswordValue", resourceCulture);
            }
        }
        
        public static string RMC_Title_CheckKeyViewPassword {
            get {
                return ResourceManager.GetString("RMC_Title_CheckKeyViewPassword", resourceCulture);
            }
        }
        
        public static string RMC_Title_ChooseMcFile {
            get {
                return ResourceManager.GetString("RMC_Title_ChooseMcFile", resourceCulture);
            }
        }
        
        public static string RMC_Title_ChoosePerTypes {
            get {
                return ResourceManager.GetString("RMC_Title_ChoosePerTypes", resourceCulture);
            }
        }
        
        public static string RMC_Title_ChooseSetType {
            get {
                return ResourceManager.GetString("RMC_Title_ChooseSetType", resourceCulture);
            }
        }
        
        public static string RMC_Title_Clone {
            get {
                return ResourceManager.GetString("RMC_Title_Clone", resourceCulture);
            }
        }
        
        public static string RMC_Title_CloneSACRecords {
            get {
                return ResourceManager.GetString("RMC_Title_CloneSACRecords", resourceCulture);
            }
        }
        
        public static string RMC_Title_CloneTGSARecords {
            get {
                return ResourceManager.GetString("RMC_Title_CloneTGSARecords", resourceCulture);
            }
        }
        
        public static string RMC_Title_CompleteJob {
            get {
                return ResourceManager.GetString("RMC_Title_CompleteJob", resourceCulture);
            }
        }
        
        public static string RMC_Title_Configuration {
            get {
                return ResourceManager.GetString("RMC_Title_Configuration", resourceCulture);
            }
        }
        
        public static string RMC_Title_Copy {
            get {
                return ResourceManager.GetString("RMC_Title_Copy", resourceCulture);
            }
        }
        
        public static string RMC_Title_CopyConfiguration {
            get {
                return ResourceManager.GetString("RMC_Title_CopyConfiguration", resourceCulture);
            }
        }
        
        public static string RMC_Title_CopyQuery {
            get {
                return ResourceManager.GetString("RMC_Title_CopyQuery", resourceCulture);
            }
        }
        
        public static string RMC_Title_CopySet {
            get {
                return ResourceManager.GetString("RMC_Title_CopySet", resourceCulture);
            }
        }
        
        public static string RMC_Title_CopySetFromConfig {
            get {
                return ResourceManager.GetString("RMC_Title_CopySetFromConfig", resourceCulture);
            }
        }
        
        public static string RMC_Title_DeleteCertificates {
            get {
                return ResourceManager.GetString("RMC_Title_DeleteCertificates", resourceCulture);
            }
        }
        
        public static string RMC_Title_DeleteCommonPermissions {
            get {
                return ResourceManager.GetString("RMC_Title_DeleteCommonPermissions", resourceCulture);
            }
        }
        
        public static string RMC_Title_DeleteConfigurations {
            get {
                return ResourceManager.GetString("RMC_Title_DeleteConfigurations", resourceCulture);
            }
        }
        
        public static string RMC_Title_DeleteHomeSets {
            get {
                return ResourceManager.GetString("RMC_Title_DeleteHomeSets", resourceCulture);
            }
        }
        
        public static string RMC_Title_DeleteIPProgramSystems {
            get {
                return ResourceManager.GetString("RMC_Title_DeleteIPProgramSystems", resourceCulture);
            }
        }
        
        public static string RMC_Title_DeleteKeys {
            get {
                return ResourceManager.GetString("RMC_Title_DeleteKeys", resourceCulture);
            }
        }
        
        public static string RMC_Title_DeletePackages {
            get {
                return ResourceManager.GetString("RMC_Title_DeletePackages", resourceCulture);
            }
        }
        
        public static string RMC_Title_DeleteTELTERAPassword {
            get {
                return ResourceManager.GetString("RMC_Title_DeleteTELTERAPassword", resourceCulture);
            }
        }
        
        public static string RMC_Title_DeleteQueries {
            get {
                return ResourceManager.GetString("RMC_Title_DeleteQueries", resourceCulture);
            }
        }
        
        public static string RMC_Title_DeleteRadios {
            get {
                return ResourceManager.GetString("RMC_Title_DeleteRadios", resourceCulture);
            }
        }
        
        public static string RMC_Title_DeleteSACRecords {
            get {
                return ResourceManager.GetString("RMC_Title_DeleteSACRecords", resourceCulture);
            }
        }
        
        public static string RMC_Title_DeleteSets {
            get {
                return ResourceManager.GetString("RMC_Title_DeleteSets", resourceCulture);
            }
        }
        
        public static string RMC_Title_DeleteShortcut {
            get {
                return ResourceManager.GetString("RMC_Title_DeleteShortcut", resourceCulture);
            }
        }
        
        public static string RMC_Title_DeleteTemplates {
            get {
                return ResourceManager.GetString("RMC_Title_DeleteTemplates", resourceCulture);
            }
        }
        
        public static string RMC_Title_DeleteTGSARecords {
            get {
                return ResourceManager.GetString("RMC_Title_DeleteTGSARecords", resourceCulture);
            }
        }
        
        public static string RMC_Title_DeleteWidgets {
            get {
                return ResourceManager.GetString("RMC_Title_DeleteWidgets", resourceCulture);
            }
        }
        
        public static string RMC_Title_DiscardSetChangeds {
            get {
                return ResourceManager.GetString("RMC_Title_DiscardSetChangeds", resourceCulture);
            }
        }
        
        public static string RMC_Title_DiscardTasks {
            get {
                return ResourceManager.GetString("RMC_Title_DiscardTasks", resourceCulture);
            }
        }
        
        public static string RMC_Title_EditConfigurableButtonsPanel {
            get {
                return ResourceManager.GetString("RMC_Title_EditConfigurableButtonsPanel", resourceCulture);
            }
        }
        
        public static string RMC_Title_Error {
            get {
                return ResourceManager.GetString("RMC_Title_Error", resourceCulture);
            }
        }
        
        public static string RMC_Title_ExportAPNList {
            get {
                return ResourceManager.GetString("RMC_Title_ExportAPNList", resourceCulture);
            }
        }
        
        public static string RMC_Title_ExportConfiguration {
            get {
                return ResourceManager.GetString("RMC_Title_ExportConfiguration", resourceCulture);
            }
        }
        
        public static string RMC_Title_ExportDVRS {
            get {
                return ResourceManager.GetString("RMC_Title_ExportDVRS", resourceCulture);
            }
        }
        
        public static string RMC_Title_ExportGridToFile {
            get {
                return ResourceManager.GetString("RMC_Title_ExportGridToFile", resourceCulture);
            }
        }
        
        public static string RMC_Title_ExportHomeSet {
            get {
                return ResourceManager.GetString("RMC_Title_ExportHomeSet", resourceCulture);
            }
        }
        
        public static string RMC_Title_ExportRadio {
            get {
                return ResourceManager.GetString("RMC_Title_ExportRadio", resourceCulture);
            }
        }
        
        public static string RMC_Title_ExportSimpleTouch {
            get {
                return ResourceManager.GetString("RMC_Title_ExportSimpleTouch", resourceCulture);
            }
        }
        
        public static string RMC_Title_ExportSiSeries {
            get {
                return ResourceManager.GetString("RMC_Title_ExportSiSeries", resourceCulture);
            }
        }
        
        public static string RMC_Title_ExportToKMF {
            get {
                return ResourceManager.GetString("RMC_Title_ExportToKMF", resourceCulture);
            }
        }
        
        public static string RMC_Title_ExportToMNISXML {
            get {
                return ResourceManager.GetString("RMC_Title_ExportToMNISXML", resourceCulture);
            }
        }
        
        public static string RMC_Title_ExportToVRCXML {
            get {
                return ResourceManager.GetString("RMC_Title_ExportToVRCXML", resourceCulture);
            }
        }
        
        public static string RMC_Title_ExportWhiteList {
            get {
                return ResourceManager.GetString("RMC_Title_ExportWhiteList", resourceCulture);
            }
        }
        
        public static string RMC_Title_FieldChooser {
            get {
                return ResourceManager.GetString("RMC_Title_FieldChooser", resourceCulture);
            }
        }
        
        public static string RMC_Title_GenerateQRCode {
            get {
                return ResourceManager.GetString("RMC_Title_GenerateQRCode", resourceCulture);
            }
        }
        
        public static string RMC_Title_ImportConfiguration {
            get {
                return ResourceManager.GetString("RMC_Title_ImportConfiguration", resourceCulture);
            }
        }
        
        public static string RMC_Title_ImportFileToGrid {
            get {
                return ResourceManager.GetString("RMC_Title_ImportFileToGrid", resourceCulture);
            }
        }
        
        public static string RMC_Title_ImportingRadios {
            get {
                return ResourceManager.GetString("RMC_Title_ImportingRadios", resourceCulture);
            }
        }
        
        public static string RMC_Title_ImportRadios {
            get {
                return ResourceManager.GetString("RMC_Title_ImportRadios", resourceCulture);
            }
        }
        
        public static string RMC_Title_ImportSiSeries {
            get {
                return ResourceManager.GetString("RMC_Title_ImportSiSeries", resourceCulture);
            }
        }
        
        public static string RMC_Title_ImportTemplates {
            get {
                return ResourceManager.GetString("RMC_Title_ImportTemplates", resourceCulture);
            }
        }
        
        public static string RMC_Title_LeaveConfiguration {
            get {
                return ResourceManager.GetString("RMC_Title_LeaveConfiguration", resourceCulture);
            }
        }
        
        public static string RMC_Title_LeaveQuery {
            get {
                return ResourceManager.GetString("RMC_Title_LeaveQuery", resourceCulture);
            }
        }
        
        public static string RMC_Title_LeaveSet {
            get {
                return ResourceManager.GetString("RMC_Title_LeaveSet", resourceCulture);
            }
        }
        
        public static string RMC_Title_LeaveSet_Root {
            get {
                return ResourceManager.GetString("RMC_Title_LeaveSet_Root", resourceCulture);
            }
        }
        
        public static string RMC_Title_ModifyCodeplugPassword {
            get {
                return ResourceManager.GetString("RMC_Title_ModifyCodeplugPassword", resourceCulture);
            }
        }
        
        public static string RMC_Title_MoveGroup {
            get {
                return ResourceManager.GetString("RMC_Title_MoveGroup", resourceCulture);
            }
        }
        
        public static string RMC_Title_MoveSet {
            get {
                return ResourceManager.GetString("RMC_Title_MoveSet", resourceCulture);
            }
        }
        
        public static string RMC_Title_NewQuery {
            get {
                return ResourceManager.GetString("RMC_Title_NewQuery", resourceCulture);
            }
        }
        
        public static string RMC_Title_NewRadio {
            get {
                return ResourceManager.GetString("RMC_Title_NewRadio", resourceCulture);
            }
        }
        
        public static string RMC_Title_Query {
            get {
                return ResourceManager.GetString("RMC_Title_Query", resourceCulture);
            }
        }
        
        public static string RMC_Title_RadioIdentityTransfer {
            get {
                return ResourceManager.GetString("RMC_Title_RadioIdentityTransfer", resourceCulture);
            }
        }
        
        public static string RMC_Title_RadioInfo {
            get {
                return ResourceManager.GetString("RMC_Title_RadioInfo", resourceCulture);
            }
        }
        
        public static string RMC_Title_RadioJobHistory {
            get {
                return ResourceManager.GetString("RMC_Title_RadioJobHistory", resourceCulture);
            }
        }
        
        public static string RMC_Title_Recover {
            get {
                return ResourceManager.GetString("RMC_Title_Recover", resourceCulture);
            }
        }
        
        public static string RMC_Title_ReferFieldDisplay {
            get {
                return ResourceManager.GetString("RMC_Title_ReferFieldDisplay", resourceCulture);
            }
        }
        
        public static string RMC_Title_RegisterApplicationLicense {
            get {
                return ResourceManager.GetString("RMC_Title_RegisterApplicationLicense", resourceCulture);
            }
        }
        
        public static string RMC_Title_RegisterCMLicense {
            get {
                return ResourceManager.GetString("RMC_Title_RegisterCMLicense", resourceCulture);
            }
        }
        
        public static string RMC_Title_RegisterTELTERALicense {
            get {
                return ResourceManager.GetString("RMC_Title_RegisterTELTERALicense", resourceCulture);
            }
        }
        
        public static string RMC_Title_RegisterRadioLicense {
            get {
                return ResourceManager.GetString("RMC_Title_RegisterRadioLicense", resourceCulture);
            }
        }
        
        public static string RMC_Title_RelatedConfigurations {
            get {
                return ResourceManager.GetString("RMC_Title_RelatedConfigurations", resourceCulture);
            }
        }
        
        public static string RMC_Title_RelatedRadios {
            get {
                return ResourceManager.GetString("RMC_Title_RelatedRadios", resourceCulture);
            }
        }
        
        public static string RMC_Title_RelatedSets {
            get {
                return ResourceManager.GetString("RMC_Title_RelatedSets", resourceCulture);
            }
        }
        
        public static string RMC_Title_RemoveSetConfiguration {
            get {
                return ResourceManager.GetString("RMC_Title_RemoveSetConfiguration", resourceCulture);
            }
        }
        
        public static string RMC_Title_ResetIdentifiers {
            get {
                return ResourceManager.GetString("RMC_Title_ResetIdentifiers", resourceCulture);
            }
        }
        
        public static string RMC_Title_SaveAsConfiguration {
            get {
                return ResourceManager.GetString("RMC_Title_SaveAsConfiguration", resourceCulture);
            }
        }
        
        public static string RMC_Title_SaveAsHomeSet {
            get {
                return ResourceManager.GetString("RMC_Title_SaveAsHomeSet", resourceCulture);
            }
        }
        
        public static string RMC_Title_SaveAsQuery {
            get {
                return ResourceManager.GetString("RMC_Title_SaveAsQuery", resourceCulture);
            }
        }
        
        public static string RMC_Title_SaveAsSet {
            get {
                return ResourceManager.GetString("RMC_Title_SaveAsSet", resourceCulture);
            }
        }
        
        public static string RMC_Title_SaveHomeSet {
            get {
                return ResourceManager.GetString("RMC_Title_SaveHomeSet", resourceCulture);
            }
        }
        
        public static string RMC_Title_SaveQRCode {
            get {
                return ResourceManager.GetString("RMC_Title_SaveQRCode", resourceCulture);
            }
        }
        
        public static string RMC_Title_SaveQuery {
            get {
                return ResourceManager.GetString("RMC_Title_SaveQuery", resourceCulture);
            }
        }
        
        public static string RMC_Title_SaveSet {
            get {
                return ResourceManager.GetString("RMC_Title_SaveSet", resourceCulture);
            }
        }
        
        public static string RMC_Title_SaveTempConfigurationForCompare {
            get {
                return ResourceManager.GetString("RMC_Title_SaveTempConfigurationForCompare", resourceCulture);
            }
        }
        
        public static string RMC_Title_ScheduleJob {
            get {
                return ResourceManager.GetString("RMC_Title_ScheduleJob", resourceCulture);
            }
        }
        
        public static string RMC_Title_SelectApkApplication {
            get {
                return ResourceManager.GetString("RMC_Title_SelectApkApplication", resourceCulture);
            }
        }
        
        public static string RMC_Title_SelectASK {
            get {
                return ResourceManager.GetString("RMC_Title_SelectASK", resourceCulture);
            }
        }
        
        public static string RMC_Title_SelectCertificate {
            get {
                return ResourceManager.GetString("RMC_Title_SelectCertificate", resourceCulture);
            }
        }
        
        public static string RMC_Title_SelectConfiguration {
            get {
                return ResourceManager.GetString("RMC_Title_SelectConfiguration", resourceCulture);
            }
        }
        
        public static string RMC_Title_SelectFirmware {
            get {
                return ResourceManager.GetString("RMC_Title_SelectFirmware", resourceCulture);
            }
        }
        
        public static string RMC_Title_SelectHomeSet {
            get {
                return ResourceManager.GetString("RMC_Title_SelectHomeSet", resourceCulture);
            }
        }
        
        public static string RMC_Title_SelectIPProgramSystem {
            get {
                return ResourceManager.GetString("RMC_Title_SelectIPProgramSystem", resourceCulture);
            }
        }
        
        public static string RMC_Title_SelectLanguagePacks {
            get {
                return ResourceManager.GetString("RMC_Title_SelectLanguagePacks", resourceCulture);
            }
        }
        
        public static string RMC_Title_SelectPackage {
            get {
                return ResourceManager.GetString("RMC_Title_SelectPackage", resourceCulture);
            }
        }
        
        public static string RMC_Title_SelectRadios {
            get {
                return ResourceManager.GetString("RMC_Title_SelectRadios", resourceCulture);
            }
        }
        
        public static string RMC_Title_SelectRadios_NotSuitForConfiguration {
            get {
                return ResourceManager.GetString("RMC_Title_SelectRadios_NotSuitForConfiguration", resourceCulture);
            }
        }
        
        public static string RMC_Title_SelectSet {
            get {
                return ResourceManager.GetString("RMC_Title_SelectSet", resourceCulture);
            }
        }
        
        public static string RMC_Title_SelectSetFromConfig {
            get {
                return ResourceManager.GetString("RMC_Title_SelectSetFromConfig", resourceCulture);
            }
        }
        
        public static string RMC_Title_SelectTemplate {
            get {
                return ResourceManager.GetString("RMC_Title_SelectTemplate", resourceCulture);
            }
        }
        
        public static string RMC_Title_SelectWarningRadios {
            get {
                return ResourceManager.GetString("RMC_Title_SelectWarningRadios", resourceCulture);
            }
        }
        
        public static string RMC_Title_SelectWarningRadiosWithRequired {
            get {
                return ResourceManager.GetString("RMC_Title_SelectWarningRadiosWithRequired", resourceCulture);
            }
        }
    }
}

#pragma warning restore 1591
