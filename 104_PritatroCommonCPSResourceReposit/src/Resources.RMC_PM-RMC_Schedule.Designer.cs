namespace Pritatro.CommonCPS.ResourceRepository {
    public partial class Resources {
        
        public static string RMC_PM_TELTERAFirmwareFilter {
            get {
                return ResourceManager.GetString("RMC_PM_TELTERAFirmwareFilter", resourceCulture);
            }
        }
        
        public static string RMC_PM_TELTERAHomeSetFilter {
            get {
                return ResourceManager.GetString("RMC_PM_TELTERAHomeSetFilter", resourceCulture);
            }
        }
        
        public static string RMC_PM_TELTERAPackageFilter {
            get {
                return ResourceManager.GetString("RMC_PM_TELTERAPackageFilter", resourceCulture);
            }
        }
        
        public static string RMC_PM_TELTERAPassword {
            get {
                return ResourceManager.GetString("RMC_PM_TELTERAPassword", resourceCulture);
            }
        }
        
        public static string RMC_PM_TELTERAProvisioningPackage {
            get {
                return ResourceManager.GetString("RMC_PM_TELTERAProvisioningPackage", resourceCulture);
            }
        }
        
        public static string RMC_PM_PBBUEFileUploadFilter {
            get {
                return ResourceManager.GetString("RMC_PM_PBBUEFileUploadFilter", resourceCulture);
            }
        }
        
        public static string RMC_PM_PCRFirmwareImport {
            get {
                return ResourceManager.GetString("RMC_PM_PCRFirmwareImport", resourceCulture);
            }
        }
        
        public static string RMC_PM_PcrFwAddedWithoutSubFile {
            get {
                return ResourceManager.GetString("RMC_PM_PcrFwAddedWithoutSubFile", resourceCulture);
            }
        }
        
        public static string RMC_PM_PCRFwCpGroupNotFullyImported {
            get {
                return ResourceManager.GetString("RMC_PM_PCRFwCpGroupNotFullyImported", resourceCulture);
            }
        }
        
        public static string RMC_PM_PleaseConsultTheLog {
            get {
                return ResourceManager.GetString("RMC_PM_PleaseConsultTheLog", resourceCulture);
            }
        }
        
        public static string RMC_PM_ProvisioningPackage {
            get {
                return ResourceManager.GetString("RMC_PM_ProvisioningPackage", resourceCulture);
            }
        }
        
        public static string RMC_PM_Radios {
            get {
                return ResourceManager.GetString("RMC_PM_Radios", resourceCulture);
            }
        }
        
        public static string RMC_PM_ReferencedBy0Radio {
            get {
                return ResourceManager.GetString("RMC_PM_ReferencedBy0Radio", resourceCulture);
            }
        }
        
        public static string RMC_PM_ReferencedBy0Template {
            get {
                return ResourceManager.GetString("RMC_PM_ReferencedBy0Template", resourceCulture);
            }
        }
        
        public static string RMC_PM_ReferencedBy1Radio {
            get {
                return ResourceManager.GetString("RMC_PM_ReferencedBy1Radio", resourceCulture);
            }
        }
        
        public static string RMC_PM_ReferencedBy1Template {
            get {
                return ResourceManager.GetString("RMC_PM_ReferencedBy1Template", resourceCulture);
            }
        }
        
        public static string RMC_PM_ReferencedByMoreThan1Radios {
            get {
                return ResourceManager.GetString("RMC_PM_ReferencedByMoreThan1Radios", resourceCulture);
            }
        }
        
        public static string RMC_PM_ReferencedByMoreThan1Templates {
            get {
                return ResourceManager.GetString("RMC_PM_ReferencedByMoreThan1Templates", resourceCulture);
            }
        }
        
        public static string RMC_PM_ReferencedSets {
            get {
                return ResourceManager.GetString("RMC_PM_ReferencedSets", resourceCulture);
            }
        }
        
        public static string RMC_PM_ReferencedTemplates {
            get {
                return ResourceManager.GetString("RMC_PM_ReferencedTemplates", resourceCulture);
            }
        }
        
        public static string RMC_PM_ReferencedTemplatesAndSets {
            get {
                return ResourceManager.GetString("RMC_PM_ReferencedTemplatesAndSets", resourceCulture);
            }
        }
        
        public static string RMC_PM_RMCDidntFindPackageToImport {
            get {
                return ResourceManager.GetString("RMC_PM_RMCDidntFindPackageToImport", resourceCulture);
            }
        }
        
        public static string RMC_PM_Selected {
            get {
                return ResourceManager.GetString("RMC_PM_Selected", resourceCulture);
            }
        }
        
        public static string RMC_PM_SelectedFirmware_Error {
            get {
                return ResourceManager.GetString("RMC_PM_SelectedFirmware_Error", resourceCulture);
            }
        }
        
        public static string RMC_PM_SelectFilesWarning {
            get {
                return ResourceManager.GetString("RMC_PM_SelectFilesWarning", resourceCulture);
            }
        }
        
        public static string RMC_PM_ShowChooseFirmwareWindow_Error {
            get {
                return ResourceManager.GetString("RMC_PM_ShowChooseFirmwareWindow_Error", resourceCulture);
            }
        }
        
        public static string RMC_PM_ShowChooseLanguagePacks_Error {
            get {
                return ResourceManager.GetString("RMC_PM_ShowChooseLanguagePacks_Error", resourceCulture);
            }
        }
        
        public static string RMC_PM_ShowImportResult_Error {
            get {
                return ResourceManager.GetString("RMC_PM_ShowImportResult_Error", resourceCulture);
            }
        }
        
        public static string RMC_PM_SimpleTouch {
            get {
                return ResourceManager.GetString("RMC_PM_SimpleTouch", resourceCulture);
            }
        }
        
        public static string RMC_PM_SizeKB {
            get {
                return ResourceManager.GetString("RMC_PM_SizeKB", resourceCulture);
            }
        }
        
        public static string RMC_PM_SpeakerName {
            get {
                return ResourceManager.GetString("RMC_PM_SpeakerName", resourceCulture);
            }
        }
        
        public static string RMC_PM_Success {
            get {
                return ResourceManager.GetString("RMC_PM_Success", resourceCulture);
            }
        }
        
        public static string RMC_PM_Template_Radios {
            get {
                return ResourceManager.GetString("RMC_PM_Template_Radios", resourceCulture);
            }
        }
        
        public static string RMC_PM_TheListWillBeRefreshed {
            get {
                return ResourceManager.GetString("RMC_PM_TheListWillBeRefreshed", resourceCulture);
            }
        }
        
        public static string RMC_PM_Total {
            get {
                return ResourceManager.GetString("RMC_PM_Total", resourceCulture);
            }
        }
        
        public static string RMC_PM_TTSLPView {
            get {
                return ResourceManager.GetString("RMC_PM_TTSLPView", resourceCulture);
            }
        }
        
        public static string RMC_PM_UnexpectErrorAferImportPcrFwPackage {
            get {
                return ResourceManager.GetString("RMC_PM_UnexpectErrorAferImportPcrFwPackage", resourceCulture);
            }
        }
        
        public static string RMC_PM_UpdateCodeplugFailed {
            get {
                return ResourceManager.GetString("RMC_PM_UpdateCodeplugFailed", resourceCulture);
            }
        }
        
        public static string RMC_PM_UpdateCommentsError {
            get {
                return ResourceManager.GetString("RMC_PM_UpdateCommentsError", resourceCulture);
            }
        }
        
        public static string RMC_PM_UpgradeCodeplugFailed {
            get {
                return ResourceManager.GetString("RMC_PM_UpgradeCodeplugFailed", resourceCulture);
            }
        }
        
        public static string RMC_PM_UpgradeFileFilter {
            get {
                return ResourceManager.GetString("RMC_PM_UpgradeFileFilter", resourceCulture);
            }
        }
        
        public static string RMC_PM_UploadingCanceled {
            get {
                return ResourceManager.GetString("RMC_PM_UploadingCanceled", resourceCulture);
            }
        }
        
        public static string RMC_PM_UploadPackage_Error {
            get {
                return ResourceManager.GetString("RMC_PM_UploadPackage_Error", resourceCulture);
            }
        }
        
        public static string RMC_PM_UploadPcrFwPairFailed_param {
            get {
                return ResourceManager.GetString("RMC_PM_UploadPcrFwPairFailed_param", resourceCulture);
            }
        }
        
        public static string RMC_PM_UploadVAPackage_Error {
            get {
                return ResourceManager.GetString("RMC_PM_UploadVAPackage_Error", resourceCulture);
            }
        }
        
        public static string RMC_PM_VaFileFilter {
            get {
                return ResourceManager.GetString("RMC_PM_VaFileFilter", resourceCulture);
            }
        }
        
        public static string RMC_PM_VaSummaryLabel {
            get {
                return ResourceManager.GetString("RMC_PM_VaSummaryLabel", resourceCulture);
            }
        }
        
        public static string RMC_PM_VaSummaryTooltip {
            get {
                return ResourceManager.GetString("RMC_PM_VaSummaryTooltip", resourceCulture);
            }
        }
        
        public static string RMC_PM_VAView {
            get {
                return ResourceManager.GetString("RMC_PM_VAView", resourceCulture);
            }
        }
        
        public static string RMC_PM_Version {
            get {
                return ResourceManager.GetString("RMC_PM_Version", resourceCulture);
            }
        }
        
        public static string RMC_PM_Version2 {
            get {
                return ResourceManager.GetString("RMC_PM_Version2", resourceCulture);
            }
        }
        
        public static string RMC_PM_Zero {
            get {
                return ResourceManager.GetString("RMC_PM_Zero", resourceCulture);
            }
        }
        
        public static string RMC_Print_Error {
            get {
                return ResourceManager.GetString("RMC_Print_Error", resourceCulture);
            }
        }
        
        public static string RMC_PrintPreview_Error {
            get {
                return ResourceManager.GetString("RMC_PrintPreview_Error", resourceCulture);
            }
        }
        
        public static string RMC_Prompt_DataGridNullText {
            get {
                return ResourceManager.GetString("RMC_Prompt_DataGridNullText", resourceCulture);
            }
        }
        
        public static string RMC_ProvisioningPackage_Modified {
            get {
                return ResourceManager.GetString("RMC_ProvisioningPackage_Modified", resourceCulture);
            }
        }
        
        public static string RMC_ProvisioningPackageModified {
            get {
                return ResourceManager.GetString("RMC_ProvisioningPackageModified", resourceCulture);
            }
        }
        
        public static string RMC_Query_EmptyNameError {
            get {
                return ResourceManager.GetString("RMC_Query_EmptyNameError", resourceCulture);
            }
        }
        
        public static string RMC_QueryEID_UnSupported_AppCFS {
            get {
                return ResourceManager.GetString("RMC_QueryEID_UnSupported_AppCFS", resourceCulture);
            }
        }
        
        public static string RMC_QueryGroup_All {
            get {
                return ResourceManager.GetString("RMC_QueryGroup_All", resourceCulture);
            }
        }
        
        public static string RMC_QueryGroup_NonEmptyDeviceGroupDeletionConfirmation {
            get {
                return ResourceManager.GetString("RMC_QueryGroup_NonEmptyDeviceGroupDeletionConfirmation", resourceCulture);
            }
        }
        
        public static string RMC_QueryHasBeenDeleted {
            get {
                return ResourceManager.GetString("RMC_QueryHasBeenDeleted", resourceCulture);
            }
        }
        
        public static string RMC_QueryHasNoCondition {
            get {
                return ResourceManager.GetString("RMC_QueryHasNoCondition", resourceCulture);
            }
        }
        
        public static string RMC_QueryInvalidvalueField {
            get {
                return ResourceManager.GetString("RMC_QueryInvalidvalueField", resourceCulture);
            }
        }
        
        public static string RMC_QueryNameDuplicated {
            get {
                return ResourceManager.GetString("RMC_QueryNameDuplicated", resourceCulture);
            }
        }
        
        public static string RMC_QueryNameInvalidError {
            get {
                return ResourceManager.GetString("RMC_QueryNameInvalidError", resourceCulture);
            }
        }
        
        public static string RMC_QueryNameLength_Error {
            get {
                return ResourceManager.GetString("RMC_QueryNameLength_Error", resourceCulture);
            }
        }
        
        public static string RMC_QueryNotComplete {
            get {
                return ResourceManager.GetString("RMC_QueryNotComplete", resourceCulture);
            }
        }
        
        public static string RMC_Radio_Columns {
            get {
                return ResourceManager.GetString("RMC_Radio_Columns", resourceCulture);
            }
        }
        
        public static string RMC_Radio_Configuration {
            get {
                return ResourceManager.GetString("RMC_Radio_Configuration", resourceCulture);
            }
        }
        
        public static string RMC_Radio_Configuration_OutOfSync {
            get {
                return ResourceManager.GetString("RMC_Radio_Configuration_OutOfSync", resourceCulture);
            }
        }
        
        public static string RMC_Radio_Conversion {
            get {
                return ResourceManager.GetString("RMC_Radio_Conversion", resourceCulture);
            }
        }
        
        public static string RMC_Radio_Feature_Mismatched {
            get {
                return ResourceManager.GetString("RMC_Radio_Feature_Mismatched", resourceCulture);
            }
        }
        
        public static string RMC_Radio_Feature_Mismatched_ToolTip {
            get {
                return ResourceManager.GetString("RMC_Radio_Feature_Mismatched_ToolTip", resourceCulture);
            }
        }
        
        public static string RMC_Radio_Import {
            get {
                return ResourceManager.GetString("RMC_Radio_Import", resourceCulture);
            }
        }
        
        public static string RMC_Radio_Import_Radios {
            get {
                return ResourceManager.GetString("RMC_Radio_Import_Radios", resourceCulture);
            }
        }
        
        public static string RMC_Radio_InCompatible_With_Configuration {
            get {
                return ResourceManager.GetString("RMC_Radio_InCompatible_With_Configuration", resourceCulture);
            }
        }
        
        public static string RMC_Radio_ReportList_Header {
            get {
                return ResourceManager.GetString("RMC_Radio_ReportList_Header", resourceCulture);
            }
        }
        
        public static string RMC_Radio_Selected {
            get {
                return ResourceManager.GetString("RMC_Radio_Selected", resourceCulture);
            }
        }
        
        public static string RMC_Radio_Write_Protect_Warning {
            get {
                return ResourceManager.GetString("RMC_Radio_Write_Protect_Warning", resourceCulture);
            }
        }
        
        public static string RMC_RadioDetails_Error {
            get {
                return ResourceManager.GetString("RMC_RadioDetails_Error", resourceCulture);
            }
        }
        
        public static string RMC_RadioHomeSetModified {
            get {
                return ResourceManager.GetString("RMC_RadioHomeSetModified", resourceCulture);
            }
        }
        
        public static string RMC_RadioID_NotLoadSystemKey {
            get {
                return ResourceManager.GetString("RMC_RadioID_NotLoadSystemKey", resourceCulture);
            }
        }
        
        public static string RMC_RadioID_SystemKeyNotAllow {
            get {
                return ResourceManager.GetString("RMC_RadioID_SystemKeyNotAllow", resourceCulture);
            }
        }
        
        public static string RMC_RadioIdentityTransfer_Error {
            get {
                return ResourceManager.GetString("RMC_RadioIdentityTransfer_Error", resourceCulture);
            }
        }
        
        public static string RMC_RadioLicenseModified {
            get {
                return ResourceManager.GetString("RMC_RadioLicenseModified", resourceCulture);
            }
        }
        
        public static string RMC_RadioLicenseView {
            get {
                return ResourceManager.GetString("RMC_RadioLicenseView", resourceCulture);
            }
        }
        
        public static string RMC_RadioNotExist {
            get {
                return ResourceManager.GetString("RMC_RadioNotExist", resourceCulture);
            }
        }
        
        public static string RMC_RadioNotHaveConfiguration {
            get {
                return ResourceManager.GetString("RMC_RadioNotHaveConfiguration", resourceCulture);
            }
        }
        
        public static string RMC_RadioPermission_SerialNumber {
            get {
                return ResourceManager.GetString("RMC_RadioPermission_SerialNumber", resourceCulture);
            }
        }
        
        public static string RMC_RadioPermissionViewAdd_Content {
            get {
                return ResourceManager.GetString("RMC_RadioPermissionViewAdd_Content", resourceCulture);
            }
        }
        
        public static string RMC_RadioPermissionViewAdd_Title {
            get {
                return ResourceManager.GetString("RMC_RadioPermissionViewAdd_Title", resourceCulture);
            }
        }
        
        public static string RMC_RadioStatus_Modified {
            get {
                return ResourceManager.GetString("RMC_RadioStatus_Modified", resourceCulture);
            }
        }
        
        public static string RMC_RadioStatus_New {
            get {
                return ResourceManager.GetString("RMC_RadioStatus_New", resourceCulture);
            }
        }
        
        public static string RMC_RadioStatus_Ready {
            get {
                return ResourceManager.GetString("RMC_RadioStatus_Ready", resourceCulture);
            }
        }
        
        public static string RMC_RadioView_Column_LastContactTime {
            get {
                return ResourceManager.GetString("RMC_RadioView_Column_LastContactTime", resourceCulture);
            }
        }
        
        public static string RMC_RadioView_Column_Provisioned {
            get {
                return ResourceManager.GetString("RMC_RadioView_Column_Provisioned", resourceCulture);
            }
        }
        
        public static string RMC_RadioZFWChanged_NotSupport_WorkingCodeplugBeReplaced {
            get {
                return ResourceManager.GetString("RMC_RadioZFWChanged_NotSupport_WorkingCodeplugBeReplaced", resourceCulture);
            }
        }
        
        public static string RMC_RC_Downgrade_Codeplug_Not_Supported {
            get {
                return ResourceManager.GetString("RMC_RC_Downgrade_Codeplug_Not_Supported", resourceCulture);
            }
        }
        
        public static string RMC_RC_Failed_To_Create_Upgrade_Package {
            get {
                return ResourceManager.GetString("RMC_RC_Failed_To_Create_Upgrade_Package", resourceCulture);
            }
        }
        
        public static string RMC_RC_Upgrade_Same_Version {
            get {
                return ResourceManager.GetString("RMC_RC_Upgrade_Same_Version", resourceCulture);
            }
        }
        
        public static string RMC_RDate {
            get {
                return ResourceManager.GetString("RMC_RDate", resourceCulture);
            }
        }
        
        public static string RMC_ReadingLanguagePack_Error {
            get {
                return ResourceManager.GetString("RMC_ReadingLanguagePack_Error", resourceCulture);
            }
        }
        
        public static string RMC_RedundancyGroupIdSelect1 {
            get {
                return ResourceManager.GetString("RMC_RedundancyGroupIdSelect1", resourceCulture);
            }
        }
        
        public static string RMC_RedundancyGroupIdSelect2 {
            get {
                return ResourceManager.GetString("RMC_RedundancyGroupIdSelect2", resourceCulture);
            }
        }
        
        public static string RMC_Referenced_Count {
            get {
                return ResourceManager.GetString("RMC_Referenced_Count", resourceCulture);
            }
        }
        
        public static string RMC_ReferencedSets {
            get {
                return ResourceManager.GetString("RMC_ReferencedSets", resourceCulture);
            }
        }
        
        public static string RMC_ReferField_RelPath {
            get {
                return ResourceManager.GetString("RMC_ReferField_RelPath", resourceCulture);
            }
        }
        
        public static string RMC_RefreshAgencies_Error {
            get {
                return ResourceManager.GetString("RMC_RefreshAgencies_Error", resourceCulture);
            }
        }
        
        public static string RMC_Region_Title {
            get {
                return ResourceManager.GetString("RMC_Region_Title", resourceCulture);
            }
        }
        
        public static string RMC_RegisterApplicationLicense_HostID {
            get {
                return ResourceManager.GetString("RMC_RegisterApplicationLicense_HostID", resourceCulture);
            }
        }
        
        public static string RMC_RegisterApplicationLicense_LicenseFile {
            get {
                return ResourceManager.GetString("RMC_RegisterApplicationLicense_LicenseFile", resourceCulture);
            }
        }
        
        public static string RMC_RegisterApplicationLicense_SaveHostID {
            get {
                return ResourceManager.GetString("RMC_RegisterApplicationLicense_SaveHostID", resourceCulture);
            }
        }
        
        public static string RMC_RegisterApplicationLicenseView_EID {
            get {
                return ResourceManager.GetString("RMC_RegisterApplicationLicenseView_EID", resourceCulture);
            }
        }
        
        public static string RMC_RegisterApplicationLicenseView_File {
            get {
                return ResourceManager.GetString("RMC_RegisterApplicationLicenseView_File", resourceCulture);
            }
        }
        
        public static string RMC_Remove_NonShareableSetConfirmation {
            get {
                return ResourceManager.GetString("RMC_Remove_NonShareableSetConfirmation", resourceCulture);
            }
        }
        
        public static string RMC_RemoveSet_Error {
            get {
                return ResourceManager.GetString("RMC_RemoveSet_Error", resourceCulture);
            }
        }
        
        public static string RMC_RenameAgency_Error {
            get {
                return ResourceManager.GetString("RMC_RenameAgency_Error", resourceCulture);
            }
        }
        
        public static string RMC_RenameTemplate_Error {
            get {
                return ResourceManager.GetString("RMC_RenameTemplate_Error", resourceCulture);
            }
        }
        
        public static string RMC_Report_ReportType {
            get {
                return ResourceManager.GetString("RMC_Report_ReportType", resourceCulture);
            }
        }
        
        public static string RMC_ResourceView_Title {
            get {
                return ResourceManager.GetString("RMC_ResourceView_Title", resourceCulture);
            }
        }
        
        public static string RMC_Restore_ASTRO_CPMajorShallNoLessThanFWMajor {
            get {
                return ResourceManager.GetString("RMC_Restore_ASTRO_CPMajorShallNoLessThanFWMajor", resourceCulture);
            }
        }
        
        public static string RMC_Restore_ASTRO_SecurityPartitionShallNotModified {
            get {
                return ResourceManager.GetString("RMC_Restore_ASTRO_SecurityPartitionShallNotModified", resourceCulture);
            }
        }
        
        public static string RMC_Restore_ASTRO_ShallNotShutOffWriteProtected {
            get {
                return ResourceManager.GetString("RMC_Restore_ASTRO_ShallNotShutOffWriteProtected", resourceCulture);
            }
        }
        
        public static string RMC_Restore_HistoryPbaNotExist {
            get {
                return ResourceManager.GetString("RMC_Restore_HistoryPbaNotExist", resourceCulture);
            }
        }
        
        public static string RMC_Restore_TemplateDeleted_Error {
            get {
                return ResourceManager.GetString("RMC_Restore_TemplateDeleted_Error", resourceCulture);
            }
        }
        
        public static string RMC_Restore_Warning {
            get {
                return ResourceManager.GetString("RMC_Restore_Warning", resourceCulture);
            }
        }
        
        public static string RMC_RestoreDevice_Error {
            get {
                return ResourceManager.GetString("RMC_RestoreDevice_Error", resourceCulture);
            }
        }
        
        public static string RMC_RestoreDevices_Error {
            get {
                return ResourceManager.GetString("RMC_RestoreDevices_Error", resourceCulture);
            }
        }
        
        public static string RMC_RestoreFailOnFlashCodeChange {
            get {
                return ResourceManager.GetString("RMC_RestoreFailOnFlashCodeChange", resourceCulture);
            }
        }
        
        public static string RMC_RestoreJob_Error {
            get {
                return ResourceManager.GetString("RMC_RestoreJob_Error", resourceCulture);
            }
        }
        
        public static string RMC_RFSearch_Error {
            get {
                return ResourceManager.GetString("RMC_RFSearch_Error", resourceCulture);
            }
        }
        
        public static string RMC_RFSearch_KeywordIsEmpty {
            get {
                return ResourceManager.GetString("RMC_RFSearch_KeywordIsEmpty", resourceCulture);
            }
        }
        
        public static string RMC_RFValueShouldNotBeNull {
            get {
                return ResourceManager.GetString("RMC_RFValueShouldNotBeNull", resourceCulture);
            }
        }
        
        public static string RMC_RMC_All_Rights_Reserved {
            get {
                return ResourceManager.GetString("RMC_RMC_All_Rights_Reserved", resourceCulture);
            }
        }
        
        public static string RMC_RMContactList_ByName {
            get {
                return ResourceManager.GetString("RMC_RMContactList_ByName", resourceCulture);
            }
        }
        
        public static string RMC_RMContactList_ByType {
            get {
                return ResourceManager.GetString("RMC_RMContactList_ByType", resourceCulture);
            }
        }
        
        public static string RMC_RMContactList_CallID {
            get {
                return ResourceManager.GetString("RMC_RMContactList_CallID", resourceCulture);
            }
        }
        
        public static string RMC_RMContactList_CallType {
            get {
                return ResourceManager.GetString("RMC_RMContactList_CallType", resourceCulture);
            }
        }
        
        public static string RMC_RMContactList_ContactName {
            get {
                return ResourceManager.GetString("RMC_RMContactList_ContactName", resourceCulture);
            }
        }
        
        public static string RMC_RMContactList_NameOnly {
            get {
                return ResourceManager.GetString("RMC_RMContactList_NameOnly", resourceCulture);
            }
        }
        
        public static string RMC_RMControl_CompareResults {
            get {
                return ResourceManager.GetString("RMC_RMControl_CompareResults", resourceCulture);
            }
        }
        
        public static string RMC_RMControl_DMR3System {
            get {
                return ResourceManager.GetString("RMC_RMControl_DMR3System", resourceCulture);
            }
        }
        
        public static string RMC_RMControl_Group {
            get {
                return ResourceManager.GetString("RMC_RMControl_Group", resourceCulture);
            }
        }
        
        public static string RMC_RMControl_QueryGroup {
            get {
                return ResourceManager.GetString("RMC_RMControl_QueryGroup", resourceCulture);
            }
        }
        
        public static string RMC_RMControl_Resources {
            get {
                return ResourceManager.GetString("RMC_RMControl_Resources", resourceCulture);
            }
        }
        
        public static string RMC_RMControl_SearchResult {
            get {
                return ResourceManager.GetString("RMC_RMControl_SearchResult", resourceCulture);
            }
        }
        
        public static string RMC_RMControl_SetCategories {
            get {
                return ResourceManager.GetString("RMC_RMControl_SetCategories", resourceCulture);
            }
        }
        
        public static string RMC_RMControl_SpellCheckResults {
            get {
                return ResourceManager.GetString("RMC_RMControl_SpellCheckResults", resourceCulture);
            }
        }
        
        public static string RMC_RMControl_Tasks {
            get {
                return ResourceManager.GetString("RMC_RMControl_Tasks", resourceCulture);
            }
        }
        
        public static string RMC_RMControl_ValidationResults {
            get {
                return ResourceManager.GetString("RMC_RMControl_ValidationResults", resourceCulture);
            }
        }
        
        public static string RMC_RMControl_WarningMessages {
            get {
                return ResourceManager.GetString("RMC_RMControl_WarningMessages", resourceCulture);
            }
        }
        
        public static string RMC_RMDatagrid_ProgressBarText {
            get {
                return ResourceManager.GetString("RMC_RMDatagrid_ProgressBarText", resourceCulture);
            }
        }
        
        public static string RMC_RMDatagrid_StatusBarText {
            get {
                return ResourceManager.GetString("RMC_RMDatagrid_StatusBarText", resourceCulture);
            }
        }
        
        public static string RMC_RmWidePermission_EmptyEntityError {
            get {
                return ResourceManager.GetString("RMC_RmWidePermission_EmptyEntityError", resourceCulture);
            }
        }
        
        public static string RMC_RmWidePermission_EmptyPermissionError {
            get {
                return ResourceManager.GetString("RMC_RmWidePermission_EmptyPermissionError", resourceCulture);
            }
        }
        
        public static string RMC_RmWidePermission_EmptyResourceError {
            get {
                return ResourceManager.GetString("RMC_RmWidePermission_EmptyResourceError", resourceCulture);
            }
        }
        
        public static string RMC_RmWidePermission_ReservedEntityError {
            get {
                return ResourceManager.GetString("RMC_RmWidePermission_ReservedEntityError", resourceCulture);
            }
        }
        
        public static string RMC_RmWidePermission_Resource {
            get {
                return ResourceManager.GetString("RMC_RmWidePermission_Resource", resourceCulture);
            }
        }
        
        public static string RMC_Roles {
            get {
                return ResourceManager.GetString("RMC_Roles", resourceCulture);
            }
        }
        
        public static string RMC_Roles_UserName {
            get {
                return ResourceManager.GetString("RMC_Roles_UserName", resourceCulture);
            }
        }
        
        public static string RMC_RolesInfo {
            get {
                return ResourceManager.GetString("RMC_RolesInfo", resourceCulture);
            }
        }
        
        public static string RMC_SAC_EmptyPSN_DUPLICATE {
            get {
                return ResourceManager.GetString("RMC_SAC_EmptyPSN_DUPLICATE", resourceCulture);
            }
        }
        
        public static string RMC_SACRecord_CONSOLE {
            get {
                return ResourceManager.GetString("RMC_SACRecord_CONSOLE", resourceCulture);
            }
        }
        
        public static string RMC_SACRecord_DATAGATEWAY {
            get {
                return ResourceManager.GetString("RMC_SACRecord_DATAGATEWAY", resourceCulture);
            }
        }
        
        public static string RMC_SACRecord_PRITATRODEVICE {
            get {
                return ResourceManager.GetString("RMC_SACRecord_PRITATRODEVICE", resourceCulture);
            }
        }
        
        public static string RMC_SACRecord_NONPRITATRORADIO {
            get {
                return ResourceManager.GetString("RMC_SACRecord_NONPRITATRORADIO", resourceCulture);
            }
        }
        
        public static string RMC_SACRecord_VOICEGATEWAY {
            get {
                return ResourceManager.GetString("RMC_SACRecord_VOICEGATEWAY", resourceCulture);
            }
        }
        
        public static string RMC_SACTGSA_DEVICE_ID_DUPLICATE {
            get {
                return ResourceManager.GetString("RMC_SACTGSA_DEVICE_ID_DUPLICATE", resourceCulture);
            }
        }
        
        public static string RMC_SameSeriesNumberExist {
            get {
                return ResourceManager.GetString("RMC_SameSeriesNumberExist", resourceCulture);
            }
        }
        
        public static string RMC_Save_As_Confirm_Title {
            get {
                return ResourceManager.GetString("RMC_Save_As_Confirm_Title", resourceCulture);
            }
        }
        
        public static string RMC_SaveAsTELTERAHomeSetPackage {
            get {
                return ResourceManager.GetString("RMC_SaveAsTELTERAHomeSetPackage", resourceCulture);
            }
        }
        
        public static string RMC_SaveAsSet_Error {
            get {
                return ResourceManager.GetString("RMC_SaveAsSet_Error", resourceCulture);
            }
        }
        
        public static string RMC_SaveDevice_Error {
            get {
                return ResourceManager.GetString("RMC_SaveDevice_Error", resourceCulture);
            }
        }
        
        public static string RMC_SaveDeviceSystem_Error {
            get {
                return ResourceManager.GetString("RMC_SaveDeviceSystem_Error", resourceCulture);
            }
        }
        
        public static string RMC_SaveFailForEditTemplate {
            get {
                return ResourceManager.GetString("RMC_SaveFailForEditTemplate", resourceCulture);
            }
        }
        
        public static string RMC_SaveTELTERAHomeSetPackage {
            get {
                return ResourceManager.GetString("RMC_SaveTELTERAHomeSetPackage", resourceCulture);
            }
        }
        
        public static string RMC_SaveSet_Error_LockedConfiguration {
            get {
                return ResourceManager.GetString("RMC_SaveSet_Error_LockedConfiguration", resourceCulture);
            }
        }
        
        public static string RMC_SaveTemplate_Name {
            get {
                return ResourceManager.GetString("RMC_SaveTemplate_Name", resourceCulture);
            }
        }
        
        public static string RMC_SaveTemplate_SelectRadio {
            get {
                return ResourceManager.GetString("RMC_SaveTemplate_SelectRadio", resourceCulture);
            }
        }
        
        public static string RMC_SaveTemplateAsTitle {
            get {
                return ResourceManager.GetString("RMC_SaveTemplateAsTitle", resourceCulture);
            }
        }
        
        public static string RMC_ScanList_SetClearPriority1 {
            get {
                return ResourceManager.GetString("RMC_ScanList_SetClearPriority1", resourceCulture);
            }
        }
        
        public static string RMC_ScanList_SetClearPriority2 {
            get {
                return ResourceManager.GetString("RMC_ScanList_SetClearPriority2", resourceCulture);
            }
        }
        
        public static string RMC_Schedule_Factory_Reset_For_Unprovisioned_Radio_Failed {
            get {
                return ResourceManager.GetString("RMC_Schedule_Factory_Reset_For_Unprovisioned_Radio_Failed", resourceCulture);
            }
        }
    }
}
