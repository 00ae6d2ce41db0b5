namespace Pritatro.CommonCPS.ResourceRepository {
    public partial class Resources {
        
        public static string RMC_Confirmation_LeaveSet_Root {
            get {
                return ResourceManager.GetString("RMC_Confirmation_LeaveSet_Root", resourceCulture);
            }
        }
        
        public static string RMC_Confirmation_ReplaceSet {
            get {
                return ResourceManager.GetString("RMC_Confirmation_ReplaceSet", resourceCulture);
            }
        }
        
        public static string RMC_Confirmation_SaveHomeSet {
            get {
                return ResourceManager.GetString("RMC_Confirmation_SaveHomeSet", resourceCulture);
            }
        }
        
        public static string RMC_Confirmation_SaveHomeSet_Description {
            get {
                return ResourceManager.GetString("RMC_Confirmation_SaveHomeSet_Description", resourceCulture);
            }
        }
        
        public static string RMC_Confirmation_SaveSet {
            get {
                return ResourceManager.GetString("RMC_Confirmation_SaveSet", resourceCulture);
            }
        }
        
        public static string RMC_Confirmation_SaveSet_BeforeOperation {
            get {
                return ResourceManager.GetString("RMC_Confirmation_SaveSet_BeforeOperation", resourceCulture);
            }
        }
        
        public static string RMC_Confirmation_SaveSet_Description {
            get {
                return ResourceManager.GetString("RMC_Confirmation_SaveSet_Description", resourceCulture);
            }
        }
        
        public static string RMC_Confirmation_SROGeneralErrorDescription {
            get {
                return ResourceManager.GetString("RMC_Confirmation_SROGeneralErrorDescription", resourceCulture);
            }
        }
        
        public static string RMC_Confirmation_SROSelectDevice {
            get {
                return ResourceManager.GetString("RMC_Confirmation_SROSelectDevice", resourceCulture);
            }
        }
        
        public static string RMC_Confirmation_TemplateRadioConversion {
            get {
                return ResourceManager.GetString("RMC_Confirmation_TemplateRadioConversion", resourceCulture);
            }
        }
        
        public static string RMC_Confirmed_Password {
            get {
                return ResourceManager.GetString("RMC_Confirmed_Password", resourceCulture);
            }
        }
        
        public static string RMC_Connected_To_Server_Windows {
            get {
                return ResourceManager.GetString("RMC_Connected_To_Server_Windows", resourceCulture);
            }
        }
        
        public static string RMC_Connection_Address {
            get {
                return ResourceManager.GetString("RMC_Connection_Address", resourceCulture);
            }
        }
        
        public static string RMC_Connection_AuthenticationMethod {
            get {
                return ResourceManager.GetString("RMC_Connection_AuthenticationMethod", resourceCulture);
            }
        }
        
        public static string RMC_Connection_DealerInfo {
            get {
                return ResourceManager.GetString("RMC_Connection_DealerInfo", resourceCulture);
            }
        }
        
        public static string RMC_Connection_Language {
            get {
                return ResourceManager.GetString("RMC_Connection_Language", resourceCulture);
            }
        }
        
        public static string RMC_Connection_Port {
            get {
                return ResourceManager.GetString("RMC_Connection_Port", resourceCulture);
            }
        }
        
        public static string RMC_Connection_ServerDetails {
            get {
                return ResourceManager.GetString("RMC_Connection_ServerDetails", resourceCulture);
            }
        }
        
        public static string RMC_Content_RemoveSetConfiguration {
            get {
                return ResourceManager.GetString("RMC_Content_RemoveSetConfiguration", resourceCulture);
            }
        }
        
        public static string RMC_ContextMenu_Add {
            get {
                return ResourceManager.GetString("RMC_ContextMenu_Add", resourceCulture);
            }
        }
        
        public static string RMC_ContextMenu_AddChannel {
            get {
                return ResourceManager.GetString("RMC_ContextMenu_AddChannel", resourceCulture);
            }
        }
        
        public static string RMC_ContextMenu_AddClause {
            get {
                return ResourceManager.GetString("RMC_ContextMenu_AddClause", resourceCulture);
            }
        }
        
        public static string RMC_ContextMenu_AddConfigurationPermissions {
            get {
                return ResourceManager.GetString("RMC_ContextMenu_AddConfigurationPermissions", resourceCulture);
            }
        }
        
        public static string RMC_ContextMenu_AddMultipleSets {
            get {
                return ResourceManager.GetString("RMC_ContextMenu_AddMultipleSets", resourceCulture);
            }
        }
        
        public static string RMC_ContextMenu_AddRadioPermissions {
            get {
                return ResourceManager.GetString("RMC_ContextMenu_AddRadioPermissions", resourceCulture);
            }
        }
        
        public static string RMC_ContextMenu_AddShareableSetPermissions {
            get {
                return ResourceManager.GetString("RMC_ContextMenu_AddShareableSetPermissions", resourceCulture);
            }
        }
        
        public static string RMC_ContextMenu_AssignChannels {
            get {
                return ResourceManager.GetString("RMC_ContextMenu_AssignChannels", resourceCulture);
            }
        }
        
        public static string RMC_ContextMenu_CancelJob {
            get {
                return ResourceManager.GetString("RMC_ContextMenu_CancelJob", resourceCulture);
            }
        }
        
        public static string RMC_ContextMenu_Clone {
            get {
                return ResourceManager.GetString("RMC_ContextMenu_Clone", resourceCulture);
            }
        }
        
        public static string RMC_ContextMenu_Compare {
            get {
                return ResourceManager.GetString("RMC_ContextMenu_Compare", resourceCulture);
            }
        }
        
        public static string RMC_ContextMenu_CompareAssignedConfiguration {
            get {
                return ResourceManager.GetString("RMC_ContextMenu_CompareAssignedConfiguration", resourceCulture);
            }
        }
        
        public static string RMC_ContextMenu_CompareConfiguration {
            get {
                return ResourceManager.GetString("RMC_ContextMenu_CompareConfiguration", resourceCulture);
            }
        }
        
        public static string RMC_ContextMenu_CompareJobs {
            get {
                return ResourceManager.GetString("RMC_ContextMenu_CompareJobs", resourceCulture);
            }
        }
        
        public static string RMC_ContextMenu_CompareLastProgrammed {
            get {
                return ResourceManager.GetString("RMC_ContextMenu_CompareLastProgrammed", resourceCulture);
            }
        }
        
        public static string RMC_ContextMenu_CompleteJob {
            get {
                return ResourceManager.GetString("RMC_ContextMenu_CompleteJob", resourceCulture);
            }
        }
        
        public static string RMC_ContextMenu_Copy {
            get {
                return ResourceManager.GetString("RMC_ContextMenu_Copy", resourceCulture);
            }
        }
        
        public static string RMC_ContextMenu_CopyIdentity {
            get {
                return ResourceManager.GetString("RMC_ContextMenu_CopyIdentity", resourceCulture);
            }
        }
        
        public static string RMC_ContextMenu_Delete {
            get {
                return ResourceManager.GetString("RMC_ContextMenu_Delete", resourceCulture);
            }
        }
        
        public static string RMC_ContextMenu_DeleteClause {
            get {
                return ResourceManager.GetString("RMC_ContextMenu_DeleteClause", resourceCulture);
            }
        }
        
        public static string RMC_ContextMenu_DiscardChanges {
            get {
                return ResourceManager.GetString("RMC_ContextMenu_DiscardChanges", resourceCulture);
            }
        }
        
        public static string RMC_ContextMenu_EditConfiguration {
            get {
                return ResourceManager.GetString("RMC_ContextMenu_EditConfiguration", resourceCulture);
            }
        }
        
        public static string RMC_ContextMenu_EditQuery {
            get {
                return ResourceManager.GetString("RMC_ContextMenu_EditQuery", resourceCulture);
            }
        }
        
        public static string RMC_ContextMenu_EditTemplate {
            get {
                return ResourceManager.GetString("RMC_ContextMenu_EditTemplate", resourceCulture);
            }
        }
        
        public static string RMC_ContextMenu_ExportRadio {
            get {
                return ResourceManager.GetString("RMC_ContextMenu_ExportRadio", resourceCulture);
            }
        }
        
        public static string RMC_ContextMenu_FillDown {
            get {
                return ResourceManager.GetString("RMC_ContextMenu_FillDown", resourceCulture);
            }
        }
        
        public static string RMC_ContextMenu_FillUp {
            get {
                return ResourceManager.GetString("RMC_ContextMenu_FillUp", resourceCulture);
            }
        }
        
        public static string RMC_ContextMenu_GroupClause {
            get {
                return ResourceManager.GetString("RMC_ContextMenu_GroupClause", resourceCulture);
            }
        }
        
        public static string RMC_ContextMenu_InsertClause {
            get {
                return ResourceManager.GetString("RMC_ContextMenu_InsertClause", resourceCulture);
            }
        }
        
        public static string RMC_ContextMenu_MoveDevice {
            get {
                return ResourceManager.GetString("RMC_ContextMenu_MoveDevice", resourceCulture);
            }
        }
        
        public static string RMC_ContextMenu_MoveQuery {
            get {
                return ResourceManager.GetString("RMC_ContextMenu_MoveQuery", resourceCulture);
            }
        }
        
        public static string RMC_ContextMenu_NavigateToSource {
            get {
                return ResourceManager.GetString("RMC_ContextMenu_NavigateToSource", resourceCulture);
            }
        }
        
        public static string RMC_ContextMenu_NavigateToTarget {
            get {
                return ResourceManager.GetString("RMC_ContextMenu_NavigateToTarget", resourceCulture);
            }
        }
        
        public static string RMC_ContextMenu_NewGroup {
            get {
                return ResourceManager.GetString("RMC_ContextMenu_NewGroup", resourceCulture);
            }
        }
        
        public static string RMC_ContextMenu_NewGWSiteSelection {
            get {
                return ResourceManager.GetString("RMC_ContextMenu_NewGWSiteSelection", resourceCulture);
            }
        }
        
        public static string RMC_ContextMenu_NewQueryGroup {
            get {
                return ResourceManager.GetString("RMC_ContextMenu_NewQueryGroup", resourceCulture);
            }
        }
        
        public static string RMC_ContextMenu_NewRFGWSiteSelection {
            get {
                return ResourceManager.GetString("RMC_ContextMenu_NewRFGWSiteSelection", resourceCulture);
            }
        }
        
        public static string RMC_ContextMenu_NewRFSiteSelection {
            get {
                return ResourceManager.GetString("RMC_ContextMenu_NewRFSiteSelection", resourceCulture);
            }
        }
        
        public static string RMC_ContextMenu_NewSiteSelection {
            get {
                return ResourceManager.GetString("RMC_ContextMenu_NewSiteSelection", resourceCulture);
            }
        }
        
        public static string RMC_ContextMenu_PasteIdentity {
            get {
                return ResourceManager.GetString("RMC_ContextMenu_PasteIdentity", resourceCulture);
            }
        }
        
        public static string RMC_ContextMenu_Radio_Conversion {
            get {
                return ResourceManager.GetString("RMC_ContextMenu_Radio_Conversion", resourceCulture);
            }
        }
        
        public static string RMC_ContextMenu_Recover {
            get {
                return ResourceManager.GetString("RMC_ContextMenu_Recover", resourceCulture);
            }
        }
        
        public static string RMC_ContextMenu_Rename {
            get {
                return ResourceManager.GetString("RMC_ContextMenu_Rename", resourceCulture);
            }
        }
        
        public static string RMC_ContextMenu_Reports {
            get {
                return ResourceManager.GetString("RMC_ContextMenu_Reports", resourceCulture);
            }
        }
        
        public static string RMC_ContextMenu_ScheduleJob {
            get {
                return ResourceManager.GetString("RMC_ContextMenu_ScheduleJob", resourceCulture);
            }
        }
        
        public static string RMC_ContextMenu_SelectApplications {
            get {
                return ResourceManager.GetString("RMC_ContextMenu_SelectApplications", resourceCulture);
            }
        }
        
        public static string RMC_ContextMenu_SelectCertificates {
            get {
                return ResourceManager.GetString("RMC_ContextMenu_SelectCertificates", resourceCulture);
            }
        }
        
        public static string RMC_ContextMenu_SelectConfiguration {
            get {
                return ResourceManager.GetString("RMC_ContextMenu_SelectConfiguration", resourceCulture);
            }
        }
        
        public static string RMC_ContextMenu_SelectFirmware {
            get {
                return ResourceManager.GetString("RMC_ContextMenu_SelectFirmware", resourceCulture);
            }
        }
        
        public static string RMC_ContextMenu_SelectFlashPort {
            get {
                return ResourceManager.GetString("RMC_ContextMenu_SelectFlashPort", resourceCulture);
            }
        }
        
        public static string RMC_ContextMenu_SelectHomeSet {
            get {
                return ResourceManager.GetString("RMC_ContextMenu_SelectHomeSet", resourceCulture);
            }
        }
        
        public static string RMC_ContextMenu_SelectIPProgramSystem {
            get {
                return ResourceManager.GetString("RMC_ContextMenu_SelectIPProgramSystem", resourceCulture);
            }
        }
        
        public static string RMC_ContextMenu_SelectMVO {
            get {
                return ResourceManager.GetString("RMC_ContextMenu_SelectMVO", resourceCulture);
            }
        }
        
        public static string RMC_ContextMenu_SelectPackage {
            get {
                return ResourceManager.GetString("RMC_ContextMenu_SelectPackage", resourceCulture);
            }
        }
        
        public static string RMC_ContextMenu_SelectTELTERAFirmware {
            get {
                return ResourceManager.GetString("RMC_ContextMenu_SelectTELTERAFirmware", resourceCulture);
            }
        }
        
        public static string RMC_ContextMenu_ShowFeatureSets {
            get {
                return ResourceManager.GetString("RMC_ContextMenu_ShowFeatureSets", resourceCulture);
            }
        }
        
        public static string RMC_ContextMenu_ShowRelatedRadios {
            get {
                return ResourceManager.GetString("RMC_ContextMenu_ShowRelatedRadios", resourceCulture);
            }
        }
        
        public static string RMC_ContextMenu_SpellCheck {
            get {
                return ResourceManager.GetString("RMC_ContextMenu_SpellCheck", resourceCulture);
            }
        }
        
        public static string RMC_ContextMenu_Template_Conversion {
            get {
                return ResourceManager.GetString("RMC_ContextMenu_Template_Conversion", resourceCulture);
            }
        }
        
        public static string RMC_ContextMenu_UnGroupClause {
            get {
                return ResourceManager.GetString("RMC_ContextMenu_UnGroupClause", resourceCulture);
            }
        }
        
        public static string RMC_ContextMenu_UpdateRadio {
            get {
                return ResourceManager.GetString("RMC_ContextMenu_UpdateRadio", resourceCulture);
            }
        }
        
        public static string RMC_ContextMenu_Upgrade {
            get {
                return ResourceManager.GetString("RMC_ContextMenu_Upgrade", resourceCulture);
            }
        }
        
        public static string RMC_ContextMenu_UpgradeCodeplugVersion {
            get {
                return ResourceManager.GetString("RMC_ContextMenu_UpgradeCodeplugVersion", resourceCulture);
            }
        }
        
        public static string RMC_ContextMenu_UpgradeLanguagePack {
            get {
                return ResourceManager.GetString("RMC_ContextMenu_UpgradeLanguagePack", resourceCulture);
            }
        }
        
        public static string RMC_ControllerHostID_Missing {
            get {
                return ResourceManager.GetString("RMC_ControllerHostID_Missing", resourceCulture);
            }
        }
        
        public static string RMC_CopiedRadio_NoMVO_Warning_For_ImportCSV {
            get {
                return ResourceManager.GetString("RMC_CopiedRadio_NoMVO_Warning_For_ImportCSV", resourceCulture);
            }
        }
        
        public static string RMC_CopiedRadioNotExist_Warning_For_ImportCSV {
            get {
                return ResourceManager.GetString("RMC_CopiedRadioNotExist_Warning_For_ImportCSV", resourceCulture);
            }
        }
        
        public static string RMC_CopyConfigurationView_ConfigurationName {
            get {
                return ResourceManager.GetString("RMC_CopyConfigurationView_ConfigurationName", resourceCulture);
            }
        }
        
        public static string RMC_CopyConfigurationView_DeepCopy {
            get {
                return ResourceManager.GetString("RMC_CopyConfigurationView_DeepCopy", resourceCulture);
            }
        }
        
        public static string RMC_CopyConfigurationView_RenameSet {
            get {
                return ResourceManager.GetString("RMC_CopyConfigurationView_RenameSet", resourceCulture);
            }
        }
        
        public static string RMC_CopyConfigurationView_SuffixOfConfigurations {
            get {
                return ResourceManager.GetString("RMC_CopyConfigurationView_SuffixOfConfigurations", resourceCulture);
            }
        }
        
        public static string RMC_CopySet_Error {
            get {
                return ResourceManager.GetString("RMC_CopySet_Error", resourceCulture);
            }
        }
        
        public static string RMC_CopySetFrom_AliasNameTrkSys_SystemKeyNotLoaded {
            get {
                return ResourceManager.GetString("RMC_CopySetFrom_AliasNameTrkSys_SystemKeyNotLoaded", resourceCulture);
            }
        }
        
        public static string RMC_CopySetFrom_ConcurrentIssue {
            get {
                return ResourceManager.GetString("RMC_CopySetFrom_ConcurrentIssue", resourceCulture);
            }
        }
        
        public static string RMC_CopySetFrom_Error {
            get {
                return ResourceManager.GetString("RMC_CopySetFrom_Error", resourceCulture);
            }
        }
        
        public static string RMC_Could_Not_Read_File {
            get {
                return ResourceManager.GetString("RMC_Could_Not_Read_File", resourceCulture);
            }
        }
        
        public static string RMC_CPC_EditCodeplug_Error {
            get {
                return ResourceManager.GetString("RMC_CPC_EditCodeplug_Error", resourceCulture);
            }
        }
        
        public static string RMC_CPS_Connected_Devices_Title {
            get {
                return ResourceManager.GetString("RMC_CPS_Connected_Devices_Title", resourceCulture);
            }
        }
        
        public static string RMC_CPS_Remaining_Password_Attempts {
            get {
                return ResourceManager.GetString("RMC_CPS_Remaining_Password_Attempts", resourceCulture);
            }
        }
        
        public static string RMC_CPSGenaralError {
            get {
                return ResourceManager.GetString("RMC_CPSGenaralError", resourceCulture);
            }
        }
        
        public static string RMC_CPSVersionError {
            get {
                return ResourceManager.GetString("RMC_CPSVersionError", resourceCulture);
            }
        }
        
        public static string RMC_Create_DiscoveryChannel_Failed {
            get {
                return ResourceManager.GetString("RMC_Create_DiscoveryChannel_Failed", resourceCulture);
            }
        }
        
        public static string RMC_Create_JobContainer_Error {
            get {
                return ResourceManager.GetString("RMC_Create_JobContainer_Error", resourceCulture);
            }
        }
        
        public static string RMC_CreateServerClientFailed {
            get {
                return ResourceManager.GetString("RMC_CreateServerClientFailed", resourceCulture);
            }
        }
        
        public static string RMC_CSVField_DelChar {
            get {
                return ResourceManager.GetString("RMC_CSVField_DelChar", resourceCulture);
            }
        }
        
        public static string RMC_CSVFileFilter {
            get {
                return ResourceManager.GetString("RMC_CSVFileFilter", resourceCulture);
            }
        }
        
        public static string RMC_CSVFileFormat_Error {
            get {
                return ResourceManager.GetString("RMC_CSVFileFormat_Error", resourceCulture);
            }
        }
        
        public static string RMC_DatabaseSize {
            get {
                return ResourceManager.GetString("RMC_DatabaseSize", resourceCulture);
            }
        }
        
        public static string RMC_DatabaseSizeInfo {
            get {
                return ResourceManager.GetString("RMC_DatabaseSizeInfo", resourceCulture);
            }
        }
        
        public static string RMC_DataMining_Completed {
            get {
                return ResourceManager.GetString("RMC_DataMining_Completed", resourceCulture);
            }
        }
        
        public static string RMC_DataMining_Completed_NoData {
            get {
                return ResourceManager.GetString("RMC_DataMining_Completed_NoData", resourceCulture);
            }
        }
        
        public static string RMC_DataMining_Processing {
            get {
                return ResourceManager.GetString("RMC_DataMining_Processing", resourceCulture);
            }
        }
        
        public static string RMC_DataMining_Start {
            get {
                return ResourceManager.GetString("RMC_DataMining_Start", resourceCulture);
            }
        }
        
        public static string RMC_DataMiningConfigComments {
            get {
                return ResourceManager.GetString("RMC_DataMiningConfigComments", resourceCulture);
            }
        }
        
        public static string RMC_DataMiningConfigModifiedDateTime {
            get {
                return ResourceManager.GetString("RMC_DataMiningConfigModifiedDateTime", resourceCulture);
            }
        }
        
        public static string RMC_DataMiningConfigName {
            get {
                return ResourceManager.GetString("RMC_DataMiningConfigName", resourceCulture);
            }
        }
        
        public static string RMC_DataMiningToolTip_DateTimeFormat {
            get {
                return ResourceManager.GetString("RMC_DataMiningToolTip_DateTimeFormat", resourceCulture);
            }
        }
        
        public static string RMC_DataMiningToolTip_ValueOctdecimalOrDecimalNumber {
            get {
                return ResourceManager.GetString("RMC_DataMiningToolTip_ValueOctdecimalOrDecimalNumber", resourceCulture);
            }
        }
        
        public static string RMC_DataMiningToolTip_ValuetHexadecimalNumber {
            get {
                return ResourceManager.GetString("RMC_DataMiningToolTip_ValuetHexadecimalNumber", resourceCulture);
            }
        }
        
        public static string RMC_DataMiningToolTip_ValuetHexadecimalOrDecimalNumber {
            get {
                return ResourceManager.GetString("RMC_DataMiningToolTip_ValuetHexadecimalOrDecimalNumber", resourceCulture);
            }
        }
        
        public static string RMC_DataMiningToolTip_ValuetOctdecimalNumber {
            get {
                return ResourceManager.GetString("RMC_DataMiningToolTip_ValuetOctdecimalNumber", resourceCulture);
            }
        }
        
        public static string RMC_DataProfile_Columns {
            get {
                return ResourceManager.GetString("RMC_DataProfile_Columns", resourceCulture);
            }
        }
        
        public static string RMC_DBMigration {
            get {
                return ResourceManager.GetString("RMC_DBMigration", resourceCulture);
            }
        }
        
        public static string RMC_DBMigration_Restart {
            get {
                return ResourceManager.GetString("RMC_DBMigration_Restart", resourceCulture);
            }
        }
        
        public static string RMC_Delete_Extra_CallIDs_Contacts {
            get {
                return ResourceManager.GetString("RMC_Delete_Extra_CallIDs_Contacts", resourceCulture);
            }
        }
        
        public static string RMC_DeleteAgency_Error {
            get {
                return ResourceManager.GetString("RMC_DeleteAgency_Error", resourceCulture);
            }
        }
        
        public static string RMC_DeleteDevice_Error {
            get {
                return ResourceManager.GetString("RMC_DeleteDevice_Error", resourceCulture);
            }
        }
        
        public static string RMC_DeleteDevices_Error {
            get {
                return ResourceManager.GetString("RMC_DeleteDevices_Error", resourceCulture);
            }
        }
        
        public static string RMC_DeletedRadio_Error {
            get {
                return ResourceManager.GetString("RMC_DeletedRadio_Error", resourceCulture);
            }
        }
        
        public static string RMC_DeleteJobContainer_Error {
            get {
                return ResourceManager.GetString("RMC_DeleteJobContainer_Error", resourceCulture);
            }
        }
        
        public static string RMC_DeleteShareableEmbeddedSets {
            get {
                return ResourceManager.GetString("RMC_DeleteShareableEmbeddedSets", resourceCulture);
            }
        }
        
        public static string RMC_DeleteSingleKey_Error {
            get {
                return ResourceManager.GetString("RMC_DeleteSingleKey_Error", resourceCulture);
            }
        }
        
        public static string RMC_DetailForItem {
            get {
                return ResourceManager.GetString("RMC_DetailForItem", resourceCulture);
            }
        }
        
        public static string RMC_DEVICE_NOT_FOUND {
            get {
                return ResourceManager.GetString("RMC_DEVICE_NOT_FOUND", resourceCulture);
            }
        }
        
        public static string RMC_Device_Updated_By_Another_User {
            get {
                return ResourceManager.GetString("RMC_Device_Updated_By_Another_User", resourceCulture);
            }
        }
        
        public static string RMC_DeviceCannotSupportCurrentTempalteLP {
            get {
                return ResourceManager.GetString("RMC_DeviceCannotSupportCurrentTempalteLP", resourceCulture);
            }
        }
        
        public static string RMC_DeviceGroup_All {
            get {
                return ResourceManager.GetString("RMC_DeviceGroup_All", resourceCulture);
            }
        }
        
        public static string RMC_DeviceGroup_NonEmptyDeviceGroupDeletionConfirmation {
            get {
                return ResourceManager.GetString("RMC_DeviceGroup_NonEmptyDeviceGroupDeletionConfirmation", resourceCulture);
            }
        }
        
        public static string RMC_DeviceHasChangedFromWhenEditing {
            get {
                return ResourceManager.GetString("RMC_DeviceHasChangedFromWhenEditing", resourceCulture);
            }
        }
        
        public static string RMC_DeviceHasIncorrectFWVersion {
            get {
                return ResourceManager.GetString("RMC_DeviceHasIncorrectFWVersion", resourceCulture);
            }
        }
        
        public static string RMC_DeviceInWrongStateForEditing {
            get {
                return ResourceManager.GetString("RMC_DeviceInWrongStateForEditing", resourceCulture);
            }
        }
        
        public static string RMC_DeviceNoExistForEditTemplate {
            get {
                return ResourceManager.GetString("RMC_DeviceNoExistForEditTemplate", resourceCulture);
            }
        }
        
        public static string RMC_DeviceNotExist {
            get {
                return ResourceManager.GetString("RMC_DeviceNotExist", resourceCulture);
            }
        }
        
        public static string RMC_DeviceUpdateFailed_JobScheduled {
            get {
                return ResourceManager.GetString("RMC_DeviceUpdateFailed_JobScheduled", resourceCulture);
            }
        }
        
        public static string RMC_DigtalRXTalkgroupList_SetOrClearAffiliation {
            get {
                return ResourceManager.GetString("RMC_DigtalRXTalkgroupList_SetOrClearAffiliation", resourceCulture);
            }
        }
        
        public static string RMC_DigtalRXTalkgroupList_SetOrClearPermanent {
            get {
                return ResourceManager.GetString("RMC_DigtalRXTalkgroupList_SetOrClearPermanent", resourceCulture);
            }
        }
        
        public static string RMC_DigtalRXTalkgroupList_SetOrClearPriority1 {
            get {
                return ResourceManager.GetString("RMC_DigtalRXTalkgroupList_SetOrClearPriority1", resourceCulture);
            }
        }
        
        public static string RMC_DigtalRXTalkgroupList_SetOrClearPriority2 {
            get {
                return ResourceManager.GetString("RMC_DigtalRXTalkgroupList_SetOrClearPriority2", resourceCulture);
            }
        }
        
        public static string RMC_Disable_Apply_ASK_Enabled_Configuraion_To_Non_ASK_Radio {
            get {
                return ResourceManager.GetString("RMC_Disable_Apply_ASK_Enabled_Configuraion_To_Non_ASK_Radio", resourceCulture);
            }
        }
        
        public static string RMC_DiscardChanges_SeleteRadios_ASTRO {
            get {
                return ResourceManager.GetString("RMC_DiscardChanges_SeleteRadios_ASTRO", resourceCulture);
            }
        }
        
        public static string RMC_DiscardChanges_SeleteRadios_PCR {
            get {
                return ResourceManager.GetString("RMC_DiscardChanges_SeleteRadios_PCR", resourceCulture);
            }
        }
        
        public static string RMC_DiscardCodeplug_Error {
            get {
                return ResourceManager.GetString("RMC_DiscardCodeplug_Error", resourceCulture);
            }
        }
        
        public static string RMC_DiscardCodeplugForDevice_Error {
            get {
                return ResourceManager.GetString("RMC_DiscardCodeplugForDevice_Error", resourceCulture);
            }
        }
        
        public static string RMC_DMR3_ImportPBA_NotSupport {
            get {
                return ResourceManager.GetString("RMC_DMR3_ImportPBA_NotSupport", resourceCulture);
            }
        }
        
        public static string RMC_DMR3_LINK_INFO {
            get {
                return ResourceManager.GetString("RMC_DMR3_LINK_INFO", resourceCulture);
            }
        }
        
        public static string RMC_DuplicateDeviceID_ControllerMsg {
            get {
                return ResourceManager.GetString("RMC_DuplicateDeviceID_ControllerMsg", resourceCulture);
            }
        }
        
        public static string RMC_DuplicateDeviceID_MNISMsg {
            get {
                return ResourceManager.GetString("RMC_DuplicateDeviceID_MNISMsg", resourceCulture);
            }
        }
        
        public static string RMC_DuplicateDeviceID_OtherMsg {
            get {
                return ResourceManager.GetString("RMC_DuplicateDeviceID_OtherMsg", resourceCulture);
            }
        }
        
        public static string RMC_DuplicateDeviceID_ParadiseMsg {
            get {
                return ResourceManager.GetString("RMC_DuplicateDeviceID_ParadiseMsg", resourceCulture);
            }
        }
        
        public static string RMC_DuplicateDeviceID_RepeaterMsg {
            get {
                return ResourceManager.GetString("RMC_DuplicateDeviceID_RepeaterMsg", resourceCulture);
            }
        }
        
        public static string RMC_DuplicateTELTERAHomeSetPackage {
            get {
                return ResourceManager.GetString("RMC_DuplicateTELTERAHomeSetPackage", resourceCulture);
            }
        }
        
        public static string RMC_Edit_Configuration_Warning_DuringAnalyze {
            get {
                return ResourceManager.GetString("RMC_Edit_Configuration_Warning_DuringAnalyze", resourceCulture);
            }
        }
        
        public static string RMC_Edit_Configuration_Warning_Li_Radio {
            get {
                return ResourceManager.GetString("RMC_Edit_Configuration_Warning_Li_Radio", resourceCulture);
            }
        }
        
        public static string RMC_Edit_Configuration_Warning_More_Band {
            get {
                return ResourceManager.GetString("RMC_Edit_Configuration_Warning_More_Band", resourceCulture);
            }
        }
        
        public static string RMC_Edit_Configuration_Warning_P25_Common_Air_Radio {
            get {
                return ResourceManager.GetString("RMC_Edit_Configuration_Warning_P25_Common_Air_Radio", resourceCulture);
            }
        }
        
        public static string RMC_Edit_Configuration_Warning_SmartZone {
            get {
                return ResourceManager.GetString("RMC_Edit_Configuration_Warning_SmartZone", resourceCulture);
            }
        }
        
        public static string RMC_Edit_Configuration_Warning_Trunking {
            get {
                return ResourceManager.GetString("RMC_Edit_Configuration_Warning_Trunking", resourceCulture);
            }
        }
        
        public static string RMC_EditCodeplug_DeviceRemoved {
            get {
                return ResourceManager.GetString("RMC_EditCodeplug_DeviceRemoved", resourceCulture);
            }
        }
        
        public static string RMC_EditCodeplug_Error {
            get {
                return ResourceManager.GetString("RMC_EditCodeplug_Error", resourceCulture);
            }
        }
        
        public static string RMC_EditCodeplug_MissArchive {
            get {
                return ResourceManager.GetString("RMC_EditCodeplug_MissArchive", resourceCulture);
            }
        }
        
        public static string RMC_EditConfiguration_Delete {
            get {
                return ResourceManager.GetString("RMC_EditConfiguration_Delete", resourceCulture);
            }
        }
        
        public static string RMC_EditConfiguration_Edit {
            get {
                return ResourceManager.GetString("RMC_EditConfiguration_Edit", resourceCulture);
            }
        }
        
        public static string RMC_EmptyFileName_Error {
            get {
                return ResourceManager.GetString("RMC_EmptyFileName_Error", resourceCulture);
            }
        }
        
        public static string RMC_Encryption {
            get {
                return ResourceManager.GetString("RMC_Encryption", resourceCulture);
            }
        }
        
        public static string RMC_EndDateFollowStartDate {
            get {
                return ResourceManager.GetString("RMC_EndDateFollowStartDate", resourceCulture);
            }
        }
        
        public static string RMC_EndDatePassed {
            get {
                return ResourceManager.GetString("RMC_EndDatePassed", resourceCulture);
            }
        }
        
        public static string RMC_EndDateTimeFollowStartDateTime {
            get {
                return ResourceManager.GetString("RMC_EndDateTimeFollowStartDateTime", resourceCulture);
            }
        }
    }
}
