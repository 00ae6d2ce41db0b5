namespace Pritatro.CommonCPS.ResourceRepository {
    /// <summary>
    ///   一个强类型的资源类，用于查找本地化的字符串等。
    /// </summary>
    // 此类是由 StronglyTypedResourceBuilder
    // 类通过类似于 ResGen 或 Visual Studio 的工具自动生成的。
    // 若要添加或移除成员，请编辑 .ResX 文件，然后重新运行 ResGen
    // (以 /str 作为命令选项)，或重新生成 VS 项目。
    public partial class Resources {
        
        public static string RM_QRCode_Encryption {
            get {
                return ResourceManager.GetString("RM_QRCode_Encryption", resourceCulture);
            }
        }
        
        public static string RM_QRCode_Password {
            get {
                return ResourceManager.GetString("RM_QRCode_Password", resourceCulture);
            }
        }
        
        public static string RM_QRCode_RadioSettings {
            get {
                return ResourceManager.GetString("RM_QRCode_RadioSettings", resourceCulture);
            }
        }
        
        public static string RM_QRCode_WiFiList {
            get {
                return ResourceManager.GetString("RM_QRCode_WiFiList", resourceCulture);
            }
        }
        
        public static string RM_QRCode_WiFiSettings {
            get {
                return ResourceManager.GetString("RM_QRCode_WiFiSettings", resourceCulture);
            }
        }
        
        public static string RM_QRCode_WiFiSSID {
            get {
                return ResourceManager.GetString("RM_QRCode_WiFiSSID", resourceCulture);
            }
        }
        
        public static string RM_RadioIdentityTransfer_CanNotPasteWarning {
            get {
                return ResourceManager.GetString("RM_RadioIdentityTransfer_CanNotPasteWarning", resourceCulture);
            }
        }
        
        public static string RM_RadioIdentityTransfer_InvalidDataWarning {
            get {
                return ResourceManager.GetString("RM_RadioIdentityTransfer_InvalidDataWarning", resourceCulture);
            }
        }
        
        public static string RM_RadioIdentityTransferWarning {
            get {
                return ResourceManager.GetString("RM_RadioIdentityTransferWarning", resourceCulture);
            }
        }
        
        public static string RM_SimpleTouch_DashboardTitle {
            get {
                return ResourceManager.GetString("RM_SimpleTouch_DashboardTitle", resourceCulture);
            }
        }
        
        public static string RM_Title_RadioIdentityTransfer_Success {
            get {
                return ResourceManager.GetString("RM_Title_RadioIdentityTransfer_Success", resourceCulture);
            }
        }
        
        public static string RMC_AboutTitle {
            get {
                return ResourceManager.GetString("RMC_AboutTitle", resourceCulture);
            }
        }
        
        public static string RMC_Action_Actions {
            get {
                return ResourceManager.GetString("RMC_Action_Actions", resourceCulture);
            }
        }
        
        public static string RMC_Action_Add {
            get {
                return ResourceManager.GetString("RMC_Action_Add", resourceCulture);
            }
        }
        
        public static string RMC_Action_AddAndAssign {
            get {
                return ResourceManager.GetString("RMC_Action_AddAndAssign", resourceCulture);
            }
        }
        
        public static string RMC_Action_AddConfiguration {
            get {
                return ResourceManager.GetString("RMC_Action_AddConfiguration", resourceCulture);
            }
        }
        
        public static string RMC_Action_AddCopies {
            get {
                return ResourceManager.GetString("RMC_Action_AddCopies", resourceCulture);
            }
        }
        
        public static string RMC_Action_AddCopy {
            get {
                return ResourceManager.GetString("RMC_Action_AddCopy", resourceCulture);
            }
        }
        
        public static string RMC_Action_AddPanel {
            get {
                return ResourceManager.GetString("RMC_Action_AddPanel", resourceCulture);
            }
        }
        
        public static string RMC_Action_AddSet {
            get {
                return ResourceManager.GetString("RMC_Action_AddSet", resourceCulture);
            }
        }
        
        public static string RMC_Action_AdvancedOptions {
            get {
                return ResourceManager.GetString("RMC_Action_AdvancedOptions", resourceCulture);
            }
        }
        
        public static string RMC_Action_BasicOptions {
            get {
                return ResourceManager.GetString("RMC_Action_BasicOptions", resourceCulture);
            }
        }
        
        public static string RMC_Action_Browse {
            get {
                return ResourceManager.GetString("RMC_Action_Browse", resourceCulture);
            }
        }
        
        public static string RMC_Action_Cancel {
            get {
                return ResourceManager.GetString("RMC_Action_Cancel", resourceCulture);
            }
        }
        
        public static string RMC_Action_CancelJob_Tooltip {
            get {
                return ResourceManager.GetString("RMC_Action_CancelJob_Tooltip", resourceCulture);
            }
        }
        
        public static string RMC_Action_Clear {
            get {
                return ResourceManager.GetString("RMC_Action_Clear", resourceCulture);
            }
        }
        
        public static string RMC_Action_ClearAll {
            get {
                return ResourceManager.GetString("RMC_Action_ClearAll", resourceCulture);
            }
        }
        
        public static string RMC_Action_ClearAllSets {
            get {
                return ResourceManager.GetString("RMC_Action_ClearAllSets", resourceCulture);
            }
        }
        
        public static string RMC_Action_Close {
            get {
                return ResourceManager.GetString("RMC_Action_Close", resourceCulture);
            }
        }
        
        public static string RMC_Action_ConfigCanNotBeEdit {
            get {
                return ResourceManager.GetString("RMC_Action_ConfigCanNotBeEdit", resourceCulture);
            }
        }
        
        public static string RMC_Action_ConfigCommentNoChanged {
            get {
                return ResourceManager.GetString("RMC_Action_ConfigCommentNoChanged", resourceCulture);
            }
        }
        
        public static string RMC_Action_ConfigNameFormatError {
            get {
                return ResourceManager.GetString("RMC_Action_ConfigNameFormatError", resourceCulture);
            }
        }
        
        public static string RMC_Action_ConfigNameNoChanged {
            get {
                return ResourceManager.GetString("RMC_Action_ConfigNameNoChanged", resourceCulture);
            }
        }
        
        public static string RMC_Action_Copy {
            get {
                return ResourceManager.GetString("RMC_Action_Copy", resourceCulture);
            }
        }
        
        public static string RMC_Action_CopyConfiguration {
            get {
                return ResourceManager.GetString("RMC_Action_CopyConfiguration", resourceCulture);
            }
        }
        
        public static string RMC_Action_CopySet {
            get {
                return ResourceManager.GetString("RMC_Action_CopySet", resourceCulture);
            }
        }
        
        public static string RMC_Action_Cut {
            get {
                return ResourceManager.GetString("RMC_Action_Cut", resourceCulture);
            }
        }
        
        public static string RMC_Action_DataProfiles {
            get {
                return ResourceManager.GetString("RMC_Action_DataProfiles", resourceCulture);
            }
        }
        
        public static string RMC_Action_Delete {
            get {
                return ResourceManager.GetString("RMC_Action_Delete", resourceCulture);
            }
        }
        
        public static string RMC_Action_DeleteAll_Set {
            get {
                return ResourceManager.GetString("RMC_Action_DeleteAll_Set", resourceCulture);
            }
        }
        
        public static string RMC_Action_DeletePanel {
            get {
                return ResourceManager.GetString("RMC_Action_DeletePanel", resourceCulture);
            }
        }
        
        public static string RMC_Action_DeleteSets {
            get {
                return ResourceManager.GetString("RMC_Action_DeleteSets", resourceCulture);
            }
        }
        
        public static string RMC_Action_Details {
            get {
                return ResourceManager.GetString("RMC_Action_Details", resourceCulture);
            }
        }
        
        public static string RMC_Action_Discard {
            get {
                return ResourceManager.GetString("RMC_Action_Discard", resourceCulture);
            }
        }
        
        public static string RMC_Action_DuplicateSet {
            get {
                return ResourceManager.GetString("RMC_Action_DuplicateSet", resourceCulture);
            }
        }
        
        public static string RMC_Action_Edit_Configuration {
            get {
                return ResourceManager.GetString("RMC_Action_Edit_Configuration", resourceCulture);
            }
        }
        
        public static string RMC_Action_EditSet {
            get {
                return ResourceManager.GetString("RMC_Action_EditSet", resourceCulture);
            }
        }
        
        public static string RMC_Action_EditTemplate {
            get {
                return ResourceManager.GetString("RMC_Action_EditTemplate", resourceCulture);
            }
        }
        
        public static string RMC_Action_Export {
            get {
                return ResourceManager.GetString("RMC_Action_Export", resourceCulture);
            }
        }
        
        public static string RMC_Action_Export_Configurations {
            get {
                return ResourceManager.GetString("RMC_Action_Export_Configurations", resourceCulture);
            }
        }
        
        public static string RMC_Action_Export_DVRS {
            get {
                return ResourceManager.GetString("RMC_Action_Export_DVRS", resourceCulture);
            }
        }
        
        public static string RMC_Action_Export_GridToFile {
            get {
                return ResourceManager.GetString("RMC_Action_Export_GridToFile", resourceCulture);
            }
        }
        
        public static string RMC_Action_Export_HomeSet {
            get {
                return ResourceManager.GetString("RMC_Action_Export_HomeSet", resourceCulture);
            }
        }
        
        public static string RMC_Action_Export_Radio {
            get {
                return ResourceManager.GetString("RMC_Action_Export_Radio", resourceCulture);
            }
        }
        
        public static string RMC_Action_Export_ToKMF {
            get {
                return ResourceManager.GetString("RMC_Action_Export_ToKMF", resourceCulture);
            }
        }
        
        public static string RMC_Action_Export_ToMNISXML {
            get {
                return ResourceManager.GetString("RMC_Action_Export_ToMNISXML", resourceCulture);
            }
        }
        
        public static string RMC_Action_ExportGrid {
            get {
                return ResourceManager.GetString("RMC_Action_ExportGrid", resourceCulture);
            }
        }
        
        public static string RMC_Action_Generate {
            get {
                return ResourceManager.GetString("RMC_Action_Generate", resourceCulture);
            }
        }
        
        public static string RMC_Action_Import {
            get {
                return ResourceManager.GetString("RMC_Action_Import", resourceCulture);
            }
        }
        
        public static string RMC_Action_Import_Apps {
            get {
                return ResourceManager.GetString("RMC_Action_Import_Apps", resourceCulture);
            }
        }
        
        public static string RMC_Action_Import_CACertificates {
            get {
                return ResourceManager.GetString("RMC_Action_Import_CACertificates", resourceCulture);
            }
        }
        
        public static string RMC_Action_Import_Certificates {
            get {
                return ResourceManager.GetString("RMC_Action_Import_Certificates", resourceCulture);
            }
        }
        
        public static string RMC_Action_Import_Configurations {
            get {
                return ResourceManager.GetString("RMC_Action_Import_Configurations", resourceCulture);
            }
        }
        
        public static string RMC_Action_Import_FileToGrid {
            get {
                return ResourceManager.GetString("RMC_Action_Import_FileToGrid", resourceCulture);
            }
        }
        
        public static string RMC_Action_Import_Firmwares {
            get {
                return ResourceManager.GetString("RMC_Action_Import_Firmwares", resourceCulture);
            }
        }
        
        public static string RMC_Action_Import_FromConsole {
            get {
                return ResourceManager.GetString("RMC_Action_Import_FromConsole", resourceCulture);
            }
        }
        
        public static string RMC_Action_Import_HomeSets {
            get {
                return ResourceManager.GetString("RMC_Action_Import_HomeSets", resourceCulture);
            }
        }
        
        public static string RMC_Action_Import_LanguagePacks {
            get {
                return ResourceManager.GetString("RMC_Action_Import_LanguagePacks", resourceCulture);
            }
        }
        
        public static string RMC_Action_Import_Packages {
            get {
                return ResourceManager.GetString("RMC_Action_Import_Packages", resourceCulture);
            }
        }
        
        public static string RMC_Action_Import_Radios {
            get {
                return ResourceManager.GetString("RMC_Action_Import_Radios", resourceCulture);
            }
        }
        
        public static string RMC_Action_Import_Shortcuts {
            get {
                return ResourceManager.GetString("RMC_Action_Import_Shortcuts", resourceCulture);
            }
        }
        
        public static string RMC_Action_Import_TextToSpeechs {
            get {
                return ResourceManager.GetString("RMC_Action_Import_TextToSpeechs", resourceCulture);
            }
        }
        
        public static string RMC_Action_Import_VoiceAnnouncements {
            get {
                return ResourceManager.GetString("RMC_Action_Import_VoiceAnnouncements", resourceCulture);
            }
        }
        
        public static string RMC_Action_Import_Widgets {
            get {
                return ResourceManager.GetString("RMC_Action_Import_Widgets", resourceCulture);
            }
        }
        
        public static string RMC_Action_ImportFromApk {
            get {
                return ResourceManager.GetString("RMC_Action_ImportFromApk", resourceCulture);
            }
        }
        
        public static string RMC_Action_ImportFromXml {
            get {
                return ResourceManager.GetString("RMC_Action_ImportFromXml", resourceCulture);
            }
        }
        
        public static string RMC_Action_ImportGrid {
            get {
                return ResourceManager.GetString("RMC_Action_ImportGrid", resourceCulture);
            }
        }
        
        public static string RMC_Action_Jobs {
            get {
                return ResourceManager.GetString("RMC_Action_Jobs", resourceCulture);
            }
        }
        
        public static string RMC_Action_License_RestoreRadioLicense {
            get {
                return ResourceManager.GetString("RMC_Action_License_RestoreRadioLicense", resourceCulture);
            }
        }
        
        public static string RMC_Action_ModifyCodeplugPassword {
            get {
                return ResourceManager.GetString("RMC_Action_ModifyCodeplugPassword", resourceCulture);
            }
        }
        
        public static string RMC_Action_MoveToPosition {
            get {
                return ResourceManager.GetString("RMC_Action_MoveToPosition", resourceCulture);
            }
        }
        
        public static string RMC_Action_New {
            get {
                return ResourceManager.GetString("RMC_Action_New", resourceCulture);
            }
        }
        
        public static string RMC_Action_No {
            get {
                return ResourceManager.GetString("RMC_Action_No", resourceCulture);
            }
        }
        
        public static string RMC_Action_OK {
            get {
                return ResourceManager.GetString("RMC_Action_OK", resourceCulture);
            }
        }
        
        public static string RMC_Action_Paste {
            get {
                return ResourceManager.GetString("RMC_Action_Paste", resourceCulture);
            }
        }
        
        public static string RMC_Action_TELTERA_Password_Add {
            get {
                return ResourceManager.GetString("RMC_Action_TELTERA_Password_Add", resourceCulture);
            }
        }
        
        public static string RMC_Action_TELTERA_Password_ChangeID {
            get {
                return ResourceManager.GetString("RMC_Action_TELTERA_Password_ChangeID", resourceCulture);
            }
        }
        
        public static string RMC_Action_TELTERA_Password_ChangeValue {
            get {
                return ResourceManager.GetString("RMC_Action_TELTERA_Password_ChangeValue", resourceCulture);
            }
        }
        
        public static string RMC_Action_TELTERA_Password_Delete {
            get {
                return ResourceManager.GetString("RMC_Action_TELTERA_Password_Delete", resourceCulture);
            }
        }
        
        public static string RMC_Action_PreviewHomeSet {
            get {
                return ResourceManager.GetString("RMC_Action_PreviewHomeSet", resourceCulture);
            }
        }
        
        public static string RMC_Action_Print {
            get {
                return ResourceManager.GetString("RMC_Action_Print", resourceCulture);
            }
        }
        
        public static string RMC_Action_PrintPreview {
            get {
                return ResourceManager.GetString("RMC_Action_PrintPreview", resourceCulture);
            }
        }
        
        public static string RMC_Action_Proceed {
            get {
                return ResourceManager.GetString("RMC_Action_Proceed", resourceCulture);
            }
        }
        
        public static string RMC_Action_ProceedAnyway {
            get {
                return ResourceManager.GetString("RMC_Action_ProceedAnyway", resourceCulture);
            }
        }
        
        public static string RMC_Action_Query {
            get {
                return ResourceManager.GetString("RMC_Action_Query", resourceCulture);
            }
        }
        
        public static string RMC_Action_Radio_Restore {
            get {
                return ResourceManager.GetString("RMC_Action_Radio_Restore", resourceCulture);
            }
        }
        
        public static string RMC_Action_Radio_ShowDetails {
            get {
                return ResourceManager.GetString("RMC_Action_Radio_ShowDetails", resourceCulture);
            }
        }
        
        public static string RMC_Action_Radios {
            get {
                return ResourceManager.GetString("RMC_Action_Radios", resourceCulture);
            }
        }
        
        public static string RMC_Action_RadioSystems {
            get {
                return ResourceManager.GetString("RMC_Action_RadioSystems", resourceCulture);
            }
        }
        
        public static string RMC_Action_Recover {
            get {
                return ResourceManager.GetString("RMC_Action_Recover", resourceCulture);
            }
        }
        
        public static string RMC_Action_RegenerateSets {
            get {
                return ResourceManager.GetString("RMC_Action_RegenerateSets", resourceCulture);
            }
        }
        
        public static string RMC_Action_Register {
            get {
                return ResourceManager.GetString("RMC_Action_Register", resourceCulture);
            }
        }
        
        public static string RMC_Action_Remove {
            get {
                return ResourceManager.GetString("RMC_Action_Remove", resourceCulture);
            }
        }
        
        public static string RMC_Action_ResetField_AllInOneRadio {
            get {
                return ResourceManager.GetString("RMC_Action_ResetField_AllInOneRadio", resourceCulture);
            }
        }
        
        public static string RMC_Action_ResetField_AllInvalidFields {
            get {
                return ResourceManager.GetString("RMC_Action_ResetField_AllInvalidFields", resourceCulture);
            }
        }
        
        public static string RMC_Action_ResetField_CurrentTopSet {
            get {
                return ResourceManager.GetString("RMC_Action_ResetField_CurrentTopSet", resourceCulture);
            }
        }
        
        public static string RMC_Action_ResetIdentifiers {
            get {
                return ResourceManager.GetString("RMC_Action_ResetIdentifiers", resourceCulture);
            }
        }
        
        public static string RMC_Action_Restore {
            get {
                return ResourceManager.GetString("RMC_Action_Restore", resourceCulture);
            }
        }
        
        public static string RMC_Action_Retry {
            get {
                return ResourceManager.GetString("RMC_Action_Retry", resourceCulture);
            }
        }
        
        public static string RMC_Action_Run {
            get {
                return ResourceManager.GetString("RMC_Action_Run", resourceCulture);
            }
        }
        
        public static string RMC_Action_Save {
            get {
                return ResourceManager.GetString("RMC_Action_Save", resourceCulture);
            }
        }
        
        public static string RMC_Action_SaveAs {
            get {
                return ResourceManager.GetString("RMC_Action_SaveAs", resourceCulture);
            }
        }
        
        public static string RMC_Action_SaveConfiguration {
            get {
                return ResourceManager.GetString("RMC_Action_SaveConfiguration", resourceCulture);
            }
        }
        
        public static string RMC_Action_SaveSet {
            get {
                return ResourceManager.GetString("RMC_Action_SaveSet", resourceCulture);
            }
        }
        
        public static string RMC_Action_Scheduler {
            get {
                return ResourceManager.GetString("RMC_Action_Scheduler", resourceCulture);
            }
        }
        
        public static string RMC_Action_Select {
            get {
                return ResourceManager.GetString("RMC_Action_Select", resourceCulture);
            }
        }
        
        public static string RMC_Action_SelectTemplate {
            get {
                return ResourceManager.GetString("RMC_Action_SelectTemplate", resourceCulture);
            }
        }
        
        public static string RMC_Action_Show_Sets {
            get {
                return ResourceManager.GetString("RMC_Action_Show_Sets", resourceCulture);
            }
        }
        
        public static string RMC_Action_ShowDetails_Tooltip {
            get {
                return ResourceManager.GetString("RMC_Action_ShowDetails_Tooltip", resourceCulture);
            }
        }
        
        public static string RMC_Action_ShowRelatedConfigurations {
            get {
                return ResourceManager.GetString("RMC_Action_ShowRelatedConfigurations", resourceCulture);
            }
        }
        
        public static string RMC_Action_ShowRelatedSets {
            get {
                return ResourceManager.GetString("RMC_Action_ShowRelatedSets", resourceCulture);
            }
        }
        
        public static string RMC_Action_SpellCheck {
            get {
                return ResourceManager.GetString("RMC_Action_SpellCheck", resourceCulture);
            }
        }
        
        public static string RMC_Action_SRO_ActiveLicense {
            get {
                return ResourceManager.GetString("RMC_Action_SRO_ActiveLicense", resourceCulture);
            }
        }
        
        public static string RMC_Action_SRO_Adding {
            get {
                return ResourceManager.GetString("RMC_Action_SRO_Adding", resourceCulture);
            }
        }
        
        public static string RMC_Action_SRO_Cloning {
            get {
                return ResourceManager.GetString("RMC_Action_SRO_Cloning", resourceCulture);
            }
        }
        
        public static string RMC_Action_SRO_Processing {
            get {
                return ResourceManager.GetString("RMC_Action_SRO_Processing", resourceCulture);
            }
        }
        
        public static string RMC_Action_SRO_ReadIDs_Compeleted {
            get {
                return ResourceManager.GetString("RMC_Action_SRO_ReadIDs_Compeleted", resourceCulture);
            }
        }
        
        public static string RMC_Action_SRO_Reading {
            get {
                return ResourceManager.GetString("RMC_Action_SRO_Reading", resourceCulture);
            }
        }
        
        public static string RMC_Action_SRO_RecoverCompleted {
            get {
                return ResourceManager.GetString("RMC_Action_SRO_RecoverCompleted", resourceCulture);
            }
        }
        
        public static string RMC_Action_SRO_Recovering {
            get {
                return ResourceManager.GetString("RMC_Action_SRO_Recovering", resourceCulture);
            }
        }
        
        public static string RMC_Action_SRO_RegisterLicense {
            get {
                return ResourceManager.GetString("RMC_Action_SRO_RegisterLicense", resourceCulture);
            }
        }
        
        public static string RMC_Action_SRO_RegisterLicenseCompleted {
            get {
                return ResourceManager.GetString("RMC_Action_SRO_RegisterLicenseCompleted", resourceCulture);
            }
        }
        
        public static string RMC_Action_SRO_UpgradeCompleted {
            get {
                return ResourceManager.GetString("RMC_Action_SRO_UpgradeCompleted", resourceCulture);
            }
        }
        
        public static string RMC_Action_SRO_Upgrading {
            get {
                return ResourceManager.GetString("RMC_Action_SRO_Upgrading", resourceCulture);
            }
        }
        
        public static string RMC_Action_SRO_Writing {
            get {
                return ResourceManager.GetString("RMC_Action_SRO_Writing", resourceCulture);
            }
        }
        
        public static string RMC_Action_SRO_Writing_Completed {
            get {
                return ResourceManager.GetString("RMC_Action_SRO_Writing_Completed", resourceCulture);
            }
        }
        
        public static string RMC_Action_SROClone {
            get {
                return ResourceManager.GetString("RMC_Action_SROClone", resourceCulture);
            }
        }
        
        public static string RMC_Action_SROLicense {
            get {
                return ResourceManager.GetString("RMC_Action_SROLicense", resourceCulture);
            }
        }
        
        public static string RMC_Action_SRORead {
            get {
                return ResourceManager.GetString("RMC_Action_SRORead", resourceCulture);
            }
        }
        
        public static string RMC_Action_SRORecover {
            get {
                return ResourceManager.GetString("RMC_Action_SRORecover", resourceCulture);
            }
        }
        
        public static string RMC_Action_SROUpgrade {
            get {
                return ResourceManager.GetString("RMC_Action_SROUpgrade", resourceCulture);
            }
        }
        
        public static string RMC_Action_SROWrite {
            get {
                return ResourceManager.GetString("RMC_Action_SROWrite", resourceCulture);
            }
        }
        
        public static string RMC_Action_StopLoading_Tooltip {
            get {
                return ResourceManager.GetString("RMC_Action_StopLoading_Tooltip", resourceCulture);
            }
        }
        
        public static string RMC_Action_ViewTasks {
            get {
                return ResourceManager.GetString("RMC_Action_ViewTasks", resourceCulture);
            }
        }
        
        public static string RMC_Action_Yes {
            get {
                return ResourceManager.GetString("RMC_Action_Yes", resourceCulture);
            }
        }
        
        public static string RMC_Add_RmWidePermission {
            get {
                return ResourceManager.GetString("RMC_Add_RmWidePermission", resourceCulture);
            }
        }
        
        public static string RMC_AddAffiliation_MaximumAreReached {
            get {
                return ResourceManager.GetString("RMC_AddAffiliation_MaximumAreReached", resourceCulture);
            }
        }
        
        public static string RMC_AddAgency_Error {
            get {
                return ResourceManager.GetString("RMC_AddAgency_Error", resourceCulture);
            }
        }
        
        public static string RMC_AddJob_Error {
            get {
                return ResourceManager.GetString("RMC_AddJob_Error", resourceCulture);
            }
        }
        
        public static string RMC_AddMultipleSets_Error {
            get {
                return ResourceManager.GetString("RMC_AddMultipleSets_Error", resourceCulture);
            }
        }
        
        public static string RMC_AddOneSetCopies_Error {
            get {
                return ResourceManager.GetString("RMC_AddOneSetCopies_Error", resourceCulture);
            }
        }
        
        public static string RMC_AddOneSetCopies_MaximumPoolNumberAreReached {
            get {
                return ResourceManager.GetString("RMC_AddOneSetCopies_MaximumPoolNumberAreReached", resourceCulture);
            }
        }
        
        public static string RMC_AddOneSetCopies_MaximumSetsAreReached {
            get {
                return ResourceManager.GetString("RMC_AddOneSetCopies_MaximumSetsAreReached", resourceCulture);
            }
        }
        
        public static string RMC_AddPermanent_MaximumAreReached {
            get {
                return ResourceManager.GetString("RMC_AddPermanent_MaximumAreReached", resourceCulture);
            }
        }
        
        public static string RMC_AddSet_AddFNESetNotAllowed {
            get {
                return ResourceManager.GetString("RMC_AddSet_AddFNESetNotAllowed", resourceCulture);
            }
        }
        
        public static string RMC_AddSet_Error {
            get {
                return ResourceManager.GetString("RMC_AddSet_Error", resourceCulture);
            }
        }
        
        public static string RMC_AddSet_MaximumPoolNumberAreReached {
            get {
                return ResourceManager.GetString("RMC_AddSet_MaximumPoolNumberAreReached", resourceCulture);
            }
        }
        
        public static string RMC_AddSet_NoEnhancedPrivacyKey {
            get {
                return ResourceManager.GetString("RMC_AddSet_NoEnhancedPrivacyKey", resourceCulture);
            }
        }
        
        public static string RMC_AddSet_NoOTAPAuthenticationKey {
            get {
                return ResourceManager.GetString("RMC_AddSet_NoOTAPAuthenticationKey", resourceCulture);
            }
        }
        
        public static string RMC_AddSet_NoPreSharedKey {
            get {
                return ResourceManager.GetString("RMC_AddSet_NoPreSharedKey", resourceCulture);
            }
        }
        
        public static string RMC_AddSet_NoRASKey {
            get {
                return ResourceManager.GetString("RMC_AddSet_NoRASKey", resourceCulture);
            }
        }
        
        public static string RMC_AddSet_NoSymmetricKey {
            get {
                return ResourceManager.GetString("RMC_AddSet_NoSymmetricKey", resourceCulture);
            }
        }
        
        public static string RMC_AddSet_ReachForceloadRecordMaxNumber {
            get {
                return ResourceManager.GetString("RMC_AddSet_ReachForceloadRecordMaxNumber", resourceCulture);
            }
        }
        
        public static string RMC_AddSet_Skipped_DueTo_Delete {
            get {
                return ResourceManager.GetString("RMC_AddSet_Skipped_DueTo_Delete", resourceCulture);
            }
        }
        
        public static string RMC_AddSet_SystemKeyNotLoaded {
            get {
                return ResourceManager.GetString("RMC_AddSet_SystemKeyNotLoaded", resourceCulture);
            }
        }
        
        public static string RMC_AddSet_WACNKeyNotLoaded {
            get {
                return ResourceManager.GetString("RMC_AddSet_WACNKeyNotLoaded", resourceCulture);
            }
        }
        
        public static string RMC_AddSets_MaximumSetsAreReached {
            get {
                return ResourceManager.GetString("RMC_AddSets_MaximumSetsAreReached", resourceCulture);
            }
        }
        
        public static string RMC_Agency {
            get {
                return ResourceManager.GetString("RMC_Agency", resourceCulture);
            }
        }
        
        public static string RMC_AgencyName_Lookup_Warning {
            get {
                return ResourceManager.GetString("RMC_AgencyName_Lookup_Warning", resourceCulture);
            }
        }
        
        public static string RMC_AgencyRole {
            get {
                return ResourceManager.GetString("RMC_AgencyRole", resourceCulture);
            }
        }
        
        public static string RMC_AgencySelect {
            get {
                return ResourceManager.GetString("RMC_AgencySelect", resourceCulture);
            }
        }
        
        public static string RMC_AnaysisPackageFailed {
            get {
                return ResourceManager.GetString("RMC_AnaysisPackageFailed", resourceCulture);
            }
        }
        
        public static string RMC_APKApplication_Modified {
            get {
                return ResourceManager.GetString("RMC_APKApplication_Modified", resourceCulture);
            }
        }
        
        public static string RMC_APKApplicationModified {
            get {
                return ResourceManager.GetString("RMC_APKApplicationModified", resourceCulture);
            }
        }
        
        public static string RMC_APNList_FailedToReadXML {
            get {
                return ResourceManager.GetString("RMC_APNList_FailedToReadXML", resourceCulture);
            }
        }
        
        public static string RMC_APNList_InvalidXMLAttribute {
            get {
                return ResourceManager.GetString("RMC_APNList_InvalidXMLAttribute", resourceCulture);
            }
        }
        
        public static string RMC_APNList_InvalidXMLFormat {
            get {
                return ResourceManager.GetString("RMC_APNList_InvalidXMLFormat", resourceCulture);
            }
        }
        
        public static string RMC_App_Files {
            get {
                return ResourceManager.GetString("RMC_App_Files", resourceCulture);
            }
        }
        
        public static string RMC_ApplicationCFS_25HKZ_Validate_Error {
            get {
                return ResourceManager.GetString("RMC_ApplicationCFS_25HKZ_Validate_Error", resourceCulture);
            }
        }
        
        public static string RMC_ApplicationCFS_NonSpainFreq_Validate_Error {
            get {
                return ResourceManager.GetString("RMC_ApplicationCFS_NonSpainFreq_Validate_Error", resourceCulture);
            }
        }
        
        public static string RMC_ApplicationCFS_NPSPAC_Validate_Error {
            get {
                return ResourceManager.GetString("RMC_ApplicationCFS_NPSPAC_Validate_Error", resourceCulture);
            }
        }
        
        public static string RMC_ApplicationCFS_SpainFreq_Validate_Error {
            get {
                return ResourceManager.GetString("RMC_ApplicationCFS_SpainFreq_Validate_Error", resourceCulture);
            }
        }
        
        public static string RMC_AppLicense {
            get {
                return ResourceManager.GetString("RMC_AppLicense", resourceCulture);
            }
        }
        
        public static string RMC_AppLicenseView_Status_Available {
            get {
                return ResourceManager.GetString("RMC_AppLicenseView_Status_Available", resourceCulture);
            }
        }
        
        public static string RMC_AppLicenseView_Status_Purchase {
            get {
                return ResourceManager.GetString("RMC_AppLicenseView_Status_Purchase", resourceCulture);
            }
        }
        
        public static string RMC_AppLicenseView_StatusColumn {
            get {
                return ResourceManager.GetString("RMC_AppLicenseView_StatusColumn", resourceCulture);
            }
        }
        
        public static string RMC_ApplyCodeplug_Error {
            get {
                return ResourceManager.GetString("RMC_ApplyCodeplug_Error", resourceCulture);
            }
        }
        
        public static string RMC_ApplyTemplate_Error {
            get {
                return ResourceManager.GetString("RMC_ApplyTemplate_Error", resourceCulture);
            }
        }
        
        public static string RMC_ApplyTemplate_Radios {
            get {
                return ResourceManager.GetString("RMC_ApplyTemplate_Radios", resourceCulture);
            }
        }
        
        public static string RMC_AppsModified {
            get {
                return ResourceManager.GetString("RMC_AppsModified", resourceCulture);
            }
        }
        
        public static string RMC_AssignSet_Error {
            get {
                return ResourceManager.GetString("RMC_AssignSet_Error", resourceCulture);
            }
        }
        
        public static string RMC_Astro_Cannot_ResotreUpgrade_Job {
            get {
                return ResourceManager.GetString("RMC_Astro_Cannot_ResotreUpgrade_Job", resourceCulture);
            }
        }
        
        public static string RMC_ASTRO_LP_Package_Invalid {
            get {
                return ResourceManager.GetString("RMC_ASTRO_LP_Package_Invalid", resourceCulture);
            }
        }
    }
}
